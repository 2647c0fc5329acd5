using System;
using System.Collections.Generic;

namespace dbAlign
{
    /// <summary>
    /// One index, identified by its table and its column definition, with its name and properties
    /// per connection. Empty properties mean the index is absent from that connection.
    /// </summary>
    public class clsIndex
    {
        //ctor
        public clsIndex(string tableKey, string definition, int dbInstanceCount)
        {
            _table = tableKey;
            _columns = definition;
            _names = new string[dbInstanceCount];
            _properties = new string[dbInstanceCount];

            for (int i = 0; i < dbInstanceCount; i++)
            {
                _names[i] = System.String.Empty;
                _properties[i] = System.String.Empty;
            }
        }

        // indexes match across databases without regard to case
        public static string BuildKey(string tableKey, string definition)
        {
            return (tableKey + "\n" + definition).ToLower();
        }

        #region Properties
        public string Table { get { return _table; } }

        public string Columns { get { return _columns; } }

        public string[] Names { get { return _names; } }

        public string[] Properties { get { return _properties; } }

        public string AnyMismatchName { get { return AnyMismatch(Names, "n"); } }

        public string AnyMismatchProperties { get { return AnyMismatch(Properties, "p"); } }

        public string AnyOrphan
        {
            get { return Array.IndexOf(Properties, System.String.Empty) >= 0 ? "o" : System.String.Empty; }
        }
        #endregion

        #region Public methods
        public bool IsImportantDifference(bool isNameImportant, bool isPropertiesImportant, bool isOrphanImportant)
        {
            return (isNameImportant && AnyMismatchName.Length > 0)
                || (isPropertiesImportant && AnyMismatchProperties.Length > 0)
                || (isOrphanImportant && AnyOrphan.Length > 0);
        }
        #endregion

        #region Private members
        // marker when the connections holding the index hold more than one value, case ignored
        private string AnyMismatch(string[] values, string marker)
        {
            List<string> distinct = new List<string>();
            for (int i = 0; i < values.Length; i++)
            {
                if (!Properties[i].Equals(System.String.Empty) && !distinct.Contains(values[i].ToLower())) { distinct.Add(values[i].ToLower()); }
            }
            return distinct.Count > 1 ? marker : System.String.Empty;
        }

        private string _table;
        private string _columns;
        private string[] _names;
        private string[] _properties;
        #endregion
    }
}
