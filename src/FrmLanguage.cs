/*
 * Applies the chosen language to the SunnyUI controls, saves its index to a text file, and asks
 * the open main and log forms to reload their texts before closing.
 */
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using System;
using System.Diagnostics;
using System.IO;

namespace CanConfigSoftware.SunnyUI
{
    /// <summary>
    /// 语言选择：中文 / English，保存到 FrmMain.GetLanguage 读取的文件
    /// </summary>
    public partial class FrmLanguage : UIForm
    {
        public FrmLanguage()
        {
            InitializeComponent();
            Text = Languages.GetGlobalText("语言");
            uiBtnOk.Text = Languages.GetGlobalText("确定");
            uiBtnCancel.Text = Languages.GetGlobalText("取消");
            // Chinese is listed first, so item index 0 matches LanguageIndex 0 used below.
            uiCbLanguage.SelectedIndex = Languages.LanguageIndex;
        }

        private void uiBtnOk_Click(object sender, EventArgs e)
        {
            Languages.LanguageIndex = uiCbLanguage.SelectedIndex;
            if (Languages.LanguageIndex == 0)
            {
                UILocalizeHelper.SetCH();
            }
            else
            {
                UILocalizeHelper.SetEN();
            }

            // A failed write is only printed to debug output; the language still changes for this
            // session.
            try
            {
                string folder = "C:\\Users\\newCANConfigSoft\\";
                Directory.CreateDirectory(folder);
                File.WriteAllText(folder + "Language.txt", Languages.LanguageIndex.ToString());
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmLanguage--> uiBtnOk_Click，错误信息：{0}", ex.Message);
            }

            // A form that never registered, or has cleared its handler on closing, is skipped.
            DelegateMethod.LoadFrmMainLanguage?.Invoke("");
            DelegateMethod.LoadFrmLogsLanguage?.Invoke("");
            Close();
        }

        private void uiBtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
