/*
 * Drives a firmware upgrade over a serial port handed in by the caller. Choosing a .bin file
 * builds an Upgrade object, starts a background polling thread and sends a config-mode request.
 * Each reply batch is then passed to ProcessReceiveInfo on the UI thread, which reads exeStatus
 * (set by SendByte on every send) to choose the next command. The chain runs config request,
 * version query, then either the old frame protocol (UPDATA2ASK, 40-byte frames) or the new one
 * (UPDATA3ASK, 512-byte frames). It ends by re-entering config mode and querying the version,
 * whose answer decides success or failure.
 */
namespace CanConfigSoftware.SunnyUI
{
    using CanConfigSoftware.SunnyUI.HelperMethod;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Sunny.UI;

    public class FrmUpgrade : UIForm
    {
        private UISymbolButton uiBtnSFile;
        private UITextBox uiTxtPath;
        private UIProcessBar uiProcessBar1;
        public SerialPort sPort = null;
        public string cPortName = string.Empty;
        /// <summary>
        /// Written only by SendByte and read by ProcessReceiveInfo, so every reply is interpreted
        /// against the last command sent.
        /// </summary>
        public enExeStatus exeStatus = enExeStatus.FREE; //串口发送的命令状态
        public bool isBatchUpgrade = false;
        public string UpgradeLocation = string.Empty;
        /// <summary>
        /// Frame data size for the first Upgrade object; the new protocol path rebuilds it with
        /// 512.
        /// </summary>
        private int DATA_BYTE = 40;
        public Upgrade upgradeBin = null;
        /// <summary>
        /// Becomes true once the device answers NEWPROST. After that, an ERROR reply fails the
        /// upgrade instead of switching to the old frame protocol.
        /// </summary>
        public bool IsUseUpgradeNew = false;
        public Thread cDataRecThread = null;
        /// <summary>
        /// Compared with MaxReSendNum when a config-mode reply lacks OK.
        /// </summary>
        public int ReSendNum = 0;
        public int MaxReSendNum = 5;

        private IContainer components = null;

        #region 构造初始化
        /// <summary>
        /// The port is borrowed from the caller: this form never opens or closes it and only checks
        /// IsOpen before writing.
        /// </summary>
        public FrmUpgrade(SerialPort serialPort)
        {
            sPort = serialPort;
            this.InitializeComponent();
        }

        private void FrmUpgrade_Load(object sender, EventArgs e)
        {
            LoadLanguage();
        }

        private void LoadLanguage()
        {
            this.Text = Languages.GetGlobalText("固件升级");

            uiBtnSFile.Text = Languages.GetGlobalText("选择固件");
        }
        #endregion

        #region 界面按键
        private void uiBtnSFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = Languages.GetGlobalText("请选择文件");
            ofd.Filter = Languages.GetGlobalText("所有文件") + "(*bin*)|*.bin*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Only paths containing ".bin" or ".BIN" go on; any other selection returns
                // without changing the form.
                if (!ofd.FileName.Contains(".BIN") && !ofd.FileName.Contains(".bin"))
                    return;

                uiTxtPath.Text = ofd.FileName;
                UpgradeLocation = ofd.FileName;

                // Frames are cut at DATA_BYTE (40) bytes; BatchUpgrade counts frames down from
                // this object's TotalFrameNum.
                upgradeBin = new Upgrade(uiTxtPath.Text.Trim(), DATA_BYTE);

