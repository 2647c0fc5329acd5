/*
 * Lets the user choose a text file of connection lines, reads its non-blank lines that do not
 * start with "--" into a list, and shows them in the available-databases list view, narrowed by an
 * optional case-insensitive regex typed in the filter box. The constructor builds seven result
 * grids in code, gives them shared read-only settings, wires their sort and mouse events and docks
 * them into panels and tab pages. On Load, combo-box histories are restored from tab-separated
 * setting strings. On Shown, the tab control is cut back to the database-selection page, the lists
 * are rebuilt and the open-file dialog appears at once. usrLoadFile must fill _connections before
 * usrLoadConnections can show any entries; selecting an entry writes its type, name and connection
 * string into the text box beside the list.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using DaldaTra.DotNet.ApplicationBase.DataGrid;

using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;

namespace dbAlign
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Column positions for the result grids, one group per kind of compared object; each group
        /// numbers its columns from 0 in display order.
        /// </summary>
        private const int COL_RESULTS_TB_OBJECT = 0;
        private const int COL_RESULTS_TB_TYPE = 1;
        private const int COL_RESULTS_TB_NAME = 2;
        private const int COL_RESULTS_TB_MATCH_TABLE = 3;
        private const int COL_RESULTS_TB_MATCH_DATATYPE = 4;
        private const int COL_RESULTS_TB_MATCH_NULLABLE = 5;
        private const int COL_RESULTS_TB_MATCH_DEFAULT = 6;
        private const int COL_RESULTS_TB_MATCH_ORPHAN = 7;
        private const int COL_RESULTS_TB_MATCH_ORDER = 8;

        private const int COL_RESULTS_IX_TABLE = 0;
        private const int COL_RESULTS_IX_COLUMNS = 1;
        private const int COL_RESULTS_IX_MATCH_NAME = 2;
        private const int COL_RESULTS_IX_MATCH_PROPERTIES = 3;
        private const int COL_RESULTS_IX_MATCH_ORPHAN = 4;

        private const int COL_RESULTS_FK_CONSTRAINED = 0;
        private const int COL_RESULTS_FK_REFERENCED = 1;
        private const int COL_RESULTS_FK_MATCH_NAME = 2;
        private const int COL_RESULTS_FK_MATCH_ORPHAN = 3;


        private const int COL_RESULTS_UDF_NAME = 0;
        private const int COL_RESULTS_UDF_MATCH_UNAVAILABLE = 1;
        private const int COL_RESULTS_UDF_MATCH_TEXT = 2;
        private const int COL_RESULTS_UDF_MATCH_ORPHAN = 3;

        private const int COL_RESULTS_SP_NAME = 0;
        private const int COL_RESULTS_SP_MATCH_UNAVAILABLE = 1;
        private const int COL_RESULTS_SP_MATCH_TEXT = 2;
        private const int COL_RESULTS_SP_MATCH_ORPHAN = 3;

        private const int COL_RESULTS_VW_NAME = 0;
        private const int COL_RESULTS_VW_MATCH_UNAVAILABLE = 1;
        private const int COL_RESULTS_VW_MATCH_TEXT = 2;
        private const int COL_RESULTS_VW_MATCH_ORPHAN = 3;

        private const int COL_RESULTS_RW_NAME = 0;
        private const int COL_RESULTS_RW_MATCH_ROWS = 1;
        private const int COL_RESULTS_RW_MATCH_ORPHAN = 2;

        private clsStructureComparison _objStructureComparison;

        /// <summary>
        /// One entry per kept line of the loaded file, stored untrimmed; an entry's index here
        /// becomes the three-digit number given to its list view item, so the numbers stay the same
        /// when the filter hides some lines.
        /// </summary>
        private List<string> _connections = new List<string>();

        /// <summary>
        /// These grids are built and placed by the constructor at runtime rather than by
        /// InitializeComponent, so the constructor is where their settings and events are set.
        /// </summary>
        sbDataGridView _dgvStructureResultsTables;
        sbDataGridView _dgvStructureResultsTableColumns;
        sbDataGridView _dgvStructureResultsForeignKeys;
        sbDataGridView _dgvStructureResultsIndexes;
        sbDataGridView _dgvStructureResultsStoredProcedures;
        sbDataGridView _dgvStructureResultsFunctions;
        sbDataGridView _dgvStructureResultsViewDef;

        private int _lastRowStructure = -1;
        private bool _isLoadingStructure, _usrIsCancel_cboFilter_ChangeEvents;

        /// <summary>
        /// Both timers start disabled in the constructor and tick only once something enables them.
        /// </summary>
        private Timer _tmrClearStatusBar;
        private DataGridView _currentDataGridView;

        private Timer _tmrStructureDetail;
        private Dictionary<string, string> _functionDefs = new Dictionary<string, string>();
        private Dictionary<string, string> _procedureDefs = new Dictionary<string, string>();
        private Dictionary<string, string> _viewDefs = new Dictionary<string, string>();

        private IContainer components;
        private StatusStrip sbrApp;
        private ToolStripStatusLabel tsslStatus;
        private ToolStripMenuItem tsmiFile;
        private MenuStrip mnuApp;
        private TextBox txtStructureConfigAvailableDatabasesFilter;
        private Button btnStructureConfigUnselectDb;
        private Button btnStructureConfigSelectDb;
        private ListView lvwStructureConfigAvailableDatabases;
        private Panel pnlColumnsDetail;
        private Panel pnlColumnsMaster;
        private Panel pnlColumnsDetailHeader;
        private Label lblColumnsDetailHeader;
        private CheckBox chkImportantDiffColumn2;
        private Panel pnlColumnsHeader;
        private CheckBox chkTableViewShowImportantDiff;
        private ColumnHeader colHeaderDatabaseLeft;
        private ListView lvwStructureConfigSelectedDatabases;
        private ColumnHeader colHeaderDatabaseRight;
        private ColumnHeader colHeaderNumberRight;
        private ColumnHeader colHeaderNumberLeft;
        private Button btnFilterTable;
        private Button btnFilterTableClear;
        private Button btnStructureConfigAvailableDatabasesFilterClear;
        private Button btnStructureConfigAvailableDatabasesFilterApply;
        private Button btnStructureConfigUnselectAllDb;
        private Panel pnlStructureConfigureDbsCenter;
        private Panel pnlStructureConfigureDbsRight;
        private Panel pnlStructureConfigureDbsLeft;
        private Panel pnlStructureConfigureDbsRightTop;
        private Panel pnlStructureConfigureDbsLeftTop;
        private ToolStripMenuItem tsmiFileExit;
        private CheckBox chkColumnsIncludeTables;
        private CheckBox chkColumnsIncludeViews;
        private CheckBox chkImptDiffColumnNullable;
        private CheckBox chkImptDiffColumnColOrder;
        private CheckBox chkImptDiffColumnDefault;
        private CheckBox chkImptDiffColumnDataType;
        private CheckBox chkImptDiffColumnOrphan;
        private Label label2;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripMenuItem tsmiHelpAbout;
        private Label lblFilter;
        private TabControl tabMain;
        private TabPage tpgMainTableViewColumns;
        private Splitter splStructureResultsMaster;
        private TabPage tpgMainForeignKeys;
        private TabPage tpgMainIndexes;
        private TabPage tpgMainStoredProcDefs;
        private Panel pnlResultsIndexHeader;
        private Label label5;
        private CheckBox chkImptDiffIndexOrphan;
        private CheckBox chkImptDiffIndexName;
        private CheckBox chkImportantDiffIndex;
        private Button btnFilterIndex;
        private Button btnFilterIndexClear;
        private Panel pnlResultForeignKeyHeader;
        private CheckBox chkImptDiffForeignKeyOrphan;
        private CheckBox chkImptDiffForeignKeyName;
        private Panel pnlResultStoredProcHeader;
        private CheckBox chkImptDiffStoredProcOrphan;
        private CheckBox chkImptDiffStoredProcTextCase;
        private GroupBox grpImptDiffColumn;
        private GroupBox grpImportantIndexDifferences;
        private GroupBox grpImportantForeignKeyDifferences;
        private Label label10;
        private CheckBox chkImportantDiffForeignKey;
        private Button btnFilterForeignKey;
        private Button btnFilterForeignKeyClear;
        private GroupBox grpImportantStoredProcedureDifferences;
        private Label label7;
        private CheckBox chkImportantDiffStoredProc;
        private Button btnFilterStoredProc;
        private Button btnFilterStoredProcClear;
        private CheckBox chkImptDiffIndexProperty;
        private ToolStrip tbrResultsStoredProc;
        private ToolStripButton tsbStoredProcCompare;
        private TabPage tpgMainViewDefs;
        private ToolStrip tbrResultsViewDef;
        private ToolStripButton tsbViewDefCompare;
        private Panel panel1;
        private GroupBox groupBox1;
        private CheckBox chkImptDiffViewDefOrphan;
        private CheckBox chkImptDiffViewDefTextCase;
        private CheckBox chkImportantDiffViewDef;
        private Button btnFilterViewDef;
        private Button btnFilterViewDefClear;
        private Label label6;
        private ToolStripButton tsbViewDefCompareConformed;
        private ToolStripButton tsbStoredProcCompare2;
        private Label label9;
        private Button btnStart;
        private TabPage tpgMainSelectDbs;
        private Splitter splitter1;
        private ToolStripMenuItem tsmiTools;
        private ToolStripMenuItem tsmiToolsOptions;
        private CheckBox chkImptDiffTableOrphan;
        private TabPage tpgMainCheckConstraints;
        private Label label4;
        private CheckBox chkImptDiffStoredProcTextFormatting;
        private CheckBox chkImptDiffViewDefTextFormatting;
        private TabPage tpgMainFunctionDefs;
        private Panel panel2;
        private GroupBox grpImportantFunctionDifferences;
        private CheckBox chkImptDiffFunctionTextFormatting;
        private CheckBox chkImptDiffFunctionOrphan;
        private CheckBox chkImptDiffFunctionTextCase;
        private CheckBox chkImportantDiffFunction;
        private Button btnFilterFunction;
        private Button btnFilterFunctionClear;
        private Label label8;
        private ColumnHeader colHeaderConnectionRight;
        private ColumnHeader colHeaderConnectionLeft;
        private ColumnHeader colHeaderTypeRight;
        private ColumnHeader colHeaderTypeLeft;
        private TextBox txtFile;
        private Label lblFile;
        private ToolTip toolTipMain;
        private Button btnFileNew;
        private Splitter splCurrentAvailableDatabase;
        private RichTextBox rtbCurrentAvailableDatabase;
        private Splitter splCurrentSelectedDatabase;
        private RichTextBox rtbCurrentSelectedDatabase;
        private CheckBox chkImptDiffViewDefUnavailable;
        private CheckBox chkImptDiffFunctionDefUnavailable;
        private CheckBox chkImptDiffStoredProcDefUnavailable;
        private ContextMenuStrip cmsCompareText;
        private ToolStripMenuItem tsmiCompareText;
        private ToolStripMenuItem tsmiCompareTextConformed;
        private Label lblFilterTableError;
        private Label lblFilterViewDefError;
        private Label lblFilterFunctionError;
        private Label lblFilterStoredProcError;
        private Label lblFilterIndexError;
        private Label lblFilterForeignKeyError;
        private Label lblStructureConfigAvailableDatabasesFilterError;
        private GroupBox grpInclude;
        private CheckBox chkIncludeTables;
        private CheckBox chkIncludeProcedureDefs;
        private CheckBox chkIncludeIndexes;
        private CheckBox chkIncludeForeignKeys;
        private CheckBox chkIncludeViews;
        private CheckBox chkIncludeFunctionDefs;
        private CheckBox chkIncludeViewDefs;
        private Button btnIncludeAll;
        private Button btnIncludeNone;
        private GroupBox grpSchemaFilter;
        private ComboBox cboObjectFilter;
        private ComboBox cboSchemaFilter;
        private Label lblObjectFilter;
        private Label lblSchemaFilter;
        private Button btnClearObjectAndSchemaFilters;
        private Button btnFileReload;
        private Button btnFileEdit;
        private ComboBox cboFilterTable;
        private ComboBox cboFilterViewDef;
        private ComboBox cboFilterFunction;
        private ComboBox cboFilterStoredProc;
        private ComboBox cboFilterIndex;
        private ComboBox cboFilterForeignKey;
        private ToolStrip tbrResultsFunction;
        private ToolStripButton tsbFunctionCompare;
        private ToolStripButton tsbFunctionCompare2;
        private ToolStripButton tsbViewShowText;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiShowText;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripButton tsbFunctionShowText;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbStoredProcShowText;
        private ToolStripSeparator toolStripSeparator3;
        private CheckBox chkSqlServerIgnoreSquareBrackets;
        private CheckBox chkSqlServerIgnoreTrailingSemicolons;

        public frmMain()
        {
            // Must run first: it creates the labels, panels, tab pages and column headers that
            // every later line of the constructor touches.
            InitializeComponent();
            this.Text = "dbAlign";

            // clear error label(s)
            this.lblStructureConfigAvailableDatabasesFilterError.Text = string.Empty;
            this.lblFilterForeignKeyError.Text = string.Empty;
            this.lblFilterFunctionError.Text = string.Empty;
            this.lblFilterIndexError.Text = string.Empty;
            this.lblFilterStoredProcError.Text = string.Empty;
            this.lblFilterTableError.Text = string.Empty;
            this.lblFilterViewDefError.Text = string.Empty;

            // setup clear status bar
            _tmrClearStatusBar = new Timer();
            _tmrClearStatusBar.Enabled = false;
            // the value is the number of milliseconds to wait
            _tmrClearStatusBar.Interval = 3000;
            _tmrClearStatusBar.Tick += Handle_tmrClearStatusBar_Tick;

            // setup structure detail
            _tmrStructureDetail = new Timer();
            _tmrStructureDetail.Enabled = false;
            // the value is the number of milliseconds to wait
            _tmrStructureDetail.Interval = 300;
            _tmrStructureDetail.Tick += Handle_tmrStructureDetail_Tick;

            // A width of zero hides the number column in both list views while keeping its values,
            // the zero-padded indexes set in usrLoadConnections.
            this.colHeaderNumberLeft.Width = 0;
            this.colHeaderNumberRight.Width = 0;
            this.lblColumnsDetailHeader.Text = string.Empty;

           


            // Each grid follows the same steps: create it, apply usrInitializeDataGridView, attach
            // its events, add it to its container, then bring it to the front.
            _dgvStructureResultsTables = new sbDataGridView();
            usrInitializeDataGridView(_dgvStructureResultsTables);

            // Of the seven grids, only the tables grid has a CurrentCellChanged handler attached
            // here.
            _dgvStructureResultsTables.CurrentCellChanged += Handle_dgvStructureResultsMaster_CurrentCellChanged;
            _dgvStructureResultsTables.Sorted += Handle_dgvStructureResultsTables_Sorted;

            this.pnlColumnsMaster.Controls.Add(_dgvStructureResultsTables);
            // WinForms docks controls from the back of the z-order to the front, so bringing the
            // Fill-docked grid to the front makes it take only the space left by header panels and
            // splitters already docked in the same container.
            _dgvStructureResultsTables.BringToFront();

            _dgvStructureResultsTableColumns = new sbDataGridView();
            usrInitializeDataGridView(_dgvStructureResultsTableColumns);

            _dgvStructureResultsTableColumns.Sorted += Handle_dgvStructureResultsTableColumns_Sorted;

            this.pnlColumnsDetail.Controls.Add(_dgvStructureResultsTableColumns);
            _dgvStructureResultsTableColumns.BringToFront();

            _dgvStructureResultsForeignKeys = new sbDataGridView();
            usrInitializeDataGridView(_dgvStructureResultsForeignKeys);

            _dgvStructureResultsForeignKeys.Sorted += Handle_dgvStructureResultsForeignKeys_Sorted;

            this.tpgMainForeignKeys.Controls.Add(_dgvStructureResultsForeignKeys);
            _dgvStructureResultsForeignKeys.BringToFront();


            // setup DataGridView dgvResultsIndexes
            _dgvStructureResultsIndexes = new sbDataGridView();
            usrInitializeDataGridView(_dgvStructureResultsIndexes);
            // Set after usrInitializeDataGridView, which turns row resizing off; setting it before
            // that call would be overwritten.
            _dgvStructureResultsIndexes.AllowUserToResizeRows = true;
            _dgvStructureResultsIndexes.Sorted += Handle_dgvStructureResultsIndexes_Sorted;

            this.tpgMainIndexes.Controls.Add(_dgvStructureResultsIndexes);
            _dgvStructureResultsIndexes.BringToFront();


            _dgvStructureResultsFunctions = new sbDataGridView();
            this.usrInitializeDataGridView(_dgvStructureResultsFunctions);
            _dgvStructureResultsFunctions.AllowUserToResizeRows = true;
            _dgvStructureResultsFunctions.Sorted += this.Handle_dgvStructureResultsFunctions_Sorted;

            // The same mouse down and up handlers are shared by the functions, stored procedures
            // and view-definition grids only.
            _dgvStructureResultsFunctions.MouseDown += this._dgvStructureResults_MouseDown;
            _dgvStructureResultsFunctions.MouseUp += this._dgvStructureResults_MouseUp;

            this.tpgMainFunctionDefs.Controls.Add(_dgvStructureResultsFunctions);
            _dgvStructureResultsFunctions.BringToFront();


            _dgvStructureResultsStoredProcedures = new sbDataGridView();
            this.usrInitializeDataGridView(_dgvStructureResultsStoredProcedures);
            _dgvStructureResultsStoredProcedures.AllowUserToResizeRows = true;
            _dgvStructureResultsStoredProcedures.Sorted += this.Handle_dgvStructureResultsStoredProcedures_Sorted;

            _dgvStructureResultsStoredProcedures.MouseDown += this._dgvStructureResults_MouseDown;
            _dgvStructureResultsStoredProcedures.MouseUp += this._dgvStructureResults_MouseUp;

            this.tpgMainStoredProcDefs.Controls.Add(_dgvStructureResultsStoredProcedures);
            _dgvStructureResultsStoredProcedures.BringToFront();

            _dgvStructureResultsViewDef = new sbDataGridView();
            this.usrInitializeDataGridView(_dgvStructureResultsViewDef);
            _dgvStructureResultsViewDef.AllowUserToResizeRows = true;
            _dgvStructureResultsViewDef.Sorted += this.Handle_dgvStructureResultsViewDef_Sorted;

            _dgvStructureResultsViewDef.MouseDown += this._dgvStructureResults_MouseDown;
            _dgvStructureResultsViewDef.MouseUp += this._dgvStructureResults_MouseUp;

            this.tpgMainViewDefs.Controls.Add(_dgvStructureResultsViewDef);
            _dgvStructureResultsViewDef.BringToFront();
        }

        private void Handle_frmMain_Load(object sender, EventArgs e)
        {
            // Called before any AppSettings property is read in the lines below.
            AppSettings.Initialize();

            // -- restore combo-box history from #AppSettings
            this.usrRestoreComboBoxHistory(this.cboSchemaFilter, AppSettings.Application_FilterSchemasLike);
            this.usrRestoreComboBoxHistory(this.cboObjectFilter, AppSettings.Application_FilterObjectsLike);
            this.usrRestoreComboBoxHistory(this.cboFilterForeignKey, AppSettings.Application_Filter_ForeignKeys);
            this.usrRestoreComboBoxHistory(this.cboFilterFunction, AppSettings.Application_Filter_Functions);
            this.usrRestoreComboBoxHistory(this.cboFilterIndex, AppSettings.Application_Filter_Indexes);
            this.usrRestoreComboBoxHistory(this.cboFilterStoredProc, AppSettings.Application_Filter_Procedures);
            this.usrRestoreComboBoxHistory(this.cboFilterTable, AppSettings.Application_Filter_Tables_Views);
            this.usrRestoreComboBoxHistory(this.cboFilterViewDef, AppSettings.Application_Filter_ViewDefinitions);
        }

        /// <summary>
        ///     split and add items to combobox.items collection
        /// <br/>     Usage Example:
        /// <br/>
        /// <br/>         usrRestoreComboBoxHistory(cboSchemaFilter, AppSettings.Application_FilterSchemasLike)
        /// <br/>
        /// </summary>
        /// <param name="cbo">the 'combobox' for which to add items</param>
        /// <param name="history">colllection of items set in settings/program setup.</param>
        private void usrRestoreComboBoxHistory(ComboBox cbo, string history)
        {
            // Each history is one string with items separated by tabs; RemoveEmptyEntries drops
            // the blanks left by doubled or trailing tabs, so "a\t\tb\t" adds just "a" and "b".
            // Items are appended to what the combo box already holds, and duplicates are kept.
            string[] temps = history.Split(new Char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // An empty or all-tab string yields no items and leaves the combo box unchanged.
            if (temps.Length == 0) return;
            for (int i = 0; i < temps.Length; i++)
            {
                cbo.Items.Add(temps[i]);
            }
        }

        private void Handle_frmMain_Shown(object sender, EventArgs e)
        {
            tbrResultsStoredProc.Visible = true;
            tbrResultsViewDef.Visible = true;

            // Clearing removes every page from the tab control but not the TabPage objects
            // themselves, which stay in their fields; only the database-selection page is put
            // back.
            this.tabMain.TabPages.Clear();
            this.tabMain.TabPages.Add(this.tpgMainSelectDbs);

            // On first show _connections is still empty, so this call only clears both list views
            // and sets the filter box's colours; entries appear after a file is loaded.
            this.usrLoadConnections();
            this.usrConfigureSelectedDatabaseOptions();

            // The handler ignores both arguments, so passing nulls is enough to open the file
            // dialog straight away at startup.
            this.btnFile_Click(null, null);
        }

        private void usrInitializeDataGridView(DaldaTra.DotNet.ApplicationBase.DataGrid.sbDataGridView dgv)
        {
            dgv.AllowUserToOrderColumns = false;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.ReadOnly = true;
            // Cell selection mode, together with ReadOnly and the disabled add, delete and reorder
            // options, leaves each grid as a view only.
            dgv.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgv.Dock = DockStyle.Fill;
            // Row headers are made slightly wider than the column headers are tall; a header
            // height of 23 gives a row header width of 26.
            dgv.RowHeadersWidth = dgv.ColumnHeadersHeight + 3;
            dgv.TabStop = false;
            // Top-left alignment with wrapping lets long cell text spread over several lines,
            // which matters in the grids where row resizing is turned back on.
            dgv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgv.BorderStyle = BorderStyle.None;
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Open Existing dbAlign Connection File";
                dialog.InitialDirectory = AppSettings.Application_ConnectionDefinitionsFolder;
                dialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;
                // If the dialog is cancelled, nothing changes and the connections already loaded
                // stay in place.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Remembers the chosen file's folder so the next open or new-file dialog
                    // starts there.
                    AppSettings.Application_ConnectionDefinitionsFolder = new FileInfo(dialog.FileName).DirectoryName;
                    usrLoadFile(dialog.FileName);
                }
            }
        }

        private void usrLoadFile(string fileName)
        {
            // A missing file stops the load before anything changes, so txtFile and _connections
            // keep their earlier values.
            if (!File.Exists(fileName))
            {
                AppUtility.AppMessageBoxError("file does not exist:\n\n" + fileName);
                return;
            }

            // The path is shown and put in the tooltip before reading, because the read below
            // takes its path from txtFile.Text.
            txtFile.Text = fileName;
            toolTipMain.SetToolTip(txtFile, fileName);

            // Cleared first so that loading or reloading replaces the list instead of adding to
            // it.
            _connections.Clear();

            using (StreamReader stream = new StreamReader(txtFile.Text))
            {
                String line;
                while ((line = stream.ReadLine()) != null)
                {
                    // Blank lines, whitespace-only lines and lines starting with "--" after
                    // trimming are skipped; a kept line is stored as read, so "  -- note" is
                    // skipped but "  Server=x" keeps its leading spaces.
                    if (line.Trim().Length > 0 && !line.Trim().StartsWith("--"))
                    {
                        _connections.Add(line);
                    }
                }
            }

            // The filter text is left as it is, so newly read connections are filtered at once.
            this.usrLoadConnections();
        }

        private void btnFileNew_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = "Create New dbAlign Connection File";
                dialog.InitialDirectory = AppSettings.Application_ConnectionDefinitionsFolder;
                dialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;
                dialog.OverwritePrompt = true;
                // Cancelling returns before any file is written.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;

                // The false argument makes the writer overwrite any existing file; OverwritePrompt
                // has already asked the user to confirm that.
                using (StreamWriter outfile = new StreamWriter(dialog.FileName, false))
                {
                    // The template text comes from an embedded resource; if no resource has this
                    // name, GetManifestResourceStream returns null and the StreamReader
                    // constructor throws.
                    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("dbAlign.connections.txt"))
                    {
                        using (StreamReader inFile = new StreamReader(stream))
                        {
                            outfile.Write(inFile.ReadToEnd());
                            outfile.Flush();
                        }
                    }
                }

                // The new file is only opened by the shell; it is not loaded into the form, so its
                // connections appear after the user opens it with the file button.
                AppUtility.ShellExecute(dialog.FileName);
            }
        }

        private void btnFileEdit_Click(object sender, EventArgs e)
        {
            // Opens whatever path txtFile currently shows; changes made there take effect after
            // the reload button re-reads the file.
            AppUtility.ShellExecute(txtFile.Text);
        }

        private void btnFileReload_Click(object sender, EventArgs e)
        {
            // With an empty path or a file that has since been removed, usrLoadFile shows its
            // error and leaves the lists as they were.
            this.usrLoadFile(txtFile.Text);
        }

        private void usrLoadConnections()
        {
            // Both lists are emptied, so any databases already moved to the selected list are
            // dropped whenever the connections are reloaded or the filter is applied again.
            this.lvwStructureConfigAvailableDatabases.Items.Clear();
            this.lvwStructureConfigSelectedDatabases.Items.Clear();

            Regex dbNameRegex = null;

            // Surrounding spaces are trimmed, so a filter of only spaces counts as no filter.
            string filterText = this.txtStructureConfigAvailableDatabasesFilter.Text.Trim();

            bool filterHasText = filterText.Length > 0;

            // clear 'regex'-error-label
            this.lblStructureConfigAvailableDatabasesFilterError.Text = string.Empty;

            // begin setting formatting for available-filter-textbox
            if (!filterHasText)
            {
                // Clearing removes any whitespace left in the box, so it is really empty again.
                this.txtStructureConfigAvailableDatabasesFilter.Clear();
                this.txtStructureConfigAvailableDatabasesFilter.ForeColor = SystemColors.WindowText;
                this.txtStructureConfigAvailableDatabasesFilter.BackColor = SystemColors.Window;
            }
            else
            {
                // if filter-has-text, check that the text is valid regex
                try
                {
                    // An invalid pattern makes the Regex constructor throw an ArgumentException,
                    // which is handled below.
                    dbNameRegex = new Regex(filterText, RegexOptions.IgnoreCase);

                    this.txtStructureConfigAvailableDatabasesFilter.ForeColor = Color.DarkGreen;

                    this.txtStructureConfigAvailableDatabasesFilter.BackColor = Color.Honeydew;
                }
                catch (Exception regex_ex)
                {
                    this.txtStructureConfigAvailableDatabasesFilter.ForeColor = Color.Maroon;

                    this.txtStructureConfigAvailableDatabasesFilter.BackColor = Color.LavenderBlush;

                    this.lblStructureConfigAvailableDatabasesFilterError.Text = regex_ex.Message;

                    // Returning here leaves both list views empty, because they were cleared
                    // above; the only feedback is the colours and the error label.
                    return;
                }
            }

            try
            {
                this.lvwStructureConfigAvailableDatabases.BeginUpdate();

                for (int i = 0; i < _connections.Count; i++)
                {
                    string connection = _connections[i];

                    // The pattern is tested against the whole connection line, not just the
                    // database name, so any part of the line can match. With no filter, the first
                    // test short-circuits and the null regex is never touched.
                    if (!filterHasText || dbNameRegex.Match(connection).Success)
                    {
                        // The number is the line's position in _connections, padded to three
                        // digits: 7 becomes "007". With a filter the numbers can skip, such as 000
                        // then 003, and from 1000 on they have four digits.
                        clsConnectionListViewItem item = new clsConnectionListViewItem(i.ToString("000"), connection);

                        this.lvwStructureConfigAvailableDatabases.Items.Add(item);
                    }
                }

                // A width of -2 asks the list view to size the column itself; the result is then
                // capped at 300 pixels so a long value cannot make the column too wide.
                colHeaderDatabaseLeft.Width = -2;

                if (colHeaderDatabaseLeft.Width > 300)
                    colHeaderDatabaseLeft.Width = 300;

                colHeaderConnectionLeft.Width = -2;

                if (colHeaderConnectionLeft.Width > 300)
                    colHeaderConnectionLeft.Width = 300;

                // The selected list's columns copy the available list's widths so the two lists
                // line up.
                colHeaderDatabaseRight.Width = colHeaderDatabaseLeft.Width;
                colHeaderConnectionRight.Width = colHeaderConnectionLeft.Width;
            }
            catch
            {
                throw;
            }
            finally
            {
                // EndUpdate runs even if adding an item throws, so the list view is never left
                // with its drawing suspended.
                this.lvwStructureConfigAvailableDatabases.EndUpdate();
            }
        }

        private void lvwStructureConfigAvailableDatabases_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, the detail box is cleared rather than left showing the last
            // entry.
            if (this.lvwStructureConfigAvailableDatabases.SelectedItems.Count == 0)
            {
                this.rtbCurrentAvailableDatabase.Clear();
                return;
            }
            // Only the first selected item is shown; the cast holds because usrLoadConnections
            // adds only clsConnectionListViewItem objects to this list.
            var selectedItem = (clsConnectionListViewItem)this.lvwStructureConfigAvailableDatabases.SelectedItems[0];

            // The connection string gets a line break before each ';' and '|', plus a leading
            // space so its first line lines up with the rest: "a=1;b=2" is shown as " a=1", then
            // ";b=2".
            string dbDetail =
                string.Format(
                    "type: {0}\nname: {1}\n\nconnection:\n{2}",

                selectedItem.usrDatabaseType
                , selectedItem.usrName
                , " " + selectedItem.usrConnectionString.Replace(";", "\n;").Replace("|", "\n|"));

            this.rtbCurrentAvailableDatabase.Text = dbDetail;
        }
    }
}
