/*
 * Searches bit-timing settings for a CAN controller clocked at 48 MHz that reach a requested baud
 * rate. For each prescaler BRP it finds the time-quantum count T and drops prescalers whose
 * truncated rate misses the target by more than 0.5 %. It then splits T into Tsjw, Tbs1 and Tbs2
 * and keeps splits whose sample point falls in the window. Candidates are sorted by rate error and
 * the first is packed into one register word, or 0 is returned when none qualifies.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    public class CanLibrary
    {
        /// <summary>
        /// One candidate setting: BaudErr is in units of 1/100000 of the target rate and CiaVal in
        /// tenths of a percent, and an entry whose fields are all zero marks an unused slot.
        /// </summary>
        private class CAN_BAUD_PARAM
        {
            public uint Tsjw { get; set; } = 0;
            public uint BS1 { get; set; } = 0;
            public uint BS2 { get; set; } = 0;
            public uint BRP { get; set; } = 0;
            public uint BaudErr { get; set; } = 0;
            public uint CiaVal { get; set; } = 0;
        }

        /// <summary>
        /// Candidate table: index counts stored entries and is the next slot to fill; Param slots
        /// start null and are filled with empty entries at the start of CalcCANBaud.
        /// </summary>
        private class CAN_PARAM
        {
            public uint index;
            public CAN_BAUD_PARAM[] Param = new CAN_BAUD_PARAM[GROUP_NUM];
        }

        public delegate void CallbackFunction(uint Tsjw, uint Tbs1, uint Tbs2, uint BRP, uint CiaVal);

        private const int GROUP_NUM = 1024 * 10;
        private const int CAN_BAUD_MIN_VAL = 3000;
        private const int CAN_BAUD_MAX_VAL = 1000000;
        private const int TEST_STEP_VALUE = 1000;
        private const int TSJW_MIN_VAL = 1;
        private const int TSJW_MAX_VAL = 4;
        private const int TBS1_MIN_VAL = 1;
        private const int TBS1_MAX_VAL = 16;
        private const int TBS2_MIN_VAL = 1;
        private const int TBS2_MAX_VAL = 8;
        private const int BRP_MIN_VAL = 1;
        private const int BRP_MAX_VAL = 1024;
        private const int TSJW_TBS1_TBS2_ADD_MAX = 28;
        private const int TSJW_TBS1_TBS2_ADD_MIN = 3;
        private const ulong CAN_CLOCK_FREQUENCY = 48000000;
        /// <summary>
        /// Sample-point window in tenths of a percent.
        /// </summary>
        private const int CIA_MIN_VAL = 850;
        private const int CIA_MAX_VAL = 900;
        /// <summary>
        /// CalcBaudError scales the rate ratio by this, so BAUD_PARAM_ERROR of 500 allows a 0.5 %
        /// deviation.
        /// </summary>
        private const int ERROR_MAGNIFICATION = 100000;
        private const int BAUD_PARAM_ERROR = 500;
        private const int CIA_PARAM_ERROR = 10;

        private ulong CALC_BAUD(uint T, uint Brp)
        {
            return CAN_CLOCK_FREQUENCY / (T * Brp);
        }

        /// <summary>
        /// Integer division truncates: 500000 baud with BRP 5 gives 48000000 / 2500000 = 19.2, kept
        /// as 19.
        /// </summary>
        private ulong CALC_T_VAL(uint actualBaudVal, uint Brp)
        {
            return CAN_CLOCK_FREQUENCY / (actualBaudVal * Brp);
        }

        private ulong CALC_CIA_VAL(uint Tsjw, uint Tbs1, uint Tbs2)
        {
            return (Tsjw + Tbs1) * 1000 / (Tsjw + Tbs1 + Tbs2);
        }

        /// <summary>
        /// Deviation of the achieved rate from the target in 1/100000 steps with the sign dropped:
        /// 505263 against 500000 gives 101052.6, so 1052.6, truncated to 1052.
        /// </summary>
        private uint CalcBaudError(uint calcBaudVal, uint actualBaudVal)
        {
            double ret;

            ret = calcBaudVal;
            ret *= ERROR_MAGNIFICATION;
            ret /= actualBaudVal;

            ret = Math.Abs(ERROR_MAGNIFICATION - ret);

            return (uint)ret;
        }

        public uint CalcCANBaud(uint actualBaudVal)
        {
            CAN_PARAM xCanParam = new CAN_PARAM();
            uint canBaudReg = 0;

            // 变量初始化不可缺少
            for (int i = 0; i < GROUP_NUM; i++)
            {
                // Without these objects the stores below would reach null slots and throw
                // NullReferenceException.
                xCanParam.Param[i] = new CAN_BAUD_PARAM();
            }

            xCanParam.index = 0;

            // 遍历组分器Brp分频值
            for (int i = BRP_MIN_VAL; i <= BRP_MAX_VAL; i++)
            {
                ulong timeUnitVal = CALC_T_VAL(actualBaudVal, (uint)i);

                if (timeUnitVal > TSJW_TBS1_TBS2_ADD_MAX)
                {
                    continue;
                }

                if (timeUnitVal < TSJW_TBS1_TBS2_ADD_MIN)
                {
                    continue;
                }

                // Recomputing from the truncated T gives the rate this prescaler really produces:
                // BRP 5 yields 48000000 / 95 = 505263, error 1052, and is skipped, while BRP 6
                // gives T 16 and exactly 500000.
                ulong calcBaudVal = CALC_BAUD((uint)timeUnitVal, (uint)i);
                ulong baudErr = CalcBaudError((uint)calcBaudVal, actualBaudVal);

                if (baudErr > BAUD_PARAM_ERROR)
                {
                    continue;
                }

                // Tsjw and Tbs2 are enumerated and Tbs1 takes the rest of T, so every stored split
                // sums to exactly T.
                for (uint a = TSJW_MIN_VAL; a <= TSJW_MAX_VAL; a++)
                {
                    for (uint b = TBS2_MIN_VAL; b <= TBS2_MAX_VAL; b++)
                    {
                        // When a + b exceeds T, the subtraction wraps and the uint cast leaves a
                        // value above TBS1_MAX_VAL, which the check below rejects.
                        uint Tbs1Val = (uint)(timeUnitVal - a - b);

                        if (a > TSJW_MAX_VAL)
                        {
                            continue;
                        }

                        if (a < TSJW_MIN_VAL)
                        {
                            continue;
                        }

                        if (Tbs1Val > TBS1_MAX_VAL)
                        {
                            continue;
                        }

                        if (Tbs1Val < TBS1_MIN_VAL)
                        {
                            continue;
                        }

                        if (b > TBS2_MAX_VAL)
                        {
                            continue;
                        }

                        if (b < TBS2_MIN_VAL)
                        {
                            continue;
                        }

                        // With T 16, Tbs2 2 gives (16 - 2) * 1000 / 16 = 875 and passes, while
                        // Tbs2 3 gives 812 and is rejected.
                        ulong ciaVal = CALC_CIA_VAL(a, Tbs1Val, b);

                        if (ciaVal > CIA_MAX_VAL)
                        {
                            continue;
                        }

                        if (ciaVal < CIA_MIN_VAL)
                        {
                            continue;
                        }

                        if (a == 0)
                        {
                            continue;
                        }

                        if (Tbs1Val == 0)
                        {
                            continue;
                        }

                        if (b == 0)
                        {
                            continue;
                        }

                        if (i == 0)
                        {
                            continue;
                        }

                        xCanParam.Param[xCanParam.index].Tsjw = a;
                        xCanParam.Param[xCanParam.index].BS1 = Tbs1Val;
                        xCanParam.Param[xCanParam.index].BS2 = b;
                        xCanParam.Param[xCanParam.index].BRP = (uint)i;
                        xCanParam.Param[xCanParam.index].BaudErr = (uint)baudErr;
                        xCanParam.Param[xCanParam.index].CiaVal = (uint)ciaVal;
                        xCanParam.index++;
                    }
                }
            }
            


            // Unused slots are all zero, so this lists only stored candidates; the listing goes to
            // debug output and does not change the result.
            var hits = xCanParam.Param.Where(x => x != null
                        && !(x.Tsjw == 0 && x.BS1 == 0 && x.BS2 == 0 && x.BRP == 0 && x.BaudErr == 0 && x.CiaVal == 0));
            string result = string.Join(Environment.NewLine, hits
                .Select(x => $"Tsjw: {x.Tsjw}, BS1: {x.BS1}, BS2: {x.BS2}, BRP: {x.BRP}, BaudErr: {x.BaudErr}, CiaVal: {x.CiaVal}"));

            // 输出结果
            Debug.Print(result);

            // Zero is also the failure value that CANBaudReg checks for.
            if (xCanParam.index == 0)
            {
                return canBaudReg;
            }

            // OrderBy is stable, so among equal errors the earliest found wins: lowest BRP, then
            // lowest Tsjw, then lowest Tbs2; at least one entry remains because index is nonzero.
            xCanParam.Param = xCanParam.Param
                    .Where(p => p.Tsjw > 0 && p.BS1 > 0 && p.BS2 > 0 && p.BRP != 0)
                    .OrderBy(p => p.BaudErr)
                    .ToArray();

            // Packs Tsjw from bit 20, BS1 into bits 15 to 19, BS2 into bits 11 to 14 and BRP into
            // the low 11 bits; for 500000, Tsjw 1, BS1 13, BS2 2, BRP 6 gives 0x169006.
            canBaudReg |= xCanParam.Param[0].Tsjw;
            canBaudReg <<= 5;
            canBaudReg |= xCanParam.Param[0].BS1;
            canBaudReg <<= 4;
            canBaudReg |= xCanParam.Param[0].BS2;
            canBaudReg <<= 11;
            canBaudReg |= xCanParam.Param[0].BRP;

            return canBaudReg;
        }
    }
}
