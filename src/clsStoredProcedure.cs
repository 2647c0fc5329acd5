/*
 * Stores one named stored procedure's body as read from each of several database instances, with
 * one slot per instance, and classifies the differences between those copies. The Text array is
 * filled by callers. The two grading properties and IsImportantDifference then read it to decide
 * whether the procedure differs in a way the caller cares about.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace dbAlign
{
    public class clsStoredProcedure
    {
        private string _name;
        private string[] _text;
        public clsStoredProcedure(string Name, int dbInstanceCount)
        {
            this._name = Name;
            // Each slot is initialised to string.Empty; a slot still empty after loading marks the
            // procedure as missing from that instance.
            this._text = new string[dbInstanceCount];
            for (int i = 0; i < this._text.Length; i++) { this._text[i] = string.Empty; }
            
        }
        public string Name
        {
            get { return _name; }
        }

        public string[] Text
        {
            get { return _text; }
        }

        /// <summary>
        /// Each present copy goes into three distinct-value lists at rising looseness, and the
        /// first list that has collapsed to one entry decides the grade.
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
                    // Both "\r\n" endings and surrounding whitespace are removed first, so copies
                    // that differ only in these ways leave textTemp with a single entry.
                    string T = t.Replace("\r\n", "\n").Trim();
                    if (!textTemp.Contains(T)) { textTemp.Add(T); }
                    string u = AppUtility.ConformString(T).Trim();
                    if (!trimText.Contains(u)) { trimText.Add(u); }
                    if (!trimLcaseText.Contains(u.ToLower())) { trimLcaseText.Add(u.ToLower()); }
                }
                // With no copies present, or only one, this returns empty as well.
                if (textTemp.Count <= 1) { return string.Empty; }
                if (trimText.Count == 1) { return "~"; }
                if (trimLcaseText.Count == 1) { return "c"; }
                return "x";
            }
        }

        /// <summary>
        /// Returns "o" as soon as any instance lacks the procedure, and empty otherwise.
        /// </summary>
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
        /// "x" is reported as important regardless of the flags; case-only, format-only and orphan
        /// results count only when their flag is true.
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
