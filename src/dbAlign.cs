/*
 * Declares the database kinds the program distinguishes and callback signatures for status,
 * statistics and results updates.
 */
using System.Windows.Forms;

namespace dbAlign
{
    public enum DatabaseTypeEnum : int
    {
        SqlServer,
        Snowflake,
        Unknown
    }

    public delegate void UpdateUIStatusDelegate(string message);
    public delegate void UpdateUIStatisticsDelegate();

    public partial class frmMain : Form
    {
        public delegate void usrResultsLoadDelegate();
    }
}
