using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CanConfigSoftware.Tests
{
    /// <summary>
    /// Runs every window of the tests on one thread, as the program's own UI thread would.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() => { foreach (var a in Queue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally
                    {
                        foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null) throw new Exception(error.Message, error);
        }

        public static T Find<T>(Control parent, string name) where T : Control
            => (T)parent.Controls.Find(name, true).Single();

        /// <summary>Pumps messages until the condition holds or the time runs out.</summary>
        public static bool WaitFor(Func<bool> condition, int ms = 5000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static T OpenForm<T>(Func<T, bool> match = null) where T : Form
            => Application.OpenForms.OfType<T>().FirstOrDefault(f => match == null || match(f));
    }
}
