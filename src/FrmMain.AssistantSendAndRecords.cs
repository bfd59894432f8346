/*
 * Handles the transparent-mode Send and Stop buttons, recording of send and receive data with
 * export to Excel, and clearing of the grids and frame counters. The Send handler reads the
 * interval, repeat count and checked rows on the UI thread, then starts a worker thread that reads
 * each row's text through Invoke, turns it into bytes and writes them with spd.SendByte. The
 * worker and the Stop handler share the isAutoSend flag: Stop only clears it, and the worker sees
 * it at its next check and turns the buttons back itself. The record button toggles isStartRecords
 * and clears the TM and PM record lists when recording starts. On stop it offers to export through
 * TMExportListToExcel or PMExportListToExcel, picked by the selected tab. Each export builds an
 * NPOI xlsx workbook and returns a bool that decides whether the records are cleared.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CanConfigSoftware.SunnyUI.HelperMethod;
using System.Threading;
using System.Diagnostics;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using System.Timers;
using System.IO.Ports;
using System.IO;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;
using VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment;
using FillPattern = NPOI.SS.UserModel.FillPattern;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmMain : UIForm
    {
        /// <summary>
        /// 透传模式下 发送按钮 单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiTMbtnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // spd.isManual is set for the whole run and cleared only in uiTMbtnStop_Click;
                // neither worker thread resets it when it finishes on its own.
                spd.isManual = true;  //手动模式
                // isAutoSend must be true before the thread starts, because both modes check it
                // before every row and would end the run at once otherwise.
                isAutoSend = true;
                // The buttons are swapped here on the UI thread; the worker turns them back
                // through Invoke when it ends, and the catch below turns them back if reading the
                // settings throws.
                uiTMbtnSend.Enabled = false;
                uiTMbtnStop.Enabled = true;
                // Index 0 sends each checked row sendTimes times and then ends; index 1 cycles
                // through the rows until Stop; any other index starts no thread.
                int selIndex = uiTMcbSendMode.SelectedIndex;           //发送方式 0.单词 1.循环
                // An empty box falls back to 100 ms and one send. Text that is not a number throws
                // here, the outer catch turns the buttons back, and no thread is started.
                int sendInterval = string.IsNullOrEmpty(uiTMtxtSendInterval.Text.Trim()) ? 100 : Convert.ToInt32(uiTMtxtSendInterval.Text.Trim()); //发送间隔
                // Only single mode uses sendTimes; loop mode sends each row once per pass.
                int sendTimes = string.IsNullOrEmpty(uiTMtxtSendTimes.Text.Trim()) ? 1 : Convert.ToInt32(uiTMtxtSendTimes.Text.Trim());           //发送次数
                // The checked rows are copied into a new list here, so ticking boxes during a run
                // does not change which rows are sent; the row text, however, is read again on
                // every row.
                List<UICheckBox> ckList = uiTMCheckList.Where(x => x.Checked == true).ToList();  //被勾选的uicheckbox
                switch (selIndex)
                {
                    case 0:                            //单次发送
                        {
                            // The handler is run with this.Invoke from the click handler, which is
                            // already on the UI thread, so it runs at once, starts the thread and
                            // lets the click handler return while sending goes on.
                            EventHandler eventHandler = (o, args) =>
                            {
                                Thread thread = new Thread(() =>
                                {
                                    // Rows go out in the order of uiTMCheckList, and all repeats
                                    // of one row finish before the next row starts; rows 1 and 3
                                    // with sendTimes 2 give 1, 1, 3, 3.
                                    for (int j = 0; j < ckList.Count; j++)
                                    {
                                        // A stop seen here turns the buttons back and returns, so
                                        // the closing Invoke after the loop is not reached.
                                        if (!isAutoSend)
                                        {
                                            this.Invoke(new EventHandler((s, ex) =>
                                            {
                                                uiTMbtnSend.Enabled = true;
                                                uiTMbtnStop.Enabled = false;
                                            }));
                                            return;
                                        }
                                        // The check box text holds a 1-based row number; "3"
                                        // becomes index 2 in uiTMTextBoxList.
                                        int txtId = Convert.ToInt32(ckList[j].Text) - 1;
                                        // The text box is read through Invoke with a Func so the
                                        // control is touched only on the UI thread, and its
                                        // trimmed text comes back as the result.
                                        string str = (string)this.Invoke(new Func<string>(() => uiTMTextBoxList[txtId].Text.Trim()));
                                        // In single mode an empty row is skipped with no warning,
                                        // unlike loop mode.
                                        if (string.IsNullOrEmpty(str))
                                        {
                                        }
                                        else
                                        {
                                            byte[] sendData = null;
                                            string hexSendData = "";
                                            string strSendData = "";
                                            // The HEX box is read for each row, so changing it
                                            // during a run changes the format for the rows that
                                            // follow.
                                            if (uiTMckHEX.Checked)     //HEX发送
                                            {
                                                // The newline is added as two hex tokens so it goes
                                                // through the same parsing; "01 02" becomes the
                                                // bytes 01 02 0D 0A.
                                                str += uiTMckSendNewLien.Checked ? " 0D 0A" : "";
                                                // Tokens are split on spaces, empty ones dropped,
                                                // and the byte array has one slot per token.
                                                // "01  A0 FF" gives three bytes.
                                                string[] hexStr = str.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                                sendData = new byte[hexStr.Length];
                                                try
                                                {
                                                    for (int i = 0; i < hexStr.Length; i++)  //输入的数据，字符和数组之间赋值转换
                                                    {
                                                        // Each token is parsed in base 16, so "A0" gives
                                                        // 160; a token above FF such as "1FF", or one with
                                                        // non-hex characters, throws and lands in the catch.
                                                        sendData[i] = Convert.ToByte(hexStr[i], 16);
                                                    }
                                                }
                                                catch
                                                {
                                                    // The warning shows the row number padded to two
                                                    // digits, so row 5 reads "05". The continue moves to
                                                    // the next checked row, and nothing from the bad row
                                                    // is sent.
                                                    this.Invoke(new EventHandler((s, ex) =>
                                                    { ShowWarningNotifier(((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("帧ID输入有误，请检查数据！")), false, 2000); }));  //弹窗提示：输入格式错误
                                                    continue;
                                                }
                                                // For the record, the hex form is the typed text
                                                // with any 0D 0A added, and the text form comes from
                                                // hexStrToStr.
                                                hexSendData = str;
                                                strSendData = hexStrToStr(str);
                                            }
                                            else            //ASCII发送
                                            {
                                                // In ASCII mode CR LF is added as characters before
                                                // encoding, so it becomes the last two bytes.
                                                str += uiTMckSendNewLien.Checked ? "\r\n" : "";
                                                // GB2312 gives one byte for an ASCII character and
                                                // two for a Chinese one, so "A中" becomes three
                                                // bytes.
                                                sendData = Encoding.GetEncoding("GB2312").GetBytes(str);
                                                hexSendData = StringToHexString(str);
                                                strSendData = str;
                                            }
                                            // Each repeat checks for stop, waits sendInterval and
                                            // then sends. The wait comes first, so with 100 ms and
                                            // 3 repeats one row takes about 300 ms and its first
                                            // frame leaves 100 ms after the start.
                                            for (int i = 0; i < sendTimes; i++)  //发送次数
                                            {
                                                if (!isAutoSend)   //判断是否停止发送
                                                {
                                                    this.Invoke(new EventHandler((s, ex) =>
                                                    {
                                                        uiTMbtnSend.Enabled = true;
                                                        uiTMbtnStop.Enabled = false;
                                                    }));
                                                    return;
                                                }
                                                // A Stop pressed during this sleep does not cancel
                                                // the send that follows; the flag is only seen at
                                                // the next check.
                                                Thread.Sleep(sendInterval);
                                                // The same byte array is sent on every repeat.
                                                spd.SendByte(sendData);
                                                // The show-send box is read on every send; when it
                                                // is unchecked the frame still goes out but
                                                // AddTMSendRecInfo is not called.
                                                if (uiCkShowSend.Checked)
                                                {
                                                    AddTMSendRecInfo(Languages.GetGlobalText("发送"), hexSendData, strSendData);
                                                }
                                            }
                                        }
                                    }
                                    // This is the normal end after the last row: the buttons are
                                    // turned back on the UI thread, while spd.isManual stays true.
                                    this.Invoke(new EventHandler((s, ex) =>
                                    {
                                        uiTMbtnSend.Enabled = true;
                                        uiTMbtnStop.Enabled = false;
                                    }));
                                });
                                // No reference to the thread is kept; isAutoSend is the only way
                                // to end it early.
                                thread.Start();
                            };
                            this.Invoke(eventHandler);
                        }
                        break;
                    case 1:                 //循环发送
                        {
                            EventHandler eventHandler = (o, args) =>
                            {
                                Thread thread = new Thread(() =>
                                {
                                    // The outer loop repeats the whole set of checked rows until
                                    // isAutoSend is cleared, and the flag is also checked before
                                    // each row.
                                    while (isAutoSend)
                                    {
                                        // Each row is sent once per pass, so rows 1 and 3 give 1,
                                        // 3, 1, 3 and so on.
                                        for (int j = 0; j < ckList.Count; j++)
                                        {
                                            if (!isAutoSend)   //判断是否停止发送
                                            {
                                                this.Invoke(new EventHandler((s, ex) =>
                                                {
                                                    uiTMbtnSend.Enabled = true;
                                                    uiTMbtnStop.Enabled = false;
                                                }));
                                                return;
                                            }
                                            // The row mapping is the same as in single mode: the
                                            // check box text "3" selects uiTMTextBoxList[2].
                                            int txtId = Convert.ToInt32(ckList[j].Text) - 1;
                                            // The text is read again on every pass, so editing a
                                            // row while the loop runs changes what it sends next.
                                            string str = (string)this.Invoke(new Func<string>(() => uiTMTextBoxList[txtId].Text.Trim()));
                                            // In loop mode an empty row shows a warning on every
                                            // pass and is skipped, while the other rows are still
                                            // sent.
                                            if (string.IsNullOrEmpty(str))
                                            {
                                                this.Invoke(new EventHandler((s, ex) =>
                                                {
                                                    ShowWarningNotifier(((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("数据不能为空！")), false, 2000);
                                                }));
                                            }
                                            else
                                            {
                                                byte[] sendData = null;
                                                string hexSendData = "";
                                                string strSendData = "";
                                                if (uiTMckHEX.Checked)     //HEX发送
                                                {
                                                    // The same hex rules apply here as in single mode:
                                                    // CR LF is added as " 0D 0A", tokens are split on
                                                    // spaces, and any token that cannot be parsed
                                                    // drops this row for the current pass.
                                                    str += uiTMckSendNewLien.Checked ? " 0D 0A" : "";
                                                    string[] hexStr = str.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                                    sendData = new byte[hexStr.Length];
                                                    try
                                                    {
                                                        for (int i = 0; i < hexStr.Length; i++)  //输入的数据，字符和数组之间赋值转换
                                                        {
                                                            sendData[i] = Convert.ToByte(hexStr[i], 16);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        this.Invoke(new EventHandler((s, ex) =>
                                                        {
                                                            ShowWarningNotifier(((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("帧ID输入有误，请检查数据！")), false, 2000);  //弹窗提示：输入格式错误
                                                        }));
                                                        continue;
                                                    }
                                                    hexSendData = str;
                                                    strSendData = hexStrToStr(str);
                                                }
                                                else            //ASCII发送
                                                {
                                                    str += uiTMckSendNewLien.Checked ? "\r\n" : "";
                                                    sendData = Encoding.GetEncoding("GB2312").GetBytes(str);
                                                    hexSendData = StringToHexString(str);
                                                    strSendData = str;
                                                }
                                                // There is one sleep per row per pass; with three
                                                // rows and 100 ms, one pass takes about 300 ms plus
                                                // the time to send.
                                                Thread.Sleep(sendInterval);
                                                spd.SendByte(sendData);
                                                if (uiCkShowSend.Checked)
                                                {
                                                    AddTMSendRecInfo(Languages.GetGlobalText("发送"), hexSendData, strSendData);
                                                }
                                            }
                                        }
                                    }
                                    // This is reached when the while check finds isAutoSend
                                    // cleared after the last row of a pass; a stop seen inside the
                                    // for loop returns earlier with the same button reset.
                                    this.Invoke(new EventHandler((s, ex) =>
                                    {
                                        uiTMbtnSend.Enabled = true;
                                        uiTMbtnStop.Enabled = false;
                                    }));
                                });
                                thread.Start();
                            };
                            this.Invoke(eventHandler);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Debug.Print is compiled only when DEBUG is defined, so release builds log
                // nothing here and only the buttons are reset.
                Debug.Print("异常位置：FrmMain ---->> uiTMbtnSend_Click，异常信息：" + ex.Message);
                uiTMbtnSend.Enabled = true;
                uiTMbtnStop.Enabled = false;
                return;
            }
        }

        /// <summary>
        /// 将数据导出Excel
        /// </summary>
        /// <param name="list"></param>
        private bool TMExportListToExcel(List<TMSendReceiveInfos> list)
        {
            //创建Workbook对象
            XSSFWorkbook workBook = new XSSFWorkbook();
            // 定义几个常用的格式
            ICellStyle titleStyle = workBook.CreateCellStyle();
            // titleStyle is used for the header row and ncs for every data cell; each
            // CreateCellStyle adds one more style to this workbook.
            titleStyle.Alignment = HorizontalAlignment.Center;
            titleStyle.VerticalAlignment = VerticalAlignment.Center;
            // GetDefaultFont returns a new font on each call, so the size and bold set here do not
            // change the data font.
            IFont fontTitle = GetDefaultFont(workBook);
            fontTitle.FontHeightInPoints = 11;
            fontTitle.IsBold = true;
            titleStyle.SetFont(fontTitle);
            titleStyle.BorderBottom = BorderStyle.Thin;
            titleStyle.BorderLeft = BorderStyle.Thin;
            titleStyle.BorderRight = BorderStyle.Thin;
            titleStyle.BorderTop = BorderStyle.Thin;
            // 通用单元金额格式
            titleStyle.FillPattern = FillPattern.SolidForeground;
            // The colour index shows only because the fill pattern above is solid foreground.
            titleStyle.FillForegroundColor = 22;
            IFont fontTable = GetDefaultFont(workBook);
            fontTable.FontHeightInPoints = 11;
            ICellStyle ncs = workBook.CreateCellStyle();
            ncs.Alignment = HorizontalAlignment.Center;
            ncs.VerticalAlignment = VerticalAlignment.Center;
            ncs.SetFont(fontTable);
            ncs.BorderBottom = BorderStyle.Thin;
            ncs.BorderLeft = BorderStyle.Thin;
            ncs.BorderRight = BorderStyle.Thin;
            ncs.BorderTop = BorderStyle.Thin;
            // 通用字符格式
            ICellStyle scs = workBook.CreateCellStyle();
            scs.Alignment = HorizontalAlignment.Center;
            scs.VerticalAlignment = VerticalAlignment.Center;
            scs.SetFont(fontTable);
            scs.BorderBottom = BorderStyle.Thin;
            scs.BorderLeft = BorderStyle.Thin;
            scs.BorderRight = BorderStyle.Thin;
            scs.BorderTop = BorderStyle.Thin;
            // date
            ICellStyle ds = workBook.CreateCellStyle();
            ds.Alignment = HorizontalAlignment.Center;
            ds.VerticalAlignment = VerticalAlignment.Center;
            ds.SetFont(fontTable);
            ds.BorderBottom = BorderStyle.Thin;
            ds.BorderLeft = BorderStyle.Thin;
            ds.BorderRight = BorderStyle.Thin;
            ds.BorderTop = BorderStyle.Thin;
            IDataFormat dataFormat = workBook.CreateDataFormat();
            ds.DataFormat = dataFormat.GetFormat("yyyy/MM/dd");
            //其他非日期和金额单元格 数据格式
            ICellStyle ctext = workBook.CreateCellStyle();
            ctext.BorderBottom = BorderStyle.Thin;
            ctext.BorderLeft = BorderStyle.Thin;
            ctext.BorderRight = BorderStyle.Thin;
            ctext.BorderTop = BorderStyle.Thin;
            //带两位小数金额，文本单元格 数据格式
            ICellStyle cText2 = workBook.CreateCellStyle();
            cText2.BorderBottom = BorderStyle.Thin;
            cText2.BorderLeft = BorderStyle.Thin;
            cText2.BorderRight = BorderStyle.Thin;
            cText2.BorderTop = BorderStyle.Thin;
            cText2.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
            //创建Sheet页
            ISheet sheetDebugRecord = workBook.CreateSheet(Languages.GetGlobalText("调试记录"));
            // The merge covers row 0, columns 0 to 4 (A1:E1), which matches the five data columns
            // so the title sits over the whole table.
            sheetDebugRecord.AddMergedRegion(new CellRangeAddress(0, 0, 0, 4));
            IRow row = sheetDebugRecord.CreateRow(0);
            row.HeightInPoints = 20;
            row.CreateCell(0).SetCellValue(Languages.GetGlobalText("调试记录"));
            ICellStyle tmpBtStyle = workBook.CreateCellStyle();
            tmpBtStyle.Alignment = HorizontalAlignment.Center;
            tmpBtStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont tmpBtFont = GetDefaultFont(workBook);
            tmpBtFont.FontHeightInPoints = 20;
            tmpBtFont.IsBold = true;
            tmpBtStyle.SetFont(tmpBtFont);
            // The title style is put on cell 0 only, because that cell holds the text of the
            // merged region.
            row.GetCell(0).CellStyle = tmpBtStyle;
            //工作表内容
            int rowIndex = 1;
            IRow hd2 = sheetDebugRecord.CreateRow(rowIndex);
            hd2.HeightInPoints = 16;
            hd2.CreateCell(0).SetCellValue(Languages.GetGlobalText("序号"));
            hd2.GetCell(0).CellStyle = titleStyle;
            hd2.CreateCell(1).SetCellValue(Languages.GetGlobalText("传输类型"));
            hd2.GetCell(1).CellStyle = titleStyle;
            hd2.CreateCell(2).SetCellValue(Languages.GetGlobalText("时间"));
            hd2.GetCell(2).CellStyle = titleStyle;
            hd2.CreateCell(3).SetCellValue(Languages.GetGlobalText("数据") + "(HEX)");
            hd2.GetCell(3).CellStyle = titleStyle;
            hd2.CreateCell(4).SetCellValue(Languages.GetGlobalText("数据") + "(ASCII)");
            hd2.GetCell(4).CellStyle = titleStyle;
            // One sheet row is written per record, in list order; an empty list gives a file with
            // only the title and header.
            foreach (TMSendReceiveInfos v in list)
            {
                rowIndex++;
                IRow dataRow = sheetDebugRecord.CreateRow(rowIndex);
                dataRow.HeightInPoints = 16;
                // The cell type follows whichever SetCellValue overload matches each field's type,
                // so numeric fields become numeric cells and strings become text cells.
                dataRow.CreateCell(0).SetCellValue(v.tId);
                dataRow.GetCell(0).CellStyle = ncs;
                dataRow.CreateCell(1).SetCellValue(v.tType);
                dataRow.GetCell(1).CellStyle = ncs;
                dataRow.CreateCell(2).SetCellValue(v.tTime);
                dataRow.GetCell(2).CellStyle = ncs;
                dataRow.CreateCell(3).SetCellValue(v.tDataHEX);
                dataRow.GetCell(3).CellStyle = ncs;
                dataRow.CreateCell(4).SetCellValue(v.tDataASCII);
                dataRow.GetCell(4).CellStyle = ncs;
            }
            //根据列设置列宽
            sheetDebugRecord.SetColumnWidth(0, 3000);
            sheetDebugRecord.SetColumnWidth(1, 3000);
            sheetDebugRecord.SetColumnWidth(2, 5000);
            sheetDebugRecord.SetColumnWidth(3, 8000);
            sheetDebugRecord.SetColumnWidth(4, 5000);


            // Only the dialog and the file write are inside the try; an exception while building
            // the workbook above goes to the caller.
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                string path = string.Empty;
                sfd.Title = Languages.GetGlobalText("请选择保存文件路径");
                // The filter allows all files, so the .xlsx extension comes only from the default
                // file name and is lost if the user removes it.
                sfd.Filter = Languages.GetGlobalText("所有文件") + "(*)|*.*";//查找
                // The default name is the localized title, an underscore, a 14-digit local time
                // stamp and ".xlsx".
                string fileName = Languages.GetGlobalText("调试记录") + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx";
                sfd.FileName = fileName;
                // OverwritePrompt asks before an existing file is replaced; FileMode.Create then
                // truncates that file.
                sfd.OverwritePrompt = true; //是否覆盖检测
                sfd.RestoreDirectory = true;
                // Cancelling returns true, so the caller treats it like a successful export and
                // clears the records.
                if (sfd.ShowDialog() != DialogResult.OK)
                    return true;
                path = sfd.FileName;
                // The using block closes the stream after Write, even when Write throws.
                using (FileStream file = new FileStream(path, FileMode.Create))
                    workBook.Write(file);
                // The message shows the default file name rather than the path the user chose, and
                // the dialog's result is ignored.
                ShowAskDialog(fileName + Languages.GetGlobalText("导出成功！"), false);
                return true;
            }
            catch (Exception ex)
            {
                // A failure while choosing the path or writing the file is shown, and false keeps
                // the records.
                Debug.Print("异常位置：FrmMain >>>> TMExportListToExcel，错误信息：{0}", ex.Message);
                ShowErrorTip(Languages.GetGlobalText("数据写入失败！"));
                return false;
            }
        }
        /// <summary>
        /// 透传模式 停止发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiTMbtnStop_Click(object sender, EventArgs e)
        {
            // Stop only clears the flags; the worker sees isAutoSend at its next check and turns
            // the buttons back itself, so Send stays disabled until then.
            isAutoSend = false;
            spd.isManual = false;
        }
        /// <summary>
        /// 记录数据按钮 单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiBtnStartRecords_Click(object sender, EventArgs e)
        {
            // The port check applies both when starting and when stopping a recording; with no
            // open port the button only shows the warning.
            if (spd.sPort == null || !spd.sPort.IsOpen)
            {
                ShowWarningTip(Languages.GetGlobalText("请先选择设备！"));
                return;
            }
            // The recording state is kept in the button text, compared against the localized
            // string, so the text must always be set through Languages.GetGlobalText for this
            // comparison to match.
            if (uiBtnStartRecords.Text.Equals(Languages.GetGlobalText("记录数据")))
            {
                // Both record lists are cleared before isStartRecords is set, so a new recording
                // starts empty whichever tab is shown.
                tMSRRecordsList.Clear();
                pMSRRecordsList.Clear();
                isStartRecords = true;
                uiBtnStartRecords.Text = Languages.GetGlobalText("停止记录");
            }
            else
            {
                // The flag is cleared before the dialog, so nothing more is recorded while the
                // user decides.
                isStartRecords = false;  //停止记录
                // Answering no discards both record lists and resets the button.
                bool rst = ShowAskDialog(Languages.GetGlobalText("是否将记录保存！"), false);   //弹窗提示是否将数据导出
                if (rst == false)
                {
                    uiBtnStartRecords.Text = Languages.GetGlobalText("记录数据");
                    tMSRRecordsList.Clear();
                    pMSRRecordsList.Clear();
                    return;
                }
                else
                {
                    // Tab 0 is transparent mode and exports the TM records. Any other tab exports
                    // the PM records. A failed write keeps the records and the button, so stopping
                    // again retries the export.
                    if (!(uiTabControl1.SelectedIndex == 0 ? TMExportListToExcel(tMSRRecordsList) : PMExportListToExcel(pMSRRecordsList)))
                        return;
                    // This is reached after a successful export or a cancelled save dialog; the
                    // button goes back to its start text and both lists are emptied.
                    uiBtnStartRecords.Text = Languages.GetGlobalText("记录数据");
                    tMSRRecordsList.Clear();
                    pMSRRecordsList.Clear();
                }
            }
        }
        /// <summary>
        /// 设置Excel字体方法
        /// </summary>
        /// <param name="workBook"></param>
        /// <returns></returns>
        private IFont GetDefaultFont(IWorkbook workBook)
        {
            // Every call adds a new Arial font to the workbook, and callers then set its size and
            // boldness on their own copy.
            IFont font = workBook.CreateFont();
            font.FontName = "Arial";
            return font;
        }

        /// <summary>
        /// 将数据导出Excel
        /// </summary>
        /// <param name="list"></param>
        private bool PMExportListToExcel(List<PMSendReceiveInfos> list)
        {
            //创建Workbook对象
            XSSFWorkbook workBook = new XSSFWorkbook();
            // 定义几个常用的格式
            ICellStyle titleStyle = workBook.CreateCellStyle();
            // The styles are the same as in the TM export; here too only titleStyle and ncs are
            // put on cells.
            titleStyle.Alignment = HorizontalAlignment.Center;
            titleStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont fontTitle = GetDefaultFont(workBook);
            fontTitle.FontHeightInPoints = 11;
            fontTitle.IsBold = true;
            titleStyle.SetFont(fontTitle);
            titleStyle.BorderBottom = BorderStyle.Thin;
            titleStyle.BorderLeft = BorderStyle.Thin;
            titleStyle.BorderRight = BorderStyle.Thin;
            titleStyle.BorderTop = BorderStyle.Thin;
            // 通用单元金额格式
            titleStyle.FillPattern = FillPattern.SolidForeground;
            titleStyle.FillForegroundColor = 22;
            IFont fontTable = GetDefaultFont(workBook);
            fontTable.FontHeightInPoints = 11;
            ICellStyle ncs = workBook.CreateCellStyle();
            ncs.Alignment = HorizontalAlignment.Center;
            ncs.VerticalAlignment = VerticalAlignment.Center;
            ncs.SetFont(fontTable);
            ncs.BorderBottom = BorderStyle.Thin;
            ncs.BorderLeft = BorderStyle.Thin;
            ncs.BorderRight = BorderStyle.Thin;
            ncs.BorderTop = BorderStyle.Thin;
            // 通用字符格式
            ICellStyle scs = workBook.CreateCellStyle();
            scs.Alignment = HorizontalAlignment.Center;
            scs.VerticalAlignment = VerticalAlignment.Center;
            scs.SetFont(fontTable);
            scs.BorderBottom = BorderStyle.Thin;
            scs.BorderLeft = BorderStyle.Thin;
            scs.BorderRight = BorderStyle.Thin;
            scs.BorderTop = BorderStyle.Thin;
            // date
            ICellStyle ds = workBook.CreateCellStyle();
            ds.Alignment = HorizontalAlignment.Center;
            ds.VerticalAlignment = VerticalAlignment.Center;
            ds.SetFont(fontTable);
            ds.BorderBottom = BorderStyle.Thin;
            ds.BorderLeft = BorderStyle.Thin;
            ds.BorderRight = BorderStyle.Thin;
            ds.BorderTop = BorderStyle.Thin;
            IDataFormat dataFormat = workBook.CreateDataFormat();
            ds.DataFormat = dataFormat.GetFormat("yyyy/MM/dd");
            //其他非日期和金额单元格 数据格式
            ICellStyle ctext = workBook.CreateCellStyle();
            ctext.BorderBottom = BorderStyle.Thin;
            ctext.BorderLeft = BorderStyle.Thin;
            ctext.BorderRight = BorderStyle.Thin;
            ctext.BorderTop = BorderStyle.Thin;
            //带两位小数金额，文本单元格 数据格式
            ICellStyle cText2 = workBook.CreateCellStyle();
            cText2.BorderBottom = BorderStyle.Thin;
            cText2.BorderLeft = BorderStyle.Thin;
            cText2.BorderRight = BorderStyle.Thin;
            cText2.BorderTop = BorderStyle.Thin;
            cText2.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
            //创建Sheet页
            ISheet sheetDebugRecord = workBook.CreateSheet(Languages.GetGlobalText("CAN收发记录"));
            // The merge covers row 0, columns 0 to 8 (A1:I1), matching the nine CAN columns.
            sheetDebugRecord.AddMergedRegion(new CellRangeAddress(0, 0, 0, 8));
            IRow row = sheetDebugRecord.CreateRow(0);
            row.HeightInPoints = 20;
            row.CreateCell(0).SetCellValue(Languages.GetGlobalText("CAN收发记录"));
            ICellStyle tmpBtStyle = workBook.CreateCellStyle();
            tmpBtStyle.Alignment = HorizontalAlignment.Center;
            tmpBtStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont tmpBtFont = GetDefaultFont(workBook);
            tmpBtFont.FontHeightInPoints = 20;
            tmpBtFont.IsBold = true;
            tmpBtStyle.SetFont(tmpBtFont);
            row.GetCell(0).CellStyle = tmpBtStyle;
            //工作表内容
            int rowIndex = 1;
            IRow hd2 = sheetDebugRecord.CreateRow(rowIndex);
            hd2.HeightInPoints = 16;
            hd2.CreateCell(0).SetCellValue(Languages.GetGlobalText("序号"));
            hd2.GetCell(0).CellStyle = titleStyle;
            hd2.CreateCell(1).SetCellValue(Languages.GetGlobalText("传输类型"));
            hd2.GetCell(1).CellStyle = titleStyle;
            hd2.CreateCell(2).SetCellValue(Languages.GetGlobalText("时间"));
            hd2.GetCell(2).CellStyle = titleStyle;
            hd2.CreateCell(3).SetCellValue(Languages.GetGlobalText("帧ID"));
            hd2.GetCell(3).CellStyle = titleStyle;
            hd2.CreateCell(4).SetCellValue(Languages.GetGlobalText("扩展帧标志"));
            hd2.GetCell(4).CellStyle = titleStyle;
            hd2.CreateCell(5).SetCellValue(Languages.GetGlobalText("远程帧标志"));
            hd2.GetCell(5).CellStyle = titleStyle;
            hd2.CreateCell(6).SetCellValue(Languages.GetGlobalText("数据长度"));
            hd2.GetCell(6).CellStyle = titleStyle;
            hd2.CreateCell(7).SetCellValue(Languages.GetGlobalText("数据") + "(HEX)");
            hd2.GetCell(7).CellStyle = titleStyle;
            hd2.CreateCell(8).SetCellValue(Languages.GetGlobalText("数据") + "(ASCII)");
            hd2.GetCell(8).CellStyle = titleStyle;
            // One sheet row is written per CAN record in list order, with columns 0 to 8 matching
            // the header row.
            foreach (PMSendReceiveInfos v in list)
            {
                rowIndex++;
                IRow dataRow = sheetDebugRecord.CreateRow(rowIndex);
                dataRow.HeightInPoints = 16;
                dataRow.CreateCell(0).SetCellValue(v.pId);
                dataRow.GetCell(0).CellStyle = ncs;
                dataRow.CreateCell(1).SetCellValue(v.pType);
                dataRow.GetCell(1).CellStyle = ncs;
                dataRow.CreateCell(2).SetCellValue(v.pTime);
                dataRow.GetCell(2).CellStyle = ncs;
                dataRow.CreateCell(3).SetCellValue(v.pFrameID);
                dataRow.GetCell(3).CellStyle = ncs;
                dataRow.CreateCell(4).SetCellValue(v.pEFrameFlag);
                dataRow.GetCell(4).CellStyle = ncs;
                dataRow.CreateCell(5).SetCellValue(v.pRFrameFlag);
                dataRow.GetCell(5).CellStyle = ncs;
                dataRow.CreateCell(6).SetCellValue(v.pDataLength);
                dataRow.GetCell(6).CellStyle = ncs;
                dataRow.CreateCell(7).SetCellValue(v.pDataHEX);
                dataRow.GetCell(7).CellStyle = ncs;
                dataRow.CreateCell(8).SetCellValue(v.pDataASCII);
                dataRow.GetCell(8).CellStyle = ncs;
            }
            //根据列设置列宽
            sheetDebugRecord.SetColumnWidth(0, 3000);
            sheetDebugRecord.SetColumnWidth(1, 3000);
            sheetDebugRecord.SetColumnWidth(2, 5000);
            sheetDebugRecord.SetColumnWidth(3, 5000);
            sheetDebugRecord.SetColumnWidth(4, 3000);
            sheetDebugRecord.SetColumnWidth(5, 3000);
            sheetDebugRecord.SetColumnWidth(6, 3000);
            sheetDebugRecord.SetColumnWidth(7, 8000);
            sheetDebugRecord.SetColumnWidth(8, 8000);

            // As in the TM export, only the dialog and the write are guarded; a cancelled dialog
            // returns true and the records are cleared.
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                string path = string.Empty;
                sfd.Title = Languages.GetGlobalText("请选择保存文件路径");
                sfd.Filter = Languages.GetGlobalText("所有文件") + "(*)|*.*";//查找
                string fileName = Languages.GetGlobalText("CAN收发记录") + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx";
                sfd.FileName = fileName;
                sfd.OverwritePrompt = true; //是否覆盖检测
                sfd.RestoreDirectory = true;
                if (sfd.ShowDialog() != DialogResult.OK)
                    return true;
                path = sfd.FileName;
                using (FileStream file = new FileStream(path, FileMode.Create))
                    workBook.Write(file);
                // Unlike the TM export, success is shown as a tip instead of through
                // ShowAskDialog, and it names the default file name.
                ShowSuccessTip(fileName + Languages.GetGlobalText("导出成功！"), 1000);
                return true;
            }
            catch (Exception ex)
            {
                // A write failure is shown instead of the success tip, and false keeps the records.
                Debug.Print("异常位置：FrmMain >>>> PMExportListToExcel，错误信息：{0}", ex.Message);
                ShowErrorTip(Languages.GetGlobalText("数据写入失败！"));
                return false;
            }
        }
        /// <summary>
        /// 清除数据 按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiBtnClearDgv_Click(object sender, EventArgs e)
        {
            // Tab 0 is the transparent-mode grid; each branch clears a display list together with
            // its grid so they stay in step, and the record lists used for export are left
            // untouched.
            if (uiTabControl1.SelectedIndex == 0)
            {
                tMSendReceiveInfosList.Clear();
                uiDgvTM.Rows.Clear();
            }
            else
            {
                pMSendReceiveInfosList.Clear();
                uiDgvPM.Rows.Clear();
            }
        }
        /// <summary>
        /// 收发计数 清除数据 按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiBtnClear_Click(object sender, EventArgs e)
        {
            // Both counters on DelegateMethod are zeroed first, and then the same zeros are passed
            // to DShowSendRecNums.
            DelegateMethod.SendFrameNum = 0;
            DelegateMethod.RecFrameNum = 0;
            DShowSendRecNums(0, 0);
        }
    }
}
