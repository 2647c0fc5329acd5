/*
 * Stores a foreign key's name per connection, indexed by connection position, and reduces the
 * names to one-letter markers. The marker is "n" when the connections holding the key disagree on
 * its name, and "o" when any connection lacks it. IsImportantDifference combines these markers
 * with the caller's flags.
 */
using System;
using System.Collections.Generic;

namespace dbAlign
{
    /// <summary>
    /// One foreign key, identified by its constrained and referenced columns, with its name per
    /// connection. An empty name means the foreign key is absent from that connection.
    /// </summary>
    public class clsForeignKey
    {
        //ctor
        public clsForeignKey(string constrainedKeys, string referencedKeys, int dbInstanceCount)
        {
            _constrainedKeys = constrainedKeys;
            _referencedKeys = referencedKeys;
            _name = new string[dbInstanceCount];

            // Entries start empty, so a connection never filled in reads as lacking the key.
            for (int i = 0; i < dbInstanceCount; i++)
            {
                _name[i] = System.String.Empty;
            }
        }

        // foreign keys match across databases without regard to case
        public static string BuildKey(string constrainedKeys, string referencedKeys)
        {
            // Example: "Orders.CustomerID" and "Customers.ID" give "orders.customerid ->
            // customers.id".
            return (constrainedKeys + " -> " + referencedKeys).ToLower();
        }

        #region Properties
        public string ConstrainedKeys { get { return _constrainedKeys; } }

        public string ReferencedKeys { get { return _referencedKeys; } }

        public string[] Name { get { return _name; } }

        public string AnyMismatchName
        {
            get
            {
                List<string> distinct = new List<string>();
                foreach (string name in Name)
                {
                    // Example: {"FK_A", "fk_a", ""} yields one distinct lower-case name, so there
                    // is no "n", though AnyOrphan still reports "o" for the empty entry.
                    if (!name.Equals(System.String.Empty) && !distinct.Contains(name.ToLower())) { distinct.Add(name.ToLower()); }
                }
                return distinct.Count > 1 ? "n" : System.String.Empty;
            }
        }

        public string AnyOrphan
        {
            // Any empty name counts, with no check on whether the table exists in that connection.
            get { return Array.IndexOf(Name, System.String.Empty) >= 0 ? "o" : System.String.Empty; }
        }
        #endregion

        #region Public methods
        public bool IsImportantDifference(bool isNameImportant, bool isOrphanImportant)
        {
            return (isNameImportant && AnyMismatchName.Length > 0)
                || (isOrphanImportant && AnyOrphan.Length > 0);
        }
        #endregion

        #region Private members
        private string _constrainedKeys;
        private string _referencedKeys;
        private string[] _name;
        #endregion
    }
}
