using System;
using System.Windows.Forms;

namespace dbAlign
{
    /// <summary>
    /// One line of a connection file, type|name|connection string, shown in the four columns of
    /// the connection lists: number, type, name and connection string.
    /// </summary>
    public class clsConnectionListViewItem : ListViewItem
    {
        //ctor
        public clsConnectionListViewItem(string number, string line) : base(number)
        {
            // The connection string is everything after the second '|', so it may hold '|' itself.
            string[] parts = line.Split(new char[] { '|' }, 3);

            usrDatabaseType = DatabaseTypeEnum.Unknown;
            foreach (DatabaseTypeEnum databaseType in Enum.GetValues(typeof(DatabaseTypeEnum)))
            {
                if (databaseType.ToString().Equals(parts[0].Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    usrDatabaseType = databaseType;
                }
            }
            usrName = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            usrConnectionString = parts.Length > 2 ? parts[2].Trim() : string.Empty;

            SubItems.Add(usrDatabaseType.ToString());
            SubItems.Add(usrName);
            SubItems.Add(usrConnectionString);
        }

        #region Properties
        public DatabaseTypeEnum usrDatabaseType { get; private set; }

        public string usrName { get; private set; }

        public string usrConnectionString { get; private set; }
        #endregion
    }
}
