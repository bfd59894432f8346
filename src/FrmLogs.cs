/*
 * Displays log lines pushed through DelegateMethod.ShowLogs; the constructor registers this form's
 * handlers there and closing clears them again.
 */
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using System;
using System.Windows.Forms;

namespace CanConfigSoftware.SunnyUI
{
    /// <summary>
    /// 日志：打开期间接收 DelegateMethod.ShowLogs 送来的每一行收发记录
    /// </summary>
    public partial class FrmLogs : UIForm
    {
        public FrmLogs()
        {
            InitializeComponent();
            LoadLanguage(null);
            DelegateMethod.ShowLogs = ShowLogs;
            DelegateMethod.LoadFrmLogsLanguage = LoadLanguage;
        }

        private void LoadLanguage(string msg)
        {
            Text = Languages.GetGlobalText("日志");
            uiBtnClearLogs.Text = Languages.GetGlobalText("清除日志");
        }

        // 由串口工作线程调用，切换到界面线程追加
        private void ShowLogs(string msg)
        {
            // Lines arriving before the window handle exists or after disposal are dropped, since
            // BeginInvoke needs a live handle; each line is appended as given, so the sender
            // supplies any line break.
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new Action(() => uiTxtLogs.AppendText(msg)));
        }

        private void uiBtnClearLogs_Click(object sender, EventArgs e)
        {
            uiTxtLogs.Clear();
        }

        private void FrmLogs_FormClosing(object sender, FormClosingEventArgs e)
        {
            DelegateMethod.ShowLogs = null;
            DelegateMethod.LoadFrmLogsLanguage = null;
        }
    }
}
