namespace CanConfigSoftware.SunnyUI
{
    partial class FrmOldBaudCalc
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOldBaudCalc));
            this.uiGADomain = new Sunny.UI.UIGroupBox();
            this.uiCbBaud1 = new Sunny.UI.UIComboBox();
            this.uiLblClock = new Sunny.UI.UILabel();
            this.uiLabel3 = new Sunny.UI.UILabel();
            this.uiCbSjw1 = new Sunny.UI.UIComboBox();
            this.uiTxtErr1 = new Sunny.UI.UITextBox();
            this.uiLabel4 = new Sunny.UI.UILabel();
            this.uiLblBaud = new Sunny.UI.UILabel();
            this.uiLblErr = new Sunny.UI.UILabel();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.uiCbClock1 = new Sunny.UI.UIComboBox();
            this.uiLabel2 = new Sunny.UI.UILabel();
            this.uiDgvGADomain = new Sunny.UI.UIDataGridView();
            this.AdId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdTSEG1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdTSEG2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdBRP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdSMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdBaud = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdDiff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uiPanel3 = new Sunny.UI.UIPanel();
            this.uiBtnOk = new Sunny.UI.UISymbolButton();
            this.uiBtnCalc = new Sunny.UI.UISymbolButton();
            this.uiGADomain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiDgvGADomain)).BeginInit();
            this.uiPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiGADomain
            // 
            this.uiGADomain.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiGADomain.Controls.Add(this.uiCbBaud1);
            this.uiGADomain.Controls.Add(this.uiCbSjw1);
            this.uiGADomain.Controls.Add(this.uiTxtErr1);
            this.uiGADomain.Controls.Add(this.uiLabel4);
            this.uiGADomain.Controls.Add(this.uiLblBaud);
            this.uiGADomain.Controls.Add(this.uiLblErr);
            this.uiGADomain.Controls.Add(this.uiLabel1);
            this.uiGADomain.Controls.Add(this.uiCbClock1);
            this.uiGADomain.Controls.Add(this.uiLabel2);
            this.uiGADomain.Controls.Add(this.uiDgvGADomain);
            this.uiGADomain.Controls.Add(this.uiLblClock);
            this.uiGADomain.Controls.Add(this.uiLabel3);
            this.uiGADomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiGADomain.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiGADomain.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiGADomain.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiGADomain.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiGADomain.ForeColor = System.Drawing.Color.White;
            this.uiGADomain.ForeDisableColor = System.Drawing.Color.White;
            this.uiGADomain.Location = new System.Drawing.Point(0, 0);
            this.uiGADomain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiGADomain.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiGADomain.Name = "uiGADomain";
            this.uiGADomain.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.uiGADomain.Radius = 0;
            this.uiGADomain.RadiusSides = Sunny.UI.UICornerRadiusSides.None;
            this.uiGADomain.RectColor = System.Drawing.Color.Gray;
            this.uiGADomain.Size = new System.Drawing.Size(663, 441);
            this.uiGADomain.Style = Sunny.UI.UIStyle.Custom;
            this.uiGADomain.StyleCustomMode = true;
            this.uiGADomain.TabIndex = 5;
            this.uiGADomain.Text = "波特率";
            this.uiGADomain.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiCbBaud1
            // 
            this.uiCbBaud1.DataSource = null;
            this.uiCbBaud1.DropDownWidth = 80;
            this.uiCbBaud1.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbBaud1.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbBaud1.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbBaud1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbBaud1.ForeColor = System.Drawing.Color.White;
            this.uiCbBaud1.Items.AddRange(new object[] {
            "1000",
            "800",
            "500",
            "400",
            "250",
            "200",
            "125",
            "100",
            "80",
            "50",
            "40",
            "25",
            "20",
            "10",
            "5"});
            this.uiCbBaud1.Location = new System.Drawing.Point(314, 39);
            this.uiCbBaud1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiCbBaud1.MinimumSize = new System.Drawing.Size(63, 0);
            this.uiCbBaud1.Name = "uiCbBaud1";
            this.uiCbBaud1.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.uiCbBaud1.Size = new System.Drawing.Size(80, 29);
            this.uiCbBaud1.Style = Sunny.UI.UIStyle.Custom;
            this.uiCbBaud1.StyleCustomMode = true;
            this.uiCbBaud1.TabIndex = 46;
            this.uiCbBaud1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiCbBaud1.Watermark = "";
            // 
            // uiLblClock
            // 
            this.uiLblClock.AutoSize = true;
            this.uiLblClock.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLblClock.ForeColor = System.Drawing.Color.White;
            this.uiLblClock.Location = new System.Drawing.Point(22, 42);
            this.uiLblClock.Name = "uiLblClock";
            this.uiLblClock.Size = new System.Drawing.Size(42, 21);
            this.uiLblClock.Style = Sunny.UI.UIStyle.Custom;
            this.uiLblClock.StyleCustomMode = true;
            this.uiLblClock.TabIndex = 0;
            this.uiLblClock.Text = "时钟";
            this.uiLblClock.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabel3
            // 
            this.uiLabel3.AutoSize = true;
            this.uiLabel3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel3.ForeColor = System.Drawing.Color.White;
            this.uiLabel3.Location = new System.Drawing.Point(22, 84);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Size = new System.Drawing.Size(140, 21);
            this.uiLabel3.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel3.StyleCustomMode = true;
            this.uiLabel3.TabIndex = 0;
            this.uiLabel3.Text = "同步跳转宽度(sjw)";
            this.uiLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiCbSjw1
            // 
            this.uiCbSjw1.DataSource = null;
            this.uiCbSjw1.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbSjw1.DropDownWidth = 70;
            this.uiCbSjw1.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbSjw1.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbSjw1.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbSjw1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbSjw1.ForeColor = System.Drawing.Color.White;
            this.uiCbSjw1.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.uiCbSjw1.Location = new System.Drawing.Point(169, 81);
            this.uiCbSjw1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiCbSjw1.MinimumSize = new System.Drawing.Size(63, 0);
            this.uiCbSjw1.Name = "uiCbSjw1";
            this.uiCbSjw1.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.uiCbSjw1.Size = new System.Drawing.Size(70, 29);
            this.uiCbSjw1.Style = Sunny.UI.UIStyle.Custom;
            this.uiCbSjw1.StyleCustomMode = true;
            this.uiCbSjw1.TabIndex = 46;
            this.uiCbSjw1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiCbSjw1.Watermark = "";
            // 
            // uiTxtErr1
            // 
            this.uiTxtErr1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.uiTxtErr1.DoubleValue = 0.05D;
            this.uiTxtErr1.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiTxtErr1.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiTxtErr1.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiTxtErr1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiTxtErr1.ForeColor = System.Drawing.Color.White;
            this.uiTxtErr1.Location = new System.Drawing.Point(545, 39);
            this.uiTxtErr1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiTxtErr1.MinimumSize = new System.Drawing.Size(1, 16);
            this.uiTxtErr1.Name = "uiTxtErr1";
            this.uiTxtErr1.Padding = new System.Windows.Forms.Padding(5);
            this.uiTxtErr1.RectColor = System.Drawing.Color.Gray;
            this.uiTxtErr1.ShowText = false;
            this.uiTxtErr1.Size = new System.Drawing.Size(78, 29);
            this.uiTxtErr1.Style = Sunny.UI.UIStyle.Custom;
            this.uiTxtErr1.StyleCustomMode = true;
            this.uiTxtErr1.TabIndex = 35;
            this.uiTxtErr1.Text = "0.05";
            this.uiTxtErr1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiTxtErr1.Watermark = "";
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = true;
            this.uiLabel4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel4.ForeColor = System.Drawing.Color.White;
            this.uiLabel4.Location = new System.Drawing.Point(625, 43);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new System.Drawing.Size(24, 21);
            this.uiLabel4.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel4.StyleCustomMode = true;
            this.uiLabel4.TabIndex = 0;
            this.uiLabel4.Text = "%";
            this.uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLblBaud
            // 
            this.uiLblBaud.AutoSize = true;
            this.uiLblBaud.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLblBaud.ForeColor = System.Drawing.Color.White;
            this.uiLblBaud.Location = new System.Drawing.Point(217, 42);
            this.uiLblBaud.Name = "uiLblBaud";
            this.uiLblBaud.Size = new System.Drawing.Size(90, 21);
            this.uiLblBaud.Style = Sunny.UI.UIStyle.Custom;
            this.uiLblBaud.StyleCustomMode = true;
            this.uiLblBaud.TabIndex = 0;
            this.uiLblBaud.Text = "总线波特率";
            this.uiLblBaud.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLblErr
            // 
            this.uiLblErr.AutoSize = true;
            this.uiLblErr.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLblErr.ForeColor = System.Drawing.Color.White;
            this.uiLblErr.Location = new System.Drawing.Point(464, 42);
            this.uiLblErr.Name = "uiLblErr";
            this.uiLblErr.Size = new System.Drawing.Size(74, 21);
            this.uiLblErr.Style = Sunny.UI.UIStyle.Custom;
            this.uiLblErr.StyleCustomMode = true;
            this.uiLblErr.TabIndex = 0;
            this.uiLblErr.Text = "允许误差";
            this.uiLblErr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = true;
            this.uiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel1.ForeColor = System.Drawing.Color.White;
            this.uiLabel1.Location = new System.Drawing.Point(397, 43);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(47, 21);
            this.uiLabel1.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel1.StyleCustomMode = true;
            this.uiLabel1.TabIndex = 0;
            this.uiLabel1.Text = "Kbps";
            this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiCbClock1
            // 
            this.uiCbClock1.DataSource = null;
            this.uiCbClock1.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbClock1.DropDownWidth = 70;
            this.uiCbClock1.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbClock1.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbClock1.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbClock1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbClock1.ForeColor = System.Drawing.Color.White;
            this.uiCbClock1.Items.AddRange(new object[] {
            "45",
            "60"});
            this.uiCbClock1.Location = new System.Drawing.Point(71, 39);
            this.uiCbClock1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiCbClock1.MinimumSize = new System.Drawing.Size(63, 0);
            this.uiCbClock1.Name = "uiCbClock1";
            this.uiCbClock1.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.uiCbClock1.Size = new System.Drawing.Size(70, 29);
            this.uiCbClock1.Style = Sunny.UI.UIStyle.Custom;
            this.uiCbClock1.StyleCustomMode = true;
            this.uiCbClock1.TabIndex = 46;
            this.uiCbClock1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiCbClock1.Watermark = "";
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = true;
            this.uiLabel2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel2.ForeColor = System.Drawing.Color.White;
            this.uiLabel2.Location = new System.Drawing.Point(143, 44);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(46, 21);
            this.uiLabel2.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel2.StyleCustomMode = true;
            this.uiLabel2.TabIndex = 0;
            this.uiLabel2.Text = "MHz";
            this.uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiDgvGADomain
            // 
            this.uiDgvGADomain.AllowUserToAddRows = false;
            this.uiDgvGADomain.AllowUserToDeleteRows = false;
            this.uiDgvGADomain.BackgroundColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiDgvGADomain.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.uiDgvGADomain.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.uiDgvGADomain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.uiDgvGADomain.ColumnHeadersHeight = 40;
            this.uiDgvGADomain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiDgvGADomain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AdId,
            this.AdTSEG1,
            this.AdTSEG2,
            this.AdBRP,
            this.AdSMP,
            this.AdBaud,
            this.AdDiff});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.uiDgvGADomain.DefaultCellStyle = dataGridViewCellStyle2;
            this.uiDgvGADomain.EnableHeadersVisualStyles = false;
            this.uiDgvGADomain.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiDgvGADomain.GridColor = System.Drawing.Color.Gray;
            this.uiDgvGADomain.Location = new System.Drawing.Point(0, 124);
            this.uiDgvGADomain.Name = "uiDgvGADomain";
            this.uiDgvGADomain.RectColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.uiDgvGADomain.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.uiDgvGADomain.RowHeadersVisible = false;
            this.uiDgvGADomain.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.uiDgvGADomain.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.uiDgvGADomain.RowTemplate.Height = 30;
            this.uiDgvGADomain.ScrollBarRectColor = System.Drawing.Color.FromArgb(80, 160, 255);
            this.uiDgvGADomain.SelectedIndex = -1;
            this.uiDgvGADomain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.uiDgvGADomain.Size = new System.Drawing.Size(663, 317);
            this.uiDgvGADomain.StripeEvenColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiDgvGADomain.StripeOddColor = System.Drawing.Color.Empty;
            this.uiDgvGADomain.Style = Sunny.UI.UIStyle.Custom;
            this.uiDgvGADomain.StyleCustomMode = true;
            this.uiDgvGADomain.TabIndex = 6;
            // 
            // AdId
            // 
            this.AdId.HeaderText = "Id";
            this.AdId.Name = "AdId";
            this.AdId.ReadOnly = true;
            this.AdId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AdId.Visible = false;
            this.AdId.Width = 50;
            // 
            // AdTSEG1
            // 
            this.AdTSEG1.HeaderText = "TSEG1";
            this.AdTSEG1.Name = "AdTSEG1";
            this.AdTSEG1.ReadOnly = true;
            this.AdTSEG1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AdTSEG1.Width = 80;
            // 
            // AdTSEG2
            // 
            this.AdTSEG2.HeaderText = "TSEG2";
            this.AdTSEG2.Name = "AdTSEG2";
            this.AdTSEG2.ReadOnly = true;
            this.AdTSEG2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // AdBRP
            // 
            this.AdBRP.HeaderText = "BRP";
            this.AdBRP.Name = "AdBRP";
            this.AdBRP.ReadOnly = true;
            this.AdBRP.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AdBRP.Width = 80;
            // 
            // AdSMP
            // 
            this.AdSMP.HeaderText = "采样点";
            this.AdSMP.Name = "AdSMP";
            this.AdSMP.ReadOnly = true;
            this.AdSMP.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // AdBaud
            // 
            this.AdBaud.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AdBaud.HeaderText = "波特率";
            this.AdBaud.Name = "AdBaud";
            this.AdBaud.ReadOnly = true;
            this.AdBaud.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // AdDiff
            // 
            this.AdDiff.HeaderText = "误差";
            this.AdDiff.Name = "AdDiff";
            this.AdDiff.ReadOnly = true;
            this.AdDiff.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // uiPanel3
            // 
            this.uiPanel3.Controls.Add(this.uiGADomain);
            this.uiPanel3.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiPanel3.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiPanel3.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiPanel3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiPanel3.Location = new System.Drawing.Point(4, 75);
            this.uiPanel3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiPanel3.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPanel3.Name = "uiPanel3";
            this.uiPanel3.RectColor = System.Drawing.Color.Gray;
            this.uiPanel3.Size = new System.Drawing.Size(663, 441);
            this.uiPanel3.Style = Sunny.UI.UIStyle.Custom;
            this.uiPanel3.TabIndex = 7;
            this.uiPanel3.Text = null;
            this.uiPanel3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uiBtnOk
            // 
            this.uiBtnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBtnOk.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiBtnOk.Location = new System.Drawing.Point(592, 41);
            this.uiBtnOk.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBtnOk.Name = "uiBtnOk";
            this.uiBtnOk.Size = new System.Drawing.Size(74, 29);
            this.uiBtnOk.Style = Sunny.UI.UIStyle.Custom;
            this.uiBtnOk.StyleCustomMode = true;
            this.uiBtnOk.SymbolOffset = new System.Drawing.Point(2, 2);
            this.uiBtnOk.TabIndex = 6;
            this.uiBtnOk.Text = "确定";
            this.uiBtnOk.TipsFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiBtnOk.Click += new System.EventHandler(this.uiBtnOk_Click);
            // 
            // uiBtnCalc
            // 
            this.uiBtnCalc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBtnCalc.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiBtnCalc.Location = new System.Drawing.Point(512, 41);
            this.uiBtnCalc.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBtnCalc.Name = "uiBtnCalc";
            this.uiBtnCalc.Size = new System.Drawing.Size(74, 29);
            this.uiBtnCalc.Style = Sunny.UI.UIStyle.Custom;
            this.uiBtnCalc.StyleCustomMode = true;
            this.uiBtnCalc.Symbol = 57575;
            this.uiBtnCalc.SymbolOffset = new System.Drawing.Point(2, 2);
            this.uiBtnCalc.TabIndex = 6;
            this.uiBtnCalc.Text = "计算";
            this.uiBtnCalc.TipsFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiBtnCalc.Click += new System.EventHandler(this.uiBtnCalc_Click);
            // 
            // FrmOldBaudCalc
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.ClientSize = new System.Drawing.Size(671, 516);
            this.Controls.Add(this.uiBtnOk);
            this.Controls.Add(this.uiPanel3);
            this.Controls.Add(this.uiBtnCalc);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOldBaudCalc";
            this.RectColor = System.Drawing.Color.Gray;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Sunny.UI.UIStyle.Custom;
            this.Text = "计算器";
            this.TitleColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.TitleFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            this.uiGADomain.ResumeLayout(false);
            this.uiGADomain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiDgvGADomain)).EndInit();
            this.uiPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Sunny.UI.UIGroupBox uiGADomain;
        private Sunny.UI.UIComboBox uiCbBaud1;
        private Sunny.UI.UIComboBox uiCbClock1;
        private Sunny.UI.UITextBox uiTxtErr1;
        private Sunny.UI.UILabel uiLblBaud;
        private Sunny.UI.UILabel uiLblClock;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UILabel uiLblErr;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UIComboBox uiCbSjw1;
        private Sunny.UI.UIPanel uiPanel3;
        private Sunny.UI.UISymbolButton uiBtnCalc;
        private Sunny.UI.UISymbolButton uiBtnOk;
        private Sunny.UI.UIDataGridView uiDgvGADomain;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdId;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdTSEG1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdTSEG2;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdBRP;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdSMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdBaud;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdDiff;
    }
}
