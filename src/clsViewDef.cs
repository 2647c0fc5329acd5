/*
 * Stores one named view's definition as read from each of several database instances, with one
 * text slot per instance, and classifies how the copies disagree. Callers fill the slots through
 * Text. AnyMismatchText ranks the disagreement, AnyOrphan flags missing copies, and
 * IsImportantDifference combines both with the caller's preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace dbAlign
{
    public class clsViewDef
    {
        private string _name;
        private string[] _text;
        public clsViewDef(string Name, int dbInstanceCount)
        {
            this._name = Name;
            // Empty strings stand for "view not found in this instance", so every slot starts that
            // way until a caller stores real text.
            this._text = new string[dbInstanceCount];
            for (int i = 0; i < this._text.Length; i++) { this._text[i] = string.Empty; }
            
        }
        public string Name
        {
            get { return _name; }
        }

        public string[] Text
        {
            // The same array instance is handed out each time, so writes through it change this
            // object's state.
            get { return _text; }
        }

        /// <summary>
        /// Empty copies are skipped because absence is reported by AnyOrphan instead, and the
        /// remaining copies are graded "~", "c" or "x", or empty when they are identical after
        /// normalisation.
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
                    string T = t.Replace("\r\n", "\n").Trim();
                    if (!textTemp.Contains(T)) { textTemp.Add(T); }
                    string u = AppUtility.ConformString(T).Trim();
                    if (!trimText.Contains(u)) { trimText.Add(u); }
                    if (!trimLcaseText.Contains(u.ToLower())) { trimLcaseText.Add(u.ToLower()); }
                }
                // For example, two copies "V\r\n" and "V" both normalise to "V", so one distinct
                // text remains and the result is empty.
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

        /// <summary>
        /// Reading AnyMismatchText recomputes it each time, so up to three comparisons of the
        /// copies run before a result is returned.
        /// </summary>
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
