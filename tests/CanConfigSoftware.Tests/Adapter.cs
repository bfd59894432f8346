using System;
using System.Diagnostics;
using System.IO;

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
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CanAdapter.exe");
            process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {Port} --image {ImagePath}{(classic ? " --classic" : "")}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // It prints its first line once the port is linked.
            process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }
    }
}
