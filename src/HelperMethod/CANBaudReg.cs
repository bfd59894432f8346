/*
 * Turns a requested CAN baud rate into bit-timing values against a 48 MHz clock. It asks
 * CanLibrary for a packed register word and unpacks Tsjw, Tbs1, Tbs2 and BRP from it. From those
 * it recomputes the achieved rate, the sample point and the clock product, and stores them in
 * fields behind read-only properties. It returns 1 when the word is zero, leaving the fields
 * unchanged, and 0 after unpacking.
 */
using System;
using System.Diagnostics;

namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    public class CANBaudReg
    {
        private uint baudValue;
        private uint tsjw;
        private uint tbs1;
        private uint tbs2;
        private uint brp;
        private uint ciaVal;
        private uint calcClockValue;
        private double clockErr;
        private const uint CANControllerClock = 48000000;

        public delegate void CallBackFuntion(uint Tsjw, uint Tbs1, uint Tbs2, uint BRP, uint CiaVal);

        public uint BaudValue => baudValue;
        public string Tsjw => tsjw.ToString();
        public string Tbs1 => tbs1.ToString();
        public string Tbs2 => tbs2.ToString();
        public string BRP => brp.ToString();
        public uint CiaVal => ciaVal;
        public uint CalcClockValue => calcClockValue;
        public double ClockErr => clockErr;

        public CallBackFuntion calcCanBaud = null;

        public int CalcBaudRegValue(uint actualCANBaudRate)
        {
            var canLibrary = new CanLibrary();
            var canBaudReg = canLibrary.CalcCANBaud(actualCANBaudRate);

            if (canBaudReg == 0)
            {
                Debug.Print("此波特率计算误差太大，不建议使用此值！");
                return 1;
            }
            else
            {
                // Shifts mirror the packing in CanLibrary.CalcCANBaud: for 500000 the word
                // 0x169006 unpacks to Tsjw 1, Tbs1 13, Tbs2 2, BRP 6, giving 48000000 / (16 * 6) =
                // 500000.
                tsjw = (canBaudReg >> 20) & 0x7;
                tbs1 = (canBaudReg >> 15) & 0x1F;
                tbs2 = (canBaudReg >> 11) & 0xF;
                brp = canBaudReg & 0x3FF;

                baudValue = CANControllerClock / ((tsjw + tbs1 + tbs2) * brp);
                // Sample point in tenths of a percent, as in CanLibrary2: 14 of 16 gives 875.
                ciaVal = (tsjw + tbs1) * 1000 / (tsjw + tbs1 + tbs2);
                // Multiplying back shows what integer division dropped: it equals 48000000 when
                // the rate divides exactly, so clockErr is 0, and is smaller otherwise, so
                // clockErr is negative.
                calcClockValue = brp * (tsjw + tbs1 + tbs2) * baudValue;
                clockErr = 1 - (double)CANControllerClock / calcClockValue;

                var errorRate = Math.Abs(1d - baudValue / (double)actualCANBaudRate);
                Debug.Print($"波特率计算误差为：{errorRate:F4}");

                return 0;
            }
        }
    }
}
