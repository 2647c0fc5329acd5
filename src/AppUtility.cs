using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dbAlign
{
    /// <summary>
    /// Message boxes, the external text and compare utilities, and the conforming of SQL text.
    /// </summary>
    public static class AppUtility
    {
        public static void AppMessageBoxInfo(string message)
        {
            MessageBox.Show(message, "dbAlign", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void AppMessageBoxWarning(string message)
        {
            MessageBox.Show(message, "dbAlign", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void AppMessageBoxError(string message)
        {
            MessageBox.Show(message, "dbAlign", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Opens the file with the desktop's default program.
        /// </summary>
        public static void ShellExecute(string fileName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
                return;
            }
            // Mono's shell execute does not hand a document to the desktop; xdg-open does
            Process.Start(new ProcessStartInfo("xdg-open", Quote(fileName)) { UseShellExecute = false });
        }

        /// <summary>
        /// Opens the file in the text utility set in Tools > Options, else as ShellExecute does.
        /// </summary>
        public static void ShowTextFile(string fileName)
        {
            string utility = AppSettings.Application_TextUtility;
            if (utility.Equals(string.Empty))
            {
                ShellExecute(fileName);
                return;
            }
            Process.Start(utility, Quote(fileName));
        }

        /// <summary>
        /// Opens both files in the compare utility set in Tools > Options.
        /// </summary>
        public static void CompareTextFiles(string leftFileName, string rightFileName)
        {
            string utility = AppSettings.Application_CompareUtility;
            if (utility.Equals(string.Empty))
            {
                AppMessageBoxInfo("No compare utility is set.\n\nSet one in Tools > Options.");
                return;
            }
            Process.Start(utility, Quote(leftFileName) + " " + Quote(rightFileName));
        }

        /// <summary>
        /// Removes comments, '[' and ']' and trailing ';', and makes each run of white space one
        /// space, so that SQL differing only in these compares equal. Letter case is kept.
        /// </summary>
        public static string ConformString(string sql)
        {
            sql = Regex.Replace(sql, @"/\*.*?\*/|--[^\r\n]*", " ", RegexOptions.Singleline);
            sql = sql.Replace("[", "").Replace("]", "");
            sql = Regex.Replace(sql, @"\s+", " ").Trim();
            return sql.TrimEnd(new char[] { ';', ' ' });
        }

        // AppSettings builds paths with '\'; an external program needs this system's separator
        private static string LocalPath(string fileName)
        {
            return fileName.Replace('\\', Path.DirectorySeparatorChar);
        }

        private static string Quote(string fileName)
        {
            return "\"" + LocalPath(fileName) + "\"";
        }
    }
}
