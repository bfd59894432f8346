/*
 * Drives three secondary windows directly and checks the static state they share through
 * DelegateMethod and Languages. The filter window checks hex ID ranges and adds rules to the
 * static recFilterDisplayList, which a new window reads back into its grid. The language window
 * saves the choice and relabels open windows through delegates. The logs window takes lines from
 * other threads until it closes, and each test resets the statics it changed.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CanConfigSoftware.SunnyUI;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using Xunit;

namespace CanConfigSoftware.Tests
{
    public class DialogTests
    {
        [Fact]
        public void FilterRulesAreAddedCheckedAndDeleted()
        {
            Ui.Run(() =>
            {
                // Index 0 selects the Chinese texts the assertions compare against.
                Languages.LanguageIndex = 0;
                // The rule list is static, so rules left by another test would shift the indexes
                // checked below.
                DelegateMethod.recFilterDisplayList.Clear();
                var frm = new FrmFilterDisplay();
                frm.Show();
                var min = Ui.Find<UITextBox>(frm, "uiTxtMinId");
                var max = Ui.Find<UITextBox>(frm, "uiTxtMaxId");
                var eFrame = Ui.Find<UIComboBox>(frm, "uiCbEFrame");
                var type = Ui.Find<UIComboBox>(frm, "uiCbType");
                var add = Ui.Find<UIButton>(frm, "uiBtnAdd");

                add.PerformClick();
                Assert.True(Ui.TipShown("ID不能为空！"));
                // Bounds are hex: 0x200 is above 0x1FF, so the range is refused.
                min.Text = "200"; max.Text = "1FF";
                add.PerformClick();
                Assert.True(Ui.TipShown("范围输入错误！"));
                // A non-hex digit gets the same message. The first message is still open, so two
                // open forms carry that title.
                max.Text = "2G0";
                add.PerformClick();
                Assert.Equal(2, Application.OpenForms.Cast<Form>().Count(f => f.Text == "范围输入错误！"));
                // Lowercase hex is accepted, which leaves only the missing type to report.
                max.Text = "2ff";
                add.PerformClick();
                Assert.True(Ui.TipShown("请选择类型！"));
                Assert.Empty(DelegateMethod.recFilterDisplayList);

                // Frame index 1 is stored as 扩展帧 and type index 0 as cType true.
                eFrame.SelectedIndex = 1; type.SelectedIndex = 0;
                add.PerformClick();
                // Equal bounds make a valid one-ID range, and type index 1 is stored as false.
                min.Text = "10"; max.Text = "10"; eFrame.SelectedIndex = 2; type.SelectedIndex = 1;
                add.PerformClick();
                var rule = DelegateMethod.recFilterDisplayList[0];
                Assert.Equal((1, 0x200, 0x2FF, "扩展帧", true), (rule.cId, rule.cMinId, rule.cMaxId, rule.cEFrame, rule.cType));
                Assert.False(DelegateMethod.recFilterDisplayList[1].cType);
                frm.Close();

                // Opened again it shows the list as it stands; 删除 asks first.
                frm = new FrmFilterDisplay();
                frm.Show();
                var grid = Ui.Find<UIDataGridView>(frm, "uiDgvRules");
                Assert.Equal(2, grid.Rows.Count);
                // The grid shows the range in uppercase hex, although the bound was typed in
                // lowercase.
                Assert.Equal("200-2FF", grid.Rows[0].Cells["cShowId"].Value);
                // The handler is private, so it is called by reflection with a click on column 4
                // of row 0. Declining the question leaves the list as it was.
                var delete = typeof(FrmFilterDisplay).GetMethod("uiDgvRules_CellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Ui.Answer(false);
                delete.Invoke(frm, new object[] { grid, new DataGridViewCellEventArgs(4, 0) });
                Assert.Equal(2, DelegateMethod.recFilterDisplayList.Count);
                Ui.Answer(true);
                delete.Invoke(frm, new object[] { grid, new DataGridViewCellEventArgs(4, 0) });
                Assert.Single(DelegateMethod.recFilterDisplayList);
                // The rule that remains is renumbered from 1, both in the list and in the grid.
                Assert.Equal((1, 0x10), (DelegateMethod.recFilterDisplayList[0].cId, DelegateMethod.recFilterDisplayList[0].cMinId));
                Assert.Equal("1", grid.Rows[0].Cells["cId"].Value.ToString());
                DelegateMethod.recFilterDisplayList.Clear();
            });
        }

        [Fact]
        public void LanguageChoiceIsSavedAndRelabelsOpenWindows()
        {
            Ui.Run(() =>
            {
                var file = "C:\\Users\\newCANConfigSoft\\Language.txt";
                string relabelled = null;
                // The hook reads the logs label at the moment the main window would be relabelled,
                // so it shows that the index has changed before the hook runs.
                DelegateMethod.LoadFrmMainLanguage = m => relabelled = Languages.GetGlobalText("日志");
                var logs = new FrmLogs();
                logs.Show();
                try
                {
                    var frm = new FrmLanguage();
                    frm.Show();
                    Ui.Find<UIComboBox>(frm, "uiCbLanguage").SelectedIndex = 1;
                    Ui.Find<UIButton>(frm, "uiBtnOk").PerformClick();

                    Assert.Equal(1, Languages.LanguageIndex);
                    // The choice is saved as its index in plain text.
                    Assert.Equal("1", File.ReadAllText(file));
                    Assert.Equal("Logs", relabelled);
                    Assert.Equal("Logs", logs.Text);
                    Assert.True(frm.IsDisposed);

                    frm = new FrmLanguage();
                    frm.Show();
                    Ui.Find<UIComboBox>(frm, "uiCbLanguage").SelectedIndex = 0;
                    // Cancel throws away the new selection, so the index stays 1.
                    Ui.Find<UIButton>(frm, "uiBtnCancel").PerformClick();
                    Assert.Equal(1, Languages.LanguageIndex);
                }
                finally
                {
                    // These reset even on failure, so that later tests start in index 0 with no
                    // saved file.
                    Languages.LanguageIndex = 0;
                    File.Delete(file);
                    DelegateMethod.LoadFrmMainLanguage = null;
                }
            });
        }

        [Fact]
        public void LogsWindowAppendsLinesFromWorkerThreadsUntilClosed()
        {
            Ui.Run(() =>
            {
                Languages.LanguageIndex = 0;
                var frm = new FrmLogs();
                frm.Show();
                var text = Ui.Find<UITextBox>(frm, "uiTxtLogs");
                // Both lines come from a thread other than the window's own, and they must appear
                // in the order they were sent.
                var worker = new Thread(() => { DelegateMethod.ShowLogs("10:00:00.000 发送：AA 01\r\n"); DelegateMethod.ShowLogs("10:00:00.010 接收：AA 01\r\n"); });
                worker.Start();
                Assert.True(Ui.WaitFor(() => text.Text.Contains("接收：AA 01")));
                Assert.StartsWith("10:00:00.000 发送：AA 01", text.Text);

                Ui.Find<UIButton>(frm, "uiBtnClearLogs").PerformClick();
                Assert.Equal("", text.Text);
                frm.Close();
                // Closing unhooks both delegates, so later callers find null rather than the
                // closed window.
                Assert.Null(DelegateMethod.ShowLogs);
                Assert.Null(DelegateMethod.LoadFrmLogsLanguage);
            });
        }
    }
}
