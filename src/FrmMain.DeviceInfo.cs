/*
 * Drives the device side of the main form. It gathers the twenty uiPM row controls into lists
 * indexed by row, and refills combo boxes with localized text while keeping earlier selections. It
 * also updates the status labels, frame counters and start button on the UI thread through Invoke.
 * The device routines stop spd's receive thread and exchange AT commands over the serial port,
 * decoding each reply as GB2312 and checking it for text such as OK. They store the version and
 * CAN FD state in DelegateMethod, then start the thread again. The DEBUG symbol keeps the
 * Debug.Print calls in the catch blocks compiled in.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Text;

using CanConfigSoftware.SunnyUI.HelperMethod;

using Sunny.UI;


namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmMain : UIForm
    {
        #region "成员变量"
 
        #endregion

        #region "UI"

        #region "UI设置"

        /// <summary>
        /// Rebuilds uiPMtxtDataList so that index i holds the data box of row i+1: index 0 is
        /// uiPMtxt01 and index 19 is uiPMtxt20. Clearing first means a second call leaves 20
        /// entries rather than 40.
        /// </summary>
        private void AdduiPMtxtDataList()
        {
            if (uiPMtxtDataList.Count > 0) uiPMtxtDataList.Clear();
            uiPMtxtDataList.Add(uiPMtxt01);
            uiPMtxtDataList.Add(uiPMtxt02);
            uiPMtxtDataList.Add(uiPMtxt03);
            uiPMtxtDataList.Add(uiPMtxt04);
            uiPMtxtDataList.Add(uiPMtxt05);
            uiPMtxtDataList.Add(uiPMtxt06);
            uiPMtxtDataList.Add(uiPMtxt07);
            uiPMtxtDataList.Add(uiPMtxt08);
            uiPMtxtDataList.Add(uiPMtxt09);
            uiPMtxtDataList.Add(uiPMtxt10);
            uiPMtxtDataList.Add(uiPMtxt11);
            uiPMtxtDataList.Add(uiPMtxt12);
            uiPMtxtDataList.Add(uiPMtxt13);
            uiPMtxtDataList.Add(uiPMtxt14);
            uiPMtxtDataList.Add(uiPMtxt15);
            uiPMtxtDataList.Add(uiPMtxt16);
            uiPMtxtDataList.Add(uiPMtxt17);
            uiPMtxtDataList.Add(uiPMtxt18);
            uiPMtxtDataList.Add(uiPMtxt19);
            uiPMtxtDataList.Add(uiPMtxt20);
        }

        /// <summary>
        /// Same pattern for the frame ID boxes, in row order from uiPMtxtFrameID01 to
        /// uiPMtxtFrameID20. The clear keeps the list at exactly 20 entries however often this
        /// runs.
        /// </summary>
        private void AdduiPMtxtFrameIDList()
        {
            if (uiPMtxtFrameIDList.Count > 0) uiPMtxtFrameIDList.Clear();
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID01);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID02);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID03);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID04);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID05);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID06);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID07);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID08);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID09);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID10);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID11);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID12);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID13);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID14);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID15);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID16);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID17);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID18);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID19);
            uiPMtxtFrameIDList.Add(uiPMtxtFrameID20);
        }

        /// <summary>
        /// Fills uiCbLenList with the twenty length combos in row order. InitPMComboBox pairs
        /// uiCbLenList[i] with uiCbProtocolList[i], so this order has to match the row order of the
        /// protocol list.
        /// </summary>
        private void AdduiCbLenList()
        {
            if (uiCbLenList.Count > 0) uiCbLenList.Clear();
            uiCbLenList.Add(uiCbLen1);
            uiCbLenList.Add(uiCbLen2);
            uiCbLenList.Add(uiCbLen3);
            uiCbLenList.Add(uiCbLen4);
            uiCbLenList.Add(uiCbLen5);
            uiCbLenList.Add(uiCbLen6);
            uiCbLenList.Add(uiCbLen7);
            uiCbLenList.Add(uiCbLen8);
            uiCbLenList.Add(uiCbLen9);
            uiCbLenList.Add(uiCbLen10);
            uiCbLenList.Add(uiCbLen11);
            uiCbLenList.Add(uiCbLen12);
            uiCbLenList.Add(uiCbLen13);
            uiCbLenList.Add(uiCbLen14);
            uiCbLenList.Add(uiCbLen15);
            uiCbLenList.Add(uiCbLen16);
            uiCbLenList.Add(uiCbLen17);
            uiCbLenList.Add(uiCbLen18);
            uiCbLenList.Add(uiCbLen19);
            uiCbLenList.Add(uiCbLen20);
        }

        /// <summary>
        /// Refills the frame-type and length combos with text from Languages.GetGlobalText, so it
        /// can run again after the language changes.
        /// </summary>
        private void InitPMComboBox()
        {
            for (int i = 0; i < uiPMcbEFrameList.Count; i++)
            {
                // The selection is read before Items.Clear so each row keeps its choice under the
                // new wording. A value of -1 (nothing chosen yet) becomes 0, the first entry.
                int index = uiPMcbEFrameList[i].SelectedIndex;
                if (uiPMcbEFrameList[i].Items.Count > 0) uiPMcbEFrameList[i].Items.Clear();
                uiPMcbEFrameList[i].Items.Add(Languages.GetGlobalText("标准帧"));
                uiPMcbEFrameList[i].Items.Add(Languages.GetGlobalText("扩展帧"));
                if (uiPMcbEFrameList[i].Items.Count > 0)
                    uiPMcbEFrameList[i].SelectedIndex = index == -1 ? 0 : index;
            }

            // Same save-and-restore for the data/remote choice: a row on index 1 stays on index 1
            // after relabeling.
            for (int i = 0; i < uiPMcbRFrameList.Count; i++)
            {
                int index = uiPMcbRFrameList[i].SelectedIndex;
                if (uiPMcbRFrameList[i].Items.Count > 0) uiPMcbRFrameList[i].Items.Clear();
                uiPMcbRFrameList[i].Items.Add(Languages.GetGlobalText("数据帧"));
                uiPMcbRFrameList[i].Items.Add(Languages.GetGlobalText("远程帧"));
                if (uiPMcbRFrameList[i].Items.Count > 0)
                    uiPMcbRFrameList[i].SelectedIndex = index == -1 ? 0 : index;
            }

            // Each length list depends on the same row's protocol combo. A SelectedIndex above 0
            // takes NewCanDataLenList, and 0 or -1 takes OldCanDataLenList. Unlike the frame
            // combos, the selection is not kept: every row is set to index 8, so the chosen list
            // needs at least nine entries. uiCbProtocolList must have at least as many entries as
            // uiCbLenList.
            for (int i = 0; i < uiCbLenList.Count; i++)
            {
                if (uiCbLenList[i].Items.Count > 0) uiCbLenList[i].Items.Clear();
                var ts = uiCbProtocolList[i].SelectedIndex > 0 ? NewCanDataLenList : OldCanDataLenList;
                uiCbLenList[i].Items.AddRange(ts);
                if (uiCbLenList[i].Items.Count > 0)
                    uiCbLenList[i].SelectedIndex = 8;

            }


        }

        /// <summary>
        /// Relabels both send-mode combos, the uiTM one and the uiPM one, with the normal and
        /// cyclic mode texts. Each gets back its previous index, or 0 if nothing was chosen.
        /// </summary>
        private void InitSendMode()
        {
            int index = uiTMcbSendMode.SelectedIndex;
            if (uiTMcbSendMode.Items.Count > 0) uiTMcbSendMode.Items.Clear();
            uiTMcbSendMode.Items.Add(Languages.GetGlobalText("正常模式"));
            uiTMcbSendMode.Items.Add(Languages.GetGlobalText("循环模式"));
            if (uiTMcbSendMode.Items.Count > 0)
                uiTMcbSendMode.SelectedIndex = index == -1 ? 0 : index;

            // index is reused and must be read again here, because it still holds uiTMcbSendMode's
            // value.
            index = uiPMcbSendMode.SelectedIndex;
            if (uiPMcbSendMode.Items.Count > 0) uiPMcbSendMode.Items.Clear();
            uiPMcbSendMode.Items.Add(Languages.GetGlobalText("正常模式"));
            uiPMcbSendMode.Items.Add(Languages.GetGlobalText("循环模式"));

            if (uiPMcbSendMode.Items.Count > 0)
                uiPMcbSendMode.SelectedIndex = index == -1 ? 0 : index;
        }

        /// <summary>
        /// Marshals onto the UI thread through Invoke, which waits for the delegate to finish. It
        /// then reports the device as 离线 (offline) through ShowDevState.
        /// </summary>
        private void ShowHomeTips(string msg)
        {
            this.Invoke(new EventHandler(delegate {
                ShowDevState("离线");
            }));

        }

        /// <summary>
        /// Adds to the running totals in DelegateMethod.SendFrameNum and RecFrameNum and rewrites
        /// both counter labels. With the defaults, a call counts one sent frame: SendFrameNum 5
        /// becomes 6 and RecFrameNum stays the same. Because the update runs through Invoke, worker
        /// threads can call this, and the increments all happen on the UI thread.
        /// </summary>
        private void DShowSendRecNums(int sendNum = 1, int recNum = 0)
        {

            this.Invoke(new EventHandler(delegate {
                DelegateMethod.SendFrameNum += sendNum;
                uiSendFrame.Text = string.Format("{0}{1}", Languages.GetGlobalText("发送帧数："), DelegateMethod.SendFrameNum);

                DelegateMethod.RecFrameNum += recNum;
                uiRecFrame.Text = string.Format("{0}{1}", Languages.GetGlobalText("接收帧数："), DelegateMethod.RecFrameNum);
                // The new counter text changes the label widths, so the whole counter row is laid
                // out again after every update.
                ControlLocation();
            }));

        }

        /// <summary>
        /// Lays out the counter row from left to right at y = 3, each control starting at the
        /// previous one's right edge (X + Width). Example: uiSendFrame at X 10 with width 80 puts
        /// uiLabel2 at 90; if uiLabel2 is 20 wide, uiRecFrame goes to 110. uiBtnClear gets 3 extra
        /// pixels of gap.
        /// </summary>
        private void ControlLocation()
        {

            //sendNum
            uiSendFrame.AutoSize = true;
            // AutoSize is switched on before Width is read, so the offset reflects the label's
            // current text.
            int left = uiSendFrame.Width + uiSendFrame.Location.X;
            uiLabel2.Location = new Point(left, 3);

            uiLabel2.AutoSize = true;
            left = uiLabel2.Width + uiLabel2.Location.X;

            uiRecFrame.Location = new Point(left, 3);
            uiRecFrame.AutoSize = true;
            left = uiRecFrame.Width + uiRecFrame.Location.X;

            uiLabel3.Location = new Point(left, 3);
            uiLabel3.AutoSize = true;
            left = uiLabel3.Width + uiLabel3.Location.X+3;

            uiBtnClear.Location = new Point(left, 3);
            uiBtnClear.AutoSize = true;

        }

        /// <summary>
        /// Switches the status area between online and offline depending on whether msg contains
        /// the localized 已打开 text. The test uses the current language's string, so callers must
        /// build msg with Languages.GetGlobalText as well.
        /// </summary>
        private void ShowTipsInfo(string msg)
        {

            this.Invoke(new EventHandler(delegate
            {
                //在线
                if (msg.Contains(Languages.GetGlobalText("已打开")))
                {

                    // Online branch: the main panel, the switch and the start button become
                    // usable, and the state label turns lime. The offline branch only resets the
                    // button and the label, leaving uiPMain and uiSActive as they were.
                    uiPMain.Visible = true;
                    uiSActive.Enabled = true;
                    uiSActive.Active = true;
                    uibtnOpen.Enabled = true;
                    BtnON();
                    uilblState.Text = Languages.GetGlobalText("在线");
                    uilblState.ForeColor = Color.Lime;


                }
                else
                {
                    BtnOFF();
                    uilblState.Text = Languages.GetGlobalText("离线");
                    uilblState.ForeColor = Color.Red;
                }

                // Both branches then show the caption and msg itself as the tip.
                uilblSta.Text = Languages.GetGlobalText("状态：");
                uilblTips.Text = msg;
            }));


        }

        /// <summary>
        /// Sets the caption and every symbol color state to lime, so the icon keeps one color on
        /// hover, press, select and when disabled.
        /// </summary>
        private void BtnON()
        {
            uibtnOpen.Text = Languages.GetGlobalText("启动");
            uibtnOpen.SymbolColor = Color.Lime;
            uibtnOpen.SymbolHoverColor = Color.Lime;
            uibtnOpen.SymbolDisableColor = Color.Lime;
            uibtnOpen.SymbolPressColor = Color.Lime;
            uibtnOpen.SymbolSelectedColor = Color.Lime;
        }

        /// <summary>
        /// Counterpart of BtnON: caption 关闭 and gray in every state.
        /// </summary>
        private void BtnOFF()
        {
            uibtnOpen.Text = Languages.GetGlobalText("关闭");
            uibtnOpen.SymbolColor = Color.Gray;
            uibtnOpen.SymbolHoverColor = Color.Gray;
            uibtnOpen.SymbolDisableColor = Color.Gray;
            uibtnOpen.SymbolPressColor = Color.Gray;
            uibtnOpen.SymbolSelectedColor = Color.Gray;
        }
        #endregion

        #endregion

        #region "方法"
        /// <summary>
        /// Shows the serial port dialog modally. If DelegateMethod.IsOpen is true after the dialog
        /// closes, the device is queried. Resetting the flag to false means a later click queries
        /// only if the dialog sets it again.
        /// </summary>
        private void uibtnSearch_Click(object sender, EventArgs e)
        {
            FrmSerialPortSet frmSerialPortSet = new FrmSerialPortSet();

            frmSerialPortSet.ShowDialog();
            if (DelegateMethod.IsOpen) ReadDevInfo();
            DelegateMethod.IsOpen = false;
        }

        /// <summary>
        /// Talks to the device in command mode with spd's receive thread stopped, so replies come
        /// back only through ParameterConfig. Every command is encoded as GB2312 and every reply
        /// decoded the same way. Success is judged by a substring, so any reply containing OK
        /// passes.
        /// </summary>
        private void ReadDevInfo()
        {
            try
            {
                // With no open port the method returns before touching spd's thread or flags.
                if (spd.sPort == null || !spd.sPort.IsOpen) return;
                spd.isManual = true;
                spd.StopDataRecThread();
                // MODE 0 runs the full sequence: enter command mode, read the version and CAN FD
                // state, send AT+MODE=2 and AT+MODE2=1,122, then ATO. MODE 1 stops after the CAN
                // FD query and opens FrmParameterSet instead. Any other MODE value sends nothing.
                if (DelegateMethod.MODE == 0)
                {

                    string dat = "+++";
                    byte[] outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);

                    byte[] recmsg = spd.ParameterConfig(outmsg);
                    if (recmsg == null || !Encoding.GetEncoding("GB2312").GetString(recmsg).Contains("OK"))
                    {
                        ShowWarningTip(Languages.GetGlobalText("进入配置模式失败！"));
                        ShowDevState("离线");
                        return;
                    }

                 

                    // The version reply has "+VER:" removed after trimming: "+VER:V2.0\r\n" gives
                    // curDevVer "V2.0". If the reply also contains BOOT, the upgrade warning is
                    // shown and the method returns without the remaining steps. A null or
                    // non-matching reply leaves uiPVer unchanged and the sequence carries on.
                    dat = "AT+VER=?\r\n";
                    outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);
                    recmsg = spd.ParameterConfig(outmsg);
                    if (recmsg != null)
                    {
                        var rstr = Encoding.GetEncoding("GB2312").GetString(recmsg);
                        if (rstr.Contains("+VER:"))
                        {
                            DelegateMethod.curDevVer = rstr.Trim().Replace("+VER:", "");
                            if (rstr.Contains("BOOT"))
                            {
                                uiPVer.Text = Languages.GetGlobalText("设备固件在底层，请升级！");
                                ShowWarningTip(Languages.GetGlobalText("设备固件在底层，请升级！"));
                                return;
                            }

                            uiPVer.Text = Languages.GetGlobalText("版本号：") + DelegateMethod.curDevVer;
                        }
                    }

                    //查看带宽模式
                    dat = "AT+CANFD_EN=?\r\n";
                    outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);
                    recmsg = spd.ParameterConfig(outmsg);
                    if (recmsg != null)
                    {
                        var rstr = Encoding.GetEncoding("GB2312").GetString(recmsg);
                        // emode is the text after the first colon, so "+CANFD_EN:0" gives "0".
                        // With no colon the index throws, and the empty catch leaves emode as "".
                        // Any reply containing ERROR marks the device as old and as plain CAN;
                        // otherwise only an exact "0" marks plain CAN.
                        var emode = "";
                        try
                        {
                            emode = rstr.Trim().Split(':')[1];
                        }
                        catch { }
                        DelegateMethod.IsOldDev = rstr.Contains("ERROR");
                        DelegateMethod.IsCanType = rstr.Contains("ERROR") || emode.Equals("0");


                        // Covers the first 20 protocol combos. In plain CAN mode each is forced to
                        // index 0 and disabled; otherwise all are enabled so the user can choose.
                        for (int i = 0; i < 20; i++)
                        {
                            if (DelegateMethod.IsCanType) uiCbProtocolList[i].SelectedIndex = 0;
                            uiCbProtocolList[i].Enabled = !DelegateMethod.IsCanType;
                        }
                    }

                    //进入模式2
                    dat = "AT+MODE=2\r\n";
                    outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);

                    // AT+MODE=2 and then AT+MODE2=1,122 must each answer OK. Either failure warns,
                    // marks the device offline and returns before ATO is sent.
                    recmsg = spd.ParameterConfig(outmsg);
                    if (recmsg == null || !Encoding.GetEncoding("GB2312").GetString(recmsg).Contains("OK"))
                    {
                        ShowWarningTip(Languages.GetGlobalText("参数配置失败！"));
                        ShowDevState("离线");
                        return;
                    }

                    dat = "AT+MODE2=1,122\r\n";
                    outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);

                    recmsg = spd.ParameterConfig(outmsg);
                    if (recmsg == null || !Encoding.GetEncoding("GB2312").GetString(recmsg).Contains("OK"))
                    {
                        ShowWarningTip(Languages.GetGlobalText("参数配置失败！"));
                        ShowDevState("离线");
                        return;
                    }

                    //进入普通模式
                    dat = "ATO\r\n";
                    outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);

                    // A failed ATO also switches uiSActive off and grays the start button, because
                    // the device has not confirmed its return to data mode.
                    recmsg = spd.ParameterConfig(outmsg);

                    if (recmsg == null || !Encoding.GetEncoding("GB2312").GetString(recmsg).Contains("OK"))
                    {
                        ShowWarningTip(Languages.GetGlobalText("进入数据模式失败！"));
                        uiSActive.Active = false;
                        BtnOFF();
                        ShowDevState("离线");
                        return;
                    }
                    // The device is shown as 在线 (online) only after all five commands in this
                    // branch have succeeded.
                    ShowDevState("在线");
                }
                else if (DelegateMethod.MODE == 1)
                {
                    // MODE 1 repeats MODE 0's entry, version and CAN FD steps, though its entry
                    // failure shows the data-mode message. It sends no mode or ATO command. The
                    // parameter dialog opens while the receive thread is still stopped, and the
                    // thread restarts after the dialog closes.
                    string dat = "+++";
                    byte[] outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);

                    byte[] recmsg = spd.ParameterConfig(outmsg);
                    if (recmsg == null || !Encoding.GetEncoding("GB2312").GetString(recmsg).Contains("OK"))
                    {
                        ShowWarningTip(Languages.GetGlobalText("进入数据模式失败！"));
                        ShowDevState("离线");
                        return;
                    }
                    dat = "AT+VER=?\r\n";
                    outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);
                    recmsg = spd.ParameterConfig(outmsg);
                    if (recmsg != null)
                    {
                        var rstr = Encoding.GetEncoding("GB2312").GetString(recmsg);
                        if (rstr.Contains("+VER:"))
                        {
                            DelegateMethod.curDevVer = rstr.Trim().Replace("+VER:", "");
                            if (rstr.Contains("BOOT"))
                            {
                                uiPVer.Text = Languages.GetGlobalText("设备固件在底层，请升级！");
                                ShowWarningTip(Languages.GetGlobalText("设备固件在底层，请升级！"));
                                return;
                            }

                            uiPVer.Text = Languages.GetGlobalText("版本号：") + DelegateMethod.curDevVer;
                        }
                    }

                    //查看带宽模式
                    dat = "AT+CANFD_EN=?\r\n";
                    outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);
                    recmsg = spd.ParameterConfig(outmsg);
                    if (recmsg != null)
                    {
                        var rstr = Encoding.GetEncoding("GB2312").GetString(recmsg);
                        var emode = "";
                        try
                        {
                            emode = rstr.Trim().Split(':')[1];
                        }
                        catch { }
                        DelegateMethod.IsOldDev = rstr.Contains("ERROR");
                        DelegateMethod.IsCanType = rstr.Contains("ERROR") || emode.Equals("0");


                        for (int i = 0; i < 20; i++)
                        {
                            if (DelegateMethod.IsCanType) uiCbProtocolList[i].SelectedIndex = 0;
                            uiCbProtocolList[i].Enabled = !DelegateMethod.IsCanType;
                        }
                    }

                    FrmParameterSet frmPS = new FrmParameterSet();
                    frmPS.ShowDialog();
                }
                // Reached after either branch completes, and also when MODE is neither 0 nor 1.
                spd.StartDataRecThread();
            }
            catch (Exception ex)
            {
                // The exception is only written to Debug output, which the DEBUG define keeps in
                // the build; the user sees no message.
                Debug.Print("异常位置：FrmMain ---->> ReadDevInfo，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// A shorter form of the MODE 0 sequence that does not check MODE. It enters command mode,
        /// reads the version and sends ATO, with no CAN FD query and no mode commands. On success
        /// it shows 在线 and restarts the receive thread.
        /// </summary>
        private void DebugModeReadDevInfo()
        {
            try
            {
                if (spd.sPort == null || !spd.sPort.IsOpen) return;
                spd.isManual = true;
                spd.StopDataRecThread();
                string dat = "+++";
                byte[] outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);

                byte[]  recmsg = spd.ParameterConfig(outmsg);
                if (recmsg == null || !Encoding.GetEncoding("GB2312").GetString(recmsg).Contains("OK"))
                {
                    ShowWarningTip(Languages.GetGlobalText("进入配置模式失败！"));
                    ShowDevState("离线");
                    return;
                }


                
                dat = "AT+VER=?\r\n";
                outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);
                recmsg = spd.ParameterConfig(outmsg);
                if (recmsg != null)
                {
                    var rstr = Encoding.GetEncoding("GB2312").GetString(recmsg);
                    if (rstr.Contains("+VER:"))
                    {
                        DelegateMethod.curDevVer = rstr.Trim().Replace("+VER:", "");
                        if (rstr.Contains("BOOT"))
                        {
                            uiPVer.Text = Languages.GetGlobalText("设备固件在底层，请升级！");
                            ShowWarningTip(Languages.GetGlobalText("设备固件在底层，请升级！"));
                            return;
                        }

                        uiPVer.Text = Languages.GetGlobalText("版本号：") + DelegateMethod.curDevVer;
                    }
                }
               
                //进入普通模式
                dat = "ATO\r\n";
                outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);

                recmsg = spd.ParameterConfig(outmsg);

                if (recmsg == null || !Encoding.GetEncoding("GB2312").GetString(recmsg).Contains("OK"))
                {
                    ShowWarningTip(Languages.GetGlobalText("进入数据模式失败！"));
                    uiSActive.Active = false;
                    BtnOFF();
                    ShowDevState("离线");
                    return;
                }
                ShowDevState("在线");
                spd.StartDataRecThread();
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmMain ---->> ReadDevInfo，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Refreshes only the CAN FD state. It enters command mode, queries AT+CANFD_EN, applies
        /// the result to the 20 protocol combos the same way ReadDevInfo does, then sends ATO and
        /// restarts the receive thread. It never calls ShowDevState on success, so the displayed
        /// state stays as it was.
        /// </summary>
        private void ReadCanFd_En()
        {
           
            try
            {

                if (spd.sPort == null || !spd.sPort.IsOpen) return;
                spd.isManual = true;
                spd.StopDataRecThread();
                string dat = "+++";
                byte[] outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);

                byte[] recmsg = spd.ParameterConfig(outmsg);

                if (recmsg == null || !Encoding.GetEncoding("GB2312").GetString(recmsg).Contains("OK"))
                {
                    ShowWarningTip(Languages.GetGlobalText("进入数据模式失败！"));
                    ShowDevState("离线");
                    return;
                }
                //查看带宽模式
                dat = "AT+CANFD_EN=?\r\n";
                outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);
                recmsg = spd.ParameterConfig(outmsg);
                // A null reply skips the update, leaving IsOldDev, IsCanType and the protocol
                // combos unchanged.
                if (recmsg != null)
                {
                    var rstr = Encoding.GetEncoding("GB2312").GetString(recmsg);
                    var emode = "";
                    try
                    {
                        emode = rstr.Trim().Split(':')[1];
                    }
                    catch { }
                    DelegateMethod.IsOldDev = rstr.Contains("ERROR");
                    DelegateMethod.IsCanType = rstr.Contains("ERROR") || emode.Equals("0");


                    for (int i = 0; i < 20; i++)
                    {
                        if (DelegateMethod.IsCanType) uiCbProtocolList[i].SelectedIndex = 0;
                        uiCbProtocolList[i].Enabled = !DelegateMethod.IsCanType;
                    }
                }

                //进入普通模式
                dat = "ATO\r\n";
                outmsg = Encoding.GetEncoding("GB2312").GetBytes(dat);

                recmsg = spd.ParameterConfig(outmsg);

                if (recmsg == null || !Encoding.GetEncoding("GB2312").GetString(recmsg).Contains("OK"))
                {
                    ShowWarningTip(Languages.GetGlobalText("进入数据模式失败！"));
                    uiSActive.Active = false;
                    BtnOFF();
                    ShowDevState("离线");
                    return;
                }
                spd.StartDataRecThread();
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmMain ---->> ReadDevInfo，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Tab 0 shows the uiTM panel and every other tab shows uiPM. Both newline checkboxes are
        /// enabled only while tab 0 is selected.
        /// </summary>
        private void uiTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            uiTM.Visible = uiTabControl1.SelectedIndex == 0;
            uiPM.Visible = uiTabControl1.SelectedIndex != 0;
            uiTMckSendNewLien.Enabled = uiTabControl1.SelectedIndex == 0;
            uiPMckSendNewLien.Enabled = uiTabControl1.SelectedIndex == 0;
            // Every tab switch resets the read and current positions of both views to 0 and drops
            // both lists, so reading starts over.
            readpmIndex = 0;
            curPmIndex = 0;
            readtmIndex = 0;
            curTmIndex = 0;
            pmList = null;
            tmList = null;

            // On tabs other than 0 the condition combo is enabled. On tab 0 it is set to its first
            // entry and disabled. If it has no items, the method returns before disabling it,
            // leaving Enabled as it was.
            if (uiTabControl1.SelectedIndex != 0)
            {
                uiCbConditions.Enabled = true;
            }
            else
            {
                if (uiCbConditions.Items.Count == 0) return;
                uiCbConditions.SelectedIndex = 0;
                
                uiCbConditions.Enabled = false;
            }


        }
        #endregion
    }
}
