/*
 * Sets up the main form when it loads. It applies global UI scaling and font, restores the saved
 * language, and publishes the form's methods as DelegateMethod callbacks. It then gathers the
 * twenty numbered controls of each row kind into indexed lists. Later code reaches row i through
 * those lists, so they must be filled before the saved send rows are read back from text files and
 * before InitControlText walks them. InitControlText rewrites every visible label through
 * Languages.GetGlobalText and also serves as a callback, so it reruns on a language change while
 * keeping toggle states, grid directions and filter selections.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmMain : UIForm
    {
        /// <summary>
        /// The order of steps matters. Styles and language come first so that every text written
        /// later is scaled and translated. The control lists are filled before anything indexes
        /// them, and the saved rows are read last so they override the defaults checked here.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            UIStyles.DPIScale = true;
            UIStyles.GlobalFont = true;
            UIStyles.GlobalFontName = "微软雅黑";
            UIStyles.SetDPIScale();
            // The global language tables are registered before GetLanguage picks an index, and
            // before any GetGlobalText lookup below.
            Languages.AddGlobalLanguages();
            GetLanguage();
            //委托赋值
            DelegateMethod.ShowHomeTips = ShowHomeTips;
            // Publishing these methods on DelegateMethod lets code outside the form show tips,
            // update counters, hand over received data, reload texts and report the device
            // version.
            DelegateMethod.ShowTipsInfo = ShowTipsInfo;
            DelegateMethod.ShowSendRecNums = DShowSendRecNums;
            DelegateMethod.ProcessReceiveInfo = ProcessReceiveInfo;
            // InitControlText becomes the language-reload callback, so it must stay correct when
            // run many times.
            DelegateMethod.LoadFrmMainLanguage = InitControlText;
            DelegateMethod.ShowDevVerInfo = ShowDevVerInfo;

            // Each Add method fills one list in numbered order. ReadTMSendData, ReadPMSendData and
            // InitControlText address rows by list index, so these calls must come before them.
            AdduiTMCheckList();
            AdduiTMTextBoxList();
            AdduiTMBtnSendList();

            AdduiPMCheckList();
            AdduiPMComboBoxList();
            AdduiPMtxtFrameIDList();
            AdduiPMtxtDataList();
            AdduiPMBtnSendList();
            AdduiCbProtocolList();
            AdduiCbLenList();

            // These run before the saved rows are restored, because ReadPMSendData sets
            // SelectedIndex on the row combo boxes.
            InitPMComboBox();
            InitSendMode();
            InituiCbConditions();

            uiSActive.Enabled = false;
            uibtnOpen.Enabled = false;

            uiTabControl1.SelectedIndex = 1;

            // These defaults check the first row and HEX mode in both tabs. The HEX flags can be
            // overwritten by the saved-file readers at the end.
            uiTMck01.Checked = true;
            uiTMckHEX.Checked = true;

            uiPMck01.Checked = true;
            uiPMckHEX.Checked = true;

            uiCkShowSend.Checked = true;

            InitControlText("");

            // The saved send rows are read last so saved values win over the defaults. A missing
            // file leaves the defaults in place.
            ReadTMSendData();
            ReadPMSendData();
        }

        private void ShowDevVerInfo(string ver)
        {
            // The label update runs through Invoke on the UI thread, so the callback can be called
            // from another thread. Invoke waits until the label has been set.
            Invoke(new EventHandler(delegate
            {
                uiPVer.Text = Languages.GetGlobalText("版本号：") + ver;
            }));
        }

        /// <summary>
        /// Rebuilds the two filter choices in the current language while keeping the user's choice.
        /// The selected index is saved before Clear, then restored, or set to 0 when nothing was
        /// selected (-1). Example: with index 1 selected, a language switch re-adds both items
        /// translated and selects index 1 again.
        /// </summary>
        private void InituiCbConditions()
        {
            int index = uiCbConditions.SelectedIndex;
            uiCbConditions.Items.Clear();
            uiCbConditions.Items.Add(Languages.GetGlobalText("数据(HEX)"));
            uiCbConditions.Items.Add(Languages.GetGlobalText("帧ID"));
            if (uiCbConditions.Items.Count > 0)
                uiCbConditions.SelectedIndex = index == -1 ? 0 : index;
        }

        private void ReadTMSendData()
        {
            try
            {
                // Restores the debug-assistant send rows from a file at a fixed path. Line one is
                // the HEX flag, and each later line is "checked,text" for row i-1. Example:
                // "True\r\nTrue,01 02\r\nFalse,AA" checks HEX, checks row 0 with text "01 02", and
                // leaves row 1 unchecked with "AA".
                string filename = "C:\\Users\\newCANConfigSoft\\TMSendData.txt";
                // With no saved file, the defaults set in FrmMain_Load stay.
                if (!File.Exists(filename)) return;
                // FileShare.ReadWrite lets the file open even while another handle has it open for
                // writing.
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                {
                    // Trimming drops the trailing line break, so the split does not yield an empty
                    // last row.
                    string strdata = sr.ReadToEnd().Trim();
                    string[] strArr = strdata.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    // Only the exact text "True", as bool.ToString writes it, counts as checked.
                    // "true" or anything else unchecks.
                    uiTMckHEX.Checked = strArr[0].Equals("True");
                    // The loop throws if a line has no comma or if there are more lines than the
                    // twenty rows. The catch then ends the loop, and rows filled before that keep
                    // their values.
                    for (int i = 1; i < strArr.Length; i++)
                    {
                        string[] strArr2 = strArr[i].Trim().Split(",");
                        uiTMCheckList[i - 1].Checked = strArr2[0].Equals("True");
                        uiTMTextBoxList[i - 1].Text = strArr2[1];
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or parse error is only printed to the debug output, and loading carries
                // on.
                Debug.Print("异常位置：FrmMain--> GetLanguage，错误信息：{0}", ex.Message);
            }
        }

        private void ReadPMSendData()
        {
            try
            {
                // Each PM row line reads "checked,extended index,remote index,frame
                // ID,data[,protocol index,length index]". Example: "True,1,0,123,11 22,0,8" checks
                // the row and selects item 1 of its extended box and item 0 of its remote box. It
                // then sets ID "123" and data "11 22", and protocol and length indices 0 and 8.
                string filename = "C:\\Users\\newCANConfigSoft\\PMSendData.txt";
                if (!File.Exists(filename)) return;
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                {
                    string strdata = sr.ReadToEnd().Trim();
                    string[] strArr = strdata.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    uiPMckHEX.Checked = strArr[0].Equals("True");
                    for (int i = 1; i < strArr.Length; i++)
                    {
                        string[] strArr2 = strArr[i].Trim().Split(",");
                        uiPMCheckList[i - 1].Checked = strArr2[0].Equals("True");
                        // Convert.ToInt32 throws on text that is not a number, which ends the loop
                        // through the catch below.
                        uiPMcbEFrameList[i - 1].SelectedIndex = Convert.ToInt32(strArr2[1]);
                        uiPMcbRFrameList[i - 1].SelectedIndex = Convert.ToInt32(strArr2[2]);
                        uiPMtxtFrameIDList[i - 1].Text = strArr2[3];
                        uiPMtxtDataList[i - 1].Text = strArr2[4];
                        // Lines with only five fields leave the protocol and length boxes
                        // unchanged. A line with exactly six fields sets the protocol box, then
                        // throws at field 6.
                        if (strArr2.Length > 5)
                        {
                            uiCbProtocolList[i - 1].SelectedIndex = Convert.ToInt32(strArr2[5]);
                            uiCbLenList[i - 1].SelectedIndex = Convert.ToInt32(strArr2[6]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmMain--> GetLanguage，错误信息：{0}", ex.Message);
            }
        }

        private void AdduiPMBtnSendList()
        {
            // Clearing first keeps a second call from duplicating entries. Position i holds the
            // control numbered i+1, which the saved-file readers and InitControlText rely on.
            if (uiPMBtnSendList.Count > 0) uiPMBtnSendList.Clear();
            uiPMBtnSendList.Add(uiPMbtnSend01);
            uiPMBtnSendList.Add(uiPMbtnSend02);
            uiPMBtnSendList.Add(uiPMbtnSend03);
            uiPMBtnSendList.Add(uiPMbtnSend04);
            uiPMBtnSendList.Add(uiPMbtnSend05);
            uiPMBtnSendList.Add(uiPMbtnSend06);
            uiPMBtnSendList.Add(uiPMbtnSend07);
            uiPMBtnSendList.Add(uiPMbtnSend08);
            uiPMBtnSendList.Add(uiPMbtnSend09);
            uiPMBtnSendList.Add(uiPMbtnSend10);
            uiPMBtnSendList.Add(uiPMbtnSend11);
            uiPMBtnSendList.Add(uiPMbtnSend12);
            uiPMBtnSendList.Add(uiPMbtnSend13);
            uiPMBtnSendList.Add(uiPMbtnSend14);
            uiPMBtnSendList.Add(uiPMbtnSend15);
            uiPMBtnSendList.Add(uiPMbtnSend16);
            uiPMBtnSendList.Add(uiPMbtnSend17);
            uiPMBtnSendList.Add(uiPMbtnSend18);
            uiPMBtnSendList.Add(uiPMbtnSend19);
            uiPMBtnSendList.Add(uiPMbtnSend20);
        }

        private void AdduiTMBtnSendList()
        {
            // InitControlText loops over this list's count and uses the same index on the PM
            // button list, so both lists must hold the same number of buttons.
            if (uiTMBtnSendList.Count > 0) uiTMBtnSendList.Clear();
            uiTMBtnSendList.Add(uiTMbtnSend01);
            uiTMBtnSendList.Add(uiTMbtnSend02);
            uiTMBtnSendList.Add(uiTMbtnSend03);
            uiTMBtnSendList.Add(uiTMbtnSend04);
            uiTMBtnSendList.Add(uiTMbtnSend05);
            uiTMBtnSendList.Add(uiTMbtnSend06);
            uiTMBtnSendList.Add(uiTMbtnSend07);
            uiTMBtnSendList.Add(uiTMbtnSend08);
            uiTMBtnSendList.Add(uiTMbtnSend09);
            uiTMBtnSendList.Add(uiTMbtnSend10);
            uiTMBtnSendList.Add(uiTMbtnSend11);
            uiTMBtnSendList.Add(uiTMbtnSend12);
            uiTMBtnSendList.Add(uiTMbtnSend13);
            uiTMBtnSendList.Add(uiTMbtnSend14);
            uiTMBtnSendList.Add(uiTMbtnSend15);
            uiTMBtnSendList.Add(uiTMbtnSend16);
            uiTMBtnSendList.Add(uiTMbtnSend17);
            uiTMBtnSendList.Add(uiTMbtnSend18);
            uiTMBtnSendList.Add(uiTMbtnSend19);
            uiTMBtnSendList.Add(uiTMbtnSend20);
        }

        private void AdduiCbProtocolList()
        {
            // ReadPMSendData sets SelectedIndex on these boxes from the sixth field of each saved
            // line.
            if (uiCbProtocolList.Count > 0) uiCbProtocolList.Clear();
            uiCbProtocolList.Add(uiCbProtocol1);
            uiCbProtocolList.Add(uiCbProtocol2);
            uiCbProtocolList.Add(uiCbProtocol3);
            uiCbProtocolList.Add(uiCbProtocol4);
            uiCbProtocolList.Add(uiCbProtocol5);
            uiCbProtocolList.Add(uiCbProtocol6);
            uiCbProtocolList.Add(uiCbProtocol7);
            uiCbProtocolList.Add(uiCbProtocol8);
            uiCbProtocolList.Add(uiCbProtocol9);
            uiCbProtocolList.Add(uiCbProtocol10);
            uiCbProtocolList.Add(uiCbProtocol11);
            uiCbProtocolList.Add(uiCbProtocol12);
            uiCbProtocolList.Add(uiCbProtocol13);
            uiCbProtocolList.Add(uiCbProtocol14);
            uiCbProtocolList.Add(uiCbProtocol15);
            uiCbProtocolList.Add(uiCbProtocol16);
            uiCbProtocolList.Add(uiCbProtocol17);
            uiCbProtocolList.Add(uiCbProtocol18);
            uiCbProtocolList.Add(uiCbProtocol19);
            uiCbProtocolList.Add(uiCbProtocol20);
        }
        /// <summary>
        /// 初始化控件文本，包括主界面文本和小窗体部分文本
        /// </summary>
        private void InitControlText(string msg)
        {
            //主界面
            Text = Languages.GetGlobalText("CAN调试工具") + " V1.1";
            // Runs once at load and again through the LoadFrmMainLanguage callback. Each call
            // re-reads every text from Languages.GetGlobalText, so the same lookups serve both
            // languages.
            uibtnSearch.Text = Languages.GetGlobalText("连接设备");
            uiBtnParameterSet.Text = Languages.GetGlobalText("参数配置");
            uiBtnLanguage.Text = Languages.GetGlobalText("语言");//语言
            // The record button keeps its state across a language switch. Its current text is
            // compared with both language forms of the idle label, and any other text is taken as
            // recording and gets the stop label.
            var strRecordData = uiBtnStartRecords.Text.Trim();
            if (strRecordData.Equals("记录数据") || strRecordData.Equals("RecordData"))
            {
                uiBtnStartRecords.Text = Languages.GetGlobalText("记录数据");//记录数据
            }
            else
            {
                uiBtnStartRecords.Text = Languages.GetGlobalText("停止记录");
            }
            uiBtnUpgrade.Text = Languages.GetGlobalText("固件升级");//固件升级
            uiBtnNewSoftware.Text = Languages.GetGlobalText("软件多开");//新软件
            uiBtnShowLogs.Text = Languages.GetGlobalText("日志");//日志
                                                                 //以下是控制部分
            uiSActive.ActiveText = Languages.GetGlobalText("启动");
            uiSActive.InActiveText = Languages.GetGlobalText("关闭");
            // The open button's label also comes from its current text. Text equal to either of
            // the two listed strings gets the first lookup, and any other text gets the second.
            if (uibtnOpen.Text.Equals("打开") || uibtnOpen.Text.Equals("ON"))
            {
                uibtnOpen.Text = Languages.GetGlobalText("启动");
            }
            else
            {
                uibtnOpen.Text = Languages.GetGlobalText("关闭");
            }
            uiBtnClearDgv.Text = Languages.GetGlobalText("清空显示");//清空显示
            uiCkShowSend.Text = Languages.GetGlobalText("显示发送");//显示发送
            uiCkStopReceive.Text = Languages.GetGlobalText("停止接收");//停止接收
            uiBtnFilter.Text = Languages.GetGlobalText("筛选显示");//筛选显示
            // Re-adds the filter items in the new language without losing the selected condition.
            InituiCbConditions();
            uiBtnSearchData.Text = Languages.GetGlobalText("搜索");//搜索
                                                                   //改变表头名
            uiDgvTM.Columns[0].HeaderCell.Value = Languages.GetGlobalText("序号");
            uiDgvTM.Columns[1].HeaderCell.Value = Languages.GetGlobalText("传输类型");
            uiDgvTM.Columns[2].HeaderCell.Value = Languages.GetGlobalText("时间");
            uiDgvTM.Columns[3].HeaderCell.Value = Languages.GetGlobalText("数据") + "(HEX)";
            uiDgvTM.Columns[4].HeaderCell.Value = Languages.GetGlobalText("数据") + "(ASCII)";
            // Rows already in the grid are relabelled. A direction matching "send" in either
            // language becomes the translated send text, and anything else becomes receive. Every
            // row needs a value in column 1, because ToString is called on it.
            for (int i = 0; i < uiDgvTM.Rows.Count; i++)
            {
                var strType = uiDgvTM.Rows[i].Cells[1].Value.ToString();
                if (strType.Equals("发送") || strType.Equals("Send"))
                {
                    uiDgvTM.Rows[i].Cells[1].Value = Languages.GetGlobalText("发送");
                }
                else
                {
                    uiDgvTM.Rows[i].Cells[1].Value = Languages.GetGlobalText("接收");
                }
            }
            uiDgvPM.Columns[0].HeaderCell.Value = Languages.GetGlobalText("序号");
            uiDgvPM.Columns[1].HeaderCell.Value = Languages.GetGlobalText("传输类型");
            uiDgvPM.Columns[2].HeaderCell.Value = Languages.GetGlobalText("时间");
            uiDgvPM.Columns[3].HeaderCell.Value = Languages.GetGlobalText("帧ID");
            uiDgvPM.Columns[4].HeaderCell.Value = Languages.GetGlobalText("扩展帧标志");
            uiDgvPM.Columns[5].HeaderCell.Value = Languages.GetGlobalText("远程帧标志");
            uiDgvPM.Columns[6].HeaderCell.Value = Languages.GetGlobalText("协议");
            uiDgvPM.Columns[7].HeaderCell.Value = Languages.GetGlobalText("数据长度");
            uiDgvPM.Columns[8].HeaderCell.Value = Languages.GetGlobalText("数据") + "(HEX)";
            uiDgvPM.Columns[9].HeaderCell.Value = Languages.GetGlobalText("数据") + "(ASCII)";
            for (int i = 0; i < uiDgvPM.Rows.Count; i++)
            {
                var strType = uiDgvPM.Rows[i].Cells[1].Value.ToString();
                // Same relabelling as the TM grid: send in either language stays send, and all
                // other values become receive.
                uiDgvPM.Rows[i].Cells[1].Value = strType.Equals("发送") || strType.Equals("Send") ? Languages.GetGlobalText("发送") : Languages.GetGlobalText("接收");
            }
            //调试助手
            tabTM.Text = Languages.GetGlobalText("调试助手");
            tabPM.Text = Languages.GetGlobalText("CAN收发");
            uiTMckAll.Text = Languages.GetGlobalText("全选");
            uiPMckAll.Text = Languages.GetGlobalText("全选");
            uiLabel15.Text = Languages.GetGlobalText("数据");//数据
            uiTMckSendNewLien.Text = Languages.GetGlobalText("回车换行");//回车换行
            //发送按键修改
            for (int i = 0; i < uiTMBtnSendList.Count; i++)
            {
                uiTMBtnSendList[i].Text = Languages.GetGlobalText("发送");
                uiPMBtnSendList[i].Text = Languages.GetGlobalText("发送");
            }
            uiLabel8.Text = Languages.GetGlobalText("发送方式");//发送方式
            uiLabel10.Text = Languages.GetGlobalText("发送方式");//发送方式
            uiLabel4.Text = Languages.GetGlobalText("发送次数");//发送次数
            uiLabel17.Text = Languages.GetGlobalText("发送次数");//发送次数
            uiLabel5.Text = Languages.GetGlobalText("发送间隔");//发送间隔
            uiLabel16.Text = Languages.GetGlobalText("发送间隔");//发送间隔
            uiTMbtnSend.Text = Languages.GetGlobalText("发送");//发送
            uiTMbtnStop.Text = Languages.GetGlobalText("停止");//停止
            //CAN收发
            uiLabel11.Text = Languages.GetGlobalText("帧类型1");
            uiLabel12.Text = Languages.GetGlobalText("帧格式1");
            uiLabel13.Text = Languages.GetGlobalText("帧ID");
            uiLabel7.Text = Languages.GetGlobalText("数据");
            uiPMckSendNewLien.Text = Languages.GetGlobalText("回车换行");
            uiPMbtnSend.Text = Languages.GetGlobalText("发送");//发送
            uiPMbtnStop.Text = Languages.GetGlobalText("停止");//停止
            // The counters come from DelegateMethod, so a language switch keeps the current send
            // and receive counts.
            uiSendFrame.Text = Languages.GetGlobalText("发送帧数：") + DelegateMethod.SendFrameNum;//发送帧数：
            uiRecFrame.Text = Languages.GetGlobalText("接收帧数：") + DelegateMethod.RecFrameNum;//接收帧数：
            uiBtnClear.Text = Languages.GetGlobalText("清除计数");//清除计数
            uiLblProtocol.Text = Languages.GetGlobalText("协议");
            uiLblLen.Text = Languages.GetGlobalText("长度");
            //控件位置调整
            ControlLocation();
            InitPMComboBox();
            InitSendMode();
            //提示信息
            if (spd.sPort == null) return;
            if (spd.GetIsOpen())
            {
                // The tip lists port name, baud rate, data bits, stop bits and parity. The last
                // two are formatted by DelegateMethod helpers.
                ShowTipsInfo($"{spd.sPort.PortName} {Languages.GetGlobalText("已打开")},{spd.sPort.BaudRate},{spd.sPort.DataBits},{DelegateMethod.GetStrStopBits(spd.sPort.StopBits)},{DelegateMethod.GetStrParityBit(spd.sPort.Parity)}");
            }
            else
            {
                ShowTipsInfo($"{spd.sPort.PortName} {Languages.GetGlobalText("已断开")},{spd.sPort.BaudRate},{spd.sPort.DataBits},{DelegateMethod.GetStrStopBits(spd.sPort.StopBits)},{DelegateMethod.GetStrParityBit(spd.sPort.Parity)}");
            }
            uilblSta.Text = Languages.GetGlobalText("状态：");
            // Online state is taken from the label's colour: Lime shows online and any other
            // colour offline. Code that changes the connection state has to set that colour for
            // this text to follow.
            uilblState.Text = uilblState.ForeColor == Color.Lime ? Languages.GetGlobalText("在线") : Languages.GetGlobalText("离线");
            // Shows DelegateMethod.curDevVer, the same label that ShowDevVerInfo writes.
            uiPVer.Text = Languages.GetGlobalText("版本号：") + DelegateMethod.curDevVer;
        }

        /// <summary>
        /// 获取语言
        /// </summary>
        private void GetLanguage()
        {
            try
            {
                // Reads the language index from a fixed-path file. A value of 0 selects Chinese
                // localization, and any other integer, such as 1, selects English. Text that is
                // not a number throws before LanguageIndex is assigned, so the index and the
                // localization stay as they were.
                string filename = "C:\\Users\\newCANConfigSoft\\Language.txt";
                if (!File.Exists(filename))
                {
                    // With no saved file, Chinese (index 0) is the default.
                    Languages.LanguageIndex = 0;
                    UILocalizeHelper.SetCH();
                    return;
                }
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                {
                    // Trimming removes a trailing newline so the number parses.
                    Languages.LanguageIndex = Convert.ToInt32(sr.ReadToEnd().Trim());
                    if (Languages.LanguageIndex == 0)
                    {
                        UILocalizeHelper.SetCH();
                    }
                    else
                    {
                        UILocalizeHelper.SetEN();
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmMain--> GetLanguage，错误信息：{0}", ex.Message);
            }
        }

        private void AdduiTMTextBoxList()
        {
            // ReadTMSendData writes the second field of each saved line into the box at the same
            // index.
            if (uiTMTextBoxList.Count > 0) uiTMTextBoxList.Clear();
            uiTMTextBoxList.Add(uiTMtxt01);
            uiTMTextBoxList.Add(uiTMtxt02);
            uiTMTextBoxList.Add(uiTMtxt03);
            uiTMTextBoxList.Add(uiTMtxt04);
            uiTMTextBoxList.Add(uiTMtxt05);
            uiTMTextBoxList.Add(uiTMtxt06);
            uiTMTextBoxList.Add(uiTMtxt07);
            uiTMTextBoxList.Add(uiTMtxt08);
            uiTMTextBoxList.Add(uiTMtxt09);
            uiTMTextBoxList.Add(uiTMtxt10);
            uiTMTextBoxList.Add(uiTMtxt11);
            uiTMTextBoxList.Add(uiTMtxt12);
            uiTMTextBoxList.Add(uiTMtxt13);
            uiTMTextBoxList.Add(uiTMtxt14);
            uiTMTextBoxList.Add(uiTMtxt15);
            uiTMTextBoxList.Add(uiTMtxt16);
            uiTMTextBoxList.Add(uiTMtxt17);
            uiTMTextBoxList.Add(uiTMtxt18);
            uiTMTextBoxList.Add(uiTMtxt19);
            uiTMTextBoxList.Add(uiTMtxt20);
        }

        private void AdduiTMCheckList()
        {
            // ReadTMSendData sets each box from the first field of its saved line. FrmMain_Load
            // checks the first one by default.
            if (uiTMCheckList.Count > 0) uiTMCheckList.Clear();
            uiTMCheckList.Add(uiTMck01);
            uiTMCheckList.Add(uiTMck02);
            uiTMCheckList.Add(uiTMck03);
            uiTMCheckList.Add(uiTMck04);
            uiTMCheckList.Add(uiTMck05);
            uiTMCheckList.Add(uiTMck06);
            uiTMCheckList.Add(uiTMck07);
            uiTMCheckList.Add(uiTMck08);
            uiTMCheckList.Add(uiTMck09);
            uiTMCheckList.Add(uiTMck10);
            uiTMCheckList.Add(uiTMck11);
            uiTMCheckList.Add(uiTMck12);
            uiTMCheckList.Add(uiTMck13);
            uiTMCheckList.Add(uiTMck14);
            uiTMCheckList.Add(uiTMck15);
            uiTMCheckList.Add(uiTMck16);
            uiTMCheckList.Add(uiTMck17);
            uiTMCheckList.Add(uiTMck18);
            uiTMCheckList.Add(uiTMck19);
            uiTMCheckList.Add(uiTMck20);
        }

        private void AdduiPMCheckList()
        {
            // ReadPMSendData sets each box from the first field of its saved line.
            if (uiPMCheckList.Count > 0) uiPMCheckList.Clear();
            uiPMCheckList.Add(uiPMck01);
            uiPMCheckList.Add(uiPMck02);
            uiPMCheckList.Add(uiPMck03);
            uiPMCheckList.Add(uiPMck04);
            uiPMCheckList.Add(uiPMck05);
            uiPMCheckList.Add(uiPMck06);
            uiPMCheckList.Add(uiPMck07);
            uiPMCheckList.Add(uiPMck08);
            uiPMCheckList.Add(uiPMck09);
            uiPMCheckList.Add(uiPMck10);
            uiPMCheckList.Add(uiPMck11);
            uiPMCheckList.Add(uiPMck12);
            uiPMCheckList.Add(uiPMck13);
            uiPMCheckList.Add(uiPMck14);
            uiPMCheckList.Add(uiPMck15);
            uiPMCheckList.Add(uiPMck16);
            uiPMCheckList.Add(uiPMck17);
            uiPMCheckList.Add(uiPMck18);
            uiPMCheckList.Add(uiPMck19);
            uiPMCheckList.Add(uiPMck20);
        }

        private void AdduiPMComboBoxList()
        {
            // ReadPMSendData puts a saved line's second field into this extended-frame list and
            // its third field into the remote-frame list, by row index.
            if (uiPMcbEFrameList.Count > 0) uiPMcbEFrameList.Clear();
            uiPMcbEFrameList.Add(uiPMcbEFrame01);
            uiPMcbEFrameList.Add(uiPMcbEFrame02);
            uiPMcbEFrameList.Add(uiPMcbEFrame03);
            uiPMcbEFrameList.Add(uiPMcbEFrame04);
            uiPMcbEFrameList.Add(uiPMcbEFrame05);
            uiPMcbEFrameList.Add(uiPMcbEFrame06);
            uiPMcbEFrameList.Add(uiPMcbEFrame07);
            uiPMcbEFrameList.Add(uiPMcbEFrame08);
            uiPMcbEFrameList.Add(uiPMcbEFrame09);
            uiPMcbEFrameList.Add(uiPMcbEFrame10);
            uiPMcbEFrameList.Add(uiPMcbEFrame11);
            uiPMcbEFrameList.Add(uiPMcbEFrame12);
            uiPMcbEFrameList.Add(uiPMcbEFrame13);
            uiPMcbEFrameList.Add(uiPMcbEFrame14);
            uiPMcbEFrameList.Add(uiPMcbEFrame15);
            uiPMcbEFrameList.Add(uiPMcbEFrame16);
            uiPMcbEFrameList.Add(uiPMcbEFrame17);
            uiPMcbEFrameList.Add(uiPMcbEFrame18);
            uiPMcbEFrameList.Add(uiPMcbEFrame19);
            uiPMcbEFrameList.Add(uiPMcbEFrame20);

            // This list is cleared on its own, so both lists stay at twenty entries after repeated
            // calls.
            if (uiPMcbRFrameList.Count > 0) uiPMcbRFrameList.Clear();
            uiPMcbRFrameList.Add(uiPMcbRFrame01);
            uiPMcbRFrameList.Add(uiPMcbRFrame02);
            uiPMcbRFrameList.Add(uiPMcbRFrame03);
            uiPMcbRFrameList.Add(uiPMcbRFrame04);
            uiPMcbRFrameList.Add(uiPMcbRFrame05);
            uiPMcbRFrameList.Add(uiPMcbRFrame06);
            uiPMcbRFrameList.Add(uiPMcbRFrame07);
            uiPMcbRFrameList.Add(uiPMcbRFrame08);
            uiPMcbRFrameList.Add(uiPMcbRFrame09);
            uiPMcbRFrameList.Add(uiPMcbRFrame10);
            uiPMcbRFrameList.Add(uiPMcbRFrame11);
            uiPMcbRFrameList.Add(uiPMcbRFrame12);
            uiPMcbRFrameList.Add(uiPMcbRFrame13);
            uiPMcbRFrameList.Add(uiPMcbRFrame14);
            uiPMcbRFrameList.Add(uiPMcbRFrame15);
            uiPMcbRFrameList.Add(uiPMcbRFrame16);
            uiPMcbRFrameList.Add(uiPMcbRFrame17);
            uiPMcbRFrameList.Add(uiPMcbRFrame18);
            uiPMcbRFrameList.Add(uiPMcbRFrame19);
            uiPMcbRFrameList.Add(uiPMcbRFrame20);
        }

    }
}
