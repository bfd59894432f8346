/*
 * Works out CAN bit-timing candidates for a fixed clock, a chosen bus speed, sjw and allowed
 * error, lists them in a grid and passes the chosen one back through DelegateMethod. The
 * constructor fills the combo boxes before the first calculation, because CalcCanBaud reads their
 * selections. Each calculation replaces the shared DelegateMethod.ADomainInfoList, and the OK
 * button looks up the selected row's Id in that list. It then stores the match and a tip string,
 * reports the speed in kbps through ShowTipStr and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sunny.UI;
using CanConfigSoftware.SunnyUI.HelperMethod;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmOldBaudCalc : UIForm
    {
        public FrmOldBaudCalc()
        {
            InitializeComponent();

            InitUiComboBox();
            // Runs outside any try, so the grid is filled on open; the default texts must
            // therefore stay numeric.
            CalcCanBaud();

            LoadLanguages();
        }

        void LoadLanguages()
        {
            Text = Languages.GetGlobalText("计算器");
            uiBtnCalc.Text = Languages.GetGlobalText("计算器");
            uiBtnOk.Text = Languages.GetGlobalText("确定");

            uiGADomain.Text = Languages.GetGlobalText("波特率");
            uiLblClock.Text = Languages.GetGlobalText("时钟");
            uiLblBaud.Text = Languages.GetGlobalText("总线波特率");
            uiLblErr.Text = Languages.GetGlobalText("允许误差");
            uiLabel3.Text = Languages.GetGlobalText("同步跳转宽度(sjw)");

            // Indexes follow the column order added in InitializeComponent: 4 is AdSMP, 5 AdBaud,
            // 6 AdDiff.
            uiDgvGADomain.Columns[4].HeaderText = Languages.GetGlobalText("采样点");
            uiDgvGADomain.Columns[5].HeaderText = Languages.GetGlobalText("波特率");
            uiDgvGADomain.Columns[6].HeaderText = Languages.GetGlobalText("误差");
        }

        public object[] ClockList = new object[] { "48", "60" };
        public object[] oldTsjwList = new object[] { "1", "2", "3", "4" };
        public object[] newTsjwList = new object[] { "1", "2", "3", "4", "5", "6", "7", "8" };
        private void InitUiComboBox()
        {
            if (uiCbClock1.Items.Count > 0) uiCbClock1.Items.Clear();
            uiCbClock1.Items.AddRange(ClockList);
            // Index 0 is read as 48 MHz and index 1 as 60 MHz by CalcCanBaud; the box is disabled
            // so only IsOldDev decides.
            if (uiCbClock1.Items.Count > 0) uiCbClock1.SelectedIndex = DelegateMethod.IsOldDev ? 0 : 1;
            uiCbClock1.Enabled = false;

            uiCbBaud1.SelectedIndex = 0;

            if (uiCbSjw1.Items.Count > 0) uiCbSjw1.Items.Clear();
            uiCbSjw1.Items.AddRange(DelegateMethod.IsOldDev ? oldTsjwList : newTsjwList);
            uiCbSjw1.SelectedIndex = 0;
        }

        CANBaudReg2 canBaudReg2 = new CANBaudReg2();

        private void uiBtnCalc_Click(object sender, EventArgs e)
        {
            try
            {
                CalcCanBaud();
            }
            catch (Exception)
            {
                // 输入的波特率或误差不是数字
                ShowWarningTip(Languages.GetGlobalText("请输入正确的取值范围！"), 1000, true);
            }
        }

        private void CalcCanBaud()
        {
            // Any index other than 0 is treated as 60 MHz.
            ulong clock = (ulong)(uiCbClock1.SelectedIndex.Equals(0) ? 48000000 : 60000000);
            // The speed is entered in kbps and passed in bps: "500" becomes 500000. This combo box
            // is editable, so non-numeric text throws here, and the click handler warns.
            uint baud = (uint)(Convert.ToInt32(uiCbBaud1.Text) * 1000);
            uint sjw = Convert.ToUInt32(uiCbSjw1.Text);
            // The percent value is scaled by 1000, so "0.05" becomes 50; the grid divides by 1000
            // again for display.
            uint diff = (uint)(Convert.ToDouble(uiTxtErr1.Text) * 1000);

            // GetSelectedInfo looks rows up by Id in this list, so it must match the grid's
            // current rows.
            DelegateMethod.ADomainInfoList = DelegateMethod.IsOldDev ? canBaudReg2.OldCalcBaudRegValue(clock, baud, sjw, diff) : canBaudReg2.NewCalcBaudRegValue(clock, baud, sjw, diff);

            uiDgvGADomain.Rows.Clear();
            foreach (var info in DelegateMethod.ADomainInfoList)
            {
                var index = uiDgvGADomain.Rows.Add();
                uiDgvGADomain.Rows[index].Cells[nameof(AdId)].Value = info.Id.ToString();
                uiDgvGADomain.Rows[index].Cells[nameof(AdTSEG1)].Value = Convert.ToInt32(info.Tbs1);
                uiDgvGADomain.Rows[index].Cells[nameof(AdTSEG2)].Value = Convert.ToInt32(info.Tbs2);
                uiDgvGADomain.Rows[index].Cells[nameof(AdBRP)].Value = Convert.ToInt32(info.BRP);
                // CiaVal is in tenths of a percent: 875 shows as "87.50%".
                uiDgvGADomain.Rows[index].Cells[nameof(AdSMP)].Value = $"{Convert.ToDouble(info.CiaVal) / 10:F2}%";
                uiDgvGADomain.Rows[index].Cells[nameof(AdBaud)].Value = info.BaudVal + " bps";
                // An exact "0" is shown unscaled as "0%"; otherwise "1250" becomes "1.25%".
                var str = info.Diff.Equals("0") ? (info.Diff + "%") : $"{Convert.ToDouble(info.Diff) / 1000:F2}%";
                uiDgvGADomain.Rows[index].Cells[nameof(AdDiff)].Value = str;
            }

            // Preselecting the first row lets OK work without the user clicking a row.
            if (uiDgvGADomain.Rows.Count > 0)
            {
                uiDgvGADomain.ClearSelection();
                uiDgvGADomain.Rows[0].Selected = true;
            }
        }

        public string cAdBaud = "";

        void GetSelectedInfo()
        {
            // With no selected row, cAdBaud keeps its earlier value and OK still reports it.
            var index = uiDgvGADomain.SelectedRows.Count > 0 ? uiDgvGADomain.SelectedRows[0].Index : -1;
            if (index == -1) return;
            var aid = Convert.ToInt32(uiDgvGADomain.Rows[index].Cells[nameof(AdId)].Value.ToString());
            DelegateMethod.ADomainInfo = DelegateMethod.ADomainInfoList.FirstOrDefault(x => x.Id.Equals(aid));
            var ainfo = DelegateMethod.ADomainInfo;
            // Integer division turns bps into kbps: 500000 gives "500".
            cAdBaud = $"{Convert.ToInt32(ainfo.BaudVal) / 1000}";
            DelegateMethod.TipStr = "仲裁域波特率:" + $"\r\n波特率:{ainfo.BaudVal}，Tsjw:{ainfo.Tsjw}，TBS1:{ainfo.Tbs1}，TBS2:{ainfo.Tbs2}，BRP:{ainfo.BRP}";
        }

        private void uiBtnOk_Click(object sender, EventArgs e)
        {
            GetSelectedInfo();
            // Skipped when nothing is subscribed; the second argument is always empty here.
            DelegateMethod.ShowTipStr?.Invoke(cAdBaud, "");
            Close();
        }
    }
}
