// Stand-in for the USB serial (VCP) CAN adapter, which is a device. It makes a pseudo-terminal,
// links its other end at the name given (e.g. /dev/ttyUSB0) and answers there as the adapter
// would: AT commands in configuration mode, loopback in data mode, and the firmware upgrade.
//
//   mono CanAdapter.exe /dev/ttyUSB0 [--classic] [--image FILE]
//
// --classic makes it an older classic-CAN device (no CAN FD, older upgrade path); --image names
// the file that the image put together by an upgrade is written to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace CanAdapter
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: CanAdapter.exe PORT [--classic] [--image FILE]");
                return 2;
            }
            var classic = args.Contains("--classic");
            var i = Array.IndexOf(args, "--image");
            var image = i >= 0 && i + 1 < args.Length ? args[i + 1] : null;

            var pty = new Pty(args[0]);
            Console.WriteLine($"adapter on {args[0]} ({pty.SlaveName}){(classic ? ", classic CAN" : "")}");
            new Adapter(classic, image, pty.Write).Run(pty.Read);
            return 0;
        }
    }

    /// <summary>
    /// The adapter's side of a pseudo-terminal. It holds the slave end open itself, so that the
    /// program may close and reopen the port without the line hanging up.
    /// </summary>
    internal sealed class Pty
    {
        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private readonly int master;

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int symlink(string target, string link);
        [DllImport("libc", SetLastError = true)] private static extern int unlink(string path);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        public string SlaveName { get; }

        public Pty(string link)
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("no pseudo-terminal: " + Marshal.GetLastWin32Error());
            SlaveName = Marshal.PtrToStringAnsi(ptsname(master));
            var slave = open(SlaveName, O_RDWR | O_NOCTTY);
            var termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            unlink(link);
            if (symlink(SlaveName, link) != 0)
                throw new IOException($"cannot link {link}: {Marshal.GetLastWin32Error()}");
        }

        public byte[] Read()
        {
            var buf = new byte[4096];
            while (true)
            {
                var n = (int)read(master, buf, (IntPtr)buf.Length);
                if (n > 0) return buf.Take(n).ToArray();
                System.Threading.Thread.Sleep(10);
            }
        }

        public void Write(byte[] data) => write(master, data, (IntPtr)data.Length);
    }

    /// <summary>The adapter's behaviour, apart from the line it talks on.</summary>
    internal sealed class Adapter
    {
        private static readonly byte[] Escape = Encoding.ASCII.GetBytes("+++");
        private const byte PacketHead = 0xA5;

        private readonly bool classic;
        private readonly string imagePath;
        private readonly Action<byte[]> send;
        private readonly Dictionary<string, string> table = new Dictionary<string, string>();
        private readonly List<byte> pending = new List<byte>();
        private readonly SortedDictionary<int, byte[]> frames = new SortedDictionary<int, byte[]>();
        private bool configMode, boot;

        public Adapter(bool classic, string imagePath, Action<byte[]> send)
        {
            this.classic = classic;
            this.imagePath = imagePath;
            this.send = send;
            Defaults();
        }

        // 出厂参数：各值的字段数与含义取自程序的读取代码
        private void Defaults()
        {
            table.Clear();
            table["VER"] = classic ? "V1.0" : "V2.1";
            table["CAN_BAUD"] = "500000,1,13,2,6";
            table["CAN2_BAUD"] = "500000,1,13,2,6";
            table["CAN_MODE"] = "0";
            table["CAN2_MODE"] = "0";
            table["CAN_FRAMEFORMAT"] = "0,0,0,0";
            for (var i = 0; i < 14; i++)
            {
                table["CAN_FILTER" + i] = "0,0,0,0,0";
                table["CAN2_FILTER" + i] = "0,0,0,0,0";
            }
            table["USART_PARAM"] = "9600,0,1,0";
            table["RPACK_TIME"] = "10";
            table["SPACK_TIME"] = "10";
            table["MODE"] = "0";
            table["MODE1"] = "0,4";
            table["MODE2"] = "0,13";
            table["MODE5"] = "0";
            if (!classic)
            {
                table["CANFD_EN"] = "1";
                table["CANFD_BRS"] = "0";
                table["CANFD_BAUD"] = "2000000,1,23,6,1";
            }
        }

        public void Run(Func<byte[]> receive)
        {
            while (true) Receive(receive());
        }

        private void Receive(byte[] data)
        {
            if (!configMode)
            {
                // 数据模式：单独的 "+++" 进入配置模式，其余原样回环
                if (data.SequenceEqual(Escape)) { configMode = true; Reply("OK\r\n"); }
                else send(data);
                return;
            }

            pending.AddRange(data);
            while (pending.Count > 0)
            {
                if (pending.Count >= 3 && pending.Take(3).SequenceEqual(Escape))
                {
                    pending.RemoveRange(0, 3);
                    EndUpgrade();
                    Reply("OK\r\n");
                }
                else if (boot && pending[0] == PacketHead)
                {
                    if (pending.Count < 5) return;
                    var len = pending[3] | (pending[4] << 8);
                    if (pending.Count < len + 6) return;
                    var packet = pending.Take(len + 6).ToArray();
                    pending.RemoveRange(0, len + 6);
                    Reply(Packet(packet, len) ? "OK\r\n" : "ERROR\r\n");
                }
                else
                {
                    var end = IndexOfLineEnd();
                    if (end < 0) return;
                    var line = Encoding.ASCII.GetString(pending.Take(end).ToArray());
                    pending.RemoveRange(0, end + 2);
                    Reply(Command(line));
                }
            }
        }

        private int IndexOfLineEnd()
        {
            for (var i = 0; i + 1 < pending.Count; i++)
                if (pending[i] == '\r' && pending[i + 1] == '\n') return i;
            return -1;
        }

        private string Command(string line)
        {
            switch (line)
            {
                case "AT": return "OK\r\n";
                case "ATO": configMode = false; return "OK\r\n";
                case "AT+DEFAULT": Defaults(); return "OK\r\n";
                case "AT+PROST": boot = true; frames.Clear(); return "OK\r\n";
                case "AT+VER=?": return "+VER:" + (boot ? "BOOT " : "") + table["VER"] + "\r\n";
                case "AT+NEWPROST=?": return classic ? "ERROR\r\n" : "+NEWPROST:1\r\n";
            }
            if (!line.StartsWith("AT+") || !line.Contains("=")) return "ERROR\r\n";
            var name = line.Substring(3, line.IndexOf('=') - 3);
            var value = line.Substring(line.IndexOf('=') + 1);
            if (!table.ContainsKey(name)) return "ERROR\r\n";
            if (value == "?") return $"+{name}:{table[name]}\r\n";
            table[name] = name.EndsWith("BAUD") && !value.Contains(",") ? BitTiming(value) : value;
            return "OK\r\n";
        }

        // 只给出波特率时由设备自己选位时序：bps,Tsjw,Tbs1,Tbs2,BRP，采样点约 80%
        private string BitTiming(string bps)
        {
            var baud = long.Parse(bps);
            long clock = classic ? 48000000 : 60000000;
            for (long brp = 1; brp <= 1024; brp++)
            {
                var quanta = clock / (baud * brp);
                if (quanta > 25 || quanta * baud * brp != clock) continue;
                if (quanta < 8) break;
                var tbs2 = Math.Max(1, quanta / 5);
                return $"{bps},1,{quanta - 1 - tbs2},{tbs2},{brp}";
            }
            return bps + ",1,13,2," + Math.Max(1, clock / (baud * 16));
        }

        // 升级包：A5, 帧序号(2), 长度(2), 数据, 校验和（前面各字节之和的低 8 位）
        private bool Packet(byte[] packet, int len)
        {
            var sum = 0;
            for (var i = 0; i < len + 5; i++) sum += packet[i];
            if ((byte)sum != packet[len + 5]) return false;
            if (len > 0) frames[packet[1] | (packet[2] << 8)] = packet.Skip(5).Take(len).ToArray();
            return true;
        }

        private void EndUpgrade()
        {
            if (!boot || frames.Count == 0) return;
            boot = false;
            if (imagePath != null) File.WriteAllBytes(imagePath, frames.Values.SelectMany(f => f).ToArray());
            Console.WriteLine($"upgrade done: {frames.Values.Sum(f => f.Length)} bytes");
        }

        private void Reply(string text) => send(Encoding.ASCII.GetBytes(text));
    }
}
