// Stand-in for the maker's base library (DaldaTra.DotNet.ApplicationBase), which is not to be had.
// It holds only what dbAlign calls: sbDataGridView and its AutoSizeCols. The other namespaces are
// empty, just enough for the using directives in frmMain.ResultsHandlers.cs.
using System.Windows.Forms;

namespace DaldaTra.DotNet.ApplicationBase { }
namespace DaldaTra.DotNet.ApplicationBase.DataObjects { }
namespace DaldaTra.DotNet.ApplicationBase.DataAccess { }
namespace DaldaTra.DotNet.ApplicationBase.Utilities { }

namespace DaldaTra.DotNet.ApplicationBase.DataGrid
{
    public class sbDataGridView : DataGridView
    {
        /// <summary>
        /// Sizes each column to its header and cells, none wider than maxPercent of the grid's
        /// client width.
        /// </summary>
        public void AutoSizeCols(int maxPercent)
        {
            AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            int maxWidth = ClientSize.Width * maxPercent / 100;
            foreach (DataGridViewColumn column in Columns)
            {
                if (column.Width > maxWidth)
                {
                    column.Width = maxWidth;
                }
            }
        }
    }
}
