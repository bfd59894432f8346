/*
 * Translates the parameter form's captions, fills the option lists of its two layouts, and sends
 * commands to the device over the shared serial link FrmMain.spd. LoadControlLanguage and InitMode
 * only set control text, list items and default selections. The other methods send short ASCII
 * command strings through AutoSendCmd: "+++" enters configuration mode and "AT+DEFAULT" restores
 * factory settings. Each reply is judged by whether it contains "OK" or "ERROR". THINMODE decides
 * which of the panels uiPTMode and uiPPMode is shown and how large the form is; the mode button
 * flips it and then reads the parameters again with AUTOREAD raised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmParameterSet : UIForm
    {
        /// <summary>
        /// 不同语言包含的控件文本值刷新
        /// </summary>
        private void LoadControlLanguage()
        {
            //Form
            Text = Languages.GetGlobalText("参数配置");
            //button
            uiBtnRead.Text = Languages.GetGlobalText("读取参数");
            // Every caption goes through Languages.GetGlobalText with the Chinese text as its key,
            // so each call sets the captions to whatever GetGlobalText returns at that moment. The
            // mode button caption just below is chosen from DelegateMethod.MODE, and 0 gives the
            // professional-mode caption; uiBtnSMode_Click later compares against that same
            // caption.
            uiBtnWrite.Text = Languages.GetGlobalText("写入参数");
            uiBtnDefault.Text = Languages.GetGlobalText("恢复出厂设置");
            //专业模式|精简模式
            uiBtnSMode.Text = DelegateMethod.MODE == 0 ? Languages.GetGlobalText("专业模式") : Languages.GetGlobalText("精简模式");
            //导出配置
            uiBtnExport.Text = Languages.GetGlobalText("导出配置");
            //导入配置
            uiBtnImport.Text = Languages.GetGlobalText("导入配置");

            #region 串口参数
            //CheckBoxGroup
            uiCheckBoxGroup1.Text = Languages.GetGlobalText("串口参数");
            //Lable
            uiLabel3.Text = Languages.GetGlobalText("波特率");
            uiLabel4.Text = Languages.GetGlobalText("接收间隔");
            uiLabel5.Text = Languages.GetGlobalText("发送间隔");
            #endregion

            #region CAN参数
            //CheckBoxGroup
            uiCheckBoxGroup2.Text = Languages.GetGlobalText("CAN参数");
            uiLblSMBaudAd.Text = Languages.GetGlobalText("仲裁域波特率");
            uiBtnCalc.Text = Languages.GetGlobalText("计算器");
            //Group
            uiCheckBoxGroup3.Text = Languages.GetGlobalText("滤波器");
            uiLabel6.Text = Languages.GetGlobalText("帧类型");
            uiLabel7.Text = Languages.GetGlobalText("帧ID");
            uiLblSMProtocol.Text = Languages.GetGlobalText("协议");
            uiLblSMSpeedUp.Text = Languages.GetGlobalText("FD加速");

            #region 详细参数
            // The simplified CAN group reuses the keys of the professional-mode labels, so one
            // translation entry serves both layouts.
            uiLblDetail.Text = Languages.GetGlobalText("详细参数");
            uiLblSMBaudAd.Text = Languages.GetGlobalText("仲裁域波特率");
            uiLblSMBaudDd.Text = Languages.GetGlobalText("数据域波特率");
            #endregion

            #endregion

            #region 专业模式

            #region 串口参数
            //CheckBoxGroup
            uiCheckBoxGroup6.Text = Languages.GetGlobalText("串口参数");
            //label
            uiLabel26.Text = Languages.GetGlobalText("波特率");
            uiLabel27.Text = Languages.GetGlobalText("数据位");
            uiLabel28.Text = Languages.GetGlobalText("停止位");
            uiLabel29.Text = Languages.GetGlobalText("校验位");
            uiLabel25.Text = Languages.GetGlobalText("接收间隔");
            uiLabel24.Text = Languages.GetGlobalText("发送间隔");

            #endregion

            #region CAN参数
            uiCheckBoxGroup5.Text = Languages.GetGlobalText("CAN参数");
            uilblWorkMode1.Text = Languages.GetGlobalText("工作模式");
            uilblWorkMode2.Text = Languages.GetGlobalText("工作模式");
            uilblBaudRate1.Text = Languages.GetGlobalText("仲裁域波特率");
            uilblBaudRate2.Text = Languages.GetGlobalText("仲裁域波特率");
            #endregion

            #region 数据模式参数
            uiCheckBoxGroup7.Text = Languages.GetGlobalText("数据模式");
            uiLabel10.Text = Languages.GetGlobalText("选择");
            #region 透传格式
            uiP1.Text = Languages.GetGlobalText("数据透传格式");
            uiLabel9.Text = Languages.GetGlobalText("选择");
            uiLabel11.Text = Languages.GetGlobalText("帧格式");
            uiLabel12.Text = Languages.GetGlobalText("标准帧ID");
            uiLabel13.Text = Languages.GetGlobalText("扩展帧ID");
            #endregion

            #region 带标识透传模式
            uiP2.Text = Languages.GetGlobalText("带标识符透传模式");
            uiLabel33.Text = Languages.GetGlobalText("ID起始位置");
            uiLabel31.Text = Languages.GetGlobalText("ID长度");
            #endregion

            #region 包模式
            uiP3.Text = Languages.GetGlobalText("包模式");
            uiLabel30.Text = Languages.GetGlobalText("包尾选择");
            uiLabel32.Text = Languages.GetGlobalText("包尾内容");
            #endregion

            #region Modbus从机模式
            uiP4.Text = Languages.GetGlobalText("Modbus从机模式");
            uiLabel35.Text = Languages.GetGlobalText("地址");
            #endregion

            #endregion

            #region CAN滤波
            //CheckBoxGroup
            uiCkG1.Text = Languages.GetGlobalText("CAN滤波器");
            // Both filter groups, one per grid below, get the same caption.
            uiCkG2.Text = Languages.GetGlobalText("CAN滤波器");

            uiLabel1.Text = Languages.GetGlobalText("状态：");
            //DataGridView
            uiDgvFilter1.Columns[0].HeaderText = Languages.GetGlobalText("序号");
            // Headers are set by position, so each grid needs at least six columns in this order.
            // InitMode relies on the same positions and treats columns 2 and 3 as drop-down
            // columns.
            uiDgvFilter1.Columns[1].HeaderText = Languages.GetGlobalText("使能");
            uiDgvFilter1.Columns[2].HeaderText = Languages.GetGlobalText("滤波器模式");
            uiDgvFilter1.Columns[3].HeaderText = Languages.GetGlobalText("帧格式");
            uiDgvFilter1.Columns[4].HeaderText = Languages.GetGlobalText("滤波寄存器");
            uiDgvFilter1.Columns[5].HeaderText = Languages.GetGlobalText("屏蔽寄存器");

            uiDgvFilter2.Columns[0].HeaderText = Languages.GetGlobalText("序号");
            uiDgvFilter2.Columns[1].HeaderText = Languages.GetGlobalText("使能");
            uiDgvFilter2.Columns[2].HeaderText = Languages.GetGlobalText("滤波器模式");
            uiDgvFilter2.Columns[3].HeaderText = Languages.GetGlobalText("帧格式");
            uiDgvFilter2.Columns[4].HeaderText = Languages.GetGlobalText("滤波寄存器");
            uiDgvFilter2.Columns[5].HeaderText = Languages.GetGlobalText("屏蔽寄存器");
            //button
            uiBtnAdd.Text = Languages.GetGlobalText("添加");
            uiBtnDel.Text = Languages.GetGlobalText("删除");
            uiBtnAdd2.Text = Languages.GetGlobalText("添加");
            uiBtnDel2.Text = Languages.GetGlobalText("删除");
            #endregion
            
            //Lable
            uiLabel15.Text = Languages.GetGlobalText("毫秒");
            // Four unit labels share the same millisecond key.
            uiLabel21.Text = Languages.GetGlobalText("毫秒");
            uiLabel34.Text = Languages.GetGlobalText("毫秒");
            uiLabel36.Text = Languages.GetGlobalText("毫秒");

            #endregion

            #region 精简模式
            //Lable
            uiLblProtocol.Text = Languages.GetGlobalText("协议");
            uiLblSpeedUp.Text = Languages.GetGlobalText("FD加速");
            uilblBaudRate1.Text = Languages.GetGlobalText("仲裁域波特率");
            uilblBaudRate2.Text = Languages.GetGlobalText("仲裁域波特率");
            uiLabel2.Text = Languages.GetGlobalText("数据域波特率");
            #endregion
        }

        /// <summary>
        /// 模式相关初始化
        /// </summary>
        private void InitMode()
        {
            //精简模式的CAN波特率
            if (uicbTMBaudRate.Items.Count > 0) uicbTMBaudRate.Items.Clear();
            // The simplified serial baud list is rebuilt from newBaudRateList on every call;
            // clearing it first stops repeated calls from doubling the entries.
            foreach (var item in newBaudRateList)
            {
                uicbTMBaudRate.Items.Add(item);
            }
            // Index 2 is the third entry of newBaudRateList, so the list must hold at least three
            // items. uiCbPMBaudRate and the factory-reset handler pick the same index.
            if (uicbTMBaudRate.Items.Count > 0) uicbTMBaudRate.SelectedIndex = 2;
            //CAN FD Enable
            if (uiCbSMProtocol.Items.Count > 0) uiCbSMProtocol.Items.Clear();
            // This combo and uiCbProtocol further down both take their entries from
            // CanFd_EnStrList, so their indexes line up.
            uiCbSMProtocol.Items.AddRange(CanFd_EnStrList);
            if (uiCbSMProtocol.Items.Count > 0) uiCbSMProtocol.SelectedIndex = 0;

            //速率下拉菜单
            if (uiCbSMBaudAd.Items.Count > 0) uiCbSMBaudAd.SelectedIndex = 0;
            // The arbitration and data baud combos are neither cleared nor refilled here. When
            // they already hold items, only the first entry is selected.
            if (uiCbSMBaudDd.Items.Count > 0) uiCbSMBaudDd.SelectedIndex = 0;
            //CAN FD 加速
            if (uiCbSMSpeedUp.Items.Count > 0) uiCbSMSpeedUp.Items.Clear();
            // Index 0 is the disabled entry and 1 the enabled one. Every disable/enable combo in
            // this method uses this order.
            uiCbSMSpeedUp.Items.Add(Languages.GetGlobalText("禁止"));
            uiCbSMSpeedUp.Items.Add(Languages.GetGlobalText("使能"));
            if (uiCbSMSpeedUp.Items.Count > 0) uiCbSMSpeedUp.SelectedIndex = 0;

            //兼容模式
            if (uiCbFrameType.Items.Count > 0) uiCbFrameType.Items.Clear();
            // The five entries follow the same order as the codes 0–4 in dicFormat below, so an
            // index selected here equals the frame-type code stored by the filter grids.
            uiCbFrameType.Items.Add(Languages.GetGlobalText("标准数据帧"));
            uiCbFrameType.Items.Add(Languages.GetGlobalText("标准远程帧"));
            uiCbFrameType.Items.Add(Languages.GetGlobalText("扩展数据帧"));
            uiCbFrameType.Items.Add(Languages.GetGlobalText("扩展远程帧"));
            uiCbFrameType.Items.Add(Languages.GetGlobalText("所有帧"));
            if (uiCbFrameType.Items.Count > 0) uiCbFrameType.SelectedIndex = 0;

            //CANFilterChannelSelected
            uiLabel37.Text = Languages.GetGlobalText("通道");
            //CANFilterMode
            var dicMode = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>(Languages.GetGlobalText("屏蔽位模式"),"0"),
                new KeyValuePair<string, string>(Languages.GetGlobalText("列表模式"),"1")
            };
            //类型设置为下拉菜单
            DataGridViewComboBoxColumn col_Mode1 = uiDgvFilter1.Columns[2] as DataGridViewComboBoxColumn;
            // The cell shows the Key, which is the translated text, and holds the Value string "0"
            // or "1", so rows bound through DataPropertyName carry the code rather than the
            // caption. If column 2 is not a DataGridViewComboBoxColumn, the cast gives null and
            // this line fails.
            col_Mode1.DataSource = dicMode;
            col_Mode1.DataPropertyName = uiDgvFilter1.Columns[2].Name;
            col_Mode1.DisplayMember = "Key";
            col_Mode1.ValueMember = "Value";

            //类型设置为下拉菜单
            DataGridViewComboBoxColumn col_Mode2 = uiDgvFilter2.Columns[2] as DataGridViewComboBoxColumn;
            // The same dicMode list is the DataSource of the mode columns in both grids.
            col_Mode2.DataSource = dicMode;
            col_Mode2.DataPropertyName = uiDgvFilter1.Columns[2].Name;
            col_Mode2.DisplayMember = "Key";
            col_Mode2.ValueMember = "Value";
            //CANFilterFrameType
            var dicFormat = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>(Languages.GetGlobalText("标准数据帧"),"0"),
                new KeyValuePair<string, string>(Languages.GetGlobalText("标准远程帧"),"1"),
                new KeyValuePair<string, string>(Languages.GetGlobalText("扩展数据帧"),"2"),
                new KeyValuePair<string, string>(Languages.GetGlobalText("扩展远程帧"),"3"),
                new KeyValuePair<string, string>(Languages.GetGlobalText("所有帧"),"4")
            };

            //类型设置为下拉菜单
            DataGridViewComboBoxColumn col_Format1 = uiDgvFilter1.Columns[3] as DataGridViewComboBoxColumn;
            // Frame-type cells store a code string from "0" to "4" while showing the translated
            // text.
            col_Format1.DataSource = dicFormat;
            col_Format1.DataPropertyName = uiDgvFilter2.Columns[3].Name;
            col_Format1.DisplayMember = "Key";
            col_Format1.ValueMember = "Value";

            //类型设置为下拉菜单
            DataGridViewComboBoxColumn col_Format2 = uiDgvFilter2.Columns[3] as DataGridViewComboBoxColumn;
            col_Format2.DataSource = dicFormat;
            col_Format2.DataPropertyName = uiDgvFilter2.Columns[3].Name;
            col_Format2.DisplayMember = "Key";
            col_Format2.ValueMember = "Value";

            #region 串口波特率初始化
            // The professional serial baud list is built from the same newBaudRateList and
            // defaults to the same third entry as the simplified one.
            if (uiCbPMBaudRate.Items.Count > 0) uiCbPMBaudRate.Items.Clear();
            foreach (var item in newBaudRateList)
            {
                uiCbPMBaudRate.Items.Add(item);
            }
            if (uiCbPMBaudRate.Items.Count > 0) uiCbPMBaudRate.SelectedIndex = 2;
            #endregion

            #region 串口配置初始化
            // Data bits are listed as text, and the first entry, "8", is the default.
            var dataBits = new string[] { "8", "9" };
            if (uiCbDataBit.Items.Count > 0) uiCbDataBit.Items.Clear();
            foreach (var item in dataBits)
            {
                uiCbDataBit.Items.Add(item);
            }
            if (uiCbDataBit.Items.Count > 0) uiCbDataBit.SelectedIndex = 0;

            if (uiCbStopBit.Items.Count > 0) uiCbStopBit.Items.Clear();
            // Stop bits are plain strings, and "1.5" is only display text; nothing here parses it.
            var stopBits = new string[] { "1", "1.5", "2" };
            foreach (var item in stopBits)
            {
                uiCbStopBit.Items.Add(item);
            }  
            if (uiCbStopBit.Items.Count > 0) uiCbStopBit.SelectedIndex = 0;

            if (uiCbParityBit.Items.Count > 0) uiCbParityBit.Items.Clear();
            // Parity indexes are 0 none, 1 odd and 2 even, and the default is none.
            uiCbParityBit.Items.Add(Languages.GetGlobalText("无校验"));
            uiCbParityBit.Items.Add(Languages.GetGlobalText("奇校验"));
            uiCbParityBit.Items.Add(Languages.GetGlobalText("偶校验"));
            if (uiCbParityBit.Items.Count > 0) uiCbParityBit.SelectedIndex = 0;
            #endregion

            #region CAN配置初始化
            //cbWorkMode
            if (uiCbWorkMode1.Items.Count > 0) uiCbWorkMode1.Items.Clear();
            // Both channels get the same four work modes in the same order, normal, loopback,
            // silent and loopback-silent, so indexes 0–3 mean the same thing on either channel.
            uiCbWorkMode1.Items.Add(Languages.GetGlobalText("正常模式"));
            uiCbWorkMode1.Items.Add(Languages.GetGlobalText("回环模式"));
            uiCbWorkMode1.Items.Add(Languages.GetGlobalText("静默模式"));
            uiCbWorkMode1.Items.Add(Languages.GetGlobalText("回环静默模式"));
            if (uiCbWorkMode1.Items.Count > 0) uiCbWorkMode1.SelectedIndex = 0;
            if (uiCbWorkMode2.Items.Count > 0) uiCbWorkMode2.Items.Clear();
            uiCbWorkMode2.Items.Add(Languages.GetGlobalText("正常模式"));
            uiCbWorkMode2.Items.Add(Languages.GetGlobalText("回环模式"));
            uiCbWorkMode2.Items.Add(Languages.GetGlobalText("静默模式"));
            uiCbWorkMode2.Items.Add(Languages.GetGlobalText("回环静默模式"));
            if (uiCbWorkMode2.Items.Count > 0) uiCbWorkMode2.SelectedIndex = 0;

            #endregion

            #region 数据模式配置
            //uiCbDataMode,下拉菜单
            if (uiCbDataModeEnable.Items.Count > 0) uiCbDataModeEnable.Items.Clear();
            // The seven data modes have fixed indexes 0–6 in this order. Pass-through is the
            // default.
            uiCbDataModeEnable.Items.Add(Languages.GetGlobalText("透传"));
            uiCbDataModeEnable.Items.Add(Languages.GetGlobalText("带标识透传"));
            uiCbDataModeEnable.Items.Add(Languages.GetGlobalText("包模式"));
            uiCbDataModeEnable.Items.Add(Languages.GetGlobalText("Modbus模式"));
            uiCbDataModeEnable.Items.Add(Languages.GetGlobalText("格式转发"));
            uiCbDataModeEnable.Items.Add(Languages.GetGlobalText("Modbus从机"));
            uiCbDataModeEnable.Items.Add(Languages.GetGlobalText("AT指令模式"));
            if (uiCbDataModeEnable.Items.Count > 0) uiCbDataModeEnable.SelectedIndex = 0;
            //pDataTransmission,透传模式
            if (uiCbEnable.Items.Count > 0) uiCbEnable.Items.Clear();
            uiCbEnable.Items.Add(Languages.GetGlobalText("禁止"));
            uiCbEnable.Items.Add(Languages.GetGlobalText("使能"));
            // Pass-through starts enabled at index 1, while the other enable combos here start at
            // index 0, disabled.
            if (uiCbEnable.Items.Count > 0) uiCbEnable.SelectedIndex = 1;
            //标准
            if (uiCbFrameFormat.Items.Count > 0) uiCbFrameFormat.Items.Clear();
            // Only the two data-frame formats are offered here: index 0 is standard and 1 is
            // extended.
            uiCbFrameFormat.Items.Add(Languages.GetGlobalText("标准数据帧"));
            uiCbFrameFormat.Items.Add(Languages.GetGlobalText("扩展数据帧"));
            if (uiCbFrameFormat.Items.Count > 0) uiCbFrameFormat.SelectedIndex = 0;
            //pDataTransmissionByID，带标识符透传
            //ID长度，下拉菜单
            if (uiCbIDLen.Items.Count > 0) uiCbIDLen.SelectedIndex = 0;

            //pDataPackage,包模式
            if (uiCbMode2Enable.Items.Count > 0) uiCbMode2Enable.Items.Clear();
            uiCbMode2Enable.Items.Add(Languages.GetGlobalText("禁止"));
            uiCbMode2Enable.Items.Add(Languages.GetGlobalText("使能"));
            if (uiCbMode2Enable.Items.Count > 0) uiCbMode2Enable.SelectedIndex = 0;

            #endregion

            #region 精简模式控件初始化
            //uiCbProtocol,通信协议
            if (uiCbProtocol.Items.Count > 0) uiCbProtocol.Items.Clear();
            // The simplified protocol combo shares CanFd_EnStrList with uiCbSMProtocol above.
            uiCbProtocol.Items.AddRange(CanFd_EnStrList);
            if (uiCbProtocol.Items.Count > 0) uiCbProtocol.SelectedIndex = 0;
            //uiCbCanBaudRate
            if (uiCbCanBaudRate1.Items.Count > 0) uiCbCanBaudRate1.SelectedIndex = 0;
            if (uiCbCanBaudRate2.Items.Count > 0) uiCbCanBaudRate2.SelectedIndex = 0;
            //uiCbCanFdBaud
            if (uiCbCanFdBaud.Items.Count > 0) uiCbCanFdBaud.SelectedIndex = 0;
            //uiCbSpeedUp
            if (uiCbSpeedUp.Items.Count > 0) uiCbSpeedUp.Items.Clear();
            uiCbSpeedUp.Items.Add(Languages.GetGlobalText("禁止"));
            uiCbSpeedUp.Items.Add(Languages.GetGlobalText("使能"));
            if (uiCbSpeedUp.Items.Count > 0) uiCbSpeedUp.SelectedIndex = 0;

            //界面
            if (THINMODE)
            {
                // Only the panel for the current mode is made visible; the other panel's
                // visibility is left as it is. The form is sized to match: 700×420 for the
                // simplified layout and 1375×670 for the professional one. uiBtnSMode_Click uses
                // the same sizes.
                uiPTMode.Visible = true;
                Width = 700;
                Height = 420;
            }
            else
            {
                uiPPMode.Visible = true;
                Width = 1375;
                Height = 670;
            }

            #endregion
        }

        /// <summary>
        /// 进入配置模式
        /// </summary>
        private void EnterConfigMode()
        {
            // The three plus signs are plain ASCII, so GB2312 yields the same three bytes.
            // AutoSendCmd returns the device's reply as a string.
            var cmd = Encoding.GetEncoding("GB2312").GetBytes("+++");
            var newMsg = FrmMain.spd.AutoSendCmd(cmd);
            //显示串口连接状态
            uilblonLine.Text = newMsg.Contains("OK") ? Languages.GetGlobalText("在线") : Languages.GetGlobalText("离线");
            // The status reads online only when the reply contains "OK". Any other reply,
            // including an error text, shows offline in red.
            uilblonLine.ForeColor = newMsg.Contains("OK") ? Color.Lime : Color.Red;
        }

        /// <summary>
        /// 精简模式下波特率异动
        /// </summary>
        private void uicbTMBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            var value = 10000 / Convert.ToDouble(uicbTMBaudRate.Text) * 2;
            // The rounding works on text: the integer part is taken before the '.' and the
            // fraction after it, written in the invariant culture.
            var subVal = value.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
            // A nonzero fraction raises the integer part by one, which acts as a ceiling for
            // positive values. A whole value prints without a '.', so subVal has a single element
            // and the else branch keeps it as it is.
            if (subVal.Length > 1 && Convert.ToDouble(subVal[1]) > 0)
            {
                uitxtTMRecInterval.Text = (Convert.ToInt32(subVal[0]) + 1).ToString();
            }
            else
            {
                uitxtTMRecInterval.Text = Convert.ToInt32(subVal[0]).ToString();
            }
        }

        /// <summary>
        /// 帧ID输入的字符限制
        /// </summary>
        private void uiTxtFrameID_KeyPress(object sender, KeyPressEventArgs e)
        {
            //只允许输入退格键 hex字符 空格符
            if (e.KeyChar != 8)
            {
                // Key char 8 is Backspace and is always let through. Any other key is rejected
                // unless it is a hex digit or a space, so control chords such as Ctrl+V (char 22)
                // are blocked as well. Lowering the case first changes nothing, since both cases
                // are listed.
                e.Handled = !"0123456789abcdefABCDEF ".Contains(e.KeyChar.ToString().ToLower());
            }
        }

        #region 鼠标移过控件，显示提示信息

        /// <summary>
        /// 精简控件，波特率
        /// </summary>
        private void uitxtTMBaudRate_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip is anchored to uiCbSMBaudAd rather than to the control that raised the
            // event, so it appears beside the arbitration baud combo.
            ttMsg.Show(Languages.GetGlobalText("取值范围 3-1000Kbps"), uiCbSMBaudAd);
        }
        #endregion

        /// <summary>
        /// 读取信息
        /// </summary>
        private void uiBtnRead_Click(object sender, EventArgs e)
        {
            // The button only delegates to ReadDevInfo, which wraps the read in the AUTOREAD flag.
            ReadDevInfo();//读取寄存器信息
        }

        /// <summary>
        /// 读取设备参数
        /// </summary>
        private void ReadDevInfo()
        {
            // AUTOREAD is set before ReadParamInfo and cleared after it returns. uiBtnSMode_Click
            // repeats these same four steps.
            AUTOREAD = true;
            //读取寄存器信息
            ShowTips("正在读取数据......");
            // The tip is shown first, and then DelayTimes(100) runs before the read starts.
            DelayTimes(100);
            ReadParamInfo();
            AUTOREAD = false;
        }

        /// <summary>
        /// 将十进制字符串转换位4字节大端格式
        /// </summary>
        public string DecStringTo4HexString(string decStr)
        {
            // The value is formatted as eight uppercase hex digits, so 258 becomes "00000102" and
            // -1 becomes "FFFFFFFF" (two's complement). Text that is not a number, or is outside
            // the Int32 range, makes Convert.ToInt32 throw. A null string gives 0, which becomes
            // "00 00 00 00".
            string result = Convert.ToInt32(decStr).ToString("X8");
            // Starting at 2 and stepping by 3 allows for each space already inserted. "00000102"
            // becomes "00 000102", then "00 00 0102", then "00 00 01 02", and the loop stops once
            // i reaches the length of 11.
            for (int i = 2; i < result.Length; i += 3)
            {
                result = result.Insert(i, " ");
            }
            return result;
        }

        /// <summary>
        /// 检查数据是否能够读取正确
        /// </summary>
        public bool CheckedRecData(string recMsg)
        {
            // A read fails when the reply is null, empty or contains "ERROR". Any other text
            // passes, even without "OK".
            if (string.IsNullOrEmpty(recMsg) || recMsg.Contains("ERROR"))
            {
                ShowTips("数据读取失败！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 模式切换
        /// </summary>
        private void uiBtnSMode_Click(object sender, EventArgs e)
        {
            //清空TIPS
            uilblTips.Text = "";

            // The caption names the layout the button will switch to, so it is compared with the
            // translated professional-mode text. This works only while LoadControlLanguage and
            // this handler get the same string from GetGlobalText.
            if (uiBtnSMode.Text.Equals(Languages.GetGlobalText("专业模式")))
            {
                // Switching to professional mode hides the simplified panel, shows uiPPMode,
                // enlarges the form and sets the simplified-mode caption for the next click.
                THINMODE = false;
                uiPTMode.Visible = false;
                uiPPMode.Visible = true;
                Width = 1375;
                Height = 670;
                uiBtnSMode.Text = Languages.GetGlobalText("精简模式");
            }
            else
            {
                // Switching to simplified mode reverses these steps, with the smaller 700×420 size
                // and the professional-mode caption.
                THINMODE = true;
                uiPPMode.Visible = false;
                uiPTMode.Visible = true;
                Width = 700;
                Height = 420;
                uiBtnSMode.Text = Languages.GetGlobalText("专业模式");
            }

            // After either switch, ReadParamInfo runs again under AUTOREAD, in the same sequence
            // as ReadDevInfo.
            AUTOREAD = true;
            ShowTips("正在读取数据......");
            DelayTimes(100);
            ReadParamInfo();
            AUTOREAD = false;
        }

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        private void uiBtnDefault_Click(object sender, EventArgs e)
        {
            //进入配置模式
            var cmd = Encoding.GetEncoding("GB2312").GetBytes("+++");
            // A factory reset needs configuration mode first. A null, empty or "ERROR" reply stops
            // here with a warning, and AT+DEFAULT is never sent.
            var newMsg = FrmMain.spd.AutoSendCmd(cmd);
            if (string.IsNullOrEmpty(newMsg) || newMsg.Contains("ERROR"))
            {
                ShowWarningTip(Languages.GetGlobalText("进入配置模式失败！"), 1000, true);
            }
            else
            {
                // The reset command ends with CR LF. Only a reply containing "OK" leads to the
                // port being closed and reopened; any other reply just shows the failure tip.
                cmd = Encoding.GetEncoding("GB2312").GetBytes("AT+DEFAULT\r\n");
                newMsg = FrmMain.spd.AutoSendCmd(cmd);
                if (newMsg.Contains("OK"))
                {
                    ShowTips("恢复出厂设置成功！");
                    //关闭串口
                    try
                    {
                        // After a successful reset, the port is closed and reopened at 9600 baud,
                        // while data bits, stop bits and parity keep their values. The first
                        // status line logs the old baud and the second logs 9600.
                        FrmMain.spd.sPort.Close();
                        uilblonLine.Text = Languages.GetGlobalText("离线");
                        uilblonLine.ForeColor = Color.Red;
                        DelegateMethod.ShowTipsInfo(FrmMain.spd.sPort.PortName + " " + Languages.GetGlobalText("已断开") + "," + FrmMain.spd.sPort.BaudRate + "," + FrmMain.spd.sPort.DataBits + "," + DelegateMethod.GetStrStopBits(FrmMain.spd.sPort.StopBits) + "," + DelegateMethod.GetStrParityBit(FrmMain.spd.sPort.Parity));

                        //设置串口波特率，重新打开串口
                        FrmMain.spd.sPort.BaudRate = 9600;
                        FrmMain.spd.sPort.Open();
                        uilblonLine.Text = Languages.GetGlobalText("在线");
                        uilblonLine.ForeColor = Color.Lime;
                        DelegateMethod.ShowTipsInfo(FrmMain.spd.sPort.PortName + " " + Languages.GetGlobalText("已打开") + "," + FrmMain.spd.sPort.BaudRate + "," + FrmMain.spd.sPort.DataBits + "," + DelegateMethod.GetStrStopBits(FrmMain.spd.sPort.StopBits) + "," + DelegateMethod.GetStrParityBit(FrmMain.spd.sPort.Parity));
                        // Selecting index 2 in the baud combo of the current mode moves the
                        // selection back to the entry InitMode picks by default.
                        if (THINMODE)
                        {
                            uicbTMBaudRate.SelectedIndex = 2;
                        }
                        else
                        {
                            uiCbPMBaudRate.SelectedIndex = 2;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from closing, logging or reopening ends up here. The form
                        // shows offline and logs the port's current settings, which already
                        // include 9600 baud if Open was the call that failed.
                        ShowWarningTip(Languages.GetGlobalText("串口打开失败，请检查是否存在或已被打开！"), 1000, true);
                        uilblonLine.Text = Languages.GetGlobalText("离线");
                        uilblonLine.ForeColor = Color.Red;
                        DelegateMethod.ShowTipsInfo(FrmMain.spd.sPort.PortName + " " + Languages.GetGlobalText("已断开") + "," + FrmMain.spd.sPort.BaudRate + "," + FrmMain.spd.sPort.DataBits + "," + DelegateMethod.GetStrStopBits(FrmMain.spd.sPort.StopBits) + "," + DelegateMethod.GetStrParityBit(FrmMain.spd.sPort.Parity));
                        Debug.Print("异常位置FrmParameterConfig ---->> uiBtnDefault_Click，异常信息" + ex.Message);
                    }
                }
                else ShowTips("恢复出厂设置失败！");
            }
        }

        /// <summary>
        /// 检查数据是否能够写入正确
        /// </summary>
        public bool CheckedWriteRData(string recMsg)
        {
            // Writes are checked more strictly than reads: the reply must contain "OK", and
            // nothing else is checked.
            if (!recMsg.Contains("OK"))
            {
                ShowTips("数据写入失败！");
                return false;
            }
            return true;
        }
    }
}
