/*
 * End-to-end tests that drive the main form as a user would, against the left and right databases
 * built by the Databases fixture. Each test writes a connection file, selects every listed
 * database and starts the comparison through Harness. It then reads grids, labels, tab counts and
 * the comparison object out of the form's private fields by name. The expected markers and texts
 * are the known differences between data/left.sql and data/right.sql. Tests also read and change
 * AppSettings and Harness's shared Dialogs and Answer, so they rely on the assembly running its
 * tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dbAlign.Tests
{
    [Collection("databases")]
    public class ComparisonTests
    {
        /// <summary>
        /// Opens a fresh main form, loads the given connection lines and starts the comparison; the
        /// caller owns the form and disposes it with using.
        /// </summary>
        static frmMain Compare(params string[] lines)
        {
            frmMain main = Harness.OpenMainForm();
            Harness.LoadConnections(main, lines);
            Harness.SelectAllAndStart(main);
            return main;
        }

        /// <summary>
        /// The first line becomes connection 0 (left) and the second becomes connection 1 (right),
        /// as the failing-connection test below relies on.
        /// </summary>
        static frmMain CompareSqlServer()
        {
            return Compare(Databases.SqlServer("left", "dbalign_sql_left"), Databases.SqlServer("right", "dbalign_sql_right"));
        }

        // the one row holding all the given cells
        static string[] Row(List<string[]> rows, params string[] cells)
        {
            // Single throws when no row, or more than one row, holds every cell. Each cell must
            // equal a whole cell value, so Row(indexes, "public.orders", "+placed\n") picks
            // exactly one index of orders.
            return rows.Single(row => cells.All(row.Contains));
        }

        // the marker columns of a row, joined: empty where there is no difference
        static string Markers(string[] row, int first, int count)
        {
            // For example, a tables row with first 3 and count 6 joins cells 3 to 8, and "p,,,,,"
            // means only the first of those six cells holds a marker.
            return string.Join(",", row.Skip(first).Take(count));
        }

        [Fact]
        public void SqlServerComparisonFillsEveryTabWithTheKnownDifferences()
        {
            using (frmMain main = CompareSqlServer())
            {
                // An empty ErrorMessage means the comparison ran through; SQL Server shows six
                // tabs, one more than the Snowflake comparison below.
                Assert.Equal("", Harness.Get<clsStructureComparison>(main, "_objStructureComparison").ErrorMessage);
                Assert.Equal(6, Harness.Get<TabControl>(main, "tabMain").TabCount);

                List<string[]> tables = Harness.Rows(main, "_dgvStructureResultsTables");
                // Cell 2 of each row is the qualified object name, and views are listed among the
                // tables in this order.
                Assert.Equal(new[] { "public.audit_log", "public.customer", "public.orders", "public.v_customer", "sales.region" }, tables.Select(row => row[2]));
                Assert.Equal("p,,,,,", Markers(Row(tables, "public.audit_log"), 3, 6));
                // The cells after the markers describe each side: audit_log is present on the left
                // and empty on the right.
                Assert.Equal(new[] { "present", "" }, Row(tables, "public.audit_log").Skip(9));
                // Customer carries one table-level marker for each column difference checked
                // below, in the same order.
                Assert.Equal(",t,n,d,o,#", Markers(Row(tables, "public.customer"), 3, 6));
                Assert.Equal(",,,,,", Markers(Row(tables, "public.orders"), 3, 6));

                DataGridView grid = Harness.Get<DataGridView>(main, "_dgvStructureResultsTables");
                // Cell (2, 1) is the name of public.customer. Moving the current cell loads its
                // columns into the detail grid, and PumpUntil allows that about three seconds.
                grid.CurrentCell = grid[2, 1];
                Harness.PumpUntil(() => Harness.Get<Label>(main, "lblColumnsDetailHeader").Text == "TABLE: public.customer");
                List<string[]> columns = Harness.Rows(main, "_dgvStructureResultsTableColumns");
                // A column's markers sit in cells 1 to 5 and line up with table cells 4 to 8.
                // Name's t in cell 1 matches the t in table cell 4, and phone's # in cell 5
                // matches table cell 8; id has none.
                Assert.Equal(",,,,", Markers(Row(columns, "id"), 1, 5));
                Assert.Equal("t,,,,", Markers(Row(columns, "name"), 1, 5));
                Assert.Equal(",n,,,", Markers(Row(columns, "email"), 1, 5));
                Assert.Equal(",,d,,", Markers(Row(columns, "city"), 1, 5));
                Assert.Equal(",,,,#", Markers(Row(columns, "phone"), 1, 5));
                Assert.Equal(",,,o,", Markers(Row(columns, "twitter"), 1, 5));
                // Cells 6 and 7 hold the left and right descriptions, which differ only in the
                // varchar length, 50 against 80.
                Assert.Equal(new[] { "[#2] varchar (50)--nulls--", "[#2] varchar (80)--nulls--" }, Row(columns, "name").Skip(6));

                List<string[]> indexes = Harness.Rows(main, "_dgvStructureResultsIndexes");
                // Index rows are told apart by their key text, here + and a column name ending in
                // a newline; their markers sit in cells 2 to 4.
                Assert.Equal("n,,", Markers(Row(indexes, "public.orders", "+placed\n"), 2, 3));
                Assert.Equal(",p,", Markers(Row(indexes, "public.orders", "+ref\n"), 2, 3));
                Assert.Equal(",,", Markers(Row(indexes, "public.orders", "+id\n"), 2, 3));

                string[] foreignKey = Row(Harness.Rows(main, "_dgvStructureResultsForeignKeys"), "public.orders.customer_id");
                // After the column come the referenced column, a marker, an empty cell and the
                // constraint names of the two sides, which differ.
                Assert.Equal(new[] { "public.customer.id", "n", "", "fk_orders_customer", "fk_order_customer" }, foreignKey.Skip(1));

                // The view differs by the marker in its middle cell and the procedure
                // archive_orders by x, each in cells 1 to 3.
                Assert.Equal(",~,", Markers(Row(Harness.Rows(main, "_dgvStructureResultsViewDef"), "public.v_customer"), 1, 3));
                Assert.Equal(",x,", Markers(Row(Harness.Rows(main, "_dgvStructureResultsStoredProcedures"), "public.archive_orders"), 1, 3));
                // a definition in several pieces is joined whole
                Assert.Contains("select 1" + string.Concat(Enumerable.Repeat(" + 1", 1100)), Harness.Get<clsStructureComparison>(main, "_objStructureComparison").StoredProcedures["public.long_sum"].Text[0]);
            }
        }

        [Fact]
        public void ResultFiltersAndImportantDifferencesNarrowTheGrids()
        {
            using (frmMain main = CompareSqlServer())
            {
                // Rereads the names on each call, so it shows the grid after every click or
                // checkbox change.
                Func<string[]> tables = () => Harness.Rows(main, "_dgvStructureResultsTables").Select(row => row[2]).ToArray();
                // The pattern is a regular expression. public.customer and public.orders match
                // \.cust and \.ord, while public.v_customer has .v after the dot and sales.region
                // matches neither.
                Harness.Get<ComboBox>(main, "cboFilterTable").Text = "\\.(cust|ord)";
                Harness.Click(main, "btnFilterTable");
                Assert.Equal(new[] { "public.customer", "public.orders" }, tables());
                // An applied pattern is saved to the settings at the front of the filter history.
                Assert.StartsWith("\\.(cust|ord)", AppSettings.Application_Filter_Tables_Views);

                // A lone ( does not compile, so the error label fills and the grid keeps the two
                // rows of the last good pattern.
                Harness.Get<ComboBox>(main, "cboFilterTable").Text = "(";
                Harness.Click(main, "btnFilterTable");
                Assert.NotEqual(string.Empty, Harness.Get<Label>(main, "lblFilterTableError").Text);
                Assert.Equal(2, tables().Length);

                // Clearing restores all five rows: the first, audit_log, is painted blue and the
                // second, customer, red.
                Harness.Click(main, "btnFilterTableClear");
                Assert.Equal(System.Drawing.Color.Blue, Harness.Get<DataGridView>(main, "_dgvStructureResultsTables").Rows[0].DefaultCellStyle.ForeColor);
                Assert.Equal(System.Drawing.Color.Red, Harness.Get<DataGridView>(main, "_dgvStructureResultsTables").Rows[1].DefaultCellStyle.ForeColor);
                // Only the customer table and the v_customer view keep important differences;
                // turning views off then drops v_customer.
                Harness.Get<CheckBox>(main, "chkTableViewShowImportantDiff").Checked = true;
                Assert.Equal(new[] { "public.customer", "public.v_customer" }, tables());
                Harness.Get<CheckBox>(main, "chkColumnsIncludeViews").Checked = false;
                Assert.Equal(new[] { "public.customer" }, tables());

                // Two of the three orders indexes count as important.
                Harness.Get<CheckBox>(main, "chkImportantDiffIndex").Checked = true;
                Assert.Equal(2, Harness.Rows(main, "_dgvStructureResultsIndexes").Count);
                // The foreign-key tab is selected before filtering. The only foreign key belongs
                // to public.orders, so ^sales leaves the grid empty.
                Harness.Get<TabControl>(main, "tabMain").SelectedTab = Harness.Get<TabPage>(main, "tpgMainForeignKeys");
                Harness.Get<ComboBox>(main, "cboFilterForeignKey").Text = "^sales";
                Harness.Click(main, "btnFilterForeignKey");
                Assert.Empty(Harness.Rows(main, "_dgvStructureResultsForeignKeys"));

                // The view row stays while important differences are on, but goes once
                // text-formatting differences stop counting as important.
                Harness.Get<CheckBox>(main, "chkImportantDiffViewDef").Checked = true;
                Assert.Single(Harness.Rows(main, "_dgvStructureResultsViewDef"));
                Harness.Get<CheckBox>(main, "chkImptDiffViewDefTextFormatting").Checked = false;
                Assert.Empty(Harness.Rows(main, "_dgvStructureResultsViewDef"));

                // a pattern typed and not applied that does not compile shows its error when a box reloads the grid
                foreach (string grid in new[] { "Table", "Index", "ForeignKey", "ViewDef", "StoredProc" })
                {
                    // The pattern is typed but its filter button is never clicked. Flipping the
                    // grid's checkbox with ^= reloads the grid from either state, and the table
                    // grid's box has its own name.
                    Harness.Get<ComboBox>(main, "cboFilter" + grid).Text = "(";
                    Harness.Get<CheckBox>(main, grid == "Table" ? "chkTableViewShowImportantDiff" : "chkImportantDiff" + grid).Checked ^= true;
                    Assert.NotEqual(string.Empty, Harness.Get<Label>(main, "lblFilter" + grid + "Error").Text);
                }
                // The table box was on and is now off, views are still excluded and the uncompiled
                // ( filters nothing. That leaves the four tables audit_log, customer, orders and
                // sales.region.
                Assert.Equal(4, tables().Length);
            }
        }

        [Fact]
        public void SnowflakeComparisonFillsTablesViewsFunctionsAndProcedures()
        {
            using (frmMain main = Compare(Databases.Snowflake("left", "dbalign_sf_left"), Databases.Snowflake("right", "dbalign_sf_right")))
            {
                clsStructureComparison comparison = Harness.Get<clsStructureComparison>(main, "_objStructureComparison");
                // Here Status is checked rather than ErrorMessage, and Snowflake shows five tabs,
                // one fewer than SQL Server.
                Assert.Equal(CompareStatusEnum.Succeeded, comparison.Status);
                Assert.Equal(5, Harness.Get<TabControl>(main, "tabMain").TabCount);

                List<string[]> tables = Harness.Rows(main, "_dgvStructureResultsTables");
                Assert.Equal(new[] { "public.audit_log", "public.customer", "public.orders", "public.v_customer", "sales.region" }, tables.Select(row => row[2]));
                Assert.Equal("p,,,,,", Markers(Row(tables, "public.audit_log"), 3, 6));
                Assert.Equal(",t,n,d,o,#", Markers(Row(tables, "public.customer"), 3, 6));
                // Cell 1 holds the object type, View for v_customer.
                Assert.Equal("View", Row(tables, "public.v_customer")[1]);
                // The header of column 9 joins the connection name with the fourth field of its
                // connection line, SF_INFO.
                Assert.Equal("left\nSF_INFO", Harness.Get<DataGridView>(main, "_dgvStructureResultsTables").Columns[9].HeaderText);
                // Datatype[1] is the right side's type in the information schema's wording,
                // character varying(80).
                Assert.Equal("character varying(80)", comparison.Tables[clsTable.BuildKey(false, "public", "customer")].Columns["name"].Datatype[1]);

                Assert.Equal(",~,", Markers(Row(Harness.Rows(main, "_dgvStructureResultsViewDef"), "public.v_customer"), 1, 3));
                // Functions and procedures are keyed with their argument types in parentheses.
                Assert.Equal(",,o", Markers(Row(Harness.Rows(main, "_dgvStructureResultsFunctions"), "public.order_total (integer)"), 1, 3));
                // The same uncompiled-pattern check as in the SQL Server test, applied to the
                // functions grid.
                Harness.Get<ComboBox>(main, "cboFilterFunction").Text = "(";
                Harness.Get<CheckBox>(main, "chkImportantDiffFunction").Checked = true;
                Assert.NotEqual(string.Empty, Harness.Get<Label>(main, "lblFilterFunctionError").Text);
                Assert.Equal(",x,", Markers(Row(Harness.Rows(main, "_dgvStructureResultsStoredProcedures"), "public.archive_orders (integer)"), 1, 3));
            }
        }

        [Fact]
        public void SchemaAndObjectFiltersNarrowTheComparisonAndAreKeptAsHistory()
        {
            using (frmMain main = Harness.OpenMainForm())
            {
                Harness.LoadConnections(main, Databases.SqlServer("left", "dbalign_sql_left"), Databases.SqlServer("right", "dbalign_sql_right"));
                // Both boxes take comma-separated LIKE patterns. The upper-case PUB% still keeps
                // public, and cust% keeps customer but not v_customer, so the view grid ends up
                // empty.
                Harness.Get<ComboBox>(main, "cboSchemaFilter").Text = "PUB%,sales";
                Harness.Get<ComboBox>(main, "cboObjectFilter").Text = "cust%,region";
                Harness.SelectAllAndStart(main);

                Assert.Equal(new[] { "public.customer", "sales.region" }, Harness.Rows(main, "_dgvStructureResultsTables").Select(row => row[2]));
                Assert.Empty(Harness.Rows(main, "_dgvStructureResultsViewDef"));
                // Each history setting is tab-separated with the newest entry first; appending a
                // tab lets the check pass whether or not older entries follow.
                Assert.StartsWith("PUB%,sales\t", AppSettings.Application_FilterSchemasLike + "\t");
                Assert.StartsWith("cust%,region\t", AppSettings.Application_FilterObjectsLike + "\t");
            }
        }

        [Fact]
        public void AFailingConnectionEndsTheComparisonWithTheServersMessage()
        {
            // The second line names a database that does not exist, so the listener's login fails
            // with PostgreSQL's message.
            using (frmMain main = Compare(Databases.SqlServer("left", "dbalign_sql_left"), Databases.SqlServer("missing", "dbalign_missing")))
            {
                clsStructureComparison comparison = Harness.Get<clsStructureComparison>(main, "_objStructureComparison");
                Assert.True(comparison.IsError);
                Assert.True(comparison.Connections[1].IsError);
                // That message reaches ErrorMessage and a recorded dialog, and the form keeps a
                // single tab.
                Assert.Contains("database \"dbalign_missing\" does not exist", comparison.ErrorMessage);
                Assert.Contains(Harness.Dialogs, message => message.Contains("dbalign_missing"));
                Assert.Equal(1, Harness.Get<TabControl>(main, "tabMain").TabCount);
            }
        }

        [Fact]
        public void CancelInTheProgressDialogCancelsTheComparison()
        {
            using (frmMain main = Harness.OpenMainForm())
            {
                Harness.LoadConnections(main, Databases.Snowflake("left", "dbalign_sf_left"), Databases.Snowflake("right", "dbalign_sf_right"));
                // Answer runs for each open form at every watcher tick. It clicks Cancel only
                // while the comparison is executing, and returns true so Harness neither records
                // nor closes the progress dialog.
                Harness.Answer = form =>
                {
                    if (form is frmCancelStructure && Harness.Get<clsStructureComparison>(main, "_objStructureComparison").Status == CompareStatusEnum.Executing)
                    {
                        Harness.Get<Button>(form, "btnCancel").PerformClick();
                    }
                    return form is frmCancelStructure;
                };
                // SelectAllAndStart chains this Answer before its own, so the test's handler sees
                // the dialog first.
                Harness.SelectAllAndStart(main);

                Assert.True(Harness.Get<clsStructureComparison>(main, "_objStructureComparison").IsCanceled);
                Assert.Contains("Comparison was canceled", Harness.Dialogs);
            }
        }

        [Fact]
        public void ShowTextWritesOneDefinitionForTheTextUtility()
        {
            // The script writes its arguments to a file next to it, which RecordedArguments reads.
            string utility = Harness.RecordingScript("text-utility");
            AppSettings.Application_TextUtility = utility;
            using (frmMain main = CompareSqlServer())
            {
                DataGridView grid = Harness.Get<DataGridView>(main, "_dgvStructureResultsViewDef");
                grid.ClearSelection();
                // Exactly one cell is selected, column 4 of the first row.
                grid[4, 0].Selected = true;
                Harness.Click(main, "tsbViewShowText");

                string[] arguments = Harness.RecordedArguments(utility);
                // The utility gets a single argument: the text file named in the settings, with
                // backslashes turned to slashes.
                Assert.Equal(new[] { AppSettings.Application_TextFileName.Replace('\\', '/') }, arguments);
                string[] text = File.ReadAllLines(arguments[0]);
                // The file starts with the connection name, a blank line, a title line and another
                // blank line. The raw definition keeps the double space inside the literal.
                Assert.Equal(new[] { "left", "", "raw v1 ( conformed v1 )", "" }, text.Take(4));
                Assert.Contains("'open  item'::text AS label", string.Join("\n", text));

                // A second selected cell makes the button refuse with a dialog.
                grid[5, 0].Selected = true;
                Harness.Click(main, "tsbViewShowText");
                Assert.Contains("You need to select exactly 1 populated cell to view definition", Harness.Dialogs);

                // with no text utility set, the desktop opens the file
                string xdgOpen = Harness.RecordingScript("xdg-open");
                AppSettings.Application_TextUtility = string.Empty;
                // Deselecting leaves one cell, and with the utility setting empty the same file
                // name goes to the xdg-open script.
                grid[5, 0].Selected = false;
                Harness.Click(main, "tsbViewShowText");
                Assert.Equal(arguments, Harness.RecordedArguments(xdgOpen));
            }
        }

        [Fact]
        public void CompareTextHandsBothDefinitionsToTheCompareUtility()
        {
            // With no compare utility configured, the button shows a dialog that points to Tools >
            // Options.
            AppSettings.Application_CompareUtility = string.Empty;
            using (frmMain main = CompareSqlServer())
            {
                DataGridView grid = Harness.Get<DataGridView>(main, "_dgvStructureResultsViewDef");
                grid.ClearSelection();
                // Two cells of the first row are selected, one for each side.
                grid[5, 0].Selected = true;
                grid[4, 0].Selected = true;
                Harness.Click(main, "tsbViewDefCompareConformed");
                Assert.Contains(Harness.Dialogs, message => message.Contains("Tools > Options"));

                string utility = Harness.RecordingScript("compare-utility");
                AppSettings.Application_CompareUtility = utility;
                Harness.Click(main, "tsbViewDefCompareConformed");
                string[] arguments = Harness.RecordedArguments(utility);
                // The left and right files from the settings are passed in that order. The left
                // one carries an IMPORTANT NOTE and has one space in the literal where the raw
                // text has two.
                Assert.Equal(new[] { AppSettings.Application_CompareLeftFileName.Replace('\\', '/'), AppSettings.Application_CompareRightFileName.Replace('\\', '/') }, arguments);
                string left = File.ReadAllText(arguments[0]);
                Assert.StartsWith("left\n\nraw v1 ( conformed v1 )\n", left);
                Assert.Contains("-- IMPORTANT NOTE", left);
                Assert.Contains("'open item'::text AS label FROM customer", left);
                Assert.StartsWith("right\n\nraw v2 ( conformed v1 )\n", File.ReadAllText(arguments[1]));

                // the right-click menu compares the raw text of the grid it opened on
                File.Delete(utility + ".args");
                // OnMouseUp is protected, so reflection raises a right-button release at 5,5 on
                // the grid, which opens cmsCompareText; the menu is closed before its item is
                // clicked.
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                Harness.Get<ContextMenuStrip>(main, "cmsCompareText").Close();
                Harness.Click(main, "tsmiCompareText");
                Assert.Contains("'open  item'::text AS label", File.ReadAllText(Harness.RecordedArguments(utility)[0]));
            }
        }
    }
}
