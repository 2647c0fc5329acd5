/*
 * Stores the program's settings as key/value text rows in a local SQLite file and exposes each one
 * as a static property. Initialize must run before any property that reads or writes the database,
 * since it creates the one shared connection and command and ensures the table and its unique key
 * index exist. Writes go through SetValue, which queues an insert-or-replace statement and flushes
 * the queue in one transaction while IsImmediateExecute is true. Reads go through GetValue, which
 * falls back to the caller's default when a key is missing, blank or unparsable. The connection is
 * opened for each operation and closed afterwards.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace dbAlign
{
    public enum CompareStatusEnum
    {
        NotYetExecuted,
        Executing,
        Succeeded,
        Canceled,
        Error
    }

    class AppSettings
    {
        /// <summary>
        /// Application_DataFolder is read here, so a non-default data folder has to be assigned
        /// before this call for the database to be created there.
        /// </summary>
        public static void Initialize()
        {
            // A settings file still under the older file name is renamed to the current name
            // before connecting, so its stored values carry over.
            string oldSQLiteDb = Path.Combine(Application_DataFolder,"dbAnalyst_Settings.db");
            string newSQLiteDb = Path.Combine(Application_DataFolder,"dbAlign_Settings.sqlite");
            FileInfo oldSQLiteDbInfo = new FileInfo(oldSQLiteDb);
            if (oldSQLiteDbInfo.Exists)
            {
                oldSQLiteDbInfo.MoveTo(newSQLiteDb);
            }

            // The data folder always ends with a backslash, so the file name is appended directly;
            // for a folder D:\x\ the data source becomes "D:\x\dbAlign_Settings.sqlite". This
            // connection and command are reused by every later read and write.
            _settingsCon = new System.Data.SQLite.SQLiteConnection(string.Format("Data Source=\"{0}dbAlign_Settings.sqlite\"", Application_DataFolder));
            _settingsCmd = _settingsCon.CreateCommand();

            try
            {
                _settingsCon.Open();

                _settingsCmd.CommandText = "create table if not exists settings_tb (key_tx text, value_tx text)";
                _settingsCmd.ExecuteNonQuery();

                // The unique index on key_tx is what makes SetValue's "insert or replace"
                // overwrite the earlier row for a key instead of adding a second one.
                _settingsCmd.CommandText = "create unique index if not exists settings_ix01 on settings_tb (key_tx)";
                _settingsCmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // The connection is closed whether or not setup succeeded; later operations reopen
                // it themselves.
                if (_settingsCon.State == ConnectionState.Open)
                {
                    _settingsCon.Close();
                }
            }
        }

        static bool _isImmediateExecute = true;
        /// <summary>
        /// While false, setters only queue their statements; setting it back to true flushes
        /// everything queued so far in one transaction.
        /// </summary>
        public static bool IsImmediateExecute
        {
            get { return _isImmediateExecute; }
            set
            {
                _isImmediateExecute = value;
                if (_isImmediateExecute)
                {
                    ExecuteSettingSQL();
                }
            }
        }

        /// <summary>
        /// Pending SQL statements in the order the setters added them, shared by SetValue and
        /// ExecuteSettingSQL.
        /// </summary>
        static StringCollection _sqlStatements = new StringCollection();
        /// <summary>
        /// Runs every queued statement in order on the shared command inside one transaction and
        /// commits only after all of them succeed; an exception from any statement propagates to
        /// the setter that triggered the flush.
        /// </summary>
        private static void ExecuteSettingSQL()
        {
            // Returning early avoids opening the connection when nothing is queued.
            if (_sqlStatements.Count == 0) return;

            IDbTransaction transaction = null;
            try
            {
                _settingsCon.Open();
                transaction = _settingsCon.BeginTransaction();
                foreach (string sql in _sqlStatements)
                {
                    _settingsCmd.CommandText = sql;
                    _settingsCmd.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            finally
            {
                // The queue is cleared whether or not the statements ran, so a statement is never
                // run twice; a failed flush is not committed and closing rolls it back.
                _sqlStatements.Clear();
                if (_settingsCon.State == ConnectionState.Open)
                {
                    _settingsCon.Close();
                }
            }
        }

        private static IDbConnection _settingsCon = null;
        private static System.Data.IDbCommand _settingsCmd = null;

        /// <summary>
        /// Fills a DataSet through an adapter on the shared connection and returns its first table;
        /// the flag makes the finally block close the connection only once this method has opened
        /// it.
        /// </summary>
        private static DataTable GetDataTable(string sql)
        {
            bool isConnectionOpen = false;
            DataSet ds = new DataSet();
            try
            {
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, (SQLiteConnection)_settingsCon))
                {
                    _settingsCon.Open();
                    isConnectionOpen = true;

                    ds = new DataSet();
                    da.Fill(ds);

                    return ds.Tables[0];
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (isConnectionOpen)
                {
                    _settingsCon.Close();
                }
            }
        }

        /// <summary>
        /// Single quotes in key and value are doubled so each stays inside its SQL string literal;
        /// a value of O'Brien is written as 'O''Brien'. The statement is only queued here and runs
        /// now or at the next flush, depending on IsImmediateExecute.
        /// </summary>
        private static void SetValue(string key, string value)
        {
            _sqlStatements.Add(string.Format("insert or replace into settings_tb values ('{0}','{1}')", key.Replace("'", "''"), value.Replace("'", "''")));
            if (IsImmediateExecute)
            {
                ExecuteSettingSQL();
            }
        }
        /// <summary>
        /// Typed setters store the value's ToString() text in the current culture, and the matching
        /// getters parse it back with the same culture's rules.
        /// </summary>
        private static void SetValueBoolean(string key, Boolean value) { SetValue(key, value.ToString()); }
        private static void SetValueDateTime(string key, DateTime value) { SetValue(key, value.ToString()); }
        private static void SetValueDecimal(string key, decimal value) { SetValue(key, value.ToString()); }
        private static void SetValueFloat(string key, float value) { SetValue(key, value.ToString()); }
        private static void SetValueInteger(string key, int value) { SetValue(key, value.ToString()); }

        /// <summary>
        /// ExecuteScalar returns the first column of the matching row, or null when no row has the
        /// key; null, empty and whitespace-only values all yield defaultValue, and any other value
        /// comes back trimmed.
        /// </summary>
        private static string GetValue(string key, string defaultValue)
        {
            string sql = "select value_tx from settings_tb where key_tx = '" + key.Replace("'", "''") + "'";
            object retVal;
            try
            {
                _settingsCon.Open();
                _settingsCmd.CommandText = sql;
                retVal = _settingsCmd.ExecuteScalar();
                if (retVal == null)
                    return defaultValue;

                string settingValue = retVal.ToString().Trim();
                if (settingValue.Length <= 0)
                    return defaultValue;

                return settingValue;
            }
            finally
            {
                if (_settingsCon.State == ConnectionState.Open)
                {
                    _settingsCon.Close();
                }
            }
        }
        /// <summary>
        /// Each typed getter passes its default as text so GetValue can return it for a missing
        /// key, and returns the default directly when the stored text does not parse; with default
        /// 5 and a stored "abc", int parsing fails and 5 comes back.
        /// </summary>
        private static double GetValueDouble(string key, double defaultValue)
        {
            double tempValue;
            if (double.TryParse(GetValue(key, defaultValue.ToString()), out tempValue)) return tempValue;
            return defaultValue;
        }
        private static int GetValueInteger(string key, int defaultValue)
        {
            int tempValue;
            if (int.TryParse(GetValue(key, defaultValue.ToString()), out tempValue)) return tempValue;
            return defaultValue;
        }
        private static DateTime GetValueDateTime(string key, DateTime defaultValue)
        {
            DateTime tempValue;
            if (DateTime.TryParse(GetValue(key, defaultValue.ToString()), out tempValue)) return tempValue;
            return defaultValue;
        }
        private static bool GetValueBoolean(string key, bool defaultValue)
        {
            bool tempValue;
            if (bool.TryParse(GetValue(key, defaultValue.ToString()), out tempValue)) return tempValue;
            return defaultValue;
        }
        private static decimal GetValueDecimal(string key, decimal defaultValue)
        {
            decimal tempValue;
            if (decimal.TryParse(GetValue(key, defaultValue.ToString()), out tempValue)) return tempValue;
            return defaultValue;
        }
        private static float GetValueFloat(string key, float defaultValue)
        {
            float tempValue;
            if (float.TryParse(GetValue(key, defaultValue.ToString()), out tempValue)) return tempValue;
            return defaultValue;
        }

        public static bool Application_ShowAboutFormAtStartup
        {
            set { SetValueBoolean("Application_ShowAboutFormAtStartup", value); }
            get { return GetValueBoolean("Application_ShowAboutFormAtStartup", true); }
        }

        public static DateTime Application_ExecutableTimestamp
        {
            set { SetValueDateTime("Application_ExecutableTimestamp", value); }
            // With no stored timestamp this returns DateTime.MinValue, after a round trip through
            // its text form.
            get { return GetValueDateTime("Application_ExecutableTimestamp", DateTime.MinValue); }
        }

        /// <summary>
        /// Empty means not yet assigned, and the getter then switches to the default folder under
        /// the user's application-data directory. This value is kept only in memory, not in the
        /// settings database.
        /// </summary>
        static string _applicationDataFolder = string.Empty;
        static string _applicationDataFolderDefault = string.Format(@"{0}\dbAlign\", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

        public static string Application_DataFolder
        {
            // A trailing backslash is appended and the folder created; if either step throws, the
            // user is warned and the default folder is used and created instead.
            set
            {
                try
                {
                    _applicationDataFolder = value;
                    if (!_applicationDataFolder.EndsWith(@"\")) _applicationDataFolder = _applicationDataFolder + @"\";
                    if (!Directory.Exists(_applicationDataFolder)) Directory.CreateDirectory(_applicationDataFolder);
                }
                catch (Exception ex)
                {
                    AppUtility.AppMessageBoxWarning("Error setting Application data folder:\n\n\t" + value + "\n\n" + ex.Message + "\n\nSetting Application data path to default value of:\n\n\t" + _applicationDataFolderDefault);
                    // Set it to the default location:
                    _applicationDataFolder = _applicationDataFolderDefault;
                    if (!Directory.Exists(_applicationDataFolder)) Directory.CreateDirectory(_applicationDataFolder);
                }
            }
            get
            {
                if (_applicationDataFolder == string.Empty)
                {
                    _applicationDataFolder = _applicationDataFolderDefault;
                }
                // Creating the folder on each read spares callers from checking that it exists.
                if (!Directory.Exists(_applicationDataFolder)) Directory.CreateDirectory(_applicationDataFolder);
                return _applicationDataFolder;
            }
        }

        public static string Application_ConnectionDefinitionsFolder
        {
            set { SetValue("Application_ConnectionDefinitionsFolder", value); }
            get { return GetValue("Application_ConnectionDefinitionsFolder", string.Empty); }
        }

        public static string Application_FilterSchemasLike
        {
            set { SetValue("Application_FilterSchemasLike", value); }
            get { return GetValue("Application_FilterSchemasLike", string.Empty); }
        }
        public static string Application_FilterObjectsLike
        {
            set { SetValue("Application_FilterObjectsLike", value); }
            get { return GetValue("Application_FilterObjectsLike", string.Empty); }
        }

        public static string Application_Filter_Tables_Views
        {
            set { SetValue("Application_Filter_Tables_Views", value); }
            get { return GetValue("Application_Filter_Tables_Views", string.Empty); }
        }
        public static string Application_Filter_ViewDefinitions
        {
            set { SetValue("Application_Filter_ViewDefinitions", value); }
            get { return GetValue("Application_Filter_ViewDefinitions", string.Empty); }
        }
        public static string Application_Filter_Functions
        {
            set { SetValue("Application_Filter_Functions", value); }
            get { return GetValue("Application_Filter_Functions", string.Empty); }
        }
        public static string Application_Filter_Procedures
        {
            set { SetValue("Application_Filter_Procedures", value); }
            get { return GetValue("Application_Filter_Procedures", string.Empty); }
        }
        public static string Application_Filter_Indexes
        {
            set { SetValue("Application_Filter_Indexes", value); }
            get { return GetValue("Application_Filter_Indexes", string.Empty); }
        }
        public static string Application_Filter_ForeignKeys
        {
            set { SetValue("Application_Filter_ForeignKeys", value); }
            get { return GetValue("Application_Filter_ForeignKeys", string.Empty); }
        }

        public static string Application_TextUtility
        {
            set { SetValue("Application_TextUtility", value); }
            // When nothing is stored, one fixed install path is probed; if that file exists it is
            // saved, so later reads return it without probing. An empty result means no utility is
            // set.
            get
            {
                string val = GetValue("Application_TextUtility", string.Empty);
                if (val.Equals(string.Empty))
                {
                    string suggestion = @"C:\Program Files\IDM Computer Solutions\UltraEdit\uedit64.exe";
                    if (File.Exists(suggestion)) val = suggestion;

                    if (!val.Equals(string.Empty)) SetValue("Application_TextUtility", val);
                }
                return val;
            }
        }
        public static string Application_TextFileName
        {
            get
            {
                // Derived from the temp folder, so it follows any stored temp-folder override.
                return Application_TempDataFolder + "text.txt";
            }
        }
        public static string Application_CompareUtility
        {
            set { SetValue("Application_CompareUtility", value); }
            get
            {
                string val = GetValue("Application_CompareUtility", string.Empty);
                // Four fixed install paths are checked in order and the first existing one is used
                // and saved; if none exists an empty string is returned and nothing is written, so
                // the probe runs again on the next read.
                if (val.Equals(string.Empty))
                {
                    string suggestion = @"C:\Program Files\Beyond Compare 3\BCompare.exe";
                    if (File.Exists(suggestion)) val = suggestion;
                    else
                    {
                        suggestion = @"D:\Program Files\Beyond Compare 3\BCompare.exe";
                        if (File.Exists(suggestion)) val = suggestion;
                        else
                        {
                            suggestion = @"C:\Program Files\Beyond Compare 2\BC2.exe";
                            if (File.Exists(suggestion)) val = suggestion;
                            else
                            {
                                suggestion = @"D:\Program Files\Beyond Compare 2\BC2.exe";
                                if (File.Exists(suggestion)) val = suggestion;
                            }
                        }
                    }

                    if (!val.Equals(string.Empty)) SetValue("Application_CompareUtility", val);
                }
                return val;
            }
        }
        public static string Application_CompareLeftFileName
        {
            get
            {
                return Application_TempDataFolder + "left.txt";
            }
        }
        public static string Application_CompareRightFileName
        {
            get
            {
                return Application_TempDataFolder + "right.txt";
            }
        }

        public static string Application_TempDataFolder
        {
            set
            {
                // The trailing backslash is added before storing so the getter and the file-name
                // properties can append names directly; "E:\tmp" is stored as "E:\tmp\".
                if (!value.EndsWith(@"\")) value = value + @"\";
                SetValue("Application_TempDataFolder", value);
            }
            get
            {
                // The default is "temp\" under the data folder and applies only when no override
                // is stored; the folder is created if missing on every read.
                string retVal = Application_DataFolder + @"temp\";
                retVal = GetValue("Application_TempDataFolder", retVal);
                if (!retVal.EndsWith(@"\")) retVal = retVal + @"\";
                if (!Directory.Exists(retVal))
                {
                    Directory.CreateDirectory(retVal);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Both connection-library settings are plain strings that default to empty when unset.
        /// </summary>
        public static string ConnectionLibrary_SQLServer
        {
            set { SetValue("ConnectionLibrary_SQLServer", value); }
            get { return GetValue("ConnectionLibrary_SQLServer", string.Empty); }
        }

        public static string ConnectionLibrary_Snowflake
        {
            set { SetValue("ConnectionLibrary_Snowflake", value); }
            get { return GetValue("ConnectionLibrary_Snowflake", string.Empty); }
        }
    }
}
