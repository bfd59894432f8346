/*
 * Checks helper rules that need no window: the CAN bit-timing search for both generations, the
 * language table lookup, how the serial helper behaves on a closed or lost port, and the
 * conversions between strings and serial settings or single bits.
 */
using System.IO.Ports;
using System.Linq;
using System.Threading;
using CanConfigSoftware.SunnyUI.HelperMethod;
using Xunit;

namespace CanConfigSoftware.Tests
{
    public class RuleTests
    {
        [Fact]
        public void BitTimingSearchKeepsErrorAndSamplePointWithinLimits()
        {
            var reg = new CANBaudReg2();
            // Arguments are clock, target rate, Tsjw and the allowed error: 60 MHz, 833 kbps, 2,
            // 500.
            var list = reg.NewCalcBaudRegValue(60000000, 833000, 2, 500);
            Assert.NotEmpty(list);
            Assert.All(list, r =>
            {
                Assert.InRange(uint.Parse(r.Diff), 0u, 500u);
                Assert.InRange(uint.Parse(r.CiaVal), 700u, 1000u);
                Assert.Equal("2", r.Tsjw);
            });
            // Results come sorted by error, smallest first, and Ids number them from 1 in that
            // order.
            Assert.Equal(list.Select(r => uint.Parse(r.Diff)).OrderBy(d => d), list.Select(r => uint.Parse(r.Diff)));
            Assert.Equal(Enumerable.Range(1, list.Count), list.Select(r => r.Id));

            // 833 kbps cannot be met exactly from 48 MHz, so a zero error allowance finds nothing.
            Assert.Empty(reg.OldCalcBaudRegValue(48000000, 833000, 1, 0));
            // Tsjw beyond each generation's limit fails every candidate.
            Assert.Empty(reg.OldCalcBaudRegValue(48000000, 500000, 5, 500));
            // The newer search accepts Tsjw 5 but not 9, while the older one already rejects 5.
            Assert.NotEmpty(reg.NewCalcBaudRegValue(60000000, 500000, 5, 500));
            Assert.Empty(reg.NewCalcBaudRegValue(60000000, 500000, 9, 500));
            // A low rate with a loose allowance passes more settings than the table holds.
            Assert.Equal(10240, reg.NewCalcBaudRegValue(60000000, 3000, 1, 100000).Count);
        }

        [Fact]
        public void LanguagesPickTheColumnAndPassUnknownKeysThrough()
        {
            // Starts from an empty table so the result does not depend on what earlier tests
            // loaded.
            Languages.dicGlobalLanguages.Clear();
            Languages.AddGlobalLanguages();
            try
            {
                // Index 0 gives the key itself, index 1 the English column, and a key missing from
                // the table comes back unchanged.
                Languages.LanguageIndex = 0;
                Assert.Equal("计算器", Languages.GetGlobalText("计算器"));
                Languages.LanguageIndex = 1;
                Assert.Equal("Calc", Languages.GetGlobalText("计算器"));
                Assert.Equal("没有这个键", Languages.GetGlobalText("没有这个键"));
            }
            finally
            {
                // LanguageIndex is static, so it is reset for the tests that follow.
                Languages.LanguageIndex = 0;
            }
        }

        [Fact]
        public void AClosedPortAnswersEmptyAndALostPortLetsTheReceiveThreadStartAgain()
        {
            var spd = new SerialPortMethod();
            // A port that was never opened answers commands with empty or null instead of
            // throwing, even after parameters are set.
            Assert.Equal("", spd.AutoSendCmd(new byte[] { 0x2B }));
            spd.SetSerialPortParam("/dev/ttyUSB7", 9600, 8, StopBits.One, Parity.None);
            Assert.Null(spd.ParameterConfig(new byte[] { 0x2B }));
            Assert.Null(spd.AutoSendBuf(new byte[] { 0x2B }));

            // The receive thread on a port that is not open reports it lost and stops itself.
            var lost = 0;
            var shown = DelegateMethod.ShowTipsInfo;
            // Counts tips instead of showing them; the original handler is put back in finally.
            DelegateMethod.ShowTipsInfo = msg => Interlocked.Increment(ref lost);
            try
            {
                spd.StartDataRecThread();
                // The thread reports the lost port once and clears cDataRecThread, which is what
                // lets the second start create a new thread that reports again.
                Assert.True(SpinWait.SpinUntil(() => lost == 1 && spd.cDataRecThread == null, 5000));
                spd.StartDataRecThread();
                Assert.True(SpinWait.SpinUntil(() => lost == 2, 5000));
            }
            finally
            {
                DelegateMethod.ShowTipsInfo = shown;
            }
        }

        [Fact]
        public void SerialSettingConversions()
        {
            Assert.Equal(StopBits.OnePointFive, DelegateMethod.GetStopBits("1.5"));
            // An unknown stop-bit string falls back to One, and None has no text.
            Assert.Equal(StopBits.One, DelegateMethod.GetStopBits("3"));
            Assert.Equal("2", DelegateMethod.GetStrStopBits(DelegateMethod.GetStopBits("2")));
            Assert.Equal("", DelegateMethod.GetStrStopBits(StopBits.None));

            // Parity names depend on the language, so index 0 is chosen before matching them.
            Languages.LanguageIndex = 0;
            Assert.Equal(Parity.Even, DelegateMethod.GetParity(DelegateMethod.GetStrParityBit(Parity.Even)));
            Assert.Equal(Parity.Odd, DelegateMethod.GetParity("奇校验"));
            Assert.Equal(Parity.None, DelegateMethod.GetParity("Mark"));
            Assert.Equal("", DelegateMethod.GetStrParityBit(Parity.Mark));

            // 5 is binary 101, so bit 2 is 1 and bit 1 is 0; 0x8000 is bit 15. 0x10000 sets only
            // bit 16 and reads back 0, so only the low 16 bits are read.
            Assert.Equal(1, DelegateMethod.Get16Bit(0x0005, 2));
            Assert.Equal(0, DelegateMethod.Get16Bit(0x0005, 1));
            Assert.Equal(1, DelegateMethod.Get16Bit(0x8000, 15));
            Assert.Equal(0, DelegateMethod.Get16Bit(0x10000, 16));
        }
    }
}
