/*
 * Runs the PM page's automatic sending, the search and navigation over the logged send and receive
 * records, and a few toolbar buttons of the main form. The Send handler reads the run settings on
 * the UI thread and starts a worker thread. For each checked row, that thread builds one frame:
 * start byte 0xAA, two flag bytes, a length byte, four ID bytes, the data bytes and an end byte
 * 0x7A. It then waits the interval and passes the frame to spd.SendByte. The worker and the Stop
 * handler share the isAutoSend flag: Stop clears it, and the worker restores the buttons through
 * Invoke when it notices. Search filters the full record lists into tmList or pmList and resets
 * the indices that Previous and Next move, so the arrows do nothing until a search has produced
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Sunny.UI;
using CanConfigSoftware.SunnyUI.HelperMethod;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmMain : UIForm
    {
        /// <summary>
        /// Starts automatic sending of the checked PM rows on a worker thread. Mode index 0 sends
        /// the checked rows a set number of times in order, and mode index 1 repeats them until
        /// Stop is pressed. The mode, interval, count and row list are read once here, so changing
        /// them during a run has no effect. The per-row ID, data and combo boxes are read again for
        /// every frame.
        /// </summary>
        private void uiPMbtnSend_Click(object sender, EventArgs e)
        {
            try
            {
                spd.isManual = true;
                // isAutoSend is the shared stop flag that the worker threads poll. It must be true
                // before they start, or their first check would end the run at once.
                isAutoSend = true;
                // The buttons switch here on the UI thread. The worker switches them back through
                // Invoke when it finishes or is stopped.
                uiPMbtnSend.Enabled = false;
                uiPMbtnStop.Enabled = true;
                //获取自动发送的模式
                int sendMode = uiPMcbSendMode.SelectedIndex;
                //获取发送间隔
                int sendInterval = string.IsNullOrEmpty(uiPMtxtSendInterval.Text.Trim()) ? 100 : Convert.ToInt32(uiPMtxtSendInterval.Text.Trim());
                //获取勾选的信息并排序
                List<UICheckBox> ckList = uiPMCheckList.Where(x => x.Checked).OrderBy(x => Convert.ToInt32(x.Text)).ToList();
                //获取发送次数
                int sendTimes = string.IsNullOrEmpty(uiPMtxtSendTimes.Text.Trim()) ? 1 : Convert.ToInt32(uiPMtxtSendTimes.Text.Trim());
                // An empty interval box gives 100 ms and an empty count box gives one pass.
                // Non-numeric text throws before any thread starts. ckList is ordered by the
                // number in each checkbox's text, so boxes "3", "1" and "10" send as 1, 3, 10.
                // That number minus one indexes the per-row control lists.
                switch (sendMode)
                {
                    //顺序发送
                    case 0:
                        // The mode 0 worker runs sendTimes passes over ckList. It checks
                        // isAutoSend before each pass and before each row, so a Stop press takes
                        // effect at the next row boundary, after the frame being sent.
                        Thread thread = new Thread(new ThreadStart(() =>
                        {
                            for (int d = 0; d < sendTimes; d++)
                            {
                                // On Stop, Send is re-enabled through Invoke because the buttons
                                // belong to the UI thread, and the worker returns without sending
                                // anything more.
                                if (!isAutoSend)
                                {
                                    this.Invoke(new EventHandler((s, args) =>
                                    {
                                        uiPMbtnSend.Enabled = true;
                                        uiPMbtnStop.Enabled = false;
                                    }));
                                    return;
                                }
                                for (int d2 = 0; d2 < ckList.Count; d2++)
                                {
                                    if (!isAutoSend)
                                    {
                                        this.Invoke(new EventHandler((s, args) =>
                                        {
                                            uiPMbtnSend.Enabled = true;
                                            uiPMbtnStop.Enabled = false;
                                        }));
                                        return;
                                    }
                                    //发送项中组件下标
                                    int txtId = Convert.ToInt32(ckList[d2].Text) - 1;
                                    //获取帧ID信息
                                    string frameID = uiPMtxtFrameIDList[txtId].Text.Trim();
                                    // A row with an empty frame ID is skipped with a warning that
                                    // names its two-digit row number, such as "03" for row 3. The
                                    // pass then goes on to the next row.
                                    if (string.IsNullOrEmpty(frameID))
                                    {
                                        this.Invoke(new EventHandler((s, args) =>
                                        {
                                            ShowWarningNotifier((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("帧ID不能为空！"), false, 2000);
                                        }));
                                        continue;
                                    }
                                    // These locals are filled inside the Invoke below. Invoke
                                    // blocks until the UI thread has run the delegate, so they
                                    // hold the UI values when the following lines read them.
                                    string sendText = "";
                                    int dataLen = 0;
                                    int pVal = 0;
                                    this.Invoke(new EventHandler((s, args) =>
                                    {
                                        sendText = uiPMtxtDataList[txtId].Text.Trim();
                                        // pVal is an offset added to the first flag byte: 0 for
                                        // protocol index 0, 0x80 for index 1, 0xC0 for index 2,
                                        // and 0 for any other index.
                                        switch (uiCbProtocolList[txtId].SelectedIndex)
                                        {
                                            case 0://普通帧
                                                pVal += 0;
                                                break;
                                            case 1://遥测帧
                                                pVal += 0x80;
                                                break;
                                            case 2://遥信帧
                                                pVal += 0xc0;
                                                break;
                                        }
                                        // dataLen comes from the length combo's text, so that text
                                        // must be a number. It sets the length byte and the number
                                        // of data bytes written after the ID.
                                        dataLen = Convert.ToInt32(uiCbLenList[txtId].Text);//获取长度
                                    }));
                                    // Mode 0 skips a row whose data text is empty. The loop mode
                                    // below has no such check.
                                    if (string.IsNullOrEmpty(sendText))
                                    {
                                        this.Invoke(new EventHandler((s, args) =>
                                        {
                                            ShowWarningNotifier((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("数据不能为空！"), false, 2000);
                                        }));
                                        continue;
                                    }
                                    // The frame size depends on DelegateMethod.IsCanType. 17 bytes
                                    // hold 8 header bytes, room for 8 data bytes and the end byte;
                                    // 73 bytes hold 8 header bytes, room for 64 data bytes and the
                                    // end byte. New arrays start zero-filled, so any byte not
                                    // written stays 0.
                                    byte[] sendBytes = DelegateMethod.IsCanType ? new byte[17] : new byte[73];
                                    int index = 0;
                                    // In hex mode the data text is read as space-separated hex
                                    // byte tokens. Otherwise the text itself is encoded as GB2312
                                    // bytes.
                                    if (uiPMckHEX.Checked)
                                    {
                                        sendBytes[index++] = 0xaa;
                                        //选帧/遥控帧标志
                                        this.Invoke(new EventHandler((s, args) =>
                                        {
                                            // Byte 1 adds the first flag combo's index to the
                                            // protocol offset, so index 1 with protocol index 1
                                            // gives 1 + 0x80 = 0x81. Byte 2 is the second flag
                                            // combo's index. index is a captured local, so it is 3
                                            // once Invoke returns.
                                            int eIndex = uiPMcbEFrameList[txtId].SelectedIndex + pVal;
                                            sendBytes[index++] = (byte)eIndex;
                                            sendBytes[index++] = (byte)uiPMcbRFrameList[txtId].SelectedIndex;
                                        }));
                                        // Byte 3 carries dataLen, taken from the length combo and
                                        // not from the amount of text typed.
                                        sendBytes[index++] = (byte)dataLen;//数据长度
                                        string[] idsPart = frameID.Split(" ", false);
                                        int iIndex = 0;
                                        try
                                        {
                                            // The ID always fills bytes 4 to 7, right-aligned
                                            // behind leading zeros. "12 34" has two tokens, so i =
                                            // 0 and 1 write 0, and i = 2 and 3 write 0x12 and
                                            // 0x34, giving 00 00 12 34. With four or more tokens,
                                            // only the first four are used.
                                            for (int i = 0; i < 4; i++)
                                            {
                                                if (idsPart.Length < 4 && i < 4 - idsPart.Length)
                                                {
                                                    sendBytes[index++] = 0;
                                                }
                                                else
                                                {
                                                    sendBytes[index++] = Convert.ToByte(idsPart[iIndex], 16);
                                                    iIndex++;
                                                }
                                            }

                                        }
                                        catch
                                        {
                                            // A token that is not hex or does not fit in a byte,
                                            // such as "1FF", makes Convert.ToByte throw. The row
                                            // is skipped with a warning and nothing is sent for it
                                            // in this pass.
                                            this.Invoke(new EventHandler((s, args) =>
                                            {
                                                ShowWarningNotifier((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("帧ID输入有误，请检查数据！"), false, 2000);
                                            }));
                                            continue;
                                        }

                                        //待发送数据
                                        string[] dataPart = sendText.Split(" ", false);
                                        try
                                        {
                                            // Exactly dataLen data bytes follow the ID. Extra
                                            // tokens are ignored and missing ones become 0, so
                                            // dataLen 4 with "01 02" gives 01 02 00 00.
                                            for (int i = 0; i < dataLen; i++)
                                            {
                                                sendBytes[index++] = i < dataPart.Length ? Convert.ToByte(dataPart[i], 16) : (byte)0;
                                            }
                                        }
                                        catch
                                        {
                                            // As with the ID, one bad data token skips the whole
                                            // row for this pass.
                                            this.Invoke(new EventHandler((s, args) =>
                                            {
                                                ShowWarningNotifier((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("数据输入有误，请检查数据！"), false, 2000);
                                            }));
                                            continue;
                                        }
                                        // The end byte goes to the last array index, not directly
                                        // after the data. With dataLen 4 in a 17-byte frame, data
                                        // fills bytes 8 to 11, bytes 12 to 15 stay 0, and byte 16
                                        // is 0x7A.
                                        sendBytes[sendBytes.Length - 1] = 0x7a;
                                    }
                                    else
                                    {
                                        sendBytes[index++] = 0xaa;
                                        //选帧/遥控帧标志
                                        this.Invoke(new EventHandler((s, args) =>
                                        {
                                            int eIndex = uiPMcbEFrameList[txtId].SelectedIndex + pVal;
                                            sendBytes[index++] = (byte)eIndex;
                                            sendBytes[index++] = (byte)uiPMcbRFrameList[txtId].SelectedIndex;
                                        }));
                                        // Text mode sends the raw GB2312 bytes of the data text,
                                        // where a Chinese character takes two bytes. "A中"
                                        // therefore yields three bytes.
                                        byte[] byteDat = Encoding.GetEncoding("GB2312").GetBytes(sendText);
                                        sendBytes[index++] = (byte)dataLen;//数据长度
                                        string[] IDs = frameID.Split(" ", false);
                                        try
                                        {
                                            for (int i = 0, id = 0; i < 4; i++)
                                            {
                                                if (IDs.Length < 4 && i < 4 - IDs.Length)
                                                {
                                                    //帧ID不足四字节用0补齐
                                                    sendBytes[index++] = 0;
                                                }
                                                else
                                                {
                                                    sendBytes[index++] = Convert.ToByte(IDs[id], 16);
                                                    id++;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // A bad ID token skips the row here too, the same as
                                            // in hex mode.
                                            this.Invoke(new EventHandler((s, args) =>
                                            {
                                                ShowWarningNotifier((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("帧ID输入有误，请检查数据！"), false, 2000);
                                            }));
                                            continue;
                                        }
                                        //第13~第72字节：数据位
                                        for (int i = 0; i < dataLen; i++)
                                        {
                                            // The encoded text is cut or zero-padded to dataLen
                                            // bytes, so "AB" with dataLen 4 gives 41 42 00 00.
                                            sendBytes[index++] = i < byteDat.Length ? byteDat[i] : (byte)0;
                                        }
                                        sendBytes[sendBytes.Length - 1] = 0x7a;
                                    }

                                    //每次发送间的延时时间
                                    lock (pmWriteObject)
                                    {
                                        // The lock on pmWriteObject covers the wait, the display
                                        // and the send, so other code that locks the same object
                                        // waits through the whole interval. The delay comes before
                                        // each send, so even the first frame goes out sendInterval
                                        // ms after Send is pressed.
                                        Thread.Sleep(sendInterval);
                                        //在显示区显示数据
                                        ShowPMSRInfos(sendBytes, Languages.GetGlobalText("发送"));
                                        spd.SendByte(sendBytes);
                                    }
                                }
                            }
                            // Reached after every pass has run. The buttons are restored, and
                            // isAutoSend is left true.
                            this.Invoke(new EventHandler((s, args) =>
                            {
                                uiPMbtnSend.Enabled = true;
                                uiPMbtnStop.Enabled = false;
                            }));
                        }));
                        // Start returns at once, so the click handler ends while sending
                        // continues. The thread keeps the default IsBackground value of false.
                        thread.Start();
                        break;
                    //循环发送
                    case 1:
                        // The mode 1 worker repeats passes over ckList while isAutoSend stays
                        // true, so only Stop ends it. Unlike mode 0, it does not skip rows with
                        // empty data, and a bad token does not skip the row.
                        Thread thread1 = new Thread(new ThreadStart(() =>
                        {
                            while (isAutoSend)
                            {
                                for (int d = 0; d < ckList.Count; d++)
                                {
                                    if (!isAutoSend)
                                    {
                                        this.Invoke(new EventHandler((s, args) =>
                                        {
                                            uiPMbtnSend.Enabled = true;
                                            uiPMbtnStop.Enabled = false;
                                        }));
                                        return;
                                    }
                                    //发送项中组件下标
                                    int txtId = Convert.ToInt32(ckList[d].Text) - 1;
                                    //获取帧ID信息
                                    string frameID = uiPMtxtFrameIDList[txtId].Text.Trim();
                                    // An empty frame ID still skips the row with a warning, as in
                                    // mode 0.
                                    if (string.IsNullOrEmpty(frameID))
                                    {
                                        this.Invoke(new EventHandler((s, args) =>
                                        {
                                            ShowWarningNotifier((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("帧ID不能为空！"), false, 2000);
                                        }));
                                        continue;
                                    }
                                    string sendText = "";
                                    int pVal = 0;
                                    int dataLen = 0;
                                    // The same blocking Invoke as in mode 0 reads the data text,
                                    // the protocol offset and dataLen from the UI thread.
                                    this.Invoke(new EventHandler((s, args) =>
                                    {
                                        sendText = uiPMtxtDataList[txtId].Text.Trim();
                                        switch (uiCbProtocolList[txtId].SelectedIndex)
                                        {
                                            case 0://普通帧
                                                pVal += 0;
                                                break;
                                            case 1://遥测帧
                                                pVal += 0x80;
                                                break;
                                            case 2://遥信帧
                                                pVal += 0xc0;
                                                break;
                                        }
                                        dataLen = Convert.ToInt32(uiCbLenList[txtId].Text);//获取长度
                                    }));

                                    // The frame layout and sizes are the same as in mode 0: 0xAA,
                                    // two flag bytes, length, four ID bytes, data, and 0x7A at the
                                    // last index.
                                    byte[] sendBytes = DelegateMethod.IsCanType ? new byte[17] : new byte[73];
                                    int index = 0;
                                    if (uiPMckHEX.Checked)
                                    {
                                        sendBytes[index++] = 0xaa;
                                        //选帧/遥控帧标志
                                        this.Invoke(new EventHandler((s, args) =>
                                        {
                                            int eIndex = uiPMcbEFrameList[txtId].SelectedIndex + pVal;
                                            sendBytes[index++] = (byte)eIndex;
                                            sendBytes[index++] = (byte)uiPMcbRFrameList[txtId].SelectedIndex;
                                        }));
                                        sendBytes[index++] = (byte)dataLen;//数据长度
                                        string[] idsPart = frameID.Split(" ", false);
                                        int iIndex = 0;
                                        // Here the try wraps each ID byte on its own, so a bad
                                        // token only raises a warning. The element access
                                        // sendBytes[index++] is evaluated before Convert.ToByte
                                        // runs. index therefore still advances when the conversion
                                        // throws, the bad byte stays 0, and later bytes keep their
                                        // positions.
                                        for (int i = 0; i < 4; i++)
                                        {
                                            if (idsPart.Length < 4 && i < 4 - idsPart.Length)
                                            {
                                                sendBytes[index++] = 0;
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    sendBytes[index++] = Convert.ToByte(idsPart[iIndex], 16);
                                                }
                                                catch
                                                {
                                                    this.Invoke(new EventHandler((s, args) =>
                                                    {
                                                        ShowWarningNotifier((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("帧ID输入有误，请检查数据！"), false, 2000);
                                                    }));
                                                }
                                                iIndex++;
                                            }
                                        }

                                        //待发送数据
                                        string[] dataPart = sendText.Split(" ", false);
                                        //第13~第72字节：数据位
                                        if (string.IsNullOrEmpty(sendText))
                                        {
                                            // With empty data text, a single zero byte is written.
                                            // Because the array starts zeroed and the end byte
                                            // sits at the last index, the frame matches one with
                                            // all-zero data.
                                            sendBytes[index++] = 0;
                                        }
                                        else
                                        {
                                            // Each data token is parsed on its own. A bad one is
                                            // reported, left as 0, and the frame is still sent.
                                            for (int i = 0; i < dataLen; i++)
                                            {
                                                try
                                                {
                                                    sendBytes[index++] = i < dataPart.Length ? Convert.ToByte(dataPart[i], 16) : (byte)0;
                                                }
                                                catch
                                                {
                                                    this.Invoke(new EventHandler((s, args) =>
                                                    {
                                                        ShowWarningNotifier((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("数据输入有误，请检查数据！"), false, 2000);
                                                    }));
                                                }
                                            }
                                        }

                                        sendBytes[sendBytes.Length - 1] = 0x7a;
                                    }
                                    else
                                    {
                                        sendBytes[index++] = 0xaa;
                                        //选帧/遥控帧标志
                                        this.Invoke(new EventHandler((s, args) =>
                                        {
                                            int eIndex = uiPMcbEFrameList[txtId].SelectedIndex + pVal;
                                            sendBytes[index++] = (byte)eIndex;
                                            sendBytes[index++] = (byte)uiPMcbRFrameList[txtId].SelectedIndex;
                                        }));
                                        byte[] byteDat = Encoding.GetEncoding("GB2312").GetBytes(sendText);
                                        sendBytes[index++] = (byte)dataLen;//数据长度
                                        string[] IDs = frameID.Split(" ", false);
                                        // ID bytes get the same per-byte handling as in the hex
                                        // branch: a bad token warns, leaves 0 and keeps the
                                        // following positions.
                                        for (int i = 0, id = 0; i < 4; i++)
                                        {
                                            if (IDs.Length < 4 && i < 4 - IDs.Length)
                                            {
                                                //帧ID不足四字节用0补齐
                                                sendBytes[index++] = 0;
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    sendBytes[index++] = Convert.ToByte(IDs[id], 16);
                                                }
                                                catch
                                                {
                                                    this.Invoke(new EventHandler((s, args) =>
                                                    {
                                                        ShowWarningNotifier((txtId + 1).ToString().PadLeft(2, '0') + " " + Languages.GetGlobalText("帧ID输入有误，请检查数据！"), false, 2000);
                                                    }));
                                                }

                                                id++;
                                            }
                                        }
                                        //第13~第72字节：数据位
                                        for (int i = 0; i < dataLen; i++)
                                        {
                                            // The GB2312 bytes are cut or zero-padded to dataLen,
                                            // as in mode 0.
                                            sendBytes[index++] = i < byteDat.Length ? byteDat[i] : (byte)0;
                                        }
                                        sendBytes[sendBytes.Length - 1] = 0x7a;
                                    }

                                    //每次发送间的延时时间
                                    Thread.Sleep(sendInterval);
                                    //在显示区显示数据
                                    ShowPMSRInfos(sendBytes, Languages.GetGlobalText("发送"));
                                    // In this mode the wait and send run without taking
                                    // pmWriteObject. The frame being built is always sent before
                                    // the next isAutoSend check.
                                    spd.SendByte(sendBytes);
                                }
                            }
                            // Reached when isAutoSend is false at the end of a pass. A Stop
                            // noticed mid-pass restores the buttons at the row check instead.
                            this.Invoke(new EventHandler((s, args) =>
                            {
                                uiPMbtnSend.Enabled = true;
                                uiPMbtnStop.Enabled = false;
                            }));
                        }));
                        thread1.Start();
                        break;
                }
            }
            catch (Exception ex)
            {
                // This catch only covers the parsing done on the UI thread, such as non-numeric
                // interval or count text, and turns the buttons back. Exceptions inside the
                // started threads do not reach it.
                Debug.Print("异常位置：FrmMain ---->> uiPMbtnSend_Click，异常信息：" + ex.Message);
                uiPMbtnSend.Enabled = true;
                uiPMbtnStop.Enabled = false;
            }
        }
        /// <summary>
        /// Stop only clears the shared flags. The worker notices at its next isAutoSend check and
        /// restores the buttons itself, so they stay in the sending state until it finishes its
        /// current frame.
        /// </summary>
        private void uiPMbtnStop_Click(object sender, EventArgs e)
        {
            isAutoSend = false;
            spd.isManual = false;
        }
        /// <summary>
        /// When the hex checkbox toggles, every data box is rewritten so its text matches the way
        /// the send code will read it. Turning hex on encodes each box's text as GB2312 and passes
        /// the bytes to DECToHEX. Turning it off applies hexStrToStr to the current text.
        /// </summary>
        private void uiPMckHEX_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < uiPMtxtDataList.Count; i++)
            {
                uiPMtxtDataList[i].Text = uiPMckHEX.Checked ? DECToHEX(Encoding.GetEncoding("GB2312").GetBytes(uiPMtxtDataList[i].Text)) : hexStrToStr(uiPMtxtDataList[i].Text);
            }
        }
        /// <summary>
        /// Opens the FrmUpgrade dialog on spd.sPort. If the port is missing or closed, only a
        /// warning tip is shown.
        /// </summary>
        private void uiBtnUpgrade_Click(object sender, EventArgs e)
        {
            if (spd.sPort == null || !spd.sPort.IsOpen)
            {
                ShowWarningTip(Languages.GetGlobalText("请先选择设备！"), 1000, true);
                return;
            }
            spd.isManual = true;
            // StopDataRecThread is called before the dialog gets the port, and StartDataRecThread
            // only after the modal ShowDialog returns. The receive thread is therefore not
            // restarted while the dialog is open. isManual is set to true and is not reset by this
            // handler.
            spd.StopDataRecThread();
            FrmUpgrade frmUpgrade = new FrmUpgrade(spd.sPort);
            frmUpgrade.ShowDialog();
            spd.StartDataRecThread();
        }
        private void uiBtnLanguage_Click(object sender, EventArgs e)
        {
            // The dialog is modal, and nothing is read back from it here.
            FrmLanguage frmLanguage = new FrmLanguage();
            frmLanguage.ShowDialog();
        }
        private void uiBtnNewSoftware_Click(object sender, EventArgs e)
        {
            // Starts another process from this program's own executable path. The current window
            // stays open.
            Process.Start(Application.ExecutablePath);
        }
        private void uiBtnFilter_Click(object sender, EventArgs e)
        {
            // The dialog is modal, and nothing is read back from it here.
            FrmFilterDisplay frmFilterDisplay = new FrmFilterDisplay();
            frmFilterDisplay.ShowDialog();
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        private void uiBtnSearchData_Click(object sender, EventArgs e)
        {
            // Resetting all four indices makes a new search start from the first match and drops
            // the position that Previous and Next had reached.
            curTmIndex = 0;//重置当前行下标
            readtmIndex = 0;//重置循环下标
            curPmIndex = 0;//重置当前行下标
            readpmIndex = 0;//重置循环下标
            // The text is trimmed and upper-cased, and Contains is case-sensitive. Typing "aa 01"
            // therefore looks for the substring "AA 01" and matches only fields that hold it in
            // that case.
            string conditions = uiTxtConditions.Text.Trim().ToUpper();
            // Tab 0 searches the tM records by data. The other tab searches the pM records by data
            // or by frame ID, depending on uiCbConditions.
            if (uiTabControl1.SelectedIndex == 0)
            {
                // With no records, the search returns without showing any tip.
                if (tMSendReceiveInfosList.Count == 0)
                    return;

                // An empty condition reloads the full list into the grid and counts as success.
                // tmList keeps its old contents, but Previous and Next ignore it while the
                // condition is empty.
                if (string.IsNullOrEmpty(conditions))
                {
                    LoadTMSendReceiveData(tMSendReceiveInfosList);
                    ShowSuccessTip(Languages.GetGlobalText("数据搜索成功！"), 1000, true);
                    return;
                }
                // tmList becomes the match list that Previous and Next walk. When it is empty,
                // they do nothing.
                tmList = tMSendReceiveInfosList.Where(x => x.tDataHEX.Contains(conditions)).ToList();
                if (tmList.Count == 0)
                {
                    LoadTMSendReceiveData(tMSendReceiveInfosList);
                    ShowWarningTip(Languages.GetGlobalText("没有找到数据：") + conditions, 1000, true);
                    return;
                }
                // The grid row is taken as tId - 1, so this relies on row n of uiDgvTM holding the
                // record whose tId is n + 1. readtmIndex is 0 here, so the first match is
                // selected. Setting CurrentCell makes the grid scroll that row into view.
                curTmIndex = tmList[readtmIndex].tId - 1;
                //先刷新datagridview
                uiDgvTM.Refresh();
                //清除DataGridView中所有选中行
                uiDgvTM.ClearSelection();
                //将第curIndex行设置为所选行
                uiDgvTM.Rows[curTmIndex].Selected = true;
                //定位焦点
                uiDgvTM.CurrentCell = uiDgvTM.Rows[curTmIndex].Cells[3];
                //让当前行获取焦点
                uiDgvTM.CurrentRow.Selected = true;
            }
            else
            {
                if (pMSendReceiveInfosList.Count == 0)
                    return;

                if (string.IsNullOrEmpty(conditions))
                {
                    LoadPMSendReceiveData(pMSendReceiveInfosList);
                    ShowSuccessTip(Languages.GetGlobalText("数据搜索成功！"), 1000, true);
                    return;
                }
                // Index 0 matches on the data hex text and focuses column 7. Any other index
                // matches on pFrameID and focuses column 3.
                if (uiCbConditions.SelectedIndex == 0)
                {
                    pmList = pMSendReceiveInfosList.Where(x => x.pDataHEX.Contains(conditions)).ToList();
                    if (pmList.Count == 0)
                    {
                        LoadPMSendReceiveData(pMSendReceiveInfosList);
                        ShowWarningTip(Languages.GetGlobalText("没有找到数据：") + conditions, 1000, true);
                        return;
                    }
                    // The same row rule applies as on the tM tab: pId n is expected on grid row n
                    // - 1.
                    curPmIndex = pmList[readpmIndex].pId - 1;
                    //先刷新datagridview
                    uiDgvPM.Refresh();
                    //清除DataGridView中所有选中行
                    uiDgvPM.ClearSelection();
                    //将第curIndex行设置为所选行
                    uiDgvPM.Rows[curPmIndex].Selected = true;
                    //定位焦点
                    uiDgvPM.CurrentCell = uiDgvPM.Rows[curPmIndex].Cells[7];
                    //让当前行获取焦点
                    uiDgvPM.CurrentRow.Selected = true;
                }
                else
                {
                    pmList = pMSendReceiveInfosList.Where(x => x.pFrameID.Contains(conditions)).ToList();
                    if (pmList.Count == 0)
                    {
                        LoadPMSendReceiveData(pMSendReceiveInfosList);
                        ShowWarningTip(Languages.GetGlobalText("没有找到ID：") + conditions, 1000, true);
                        return;
                    }
                    // pmList[0] is the same entry that readpmIndex 0 would pick.
                    curPmIndex = pmList[0].pId - 1;
                    //先刷新datagridview
                    uiDgvPM.Refresh();
                    //清除DataGridView中所有选中行
                    uiDgvPM.ClearSelection();
                    //将第curIndex行设置为所选行
                    uiDgvPM.Rows[curPmIndex].Selected = true;
                    //定位焦点
                    uiDgvPM.CurrentCell = uiDgvPM.Rows[curPmIndex].Cells[3];
                    //让当前行获取焦点
                    uiDgvPM.CurrentRow.Selected = true;
                }
            }
            // Reached only after a match was selected on either tab. The early returns show their
            // own tips.
            ShowSuccessTip(Languages.GetGlobalText("数据搜索成功！"), 1000, true);
        }

        /// <summary>
        /// 上一个
        /// </summary>
        private void uiBtnPrevious_Click(object sender, EventArgs e)
        {
            // Only whether the condition is empty is checked; the list is not filtered again.
            // Editing the box without pressing Search keeps stepping through the earlier matches.
            string conditions = uiTxtConditions.Text.Trim().ToUpper();
            if (uiTabControl1.SelectedIndex == 0)
            {
                if (!string.IsNullOrEmpty(conditions) && tmList != null && tmList.Count != 0)
                {
                    foreach (DataGridViewRow row in uiDgvTM.SelectedRows)
                    {
                        row.Selected = false;
                    }
                    try
                    {
                        // Stepping below 0 makes the list indexer throw, and the catch wraps to
                        // the last match. With 3 matches, Previous from index 0 lands on index 2.
                        readtmIndex--;
                        curTmIndex = tmList[readtmIndex].tId - 1;
                    }
                    catch
                    {
                        readtmIndex = tmList.Count - 1;
                        curTmIndex = tmList[readtmIndex].tId - 1;
                        //先刷新datagridview
                        uiDgvTM.Refresh();
                        //清除DataGridView中所有选中行
                        uiDgvTM.ClearSelection();
                        //将第curIndex行设置为所选行
                        uiDgvTM.Rows[curTmIndex].Selected = true;
                        //定位焦点
                        uiDgvTM.CurrentCell = uiDgvTM.Rows[curTmIndex].Cells[3];
                        //让当前行获取焦点
                        uiDgvTM.CurrentRow.Selected = true;
                        return;
                    }
                    //先刷新datagridview
                    uiDgvTM.Refresh();
                    //清除DataGridView中所有选中行
                    uiDgvTM.ClearSelection();
                    //将第curIndex行设置为所选行
                    uiDgvTM.Rows[curTmIndex].Selected = true;
                    //定位焦点
                    uiDgvTM.CurrentCell = uiDgvTM.Rows[curTmIndex].Cells[3];
                    //让当前行获取焦点
                    uiDgvTM.CurrentRow.Selected = true;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(conditions) && pmList != null && pmList.Count != 0)
                {
                    foreach (DataGridViewRow row in uiDgvPM.SelectedRows)
                    {
                        row.Selected = false;
                    }
                    try
                    {
                        // The pM list wraps the same way. Previous and Next focus column 7 even
                        // when pmList came from a frame ID search, which focused column 3.
                        readpmIndex--;
                        curPmIndex = pmList[readpmIndex].pId - 1;
                    }
                    catch
                    {
                        readpmIndex = pmList.Count - 1;
                        curPmIndex = pmList[readpmIndex].pId - 1;
                        //先刷新datagridview
                        uiDgvPM.Refresh();
                        //清除DataGridView中所有选中行
                        uiDgvPM.ClearSelection();
                        //将第curIndex行设置为所选行
                        uiDgvPM.Rows[curPmIndex].Selected = true;
                        //定位焦点
                        uiDgvPM.CurrentCell = uiDgvPM.Rows[curPmIndex].Cells[7];
                        //让当前行获取焦点
                        uiDgvPM.CurrentRow.Selected = true;
                        return;
                    }
                    //先刷新datagridview
                    uiDgvPM.Refresh();
                    //清除DataGridView中所有选中行
                    uiDgvPM.ClearSelection();
                    //将第curIndex行设置为所选行
                    uiDgvPM.Rows[curPmIndex].Selected = true;
                    //定位焦点
                    uiDgvPM.CurrentCell = uiDgvPM.Rows[curPmIndex].Cells[7];
                    //让当前行获取焦点
                    uiDgvPM.CurrentRow.Selected = true;
                }
            }
        }

        /// <summary>
        /// 下一个
        /// </summary>
        private void uiBtnNext_Click(object sender, EventArgs e)
        {
            string conditions = uiTxtConditions.Text.Trim().ToUpper();
            if (uiTabControl1.SelectedIndex == 0)
            {
                if (!string.IsNullOrEmpty(conditions) && tmList != null && tmList.Count != 0)
                {
                    foreach (DataGridViewRow row in uiDgvTM.SelectedRows)
                    {
                        row.Selected = false;
                    }
                    try
                    {
                        // Stepping past the last match throws, and the catch wraps to index 0.
                        // With 3 matches, Next from index 2 goes back to index 0.
                        readtmIndex++;
                        curTmIndex = tmList[readtmIndex].tId - 1;
                    }
                    catch
                    {
                        // Only the tM tab shows the 已经是最后一个 tip on wrapping. The pM tab wraps
                        // silently.
                        readtmIndex = 0;
                        curTmIndex = tmList[readtmIndex].tId - 1;
                        ShowWarningTip(Languages.GetGlobalText("已经是最后一个！"), 1000, true);
                        //先刷新datagridview
                        uiDgvTM.Refresh();
                        //清除DataGridView中所有选中行
                        uiDgvTM.ClearSelection();
                        //将第curIndex行设置为所选行
                        uiDgvTM.Rows[curTmIndex].Selected = true;
                        //定位焦点
                        uiDgvTM.CurrentCell = uiDgvTM.Rows[curTmIndex].Cells[3];
                        //让当前行获取焦点
                        uiDgvTM.CurrentRow.Selected = true;
                        return;
                    }
                    //先刷新datagridview
                    uiDgvTM.Refresh();
                    //清除DataGridView中所有选中行
                    uiDgvTM.ClearSelection();
                    //将第curIndex行设置为所选行
                    uiDgvTM.Rows[curTmIndex].Selected = true;
                    //定位焦点
                    uiDgvTM.CurrentCell = uiDgvTM.Rows[curTmIndex].Cells[3];
                    //让当前行获取焦点
                    uiDgvTM.CurrentRow.Selected = true;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(conditions) && pmList != null && pmList.Count != 0)
                {
                    foreach (DataGridViewRow row in uiDgvPM.SelectedRows)
                    {
                        row.Selected = false;
                    }
                    try
                    {
                        // The pM list wraps to index 0 the same way. Column 7 gets focus whichever
                        // kind of search built pmList.
                        readpmIndex++;
                        curPmIndex = pmList[readpmIndex].pId - 1;
                    }
                    catch
                    {
                        readpmIndex = 0;
                        curPmIndex = pmList[readpmIndex].pId - 1;
                        //先刷新datagridview
                        uiDgvPM.Refresh();
                        //清除DataGridView中所有选中行
                        uiDgvPM.ClearSelection();
                        //将第curIndex行设置为所选行
                        uiDgvPM.Rows[curPmIndex].Selected = true;
                        //定位焦点
                        uiDgvPM.CurrentCell = uiDgvPM.Rows[curPmIndex].Cells[7];
                        //让当前行获取焦点
                        uiDgvPM.CurrentRow.Selected = true;
                        return;
                    }
                    //先刷新datagridview
                    uiDgvPM.Refresh();
                    //清除DataGridView中所有选中行
                    uiDgvPM.ClearSelection();
                    //将第curIndex行设置为所选行
                    uiDgvPM.Rows[curPmIndex].Selected = true;
                    //定位焦点
                    uiDgvPM.CurrentCell = uiDgvPM.Rows[curPmIndex].Cells[7];
                    //让当前行获取焦点
                    uiDgvPM.CurrentRow.Selected = true;
                }
            }
        }
        /// <summary>
        ///加载少量数据,在datagridview中展示
        /// </summary>
        /// <param name="pMSendReceiveInfosList"></param>
        private void LoadPMSendReceiveData(List<PMSendReceiveInfos> pMSendReceiveInfosList)
        {
            // The body runs through Invoke, so a worker thread can call this method, and the
            // caller waits until the grid is rebuilt. The parameter shadows the field of the same
            // name, so the list passed in is the one shown.
            this.Invoke(new EventHandler((sender, e) =>
            {
                // The grid is emptied and refilled with one row per record in list order. The
                // search code's tId - 1 and pId - 1 row lookups depend on this order matching the
                // ids.
                if (uiDgvPM.Rows.Count > 0)
                    uiDgvPM.Rows.Clear();
                for (int i = 0; i < pMSendReceiveInfosList.Count; i++)
                {
                    int n = uiDgvPM.Rows.Add();
                    uiDgvPM.Rows[n].Cells["pId"].Value = pMSendReceiveInfosList[i].pId;
                    uiDgvPM.Rows[n].Cells["pType"].Value = pMSendReceiveInfosList[i].pType;
                    // The type cell is dark green when pType equals the localized "发送" text, and
                    // dark red otherwise.
                    uiDgvPM.Rows[n].Cells["pType"].Style.BackColor = pMSendReceiveInfosList[i].pType.Equals(Languages.GetGlobalText("发送")) ? System.Drawing.Color.DarkGreen : System.Drawing.Color.DarkRed;
                    uiDgvPM.Rows[n].Cells["pTime"].Value = pMSendReceiveInfosList[i].pTime;
                    uiDgvPM.Rows[n].Cells["pEFrameFlag"].Value = pMSendReceiveInfosList[i].pEFrameFlag;
                    uiDgvPM.Rows[n].Cells["pRFrameFlag"].Value = pMSendReceiveInfosList[i].pRFrameFlag;
                    uiDgvPM.Rows[n].Cells["pFrameID"].Value = pMSendReceiveInfosList[i].pFrameID;
                    uiDgvPM.Rows[n].Cells["pDataLength"].Value = pMSendReceiveInfosList[i].pDataLength;
                    // The pData column gets the hex text and pData1 the ASCII text of the same
                    // record.
                    uiDgvPM.Rows[n].Cells["pData"].Value = pMSendReceiveInfosList[i].pDataHEX;
                    uiDgvPM.Rows[n].Cells["pData1"].Value = pMSendReceiveInfosList[i].pDataASCII;
                }
                // The selection is cleared so that no row is left selected after the reload.
                uiDgvPM.ClearSelection();
            }));
        }
    }
}
