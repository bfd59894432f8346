/*
 * Declares the control fields and one clipboard handler of the main window, a partial UIForm built
 * on the Sunny.UI control library. The controls fall into two tabs, TM and PM. Each tab has twenty
 * numbered send rows, and they share two data grids, header buttons and status labels. Public
 * lists group the per-row controls by kind and keep send/receive records. Flags and integer
 * indices hold the auto-send, recording and playback state. Item_Click copies the selected rows of
 * whichever grid curDgv points to onto the clipboard as plain text, so curDgv must be set before
 * that handler runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using System.ComponentModel;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmMain : UIForm
    {
        #region 控件字段

        /// <summary>
        /// These fields have no initializers, so each one stays null until the constructor's
        /// InitializeComponent call assigns it.
        /// </summary>
        private UIStyleManager uiStyleManager1;
        private UIPanel uiPMain;
        private UIPanel uiPBottom;
        private UILabel uiBtnClear;
        private UILabel uiLabel3;
        private UILabel uiLabel2;
        private UILabel uiRecFrame;
        private UILabel uiSendFrame;
        private UIPanel uiPTool;
        private UIHeaderButton uiBtnLanguage;
        private UIHeaderButton uibtnSearch;
        private UIHeaderButton uiBtnNewSoftware;
        private UIHeaderButton uiBtnParameterSet;
        private UISplitContainer uiSplitContainer1;
        private UIPanel uiPM;
        private UIDataGridView uiDgvPM;
        private UIPanel uiTM;
        private UIDataGridView uiDgvTM;
        /// <summary>
        /// Five text columns with a t prefix. The p-prefixed set declared further down has ten
        /// columns.
        /// </summary>
        private DataGridViewTextBoxColumn tId;
        private DataGridViewTextBoxColumn tType;
        private DataGridViewTextBoxColumn tTime;
        private DataGridViewTextBoxColumn tDataHEX;
        private DataGridViewTextBoxColumn tDataASCII;
        private UIPanel uiPtop;
        private UISymbolButton uiBtnSearchData;
        private UITextBox uiTxtConditions;
        private UICheckBox uiCkStopReceive;
        private UICheckBox uiCkShowSend;
        private UISwitch uiSActive;
        private UIButton uiBtnFilter;
        private UIButton uiBtnClearDgv;
        private UITabControl uiTabControl1;
        private TabPage tabTM;
        private UIPanel uiPMain1;
        private UITableLayoutPanel uiTableLayoutPanel1;
        private UIPanel uiPanel48;
        private UITextBox uiTMtxtSendInterval;
        private UITextBox uiTMtxtSendTimes;
        private UIComboBox uiTMcbSendMode;
        private UIButton uiTMbtnStop;
        private UIButton uiTMbtnSend;
        private UILabel uiLabel5;
        private UILabel uiLabel4;
        private UILabel uiLabel8;
        private Panel panel1;
        private UIPanel uiPanel43;
        private UIPanel uiPanel44;
        /// <summary>
        /// Each TM send row, 01 to 20, is two panels, a send button, a check box and a text box.
        /// The rows are declared out of numeric order, so match controls by their two-digit suffix,
        /// not by where they appear in this list.
        /// </summary>
        private UIButton uiTMbtnSend20;
        private UICheckBox uiTMck20;
        private UITextBox uiTMtxt20;
        private UIPanel uiPanel41;
        private UIPanel uiPanel42;
        private UIButton uiTMbtnSend19;
        private UICheckBox uiTMck19;
        private UITextBox uiTMtxt19;
        private UIPanel uiPanel37;
        private UIPanel uiPanel38;
        private UIButton uiTMbtnSend17;
        private UICheckBox uiTMck17;
        private UITextBox uiTMtxt17;
        private UIPanel uiPanel25;
        private UIPanel uiPanel26;
        private UIButton uiTMbtnSend12;
        private UICheckBox uiTMck12;
        private UITextBox uiTMtxt12;
        private UIPanel uiPanel15;
        private UIPanel uiPanel16;
        private UIButton uiTMbtnSend07;
        private UICheckBox uiTMck07;
        private UITextBox uiTMtxt07;
        private UIPanel uiPanel33;
        private UIPanel uiPanel34;
        private UIButton uiTMbtnSend14;
        private UICheckBox uiTMck14;
        private UITextBox uiTMtxt14;
        private UIPanel uiPanel23;
        private UIPanel uiPanel24;
        private UIButton uiTMbtnSend09;
        private UICheckBox uiTMck09;
        private UITextBox uiTMtxt09;
        private UIPanel uiPanel9;
        private UIPanel uiPanel10;
        private UIButton uiTMbtnSend04;
        private UICheckBox uiTMck04;
        private UITextBox uiTMtxt04;
        private UIPanel uiPanel39;
        private UIPanel uiPanel40;
        private UIButton uiTMbtnSend18;
        private UICheckBox uiTMck18;
        private UITextBox uiTMtxt18;
        private UIPanel uiPanel31;
        private UIPanel uiPanel32;
        private UIButton uiTMbtnSend16;
        private UICheckBox uiTMck16;
        private UITextBox uiTMtxt16;
        private UIPanel uiPanel21;
        private UIPanel uiPanel22;
        private UIButton uiTMbtnSend11;
        private UICheckBox uiTMck11;
        private UITextBox uiTMtxt11;
        private UIPanel uiPanel13;
        private UIPanel uiPanel14;
        private UIButton uiTMbtnSend06;
        private UICheckBox uiTMck06;
        private UITextBox uiTMtxt06;
        private UIPanel uiPanel29;
        private UIPanel uiPanel30;
        private UIButton uiTMbtnSend13;
        private UICheckBox uiTMck13;
        private UITextBox uiTMtxt13;
        private UIPanel uiPanel27;
        private UIPanel uiPanel28;
        private UIButton uiTMbtnSend15;
        private UICheckBox uiTMck15;
        private UITextBox uiTMtxt15;
        private UIPanel uiPanel19;
        private UIPanel uiPanel20;
        private UIButton uiTMbtnSend08;
        private UICheckBox uiTMck08;
        private UITextBox uiTMtxt08;
        private UIPanel uiPanel17;
        private UIPanel uiPanel18;
        private UIButton uiTMbtnSend10;
        private UICheckBox uiTMck10;
        private UITextBox uiTMtxt10;
        private UIPanel uiPanel7;
        private UIPanel uiPanel8;
        private UIButton uiTMbtnSend03;
        private UICheckBox uiTMck03;
        private UITextBox uiTMtxt03;
        private UIPanel uiPanel11;
        private UIPanel uiPanel12;
        private UIButton uiTMbtnSend05;
        private UICheckBox uiTMck05;
        private UITextBox uiTMtxt05;
        private UIPanel uiPanel5;
        private UIPanel uiPanel6;
        private UIButton uiTMbtnSend02;
        private UICheckBox uiTMck02;
        private UITextBox uiTMtxt02;
        private UIPanel uiPanel4;
        private UIPanel uiPanel45;
        private UIButton uiTMbtnSend01;
        private UICheckBox uiTMck01;
        private UITextBox uiTMtxt01;
        private UIPanel uiPtop1;
        private UITableLayoutPanel uiTableLayoutPanel2;
        private UIPanel uiPanel46;
        private UIPanel uiPanel49;
        private UICheckBox uiTMckHEX;
        private UICheckBox uiTMckSendNewLien;
        private UICheckBox uiTMckAll;
        private UILabel uiLabel15;
        private TabPage tabPM;
        private UIPanel uiPanel51;
        private UIPanel uiPanel50;
        private UITableLayoutPanel uiTableLayoutPanel4;
        private UIPanel uiPanel92;
        /// <summary>
        /// Interval, count and mode controls for the PM tab, mirroring uiTMtxtSendInterval,
        /// uiTMtxtSendTimes and uiTMcbSendMode on the TM tab.
        /// </summary>
        private UITextBox uiPMtxtSendInterval;
        private UITextBox uiPMtxtSendTimes;
        private UIComboBox uiPMcbSendMode;
        private UIButton uiPMbtnStop;
        private UIButton uiPMbtnSend;
        private UILabel uiLabel16;
        private UILabel uiLabel17;
        private UILabel uiLabel10;
        private Panel panel2;
        private UIPanel uiPanel52;
        /// <summary>
        /// Each PM row adds three controls to the TM pattern: a frame ID text box and two combo
        /// boxes, cbEFrame and cbRFrame. These suffixes are two-digit, while uiCbLen and
        /// uiCbProtocol use 1 to 20 without a leading zero.
        /// </summary>
        private UIComboBox uiPMcbRFrame20;
        private UIPanel uiPanel53;
        private UIButton uiPMbtnSend20;
        private UICheckBox uiPMck20;
        private UITextBox uiPMtxt20;
        private UIComboBox uiPMcbEFrame20;
        private UITextBox uiPMtxtFrameID20;
        private UIPanel uiPanel54;
        private UIComboBox uiPMcbRFrame19;
        private UIPanel uiPanel55;
        private UIButton uiPMbtnSend19;
        private UICheckBox uiPMck19;
        private UITextBox uiPMtxt19;
        private UIComboBox uiPMcbEFrame19;
        private UITextBox uiPMtxtFrameID19;
        private UIPanel uiPanel56;
        private UIComboBox uiPMcbRFrame17;
        private UIPanel uiPanel57;
        private UIButton uiPMbtnSend17;
        private UICheckBox uiPMck17;
        private UITextBox uiPMtxt17;
        private UIComboBox uiPMcbEFrame17;
        private UITextBox uiPMtxtFrameID17;
        private UIPanel uiPanel58;
        private UIComboBox uiPMcbRFrame12;
        private UIPanel uiPanel59;
        private UIButton uiPMbtnSend12;
        private UICheckBox uiPMck12;
        private UITextBox uiPMtxt12;
        private UIComboBox uiPMcbEFrame12;
        private UITextBox uiPMtxtFrameID12;
        private UIPanel uiPanel60;
        private UIComboBox uiPMcbRFrame07;
        private UIPanel uiPanel61;
        private UIButton uiPMbtnSend07;
        private UICheckBox uiPMck07;
        private UITextBox uiPMtxt07;
        private UIComboBox uiPMcbEFrame07;
        private UITextBox uiPMtxtFrameID07;
        private UIPanel uiPanel62;
        private UIComboBox uiPMcbRFrame14;
        private UIPanel uiPanel63;
        private UIButton uiPMbtnSend14;
        private UICheckBox uiPMck14;
        private UITextBox uiPMtxt14;
        private UIComboBox uiPMcbEFrame14;
        private UITextBox uiPMtxtFrameID14;
        private UIPanel uiPanel64;
        private UIComboBox uiPMcbRFrame09;
        private UIPanel uiPanel65;
        private UIButton uiPMbtnSend09;
        private UICheckBox uiPMck09;
        private UITextBox uiPMtxt09;
        private UIComboBox uiPMcbEFrame09;
        private UITextBox uiPMtxtFrameID09;
        private UIPanel uiPanel66;
        private UIComboBox uiPMcbRFrame04;
        private UIPanel uiPanel67;
        private UIButton uiPMbtnSend04;
        private UICheckBox uiPMck04;
        private UITextBox uiPMtxt04;
        private UIComboBox uiPMcbEFrame04;
        private UITextBox uiPMtxtFrameID04;
        private UIPanel uiPanel68;
        private UIComboBox uiPMcbRFrame18;
        private UIPanel uiPanel69;
        private UIButton uiPMbtnSend18;
        private UICheckBox uiPMck18;
        private UITextBox uiPMtxt18;
        private UIComboBox uiPMcbEFrame18;
        private UITextBox uiPMtxtFrameID18;
        private UIPanel uiPanel70;
        private UIComboBox uiPMcbRFrame16;
        private UIPanel uiPanel71;
        private UIButton uiPMbtnSend16;
        private UICheckBox uiPMck16;
        private UITextBox uiPMtxt16;
        private UIComboBox uiPMcbEFrame16;
        private UITextBox uiPMtxtFrameID16;
        private UIPanel uiPanel72;
        private UIComboBox uiPMcbRFrame11;
        private UIPanel uiPanel73;
        private UIButton uiPMbtnSend11;
        private UICheckBox uiPMck11;
        private UITextBox uiPMtxt11;
        private UIComboBox uiPMcbEFrame11;
        private UITextBox uiPMtxtFrameID11;
        private UIPanel uiPanel74;
        private UIComboBox uiPMcbRFrame06;
        private UIPanel uiPanel75;
        private UIButton uiPMbtnSend06;
        private UICheckBox uiPMck06;
        private UITextBox uiPMtxt06;
        private UIComboBox uiPMcbEFrame06;
        private UITextBox uiPMtxtFrameID06;
        private UIPanel uiPanel76;
        private UIComboBox uiPMcbRFrame13;
        private UIPanel uiPanel77;
        private UIButton uiPMbtnSend13;
        private UICheckBox uiPMck13;
        private UITextBox uiPMtxt13;
        private UIComboBox uiPMcbEFrame13;
        private UITextBox uiPMtxtFrameID13;
        private UIPanel uiPanel78;
        private UIComboBox uiPMcbRFrame15;
        private UIPanel uiPanel79;
        private UIButton uiPMbtnSend15;
        private UICheckBox uiPMck15;
        private UITextBox uiPMtxt15;
        private UIComboBox uiPMcbEFrame15;
        private UITextBox uiPMtxtFrameID15;
        private UIPanel uiPanel80;
        private UIComboBox uiPMcbRFrame08;
        private UIPanel uiPanel81;
        private UIButton uiPMbtnSend08;
        private UICheckBox uiPMck08;
        private UITextBox uiPMtxt08;
        private UIComboBox uiPMcbEFrame08;
        private UITextBox uiPMtxtFrameID08;
        private UIPanel uiPanel82;
        private UIComboBox uiPMcbRFrame10;
        private UIPanel uiPanel83;
        private UIButton uiPMbtnSend10;
        private UICheckBox uiPMck10;
        private UITextBox uiPMtxt10;
        private UIComboBox uiPMcbEFrame10;
        private UITextBox uiPMtxtFrameID10;
        private UIPanel uiPanel84;
        private UIComboBox uiPMcbRFrame03;
        private UIPanel uiPanel85;
        private UIButton uiPMbtnSend03;
        private UICheckBox uiPMck03;
        private UIComboBox uiPMcbEFrame03;
        private UITextBox uiPMtxt03;
        private UITextBox uiPMtxtFrameID03;
        private UIPanel uiPanel86;
        private UIComboBox uiPMcbRFrame05;
        private UIPanel uiPanel87;
        private UIButton uiPMbtnSend05;
        private UICheckBox uiPMck05;
        private UITextBox uiPMtxt05;
        private UIComboBox uiPMcbEFrame05;
        private UITextBox uiPMtxtFrameID05;
        private UIPanel uiPanel88;
        private UIComboBox uiPMcbRFrame02;
        private UIPanel uiPanel89;
        private UIButton uiPMbtnSend02;
        private UIComboBox uiPMcbEFrame02;
        private UICheckBox uiPMck02;
        private UITextBox uiPMtxt02;
        private UITextBox uiPMtxtFrameID02;
        private UIPanel uiPanel90;
        private UIComboBox uiPMcbRFrame01;
        private UIComboBox uiPMcbEFrame01;
        private UIPanel uiPanel91;
        private UIButton uiPMbtnSend01;
        private UICheckBox uiPMck01;
        private UITextBox uiPMtxtFrameID01;
        private UITextBox uiPMtxt01;
        private UIPanel uiPanel3;
        private UITableLayoutPanel uiTableLayoutPanel3;
        private UIPanel uiPanel35;
        private UILabel uiLabel7;
        private UIPanel uiPanel36;
        private UICheckBox uiPMckHEX;
        private UICheckBox uiPMckSendNewLien;
        private UICheckBox uiPMckAll;
        private UILabel uiLabel13;
        private UILabel uiLabel12;
        private UILabel uiLabel11;
        private UILabel uilblTips;
        private UIHeaderButton uiBtnUpgrade;
        private UIHeaderButton uiBtnStartRecords;
        private UIHeaderButton uiBtnShowLogs;
        private UILabel uilblSta;
        private UIPanel uiPanel1;
        private UILabel uilblState;
        private UIPanel uiPlblTips;
        private UIPanel uiPVer;
        private UIContextMenuStrip uiContextMenuStrip1;
        private UIComboBox uiCbConditions;
        private UISymbolButton uiBtnNext;
        private UISymbolButton uiBtnPrevious;
        private UISymbolButton uibtnOpen;
        private UILabel uiLblProtocol;
        /// <summary>
        /// There is one length combo per row, named without zero padding. For example, the row with
        /// uiPMtxt07 pairs with uiCbLen7, not uiCbLen07.
        /// </summary>
        private UIComboBox uiCbLen1;
        private UILabel uiLblLen;
        private UIComboBox uiCbLen20;
        private UIComboBox uiCbLen19;
        private UIComboBox uiCbLen17;
        private UIComboBox uiCbLen12;
        private UIComboBox uiCbLen7;
        private UIComboBox uiCbLen14;
        private UIComboBox uiCbLen9;
        private UIComboBox uiCbLen4;
        private UIComboBox uiCbLen18;
        private UIComboBox uiCbLen16;
        private UIComboBox uiCbLen11;
        private UIComboBox uiCbLen6;
        private UIComboBox uiCbLen13;
        private UIComboBox uiCbLen15;
        private UIComboBox uiCbLen8;
        private UIComboBox uiCbLen10;
        private UIComboBox uiCbLen3;
        private UIComboBox uiCbLen5;
        private UIComboBox uiCbLen2;
        /// <summary>
        /// Protocol combos follow the same unpadded numbering as uiCbLen, from uiCbProtocol1 to
        /// uiCbProtocol20.
        /// </summary>
        private UIComboBox uiCbProtocol1;
        private UIComboBox uiCbProtocol2;
        private UIComboBox uiCbProtocol20;
        private UIComboBox uiCbProtocol19;
        private UIComboBox uiCbProtocol17;
        private UIComboBox uiCbProtocol12;
        private UIComboBox uiCbProtocol7;
        private UIComboBox uiCbProtocol14;
        private UIComboBox uiCbProtocol9;
        private UIComboBox uiCbProtocol4;
        private UIComboBox uiCbProtocol18;
        private UIComboBox uiCbProtocol16;
        private UIComboBox uiCbProtocol11;
        private UIComboBox uiCbProtocol6;
        private UIComboBox uiCbProtocol13;
        private UIComboBox uiCbProtocol15;
        private UIComboBox uiCbProtocol8;
        private UIComboBox uiCbProtocol10;
        private UIComboBox uiCbProtocol3;
        private UIComboBox uiCbProtocol5;
        /// <summary>
        /// Ten text columns with a p prefix: ID, type, time, frame ID, two flag columns, protocol,
        /// length and two data columns.
        /// </summary>
        private DataGridViewTextBoxColumn pId;
        private DataGridViewTextBoxColumn pType;
        private DataGridViewTextBoxColumn pTime;
        private DataGridViewTextBoxColumn pFrameID;
        private DataGridViewTextBoxColumn pEFrameFlag;
        private DataGridViewTextBoxColumn pRFrameFlag;
        private DataGridViewTextBoxColumn pProtocol;
        private DataGridViewTextBoxColumn pDataLength;
        private DataGridViewTextBoxColumn pData;
        private DataGridViewTextBoxColumn pData1;
        private UILabel uiLabel1;

        #endregion


        #region 窗体字段
        
        /// <summary>
        /// Each list below is created empty along with the form, so it is never null unless
        /// reassigned. Any code that walks uiTMCheckList and uiTMTextBoxList together needs both
        /// filled in the same row order.
        /// </summary>
        public List<UICheckBox> uiTMCheckList = new List<UICheckBox>();//遥测自动发送选中列表
        public List<UITextBox> uiTMTextBoxList = new List<UITextBox>(); //遥测数据内容列表

        /// <summary>
        /// tMSendReceiveInfosList and tMSRRecordsList share an element type but are separate lists.
        /// Clearing or refilling one leaves the other untouched.
        /// </summary>
        public List<TMSendReceiveInfos> tMSendReceiveInfosList = new List<TMSendReceiveInfos>();//遥测发送接收记录列表
        public List<TMSendReceiveInfos> tMSRRecordsList = new List<TMSendReceiveInfos>();//遥测发送接收记录列表

        /// <summary>
        /// Holds Button references rather than text, so enabling or disabling a row's send button
        /// goes through this list by position.
        /// </summary>
        public List<UIButton> uiTMBtnSendList = new List<UIButton>();//遥测用于停止发送使能的Btn

        public List<UICheckBox> uiPMCheckList = new List<UICheckBox>();   // 遥控自动发送选中列表
        /// <summary>
        /// The five PM lists (check box, cbEFrame, cbRFrame, frame ID, data) describe one row
        /// together. Index-based code needs all five in the same row order and of equal length, or
        /// it will read another row's control or go out of range.
        /// </summary>
        public List<UIComboBox> uiPMcbEFrameList = new List<UIComboBox>();   // 遥控扩展帧发送实例
        public List<UIComboBox> uiPMcbRFrameList = new List<UIComboBox>();   // 遥控远程帧发送实例
        public List<UITextBox> uiPMtxtFrameIDList = new List<UITextBox>();   // 遥控帧ID发送实例
        public List<UITextBox> uiPMtxtDataList = new List<UITextBox>();      // 遥控数据内容实例

        public List<UIButton> uiPMBtnSendList = new List<UIButton>();      // 遥控用于停止发送使能的Btn
        /// <summary>
        /// Both the protocol and length lists hold combo boxes named with unpadded numbers. Putting
        /// uiCbProtocol7 or uiCbLen7 at the position of row 07 keeps them aligned with the other PM
        /// lists.
        /// </summary>
        public List<UIComboBox> uiCbProtocolList = new List<UIComboBox>();      // 遥控数据协议实例

        public List<UIComboBox> uiCbLenList = new List<UIComboBox>();      // 遥控数据长度实例

        /// <summary>
        /// pMSendReceiveInfosList and pMSRRecordsList hold the same element type. Only the second
        /// is marked for playback, so the two can differ in content.
        /// </summary>
        public List<PMSendReceiveInfos> pMSendReceiveInfosList = new List<PMSendReceiveInfos>(); //遥控发送接收记录列表
        public List<PMSendReceiveInfos> pMSRRecordsList = new List<PMSendReceiveInfos>();//记录回放使用

        /// <summary>
        /// Nine entries, 0 to 8, which is the classic CAN payload range in bytes. The values are
        /// strings in an object array, the type ComboBox.Items.AddRange accepts.
        /// </summary>
        public object[] OldCanDataLenList = new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8" };//传统CAN卡卡数据段

        /// <summary>
        /// Sixteen entries: 0 to 8, then 12, 16, 20, 24, 32, 48 and 64. These are the payload sizes
        /// CAN FD allows, because above 8 its length code steps only to these values. An entry such
        /// as 10 therefore has no place here.
        /// </summary>
        public object[] NewCanDataLenList = new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "12", "16", "20", "24", "32", "48", "64" };//金卡数据长度

        /// <summary>
        /// Starts null, so any reader must check it before taking its Length or indexing it.
        /// </summary>
        public byte[] ResidualDataBytes = null;//CAN协议的卡余数据

        /// <summary>
        /// Both flags start false, so a new form is neither auto-sending nor recording until code
        /// sets them.
        /// </summary>
        public bool isAutoSend = false;// 是否处于自动发送状态

        public bool isStartRecords = false; //是否开启记录功能

        /// <summary>
        /// The read and current indices for PM and TM all start at 0. Indexing a list with one of
        /// them needs that list to be non-empty, or it throws ArgumentOutOfRangeException.
        /// </summary>
        public int readpmIndex = 0;//回放文件遥控索引

        public int curPmIndex = 0;//当前遥控索引

        public int readtmIndex = 0;//回放文件遥测索引

        public int curTmIndex = 0;//当前遥测索引

        /// <summary>
        /// Unlike the public record lists, pmList and tmList start null. Any use must assign them
        /// first or check for null.
        /// </summary>
        private List<PMSendReceiveInfos> pmList = null;

        private List<TMSendReceiveInfos> tmList = null;

        /// <summary>
        /// Item_Click copies from this grid and returns without doing anything while it is null.
        /// </summary>
        public DataGridView curDgv = null;//当前复制内容的表格

        private IContainer components = null;

        #endregion


        #region 窗体方法

        /// <summary>
        /// The constructor does nothing beyond InitializeComponent. The control fields are
        /// therefore null until that call returns, and a field initializer must not touch them.
        /// </summary>
        public FrmMain()
        {
            // Builds and assigns the designer controls declared above. It must run before any list
            // or handler reads a control field.
            InitializeComponent();
        }

        /// <summary>
        /// 表格内容复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_Click(object sender, EventArgs e)
        {
            // Any failure ends in the catch block, for example when another process holds the
            // clipboard and the clipboard call throws ExternalException. Debug.Print is compiled
            // only in DEBUG builds, so a release build drops the error silently and the clipboard
            // keeps its old content.
            try
            {
                // SelectedRows counts only fully selected rows. With the grid in CellSelect mode,
                // selecting single cells gives a count of 0 and nothing is copied. Together the
                // three checks mean GetClipboardContent always has selected rows to work on.
                if (curDgv == null || curDgv.Rows.Count == 0 || curDgv.SelectedRows.Count == 0) return;

                // GetClipboardContent packs the selected cells in several formats and follows the
                // grid's ClipboardCopyMode. In its text form, columns are tab-separated and each
                // row is one line. For example, two selected rows of three cells give two lines of
                // three tab-separated values.
                DataObject oldDataObj = curDgv.GetClipboardContent();

                // The new object carries only the Text format, so paste targets get plain text
                // instead of the other formats the grid offered. SetDataObject is later called
                // without copy set to true, so the text stays on the clipboard only while this
                // process runs.
                DataObject newDataObj = new DataObject();
                // 拿到旧数据的文本格式数据
                string strContent = oldDataObj.GetText(TextDataFormat.UnicodeText);

                // 将文本格式数据复制到新数据中
                // 这里我需要注意下，否则会报异常：Attempted to read or write protected memory. This is often an indication that other memory is corrupt.
                newDataObj.SetText(strContent, TextDataFormat.Text);
                //由于无法直接操作剪切板，做以上过程，再赋值到剪切板
                Clipboard.SetDataObject(newDataObj);
            }
            catch (Exception ex)
            {
                // The message starts with a fixed location prefix so the source of the exception
                // can be found in the debug output.
                Debug.Print("异常位置：FrmMain ---- >> CopyItem_Click，异常信息：" + ex.Message);
            }
        }

        #endregion
    }
}
