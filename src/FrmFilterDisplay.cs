/*
 * Lets the user view, add and delete entries of the shared DelegateMethod.recFilterDisplayList.
 * The grid is never edited directly: each add or delete changes the list first, then LoadRules
 * rebuilds every row from it, so a grid row index always equals its list index. Rules are numbered
 * from 1 by position, and that numbering is restored after each delete.
 */
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace CanConfigSoftware.SunnyUI
{
    /// <summary>
    /// 筛选显示：编辑 DelegateMethod.recFilterDisplayList，接收的帧按这些规则决定是否显示
    /// </summary>
    public partial class FrmFilterDisplay : UIForm
    {
        public FrmFilterDisplay()
        {
            InitializeComponent();
            LoadLanguage();
            LoadRules();
        }

        private void LoadLanguage()
        {
            Text = Languages.GetGlobalText("筛选显示");
            uiGRules.Text = Languages.GetGlobalText("规则列表");
            uiGAdd.Text = Languages.GetGlobalText("添加规则");
            uiBtnAdd.Text = Languages.GetGlobalText("添加");
            uiLblRange.Text = Languages.GetGlobalText("ID范围");
            uiLblEFrame.Text = Languages.GetGlobalText("帧格式");
            uiLblType.Text = Languages.GetGlobalText("类型");
            cId.HeaderText = Languages.GetGlobalText("序号");
            cShowId.HeaderText = Languages.GetGlobalText("ID范围");
            cEFrame.HeaderText = Languages.GetGlobalText("类型");
            cType.HeaderText = Languages.GetGlobalText("显示") + "/" + Languages.GetGlobalText("不显示");
            cDel.HeaderText = Languages.GetGlobalText("操作");
            cDel.Text = Languages.GetGlobalText("删除");

            // Item order matters: uiBtnAdd_Click treats type index 0 as show, and stores the
            // chosen frame format as its displayed, translated text.
            uiCbEFrame.Items.AddRange(new object[] { Languages.GetGlobalText("标准帧"), Languages.GetGlobalText("扩展帧"), Languages.GetGlobalText("所有帧") });
            uiCbType.Items.AddRange(new object[] { Languages.GetGlobalText("显示"), Languages.GetGlobalText("不显示") });
        }

        // 按当前规则列表刷新表格
        private void LoadRules()
        {
            uiDgvRules.Rows.Clear();
            foreach (var rule in DelegateMethod.recFilterDisplayList)
            {
                // The show/hide word is translated on every refresh, but cEFrame appears as
                // stored, in the language current when the rule was added.
                uiDgvRules.Rows.Add(rule.cId, rule.cShowId, rule.cEFrame, Languages.GetGlobalText(rule.cType ? "显示" : "不显示"));
            }
        }

        private void uiBtnAdd_Click(object sender, EventArgs e)
        {
            string minStr = uiTxtMinId.Text.Trim();
            string maxStr = uiTxtMaxId.Text.Trim();
            if (minStr.Length == 0 || maxStr.Length == 0)
            {
                ShowWarningTip(Languages.GetGlobalText("ID不能为空！"));
                return;
            }
            // Both bounds parse as hexadecimal without a 0x prefix; 100 and 1FF give 256 and 511.
            // A reversed range such as 200-100 is rejected, while equal bounds give a one-ID rule.
            if (!int.TryParse(minStr, NumberStyles.HexNumber, null, out int minId) ||
                !int.TryParse(maxStr, NumberStyles.HexNumber, null, out int maxId) || minId > maxId)
            {
                ShowWarningTip(Languages.GetGlobalText("范围输入错误！"));
                return;
            }
            if (uiCbEFrame.SelectedIndex < 0 || uiCbType.SelectedIndex < 0)
            {
                ShowWarningTip(Languages.GetGlobalText("请选择类型！"));
                return;
            }

            // The number is count plus one, keeping 1..n; the label keeps the typed text
            // upper-cased, while cMinId and cMaxId hold the parsed values.
            DelegateMethod.recFilterDisplayList.Add(new RecFilterDisplay
            {
                cId = DelegateMethod.recFilterDisplayList.Count + 1,
                cShowId = minStr.ToUpper() + "-" + maxStr.ToUpper(),
                cMinId = minId,
                cMaxId = maxId,
                cEFrame = uiCbEFrame.Text,
                cType = uiCbType.SelectedIndex == 0,
            });
            LoadRules();
        }

        private void uiDgvRules_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and clicks outside the delete column are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != cDel.Index)
                return;
            if (!ShowAskDialog(Languages.GetGlobalText("是否删除选中的规则？"), false))
                return;

            // Row index serves as list index because LoadRules adds rows in list order.
            DelegateMethod.recFilterDisplayList.RemoveAt(e.RowIndex);
            for (int i = 0; i < DelegateMethod.recFilterDisplayList.Count; i++)
            {
                DelegateMethod.recFilterDisplayList[i].cId = i + 1;
            }
            LoadRules();
        }
    }
}
