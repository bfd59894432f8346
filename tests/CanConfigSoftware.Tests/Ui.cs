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
        /// <summary>The first failure inside a WhenShown action; Run rethrows it.</summary>
        private static Exception Failure;

        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        static Ui()
        {
            if (CanConfigSoftware.SunnyUI.HelperMethod.Languages.dicGlobalLanguages.Count == 0)
                CanConfigSoftware.SunnyUI.HelperMethod.Languages.AddGlobalLanguages();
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
                    Failure = null;
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally
                    {
                        error = Failure ?? error;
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

        /// <summary>Acts on the first open form that matches once it shows, e.g. a modal dialog.</summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            var deadline = DateTime.Now.AddSeconds(20);
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null && DateTime.Now > deadline)
                {
                    // Never came: fail, and close the newest window so that a modal caller returns.
                    timer.Dispose();
                    Failure = Failure ?? new TimeoutException("the awaited window did not show");
                    Application.OpenForms[Application.OpenForms.Count - 1].Close();
                }
                if (form == null) return;
                timer.Dispose();
                try { act(form); }
                catch (Exception ex) { Failure = Failure ?? ex; form.Close(); }
            };
            timer.Start();
        }

        /// <summary>Answers the stand-in's ask dialog with OK or Cancel once it shows.</summary>
        public static void Answer(bool ok)
            => WhenShown(f => f.Name == "UIAskForm", f => ((Button)f.Controls[ok ? "btnOK" : "btnCancel"]).PerformClick());

        /// <summary>Answers the next file dialog with this path (Save or Open).</summary>
        public static void AnswerFileDialog(string path)
            => WhenShown(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm", f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });

        /// <summary>True while a tip with this text is showing.</summary>
        public static bool TipShown(string text)
            => Application.OpenForms.Cast<Form>().Any(f => f.Name == "UITip" && f.Text == text);

        public static T OpenForm<T>(Func<T, bool> match = null) where T : Form
            => Application.OpenForms.OfType<T>().FirstOrDefault(f => match == null || match(f));
    }
}
