/*
 * Holds one named database object's definition text for each of several database instances and
 * compares those texts across instances. Every per-instance array is sized by the instance count,
 * and callers fill Text and IsDefinitionUnavailable through the live arrays the properties return.
 * SetVersions hashes each instance's text with MD5 and numbers the distinct hashes in order of
 * first appearance, writing a label into Version. AnyMismatchText, AnyUnavailable and AnyOrphan
 * each compute a short flag string once and cache it, and IsImportantDifference combines those
 * flags under the caller's settings. Because of that caching, the arrays should be filled before
 * any flag is first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace dbAlign
{
    public class clsTextDefinition
    {
        //ctor
        public clsTextDefinition(string Name, int dbInstanceCount)
        {
            // Each index across these arrays stands for one database instance, so all of them
            // share the same length.
            _name = Name;
            _text = new string[dbInstanceCount];
            _version = new string[dbInstanceCount];
            _isDefinitionUnavailable = new bool[dbInstanceCount];
            _snowflakeInformationSchema = new string[dbInstanceCount];

            // Start every entry as empty text rather than null, so later Equals and Length checks
            // never meet null; an entry left empty is what AnyOrphan treats as an orphan.
            for (int i = 0; i < dbInstanceCount; i++)
            {
                _text[i] = System.String.Empty;
                _version[i] = System.String.Empty;
                _isDefinitionUnavailable[i] = false;
                _snowflakeInformationSchema[i] = System.String.Empty;
            }
        }

        #region Properties
        public string Name { get { return _name; } }

        /// <summary>
        /// Returns the array itself, not a copy, so callers write each instance's definition text
        /// straight into it.
        /// </summary>
        public string[] Text { get { return _text; } }

        public string[] SnowflakeInformationSchema { get { return _snowflakeInformationSchema; } }

        public string[] Version { get { return _version; } }

        public bool[] IsDefinitionUnavailable { get { return _isDefinitionUnavailable; } }
        #endregion

        #region Public methods
        /// <summary>
        /// Writes a label into Version for each instance; for example, texts A, B, A without
        /// conform give "version 1", "version 2", "version 1".
        /// </summary>
        public void SetVersions(bool isConform, bool IsSqlServerIgnoreSquareBrackets, bool IsSqlServerIgnoreTrailingSemicolons)
        {
            // set version to be NA if not available. Otherwise, test hash
            List<string> lstHash = new List<string>();
            List<string> lstHash_Conform = new List<string>();

            // track md5 for raw text or text after conform()
            string HolderRaw_Md5 = "";
            string HolderConform_Md5 = "";

            // string values that are manipulated to match SQL Server config
            string sParsedText = "";

            // An instance that is available but has empty text matches neither branch, so its
            // Version keeps whatever it already held.
            for (int i = 0; i < Text.Length; i++)
            {
                sParsedText = Text[i];
                if (IsDefinitionUnavailable[i])
                {
                    Version[i] = "*unavailable*";
                }
                else if (sParsedText.Length > 0)
                {
                    if (IsSqlServerIgnoreSquareBrackets) { sParsedText = sParsedText.Replace("[", "").Replace("]", ""); }
                    // Trailing newlines, tabs, spaces and semicolons are stripped in any order, so
                    // "SELECT 1;\r\n" becomes "SELECT 1".
                    if (IsSqlServerIgnoreTrailingSemicolons) { sParsedText = sParsedText.TrimEnd(new Char[] { '\n', '\r', '\t', ' ', ';' }); }

                    var md5 = new MD5CryptoServiceProvider();
                    // The hashed bytes depend on the platform's default encoding, not on a fixed
                    // one.
                    var valueBytes = System.Text.Encoding.Default.GetBytes(sParsedText);

                    // Compute raw hash
                    HolderRaw_Md5 = Convert.ToBase64String(md5.ComputeHash(valueBytes));
                    md5.Dispose();
                    // Hashes are kept in first-seen order, so version numbers depend on instance
                    // order, not on the text itself.
                    if (!lstHash.Contains(HolderRaw_Md5)) { lstHash.Add(HolderRaw_Md5); }

                    // Version int is index + 1 in this list
                    int iVersion_Raw = 0;
                    int iVersion_Conform = 0;
                    // A linear search finds the hash's position, and adding one gives a 1-based
                    // version number.
                    for (iVersion_Raw = 0; iVersion_Raw < lstHash.Count; iVersion_Raw++) { if (lstHash[iVersion_Raw] == HolderRaw_Md5) { break; } }
                    iVersion_Raw = iVersion_Raw + 1;

                    // track versions for conform() which diverge from raw text version index #
                    if (isConform)
                    {
                        // Compute conformed hash
                        string Conformed = "";
                        try
                        {
                            Conformed = AppUtility.ConformString(sParsedText);
                        }
                        catch (Exception ex)
                        {
                            // When conforming fails, the error message is hashed in place of the
                            // text, so instances that fail with the same message get the same
                            // conformed version.
                            Conformed = "ERROR CONFORMING SQL: " + ex.Message;
                        }

                        // Compute md5 of database's object after internal conform
                        var md5_Conform = new MD5CryptoServiceProvider();
                        var valueBytes_Conform = System.Text.Encoding.Default.GetBytes(Conformed);
                        HolderConform_Md5 = Convert.ToBase64String(md5_Conform.ComputeHash(valueBytes_Conform));
                        md5_Conform.Dispose();
                        if (!lstHash_Conform.Contains(HolderConform_Md5)) { lstHash_Conform.Add(HolderConform_Md5); }

                        // What is the index position # of this definition in the conformed hash list?
                        // Version int is index + 1 in this list
                        for (iVersion_Conform = 0; iVersion_Conform < lstHash.Count; iVersion_Conform++) { if (lstHash_Conform[iVersion_Conform] == HolderConform_Md5) { break; } }
                        iVersion_Conform = iVersion_Conform + 1;
                    }

                    // Final description for UX output
                    if (isConform)
                    {
                        // For example, "raw v2 ( conformed v1 )" means the raw text differs from
                        // the first distinct text but conforms to the same result.
                        Version[i] = string.Format("raw v{0} ( conformed v{1} )", iVersion_Raw, iVersion_Conform);
                    }
                    else { Version[i] = string.Format("version {0}", iVersion_Raw); }
                }
            }
        }

        /// <summary>
        /// Returns "" when there are no differences, "x" for a real mismatch, "~" when texts differ
        /// only in what conforming removes, and "c" when they differ only in letter case. The
        /// result is cached on the first call, so the flags passed to later calls have no effect.
        /// </summary>
        public string AnyMismatchText(bool isConform, bool isSqlServerIgnoreSquareBrackets, bool isSqlServerIgnoreTrailingSemicolons)
        {
            // "" for nothing, "x" for not-matching, "~" for formatting issue, "c" for case issue

            if (_anyMismatchText == ANY_MISMATCH_TEXT_NOT_SET)
            {
                List<string> lst = new List<string>();

                // track text after conform(), as is and lowercased
                List<string> lstConformed = new List<string>();
                List<string> lstConformedLower = new List<string>();

                // string values that are manipulated to match SQL Server config
                string sParsedText = "";

                for (int i = 0; i < Text.Length; i++)
                {
                    // Empty and unavailable instances are left out, so they never count as a
                    // mismatch here.
                    if (!Text[i].Equals(System.String.Empty) && !IsDefinitionUnavailable[i])
                    {
                        sParsedText = Text[i];
                        if (isSqlServerIgnoreSquareBrackets) { sParsedText = sParsedText.Replace("[", "").Replace("]", ""); }
                        if (isSqlServerIgnoreTrailingSemicolons) { sParsedText = sParsedText.TrimEnd(new Char[] { '\n', '\r', '\t', ' ', ';' }); }

                        // This comparison is exact and case-sensitive, so any difference in
                        // spacing or case makes a new distinct entry.
                        if (!lst.Contains(sParsedText)) { lst.Add(sParsedText); }

                        if (isConform)
                        {
                            string conformed = String.Empty;
                            try
                            {
                                conformed = AppUtility.ConformString(sParsedText).Trim();
                                // Bracket removal is applied again to the conformed output when
                                // that option is on.
                                if (isSqlServerIgnoreSquareBrackets) { conformed = conformed.Replace("[", "").Replace("]", ""); }
                            }
                            catch (Exception ex)
                            {
                                conformed = "ERROR CONFORMING SQL: " + ex.Message;
                            }

                            if (!lstConformed.Contains(conformed)) { lstConformed.Add(conformed); }
                            // A lowercased copy lets a difference that is only in letter case be
                            // told apart from a real mismatch.
                            if (!lstConformedLower.Contains(conformed.ToLower())) { lstConformedLower.Add(conformed.ToLower()); }
                        }
                    }
                }

                if (lst.Count > 1)
                {
                    // Example: raw texts "select 1" and "SELECT  1" that conform to one string
                    // give "~". Without conform, lstConformed stays empty, its count is 0, and the
                    // result falls through to "x".
                    if (lstConformed.Count == 1) { _anyMismatchText = "~"; }
                    else if (lstConformedLower.Count == 1) { _anyMismatchText = "c"; }
                    else { _anyMismatchText = "x"; }
                }
                else
                {
                    // Zero or one distinct text, including the case where every instance is empty
                    // or unavailable, counts as a match.
                    _anyMismatchText = System.String.Empty;
                }
            }
            return _anyMismatchText;
        }

        /// <summary>
        /// Gives "?" if at least one instance is flagged unavailable, otherwise ""; it is computed
        /// on first read and then cached.
        /// </summary>
        public string AnyUnavailable
        {
            get
            {
                if (_anyUnavailable == ANY_UNAVAILABLE_NOT_SET)
                {
                    _anyUnavailable = System.String.Empty;
                    for (int i = 0; i < IsDefinitionUnavailable.Length; i++)
                    {
                        if (IsDefinitionUnavailable[i])
                        {
                            _anyUnavailable = "?";
                            break;
                        }
                    }
                }
                return _anyUnavailable;
            }
        }

        /// <summary>
        /// Gives "o" if any instance's text is empty, and that includes unavailable instances whose
        /// text was never set; the result is cached.
        /// </summary>
        public string AnyOrphan
        {
            get
            {
                if (_anyOrphan == ANY_ORPHAN_NOT_SET)
                {
                    _anyOrphan = System.String.Empty;
                    foreach (string definitionText in Text)
                    {
                        if (definitionText.Equals(System.String.Empty))
                        {
                            _anyOrphan = "o";
                            break;
                        }
                    }
                }
                return _anyOrphan;
            }
        }

        /// <summary>
        /// A real mismatch ("x") is always important. Case, format, orphan and unavailable
        /// differences count only when their matching flag is true. The repeated AnyMismatchText
        /// calls reuse the cached result.
        /// </summary>
        public bool IsImportantDifference(bool isTextCaseImportant, bool isTextFormatImportant, bool isOrphanImportant, bool isUnavailableImportant, bool isConformed, bool isSqlServerIgnoreSquareBrackets, bool isSqlServerIgnoreTrailingSemicolons)
        {
            if (AnyMismatchText(isConformed, isSqlServerIgnoreSquareBrackets, isSqlServerIgnoreTrailingSemicolons) == "x")
                return true;

            if (isTextCaseImportant && AnyMismatchText(isConformed, isSqlServerIgnoreSquareBrackets, isSqlServerIgnoreTrailingSemicolons) == "c")
                return true;

            if (isTextFormatImportant && AnyMismatchText(isConformed, isSqlServerIgnoreSquareBrackets, isSqlServerIgnoreTrailingSemicolons) == "~")
                return true;

            if (isUnavailableImportant && AnyUnavailable == "?")
                return true;

            if (isOrphanImportant && AnyOrphan.Length > 0)
                return true;

            return false;
        }
        #endregion

        #region Private members
        private string _name;
        private string[] _text;
        private string[] _snowflakeInformationSchema;
        private string[] _version;
        private bool[] _isDefinitionUnavailable;
        /// <summary>
        /// "NOT_SET" marks a value that has not been computed yet; an empty string is a valid
        /// computed result and so cannot serve as that marker.
        /// </summary>
        private string _anyMismatchText = ANY_MISMATCH_TEXT_NOT_SET;
        private string _anyUnavailable = ANY_UNAVAILABLE_NOT_SET;
        private string _anyOrphan = ANY_ORPHAN_NOT_SET;

        private const string ANY_MISMATCH_TEXT_NOT_SET = "NOT_SET";
        private const string ANY_UNAVAILABLE_NOT_SET = "NOT_SET";
        private const string ANY_ORPHAN_NOT_SET = "NOT_SET";
        #endregion
    }
}
