using System;

namespace dbAlign
{
    /// <summary>
    /// A database taking part in a comparison. A Snowflake connection string may end in |SCHEMA,
    /// the schema whose catalog views are read instead of INFORMATION_SCHEMA.
    /// </summary>
    public class clsConnection
    {
        //ctor
        public clsConnection(string name, string connectionString)
        {
            Name = name;
            int schemaSeparator = connectionString.LastIndexOf('|');
            if (schemaSeparator < 0)
            {
                Connection = connectionString;
                SnowflakeInformationSchema = String.Empty;
            }
            else
            {
                Connection = connectionString.Substring(0, schemaSeparator);
                SnowflakeInformationSchema = connectionString.Substring(schemaSeparator + 1).Trim();
            }
        }

        #region Properties
        public string Name { get; private set; }

        public string Connection { get; private set; }

        public string SnowflakeInformationSchema { get; private set; }

        public bool IsSnowflakeInformationSchemaSYVOLIA
        {
            get { return SnowflakeInformationSchema.ToUpper().Contains("SYVOLIA"); }
        }

        // progress text shown while the comparison runs
        public string Status { get; set; } = String.Empty;

        public bool IsError { get; set; }

        public string ErrorMessage { get; set; } = String.Empty;
        #endregion
    }
}