                BatchUpgrade();

            }
        }

        #endregion

        #region 
        /// <summary>
        /// Resets the frame state so counting starts from TotalFrameNum. The receive thread is
        /// started before the request is sent, so the first reply is processed.
        /// </summary>
        public void BatchUpgrade()
        {
            IsUseUpgradeNew = false;  // 此标志表示使用旧升级方式
            upgradeBin.FirstFrame = true;
            upgradeBin.EndFlag = false;  // EndFlag表示最后一帧已经发送完毕
            upgradeBin.FrameNum = upgradeBin.TotalFrameNum;
            StartDataRecThread(); // 进入升级界面时必须启动串口监听线程

            //根据当前版本，选择当前使用的进入配置模式方式
            string strCfgAsk = DelegateMethod.curDevVer.Contains("BOOT") ? "AT\r\n" : "+++";


            // A current version containing "BOOT" gets "AT\r\n", any other version gets "+++".
            // Both are GB2312-encoded, the same encoding used to decode replies.
            byte[] configcmd = Encoding.GetEncoding("GB2312").GetBytes(strCfgAsk);
            SendByte(configcmd, enExeStatus.CONFIGMODEASK);  //发送进入配置模式请求
        }

        /// <summary>
        /// Returns false without touching exeStatus when the port is null or closed. A write
        /// exception reports the upgrade as failed through ClearProgress.
        /// </summary>
        public bool SendByte(byte[] bytes, enExeStatus Status) //将指令转为byte发送，并状态为指定状态
        {
            try
            {
                if (sPort == null)
                    return false;

                if (!sPort.IsOpen)  //若不是Open状态则说明设备断开
                    return false;

                // The state is set before Write, so a reply that arrives right after the write is
                // matched against this command.
                this.exeStatus = Status;
                string sendTmp = FrmMain.DECToHEX(bytes);
                DelegateMethod.ShowLogs?.Invoke(string.Format("{0:HH:mm:ss.fff} {1}{2}\r\n", DateTime.Now, Languages.GetGlobalText("发送："), sendTmp.Trim()));
                Debug.Print("发送：" + Encoding.GetEncoding("GB2312").GetString(bytes));
                this.sPort.Write(bytes, 0, bytes.Length); //发送byte数组
                return true;
            }
            catch (Exception ex)
            {
                Debug.Print("异常信息：{0}", ex.Message);
                ClearProgress(0, false); // 发送失败即升级失败
                return false;
            }
        }

        #endregion

        #region 线程操作
        /// <summary>
        /// The null check keeps one polling thread per form. IsBackground stops it from keeping the
        /// process alive.
        /// </summary>
        private void StartDataRecThread()  //启动监听线程
        {
            if (cDataRecThread == null)
            {
                cDataRecThread = new Thread(new ThreadStart(DataReceiveThread));
                cDataRecThread.IsBackground = true;
                cDataRecThread.Start();  //开启串口监听线程
            }
        }

        public void StopDataRecThread()
        {
            if (cDataRecThread == null)
                return;

            cDataRecThread.Abort();
            cDataRecThread = null;
        }

        /// <summary>
        /// Loops forever. It waits until bytes arrive, waits again until the byte count stops
        /// changing, reads everything, logs it as hex and hands it to ProcessReceiveInfo.
        /// </summary>
        private void DataReceiveThread()
        {
            int ByteCount1 = 0, ByteCount2 = 0;
            int i = 0;

            // 数据通讯参数
            while (true)
            {
                // 优化线程执行频率
                double dwTime = 50000 / sPort.BaudRate;  //根据波特率计算休眠时间
                // The division is integer division with a 20 ms floor. At 9600 baud, 50000/9600 is
                // 5, raised to 20 ms; at 1200 baud it is 41 ms.
                if (dwTime < 20)
                {
                    dwTime = 20;
                }

                try
                {
                    while (sPort.BytesToRead == 0)  //有数据时才继续
                    {
                        Thread.Sleep((int)dwTime);
                    }
                }
                catch (Exception ex)
                {
                    Debug.Print("异常位置：FrmUpgrade --- >> DataReceiveThread，异常信息：{0}", ex.Message);
                    Thread.Sleep(30);
                    continue;
                }

                // Exits once the count is unchanged across three sleeps in a row. At 20 ms that
                // means at least 60 ms of quiet, so one reply is not split into two batches.
                i = 0;
                do
                {
                    try
                    {
                        ByteCount1 = ByteCount2; //上一次的字节数
                        ByteCount2 = sPort.BytesToRead; //本次的字节数
                    }
                    catch (Exception ex)
                    {
                        Debug.Print("异常位置：FrmUpgrade --- >> DataReceiveThread，异常信息：{0}", ex.Message);
                    }
                    Thread.Sleep((int)dwTime);
                    if (ByteCount1 == ByteCount2) //字节数不再变化时计数，连续3次不变则退出
                    {
                        i++;
                    }
                    else
                    {
                        i = 0;
                    }
                } while (i < 3);

                // If the read throws, cnt stays 0 and the batch is skipped by the check below.
                int cnt = 0;
                byte[] _recBuf = null;
                try
                {
                    int iRead = this.sPort.BytesToRead;  //读取串口
                    _recBuf = new byte[iRead];

                    cnt = this.sPort.Read(_recBuf, 0, iRead);
                }
                catch (Exception ex) // 串口拔除出现异常断开，或者关闭程序时切换串口由于资源已经被释放异常
                {
                    Debug.Print("异常位置：FrmUpgrade ---->>> cnt = this.sp.Read(_recBuf, 0, BytesToRead); 异常消息：{0}", ex.Message);
                }

                if (cnt == 0) //没值则不处理
                {
                    continue;
                }

                string tipInfo = FrmMain.DECToHEX(_recBuf);
                // 接收日志的显示
                DelegateMethod.ShowLogs?.Invoke(string.Format("{0:HH:mm:ss.fff} {1}{2}\r\n", DateTime.Now, Languages.GetGlobalText("接收："), tipInfo.Trim()));
                Debug.Print("接收：" + Encoding.GetEncoding("GB2312").GetString(_recBuf));
                // 处理接收到的数据
                ProcessReceiveInfo(_recBuf);
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, so the receive thread waits until handling ends,
        /// including the Thread.Sleep calls inside. Replies are matched by substring, so one batch
        /// is handled once against the current state.
        /// </summary>
        private void ProcessReceiveInfo(byte[] recBuf)
        {
            this.Invoke((EventHandler)delegate
            {
                string msg = Encoding.GetEncoding("GB2312").GetString(recBuf); //获取监听线程读取的数据值
                switch (this.exeStatus)
                {
                    // Both branches send the version query unless ReSendNum has reached
                    // MaxReSendNum.
                    case enExeStatus.CONFIGMODEASK:
                        if (msg.Contains("OK"))
                        {
                            byte[] configPassword1 = Encoding.GetEncoding("GB2312").GetBytes("AT+VER=?\r\n");
                            SendByte(configPassword1, enExeStatus.GETVERASK);
                        }
                        else
                        {
                            if (ReSendNum < MaxReSendNum)
                            {
                                byte[] configPassword1 = Encoding.GetEncoding("GB2312").GetBytes("AT+VER=?\r\n");
                                SendByte(configPassword1, enExeStatus.GETVERASK);
                            }
                            else
                            {
                                ShowErrorTip(Languages.GetGlobalText("进入配置模式失败！"), 1000, true);
                            }
                        }
                        break;

                    // A version reply containing "BOOT" probes the new protocol with
                    // AT+NEWPROST=?. Any other reply sends AT+PROST and waits in UPDATA1ASK.
                    case enExeStatus.GETVERASK:
                        if (msg.Contains("BOOT")) // 进入BOOT升级
                        {
                            byte[] updataCmd = Encoding.GetEncoding("GB2312").GetBytes("AT+NEWPROST=?\r\n");
                            SendByte(updataCmd, enExeStatus.UPDATA3ASK);
                        }
                        else // 进入MAIN升级
                        {
                            byte[] updataCmd = Encoding.GetEncoding("GB2312").GetBytes("AT+PROST\r\n");
                            SendByte(updataCmd, enExeStatus.UPDATA1ASK);
                        }
                        break;

                    // Any reply to AT+PROST leads to a new version query, which loops back to
                    // GETVERASK.
                    case enExeStatus.UPDATA1ASK:
                        byte[] configPassword2 = Encoding.GetEncoding("GB2312").GetBytes("AT+VER=?\r\n");
                        SendByte(configPassword2, enExeStatus.GETVERASK);
                        break;

                    // Each OK sends the next frame. Progress is TotalFrameNum minus FrameNum, so
                    // 100 frames with 30 left shows 70. Any reply without OK fails the upgrade.
                    case enExeStatus.UPDATA2ASK:
                        if (msg.Contains("OK"))
                        {
                            if (!upgradeBin.EndFlag) // 升级数据未发送完毕时，继续发送数据包
                            {
                                SendByte(upgradeBin.GetUpgradeCmd(), enExeStatus.UPDATA2ASK);
                                ShowProgress(upgradeBin.TotalFrameNum - upgradeBin.FrameNum);
                            }
                            else // 发送最后一帧
                            {
                                // After the last frame, a 1 s pause comes before "+++" starts the
                                // final config-mode and version check.
                                SendByte(upgradeBin.GetUpgradeCmd(), enExeStatus.UPDATA2ASK);
                                Thread.Sleep(1000);
                                string strCfgAsk = "+++";

                                byte[] configcmd = Encoding.GetEncoding("GB2312").GetBytes(strCfgAsk);
                                SendByte(configcmd, enExeStatus.CONFIGMODEASK2);
                            }
                        }
                        else
                        {
                            ClearProgress(0, false);
                        }
                        break;

                    // NEWPROST starts the new protocol, OK sends the next 512-byte frame or
                    // finishes, and ERROR either fails or switches to the old protocol, depending
                    // on IsUseUpgradeNew.
                    case enExeStatus.UPDATA3ASK:
                        if (msg.Contains("NEWPROST"))
                        {
                            IsUseUpgradeNew = true; // 使用新升级方式

                            // Rebuilt from the saved path with 512-byte frames, so the progress
                            // maximum is reset to the new frame count.
                            upgradeBin = new Upgrade(this.UpgradeLocation, 512);
                            upgradeBin.ReSendNum = 0;

                            SetProgress(upgradeBin.TotalFrameNum);


                            SendByte(upgradeBin.GetUpgradeNewCmd(false), enExeStatus.UPDATA3ASK);
                            ShowProgress(upgradeBin.TotalFrameNum - upgradeBin.FrameNum);
                        }
                        else if(msg.Contains("OK"))
                        {
                            if (!upgradeBin.EndFlag)
                            {
                                upgradeBin.ReSendNum = 0;// 重发次数置0
                                SendByte(upgradeBin.GetUpgradeNewCmd(false), enExeStatus.UPDATA3ASK);
                                Thread.Sleep(5);
                                try
                                {
                                    ShowProgress(upgradeBin.TotalFrameNum - upgradeBin.FrameNum);
                                }
                                catch (Exception ex)
                                {
                                    Debug.Print("异常位置：ShowProgress，异常信息：{0}", ex.Message);
                                }
                            }
                            else
                            {
                                Thread.Sleep(1000);
                                string strCfgAsk = "+++";

                                byte[] configcmd = Encoding.GetEncoding("GB2312").GetBytes(strCfgAsk);
                                SendByte(configcmd, enExeStatus.CONFIGMODEASK2);
                            }
                        }
                        else
                        {
                            // ERROR after the switch to the new protocol fails the upgrade. ERROR
                            // to the NEWPROST probe instead sends frames from the 40-byte
                            // upgradeBin, moving the state to UPDATA2ASK.
                            if (IsUseUpgradeNew && msg.Contains("ERROR"))
                            {
                                ClearProgress(0, false);
                            }
                            else if (!IsUseUpgradeNew && msg.Contains("ERROR"))
                            {
                                IsUseUpgradeNew = false;

                                upgradeBin.ReSendNum = 0;

                                SendByte(upgradeBin.GetUpgradeCmd(), enExeStatus.UPDATA2ASK);

                                SetProgress(upgradeBin.TotalFrameNum);

                                ShowProgress(upgradeBin.TotalFrameNum - upgradeBin.FrameNum);
                            }
                        }
                        break;

                    // Any reply to "+++" here is followed by the post-upgrade version query.
                    case enExeStatus.CONFIGMODEASK2:
                        byte[] configPassword3 = Encoding.GetEncoding("GB2312").GetBytes("AT+VER=?\r\n");
                        SendByte(configPassword3, enExeStatus.GETVERASK2);
                        break;
                    case enExeStatus.GETVERASK2: // 获取升级后的版本信息
                        // The text after the first ':' becomes curDevVer, so a reply like
                        // "VER:1.0" gives "1.0".
                        if (msg.Contains(":")) DelegateMethod.curDevVer = msg.Split(':')[1].Trim();

                        DelegateMethod.ShowDevVerInfo?.Invoke(DelegateMethod.curDevVer);
                        
                        // A device still reporting BOOT counts as failed; any other version counts
                        // as success.
                        if(msg.Contains("BOOT"))
                        {
                            upgradeBin.ReSendNum = 0;

                            ClearProgress(0, false);
                        }
                        else
                        {
                            upgradeBin.ReSendNum = 0;

                            ClearProgress(0, true);
                        }

                        break;
                }


            });

        }

        /// <summary>
        /// Hides and zeroes the bar and shows the success or failure tip. Invoke lets it be called
        /// from the polling thread through SendByte as well as from the UI thread.
        /// </summary>
        private void ClearProgress(int val, bool isShowMsg)
        {
            this.Invoke((EventHandler)delegate
            {
                uiProcessBar1.Visible = false;
                uiProcessBar1.Value = 0;
                if (isShowMsg)
                {
                    ShowSuccessTip(Languages.GetGlobalText("升级成功！"), 1000, true);
                }
                else
                {
                    ShowErrorTip(Languages.GetGlobalText("升级失败！"), 1000, true);
                }
            });
        }

        /// <summary>
        /// Sets the bar's maximum to the frame count and restarts it from zero; called before the
        /// first frame of either protocol is counted.
        /// </summary>
        private void SetProgress(int maxVal)
        {
            this.Invoke((EventHandler)delegate
            {
                uiProcessBar1.Maximum = maxVal;
                uiProcessBar1.Value = 0;
                uiProcessBar1.Visible = true;
            });
        }

        /// <summary>
        /// The value passed is the number of frames already sent and must stay within the maximum
        /// set by SetProgress.
        /// </summary>
        private void ShowProgress(int proVal)
        {
            this.Invoke((EventHandler)delegate
            {
                uiProcessBar1.Visible = true;
                uiProcessBar1.Value = proVal;
                Debug.Print(proVal.ToString());
            });
        }
        #endregion

        /// <summary>
        /// Only the polling thread is stopped; the borrowed port stays open for the caller.
        /// </summary>
        private void FrmUpgrade_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopDataRecThread();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 界面

        /// <summary>
        /// Builds the file button, path box and hidden progress bar, and wires the Click,
        /// FormClosing and Load handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmUpgrade));
            this.uiBtnSFile = new UISymbolButton();
            this.uiTxtPath = new UITextBox();
            this.uiProcessBar1 = new UIProcessBar();
            base.SuspendLayout();
            this.uiBtnSFile.Cursor = Cursors.Hand;
            this.uiBtnSFile.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.uiBtnSFile.Location = new Point(0x1cf, 0x3a);
            this.uiBtnSFile.MinimumSize = new Size(1, 1);
            this.uiBtnSFile.Name = "uiBtnSFile";
            this.uiBtnSFile.Padding = new Padding(0x1c, 0, 0, 0);
            this.uiBtnSFile.Size = new Size(0x68, 0x23);
            this.uiBtnSFile.Style = UIStyle.Custom;
            this.uiBtnSFile.Symbol = 0xf115;
            this.uiBtnSFile.SymbolOffset = new Point(2, 2);
            this.uiBtnSFile.TabIndex = 0x49;
            this.uiBtnSFile.Text = "选择固件";
            this.uiBtnSFile.TipsFont = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.uiBtnSFile.Click += new EventHandler(this.uiBtnSFile_Click);
            this.uiTxtPath.Cursor = Cursors.IBeam;
            this.uiTxtPath.FillColor = Color.FromArgb(0x38, 0x38, 0x38);
            this.uiTxtPath.FillColor2 = Color.FromArgb(0x38, 0x38, 0x38);
            this.uiTxtPath.FillDisableColor = Color.FromArgb(0x38, 0x38, 0x38);
            this.uiTxtPath.FillReadOnlyColor = Color.FromArgb(0x38, 0x38, 0x38);
            this.uiTxtPath.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.uiTxtPath.ForeColor = Color.White;
            this.uiTxtPath.ForeDisableColor = Color.White;
            this.uiTxtPath.ForeReadOnlyColor = Color.White;
            this.uiTxtPath.Location = new Point(14, 0x3a);
            this.uiTxtPath.Margin = new Padding(4, 5, 4, 5);
            this.uiTxtPath.MinimumSize = new Size(1, 0x10);
            this.uiTxtPath.Name = "uiTxtPath";
            this.uiTxtPath.Padding = new Padding(5);
            this.uiTxtPath.ShowText = false;
            this.uiTxtPath.Size = new Size(0x1ba, 0x23);
            this.uiTxtPath.Style = UIStyle.Custom;
            this.uiTxtPath.TabIndex = 0x4a;
            this.uiTxtPath.TextAlignment = ContentAlignment.MiddleLeft;
            this.uiTxtPath.Watermark = "";
            this.uiProcessBar1.FillColor = Color.FromArgb(0xeb, 0xf3, 0xff);
            this.uiProcessBar1.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.uiProcessBar1.Location = new Point(14, 0x66);
            this.uiProcessBar1.MinimumSize = new Size(70, 3);
            this.uiProcessBar1.Name = "uiProcessBar1";
            this.uiProcessBar1.Size = new Size(0x229, 0x17);
            this.uiProcessBar1.Style = UIStyle.Custom;
            this.uiProcessBar1.StyleCustomMode = true;
            this.uiProcessBar1.TabIndex = 0x4b;
            this.uiProcessBar1.Visible = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(0x38, 0x38, 0x38);
            base.ClientSize = new Size(0x245, 0x89);
            base.Controls.Add(this.uiProcessBar1);
            base.Controls.Add(this.uiTxtPath);
            base.Controls.Add(this.uiBtnSFile);
            this.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmUpgrade";
            base.RectColor = Color.Gray;
            this.StartPosition = FormStartPosition.CenterParent;
            base.Style = UIStyle.Custom;
            this.Text = "固件升级";
            base.TitleColor = Color.FromArgb(0x38, 0x38, 0x38);
            base.TitleFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            base.ZoomScaleRect = new Rectangle(15, 15, 800, 450);
            this.FormClosing += new FormClosingEventHandler(this.FrmUpgrade_FormClosing);
            base.Load += new EventHandler(this.FrmUpgrade_Load);
            base.ResumeLayout(false);
        }
        #endregion
    }
}
