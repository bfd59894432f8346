/*
 * Saves and loads the parameter form's settings as a comma-separated text file, manages the CAN
 * filter tables, and reads one channel's settings from the device. Export reads the form's
 * controls in a fixed order and writes them as a single line. Import splits that line and assigns
 * the same controls in the same order, so the two methods must always be changed together. Device
 * exchanges go through FrmMain.spd.AutoSendCmd: '+++' enters configuration mode, AT commands query
 * or set values, and ReadChData sends 'ATO' at the end. The shared flags THINMODE and HaveCh2
 * decide which fields are written and which are read back.
 */
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmParameterSet : UIForm
    {
        /// <summary>
        /// Builds one line of fields joined by ',' from the thin-mode or professional-mode
        /// controls, chosen by THINMODE, then asks for a path and writes the line. Import reads
        /// each field back by position, so the order here is the file format. A field that holds
        /// ',' or '|' would move every later field, because both characters are separators.
        /// </summary>
        private void uiBtnExport_Click(object sender, EventArgs e)
        {

            String cfgFileName = String.Empty;
            StringBuilder sbConfig = new StringBuilder();
            // The thin layout has 20 fields: the THINMODE tag, 3 serial fields, 6 arbitration baud
            // fields, frame type and ID, and then protocol, speed-up and 6 data baud fields.
            if (THINMODE)
            {
                sbConfig.Append("THINMODE,"); //0
                sbConfig.Append($"{uicbTMBaudRate.SelectedIndex},");
                sbConfig.Append(uitxtTMRecInterval.Text.Trim() + ",");
                sbConfig.Append(uitxtTMSendInterval.Text.Trim() + ",");
                sbConfig.Append(uiCbSMBaudAd.Text.Trim() + ",");
                sbConfig.Append(AdBaudInfo.BaudVal + ",");
                sbConfig.Append(AdBaudInfo.Tsjw + ",");
                sbConfig.Append(AdBaudInfo.Tbs1 + ",");
                sbConfig.Append(AdBaudInfo.Tbs2 + ",");
                sbConfig.Append(AdBaudInfo.BRP + ",");

                sbConfig.Append($"{uiCbFrameType.SelectedIndex},");
                sbConfig.Append(uiTxtFrameID.Text.Trim() + ",");

                sbConfig.Append($"{uiCbSMProtocol.SelectedIndex},");
                sbConfig.Append($"{uiCbSMSpeedUp.SelectedIndex},");
                sbConfig.Append(uiCbSMBaudDd.Text + ",");
                sbConfig.Append(DdBaudInfo.BaudVal + ",");
                sbConfig.Append(DdBaudInfo.Tsjw + ",");
                sbConfig.Append(DdBaudInfo.Tbs1 + ",");
                sbConfig.Append(DdBaudInfo.Tbs2 + ",");
                // This is the last thin-mode field, so it gets no trailing comma. A null BRP
                // becomes an empty field instead of nothing, which keeps the field count at 20.
                sbConfig.Append(DdBaudInfo.BRP ?? "");


                // The timestamp is down to the second, so exports made in different seconds get
                // different suggested names.
                cfgFileName = $"精简模式参数_{DateTime.Now:yyyyMMddHHmmss}.txt";
            }
            else
            {
                cfgFileName = $"专业模式参数_{DateTime.Now:yyyyMMddHHmmss}.txt";
                // In the professional layout, the fields up to HaveCh2 add up to 34 values
                // counting this tag. Import uses that position to find where the filter rows
                // start.
                sbConfig.Append("PROFESSIONALMODEL,");
                sbConfig.Append($"{uiCbPMBaudRate.SelectedIndex},");
                sbConfig.Append($"{uiCbDataBit.SelectedIndex},");
                sbConfig.Append($"{uiCbStopBit.SelectedIndex},");
                sbConfig.Append($"{uiCbParityBit.SelectedIndex},");
                sbConfig.Append(uitxtPMRecInterval.Text.Trim() + ",");
                sbConfig.Append(uitxtPMSendInterval.Text.Trim() + ",");

                sbConfig.Append($"{uiCbChannel.SelectedIndex},");
                sbConfig.Append($"{uiCbWorkMode1.SelectedIndex},");
                sbConfig.Append(uiCbCanBaudRate1.Text.Trim() + ",");

                // If DelegateMethod.ADomainInfo is set, its values take priority over AdBaudInfo.
                // Import clears it afterwards, so an export that follows an import writes back the
                // imported AdBaudInfo values.
                if (DelegateMethod.ADomainInfo != null)
                {
                    sbConfig.Append(DelegateMethod.ADomainInfo.BaudVal + ",");
                    sbConfig.Append(DelegateMethod.ADomainInfo.Tsjw + ",");
                    sbConfig.Append(DelegateMethod.ADomainInfo.Tbs1 + ",");
                    sbConfig.Append(DelegateMethod.ADomainInfo.Tbs2 + ",");
                    sbConfig.Append(DelegateMethod.ADomainInfo.BRP + ",");
                }
                else
                {
                    sbConfig.Append(AdBaudInfo.BaudVal + ",");
                    sbConfig.Append(AdBaudInfo.Tsjw + ",");
                    sbConfig.Append(AdBaudInfo.Tbs1 + ",");
                    sbConfig.Append(AdBaudInfo.Tbs2 + ",");
                    sbConfig.Append(AdBaudInfo.BRP + ",");
                }
                sbConfig.Append($"{uiCbProtocol.SelectedIndex},");
                sbConfig.Append($"{uiCbSpeedUp.SelectedIndex},");
                sbConfig.Append(uiCbCanFdBaud.Text + ",");


                // The data-phase values use the same priority, DelegateMethod.DDomainInfo before
                // DdBaudInfo.
                if (DelegateMethod.DDomainInfo != null)
                {
                    sbConfig.Append(DelegateMethod.DDomainInfo.BaudVal + ",");
                    sbConfig.Append(DelegateMethod.DDomainInfo.Tsjw + ",");
                    sbConfig.Append(DelegateMethod.DDomainInfo.Tbs1 + ",");
                    sbConfig.Append(DelegateMethod.DDomainInfo.Tbs2 + ",");
                    sbConfig.Append(DelegateMethod.DDomainInfo.BRP + ",");
                }
                else
                {
                    sbConfig.Append(DdBaudInfo.BaudVal + ",");
                    sbConfig.Append(DdBaudInfo.Tsjw + ",");
                    sbConfig.Append(DdBaudInfo.Tbs1 + ",");
                    sbConfig.Append(DdBaudInfo.Tbs2 + ",");
                    sbConfig.Append(DdBaudInfo.BRP + ",");
                }

                // 数据模式使能判断
                int index22 = uiCbDataModeEnable.SelectedIndex;
                sbConfig.Append($"{index22},");


                sbConfig.Append($"{uiCbEnable.SelectedIndex},");

                sbConfig.Append($"{uiCbFrameFormat.SelectedIndex},");
                sbConfig.Append(uitxtSFrameID.Text.Trim() + ",");
                sbConfig.Append(uitxtEFrameID.Text.Trim() + ",");
                sbConfig.Append(uitxtIDStartPosition.Text.Trim() + ",");
                sbConfig.Append($"{uiCbIDLen.SelectedIndex},");

                sbConfig.Append($"{uiCbMode2Enable.SelectedIndex},");
                sbConfig.Append(uitxtTail.Text.Trim() + ",");
                sbConfig.Append(uitxtMode5.Text.Trim() + ",");
                // A bool interpolates as "True" or "False". Import reads it back with
                // Convert.ToBoolean and uses it to decide whether a second segment follows the
                // '|'.
                sbConfig.Append($"{HaveCh2},");

                // 通道1滤波器数据
                for (int index = 0; index < uiDgvFilter1.Rows.Count; index++)
                {
                    sbConfig.Append(String.Format($"{uiDgvFilter1.Rows[index].Cells[0].Value},"));
                    // Cell 1 goes through Convert.ToBoolean, so a null check cell is written as
                    // "False" and the value is always "True" or "False". Import compares against
                    // the text "True".
                    sbConfig.Append($"{Convert.ToBoolean(uiDgvFilter1.Rows[index].Cells[1].Value)},");
                    sbConfig.Append(String.Format($"{uiDgvFilter1.Rows[index].Cells[2].Value},"));
                    sbConfig.Append(String.Format($"{uiDgvFilter1.Rows[index].Cells[3].Value},"));
                    sbConfig.Append(String.Format($"{uiDgvFilter1.Rows[index].Cells[4].Value},"));
                    sbConfig.Append(String.Format($"{uiDgvFilter1.Rows[index].Cells[5].Value},"));
                }
                // The '|' is written in professional mode whether or not channel 2 exists. Import
                // splits on it and reads the first part as the header plus channel 1 filters.
                sbConfig.Append("|");
                // The channel 2 segment holds 7 fields: work mode, baud text and 5 baud values.
                // Its filter rows follow, 6 fields each.
                if (HaveCh2)
                {

                    sbConfig.Append($"{uiCbWorkMode2.SelectedIndex},");
                    sbConfig.Append(uiCbCanBaudRate2.Text.Trim() + ",");
                    // When the shared arbitration info is set, channel 2 also takes it. Otherwise
                    // channel 2 uses its own AdBaudInfo2.
                    if (DelegateMethod.ADomainInfo != null)   // 通道一仲裁域数据如果不为null, 则使用标准域数据
                    {
                        sbConfig.Append(DelegateMethod.ADomainInfo.BaudVal + ",");
                        sbConfig.Append(DelegateMethod.ADomainInfo.Tsjw + ",");
                        sbConfig.Append(DelegateMethod.ADomainInfo.Tbs1 + ",");
                        sbConfig.Append(DelegateMethod.ADomainInfo.Tbs2 + ",");
                        sbConfig.Append(DelegateMethod.ADomainInfo.BRP + ",");
                    }
                    else
                    {
                        sbConfig.Append(AdBaudInfo2.BaudVal + ",");
                        sbConfig.Append(AdBaudInfo2.Tsjw + ",");
                        sbConfig.Append(AdBaudInfo2.Tbs1 + ",");
                        sbConfig.Append(AdBaudInfo2.Tbs2 + ",");
                        sbConfig.Append(AdBaudInfo2.BRP + ",");
                    }




                    for (int index = 0; index < uiDgvFilter2.Rows.Count; index++)
                    {
                        sbConfig.Append(String.Format($"{uiDgvFilter2.Rows[index].Cells[0].Value},"));
                        sbConfig.Append($"{Convert.ToBoolean(uiDgvFilter2.Rows[index].Cells[1].Value)},");
                        sbConfig.Append(String.Format($"{uiDgvFilter2.Rows[index].Cells[2].Value},"));
                        sbConfig.Append(String.Format($"{uiDgvFilter2.Rows[index].Cells[3].Value},"));
                        sbConfig.Append(String.Format($"{uiDgvFilter2.Rows[index].Cells[4].Value},"));
                        sbConfig.Append(String.Format($"{uiDgvFilter2.Rows[index].Cells[5].Value},"));
                    }

                }
            }
            // The dialog and file write sit inside the try, so any IO failure only shows the
            // write-failed tip and the form keeps its state.
            try
            {
                SaveFileDialog save = new SaveFileDialog();
                String localFilePath = String.Empty;
                save.Title = Languages.GetGlobalText("请选择保存文件路径");
                save.Filter = $"{Languages.GetGlobalText("文本文件")}(*.txt)|*.txt";
                save.FileName = cfgFileName;

                save.OverwritePrompt = true;
                save.RestoreDirectory = true;
                // If the dialog is cancelled, nothing is written and no tip is shown.
                if (save.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                localFilePath = save.FileName;

                // FileMode.Create replaces an existing file, after the dialog has already asked to
                // confirm overwriting.
                using (FileStream fs = new FileStream(localFilePath, FileMode.Create))
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    // TrimEnd removes only commas at the very end of the line. When there is no
                    // channel 2, the line ends with "|", so the comma before it stays; import
                    // trims that comma from its first segment.
                    sw.WriteLine(sbConfig.ToString().TrimEnd(','));
                    sw.Flush();
                }
                ShowSuccessTip(cfgFileName + Languages.GetGlobalText("导出成功！"), 1000, true);
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置FrmParameterConfig --> uiBtnExport_Click，错误信息{0}", ex.Message);
                ShowErrorTip(Languages.GetGlobalText("数据写入失败！"), 1000, true);

            }

        }

        /// <summary>
        /// Reads a file written by export, applies each field to the matching control by position,
        /// and switches the form to the mode named in the first field. An unknown tag shows the
        /// content error tip and changes nothing.
        /// </summary>
        private void uiBtnImport_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog open = new OpenFileDialog();
                open.Title = Languages.GetGlobalText("请选择文件");

                open.Filter = $"{Languages.GetGlobalText("文本文件")}(*.txt)|*.txt";
                if (open.ShowDialog() != DialogResult.OK)
                    return;
                String filePath = open.FileName;
                if (File.Exists(filePath))
                {
                    // FileShare.ReadWrite lets the file be read even while another program has it
                    // open for writing.
                    FileStream fst = new FileStream(filePath, FileMode.Open, FileAccess.Read,
                        FileShare.ReadWrite);

                    StreamReader sr = new StreamReader(fst, Encoding.UTF8);

                    // A value that fails to convert throws and is caught below with the content
                    // error tip. Controls set before that value keep their new values. The file
                    // is closed once it is read.
                    String fileContent = sr.ReadToEnd().Trim();
                    sr.Close();
                    // An empty or whitespace-only file returns without any tip and leaves the
                    // shared domain infos untouched.
                    if (string.IsNullOrEmpty(fileContent))
                        return;
                    // Only the part before the first '|' is read here. Trimming trailing commas
                    // first makes sure the split gives no empty last field that would be
                    // miscounted as filter data.
                    String[] arrcfgHeadInfo = fileContent.Split('|')[0].TrimEnd(',')
                        .Split(',');

                    String identify = arrcfgHeadInfo[0];
                    if (identify.Equals("THINMODE"))    // 精简模式
                    {
                        // Index starts at 1 because field 0 is the mode tag. Each index++ takes
                        // the next field in the same order export wrote it.
                        Int32 index = 1;
                        THINMODE = true;
                        uiPPMode.Visible = false;
                        uiPTMode.Visible = true;

                        // The window is resized to fit the thin panel. The mode button is then
                        // labelled with the other mode, the one it would switch to.
                        this.Width = 700;
                        this.Height = 420;

                        uiBtnSMode.Text = Languages.GetGlobalText("专业模式");
                        uicbTMBaudRate.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uitxtTMRecInterval.Text = arrcfgHeadInfo[index++];
                        uitxtTMSendInterval.Text = arrcfgHeadInfo[index++];

                        uiCbSMBaudAd.Text = arrcfgHeadInfo[index++];
                        // New BaudCalcResultInfo objects replace the old ones. Id is set to 1, and
                        // the baud fields keep the file's text unchanged.
                        AdBaudInfo = new BaudCalcResultInfo()
                        {
                            Id = 1,
                            BaudVal = arrcfgHeadInfo[index++],
                            Tsjw = arrcfgHeadInfo[index++],
                            Tbs1 = arrcfgHeadInfo[index++],
                            Tbs2 = arrcfgHeadInfo[index++],
                            BRP = arrcfgHeadInfo[index++],
                        };
                        uiCbFrameType.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiTxtFrameID.Text = arrcfgHeadInfo[index++];

                        uiCbSMProtocol.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiCbSMSpeedUp.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiCbSMBaudDd.Text = arrcfgHeadInfo[index++];
                        DdBaudInfo = new BaudCalcResultInfo()
                        {
                            Id = 1,
                            BaudVal = arrcfgHeadInfo[index++],
                            Tsjw = arrcfgHeadInfo[index++],
                            Tbs1 = arrcfgHeadInfo[index++],
                            Tbs2 = arrcfgHeadInfo[index++],
                            BRP = arrcfgHeadInfo[index++],
                        };
                    }
                    else if (identify.Equals("PROFESSIONALMODEL"))    // 专业模式
                    {
                        Int32 index = 1;
                        THINMODE = false;
                        uiPTMode.Visible = false;
                        uiPPMode.Visible = true;
                        // The window is resized to fit the professional panel, which is larger
                        // than the thin one.
                        this.Width = 1375;
                        this.Height = 670;

                        uiBtnSMode.Text = Languages.GetGlobalText("精简模式");
                        uiCbPMBaudRate.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiCbDataBit.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiCbStopBit.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiCbParityBit.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uitxtPMRecInterval.Text = arrcfgHeadInfo[index++];
                        uitxtPMSendInterval.Text = arrcfgHeadInfo[index++];

                        uiCbChannel.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiCbWorkMode1.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiCbCanBaudRate1.Text = arrcfgHeadInfo[index++];

                        AdBaudInfo = new BaudCalcResultInfo()
                        {
                            Id = 1,
                            BaudVal = arrcfgHeadInfo[index++],
                            Tsjw = arrcfgHeadInfo[index++],
                            Tbs1 = arrcfgHeadInfo[index++],
                            Tbs2 = arrcfgHeadInfo[index++],
                            BRP = arrcfgHeadInfo[index++],
                        };
                        uiCbProtocol.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiCbSpeedUp.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiCbCanFdBaud.Text = arrcfgHeadInfo[index++];

                        DdBaudInfo = new BaudCalcResultInfo()
                        {
                            Id = 1,
                            BaudVal = arrcfgHeadInfo[index++],
                            Tsjw = arrcfgHeadInfo[index++],
                            Tbs1 = arrcfgHeadInfo[index++],
                            Tbs2 = arrcfgHeadInfo[index++],
                            BRP = arrcfgHeadInfo[index++],
                        };
                        uiCbDataModeEnable.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uiCbEnable.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);

                        uiCbFrameFormat.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uitxtSFrameID.Text = arrcfgHeadInfo[index++];
                        uitxtEFrameID.Text = arrcfgHeadInfo[index++];
                        uitxtIDStartPosition.Text = arrcfgHeadInfo[index++];
                        uiCbIDLen.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);

                        uiCbMode2Enable.SelectedIndex = Convert.ToInt32(arrcfgHeadInfo[index++]);
                        uitxtTail.Text = arrcfgHeadInfo[index++];
                        uitxtMode5.Text = arrcfgHeadInfo[index++];
                        // After this read, index is 34 for a file that export wrote. Every field
                        // from here until the '|' belongs to channel 1 filters.
                        HaveCh2 = Convert.ToBoolean(arrcfgHeadInfo[index++]);

                        // 判断当前通道是1还是2的数据
                        int dataLen = index;

                        // 通道1滤波器数据
                        if (uiDgvFilter1.Rows.Count > 0) uiDgvFilter1.Rows.Clear();
                        // The row count is the number of remaining fields divided by 6, with
                        // integer division. For example, 46 fields give (46 - 34) / 6 = 2 rows. A
                        // partial group of 1 to 5 extra fields is ignored.
                        for (int tmp1 = 0; tmp1 < (arrcfgHeadInfo.Length - dataLen) / 6; tmp1++)
                        {
                            Int32 inMp = uiDgvFilter1.Rows.Add();
                            uiDgvFilter1.Rows[inMp].Cells[0].Value = arrcfgHeadInfo[index++];
                            // Export wrote this cell as "True" or "False", so any other text turns
                            // into an unchecked box.
                            uiDgvFilter1.Rows[inMp].Cells[1].Value = arrcfgHeadInfo[index++].Equals("True");
                            uiDgvFilter1.Rows[inMp].Cells[2].Value = arrcfgHeadInfo[index++];
                            uiDgvFilter1.Rows[inMp].Cells[3].Value = arrcfgHeadInfo[index++];
                            uiDgvFilter1.Rows[inMp].Cells[4].Value = arrcfgHeadInfo[index++];
                            uiDgvFilter1.Rows[inMp].Cells[5].Value = arrcfgHeadInfo[index++];
                        }
                        // 如果支持通道2
                        if (HaveCh2)
                        {
                            int dataLen1 = 0;
                            // This segment is not trimmed. Export's final TrimEnd already removed
                            // the trailing comma, because this segment ends the line.
                            String[] ch2HeadInfo = fileContent.Split('|')[1]
                                    .Split(',');
                            uiCbWorkMode2.SelectedIndex = Convert.ToInt32(ch2HeadInfo[dataLen1++]);
                            uiCbCanBaudRate2.Text = ch2HeadInfo[dataLen1++];
                            AdBaudInfo2 = new BaudCalcResultInfo()
                            {
                                Id = 1,
                                BaudVal = ch2HeadInfo[dataLen1++],
                                Tsjw = ch2HeadInfo[dataLen1++],
                                Tbs1 = ch2HeadInfo[dataLen1++],
                                Tbs2 = ch2HeadInfo[dataLen1++],
                                BRP = ch2HeadInfo[dataLen1++],
                            };

                            // 通道2滤波器数据
                            int dataLen11 = dataLen1;
                            if (uiDgvFilter2.Rows.Count > 0) uiDgvFilter2.Rows.Clear();
                            // The 7 channel-level fields come first. For example, 19 fields give
                            // (19 - 7) / 6 = 2 filter rows.
                            for (int tmp2 = 0; tmp2 < (ch2HeadInfo.Length - dataLen11) / 6; tmp2++)
                            {
                                Int32 inMp = uiDgvFilter2.Rows.Add();
                                uiDgvFilter2.Rows[inMp].Cells[0].Value = ch2HeadInfo[dataLen1++];
                                uiDgvFilter2.Rows[inMp].Cells[1].Value = ch2HeadInfo[dataLen1++].Equals("True");
                                uiDgvFilter2.Rows[inMp].Cells[2].Value = ch2HeadInfo[dataLen1++];
                                uiDgvFilter2.Rows[inMp].Cells[3].Value = ch2HeadInfo[dataLen1++];
                                uiDgvFilter2.Rows[inMp].Cells[4].Value = ch2HeadInfo[dataLen1++];
                                uiDgvFilter2.Rows[inMp].Cells[5].Value = ch2HeadInfo[dataLen1++];
                            }
                        }

                    }
                    else
                    {
                        ShowErrorTip(Languages.GetGlobalText("文件内容错误，请检查文件内容！"), 1000, true);
                        return;
                    }

                    ShowSuccessTip($"{filePath} {Languages.GetGlobalText("导入成功！")}", 1000, true);

                }

                // Both shared domain infos are cleared after a successful import, and also when
                // the chosen file no longer exists. The next export then takes AdBaudInfo and
                // DdBaudInfo, which import may have just set.
                DelegateMethod.ADomainInfo = null;
                DelegateMethod.DDomainInfo = null;

            }
            catch (Exception ex)
            {
                Debug.Print("异常位置FrmParameterConfig --> uiBtnExport_Click，错误信息{0}", ex.Message);
                ShowErrorTip(Languages.GetGlobalText("文件内容错误，请检查文件内容！"), 1000, true);
            }
        }



        /// <summary>
        /// Choosing frame type index 4 resets the frame ID box to four zero bytes. Any other choice
        /// leaves the box as it is.
        /// </summary>
        private void uiCbFrameType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (uiCbFrameType.SelectedIndex != 4)
                return;
            uiTxtFrameID.Text = "00 00 00 00";
        }


        /// <summary>
        /// The 100 ms wait keeps pumping messages, so the form and the tip can paint before
        /// ReadParamInfo runs.
        /// </summary>
        private void FrmParameterSet_Shown(object sender, EventArgs e)
        {
            ShowTips("正在读取数据......");
            DelayTimes(100);
            ReadParamInfo();


        }

        /// <summary> 非阻塞延时函数
        /// 单位：毫秒
        /// </summary>
        /// <param name="Milliseconds">延时时间</param>
        public void DelayTimes(int Milliseconds)//非阻塞的延时函数
        {
            Stopwatch sw = new Stopwatch();
            int tmpms = 0;
            sw.Start();
            while(Milliseconds > tmpms)
            {
                // The Stopwatch tracks elapsed time separately from the loop count, so slow event
                // handling shortens the number of iterations, not the total wait.
                tmpms = (int)sw.ElapsedMilliseconds;
                Application.DoEvents();
                Thread.Sleep(1);
            }
            sw.Stop();
            sw = null;
        }


        /// <summary>
        /// When a press lands outside any displayed row, an edit in uiDgvFilter1 is committed. That
        /// applies whichever grid raised the event.
        /// </summary>
        private void uiDgvFilter_MouseDown(object sender, MouseEventArgs e)
        {
            // If the sender is not a DataGridView, dgv becomes null.
            DataGridView dgv = sender as DataGridView;
            DataGridViewRow dgvRow = GetClickedRow(dgv, e.Y);
            if (dgvRow == null)
            {
                uiDgvFilter1.EndEdit();
            }
        }

               
        /// <summary>
        /// Finds the displayed row whose screen band contains mouseY. It returns null when no rows
        /// are displayed, when the click is on the column header, or when the click is below the
        /// last row.
        /// </summary>
        public  DataGridViewRow GetClickedRow(DataGridView dgv, int mouseY)
        {
            if (dgv.FirstDisplayedScrollingRowIndex < 0)
            {
                return null;
            }
            if (dgv.ColumnHeadersVisible && mouseY <= dgv.ColumnHeadersHeight)
            {
                return null;
            }

            // The walk starts at the first scrolled-in row and counts only visible rows, j,
            // against the displayed count. Hidden rows are skipped without using up the count, so
            // with a hidden row between two visible ones, three indexes are checked for a count of
            // 2.
            int i = dgv.FirstDisplayedScrollingRowIndex;
            int count = dgv.DisplayedRowCount(true);
            int j = 1;
            while (j <= count)
            {
                if (dgv.Rows[i].Visible)
                {
                    Rectangle dgvRect = dgv.GetRowDisplayRectangle(i, true);
                    // Top is inclusive and Bottom exclusive, so a click on the boundary line
                    // belongs to the lower row.
                    if (dgvRect.Top <= mouseY && mouseY < dgvRect.Bottom)
                    {
                        return dgv.Rows[i];
                    }
                    j++;
                }
                i++;
            }
            return null;
        }

        /// <summary>
        /// Clears one filter slot on the device, then removes its row from uiDgvFilter1 only if the
        /// device answers OK. The slot number comes from the row's displayed number, not from its
        /// position in the grid.
        /// </summary>
        private void uiBtnDel_Click(object sender, EventArgs e)
        {
            if (uiDgvFilter1.SelectedRows.Count == 0)
                return;
            byte[] configCommond = Encoding.GetEncoding("GB2312").GetBytes("+++");
            String entConfigRet = FrmMain.spd.AutoSendCmd(configCommond);
            // The device must accept '+++' and enter configuration mode before the AT command. A
            // missing or ERROR reply stops here and leaves the grid unchanged.
            if (string.IsNullOrEmpty(entConfigRet) || entConfigRet.Contains("ERROR"))
            {
                ShowWarningTip(Languages.GetGlobalText("进入配置模式失败！"), 1000, true);
                return;
            }
            Int32 selectRow = uiDgvFilter1.SelectedRows[0].Index;

            Channel = uiCbChannel.SelectedIndex;
            // The numbers shown in the grid start at 1 and device slots start at 0. For example,
            // row "03" gives index 2, and the command sent is "AT+CAN_FILTER2=0,0,0,0,0".
            int index = Convert.ToInt32(uiDgvFilter1.Rows[selectRow].Cells[0].Value) - 1;
            string state = "0";
            string FrameType = "0";
            string FrameNum = "0";
            string FilterID = "0";
            string MaskID = "0";
            // Channel index 0 addresses CAN_FILTER commands, and any other index addresses
            // CAN2_FILTER. Every value is zero, including state 0, the value ReadChData treats as
            // an unused slot.
            String delFilter = Channel == 0 ? $"AT+CAN_FILTER{index}={state},{FrameType},{FrameNum},{FilterID},{MaskID}\r\n"
                : $"AT+CAN2_FILTER{index}={state},{FrameType},{FrameNum},{FilterID},{MaskID}\r\n";
            configCommond = Encoding.GetEncoding("GB2312").GetBytes(delFilter);
            entConfigRet = FrmMain.spd.AutoSendCmd(configCommond);
            if (!entConfigRet.Contains("OK"))
            {
                ShowErrorTip(Languages.GetGlobalText("删除失败！"), 1000, true);
            }
            else
            {
                uiDgvFilter1.Rows.RemoveAt(selectRow);
                ShowSuccessTip(Languages.GetGlobalText("删除成功！"), 1000, true);
            }

        }

        /// <summary>
        /// Adds a default, enabled filter row to channel 1. Its number is one more than the last
        /// row's number, padded to two digits.
        /// </summary>
        private void uiBtnAdd_Click(object sender, EventArgs e)
        {
            if (uiDgvFilter1.Rows.Count == 0)
            {
                Int32 mp = uiDgvFilter1.Rows.Add();
                // In an empty grid, mp is 0, so the first row is numbered "01".
                uiDgvFilter1.Rows[mp].Cells[0].Value = (mp + 1).ToString().PadLeft(2, '0');
                uiDgvFilter1.Rows[mp].Cells[1].Value = true;
                uiDgvFilter1.Rows[mp].Cells[2].Value = "0";
                uiDgvFilter1.Rows[mp].Cells[3].Value = "0";
                uiDgvFilter1.Rows[mp].Cells[4].Value = "00 00 00 00";
                uiDgvFilter1.Rows[mp].Cells[5].Value = "00 00 00 00";
            }
            else
            {
                // The next number follows the last row, not the row count. After "01" and "05",
                // the new row is "06". Rows cannot go past 14, the number of filter slots that
                // ReadChData queries.
                int num = Convert.ToInt32(uiDgvFilter1.Rows[uiDgvFilter1.Rows.Count - 1].Cells[0].Value);
                if (num == 14)
                {
                    ShowWarningTip(Languages.GetGlobalText("滤波器数量已满！"), 1000, true);
                    return;
                }

                Int32 mp = uiDgvFilter1.Rows.Add();
                uiDgvFilter1.Rows[mp].Cells[0].Value = (num + 1).ToString().PadLeft(2, '0');
                uiDgvFilter1.Rows[mp].Cells[1].Value = true;
                uiDgvFilter1.Rows[mp].Cells[2].Value = "0";
                uiDgvFilter1.Rows[mp].Cells[3].Value = "0";
                uiDgvFilter1.Rows[mp].Cells[4].Value = "00 00 00 00";
                uiDgvFilter1.Rows[mp].Cells[5].Value = "00 00 00 00";
            }

            // The grid scrolls so the new row is in view.
            uiDgvFilter1.FirstDisplayedScrollingRowIndex = uiDgvFilter1.Rows.Count - 1;

        }

        /// <summary>
        /// Shows the settings and filter panels for the chosen channel. An index of -1 means
        /// nothing is selected and is ignored.
        /// </summary>
        private void uiCbChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (uiCbChannel.SelectedIndex == -1)
                    return;
                switch (uiCbChannel.SelectedIndex)
                {
                    case 0:
                        {
                            uiPCan1.Visible = true;
                            uiPCan2.Visible = false;

                            uiPCanFilter1.Visible = true;
                            uiPCanFilter2.Visible = false;
                        }
                        break;
                    case 1:
                        {
                            // Without channel 2 support, a warning appears, but the channel 2
                            // panels are shown anyway.
                            if(!HaveCh2) // 不支持通道2
                            {
                                ShowWarningTip(Languages.GetGlobalText("不支持通道")+"2", 1000, true);

                            }

                            uiPCan1.Visible = false;
                            uiPCan2.Visible = true;
                            uiPCanFilter1.Visible = false;
                            uiPCanFilter2.Visible = true;

                            
                        }
                        break;
                    default:
                        break;
                }

                

            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmParameterConfig ----->> uiCbChannel_SelectedIndexChanged，异常信息：" + ex.Message);
            }


        }
        /// <summary>
        /// 读取指定通道的数据
        /// </summary>
        private void ReadChData()
        {
            try
            {
                
                byte[] configCommond = Encoding.GetEncoding("GB2312").GetBytes("+++");
                String EntConfigRet = FrmMain.spd.AutoSendCmd(configCommond);
                if (string.IsNullOrEmpty(EntConfigRet) || EntConfigRet.Contains("ERROR"))
                {
                    ShowWarningTip(Languages.GetGlobalText("进入配置模式失败！"), 1000, true);
                    ShowTips("数据读取失败！");
                    return;
                }
                // Channel is read from the combo box once, and every later command in this method
                // uses that value.
                Channel = uiCbChannel.SelectedIndex;
                configCommond = Encoding.GetEncoding("GB2312").GetBytes(Channel == 0 ? "AT+CAN_MODE=?\r\n": "AT+CAN2_MODE=?\r\n");
                EntConfigRet = FrmMain.spd.AutoSendCmd(configCommond);
                if (!CheckedRecData(EntConfigRet))
                {
                    // A bad reply on channel 2 is reported as channel 2 being unsupported.
                    ShowTips(Channel == 0 ? "数据读取失败！" : "不支持通道2");
                    return;
                }
                // The value is the text after the first ':' and before the next ','. A reply
                // without ':' throws, and the catch below only prints it.
                String workMode = EntConfigRet.Trim().Split(':')[1].Split(',')[0];
                uiCbWorkMode1.SelectedIndex = Convert.ToInt32(workMode);

                configCommond = Encoding.GetEncoding("GB2312").GetBytes(Channel == 0 ? "AT+CAN_BAUD=?\r\n" : "AT+CAN2_BAUD=?\r\n");
                EntConfigRet = FrmMain.spd.AutoSendCmd(configCommond);
                if (!CheckedRecData(EntConfigRet))
                {
                    ShowTips(Channel == 0 ? "数据读取失败！" : "不支持通道2");
                    return;
                }
                String baudRate = EntConfigRet.Trim().Split(':')[1].Split(',')[0];
                // The device reply is divided by 1000 with integer division to give the value
                // shown in the box. For example, 500000 becomes "500", and 1500 becomes "1".
                uiCbCanBaudRate1.Text = (Convert.ToInt32(baudRate) / 1000).ToString();


                // The grid is cleared before the loop, so a failure partway through leaves only
                // the slots read so far.
                uiDgvFilter1.Rows.Clear();
                
                for (int index = 0; index < 14; index++)
                {
                    // 读取滤波器参数
                    configCommond = Encoding.GetEncoding("GB2312").GetBytes(Channel == 0 ? $"AT+CAN_FILTER{index}=?\r\n" : $"AT+CAN2_FILTER{index}=?\r\n");
                    EntConfigRet = FrmMain.spd.AutoSendCmd(configCommond);
                    if (!CheckedRecData(EntConfigRet))
                    {
                        ShowTips(Channel == 0 ? "数据读取失败！" : "不支持通道2");
                        return;
                    }

                    String[] filterInfo = EntConfigRet.Trim().Split(':')[1].Split(',');
                    // A slot whose first field is "0" is skipped, so the grid lists only slots
                    // that are in use.
                    if (filterInfo[0].Equals("0"))
                        continue;

                    Int32 mp = uiDgvFilter1.Rows.Add();

                    // Each row is numbered with its device slot plus 1, so slot 0 shows as "01".
                    // The delete handler subtracts 1 again to find the slot.
                    uiDgvFilter1.Rows[mp].Cells[0].Value = (index + 1).ToString().PadLeft(2, '0');
                    uiDgvFilter1.Rows[mp].Cells[1].Value = true;
                    uiDgvFilter1.Rows[mp].Cells[2].Value = filterInfo[1];
                    uiDgvFilter1.Rows[mp].Cells[3].Value = filterInfo[2];
                    // The last two fields are converted by DecStringTo4HexString before display,
                    // and no other conversion is applied to them.
                    uiDgvFilter1.Rows[mp].Cells[4].Value = DecStringTo4HexString(filterInfo[3]);
                    uiDgvFilter1.Rows[mp].Cells[5].Value = DecStringTo4HexString(filterInfo[4]);

                }
                 // 'ATO' is sent only after all 14 slots have been read. An error reply here shows
                 // a warning, but the completion tip still follows.
                 configCommond = Encoding.GetEncoding("GB2312").GetBytes("ATO\r\n");
                 EntConfigRet = FrmMain.spd.AutoSendCmd(configCommond);
                if (string.IsNullOrEmpty(EntConfigRet) || EntConfigRet.Contains("ERROR"))
                {
                    ShowWarningTip(Languages.GetGlobalText("进入数据模式失败！"), 1000, true);
                }
                ShowTips("数据读取完成！");
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmParameterConfig --->>> uiCbChannel_SelectedIndexChanged，异常信息：" + ex.Message);
            }

        }
        #region 下拉框提示
        /// <summary>
        /// The range tip is shown again on every text change of the channel 2 baud box.
        /// </summary>
        private void uitxtCanBaudRate2_TextChanged(object sender, EventArgs e)
        {
            ttMsg.Show(Languages.GetGlobalText("取值范围 3-1000Kbps"), uiCbCanBaudRate2);
        }
        #endregion
        /// <summary>
        /// This is the same add rule as for channel 1, applied to uiDgvFilter2. The first row is
        /// "01", each new row is the last number plus 1, and rows stop at 14.
        /// </summary>
        private void uiBtnAdd2_Click(object sender, EventArgs e)
        {
            if (uiDgvFilter2.Rows.Count == 0)
            {
                Int32 mp = uiDgvFilter2.Rows.Add();
                uiDgvFilter2.Rows[mp].Cells[0].Value = (mp + 1).ToString().PadLeft(2, '0');
                uiDgvFilter2.Rows[mp].Cells[1].Value = true;
                uiDgvFilter2.Rows[mp].Cells[2].Value = "0";
                uiDgvFilter2.Rows[mp].Cells[3].Value = "0";
                uiDgvFilter2.Rows[mp].Cells[4].Value = "00 00 00 00";
                uiDgvFilter2.Rows[mp].Cells[5].Value = "00 00 00 00";
            }
            else
            {
                // The count limit depends on the last row's number. If a row numbered "14" exists,
                // nothing more can be added, even when there are fewer than 14 rows.
                int num = Convert.ToInt32(uiDgvFilter2.Rows[uiDgvFilter2.Rows.Count - 1].Cells[0].Value);
                if (num == 14)
                {
                    ShowWarningTip(Languages.GetGlobalText("滤波器数量已满！"), 1000, true);
                    return;
                }

                Int32 mp = uiDgvFilter2.Rows.Add();
                uiDgvFilter2.Rows[mp].Cells[0].Value = (num + 1).ToString().PadLeft(2, '0');
                uiDgvFilter2.Rows[mp].Cells[1].Value = true;
                uiDgvFilter2.Rows[mp].Cells[2].Value = "0";
                uiDgvFilter2.Rows[mp].Cells[3].Value = "0";
                uiDgvFilter2.Rows[mp].Cells[4].Value = "00 00 00 00";
                uiDgvFilter2.Rows[mp].Cells[5].Value = "00 00 00 00";
            }

            uiDgvFilter2.FirstDisplayedScrollingRowIndex = uiDgvFilter2.Rows.Count - 1;

        }
    }
}
