/*
 * Drives the main form's structure-comparison workflow. The user moves connection items between an
 * available list and a selected list, and the database types in the selected list decide which
 * include options and the Start button are enabled. Start builds a clsStructureComparison from the
 * selection, the filters and the checkboxes, runs it inside a modal cancel dialog, then fills the
 * result tabs from the same shared object. The loaders share _isLoadingStructure, which brackets
 * DataSource changes made by code so the grid handlers can tell them apart, and _lastRowStructure,
 * which keeps the column detail grid from rebuilding for the same table row. Filters typed into
 * the schema and object combo boxes are kept as a most-recent-first history and saved to
 * AppSettings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.ConstrainedExecution;
using System.Drawing;

namespace dbAlign
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows the first selected connection's type, name and connection string in the details
        /// box. The string is broken onto new lines before each ';' and '|', so "a=1;b=2" is shown
        /// as "a=1" and ";b=2" on two lines.
        /// </summary>
        private void lvwStructureConfigSelectedDatabases_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if no item is selected (it was unselected by double-clicking)
            if (this.lvwStructureConfigSelectedDatabases.SelectedItems.Count == 0)
            {
                this.rtbCurrentSelectedDatabase.Clear();
                return;
            }

            // The cast assumes every item in the selected list is a clsConnectionListViewItem; an
            // item of any other type would throw InvalidCastException here.
            clsConnectionListViewItem selectedDb = (clsConnectionListViewItem)this.lvwStructureConfigSelectedDatabases.SelectedItems[0];
            this.rtbCurrentSelectedDatabase.Text =
                "type: " + selectedDb.usrDatabaseType.ToString()
                + "\nname: " + selectedDb.usrName + "\n"
                + "\nconnection:\n"
                + " " + selectedDb.usrConnectionString.Replace(";", "\n;").Replace("|", "\n|");
        }

        /// <summary>
        /// A trailing " ..." is always appended. DoEvents pumps pending window messages so the new
        /// text paints even while the caller keeps the UI thread busy with a long operation.
        /// </summary>
        private void usrSetStatus(string message)
        {
            // set current application activity status bar message, but do not reset timer
            this.tsslStatus.Text = message + " ...";
            Application.DoEvents();
        }

        /// <summary>
        /// The tick handler clears whatever status text is showing when it fires, which can include
        /// text set afterwards by the overload that takes no timer.
        /// </summary>
        private void usrSetStatus(string message, int displayPeriodMS)
        {
            // set current application activity status bar message and do set timer to clear in displayPeriodMS
            this.tsslStatus.Text = message + " ...";
            this._tmrClearStatusBar.Interval = displayPeriodMS;
            this._tmrClearStatusBar.Enabled = true;
            Application.DoEvents();
        }

        private void usrClearStatus()
        {
            this.tsslStatus.Text = string.Empty;
            Application.DoEvents();
        }

        /// <summary>
        /// Disabling the timer before clearing makes it one-shot, so each timed message is cleared
        /// once rather than again on every interval.
        /// </summary>
        private void Handle_tmrClearStatusBar_Tick(object sender, EventArgs e)
        {
            this._tmrClearStatusBar.Enabled = false;
            this.usrClearStatus();
        }

        /// <summary>
        /// Keeps the left database panel at half of the form's outer width; Width includes the
        /// window borders, so the split is not exactly half of the client area.
        /// </summary>
        private void Handle_frmMain_Resize(object sender, EventArgs e)
        {
            this.pnlStructureConfigureDbsLeft.Width = this.Width / 2;
        }

        /// <summary>
        /// Close runs the form's normal closing sequence, including any FormClosing handlers,
        /// rather than ending the process directly.
        /// </summary>
        private void tsmiFileExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Looks for dbAlign.pdf in the executable's directory and opens it with the viewer the
        /// shell associates with that file type. If the file is missing, an info box shows the full
        /// path it looked for and nothing is launched.
        /// </summary>
        private void Handle_tsmiHelpHelp_Click(object sender, EventArgs e)
        {
            string strHelpFileName = new FileInfo(Application.ExecutablePath).Directory.FullName + "\\dbAlign.pdf";
            FileInfo fi = new FileInfo(strHelpFileName);
            if (! fi.Exists)
            {
                AppUtility.AppMessageBoxInfo("dbAlign Help File Does Not Exist." + "\n\n" + fi.FullName);
                return;
            }

            Process process = new Process();
            // UseShellExecute must be true to open a document by its file name, because without it
            // Process.Start expects an executable.
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            process.StartInfo.FileName = fi.FullName;
            process.Start();
            // Dispose releases only this Process object; the viewer the shell started keeps
            // running.
            process.Dispose();
        }

        private void Handle_tsmiHelpAbout_Click(object sender, EventArgs e)
        {
            // ShowDialog does not dispose a form when it closes, so the using block releases the
            // dialog after it returns.
            using (frmAbout f = new frmAbout())
            {
                f.ShowDialog(this);
            }
        }

        private void Handle_tsmiToolsOptions_Click(object sender, EventArgs e)
        {
            this.usrShowToolsOptionsDialog();
        }

        /// <summary>
        /// Public so code outside these handlers can open the options dialog; it is modal and owned
        /// by this form.
        /// </summary>
        public void usrShowToolsOptionsDialog()
        {
            using (frmOptions f = new frmOptions())
            {
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Moves every selected item from the available list to the end of the selected list. The
        /// loop runs from the last index down so that RemoveAt(i) never shifts an index still to be
        /// visited.
        /// </summary>
        private void btnStructureConfigSelectDb_Click(object sender, EventArgs e)
        {
            // The count is captured once, and every moved item is inserted at that same position.
            // Because the loop runs backwards, each later insert lands before the earlier ones,
            // which keeps the original order: with B and C selected and two items already chosen,
            // C goes to index 2, then B to index 2, giving ..., B, C.
            int lastConfiguredIndex = this.lvwStructureConfigSelectedDatabases.Items.Count;
            ListViewItem item;
            for (int i = this.lvwStructureConfigAvailableDatabases.Items.Count - 1; i >= 0; i--)
            {
                item = this.lvwStructureConfigAvailableDatabases.Items[i];
                if (item.Selected)
                {
                    ListViewGroup g = item.Group; // read, then remove, then add
                    this.lvwStructureConfigAvailableDatabases.Items.RemoveAt(i);
                    this.lvwStructureConfigSelectedDatabases.Items.Insert(lastConfiguredIndex, item);
                    item.Group = g;
                }
            }
            // Both selections are cleared and the options are recomputed from the new contents of
            // the selected list; the three move buttons and the two double-click handlers all end
            // with this same sequence.
            this.lvwStructureConfigAvailableDatabases.SelectedItems.Clear();
            this.lvwStructureConfigSelectedDatabases.SelectedItems.Clear();
            usrConfigureSelectedDatabaseOptions();
        }

        /// <summary>
        /// Returns every selected item to the available list. Add appends, and the loop runs
        /// backwards, so items come back in reverse order: a selected A, B is appended as B, A.
        /// </summary>
        private void btnStructureConfigUnselectDb_Click(object sender, EventArgs e)
        {
            ListViewItem item;
            for (int i = this.lvwStructureConfigSelectedDatabases.Items.Count - 1; i >= 0; i--)
            {
                item = this.lvwStructureConfigSelectedDatabases.Items[i];
                if (item.Selected)
                {
                    ListViewGroup g = item.Group; // read, then remove, then add
                    this.lvwStructureConfigSelectedDatabases.Items.RemoveAt(i);
                    item.Group = g;
                    this.lvwStructureConfigAvailableDatabases.Items.Add(item);
                }
            }
            this.lvwStructureConfigAvailableDatabases.SelectedItems.Clear();
            this.lvwStructureConfigSelectedDatabases.SelectedItems.Clear();
            this.usrConfigureSelectedDatabaseOptions();
        }

        /// <summary>
        /// Like the unselect handler but ignores selection, so the selected list ends up empty. The
        /// options refresh then disables Start, because no database type remains.
        /// </summary>
        private void btnStructureConfigUnselectAllDb_Click(object sender, EventArgs e)
        {
            ListViewItem item;
            for (int i = this.lvwStructureConfigSelectedDatabases.Items.Count - 1; i >= 0; i--)
            {
                item = this.lvwStructureConfigSelectedDatabases.Items[i];
                ListViewGroup g = item.Group; // read, then remove, then add
                this.lvwStructureConfigSelectedDatabases.Items.RemoveAt(i);
                item.Group = g;
                this.lvwStructureConfigAvailableDatabases.Items.Add(item);
            }
            this.lvwStructureConfigAvailableDatabases.SelectedItems.Clear();
            this.lvwStructureConfigSelectedDatabases.SelectedItems.Clear();
            this.usrConfigureSelectedDatabaseOptions();
        }

        /// <summary>
        /// Moves the single item under the pointer to the end of the selected list. Double-clicking
        /// empty space still returns hit-test info, but its Item is null, and the second check
        /// ignores that case.
        /// </summary>
        private void lvwStructureConfigAvailableDatabases_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var info = this.lvwStructureConfigAvailableDatabases.HitTest(e.X, e.Y);
            if (info == null)
            {
                return;
            }

            if (info.Item == null)
            {
                return;
            }

            ListViewGroup g = info.Item.Group; // read, then remove, then add
            // Remove takes the item reference, so no index bookkeeping is needed for this single
            // move.
            this.lvwStructureConfigAvailableDatabases.Items.Remove(info.Item);
            info.Item.Group = g;
            this.lvwStructureConfigSelectedDatabases.Items.Add(info.Item);
            this.lvwStructureConfigAvailableDatabases.SelectedItems.Clear();
            this.lvwStructureConfigSelectedDatabases.SelectedItems.Clear();
            this.usrConfigureSelectedDatabaseOptions();
        }

        /// <summary>
        /// Mirror of the handler above: the double-clicked selected item is appended to the end of
        /// the available list.
        /// </summary>
        private void lvwStructureConfigSelectedDatabases_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var info = this.lvwStructureConfigSelectedDatabases.HitTest(e.X, e.Y);
            if (info == null)
            {
                return;
            }

            if (info.Item == null)
            {
                return;
            }

            ListViewGroup g = info.Item.Group; // read, then remove, then add
            this.lvwStructureConfigSelectedDatabases.Items.Remove(info.Item);
            info.Item.Group = g;
            this.lvwStructureConfigAvailableDatabases.Items.Add(info.Item);
            this.lvwStructureConfigAvailableDatabases.SelectedItems.Clear();
            this.lvwStructureConfigSelectedDatabases.SelectedItems.Clear();
            this.usrConfigureSelectedDatabaseOptions();
        }

        /// <summary>
        /// Scans the selected list for SQL Server and Snowflake items. Start is enabled only when
        /// exactly one of those two types is present. A mix of both, or neither, disables Start and
        /// returns early, leaving the include checkboxes in whatever state they already had. SQL
        /// Server enables foreign keys and indexes and disables function definitions; Snowflake
        /// does the reverse. Items of any other type count toward neither flag.
        /// </summary>
        private void usrConfigureSelectedDatabaseOptions()
        {
            bool isSqlServerDb = false;
            bool isSnowflakeDb = false;
            // The foreach casts each item to clsConnectionListViewItem, so an item of another type
            // throws InvalidCastException here.
            foreach (clsConnectionListViewItem db in this.lvwStructureConfigSelectedDatabases.Items)
            {
                if (db.usrDatabaseType == DatabaseTypeEnum.SqlServer)
                {
                    isSqlServerDb = true;
                }
                if (db.usrDatabaseType == DatabaseTypeEnum.Snowflake)
                {
                    isSnowflakeDb = true;
                }
            }

            if (isSqlServerDb && isSnowflakeDb)
            {
                this.btnStart.Enabled = false;
                return;
            }
            else if (!isSqlServerDb && !isSnowflakeDb)
            {
                this.btnStart.Enabled = false;
                return;
            }

            if (isSqlServerDb)
            {
                this.btnStart.Enabled = true;
                this.chkIncludeForeignKeys.Enabled = true;
                this.chkIncludeFunctionDefs.Enabled = false;
                this.chkIncludeIndexes.Enabled = true;
            }
            else
            {
                this.btnStart.Enabled = true;
                this.chkIncludeForeignKeys.Enabled = false;
                this.chkIncludeFunctionDefs.Enabled = true;
                this.chkIncludeIndexes.Enabled = false;
            }
        }

        /// <summary>
        /// Enter applies the filter by reloading the connection list. Setting Handled stops the
        /// text box from processing the key any further.
        /// </summary>
        private void txtStructureConfigAvailableDatabasesFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                usrLoadConnections();
            }
        }

        /// <summary>
        /// Any edit tints the filter box light yellow. The Clear button sets the default colours
        /// back.
        /// </summary>
        private void txtStructureConfigAvailableDatabasesFilter_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            t.ForeColor = System.Drawing.SystemColors.WindowText;
            t.BackColor = System.Drawing.Color.LightGoldenrodYellow;
        }

        private void btnStructureConfigAvailableDatabasesFilterApply_Click(object sender, EventArgs e)
        {
            usrLoadConnections();
        }

        private void btnStructureConfigAvailableDatabasesFilterClear_Click(object sender, EventArgs e)
        {
            this.txtStructureConfigAvailableDatabasesFilter.Clear();
            // The colours are reset after Clear because clearing a non-empty box raises
            // TextChanged, which would otherwise leave it yellow.
            this.txtStructureConfigAvailableDatabasesFilter.BackColor = System.Drawing.SystemColors.Window;
            this.txtStructureConfigAvailableDatabasesFilter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblStructureConfigAvailableDatabasesFilterError.Text = string.Empty;
            usrLoadConnections();
        }

        private void Handle_btnStart_Click(object sender, EventArgs e)
        {
            usrStructureCompareStart();
        }

        /// <summary>
        /// Clears all result grids, then builds and runs a comparison from the current selection
        /// and options. It loads the result tabs only when the run ends with neither an error nor a
        /// cancel.
        /// </summary>
        private void usrStructureCompareStart()
        {
            // initialize the structure results datagridviews
            this._isLoadingStructure = true; // tracked to prevent when grid handlers are called
            // -1 matches no real row, so the next table row that becomes current counts as a
            // change and rebuilds the column detail grid.
            this._lastRowStructure = -1;
            this._dgvStructureResultsTables.DataSource = null;
            this._dgvStructureResultsTableColumns.DataSource = null;
            this.lblColumnsDetailHeader.Text = string.Empty;
            this._dgvStructureResultsFunctions.DataSource = null;
            this._dgvStructureResultsIndexes.DataSource = null;
            this._dgvStructureResultsStoredProcedures.DataSource = null;
            this._dgvStructureResultsViewDef.DataSource = null;
            this._dgvStructureResultsForeignKeys.DataSource = null;
            this._isLoadingStructure = false; // loading is complete, allow datagridview handlers to run

            // display progress form and create the comparison object
            if (this.lvwStructureConfigSelectedDatabases.Items.Count < 1)
            {
                AppUtility.AppMessageBoxInfo("At least one database must be selected");
                return;
            }
            // The first selected item's type becomes the comparison's type. A later item with a
            // different type throws, and any connections already added to this new object are left
            // behind with it.
            this._objStructureComparison = new clsStructureComparison(((clsConnectionListViewItem)this.lvwStructureConfigSelectedDatabases.Items[0]).usrDatabaseType);
            foreach (clsConnectionListViewItem item in this.lvwStructureConfigSelectedDatabases.Items)
            {
                if (item.usrDatabaseType != this._objStructureComparison.DatabaseType)
                {
                    throw new Exception("only a single database type can be selected for comparision");
                }
                this._objStructureComparison.Connections.Add(new clsConnection(item.usrName, item.usrConnectionString));
            }
            // A non-empty schema filter is applied and moved to the top of the drop-down history.
            // Any equal entries are removed, the filter is inserted at index 0, and the first
            // eight entries are saved tab-separated. For example, items x, y with filter y become
            // y, x and are saved as "y\tx".
            string action = this.cboSchemaFilter.Text.Trim();
            if (action.Length > 0)
            {
                this._objStructureComparison.SchemaFilter = action;
                for (int i = this.cboSchemaFilter.Items.Count - 1; i >= 0; i--)
                {
                    if (this.cboSchemaFilter.Items[i].ToString() == action)
                    {
                        this.cboSchemaFilter.Items.RemoveAt(i);
                    }
                }
                this.cboSchemaFilter.Items.Insert(0, action);
                this.cboSchemaFilter.Text = action + " "; // use a trailing space so Text value is not erroneously matched to contents of Items
                // action is reused as the accumulator; each entry is prefixed with a tab, so the
                // string starts with one.
                action = string.Empty;
                for (int i = 0; i < this.cboSchemaFilter.Items.Count; i++)
                {
                    // Breaking once i exceeds 7 keeps indexes 0 through 7 only, so at most eight
                    // entries are saved even though the drop-down itself keeps every entry.
                    if (i > 7)
                    {
                        break;
                    }
                    action += ("\t" + this.cboSchemaFilter.Items[i].ToString());
                }
                // Trim drops the leading tab added before the first entry.
                AppSettings.Application_FilterSchemasLike = action.Trim();
            }
            // Same history handling as the schema filter, applied to the object filter combo box
            // and its own setting.
            action = this.cboObjectFilter.Text.Trim();
            if (action.Length > 0)
            {
                this._objStructureComparison.ObjectFilter = action;
                for (int i = this.cboObjectFilter.Items.Count - 1; i >= 0; i--)
                {
                    if (this.cboObjectFilter.Items[i].ToString() == action)
                    {
                        this.cboObjectFilter.Items.RemoveAt(i);
                    }
                }
                this.cboObjectFilter.Items.Insert(0, action);
                this.cboObjectFilter.Text = action + " "; // use a trailing space so Text value is not erroneously matched to contents of Items
                action = string.Empty;
                for (int i = 0; i < this.cboObjectFilter.Items.Count; i++)
                {
                    if (i > 7)
                    {
                        break;
                    }
                    action += ("\t" + this.cboObjectFilter.Items[i].ToString());
                }
                AppSettings.Application_FilterObjectsLike = action.Trim();
            }

            // The include flags are copied from Checked alone, even for checkboxes the database
            // type has disabled. The status text below counts an option only when it is both
            // enabled and checked.
            this._objStructureComparison.IsIncludeForeignKeys = this.chkIncludeForeignKeys.Checked;
            this._objStructureComparison.IsIncludeFunctions = this.chkIncludeFunctionDefs.Checked;
            this._objStructureComparison.IsIncludeIndexes = this.chkIncludeIndexes.Checked;
            this._objStructureComparison.IsIncludeStoredProcedures = this.chkIncludeProcedureDefs.Checked;
            this._objStructureComparison.IsIncludeTables = this.chkIncludeTables.Checked;
            this._objStructureComparison.IsIncludeViewDefs = this.chkIncludeViewDefs.Checked;
            this._objStructureComparison.IsIncludeViews = this.chkIncludeViews.Checked;
            // The two square-bracket and semicolon options apply only to SQL Server runs and are
            // forced to false for any other type.
            this._objStructureComparison.IsSQLServerIgnoreSquareBrackets = (this._objStructureComparison.DatabaseType == DatabaseTypeEnum.SqlServer && this.chkSqlServerIgnoreSquareBrackets.Checked);
            this._objStructureComparison.IsSQLServerIgnoreTrailingSemicolons = (this._objStructureComparison.DatabaseType == DatabaseTypeEnum.SqlServer && this.chkSqlServerIgnoreTrailingSemicolons.Checked);

            // Each part that is both enabled and checked contributes "/name". TrimStart then
            // removes the leading slashes, so tables and views checked gives "included:
            // tables/views". Filters are appended as " | schemas like ..." and " | objects like
            // ...".
            this.tsslStatus.Text =
                "included: "
                + string.Format
                    (
                        "{0}{1}{2}{3}{4}{5}{6}{7}{8}" // which includes were enabled and applied
                        , ((this.chkIncludeTables.Enabled && this.chkIncludeTables.Checked) ? "/tables" : string.Empty)
                        , ((this.chkIncludeViews.Enabled && this.chkIncludeViews.Checked) ? "/views" : string.Empty)
                        , ((this.chkIncludeIndexes.Enabled && this.chkIncludeIndexes.Checked) ? "/indexes" : string.Empty)
                        , ((this.chkIncludeForeignKeys.Enabled && this.chkIncludeForeignKeys.Checked) ? "/foreign keys" : string.Empty)
                        , ((this.chkIncludeViewDefs.Enabled && this.chkIncludeViewDefs.Checked) ? "/view defs" : string.Empty)
                        , ((this.chkIncludeFunctionDefs.Enabled && this.chkIncludeFunctionDefs.Checked) ? "/function defs" : string.Empty)
                        , ((this.chkIncludeProcedureDefs.Enabled && this.chkIncludeProcedureDefs.Checked) ? "/procedure defs" : string.Empty)
                        , (this._objStructureComparison.IsSchemaFilter ? (" | schemas like " + this._objStructureComparison.SchemaFilter) : string.Empty)
                        , (this._objStructureComparison.IsObjectFilter ? (" | objects like " + this._objStructureComparison.ObjectFilter) : string.Empty)
                    )
                    .TrimStart(new char[] { '/' });

            // The modal dialog receives the comparison object, and execution waits here until it
            // closes. After that, IsError and IsCanceled on the shared object report how the run
            // ended.
            using (frmCancelStructure f = new frmCancelStructure(this._objStructureComparison))
            {
                f.ShowDialog(this);
            }
            // The error is checked before the cancel flag, so if both are set, only the error
            // message is shown.
            if (this._objStructureComparison.IsError)
            {
                AppUtility.AppMessageBoxError(this._objStructureComparison.ErrorMessage);
                return;
            }
            if (this._objStructureComparison.IsCanceled)
            {
                AppUtility.AppMessageBoxInfo("Comparison was canceled");
                return;
            }

            this.usrResultsLoadAll();
        }

    // events for structure results tab controls
        private void Handle_ResultsLoadTables(object sender, EventArgs e)
        {
            // Each results-tab control rebuilds its grid through the same loader used after a run.
            // Every loader shown here returns at once if no comparison has been made yet.
            this.usrResultsLoadTables();
        }

        private void Handle_ResultsLoadIndexes(object sender, EventArgs e)
        {
            this.usrResultsLoadIndexes();
        }

        private void Handle_ResultsLoadForeignKeys(object sender, EventArgs e)
        {
            this.usrResultsLoadForeignKeys();
        }

        private void Handle_ResultsLoadFunctions(object sender, EventArgs e)
        {
            this.usrResultsLoadFunctions();
        }

        private void Handle_ResultsLoadStoredProcedures(object sender, EventArgs e)
        {
            this.usrResultsLoadStoredProcedures();
        }

        private void Handle_ResultsLoadViewDefinitions(object sender, EventArgs e)
        {
            this.usrResultsLoadViewDefinitions();
        }

        private void usrResultsLoadAll()
        {
            // Tabs are rebuilt for the database type so SQL Server shows indexes and foreign keys
            // and Snowflake shows function definitions; each load call selects its own tab, so
            // tables is loaded last to leave that tab selected. Under Mono, removing the tab that
            // holds the focus (the Start button) throws, so the tab control takes the focus first.
            this.tabMain.Focus();
            // The tab pages are kept in fields, so clearing only detaches them and they can be
            // re-added in the order this type needs. If the type is neither SQL Server nor
            // Snowflake, neither branch runs and the tab control stays empty.
            this.tabMain.TabPages.Clear();
            if (this._objStructureComparison.DatabaseType == DatabaseTypeEnum.SqlServer)
            {
                this.tabMain.TabPages.Add(this.tpgMainSelectDbs);
                this.tabMain.TabPages.Add(this.tpgMainTableViewColumns);
                this.tabMain.TabPages.Add(this.tpgMainIndexes);
                this.tabMain.TabPages.Add(this.tpgMainForeignKeys);
                this.tabMain.TabPages.Add(this.tpgMainViewDefs);
                this.tabMain.TabPages.Add(this.tpgMainStoredProcDefs);
                this.usrResultsLoadStoredProcedures();
                this.usrResultsLoadViewDefinitions();
                this.usrResultsLoadForeignKeys();
                this.usrResultsLoadIndexes();
                this.usrResultsLoadTables();
            }
            else if (this._objStructureComparison.DatabaseType == DatabaseTypeEnum.Snowflake)
            {
                this.tabMain.TabPages.Add(this.tpgMainSelectDbs);
                this.tabMain.TabPages.Add(this.tpgMainTableViewColumns);
                this.tabMain.TabPages.Add(this.tpgMainViewDefs);
                this.tabMain.TabPages.Add(this.tpgMainFunctionDefs);
                this.tabMain.TabPages.Add(this.tpgMainStoredProcDefs);
                this.usrResultsLoadStoredProcedures();
                this.usrResultsLoadFunctions();
                this.usrResultsLoadViewDefinitions();
                this.usrResultsLoadTables();
            }
        }

        /// <summary>
        /// Rebuilds the table and view summary grid. There is one row per clsTable that passes the
        /// table/view checkboxes, the name regex and the optional important-difference filter. Each
        /// row has six match flags and then one column per connection, marked "present" where the
        /// table exists. After binding and sizing, it highlights the differences and loads the
        /// column grid for the current row.
        /// </summary>
        private void usrResultsLoadTables()
        {
            if (this._objStructureComparison == null)
            {
                return;
            }

            // initialize the structure table datagridviews
            this._isLoadingStructure = true; // tracked to prevent when grid handlers are called
            this._lastRowStructure = -1;
            this._dgvStructureResultsTables.DataSource = null;
            this._dgvStructureResultsTableColumns.DataSource = null;
            this.lblColumnsDetailHeader.Text = string.Empty;
            this._isLoadingStructure = false; // loading is complete, allow datagridview handlers to run

            // create grid and configure columns
            var tblResults = new DataTable();
            // Fixed columns are the clsTable object at 0, then type and name, then six flag
            // columns at 3 to 8; connection columns start at 9, which dr[9 + i] relies on.
            tblResults.Columns.Add("object", System.Type.GetType("System.Object"));
            tblResults.Columns.Add("type", System.Type.GetType("System.String"));
            tblResults.Columns.Add("name", System.Type.GetType("System.String"));
            tblResults.Columns.Add("p", System.Type.GetType("System.String"));
            tblResults.Columns.Add("t", System.Type.GetType("System.String"));
            tblResults.Columns.Add("n", System.Type.GetType("System.String"));
            tblResults.Columns.Add("d", System.Type.GetType("System.String"));
            tblResults.Columns.Add("o", System.Type.GetType("System.String"));
            tblResults.Columns.Add("#", System.Type.GetType("System.String"));
            for (int i = 0; i < this._objStructureComparison.Connections.Count; i++)
            {
                bool isFound = false;
                // when a connection has a Snowflake information schema, the column header shows
                // the connection name and the first table's information schema on two rows
                if (this._objStructureComparison.Connections[i].SnowflakeInformationSchema != string.Empty)
                {
                    // The header uses the information schema of the first table that has a
                    // non-empty value for this connection. If no table has one, the connection's
                    // plain name is used. Columns added without a type default to string, and a
                    // DataTable does not accept two columns with the same name.
                    foreach (clsTable tbl in this._objStructureComparison.Tables.Values)
                    {
                        if (tbl.SnowflakeInformationSchema[i] != string.Empty)
                        {
                            isFound = true;
                            tblResults.Columns.Add(this._objStructureComparison.Connections[i].Name + "\n" + tbl.SnowflakeInformationSchema[i]);
                            break;
                        }
                    }
                }
                if (!isFound)
                {
                    tblResults.Columns.Add(this._objStructureComparison.Connections[i].Name);
                }
            }

            // add results to the grid
            string strTableFilter = this.cboFilterTable.Text.Trim();
            bool isTableFilter = (strTableFilter.Length > 0);
            bool isFiltered = true;
            Regex tblFilterExpr = null;

            if (isTableFilter)
            {
                // usrFilterRegex is given this grid's error label. A null result turns the name
                // filter off, so an unusable pattern shows all rows rather than none.
                tblFilterExpr = this.usrFilterRegex(strTableFilter, this.lblFilterTableError);
                isTableFilter = (tblFilterExpr != null);
            }

            foreach (clsTable tbl in this._objStructureComparison.Tables.Values)
            {
                // Reset per table; a row must pass the table/view checkboxes and, when active, the
                // name filter.
                isFiltered = true;

                // filter tables and views
                if (tbl.IsView && !this.chkColumnsIncludeViews.Checked)
                {
                    isFiltered = false;
                }
                else if (!tbl.IsView && !this.chkColumnsIncludeTables.Checked)
                {
                    isFiltered = false;
                }

                // filter by table name if a table name filter regex has been typed in the text
                if (isFiltered & isTableFilter)
                {
                    if (!tblFilterExpr.Match(tbl.FullName).Success) //table name regex for partial string match
                    {
                        isFiltered = false;
                    }
                }

                if (isFiltered)
                {
                    // Computed for every row that passes the filters. The condition below shows
                    // all rows when the important-difference box is unchecked, and only the rows
                    // flagged important when it is checked.
                    bool isImptDiff = tbl.IsImportantDifference // important diffs only
                        (
                            this.chkImptDiffTableOrphan.Checked
                            , this.chkImptDiffColumnDataType.Checked
                            , this.chkImptDiffColumnNullable.Checked
                            , this.chkImptDiffColumnDefault.Checked
                            , this.chkImptDiffColumnOrphan.Checked
                            , this.chkImptDiffColumnColOrder.Checked
                        );
                    if ((!this.chkTableViewShowImportantDiff.Checked) || (this.chkTableViewShowImportantDiff.Checked && isImptDiff))
                    {
                        DataRow dr = tblResults.NewRow();
                        dr[COL_RESULTS_TB_OBJECT] = tbl;
                        dr[COL_RESULTS_TB_TYPE] = tbl.IsView ? "View" : "Table";
                        dr[COL_RESULTS_TB_NAME] = tbl.FullName;
                        dr[COL_RESULTS_TB_MATCH_TABLE] = tbl.AnyOrphanTable;
                        dr[COL_RESULTS_TB_MATCH_DATATYPE] = tbl.MatchAnyMismatchDatatype;
                        dr[COL_RESULTS_TB_MATCH_NULLABLE] = tbl.MatchAnyMismatchNullable;
                        dr[COL_RESULTS_TB_MATCH_DEFAULT] = tbl.MatchAnyMismatchDefault;
                        dr[COL_RESULTS_TB_MATCH_ORPHAN] = tbl.MatchAnyOrphan;
                        dr[COL_RESULTS_TB_MATCH_ORDER] = tbl.MatchAnyMisalign;
                        for (int i = 0; i < this._objStructureComparison.Connections.Count; i++)
                        {
                            // IsPresent is indexed by connection position, in the same order as
                            // the header columns. A table absent from a connection leaves that
                            // cell DBNull, which shows as empty.
                            if (tbl.IsPresent[i])
                            {
                                dr[9 + i] = "present";
                            }
                        }
                        tblResults.Rows.Add(dr);
                    }
                }
            }

            // bind the grid and force load of the detail grid and highlight any difference
            this.tabMain.SelectedTab = this.tpgMainTableViewColumns;
            // The flag is raised only around the DataSource assignment, because binding can raise
            // the grid's selection and current-cell events.
            this._isLoadingStructure = true;
            this._dgvStructureResultsTables.SelectionMode = DataGridViewSelectionMode.CellSelect; //bound DataGridViews default to RowHeaderSelect
            this._dgvStructureResultsTables.DataSource = tblResults;
            this._isLoadingStructure = false;
            this._dgvStructureResultsTables.AutoSizeCols(50);
            this._dgvStructureResultsTables.AutoResizeColumnHeadersHeight();
            this._dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_TABLE].Visible = false; // orphan
            this._dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_DATATYPE].Width = 18; // mismatchdatatype
            this._dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_NULLABLE].Width = 18; // mismatchnullable
            this._dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_DEFAULT].Width = 18; // mismatchdefault
            this._dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_ORPHAN].Width = 18; // orphan
            this._dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_ORDER].Width = 18; // misalign
            // Column 0 holds the clsTable itself so the column grid can read it from the current
            // row; it is hidden rather than removed because usrResultsLoadTableColumns reads
            // that cell.
            this._dgvStructureResultsTables.Columns[COL_RESULTS_TB_OBJECT].Visible = false; // clsTable object
            // Sorting is turned off so that a row index always refers to the same table; the
            // row-index check in usrResultsLoadTableColumns depends on that.
            foreach (DataGridViewColumn dgvc in this._dgvStructureResultsTables.Columns)
            {
                dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.usrResultsRefreshTables();
            // Since _lastRowStructure was reset to -1 above, this call rebuilds the column grid
            // for whatever row binding made current.
            this.usrResultsLoadTableColumns();
        }

        /// <summary>
        /// Rebuilds the column detail grid for the table in the current row of the table grid. It
        /// does so only when that row index differs from _lastRowStructure, so moving between cells
        /// of the same row does nothing.
        /// </summary>
        private void usrResultsLoadTableColumns()
        {
            if (this._objStructureComparison == null)
            {
                return;
            }

            // make sure there is a selected row in the datagridview and only update table details if the row has changed
            if (this._dgvStructureResultsTables.CurrentCell == null)
            {
                return;
            }

            if (this._dgvStructureResultsTables.CurrentCell.RowIndex != this._lastRowStructure)
            {
                this._lastRowStructure = this._dgvStructureResultsTables.CurrentCell.RowIndex;

                // updating the columns grid so reset to prevent handlers
                this._dgvStructureResultsTableColumns.DataSource = null;

                // get the selected table details information
                clsTable objTable = (clsTable)this._dgvStructureResultsTables.CurrentRow.Cells[COL_RESULTS_TB_OBJECT].Value;
                // Produces a header such as "TABLE: dbo.Orders" or "VIEW: dbo.Orders".
                this.lblColumnsDetailHeader.Text = string.Format("{0}: {1}.{2}", objTable.IsView ? "VIEW" : "TABLE", objTable.Schema, objTable.Name);

                // create header for columns results grid
                var tblColResults = new DataTable();
                // Column name is at 0, five flags are at 1 to 5, and connection columns start at
                // 6, matching dr[6 + i] below.
                tblColResults.Columns.Add("column", System.Type.GetType("System.String"));
                tblColResults.Columns.Add("t", System.Type.GetType("System.String"));
                tblColResults.Columns.Add("n", System.Type.GetType("System.String"));
                tblColResults.Columns.Add("d", System.Type.GetType("System.String"));
                tblColResults.Columns.Add("o", System.Type.GetType("System.String"));
                tblColResults.Columns.Add("#", System.Type.GetType("System.String"));
                for (int i = 0; i < this._objStructureComparison.Connections.Count; i++)
                {
                    tblColResults.Columns.Add(this._objStructureComparison.Connections[i].Name);
                }

                // add results to the grid
                foreach (clsColumn c in objTable.Columns.Values)
                {
                    // Shows every column unless the column important-difference box is checked. In
                    // that case only columns flagged by the same difference checkboxes used for
                    // tables are shown, without the table-orphan option.
                    if (!this.chkImportantDiffColumn2.Checked // all columns OR filter columns to those that are important differences
                            || c.IsImportantDifference
                                    (
                                        this.chkImptDiffColumnDataType.Checked
                                        , this.chkImptDiffColumnNullable.Checked
                                        , this.chkImptDiffColumnDefault.Checked
                                        , this.chkImptDiffColumnOrphan.Checked
                                        , this.chkImptDiffColumnColOrder.Checked
                                    )
                       )
                    {
                        DataRow dr = tblColResults.NewRow();
                        dr[0] = c.Name;
                        dr[1] = c.MatchAnyMismatchDatatype;
                        dr[2] = c.MatchAnyMismatchNullable;
                        dr[3] = c.MatchAnyMismatchDefault;
                        dr[4] = c.MatchAnyOrphan;
                        dr[5] = c.MatchAnyMisalign;
                        for (int i = 0; i < this._objStructureComparison.Connections.Count; i++)
                        {
                            // An empty definition means the column is absent in that connection,
                            // and the cell is left empty.
                            if (!c.Definition[i].Equals(string.Empty))
                            {
                                // The order is zero-padded to the digit count of the table's
                                // column count. With 12 columns, order 3 becomes "[#03] " followed
                                // by the definition, so the numbers line up.
                                dr[6 + i] = string.Format("[#{0}] {1}", c.Order[i].ToString(new string('0', objTable.Columns.Count.ToString().Length)), c.Definition[i]);
                            }
                        }
                        tblColResults.Rows.Add(dr);
                    }
                }

                // bind the grid and highlight any difference
                this._dgvStructureResultsTableColumns.SelectionMode = DataGridViewSelectionMode.CellSelect; //bound DataGridViews default to RowHeaderSelect
                this._dgvStructureResultsTableColumns.DataSource = tblColResults;
                this._dgvStructureResultsTableColumns.AutoSizeCols(50);
                this._dgvStructureResultsTableColumns.AutoResizeColumnHeadersHeight();
                this._dgvStructureResultsTableColumns.Columns[1].Width = 18; // mismatchdatatype
                this._dgvStructureResultsTableColumns.Columns[2].Width = 18; // mismatchnullable
                this._dgvStructureResultsTableColumns.Columns[3].Width = 18; // mismatchdefault
                this._dgvStructureResultsTableColumns.Columns[4].Width = 18; // orphan
                this._dgvStructureResultsTableColumns.Columns[5].Width = 18; // misalign

                // hilight any difference
                this.usrResultsRefreshTableColumns();
            }
        }

        /// <summary>
        /// Rebuilds the index grid. The fixed columns are table, indexed columns, and name,
        /// properties and orphan flags at 0 to 4. Each connection column from 5 onward holds that
        /// connection's index name and properties on two lines.
        /// </summary>
        private void usrResultsLoadIndexes()
        {
            if (this._objStructureComparison == null)
            {
                return;
            }

            // grid options
            this._dgvStructureResultsIndexes.DataSource = null;
            var tblIndexResults = new DataTable();
            tblIndexResults.Columns.Add("table", System.Type.GetType("System.String"));
            tblIndexResults.Columns.Add("indexed\ncolumns", System.Type.GetType("System.String"));
            tblIndexResults.Columns.Add("n", System.Type.GetType("System.String"));
            tblIndexResults.Columns.Add("p", System.Type.GetType("System.String"));
            tblIndexResults.Columns.Add("o", System.Type.GetType("System.String"));
            for (int i = 0; i < this._objStructureComparison.Connections.Count; i++)
            {
                tblIndexResults.Columns.Add(this._objStructureComparison.Connections[i].Name);
            }

            // table filter
            string strTableFilter = this.cboFilterIndex.Text.Trim();
            bool isTableFilter = (strTableFilter.Length > 0);
            Regex tblFilterExpr = null;
            if (isTableFilter)
            {
                tblFilterExpr = this.usrFilterRegex(strTableFilter, this.lblFilterIndexError);
                isTableFilter = (tblFilterExpr != null);
            }

            // add rows to the grid
            foreach (clsIndex ind in this._objStructureComparison.Indexes.Values)
            {
                // The name filter is matched against the index's table name only, not the index
                // name or its columns.
                if ((!isTableFilter) || (tblFilterExpr.Match(ind.Table).Success == true)) //table name regex for partial string match
                {
                    // The important-difference test uses the name, property and orphan checkboxes
                    // of the index tab.
                    if ((!this.chkImportantDiffIndex.Checked) || (ind.IsImportantDifference(this.chkImptDiffIndexName.Checked, this.chkImptDiffIndexProperty.Checked, this.chkImptDiffIndexOrphan.Checked)))
                    {
                        DataRow dr = tblIndexResults.NewRow();
                        dr[COL_RESULTS_IX_TABLE] = ind.Table;
                        dr[COL_RESULTS_IX_COLUMNS] = ind.Columns;
                        dr[COL_RESULTS_IX_MATCH_NAME] = ind.AnyMismatchName;
                        dr[COL_RESULTS_IX_MATCH_PROPERTIES] = ind.AnyMismatchProperties;
                        dr[COL_RESULTS_IX_MATCH_ORPHAN] = ind.AnyOrphan;
                        for (int i = 0; i < this._objStructureComparison.Connections.Count; i++)
                        {
                            dr[5 + i] = string.Format("{0}\n{1}", ind.Names[i], ind.Properties[i]);
                        }
                        tblIndexResults.Rows.Add(dr);
                    }
                }
            }

            // switch to the indexes tab and bind the grid
            this.tabMain.SelectedTab = this.tpgMainIndexes;
            this._dgvStructureResultsIndexes.SelectionMode = DataGridViewSelectionMode.CellSelect; //bound DataGridViews default to RowHeaderSelect
            this._dgvStructureResultsIndexes.DataSource = tblIndexResults;
            // hilight any difference
            this.usrResultsRefreshIndexes();
        }

        /// <summary>
        /// Rebuilds the foreign key grid. Constrained and referenced keys sit at 0 and 1, the name
        /// and orphan flags at 2 and 3, and each connection column from 4 holds that connection's
        /// key name.
        /// </summary>
        private void usrResultsLoadForeignKeys()
        {
            if (this._objStructureComparison == null)
            {
                return;
            }

            // grid options
            this._dgvStructureResultsForeignKeys.DataSource = null;
            var tblForeignKeyResults = new DataTable();
            tblForeignKeyResults.Columns.Add("constrained", System.Type.GetType("System.String"));
            tblForeignKeyResults.Columns.Add("referenced", System.Type.GetType("System.String"));
            tblForeignKeyResults.Columns.Add("n", System.Type.GetType("System.String"));
            tblForeignKeyResults.Columns.Add("o", System.Type.GetType("System.String"));
            for (int i = 0; i < this._objStructureComparison.Connections.Count; i++)
            {
                tblForeignKeyResults.Columns.Add(this._objStructureComparison.Connections[i].Name);
            }

            // table filter
            string strTableFilter = this.cboFilterForeignKey.Text.Trim();
            bool isTableFilter = (strTableFilter.Length > 0);
            Regex tblFilterExpr = null;
            if (isTableFilter)
            {
                tblFilterExpr = this.usrFilterRegex(strTableFilter, this.lblFilterForeignKeyError);
                isTableFilter = (tblFilterExpr != null);
            }

            // add rows to the grid
            foreach (clsForeignKey fk in this._objStructureComparison.ForeignKeys.Values)
            {
                // The regex is matched against the constrained-keys text, so a table name filter
                // finds keys by the table that holds the constraint.
                if ((!isTableFilter) || (tblFilterExpr.Match(fk.ConstrainedKeys).Success == true)) //table name regex for partial string match
                {
                    // The important-difference test uses only the name and orphan checkboxes of
                    // the foreign key tab.
                    if ((!this.chkImportantDiffForeignKey.Checked) || (fk.IsImportantDifference(this.chkImptDiffForeignKeyName.Checked, this.chkImptDiffForeignKeyOrphan.Checked)))
                    {
                        DataRow dr = tblForeignKeyResults.NewRow();
                        dr[COL_RESULTS_FK_CONSTRAINED] = fk.ConstrainedKeys;
                        dr[COL_RESULTS_FK_REFERENCED] = fk.ReferencedKeys;
                        dr[COL_RESULTS_FK_MATCH_NAME] = fk.AnyMismatchName;
                        dr[COL_RESULTS_FK_MATCH_ORPHAN] = fk.AnyOrphan;
                        for (int i = 0; i < this._objStructureComparison.Connections.Count; i++)
                        {
                            dr[4 + i] = fk.Name[i];
                        }
                        tblForeignKeyResults.Rows.Add(dr);
                    }
                }
            }

            // switch to the foreign keys tab and bind the grid
            this.tabMain.SelectedTab = this.tpgMainForeignKeys;
            this._dgvStructureResultsForeignKeys.SelectionMode = DataGridViewSelectionMode.CellSelect; //bound DataGridViews default to RowHeaderSelect
            this._dgvStructureResultsForeignKeys.DataSource = tblForeignKeyResults;
            // hilight any difference
            this.usrResultsRefreshForeignKeys();
        }
    }
}
