/*
 * Starts the main window as the program does and checks connecting, reconnecting, the mode chosen
 * in the port dialog, and how presets and language survive a restart. Its static helpers are
 * shared with MainJobsTests. ClearSaved removes saved files, Start shows a window and pumps
 * pending messages, and Connect answers the port dialog. Stop shuts the port before closing the
 * window. FrmMain.spd is static, so every test calls Stop in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CanConfigSoftware.SunnyUI;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using Xunit;

namespace CanConfigSoftware.Tests
{
    /// <summary>The main window as Program starts it, against the adapter stand-in.</summary>
    public class MainWindowTests : IClassFixture<MainWindowTests.FdAdapter>
    {
        /// <summary>
        /// xUnit creates one of these per test class and disposes it after the class's last test,
        /// so all tests in the class share the adapter and its port.
        /// </summary>
        public class FdAdapter : IDisposable
        {
            public Adapter Adapter = new Adapter();
            public void Dispose() => Adapter.Dispose();
        }

        private readonly Adapter adapter;

        public MainWindowTests(FdAdapter fixture)
        {
            adapter = fixture.Adapter;
        }

        /// <summary>
        /// The folder the main window saves presets and language into, and the folder ClearSaved
        /// deletes from.
        /// </summary>
        public const string SavedFolder = "C:\\Users\\newCANConfigSoft\\";

        /// <summary>Removes the presets and language that an earlier close saved.</summary>
        public static void ClearSaved()
        {
            // A file left by an earlier close would otherwise be restored by the next Start.
            foreach (var f in new[] { "TMSendData.txt", "PMSendData.txt", "Language.txt" }) File.Delete(SavedFolder + f);
        }

        public static FrmMain Start()
        {
            var frm = new FrmMain();
            frm.Show();
            // Pumps pending messages once, so the window's startup handling has run before a test
            // reads its controls.
            Application.DoEvents();
            return frm;
        }

        /// <summary>Closes the port the main window shares, as a user leaving the program would.</summary>
        public static void Stop(FrmMain frm)
        {
            // The receive thread is stopped before the port is closed. The port object is static,
            // so the next window would find it as this one left it.
            FrmMain.spd.StopDataRecThread();
            FrmMain.spd.CloseSerialPort();
            frm.Close();
        }

        /// <summary>
        /// Control.OnClick is protected, so reflection raises the click on switches, labels and
        /// check boxes, which are not clicked through PerformClick here.
        /// </summary>
        public static void Click(Control c)
            => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });

        /// <summary>连接设备 with the port dialog answered: the stand-in's port, in the given mode.</summary>
        public static void Connect(FrmMain frm, string port, int mode = 0)
        {
            // The answer is registered before the click that shows the dialog. Mode 0 connects as
            // a transceiver and mode 1 in configuration mode, as the tests below show.
            Ui.WhenShown(f => f is FrmSerialPortSet, f =>
            {
                Ui.Find<UIComboBox>(f, "uiCbPort").Text = port;
                Ui.Find<UIComboBox>(f, "uiCbMode").SelectedIndex = mode;
                Ui.Find<UIButton>(f, "uiBtnOpen").PerformClick();
            });
            Ui.Find<UIHeaderButton>(frm, "uibtnSearch").PerformClick();
        }

        [Fact]
        public void ClosingSavesRowsAndTheNextStartRestoresThemInTheSavedLanguage()
        {
            Ui.Run(() =>
            {
                ClearSaved();
                try
                {
                    var frm = Start();
                    // A first start with no saved language shows the Chinese labels.
                    Assert.Equal("连接设备", Ui.Find<UIHeaderButton>(frm, "uibtnSearch").Text);
                    Ui.Find<UITextBox>(frm, "uiTMtxt03").Text = "41 42";
                    Ui.Find<UICheckBox>(frm, "uiTMck03").Checked = true;
                    Ui.Find<UITextBox>(frm, "uiPMtxtFrameID02").Text = "01 23";
                    Ui.Find<UITextBox>(frm, "uiPMtxt02").Text = "11 22";
                    Ui.Find<UIComboBox>(frm, "uiPMcbEFrame02").SelectedIndex = 1;
                    Ui.WhenShown(f => f is FrmLanguage, f =>
                    {
                        Ui.Find<UIComboBox>(f, "uiCbLanguage").SelectedIndex = 1;
                        Ui.Find<UIButton>(f, "uiBtnOk").PerformClick();
                    });
                    // Choosing index 1 relabels the open main window at once.
                    Ui.Find<UIHeaderButton>(frm, "uiBtnLanguage").PerformClick();
                    Assert.Equal("JoinDevice", Ui.Find<UIHeaderButton>(frm, "uibtnSearch").Text);
                    frm.Close();

                    // Resetting the static index makes the second window rely on the saved
                    // language file rather than on the value still in memory.
                    Languages.LanguageIndex = 0;
                    frm = Start();
                    Assert.Equal("JoinDevice", Ui.Find<UIHeaderButton>(frm, "uibtnSearch").Text);
                    // Rows typed before closing come back, including a check box and a combo
                    // selection.
                    Assert.Equal("41 42", Ui.Find<UITextBox>(frm, "uiTMtxt03").Text);
                    Assert.True(Ui.Find<UICheckBox>(frm, "uiTMck03").Checked);
                    Assert.Equal("01 23", Ui.Find<UITextBox>(frm, "uiPMtxtFrameID02").Text);
                    Assert.Equal("11 22", Ui.Find<UITextBox>(frm, "uiPMtxt02").Text);
                    Assert.Equal(1, Ui.Find<UIComboBox>(frm, "uiPMcbEFrame02").SelectedIndex);
                    frm.Close();
                }
                finally
                {
                    // Removes the files this test saved, so later starts begin with empty rows.
                    ClearSaved();
                    Languages.LanguageIndex = 0;
                }
            });
        }

        [Fact]
        public void ConnectingInTransceiverModeShowsOnlineAndTheVersion()
        {
            Ui.Run(() =>
            {
                var frm = Start();
                try
                {
                    Connect(frm, adapter.Port);
                    Assert.Equal("在线", Ui.Find<UILabel>(frm, "uilblState").Text);
                    // The version label and the port settings in the tips come from the connection
                    // just opened.
                    Assert.Equal("版本号：V2.1", Ui.Find<UIPanel>(frm, "uiPVer").Text);
                    Assert.StartsWith(adapter.Port + " 已打开,9600,8,1,无校验", Ui.Find<UILabel>(frm, "uilblTips").Text);
                    Assert.False(DelegateMethod.IsOldDev);

                    // The switch closes the port and opens it again.
                    var sw = Ui.Find<UISwitch>(frm, "uiSActive");
                    // Each click toggles the port: first closed and offline, then open and online.
                    Click(sw);
                    Assert.False(FrmMain.spd.GetIsOpen());
                    Assert.Equal("离线", Ui.Find<UILabel>(frm, "uilblState").Text);
                    Click(sw);
                    Assert.True(FrmMain.spd.GetIsOpen());
                    Assert.Equal("在线", Ui.Find<UILabel>(frm, "uilblState").Text);
                }
                finally
                {
                    Stop(frm);
                }
            });
        }

        [Fact]
        public void ConnectingAgainAfterStopStaysOnline()
        {
            Ui.Run(() =>
            {
                var frm = Start();
                try
                {
                    Connect(frm, adapter.Port);
                    // The stopped receive thread must not report the port as lost. Its report races
                    // the reconnect, so the round is repeated.
                    for (int i = 0; i < 3; i++)
                    {
                        Ui.Find<UIButton>(frm, "uiPMbtnStop").PerformClick();
                        Connect(frm, adapter.Port);
                        // The wait is expected to run out. Its result is not checked, only the
                        // state it leaves.
                        Ui.WaitFor(() => Ui.Find<UILabel>(frm, "uilblState").Text != "在线", 500);
                        Assert.Equal("在线", Ui.Find<UILabel>(frm, "uilblState").Text);
                        Assert.Contains("已打开", Ui.Find<UILabel>(frm, "uilblTips").Text);
                    }
                }
                finally
                {
                    Stop(frm);
                }
            });
        }

        [Fact]
        public void ConnectingInConfigurationModeOpensTheParameterWindow()
        {
            Ui.Run(() =>
            {
                var frm = Start();
                try
                {
                    FrmParameterSet shown = null;
                    // The parameter window is closed as soon as it shows, so Connect returns and
                    // the test goes on.
                    Ui.WhenShown(f => f is FrmParameterSet, f => { shown = (FrmParameterSet)f; f.Close(); });
                    Connect(frm, adapter.Port, 1);
                    Assert.NotNull(shown);
                    // MODE is static, so the finally block sets it back to 0.
                    Assert.Equal(1, DelegateMethod.MODE);
                }
                finally
                {
                    DelegateMethod.MODE = 0;
                    Stop(frm);
                }
            });
        }

        [Fact]
        public void APortThatWillNotOpenKeepsTheDialog()
        {
            Ui.Run(() =>
            {
                var frm = Start();
                try
                {
                    FrmSerialPortSet dialog = null;
                    Ui.WhenShown(f => f is FrmSerialPortSet, f =>
                    {
                        dialog = (FrmSerialPortSet)f;
                        // A port name expected not to exist, so opening fails.
                        Ui.Find<UIComboBox>(f, "uiCbPort").Text = "/dev/ttyUSB77";
                        Ui.Find<UIButton>(f, "uiBtnOpen").PerformClick();
                        Assert.True(Ui.TipShown("串口打开失败，请检查是否存在或已被打开！"));
                        // The dialog stays open after the failure so that another port can be
                        // tried. Cancel then closes it, and the main window stays offline.
                        Assert.True(f.Visible);
                        Ui.Find<UIButton>(f, "uiBtnCancel").PerformClick();
                    });
                    Ui.Find<UIHeaderButton>(frm, "uibtnSearch").PerformClick();
                    Assert.NotNull(dialog);
                    Assert.Equal("离线", Ui.Find<UILabel>(frm, "uilblState").Text);
                }
                finally
                {
                    Stop(frm);
                }
            });
        }
    }
}
