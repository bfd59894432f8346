/*
 * Writes the form's settings to a serial-attached CAN module as AT commands, and keeps several
 * input controls in step with each other. The write handler enters configuration mode with "+++"
 * and sends one command per setting, checking each reply with CheckedWriteRData. It then sends
 * "+++" and "ATO\r\n" to leave configuration mode and reports success or failure. Which commands
 * go out depends on THINMODE, on DelegateMethod.IsOldDev and, in professional mode, on HaveCh2,
 * with baud timing taken from DelegateMethod.ADomainInfo/DDomainInfo or the AdBaudInfo,
 * AdBaudInfo2 and DdBaudInfo results. The other handlers check the data-offset text, switch
 * panels, suggest a receive interval and show a range tooltip.
 */
using Sunny.UI;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CanConfigSoftware.SunnyUI.HelperMethod;
namespace CanConfigSoftware.SunnyUI;

/// <summary>
/// 参数设置窗口
/// </summary>
public partial class FrmParameterSet : UIForm
{
    /// <summary>
    /// 写设备
    /// </summary>
    private void uiBtnWrite_Click(object sender, EventArgs e)
    {
        // The progress tip is shown before any serial traffic; any pause before the first command
        // is left to DelayTimes.
        ShowTips("正在写入数据......");
        DelayTimes(100);
        // Set when a value fails to convert part way, so the end shows failure, not success.
        bool writeFailed = false;
        //进入配置模式
        byte[] data = Encoding.GetEncoding("GB2312").GetBytes("+++");
        // AutoSendCmd sends the bytes through FrmMain.spd, and its string return value is treated
        // as the module's reply. Every later command follows the same send-then-check pattern, so
        // the commands go out strictly one after another.
        string recData = FrmMain.spd.AutoSendCmd(data);
        // A null or empty reply, or one containing "ERROR", means configuration mode was not
        // entered. In that case only the warning shows, and no setting, exit command or final
        // result tip follows.
        if (string.IsNullOrEmpty(recData) || recData.Contains("ERROR"))
        {
            ShowWarningTip(Languages.GetGlobalText("进入配置模式失败！"), 1000, true);
        }
        else
        {
            // THINMODE selects the simple layout, which writes a fixed subset of settings with
            // fixed serial framing. Otherwise the professional layout writes every setting the
            // form exposes, including filter grids and an optional second channel.
            if (THINMODE)
            {
                // Exceptions from the conversions below, such as text that is not numeric or not
                // hex, land in the outer catch of this branch. The exit sequence after the if/else
                // still runs after such an exception.
                try
                {
                    #region 精简模式
                    //串口波特率
                    string strBaudRate = uicbTMBaudRate.Text.Trim();
                    //接收帧超时时间
                    string strRecDataExpireTime = uitxtTMRecInterval.Text.Trim();
                    //发送帧超时时间
                    string strSendDataExpireTime = uitxtTMSendInterval.Text.Trim();
                    //can波特率
                    string strCanBaud = uiCbSMBaudAd.Text.Trim();
                    //帧类型
                    string strFrameType = uiCbFrameType.SelectedIndex.ToString();
                    //接收ID
                    string strID = uiTxtFrameID.Text.Trim();
                    // Only an empty field stops the write here, before any setting is sent.
                    // strFrameType comes from SelectedIndex, so it is never empty. The module is
                    // taken back to data mode before the return.
                    if (string.IsNullOrEmpty(strBaudRate) || string.IsNullOrEmpty(strRecDataExpireTime) ||
                    string.IsNullOrEmpty(strSendDataExpireTime) || string.IsNullOrEmpty(strCanBaud) || string.IsNullOrEmpty(strFrameType) || string.IsNullOrEmpty(strID))
                    {
                        ShowWarningTip(Languages.GetGlobalText("请先读取参数！"), 1000, true);
                        // These two exit commands ignore their replies, unlike the exit sequence
                        // at the end of the handler, which checks them.
                        FrmMain.spd.AutoSendCmd(Encoding.GetEncoding("GB2312").GetBytes("+++"));
                        FrmMain.spd.AutoSendCmd(Encoding.GetEncoding("GB2312").GetBytes("ATO\r\n"));
                        return;
                    }
                    //接收帧超时时间
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+RPACK_TIME=" + strRecDataExpireTime + "\r\n");
                    // Whenever CheckedWriteRData returns false, the handler returns at once. The
                    // remaining settings, the exit sequence and the final result tip are then not
                    // reached.
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;
                    //发送帧超时时间
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+SPACK_TIME=" + strSendDataExpireTime + "\r\n");
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;

                    //canbus通道波特率
                    int canBaudVal = Convert.ToInt32(strCanBaud) * 1000;
                    // The CAN baud text is in kbps, so "500" gives canBaudVal 500000. When
                    // AdBaudInfo.BaudVal is the string "500000", its Tsjw, Tbs1, Tbs2 and BRP are
                    // appended after the rate. Otherwise only AT+CAN_BAUD=500000 is sent.
                    if (AdBaudInfo.BaudVal.Equals(canBaudVal.ToString()))
                    {
                        data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN_BAUD={0},{1},{2},{3},{4}\r\n", canBaudVal, AdBaudInfo.Tsjw, AdBaudInfo.Tbs1, AdBaudInfo.Tbs2, AdBaudInfo.BRP));
                    }
                    else
                    {
                        //未经过波特率计算的话发送的命令参数仅为波特率值
                        data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN_BAUD={0}\r\n", canBaudVal));
                    }
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;

                    //通道滤波配置
                    //FrameID
                    strID = strID.Replace(" ", "");
                    // Spaces are removed, the text is read as hex and it is written back in
                    // decimal, so "00 00 01 23" becomes "00000123" and then "291". Text that is
                    // not hex, or is larger than a uint, throws into the outer catch.
                    strID = Convert.ToUInt32(strID, 16).ToString();
                    //FrameIDMask 标准帧最大值0x000007FF扩展帧的最大值为0x1FFFFFFF
                    string strFrameIDMask = Convert.ToUInt32(uiCbFrameType.SelectedIndex == 4 ? "00000000" : "1FFFFFFF", 16).ToString();
                    //通道1滤波
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN_FILTER0=1,0," + strFrameType + "," + strID + "," + strFrameIDMask + "\r\n");
                    // Filter 0 is always sent as enabled with mode 0, followed by the frame type
                    // index, the ID and the mask in decimal. The mask is 0 when the frame type
                    // index is 4 and 0x1FFFFFFF (536870911) for any other index, so ID 0x123 with
                    // index 1 sends AT+CAN_FILTER0=1,0,1,291,536870911.
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;

                    // CANFD commands are sent only when DelegateMethod.IsOldDev is false; for a
                    // device flagged as old this whole block is skipped.
                    if (!DelegateMethod.IsOldDev)
                    {
                        //设置数据域启用CANFD协议
                        int proEn = uiCbSMProtocol.SelectedIndex;
                        // The protocol combo index is sent as is. Index 0 sends CANFD_EN=0 and
                        // skips the bit-rate-switch and data-phase baud commands below.
                        data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CANFD_EN={0}\r\n", proEn));
                        recData = FrmMain.spd.AutoSendCmd(data);
                        if (!CheckedWriteRData(recData)) return;

                        //是否配置数据域/CANFD协议相关参数
                        if (!proEn.Equals(0))
                        {
                            //数据域加速
                            int brsVal = uiCbSMSpeedUp.SelectedIndex;
                            data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CANFD_BRS={0}\r\n", brsVal));
                            recData = FrmMain.spd.AutoSendCmd(data);
                            if (!CheckedWriteRData(recData)) return;
                            //数据域波特率
                            int canfdBaud = Convert.ToInt32(uiCbSMBaudDd.Text) * 1000;
                            // The data-phase baud follows the same rule as the arbitration baud:
                            // the kbps text is multiplied by 1000, so "2000" becomes 2000000.
                            // DdBaudInfo timing is appended only when its BaudVal string equals
                            // that number.
                            if (DdBaudInfo.BaudVal.Equals(canfdBaud.ToString()))
                            {
                                data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CANFD_BAUD={0},{1},{2},{3},{4}\r\n", canfdBaud, DdBaudInfo.Tsjw, DdBaudInfo.Tbs1, DdBaudInfo.Tbs2, DdBaudInfo.BRP));
                            }
                            else
                            {
                                //未经过波特率计算的话发送的命令参数仅为波特率值
                                data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CANFD_BAUD={0}\r\n", canfdBaud));
                            }
                            recData = FrmMain.spd.AutoSendCmd(data);
                            if (!CheckedWriteRData(recData)) return;
                        }
                    }

                    //设置串口波特率
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+USART_PARAM=" + strBaudRate + ",0,1,0\r\n");
                    // In simple mode the serial command always carries the chosen baud with the
                    // fixed fields 0, 1 and 0, for example AT+USART_PARAM=115200,0,1,0. It is the
                    // last setting sent, and the PC port is then reopened at the new rate, so the
                    // exit commands that follow travel at that rate.
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;

                    //关闭当前串口并打开新串口
                    try
                    {
                        //关闭当前串口
                        if (FrmMain.spd.sPort.IsOpen)
                            FrmMain.spd.sPort.Close();

                        //显示串口波特率
                        DelegateMethod.ShowTipsInfo($"{FrmMain.spd.sPort.PortName} {Languages.GetGlobalText("已断开")},{FrmMain.spd.sPort.BaudRate},{FrmMain.spd.sPort.DataBits},{DelegateMethod.GetStrStopBits(FrmMain.spd.sPort.StopBits)},{DelegateMethod.GetStrParityBit(FrmMain.spd.sPort.Parity)}");
                        //重新打开新串口
                        FrmMain.spd.sPort.BaudRate = Convert.ToInt32(strBaudRate);

                        // Only BaudRate is changed on the PC-side port before it reopens. A
                        // failure in this block is only printed and does not set writeFailed, so
                        // the exit commands are still tried on the port in whatever state it is
                        // left.
                        if (!FrmMain.spd.sPort.IsOpen)
                            FrmMain.spd.sPort.Open();

                        //显示串口波特率
                        DelegateMethod.ShowTipsInfo($"{FrmMain.spd.sPort.PortName} {Languages.GetGlobalText("已打开")},{FrmMain.spd.sPort.BaudRate},{FrmMain.spd.sPort.DataBits},{DelegateMethod.GetStrStopBits(FrmMain.spd.sPort.StopBits)},{DelegateMethod.GetStrParityBit(FrmMain.spd.sPort.Parity)}");
                    }
                    catch (Exception e1)
                    {
                        Debug.Print("异常位置精简模式 重新打开串口失败，异常信息" + e1.Message);
                    }
                    #endregion
                }
                catch (Exception e1)
                {
                    // Any conversion or port exception in simple mode ends up here. Execution then
                    // continues with the exit sequence, and the failure tip is shown at the end.
                    Debug.Print("异常位置FrmParameterConfig ---->> uiBtnWrite_Click。精简模式,异常信息" + e1.Message);
                    writeFailed = true;
                }
            }
            else
            {
                // Professional mode does no empty-field check first. Empty text either goes out as
                // typed or throws during conversion into the catch of this branch.
                try
                {
                    #region 专业模式
                    //接收帧超时时间
                    string strRecDataExpireTime = uitxtPMRecInterval.Text.Trim();
                    //发送帧超时时间
                    string strSendDataExpireTime = uitxtPMSendInterval.Text.Trim();
                    // The receive and send frame timeouts are sent as the raw trimmed text, with
                    // no numeric conversion or range check.
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+RPACK_TIME=" + strRecDataExpireTime + "\r\n");
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;

                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+SPACK_TIME=" + strSendDataExpireTime + "\r\n");
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;

                    //canbus工作模式
                    string strCanMode = uiCbWorkMode1.SelectedIndex.ToString();
                    // The work mode is sent as the combo's SelectedIndex, so the order of the
                    // combo's items decides the number the module receives.
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN_MODE=" + strCanMode + "\r\n");
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;

                    //canbus波特率
                    string canbaudRate1 = uiCbCanBaudRate1.Text.Trim();
                    // The kbps text is multiplied by 1000 as in simple mode, so "250" gives
                    // 250000. A non-numeric entry throws before any channel-1 baud command is
                    // sent.
                    int canBaudVal = Convert.ToInt32(canbaudRate1) * 1000;
                    //canbus1通道波特率配置
                    if (uiCbProtocol.ReadOnly)
                    {
                        // Both sides of the ReadOnly test choose the command in the same order.
                        // DelegateMethod.ADomainInfo, when present, supplies the rate and the
                        // timing and overrides the combo; otherwise AdBaudInfo timing is used only
                        // if its BaudVal equals canBaudVal, and otherwise the rate alone is sent.
                        if (DelegateMethod.ADomainInfo != null)
                        {
                            BaudCalcResultInfo adbaudInfo = DelegateMethod.ADomainInfo;
                            data = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN_BAUD=" + adbaudInfo.BaudVal + "," + adbaudInfo.Tsjw + "," + adbaudInfo.Tbs1 + "," + adbaudInfo.Tbs2 + "," + adbaudInfo.BRP + "\r\n");
                        }
                        else
                        {
                            if (AdBaudInfo.BaudVal.Equals(canBaudVal.ToString()))
                            {
                                data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN_BAUD={0},{1},{2},{3},{4}\r\n", canBaudVal, AdBaudInfo.Tsjw, AdBaudInfo.Tbs1, AdBaudInfo.Tbs2, AdBaudInfo.BRP));
                            }
                            else
                            {
                                data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN_BAUD={0}\r\n", canBaudVal));
                            }
                        }
                    }
                    else
                    {
                        if (DelegateMethod.ADomainInfo != null)
                        {
                            BaudCalcResultInfo adbaudInfo = DelegateMethod.ADomainInfo;
                            data = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN_BAUD=" + adbaudInfo.BaudVal + "," + adbaudInfo.Tsjw + "," + adbaudInfo.Tbs1 + "," + adbaudInfo.Tbs2 + "," + adbaudInfo.BRP + "\r\n");
                        }
                        else
                        {
                            if (AdBaudInfo.BaudVal.Equals(canBaudVal.ToString()))
                            {
                                data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN_BAUD={0},{1},{2},{3},{4}\r\n", canBaudVal, AdBaudInfo.Tsjw, AdBaudInfo.Tbs1, AdBaudInfo.Tbs2, AdBaudInfo.BRP));
                            }
                            else
                            {
                                data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN_BAUD={0}\r\n", canBaudVal));
                            }
                        }
                    }
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;
                    //数据处理模式使能
                    string strDataModeEnable = uiCbDataModeEnable.SelectedIndex.ToString();
                    // The data-processing mode index is sent as AT+MODE. The same combo also
                    // decides which uiP panel is visible, through
                    // uiCbDataModeEnable_SelectedIndexChanged.
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+MODE=" + strDataModeEnable + "\r\n");
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;
                    //帧格式模式使能
                    string strFrameFormat = uiCbFrameFormat.SelectedIndex.ToString();
                    //起始帧ID
                    string strSFrameID = Convert.ToUInt32(uitxtSFrameID.Text.Trim().Replace(" ", ""), 16).ToString();
                    //终止帧ID
                    string strEFrameID = Convert.ToUInt32(uitxtEFrameID.Text.Trim().Replace(" ", ""), 16).ToString();
                    // The frame-format command always sends 1 first, then the format index and the
                    // start and end IDs converted from hex to decimal, so an end ID of "7FF" is
                    // sent as 2047.
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN_FRAMEFORMAT=1," + strFrameFormat + "," + strSFrameID + "," + strEFrameID + "\r\n");
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;
                    //帧ID起始位置
                    string strIDStartPosition = uitxtIDStartPosition.Text.Trim();
                    //帧ID长度
                    string strIDLen = uiCbIDLen.Text.Trim();
                    // The ID start position and the ID length go out as the raw trimmed text.
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+MODE1=" + strIDStartPosition + "," + strIDLen + "\r\n");
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;
                    //帧结尾获取模式
                    string strMode2Enable = uiCbMode2Enable.SelectedIndex.ToString();
                    // The tail byte is parsed as hex, so "0D" gives 13. Text above FF overflows
                    // the byte, and text that is not hex fails to parse; both throw into the catch
                    // below and set writeFailed.
                    string strMode2Str = Convert.ToByte(uitxtTail.Text.Trim(), 16).ToString();
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+MODE2=" + strMode2Enable + "," + strMode2Str + "\r\n");
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;
                    //数据偏移
                    string strMode5 = uitxtMode5.Text.Trim();
                    // The data offset is sent as typed; uitxtMode5_TextChanged keeps it within 1
                    // to 255 when the text parses as a number.
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+MODE5=" + strMode5 + "\r\n");
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;
                    //Canbus1通道滤波配置
                    for (int i = 0; i < uiDgvFilter1.Rows.Count; i++)
                    {
                        // Each grid row becomes one filter command. Column 0 holds a 1-based
                        // channel number, so a row showing 1 writes AT+CAN_FILTER0. Column 1 is
                        // read as a boolean and sent as 1 or 0, columns 2 and 3 are sent as their
                        // text, and columns 4 and 5 are a hex ID and mask converted to decimal. A
                        // null cell in columns 2 to 5 throws into the catch below.
                        int channel = Convert.ToInt32(uiDgvFilter1.Rows[i].Cells[0].Value) - 1;
                        string enable = Convert.ToBoolean(uiDgvFilter1.Rows[i].Cells[1].Value) ? "1" : "0";
                        string mode = uiDgvFilter1.Rows[i].Cells[2].Value.ToString();
                        string frameType = uiDgvFilter1.Rows[i].Cells[3].Value.ToString();
                        //FrameID
                        string frameID = Convert.ToUInt32(uiDgvFilter1.Rows[i].Cells[4].Value.ToString().Replace(" ", ""), 16).ToString();
                        //FrameIDMask 标准帧最大值0x000007FF扩展帧的最大值为0x1FFFFFFF
                        string frameIDMask = Convert.ToUInt32(uiDgvFilter1.Rows[i].Cells[5].Value.ToString().Replace(" ", ""), 16).ToString();

                        data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN_FILTER{0}={1},{2},{3},{4},{5}\r\n", channel, enable, mode, frameType, frameID, frameIDMask));
                        recData = FrmMain.spd.AutoSendCmd(data);
                        if (!CheckedWriteRData(recData)) return;
                    }

                    // The channel-2 commands use the CAN2_ prefix. They are sent only when HaveCh2
                    // is set, after the channel-1 filters and before the CANFD settings.
                    if (HaveCh2)
                    {
                        #region canbus2通道配置
                        #region canbus2的canbus工作模式

                        string strCanMode2 = uiCbWorkMode2.SelectedIndex.ToString();
                        data = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN2_MODE=" + strCanMode2 + "\r\n");
                        recData = FrmMain.spd.AutoSendCmd(data);
                        if (!CheckedWriteRData(recData)) return;
                        #endregion

                        #region canbus2的波特率
                        //canbus波特率
                        string strCanBaud2 = uiCbCanBaudRate2.Text.Trim();
                        // Channel 2 has its own kbps combo and its own AdBaudInfo2 result, so
                        // "125" gives canBaudVal2 125000.
                        int canBaudVal2 = Convert.ToInt32(strCanBaud2) * 1000;
                        //canbus2通道波特率配置
                        if (uiCbProtocol.ReadOnly)
                        {
                            // When DelegateMethod.ADomainInfo is present, channel 2 receives the
                            // same rate and timing values as channel 1, and the channel-2 combo
                            // value is not used in the command.
                            if (DelegateMethod.ADomainInfo != null)
                            {
                                BaudCalcResultInfo adbaudInfo = DelegateMethod.ADomainInfo;
                                data = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN2_BAUD=" + adbaudInfo.BaudVal + "," + adbaudInfo.Tsjw + "," + adbaudInfo.Tbs1 + "," + adbaudInfo.Tbs2 + "," + adbaudInfo.BRP + "\r\n");
                            }
                            else
                            {
                                if (AdBaudInfo2.BaudVal.Equals(canBaudVal2.ToString()))
                                {
                                    data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN2_BAUD={0},{1},{2},{3},{4}\r\n", canBaudVal2, AdBaudInfo2.Tsjw, AdBaudInfo2.Tbs1, AdBaudInfo2.Tbs2, AdBaudInfo2.BRP));
                                }
                                else
                                {
                                    data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN2_BAUD={0}\r\n", canBaudVal2));
                                }
                            }
                        }
                        else
                        {
                            if (DelegateMethod.ADomainInfo != null)
                            {
                                BaudCalcResultInfo adbaudInfo = DelegateMethod.ADomainInfo;
                                data = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN2_BAUD=" + adbaudInfo.BaudVal + "," + adbaudInfo.Tsjw + "," + adbaudInfo.Tbs1 + "," + adbaudInfo.Tbs2 + "," + adbaudInfo.BRP + "\r\n");
                            }
                            else
                            {
                                if (AdBaudInfo2.BaudVal.Equals(canBaudVal2.ToString()))
                                {
                                    data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN2_BAUD={0},{1},{2},{3},{4}\r\n", canBaudVal2, AdBaudInfo2.Tsjw, AdBaudInfo2.Tbs1, AdBaudInfo2.Tbs2, AdBaudInfo2.BRP));
                                }
                                else
                                {
                                    data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN2_BAUD={0}\r\n", canBaudVal2));
                                }
                            }
                        }

                        recData = FrmMain.spd.AutoSendCmd(data);
                        if (!CheckedWriteRData(recData)) return;
                        #endregion
                        //Canbus2通道滤波配置
                        for (int i = 0; i < uiDgvFilter2.Rows.Count; i++)
                        {
                            // These rows become AT+CAN2_FILTER commands, with the same column
                            // rules and the same 1-based to 0-based channel shift as the channel-1
                            // grid.
                            int channel = Convert.ToInt32(uiDgvFilter2.Rows[i].Cells[0].Value) - 1;
                            string enable = Convert.ToBoolean(uiDgvFilter2.Rows[i].Cells[1].Value) ? "1" : "0";
                            string mode = uiDgvFilter2.Rows[i].Cells[2].Value.ToString();
                            string frameType = uiDgvFilter2.Rows[i].Cells[3].Value.ToString();
                            //FrameID
                            string frameID = Convert.ToUInt32(uiDgvFilter2.Rows[i].Cells[4].Value.ToString().Replace(" ", ""), 16).ToString();
                            //FrameIDMask 标准帧最大值0x000007FF扩展帧的最大值为0x1FFFFFFF
                            string frameIDMask = Convert.ToUInt32(uiDgvFilter2.Rows[i].Cells[5].Value.ToString().Replace(" ", ""), 16).ToString();

                            data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CAN2_FILTER{0}={1},{2},{3},{4},{5}\r\n", channel, enable, mode, frameType, frameID, frameIDMask));
                            recData = FrmMain.spd.AutoSendCmd(data);
                            if (!CheckedWriteRData(recData)) return;
                        }
                        #endregion
                    }

                    // The professional CANFD block follows the simple one, except that
                    // DelegateMethod.DDomainInfo, when present, takes precedence over both the
                    // combo and DdBaudInfo.
                    if (!DelegateMethod.IsOldDev)
                    {
                        #region CANFD协议配置
                        //设置数据域启用CANFD协议
                        int proEn = uiCbProtocol.SelectedIndex;
                        data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CANFD_EN={0}\r\n", proEn));
                        recData = FrmMain.spd.AutoSendCmd(data);
                        if (!CheckedWriteRData(recData)) return;

                        //是否配置数据域/CANFD协议相关参数
                        if (!proEn.Equals(0))
                        {
                            //数据域加速
                            int brsVal = uiCbSpeedUp.SelectedIndex;
                            data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CANFD_BRS={0}\r\n", brsVal));
                            recData = FrmMain.spd.AutoSendCmd(data);
                            if (!CheckedWriteRData(recData)) return;
                            //数据域波特率
                            int canfdBaud = Convert.ToInt32(uiCbCanFdBaud.Text) * 1000;
                            if (uiCbProtocol.ReadOnly)
                            {
                                if (DelegateMethod.DDomainInfo != null)
                                {
                                    BaudCalcResultInfo ddbaudInfo = DelegateMethod.DDomainInfo;
                                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+CANFD_BAUD=" + ddbaudInfo.BaudVal + "," + ddbaudInfo.Tsjw + "," + ddbaudInfo.Tbs1 + "," + ddbaudInfo.Tbs2 + "," + ddbaudInfo.BRP + "\r\n");
                                }
                                else
                                {
                                    if (DdBaudInfo.BaudVal.Equals(canfdBaud.ToString()))
                                    {
                                        data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CANFD_BAUD={0},{1},{2},{3},{4}\r\n", canfdBaud, DdBaudInfo.Tsjw, DdBaudInfo.Tbs1, DdBaudInfo.Tbs2, DdBaudInfo.BRP));
                                    }
                                    else
                                    {
                                        //未经过波特率计算的话发送的命令参数仅为波特率值
                                        data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CANFD_BAUD={0}\r\n", canfdBaud));
                                    }
                                }
                            }
                            else
                            {
                                if (DelegateMethod.DDomainInfo != null)
                                {
                                    BaudCalcResultInfo ddbaudInfo = DelegateMethod.DDomainInfo;
                                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+CANFD_BAUD=" + ddbaudInfo.BaudVal + "," + ddbaudInfo.Tsjw + "," + ddbaudInfo.Tbs1 + "," + ddbaudInfo.Tbs2 + "," + ddbaudInfo.BRP + "\r\n");
                                }
                                else
                                {
                                    if (DdBaudInfo.BaudVal.Equals(canfdBaud.ToString()))
                                    {
                                        data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CANFD_BAUD={0},{1},{2},{3},{4}\r\n", canfdBaud, DdBaudInfo.Tsjw, DdBaudInfo.Tbs1, DdBaudInfo.Tbs2, DdBaudInfo.BRP));
                                    }
                                    else
                                    {
                                        //未经过波特率计算的话发送的命令参数仅为波特率值
                                        data = Encoding.GetEncoding("GB2312").GetBytes(string.Format("AT+CANFD_BAUD={0}\r\n", canfdBaud));
                                    }
                                }
                            }
                            recData = FrmMain.spd.AutoSendCmd(data);
                            if (!CheckedWriteRData(recData)) return;
                        }
                        #endregion
                    }

                    //设置串口参数
                    string strBaudRate = uiCbPMBaudRate.Text.Trim();
                    // Data bits and parity are sent as combo indices, while the stop-bit value
                    // adds 1 to its index. With 9600 baud and the first item chosen in each combo,
                    // the command is AT+USART_PARAM=9600,0,1,0.
                    string dataBit = uiCbDataBit.SelectedIndex.ToString();
                    string stopBit = (uiCbStopBit.SelectedIndex + 1).ToString();
                    string parityBit = uiCbParityBit.SelectedIndex.ToString();
                    data = Encoding.GetEncoding("GB2312").GetBytes("AT+USART_PARAM=" + strBaudRate + "," + dataBit + "," + stopBit + "," + parityBit + "\r\n");
                    recData = FrmMain.spd.AutoSendCmd(data);
                    if (!CheckedWriteRData(recData)) return;

                    //关闭当前串口并打开新串口
                    try
                    {
                        //关闭当前串口
                        if (FrmMain.spd.sPort.IsOpen)
                            FrmMain.spd.sPort.Close();

                        //显示串口波特率
                        DelegateMethod.ShowTipsInfo($"{FrmMain.spd.sPort.PortName} {Languages.GetGlobalText("已断开")},{FrmMain.spd.sPort.BaudRate},{FrmMain.spd.sPort.DataBits},{DelegateMethod.GetStrStopBits(FrmMain.spd.sPort.StopBits)},{DelegateMethod.GetStrParityBit(FrmMain.spd.sPort.Parity)}");
                        //重新打开新串口
                        FrmMain.spd.sPort.BaudRate = Convert.ToInt32(strBaudRate);

                        // As in simple mode, only BaudRate is changed on the PC-side port before
                        // it reopens. A failure here is printed without setting writeFailed.
                        if (!FrmMain.spd.sPort.IsOpen)
                            FrmMain.spd.sPort.Open();

                        //显示串口波特率
                        DelegateMethod.ShowTipsInfo($"{FrmMain.spd.sPort.PortName} {Languages.GetGlobalText("已打开")},{FrmMain.spd.sPort.BaudRate},{FrmMain.spd.sPort.DataBits},{DelegateMethod.GetStrStopBits(FrmMain.spd.sPort.StopBits)},{DelegateMethod.GetStrParityBit(FrmMain.spd.sPort.Parity)}");
                    }
                    catch (Exception e1)
                    {
                        Debug.Print("异常位置专业模式 重新打开串口失败，异常信息" + e1.Message);
                    }
                    #endregion
                }
                catch (Exception e1)
                {
                    // Any conversion or port exception in professional mode ends up here. Execution
                    // then continues with the exit sequence, and the failure tip is shown at the
                    // end.
                    Debug.Print("异常位置FrmParameterConfig ---->> uiBtnWrite_Click。专业模式,异常信息" + e1.Message);
                    writeFailed = true;
                }
            }

            //退出配置模式
            data = Encoding.GetEncoding("GB2312").GetBytes("+++");
            // The exit sequence runs after both modes, including after a caught exception. The
            // "+++" reply is checked like any setting, so a failed reply returns without sending
            // ATO or showing the result tip.
            recData = FrmMain.spd.AutoSendCmd(data);
            if (!CheckedWriteRData(recData)) return;
            data = Encoding.GetEncoding("GB2312").GetBytes("ATO\r\n");
            recData = FrmMain.spd.AutoSendCmd(data);
            if (string.IsNullOrEmpty(recData) || recData.Contains("ERROR"))
            {
                // An ATO failure only warns, and the tip below is still shown.
                ShowWarningTip(Languages.GetGlobalText("进入数据模式失败！"), 1000, true);
            }

            // The result tip depends only on writeFailed. A failed ATO reply still reaches this
            // line after its own warning.
            ShowTips(writeFailed ? "数据写入失败！" : "数据写入成功！");
        }
    }

