/*
 * Runs the same candidate search as CanLibrary in three forms. CalcCANBaud uses a fixed 60 MHz
 * clock, BRP 1 to 512, a 0.5 % rate limit and a 70 % to 100 % sample-point window, and returns one
 * packed register word or 0. NewCalcCANBaud and OldCalcCANBaud take the clock, the Tsjw value and
 * the error limit from the caller and use the NEW_ or OLD_ ranges. They also record the achieved
 * rate and return every candidate sorted by rate error, or null when none fits.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    public class CanLibrary2
    {
        
        /// <summary>
        /// Capacity of the candidate table that each search allocates.
        /// </summary>
        const int GROUP_NUM                          = (1024 * 10);                         // 组数量
        const int CAN_BAUD_MIN_VAL                   = 3000;                                // CAN波特率最小值
        const int CAN_BAUD_MAX_VAL                   = 1000000;                             // CAN波特率最大值
        const int TEST_STEP_VALUE                    = 1000;                                // 无实际意义（遗留问题）
        const int TSJW_MIN_VAL                       = 1;                                   // Tsjw最小值
        const int TSJW_MAX_VAL                       = 4;                                   // Tsjw最大值
        const int TBS1_MIN_VAL                       = 1;                                   // Tbs1最小值
        const int TBS1_MAX_VAL                       = 16;                                  // Tbs1最大值
        const int TBS2_MIN_VAL                       = 1;                                   // Tbs2最小值
        const int TBS2_MAX_VAL                       = 8;                                   // Tbs2最大值
        const int BRP_MIN_VAL                        = 1;                                   // Brp最小值
        const int BRP_MAX_VAL                        = 512;                                 // Brp最大值
        const int TSJW_TBS1_TBS2_ADD_MAX             = 28;                                  // Tsjw+Tbs1+Tbs2相加最大值
        const int TSJW_TBS1_TBS2_ADD_MIN             = 3;                                   // Tsjw+Tbs1+Tbs2相加最小值

        const int OLD_TSJW_MIN_VAL = 1;                                   // 旧版本Tsjw最小值
        const int OLD_TSJW_MAX_VAL = 4;                                   // 旧版本Tsjw最大值
        const int OLD_TBS1_MIN_VAL = 1;                                   // 旧版本Tbs1最小值
        const int OLD_TBS1_MAX_VAL = 16;                                  // 旧版本Tbs1最大值
        const int OLD_TBS2_MIN_VAL = 1;                                   // 旧版本Tbs2最小值
        const int OLD_TBS2_MAX_VAL = 8;                                   // 旧版本Tbs2最大值
        const int OLD_BRP_MIN_VAL = 1;                                   // 旧版本Brp最小值
        const int OLD_BRP_MAX_VAL = 1024;                                // 旧版本Brp最大值
        const int OLD_TSJW_TBS1_TBS2_ADD_MAX = 28;                                  // 旧版本Tsjw+Tbs1+Tbs2相加最大值
        const int OLD_TSJW_TBS1_TBS2_ADD_MIN = 3;                                   // 旧版本Tsjw+Tbs1+Tbs2相加最小值

        const int NEW_TSJW_MIN_VAL = 1;                                   // 新版本Tsjw最小值
        const int NEW_TSJW_MAX_VAL = 8;                                  // 新版本Tsjw最大值
        const int NEW_TBS1_MIN_VAL = 1;                                   // 新版本Tbs1最小值
        const int NEW_TBS1_MAX_VAL = 128;                                  // 新版本Tbs1最大值
        const int NEW_TBS2_MIN_VAL = 1;                                   // 新版本Tbs2最小值
        const int NEW_TBS2_MAX_VAL = 32;                                  // 新版本Tbs2最大值
        const int NEW_BRP_MIN_VAL = 1;                                   // 新版本Brp最小值
        const int NEW_BRP_MAX_VAL = 1024;                                // 新版本Brp最大值
        const int NEW_TSJW_TBS1_TBS2_ADD_MAX = 168;                                  // 新版本Tsjw+Tbs1+Tbs2相加最大值
        const int NEW_TSJW_TBS1_TBS2_ADD_MIN = 3;                                   // 新版本Tsjw+Tbs1+Tbs2相关最小值


        /// <summary>
        /// Only CalcCANBaud uses this fixed clock; the New and Old searches take the clock as an
        /// argument.
        /// </summary>
        const ulong CAN_CLOCK_FREQUENCY              = 60000000;                            // CAN时钟频率
        /// <summary>
        /// Sample-point window in tenths of a percent, 70 % to 100 %, used by all three searches.
        /// </summary>
        const int CIA_MIN_VAL                        = 700;                                 // CIA最小值
        const int CIA_MAX_VAL                        = 1000;                                // CIA最大值
        /// <summary>
        /// Rate errors are expressed as parts of this, so 500 means 0.5 % of the target rate.
        /// </summary>
        const int ERROR_MAGNIFICATION                = 100000;                              // 误差放大倍数
        const int BAUD_PARAM_ERROR                   = 500;                                 // 波特率误差
        const int CIA_PARAM_ERROR                    = 10;                                  // CIA值误差

        // 计算波特率
        private ulong CALC_BAUD(uint T, uint Brp) // T:时间参数总和, Brp:时间设置
        {
            // 波特率 = (CAN时钟频率 / (T * Brp));
            return (CAN_CLOCK_FREQUENCY / (T * Brp));
        }

        /// <summary>
        /// Same as CALC_BAUD with the clock supplied by the caller; for 60000000, T 24 and BRP 5 it
        /// gives 500000.
        /// </summary>
        private ulong CALC_BAUD2(ulong CanClock, uint T, uint Brp) // T:时间参数总和, Brp:时间设置
        {
            // 波特率 = (CAN时钟频率 / (T * Brp));
            return (CanClock / (T * Brp));
        }

        // 计算时间单元值
        private ulong CALC_T_VAL(uint actualBaudVal, uint Brp) // actualBaudVal:期望波特率, Brp:时间设置
        {
            // 时间单元 = (CAN控制器时钟 / (期望波特率 * BRP));
            return (CAN_CLOCK_FREQUENCY / (actualBaudVal * Brp));
        }

        /// <summary>
        /// Truncating quantum count for a caller-supplied clock: 60000000 / (250000 * 10) = 24.
        /// </summary>
        private ulong CALC_T_VAL2(ulong CanClock, uint actualBaudVal, uint Brp) // actualBaudVal:期望波特率, Brp:时间设置
        {
            // 时间单元 = (CAN控制器时钟 / (期望波特率 * BRP));
            return (CanClock / (actualBaudVal * Brp));
        }

        // 计算CIA值
        private ulong CALC_CIA_VAL(uint Tsjw, uint Tbs1, uint Tbs2)
        {
            // Sample point in tenths of a percent, truncated: Tsjw 1, Tbs1 16, Tbs2 7 gives 17000
            // / 24 = 708.
            return ((Tsjw + Tbs1) * 1000 / (Tsjw + Tbs1 + Tbs2));
        }

        // 计算波特率误差
        private ulong CALC_BAUD_ERROR(uint calcBaudVal, uint actualBaudVal)
        {
            return (ulong)Math.Abs(ERROR_MAGNIFICATION - ((calcBaudVal / actualBaudVal) * ERROR_MAGNIFICATION));
        }

        /// <summary>
        /// Relative deviation in 1/100000 steps, computed in double so the ratio keeps its
        /// fraction; 505263 against 500000 returns 1052.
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

        // 计算CAN波特率
        public uint CalcCANBaud(uint actualBaudVal)
        {
            // Each call builds a fresh table, and CAN_PARAM allocates GROUP_NUM null slots that
            // the loop below fills with empty entries before any store.
            CAN_PARAM xCanParam = new CAN_PARAM();
            uint canBaudReg = 0;

            // 变量初始化不可缺少
            for (int i = 0; i < GROUP_NUM; i++)
            {
                xCanParam.Param[i] = new CAN_BAUD_PARAM();
            }

            // 遍历组分器Brp分频值
            for (int i = BRP_MIN_VAL; i <= BRP_MAX_VAL; i++)
            {
                // 计算时间单元值
                ulong timeUnitVal = CALC_T_VAL(actualBaudVal, (uint)i);

                // A count outside 3 to 28 cannot be split within the segment ranges (at most 4 +
                // 16 + 8, at least 1 + 1 + 1), so the prescaler is skipped before any split is
                // tried.
                if (timeUnitVal > TSJW_TBS1_TBS2_ADD_MAX)
                {
                    continue;
                }

                if (timeUnitVal < TSJW_TBS1_TBS2_ADD_MIN)
                {
                    continue;
                }

                // 计算波特率误差
                ulong calcBaudVal = CALC_BAUD((uint)timeUnitVal, (uint)i);
                // At 60 MHz and 500000 baud, BRP 1 to 4 give T above 28, while BRP 5 gives T 24
                // and exactly 500000, error 0.
                ulong baudErr = CalcBaudError((uint)calcBaudVal, actualBaudVal);
             

                // The error depends only on BRP and T, so it is checked once per prescaler before
                // any split.
                if (baudErr > BAUD_PARAM_ERROR)
                    continue;

                // a is Tsjw and b is Tbs2. Tbs1 takes whatever remains of T.
                for (uint a = TSJW_MIN_VAL; a <= TSJW_MAX_VAL; a++)
                {
                    // Tsjw runs in the outer loop and Tbs2 in the inner one, which fixes the tie
                    // order that the stable sort keeps.
                    for (uint b = TBS2_MIN_VAL; b <= TBS2_MAX_VAL; b++)
                    {
                        // 计算TBS1值
                        uint Tbs1Val = (uint)(timeUnitVal - a - b);

                        // 验证组分参数合理性
                        if ((a > TSJW_MAX_VAL) || (a < TSJW_MIN_VAL) || (Tbs1Val > TBS1_MAX_VAL) || (Tbs1Val < TBS1_MIN_VAL) || (b > TBS2_MAX_VAL) || (b < TBS2_MIN_VAL))
                        {
                            // When a + b exceeds T, the subtraction wraps and the uint cast leaves
                            // a value far above TBS1_MAX_VAL, so this same check rejects it.
                            continue;
                        }

                        // For T 24, Tsjw plus Tbs2 must be at least 8 to keep Tbs1 at or below 16,
                        // and Tbs2 8 drops the sample point to 666. So the first stored split is
                        // Tsjw 1, Tbs1 16, Tbs2 7 at 708.
                        ulong ciaVal = CALC_CIA_VAL(a, Tbs1Val, b);

                        if ((ciaVal > CIA_MAX_VAL) || (ciaVal < CIA_MIN_VAL))
                        {
                            continue;
                        }

                        // 保存符合要求的组分参数
                        if ((a > 0) && (Tbs1Val > 0) && (b > 0) && (i)> 0)
                        {
                            xCanParam.Param[xCanParam.Index].Tsjw = a;
                            xCanParam.Param[xCanParam.Index].BS1 = Tbs1Val;
                            xCanParam.Param[xCanParam.Index].BS2 = b;
                            xCanParam.Param[xCanParam.Index].BRP = (uint)i;
                            xCanParam.Param[xCanParam.Index].BaudErr = (uint)baudErr;
                            xCanParam.Param[xCanParam.Index].CiaVal = (uint)ciaVal;
                            xCanParam.Index++;
                        }
                    }
                }
            }
            

            // This debug listing sorts by error and shows only Tsjw 1 entries, with the sample
            // point as a whole percent (708 prints 70%); it leaves the table unchanged.
            var hits = xCanParam.Param.Where(x => x != null
                        && !(x.Tsjw == 0 && x.BS1 == 0 && x.BS2 == 0 && x.BRP == 0 && x.BaudErr == 0 && x.CiaVal == 0));
            string result = string.Join(Environment.NewLine, hits
            .OrderBy(x => x.BaudErr) // 按 BaudErr 升序排序
            .Where(x => x.Tsjw.Equals(1)) // 过滤出 Tsjw 值为 1 的对象
            .Select(x => $"Tsjw: {x.Tsjw}, BRP: {x.BRP}, BS1: {x.BS1}, BS2: {x.BS2},CiaVal: {(x.CiaVal/10)}%, BaudErr: {x.BaudErr}"));

            // 输出结果
            Debug.Print(result);

            // An empty table returns 0. Otherwise the stable sort below keeps only filled slots
            // with equal errors in search order, leaving at least one entry for Param[0].
            if (xCanParam.Index == 0)
            {
                return canBaudReg;
            }

            // 按照波特率误差升序排序
            xCanParam.Param = xCanParam.Param
                    .Where(p => p.Tsjw > 0 && p.BS1 > 0 && p.BS2 > 0 && p.BRP > 0)
                    .OrderBy(p => p.BaudErr)
                    .ToArray();

            // 组装波特率寄存器值
            canBaudReg |= xCanParam.Param[0].Tsjw;
            // Same layout as CanLibrary: Tsjw from bit 20, BS1 in bits 15 to 19, BS2 in bits 11 to
            // 14, BRP in the low 11 bits; Tsjw 1, BS1 16, BS2 7, BRP 5 packs to 0x183805.
            canBaudReg <<= 5;
            canBaudReg |= xCanParam.Param[0].BS1;
            canBaudReg <<= 4;
            canBaudReg |= xCanParam.Param[0].BS2;
            canBaudReg <<= 11;
            canBaudReg |= xCanParam.Param[0].BRP;

            return canBaudReg;
        }

        /// <summary>
        /// 计算CAN波特率的AD域波特率参数 新版设备
        /// </summary>
        public CAN_BAUD_PARAM[] NewCalcCANBaud(ulong CanClock, uint actualBaudVal, uint Tsjw, uint AError)
        {
            // Search for the newer device: the caller fixes Tsjw, only Tbs2 is enumerated and Tbs1
            // takes the rest of T. A Tsjw outside 1 to 8 fails the check for every split, so the
            // result is null.
            CAN_PARAM xCanParam = new CAN_PARAM();

            // 变量初始化不可缺少
            for (int i = 0; i < GROUP_NUM; i++)
            {
                xCanParam.Param[i] = new CAN_BAUD_PARAM();
            }

            // 遍历组分器Brp分频值
            for (int i = NEW_BRP_MIN_VAL; i <= NEW_BRP_MAX_VAL; i++)
            {
                // 计算时间单元值
                ulong timeUnitVal = CALC_T_VAL2(CanClock, actualBaudVal, (uint)i);

                // 168 is the largest sum of the new ranges, 8 + 128 + 32.
                if (timeUnitVal > NEW_TSJW_TBS1_TBS2_ADD_MAX)
                {
                    continue;
                }

                if (timeUnitVal < NEW_TSJW_TBS1_TBS2_ADD_MIN)
                {
                    continue;
                }

                // 计算波特率误差
                ulong calcBaudVal = CALC_BAUD2(CanClock, (uint)timeUnitVal, (uint)i);
                ulong baudErr = CalcBaudError((uint)calcBaudVal, actualBaudVal);


                // AError uses the same 1/100000 units as BaudErr, so 500 allows 0.5 %.
                if (baudErr > AError)
                    continue;

                for (uint b = NEW_TBS2_MIN_VAL; b <= NEW_TBS2_MAX_VAL; b++)
                {
                    // 计算TBS1值
                    uint Tbs1Val = (uint)(timeUnitVal - Tsjw - b);

                    // 验证组分参数合理性
                    if ((Tsjw > NEW_TSJW_MAX_VAL) || (Tsjw < NEW_TSJW_MIN_VAL) || (Tbs1Val > NEW_TBS1_MAX_VAL) || (Tbs1Val < NEW_TBS1_MIN_VAL) || (b > NEW_TBS2_MAX_VAL) || (b < NEW_TBS2_MIN_VAL))
                    {
                        continue;
                    }

                    ulong ciaVal = CALC_CIA_VAL(Tsjw, Tbs1Val, b);

                    if ((ciaVal > CIA_MAX_VAL) || (ciaVal < CIA_MIN_VAL))
                    {
                        continue;
                    }

                    // 保存符合要求的组分参数；表满（GROUP_NUM 组）后不再保存
                    if ((Tsjw > 0) && (Tbs1Val > 0) && (b > 0) && (i) > 0 && xCanParam.Index < GROUP_NUM)
                    {
                        xCanParam.Param[xCanParam.Index].Tsjw = Tsjw;
                        xCanParam.Param[xCanParam.Index].BS1 = Tbs1Val;
                        xCanParam.Param[xCanParam.Index].BS2 = b;
                        xCanParam.Param[xCanParam.Index].BRP = (uint)i;
                        xCanParam.Param[xCanParam.Index].BaudErr = (uint)baudErr;
                        xCanParam.Param[xCanParam.Index].CiaVal = (uint)ciaVal;
                        // BaudRate stores the rate this BRP and T actually give, not the requested
                        // one.
                        xCanParam.Param[xCanParam.Index].BaudRate = (uint)calcBaudVal;
                        xCanParam.Index++;
                    }
                }
            }


            if (xCanParam.Index == 0)
            {
                return null;
            }

            // 按照波特率误差升序排序
            // The sort is stable, so ties keep search order: lower BRP first, then lower Tbs2.
            return xCanParam.Param
                    .Where(p => p.Tsjw > 0 && p.BS1 > 0 && p.BS2 > 0 && p.BRP > 0)
                    .OrderBy(p => p.BaudErr)
                    .ToArray();
        }

        /// <summary>
        /// 计算CAN波特率的AD域波特率参数 老版设备
        /// </summary>
        public CAN_BAUD_PARAM[] OldCalcCANBaud(ulong CanClock, uint actualBaudVal, uint Tsjw, uint AError)
        {
            // Search for the older device, with the CalcCANBaud segment ranges but BRP up to 1024
            // and caller-supplied clock, Tsjw and error limit. A Tsjw outside 1 to 4 rejects every
            // split and yields null.
            CAN_PARAM xCanParam = new CAN_PARAM();

            // 变量初始化不可缺少
            for (int i = 0; i < GROUP_NUM; i++)
            {
                xCanParam.Param[i] = new CAN_BAUD_PARAM();
            }

            // 遍历组分器Brp分频值
            for (int i = OLD_BRP_MIN_VAL; i <= OLD_BRP_MAX_VAL; i++)
            {
                // 计算时间单元值
                ulong timeUnitVal = CALC_T_VAL2(CanClock, actualBaudVal, (uint)i);

                // The 3 to 28 window matches the old ranges, 4 + 16 + 8 at most.
                if (timeUnitVal > OLD_TSJW_TBS1_TBS2_ADD_MAX)
                {
                    continue;
                }

                if (timeUnitVal < OLD_TSJW_TBS1_TBS2_ADD_MIN)
                {
                    continue;
                }

                // 计算波特率误差
                ulong calcBaudVal = CALC_BAUD2(CanClock, (uint)timeUnitVal, (uint)i);
                ulong baudErr = CalcBaudError((uint)calcBaudVal, actualBaudVal);


                if (baudErr > AError)
                    continue;

                for (uint b = OLD_TBS2_MIN_VAL; b <= OLD_TBS2_MAX_VAL; b++)
                {
                    // 计算TBS1值
                    uint Tbs1Val = (uint)(timeUnitVal - Tsjw - b);

                    // 验证组分参数合理性
                    if ((Tsjw > OLD_TSJW_MAX_VAL) || (Tsjw < OLD_TSJW_MIN_VAL) || (Tbs1Val > OLD_TBS1_MAX_VAL) || (Tbs1Val < OLD_TBS1_MIN_VAL) || (b > OLD_TBS2_MAX_VAL) || (b < OLD_TBS2_MIN_VAL))
                    {
                        // This check also rejects a wrapped Tbs1 when Tsjw + b exceeds T.
                        continue;
                    }

                    ulong ciaVal = CALC_CIA_VAL(Tsjw, Tbs1Val, b);

                    if ((ciaVal > CIA_MAX_VAL) || (ciaVal < CIA_MIN_VAL))
                    {
                        continue;
                    }

                    // 保存符合要求的组分参数
                    if ((Tsjw > 0) && (Tbs1Val > 0) && (b > 0) && (i) > 0)
                    {
                        xCanParam.Param[xCanParam.Index].Tsjw = Tsjw;
                        xCanParam.Param[xCanParam.Index].BS1 = Tbs1Val;
                        xCanParam.Param[xCanParam.Index].BS2 = b;
                        xCanParam.Param[xCanParam.Index].BRP = (uint)i;
                        xCanParam.Param[xCanParam.Index].BaudErr = (uint)baudErr;
                        xCanParam.Param[xCanParam.Index].CiaVal = (uint)ciaVal;
                        xCanParam.Param[xCanParam.Index].BaudRate = (uint)calcBaudVal;
                        xCanParam.Index++;
                    }
                }
            }


            // null, not an empty array, signals that no setting meets the limits.
            if (xCanParam.Index == 0)
            {
                return null;
            }

            // 按照波特率误差升序排序
            // Ties are kept in search order.
            return xCanParam.Param
                    .Where(p => p.Tsjw > 0 && p.BS1 > 0 && p.BS2 > 0 && p.BRP > 0)
                    .OrderBy(p => p.BaudErr)
                    .ToArray();
        }

        // 自定义类型 CAN波特率
        public class CAN_BAUD_PARAM
        {
            /// <summary>
            /// Achieved rate: only NewCalcCANBaud and OldCalcCANBaud set it, so it stays 0 in
            /// CalcCANBaud entries.
            /// </summary>
            public uint BaudRate { get; set; }
            public uint Tsjw { get; set; } = 0;
            public uint BS1 { get; set; } = 0;
            public uint BS2 { get; set; } = 0;
            public uint BRP { get; set; } = 0;
            public uint BaudErr { get; set; } = 0;
            /// <summary>
            /// Sample point in tenths of a percent; BaudErr above is in 1/100000 of the target
            /// rate.
            /// </summary>
            public uint CiaVal { get; set; } = 0;
        }

        // 自定义类型 CAN参数
        public class CAN_PARAM
        {
            /// <summary>
            /// Slots start null and must be filled before use; Index is the count of stored entries
            /// and the next slot to write.
            /// </summary>
            public CAN_BAUD_PARAM[] Param = new CAN_BAUD_PARAM[GROUP_NUM];
            public uint Index { get; set; } = 0;
        }

        // 定义回调函数
        public delegate void CallbackFunction(uint Tsjw, uint Tbs1, uint Tbs2, uint BRP, uint CiaVal);
    }
}
