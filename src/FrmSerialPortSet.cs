/*
 * Lets the user choose port, baud rate, data bits, stop bits, parity and mode, then reopens the
 * serial port object shared through FrmMain.spd with those settings. The open button stops that
 * object's receive thread and closes its port before applying the new parameters and opening it.
 * On success it stores the mode and open state in DelegateMethod statics, reports a status line
 * and closes the form. On failure it shows a warning and stays open.
 */
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using System;
using System.IO.Ports;

namespace CanConfigSoftware.SunnyUI
{
    /// <summary>
    /// 连接设备：选择串口参数与模式，打开主窗体共用的串口
    /// </summary>
    public partial class FrmSerialPortSet : UIForm
    {
        public FrmSerialPortSet()
        {
            InitializeComponent();
            LoadLanguage();
            InitComboBox();
        }

        private void LoadLanguage()
        {
            Text = Languages.GetGlobalText("连接设备");
            uiLblPort.Text = Languages.GetGlobalText("串口");
            uiLblBaud.Text = Languages.GetGlobalText("波特率");
            uiLblDataBits.Text = Languages.GetGlobalText("数据位");
            uiLblStopBits.Text = Languages.GetGlobalText("停止位");
            uiLblParity.Text = Languages.GetGlobalText("校验位");
            uiLblMode.Text = Languages.GetGlobalText("模式");
            uiBtnOpen.Text = Languages.GetGlobalText("打开");
            uiBtnCancel.Text = Languages.GetGlobalText("取消");
        }

        /// <summary>
        /// The port list holds the names present when the form is created. If there are none, no
        /// port is selected and opening falls into the warning path. Parity items come from
        /// GetStrParityBit, so the text read back on open can go to GetParity.
        /// </summary>
        private void InitComboBox()
        {
            uiCbPort.Items.AddRange(SerialPort.GetPortNames());
            if (uiCbPort.Items.Count > 0) uiCbPort.SelectedIndex = 0;
            uiCbBaud.SelectedIndex = 2;     // 9600
            uiCbDataBits.SelectedIndex = 0; // 8
            uiCbStopBits.SelectedIndex = 0; // 1
            uiCbParity.Items.AddRange(new object[] { DelegateMethod.GetStrParityBit(Parity.None), DelegateMethod.GetStrParityBit(Parity.Odd), DelegateMethod.GetStrParityBit(Parity.Even) });
            uiCbParity.SelectedIndex = 0;
            uiCbMode.Items.AddRange(new object[] { Languages.GetGlobalText("收发模式"), Languages.GetGlobalText("配置模式") });
            // Preselects the last stored mode, so DelegateMethod.MODE must be 0 or 1, matching the
            // two items just added.
            uiCbMode.SelectedIndex = DelegateMethod.MODE;
        }

        private void uiBtnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                var spd = FrmMain.spd;
                spd.isManual = true;
                // The receive thread is stopped and the port closed before the new parameters are
                // set, so the Open below runs with the new settings.
                spd.StopDataRecThread();
                spd.CloseSerialPort();
                // Convert.ToInt32 throws on non-numeric combo text. That error, like an Open
                // failure for a missing or busy port, lands in the catch.
                spd.SetSerialPortParam(uiCbPort.Text.Trim(), Convert.ToInt32(uiCbBaud.Text), Convert.ToInt32(uiCbDataBits.Text),
                    DelegateMethod.GetStopBits(uiCbStopBits.Text), DelegateMethod.GetParity(uiCbParity.Text));
                spd.sPort.Open();
            }
            catch
            {
                ShowWarningTip(Languages.GetGlobalText("串口打开失败，请检查是否存在或已被打开！"), 1000, true);
                return;
            }

            // Mode and IsOpen are only updated after Open has succeeded.
            DelegateMethod.MODE = uiCbMode.SelectedIndex;
            DelegateMethod.ShowTipsInfo?.Invoke($"{uiCbPort.Text.Trim()} {Languages.GetGlobalText("已打开")},{uiCbBaud.Text},{uiCbDataBits.Text},{uiCbStopBits.Text},{uiCbParity.Text}");
            DelegateMethod.IsOpen = true;
            Close();
        }

        private void uiBtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
