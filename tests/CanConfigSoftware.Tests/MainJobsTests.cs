/*
 * Runs the main window's jobs from end to end over the serial adapter that the class fixture
 * shares. It covers the debug-assistant tab, the CAN tab in single and automatic modes, receive
 * parsing, filters, counters, copy, search and recording to a spreadsheet. Every test goes through
 * Connected. Connected starts a fresh window with no saved presets, connects to the fixture's
 * port, runs the job and then stops both send loops and closes the port. Frames arrive either as
 * the echo that follows each send or fed directly through DelegateMethod.ProcessReceiveInfo, using
 * Frame to build the byte layout the window parses.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CanConfigSoftware.SunnyUI;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using Xunit;
using static CanConfigSoftware.Tests.MainWindowTests;

namespace CanConfigSoftware.Tests
{
    /// <summary>The main window's jobs, run as a user runs them against the adapter stand-in.</summary>
    public class MainJobsTests : IClassFixture<MainWindowTests.FdAdapter>
    {
        /// <summary>
        /// xUnit creates one adapter per test class and disposes it after the last test, so every
        /// test here shares its port.
        /// </summary>
        private readonly Adapter adapter;

        public MainJobsTests(MainWindowTests.FdAdapter fixture)
        {
            adapter = fixture.Adapter;
        }

        /// <summary>
        /// The filter list is static, and saved preset files would be restored at start, so both
        /// are cleared before the window is made. The finally block presses both Stop buttons
        /// before Stop closes the port and the window. This halts any send loop that a failed
        /// assertion left running.
        /// </summary>
        private void Connected(Action<FrmMain> job)
        {
            Ui.Run(() =>
            {
                DelegateMethod.recFilterDisplayList.Clear();
                ClearSaved();
                var frm = Start();
                try
                {
                    Connect(frm, adapter.Port);
                    Assert.Equal("在线", Ui.Find<UILabel>(frm, "uilblState").Text);
                    job(frm);
                }
                finally
                {
                    Ui.Find<UIButton>(frm, "uiTMbtnStop").PerformClick();
                    Ui.Find<UIButton>(frm, "uiPMbtnStop").PerformClick();
                    Stop(frm);
                }
            });
        }

        /// <summary>
        /// Reads one column of every row as strings, giving null for an empty cell.
        /// </summary>
        private static string[] Rows(DataGridView grid, string column)
            => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value?.ToString()).ToArray();

        [Fact]
        public void DebugAssistantSendsARowInHexOrTextAndShowsWhatComesBack()
        {
            Connected(frm =>
            {
                // Tab 0 is the debug assistant, whose controls and grid carry the TM prefix.
                Ui.Find<UITabControl>(frm, "uiTabControl1").SelectedIndex = 0;
                var grid = Ui.Find<UIDataGridView>(frm, "uiDgvTM");
                var hex = Ui.Find<UICheckBox>(frm, "uiTMckHEX");
                var row = Ui.Find<UITextBox>(frm, "uiTMtxt01");
                Ui.Find<UICheckBox>(frm, "uiTMck01").Checked = true;
                hex.Checked = true;
                row.Text = "41 42";
                Ui.Find<UIButton>(frm, "uiTMbtnSend01").PerformClick();
                // A send adds its own row and then a row for the bytes that come back, two rows in
                // all.
                Assert.True(Ui.WaitFor(() => grid.Rows.Count == 2));
                Assert.Equal(new[] { "发送", "接收" }, Rows(grid, "tType"));
                Assert.Equal(new[] { "41 42", "41 42" }, Rows(grid, "tDataHEX"));
                // The received row also shows the bytes as text: 0x41 0x42 reads as AB.
                Assert.Equal("AB", Rows(grid, "tDataASCII")[1]);

                // The HEX box turns the rows' text into characters and back.
                hex.Checked = false;
                // Unchecking HEX rewrites the row in place, from bytes to characters.
                Assert.Equal("AB", row.Text);
                // With the newline box checked a send appends CR LF. The text AB therefore goes
                // out as 41 42 0D 0A, and its echo is the fourth row.
                Ui.Find<UICheckBox>(frm, "uiTMckSendNewLien").Checked = true;
                Ui.Find<UIButton>(frm, "uiTMbtnSend01").PerformClick();
                Assert.True(Ui.WaitFor(() => grid.Rows.Count == 4), string.Join("|", Rows(grid, "tDataHEX")));
                Assert.Equal("41 42 0D 0A", Rows(grid, "tDataHEX")[3]);
                // Checking HEX again turns the characters back into bytes, without the appended
                // newline.
                hex.Checked = true;
                Assert.Equal("41 42", row.Text);

                // An empty row warns and sends nothing.
                Ui.Find<UICheckBox>(frm, "uiTMck02").Checked = true;
                Ui.Find<UIButton>(frm, "uiTMbtnSend02").PerformClick();
                Assert.True(Ui.TipShown("数据不能为空！"));
                // The condition never holds. The call only gives a send that must not happen the
                // time to show up before the row count is checked.
                Ui.WaitFor(() => false, 300);
                Assert.Equal(4, grid.Rows.Count);

                // A two-byte GB2312 character turns back whole.
                row.Text = "D6 D0";
                hex.Checked = false;
                Assert.Equal("中", row.Text);
            });
        }

        [Fact]
        public void DebugAssistantAutoSendRunsItsTimesOrLoopsUntilStopped()
        {
            Connected(frm =>
            {
                Ui.Find<UITabControl>(frm, "uiTabControl1").SelectedIndex = 0;
                var grid = Ui.Find<UIDataGridView>(frm, "uiDgvTM");
                Ui.Find<UICheckBox>(frm, "uiTMckHEX").Checked = true;
                // Click raises the box's click event. The first click checks all twenty rows and
                // the second clears them all again.
                Click(Ui.Find<UICheckBox>(frm, "uiTMckAll"));
                // Row boxes are named with a two-digit index, from uiTMck01 to uiTMck20.
                Assert.All(Enumerable.Range(1, 20), i => Assert.True(Ui.Find<UICheckBox>(frm, $"uiTMck{i:00}").Checked));
                Click(Ui.Find<UICheckBox>(frm, "uiTMckAll"));
                Ui.Find<UICheckBox>(frm, "uiTMck01").Checked = true;
                Ui.Find<UICheckBox>(frm, "uiTMck02").Checked = true;
                Ui.Find<UITextBox>(frm, "uiTMtxt01").Text = "01";
                // The doubled space is kept in the grid as typed, but the log check below shows it
                // adds no byte.
                Ui.Find<UITextBox>(frm, "uiTMtxt02").Text = "02  0B";
                // Two checked rows sent two times each should give four sends.
                Ui.Find<UITextBox>(frm, "uiTMtxtSendTimes").Text = "2";
                // An interval that is not a number sends nothing and leaves Send usable.
                Ui.Find<UITextBox>(frm, "uiTMtxtSendInterval").Text = "x";
                var send = Ui.Find<UIButton>(frm, "uiTMbtnSend");
                send.PerformClick();
                Assert.True(send.Enabled);
                Ui.Find<UITextBox>(frm, "uiTMtxtSendInterval").Text = "20";
                Ui.Find<UIHeaderButton>(frm, "uiBtnShowLogs").PerformClick();
                var logs = Ui.Find<UITextBox>(Ui.OpenForm<FrmLogs>(), "uiTxtLogs");
                // Send stays disabled while the run lasts and is enabled again when it ends.
                send.PerformClick();
                Assert.True(Ui.WaitFor(() => send.Enabled));
                Ui.WaitFor(() => false, 500);
                // The query is lazy, so each later use reads the grid afresh and counts only the
                // sent rows.
                var sent = grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells["tType"].Value == "发送").Select(r => (string)r.Cells["tDataHEX"].Value);
                // Here each checked row is sent its full number of times before the next row: 01
                // twice, then 02 0B twice.
                Assert.Equal(new[] { "01", "01", "02  0B", "02  0B" }, sent);
                // The doubled space adds no byte.
                Assert.Contains(logs.Text.Split(new[] { "\r\n" }, StringSplitOptions.None), l => l.EndsWith("发送：02 0B"));

                // Mode 1 loops until Stop. Reaching eight sent rows means the loop added at least
                // four to the four above.
                Ui.Find<UIComboBox>(frm, "uiTMcbSendMode").SelectedIndex = 1;
                send.PerformClick();
                Assert.True(Ui.WaitFor(() => sent.Count() >= 8));
                Ui.Find<UIButton>(frm, "uiTMbtnStop").PerformClick();
                Assert.True(Ui.WaitFor(() => send.Enabled));
                // Once stopped, the sent count must stay the same through the pause that follows.
                var count = sent.Count();
                Ui.WaitFor(() => false, 300);
                Assert.Equal(count, sent.Count());
            });
        }

        /// <summary>
        /// Each case picks the frame kind, the remote flag, the protocol and the length by index,
        /// and gives the texts the grid must show for them. The FD cases use lengths above classic
        /// CAN's eight bytes.
        /// </summary>
        [Theory]
        [InlineData(0, 0, 0, 8, "标准帧", "数据帧", "CAN")]
        [InlineData(1, 1, 1, 12, "扩展帧", "远程帧", "FD")]
        [InlineData(1, 0, 2, 64, "扩展帧", "数据帧", "FD|BRS")]
        public void CanTabSendsAFrameAndShowsTheEchoWithTheSameFields(int eFrame, int rFrame, int protocol, int len, string eText, string rText, string pText)
        {
            Connected(frm =>
            {
                var grid = Ui.Find<UIDataGridView>(frm, "uiDgvPM");
                Ui.Find<UICheckBox>(frm, "uiPMck01").Checked = true;
                Ui.Find<UIComboBox>(frm, "uiPMcbEFrame01").SelectedIndex = eFrame;
                Ui.Find<UIComboBox>(frm, "uiPMcbRFrame01").SelectedIndex = rFrame;
                Ui.Find<UIComboBox>(frm, "uiCbProtocol1").SelectedIndex = protocol;
                Ui.Find<UIComboBox>(frm, "uiCbLen1").Text = len.ToString();
                // The ID is typed as two bytes and shown padded on the left to four.
                Ui.Find<UITextBox>(frm, "uiPMtxtFrameID01").Text = "12 34";
                Ui.Find<UITextBox>(frm, "uiPMtxt01").Text = "11 22 33";
                Ui.Find<UIButton>(frm, "uiPMbtnSend01").PerformClick();
                Assert.True(Ui.WaitFor(() => grid.Rows.Count == 2));
                // The data is padded with zero bytes up to the chosen length. For length 8, the
                // three typed bytes are followed by five 00s.
                var data = string.Join(" ", new[] { "11", "22", "33" }.Concat(Enumerable.Repeat("00", len - 3)));
                // The send row and its echo must both carry exactly these fields.
                foreach (DataGridViewRow r in grid.Rows)
                {
                    Assert.Equal(("00 00 12 34", eText, rText, pText, len.ToString(), data),
                        ((string)r.Cells["pFrameID"].Value, (string)r.Cells["pEFrameFlag"].Value, (string)r.Cells["pRFrameFlag"].Value,
                         (string)r.Cells["pProtocol"].Value, (string)r.Cells["pDataLength"].Value, (string)r.Cells["pData"].Value));
                }
                Assert.Equal(new[] { "发送", "接收" }, Rows(grid, "pType"));
            });
        }
    
        /// <summary>
        /// Builds a 73-byte received frame. Byte 0 is 0xAA and byte 72 is 0x7A. Byte 3 holds the
        /// data length, bytes 6 and 7 the ID with the high byte first, and the data starts at byte
        /// 8. All other bytes stay zero. Only two ID bytes are written, so an ID above 0xFFFF loses
        /// its upper bits. Frame(0x123, 0x11, 0x22) gives f[3]=2, f[6]=0x01, f[7]=0x23 and 11 22 at
        /// bytes 8 and 9, shown as ID 00 00 01 23.
        /// </summary>
        private static byte[] Frame(int id, params byte[] data)
        {
            var f = new byte[73];
            f[0] = 0xAA; f[3] = (byte)data.Length;
            f[6] = (byte)(id >> 8); f[7] = (byte)id;
            data.CopyTo(f, 8);
            f[72] = 0x7A;
            return f;
        }

        [Fact]
        public void CanTabSendsInAutoModesParsesSplitFramesAndWarnsOnAnEmptyId()
        {
            Connected(frm =>
            {
                var grid = Ui.Find<UIDataGridView>(frm, "uiDgvPM");
                // A frame that arrives split across reads is still parsed.
                var frame = Frame(0x123, 0x11, 0x22);
                DelegateMethod.ProcessReceiveInfo(frame.Take(30).ToArray());
                Assert.Equal(0, grid.Rows.Count);
                // The rest completes the buffered frame, which then shows as a single row.
                DelegateMethod.ProcessReceiveInfo(frame.Skip(30).ToArray());
                Assert.Equal(("00 00 01 23", "11 22"), ((string)grid.Rows[0].Cells["pFrameID"].Value, (string)grid.Rows[0].Cells["pData"].Value));
                Ui.Find<UIButton>(frm, "uiBtnClearDgv").PerformClick();

                Ui.Find<UICheckBox>(frm, "uiPMck01").Checked = true;
                // Checked row 1 has no frame ID yet, so its send warns and sends nothing.
                Ui.Find<UIButton>(frm, "uiPMbtnSend01").PerformClick();
                Assert.True(Ui.TipShown("帧ID不能为空！"));

                Ui.Find<UICheckBox>(frm, "uiPMck02").Checked = true;
                Ui.Find<UITextBox>(frm, "uiPMtxtFrameID01").Text = "01";
                Ui.Find<UITextBox>(frm, "uiPMtxt01").Text = "AA";
                Ui.Find<UITextBox>(frm, "uiPMtxtFrameID02").Text = "02";
                Ui.Find<UITextBox>(frm, "uiPMtxt02").Text = "BB";
                // Two checked rows with two times each should give four sends.
                Ui.Find<UITextBox>(frm, "uiPMtxtSendTimes").Text = "2";
                // An interval that is not a number sends nothing and leaves Send usable.
                Ui.Find<UITextBox>(frm, "uiPMtxtSendInterval").Text = "x";
                var send = Ui.Find<UIButton>(frm, "uiPMbtnSend");
                send.PerformClick();
                Assert.True(send.Enabled);
                Ui.Find<UITextBox>(frm, "uiPMtxtSendInterval").Text = "20";
                var sent = grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells["pType"].Value == "发送").Select(r => (string)r.Cells["pFrameID"].Value);
                send.PerformClick();
                // On this tab the rows take turns: each round sends row 1 and then row 2, giving
                // 01, 02, 01, 02, unlike the debug tab.
                Assert.True(Ui.WaitFor(() => send.Enabled && sent.Count() == 4));
                Assert.Equal(new[] { "00 00 00 01", "00 00 00 02", "00 00 00 01", "00 00 00 02" }, sent);
                // Each of the four sends is followed by its echo, eight rows in all.
                Assert.True(Ui.WaitFor(() => grid.Rows.Count == 8));

                Ui.Find<UIComboBox>(frm, "uiPMcbSendMode").SelectedIndex = 1;
                send.PerformClick();
                // Loop mode: ten sent rows, four of them from the run above, means the loop sent
                // at least six more.
                Assert.True(Ui.WaitFor(() => sent.Count() >= 10));
                Ui.Find<UIButton>(frm, "uiPMbtnStop").PerformClick();
                Assert.True(Ui.WaitFor(() => send.Enabled));
                var count = sent.Count();
                Ui.WaitFor(() => false, 300);
                Assert.Equal(count, sent.Count());
            });
        }

        [Fact]
        public void FilterRulesDecideWhichReceivedFramesShow()
        {
            Connected(frm =>
            {
                var grid = Ui.Find<UIDataGridView>(frm, "uiDgvPM");
                // The filter window is filled in as it appears: standard frames with IDs 0x100 to
                // 0x1FF and type index 0, which the dialog tests store as cType true.
                Ui.WhenShown(f => f is FrmFilterDisplay, f =>
                {
                    Ui.Find<UITextBox>(f, "uiTxtMinId").Text = "100";
                    Ui.Find<UITextBox>(f, "uiTxtMaxId").Text = "1FF";
                    Ui.Find<UIComboBox>(f, "uiCbEFrame").SelectedIndex = 0;
                    Ui.Find<UIComboBox>(f, "uiCbType").SelectedIndex = 0;
                    Ui.Find<UIButton>(f, "uiBtnAdd").PerformClick();
                    f.Close();
                });
                Ui.Find<UIButton>(frm, "uiBtnFilter").PerformClick();
                Assert.Single(DelegateMethod.recFilterDisplayList);

                DelegateMethod.ProcessReceiveInfo(Frame(0x123, 1));
                DelegateMethod.ProcessReceiveInfo(Frame(0x234, 2));
                var standard = Frame(0x1AB, 3);
                standard[1] = 1; // 扩展帧
                DelegateMethod.ProcessReceiveInfo(standard);
                // Only 0x123 is both in range and standard. 0x234 is out of range and the 0x1AB
                // frame is extended, so neither shows.
                Assert.Equal(new[] { "00 00 01 23" }, Rows(grid, "pFrameID"));
                // The rule list is static, so it is emptied for later tests.
                DelegateMethod.recFilterDisplayList.Clear();
            });
        }

        [Fact]
        public void DisplayToolsClearShowSendStopReceiveCountAndCopy()
        {
            Connected(frm =>
            {
                var grid = Ui.Find<UIDataGridView>(frm, "uiDgvPM");
                Ui.Find<UIButton>(frm, "uiBtnClearDgv").PerformClick();
                // The counter label has no PerformClick, so Click raises its click to reset both
                // counters.
                Click(Ui.Find<UILabel>(frm, "uiBtnClear"));
                Assert.Equal("发送帧数：0", Ui.Find<UILabel>(frm, "uiSendFrame").Text);
                Ui.Find<UICheckBox>(frm, "uiPMck01").Checked = true;
                Ui.Find<UITextBox>(frm, "uiPMtxtFrameID01").Text = "05";
                Ui.Find<UITextBox>(frm, "uiPMtxt01").Text = "01 02";
                var send = Ui.Find<UIButton>(frm, "uiPMbtnSend01");

                // With show-send off only the echo is listed, yet the send counter still counts
                // the send.
                Ui.Find<UICheckBox>(frm, "uiCkShowSend").Checked = false;
                send.PerformClick();
                Assert.True(Ui.WaitFor(() => grid.Rows.Count == 1));
                Assert.Equal("接收", grid.Rows[0].Cells["pType"].Value);
                Assert.True(Ui.WaitFor(() => Ui.Find<UILabel>(frm, "uiRecFrame").Text == "接收帧数：1"));
                Assert.Equal("发送帧数：1", Ui.Find<UILabel>(frm, "uiSendFrame").Text);

                Ui.Find<UICheckBox>(frm, "uiCkShowSend").Checked = true;
                // With stop-receive on, the echo is counted but not listed. The grid therefore
                // gains only the send row, after the earlier received row.
                Ui.Find<UICheckBox>(frm, "uiCkStopReceive").Checked = true;
                send.PerformClick();
                Assert.True(Ui.WaitFor(() => Ui.Find<UILabel>(frm, "uiRecFrame").Text == "接收帧数：2"));
                Assert.Equal(new[] { "接收", "发送" }, Rows(grid, "pType"));

                // Right-click 复制 puts the selected rows on the clipboard.
                grid.Rows[1].Selected = true;
                // The mouse-down handler is private, so reflection hands it a right-button press
                // before the first context-menu item, 复制, is clicked.
                typeof(FrmMain).GetMethod("uiDgvPM_MouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(frm, new object[] { grid, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                frm.Controls.Find("uiDgvPM", true)[0].ContextMenuStrip.Items[0].PerformClick();
                // Row 1 is the send of ID 05, shown padded as 00 00 00 05.
                Assert.Contains("00 00 00 05", Clipboard.GetText());

                // The counters and then the grid are cleared back to zero.
                Click(Ui.Find<UILabel>(frm, "uiBtnClear"));
                Assert.Equal(("发送帧数：0", "接收帧数：0"), (Ui.Find<UILabel>(frm, "uiSendFrame").Text, Ui.Find<UILabel>(frm, "uiRecFrame").Text));
                Ui.Find<UIButton>(frm, "uiBtnClearDgv").PerformClick();
                Assert.Equal(0, grid.Rows.Count);
            });
        }

        [Fact]
        public void SearchFindsByDataOrIdWrapsAndReloadsOnAMiss()
        {
            Connected(frm =>
            {
                var grid = Ui.Find<UIDataGridView>(frm, "uiDgvPM");
                // Three received frames: data AB at IDs 0x10 and 0x30, and CD at 0x20.
                foreach (var (id, d) in new[] { (0x10, (byte)0xAB), (0x20, (byte)0xCD), (0x30, (byte)0xAB) })
                    DelegateMethod.ProcessReceiveInfo(Frame(id, d));
                var text = Ui.Find<UITextBox>(frm, "uiTxtConditions");
                // Gives the index of the one selected row. Single throws if no row or several rows
                // are selected.
                var selected = new Func<int>(() => grid.SelectedRows.Cast<DataGridViewRow>().Single().Index);

                // Condition 0 searches the data. The lowercase ab still matches AB, in rows 0 and
                // 2.
                Ui.Find<UIComboBox>(frm, "uiCbConditions").SelectedIndex = 0;
                text.Text = "ab";
                Ui.Find<UISymbolButton>(frm, "uiBtnSearchData").PerformClick();
                Assert.True(Ui.TipShown("数据搜索成功！"));
                Assert.Equal(0, selected());
                // Next moves to the following match and wraps from row 2 back to row 0. Previous
                // wraps the other way.
                Ui.Find<UISymbolButton>(frm, "uiBtnNext").PerformClick();
                Assert.Equal(2, selected());
                Ui.Find<UISymbolButton>(frm, "uiBtnNext").PerformClick();
                Assert.Equal(0, selected());
                Ui.Find<UISymbolButton>(frm, "uiBtnPrevious").PerformClick();
                Assert.Equal(2, selected());

                // Condition 1 searches IDs, and 00 20 matches the padded 00 00 00 20 in row 1.
                Ui.Find<UIComboBox>(frm, "uiCbConditions").SelectedIndex = 1;
                text.Text = "00 20";
                Ui.Find<UISymbolButton>(frm, "uiBtnSearchData").PerformClick();
                Assert.Equal(1, selected());

                // A miss reports the ID, reloads all three rows and leaves nothing selected.
                text.Text = "77";
                Ui.Find<UISymbolButton>(frm, "uiBtnSearchData").PerformClick();
                Assert.True(Ui.TipShown("没有找到ID：77"));
                Assert.Equal(3, grid.Rows.Count);
                Assert.Empty(grid.SelectedRows);
            });
        }

        /// <summary>The frame IDs in a file exported by 停止记录, read back with NPOI.</summary>
        private static string[] RecordedIds(string path)
        {
            // Visits every row of the first sheet, LastRowNum being the index of the last row, and
            // skips missing rows. It keeps the cells that start with 00 00 00, which are the IDs
            // of the frames used here, all below 0x100.
            using (var file = System.IO.File.OpenRead(path))
            {
                var sheet = new NPOI.XSSF.UserModel.XSSFWorkbook(file).GetSheetAt(0);
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(i => sheet.GetRow(i)).Where(r => r != null)
                    .SelectMany(r => r.Cells.Select(c => c.ToString())).Where(v => v.StartsWith("00 00 00")).ToArray();
            }
        }

        [Fact]
        public void RecordingExportsTheRecordedRowsToTheChosenFile()
        {
            Connected(frm =>
            {
                var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "can-record.xls");
                System.IO.File.Delete(path);
                var record = Ui.Find<UIHeaderButton>(frm, "uiBtnStartRecords");
                // A frame received before recording starts must not appear in the export.
                DelegateMethod.ProcessReceiveInfo(Frame(0x99, 9));
                record.PerformClick();
                Assert.Equal("停止记录", record.Text);
                DelegateMethod.ProcessReceiveInfo(Frame(0x10, 1));
                DelegateMethod.ProcessReceiveInfo(Frame(0x20, 2));

                // Stopping asks for confirmation. The handler sets the file that the save dialog
                // will get and then confirms.
                Ui.WhenShown(f => f.Name == "UIAskForm", f =>
                {
                    Ui.AnswerFileDialog(path);
                    ((Button)f.Controls["btnOK"]).PerformClick();
                });
                record.PerformClick();
                Assert.Equal("记录数据", record.Text);

                Assert.Equal(new[] { "00 00 00 10", "00 00 00 20" }, RecordedIds(path));

                // A second recording holds only its own rows.
                record.PerformClick();
                DelegateMethod.ProcessReceiveInfo(Frame(0x30, 3));
                // The file is deleted first so that the read below can only see this export.
                System.IO.File.Delete(path);
                Ui.WhenShown(f => f.Name == "UIAskForm", f => { Ui.AnswerFileDialog(path); ((Button)f.Controls["btnOK"]).PerformClick(); });
                record.PerformClick();
                Assert.Equal(new[] { "00 00 00 30" }, RecordedIds(path));

                // A file that cannot be written is reported, and the rows stay for the next try.
                record.PerformClick();
                DelegateMethod.ProcessReceiveInfo(Frame(0x40, 4));
                // This path is meant to be unwritable, so the export fails.
                Ui.WhenShown(f => f.Name == "UIAskForm", f => { Ui.AnswerFileDialog("/proc/can-record.xlsx"); ((Button)f.Controls["btnOK"]).PerformClick(); });
                record.PerformClick();
                Assert.True(Ui.TipShown("数据写入失败！"));
                // After the failure recording goes on, and the kept 0x40 row is exported by the
                // next stop.
                Assert.Equal("停止记录", record.Text);
                System.IO.File.Delete(path);
                Ui.WhenShown(f => f.Name == "UIAskForm", f => { Ui.AnswerFileDialog(path); ((Button)f.Controls["btnOK"]).PerformClick(); });
                record.PerformClick();
                Assert.Equal(new[] { "00 00 00 40" }, RecordedIds(path));

                // The debug-assistant tab exports its own rows.
                Ui.Find<UITabControl>(frm, "uiTabControl1").SelectedIndex = 0;
                record.PerformClick();
                // On the debug tab, raw bytes arrive without any frame layout.
                DelegateMethod.ProcessReceiveInfo(new byte[] { 0x41, 0x42 });
                System.IO.File.Delete(path);
                Ui.WhenShown(f => f.Name == "UIAskForm", f =>
                {
                    Ui.AnswerFileDialog(path);
                    // This export asks one more yes-or-no question, which is answered yes.
                    Ui.Answer(true);
                    ((Button)f.Controls["btnOK"]).PerformClick();
                });
                record.PerformClick();
                using (var file = System.IO.File.OpenRead(path))
                {
                    // Row index 2 holds the recorded bytes both as hex and as text.
                    var cells = new NPOI.XSSF.UserModel.XSSFWorkbook(file).GetSheetAt(0).GetRow(2).Cells.Select(c => c.ToString());
                    Assert.Contains("41 42", cells);
                    Assert.Contains("AB", cells);
                }
            });
        }
    }
}
