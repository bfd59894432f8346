/*
 * Handles the parameter form's second-filter delete, the protocol combo boxes, the baud calculator
 * dialogs and the detail view. Deleting a filter sends "+++" over FrmMain.spd and then an
 * AT+CAN2_FILTER command, and removes the grid row only after an OK reply. The protocol combos
 * switch the speed-up and data-baud controls on or off. The calculator and detail handlers share
 * the static DelegateMethod fields: the calculator click clears the results, and the detail click
 * builds DelegateMethod.TipStr from them before showing FrmDetailedParam.
 */
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmParameterSet : UIForm
    {
        private void uiBtnDel2_Click(object sender, EventArgs e)
        {
            if (uiDgvFilter2.SelectedRows.Count == 0)
                return;
            byte[] send_bytes;
            string result;
            // "+++" is sent before the filter command, and an empty reply or one containing
            // "ERROR" stops the delete with nothing removed.
            send_bytes = Encoding.GetEncoding("GB2312").GetBytes("+++");
            result = FrmMain.spd.AutoSendCmd(send_bytes);
            if (string.IsNullOrEmpty(result) || result.Contains("ERROR"))
            {
                ShowWarningTip(Languages.GetGlobalText("进入配置模式失败！"), 1000);
                return;
            }
            
            int row_index = uiDgvFilter2.SelectedRows[0].Index;
            // The first cell holds a 1-based number, so a row showing 3 sends AT+CAN2_FILTER2.
            int filter_id = Convert.ToInt32(uiDgvFilter2.Rows[row_index].Cells[0].Value) - 1;

            // Every field is written as "0", so the filter slot is overwritten with zeros rather
            // than removed on the device.
            string frame_id = "0", frame_id_msk = "0", ide = "0", rtr = "0", enable = "0";
            string cmd_str_filter = $"AT+CAN2_FILTER{filter_id}={frame_id},{frame_id_msk},{ide},{rtr},{enable}\r\n";
            send_bytes = Encoding.GetEncoding("GB2312").GetBytes(cmd_str_filter);
            result = FrmMain.spd.AutoSendCmd(send_bytes);
            // The row is removed only on a reply containing "OK", so a failed command leaves the
            // grid and the device in step.
            if (string.IsNullOrEmpty(result) || !result.Contains("OK"))
            {
                ShowErrorTip(Languages.GetGlobalText("删除失败！"), 1000);
                return;
            }
            else
            {
                uiDgvFilter2.Rows.RemoveAt(row_index);
                ShowSuccessTip(Languages.GetGlobalText("删除成功！"), 1000);
            }
        }

        private void uiCbProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            int protocol_index = uiCbProtocol.SelectedIndex;
            // A cleared selection (-1) leaves the controls as they were.
            if (protocol_index == -1) return;
            // Index 0 disables the speed-up and data-baud combos, and any later index enables
            // them.
            uiCbSpeedUp.Enabled = protocol_index > 0;
            uiCbCanFdBaud.Enabled = protocol_index > 0;
        }

        private void uiBtnCalculatorBaud_Click(object sender, EventArgs e)
        {
            // The previous calculator results are cleared here, so the detail view falls back to
            // AdBaudInfo and DdBaudInfo unless they are set again.
            DelegateMethod.ADomainInfoList.Clear();
            DelegateMethod.ADomainInfo = null;
            DelegateMethod.DDomainInfoList.Clear();
            DelegateMethod.DDomainInfo = null;
            // Protocol index 0 opens FrmOldBaudCalc, and every other index opens
            // FrmBaudCalculator.
            if (uiCbProtocol.SelectedIndex.Equals(0))
            {
                FrmOldBaudCalc frmOldBaudCalc = new FrmOldBaudCalc();
                frmOldBaudCalc.ShowDialog();
            }
            else
            {
                FrmBaudCalculator frmBaudCalculator = new FrmBaudCalculator();
                frmBaudCalculator.ShowDialog();
            }
        }

        private void uiLblDetail_Click(object sender, EventArgs e)
        {
            // TipStr is rebuilt on each click, starting with the clock line: 48MHz when IsOldDev
            // is set, 60MHz otherwise.
            DelegateMethod.TipStr = "时钟:" + (DelegateMethod.IsOldDev ? "48MHz" : "60MHz") + "\r\n";
            // Calculator results take precedence over the form's own baud info. If only
            // DDomainInfo is set, nothing follows the clock line, because the data-domain text is
            // appended only after the arbitration text.
            if (DelegateMethod.ADomainInfo != null || DelegateMethod.DDomainInfo != null)
            {
                if (DelegateMethod.ADomainInfo != null)
                {

                    BaudCalcResultInfo domainInfo = DelegateMethod.ADomainInfo;
                    DelegateMethod.TipStr += "仲裁域波特率:\r\n波特率:" + domainInfo.BaudVal + "，Tsjw:" + domainInfo.Tsjw + "，TBS1:" + domainInfo.Tbs1 +
                                "，TBS2:" + domainInfo.Tbs2 + "，BRP:" + domainInfo.BRP;
                    if (DelegateMethod.DDomainInfo != null)
                    {
                        domainInfo = DelegateMethod.DDomainInfo;
                        DelegateMethod.TipStr += "\r\n数据域波特率:\r\n波特率:" + domainInfo.BaudVal + "，Tsjw:" + domainInfo.Tsjw + "，TBS1:" + domainInfo.Tbs1 +
                                    "，TBS2:" + domainInfo.Tbs2 + "，BRP:" + domainInfo.BRP;
                    }
                }
            }
            else
            {
                if (AdBaudInfo != null)
                {
                    DelegateMethod.TipStr += "仲裁域波特率:\r\n波特率:" + AdBaudInfo.BaudVal + "，Tsjw:" + AdBaudInfo.Tsjw + "，TBS1:" + AdBaudInfo.Tbs1 +
                                "，TBS2:" + AdBaudInfo.Tbs2 + "，BRP:" + AdBaudInfo.BRP;
                    if (DdBaudInfo != null)
                    {
                        DelegateMethod.TipStr += "\r\n数据域波特率:\r\n波特率:" + DdBaudInfo.BaudVal + "，Tsjw:" + DdBaudInfo.Tsjw + "，TBS1:" + DdBaudInfo.Tbs1 +
                                    "，TBS2:" + DdBaudInfo.Tbs2 + "，BRP:" + DdBaudInfo.BRP;
                    }
                }
            }
            // TipStr is fully built before the modal dialog opens.
            FrmDetailedParam frmDetailedParam = new FrmDetailedParam();
            frmDetailedParam.ShowDialog();
        }

        private void uiCbSMProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            int protocol_index = uiCbSMProtocol.SelectedIndex;
            if (protocol_index == -1) return;
            uiCbSMSpeedUp.Enabled = protocol_index > 0;
            uiCbSMBaudDd.Enabled = protocol_index > 0;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when called from Dispose() and when it exists, and
            // base.Dispose runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
