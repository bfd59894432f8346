/*
 * Drives the parameter window end to end through the main window. Each test connects to the
 * Adapter's port, clicks the parameter button and runs its checks inside the parameter window once
 * its first device read has reported. The helpers find controls by name anywhere in a form and
 * type, click or pick combo entries, so every check goes through the same handlers a user's action
 * would. A new Adapter per test keeps device state from carrying over. DelegateMethod.MODE is
 * static, so it is set just before the window opens and always put back to 0 afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CanConfigSoftware.SunnyUI;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using Xunit;
using static CanConfigSoftware.Tests.MainWindowTests;

namespace CanConfigSoftware.Tests
{
    /// <summary>The parameter window as the main window opens it, against the adapter stand-in.</summary>
    public class ParameterSetTests : IDisposable
    {
        // Each test starts with the device at its defaults.
        private readonly Adapter adapter = new Adapter();

        /// <summary>
        /// xUnit builds a new instance for every test and disposes it afterwards, so each adapter
        /// serves exactly one test.
        /// </summary>
        public void Dispose() => adapter.Dispose();

        /// <summary>连接设备, then 参数配置; the job runs in the window, which is closed after it.</summary>
        private void InWindow(Action<FrmParameterSet> job, int mode = 0)
        {
            Ui.Run(() =>
            {
                ClearSaved();
                var frm = Start();
                try
                {
                    Connect(frm, adapter.Port);
                    // As the tests use it, 0 opens the thin layout and 1 the pro layout; it must
                    // be set before the click below so the window opens in the chosen layout.
                    DelegateMethod.MODE = mode;
                    var ran = false;
                    // The window reads the device once it shows; the job starts when that is done.
                    Ui.WhenShown(f => f is FrmParameterSet && T(f, "uilblTips").EndsWith("！"), f => { ran = true; try { job((FrmParameterSet)f); } finally { f.Close(); } });
                    Ui.Find<UIHeaderButton>(frm, "uiBtnParameterSet").PerformClick();
                    // Fails the test when the window never showed or never finished its first
                    // read, instead of passing with no checks run.
                    Assert.True(ran);
                }
                finally
                {
                    // Reset even on failure because MODE is static and shared by every later test.
                    DelegateMethod.MODE = 0;
                    Stop(frm);
                }
            });
        }

        /// <summary>
        /// Find with true searches nested panels too; indexing [0] throws when no control has that
        /// name, so a renamed control fails the test loudly.
        /// </summary>
        private static string T(Control f, string name) => f.Controls.Find(name, true)[0].Text;
        private static void Set(Control f, string name, string text) => f.Controls.Find(name, true)[0].Text = text;
        private static void Press(Control f, string name) => ((Button)f.Controls.Find(name, true)[0]).PerformClick();
        private static int Index(Control f, string name) => ((ComboBox)f.Controls.Find(name, true)[0]).SelectedIndex;
        /// <summary>
        /// Setting SelectedIndex raises the combo's change handlers, as a user's pick would.
        /// </summary>
        private static void Select(Control f, string name, int i) => ((ComboBox)f.Controls.Find(name, true)[0]).SelectedIndex = i;

        [Fact]
        public void ThinModeReadsTheDeviceOnOpenAndWritesWhatWasTyped()
        {
            InWindow(f =>
            {
                // Thin-mode defaults the window shows after its first read: serial 9600, both
                // intervals 10, CAN rates 500 and 2000.
                Assert.Equal(("9600", "10", "10", "500", "2000"), (T(f, "uicbTMBaudRate"), T(f, "uitxtTMRecInterval"), T(f, "uitxtTMSendInterval"), T(f, "uiCbSMBaudAd"), T(f, "uiCbSMBaudDd")));
                Assert.Equal((1, 0), (Index(f, "uiCbSMProtocol"), Index(f, "uiCbFrameType")));
                Assert.Equal("00 00 00 00", T(f, "uiTxtFrameID"));

                Set(f, "uitxtTMRecInterval", "20");
                Set(f, "uitxtTMSendInterval", "30");
                Set(f, "uiCbSMBaudAd", "250");
                Select(f, "uiCbFrameType", 1);
                Set(f, "uiTxtFrameID", "00 00 01 23");
                Press(f, "uiBtnWrite");
                Assert.EndsWith("数据写入成功！", T(f, "uilblTips"));

                // Two boxes are emptied before the read, so they can only match below if the read
                // refills them from the device.
                Set(f, "uitxtTMRecInterval", "");
                Set(f, "uiCbSMBaudAd", "");
                Press(f, "uiBtnRead");
                Assert.EndsWith("数据读取完成！", T(f, "uilblTips"));
                Assert.Equal(("20", "30", "250", "00 00 01 23"), (T(f, "uitxtTMRecInterval"), T(f, "uitxtTMSendInterval"), T(f, "uiCbSMBaudAd"), T(f, "uiTxtFrameID")));
                Assert.Equal(1, Index(f, "uiCbFrameType"));

                // An ID of more than eight hex digits stops the write, which is then reported as failed.
                Set(f, "uiTxtFrameID", "1 23 45 67 89");
                Press(f, "uiBtnWrite");
                Assert.EndsWith("数据写入失败！", T(f, "uilblTips"));
            });
        }
    
        [Fact]
        public void ProModeReadsWritesAndSwitchesToThinModeAndBack()
        {
            InWindow(f =>
            {
                // Pro-mode defaults after the first read, including the tail byte 7A.
                Assert.Equal(("9600", "10", "500", "2000", "7A"), (T(f, "uiCbPMBaudRate"), T(f, "uitxtPMRecInterval"), T(f, "uiCbCanBaudRate1"), T(f, "uiCbCanFdBaud"), T(f, "uitxtTail")));
                // 连接设备 set MODE=2 and MODE2=1,122 on the device before this window opened.
                Assert.Equal((1, 2, 1), (Index(f, "uiCbProtocol"), Index(f, "uiCbDataModeEnable"), Index(f, "uiCbMode2Enable")));

                Set(f, "uitxtPMRecInterval", "15");
                Select(f, "uiCbWorkMode1", 1);
                Set(f, "uitxtTail", "0D");
                Press(f, "uiBtnWrite");
                Assert.EndsWith("数据写入成功！", T(f, "uilblTips"));

                // uiBtnSMode toggles between the two panels. The 15 typed in the pro box shows in
                // the thin box, so both layouts hold the same values.
                Press(f, "uiBtnSMode");
                Assert.True(f.Controls.Find("uiPTMode", true)[0].Visible);
                Assert.Equal("15", T(f, "uitxtTMRecInterval"));
                Press(f, "uiBtnSMode");
                Assert.True(f.Controls.Find("uiPPMode", true)[0].Visible);
                Assert.Equal(("15", 1, "0D"), (T(f, "uitxtPMRecInterval"), Index(f, "uiCbWorkMode1"), T(f, "uitxtTail")));

                // ZZ is not hex, so the window refuses to write the tail and reports failure.
                Set(f, "uitxtTail", "ZZ");
                Press(f, "uiBtnWrite");
                Assert.EndsWith("数据写入失败！", T(f, "uilblTips"));

                // The receive interval is rounded up the same under a culture with a decimal comma.
                var culture = Thread.CurrentThread.CurrentCulture;
                // de-DE uses a comma as its decimal separator. Picking baud index 0 makes the
                // window recompute the receive interval, which must still come out as 9.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    Select(f, "uiCbPMBaudRate", 0);
                    Assert.Equal("9", T(f, "uitxtPMRecInterval"));
                }
                finally
                {
                    // Restored in finally so later tests on this thread keep their culture.
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }, mode: 1);
        }

        [Fact]
        public void FactoryResetBringsTheDefaultsBack()
        {
            InWindow(f =>
            {
                // The write and read confirm 40 is really stored, so the later 10 can only come
                // from the reset.
                Set(f, "uitxtTMRecInterval", "40");
                Press(f, "uiBtnWrite");
                Press(f, "uiBtnRead");
                Assert.Equal("40", T(f, "uitxtTMRecInterval"));
                Press(f, "uiBtnDefault");
                Assert.EndsWith("恢复出厂设置成功！", T(f, "uilblTips"));
                // After the reset the host's own port is back at the default 9600 too.
                Assert.Equal(9600, FrmMain.spd.sPort.BaudRate);
                Press(f, "uiBtnRead");
                Assert.Equal("10", T(f, "uitxtTMRecInterval"));
            });
        }

        /// <summary>
        /// Shows the detailed parameter window and returns its text. The handler is registered
        /// before the click so it can copy the text and close the window. Returns null if that
        /// window never appears.
        /// </summary>
        private static string Detail(FrmParameterSet f)
        {
            string text = null;
            Ui.WhenShown(d => d is FrmDetailedParam, d => { text = T(d, "uiTxtDetail"); d.Close(); });
            Click(f.Controls.Find("uiLblDetail", true)[0]);
            return text;
        }

        [Fact]
        public void ExportThenImportGivesBackTheBoxesInBothModes()
        {
            InWindow(f =>
            {
                var path = Path.Combine(Path.GetTempPath(), "can-params.txt");
                // Deleted first so the import below can only read what this export wrote.
                File.Delete(path);
                Ui.AnswerFileDialog(path);
                Press(f, "uiBtnExport");
                var detail = Detail(f);
                // The detail text lists the data-phase timing the export saw, which the import
                // must reproduce.
                Assert.Contains("数据域波特率:\r\n波特率:2000000，Tsjw:1，TBS1:23，TBS2:6，BRP:1", detail);
                Set(f, "uitxtTMSendInterval", "99");
                Set(f, "uiCbSMBaudDd", "1000");
                Ui.AnswerFileDialog(path);
                Press(f, "uiBtnImport");
                // Import restores the exported 10 and 2000 over the values typed after the export.
                Assert.Equal(("10", "2000"), (T(f, "uitxtTMSendInterval"), T(f, "uiCbSMBaudDd")));
                Assert.Equal(detail, Detail(f));

                var wrong = Path.Combine(Path.GetTempPath(), "can-params-wrong.txt");
                // A file whose content is not an exported parameter set shows the content-error
                // tip.
                File.WriteAllText(wrong, "SOMETHING,1,2");
                Ui.AnswerFileDialog(wrong);
                Press(f, "uiBtnImport");
                Assert.True(Ui.TipShown("文件内容错误，请检查文件内容！"));

                // Switches to the other panel and repeats the round trip with its own boxes.
                Press(f, "uiBtnSMode");
                File.Delete(path);
                Ui.AnswerFileDialog(path);
                Press(f, "uiBtnExport");
                Set(f, "uitxtPMSendInterval", "77");
                Select(f, "uiCbParityBit", 2);
                Ui.AnswerFileDialog(path);
                Press(f, "uiBtnImport");
                Assert.Equal(("10", 0), (T(f, "uitxtPMSendInterval"), Index(f, "uiCbParityBit")));
            });
        }

        [Fact]
        public void FiltersAreAddedUpToTheLimitWrittenAndDeletedPerChannel()
        {
            InWindow(f =>
            {
                var grid = (DataGridView)f.Controls.Find("uiDgvFilter1", true)[0];
                Assert.Equal(0, grid.Rows.Count);
                // Each channel holds at most 14 filters; the 15th add only shows the full tip.
                for (var i = 0; i < 14; i++) Press(f, "uiBtnAdd");
                Assert.Equal(14, grid.Rows.Count);
                Press(f, "uiBtnAdd");
                Assert.True(Ui.TipShown("滤波器数量已满！"));
                grid.Rows[2].Cells[4].Value = "00 00 01 23";
                Press(f, "uiBtnWrite");
                Press(f, "uiBtnRead");
                Assert.Equal(14, grid.Rows.Count);
                // Column 0 numbers filters from 1 in two digits, so row index 2 is 03. Column 4
                // holds the ID typed above, which survives the write and read.
                Assert.Equal(("03", "00 00 01 23"), (grid.Rows[2].Cells[0].Value, grid.Rows[2].Cells[4].Value));

                grid.ClearSelection();
                grid.Rows[2].Selected = true;
                Press(f, "uiBtnDel");
                Assert.True(Ui.TipShown("删除成功！"));
                Press(f, "uiBtnRead");
                Assert.Equal(13, grid.Rows.Count);
                // After deletion 13 rows come back and no row is 03, so the remaining filters keep
                // their numbers rather than being renumbered.
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "03");

                // Channel 2 has its own grid.
                Select(f, "uiCbChannel", 1);
                Assert.True(f.Controls.Find("uiPCanFilter2", true)[0].Visible);
                var grid2 = (DataGridView)f.Controls.Find("uiDgvFilter2", true)[0];
                Press(f, "uiBtnAdd2");
                Press(f, "uiBtnWrite");
                Press(f, "uiBtnRead");
                Assert.Equal(1, grid2.Rows.Count);
                Assert.Equal(13, grid.Rows.Count);
            }, mode: 1);
        }

        [Fact]
        public void CalculatorsHandTheChosenRatesToTheBoxesAndTheWrite()
        {
            InWindow(f =>
            {
                // Registered before the click that opens the calculator: it picks 250 and 1000,
                // calculates and confirms.
                Ui.WhenShown(c => c is FrmBaudCalculator, c =>
                {
                    Set(c, "uiCbBaud1", "250");
                    Set(c, "uiCbBaud2", "1000");
                    Press(c, "uiBtnCalc");
                    Press(c, "uiBtnOk");
                });
                Press(f, "uiBtnCalc");
                Assert.Equal(("250", "1000"), (T(f, "uiCbCanBaudRate1"), T(f, "uiCbCanFdBaud")));
                var detail = Detail(f);
                // The detail text starts with the 60 MHz clock and the 250 kbps arbitration rate
                // in bits per second.
                Assert.StartsWith("时钟:60MHz\r\n仲裁域波特率:\r\n波特率:250000，", detail);
                Assert.Contains("数据域波特率:\r\n波特率:1000000，", detail);
                Press(f, "uiBtnWrite");
                Press(f, "uiBtnRead");
                Assert.Equal(("250", "1000"), (T(f, "uiCbCanBaudRate1"), T(f, "uiCbCanFdBaud")));

                // Protocol index 0 makes the same button open FrmOldBaudCalc, which sets only the
                // single rate.
                Select(f, "uiCbProtocol", 0);
                Ui.WhenShown(c => c is FrmOldBaudCalc, c =>
                {
                    Set(c, "uiCbBaud1", "125");
                    Press(c, "uiBtnCalc");
                    Press(c, "uiBtnOk");
                });
                Press(f, "uiBtnCalc");
                Assert.Equal("125", T(f, "uiCbCanBaudRate1"));
            }, mode: 1);
        }
    }
}