    #region 可变数据判定
    /// <summary>
    /// Keeps the data-offset text within 1 to 255. Empty text is ignored, and a number outside the
    /// range, such as 0 or 300, is replaced by "1". Setting Text raises this handler again, and
    /// that second call accepts "1". Text that does not parse shows a warning and is left as typed.
    /// </summary>
    private void uitxtMode5_TextChanged(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(uitxtMode5.Text)) return;
        int val = 0;
        try
        {
            val = Convert.ToInt32(uitxtMode5.Text.Trim());
            if (val > 255 || val < 1)
            {
                uitxtMode5.Text = "1";
                val = 1;
            }
        }
        catch
        {
            ShowWarningTip(Languages.GetGlobalText("请输入正确的取值范围！"), 1000, true);
        }
    }
    #endregion

    #region 控件联动
    /// <summary>
    /// Shows at most one of the four uiP panels for the chosen data-processing mode. Indices 0 to 2
    /// show uiP1 to uiP3 and index 5 shows uiP4, while 3, 4 and 6 hide all four. No selection (-1)
    /// returns early, and any index above 6 leaves the panels as they were.
    /// </summary>
    private void uiCbDataModeEnable_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (uiCbDataModeEnable.SelectedIndex == -1)
        {
            return;
        }

        switch (uiCbDataModeEnable.SelectedIndex)
        {
            case 0:
                uiP1.Visible = true;
                uiP2.Visible = false;
                uiP3.Visible = false;
                uiP4.Visible = false;
                break;
            case 1:
                uiP1.Visible = false;
                uiP2.Visible = true;
                uiP3.Visible = false;
                uiP4.Visible = false;
                break;
            case 2:
                uiP1.Visible = false;
                uiP2.Visible = false;
                uiP3.Visible = true;
                uiP4.Visible = false;
                break;
            case 3:
                uiP1.Visible = false;
                uiP2.Visible = false;
                uiP3.Visible = false;
                uiP4.Visible = false;
                break;
            case 4:
                uiP1.Visible = false;
                uiP2.Visible = false;
                uiP3.Visible = false;
                uiP4.Visible = false;
                break;
            case 5:
                uiP1.Visible = false;
                uiP2.Visible = false;
                uiP3.Visible = false;
                uiP4.Visible = true;
                break;
            case 6:
                uiP1.Visible = false;
                uiP2.Visible = false;
                uiP3.Visible = false;
                uiP4.Visible = false;
                break;
        }
    }

    /// <summary>
    /// Suggests a professional-mode receive interval from the chosen serial baud: 20000 divided by
    /// the rate, rounded up to a whole number by splitting the invariant-culture text at the dot.
    /// For 9600 the value is 2.0833..., so the field becomes 3. For 115200 it is 0.1736..., giving
    /// 1, and for 10000 it is exactly 2 with no dot, so 2 stays.
    /// </summary>
    private void uiCbPMBaudRate_SelectedIndexChanged(object sender, EventArgs e)
    {
        double timeV = 10000.0 / Convert.ToDouble(uiCbPMBaudRate.Text) * 2.0;
        string[] val = timeV.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
        if (val.Length > 1 && Convert.ToDouble(val[1]) > 0)
        {
            uitxtPMRecInterval.Text = (Convert.ToInt32(val[0]) + 1).ToString();
        }
        else
        {
            uitxtPMRecInterval.Text = Convert.ToInt32(val[0]).ToString();
        }
    }
    #endregion

    #region can波特率范围判定
    /// <summary>
    /// Shows the CAN baud range hint next to the channel-1 baud combo, whichever control raised the
    /// event.
    /// </summary>
    private void uitxtCanBaudRate_MouseEnter(object sender, EventArgs e)
    {

        ttMsg.Show(Languages.GetGlobalText("取值范围 3-1000Kbps"), uiCbCanBaudRate1);
    }
    #endregion
}
