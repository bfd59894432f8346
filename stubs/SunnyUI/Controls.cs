// Stand-in for the SunnyUI control library (namespace Sunny.UI), which NuGet does not serve here.
// Each control derives from the WinForms control it stands for; members that only style keep
// their value and do nothing more.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    /// <summary>
    /// Only Custom exists in this stub, whereas SunnyUI's UIStyle also lists its built-in colour
    /// themes, so code naming one of those will not compile here.
    /// </summary>
    public enum UIStyle { Custom }

    public enum UIDropDownStyle { DropDown, DropDownList }

    [System.Flags]
    public enum UICornerRadiusSides { None = 0, LeftTop = 1, RightTop = 2 }

    public class UIStyleManager : Component
    {
        public UIStyleManager() { }
        public UIStyleManager(IContainer container) { container.Add(this); }
        public UIStyle Style { get; set; }
    }

    public class UIPanel : Panel
    {
        // 面板显示自身文字
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine |
                (TextAlignment == ContentAlignment.MiddleLeft ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, flags);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public Color FillColor { get; set; }
        public Color FillColor2 { get; set; }
        public Color FillDisableColor { get; set; }
        public Color ForeDisableColor { get; set; }
        public Color RectColor { get; set; }
        public int Radius { get; set; }
        public UICornerRadiusSides RadiusSides { get; set; }
        public ToolStripStatusLabelBorderSides RectSides { get; set; }
        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }
    }

    public class UIGroupBox : GroupBox
    {
        public Color FillColor { get; set; }
        public Color FillColor2 { get; set; }
        public Color FillDisableColor { get; set; }
        public Color ForeDisableColor { get; set; }
        public Color RectColor { get; set; }
        public int Radius { get; set; }
        public UICornerRadiusSides RadiusSides { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }
    }

    public class UICheckBoxGroup : UIGroupBox
    {
        /// <summary>
        /// This list is never filled from check boxes, since the stub group holds none; in SunnyUI
        /// it reports the indexes of the checked items.
        /// </summary>
        public List<int> SelectedIndexes { get; set; } = new List<int>();
    }

    public class UILabel : Label
    {
        // 自绘：文字不因控件高度不足而被隐藏
        protected override void OnPaint(PaintEventArgs e)
        {
            var a = (int)TextAlign;
            var flags = TextFormatFlags.NoClipping | (Text.Contains("\n") ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine) |
                ((a & 0x7) != 0 ? TextFormatFlags.Top : (a & 0x70) != 0 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Bottom) |
                ((a & 0x111) != 0 ? TextFormatFlags.Left : (a & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }

        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }
    }

    public class UILinkLabel : LinkLabel
    {
        public UIStyle Style { get; set; }
    }

    public class UIButton : Button
    {
        public UIButton()
        {
            BackColor = Color.FromArgb(80, 160, 255);
            ForeColor = Color.White;
            FlatStyle = FlatStyle.Flat;
        }

        // 自绘：文字居中且不因按钮高度不足而被隐藏
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Enabled ? BackColor : Color.Gray);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoClipping);
        }

        public Font TipsFont { get; set; }
        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }
    }

    public class UISymbolButton : UIButton
    {
        public int Symbol { get; set; }
        public Point SymbolOffset { get; set; }
        public Color SymbolColor { get; set; }
        public Color SymbolDisableColor { get; set; }
        public Color SymbolHoverColor { get; set; }
        public Color SymbolPressColor { get; set; }
        public Color SymbolSelectedColor { get; set; }
    }

    public class UIHeaderButton : UISymbolButton
    {
    }

    public class UITextBox : TextBox
    {
        /// <summary>
        /// DoubleValue is stored apart from Text in this stub, so setting one leaves the other
        /// unchanged; in SunnyUI it is read from and written to the text.
        /// </summary>
        public double DoubleValue { get; set; }
        // 填充色即背景色
        public Color FillColor { get => BackColor; set => BackColor = value; }
        public Color FillColor2 { get; set; }
        public Color FillDisableColor { get; set; }
        public Color FillReadOnlyColor { get; set; }
        public Color ForeDisableColor { get; set; }
        public Color ForeReadOnlyColor { get; set; }
        public Color RectColor { get; set; }
        public bool ShowText { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        /// <summary>
        /// Watermark is kept but never drawn, unlike SunnyUI, which shows it as hint text while the
        /// box is empty.
        /// </summary>
        public string Watermark { get; set; }
        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }
    }

    public class UIComboBox : ComboBox
    {
        // 下拉样式映射到 ComboBox 的样式
        public new UIDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? UIDropDownStyle.DropDownList : UIDropDownStyle.DropDown;
            set => base.DropDownStyle = value == UIDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        public bool ReadOnly { get; set; }
        // 填充色即背景色
        public Color FillColor { get => BackColor; set => BackColor = value; }
        public Color FillColor2 { get; set; }
        public Color FillDisableColor { get; set; }
        public Color ForeDisableColor { get; set; }
        public Color RectDisableColor { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public string Watermark { get; set; }
        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }
    }

    public class UICheckBox : CheckBox
    {
        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }
    }

    /// <summary>
    /// 开关：一个按钮外观的复选框，点击时先切换 Active，再触发 Click。
    /// </summary>
    public class UISwitch : CheckBox
    {
        private string activeText = "Open";
        private string inActiveText = "Close";

        public UISwitch()
        {
            Appearance = Appearance.Button;
            AutoCheck = false;
            TextAlign = ContentAlignment.MiddleCenter;
            base.Text = inActiveText;
        }

        public bool Active
        {
            get => Checked;
            set { Checked = value; base.Text = value ? activeText : inActiveText; }
        }

        public string ActiveText
        {
            get => activeText;
            set { activeText = value; Active = Active; }
        }

        public string InActiveText
        {
            get => inActiveText;
            set { inActiveText = value; Active = Active; }
        }

        protected override void OnClick(System.EventArgs e)
        {
            Active = !Active;
            base.OnClick(e);
        }

        public UIStyle Style { get; set; }
    }

    public class UIDataGridView : DataGridView
    {
        /// <summary>
        /// SelectedIndex is a plain value starting at -1 that does not follow the grid's selection,
        /// whereas SunnyUI's returns and sets the current row index.
        /// </summary>
        public int SelectedIndex { get; set; } = -1;

        public Color RectColor { get; set; }
        public Color ScrollBarRectColor { get; set; }
        public Color StripeEvenColor { get; set; }
        public Color StripeOddColor { get; set; }
        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }
    }

    public class UITabControl : TabControl
    {
        public UIStyle Style { get; set; }
    }

    public class UITableLayoutPanel : TableLayoutPanel
    {
        public UIStyle Style { get; set; }
    }

    public class UISplitContainer : SplitContainer
    {
        public UIStyle Style { get; set; }
    }

    public class UIContextMenuStrip : ContextMenuStrip
    {
        public UIStyle Style { get; set; }
    }

    public class UIToolTip : ToolTip
    {
    }

    public class UIProcessBar : ProgressBar
    {
        public Color FillColor { get; set; }
        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }
    }
}
