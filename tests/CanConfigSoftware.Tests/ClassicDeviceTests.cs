/*
 * Runs the main window against an adapter fixture made in classic mode. IClassFixture shares that
 * fixture across the class and disposes it afterwards. The test connects and checks that all
 * twenty protocol boxes are locked to their first entry. It then sends one frame from the first
 * send row and checks both the received-frames grid and the log window's send and receive lines.
 */
using System;
using System.Linq;
using CanConfigSoftware.SunnyUI;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using Xunit;
using static CanConfigSoftware.Tests.MainWindowTests;

namespace CanConfigSoftware.Tests
{
    /// <summary>The main window against the stand-in as an older classic-CAN device.</summary>
    public class ClassicDeviceTests : IClassFixture<ClassicDeviceTests.ClassicAdapter>
    {
        public class ClassicAdapter : IDisposable
        {
            public Adapter Adapter = new Adapter(classic: true);
            public void Dispose() => Adapter.Dispose();
        }

        private readonly Adapter adapter;

        public ClassicDeviceTests(ClassicAdapter fixture)
        {
            adapter = fixture.Adapter;
        }

        [Fact]
        public void ProtocolLocksToCanFramesAre17BytesAndTheLogShowsThem()
        {
            Ui.Run(() =>
            {
                ClearSaved();
                var frm = Start();
                try
                {
                    Connect(frm, adapter.Port);
                    Assert.True(DelegateMethod.IsCanType);
                    Assert.All(Enumerable.Range(1, 20), i =>
                    {
                        var cb = Ui.Find<UIComboBox>(frm, "uiCbProtocol" + i);
                        Assert.Equal((0, false), (cb.SelectedIndex, cb.Enabled));
                    });

                    Ui.Find<UIHeaderButton>(frm, "uiBtnShowLogs").PerformClick();
                    var logs = Ui.Find<UITextBox>(Ui.OpenForm<FrmLogs>(), "uiTxtLogs");
                    Ui.Find<UICheckBox>(frm, "uiPMck01").Checked = true;
                    Ui.Find<UITextBox>(frm, "uiPMtxtFrameID01").Text = "07 FF";
                    Ui.Find<UITextBox>(frm, "uiPMtxt01").Text = "01 02";
                    Ui.Find<UIButton>(frm, "uiPMbtnSend01").PerformClick();
                    var grid = Ui.Find<UIDataGridView>(frm, "uiDgvPM");
                    // The grid must reach two rows and the log must show a receive line before the
                    // checks below run. The ID typed as 07 FF is expected to show padded to four
                    // bytes.
                    Assert.True(Ui.WaitFor(() => grid.Rows.Count == 2 && logs.Text.Contains("接收：")));
                    Assert.Equal("00 00 07 FF", grid.Rows[1].Cells["pFrameID"].Value);

                    // The same 17 bytes must appear both as sent and as received: the ID bytes 07
                    // FF and the data 01 02, followed by six zero bytes.
                    var frame = "AA 00 00 08 00 00 07 FF 01 02 00 00 00 00 00 00 7A";
                    var lines = logs.Text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    Assert.Contains(lines, l => l.EndsWith("发送：" + frame));
                    Assert.Contains(lines, l => l.EndsWith("接收：" + frame));
                }
                finally
                {
                    // Stop sits in finally so that it runs even when an assertion throws.
                    Stop(frm);
                }
            });
        }
    }
}
