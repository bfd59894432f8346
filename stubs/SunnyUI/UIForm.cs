// Stand-in for SunnyUI's UIForm and its tips and dialogs (namespace Sunny.UI), which NuGet does
// not serve here. Tips show their text for the given time without blocking the caller; the ask
// dialog is modal and returns true for OK.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        public Color RectColor { get; set; }
        public Color TitleColor { get; set; }
        public Font TitleFont { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }

        public void ShowSuccessTip(string text, int delay = 1000, bool floating = true) => ShowTip(text, delay, Color.FromArgb(110, 190, 40));

        public void ShowWarningTip(string text, int delay = 1000, bool floating = true) => ShowTip(text, delay, Color.FromArgb(220, 155, 40));

        public void ShowErrorTip(string text, int delay = 1000, bool floating = true) => ShowTip(text, delay, Color.FromArgb(230, 80, 80));

        public void ShowWarningNotifier(string text, bool isModal = false, int timeout = 2000) => ShowTip(text, timeout, Color.FromArgb(220, 155, 40));

        /// <summary>
        /// showMask is ignored in this stub; in SunnyUI, true dims the owner form behind the
        /// dialog.
        /// </summary>
        public bool ShowAskDialog(string text, bool showMask = false)
        {
            using (var dialog = new UIAskForm(text))
            {
                return dialog.ShowDialog(this) == DialogResult.OK;
            }
        }

        // 提示框：无边框小窗，到时自动关闭
        private void ShowTip(string text, int delay, Color color)
        {
            var tip = new Form
            {
                Name = "UITip",
                Text = text,
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                BackColor = color,
                Size = new Size(Math.Max(200, TextRenderer.MeasureText(text, Font).Width + 40), 40),
            };
            tip.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter });
            tip.Location = new Point(Left + (Width - tip.Width) / 2, Top + (Height - tip.Height) / 2);
            var timer = new Timer { Interval = Math.Max(1, delay) };
            timer.Tick += (s, e) => { timer.Dispose(); tip.Close(); };
            tip.Show(this);
            timer.Start();
        }
    }

    internal class UIAskForm : Form
    {
        public UIAskForm(string text)
        {
            Name = "UIAskForm";
            Text = UILocalizeHelper.AskTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 130);
            var ok = new Button { Name = "btnOK", Text = UILocalizeHelper.OK, DialogResult = DialogResult.OK, Location = new Point(170, 90), Size = new Size(85, 30) };
            var cancel = new Button { Name = "btnCancel", Text = UILocalizeHelper.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(265, 90), Size = new Size(85, 30) };
            Controls.Add(new Label { Text = text, Location = new Point(10, 10), Size = new Size(340, 70) });
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
