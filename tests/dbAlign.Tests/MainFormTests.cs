/*
 * Drives the main window through the Harness helper and checks its visible state after menu
 * clicks, button clicks and loaded connection lists. Each test opens a main form, finds controls
 * by name, acts on them, and asserts on list rows, enabled flags, dialog titles or AppSettings
 * values. Listed flattens a list view into pipe-joined strings and Select marks items by usrName,
 * so list checks compare plain text. Tests that expect a dialog set Harness.Answer before the
 * click that opens it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dbAlign.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Joins each item's subitem texts with '|', so a row reads like '000|SqlServer|dev|Data
        /// Source=a': number, type, name, then connection string, as the assertions below expect.
        /// </summary>
        static string[] Listed(frmMain main, string list)
        {
            return Harness.Get<ListView>(main, list).Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text))).ToArray();
        }

        static void Select(frmMain main, string list, params string[] names)
        {
            // Sets Selected on every item, so items not named are deselected; the typed foreach
            // casts each item to clsConnectionListViewItem.
            foreach (clsConnectionListViewItem item in Harness.Get<ListView>(main, list).Items) { item.Selected = names.Contains(item.usrName); }
        }

        [Fact]
        public void StartShowsSelectDatabasesRestoresFilterHistoryAndAsksForAFile()
        {
            // The schema filter history is stored tab-separated and is expected back as two
            // separate combo items.
            AppSettings.Application_FilterSchemasLike = "dbo\tsales%";
            AppSettings.Application_Filter_Indexes = "^ix";
            using (frmMain main = Harness.OpenMainForm())
            {
                Assert.Equal(new object[] { "dbo", "sales%" }, Harness.Get<ComboBox>(main, "cboSchemaFilter").Items.Cast<object>());
                Assert.Equal(new object[] { "^ix" }, Harness.Get<ComboBox>(main, "cboFilterIndex").Items.Cast<object>());
                TabControl tabs = Harness.Get<TabControl>(main, "tabMain");
                // Only the database-selection page is expected in the tab collection at start.
                Assert.Equal(new[] { Harness.Get<TabPage>(main, "tpgMainSelectDbs") }, tabs.TabPages.Cast<TabPage>());
                // Opening the form is expected to show the dialog for picking an existing
                // connection file.
                Assert.Contains("Open Existing dbAlign Connection File", Harness.Dialogs);
            }
        }

        [Fact]
        public void FileExitClosesTheMainForm()
        {
            // Not in a using block, because the exit command is expected to dispose the form
            // itself.
            frmMain main = Harness.OpenMainForm();
            Harness.Click(main, "tsmiFileExit");
            // Waits for disposal, since the check must not depend on closing finishing inside the
            // click.
            Harness.PumpUntil(() => main.IsDisposed);
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void AConnectionFileListsItsConnectionsSkippingBlankAndCommentLines()
        {
            using (frmMain main = Harness.OpenMainForm())
            {
                // Empty lines, whitespace-only lines and lines starting with '--', even after
                // indentation, must give no rows.
                Harness.LoadConnections(main, "", "-- a comment", "sqlserver|dev|Data Source=a;Initial Catalog=b", "   ", "  -- indented",
                    "SNOWFLAKE|prod|Driver={x};Database=y|SF_INFO", "Oracle|legacy|whatever");
                // Type names are matched without case and rewritten ('sqlserver' to 'SqlServer',
                // 'SNOWFLAKE' to 'Snowflake'), an unrecognised type becomes 'Unknown', and
                // numbering counts only kept lines: seven lines give rows 000 to 002.
                Assert.Equal(new[] { "000|SqlServer|dev|Data Source=a;Initial Catalog=b", "001|Snowflake|prod|Driver={x};Database=y|SF_INFO", "002|Unknown|legacy|whatever" },
                    Listed(main, "lvwStructureConfigAvailableDatabases"));
            }
        }

        [Fact]
        public void NewWritesTheTemplateAndOpensItInTheEditor()
        {
            // Stands in for xdg-open so the test can read the arguments it was given instead of
            // launching an editor.
            string xdgOpen = Harness.RecordingScript("xdg-open");
            string file = Path.Combine(Harness.Home, "new-connections.txt");
            using (frmMain main = Harness.OpenMainForm())
            {
                // Answers only the dialog with this title, filling in the target path; any other
                // form gets false.
                Harness.Answer = form =>
                {
                    if (form.Text != "Create New dbAlign Connection File") { return false; }
                    Harness.AnswerFileDialog(form, file);
                    return true;
                };
                Harness.Click(main, "btnFileNew");
                Assert.Equal(new[] { file }, Harness.RecordedArguments(xdgOpen));

                Harness.Get<TextBox>(main, "txtFile").Text = file;
                Harness.Click(main, "btnFileReload");
                // The new template holds no active connection lines, so reloading it lists
                // nothing.
                Assert.Empty(Listed(main, "lvwStructureConfigAvailableDatabases"));
                // The template's sample lines are commented out with '--'; dropping those two
                // characters makes them loadable, giving one SqlServer and one Snowflake row in
                // that order.
                string[] examples = File.ReadAllLines(file).Where(line => line.StartsWith("--SqlServer|") || line.StartsWith("--Snowflake|")).ToArray();
                Harness.LoadConnections(main, examples.Select(line => line.Substring(2)).ToArray());
                Assert.Equal(new[] { "SqlServer", "Snowflake" }, Listed(main, "lvwStructureConfigAvailableDatabases").Select(item => item.Split('|')[1]));
            }
        }

        [Fact]
        public void EditOpensTheFileInTheEditorAndReloadReadsItAgain()
        {
            string xdgOpen = Harness.RecordingScript("xdg-open");
            using (frmMain main = Harness.OpenMainForm())
            {
                Harness.LoadConnections(main, "SqlServer|a|x");
                // LoadConnections leaves the file's path in txtFile, and the edit button is
                // expected to pass exactly that path to xdg-open.
                string file = Harness.Get<TextBox>(main, "txtFile").Text;
                Harness.Click(main, "btnFileEdit");
                Assert.Equal(new[] { file }, Harness.RecordedArguments(xdgOpen));

                // Appending a line and reloading shows that reload reads the file from disk again,
                // giving two rows.
                File.AppendAllText(file, "Snowflake|b|y\n");
                Harness.Click(main, "btnFileReload");
                Assert.Equal(2, Listed(main, "lvwStructureConfigAvailableDatabases").Length);
            }
        }

        [Fact]
        public void TheFilterNarrowsTheListAndABadPatternShowsItsError()
        {
            using (frmMain main = Harness.OpenMainForm())
            {
                Harness.LoadConnections(main, "SqlServer|dev|Data Source=a", "SqlServer|prod|Data Source=b", "Snowflake|Prod2|Driver=c");
                TextBox filter = Harness.Get<TextBox>(main, "txtStructureConfigAvailableDatabasesFilter");
                Label error = Harness.Get<Label>(main, "lblStructureConfigAvailableDatabasesFilterError");

                // The filter works as a regular expression without case: '\|PROD' needs a literal
                // pipe before 'prod', so it keeps the 'prod' and 'Prod2' rows and drops 'dev'.
                // Kept rows keep their original numbers 001 and 002.
                filter.Text = "\\|PROD";
                Harness.Click(main, "btnStructureConfigAvailableDatabasesFilterApply");
                Assert.Equal(new[] { "001|SqlServer|prod|Data Source=b", "002|Snowflake|Prod2|Driver=c" }, Listed(main, "lvwStructureConfigAvailableDatabases"));

                // An unbalanced parenthesis is not a valid pattern: the list is emptied and the
                // error label gets text.
                filter.Text = "(prod";
                Harness.Click(main, "btnStructureConfigAvailableDatabasesFilterApply");
                Assert.Empty(Listed(main, "lvwStructureConfigAvailableDatabases"));
                Assert.NotEqual(string.Empty, error.Text);

                // Clearing brings back all three rows and blanks the error text.
                Harness.Click(main, "btnStructureConfigAvailableDatabasesFilterClear");
                Assert.Equal(3, Listed(main, "lvwStructureConfigAvailableDatabases").Length);
                Assert.Equal(string.Empty, error.Text);
            }
        }

        [Fact]
        public void StartIsEnabledOnlyForSelectedDatabasesOfOneKnownType()
        {
            using (frmMain main = Harness.OpenMainForm())
            {
                // 'Oracle' is not a known type and loads as 'Unknown', which the last part of this
                // test relies on.
                Harness.LoadConnections(main, "SqlServer|a|Data Source=x;Initial Catalog=y", "SqlServer|b|z", "Snowflake|c|w", "Oracle|d|v");
                Button start = Harness.Get<Button>(main, "btnStart");
                Select(main, "lvwStructureConfigAvailableDatabases", "a", "b");
                Harness.Click(main, "btnStructureConfigSelectDb");
                // Moved databases keep the numbers they had in the available list.
                Assert.Equal(new[] { "000|SqlServer|a|Data Source=x;Initial Catalog=y", "001|SqlServer|b|z" }, Listed(main, "lvwStructureConfigSelectedDatabases"));
                Assert.True(start.Enabled);
                // With only SqlServer databases selected, indexes can be included but function
                // definitions cannot.
                Assert.True(Harness.Get<CheckBox>(main, "chkIncludeIndexes").Enabled);
                Assert.False(Harness.Get<CheckBox>(main, "chkIncludeFunctionDefs").Enabled);

                Select(main, "lvwStructureConfigSelectedDatabases", "a");
                // Processes pending messages so the selection change reaches the detail box before
                // it is read.
                Harness.Pump();
                // The detail box lists type and name, then the connection string with each ';'
                // starting a new line, and the first part indented by one space.
                Assert.Equal("type: SqlServer\nname: a\n\nconnection:\n Data Source=x\n;Initial Catalog=y", Harness.Get<RichTextBox>(main, "rtbCurrentSelectedDatabase").Text);

                // a double-click moves a database between the lists
                ListView available = Harness.Get<ListView>(main, "lvwStructureConfigAvailableDatabases");
                // The double-click is raised through the protected Control.OnMouseDoubleClick by
                // reflection, at a point two pixels inside item 'c'.
                System.Drawing.Rectangle bounds = available.Items.Cast<clsConnectionListViewItem>().Single(item => item.usrName == "c").Bounds;
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(available, new object[] { new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 2, bounds.Y + 2, 0) });
                // Adding Snowflake 'c' to the two SqlServer entries mixes types, and a mixed
                // selection disables Start.
                Assert.Equal(3, Listed(main, "lvwStructureConfigSelectedDatabases").Length);
                Assert.False(start.Enabled);

                Harness.Click(main, "btnStructureConfigUnselectAllDb");
                Select(main, "lvwStructureConfigAvailableDatabases", "c");
                Harness.Click(main, "btnStructureConfigSelectDb");
                // A Snowflake-only selection enables Start and swaps the options: foreign keys
                // become unavailable and function definitions available.
                Assert.True(start.Enabled);
                Assert.False(Harness.Get<CheckBox>(main, "chkIncludeForeignKeys").Enabled);
                Assert.True(Harness.Get<CheckBox>(main, "chkIncludeFunctionDefs").Enabled);

                Select(main, "lvwStructureConfigSelectedDatabases", "c");
                Harness.Click(main, "btnStructureConfigUnselectDb");
                Select(main, "lvwStructureConfigAvailableDatabases", "d");
                Harness.Click(main, "btnStructureConfigSelectDb");
                // Database 'd' keeps its number 003 and shows as 'Unknown'; a single type is not
                // enough for Start when that type is unknown.
                Assert.Equal(new[] { "003|Unknown|d|v" }, Listed(main, "lvwStructureConfigSelectedDatabases"));
                Assert.False(start.Enabled);
            }
        }

        [Fact]
        public void IncludeAllOrNoneAndClearTheSchemaAndObjectFilters()
        {
            using (frmMain main = Harness.OpenMainForm())
            {
                // The seven include boxes that the all and none buttons set together.
                string[] includes = { "chkIncludeTables", "chkIncludeViews", "chkIncludeIndexes", "chkIncludeForeignKeys", "chkIncludeFunctionDefs", "chkIncludeProcedureDefs", "chkIncludeViewDefs" };
                Harness.Click(main, "btnIncludeNone");
                Assert.All(includes, name => Assert.False(Harness.Get<CheckBox>(main, name).Checked));
                Harness.Click(main, "btnIncludeAll");
                Assert.All(includes, name => Assert.True(Harness.Get<CheckBox>(main, name).Checked));

                Harness.Get<ComboBox>(main, "cboSchemaFilter").Text = "dbo";
                Harness.Get<ComboBox>(main, "cboObjectFilter").Text = "cust%";
                Harness.Click(main, "btnClearObjectAndSchemaFilters");
                Assert.Equal(string.Empty, Harness.Get<ComboBox>(main, "cboSchemaFilter").Text);
                Assert.Equal(string.Empty, Harness.Get<ComboBox>(main, "cboObjectFilter").Text);
            }
        }

        [Fact]
        public void OptionsSavesTheTextAndCompareUtilities()
        {
            using (frmMain main = Harness.OpenMainForm())
            {
                Harness.Answer = form =>
                {
                    // Handles only frmOptions: fills both utility paths and confirms with OK,
                    // after which both values must be in AppSettings.
                    if (!(form is frmOptions)) { return false; }
                    Harness.Get<TextBox>(form, "txtTextUtility").Text = "/usr/bin/editor";
                    Harness.Get<TextBox>(form, "txtCompareUtility").Text = "/usr/bin/diff";
                    Harness.Get<Button>(form, "btnOK").PerformClick();
                    return true;
                };
                Harness.Click(main, "tsmiToolsOptions");
                Assert.Equal("/usr/bin/editor", AppSettings.Application_TextUtility);
                Assert.Equal("/usr/bin/diff", AppSettings.Application_CompareUtility);
            }
        }

        [Fact]
        public void AboutShowsTheProgramsNameAndVersion()
        {
            using (frmMain main = Harness.OpenMainForm())
            {
                string version = null;
                Harness.Answer = form =>
                {
                    // Reads the version label when the about form appears and returns false for
                    // every form.
                    if (form is frmAbout) { version = Harness.Get<Label>(form, "lblVersion").Text; }
                    return false;
                };
                Harness.Click(main, "tsmiHelpAbout");
                Assert.Contains("About dbAlign", Harness.Dialogs);
                // The label must read 'version ' plus the application's assembly version, so it
                // follows the build number.
                Assert.Equal("version " + typeof(frmMain).Assembly.GetName().Version, version);
            }
        }

        [Fact]
        public void ASnowflakeConnectionStringMayNameItsInformationSchema()
        {
            // A second '|' part is split off the connection string as the Snowflake information
            // schema; the SYVOLIA flag is still true for this lower-case name.
            clsConnection connection = new clsConnection("prod", "Driver={x};Database=y|syvolia_info");
            Assert.Equal("Driver={x};Database=y", connection.Connection);
            Assert.Equal("syvolia_info", connection.SnowflakeInformationSchema);
            Assert.True(connection.IsSnowflakeInformationSchemaSYVOLIA);

            // Without a second part the schema is the empty string and the flag is false.
            connection = new clsConnection("dev", "Data Source=a");
            Assert.Equal("Data Source=a", connection.Connection);
            Assert.Equal(string.Empty, connection.SnowflakeInformationSchema);
            Assert.False(connection.IsSnowflakeInformationSchemaSYVOLIA);
        }
    }
}
