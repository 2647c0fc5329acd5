using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dbAlign.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartShowsSelectDatabasesRestoresFilterHistoryAndAsksForAFile()
        {
            AppSettings.Application_FilterSchemasLike = "dbo\tsales%";
            AppSettings.Application_Filter_Indexes = "^ix";
            using (frmMain main = Harness.OpenMainForm())
            {
            Assert.Equal(new object[] { "dbo", "sales%" }, Harness.Get<ComboBox>(main, "cboSchemaFilter").Items.Cast<object>());
            Assert.Equal(new object[] { "^ix" }, Harness.Get<ComboBox>(main, "cboFilterIndex").Items.Cast<object>());
            TabControl tabs = Harness.Get<TabControl>(main, "tabMain");
            Assert.Equal(new[] { Harness.Get<TabPage>(main, "tpgMainSelectDbs") }, tabs.TabPages.Cast<TabPage>());
            Assert.Contains("Open Existing dbAlign Connection File", Harness.Dialogs);
            }
        }

        [Fact]
        public void FileExitClosesTheMainForm()
        {
            frmMain main = Harness.OpenMainForm();
            Harness.Click(main, "tsmiFileExit");
            Assert.True(main.IsDisposed);
        }
    }
}
