/*
 * Handles the main form's toolbar and its send presets. It opens and closes the serial port held
 * in spd, either from a switch or from a single toggle button, and opens the parameter and log
 * windows. It fills the transparent-mode grid on the UI thread and writes both tabs' 20-row send
 * presets to text files when the form closes. It also rebuilds a one-item right-click menu for
 * either grid and resets the cached query list and indexes of the active tab when filter
 * conditions change. When a row's protocol changes, it refills that row's length choices.
 */
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmMain : UIForm
    {
        #region 全局变量

        #endregion

        #region 循环相应的方法
        /// <summary>
        /// 加载批量收发数据
        /// </summary>
        /// <param name="tMSendReceiveInfosList"></param>
        private void LoadTMSendReceiveData(List<TMSendReceiveInfos> tMSendReceiveInfosList)
        {
            // Invoke runs the lambda on the UI thread and blocks the caller until it finishes, so
            // the grid can be filled from a worker thread; the lambda ignores its two arguments.
            this.Invoke((EventHandler)((e, p) =>
            {
                // Clearing first makes the grid show exactly the given list rather than appending
                // to earlier results; an empty list simply leaves the grid empty.
                if (uiDgvTM.Rows.Count > 0) uiDgvTM.Rows.Clear();

                for (int i = 0; i < tMSendReceiveInfosList.Count; i++)
                {
                    // Rows.Add returns the new row's index, and each cell is addressed by column
                    // name, so the grid must have columns named tId, tType, tTime, tDataHEX and
                    // tDataASCII.
                    int idx = uiDgvTM.Rows.Add();
                    uiDgvTM.Rows[idx].Cells["tId"].Value = tMSendReceiveInfosList[i].tId;
                    uiDgvTM.Rows[idx].Cells["tType"].Value = tMSendReceiveInfosList[i].tType;
                    // 根据收发进行背景色填充
                    uiDgvTM.Rows[idx].Cells["tType"].Style.BackColor =
                        tMSendReceiveInfosList[i].tType.Equals(Languages.GetGlobalText("发送")) ? Color.DarkGreen : Color.DarkRed;
                    uiDgvTM.Rows[idx].Cells["tTime"].Value = tMSendReceiveInfosList[i].tTime;
                    uiDgvTM.Rows[idx].Cells["tDataHEX"].Value = tMSendReceiveInfosList[i].tDataHEX;
                    uiDgvTM.Rows[idx].Cells["tDataASCII"].Value = tMSendReceiveInfosList[i].tDataASCII;
                }
                // Leaves no row selected after a reload; the right-click handlers below show no
                // menu until the user selects a row.
                uiDgvTM.ClearSelection();
            }));
        }
        #endregion

        #region 消息处理IO

        /// <summary>
        /// 处理获取得到的参数,将参数展示到界面上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiBtnParameterSet_Click(object sender, EventArgs e)
        {
            // Parameter setup talks to the device, so it is refused while no port exists or the
            // port is closed.
            if (spd.sPort == null || !spd.sPort.IsOpen)
            {
                ShowWarningTip(Languages.GetGlobalText("请先选择设备！"), 1000, true);
                return;
            }

            // Auto-send is switched off and manual mode switched on before the receive thread
            // stops; this method does not restore either flag after the dialog closes.
            isAutoSend = false;
            spd.isManual = true;
            // 停止数据接收线程
            spd.StopDataRecThread();
            // 新建参数设置的窗体
            FrmParameterSet frmParameter = new FrmParameterSet();
            // ShowDialog is modal, so the lines after it run only once the parameter window has
            // closed.
            frmParameter.ShowDialog();
            // On the first tab the method ends here; on any other tab the CAN FD setting is read
            // again after the dialog closes.
            if (uiTabControl1.SelectedIndex == 0) return;
            // 每次打开时重新读取
            ReadCanFd_En();
        }

        /// <summary>
        /// 点击按钮打开日志文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiBtnShowLogs_Click(object sender, EventArgs e)
        {
            FrmLogs frmLogs = new FrmLogs();
            // Show is non-modal, so each click opens a further log window.
            frmLogs.Show();
        }

        /// <summary>
        /// 点击开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiSActive_Click(object sender, EventArgs e)
        {
            try
            {
                // Active already holds the state the click produced, so true means the user is
                // turning the connection on.
                if (uiSActive.Active)
                {
                    if (spd.sPort == null) return;
                    // Closing an already open port first avoids the exception SerialPort.Open
                    // throws on an open port, so the switch also reopens a live connection.
                    if (spd.GetIsOpen()) spd.sPort.Close();
                    try
                    {
                        spd.sPort.Open();

                        ShowTipsInfo(string.Format("{0} {1},{2},{3},{4},{5}",
                            spd.sPort.PortName, Languages.GetGlobalText("已打开"), spd.sPort.BaudRate, spd.sPort.DataBits, DelegateMethod.GetStrStopBits(spd.sPort.StopBits), DelegateMethod.GetStrParityBit(spd.sPort.Parity)));
                    }
                    catch
                    {
                        // On failure the switch is turned back off and the method returns, so the
                        // mode reset and device read below run only after a successful open.
                        ShowWarningTip(Languages.GetGlobalText("串口打开失败，请检查是否存在或已被打开！"), 1000, true);
                        uiSActive.Active = false;
                        return;
                    }

                    /* 开启时都默认为普通模式 */
                    DelegateMethod.MODE = 0; // 改变模式：  0——普通模式；1——调试模式
                    // MODE is set to 0 before ReadDevInfo, so every connection made from the
                    // switch starts in normal mode.
                    ReadDevInfo();
                }
                else
                {
                    // The receive thread is stopped before the port closes, then the tip reports
                    // the port's settings and the status label is set to offline.
                    spd.StopDataRecThread();
                    if (spd.GetIsOpen()) spd.sPort.Close();
                    ShowTipsInfo(string.Format("{0} {1},{2},{3},{4},{5}",
                            spd.sPort.PortName, Languages.GetGlobalText("已断开"), spd.sPort.BaudRate, spd.sPort.DataBits, DelegateMethod.GetStrStopBits(spd.sPort.StopBits), DelegateMethod.GetStrParityBit(spd.sPort.Parity)));

                    ShowDevState("离线");
                }
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmMain ---->> uiSActive_Click，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// 展示设备状态
        /// </summary>
        /// <param name="state"></param>
        private void ShowDevState(string state)
        {
            uilblState.Text = Languages.GetGlobalText(state);
            // The comparison uses the untranslated key, so callers pass "在线" or "离线" and only the
            // displayed text is localized; any other key shows in red.
            uilblState.ForeColor = state.Equals("在线") ? Color.Lime : Color.Red;
            uilblSta.Text = Languages.GetGlobalText("状态：");
            uilblSta.Visible = true;
            uilblState.Visible = true;
        }

        /// <summary>
        /// 关闭窗体时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both preset files are rewritten on every close, each inside its own try block, so a
            // failure saving one does not stop the other.
            SaveTMSendData();
            SavePMSendData();
        }

       /// <summary>
        /// 保存透明模式发送数据
        /// </summary>
        private void SaveTMSendData()
        {
            try
            {
                string folder = "C:\\Users\\newCANConfigSoft\\";
                Directory.CreateDirectory(folder);

                string path = folder + "TMSendData.txt";
                // FileMode.Create truncates any existing file, so the file holds only the current
                // presets.
                FileStream stream = new FileStream(path, FileMode.Create);
                StreamWriter sw = new StreamWriter(stream);
                sw.NewLine = "\r\n"; // ReadTMSendData/ReadPMSendData split lines at "\r\n"
                if (File.Exists(path) == true)
                {
                    // 存储Hex格式
                    sw.WriteLine(uiTMckHEX.Checked.ToString());
                    string msg = String.Empty;
                    // 循环引用20次
                    for (int i = 0; i < 20; i++)
                    {
                        // msg字符串格式为："复选框状态,文本框Text"
                        msg = string.Format("{0},{1}",
                            this.uiTMCheckList[i].Checked, this.uiTMTextBoxList[i].Text.Trim());
                        sw.WriteLine(msg);
                    }
                    sw.Flush();
                    sw.Close();
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                // Any I/O error, such as lacking permission for the folder, is only printed to the
                // debug output, so closing the form continues.
                Debug.Print("异常位置：FrmRegister--> WriteRegisterCode，错误信息：{0}", ex.Message);
            }
        }

        /// <summary>
        /// 保存可配置模式的发送数据
        /// </summary>
        private void SavePMSendData()
        {
            try
            {
                string folder = "C:\\Users\\newCANConfigSoft\\";
                Directory.CreateDirectory(folder);

                // Same layout as the transparent-mode file: a HEX flag line followed by 20 row
                // lines, with seven fields per row here.
                string path = folder + "PMSendData.txt";
                FileStream stream = new FileStream(path, FileMode.Create);
                StreamWriter sw = new StreamWriter(stream);
                sw.NewLine = "\r\n"; // ReadTMSendData/ReadPMSendData split lines at "\r\n"
                if (File.Exists(path) == true)
                {
                    // 存储Hex格式
                    sw.WriteLine(uiPMckHEX.Checked.ToString());
                    // 循环引用20次
                    for (int i = 0; i < 20; i++)
                    {
                        // msg字符串格式为：一般为数据【复选框Check，组合框SelectedIndex，文本框Text】
                        StringBuilder msg = new StringBuilder();
                        // 复选框状态
                        msg.Append(string.Format("{0},", uiPMCheckList[i].Checked));
                        // ID类型
                        msg.Append(string.Format("{0},", uiPMcbEFrameList[i].SelectedIndex));
                        // 帧类型
                        msg.Append(string.Format("{0},", uiPMcbRFrameList[i].SelectedIndex));
                        // ID
                        msg.Append(uiPMtxtFrameIDList[i].Text.Trim() + ",");
                        // 数据
                        msg.Append(uiPMtxtDataList[i].Text.Trim() + ",");
                        // 协议类型
                        msg.Append(string.Format("{0},", uiCbProtocolList[i].SelectedIndex));
                        // 长度
                        msg.Append(string.Format("{0}", uiCbLenList[i].SelectedIndex));
                        // Fields are checkbox, ID type index, frame type index, ID text, data
                        // text, protocol index and length index, e.g. "False,0,1,123,11 22,1,8".
                        sw.WriteLine(msg.ToString());
                    }
                    sw.Flush();
                    sw.Close();
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmRegister--> WriteRegisterCode，错误信息：{0}", ex.Message);
            }
        }

        /// <summary>
        /// Only a right click with at least one selected row rebuilds the menu; clearing the items
        /// first keeps the menu at a single copy item instead of adding one per click.
        /// </summary>
        private void uiDgvPM_MouseDown(object sender, MouseEventArgs e)
        {
            /* 鼠标右键时，确保选中行不为零才会出现菜单 */
            if (e.Button != MouseButtons.Right || uiDgvPM.SelectedRows.Count == 0) return;
            // curDgv is shared by both grid handlers, so it always names the grid that was
            // right-clicked last.
            curDgv = uiDgvPM; // 记录当前的DataGridView
            /* 先去掉可能已经有的子菜单 */
            uiContextMenuStrip1.Items.Clear();
            ToolStripMenuItem uiCopyItem = new ToolStripMenuItem(Languages.GetGlobalText("复制"));
            uiCopyItem.Click += new EventHandler(Item_Click);
            uiContextMenuStrip1.Items.Add(uiCopyItem);
        }

        private void uiDgvTM_MouseDown(object sender, MouseEventArgs e)
        {
            /* 鼠标右键时，确保选中行不为零才会出现菜单 */
            if (e.Button != MouseButtons.Right || uiDgvTM.SelectedRows.Count == 0) return;
            // Mirrors the handler above for the transparent-mode grid, pointing curDgv at uiDgvTM.
            curDgv = uiDgvTM; // 记录当前的DataGridView
            /* 先去掉可能已经有的子菜单 */
            uiContextMenuStrip1.Items.Clear();
            ToolStripMenuItem uiCopyItem = new ToolStripMenuItem(Languages.GetGlobalText("复制"));
            uiCopyItem.Click += new EventHandler(Item_Click);
            uiContextMenuStrip1.Items.Add(uiCopyItem);
        }
        /// <summary>
        /// 选择项改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiCbConditions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 owns the tm fields and any other tab the pm fields; setting the list to null
            // and both indexes to 0 discards the cached results and position for the active tab
            // only.
            if(uiTabControl1.SelectedIndex == 0)
            {
                tmList = null;
                curTmIndex = 0;
                readtmIndex = 0;
            }
            else
            {
                pmList = null;
                curPmIndex = 0;
                readpmIndex = 0;
            }
        }

        /// <summary>
        /// 文本条件改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiTxtConditions_TextChanged(object sender, EventArgs e)
        {
            // Same reset as the selection handler, so changing either the condition choice or its
            // text invalidates the cached list.
            if (uiTabControl1.SelectedIndex == 0)
            {
                tmList = null;
                curTmIndex = 0;
                readtmIndex = 0;
            }
            else
            {
                pmList = null;
                curPmIndex = 0;
                readpmIndex = 0;
            }
        } 
        #endregion

        #region 调试发送的相关方法
        /// <summary>
        ///  按钮点击转换，断开和打开只有一个按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uibtnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // The button's caption drives the action: when it reads the localized "关闭", the
                // port is opened; otherwise it is closed. The caption itself is not changed here.
                if (uibtnOpen.Text.Equals(Languages.GetGlobalText("关闭")))
                {
                    if (spd.sPort == null) return;
                    if (spd.GetIsOpen()) spd.sPort.Close();
                    try
                    {
                        spd.sPort.Open();

                        ShowTipsInfo(string.Format("{0} {1},{2},{3},{4},{5}",
                            spd.sPort.PortName, Languages.GetGlobalText("已打开"), spd.sPort.BaudRate, spd.sPort.DataBits, DelegateMethod.GetStrStopBits(spd.sPort.StopBits), DelegateMethod.GetStrParityBit(spd.sPort.Parity)));
                    }
                    catch
                    {
                        // Unlike the switch handler, a failed open does not return, so the device
                        // read below still runs.
                        ShowWarningTip(Languages.GetGlobalText("串口打开失败，请检查是否存在或已被打开！"), 1000, true);
                    }

                    // Tab 0 uses the debug-mode read and leaves MODE as it is; other tabs reset
                    // MODE to 0 before reading.
                    if (uiTabControl1.SelectedIndex == 0)
                    {
                        DebugModeReadDevInfo();
                    }
                    else
                    {
                        /* 开启时都默认为普通模式 */
                        DelegateMethod.MODE = 0; // 改变模式：  0——普通模式；1——调试模式
                        ReadDevInfo();
                    }
                }
                else
                {
                    spd.StopDataRecThread();
                    if (spd.GetIsOpen()) spd.sPort.Close();
                    ShowTipsInfo(string.Format("{0} {1},{2},{3},{4},{5}",
                            spd.sPort.PortName, Languages.GetGlobalText("已断开"), spd.sPort.BaudRate, spd.sPort.DataBits, DelegateMethod.GetStrStopBits(spd.sPort.StopBits), DelegateMethod.GetStrParityBit(spd.sPort.Parity)));

                    ShowDevState("离线");
                }
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmMain ---->> uibtnOpen_Click，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// 协议选择改变后，长度也将跟着变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiCbProtocol1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UIComboBox cb = sender as UIComboBox; // 当前操作的控件
            // The row index comes from the control's name: "uiCbProtocol3" becomes "3" and then
            // index 2, so names must end in a 1-based number or Convert throws.
            int idx = Convert.ToInt32(cb.Name.Replace("uiCbProtocol", "")) - 1; // 当前子项
            int selectIdx = cb.SelectedIndex;
            if (selectIdx == -1) return; // 防止错误选择
            if (uiCbLenList[idx].Items.Count > 0) uiCbLenList[idx].Items.Clear(); // 清除原有值
            // Protocol index 0 loads OldCanDataLenList; any higher index loads NewCanDataLenList.
            Object[] cbValue = selectIdx > 0 ? NewCanDataLenList : OldCanDataLenList;
            uiCbLenList[idx].Items.AddRange(cbValue);
            // Selecting index 8 requires at least nine length entries, otherwise setting
            // SelectedIndex throws.
            if (uiCbLenList[idx].Items.Count > 0) uiCbLenList[idx].SelectedIndex = 8; // 选择默认的 8 字节数据
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer's component container before the base form when called with
        /// disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
