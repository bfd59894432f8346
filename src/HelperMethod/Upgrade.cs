/*
 * Reads a firmware image whole when constructed and hands it out one frame per call as framed
 * packets. GetUpgradeCmd and GetUpgradeNewCmd(false) both go through NextCmd, which packs the next
 * frame, lowers FrameNum, sets EndFlag and remembers the packet. GetUpgradeNewCmd(true) returns
 * that remembered packet again instead. Callers follow progress through the public FrameNum,
 * TotalFrameNum and EndFlag fields.
 */
using System;
using System.IO;

namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    /// <summary>
    /// 升级时串口命令的执行状态
    /// </summary>
    public enum enExeStatus
    {
        FREE,
        CONFIGMODEASK,
        GETVERASK,
        UPDATA1ASK,
        UPDATA2ASK,
        UPDATA3ASK,
        CONFIGMODEASK2,
        GETVERASK2,
    }

    /// <summary>
    /// 固件升级：读取 .bin 文件，按帧大小分帧，逐帧打包。
    /// 包格式：A5, 帧序号(2字节,低位在前), 数据长度(2字节,低位在前), 数据, 校验和(前面各字节之和的低8位)
    /// </summary>
    public class Upgrade
    {
        private const byte PacketHead = 0xA5;
        private readonly byte[] binData;
        private readonly int frameBytes;
        private byte[] lastCmd;

        public int TotalFrameNum;   // 总帧数
        public int FrameNum;        // 未发送的帧数
        public bool FirstFrame;
        public bool EndFlag;        // 最后一帧已取出
        public int ReSendNum;

        public Upgrade(string path, int bytesPerFrame)
        {
            binData = File.ReadAllBytes(path);
            frameBytes = bytesPerFrame;
            // Ceiling division: a 1000-byte image with 256-byte frames gives (1000 + 255) / 256 =
            // 4 frames, and the last frame holds 232 bytes.
            TotalFrameNum = (binData.Length + frameBytes - 1) / frameBytes;
            FrameNum = TotalFrameNum;
        }

        public byte[] GetUpgradeCmd()
        {
            return NextCmd();
        }

        /// <param name="isReSend">为 true 时重发上一包</param>
        public byte[] GetUpgradeNewCmd(bool isReSend)
        {
            return isReSend && lastCmd != null ? lastCmd : NextCmd();
        }

        // 取下一帧打包；全部发完后再取得到长度为 0 的包
        private byte[] NextCmd()
        {
            // index counts frames already taken. Once FrameNum is 0, every further call yields a
            // 6-byte packet with length 0 and index TotalFrameNum, and FrameNum stays at 0.
            int index = TotalFrameNum - FrameNum;
            int len = FrameNum > 0 ? Math.Min(frameBytes, binData.Length - index * frameBytes) : 0;
            byte[] cmd = new byte[len + 6];
            cmd[0] = PacketHead;
            cmd[1] = (byte)index;
            cmd[2] = (byte)(index >> 8);
            cmd[3] = (byte)len;
            cmd[4] = (byte)(len >> 8);
            if (len > 0) Array.Copy(binData, index * frameBytes, cmd, 5, len);
            int sum = 0;
            for (int i = 0; i < len + 5; i++) sum += cmd[i];
            cmd[len + 5] = (byte)sum;

            if (FrameNum > 0) FrameNum--;
            EndFlag = FrameNum == 0;
            lastCmd = cmd;
            return cmd;
        }
    }
}
