/*
 * Works out CAN bit-timing settings for a requested baud rate through CanLibrary2.
 * CalcBaudRegValue asks the library for one packed register word and unpacks it into the timing
 * fields. From those fields it derives the resulting baud rate, sample point and clock check, and
 * stores them all in fields read by the read-only properties. Those properties are only current
 * after a call that returned 0. NewCalcBaudRegValue and OldCalcBaudRegValue instead turn the
 * library's candidate arrays into BaudCalcResultInfo rows, one per candidate.
 */
namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    public class CANBaudReg2
    {
        public delegate void CallBackFuntion(uint Tsjw, uint Tbs1, uint Tbs2, uint BRP, uint CiaVal);
        /// <summary>
        /// Fixed 60 MHz base used only by CalcBaudRegValue; the list methods take the clock as
        /// their CanClock argument instead.
        /// </summary>
        private const uint CANControllerClock = 60000000;
        private uint baudValue;
        private uint tsjw;
        private uint tbs1;
        private uint tbs2;
        private uint brp;
        private uint ciaVal;
        private uint calcClockValue;
        private double clockErr;

        public CallBackFuntion calcCanBaud = null;

        public uint BaudValue
        {
            get { return baudValue; }
        }

        public string Tsjw
        {
            get { return this.tsjw.ToString(); }
        }

        public string Tbs1
        {
            get { return this.tbs1.ToString(); }
        }

        public string Tbs2
        {
            get { return this.tbs2.ToString(); }
        }

        public string BRP
        {
            get { return this.brp.ToString(); }
        }

        public uint CiaVal
        {
            get { return this.ciaVal; }
        }

        public uint CalcClockValue
        {
            get { return this.calcClockValue; }
        }

        public double ClockErr
        {
            get { return this.clockErr; }
        }

        /// <summary>
        /// 设备CAN波特率配置参数
        /// </summary>
        /// <param name="actualCANBaudRate">CAN实际波特率</param>
        /// <returns></returns>
        public int CalcBaudRegValue(uint actualCANBaudRate) // 获取计算值
        {
            CanLibrary2 lib = new CanLibrary2();
            uint canBaudReg = lib.CalcCANBaud(actualCANBaudRate);
            // Zero from the library means no usable setting; returning 1 here leaves every cached
            // field at its previous value.
            if (canBaudReg == 0)
            {
                Debug.Print("此波特率计算误差太大，不建议使用此值！");
                return 1;
            }

            // 按照协议手册（V1.2）要求的格式解析设置CAN实际波特率的标准波特率配置参数的值
            tsjw = (canBaudReg >> 20) & 0x07;  // 获取同步跳转宽度
            tbs1 = (canBaudReg >> 15) & 0x1F;  // 获取时间段1
            tbs2 = (canBaudReg >> 11) & 0x0F;  // 获取时间段2
            // Bit layout of the register word: tsjw is bits 20–22, tbs1 bits 15–19, tbs2 bits
            // 11–14 and brp bits 0–9, so bit 10 and bits above 22 are never read.
            brp = canBaudReg & 0x03FF;  // 获取波特率分频系数

            // 实际波特率计算: 60000000 / ((Tsjw + Tbs1 + Tbs2) * BPR)
            baudValue = CANControllerClock / ((tsjw + tbs1 + tbs2) * brp); // 计算CAN实际波特率

            // Integer division truncates both results; for example tsjw=1, tbs1=13, tbs2=2, brp=15
            // gives 60000000/(16*15)=250000 baud and a sample point of 14*1000/16=875.
            ciaVal = (tsjw + tbs1) * 1000 / (tsjw + tbs1 + tbs2); // 计算采样点（千分比，875 即 87.5%）

            // 主控芯片60M时钟实际输出值 = BRP * ((Tsjw + Tbs1 + Tbs2) * 实际波特率)
            calcClockValue = brp * (tsjw + tbs1 + tbs2) * baudValue;
            // calcClockValue multiplies the truncated baud back up, so it can fall below 60 MHz
            // and make clockErr negative; in the exact 250000 example above it is 60000000 and
            // clockErr is 0.
            clockErr = 1 - ((double)CANControllerClock / calcClockValue); // 主CPU理论值和计算值的差异

            // Relative deviation from the requested rate; it is only printed to debug output and
            // not kept, so callers cannot read it.
            double errorRate = Math.Abs(1 - ((double)baudValue / actualCANBaudRate));

            Debug.Print(string.Format("波特率计算误差为：{0:F4}", errorRate));

            // Success: all cached fields now describe the register word just decoded.
            return 0;
        }

        /// <summary>
        /// 设备CAN波特率配置参数
        /// </summary>
        /// <param name="actualCANBaudRate">CAN实际波特率</param>
        /// <returns></returns>
        public List<BaudCalcResultInfo> NewCalcBaudRegValue(ulong CanClock, uint actualCANBaudRate, uint Tsjw, uint AError) // 获取计算值
        {
            List<BaudCalcResultInfo> newCalc = new List<BaudCalcResultInfo>();
            CanLibrary2 lib = new CanLibrary2();
            // Returns the candidate set for this clock, rate, Tsjw and allowed error; a null
            // result gives an empty list rather than null.
            CanLibrary2.CAN_BAUD_PARAM[] locCanParam = lib.NewCalcCANBaud(CanClock, actualCANBaudRate, Tsjw, AError);

            if (locCanParam == null)
                return newCalc;

            for (int i = 0; i < locCanParam.Length; i++)
            {
                // Id follows the library's array order starting at 1, and every numeric field is
                // stored as its ToString text.
                BaudCalcResultInfo model = new BaudCalcResultInfo()
                {
                    Id = i + 1,
                    Tsjw = locCanParam[i].Tsjw.ToString(),
                    BRP = locCanParam[i].BRP.ToString(),
                    Tbs1 = locCanParam[i].BS1.ToString(),
                    Tbs2 = locCanParam[i].BS2.ToString(),
                    CiaVal = locCanParam[i].CiaVal.ToString(),
                    BaudVal = locCanParam[i].BaudRate.ToString(),
                    Diff = locCanParam[i].BaudErr.ToString(),
                };
                newCalc.Add(model); //将计算结果存入列表返回界面
            }
            return newCalc;
        }

        /// <summary>
        /// 设备CAN波特率配置参数
        /// </summary>
        /// <param name="actualCANBaudRate">CAN实际波特率</param>
        /// <returns></returns>
        public List<BaudCalcResultInfo> OldCalcBaudRegValue(ulong CanClock, uint actualCANBaudRate, uint Tsjw, uint AError) // 获取计算值
        {
            List<BaudCalcResultInfo> oldCalc = new List<BaudCalcResultInfo>();
            CanLibrary2 lib = new CanLibrary2();
            // Same row mapping as NewCalcBaudRegValue but fed by OldCalcCANBaud; keep the two
            // mappings in step when changing fields.
            CanLibrary2.CAN_BAUD_PARAM[] locCanParam = lib.OldCalcCANBaud(CanClock, actualCANBaudRate, Tsjw, AError);

            if (locCanParam == null)
                return oldCalc;

            for (int i = 0; i < locCanParam.Length; i++)
            {
                BaudCalcResultInfo model = new BaudCalcResultInfo()
                {
                    Id = i + 1,
                    Tsjw = locCanParam[i].Tsjw.ToString(),
                    BRP = locCanParam[i].BRP.ToString(),
                    Tbs1 = locCanParam[i].BS1.ToString(),
                    Tbs2 = locCanParam[i].BS2.ToString(),
                    CiaVal = locCanParam[i].CiaVal.ToString(),
                    BaudVal = locCanParam[i].BaudRate.ToString(),
                    Diff = locCanParam[i].BaudErr.ToString(),
                };
                oldCalc.Add(model);//将计算结果存入列表返回界面
            }
            return oldCalc;
        }
    }
}
