/*
 * Holds per-connection arrays, indexed by connection position and sized at construction, and
 * derives one-letter mismatch markers from them. A connection counts as holding the column where
 * its Definition entry is non-empty, and datatype, nullability, default and order are compared
 * only across those entries. IsTablePresent starts all true and is later replaced by the table's
 * own presence array. After that, a missing definition counts as an orphan only where the table
 * exists. The owning table reads these markers to build its own.
 */
using System;
using System.Collections.Generic;

namespace dbAlign
{
    /// <summary>
    /// One column of a table or view, with its definition per connection. An empty definition
    /// means the column is absent from that connection.
    /// </summary>
    public class clsColumn
    {
        //ctor
        public clsColumn(string Name, int dbInstanceCount)
        {
            _name = Name;
            _definition = new string[dbInstanceCount];
            _datatype = new string[dbInstanceCount];
            _nullable = new string[dbInstanceCount];
            _default = new string[dbInstanceCount];
            _order = new int[dbInstanceCount];
            IsTablePresent = new bool[dbInstanceCount];

            // Every string entry starts empty, meaning absent, so the markers never meet a null;
            // Order is left at zero.
            for (int i = 0; i < dbInstanceCount; i++)
            {
                _definition[i] = System.String.Empty;
                _datatype[i] = System.String.Empty;
                _nullable[i] = System.String.Empty;
                _default[i] = System.String.Empty;
                IsTablePresent[i] = true;
            }
        }

        // columns match across databases without regard to case
        public static string BuildKey(string name)
        {
            // For example, "CustomerID" and "customerid" give the same key.
            return name.ToLower();
        }

        #region Properties
        public string Name { get { return _name; } }

        public string[] Definition { get { return _definition; } }

        public string[] Datatype { get { return _datatype; } }

        public string[] Nullable { get { return _nullable; } }

        public string[] Default { get { return _default; } }

        public int[] Order { get { return _order; } }

        // set by clsTable.SetColumnTablePresent: a column is an orphan only where its table exists
        public bool[] IsTablePresent { get; set; }

        public string MatchAnyMismatchDatatype { get { return AnyMismatch(Datatype, "t"); } }

        public string MatchAnyMismatchNullable { get { return AnyMismatch(Nullable, "n"); } }

        public string MatchAnyMismatchDefault { get { return AnyMismatch(Default, "d"); } }

        /// <summary>
        /// Order numbers are turned into text so the same distinct-value test applies to column
        /// positions.
        /// </summary>
        public string MatchAnyMisalign { get { return AnyMismatch(Array.ConvertAll(Order, order => order.ToString()), "#"); } }

        public string MatchAnyOrphan
        {
            get
            {
                for (int i = 0; i < Definition.Length; i++)
                {
                    // Example: IsTablePresent {true, false} and Definition {"int", ""} gives no
                    // marker, because the second connection lacks the whole table.
                    if (IsTablePresent[i] && Definition[i].Equals(System.String.Empty)) { return "o"; }
                }
                return System.String.Empty;
            }
        }
        #endregion

        #region Public methods
        public bool IsImportantDifference(bool isDatatypeImportant, bool isNullableImportant, bool isDefaultImportant, bool isOrphanImportant, bool isColumnOrderImportant)
        {
            return (isDatatypeImportant && MatchAnyMismatchDatatype.Length > 0)
                || (isNullableImportant && MatchAnyMismatchNullable.Length > 0)
                || (isDefaultImportant && MatchAnyMismatchDefault.Length > 0)
                || (isOrphanImportant && MatchAnyOrphan.Length > 0)
                || (isColumnOrderImportant && MatchAnyMisalign.Length > 0);
        }
        #endregion

        #region Private members
        // marker when the connections where the column is present hold more than one value
        private string AnyMismatch(string[] values, string marker)
        {
            List<string> distinct = new List<string>();
            // Example: Datatype {"int", "bigint", ""} with Definition {"x", "x", ""} collects
            // "int" and "bigint", two values, so the marker is returned; the third entry is
            // skipped as absent. Values compare with case, unlike the key.
            for (int i = 0; i < values.Length; i++)
            {
                if (!Definition[i].Equals(System.String.Empty) && !distinct.Contains(values[i])) { distinct.Add(values[i]); }
            }
            return distinct.Count > 1 ? marker : System.String.Empty;
        }

        private string _name;
        private string[] _definition;
        private string[] _datatype;
        private string[] _nullable;
        private string[] _default;
        private int[] _order;
        #endregion
    }
}
