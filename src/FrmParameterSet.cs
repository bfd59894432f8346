/*
 * Reads a CAN converter module's parameters over a serial link and shows them in a WinForms
 * settings form with a thin layout and a full layout. On load the form registers ShowTipStr with
 * DelegateMethod, picks the layout from DelegateMethod.MODE and selects channel 0. ReadParamInfo
 * sends a fixed order of AT queries through FrmMain.spd.AutoSendCmd: first the enter-config
 * command, then the queries for the chosen layout, then the exit command. Each reply is split on
 * ':' and ',' and written into combo boxes, text boxes, the filter grids, and the
 * BaudCalcResultInfo fields that hold the bit-timing values. ShowTips reports each outcome in the
 * bottom status label with a timestamp.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CanConfigSoftware.SunnyUI.HelperMethod;


namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmParameterSet : Sunny.UI.UIForm
    {
        /// <summary>
        /// Designer-created controls. Those named with TM are filled by the THINMODE branch of
        /// ReadParamInfo, and those named with PM or Can by the full branch.
        /// </summary>
        private Sunny.UI.UIPanel uipTop;
        private Sunny.UI.UIPanel uiPBottom;
        private Sunny.UI.UIPanel uiPanel10;
        private Sunny.UI.UIButton uiBtnWrite;
        private Sunny.UI.UIButton uiBtnRead;
        private Sunny.UI.UIButton uiBtnImport;
        private Sunny.UI.UIButton uiBtnExport;
        private Sunny.UI.UIButton uiBtnSMode;
        private Sunny.UI.UIButton uiBtnDefault;
        private Sunny.UI.UILabel uilblTips;
        private Sunny.UI.UIPanel uiPanel1;
        private Sunny.UI.UILabel uilblonLine;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UIPanel uiPTMode;
        private Sunny.UI.UICheckBoxGroup uiCheckBoxGroup1;
        /// <summary>
        /// The THINMODE branch sets this to the index of the newBaudRateList entry that matches the
        /// module's serial baud rate. If nothing matches, the previous selection stays.
        /// </summary>
        private Sunny.UI.UIComboBox uicbTMBaudRate;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UILabel uiLabel5;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UITextBox uitxtTMRecInterval;
        private Sunny.UI.UITextBox uitxtTMSendInterval;
        private Sunny.UI.UICheckBoxGroup uiCheckBoxGroup2;
        private Sunny.UI.UILabel uiLblSMBaudAd;
        private Sunny.UI.UICheckBoxGroup uiCheckBoxGroup3;
        private Sunny.UI.UITextBox uiTxtFrameID;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UIComboBox uiCbFrameType;
        private Sunny.UI.UILabel uiLabel14;
        private Sunny.UI.UIPanel uiPPMode;
        private Sunny.UI.UICheckBoxGroup uiCkG1;
        private Sunny.UI.UICheckBoxGroup uiCheckBoxGroup5;
        private Sunny.UI.UILabel uilblKbps1;
        private Sunny.UI.UILabel uilblBaudRate1;
        private Sunny.UI.UICheckBoxGroup uiCheckBoxGroup6;
        private Sunny.UI.UITextBox uitxtPMSendInterval;
        private Sunny.UI.UITextBox uitxtPMRecInterval;
        /// <summary>
        /// The full-mode counterpart of uicbTMBaudRate. It gets its index the same way, by exact
        /// string match against newBaudRateList.
        /// </summary>
        private Sunny.UI.UIComboBox uiCbPMBaudRate;
        private Sunny.UI.UILabel uiLabel24;
        private Sunny.UI.UILabel uiLabel25;
        private Sunny.UI.UILabel uiLabel26;
        /// <summary>
        /// Gets the stop-bit value minus one, so a reply of 1 selects index 0 and a reply of 2
        /// selects index 1.
        /// </summary>
        private Sunny.UI.UIComboBox uiCbStopBit;
        private Sunny.UI.UIComboBox uiCbDataBit;
        private Sunny.UI.UILabel uiLabel28;
        private Sunny.UI.UILabel uiLabel27;
        private Sunny.UI.UIComboBox uiCbParityBit;
        private Sunny.UI.UILabel uiLabel29;
        private Sunny.UI.UILabel uilblWorkMode1;
        private Sunny.UI.UIComboBox uiCbWorkMode1;
        private Sunny.UI.UICheckBoxGroup uiCheckBoxGroup7;
        private Sunny.UI.UILabel uiLabel10;
        private Sunny.UI.UIComboBox uiCbDataModeEnable;
        private Sunny.UI.UICheckBoxGroup uiP1;
        private Sunny.UI.UILabel uiLabel9;
        private Sunny.UI.UIComboBox uiCbEnable;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UIComboBox uiCbFrameFormat;
        private Sunny.UI.UITextBox uitxtSFrameID;
        private Sunny.UI.UILabel uiLabel12;
        private Sunny.UI.UICheckBoxGroup uiP2;
        private Sunny.UI.UITextBox uitxtIDStartPosition;
        private Sunny.UI.UILabel uiLabel31;
        /// <summary>
        /// Gets the MODE1 length field minus one, so a reply of 1 selects the first entry.
        /// </summary>
        private Sunny.UI.UIComboBox uiCbIDLen;
        private Sunny.UI.UILabel uiLabel33;
        private Sunny.UI.UITextBox uitxtEFrameID;
        private Sunny.UI.UILabel uiLabel13;
        private Sunny.UI.UITextBox uitxtTail;
        private Sunny.UI.UICheckBoxGroup uiP3;
        private Sunny.UI.UILabel uiLabel30;
        private Sunny.UI.UIComboBox uiCbMode2Enable;
        private Sunny.UI.UILabel uiLabel32;
        private Sunny.UI.UICheckBoxGroup uiP4;
        private Sunny.UI.UITextBox uitxtMode5;
        private Sunny.UI.UILabel uiLabel35;
        private Sunny.UI.UILabel uiLabel15;
        private Sunny.UI.UILabel uiLabel21;
        private Sunny.UI.UILabel uiLabel36;
        private Sunny.UI.UILabel uiLabel34;
        private Sunny.UI.UILabel uiLabel37;
        private Sunny.UI.UIComboBox uiCbChannel;
        private Sunny.UI.UISymbolButton uiBtnAdd;
        private Sunny.UI.UISymbolButton uiBtnDel;
        /// <summary>
        /// Lists only the enabled CAN1 filters. ReadParamInfo writes cells 0 to 5 as: the padded
        /// filter label, true, two raw reply fields, and two fields passed through
        /// DecStringTo4HexString.
        /// </summary>
        private Sunny.UI.UIDataGridView uiDgvFilter1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cGroupId;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cEn;
        private System.Windows.Forms.DataGridViewComboBoxColumn cFilterMode;
        private System.Windows.Forms.DataGridViewComboBoxColumn cFrame;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFilterReg;
        private System.Windows.Forms.DataGridViewTextBoxColumn cMaskReg;
        private Sunny.UI.UIPanel uiPCan1;
        private Sunny.UI.UIPanel uiPCan2;
        private Sunny.UI.UILabel uilblWorkMode2;
        private Sunny.UI.UILabel uilblBaudRate2;
        private Sunny.UI.UILabel uilblKbps2;
        private Sunny.UI.UIComboBox uiCbWorkMode2;
        private Sunny.UI.UIPanel uiPCanFilter1;
        private Sunny.UI.UIPanel uiPCanFilter2;
        private Sunny.UI.UICheckBoxGroup uiCkG2;
        /// <summary>
        /// The CAN2 counterpart of uiDgvFilter1, filled the same way. It is only touched when the
        /// CAN2 probe succeeds.
        /// </summary>
        private Sunny.UI.UIDataGridView uiDgvFilter2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Sunny.UI.UISymbolButton uiBtnDel2;
        private Sunny.UI.UISymbolButton uiBtnAdd2;
        /// <summary>
        /// Thin-mode arbitration baud rate in kbps: the first AT+CAN_BAUD field divided by 1000
        /// with integer division.
        /// </summary>
        private Sunny.UI.UIComboBox uiCbSMBaudAd;
        private Sunny.UI.UILabel uiLblProtocol;
        private Sunny.UI.UIComboBox uiCbProtocol;
        private Sunny.UI.UILabel uiLabel2;
        /// <summary>
        /// Data-phase baud rate in kbps. ShowTipStr and the full-mode CANFD branch of ReadParamInfo
        /// both write it.
        /// </summary>
        private Sunny.UI.UIComboBox uiCbCanFdBaud;
        private Sunny.UI.UILabel uiLabel16;
        /// <summary>
        /// CAN1 arbitration baud rate in kbps. ReadParamInfo writes it, and ShowTipStr also writes
        /// it every time it is called.
        /// </summary>
        private Sunny.UI.UIComboBox uiCbCanBaudRate1;
        private Sunny.UI.UIComboBox uiCbCanBaudRate2;
        private Sunny.UI.UILabel uiLblSpeedUp;
        private Sunny.UI.UIComboBox uiCbSpeedUp;
        private Sunny.UI.UISymbolButton uiBtnCalc;
        private Sunny.UI.UILinkLabel uiLblDetail;
        private Sunny.UI.UIComboBox uiCbSMProtocol;
        private Sunny.UI.UILabel uiLblSMProtocol;
        private Sunny.UI.UILabel uiLblSMSpeedUp;
        private Sunny.UI.UIComboBox uiCbSMSpeedUp;
        private Sunny.UI.UILabel uiLabel18;
        private Sunny.UI.UILabel uiLblSMBaudDd;
        private Sunny.UI.UIComboBox uiCbSMBaudDd;

        /// <summary>
        /// Load resets this from DelegateMethod.MODE. ReadParamInfo uses it to choose which set of
        /// AT queries to send and which controls to fill.
        /// </summary>
        public bool THINMODE = true;                    // 默认是以精简模式打开
        public bool AUTOREAD = true;                    // 设置是否自动读取参数


        // 串口速率表
        public string[] newBaudRateList = new string[]
            {"2400","4800","9600","14400","19200","38400","56000","57600",
             "115200","128000","230400","256000","460800","500000","512000","921600"};
        /// <summary>
        /// ReadParamInfo sets this to false at the start, and sets it to true only when the
        /// AT+CAN2_MODE query gets an accepted reply. It gates all CAN2 reads.
        /// </summary>
        public bool HaveCh2 = false;      // 是否拥有2路CAN

        // CanFd
        public object[] CanFd_EnStrList = new object[] {"CAN" , "ISOFD", "BOSCHFD" };   // CAN/ISOFD/BOSCHFD，修改后也要修改HelperMethod中的GetCanBaudCountStr
        /// <summary>
        /// Built from the five comma fields of the AT+CAN_BAUD reply, in order: value, Tsjw, Tbs1,
        /// Tbs2, BRP. Each read sets it back to null first, so it is null whenever the read stopped
        /// before that query.
        /// </summary>
        public BaudCalcResultInfo AdBaudInfo = null;                                  // 仲裁域波特率的计算结果
        /// <summary>
        /// Holds the CAN2 result. It is set only in full mode when CAN2 exists and its AT+CAN2_BAUD
        /// reply passes CheckedRecData; otherwise it stays null.
        /// </summary>
        public BaudCalcResultInfo AdBaudInfo2 = null;                                  // 仲裁域波特率的计算结果
        /// <summary>
        /// Set only when the AT+CANFD_EN query is accepted and the later AT+CANFD_BAUD reply
        /// passes. On a module that is not FD it stays null.
        /// </summary>
        public BaudCalcResultInfo DdBaudInfo = null;                                  // 数据域波特率的计算结果






        // 当前通道号
        int Channel = 0;

        // 消息提示框
        Sunny.UI.UIToolTip ttMsg = new Sunny.UI.UIToolTip();

        /// <summary>
        /// Designer component container, created together with the controls in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // ======================================================================

        public FrmParameterSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the delegate is bound first so callbacks can reach ShowTipStr, and
        /// the mode flag and channel are set before InitMode and EnterConfigMode run. Language
        /// loading comes last.
        /// </summary>
        private void FrmParameterSet_Load(object sender, EventArgs e)
        {
            // 需要提前绑定函数进行赋值
            DelegateMethod.ShowTipStr = new DelegateMethod.ShowTipStrDelegate(ShowTipStr);

            // Only a MODE of 0 selects the thin layout; any other value selects the full one.
            THINMODE = DelegateMethod.MODE == 0;
            AUTOREAD = true;                            // 设置是否自动读取参数

            // Channel 0 is the default. ReadParamInfo later copies this index into Channel.
            uiCbChannel.SelectedIndex = 0;              // 先默认选择通道0
            InitMode();                                 // 初始化模式
            EnterConfigMode();                          // 进入配置模式

            LoadControlLanguage();
        }



        // 显示CanFd/CAN的波特率选择，第一个参数是Can的，第二个是CanFd的
        private void ShowTipStr(string adBaud, string ddBaud)
        {
            // Invoke runs the update on the UI thread and blocks the caller until it finishes, so
            // this method can be called from a worker thread. The CAN text is written every time;
            // the FD text only when it is provided.
            this.Invoke(new EventHandler(delegate (object e, EventArgs p)
            {
                uiCbCanBaudRate1.Text = adBaud;      // 仲裁域
                
                if (!string.IsNullOrEmpty(ddBaud))         // 如果是空的话就不赋值了，主要是HelperMethod的GetCanBaudRate调用的
                    uiCbCanFdBaud.Text = ddBaud;          // 数据域
            }));
        }


        /// <summary>
        /// 从模块中读取参数信息
        /// </summary>
        private void ReadParamInfo()
        {
            // Any exception in the parsing below lands in the single catch block, including a
            // missing ':' or too few comma fields, which give an index exception, and non-numeric
            // text passed to Convert. Controls already filled before that point keep their new
            // values.
            try
            {
                // All cached timing results and the CAN2 flag are cleared before any command is
                // sent. A read that fails partway then leaves nulls, not values from an earlier
                // module.
                DelegateMethod.ADomainInfo = null;
                DelegateMethod.DDomainInfo = null;
                AdBaudInfo = null;
                AdBaudInfo2 = null;
                DdBaudInfo = null;

                HaveCh2 = false;

                // 进入配置模式
                var cmdData = Encoding.GetEncoding("GB2312").GetBytes("+++");
                // The reply comes back as a string. A null or empty reply, or one containing
                // ERROR, ends the read before any query is sent.
                string receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                if (string.IsNullOrEmpty(receiveStr) ||
                    receiveStr.Contains("ERROR"))
                {
                    // On this failure the user sees both a temporary warning tip and the
                    // status-label message.
                    ShowWarningTip(Languages.GetGlobalText("进入配置模式失败！"), 1000, true);
                    ShowTips("数据读取失败！");
                    return;
                }

                // 判断是否是精简模式
                if (THINMODE)
                {
                    // 串口参数
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+USART_PARAM=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    // Every later query is checked with CheckedRecData instead of the inline test
                    // above. A rejected reply normally stops the whole read.
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    // This branch removes the reply prefix by text replacement rather than
                    // splitting on ':'. It takes the first comma field, which is the baud rate as
                    // text, e.g. "115200" matches index 8 of newBaudRateList.
                    string baudRate = receiveStr.Trim().Replace("+USART_PARAM:", "").Split(',')[0];
                    for (int i = 0; i < newBaudRateList.Length; i++)
                    {
                        if (newBaudRateList[i].Equals(baudRate))
                        {
                            uicbTMBaudRate.SelectedIndex = i;
                            break;
                        }
                    }

                    // 成帧时间
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+RPACK_TIME=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    // Everything after the first ':' is shown as-is. If the reply had commas, they
                    // would appear in the text box too.
                    uitxtTMRecInterval.Text = receiveStr.Trim().Split(':')[1];


                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+SPACK_TIME=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    uitxtTMSendInterval.Text = receiveStr.Trim().Split(':')[1];

                    // CAN速率
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN_BAUD=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }

                    // The text after ':' must contain at least five comma fields. They are copied
                    // into AdBaudInfo as strings, with no conversion except the division on the
                    // next line.
                    string[] recDataList = receiveStr.Trim().Split(':')[1].Split(',');
                    AdBaudInfo = new BaudCalcResultInfo()
                    {
                        Id = 1,
                        BaudVal = recDataList[0],
                        Tsjw = recDataList[1],
                        Tbs1 = recDataList[2],
                        Tbs2 = recDataList[3],
                        BRP = recDataList[4]
                    };
                    // Integer division drops any remainder, e.g. 125000 shows 125 and 83333 shows
                    // 83.
                    uiCbSMBaudAd.Text = (Convert.ToInt32(recDataList[0]) / 1000).ToString();

                    // 标准帧滤波
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN_FILTER0=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    string[] recDataList2 = receiveStr.Trim().Split(':')[1].Split(',');
                    // Thin mode reads only filter 0. Field 2 selects the frame type by index, and
                    // field 3 is shown through DecStringTo4HexString.
                    uiCbFrameType.SelectedIndex = Convert.ToInt32(recDataList2[2]);
                    uiTxtFrameID.Text = DecStringTo4HexString(recDataList2[3]);

                    // CANFD参数
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CANFD_EN=?\r\n");
                    // A rejected CANFD_EN reply is taken to mean a module without FD, not a failed
                    // read. The protocol box is forced to index 0 and disabled, the BRS and FD
                    // baud queries are skipped, and the read continues to the exit command.
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        // 如果不是FD模式，那就关闭这个波特率设置
                        uiCbSMProtocol.SelectedIndex = 0;
                        uiCbSMProtocol.Enabled = false;
                    }
                    else
                    {
                        string canFdEnStr = receiveStr.Trim().Split(':')[1].Split(',')[0];
                        // The first field is used directly as the index, so 0 selects the first
                        // protocol entry.
                        uiCbSMProtocol.SelectedIndex = Convert.ToInt32(canFdEnStr);
                        uiCbSMProtocol.Enabled = true;

                        cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CANFD_BRS=?\r\n");
                        receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                        if (!CheckedRecData(receiveStr))
                        {
                            ShowTips("数据读取失败！");
                            return;
                        }
                        string canFdBrsEn = receiveStr.Trim().Split(':')[1].Split(',')[0];
                        // The first field of the BRS reply is used directly as the speed-up
                        // selection index.
                        uiCbSMSpeedUp.SelectedIndex = Convert.ToInt32(canFdBrsEn);


                        cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CANFD_BAUD=?\r\n");
                        receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                        if (!CheckedRecData(receiveStr))
                        {
                            ShowTips("数据读取失败！");
                            return;
                        }
                        string[] DataList3 = receiveStr.Trim().Split(':')[1].Split(',');
                        // Uses the same integer division as the arbitration rate, so an FD rate of
                        // 2000000 shows as 2000.
                        uiCbSMBaudDd.Text = $"{Convert.ToInt32(DataList3[0]) / 1000}";
                        DdBaudInfo = new BaudCalcResultInfo()
                        {
                            Id = 1,
                            BaudVal = DataList3[0],
                            Tsjw = DataList3[1],
                            Tbs1 = DataList3[2],
                            Tbs2 = DataList3[3],
                            BRP = DataList3[4]
                        };
                    }
                }
                else
                {
                    // Ok，先读取串口参数,有4个参数
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+USART_PARAM=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    // Full mode splits on ':' and expects four fields: baud rate, data bits, stop
                    // bits, parity.
                    string[] receiveStr2 = receiveStr.Trim().Split(':')[1].Split(',');
                    string baudRate = receiveStr2[0];
                    for (int i = 0; i < newBaudRateList.Length; i++)
                    {
                        if (newBaudRateList[i].Equals(baudRate))
                        {
                            uiCbPMBaudRate.SelectedIndex = i;
                            break;
                        }
                    }

                    // Data bits and parity map straight to indexes. Stop bits are shifted by one
                    // because their combo box starts at the value 1.
                    uiCbDataBit.SelectedIndex = Convert.ToInt32(receiveStr2[1]);
                    uiCbStopBit.SelectedIndex = Convert.ToInt32(receiveStr2[2]) - 1;
                    uiCbParityBit.SelectedIndex = Convert.ToInt32(receiveStr2[3]);

                    // 读取成帧时间
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+RPACK_TIME=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    uitxtPMRecInterval.Text = receiveStr.Trim().Split(':')[1];

                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+SPACK_TIME=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    uitxtPMSendInterval.Text = receiveStr.Trim().Split(':')[1];

                    // Copies the selected channel into the form-level Channel field; nothing else
                    // in this method reads it.
                    Channel = uiCbChannel.SelectedIndex;

                    // 工作模式
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN_MODE=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    string workModeStr = receiveStr.Trim().Split(':')[1].Split(',')[0];
                    // Only the first field of the CAN_MODE reply is used, as the work-mode index.
                    uiCbWorkMode1.SelectedIndex = Convert.ToInt32(workModeStr);

                    // CAN速率
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN_BAUD=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    string[] recDataList = receiveStr.Trim().Split(':')[1].Split(',');
                    AdBaudInfo = new BaudCalcResultInfo()
                    {
                        Id = 1,
                        BaudVal = recDataList[0],
                        Tsjw = recDataList[1],
                        Tbs1 = recDataList[2],
                        Tbs2 = recDataList[3],
                        BRP = recDataList[4]
                    };
                    // The CAN1 arbitration timing is stored in AdBaudInfo, just as in thin mode.
                    uiCbCanBaudRate1.Text = (Convert.ToInt32(recDataList[0]) / 1000).ToString();      // "500000"为例，最终取到的计算值是500

                    // 数据通信模式
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+MODE=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    string mode = receiveStr.Trim().Split(':')[1].Split(',')[0];
                    // Only the first field of the MODE reply is used, as the data-mode index.
                    uiCbDataModeEnable.SelectedIndex = Convert.ToInt32(mode);

                    // 帧格式和ID范围
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN_FRAMEFORMAT=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    string[] DataList = receiveStr.Trim().Split(':')[1].Split(',');
                    // The four fields are: enable index, frame-format index, and the start and end
                    // IDs, both shown through DecStringTo4HexString.
                    uiCbEnable.SelectedIndex = Convert.ToInt32(DataList[0]);
                    uiCbFrameFormat.SelectedIndex = Convert.ToInt32(DataList[1]);
                    uitxtSFrameID.Text = DecStringTo4HexString(DataList[2]);
                    uitxtEFrameID.Text = DecStringTo4HexString(DataList[3]);

                    // 数据模式1
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+MODE1=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    DataList = receiveStr.Trim().Split(':')[1].Split(',');
                    // The start position is shown as received. The length field is shifted down by
                    // one to form an index.
                    uitxtIDStartPosition.Text = DataList[0];
                    uiCbIDLen.SelectedIndex = Convert.ToInt32(DataList[1]) - 1;

                    // 数据模式2
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+MODE2=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    DataList = receiveStr.Trim().Split(':')[1].Split(',');
                    uiCbMode2Enable.SelectedIndex = Convert.ToInt32(DataList[0]);
                    // Example: a field of "13" becomes byte 13 and is shown as "0D". A field above
                    // 255 throws an overflow that the catch block handles.
                    uitxtTail.Text = Convert.ToByte(DataList[1]).ToString("X2");      // 将结果从ASC->Hex

                    // 数据模式5
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+MODE5=?\r\n");
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        ShowTips("数据读取失败！");
                        return;
                    }
                    // Only the first comma field of the MODE5 reply is shown.
                    uitxtMode5.Text = receiveStr.Trim().Split(':')[1].Split(',')[0];



                    // 滤波0-13
                    uiDgvFilter1.Rows.Clear();
                    // Queries filters 0 to 13 in turn. For CAN1, a rejected reply aborts the whole
                    // read and returns before the exit command is sent.
                    for (int i = 0; i < 14; i++)
                    {
                        cmdData = Encoding.GetEncoding("GB2312").GetBytes($"AT+CAN_FILTER{i}=?\r\n");
                        receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                        if (!CheckedRecData(receiveStr))
                        {
                            ShowTips("数据读取失败！");
                            return;
                        }

                        DataList = receiveStr.Trim().Split(':')[1].Split(',');
                        // A first field of "0" means the filter is off. No row is added, so grid
                        // rows do not line up with filter numbers.
                        if (DataList[0].Equals("0"))                   // 不启用就不需要设置
                            continue;

                        // 滤波0-13
                        int row = uiDgvFilter1.Rows.Add();
                        // The label is the filter number plus one, padded to two digits: filter 0
                        // shows "01" and filter 13 shows "14".
                        uiDgvFilter1.Rows[row].Cells[0].Value = (i + 1).ToString().PadLeft(2, '0');
                        // Only enabled filters get this far, so the enable cell is always true
                        // here.
                        uiDgvFilter1.Rows[row].Cells[1].Value = true;
                        uiDgvFilter1.Rows[row].Cells[2].Value = DataList[1];
                        uiDgvFilter1.Rows[row].Cells[3].Value = DataList[2];
                        uiDgvFilter1.Rows[row].Cells[4].Value = DecStringTo4HexString(DataList[3]);
                        uiDgvFilter1.Rows[row].Cells[5].Value = DecStringTo4HexString(DataList[4]);
                    }

                    // 测试通道2是否存在，该指令对应CAN1的工作模式
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN2_MODE=?\r\n");
                    // An accepted reply both marks CAN2 as present and provides its work mode. A
                    // rejected reply counts as a single-channel module and does not abort the
                    // read.
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        // CAN2不存在
                        HaveCh2 = false;
                    }
                    else   // 存在则读取CAN2对应的参数
                    {
                        HaveCh2 = true;

                        // 工作模式
                        string workModeStr2 = receiveStr.Trim().Split(':')[1].Split(',')[0];
                        uiCbWorkMode2.SelectedIndex = Convert.ToInt32(workModeStr2);
                    }

                    // The CAN2 block only runs after the probe succeeded.
                    if (HaveCh2)
                    {
                        // CAN2速率
                        cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CAN2_BAUD=?\r\n");
                        receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                        // A rejected CAN2 baud reply is skipped without stopping the read;
                        // AdBaudInfo2 stays null and the rate box keeps its old text.
                        if (CheckedRecData(receiveStr))
                        {
                            string[] recDataList2 = receiveStr.Trim().Split(':')[1].Split(',');
                            AdBaudInfo2 = new BaudCalcResultInfo()
                            {
                                Id = 1,
                                BaudVal = recDataList2[0],
                                Tsjw = recDataList2[1],
                                Tbs1 = recDataList2[2],
                                Tbs2 = recDataList2[3],
                                BRP = recDataList2[4]
                            };
                            uiCbCanBaudRate2.Text = (Convert.ToInt32(recDataList2[0]) / 1000).ToString();
                        }

                        // 滤波00-13
                        uiDgvFilter2.Rows.Clear();
                        // Unlike the CAN1 loop, a rejected CAN2 filter reply only skips that
                        // filter, so one bad reply does not end the read.
                        for (int i = 0; i < 14; i++)
                        {
                            cmdData = Encoding.GetEncoding("GB2312").GetBytes($"AT+CAN2_FILTER{i}=?\r\n");
                            receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                            if (!CheckedRecData(receiveStr))
                            {
                                continue;
                            }

                            // 形如：00,1,2,335,8975BECA，关闭滤波的情况下就是：00,0,0,0,0
                            DataList = receiveStr.Trim().Split(':')[1].Split(',');
                            if (DataList[0].Equals("0"))                   // 不启用就不需要设置
                                continue;


                            // 滤波0-13
                            int row = uiDgvFilter2.Rows.Add();
                            uiDgvFilter2.Rows[row].Cells[0].Value = (i + 1).ToString().PadLeft(2, '0');
                            uiDgvFilter2.Rows[row].Cells[1].Value = true;
                            uiDgvFilter2.Rows[row].Cells[2].Value = DataList[1];
                            uiDgvFilter2.Rows[row].Cells[3].Value = DataList[2];
                            uiDgvFilter2.Rows[row].Cells[4].Value = DecStringTo4HexString(DataList[3]);
                            uiDgvFilter2.Rows[row].Cells[5].Value = DecStringTo4HexString(DataList[4]);

                        }
                    }

                    // CANFD参数
                    cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CANFD_EN=?\r\n");
                    // Same FD handling as the thin branch, but it drives the full-layout controls
                    // uiCbProtocol, uiCbSpeedUp and uiCbCanFdBaud.
                    receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                    if (!CheckedRecData(receiveStr))
                    {
                        // 如果不是FD模式，那就关闭这个波特率设置
                        uiCbProtocol.SelectedIndex = 0;
                        uiCbProtocol.Enabled = false;
                    }
                    else
                    {
                        string canFdEnStr = receiveStr.Trim().Split(':')[1].Split(',')[0];
                        uiCbProtocol.SelectedIndex = Convert.ToInt32(canFdEnStr);
                        uiCbProtocol.Enabled = true;

                        cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CANFD_BRS=?\r\n");
                        receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                        if (!CheckedRecData(receiveStr))
                        {
                            ShowTips("数据读取失败！");
                            return;
                        }
                        string canFdBrsEn = receiveStr.Trim().Split(':')[1].Split(',')[0];
                        uiCbSpeedUp.SelectedIndex = Convert.ToInt32(canFdBrsEn);


                        cmdData = Encoding.GetEncoding("GB2312").GetBytes("AT+CANFD_BAUD=?\r\n");
                        receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                        if (!CheckedRecData(receiveStr))
                        {
                            ShowTips("数据读取失败！");
                            return;
                        }
                        string[] DataList3 = receiveStr.Trim().Split(':')[1].Split(',');
                        uiCbCanFdBaud.Text = $"{Convert.ToInt32(DataList3[0]) / 1000}";
                        DdBaudInfo = new BaudCalcResultInfo()
                        {
                            Id = 1,
                            BaudVal = DataList3[0],
                            Tsjw = DataList3[1],
                            Tbs1 = DataList3[2],
                            Tbs2 = DataList3[3],
                            BRP = DataList3[4]
                        };
                    }
                }

                // 退出配置模式
                cmdData = Encoding.GetEncoding("GB2312").GetBytes("ATO\r\n");
                // The exit command is sent only when every required query succeeded. If it fails,
                // a warning is shown, but the completion message below is still written.
                receiveStr = FrmMain.spd.AutoSendCmd(cmdData);
                if (string.IsNullOrEmpty(receiveStr) ||
                    receiveStr.Contains("ERROR"))
                {
                    ShowWarningTip(Languages.GetGlobalText("进入数据模式失败！"), 1000, true);
                }
                // Reaching this point means all parsing succeeded. Any earlier return leaves the
                // failure message in the status label instead.
                ShowTips("数据读取完成！");
            }
            catch (Exception ex)
            {
                // A reply that cannot be parsed shows the read failure, as the other failed steps do.
                Debug.Print("异常位置：FrmParameterConfig --->>> ReadParamInfo，异常信息：" + ex.Message);
                // The exception text goes only to the debug output; the user sees only the generic
                // failure message.
                ShowTips("数据读取失败！");
            }
        }


        // 显示提示语 - 黑色
        private void ShowTips(string tips)
        {
            // The message is shown with the time to the millisecond, e.g. "14:03:07.125 " followed
            // by the text. Callers pass the untranslated text, and it goes through
            // Languages.GetGlobalText here.
            uilblTips.Text = string.Format("{0:HH:mm:ss.fff} {1}", DateTime.Now, Languages.GetGlobalText(tips));
        }


    }
}
