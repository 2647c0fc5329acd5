using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dbAlign.Properties;

namespace dbAlign
{
    public partial class frmMain : Form
    {
        private void InitializeComponent()
        {
            components = new Container();
            Button btnFile;
            var resources = new ComponentResourceManager(typeof(frmMain));
            sbrApp = new StatusStrip();
            tsslStatus = new ToolStripStatusLabel();
            tsmiFile = new ToolStripMenuItem();
            tsmiFileExit = new ToolStripMenuItem();
            mnuApp = new MenuStrip();
            tsmiTools = new ToolStripMenuItem();
            tsmiToolsOptions = new ToolStripMenuItem();
            tsmiHelp = new ToolStripMenuItem();
            tsmiHelpAbout = new ToolStripMenuItem();
            pnlStructureConfigureDbsRight = new Panel();
            lvwStructureConfigSelectedDatabases = new ListView();
            colHeaderNumberRight = new ColumnHeader();
            colHeaderTypeRight = new ColumnHeader();
            colHeaderDatabaseRight = new ColumnHeader();
            colHeaderConnectionRight = new ColumnHeader();
            splCurrentSelectedDatabase = new Splitter();
            rtbCurrentSelectedDatabase = new RichTextBox();
            pnlStructureConfigureDbsRightTop = new Panel();
            chkSqlServerIgnoreSquareBrackets = new CheckBox();
            grpSchemaFilter = new GroupBox();
            btnClearObjectAndSchemaFilters = new Button();
            lblObjectFilter = new Label();
            lblSchemaFilter = new Label();
            cboObjectFilter = new ComboBox();
            cboSchemaFilter = new ComboBox();
            grpInclude = new GroupBox();
            btnIncludeNone = new Button();
            btnIncludeAll = new Button();
            chkIncludeTables = new CheckBox();
            chkIncludeFunctionDefs = new CheckBox();
            chkIncludeProcedureDefs = new CheckBox();
            chkIncludeIndexes = new CheckBox();
            chkIncludeForeignKeys = new CheckBox();
            chkIncludeViews = new CheckBox();
            chkIncludeViewDefs = new CheckBox();
            btnStart = new Button();
            pnlStructureConfigureDbsCenter = new Panel();
            btnStructureConfigUnselectDb = new Button();
            btnStructureConfigUnselectAllDb = new Button();
            btnStructureConfigSelectDb = new Button();
            pnlStructureConfigureDbsLeft = new Panel();
            lvwStructureConfigAvailableDatabases = new ListView();
            colHeaderNumberLeft = new ColumnHeader();
            colHeaderTypeLeft = new ColumnHeader();
            colHeaderDatabaseLeft = new ColumnHeader();
            colHeaderConnectionLeft = new ColumnHeader();
            splCurrentAvailableDatabase = new Splitter();
            rtbCurrentAvailableDatabase = new RichTextBox();
            pnlStructureConfigureDbsLeftTop = new Panel();
            btnFileReload = new Button();
            btnFileEdit = new Button();
            lblStructureConfigAvailableDatabasesFilterError = new Label();
            btnFileNew = new Button();
            txtFile = new TextBox();
            lblFile = new Label();
            txtStructureConfigAvailableDatabasesFilter = new TextBox();
            btnStructureConfigAvailableDatabasesFilterApply = new Button();
            btnStructureConfigAvailableDatabasesFilterClear = new Button();
            lblFilter = new Label();
            tabMain = new TabControl();
            tpgMainSelectDbs = new TabPage();
            splitter1 = new Splitter();
            tpgMainTableViewColumns = new TabPage();
            pnlColumnsDetail = new Panel();
            pnlColumnsDetailHeader = new Panel();
            chkImportantDiffColumn2 = new CheckBox();
            lblColumnsDetailHeader = new Label();
            splStructureResultsMaster = new Splitter();
            pnlColumnsMaster = new Panel();
            pnlColumnsHeader = new Panel();
            cboFilterTable = new ComboBox();
            lblFilterTableError = new Label();
            grpImptDiffColumn = new GroupBox();
            chkImptDiffTableOrphan = new CheckBox();
            chkImptDiffColumnDataType = new CheckBox();
            chkImptDiffColumnDefault = new CheckBox();
            chkImptDiffColumnColOrder = new CheckBox();
            chkImptDiffColumnNullable = new CheckBox();
            chkImptDiffColumnOrphan = new CheckBox();
            btnFilterTableClear = new Button();
            chkColumnsIncludeViews = new CheckBox();
            btnFilterTable = new Button();
            chkColumnsIncludeTables = new CheckBox();
            chkTableViewShowImportantDiff = new CheckBox();
            label2 = new Label();
            tpgMainViewDefs = new TabPage();
            tbrResultsViewDef = new ToolStrip();
            tsbViewShowText = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tsbViewDefCompare = new ToolStripButton();
            tsbViewDefCompareConformed = new ToolStripButton();
            panel1 = new Panel();
            cboFilterViewDef = new ComboBox();
            lblFilterViewDefError = new Label();
            groupBox1 = new GroupBox();
            chkImptDiffViewDefUnavailable = new CheckBox();
            chkImptDiffViewDefTextFormatting = new CheckBox();
            chkImptDiffViewDefOrphan = new CheckBox();
            chkImptDiffViewDefTextCase = new CheckBox();
            chkImportantDiffViewDef = new CheckBox();
            btnFilterViewDef = new Button();
            btnFilterViewDefClear = new Button();
            label6 = new Label();
            tpgMainFunctionDefs = new TabPage();
            tbrResultsFunction = new ToolStrip();
            tsbFunctionShowText = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            tsbFunctionCompare = new ToolStripButton();
            tsbFunctionCompare2 = new ToolStripButton();
            panel2 = new Panel();
            cboFilterFunction = new ComboBox();
            lblFilterFunctionError = new Label();
            grpImportantFunctionDifferences = new GroupBox();
            chkImptDiffFunctionDefUnavailable = new CheckBox();
            chkImptDiffFunctionTextFormatting = new CheckBox();
            chkImptDiffFunctionOrphan = new CheckBox();
            chkImptDiffFunctionTextCase = new CheckBox();
            chkImportantDiffFunction = new CheckBox();
            btnFilterFunction = new Button();
            btnFilterFunctionClear = new Button();
            label8 = new Label();
            tpgMainStoredProcDefs = new TabPage();
            tbrResultsStoredProc = new ToolStrip();
            tsbStoredProcShowText = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            tsbStoredProcCompare = new ToolStripButton();
            tsbStoredProcCompare2 = new ToolStripButton();
            pnlResultStoredProcHeader = new Panel();
            cboFilterStoredProc = new ComboBox();
            lblFilterStoredProcError = new Label();
            grpImportantStoredProcedureDifferences = new GroupBox();
            chkImptDiffStoredProcDefUnavailable = new CheckBox();
            chkImptDiffStoredProcTextFormatting = new CheckBox();
            chkImptDiffStoredProcOrphan = new CheckBox();
            chkImptDiffStoredProcTextCase = new CheckBox();
            chkImportantDiffStoredProc = new CheckBox();
            btnFilterStoredProc = new Button();
            btnFilterStoredProcClear = new Button();
            label7 = new Label();
            tpgMainIndexes = new TabPage();
            pnlResultsIndexHeader = new Panel();
            cboFilterIndex = new ComboBox();
            lblFilterIndexError = new Label();
            label9 = new Label();
            grpImportantIndexDifferences = new GroupBox();
            chkImptDiffIndexProperty = new CheckBox();
            chkImptDiffIndexName = new CheckBox();
            chkImptDiffIndexOrphan = new CheckBox();
            chkImportantDiffIndex = new CheckBox();
            btnFilterIndex = new Button();
            btnFilterIndexClear = new Button();
            label5 = new Label();
            tpgMainForeignKeys = new TabPage();
            pnlResultForeignKeyHeader = new Panel();
            cboFilterForeignKey = new ComboBox();
            lblFilterForeignKeyError = new Label();
            grpImportantForeignKeyDifferences = new GroupBox();
            chkImptDiffForeignKeyName = new CheckBox();
            chkImptDiffForeignKeyOrphan = new CheckBox();
            chkImportantDiffForeignKey = new CheckBox();
            btnFilterForeignKey = new Button();
            btnFilterForeignKeyClear = new Button();
            label10 = new Label();
            tpgMainCheckConstraints = new TabPage();
            label4 = new Label();
            toolTipMain = new ToolTip(components);
            cmsCompareText = new ContextMenuStrip(components);
            tsmiShowText = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            tsmiCompareText = new ToolStripMenuItem();
            tsmiCompareTextConformed = new ToolStripMenuItem();
            chkSqlServerIgnoreTrailingSemicolons = new CheckBox();
            btnFile = new Button();
            sbrApp.SuspendLayout();
            mnuApp.SuspendLayout();
            pnlStructureConfigureDbsRight.SuspendLayout();
            pnlStructureConfigureDbsRightTop.SuspendLayout();
            grpSchemaFilter.SuspendLayout();
            grpInclude.SuspendLayout();
            pnlStructureConfigureDbsCenter.SuspendLayout();
            pnlStructureConfigureDbsLeft.SuspendLayout();
            pnlStructureConfigureDbsLeftTop.SuspendLayout();
            tabMain.SuspendLayout();
            tpgMainSelectDbs.SuspendLayout();
            tpgMainTableViewColumns.SuspendLayout();
            pnlColumnsDetail.SuspendLayout();
            pnlColumnsDetailHeader.SuspendLayout();
            pnlColumnsMaster.SuspendLayout();
            pnlColumnsHeader.SuspendLayout();
            grpImptDiffColumn.SuspendLayout();
            tpgMainViewDefs.SuspendLayout();
            tbrResultsViewDef.SuspendLayout();
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            tpgMainFunctionDefs.SuspendLayout();
            tbrResultsFunction.SuspendLayout();
            panel2.SuspendLayout();
            grpImportantFunctionDifferences.SuspendLayout();
            tpgMainStoredProcDefs.SuspendLayout();
            tbrResultsStoredProc.SuspendLayout();
            pnlResultStoredProcHeader.SuspendLayout();
            grpImportantStoredProcedureDifferences.SuspendLayout();
            tpgMainIndexes.SuspendLayout();
            pnlResultsIndexHeader.SuspendLayout();
            grpImportantIndexDifferences.SuspendLayout();
            tpgMainForeignKeys.SuspendLayout();
            pnlResultForeignKeyHeader.SuspendLayout();
            grpImportantForeignKeyDifferences.SuspendLayout();
            tpgMainCheckConstraints.SuspendLayout();
            cmsCompareText.SuspendLayout();
            SuspendLayout();
            // 
            // btnFile
            // 
            btnFile.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnFile.Location = new Point(10, 58);
            btnFile.Name = "btnFile";
            btnFile.Size = new Size(51, 25);
            btnFile.TabIndex = 2;
            btnFile.Text = "open";
            toolTipMain.SetToolTip(btnFile, "open existing database connection file");
            btnFile.UseVisualStyleBackColor = true;
            btnFile.Click += btnFile_Click;
            // 
            // sbrApp
            // 
            sbrApp.Items.AddRange(new ToolStripItem[] { tsslStatus });
            sbrApp.Location = new Point(0, 737);
            sbrApp.Name = "sbrApp";
            sbrApp.Size = new Size(1301, 22);
            sbrApp.TabIndex = 3;
            sbrApp.Text = "statusStrip1";
            // 
            // tsslStatus
            // 
            tsslStatus.Name = "tsslStatus";
            tsslStatus.Size = new Size(1286, 17);
            tsslStatus.Spring = true;
            tsslStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tsmiFile
            // 
            tsmiFile.DropDownItems.AddRange(new ToolStripItem[] { tsmiFileExit });
            tsmiFile.Name = "tsmiFile";
            tsmiFile.Size = new Size(40, 20);
            tsmiFile.Text = "&File";
            // 
            // tsmiFileExit
            // 
            tsmiFileExit.Name = "tsmiFileExit";
            tsmiFileExit.ShortcutKeys = Keys.F4 | Keys.Alt;
            tsmiFileExit.Size = new Size(144, 22);
            tsmiFileExit.Text = "E&xit";
            tsmiFileExit.Click += tsmiFileExit_Click;
            // 
            // mnuApp
            // 
            mnuApp.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            mnuApp.Items.AddRange(new ToolStripItem[] { tsmiFile, tsmiTools, tsmiHelp });
            mnuApp.Location = new Point(0, 0);
            mnuApp.Name = "mnuApp";
            mnuApp.Size = new Size(1301, 24);
            mnuApp.TabIndex = 0;
            mnuApp.Text = "mbrApp";
            // 
            // tsmiTools
            // 
            tsmiTools.DropDownItems.AddRange(new ToolStripItem[] { tsmiToolsOptions });
            tsmiTools.Name = "tsmiTools";
            tsmiTools.Size = new Size(51, 20);
            tsmiTools.Text = "&Tools";
            // 
            // tsmiToolsOptions
            // 
            tsmiToolsOptions.Name = "tsmiToolsOptions";
            tsmiToolsOptions.Size = new Size(139, 22);
            tsmiToolsOptions.Text = "&Options ...";
            tsmiToolsOptions.Click += Handle_tsmiToolsOptions_Click;
            // 
            // tsmiHelp
            // 
            tsmiHelp.DropDownItems.AddRange(new ToolStripItem[] { tsmiHelpAbout });
            tsmiHelp.Name = "tsmiHelp";
            tsmiHelp.Size = new Size(47, 20);
            tsmiHelp.Text = "&Help";
            // 
            // tsmiHelpAbout
            // 
            tsmiHelpAbout.Name = "tsmiHelpAbout";
            tsmiHelpAbout.Size = new Size(177, 22);
            tsmiHelpAbout.Text = "&About dbAlign ...";
            tsmiHelpAbout.Click += Handle_tsmiHelpAbout_Click;
            // 
            // pnlStructureConfigureDbsRight
            // 
            pnlStructureConfigureDbsRight.Controls.Add(lvwStructureConfigSelectedDatabases);
            pnlStructureConfigureDbsRight.Controls.Add(splCurrentSelectedDatabase);
            pnlStructureConfigureDbsRight.Controls.Add(rtbCurrentSelectedDatabase);
            pnlStructureConfigureDbsRight.Controls.Add(pnlStructureConfigureDbsRightTop);
            pnlStructureConfigureDbsRight.Dock = DockStyle.Fill;
            pnlStructureConfigureDbsRight.Location = new Point(621, 3);
            pnlStructureConfigureDbsRight.Name = "pnlStructureConfigureDbsRight";
            pnlStructureConfigureDbsRight.Size = new Size(669, 680);
            pnlStructureConfigureDbsRight.TabIndex = 1;
            // 
            // lvwStructureConfigSelectedDatabases
            // 
            lvwStructureConfigSelectedDatabases.Columns.AddRange(new ColumnHeader[] { colHeaderNumberRight, colHeaderTypeRight, colHeaderDatabaseRight, colHeaderConnectionRight });
            lvwStructureConfigSelectedDatabases.Dock = DockStyle.Fill;
            lvwStructureConfigSelectedDatabases.FullRowSelect = true;
            lvwStructureConfigSelectedDatabases.GridLines = true;
            lvwStructureConfigSelectedDatabases.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwStructureConfigSelectedDatabases.HideSelection = false;
            lvwStructureConfigSelectedDatabases.Location = new Point(0, 228);
            lvwStructureConfigSelectedDatabases.Name = "lvwStructureConfigSelectedDatabases";
            lvwStructureConfigSelectedDatabases.Size = new Size(669, 219);
            lvwStructureConfigSelectedDatabases.TabIndex = 32;
            lvwStructureConfigSelectedDatabases.UseCompatibleStateImageBehavior = false;
            lvwStructureConfigSelectedDatabases.View = View.Details;
            lvwStructureConfigSelectedDatabases.SelectedIndexChanged += lvwStructureConfigSelectedDatabases_SelectedIndexChanged;
            lvwStructureConfigSelectedDatabases.MouseDoubleClick += lvwStructureConfigSelectedDatabases_MouseDoubleClick;
            // 
            // colHeaderNumberRight
            // 
            colHeaderNumberRight.Text = "#";
            colHeaderNumberRight.Width = 39;
            // 
            // colHeaderTypeRight
            // 
            colHeaderTypeRight.Text = "type";
            colHeaderTypeRight.Width = 70;
            // 
            // colHeaderDatabaseRight
            // 
            colHeaderDatabaseRight.Text = "name";
            colHeaderDatabaseRight.Width = 167;
            // 
            // colHeaderConnectionRight
            // 
            colHeaderConnectionRight.Text = "connection";
            colHeaderConnectionRight.Width = 121;
            // 
            // splCurrentSelectedDatabase
            // 
            splCurrentSelectedDatabase.Dock = DockStyle.Bottom;
            splCurrentSelectedDatabase.Location = new Point(0, 447);
            splCurrentSelectedDatabase.Name = "splCurrentSelectedDatabase";
            splCurrentSelectedDatabase.Size = new Size(669, 6);
            splCurrentSelectedDatabase.TabIndex = 38;
            splCurrentSelectedDatabase.TabStop = false;
            // 
            // rtbCurrentSelectedDatabase
            // 
            rtbCurrentSelectedDatabase.BackColor = SystemColors.Window;
            rtbCurrentSelectedDatabase.Dock = DockStyle.Bottom;
            rtbCurrentSelectedDatabase.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rtbCurrentSelectedDatabase.Location = new Point(0, 453);
            rtbCurrentSelectedDatabase.Name = "rtbCurrentSelectedDatabase";
            rtbCurrentSelectedDatabase.ReadOnly = true;
            rtbCurrentSelectedDatabase.Size = new Size(669, 227);
            rtbCurrentSelectedDatabase.TabIndex = 37;
            rtbCurrentSelectedDatabase.Text = "";
            rtbCurrentSelectedDatabase.Resize += rtbCurrentSelectedDatabase_Resize;
            // 
            // pnlStructureConfigureDbsRightTop
            // 
            pnlStructureConfigureDbsRightTop.Controls.Add(chkSqlServerIgnoreTrailingSemicolons);
            pnlStructureConfigureDbsRightTop.Controls.Add(chkSqlServerIgnoreSquareBrackets);
            pnlStructureConfigureDbsRightTop.Controls.Add(grpSchemaFilter);
            pnlStructureConfigureDbsRightTop.Controls.Add(grpInclude);
            pnlStructureConfigureDbsRightTop.Controls.Add(btnStart);
            pnlStructureConfigureDbsRightTop.Dock = DockStyle.Top;
            pnlStructureConfigureDbsRightTop.Location = new Point(0, 0);
            pnlStructureConfigureDbsRightTop.Name = "pnlStructureConfigureDbsRightTop";
            pnlStructureConfigureDbsRightTop.Size = new Size(669, 228);
            pnlStructureConfigureDbsRightTop.TabIndex = 0;
            // 
            // chkSqlServerIgnoreSquareBrackets
            // 
            chkSqlServerIgnoreSquareBrackets.AutoSize = true;
            chkSqlServerIgnoreSquareBrackets.Checked = true;
            chkSqlServerIgnoreSquareBrackets.CheckState = CheckState.Checked;
            chkSqlServerIgnoreSquareBrackets.Location = new Point(462, 25);
            chkSqlServerIgnoreSquareBrackets.Name = "chkSqlServerIgnoreSquareBrackets";
            chkSqlServerIgnoreSquareBrackets.Size = new Size(169, 18);
            chkSqlServerIgnoreSquareBrackets.TabIndex = 1;
            chkSqlServerIgnoreSquareBrackets.Text = "sql server ignore ddl []";
            toolTipMain.SetToolTip(chkSqlServerIgnoreSquareBrackets, "ignore square brackets in SQL Server DDL");
            chkSqlServerIgnoreSquareBrackets.UseVisualStyleBackColor = true;
            // 
            // grpSchemaFilter
            // 
            grpSchemaFilter.Controls.Add(btnClearObjectAndSchemaFilters);
            grpSchemaFilter.Controls.Add(lblObjectFilter);
            grpSchemaFilter.Controls.Add(lblSchemaFilter);
            grpSchemaFilter.Controls.Add(cboObjectFilter);
            grpSchemaFilter.Controls.Add(cboSchemaFilter);
            grpSchemaFilter.Location = new Point(18, 100);
            grpSchemaFilter.Name = "grpSchemaFilter";
            grpSchemaFilter.Size = new Size(590, 87);
            grpSchemaFilter.TabIndex = 3;
            grpSchemaFilter.TabStop = false;
            grpSchemaFilter.Text = "filter";
            // 
            // btnClearObjectAndSchemaFilters
            // 
            btnClearObjectAndSchemaFilters.Location = new Point(6, 23);
            btnClearObjectAndSchemaFilters.Name = "btnClearObjectAndSchemaFilters";
            btnClearObjectAndSchemaFilters.Size = new Size(51, 23);
            btnClearObjectAndSchemaFilters.TabIndex = 0;
            btnClearObjectAndSchemaFilters.Text = "clear";
            toolTipMain.SetToolTip(btnClearObjectAndSchemaFilters, "clear schema and object filters");
            btnClearObjectAndSchemaFilters.UseVisualStyleBackColor = true;
            btnClearObjectAndSchemaFilters.Click += btnClearObjectAndSchemaFilters_Click;
            // 
            // lblObjectFilter
            // 
            lblObjectFilter.AutoSize = true;
            lblObjectFilter.Location = new Point(64, 57);
            lblObjectFilter.Name = "lblObjectFilter";
            lblObjectFilter.Size = new Size(78, 14);
            lblObjectFilter.TabIndex = 3;
            lblObjectFilter.Text = "object filter";
            // 
            // lblSchemaFilter
            // 
            lblSchemaFilter.AutoSize = true;
            lblSchemaFilter.Location = new Point(64, 27);
            lblSchemaFilter.Name = "lblSchemaFilter";
            lblSchemaFilter.Size = new Size(87, 14);
            lblSchemaFilter.TabIndex = 1;
            lblSchemaFilter.Text = "schema filter";
            // 
            // cboObjectFilter
            // 
            cboObjectFilter.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboObjectFilter.FormattingEnabled = true;
            cboObjectFilter.Location = new Point(157, 54);
            cboObjectFilter.MaxDropDownItems = 12;
            cboObjectFilter.Name = "cboObjectFilter";
            cboObjectFilter.Size = new Size(428, 23);
            cboObjectFilter.TabIndex = 4;
            toolTipMain.SetToolTip(cboObjectFilter, resources.GetString("cboObjectFilter.ToolTip"));
            // 
            // cboSchemaFilter
            // 
            cboSchemaFilter.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboSchemaFilter.FormattingEnabled = true;
            cboSchemaFilter.Location = new Point(157, 24);
            cboSchemaFilter.MaxDropDownItems = 12;
            cboSchemaFilter.Name = "cboSchemaFilter";
            cboSchemaFilter.Size = new Size(427, 23);
            cboSchemaFilter.TabIndex = 2;
            toolTipMain.SetToolTip(cboSchemaFilter, resources.GetString("cboSchemaFilter.ToolTip"));
            // 
            // grpInclude
            // 
            grpInclude.Controls.Add(btnIncludeNone);
            grpInclude.Controls.Add(btnIncludeAll);
            grpInclude.Controls.Add(chkIncludeTables);
            grpInclude.Controls.Add(chkIncludeFunctionDefs);
            grpInclude.Controls.Add(chkIncludeProcedureDefs);
            grpInclude.Controls.Add(chkIncludeIndexes);
            grpInclude.Controls.Add(chkIncludeForeignKeys);
            grpInclude.Controls.Add(chkIncludeViews);
            grpInclude.Controls.Add(chkIncludeViewDefs);
            grpInclude.Location = new Point(18, 7);
            grpInclude.Name = "grpInclude";
            grpInclude.Size = new Size(428, 85);
            grpInclude.TabIndex = 0;
            grpInclude.TabStop = false;
            grpInclude.Text = "include";
            // 
            // btnIncludeNone
            // 
            btnIncludeNone.Location = new Point(6, 49);
            btnIncludeNone.Name = "btnIncludeNone";
            btnIncludeNone.Size = new Size(57, 23);
            btnIncludeNone.TabIndex = 1;
            btnIncludeNone.Text = "none";
            btnIncludeNone.UseVisualStyleBackColor = true;
            btnIncludeNone.Click += btnIncludeNone_Click;
            // 
            // btnIncludeAll
            // 
            btnIncludeAll.Location = new Point(6, 20);
            btnIncludeAll.Name = "btnIncludeAll";
            btnIncludeAll.Size = new Size(57, 23);
            btnIncludeAll.TabIndex = 0;
            btnIncludeAll.Text = "all";
            btnIncludeAll.UseVisualStyleBackColor = true;
            btnIncludeAll.Click += btnIncludeAll_Click;
            // 
            // chkIncludeTables
            // 
            chkIncludeTables.AutoSize = true;
            chkIncludeTables.Checked = true;
            chkIncludeTables.CheckState = CheckState.Checked;
            chkIncludeTables.Location = new Point(77, 18);
            chkIncludeTables.Name = "chkIncludeTables";
            chkIncludeTables.Size = new Size(65, 18);
            chkIncludeTables.TabIndex = 2;
            chkIncludeTables.Text = "tables";
            toolTipMain.SetToolTip(chkIncludeTables, "include tables");
            chkIncludeTables.UseVisualStyleBackColor = true;
            // 
            // chkIncludeFunctionDefs
            // 
            chkIncludeFunctionDefs.AutoSize = true;
            chkIncludeFunctionDefs.Checked = true;
            chkIncludeFunctionDefs.CheckState = CheckState.Checked;
            chkIncludeFunctionDefs.Location = new Point(258, 38);
            chkIncludeFunctionDefs.Name = "chkIncludeFunctionDefs";
            chkIncludeFunctionDefs.Size = new Size(167, 18);
            chkIncludeFunctionDefs.TabIndex = 7;
            chkIncludeFunctionDefs.Text = "user-defined functions";
            chkIncludeFunctionDefs.UseVisualStyleBackColor = true;
            // 
            // chkIncludeProcedureDefs
            // 
            chkIncludeProcedureDefs.AutoSize = true;
            chkIncludeProcedureDefs.Checked = true;
            chkIncludeProcedureDefs.CheckState = CheckState.Checked;
            chkIncludeProcedureDefs.Location = new Point(258, 58);
            chkIncludeProcedureDefs.Name = "chkIncludeProcedureDefs";
            chkIncludeProcedureDefs.Size = new Size(142, 18);
            chkIncludeProcedureDefs.TabIndex = 8;
            chkIncludeProcedureDefs.Text = "stored procedures";
            chkIncludeProcedureDefs.UseVisualStyleBackColor = true;
            // 
            // chkIncludeIndexes
            // 
            chkIncludeIndexes.AutoSize = true;
            chkIncludeIndexes.Checked = true;
            chkIncludeIndexes.CheckState = CheckState.Checked;
            chkIncludeIndexes.Location = new Point(77, 38);
            chkIncludeIndexes.Name = "chkIncludeIndexes";
            chkIncludeIndexes.Size = new Size(75, 18);
            chkIncludeIndexes.TabIndex = 4;
            chkIncludeIndexes.Text = "indexes";
            toolTipMain.SetToolTip(chkIncludeIndexes, "include indexes");
            chkIncludeIndexes.UseVisualStyleBackColor = true;
            // 
            // chkIncludeForeignKeys
            // 
            chkIncludeForeignKeys.AutoSize = true;
            chkIncludeForeignKeys.Checked = true;
            chkIncludeForeignKeys.CheckState = CheckState.Checked;
            chkIncludeForeignKeys.Location = new Point(77, 58);
            chkIncludeForeignKeys.Name = "chkIncludeForeignKeys";
            chkIncludeForeignKeys.Size = new Size(170, 18);
            chkIncludeForeignKeys.TabIndex = 5;
            chkIncludeForeignKeys.Text = "foreign key constraints";
            chkIncludeForeignKeys.UseVisualStyleBackColor = true;
            // 
            // chkIncludeViews
            // 
            chkIncludeViews.AutoSize = true;
            chkIncludeViews.Checked = true;
            chkIncludeViews.CheckState = CheckState.Checked;
            chkIncludeViews.Location = new Point(158, 18);
            chkIncludeViews.Name = "chkIncludeViews";
            chkIncludeViews.Size = new Size(62, 18);
            chkIncludeViews.TabIndex = 3;
            chkIncludeViews.Text = "views";
            toolTipMain.SetToolTip(chkIncludeViews, "include views");
            chkIncludeViews.UseVisualStyleBackColor = true;
            // 
            // chkIncludeViewDefs
            // 
            chkIncludeViewDefs.AutoSize = true;
            chkIncludeViewDefs.Checked = true;
            chkIncludeViewDefs.CheckState = CheckState.Checked;
            chkIncludeViewDefs.Location = new Point(258, 18);
            chkIncludeViewDefs.Name = "chkIncludeViewDefs";
            chkIncludeViewDefs.Size = new Size(124, 18);
            chkIncludeViewDefs.TabIndex = 6;
            chkIncludeViewDefs.Text = "view definitions";
            chkIncludeViewDefs.UseVisualStyleBackColor = true;
            // 
            // btnStart
            // 
            btnStart.Image = Resources.Run;
            btnStart.ImageAlign = ContentAlignment.MiddleLeft;
            btnStart.Location = new Point(18, 197);
            btnStart.Name = "btnStart";
            btnStart.Size = new Size(115, 25);
            btnStart.TabIndex = 4;
            btnStart.Text = "start analysis";
            btnStart.TextAlign = ContentAlignment.MiddleRight;
            toolTipMain.SetToolTip(btnStart, "analyze and align selected databases");
            btnStart.UseVisualStyleBackColor = false;
            btnStart.Click += Handle_btnStart_Click;
            // 
            // pnlStructureConfigureDbsCenter
            // 
            pnlStructureConfigureDbsCenter.Controls.Add(btnStructureConfigUnselectDb);
            pnlStructureConfigureDbsCenter.Controls.Add(btnStructureConfigUnselectAllDb);
            pnlStructureConfigureDbsCenter.Controls.Add(btnStructureConfigSelectDb);
            pnlStructureConfigureDbsCenter.Dock = DockStyle.Left;
            pnlStructureConfigureDbsCenter.Location = new Point(563, 3);
            pnlStructureConfigureDbsCenter.Name = "pnlStructureConfigureDbsCenter";
            pnlStructureConfigureDbsCenter.Size = new Size(58, 680);
            pnlStructureConfigureDbsCenter.TabIndex = 2;
            // 
            // btnStructureConfigUnselectDb
            // 
            btnStructureConfigUnselectDb.Location = new Point(7, 303);
            btnStructureConfigUnselectDb.Name = "btnStructureConfigUnselectDb";
            btnStructureConfigUnselectDb.Size = new Size(44, 23);
            btnStructureConfigUnselectDb.TabIndex = 20;
            btnStructureConfigUnselectDb.Text = "<";
            toolTipMain.SetToolTip(btnStructureConfigUnselectDb, "unselect");
            btnStructureConfigUnselectDb.UseVisualStyleBackColor = true;
            btnStructureConfigUnselectDb.Click += btnStructureConfigUnselectDb_Click;
            // 
            // btnStructureConfigUnselectAllDb
            // 
            btnStructureConfigUnselectAllDb.Location = new Point(7, 332);
            btnStructureConfigUnselectAllDb.Name = "btnStructureConfigUnselectAllDb";
            btnStructureConfigUnselectAllDb.Size = new Size(44, 23);
            btnStructureConfigUnselectAllDb.TabIndex = 35;
            btnStructureConfigUnselectAllDb.Text = "<<";
            toolTipMain.SetToolTip(btnStructureConfigUnselectAllDb, "unselect all");
            btnStructureConfigUnselectAllDb.UseVisualStyleBackColor = true;
            btnStructureConfigUnselectAllDb.Click += btnStructureConfigUnselectAllDb_Click;
            // 
            // btnStructureConfigSelectDb
            // 
            btnStructureConfigSelectDb.Location = new Point(7, 274);
            btnStructureConfigSelectDb.Name = "btnStructureConfigSelectDb";
            btnStructureConfigSelectDb.Size = new Size(44, 23);
            btnStructureConfigSelectDb.TabIndex = 19;
            btnStructureConfigSelectDb.Text = ">";
            toolTipMain.SetToolTip(btnStructureConfigSelectDb, "select");
            btnStructureConfigSelectDb.UseVisualStyleBackColor = true;
            btnStructureConfigSelectDb.Click += btnStructureConfigSelectDb_Click;
            // 
            // pnlStructureConfigureDbsLeft
            // 
            pnlStructureConfigureDbsLeft.Controls.Add(lvwStructureConfigAvailableDatabases);
            pnlStructureConfigureDbsLeft.Controls.Add(splCurrentAvailableDatabase);
            pnlStructureConfigureDbsLeft.Controls.Add(rtbCurrentAvailableDatabase);
            pnlStructureConfigureDbsLeft.Controls.Add(pnlStructureConfigureDbsLeftTop);
            pnlStructureConfigureDbsLeft.Dock = DockStyle.Left;
            pnlStructureConfigureDbsLeft.Location = new Point(3, 3);
            pnlStructureConfigureDbsLeft.Name = "pnlStructureConfigureDbsLeft";
            pnlStructureConfigureDbsLeft.Size = new Size(554, 680);
            pnlStructureConfigureDbsLeft.TabIndex = 0;
            // 
            // lvwStructureConfigAvailableDatabases
            // 
            lvwStructureConfigAvailableDatabases.Columns.AddRange(new ColumnHeader[] { colHeaderNumberLeft, colHeaderTypeLeft, colHeaderDatabaseLeft, colHeaderConnectionLeft });
            lvwStructureConfigAvailableDatabases.Dock = DockStyle.Fill;
            lvwStructureConfigAvailableDatabases.FullRowSelect = true;
            lvwStructureConfigAvailableDatabases.GridLines = true;
            lvwStructureConfigAvailableDatabases.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwStructureConfigAvailableDatabases.HideSelection = false;
            lvwStructureConfigAvailableDatabases.Location = new Point(0, 228);
            lvwStructureConfigAvailableDatabases.Name = "lvwStructureConfigAvailableDatabases";
            lvwStructureConfigAvailableDatabases.Size = new Size(554, 219);
            lvwStructureConfigAvailableDatabases.Sorting = SortOrder.Ascending;
            lvwStructureConfigAvailableDatabases.TabIndex = 15;
            lvwStructureConfigAvailableDatabases.UseCompatibleStateImageBehavior = false;
            lvwStructureConfigAvailableDatabases.View = View.Details;
            lvwStructureConfigAvailableDatabases.SelectedIndexChanged += lvwStructureConfigAvailableDatabases_SelectedIndexChanged;
            lvwStructureConfigAvailableDatabases.MouseDoubleClick += lvwStructureConfigAvailableDatabases_MouseDoubleClick;
            // 
            // colHeaderNumberLeft
            // 
            colHeaderNumberLeft.Text = "#";
            colHeaderNumberLeft.Width = 39;
            // 
            // colHeaderTypeLeft
            // 
            colHeaderTypeLeft.Text = "type";
            colHeaderTypeLeft.Width = 84;
            // 
            // colHeaderDatabaseLeft
            // 
            colHeaderDatabaseLeft.Text = "name";
            colHeaderDatabaseLeft.Width = 178;
            // 
            // colHeaderConnectionLeft
            // 
            colHeaderConnectionLeft.Text = "connection";
            colHeaderConnectionLeft.Width = 128;
            // 
            // splCurrentAvailableDatabase
            // 
            splCurrentAvailableDatabase.Dock = DockStyle.Bottom;
            splCurrentAvailableDatabase.Location = new Point(0, 447);
            splCurrentAvailableDatabase.Name = "splCurrentAvailableDatabase";
            splCurrentAvailableDatabase.Size = new Size(554, 6);
            splCurrentAvailableDatabase.TabIndex = 37;
            splCurrentAvailableDatabase.TabStop = false;
            // 
            // rtbCurrentAvailableDatabase
            // 
            rtbCurrentAvailableDatabase.BackColor = SystemColors.Window;
            rtbCurrentAvailableDatabase.Dock = DockStyle.Bottom;
            rtbCurrentAvailableDatabase.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rtbCurrentAvailableDatabase.Location = new Point(0, 453);
            rtbCurrentAvailableDatabase.Name = "rtbCurrentAvailableDatabase";
            rtbCurrentAvailableDatabase.ReadOnly = true;
            rtbCurrentAvailableDatabase.Size = new Size(554, 227);
            rtbCurrentAvailableDatabase.TabIndex = 36;
            rtbCurrentAvailableDatabase.Text = "";
            rtbCurrentAvailableDatabase.Resize += rtbCurrentAvailableDatabase_Resize;
            // 
            // pnlStructureConfigureDbsLeftTop
            // 
            pnlStructureConfigureDbsLeftTop.Controls.Add(btnFileReload);
            pnlStructureConfigureDbsLeftTop.Controls.Add(btnFileEdit);
            pnlStructureConfigureDbsLeftTop.Controls.Add(lblStructureConfigAvailableDatabasesFilterError);
            pnlStructureConfigureDbsLeftTop.Controls.Add(btnFileNew);
            pnlStructureConfigureDbsLeftTop.Controls.Add(txtFile);
            pnlStructureConfigureDbsLeftTop.Controls.Add(btnFile);
            pnlStructureConfigureDbsLeftTop.Controls.Add(lblFile);
            pnlStructureConfigureDbsLeftTop.Controls.Add(txtStructureConfigAvailableDatabasesFilter);
            pnlStructureConfigureDbsLeftTop.Controls.Add(btnStructureConfigAvailableDatabasesFilterApply);
            pnlStructureConfigureDbsLeftTop.Controls.Add(btnStructureConfigAvailableDatabasesFilterClear);
            pnlStructureConfigureDbsLeftTop.Controls.Add(lblFilter);
            pnlStructureConfigureDbsLeftTop.Dock = DockStyle.Top;
            pnlStructureConfigureDbsLeftTop.Location = new Point(0, 0);
            pnlStructureConfigureDbsLeftTop.Name = "pnlStructureConfigureDbsLeftTop";
            pnlStructureConfigureDbsLeftTop.Size = new Size(554, 228);
            pnlStructureConfigureDbsLeftTop.TabIndex = 35;
            // 
            // btnFileReload
            // 
            btnFileReload.Location = new Point(192, 58);
            btnFileReload.Name = "btnFileReload";
            btnFileReload.Size = new Size(62, 25);
            btnFileReload.TabIndex = 5;
            btnFileReload.Text = "reload";
            toolTipMain.SetToolTip(btnFileReload, "reload current database connection file");
            btnFileReload.UseVisualStyleBackColor = true;
            btnFileReload.Click += btnFileReload_Click;
            // 
            // btnFileEdit
            // 
            btnFileEdit.Location = new Point(124, 58);
            btnFileEdit.Name = "btnFileEdit";
            btnFileEdit.Size = new Size(62, 25);
            btnFileEdit.TabIndex = 4;
            btnFileEdit.Text = "edit";
            toolTipMain.SetToolTip(btnFileEdit, "edit current database connection file");
            btnFileEdit.UseVisualStyleBackColor = true;
            btnFileEdit.Click += btnFileEdit_Click;
            // 
            // lblStructureConfigAvailableDatabasesFilterError
            // 
            lblStructureConfigAvailableDatabasesFilterError.AutoSize = true;
            lblStructureConfigAvailableDatabasesFilterError.ForeColor = Color.FromArgb(192, 0, 0);
            lblStructureConfigAvailableDatabasesFilterError.Location = new Point(349, 197);
            lblStructureConfigAvailableDatabasesFilterError.Name = "lblStructureConfigAvailableDatabasesFilterError";
            lblStructureConfigAvailableDatabasesFilterError.Size = new Size(56, 14);
            lblStructureConfigAvailableDatabasesFilterError.TabIndex = 10;
            lblStructureConfigAvailableDatabasesFilterError.Text = "<Error>";
            // 
            // btnFileNew
            // 
            btnFileNew.Location = new Point(67, 58);
            btnFileNew.Name = "btnFileNew";
            btnFileNew.Size = new Size(51, 25);
            btnFileNew.TabIndex = 3;
            btnFileNew.Text = "new";
            toolTipMain.SetToolTip(btnFileNew, "create new database connection file");
            btnFileNew.UseVisualStyleBackColor = true;
            btnFileNew.Click += btnFileNew_Click;
            // 
            // txtFile
            // 
            txtFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtFile.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtFile.Location = new Point(10, 29);
            txtFile.Name = "txtFile";
            txtFile.ReadOnly = true;
            txtFile.Size = new Size(527, 23);
            txtFile.TabIndex = 1;
            toolTipMain.SetToolTip(txtFile, "database connection definition file");
            // 
            // lblFile
            // 
            lblFile.AutoSize = true;
            lblFile.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFile.Location = new Point(7, 7);
            lblFile.Name = "lblFile";
            lblFile.Size = new Size(137, 14);
            lblFile.TabIndex = 0;
            lblFile.Text = "connection string file";
            // 
            // txtStructureConfigAvailableDatabasesFilter
            // 
            txtStructureConfigAvailableDatabasesFilter.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtStructureConfigAvailableDatabasesFilter.Location = new Point(10, 193);
            txtStructureConfigAvailableDatabasesFilter.Name = "txtStructureConfigAvailableDatabasesFilter";
            txtStructureConfigAvailableDatabasesFilter.Size = new Size(277, 23);
            txtStructureConfigAvailableDatabasesFilter.TabIndex = 7;
            toolTipMain.SetToolTip(txtStructureConfigAvailableDatabasesFilter, "regular expression filter");
            txtStructureConfigAvailableDatabasesFilter.TextChanged += txtStructureConfigAvailableDatabasesFilter_TextChanged;
            txtStructureConfigAvailableDatabasesFilter.KeyPress += txtStructureConfigAvailableDatabasesFilter_KeyPress;
            // 
            // btnStructureConfigAvailableDatabasesFilterApply
            // 
            btnStructureConfigAvailableDatabasesFilterApply.Image = (Image)resources.GetObject("btnStructureConfigAvailableDatabasesFilterApply.Image");
            btnStructureConfigAvailableDatabasesFilterApply.Location = new Point(293, 192);
            btnStructureConfigAvailableDatabasesFilterApply.Name = "btnStructureConfigAvailableDatabasesFilterApply";
            btnStructureConfigAvailableDatabasesFilterApply.Size = new Size(25, 25);
            btnStructureConfigAvailableDatabasesFilterApply.TabIndex = 8;
            toolTipMain.SetToolTip(btnStructureConfigAvailableDatabasesFilterApply, "filter databases");
            btnStructureConfigAvailableDatabasesFilterApply.UseVisualStyleBackColor = true;
            btnStructureConfigAvailableDatabasesFilterApply.Click += btnStructureConfigAvailableDatabasesFilterApply_Click;
            // 
            // btnStructureConfigAvailableDatabasesFilterClear
            // 
            btnStructureConfigAvailableDatabasesFilterClear.Image = (Image)resources.GetObject("btnStructureConfigAvailableDatabasesFilterClear.Image");
            btnStructureConfigAvailableDatabasesFilterClear.Location = new Point(320, 192);
            btnStructureConfigAvailableDatabasesFilterClear.Name = "btnStructureConfigAvailableDatabasesFilterClear";
            btnStructureConfigAvailableDatabasesFilterClear.Size = new Size(25, 25);
            btnStructureConfigAvailableDatabasesFilterClear.TabIndex = 9;
            toolTipMain.SetToolTip(btnStructureConfigAvailableDatabasesFilterClear, "remove database filter");
            btnStructureConfigAvailableDatabasesFilterClear.UseVisualStyleBackColor = true;
            btnStructureConfigAvailableDatabasesFilterClear.Click += btnStructureConfigAvailableDatabasesFilterClear_Click;
            // 
            // lblFilter
            // 
            lblFilter.AutoSize = true;
            lblFilter.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFilter.Location = new Point(7, 173);
            lblFilter.Name = "lblFilter";
            lblFilter.Size = new Size(147, 14);
            lblFilter.TabIndex = 6;
            lblFilter.Text = "connection string filter";
            // 
            // tabMain
            // 
            tabMain.Controls.Add(tpgMainSelectDbs);
            tabMain.Controls.Add(tpgMainTableViewColumns);
            tabMain.Controls.Add(tpgMainViewDefs);
            tabMain.Controls.Add(tpgMainFunctionDefs);
            tabMain.Controls.Add(tpgMainStoredProcDefs);
            tabMain.Controls.Add(tpgMainIndexes);
            tabMain.Controls.Add(tpgMainForeignKeys);
            tabMain.Controls.Add(tpgMainCheckConstraints);
            tabMain.Dock = DockStyle.Fill;
            tabMain.Location = new Point(0, 24);
            tabMain.Name = "tabMain";
            tabMain.SelectedIndex = 0;
            tabMain.Size = new Size(1301, 713);
            tabMain.TabIndex = 3;
            // 
            // tpgMainSelectDbs
            // 
            tpgMainSelectDbs.Controls.Add(pnlStructureConfigureDbsRight);
            tpgMainSelectDbs.Controls.Add(pnlStructureConfigureDbsCenter);
            tpgMainSelectDbs.Controls.Add(splitter1);
            tpgMainSelectDbs.Controls.Add(pnlStructureConfigureDbsLeft);
            tpgMainSelectDbs.Location = new Point(4, 23);
            tpgMainSelectDbs.Name = "tpgMainSelectDbs";
            tpgMainSelectDbs.Padding = new Padding(3);
            tpgMainSelectDbs.Size = new Size(1293, 686);
            tpgMainSelectDbs.TabIndex = 5;
            tpgMainSelectDbs.Text = "select databases";
            // 
            // splitter1
            // 
            splitter1.BackColor = SystemColors.ControlLight;
            splitter1.Location = new Point(557, 3);
            splitter1.Name = "splitter1";
            splitter1.Size = new Size(6, 680);
            splitter1.TabIndex = 3;
            splitter1.TabStop = false;
            // 
            // tpgMainTableViewColumns
            // 
            tpgMainTableViewColumns.Controls.Add(pnlColumnsDetail);
            tpgMainTableViewColumns.Controls.Add(splStructureResultsMaster);
            tpgMainTableViewColumns.Controls.Add(pnlColumnsMaster);
            tpgMainTableViewColumns.Location = new Point(4, 23);
            tpgMainTableViewColumns.Name = "tpgMainTableViewColumns";
            tpgMainTableViewColumns.Size = new Size(1293, 686);
            tpgMainTableViewColumns.TabIndex = 0;
            tpgMainTableViewColumns.Text = "tables / views";
            tpgMainTableViewColumns.ToolTipText = "table and view column comparison results";
            // 
            // pnlColumnsDetail
            // 
            pnlColumnsDetail.Controls.Add(pnlColumnsDetailHeader);
            pnlColumnsDetail.Dock = DockStyle.Fill;
            pnlColumnsDetail.Location = new Point(0, 360);
            pnlColumnsDetail.Name = "pnlColumnsDetail";
            pnlColumnsDetail.Size = new Size(1293, 326);
            pnlColumnsDetail.TabIndex = 2;
            // 
            // pnlColumnsDetailHeader
            // 
            pnlColumnsDetailHeader.Controls.Add(chkImportantDiffColumn2);
            pnlColumnsDetailHeader.Controls.Add(lblColumnsDetailHeader);
            pnlColumnsDetailHeader.Dock = DockStyle.Top;
            pnlColumnsDetailHeader.Location = new Point(0, 0);
            pnlColumnsDetailHeader.Name = "pnlColumnsDetailHeader";
            pnlColumnsDetailHeader.Size = new Size(1293, 47);
            pnlColumnsDetailHeader.TabIndex = 0;
            // 
            // chkImportantDiffColumn2
            // 
            chkImportantDiffColumn2.AutoSize = true;
            chkImportantDiffColumn2.ForeColor = SystemColors.ControlText;
            chkImportantDiffColumn2.Location = new Point(10, 22);
            chkImportantDiffColumn2.Name = "chkImportantDiffColumn2";
            chkImportantDiffColumn2.Size = new Size(190, 18);
            chkImportantDiffColumn2.TabIndex = 3;
            chkImportantDiffColumn2.Text = "only important differences";
            chkImportantDiffColumn2.UseVisualStyleBackColor = true;
            chkImportantDiffColumn2.CheckedChanged += Handle_chkImportantDiffColumn2_CheckedChanged;
            // 
            // lblColumnsDetailHeader
            // 
            lblColumnsDetailHeader.AutoSize = true;
            lblColumnsDetailHeader.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblColumnsDetailHeader.Location = new Point(7, 4);
            lblColumnsDetailHeader.Name = "lblColumnsDetailHeader";
            lblColumnsDetailHeader.Size = new Size(240, 14);
            lblColumnsDetailHeader.TabIndex = 0;
            lblColumnsDetailHeader.Text = "<lblStructureResultsDetailHeader>";
            // 
            // splStructureResultsMaster
            // 
            splStructureResultsMaster.BorderStyle = BorderStyle.FixedSingle;
            splStructureResultsMaster.Dock = DockStyle.Top;
            splStructureResultsMaster.Location = new Point(0, 354);
            splStructureResultsMaster.Name = "splStructureResultsMaster";
            splStructureResultsMaster.Size = new Size(1293, 6);
            splStructureResultsMaster.TabIndex = 3;
            splStructureResultsMaster.TabStop = false;
            // 
            // pnlColumnsMaster
            // 
            pnlColumnsMaster.Controls.Add(pnlColumnsHeader);
            pnlColumnsMaster.Dock = DockStyle.Top;
            pnlColumnsMaster.Location = new Point(0, 0);
            pnlColumnsMaster.Name = "pnlColumnsMaster";
            pnlColumnsMaster.Size = new Size(1293, 354);
            pnlColumnsMaster.TabIndex = 0;
            // 
            // pnlColumnsHeader
            // 
            pnlColumnsHeader.Controls.Add(cboFilterTable);
            pnlColumnsHeader.Controls.Add(lblFilterTableError);
            pnlColumnsHeader.Controls.Add(grpImptDiffColumn);
            pnlColumnsHeader.Controls.Add(btnFilterTableClear);
            pnlColumnsHeader.Controls.Add(chkColumnsIncludeViews);
            pnlColumnsHeader.Controls.Add(btnFilterTable);
            pnlColumnsHeader.Controls.Add(chkColumnsIncludeTables);
            pnlColumnsHeader.Controls.Add(chkTableViewShowImportantDiff);
            pnlColumnsHeader.Controls.Add(label2);
            pnlColumnsHeader.Dock = DockStyle.Top;
            pnlColumnsHeader.Location = new Point(0, 0);
            pnlColumnsHeader.Name = "pnlColumnsHeader";
            pnlColumnsHeader.Size = new Size(1293, 107);
            pnlColumnsHeader.TabIndex = 0;
            // 
            // cboFilterTable
            // 
            cboFilterTable.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboFilterTable.FormattingEnabled = true;
            cboFilterTable.Location = new Point(10, 77);
            cboFilterTable.MaxDropDownItems = 12;
            cboFilterTable.Name = "cboFilterTable";
            cboFilterTable.Size = new Size(743, 23);
            cboFilterTable.TabIndex = 4;
            toolTipMain.SetToolTip(cboFilterTable, "regular expression filter");
            cboFilterTable.SelectedIndexChanged += cboFilter_SelectedIndexChanged;
            cboFilterTable.TextChanged += cboFilter_TextChanged;
            cboFilterTable.KeyPress += cboFilter_KeyPress;
            // 
            // lblFilterTableError
            // 
            lblFilterTableError.AutoSize = true;
            lblFilterTableError.ForeColor = Color.FromArgb(192, 0, 0);
            lblFilterTableError.Location = new Point(818, 80);
            lblFilterTableError.Name = "lblFilterTableError";
            lblFilterTableError.Size = new Size(56, 14);
            lblFilterTableError.TabIndex = 7;
            lblFilterTableError.Text = "<Error>";
            // 
            // grpImptDiffColumn
            // 
            grpImptDiffColumn.Controls.Add(chkImptDiffTableOrphan);
            grpImptDiffColumn.Controls.Add(chkImptDiffColumnDataType);
            grpImptDiffColumn.Controls.Add(chkImptDiffColumnDefault);
            grpImptDiffColumn.Controls.Add(chkImptDiffColumnColOrder);
            grpImptDiffColumn.Controls.Add(chkImptDiffColumnNullable);
            grpImptDiffColumn.Controls.Add(chkImptDiffColumnOrphan);
            grpImptDiffColumn.Location = new Point(296, 7);
            grpImptDiffColumn.Name = "grpImptDiffColumn";
            grpImptDiffColumn.Size = new Size(517, 66);
            grpImptDiffColumn.TabIndex = 8;
            grpImptDiffColumn.TabStop = false;
            grpImptDiffColumn.Text = " important table differences";
            // 
            // chkImptDiffTableOrphan
            // 
            chkImptDiffTableOrphan.AutoSize = true;
            chkImptDiffTableOrphan.Location = new Point(17, 20);
            chkImptDiffTableOrphan.Name = "chkImptDiffTableOrphan";
            chkImptDiffTableOrphan.Size = new Size(111, 18);
            chkImptDiffTableOrphan.TabIndex = 0;
            chkImptDiffTableOrphan.Text = "table present";
            chkImptDiffTableOrphan.UseVisualStyleBackColor = true;
            chkImptDiffTableOrphan.CheckedChanged += Handle_ResultsLoadTables;
            // 
            // chkImptDiffColumnDataType
            // 
            chkImptDiffColumnDataType.AutoSize = true;
            chkImptDiffColumnDataType.Checked = true;
            chkImptDiffColumnDataType.CheckState = CheckState.Checked;
            chkImptDiffColumnDataType.Location = new Point(162, 20);
            chkImptDiffColumnDataType.Name = "chkImptDiffColumnDataType";
            chkImptDiffColumnDataType.Size = new Size(150, 18);
            chkImptDiffColumnDataType.TabIndex = 2;
            chkImptDiffColumnDataType.Text = "column datatype (t)";
            chkImptDiffColumnDataType.UseVisualStyleBackColor = true;
            chkImptDiffColumnDataType.CheckedChanged += Handle_ResultsLoadTables;
            // 
            // chkImptDiffColumnDefault
            // 
            chkImptDiffColumnDefault.AutoSize = true;
            chkImptDiffColumnDefault.Checked = true;
            chkImptDiffColumnDefault.CheckState = CheckState.Checked;
            chkImptDiffColumnDefault.Location = new Point(333, 20);
            chkImptDiffColumnDefault.Name = "chkImptDiffColumnDefault";
            chkImptDiffColumnDefault.Size = new Size(178, 18);
            chkImptDiffColumnDefault.TabIndex = 4;
            chkImptDiffColumnDefault.Text = "column default value (d)";
            chkImptDiffColumnDefault.UseVisualStyleBackColor = true;
            chkImptDiffColumnDefault.CheckedChanged += Handle_ResultsLoadTables;
            // 
            // chkImptDiffColumnColOrder
            // 
            chkImptDiffColumnColOrder.AutoSize = true;
            chkImptDiffColumnColOrder.Checked = true;
            chkImptDiffColumnColOrder.CheckState = CheckState.Checked;
            chkImptDiffColumnColOrder.Location = new Point(17, 42);
            chkImptDiffColumnColOrder.Name = "chkImptDiffColumnColOrder";
            chkImptDiffColumnColOrder.Size = new Size(132, 18);
            chkImptDiffColumnColOrder.TabIndex = 1;
            chkImptDiffColumnColOrder.Text = "column order (#)";
            chkImptDiffColumnColOrder.UseVisualStyleBackColor = true;
            chkImptDiffColumnColOrder.CheckedChanged += Handle_ResultsLoadTables;
            // 
            // chkImptDiffColumnNullable
            // 
            chkImptDiffColumnNullable.AutoSize = true;
            chkImptDiffColumnNullable.Checked = true;
            chkImptDiffColumnNullable.CheckState = CheckState.Checked;
            chkImptDiffColumnNullable.Location = new Point(162, 42);
            chkImptDiffColumnNullable.Name = "chkImptDiffColumnNullable";
            chkImptDiffColumnNullable.Size = new Size(155, 18);
            chkImptDiffColumnNullable.TabIndex = 3;
            chkImptDiffColumnNullable.Text = "column nullability (n)";
            chkImptDiffColumnNullable.UseVisualStyleBackColor = true;
            chkImptDiffColumnNullable.CheckedChanged += Handle_ResultsLoadTables;
            // 
            // chkImptDiffColumnOrphan
            // 
            chkImptDiffColumnOrphan.AutoSize = true;
            chkImptDiffColumnOrphan.Checked = true;
            chkImptDiffColumnOrphan.CheckState = CheckState.Checked;
            chkImptDiffColumnOrphan.Location = new Point(333, 42);
            chkImptDiffColumnOrphan.Name = "chkImptDiffColumnOrphan";
            chkImptDiffColumnOrphan.Size = new Size(141, 18);
            chkImptDiffColumnOrphan.TabIndex = 5;
            chkImptDiffColumnOrphan.Text = "orphan column (o)";
            chkImptDiffColumnOrphan.UseVisualStyleBackColor = true;
            chkImptDiffColumnOrphan.CheckedChanged += Handle_ResultsLoadTables;
            // 
            // btnFilterTableClear
            // 
            btnFilterTableClear.Image = (Image)resources.GetObject("btnFilterTableClear.Image");
            btnFilterTableClear.Location = new Point(787, 76);
            btnFilterTableClear.Name = "btnFilterTableClear";
            btnFilterTableClear.Size = new Size(25, 25);
            btnFilterTableClear.TabIndex = 6;
            btnFilterTableClear.UseVisualStyleBackColor = true;
            btnFilterTableClear.Click += Handle_btnFilterClear_Click;
            // 
            // chkColumnsIncludeViews
            // 
            chkColumnsIncludeViews.AutoSize = true;
            chkColumnsIncludeViews.Checked = true;
            chkColumnsIncludeViews.CheckState = CheckState.Checked;
            chkColumnsIncludeViews.ForeColor = SystemColors.ControlText;
            chkColumnsIncludeViews.Location = new Point(129, 33);
            chkColumnsIncludeViews.Name = "chkColumnsIncludeViews";
            chkColumnsIncludeViews.Size = new Size(110, 18);
            chkColumnsIncludeViews.TabIndex = 2;
            chkColumnsIncludeViews.Text = "include views";
            chkColumnsIncludeViews.UseVisualStyleBackColor = true;
            chkColumnsIncludeViews.CheckedChanged += Handle_ResultsLoadTables;
            // 
            // btnFilterTable
            // 
            btnFilterTable.Image = (Image)resources.GetObject("btnFilterTable.Image");
            btnFilterTable.Location = new Point(759, 76);
            btnFilterTable.Name = "btnFilterTable";
            btnFilterTable.Size = new Size(25, 25);
            btnFilterTable.TabIndex = 5;
            btnFilterTable.UseVisualStyleBackColor = true;
            btnFilterTable.Click += Handle_btnFilter_Click;
            // 
            // chkColumnsIncludeTables
            // 
            chkColumnsIncludeTables.AutoSize = true;
            chkColumnsIncludeTables.Checked = true;
            chkColumnsIncludeTables.CheckState = CheckState.Checked;
            chkColumnsIncludeTables.ForeColor = SystemColors.ControlText;
            chkColumnsIncludeTables.Location = new Point(10, 33);
            chkColumnsIncludeTables.Name = "chkColumnsIncludeTables";
            chkColumnsIncludeTables.Size = new Size(113, 18);
            chkColumnsIncludeTables.TabIndex = 1;
            chkColumnsIncludeTables.Text = "include tables";
            chkColumnsIncludeTables.UseVisualStyleBackColor = true;
            chkColumnsIncludeTables.CheckedChanged += Handle_ResultsLoadTables;
            // 
            // chkTableViewShowImportantDiff
            // 
            chkTableViewShowImportantDiff.AutoSize = true;
            chkTableViewShowImportantDiff.Location = new Point(10, 7);
            chkTableViewShowImportantDiff.Name = "chkTableViewShowImportantDiff";
            chkTableViewShowImportantDiff.Size = new Size(190, 18);
            chkTableViewShowImportantDiff.TabIndex = 0;
            chkTableViewShowImportantDiff.Text = "only important differences";
            chkTableViewShowImportantDiff.UseVisualStyleBackColor = true;
            chkTableViewShowImportantDiff.CheckedChanged += Handle_ResultsLoadTables;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(8, 59);
            label2.Name = "label2";
            label2.Size = new Size(144, 14);
            label2.TabIndex = 3;
            label2.Text = "table/view name filter";
            // 
            // tpgMainViewDefs
            // 
            tpgMainViewDefs.Controls.Add(tbrResultsViewDef);
            tpgMainViewDefs.Controls.Add(panel1);
            tpgMainViewDefs.Location = new Point(4, 23);
            tpgMainViewDefs.Name = "tpgMainViewDefs";
            tpgMainViewDefs.Size = new Size(1293, 686);
            tpgMainViewDefs.TabIndex = 4;
            tpgMainViewDefs.Text = "view defs";
            tpgMainViewDefs.ToolTipText = "view definition comparison results";
            // 
            // tbrResultsViewDef
            // 
            tbrResultsViewDef.Items.AddRange(new ToolStripItem[] { tsbViewShowText, toolStripSeparator1, tsbViewDefCompare, tsbViewDefCompareConformed });
            tbrResultsViewDef.Location = new Point(0, 107);
            tbrResultsViewDef.Name = "tbrResultsViewDef";
            tbrResultsViewDef.Size = new Size(1293, 25);
            tbrResultsViewDef.TabIndex = 5;
            tbrResultsViewDef.Text = "toolStrip1";
            // 
            // tsbViewShowText
            // 
            tsbViewShowText.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbViewShowText.Image = (Image)resources.GetObject("tsbViewShowText.Image");
            tsbViewShowText.ImageTransparentColor = Color.Magenta;
            tsbViewShowText.Name = "tsbViewShowText";
            tsbViewShowText.Size = new Size(62, 22);
            tsbViewShowText.Text = "show text";
            tsbViewShowText.Click += tsbViewShowText_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tsbViewDefCompare
            // 
            tsbViewDefCompare.Image = Resources.CompareData;
            tsbViewDefCompare.ImageTransparentColor = Color.Magenta;
            tsbViewDefCompare.Name = "tsbViewDefCompare";
            tsbViewDefCompare.Size = new Size(119, 22);
            tsbViewDefCompare.Text = "compare raw text";
            tsbViewDefCompare.ToolTipText = "Compare selected cells (raw text)";
            tsbViewDefCompare.Click += Handle_tsbViewDefCompare_Click;
            // 
            // tsbViewDefCompareConformed
            // 
            tsbViewDefCompareConformed.Image = Resources.CompareData2;
            tsbViewDefCompareConformed.ImageTransparentColor = Color.Magenta;
            tsbViewDefCompareConformed.Name = "tsbViewDefCompareConformed";
            tsbViewDefCompareConformed.Size = new Size(159, 22);
            tsbViewDefCompareConformed.Text = "compare conformed text";
            tsbViewDefCompareConformed.ToolTipText = "Compare selected cells (conformed text)";
            tsbViewDefCompareConformed.Click += Handle_tsbViewDefCompare_Click;
            // 
            // panel1
            // 
            panel1.Controls.Add(cboFilterViewDef);
            panel1.Controls.Add(lblFilterViewDefError);
            panel1.Controls.Add(groupBox1);
            panel1.Controls.Add(chkImportantDiffViewDef);
            panel1.Controls.Add(btnFilterViewDef);
            panel1.Controls.Add(btnFilterViewDefClear);
            panel1.Controls.Add(label6);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1293, 107);
            panel1.TabIndex = 4;
            // 
            // cboFilterViewDef
            // 
            cboFilterViewDef.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboFilterViewDef.FormattingEnabled = true;
            cboFilterViewDef.Location = new Point(10, 77);
            cboFilterViewDef.MaxDropDownItems = 12;
            cboFilterViewDef.Name = "cboFilterViewDef";
            cboFilterViewDef.Size = new Size(744, 23);
            cboFilterViewDef.TabIndex = 2;
            toolTipMain.SetToolTip(cboFilterViewDef, "regular expression filter");
            cboFilterViewDef.TextChanged += cboFilter_TextChanged;
            cboFilterViewDef.KeyPress += cboFilter_KeyPress;
            // 
            // lblFilterViewDefError
            // 
            lblFilterViewDefError.AutoSize = true;
            lblFilterViewDefError.ForeColor = Color.FromArgb(192, 0, 0);
            lblFilterViewDefError.Location = new Point(819, 84);
            lblFilterViewDefError.Name = "lblFilterViewDefError";
            lblFilterViewDefError.Size = new Size(56, 14);
            lblFilterViewDefError.TabIndex = 5;
            lblFilterViewDefError.Text = "<Error>";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(chkImptDiffViewDefUnavailable);
            groupBox1.Controls.Add(chkImptDiffViewDefTextFormatting);
            groupBox1.Controls.Add(chkImptDiffViewDefOrphan);
            groupBox1.Controls.Add(chkImptDiffViewDefTextCase);
            groupBox1.Location = new Point(296, 7);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(517, 66);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            groupBox1.Text = " important view definition differences";
            // 
            // chkImptDiffViewDefUnavailable
            // 
            chkImptDiffViewDefUnavailable.AutoSize = true;
            chkImptDiffViewDefUnavailable.Checked = true;
            chkImptDiffViewDefUnavailable.CheckState = CheckState.Checked;
            chkImptDiffViewDefUnavailable.Location = new Point(181, 42);
            chkImptDiffViewDefUnavailable.Name = "chkImptDiffViewDefUnavailable";
            chkImptDiffViewDefUnavailable.Size = new Size(119, 18);
            chkImptDiffViewDefUnavailable.TabIndex = 3;
            chkImptDiffViewDefUnavailable.Text = "unavailable (?)";
            chkImptDiffViewDefUnavailable.UseVisualStyleBackColor = true;
            chkImptDiffViewDefUnavailable.CheckedChanged += Handle_ResultsLoadViewDefinitions;
            // 
            // chkImptDiffViewDefTextFormatting
            // 
            chkImptDiffViewDefTextFormatting.AutoSize = true;
            chkImptDiffViewDefTextFormatting.Checked = true;
            chkImptDiffViewDefTextFormatting.CheckState = CheckState.Checked;
            chkImptDiffViewDefTextFormatting.Location = new Point(17, 42);
            chkImptDiffViewDefTextFormatting.Name = "chkImptDiffViewDefTextFormatting";
            chkImptDiffViewDefTextFormatting.Size = new Size(144, 18);
            chkImptDiffViewDefTextFormatting.TabIndex = 1;
            chkImptDiffViewDefTextFormatting.Text = "text formatting (~)";
            chkImptDiffViewDefTextFormatting.UseVisualStyleBackColor = true;
            chkImptDiffViewDefTextFormatting.CheckedChanged += Handle_ResultsLoadViewDefinitions;
            // 
            // chkImptDiffViewDefOrphan
            // 
            chkImptDiffViewDefOrphan.AutoSize = true;
            chkImptDiffViewDefOrphan.Location = new Point(181, 20);
            chkImptDiffViewDefOrphan.Name = "chkImptDiffViewDefOrphan";
            chkImptDiffViewDefOrphan.Size = new Size(93, 18);
            chkImptDiffViewDefOrphan.TabIndex = 2;
            chkImptDiffViewDefOrphan.Text = "orphan (o)";
            chkImptDiffViewDefOrphan.UseVisualStyleBackColor = true;
            chkImptDiffViewDefOrphan.CheckedChanged += Handle_ResultsLoadViewDefinitions;
            // 
            // chkImptDiffViewDefTextCase
            // 
            chkImptDiffViewDefTextCase.AutoSize = true;
            chkImptDiffViewDefTextCase.Checked = true;
            chkImptDiffViewDefTextCase.CheckState = CheckState.Checked;
            chkImptDiffViewDefTextCase.Location = new Point(17, 20);
            chkImptDiffViewDefTextCase.Name = "chkImptDiffViewDefTextCase";
            chkImptDiffViewDefTextCase.Size = new Size(104, 18);
            chkImptDiffViewDefTextCase.TabIndex = 0;
            chkImptDiffViewDefTextCase.Text = "text case (c)";
            chkImptDiffViewDefTextCase.UseVisualStyleBackColor = true;
            chkImptDiffViewDefTextCase.CheckedChanged += Handle_ResultsLoadViewDefinitions;
            // 
            // chkImportantDiffViewDef
            // 
            chkImportantDiffViewDef.AutoSize = true;
            chkImportantDiffViewDef.Location = new Point(10, 7);
            chkImportantDiffViewDef.Name = "chkImportantDiffViewDef";
            chkImportantDiffViewDef.Size = new Size(190, 18);
            chkImportantDiffViewDef.TabIndex = 0;
            chkImportantDiffViewDef.Text = "only important differences";
            chkImportantDiffViewDef.UseVisualStyleBackColor = true;
            chkImportantDiffViewDef.CheckedChanged += Handle_ResultsLoadViewDefinitions;
            // 
            // btnFilterViewDef
            // 
            btnFilterViewDef.Image = (Image)resources.GetObject("btnFilterViewDef.Image");
            btnFilterViewDef.Location = new Point(760, 77);
            btnFilterViewDef.Name = "btnFilterViewDef";
            btnFilterViewDef.Size = new Size(25, 25);
            btnFilterViewDef.TabIndex = 3;
            btnFilterViewDef.UseVisualStyleBackColor = true;
            btnFilterViewDef.Click += Handle_btnFilter_Click;
            // 
            // btnFilterViewDefClear
            // 
            btnFilterViewDefClear.Image = (Image)resources.GetObject("btnFilterViewDefClear.Image");
            btnFilterViewDefClear.Location = new Point(788, 77);
            btnFilterViewDefClear.Name = "btnFilterViewDefClear";
            btnFilterViewDefClear.Size = new Size(25, 25);
            btnFilterViewDefClear.TabIndex = 4;
            btnFilterViewDefClear.UseVisualStyleBackColor = true;
            btnFilterViewDefClear.Click += Handle_btnFilterClear_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(7, 59);
            label6.Name = "label6";
            label6.Size = new Size(169, 14);
            label6.TabIndex = 1;
            label6.Text = "view definition name filter";
            // 
            // tpgMainFunctionDefs
            // 
            tpgMainFunctionDefs.Controls.Add(tbrResultsFunction);
            tpgMainFunctionDefs.Controls.Add(panel2);
            tpgMainFunctionDefs.Location = new Point(4, 23);
            tpgMainFunctionDefs.Name = "tpgMainFunctionDefs";
            tpgMainFunctionDefs.Size = new Size(1293, 686);
            tpgMainFunctionDefs.TabIndex = 9;
            tpgMainFunctionDefs.Text = "function defs";
            tpgMainFunctionDefs.ToolTipText = "function definition comparison results";
            // 
            // tbrResultsFunction
            // 
            tbrResultsFunction.Items.AddRange(new ToolStripItem[] { tsbFunctionShowText, toolStripSeparator2, tsbFunctionCompare, tsbFunctionCompare2 });
            tbrResultsFunction.Location = new Point(0, 107);
            tbrResultsFunction.Name = "tbrResultsFunction";
            tbrResultsFunction.Size = new Size(1293, 25);
            tbrResultsFunction.TabIndex = 5;
            tbrResultsFunction.Text = "toolStrip1";
            // 
            // tsbFunctionShowText
            // 
            tsbFunctionShowText.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbFunctionShowText.Image = (Image)resources.GetObject("tsbFunctionShowText.Image");
            tsbFunctionShowText.ImageTransparentColor = Color.Magenta;
            tsbFunctionShowText.Name = "tsbFunctionShowText";
            tsbFunctionShowText.Size = new Size(62, 22);
            tsbFunctionShowText.Text = "show text";
            tsbFunctionShowText.Click += tsbFunctionShowText_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tsbFunctionCompare
            // 
            tsbFunctionCompare.Image = Resources.CompareData;
            tsbFunctionCompare.ImageTransparentColor = Color.Magenta;
            tsbFunctionCompare.Name = "tsbFunctionCompare";
            tsbFunctionCompare.Size = new Size(97, 22);
            tsbFunctionCompare.Text = "compare text";
            tsbFunctionCompare.ToolTipText = "Compare selected cells";
            tsbFunctionCompare.Click += Handle_tsbFunctionCompare_Click;
            // 
            // tsbFunctionCompare2
            // 
            tsbFunctionCompare2.BackColor = Color.Yellow;
            tsbFunctionCompare2.Image = Resources.CompareData;
            tsbFunctionCompare2.ImageTransparentColor = Color.Magenta;
            tsbFunctionCompare2.Name = "tsbFunctionCompare2";
            tsbFunctionCompare2.Size = new Size(159, 22);
            tsbFunctionCompare2.Text = "compare conformed text";
            tsbFunctionCompare2.ToolTipText = "Compare selected cells (conformed text)";
            tsbFunctionCompare2.Visible = false;
            tsbFunctionCompare2.Click += Handle_tsbFunctionCompare_Click;
            // 
            // panel2
            // 
            panel2.Controls.Add(cboFilterFunction);
            panel2.Controls.Add(lblFilterFunctionError);
            panel2.Controls.Add(grpImportantFunctionDifferences);
            panel2.Controls.Add(chkImportantDiffFunction);
            panel2.Controls.Add(btnFilterFunction);
            panel2.Controls.Add(btnFilterFunctionClear);
            panel2.Controls.Add(label8);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(1293, 107);
            panel2.TabIndex = 4;
            // 
            // cboFilterFunction
            // 
            cboFilterFunction.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboFilterFunction.FormattingEnabled = true;
            cboFilterFunction.Location = new Point(10, 77);
            cboFilterFunction.MaxDropDownItems = 12;
            cboFilterFunction.Name = "cboFilterFunction";
            cboFilterFunction.Size = new Size(745, 23);
            cboFilterFunction.TabIndex = 2;
            toolTipMain.SetToolTip(cboFilterFunction, "regular expression filter");
            cboFilterFunction.TextChanged += cboFilter_TextChanged;
            cboFilterFunction.KeyPress += cboFilter_KeyPress;
            // 
            // lblFilterFunctionError
            // 
            lblFilterFunctionError.AutoSize = true;
            lblFilterFunctionError.ForeColor = Color.FromArgb(192, 0, 0);
            lblFilterFunctionError.Location = new Point(820, 83);
            lblFilterFunctionError.Name = "lblFilterFunctionError";
            lblFilterFunctionError.Size = new Size(56, 14);
            lblFilterFunctionError.TabIndex = 5;
            lblFilterFunctionError.Text = "<Error>";
            // 
            // grpImportantFunctionDifferences
            // 
            grpImportantFunctionDifferences.Controls.Add(chkImptDiffFunctionDefUnavailable);
            grpImportantFunctionDifferences.Controls.Add(chkImptDiffFunctionTextFormatting);
            grpImportantFunctionDifferences.Controls.Add(chkImptDiffFunctionOrphan);
            grpImportantFunctionDifferences.Controls.Add(chkImptDiffFunctionTextCase);
            grpImportantFunctionDifferences.Location = new Point(296, 7);
            grpImportantFunctionDifferences.Name = "grpImportantFunctionDifferences";
            grpImportantFunctionDifferences.Size = new Size(517, 66);
            grpImportantFunctionDifferences.TabIndex = 6;
            grpImportantFunctionDifferences.TabStop = false;
            grpImportantFunctionDifferences.Text = " important function differences";
            // 
            // chkImptDiffFunctionDefUnavailable
            // 
            chkImptDiffFunctionDefUnavailable.AutoSize = true;
            chkImptDiffFunctionDefUnavailable.Checked = true;
            chkImptDiffFunctionDefUnavailable.CheckState = CheckState.Checked;
            chkImptDiffFunctionDefUnavailable.Location = new Point(17, 20);
            chkImptDiffFunctionDefUnavailable.Name = "chkImptDiffFunctionDefUnavailable";
            chkImptDiffFunctionDefUnavailable.Size = new Size(119, 18);
            chkImptDiffFunctionDefUnavailable.TabIndex = 0;
            chkImptDiffFunctionDefUnavailable.Text = "unavailable (?)";
            chkImptDiffFunctionDefUnavailable.UseVisualStyleBackColor = true;
            chkImptDiffFunctionDefUnavailable.CheckedChanged += Handle_ResultsLoadFunctions;
            // 
            // chkImptDiffFunctionTextFormatting
            // 
            chkImptDiffFunctionTextFormatting.AutoSize = true;
            chkImptDiffFunctionTextFormatting.BackColor = Color.Yellow;
            chkImptDiffFunctionTextFormatting.Checked = true;
            chkImptDiffFunctionTextFormatting.CheckState = CheckState.Checked;
            chkImptDiffFunctionTextFormatting.Location = new Point(171, 44);
            chkImptDiffFunctionTextFormatting.Name = "chkImptDiffFunctionTextFormatting";
            chkImptDiffFunctionTextFormatting.Size = new Size(144, 18);
            chkImptDiffFunctionTextFormatting.TabIndex = 3;
            chkImptDiffFunctionTextFormatting.Text = "text formatting (~)";
            chkImptDiffFunctionTextFormatting.UseVisualStyleBackColor = false;
            chkImptDiffFunctionTextFormatting.Visible = false;
            chkImptDiffFunctionTextFormatting.CheckedChanged += Handle_ResultsLoadFunctions;
            // 
            // chkImptDiffFunctionOrphan
            // 
            chkImptDiffFunctionOrphan.AutoSize = true;
            chkImptDiffFunctionOrphan.Location = new Point(17, 42);
            chkImptDiffFunctionOrphan.Name = "chkImptDiffFunctionOrphan";
            chkImptDiffFunctionOrphan.Size = new Size(93, 18);
            chkImptDiffFunctionOrphan.TabIndex = 1;
            chkImptDiffFunctionOrphan.Text = "orphan (o)";
            chkImptDiffFunctionOrphan.UseVisualStyleBackColor = true;
            chkImptDiffFunctionOrphan.CheckedChanged += Handle_ResultsLoadFunctions;
            // 
            // chkImptDiffFunctionTextCase
            // 
            chkImptDiffFunctionTextCase.AutoSize = true;
            chkImptDiffFunctionTextCase.BackColor = Color.Yellow;
            chkImptDiffFunctionTextCase.Checked = true;
            chkImptDiffFunctionTextCase.CheckState = CheckState.Checked;
            chkImptDiffFunctionTextCase.Location = new Point(171, 20);
            chkImptDiffFunctionTextCase.Name = "chkImptDiffFunctionTextCase";
            chkImptDiffFunctionTextCase.Size = new Size(104, 18);
            chkImptDiffFunctionTextCase.TabIndex = 2;
            chkImptDiffFunctionTextCase.Text = "text case (c)";
            chkImptDiffFunctionTextCase.UseVisualStyleBackColor = false;
            chkImptDiffFunctionTextCase.Visible = false;
            chkImptDiffFunctionTextCase.CheckedChanged += Handle_ResultsLoadFunctions;
            // 
            // chkImportantDiffFunction
            // 
            chkImportantDiffFunction.AutoSize = true;
            chkImportantDiffFunction.Location = new Point(10, 7);
            chkImportantDiffFunction.Name = "chkImportantDiffFunction";
            chkImportantDiffFunction.Size = new Size(190, 18);
            chkImportantDiffFunction.TabIndex = 0;
            chkImportantDiffFunction.Text = "only important differences";
            chkImportantDiffFunction.UseVisualStyleBackColor = true;
            chkImportantDiffFunction.CheckedChanged += Handle_ResultsLoadFunctions;
            // 
            // btnFilterFunction
            // 
            btnFilterFunction.Image = (Image)resources.GetObject("btnFilterFunction.Image");
            btnFilterFunction.Location = new Point(761, 76);
            btnFilterFunction.Name = "btnFilterFunction";
            btnFilterFunction.Size = new Size(25, 25);
            btnFilterFunction.TabIndex = 3;
            btnFilterFunction.UseVisualStyleBackColor = true;
            btnFilterFunction.Click += Handle_btnFilter_Click;
            // 
            // btnFilterFunctionClear
            // 
            btnFilterFunctionClear.Image = (Image)resources.GetObject("btnFilterFunctionClear.Image");
            btnFilterFunctionClear.Location = new Point(789, 76);
            btnFilterFunctionClear.Name = "btnFilterFunctionClear";
            btnFilterFunctionClear.Size = new Size(25, 25);
            btnFilterFunctionClear.TabIndex = 4;
            btnFilterFunctionClear.UseVisualStyleBackColor = true;
            btnFilterFunctionClear.Click += Handle_btnFilterClear_Click;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(7, 59);
            label8.Name = "label8";
            label8.Size = new Size(128, 14);
            label8.TabIndex = 1;
            label8.Text = "function name filter";
            // 
            // tpgMainStoredProcDefs
            // 
            tpgMainStoredProcDefs.Controls.Add(tbrResultsStoredProc);
            tpgMainStoredProcDefs.Controls.Add(pnlResultStoredProcHeader);
            tpgMainStoredProcDefs.Location = new Point(4, 23);
            tpgMainStoredProcDefs.Name = "tpgMainStoredProcDefs";
            tpgMainStoredProcDefs.Size = new Size(1293, 686);
            tpgMainStoredProcDefs.TabIndex = 3;
            tpgMainStoredProcDefs.Text = "stored proc defs";
            tpgMainStoredProcDefs.ToolTipText = "stored procedure definition comparison results";
            // 
            // tbrResultsStoredProc
            // 
            tbrResultsStoredProc.Items.AddRange(new ToolStripItem[] { tsbStoredProcShowText, toolStripSeparator3, tsbStoredProcCompare, tsbStoredProcCompare2 });
            tbrResultsStoredProc.Location = new Point(0, 107);
            tbrResultsStoredProc.Name = "tbrResultsStoredProc";
            tbrResultsStoredProc.Size = new Size(1293, 25);
            tbrResultsStoredProc.TabIndex = 4;
            tbrResultsStoredProc.Text = "toolStrip1";
            // 
            // tsbStoredProcShowText
            // 
            tsbStoredProcShowText.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbStoredProcShowText.Image = (Image)resources.GetObject("tsbStoredProcShowText.Image");
            tsbStoredProcShowText.ImageTransparentColor = Color.Magenta;
            tsbStoredProcShowText.Name = "tsbStoredProcShowText";
            tsbStoredProcShowText.Size = new Size(62, 22);
            tsbStoredProcShowText.Text = "show text";
            tsbStoredProcShowText.Click += tsbStoredProcShowText_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // tsbStoredProcCompare
            // 
            tsbStoredProcCompare.Image = Resources.CompareData;
            tsbStoredProcCompare.ImageTransparentColor = Color.Magenta;
            tsbStoredProcCompare.Name = "tsbStoredProcCompare";
            tsbStoredProcCompare.Size = new Size(97, 22);
            tsbStoredProcCompare.Text = "compare text";
            tsbStoredProcCompare.ToolTipText = "Compare selected cells";
            tsbStoredProcCompare.Click += Handle_tsbStoredProcCompare_Click;
            // 
            // tsbStoredProcCompare2
            // 
            tsbStoredProcCompare2.BackColor = Color.Yellow;
            tsbStoredProcCompare2.Image = Resources.CompareData;
            tsbStoredProcCompare2.ImageTransparentColor = Color.Magenta;
            tsbStoredProcCompare2.Name = "tsbStoredProcCompare2";
            tsbStoredProcCompare2.Size = new Size(159, 22);
            tsbStoredProcCompare2.Text = "compare conformed text";
            tsbStoredProcCompare2.ToolTipText = "Compare selected cells (conformed text)";
            tsbStoredProcCompare2.Visible = false;
            tsbStoredProcCompare2.Click += Handle_tsbStoredProcCompare_Click;
            // 
            // pnlResultStoredProcHeader
            // 
            pnlResultStoredProcHeader.Controls.Add(cboFilterStoredProc);
            pnlResultStoredProcHeader.Controls.Add(lblFilterStoredProcError);
            pnlResultStoredProcHeader.Controls.Add(grpImportantStoredProcedureDifferences);
            pnlResultStoredProcHeader.Controls.Add(chkImportantDiffStoredProc);
            pnlResultStoredProcHeader.Controls.Add(btnFilterStoredProc);
            pnlResultStoredProcHeader.Controls.Add(btnFilterStoredProcClear);
            pnlResultStoredProcHeader.Controls.Add(label7);
            pnlResultStoredProcHeader.Dock = DockStyle.Top;
            pnlResultStoredProcHeader.Location = new Point(0, 0);
            pnlResultStoredProcHeader.Name = "pnlResultStoredProcHeader";
            pnlResultStoredProcHeader.Size = new Size(1293, 107);
            pnlResultStoredProcHeader.TabIndex = 3;
            // 
            // cboFilterStoredProc
            // 
            cboFilterStoredProc.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboFilterStoredProc.FormattingEnabled = true;
            cboFilterStoredProc.Location = new Point(10, 77);
            cboFilterStoredProc.MaxDropDownItems = 12;
            cboFilterStoredProc.Name = "cboFilterStoredProc";
            cboFilterStoredProc.Size = new Size(740, 23);
            cboFilterStoredProc.TabIndex = 2;
            toolTipMain.SetToolTip(cboFilterStoredProc, "regular expression filter");
            cboFilterStoredProc.TextChanged += cboFilter_TextChanged;
            cboFilterStoredProc.KeyPress += cboFilter_KeyPress;
            // 
            // lblFilterStoredProcError
            // 
            lblFilterStoredProcError.AutoSize = true;
            lblFilterStoredProcError.ForeColor = Color.FromArgb(192, 0, 0);
            lblFilterStoredProcError.Location = new Point(818, 84);
            lblFilterStoredProcError.Name = "lblFilterStoredProcError";
            lblFilterStoredProcError.Size = new Size(56, 14);
            lblFilterStoredProcError.TabIndex = 5;
            lblFilterStoredProcError.Text = "<Error>";
            // 
            // grpImportantStoredProcedureDifferences
            // 
            grpImportantStoredProcedureDifferences.Controls.Add(chkImptDiffStoredProcDefUnavailable);
            grpImportantStoredProcedureDifferences.Controls.Add(chkImptDiffStoredProcTextFormatting);
            grpImportantStoredProcedureDifferences.Controls.Add(chkImptDiffStoredProcOrphan);
            grpImportantStoredProcedureDifferences.Controls.Add(chkImptDiffStoredProcTextCase);
            grpImportantStoredProcedureDifferences.Location = new Point(296, 7);
            grpImportantStoredProcedureDifferences.Name = "grpImportantStoredProcedureDifferences";
            grpImportantStoredProcedureDifferences.Size = new Size(517, 66);
            grpImportantStoredProcedureDifferences.TabIndex = 6;
            grpImportantStoredProcedureDifferences.TabStop = false;
            grpImportantStoredProcedureDifferences.Text = " important stored procedure differences";
            // 
            // chkImptDiffStoredProcDefUnavailable
            // 
            chkImptDiffStoredProcDefUnavailable.AutoSize = true;
            chkImptDiffStoredProcDefUnavailable.Checked = true;
            chkImptDiffStoredProcDefUnavailable.CheckState = CheckState.Checked;
            chkImptDiffStoredProcDefUnavailable.Location = new Point(17, 20);
            chkImptDiffStoredProcDefUnavailable.Name = "chkImptDiffStoredProcDefUnavailable";
            chkImptDiffStoredProcDefUnavailable.Size = new Size(119, 18);
            chkImptDiffStoredProcDefUnavailable.TabIndex = 0;
            chkImptDiffStoredProcDefUnavailable.Text = "unavailable (?)";
            chkImptDiffStoredProcDefUnavailable.UseVisualStyleBackColor = true;
            chkImptDiffStoredProcDefUnavailable.CheckedChanged += Handle_ResultsLoadStoredProcedures;
            // 
            // chkImptDiffStoredProcTextFormatting
            // 
            chkImptDiffStoredProcTextFormatting.AutoSize = true;
            chkImptDiffStoredProcTextFormatting.BackColor = Color.Yellow;
            chkImptDiffStoredProcTextFormatting.Checked = true;
            chkImptDiffStoredProcTextFormatting.CheckState = CheckState.Checked;
            chkImptDiffStoredProcTextFormatting.Location = new Point(142, 42);
            chkImptDiffStoredProcTextFormatting.Name = "chkImptDiffStoredProcTextFormatting";
            chkImptDiffStoredProcTextFormatting.Size = new Size(144, 18);
            chkImptDiffStoredProcTextFormatting.TabIndex = 3;
            chkImptDiffStoredProcTextFormatting.Text = "text formatting (~)";
            chkImptDiffStoredProcTextFormatting.UseVisualStyleBackColor = false;
            chkImptDiffStoredProcTextFormatting.Visible = false;
            chkImptDiffStoredProcTextFormatting.CheckedChanged += Handle_ResultsLoadStoredProcedures;
            // 
            // chkImptDiffStoredProcOrphan
            // 
            chkImptDiffStoredProcOrphan.AutoSize = true;
            chkImptDiffStoredProcOrphan.Location = new Point(17, 42);
            chkImptDiffStoredProcOrphan.Name = "chkImptDiffStoredProcOrphan";
            chkImptDiffStoredProcOrphan.Size = new Size(93, 18);
            chkImptDiffStoredProcOrphan.TabIndex = 1;
            chkImptDiffStoredProcOrphan.Text = "orphan (o)";
            chkImptDiffStoredProcOrphan.UseVisualStyleBackColor = true;
            chkImptDiffStoredProcOrphan.CheckedChanged += Handle_ResultsLoadStoredProcedures;
            // 
            // chkImptDiffStoredProcTextCase
            // 
            chkImptDiffStoredProcTextCase.AutoSize = true;
            chkImptDiffStoredProcTextCase.BackColor = Color.Yellow;
            chkImptDiffStoredProcTextCase.Checked = true;
            chkImptDiffStoredProcTextCase.CheckState = CheckState.Checked;
            chkImptDiffStoredProcTextCase.Location = new Point(142, 21);
            chkImptDiffStoredProcTextCase.Name = "chkImptDiffStoredProcTextCase";
            chkImptDiffStoredProcTextCase.Size = new Size(104, 18);
            chkImptDiffStoredProcTextCase.TabIndex = 2;
            chkImptDiffStoredProcTextCase.Text = "text case (c)";
            chkImptDiffStoredProcTextCase.UseVisualStyleBackColor = false;
            chkImptDiffStoredProcTextCase.Visible = false;
            chkImptDiffStoredProcTextCase.CheckedChanged += Handle_ResultsLoadStoredProcedures;
            // 
            // chkImportantDiffStoredProc
            // 
            chkImportantDiffStoredProc.AutoSize = true;
            chkImportantDiffStoredProc.Location = new Point(10, 7);
            chkImportantDiffStoredProc.Name = "chkImportantDiffStoredProc";
            chkImportantDiffStoredProc.Size = new Size(190, 18);
            chkImportantDiffStoredProc.TabIndex = 0;
            chkImportantDiffStoredProc.Text = "only important differences";
            chkImportantDiffStoredProc.UseVisualStyleBackColor = true;
            chkImportantDiffStoredProc.CheckedChanged += Handle_ResultsLoadStoredProcedures;
            // 
            // btnFilterStoredProc
            // 
            btnFilterStoredProc.Image = (Image)resources.GetObject("btnFilterStoredProc.Image");
            btnFilterStoredProc.Location = new Point(759, 77);
            btnFilterStoredProc.Name = "btnFilterStoredProc";
            btnFilterStoredProc.Size = new Size(25, 25);
            btnFilterStoredProc.TabIndex = 3;
            btnFilterStoredProc.UseVisualStyleBackColor = true;
            btnFilterStoredProc.Click += Handle_btnFilter_Click;
            // 
            // btnFilterStoredProcClear
            // 
            btnFilterStoredProcClear.Image = (Image)resources.GetObject("btnFilterStoredProcClear.Image");
            btnFilterStoredProcClear.Location = new Point(787, 77);
            btnFilterStoredProcClear.Name = "btnFilterStoredProcClear";
            btnFilterStoredProcClear.Size = new Size(25, 25);
            btnFilterStoredProcClear.TabIndex = 4;
            btnFilterStoredProcClear.UseVisualStyleBackColor = true;
            btnFilterStoredProcClear.Click += Handle_btnFilterClear_Click;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(7, 59);
            label7.Name = "label7";
            label7.Size = new Size(187, 14);
            label7.TabIndex = 1;
            label7.Text = "stored procedure name filter";
            // 
            // tpgMainIndexes
            // 
            tpgMainIndexes.Controls.Add(pnlResultsIndexHeader);
            tpgMainIndexes.Location = new Point(4, 23);
            tpgMainIndexes.Name = "tpgMainIndexes";
            tpgMainIndexes.Size = new Size(1293, 686);
            tpgMainIndexes.TabIndex = 2;
            tpgMainIndexes.Text = "indexes";
            tpgMainIndexes.ToolTipText = "index comparison results";
            // 
            // pnlResultsIndexHeader
            // 
            pnlResultsIndexHeader.Controls.Add(cboFilterIndex);
            pnlResultsIndexHeader.Controls.Add(lblFilterIndexError);
            pnlResultsIndexHeader.Controls.Add(label9);
            pnlResultsIndexHeader.Controls.Add(grpImportantIndexDifferences);
            pnlResultsIndexHeader.Controls.Add(chkImportantDiffIndex);
            pnlResultsIndexHeader.Controls.Add(btnFilterIndex);
            pnlResultsIndexHeader.Controls.Add(btnFilterIndexClear);
            pnlResultsIndexHeader.Controls.Add(label5);
            pnlResultsIndexHeader.Dock = DockStyle.Top;
            pnlResultsIndexHeader.Location = new Point(0, 0);
            pnlResultsIndexHeader.Name = "pnlResultsIndexHeader";
            pnlResultsIndexHeader.Size = new Size(1293, 107);
            pnlResultsIndexHeader.TabIndex = 1;
            // 
            // cboFilterIndex
            // 
            cboFilterIndex.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboFilterIndex.FormattingEnabled = true;
            cboFilterIndex.Location = new Point(10, 77);
            cboFilterIndex.MaxDropDownItems = 12;
            cboFilterIndex.Name = "cboFilterIndex";
            cboFilterIndex.Size = new Size(742, 23);
            cboFilterIndex.TabIndex = 2;
            toolTipMain.SetToolTip(cboFilterIndex, "regular expression filter");
            cboFilterIndex.TextChanged += cboFilter_TextChanged;
            cboFilterIndex.KeyPress += cboFilter_KeyPress;
            // 
            // lblFilterIndexError
            // 
            lblFilterIndexError.AutoSize = true;
            lblFilterIndexError.ForeColor = Color.FromArgb(192, 0, 0);
            lblFilterIndexError.Location = new Point(820, 84);
            lblFilterIndexError.Name = "lblFilterIndexError";
            lblFilterIndexError.Size = new Size(56, 14);
            lblFilterIndexError.TabIndex = 5;
            lblFilterIndexError.Text = "<Error>";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(617, 27);
            label9.Name = "label9";
            label9.Size = new Size(169, 28);
            label9.TabIndex = 0;
            label9.Text = "todo - handle multiple\r\nindexes on same columns";
            // 
            // grpImportantIndexDifferences
            // 
            grpImportantIndexDifferences.Controls.Add(chkImptDiffIndexProperty);
            grpImportantIndexDifferences.Controls.Add(chkImptDiffIndexName);
            grpImportantIndexDifferences.Controls.Add(chkImptDiffIndexOrphan);
            grpImportantIndexDifferences.Location = new Point(296, 7);
            grpImportantIndexDifferences.Name = "grpImportantIndexDifferences";
            grpImportantIndexDifferences.Size = new Size(517, 66);
            grpImportantIndexDifferences.TabIndex = 6;
            grpImportantIndexDifferences.TabStop = false;
            grpImportantIndexDifferences.Text = " important index differences";
            // 
            // chkImptDiffIndexProperty
            // 
            chkImptDiffIndexProperty.AutoSize = true;
            chkImptDiffIndexProperty.Checked = true;
            chkImptDiffIndexProperty.CheckState = CheckState.Checked;
            chkImptDiffIndexProperty.Location = new Point(17, 42);
            chkImptDiffIndexProperty.Name = "chkImptDiffIndexProperty";
            chkImptDiffIndexProperty.Size = new Size(113, 18);
            chkImptDiffIndexProperty.TabIndex = 1;
            chkImptDiffIndexProperty.Text = "properties (p)";
            chkImptDiffIndexProperty.UseVisualStyleBackColor = true;
            chkImptDiffIndexProperty.CheckedChanged += Handle_ResultsLoadIndexes;
            // 
            // chkImptDiffIndexName
            // 
            chkImptDiffIndexName.AutoSize = true;
            chkImptDiffIndexName.Checked = true;
            chkImptDiffIndexName.CheckState = CheckState.Checked;
            chkImptDiffIndexName.Location = new Point(17, 20);
            chkImptDiffIndexName.Name = "chkImptDiffIndexName";
            chkImptDiffIndexName.Size = new Size(121, 18);
            chkImptDiffIndexName.TabIndex = 0;
            chkImptDiffIndexName.Text = "index name (n)";
            chkImptDiffIndexName.UseVisualStyleBackColor = true;
            chkImptDiffIndexName.CheckedChanged += Handle_ResultsLoadIndexes;
            // 
            // chkImptDiffIndexOrphan
            // 
            chkImptDiffIndexOrphan.AutoSize = true;
            chkImptDiffIndexOrphan.Checked = true;
            chkImptDiffIndexOrphan.CheckState = CheckState.Checked;
            chkImptDiffIndexOrphan.Location = new Point(162, 20);
            chkImptDiffIndexOrphan.Name = "chkImptDiffIndexOrphan";
            chkImptDiffIndexOrphan.Size = new Size(93, 18);
            chkImptDiffIndexOrphan.TabIndex = 2;
            chkImptDiffIndexOrphan.Text = "orphan (o)";
            chkImptDiffIndexOrphan.UseVisualStyleBackColor = true;
            chkImptDiffIndexOrphan.CheckedChanged += Handle_ResultsLoadIndexes;
            // 
            // chkImportantDiffIndex
            // 
            chkImportantDiffIndex.AutoSize = true;
            chkImportantDiffIndex.Location = new Point(10, 7);
            chkImportantDiffIndex.Name = "chkImportantDiffIndex";
            chkImportantDiffIndex.Size = new Size(190, 18);
            chkImportantDiffIndex.TabIndex = 0;
            chkImportantDiffIndex.Text = "only important differences";
            chkImportantDiffIndex.UseVisualStyleBackColor = true;
            chkImportantDiffIndex.CheckedChanged += Handle_ResultsLoadIndexes;
            // 
            // btnFilterIndex
            // 
            btnFilterIndex.Image = (Image)resources.GetObject("btnFilterIndex.Image");
            btnFilterIndex.Location = new Point(761, 77);
            btnFilterIndex.Name = "btnFilterIndex";
            btnFilterIndex.Size = new Size(25, 25);
            btnFilterIndex.TabIndex = 3;
            btnFilterIndex.UseVisualStyleBackColor = true;
            btnFilterIndex.Click += Handle_btnFilter_Click;
            // 
            // btnFilterIndexClear
            // 
            btnFilterIndexClear.Image = (Image)resources.GetObject("btnFilterIndexClear.Image");
            btnFilterIndexClear.Location = new Point(789, 77);
            btnFilterIndexClear.Name = "btnFilterIndexClear";
            btnFilterIndexClear.Size = new Size(25, 25);
            btnFilterIndexClear.TabIndex = 4;
            btnFilterIndexClear.UseVisualStyleBackColor = true;
            btnFilterIndexClear.Click += Handle_btnFilterClear_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(7, 59);
            label5.Name = "label5";
            label5.Size = new Size(110, 14);
            label5.TabIndex = 1;
            label5.Text = "table name filter";
            // 
            // tpgMainForeignKeys
            // 
            tpgMainForeignKeys.Controls.Add(pnlResultForeignKeyHeader);
            tpgMainForeignKeys.Location = new Point(4, 23);
            tpgMainForeignKeys.Name = "tpgMainForeignKeys";
            tpgMainForeignKeys.Size = new Size(1293, 686);
            tpgMainForeignKeys.TabIndex = 1;
            tpgMainForeignKeys.Text = "foreign keys";
            tpgMainForeignKeys.ToolTipText = "foreign key comparison results";
            // 
            // pnlResultForeignKeyHeader
            // 
            pnlResultForeignKeyHeader.Controls.Add(cboFilterForeignKey);
            pnlResultForeignKeyHeader.Controls.Add(lblFilterForeignKeyError);
            pnlResultForeignKeyHeader.Controls.Add(grpImportantForeignKeyDifferences);
            pnlResultForeignKeyHeader.Controls.Add(chkImportantDiffForeignKey);
            pnlResultForeignKeyHeader.Controls.Add(btnFilterForeignKey);
            pnlResultForeignKeyHeader.Controls.Add(btnFilterForeignKeyClear);
            pnlResultForeignKeyHeader.Controls.Add(label10);
            pnlResultForeignKeyHeader.Dock = DockStyle.Top;
            pnlResultForeignKeyHeader.Location = new Point(0, 0);
            pnlResultForeignKeyHeader.Name = "pnlResultForeignKeyHeader";
            pnlResultForeignKeyHeader.Size = new Size(1293, 107);
            pnlResultForeignKeyHeader.TabIndex = 2;
            // 
            // cboFilterForeignKey
            // 
            cboFilterForeignKey.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboFilterForeignKey.FormattingEnabled = true;
            cboFilterForeignKey.Location = new Point(10, 77);
            cboFilterForeignKey.MaxDropDownItems = 12;
            cboFilterForeignKey.Name = "cboFilterForeignKey";
            cboFilterForeignKey.Size = new Size(742, 23);
            cboFilterForeignKey.TabIndex = 2;
            toolTipMain.SetToolTip(cboFilterForeignKey, "regular expression filter");
            cboFilterForeignKey.TextChanged += cboFilter_TextChanged;
            cboFilterForeignKey.KeyPress += cboFilter_KeyPress;
            // 
            // lblFilterForeignKeyError
            // 
            lblFilterForeignKeyError.AutoSize = true;
            lblFilterForeignKeyError.ForeColor = Color.FromArgb(192, 0, 0);
            lblFilterForeignKeyError.Location = new Point(820, 84);
            lblFilterForeignKeyError.Name = "lblFilterForeignKeyError";
            lblFilterForeignKeyError.Size = new Size(56, 14);
            lblFilterForeignKeyError.TabIndex = 5;
            lblFilterForeignKeyError.Text = "<Error>";
            // 
            // grpImportantForeignKeyDifferences
            // 
            grpImportantForeignKeyDifferences.Controls.Add(chkImptDiffForeignKeyName);
            grpImportantForeignKeyDifferences.Controls.Add(chkImptDiffForeignKeyOrphan);
            grpImportantForeignKeyDifferences.Location = new Point(296, 7);
            grpImportantForeignKeyDifferences.Name = "grpImportantForeignKeyDifferences";
            grpImportantForeignKeyDifferences.Size = new Size(517, 66);
            grpImportantForeignKeyDifferences.TabIndex = 6;
            grpImportantForeignKeyDifferences.TabStop = false;
            grpImportantForeignKeyDifferences.Text = " important foreign key differences";
            // 
            // chkImptDiffForeignKeyName
            // 
            chkImptDiffForeignKeyName.AutoSize = true;
            chkImptDiffForeignKeyName.Checked = true;
            chkImptDiffForeignKeyName.CheckState = CheckState.Checked;
            chkImptDiffForeignKeyName.Location = new Point(17, 20);
            chkImptDiffForeignKeyName.Name = "chkImptDiffForeignKeyName";
            chkImptDiffForeignKeyName.Size = new Size(157, 18);
            chkImptDiffForeignKeyName.TabIndex = 0;
            chkImptDiffForeignKeyName.Text = "foreign key name (n)";
            chkImptDiffForeignKeyName.UseVisualStyleBackColor = true;
            chkImptDiffForeignKeyName.CheckedChanged += Handle_ResultsLoadForeignKeys;
            // 
            // chkImptDiffForeignKeyOrphan
            // 
            chkImptDiffForeignKeyOrphan.AutoSize = true;
            chkImptDiffForeignKeyOrphan.Checked = true;
            chkImptDiffForeignKeyOrphan.CheckState = CheckState.Checked;
            chkImptDiffForeignKeyOrphan.Location = new Point(17, 42);
            chkImptDiffForeignKeyOrphan.Name = "chkImptDiffForeignKeyOrphan";
            chkImptDiffForeignKeyOrphan.Size = new Size(93, 18);
            chkImptDiffForeignKeyOrphan.TabIndex = 1;
            chkImptDiffForeignKeyOrphan.Text = "orphan (o)";
            chkImptDiffForeignKeyOrphan.UseVisualStyleBackColor = true;
            chkImptDiffForeignKeyOrphan.CheckedChanged += Handle_ResultsLoadForeignKeys;
            // 
            // chkImportantDiffForeignKey
            // 
            chkImportantDiffForeignKey.AutoSize = true;
            chkImportantDiffForeignKey.Location = new Point(10, 7);
            chkImportantDiffForeignKey.Name = "chkImportantDiffForeignKey";
            chkImportantDiffForeignKey.Size = new Size(190, 18);
            chkImportantDiffForeignKey.TabIndex = 0;
            chkImportantDiffForeignKey.Text = "only important differences";
            chkImportantDiffForeignKey.UseVisualStyleBackColor = true;
            chkImportantDiffForeignKey.CheckedChanged += Handle_ResultsLoadForeignKeys;
            // 
            // btnFilterForeignKey
            // 
            btnFilterForeignKey.Image = (Image)resources.GetObject("btnFilterForeignKey.Image");
            btnFilterForeignKey.Location = new Point(761, 77);
            btnFilterForeignKey.Name = "btnFilterForeignKey";
            btnFilterForeignKey.Size = new Size(25, 25);
            btnFilterForeignKey.TabIndex = 3;
            btnFilterForeignKey.UseVisualStyleBackColor = true;
            btnFilterForeignKey.Click += Handle_btnFilter_Click;
            // 
            // btnFilterForeignKeyClear
            // 
            btnFilterForeignKeyClear.Image = (Image)resources.GetObject("btnFilterForeignKeyClear.Image");
            btnFilterForeignKeyClear.Location = new Point(789, 77);
            btnFilterForeignKeyClear.Name = "btnFilterForeignKeyClear";
            btnFilterForeignKeyClear.Size = new Size(25, 25);
            btnFilterForeignKeyClear.TabIndex = 4;
            btnFilterForeignKeyClear.UseVisualStyleBackColor = true;
            btnFilterForeignKeyClear.Click += Handle_btnFilterClear_Click;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(7, 59);
            label10.Name = "label10";
            label10.Size = new Size(152, 14);
            label10.TabIndex = 1;
            label10.Text = "constrained name filter";
            // 
            // tpgMainCheckConstraints
            // 
            tpgMainCheckConstraints.Controls.Add(label4);
            tpgMainCheckConstraints.Location = new Point(4, 23);
            tpgMainCheckConstraints.Name = "tpgMainCheckConstraints";
            tpgMainCheckConstraints.Padding = new Padding(3);
            tpgMainCheckConstraints.Size = new Size(1293, 686);
            tpgMainCheckConstraints.TabIndex = 7;
            tpgMainCheckConstraints.Text = "check constraints";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(35, 31);
            label4.Name = "label4";
            label4.Size = new Size(408, 14);
            label4.TabIndex = 0;
            label4.Text = "CHECK CONSTRAINT COMPARISONS ARE NOT YET IMPLEMENTED";
            // 
            // cmsCompareText
            // 
            cmsCompareText.Items.AddRange(new ToolStripItem[] { tsmiShowText, toolStripMenuItem1, tsmiCompareText, tsmiCompareTextConformed });
            cmsCompareText.Name = "cmsCompareText";
            cmsCompareText.Size = new Size(212, 76);
            cmsCompareText.Opening += cmsCompareText_Opening;
            // 
            // tsmiShowText
            // 
            tsmiShowText.Name = "tsmiShowText";
            tsmiShowText.Size = new Size(211, 22);
            tsmiShowText.Text = "Show Text";
            tsmiShowText.Click += tsmiShowText_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(208, 6);
            // 
            // tsmiCompareText
            // 
            tsmiCompareText.Image = Resources.CompareData;
            tsmiCompareText.Name = "tsmiCompareText";
            tsmiCompareText.Size = new Size(211, 22);
            tsmiCompareText.Text = "Compare Text";
            tsmiCompareText.Click += tsmiCompareText_Click;
            // 
            // tsmiCompareTextConformed
            // 
            tsmiCompareTextConformed.Image = Resources.CompareData2;
            tsmiCompareTextConformed.Name = "tsmiCompareTextConformed";
            tsmiCompareTextConformed.Size = new Size(211, 22);
            tsmiCompareTextConformed.Text = "Compare Conformed Text";
            tsmiCompareTextConformed.Click += tsmiCompareTextConformed_Click;
            // 
            // chkSqlServerIgnoreTrailingSemicolons
            // 
            chkSqlServerIgnoreTrailingSemicolons.AutoSize = true;
            chkSqlServerIgnoreTrailingSemicolons.Checked = true;
            chkSqlServerIgnoreTrailingSemicolons.CheckState = CheckState.Checked;
            chkSqlServerIgnoreTrailingSemicolons.Location = new Point(462, 45);
            chkSqlServerIgnoreTrailingSemicolons.Name = "chkSqlServerIgnoreTrailingSemicolons";
            chkSqlServerIgnoreTrailingSemicolons.Size = new Size(188, 18);
            chkSqlServerIgnoreTrailingSemicolons.TabIndex = 2;
            chkSqlServerIgnoreTrailingSemicolons.Text = "sql server ignore trailing ;";
            toolTipMain.SetToolTip(chkSqlServerIgnoreTrailingSemicolons, "ignore trailing semi-colons in SQL Server DDL");
            chkSqlServerIgnoreTrailingSemicolons.UseVisualStyleBackColor = true;
            // 
            // frmMain
            // 
            AutoScaleDimensions = new SizeF(8F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1301, 759);
            Controls.Add(tabMain);
            Controls.Add(sbrApp);
            Controls.Add(mnuApp);
            Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4);
            Name = "frmMain";
            Text = "dbAlign";
            WindowState = FormWindowState.Maximized;
            Load += Handle_frmMain_Load;
            Shown += Handle_frmMain_Shown;
            Resize += Handle_frmMain_Resize;
            sbrApp.ResumeLayout(false);
            sbrApp.PerformLayout();
            mnuApp.ResumeLayout(false);
            mnuApp.PerformLayout();
            pnlStructureConfigureDbsRight.ResumeLayout(false);
            pnlStructureConfigureDbsRightTop.ResumeLayout(false);
            pnlStructureConfigureDbsRightTop.PerformLayout();
            grpSchemaFilter.ResumeLayout(false);
            grpSchemaFilter.PerformLayout();
            grpInclude.ResumeLayout(false);
            grpInclude.PerformLayout();
            pnlStructureConfigureDbsCenter.ResumeLayout(false);
            pnlStructureConfigureDbsLeft.ResumeLayout(false);
            pnlStructureConfigureDbsLeftTop.ResumeLayout(false);
            pnlStructureConfigureDbsLeftTop.PerformLayout();
            tabMain.ResumeLayout(false);
            tpgMainSelectDbs.ResumeLayout(false);
            tpgMainTableViewColumns.ResumeLayout(false);
            pnlColumnsDetail.ResumeLayout(false);
            pnlColumnsDetailHeader.ResumeLayout(false);
            pnlColumnsDetailHeader.PerformLayout();
            pnlColumnsMaster.ResumeLayout(false);
            pnlColumnsHeader.ResumeLayout(false);
            pnlColumnsHeader.PerformLayout();
            grpImptDiffColumn.ResumeLayout(false);
            grpImptDiffColumn.PerformLayout();
            tpgMainViewDefs.ResumeLayout(false);
            tpgMainViewDefs.PerformLayout();
            tbrResultsViewDef.ResumeLayout(false);
            tbrResultsViewDef.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tpgMainFunctionDefs.ResumeLayout(false);
            tpgMainFunctionDefs.PerformLayout();
            tbrResultsFunction.ResumeLayout(false);
            tbrResultsFunction.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            grpImportantFunctionDifferences.ResumeLayout(false);
            grpImportantFunctionDifferences.PerformLayout();
            tpgMainStoredProcDefs.ResumeLayout(false);
            tpgMainStoredProcDefs.PerformLayout();
            tbrResultsStoredProc.ResumeLayout(false);
            tbrResultsStoredProc.PerformLayout();
            pnlResultStoredProcHeader.ResumeLayout(false);
            pnlResultStoredProcHeader.PerformLayout();
            grpImportantStoredProcedureDifferences.ResumeLayout(false);
            grpImportantStoredProcedureDifferences.PerformLayout();
            tpgMainIndexes.ResumeLayout(false);
            pnlResultsIndexHeader.ResumeLayout(false);
            pnlResultsIndexHeader.PerformLayout();
            grpImportantIndexDifferences.ResumeLayout(false);
            grpImportantIndexDifferences.PerformLayout();
            tpgMainForeignKeys.ResumeLayout(false);
            pnlResultForeignKeyHeader.ResumeLayout(false);
            pnlResultForeignKeyHeader.PerformLayout();
            grpImportantForeignKeyDifferences.ResumeLayout(false);
            grpImportantForeignKeyDifferences.PerformLayout();
            tpgMainCheckConstraints.ResumeLayout(false);
            tpgMainCheckConstraints.PerformLayout();
            cmsCompareText.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
