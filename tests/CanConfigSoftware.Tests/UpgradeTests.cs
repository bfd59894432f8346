/*
 * Runs a firmware upgrade through the main window against an Adapter in classic or newer form. A
 * file is picked in the upgrade window, the test waits for a given finish condition and closes the
 * window, then checks the image the adapter received against the file. The last test checks the
 * Upgrade frame layout directly, without a window.
 */
using System;
using System.IO;
using System.Linq;
using CanConfigSoftware.SunnyUI;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using Xunit;
using static CanConfigSoftware.Tests.MainWindowTests;

namespace CanConfigSoftware.Tests
{
    /// <summary>固件升级 as the main window opens it, against the adapter stand-in.</summary>
    public class UpgradeTests
    {
        private static string Bin(string name, int size)
        {
            var path = Path.Combine(Path.GetTempPath(), name);
            var data = new byte[size];
            // Seeding with the size makes equal sizes give equal bytes, so runs repeat.
            new Random(size).NextBytes(data);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>Picks the file in 选择固件 and waits for the upgrade to end; returns the frames the bar counted.</summary>
        private static int Upgrade(bool classic, string file, Func<FrmUpgrade, bool> done)
        {
            // Stays -1 when the upgrade window never showed.
            var max = -1;
            using (var adapter = new Adapter(classic))
            {
                Ui.Run(() =>
                {
                    ClearSaved();
                    var frm = Start();
                    try
                    {
                        Connect(frm, adapter.Port);
                        Ui.WhenShown(f => f is FrmUpgrade, f =>
                        {
                            var bar = Ui.Find<UIProcessBar>(f, "uiProcessBar1");
                            Ui.AnswerFileDialog(file);
                            Ui.Find<UISymbolButton>(f, "uiBtnSFile").PerformClick();
                            Assert.True(Ui.WaitFor(() => done((FrmUpgrade)f), 30000));
                            // The bar's maximum is the frame count the upgrade set up.
                            max = bar.Maximum;
                            f.Close();
                        });
                        Ui.Find<UIHeaderButton>(frm, "uiBtnUpgrade").PerformClick();
                        // The version label switches with the adapter form: V1.0 classic, V2.1
                        // newer.
                        Assert.Equal("版本号：" + (classic ? "V1.0" : "V2.1"), Ui.Find<UIPanel>(frm, "uiPVer").Text);
                    }
                    finally
                    {
                        Stop(frm);
                    }
                });
                // A .bin must arrive byte for byte; any other file must write no image.
                if (file.EndsWith(".bin")) Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(adapter.ImagePath));
                else Assert.False(File.Exists(adapter.ImagePath));
            }
            return max;
        }

        [Fact]
        public void NewerDevicesTakeTheImageIn512ByteFrames()
        {
            // 1636 bytes make three full 512-byte frames plus one of 100, four in all.
            var bin = Bin("fw-new.bin", 512 * 3 + 100);
            Assert.Equal(4, Upgrade(false, bin, f => Ui.TipShown("升级成功！")));
            Assert.Equal("V2.1", DelegateMethod.curDevVer);
        }

        [Fact]
        public void ClassicDevicesTakeTheImageIn40ByteFramesAndOtherFilesAreIgnored()
        {
            // 207 bytes make five full 40-byte frames plus one of 7, six in all.
            var bin = Bin("fw-old.bin", 40 * 5 + 7);
            Assert.Equal(6, Upgrade(true, bin, f => Ui.TipShown("升级成功！")));

            var text = Bin("fw.txt", 100);
            // A .txt file is not loaded: upgradeBin stays null and the path box stays empty.
            Upgrade(true, text, f => f.upgradeBin == null && Ui.Find<UITextBox>(f, "uiTxtPath").Text == "");
        }

        [Fact]
        public void FramesCarryTheirIndexLengthAndChecksumAndEndEmpty()
        {
            var bin = Bin("fw-frames.bin", 100);
            var upgrade = new Upgrade(bin, 40);
            // 100 bytes at 40 per frame give 40, 40 and 20; FrameNum starts at the total and
            // counts down.
            Assert.Equal((3, 3), (upgrade.TotalFrameNum, upgrade.FrameNum));
            var first = upgrade.GetUpgradeCmd();
            // Header is 0xA5, then the frame index and the data length, each as two bytes low
            // first.
            Assert.Equal(new byte[] { 0xA5, 0, 0, 40, 0 }, first.Take(5));
            Assert.Equal(File.ReadAllBytes(bin).Take(40), first.Skip(5).Take(40));
            // The last byte is the low byte of the sum of everything before it.
            Assert.Equal((byte)first.Take(45).Sum(b => b), first[45]);
            Assert.False(upgrade.EndFlag);
            // Passing true repeats the frame just sent.
            Assert.Equal(first, upgrade.GetUpgradeNewCmd(true));
            upgrade.GetUpgradeCmd();
            var last = upgrade.GetUpgradeNewCmd(false);
            Assert.Equal(new byte[] { 0xA5, 2, 0, 20, 0 }, last.Take(5));
            Assert.True(upgrade.EndFlag);
            Assert.Equal(0, upgrade.FrameNum);
            // After the last frame comes an empty frame with index 3 and length 0; its checksum is
            // 0xA5 + 3 = 0xA8.
            Assert.Equal(new byte[] { 0xA5, 3, 0, 0, 0, 0xA8 }, upgrade.GetUpgradeCmd());
        }
    }
}
