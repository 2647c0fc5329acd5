/*
 * Holds a table's or view's presence per connection and its columns, and summarizes the columns'
 * mismatch markers into table-level ones. After the columns are filled, SetColumnTablePresent
 * hands the presence array to each column, so column orphans are judged only where the table
 * exists. IsImportantDifference checks table orphaning first and then each column with the
 * caller's flags.
 */
using System;
using System.Collections.Generic;

namespace dbAlign
{
    /// <summary>
    /// One table or view, with its presence per connection and its columns.
    /// </summary>
    public class clsTable
    {
        //ctor
        public clsTable(bool isView, string schema, string name, int dbInstanceCount)
        {
            _isView = isView;
            _schema = schema;
            _name = name;
            // Presence entries start false, so a connection not marked present reads as missing
            // the table.
            _isPresent = new bool[dbInstanceCount];
            _snowflakeInformationSchema = new string[dbInstanceCount];

            for (int i = 0; i < dbInstanceCount; i++)
            {
                _snowflakeInformationSchema[i] = System.String.Empty;
            }
        }

        // tables match across databases without regard to case
        public static string BuildKey(bool isView, string schema, string name)
        {
            // Example: (false, "dbo", "Orders") gives "dbo.orders|table"; the suffix keeps a table
            // and a view of the same name apart.
            return string.Format("{0}.{1}|{2}", schema, name, isView ? "view" : "table").ToLower();
        }

        #region Properties
        public bool IsView { get { return _isView; } }

        public string Schema { get { return _schema; } }

        public string Name { get { return _name; } }

        public string FullName { get { return _schema + "." + _name; } }

        public bool[] IsPresent { get { return _isPresent; } }

        public string[] SnowflakeInformationSchema { get { return _snowflakeInformationSchema; } }

        public Dictionary<string, clsColumn> Columns { get { return _columns; } }

        public string AnyOrphanTable
        {
            get { return Array.IndexOf(IsPresent, false) >= 0 ? "p" : System.String.Empty; }
        }

        /// <summary>
        /// Each table marker is the matching column marker letter, or empty when no column has one.
        /// </summary>
        public string MatchAnyMismatchDatatype { get { return AnyColumn(column => column.MatchAnyMismatchDatatype); } }

        public string MatchAnyMismatchNullable { get { return AnyColumn(column => column.MatchAnyMismatchNullable); } }

        public string MatchAnyMismatchDefault { get { return AnyColumn(column => column.MatchAnyMismatchDefault); } }

        public string MatchAnyOrphan { get { return AnyColumn(column => column.MatchAnyOrphan); } }

        public string MatchAnyMisalign { get { return AnyColumn(column => column.MatchAnyMisalign); } }
        #endregion

        #region Public methods
        public void SetColumnTablePresent()
        {
            foreach (clsColumn column in Columns.Values)
            {
                // The same array object is shared, not copied, so a later change to IsPresent is
                // seen by every column.
                column.IsTablePresent = IsPresent;
            }
        }

        public bool IsImportantDifference(bool isTableOrphanImportant, bool isDatatypeImportant, bool isNullableImportant, bool isDefaultImportant, bool isColumnOrphanImportant, bool isColumnOrderImportant)
        {
            // When a table orphan is flagged, the columns are not examined at all.
            if (isTableOrphanImportant && AnyOrphanTable.Length > 0) { return true; }
            foreach (clsColumn column in Columns.Values)
            {
                if (column.IsImportantDifference(isDatatypeImportant, isNullableImportant, isDefaultImportant, isColumnOrphanImportant, isColumnOrderImportant)) { return true; }
            }
            return false;
        }
        #endregion

        #region Private members
        // the first non-empty column marker
        private string AnyColumn(Func<clsColumn, string> marker)
        {
            foreach (clsColumn column in Columns.Values)
            {
                // Example: columns with markers "" and "t" give "t"; the table reports the first
                // column found in dictionary order, not a count.
                if (marker(column).Length > 0) { return marker(column); }
            }
            return System.String.Empty;
        }

        private bool _isView;
        private string _schema;
        private string _name;
        private bool[] _isPresent;
        private string[] _snowflakeInformationSchema;
        private Dictionary<string, clsColumn> _columns = new Dictionary<string, clsColumn>();
        #endregion
    }
}
