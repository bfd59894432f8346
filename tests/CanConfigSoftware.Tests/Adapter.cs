using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace CanConfigSoftware.Tests
{
    /// <summary>Starts the adapter stand-in on a pseudo-terminal for the tests that talk to it.</summary>
    public sealed class Adapter : IDisposable
    {
        private readonly Process process;
        public string Port { get; }
        public string ImagePath { get; }

        public Adapter(bool classic = false)
        {
            Port = classic ? "/dev/ttyUSB9" : "/dev/ttyUSB8";
            ImagePath = Path.Combine(Path.GetTempPath(), "adapter-image-" + Path.GetFileName(Port) + ".bin");
            File.Delete(ImagePath);
            if (File.Exists(Port)) File.Delete(Port);
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CanAdapter.exe");
            process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {Port} --image {ImagePath}{(classic ? " --classic" : "")}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            for (var i = 0; i < 100 && !File.Exists(Port); i++) Thread.Sleep(50);
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }
    }
}
