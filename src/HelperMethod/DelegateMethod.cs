/*
 * Static hub whose values every caller reads and changes in common. It holds delegate-typed fields
 * for send and receive counts, tips, logs, language text, device version and received data. It
 * also holds static state such as the device flags, frame counters, baud calculation results and
 * the receive filter list. Small helpers convert between serial-port settings and their display
 * strings and test one bit of a 16-bit value.
 */
using System.Collections.Generic;
using System.IO.Ports;

namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    public class DelegateMethod
    {
        public delegate void ShowSendRecNum(int sendNum, int recNum);

        public delegate void ShowSerialPortInfos(string msg);

        public delegate void ShowTipStrDelegate(string adBaud, string ddBaud);

        public delegate void ProcessReceiveInfos(byte[] recBuf);

        public static string TipStr = "";
        public static BaudCalcResultInfo ADomainInfo = null;
        public static BaudCalcResultInfo DDomainInfo = null;
        /// <summary>
        /// Both lists start empty rather than null, so items can be added without creating them
        /// first.
        /// </summary>
        public static List<BaudCalcResultInfo> ADomainInfoList = new List<BaudCalcResultInfo>();
        public static List<BaudCalcResultInfo> DDomainInfoList = new List<BaudCalcResultInfo>();

        /// <summary>
        /// 判断是否为旧版硬件设备
        /// </summary>
        public static bool IsOldDev = true;

        /// <summary>
        /// 判断是否为Can设备
        /// </summary>
        public static bool IsCanType = true;

        public static string curDevVer = string.Empty;

        public static int MODE = 0;

        public static bool IsOpen = false;

        // 自定义类型CAN接收过滤器
        public static List<RecFilterDisplay> recFilterDisplayList = new List<RecFilterDisplay>();

        public static int SendFrameNum = 0; // 发送帧数
        public static int RecFrameNum = 0; // 接收帧数
        /// <summary>
        /// Each callback starts as null and stays so until assigned, so it must be checked before
        /// being invoked.
        /// </summary>
        public static ShowSendRecNum ShowSendRecNums = null;
        public static ShowSerialPortInfos ShowTipsInfo = null;
        public static ShowSerialPortInfos ShowHomeTips = null;
        public static ShowSerialPortInfos ShowLogs = null;
        public static ShowSerialPortInfos LoadFrmMainLanguage = null;
        public static ShowSerialPortInfos LoadFrmLogsLanguage = null;
        public static ShowSerialPortInfos ShowDevVerInfo = null;
        public static ShowTipStrDelegate ShowTipStr = null;
        public static ProcessReceiveInfos ProcessReceiveInfo = null;

        /// <summary>
        /// Maps display text to StopBits; any other text, null included, falls through to
        /// StopBits.One.
        /// </summary>
        public static StopBits GetStopBits(string stopBit)
        {
            var stopBits = StopBits.One;

            switch (stopBit)
            {
                case "1":
                    stopBits = StopBits.One;
                    break;

                case "1.5":
                    stopBits = StopBits.OnePointFive;
                    break;

                case "2":
                    stopBits = StopBits.Two;
                    break;
            }

            return stopBits;
        }

        /// <summary>
        /// Inverse of GetStopBits; StopBits.None has no case and yields an empty string.
        /// </summary>
        public static string GetStrStopBits(StopBits stopBit)
        {
            var stopBits = string.Empty;

            switch (stopBit)
            {
                case StopBits.One:
                    stopBits = "1";
                    break;

                case StopBits.OnePointFive:
                    stopBits = "1.5";
                    break;

                case StopBits.Two:
                    stopBits = "2";
                    break;
            }

            return stopBits;
        }

        /// <summary>
        /// Compares with the texts Languages.GetGlobalText returns for the three parity names, so
        /// input must equal those texts exactly. Unmatched text gives Parity.None, and a null
        /// parityStr throws NullReferenceException at the first Equals.
        /// </summary>
        public static Parity GetParity(string parityStr)
        {
            if (parityStr.Equals(Languages.GetGlobalText("无校验"))) return Parity.None;
            if (parityStr.Equals(Languages.GetGlobalText("奇校验"))) return Parity.Odd;
            if (parityStr.Equals(Languages.GetGlobalText("偶校验"))) return Parity.Even;

            return Parity.None;
        }

        /// <summary>
        /// Mark and Space have no case and come back as an empty string.
        /// </summary>
        public static string GetStrParityBit(Parity parity)
        {
            var parityStr = string.Empty;

            switch (parity)
            {
                case Parity.None:
                    parityStr = Languages.GetGlobalText("无校验");
                    break;

                case Parity.Odd:
                    parityStr = Languages.GetGlobalText("奇校验");
                    break;

                case Parity.Even:
                    parityStr = Languages.GetGlobalText("偶校验");
                    break;
            }

            return parityStr;
        }

        /// <summary>
        /// Returns 1 when bit index of data is set and 0 otherwise, with the switch building the
        /// mask 1 &lt;&lt; index; an index outside 0 to 15 returns 0. For data 5, index 2 uses mask
        /// 4 and returns 1, and index 1 uses mask 2 and returns 0.
        /// </summary>
        public static int Get16Bit(int data, int index)
        {
            var val = 1;

            switch (index)
            {
                case 0:
                    val = 1;
                    break;

                case 1:
                    val = 2;
                    break;

                case 2:
                    val = 4;
                    break;

                case 3:
                    val = 8;
                    break;

                case 4:
                    val = 16;
                    break;

                case 5:
                    val = 32;
                    break;

                case 6:
                    val = 64;
                    break;

                case 7:
                    val = 128;
                    break;

                case 8:
                    val = 256;
                    break;

                case 9:
                    val = 512;
                    break;

                case 10:
                    val = 1024;
                    break;

                case 11:
                    val = 2048;
                    break;

                case 12:
                    val = 4096;
                    break;

                case 13:
                    val = 8192;
                    break;

                case 14:
                    val = 16384;
                    break;

                case 15:
                    val = 32768;
                    break;

                default:
                    return 0;
            }

            if ((data & val) == val)
            {
                return 1;
            }

            return 0;
        }
    }
}
