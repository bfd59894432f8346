/*
 * Tests for the two baud-rate calculator windows and for the bit-timing register classes. The
 * window tests run inside Ui.Run and set the device kind through DelegateMethod.IsOldDev. They
 * capture what the window passes to DelegateMethod.ShowTipStr, then drive the form by clicking its
 * buttons and reading its grids. The register test calls CalcBaudRegValue directly and checks the
 * fields it fills.
 */
using System.Linq;
using CanConfigSoftware.SunnyUI;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using Xunit;

namespace CanConfigSoftware.Tests
{
    public class CalculatorTests
    {
        [Fact]
        public void CanFdCalculatorListsBothDomainsAndHandsOnTheChosenRates()
        {
            Ui.Run(() =>
            {
                // IsOldDev and ShowTipStr are static, so each test sets them itself before it
                // creates its window.
                DelegateMethod.IsOldDev = false;
                string ad = null, dd = null;
                DelegateMethod.ShowTipStr = (a, d) => { ad = a; dd = d; };
                var frm = new FrmBaudCalculator();
                frm.Show();
                // A rate that is not a number warns instead of throwing out of the click.
                Ui.Find<UIComboBox>(frm, "uiCbBaud1").Text = "abc";
                Ui.Find<UISymbolButton>(frm, "uiBtnCalc").PerformClick();
                Assert.True(Ui.TipShown("请输入正确的取值范围！"));
                Ui.Find<UIComboBox>(frm, "uiCbBaud1").Text = "500";
                Ui.Find<UIComboBox>(frm, "uiCbBaud2").Text = "2000";
                Ui.Find<UISymbolButton>(frm, "uiBtnCalc").PerformClick();

                var aGrid = Ui.Find<UIDataGridView>(frm, "uiDgvADomain");
                var dGrid = Ui.Find<UIDataGridView>(frm, "uiDgvDDomain");
                Assert.True(aGrid.Rows.Count > 1);
                Assert.True(dGrid.Rows.Count > 1);
                Assert.Equal("500000 bps", aGrid.Rows[0].Cells["AdBaud"].Value);
                Assert.Equal("2000000 bps", dGrid.Rows[0].Cells["DdBaud"].Value);

                aGrid.ClearSelection();
                // Row 1 is chosen on the arbitration grid while the data grid keeps its first row.
                // The Ids expected below are therefore 2 and 1, one more than each row index.
                aGrid.Rows[1].Selected = true;
                Ui.Find<UISymbolButton>(frm, "uiBtnOk").PerformClick();

                Assert.Equal("500", ad);
                Assert.Equal("2000", dd);
                Assert.Equal(2, DelegateMethod.ADomainInfo.Id);
                Assert.Equal(1, DelegateMethod.DDomainInfo.Id);
                Assert.Contains("仲裁域波特率", DelegateMethod.TipStr);
                Assert.Contains("数据域波特率:\r\n波特率:2000000", DelegateMethod.TipStr);
                // OK must close the window as well as hand on the rates.
                Assert.True(frm.IsDisposed);
            });
        }

        [Fact]
        public void ClassicCalculatorListsOneDomainAndHandsOnTheChosenRate()
        {
            Ui.Run(() =>
            {
                DelegateMethod.IsOldDev = true;
                string ad = null, dd = null;
                DelegateMethod.ShowTipStr = (a, d) => { ad = a; dd = d; };
                var frm = new FrmOldBaudCalc();
                frm.Show();
                // An empty error field must be refused with the same range tip as a rate that is
                // not a number.
                Ui.Find<UITextBox>(frm, "uiTxtErr1").Text = "";
                Ui.Find<UISymbolButton>(frm, "uiBtnCalc").PerformClick();
                Assert.True(Ui.TipShown("请输入正确的取值范围！"));
                Ui.Find<UITextBox>(frm, "uiTxtErr1").Text = "0.05";
                Ui.Find<UIComboBox>(frm, "uiCbBaud1").Text = "250";
                Ui.Find<UISymbolButton>(frm, "uiBtnCalc").PerformClick();

                var grid = Ui.Find<UIDataGridView>(frm, "uiDgvGADomain");
                Assert.True(grid.Rows.Count > 0);
                // Every listed row must carry the chosen 250 kbit/s rate, given in bits per
                // second.
                Assert.All(grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>(), r => Assert.Equal("250000 bps", r.Cells["AdBaud"].Value));
                Ui.Find<UISymbolButton>(frm, "uiBtnOk").PerformClick();

                Assert.Equal("250", ad);
                // The classic calculator has no data domain, so an empty string is passed on for
                // it.
                Assert.Equal("", dd);
                Assert.Equal("250000", DelegateMethod.ADomainInfo.BaudVal);
                Assert.StartsWith("仲裁域波特率:\r\n波特率:250000", DelegateMethod.TipStr);
            });
        }

        [Fact]
        public void CalcBaudRegValueDecodesTheRegisterOrRefusesTheRate()
        {
            var reg = new CANBaudReg();
            Assert.Equal(0, reg.CalcBaudRegValue(500000));
            Assert.Equal(("1", "13", "2", "6"), (reg.Tsjw, reg.Tbs1, reg.Tbs2, reg.BRP));
            Assert.Equal(500000u, reg.BaudValue);
            // Sample point in tenths of a percent: (1 + 13) of 16 quanta.
            Assert.Equal(875u, reg.CiaVal);
            var reg2 = new CANBaudReg2();
            Assert.Equal(0, reg2.CalcBaudRegValue(250000));
            Assert.InRange(reg2.CiaVal, 700u, 1000u);

            // 7000000 bit/s is refused with result 1, while the rates above that can be reached
            // give 0.
            Assert.Equal(1, new CANBaudReg().CalcBaudRegValue(7000000));
        }
    }
}
