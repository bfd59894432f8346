/*
 * Builds two tables of candidate CAN FD bit-timing settings, one for the arbitration phase and one
 * for the data phase, from a fixed clock, a target rate, an SJW and an error limit. The
 * constructor fills the combo boxes before the first calculation, because CalcCanBaud reads their
 * index and text. CalcCanBaud stores each result list in DelegateMethod and copies it into a grid.
 * OK then finds the selected rows by their hidden Id in those lists, records the chosen rates and
 * a summary string, and passes the rates to DelegateMethod.ShowTipStr before closing. The IsOldDev
 * flag chooses the clock, the SJW range and the calculation routine.
 */
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using System;
using System.Linq;
using System.Windows.Forms;

namespace CanConfigSoftware.SunnyUI
{
    /// <summary>
    /// CAN波特率计算器窗体类
    /// </summary>
    /// <remarks>
    /// 功能：
    /// 1. 计算和设置CAN总线波特率参数
    /// 2. 支持CANFD仲裁域和数据域的波特率计算
    /// 3. 根据设备类型自动调整时钟频率和SJW(同步跳转宽度)选项
    /// 4. 提供参数计算和传递功能
    /// </remarks>
    public partial class FrmBaudCalculator : UIForm
    {
        // 存储A域(仲裁域)和D域(数据域)的波特率选择
        public string cAdBaud = "";
        /// <summary>
        /// Both strings stay empty until GetSelectedInfo finds a selected row in the matching grid.
        /// After that they hold the achieved rate in Kbps, truncated by integer division.
        /// </summary>
        public string cDdBaud = "";

        // 波特率计算辅助类
        private readonly CANBaudReg2 canBaudReg2 = new CANBaudReg2();

        // 时钟频率选项
        public object[] ClockList = { "48", "60" };

        // 不同设备的SJW(同步跳转宽度)选项
        public object[] oldTsjwList = { "1", "2", "3", "4" };
        /// <summary>
        /// Used when IsOldDev is false and oldTsjwList when it is true. Either list replaces the
        /// four designer items.
        /// </summary>
        public object[] newTsjwList = { "1", "2", "3", "4", "5", "6", "7", "8" };

        // 构造函数 - 初始化计算器界面和计算结果
        public FrmBaudCalculator()
        {
            InitializeComponent();
            // Must run before the calculation, which converts the boxes' selected text. Unlike the
            // Calc button, the constructor catches no conversion failure.
            InitUiComboBox();
            CalcCanBaud();
            LoadLanguages(); // 加载多语言文本
        }

        // 加载多语言界面文本
        private void LoadLanguages()
        {
            Text = Languages.GetGlobalText("计算器");
            uiBtnCalc.Text = Languages.GetGlobalText("计算器");
            uiBtnOk.Text = Languages.GetGlobalText("确定");

            // A域(仲裁域)控件文本
            uiGADomain.Text = Languages.GetGlobalText("CANFD仲裁域");
            uiLblClock.Text = Languages.GetGlobalText("时钟");
            uiLblBaud.Text = Languages.GetGlobalText("总线波特率");
            uiLblErr.Text = Languages.GetGlobalText("允许误差");
            uiLabel3.Text = Languages.GetGlobalText("同步跳转宽度(sjw)");
            // Headers are found by position, so indexes 4 to 6 depend on the designer's column
            // order: SMP, Baud, Diff. The TSEG and BRP headers are not translated.
            uiDgvADomain.Columns[4].HeaderText = Languages.GetGlobalText("采样点");
            uiDgvADomain.Columns[5].HeaderText = Languages.GetGlobalText("波特率");
            uiDgvADomain.Columns[6].HeaderText = Languages.GetGlobalText("误差");

            // D域(数据域)控件文本
            uiGDDomain.Text = Languages.GetGlobalText("CANFD数据域");
            uiLabel5.Text = Languages.GetGlobalText("时钟");
            uiLabel11.Text = Languages.GetGlobalText("总线波特率");
            uiLabel8.Text = Languages.GetGlobalText("允许误差");
            uiLabel6.Text = Languages.GetGlobalText("同步跳转宽度(sjw)");
            uiDgvDDomain.Columns[4].HeaderText = Languages.GetGlobalText("采样点");
            uiDgvDDomain.Columns[5].HeaderText = Languages.GetGlobalText("波特率");
            uiDgvDDomain.Columns[6].HeaderText = Languages.GetGlobalText("误差");
        }

