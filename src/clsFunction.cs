/*
 * Stores one named function's definition text as read from each of several database instances,
 * with one slot per instance, and grades how those copies differ. Callers write each instance's
 * text into the Text array. AnyMismatchText and AnyOrphan then grade the copies, and
 * IsImportantDifference weighs those grades against the caller's flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace dbAlign
{
    public class clsFunction
    {
        private string _name;
        private string[] _text;
        public clsFunction(string Name, int dbInstanceCount)
        {
            this._name = Name;
            // Slots start as string.Empty, which the other members read as "absent from this
            // instance", so any slot left unfilled reports as an orphan.
            this._text = new string[dbInstanceCount];
            for (int i = 0; i < this._text.Length; i++) { this._text[i] = string.Empty; }
            
        }
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Returns the live array rather than a copy, so callers fill each instance's text directly
        /// by index.
        /// </summary>
        public string[] Text
        {
            get { return _text; }
        }

        /// <summary>
        /// Grades the present copies from strict to loose: empty when they match after line-ending
        /// and outer-whitespace normalisation, "~" when they match after ConformString, "c" when
        /// they match only ignoring case, and "x" otherwise.
        /// </summary>
        public string AnyMismatchText
        {
            get
            {
                List<string> textTemp = new List<string>();
                List<string> trimText = new List<string>();
                List<string> trimLcaseText = new List<string>();
                foreach (string t in this.Text) 
                {
                    // A missing copy is an orphan, not a text difference.
                    if (t.Equals(string.Empty)) { continue; }
                    // Converting CRLF to LF before trimming makes "A\r\nB " and "A\nB" count as
                    // one text, which gives an empty result.
                    string T = t.Replace("\r\n", "\n").Trim();
                    if (!textTemp.Contains(T)) { textTemp.Add(T); }
                    string u = AppUtility.ConformString(T).Trim();
                    if (!trimText.Contains(u)) { trimText.Add(u); }
                    if (!trimLcaseText.Contains(u.ToLower())) { trimLcaseText.Add(u.ToLower()); }
                }
                // Zero or one present copy also returns here, so a function found in a single
                // instance never reports a text mismatch.
                if (textTemp.Count <= 1) { return string.Empty; }
                if (trimText.Count == 1) { return "~"; }
                if (trimLcaseText.Count == 1) { return "c"; }
                return "x";
            }
        }

        public string AnyOrphan
        {
            get
            {
                foreach (string t in this.Text)
                {
                    if (t.Equals(string.Empty)) { return "o"; }
                }
                return string.Empty;
            }
        }

        public bool IsImportantDifference(bool isTextCaseImportant, bool isTextFormatImportant, bool isOrphanImportant)
        {
            if (this.AnyMismatchText == "x") { return true; }
            if ((isTextCaseImportant) && (this.AnyMismatchText == "c")) { return true; }
            if ((isTextFormatImportant) && (this.AnyMismatchText == "~")) { return true; }
            if ((isOrphanImportant) && (this.AnyOrphan.Length > 0)) { return true; }
            return false;
        }
    }
}
