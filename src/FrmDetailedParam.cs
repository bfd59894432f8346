/*
 * Shows DelegateMethod.TipStr, read once at construction, in a read-only text box that fills the
 * form, under a translated title.
 */
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;

namespace CanConfigSoftware.SunnyUI
{
    /// <summary>
    /// 详细参数：只读显示时钟与所选位时序（DelegateMethod.TipStr）
    /// </summary>
    public partial class FrmDetailedParam : UIForm
    {
        public FrmDetailedParam()
        {
            InitializeComponent();
            Text = Languages.GetGlobalText("详细参数");
            uiTxtDetail.Text = DelegateMethod.TipStr;
        }
    }
}