        // 初始化下拉框选项
        private void InitUiComboBox()
        {
            // 初始化A域(仲裁域)控件
            if (uiCbClock1.Items.Count > 0) uiCbClock1.Items.Clear();
            // Replaces the designer's items with ClockList. CalcCanBaud maps index 0 to 48 MHz and
            // any other index to 60 MHz, whatever the item text says.
            uiCbClock1.Items.AddRange(ClockList);
            if (uiCbClock1.Items.Count > 0)
                uiCbClock1.SelectedIndex = DelegateMethod.IsOldDev ? 0 : 1;
            uiCbClock1.Enabled = false; // 时钟频率为固定值，禁用用户选择

            uiCbBaud1.SelectedIndex = 0; // 默认选择1000Kbps

            if (uiCbSjw1.Items.Count > 0) uiCbSjw1.Items.Clear();
            // SelectedIndex 0 picks "1" from either list.
            uiCbSjw1.Items.AddRange(DelegateMethod.IsOldDev ? oldTsjwList : newTsjwList);
            uiCbSjw1.SelectedIndex = 0; // 默认选择最小SJW值

            // 初始化D域(数据域)控件
            if (uiCbClock2.Items.Count > 0) uiCbClock2.Items.Clear();
            uiCbClock2.Items.AddRange(ClockList);
            if (uiCbClock2.Items.Count > 0)
                uiCbClock2.SelectedIndex = DelegateMethod.IsOldDev ? 0 : 1;
            uiCbClock2.Enabled = false; // 时钟频率为固定值，禁用用户选择

            uiCbBaud2.SelectedIndex = 4; // 默认选择1000Kbps

            if (uiCbSjw2.Items.Count > 0) uiCbSjw2.Items.Clear();
            uiCbSjw2.Items.AddRange(DelegateMethod.IsOldDev ? oldTsjwList : newTsjwList);
            uiCbSjw2.SelectedIndex = 0; // 默认选择最小SJW值
        }

