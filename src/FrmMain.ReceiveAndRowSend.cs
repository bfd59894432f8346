/*
 * Handles serial traffic for the main form in two modes, chosen by the selected tab. Pass-through
 * mode shows each raw chunk as hex and GB2312 text. Packet mode cuts the byte stream into
 * fixed-size frames that start with 0xAA and end with 0x7A, then decodes their CAN fields.
 * ProcessReceiveInfo runs on the UI thread, carries an incomplete tail between calls in
 * ResidualDataBytes, and passes frames that clear the receive filter to AddPMSendRecInfos;
 * pass-through chunks go to AddTMSendRecInfo. The send handlers build bytes from one numbered row
 * of controls, log them through the same row-adding methods, and write them through the static
 * serial object. Frames are 17 bytes when DelegateMethod.IsCanType is set and 73 otherwise, on
 * both the send and the receive side.
 */
using CanConfigSoftware.SunnyUI.HelperMethod;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Sunny.UI;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmMain : UIForm
    {
        /// <summary>
        /// Static, so every FrmMain instance shares one port object; both the packet and text send
        /// handlers write through its SendByte.
        /// </summary>
        public static SerialPortMethod spd = new SerialPortMethod();  // 串口控制类

        #region 串口接收回调
        //原本的datareceived方法
        private void ProcessReceiveInfo(byte[] recBuf)
        {
            // Invoke runs the whole handler on the form's UI thread, so the grids, checkboxes and
            // ResidualDataBytes are only touched there, and the serial callback blocks until it
            // finishes.
            Invoke(new EventHandler(delegate
            {
                try
                {
                    // Both renderings are made from the chunk as received, before any leftover
                    // bytes are joined, and only pass-through mode uses them.
                    string str = Encoding.GetEncoding("GB2312").GetString(recBuf);
                    string strHex = DECToHEX(recBuf);

                    // Tab index 0 is pass-through mode, which shows each chunk with no framing;
                    // any other tab treats the bytes as packet frames.
                    if (uiTabControl1.SelectedIndex == 0)
                    {
                        if (!uiCkStopReceive.Checked)
                        {
                            AddTMSendRecInfo(Languages.GetGlobalText("接收"), strHex, str);
                        }
                    }
                    else
                    {
                        //  拆分数据包，增加数据记录，处理解析
                        if (ResidualDataBytes != null)
                        {
                            // Bytes left over from the previous call go in front, so a frame split
                            // across two serial reads is rebuilt; for example 6 saved bytes plus
                            // 11 new ones give one 17-byte buffer.
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                memoryStream.Write(ResidualDataBytes, 0, ResidualDataBytes.Length); //根据实际接收到的大小设置  
                                memoryStream.Write(recBuf, 0, recBuf.Length); //根据实际接收到的大小设置  
                                recBuf = memoryStream.ToArray();
                            }

                            // Cleared at once so the old tail is not joined twice; it is set again
                            // below if this buffer also ends mid-frame.
                            ResidualDataBytes = null;
                        }

                        // Working copy of the joined buffer; the scan loop zeroes each frame it
                        // consumes here.
                        byte[] RcvdBufAll = new byte[recBuf.Length]; //接收的数据总缓存             
                        // The count and read index are ushort, so positions wrap at 65536; the two
                        // length checks in the loop cover both the normal and the wrapped order.
                        ushort RcvdByteCntAll = 0;                   // rev_buf中存放的数据                       
                        ushort RcvdDataIndextemp = 0;                // RcvdDataIndext用于记录还没处理的数据位置 
                        // Frame layout: header, format byte, type byte, length byte, four ID
                        // bytes, data, terminator; with 8 data bytes that is 17, with 64 (the CAN
                        // FD payload) it is 73.
                        byte[] RcvedBufTemp = DelegateMethod.IsCanType ? new byte[17] : new byte[73];//接收缓存           

                        // 末尾不是结束符，保存不完整的剩余数据
                        if (recBuf[recBuf.Length - 1] != 0x7A)
                        {
                            // The tail is measured as if frames start at offset 0 of the joined
                            // buffer. Example: 40 bytes with 17-byte frames gives frameCount 2,
                            // residualStart 34 and a 6-byte tail. The tail also stays in recBuf,
                            // where the scan loop stops at it because less than a frame remains.
                            int residualLength = recBuf.Length % RcvedBufTemp.Length;
                            int frameCount = recBuf.Length / RcvedBufTemp.Length;
                            int residualStart = frameCount * RcvedBufTemp.Length;
                            ResidualDataBytes = new byte[residualLength];
                            int residualIndex = 0;
                            for (int i = residualStart; i < recBuf.Length; i++)
                            {
                                ResidualDataBytes[residualIndex++] = recBuf[i];
                            }
                        }

                        for (int i = 0; i < recBuf.Length; i++)
                        {
                            RcvdBufAll[RcvdByteCntAll++] = recBuf[i];
                        }

                        while (true)
                        {
                            // The loop ends once the read index reaches the byte count, that is,
                            // when every byte has been consumed or skipped.
                            if (RcvdByteCntAll == RcvdDataIndextemp) // 已处理完数据
                            {
                                break;
                            }

                            //判断剩余数据是否足够一帧，不足则不处理
                            if (RcvdByteCntAll < RcvdDataIndextemp)
                            {
                                // Wrapped order: the unread bytes number 65536 minus the index
                                // plus the count.
                                if (65536 - RcvdDataIndextemp + RcvdByteCntAll < RcvedBufTemp.Length)
                                {
                                    break;
                                }
                            }
                            else if (RcvdDataIndextemp < RcvdByteCntAll)
                            {
                                // Example: count 40 and index 34 leave 6 bytes, fewer than 17, so
                                // scanning stops and those bytes wait in ResidualDataBytes.
                                if (RcvdByteCntAll - RcvdDataIndextemp < RcvedBufTemp.Length)
                                {
                                    break;
                                }
                            }

                            // 获取结束符
                            ushort end_temp = (ushort)(RcvdDataIndextemp + (RcvedBufTemp.Length - 1));

                            // 判断结束符 0x7A
                            if (RcvdBufAll[end_temp] != 0x7A)
                            {
                                // Resynchronisation: when the byte one frame-length ahead is not
                                // 0x7A, the start slides forward one byte at a time until a 0xAA
                                // header and a 0x7A terminator line up at the right distance, or
                                // until the index reaches the end. When the terminator already
                                // matches, the header byte is not checked.
                                do
                                {
                                    RcvdDataIndextemp++;
                                    end_temp = (ushort)(RcvdDataIndextemp + (RcvedBufTemp.Length - 1));
                                    if (RcvdBufAll[RcvdDataIndextemp] == 0xAA && RcvdBufAll[end_temp] == 0x7A)
                                    {
                                        break;
                                    }

                                    if (RcvdDataIndextemp == RcvdByteCntAll)
                                    {
                                        break;
                                    }
                                }
                                while (RcvdBufAll[RcvdDataIndextemp] != 0xAA || RcvdBufAll[end_temp] != 0x7A);
                            }

                            // Consumed bytes are zeroed, so a zero at the start means there is no
                            // fresh frame here and scanning stops.
                            if (RcvdBufAll[RcvdDataIndextemp] == 0)
                            {
                                break;
                            }

                            // Resynchronisation reached the end of the data without finding a
                            // frame.
                            if (RcvdDataIndextemp == RcvdByteCntAll)
                            {
                                break;
                            }

                            // 将符合条件的数据放在缓冲区
                            for (int i = 0; i < RcvedBufTemp.Length; i++)
                            {
                                // Each byte is copied out and then zeroed, so the read index moves
                                // forward by exactly one frame.
                                RcvedBufTemp[i] = RcvdBufAll[RcvdDataIndextemp];
                                RcvdBufAll[RcvdDataIndextemp++] = 0; // 读过的数据置0
                            }

                            // 判断是否暂停接收
                            if (!uiCkStopReceive.Checked)
                            {
                                // Byte 1 holds the format flags: position 0 picks extended or
                                // standard, position 7 marks CAN FD and position 6 marks BRS. This
                                // matches the send side, which adds 0x80 or 0xC0 to the format
                                // index.
                                var pEFrameFlag = DelegateMethod.Get16Bit(RcvedBufTemp[1], 0) == 1 ? Languages.GetGlobalText("扩展帧") : Languages.GetGlobalText("标准帧");
                                var pIsCanFd = DelegateMethod.Get16Bit(RcvedBufTemp[1], 7) == 1;
                                var pIsCanBrs = DelegateMethod.Get16Bit(RcvedBufTemp[1], 6) == 1;
                                // Byte 2 equal to 1 means a remote frame; any other value is shown
                                // as a data frame.
                                var pRFrameFlag = RcvedBufTemp[2] == 1 ? Languages.GetGlobalText("远程帧") : Languages.GetGlobalText("数据帧");
                                var pDataLength = RcvedBufTemp[3].ToString();
                                // Bytes 4 to 7 hold the ID, most significant byte first, and are
                                // shown as four hex pairs such as "00 00 01 23".
                                string pFrameID = RcvedBufTemp[4].ToString("X2") + " " + RcvedBufTemp[5].ToString("X2") + " " + RcvedBufTemp[6].ToString("X2") + " " + RcvedBufTemp[7].ToString("X2");
                                string pData = "";
                                try
                                {
                                    // Byte 3 gives the payload length; if it points past the frame
                                    // buffer, the inner catch keeps whatever was already
                                    // formatted.
                                    for (int i = 8; i < (RcvedBufTemp[3] + 8); i++)
                                        pData = pData + RcvedBufTemp[i].ToString("X2") + " ";
                                }
                                catch (Exception e)
                                {
                                    Debug.Print(e.Message);
                                }

                                // With a non-empty filter list, only frames whose ID falls inside
                                // a matching entry's range are shown; with no filters, every frame
                                // is shown.
                                if (DelegateMethod.recFilterDisplayList != null && DelegateMethod.recFilterDisplayList.Count > 0)
                                {
                                    // Spaces are removed and the rest parsed as hex: "00 00 01 23"
                                    // gives 0x123, which is 291.
                                    var intFrameID = Convert.ToInt32(pFrameID.Replace(" ", ""), 16);
                                    // 针对 所有帧
                                    var RecFilterListType = DelegateMethod.recFilterDisplayList.Where(x => x.cEFrame.Trim().Equals(Languages.GetGlobalText("所有帧"))).ToList();
                                    // If any entry names all frames, the range test below runs
                                    // over the whole list and ignores frame format; otherwise the
                                    // entry's format text must also equal this frame's.
                                    if (RecFilterListType != null && RecFilterListType.Count > 0)
                                    {
                                        // 判断区间
                                        var RecFilterListType1 = DelegateMethod.recFilterDisplayList.Where(x => x.cMinId <= intFrameID && x.cMaxId >= intFrameID && x.cType).ToList();
                                        if (RecFilterListType1.Count > 0)
                                            AddPMSendRecInfos(Languages.GetGlobalText("接收"), pEFrameFlag, pRFrameFlag, pFrameID, pDataLength, pData.Trim(), hexStrToStr(pData.Trim()), pIsCanFd, pIsCanBrs);
                                    }
                                    else
                                    {
                                        // 判断区间
                                        var RecFilterListType2 = DelegateMethod.recFilterDisplayList.Where(x => x.cMinId <= intFrameID && x.cMaxId >= intFrameID && x.cEFrame.Trim().Equals(pEFrameFlag) && x.cType).ToList();
                                        if (RecFilterListType2.Count > 0)
                                            AddPMSendRecInfos(Languages.GetGlobalText("接收"), pEFrameFlag, pRFrameFlag, pFrameID, pDataLength, pData.Trim(), hexStrToStr(pData.Trim()), pIsCanFd, pIsCanBrs);

                                    }
                                }
                                else
                                    AddPMSendRecInfos(Languages.GetGlobalText("接收"), pEFrameFlag, pRFrameFlag, pFrameID, pDataLength, pData.Trim(), hexStrToStr(pData.Trim()), pIsCanFd, pIsCanBrs);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends processing of this chunk, but a tail already saved in
                    // ResidualDataBytes above is kept for the next call.
                    Debug.Print("异常位置：FrmMain --- >> ProcessReceiveInfo，异常信息：" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// 透传收发-显示收发信息
        /// </summary>
        /// <param name="tType"></param>
        /// <param name="tHexStr"></param>
        /// <param name="tAsciiStr"></param>
        private void AddTMSendRecInfo(string tType, string tHexStr, string tAsciiStr)
        {
            TMSendReceiveInfos tMSendReceiveInfos = new TMSendReceiveInfos();
            // Ids come from the list length, so they run 1, 2, 3 and so on as entries are
            // appended.
            int tId = tMSendReceiveInfosList.Count + 1;
            tMSendReceiveInfos.tId = tId;
            tMSendReceiveInfos.tType = tType;
            tMSendReceiveInfos.tTime = DateTime.Now.ToString("HH:mm:ss.fff");
            tMSendReceiveInfos.tDataHEX = tHexStr;
            tMSendReceiveInfos.tDataASCII = tAsciiStr;
            tMSendReceiveInfosList.Add(tMSendReceiveInfos);
            // While recording is on, the same object also goes into the recording list, so both
            // lists hold the same entry.
            if (isStartRecords)
                tMSRRecordsList.Add(tMSendReceiveInfos);
            // Callers such as ProcessReceiveInfo are already on the UI thread, where
            // Control.Invoke runs the delegate directly.
            Invoke(new EventHandler(delegate
            {
                var m = uiDgvTM.Rows.Add();
                uiDgvTM.Rows[m].Cells["tId"].Value = tId;
                uiDgvTM.Rows[m].Cells["tType"].Value = tType;
                // Send rows get a dark green type cell; every other type gets dark red.
                uiDgvTM.Rows[m].Cells["tType"].Style.BackColor = tType.Equals(Languages.GetGlobalText("发送")) ? Color.DarkGreen : Color.DarkRed;
                uiDgvTM.Rows[m].Cells["tTime"].Value = DateTime.Now.ToString("HH:mm:ss.fff");
                uiDgvTM.Rows[m].Cells["tDataHEX"].Value = tHexStr;
                uiDgvTM.Rows[m].Cells["tDataASCII"].Value = tAsciiStr;
                // Scrolls the newest row into view and clears the selection, so the grid follows
                // live traffic.
                uiDgvTM.FirstDisplayedScrollingRowIndex = uiDgvTM.Rows.Count - 1;
                uiDgvTM.ClearSelection();
            }));
        }

        /// <summary>
        /// 数据包收发-显示收发信息
        /// </summary>
        /// <param name="pType"></param>
        /// <param name="pEFrameFlag"></param>
        /// <param name="pRFrameFlag"></param>
        /// <param name="pFrameID"></param>
        /// <param name="pDataLength"></param>
        /// <param name="pData"></param>
        /// <param name="pData1"></param>
        /// <param name="isCanFd"></param>
        /// <param name="isCanBrs"></param>
        private void AddPMSendRecInfos(string pType, string pEFrameFlag, string pRFrameFlag, string pFrameID, string pDataLength, string pData, string pData1, bool isCanFd, bool isCanBrs)
        {
            PMSendReceiveInfos pMSendReceiveInfos = new PMSendReceiveInfos();
            // Numbered the same way as pass-through rows, from the packet list length.
            int pId = pMSendReceiveInfosList.Count + 1;
            pMSendReceiveInfos.pId = pId;
            pMSendReceiveInfos.pType = pType;
            pMSendReceiveInfos.pTime = DateTime.Now.ToString("HH:mm:ss.fff");
            pMSendReceiveInfos.pEFrameFlag = pEFrameFlag;
            pMSendReceiveInfos.pRFrameFlag = pRFrameFlag;
            pMSendReceiveInfos.pFrameID = pFrameID;
            pMSendReceiveInfos.pIsCanFd = isCanFd;
            pMSendReceiveInfos.pIsCanBrs = isCanBrs;
            pMSendReceiveInfos.pDataLength = pDataLength;
            pMSendReceiveInfos.pDataHEX = pData;
            pMSendReceiveInfos.pDataASCII = pData1;
            pMSendReceiveInfosList.Add(pMSendReceiveInfos);
            if (isStartRecords)
                pMSRRecordsList.Add(pMSendReceiveInfos);
            Invoke(new EventHandler(delegate
            {
                var m = uiDgvPM.Rows.Add();
                uiDgvPM.Rows[m].Cells["pId"].Value = pId;
                uiDgvPM.Rows[m].Cells["pType"].Value = pType;
                uiDgvPM.Rows[m].Cells["pType"].Style.BackColor = pType.Equals(Languages.GetGlobalText("发送")) ? Color.DarkGreen : Color.DarkRed;
                uiDgvPM.Rows[m].Cells["pTime"].Value = DateTime.Now.ToString("HH:mm:ss.fff");
                uiDgvPM.Rows[m].Cells["pEFrameFlag"].Value = pEFrameFlag;
                uiDgvPM.Rows[m].Cells["pRFrameFlag"].Value = pRFrameFlag;
                uiDgvPM.Rows[m].Cells["pFrameID"].Value = pFrameID;
                string protocol = "";
                // Protocol text comes from the two flags: neither gives CAN, FD alone gives FD,
                // both give FD|BRS, and BRS without FD leaves the cell empty.
                if (!isCanFd && !isCanBrs)
                {
                    protocol = "CAN";
                }
                else if (isCanFd && !isCanBrs)
                {
                    protocol = "FD";
                }
                else if (isCanFd & isCanBrs)
                {
                    protocol = "FD|BRS";
                }
                uiDgvPM.Rows[m].Cells["pProtocol"].Value = protocol;
                uiDgvPM.Rows[m].Cells["pDataLength"].Value = pDataLength;
                uiDgvPM.Rows[m].Cells["pData"].Value = pData;
                uiDgvPM.Rows[m].Cells["pData1"].Value = pData1;
                uiDgvPM.FirstDisplayedScrollingRowIndex = uiDgvPM.Rows.Count - 1;
                uiDgvPM.ClearSelection();
            }));
        }

        /// <summary>
        /// 字符串转16进制字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string StringToHexString(string str)
        {
            // Encodes in GB2312 and joins the bytes as uppercase hex pairs with single spaces and
            // no trailing space; "AB" gives "41 42" and an empty string gives "".
            var byteArray = Encoding.GetEncoding("GB2312").GetBytes(str);//GB2312编码
            string strValue = string.Empty;
            for (int i = 0; i < byteArray.Length; i++)
            {
                strValue += (i == byteArray.Length - 1) ? byteArray[i].ToString("X2") : byteArray[i].ToString("X2") + " ";
            }
            return strValue;
        }

        /// <summary>
        /// 16进制字符串转字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string hexStrToStr(string str)
        {
            try
            {
                if (string.IsNullOrEmpty(str))
                    return "";
                // Empty tokens from repeated spaces are dropped, so "41  42" still yields two
                // bytes.
                string[] strArr = str.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                List<byte> bytearr = new List<byte>();
                for (int index = 0; index < strArr.Length; ++index)
                {

                    // A "00" byte becomes the character '0' (0x30), so zero payload bytes show as
                    // a visible 0 and not as NUL; "41 00 42" decodes as "A0B".
                    if (strArr[index].Equals("00"))
                    {
                        bytearr.Add((byte)'0');
                    }
                    else
                    {
                        // A token that is not valid hex throws, and the whole call returns "".
                        bytearr.Add(Convert.ToByte(strArr[index], 16));
                    }
                }
                // The bytes are decoded together, so a two-byte GB2312 character stays whole.
                return Encoding.GetEncoding("GB2312").GetString(bytearr.ToArray());
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FrmMain ---->> hexStrToStr,异常信息：" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Same format as StringToHexString but for raw bytes: {0x0D, 0x0A} gives "0D 0A" and an
        /// empty array gives "".
        /// </summary>
        public static string DECToHEX(byte[] buf)
        {
            var strValue = "";
            for (int i = 0; i < buf.Length; i++)
            {
                strValue += (i == buf.Length - 1) ? buf[i].ToString("X2") : buf[i].ToString("X2") + " ";
            }
            return strValue;
        }
        #endregion

        #region 发送数据包按钮事件

        /// <summary>
        /// 选择所有发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiPMckAll_Click(object sender, EventArgs e)
        {
            // Copies the select-all box's state onto every row checkbox.
            for (int i = 0; i < uiPMCheckList.Count; i++)
            {
                uiPMCheckList[i].Checked = uiPMckAll.Checked;
            }
        }

        /// <summary>
        /// 发送数据包控件启用状态控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiPMck01_CheckedChanged(object sender, EventArgs e)
        {
            // Every row is refreshed, whichever checkbox raised the event, so one handler can
            // serve all rows. The protocol selector stays disabled whenever
            // DelegateMethod.IsCanType is set.
            for (int i = 0; i < uiPMCheckList.Count; i++)
            {
                uiPMcbEFrameList[i].Enabled = uiPMCheckList[i].Checked;
                uiPMcbRFrameList[i].Enabled = uiPMCheckList[i].Checked;
                uiPMtxtFrameIDList[i].Enabled = uiPMCheckList[i].Checked;
                uiPMtxtDataList[i].Enabled = uiPMCheckList[i].Checked;
                uiCbProtocolList[i].Enabled = uiPMCheckList[i].Checked && !DelegateMethod.IsCanType;
            }
        }

        /// <summary>
        /// 发送数据包输入控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiPMtxtFrameID01_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (8) always gets through; any other key is dropped unless it is a hex digit
            // or a space.
            if (e.KeyChar != 8) //8：退格键
            {
                e.Handled = !"0123456789abcdefABCDEF ".Contains(e.KeyChar.ToString().ToLower());
            }
        }

        private void uiPMtxt01_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Data boxes are restricted only in HEX mode; in text mode any key is accepted.
            if (e.KeyChar != 8 && uiPMckHEX.Checked) //8：退格键
            {
                e.Handled = !"0123456789abcdefABCDEF ".Contains(e.KeyChar.ToString().ToLower());
            }
        }

        private void uiPMbtnSend01_Click(object sender, EventArgs e)
        {
            try
            {
                var sendButton = (UIButton)sender;
                // The row number comes from the button name: "uiPMbtnSend03" gives "03", then 3,
                // then index 2 into the per-row control lists.
                var numStr = sendButton.Name.Replace("uiPMbtnSend", "");
                var num = Convert.ToInt32(numStr) - 1;
                // Rows that are not checked send nothing.
                if (!uiPMCheckList[num].Checked) return;

                string framid, data;
                framid = uiPMtxtFrameIDList[num].Text.Trim();
                data = uiPMtxtDataList[num].Text.Trim();
                if (string.IsNullOrEmpty(framid))
                {
                    ShowWarningTip(Languages.GetGlobalText("帧ID不能为空！"));
                    return;
                }

                // Protocol index 1 adds 0x80 (FD) and index 2 adds 0xC0 (FD with BRS); index 0
                // leaves plain CAN. The receive decoder reads these flags back from byte 1.
                int Protocol = 0x00;
                int selectedIndex = uiCbProtocolList[num].SelectedIndex;
                if (selectedIndex.Equals(1))
                    Protocol += 0x80;
                if (selectedIndex.Equals(2))
                    Protocol += 0xc0;

                // Non-numeric length text makes Convert throw, which ends in the catch's warning
                // tip.
                var len = Convert.ToInt32(uiCbLenList[num].Text);
                byte[] send_bytes = DelegateMethod.IsCanType ? new byte[17] : new byte[73];
                int SendByteIndex = 0;
                if (uiPMckHEX.Checked)
                {
                    send_bytes[SendByteIndex++] = 0xAA;
                    var index = uiPMcbEFrameList[num].SelectedIndex;
                    var index1 = index + Protocol;
                    // Byte 1 is the frame-format index plus the protocol bits; for example index 1
                    // with FD|BRS gives 0xC1.
                    send_bytes[SendByteIndex++] = (byte)index1;// 帧格式
                    send_bytes[SendByteIndex++] = (byte)uiPMcbRFrameList[num].SelectedIndex;//帧类型
                    send_bytes[SendByteIndex++] = (byte)len;//  数据域长度

                    //  帧ID
                    var strFrameIDs1 = StringEx.Split(framid, " ", false);
                    int idTokenIndex = 0;
                    // The ID is always four bytes; with fewer than four tokens, zeros go in front,
                    // so "1 23" gives 00 00 01 23. Beyond four tokens, only the first four are
                    // used.
                    for (int i = 0; i < 4; i++)
                    {
                        if (strFrameIDs1.Length < 4 && i < (4 - strFrameIDs1.Length))
                        {
                            send_bytes[SendByteIndex++] = 0x00;
                        }
                        else
                        {
                            send_bytes[SendByteIndex++] = Convert.ToByte(strFrameIDs1[idTokenIndex++], 16);
                        }
                    }
                    var strDataValues1 = StringEx.Split(data, " ", false);
                    // Empty data sends len zero bytes.
                    if (string.IsNullOrEmpty(data))
                    {
                        for (int i = 0; i < len; i++)
                            send_bytes[SendByteIndex++] = 0;
                    }
                    else
                    {
                        for (int i = 0; i < len; i++)
                        {
                            // Tokens past len are ignored and missing ones are sent as zero; len 4
                            // with "11 22" gives 11 22 00 00.
                            send_bytes[SendByteIndex++] = (byte)(i < strDataValues1.Length ? Convert.ToByte(strDataValues1[i], 16) : 0);
                        }

                    }

                    // 结尾帧
                    send_bytes[send_bytes.Length - 1] = 0x7A;

                }
                else
                {
                    send_bytes[SendByteIndex++] = 0xAA;
                    var index = uiPMcbEFrameList[num].SelectedIndex;
                    var index1 = index + Protocol;
                    send_bytes[SendByteIndex++] = (byte)index1;// 帧格式
                    send_bytes[SendByteIndex++] = (byte)uiPMcbRFrameList[num].SelectedIndex;//帧类型

                    // Text mode sends the GB2312 bytes of the text, cut or zero-padded to len,
                    // while the ID is still parsed as hex.
                    byte[] sb = Encoding.GetEncoding("GB2312").GetBytes(data); //GB2312编码

                    send_bytes[SendByteIndex++] = (byte)len;//  数据域长度
                                                            //  帧ID
                    var strFrameIDs1 = StringEx.Split(framid, " ", false);
                    int idTokenIndex = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (strFrameIDs1.Length < 4 && i < (4 - strFrameIDs1.Length))
                        {
                            send_bytes[SendByteIndex++] = 0x00;
                        }
                        else
                        {
                            send_bytes[SendByteIndex++] = Convert.ToByte(strFrameIDs1[idTokenIndex++], 16);
                        }
                    }

                    for (int i = 0; i < len; i++)
                    {
                        send_bytes[SendByteIndex++] = (byte)(i < sb.Length ? sb[i] : 0);
                    }

                    // In both branches the terminator goes in the last slot whatever len is, and
                    // any bytes between the data and it stay zero.
                    send_bytes[send_bytes.Length - 1] = 0x7A; // 结尾帧

                }

                // The logged entry is decoded from the built frame itself, so the grid shows the
                // bytes as sent; logging comes before the write.
                ShowPMSRInfos(send_bytes, Languages.GetGlobalText("发送"));
                spd.SendByte(send_bytes);
            }
            catch (Exception ex)
            {
                ShowWarningTip(Languages.GetGlobalText("帧ID或数据输入有误，请检查！"));
                Debug.Print("异常位置：FrmMain ---->> uiPMbtnSend01_Click，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// 数据包 发送/接收 信息显示
        /// </summary>
        /// <param name="sendBytes"></param>
        /// <param name="type"></param>
        private void ShowPMSRInfos(byte[] sendBytes, string type)
        {
            // Same field layout as in ProcessReceiveInfo, read from the frame just built.
            var pEFrameFlag = DelegateMethod.Get16Bit(sendBytes[1], 0) == 1 ? Languages.GetGlobalText("扩展帧") : Languages.GetGlobalText("标准帧");
            var pIsCanBrs = DelegateMethod.Get16Bit(sendBytes[1], 6) == 1;
            var pIsCanFd = DelegateMethod.Get16Bit(sendBytes[1], 7) == 1;
            var pRFrameFlag = sendBytes[2] == 1 ? Languages.GetGlobalText("远程帧") : Languages.GetGlobalText("数据帧");
            var pDataLength = sendBytes[3].ToString();
            string pFrameID = sendBytes[4].ToString("X2") + " " + sendBytes[5].ToString("X2") + " " + sendBytes[6].ToString("X2") + " " + sendBytes[7].ToString("X2");
            string pData = "";
            try
            {
                for (int i = 8; i < (sendBytes[3] + 8); i++)
                {
                    pData = pData + sendBytes[i].ToString("X2") + " ";
                }
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
            }

            // Decoding runs first, but send entries are dropped here when showing sends is off;
            // other types always get through.
            if (!uiCkShowSend.Checked && type.Equals(Languages.GetGlobalText("发送"))) return;

            AddPMSendRecInfos(type, pEFrameFlag, pRFrameFlag, pFrameID, pDataLength, pData.Trim(), hexStrToStr(pData.Trim()), pIsCanFd, pIsCanBrs);
        }
        #endregion

        #region 发送文本按钮事件
        private void uiTMckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < uiTMCheckList.Count; i++)
            {
                // Copies the select-all state onto every text row's checkbox.
                uiTMCheckList[i].Checked = uiTMckAll.Checked;
            }
        }
        private void uiTMck01_CheckedChanged(object sender, EventArgs e)
        {
            // Each text box is enabled by its own row's checkbox, for all rows at once.
            for (int i = 0; i < uiTMCheckList.Count; i++)
            {
                uiTMTextBoxList[i].Enabled = uiTMCheckList[i].Checked;
            }
        }

        private void uiTMtxt01_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Hex-only input applies just while HEX mode is on.
            if (e.KeyChar != 8 && uiTMckHEX.Checked) //8：退格键
            {
                e.Handled = !"0123456789abcdefABCDEF ".Contains(e.KeyChar.ToString().ToLower());
            }
        }

        private void uiTMbtnSend01_Click(object sender, EventArgs e)
        {
            try
            {
                var sendButton = (UIButton)sender;
                var numStr = sendButton.Name.Replace("uiTMbtnSend", "");
                // The row index comes from the button name as for packet sends: "uiTMbtnSend01"
                // gives index 0.
                var num = Convert.ToInt32(numStr) - 1;
                if (!uiTMCheckList[num].Checked) return;

                string sendStr = uiTMTextBoxList[num].Text.Trim();
                if (string.IsNullOrEmpty(sendStr))
                {
                    ShowWarningTip("数据不能为空！");
                    return;
                }

                byte[] sendBytes = null;
                string sendStr1 = "";
                string sendStr2 = "";
                if (uiTMckHEX.Checked)
                {
                    // In HEX mode the newline is added as the two hex tokens 0D 0A; text mode adds
                    // "\r\n" below, so both send CR LF.
                    sendStr += uiTMckSendNewLien.Checked ? " 0D 0A" : "";
                    // Each token is parsed as one byte; a bad token throws and shows the warning.
                    string[] strDataValues = StringEx.Split(sendStr, " ", true);
                    sendBytes = new byte[strDataValues.Length];
                    for (int i = 0; i < strDataValues.Length; i++)
                    {
                        sendBytes[i] = Convert.ToByte(strDataValues[i], 16);
                    }
                    sendStr1 = sendStr;
                    // The grid shows the typed hex with its GB2312 decoding; in text mode it shows
                    // the hex of the encoded text beside the text.
                    sendStr2 = hexStrToStr(sendStr);
                }
                else
                {
                    sendStr += uiTMckSendNewLien.Checked ? "\r\n" : "";
                    sendBytes = Encoding.GetEncoding("GB2312").GetBytes(sendStr); //GB2312编码
                    sendStr1 = StringToHexString(sendStr);
                    sendStr2 = sendStr;
                }
                // Logging is optional, but the bytes are sent either way.
                if (uiCkShowSend.Checked)
                {
                    AddTMSendRecInfo(Languages.GetGlobalText("发送"), sendStr1, sendStr2);
                }
                spd.SendByte(sendBytes);
            }
            catch (Exception ex)
            {
                ShowWarningTip("数据输入错误！请检查数据");
                Debug.Print("异常位置：FrmMain ----->> uiTMbtnSend01_Click，异常信息：" + ex.Message);
            }
        }

        private void uiTMckHEX_CheckedChanged(object sender, EventArgs e)
        {
            // Converts the box contents when the mode switches, so they match the new mode: "AB"
            // becomes "41 42" and back again. Because hexStrToStr maps 00 to '0' and returns "" on
            // bad hex, a zero byte comes back as the character 0 and invalid hex empties the box.
            if (uiTMckHEX.Checked)
            {
                for (int i = 0; i < uiTMTextBoxList.Count; i++)
                {
                    uiTMTextBoxList[i].Text = DECToHEX(Encoding.GetEncoding("GB2312").GetBytes(uiTMTextBoxList[i].Text));
                }
            }
            else
            {
                for (int i = 0; i < uiTMTextBoxList.Count; i++)
                {
                    uiTMTextBoxList[i].Text = hexStrToStr(uiTMTextBoxList[i].Text);
                }
            }
        }
        #endregion

    }
}
