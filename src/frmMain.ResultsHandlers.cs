/*
 * Handles events for the results grids and some option controls of the main form. Right-clicking
 * one of the definition grids records that grid in _currentDataGridView. The context menu and the
 * toolbar buttons then send the selected cells through usrWriteFile into the files named in
 * AppSettings, and AppUtility either shows one file or compares two. Moving the current cell in
 * the tables grid restarts _tmrStructureDetail, so the column detail loads once the timer elapses
 * and not on every cell change. The remaining handlers refresh grids after a sort, keep two text
 * boxes the same height and set or clear option checkboxes and filters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DaldaTra.DotNet.ApplicationBase;
using DaldaTra.DotNet.ApplicationBase.DataGrid;
using DaldaTra.DotNet.ApplicationBase.DataObjects;
using DaldaTra.DotNet.ApplicationBase.DataAccess;
using DaldaTra.DotNet.ApplicationBase.Utilities;

namespace dbAlign
{
    public partial class frmMain : Form
    {
        #region HANDLERS : data grid results events

        /// <summary>
        /// After the user sorts the indexes grid, runs its refresh routine again.
        /// </summary>
        private void Handle_dgvStructureResultsIndexes_Sorted(object sender, EventArgs e)
        {
            usrResultsRefreshIndexes();
        }

        private void Handle_dgvStructureResultsFunctions_Sorted(object sender, EventArgs e)
        {
            usrResultsRefreshFunctions();
        }

        private void Handle_dgvStructureResultsStoredProcedures_Sorted(object sender, EventArgs e)
        {
            usrResultsRefreshStoredProcedures();
        }

        private void Handle_dgvStructureResultsViewDef_Sorted(object sender, EventArgs e)
        {
            usrResultsRefreshViewDef();
        }

        /// <summary>
        /// Records the right-clicked grid in _currentDataGridView before showing the menu at the
        /// mouse position. The menu handlers below read this field to decide which definitions and
        /// grid to use.
        /// </summary>
        private void _dgvStructureResults_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _currentDataGridView = (DataGridView)sender;
                cmsCompareText.Show(_currentDataGridView, e.X, e.Y);
            }
        }

        /// <summary>
        /// On a right-click, moves the current cell to the cell under the mouse, so the menu acts
        /// on the cell that was clicked. This runs on MouseDown, before MouseUp opens the menu.
        /// </summary>
        private void _dgvStructureResults_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            DataGridView.HitTestInfo hitTest;
            hitTest = ((DataGridView)sender).HitTest(e.X, e.Y);
            if (hitTest == null)
            {
                return;
            }

            // A negative row or column index means the hit was a header or empty space, so the
            // current cell is left unchanged.
            if (hitTest.ColumnIndex >= 0 && hitTest.RowIndex >= 0)
            {
                ((DataGridView)sender).CurrentCell = ((DataGridView)sender)[hitTest.ColumnIndex, hitTest.RowIndex];
            }
        }

        private void cmsCompareText_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only view definitions can be compared in conformed form, so this item is enabled
            // only when the menu was opened from the view definitions grid.
            tsmiCompareTextConformed.Enabled = (_currentDataGridView == _dgvStructureResultsViewDef);
        }

        private void tsmiCompareText_Click(object sender, EventArgs e)
        {
            // Sends the request to the routine that matches the grid last right-clicked. If no
            // grid matches, nothing happens.
            if (_currentDataGridView == _dgvStructureResultsViewDef)
            {
                usrCompareViewDefText(false);
            }
            else if (_currentDataGridView == _dgvStructureResultsFunctions)
            {
                usrCompareFunctionText();
            }
            else if (_currentDataGridView == _dgvStructureResultsStoredProcedures)
            {
                usrCompareStoredProcText();
            }
        }

        private void tsmiShowText_Click(object sender, EventArgs e)
        {
            if (_currentDataGridView == _dgvStructureResultsViewDef)
            {
                usrShowViewDefText();
            }
            else if (_currentDataGridView == _dgvStructureResultsFunctions)
            {
                usrShowFunctionText();
            }
            else if (_currentDataGridView == _dgvStructureResultsStoredProcedures)
            {
                usrShowStoredProcText();
            }
        }

        private void tsmiCompareTextConformed_Click(object sender, EventArgs e)
        {
            if (_currentDataGridView == _dgvStructureResultsViewDef)
            {
                usrCompareViewDefText(true);
            }
        }

        private void Handle_tsbFunctionCompare_Click(object sender, EventArgs e)
        {
            usrCompareFunctionText();
        }

        private void Handle_tsbStoredProcCompare_Click(object sender, EventArgs e)
        {
            usrCompareStoredProcText();
        }

        /// <summary>
        /// Both view compare buttons share this handler. A conformed compare is requested only when
        /// the sender is the conformed button.
        /// </summary>
        private void Handle_tsbViewDefCompare_Click(object sender, EventArgs e)
        {
            usrCompareViewDefText(sender == tsbViewDefCompareConformed);
        }

        private void tsbViewShowText_Click(object sender, EventArgs e)
        {
            usrShowViewDefText();
        }

        private void tsbFunctionShowText_Click(object sender, EventArgs e)
        {
            usrShowFunctionText();
        }

        private void tsbStoredProcShowText_Click(object sender, EventArgs e)
        {
            usrShowStoredProcText();
        }
        
        /// <summary>
        /// Compares the two selected function cells in an external compare tool. With no data
        /// source or no rows it returns without a message. Any selection other than exactly two
        /// cells only shows a hint.
        /// </summary>
        private void usrCompareFunctionText()
        {
            if (_dgvStructureResultsFunctions.DataSource == null)
            {
                return;
            }
            if (_dgvStructureResultsFunctions.Rows.Count == 0)
            {
                return;
            }
            if (_dgvStructureResultsFunctions.SelectedCells == null
                || _dgvStructureResultsFunctions.SelectedCells.Count != 2)
            {
                AppUtility.AppMessageBoxInfo("You need to select exactly 2 cells for comparision");
                return;
            }

            int i;
            int j;

            // The order of SelectedCells does not follow column order. Ordering by column puts the
            // left column in the left file. For example, if the cells are at columns 3 and 1, i=1
            // and j=0, so the column 1 cell is written to the left file. When both cells share a
            // column, the else branch applies.
            if (_dgvStructureResultsFunctions.SelectedCells[0].ColumnIndex < _dgvStructureResultsFunctions.SelectedCells[1].ColumnIndex)
            {
                i = 0;
                j = 1;
            }
            else
            {
                i = 1;
                j = 0;
            }

            // Both files must be written before CompareTextFiles runs. Each call overwrites the
            // previous contents of its file.
            usrWriteFile(_functionDefs, AppSettings.Application_CompareLeftFileName, _dgvStructureResultsFunctions, i, false);
            usrWriteFile(_functionDefs, AppSettings.Application_CompareRightFileName, _dgvStructureResultsFunctions, j, false);
            AppUtility.CompareTextFiles(AppSettings.Application_CompareLeftFileName, AppSettings.Application_CompareRightFileName);
        }

        /// <summary>
        /// Same flow as the function compare, but reads from the stored procedures grid and
        /// _procedureDefs.
        /// </summary>
        private void usrCompareStoredProcText()
        {
            if (_dgvStructureResultsStoredProcedures.DataSource == null)
            {
                return;
            }
            if (_dgvStructureResultsStoredProcedures.Rows.Count == 0)
            {
                return;
            }
            if (_dgvStructureResultsStoredProcedures.SelectedCells == null
                || _dgvStructureResultsStoredProcedures.SelectedCells.Count != 2)
            {
                AppUtility.AppMessageBoxInfo("You need to select exactly 2 cells for comparision");
                return;
            }

            int i;
            int j;

            if (_dgvStructureResultsStoredProcedures.SelectedCells[0].ColumnIndex < _dgvStructureResultsStoredProcedures.SelectedCells[1].ColumnIndex)
            {
                i = 0;
                j = 1;
            }
            else
            {
                i = 1;
                j = 0;
            }

            usrWriteFile(_procedureDefs, AppSettings.Application_CompareLeftFileName, _dgvStructureResultsStoredProcedures, i, false);
            usrWriteFile(_procedureDefs, AppSettings.Application_CompareRightFileName, _dgvStructureResultsStoredProcedures, j, false);
            AppUtility.CompareTextFiles(AppSettings.Application_CompareLeftFileName, AppSettings.Application_CompareRightFileName);
        }

        /// <summary>
        /// Like the other compare routines, but it also rejects cells whose text is empty. It also
        /// passes isCompareConformed through, so both sides are conformed or neither is.
        /// </summary>
        private void usrCompareViewDefText(bool isCompareConformed)
        {
            if (_dgvStructureResultsViewDef.DataSource == null)
            {
                return;
            }
            if (_dgvStructureResultsViewDef.Rows.Count == 0)
            {
                return;
            }
            if (_dgvStructureResultsViewDef.SelectedCells == null
                || _dgvStructureResultsViewDef.SelectedCells.Count != 2)
            {
                AppUtility.AppMessageBoxInfo("You need to select exactly 2 populated cells for comparision");
                return;
            }

            // An empty cell is refused here. usrWriteFile would otherwise find no line break in
            // the value and write only the column header.
            if (_dgvStructureResultsViewDef.SelectedCells[0].Value.ToString() == string.Empty
                || _dgvStructureResultsViewDef.SelectedCells[1].Value.ToString() == string.Empty)
            {
                AppUtility.AppMessageBoxInfo("You need to select exactly 2 populated cells for comparision");
                return;
            }

            int i;
            int j;

            if (_dgvStructureResultsViewDef.SelectedCells[0].ColumnIndex < _dgvStructureResultsViewDef.SelectedCells[1].ColumnIndex)
            {
                i = 0;
                j = 1;
            }
            else
            {
                i = 1;
                j = 0;
            }

            usrWriteFile(_viewDefs, AppSettings.Application_CompareLeftFileName, _dgvStructureResultsViewDef, i, isCompareConformed);
            usrWriteFile(_viewDefs, AppSettings.Application_CompareRightFileName, _dgvStructureResultsViewDef, j, isCompareConformed);
            AppUtility.CompareTextFiles(AppSettings.Application_CompareLeftFileName, AppSettings.Application_CompareRightFileName);
        }

        /// <summary>
        /// Shows one view definition. It needs exactly one non-empty selected cell, writes it as
        /// index 0 to the single text file, then opens that file.
        /// </summary>
        private void usrShowViewDefText()
        {
            if (_dgvStructureResultsViewDef.DataSource == null)
            {
                return;
            }
            if (_dgvStructureResultsViewDef.Rows.Count == 0)
            {
                return;
            }
            if (_dgvStructureResultsViewDef.SelectedCells == null
                || _dgvStructureResultsViewDef.SelectedCells.Count != 1)
            {
                AppUtility.AppMessageBoxInfo("You need to select exactly 1 populated cell to view definition");
                return;
            }

            if (_dgvStructureResultsViewDef.SelectedCells[0].Value.ToString() == string.Empty)
            {
                AppUtility.AppMessageBoxInfo("You need to select exactly 1 populated cell to view definition");
                return;
            }

            // With exactly one cell selected, index 0 is that cell.
            usrWriteFile(_viewDefs, AppSettings.Application_TextFileName, _dgvStructureResultsViewDef, 0, false);
            AppUtility.ShowTextFile(AppSettings.Application_TextFileName);
        }

        private void usrShowFunctionText()
        {
            if (_dgvStructureResultsFunctions.DataSource == null)
            {
                return;
            }
            if (_dgvStructureResultsFunctions.Rows.Count == 0)
            {
                return;
            }
            if (_dgvStructureResultsFunctions.SelectedCells == null
                || _dgvStructureResultsFunctions.SelectedCells.Count != 1)
            {
                AppUtility.AppMessageBoxInfo("You need to select exactly 1 populated cell to view definition");
                return;
            }

            if (_dgvStructureResultsFunctions.SelectedCells[0].Value.ToString() == string.Empty)
            {
                AppUtility.AppMessageBoxInfo("You need to select exactly 1 populated cell to view definition");
                return;
            }

            usrWriteFile(_functionDefs, AppSettings.Application_TextFileName, _dgvStructureResultsFunctions, 0, false);
            AppUtility.ShowTextFile(AppSettings.Application_TextFileName);
        }

        private void usrShowStoredProcText()
        {
            if (_dgvStructureResultsStoredProcedures.DataSource == null)
            {
                return;
            }
            if (_dgvStructureResultsStoredProcedures.Rows.Count == 0)
            {
                return;
            }
            if (_dgvStructureResultsStoredProcedures.SelectedCells == null
                || _dgvStructureResultsStoredProcedures.SelectedCells.Count != 1)
            {
                AppUtility.AppMessageBoxInfo("You need to select exactly 1 populated cell to view definition");
                return;
            }

            if (_dgvStructureResultsStoredProcedures.SelectedCells[0].Value.ToString() == string.Empty)
            {
                AppUtility.AppMessageBoxInfo("You need to select exactly 1 populated cell to view definition");
                return;
            }

            usrWriteFile(_procedureDefs, AppSettings.Application_TextFileName, _dgvStructureResultsStoredProcedures, 0, false);
            AppUtility.ShowTextFile(AppSettings.Application_TextFileName);
        }

        /// <summary>
        /// Writes a single selected cell into fileName. The cell is chosen by its position index in
        /// dgv.SelectedCells. The file starts with the column header and a blank line. If the value
        /// contains a line break, the file then holds the first line and a blank line. Last comes
        /// the full definition, looked up in definitions by the trimmed text after the break. The
        /// file is overwritten each time, not appended to.
        /// </summary>
        private void usrWriteFile(Dictionary<string, string> definitions, string fileName, DataGridView dgv, int index, bool isConformed)
        {
            using (StreamWriter writer = new StreamWriter(fileName, false))
            {
                // The column header shows which side of the comparison the text came from.
                writer.WriteLine(dgv.Columns[dgv.SelectedCells[index].ColumnIndex].HeaderText);
                writer.WriteLine();

                string val;

                val = dgv.SelectedCells[index].Value.ToString();
                // A value with no '\n' produces a file holding only the header and a blank line.
                // No dictionary lookup takes place.
                int i = val.IndexOf('\n');
                if (i >= 0)
                {
                    writer.WriteLine(val.Substring(0, i));
                    writer.WriteLine();
                    // Substring(i) starts at the newline itself, and Trim removes it along with
                    // any surrounding whitespace. For a value "x\n  key " the result is "key". The
                    // cell text must match a dictionary key exactly after this trim. A missing key
                    // makes the indexer throw KeyNotFoundException.
                    val = val.Substring(i).Trim();

                    val = definitions[val];

                    // Without conforming, the stored definition is written as it is. With
                    // conforming, a banner is written first, listing the changes ConformString is
                    // stated to make.
                    if (!isConformed)
                    {
                        writer.WriteLine(val);
                    }
                    else
                    {
                        writer.WriteLine(new string('-', 60));
                        writer.WriteLine("-- IMPORTANT NOTE");
                        writer.WriteLine(new string('-', 60));
                        writer.WriteLine("-- This SQL has been reformatted and conformed");
                        writer.WriteLine("-- to facilitate comparison and identification of true differences");
                        writer.WriteLine("-- and should *NOT* be used for any other purpose.");
                        writer.WriteLine("--");
                        writer.WriteLine("--     1. comments have been removed");
                        writer.WriteLine("--     2. sql has been reformatted");
                        writer.WriteLine("--     3. all '[' and ']' characters have been removed");
                        writer.WriteLine("--     4. any trailing ';' characters have been removed");
                        writer.WriteLine("--");
                        writer.WriteLine(new string('-', 60));
                        writer.WriteLine();

                        // If conforming fails, the error message is written into the file instead,
                        // so the compare tool still opens and shows why.
                        try
                        {
                            writer.WriteLine(AppUtility.ConformString(val));
                        }
                        catch(Exception ex)
                        {
                            writer.WriteLine("ERROR CONFORMING SQL:" + ex.Message);
                        }
                    }
                }
                writer.Flush();
                writer.Close();
            } 
        }

        /// <summary>
        /// Restarts the detail timer on each current-cell change. This postpones loading table
        /// columns until the cell has stayed put for one interval. Changes are ignored while the
        /// structure is loading or when the tables grid has no data source or no rows.
        /// </summary>
        private void Handle_dgvStructureResultsMaster_CurrentCellChanged(object sender, EventArgs e)
        {
            if (_isLoadingStructure)
            {
                return;
            }
            if (_dgvStructureResultsTables.DataSource == null)
            {
                return;
            }
            if (_dgvStructureResultsTables.Rows.Count == 0)
            {
                return;
            }

            // Turning Enabled off and then on restarts the countdown. Each further change within
            // the interval delays the tick again.
            _tmrStructureDetail.Enabled = false;
            _tmrStructureDetail.Enabled = true;
        }

        private void Handle_tmrStructureDetail_Tick(object sender, EventArgs e)
        {
            // The timer is turned off first, so one burst of cell changes produces a single load.
            _tmrStructureDetail.Enabled = false;
            usrResultsLoadTableColumns();
        }

        private void Handle_chkImportantDiffColumn2_CheckedChanged(object sender, EventArgs e)
        {
            // Resets _lastRowStructure to -1 and reloads the column detail immediately, without
            // waiting for the timer. The reload therefore uses the new checkbox state.
            _lastRowStructure = -1;
            usrResultsLoadTableColumns();
        }

        /// <summary>
        /// Keeps the two database text boxes the same height. Setting one Height raises Resize on
        /// the other, and that handler finds the heights equal and stops. The inequality check is
        /// what prevents an endless loop.
        /// </summary>
        private void rtbCurrentAvailableDatabase_Resize(object sender, EventArgs e)
        {
            if (rtbCurrentSelectedDatabase.Height != rtbCurrentAvailableDatabase.Height)
            {
                rtbCurrentSelectedDatabase.Height = rtbCurrentAvailableDatabase.Height;
            }
        }

        private void rtbCurrentSelectedDatabase_Resize(object sender, EventArgs e)
        {
            if (rtbCurrentSelectedDatabase.Height != rtbCurrentAvailableDatabase.Height)
            {
                rtbCurrentAvailableDatabase.Height = rtbCurrentSelectedDatabase.Height;
            }
        }

        /// <summary>
        /// Checks all seven include options. Each assignment raises that checkbox's CheckedChanged
        /// event if its value changes.
        /// </summary>
        private void btnIncludeAll_Click(object sender, EventArgs e)
        {
            chkIncludeTables.Checked = true;
            chkIncludeViews.Checked = true;
            chkIncludeIndexes.Checked = true;
            chkIncludeForeignKeys.Checked = true;
            chkIncludeFunctionDefs.Checked = true;
            chkIncludeProcedureDefs.Checked = true;
            chkIncludeViewDefs.Checked = true;
        }

        private void btnIncludeNone_Click(object sender, EventArgs e)
        {
            chkIncludeTables.Checked = false;
            chkIncludeViews.Checked = false;
            chkIncludeIndexes.Checked = false;
            chkIncludeForeignKeys.Checked = false;
            chkIncludeFunctionDefs.Checked = false;
            chkIncludeProcedureDefs.Checked = false;
            chkIncludeViewDefs.Checked = false;
        }

        private void btnClearObjectAndSchemaFilters_Click(object sender, EventArgs e)
        {
            // Both filter combo boxes get empty text. Their item lists are not touched.
            cboSchemaFilter.Text = string.Empty;
            cboObjectFilter.Text = string.Empty;
        }
        #endregion END HANDLERS

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Follows the standard Windows Forms dispose pattern. The components container is
            // disposed only when disposing is true, meaning a call from Dispose and not from the
            // finalizer. The base form is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