        // 计算按钮点击事件处理
        private void uiBtnCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // The arbitration half runs first. If only the data-phase input is bad, the
                // arbitration grid and ADomainInfoList are already refreshed when the warning
                // appears.
                CalcCanBaud();
            }
            catch (Exception)
            {
                // 输入的波特率或误差不是数字
                ShowWarningTip(Languages.GetGlobalText("请输入正确的取值范围！"), 1000, true);
            }
        }

        // 计算CAN波特率参数
        private void CalcCanBaud()
        {
            // 计算A域(仲裁域)波特率参数
            ulong ulAdClock = (ulong)(uiCbClock1.SelectedIndex.Equals(0) ? 48000000 : 60000000);
            // The combo box is in Kbps and is scaled to bps, so 1000 becomes 1000000. This box is
            // not a drop-down list, so typed text that is not a number makes Convert throw, and
            // the click handler warns.
            uint uiAdBaud = (uint)(Convert.ToInt32(uiCbBaud1.Text) * 1000);
            uint uiAdSjw = Convert.ToUInt32(uiCbSjw1.Text);
            // The percent text is scaled by 1000 and truncated, so the default 0.05 becomes 50.
            uint uiAdErr = (uint)(Convert.ToDouble(uiTxtErr1.Text) * 1000);

            // 根据设备类型选择不同的波特率计算算法
            DelegateMethod.ADomainInfoList = DelegateMethod.IsOldDev ? canBaudReg2.OldCalcBaudRegValue(ulAdClock, uiAdBaud, uiAdSjw, uiAdErr) : canBaudReg2.NewCalcBaudRegValue(ulAdClock, uiAdBaud, uiAdSjw, uiAdErr);

            // 更新A域结果显示
            uiDgvADomain.Rows.Clear();
            // Rows follow the list order. The Id goes into the hidden column so that
            // GetSelectedInfo can map a row back to its list entry.
            foreach (BaudCalcResultInfo baudRegInfo in DelegateMethod.ADomainInfoList)
            {
                int index = uiDgvADomain.Rows.Add();
                uiDgvADomain.Rows[index].Cells["AdId"].Value = baudRegInfo.Id.ToString();
                uiDgvADomain.Rows[index].Cells["AdTSEG1"].Value = Convert.ToInt32(baudRegInfo.Tbs1);
                uiDgvADomain.Rows[index].Cells["AdTSEG2"].Value = Convert.ToInt32(baudRegInfo.Tbs2);
                uiDgvADomain.Rows[index].Cells["AdBRP"].Value = Convert.ToInt32(baudRegInfo.BRP);
                // CiaVal is divided by 10, so a CiaVal of 875 shows as "87.50%".
                uiDgvADomain.Rows[index].Cells["AdSMP"].Value = $"{(Convert.ToDouble(baudRegInfo.CiaVal) / 10):F2}%";
                uiDgvADomain.Rows[index].Cells["AdBaud"].Value = $"{baudRegInfo.BaudVal} bps";
                // The exact string "0" is shown as "0%". Any other value is divided by 1000,
                // matching the scaling of the error input, so 50 shows as "0.05%".
                string diffVal = baudRegInfo.Diff.Equals("0") ? $"{baudRegInfo.Diff}%" : $"{(Convert.ToDouble(baudRegInfo.Diff) / 1000):F2}%";
                uiDgvADomain.Rows[index].Cells["AdDiff"].Value = diffVal;
            }
            // Preselects the first row so that OK has a selection even if the user never clicks a
            // row.
            if (uiDgvADomain.Rows.Count > 0)
            {
                uiDgvADomain.ClearSelection();
                uiDgvADomain.Rows[0].Selected = true;
            }

            // 计算D域(数据域)波特率参数
            ulong ulDdClock = (ulong)(uiCbClock2.SelectedIndex.Equals(0) ? 48000000 : 60000000);
            uint uiDdBaud = (uint)(Convert.ToInt32(uiCbBaud2.Text) * 1000);
            uint uiDdSjw = Convert.ToUInt32(uiCbSjw2.Text);
            uint uiDdErr = (uint)(Convert.ToDouble(uiTxtErr2.Text) * 1000);

            // 根据设备类型选择不同的波特率计算算法
            DelegateMethod.DDomainInfoList = DelegateMethod.IsOldDev ? canBaudReg2.OldCalcBaudRegValue(ulDdClock, uiDdBaud, uiDdSjw, uiDdErr) : canBaudReg2.NewCalcBaudRegValue(ulDdClock, uiDdBaud, uiDdSjw, uiDdErr);

            // 更新D域结果显示
            uiDgvDDomain.Rows.Clear();
            foreach (BaudCalcResultInfo baudRegInfo in DelegateMethod.DDomainInfoList)
            {
                int index = uiDgvDDomain.Rows.Add();
                uiDgvDDomain.Rows[index].Cells["DdId"].Value = baudRegInfo.Id.ToString();
                uiDgvDDomain.Rows[index].Cells["DdBRP"].Value = baudRegInfo.BRP;
                uiDgvDDomain.Rows[index].Cells["DdTSEG1"].Value = Convert.ToInt32(baudRegInfo.Tbs1);
                uiDgvDDomain.Rows[index].Cells["DdTSEG2"].Value = Convert.ToInt32(baudRegInfo.Tbs2);
                uiDgvDDomain.Rows[index].Cells["DdSMP"].Value = $"{(Convert.ToDouble(baudRegInfo.CiaVal) / 10):F2}%";
                uiDgvDDomain.Rows[index].Cells["DdBaud"].Value = $"{baudRegInfo.BaudVal} bps";
                string diffVal = baudRegInfo.Diff.Equals("0") ? $"{baudRegInfo.Diff}%" : $"{(Convert.ToDouble(baudRegInfo.Diff) / 1000):F2}%";
                uiDgvDDomain.Rows[index].Cells["DdDiff"].Value = diffVal;
            }
            if (uiDgvDDomain.Rows.Count > 0)
            {
                uiDgvDDomain.ClearSelection();
                uiDgvDDomain.Rows[0].Selected = true;
            }
        }

        // 获取选中的波特率信息
        private void GetSelectedInfo()
        {
            // 获取A域选中行信息
            int index = uiDgvADomain.SelectedRows.Count > 0 ? uiDgvADomain.SelectedRows[0].Index : -1;
            // With no arbitration selection the method returns before it reads the data grid, so
            // neither phase is updated.
            if (index == -1) return;
            int id = Convert.ToInt32(uiDgvADomain.Rows[index].Cells["AdId"].Value.ToString());
            // The list is searched by Id rather than by row index, so the grid's row order need
            // not match the list.
            DelegateMethod.ADomainInfo = DelegateMethod.ADomainInfoList.FirstOrDefault(x => x.Id.Equals(id));
            BaudCalcResultInfo info = DelegateMethod.ADomainInfo;
            // Integer division: a BaudVal of 1000000 gives "1000", and 833333 gives "833".
            cAdBaud = $"{Convert.ToInt32(info.BaudVal) / 1000}";
            // TipStr is overwritten here and extended further down. If the data grid has no
            // selection, it holds only the arbitration part.
            DelegateMethod.TipStr = 
            $"仲裁域波特率:\r\n波特率:{info.BaudVal}，Tsjw:{info.Tsjw}，TBS1:{info.Tbs1}，TBS2:{info.Tbs2}，BRP:{info.BRP}";

            // 获取D域选中行信息
            index = uiDgvDDomain.SelectedRows.Count > 0 ? uiDgvDDomain.SelectedRows[0].Index : -1;
            // This early return leaves cDdBaud and DelegateMethod.DDomainInfo at their earlier
            // values.
            if (index == -1) return;
            id = Convert.ToInt32(uiDgvDDomain.Rows[index].Cells["DdId"].Value.ToString());
            DelegateMethod.DDomainInfo = DelegateMethod.DDomainInfoList.FirstOrDefault(x => x.Id.Equals(id));
            info = DelegateMethod.DDomainInfo;
            cDdBaud = $"{Convert.ToInt32(info.BaudVal) / 1000}";
            DelegateMethod.TipStr += $"\r\n数据域波特率:\r\n波特率:{info.BaudVal}，Tsjw:{info.Tsjw}，TBS1:{info.Tbs1}，TBS2:{info.Tbs2}，BRP:{info.BRP}";
        }

        // 确定按钮点击事件处理
        private void uiBtnOk_Click(object sender, EventArgs e)
        {
            GetSelectedInfo(); // 获取选中的波特率信息
            // Runs only if a handler is attached. Either rate string can still be empty when
            // GetSelectedInfo returned early.
            DelegateMethod.ShowTipStr?.Invoke(cAdBaud, cDdBaud); // 显示提示信息
            // The form closes even when nothing was selected.
            Close(); // 关闭窗体
        }
    }
}
