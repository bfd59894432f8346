namespace CanConfigSoftware.SunnyUI
{
    partial class FrmBaudCalculator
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBaudCalculator));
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
            this.uiDgvADomain = new Sunny.UI.UIDataGridView();
            this.AdId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdTSEG1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdTSEG2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdBRP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdSMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdBaud = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdDiff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uiGDDomain = new Sunny.UI.UIGroupBox();
            this.uiCbBaud2 = new Sunny.UI.UIComboBox();
            this.uiLabel5 = new Sunny.UI.UILabel();
            this.uiLabel6 = new Sunny.UI.UILabel();
            this.uiCbSjw2 = new Sunny.UI.UIComboBox();
            this.uiTxtErr2 = new Sunny.UI.UITextBox();
            this.uiLabel7 = new Sunny.UI.UILabel();
            this.uiLabel11 = new Sunny.UI.UILabel();
            this.uiLabel8 = new Sunny.UI.UILabel();
            this.uiLabel10 = new Sunny.UI.UILabel();
            this.uiCbClock2 = new Sunny.UI.UIComboBox();
            this.uiLabel9 = new Sunny.UI.UILabel();
            this.uiDgvDDomain = new Sunny.UI.UIDataGridView();
            this.DdID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DdTSEG1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DdTSEG2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DdBRP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DdSMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DdBaud = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DdDiff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uiPanel3 = new Sunny.UI.UIPanel();
            this.uiBtnOk = new Sunny.UI.UISymbolButton();
            this.uiBtnCalc = new Sunny.UI.UISymbolButton();
            this.uiGADomain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiDgvADomain)).BeginInit();
            this.uiGDDomain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiDgvDDomain)).BeginInit();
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
            this.uiGADomain.Controls.Add(this.uiDgvADomain);
            this.uiGADomain.Controls.Add(this.uiLblClock);
            this.uiGADomain.Controls.Add(this.uiLabel3);
            this.uiGADomain.Dock = System.Windows.Forms.DockStyle.Top;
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
            this.uiGADomain.Size = new System.Drawing.Size(664, 387);
            this.uiGADomain.Style = Sunny.UI.UIStyle.Custom;
            this.uiGADomain.StyleCustomMode = true;
            this.uiGADomain.TabIndex = 5;
            this.uiGADomain.Text = "CANFD仲裁域";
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
            // uiDgvADomain
            // 
            this.uiDgvADomain.AllowUserToAddRows = false;
            this.uiDgvADomain.AllowUserToDeleteRows = false;
            this.uiDgvADomain.BackgroundColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiDgvADomain.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.uiDgvADomain.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.uiDgvADomain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.uiDgvADomain.ColumnHeadersHeight = 40;
            this.uiDgvADomain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiDgvADomain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.uiDgvADomain.DefaultCellStyle = dataGridViewCellStyle2;
            this.uiDgvADomain.EnableHeadersVisualStyles = false;
            this.uiDgvADomain.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiDgvADomain.GridColor = System.Drawing.Color.Gray;
            this.uiDgvADomain.Location = new System.Drawing.Point(0, 124);
            this.uiDgvADomain.Name = "uiDgvADomain";
            this.uiDgvADomain.RectColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.uiDgvADomain.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.uiDgvADomain.RowHeadersVisible = false;
            this.uiDgvADomain.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.uiDgvADomain.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.uiDgvADomain.RowTemplate.Height = 30;
            this.uiDgvADomain.ScrollBarRectColor = System.Drawing.Color.FromArgb(80, 160, 255);
            this.uiDgvADomain.SelectedIndex = -1;
            this.uiDgvADomain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.uiDgvADomain.Size = new System.Drawing.Size(664, 263);
            this.uiDgvADomain.StripeEvenColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiDgvADomain.StripeOddColor = System.Drawing.Color.Empty;
            this.uiDgvADomain.Style = Sunny.UI.UIStyle.Custom;
            this.uiDgvADomain.StyleCustomMode = true;
            this.uiDgvADomain.TabIndex = 5;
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
            dataGridViewCellStyle5.NullValue = null;
            this.AdTSEG1.DefaultCellStyle = dataGridViewCellStyle5;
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
            // uiGDDomain
            // 
            this.uiGDDomain.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiGDDomain.Controls.Add(this.uiCbBaud2);
            this.uiGDDomain.Controls.Add(this.uiCbSjw2);
            this.uiGDDomain.Controls.Add(this.uiTxtErr2);
            this.uiGDDomain.Controls.Add(this.uiLabel7);
            this.uiGDDomain.Controls.Add(this.uiLabel11);
            this.uiGDDomain.Controls.Add(this.uiLabel8);
            this.uiGDDomain.Controls.Add(this.uiLabel10);
            this.uiGDDomain.Controls.Add(this.uiCbClock2);
            this.uiGDDomain.Controls.Add(this.uiLabel9);
            this.uiGDDomain.Controls.Add(this.uiDgvDDomain);
            this.uiGDDomain.Controls.Add(this.uiLabel5);
            this.uiGDDomain.Controls.Add(this.uiLabel6);
            this.uiGDDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiGDDomain.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiGDDomain.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiGDDomain.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiGDDomain.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiGDDomain.ForeColor = System.Drawing.Color.White;
            this.uiGDDomain.ForeDisableColor = System.Drawing.Color.White;
            this.uiGDDomain.Location = new System.Drawing.Point(0, 387);
            this.uiGDDomain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiGDDomain.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiGDDomain.Name = "uiGDDomain";
            this.uiGDDomain.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.uiGDDomain.Radius = 0;
            this.uiGDDomain.RadiusSides = Sunny.UI.UICornerRadiusSides.None;
            this.uiGDDomain.RectColor = System.Drawing.Color.Gray;
            this.uiGDDomain.Size = new System.Drawing.Size(664, 398);
            this.uiGDDomain.Style = Sunny.UI.UIStyle.Custom;
            this.uiGDDomain.StyleCustomMode = true;
            this.uiGDDomain.TabIndex = 6;
            this.uiGDDomain.Text = "CANFD数据域";
            this.uiGDDomain.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiCbBaud2
            // 
            this.uiCbBaud2.DataSource = null;
            this.uiCbBaud2.DropDownWidth = 80;
            this.uiCbBaud2.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbBaud2.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbBaud2.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbBaud2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbBaud2.ForeColor = System.Drawing.Color.White;
            this.uiCbBaud2.Items.AddRange(new object[] {
            "5000",
            "4000",
            "3000",
            "2000",
            "1000",
            "800",
            "500",
            "400",
            "250",
            "200",
            "125",
            "100"});
            this.uiCbBaud2.Location = new System.Drawing.Point(314, 39);
            this.uiCbBaud2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiCbBaud2.MinimumSize = new System.Drawing.Size(63, 0);
            this.uiCbBaud2.Name = "uiCbBaud2";
            this.uiCbBaud2.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.uiCbBaud2.Size = new System.Drawing.Size(80, 29);
            this.uiCbBaud2.Style = Sunny.UI.UIStyle.Custom;
            this.uiCbBaud2.StyleCustomMode = true;
            this.uiCbBaud2.TabIndex = 46;
            this.uiCbBaud2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiCbBaud2.Watermark = "";
            // 
            // uiLabel5
            // 
            this.uiLabel5.AutoSize = true;
            this.uiLabel5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel5.ForeColor = System.Drawing.Color.White;
            this.uiLabel5.Location = new System.Drawing.Point(22, 42);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.Size = new System.Drawing.Size(42, 21);
            this.uiLabel5.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel5.StyleCustomMode = true;
            this.uiLabel5.TabIndex = 0;
            this.uiLabel5.Text = "时钟";
            this.uiLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabel6
            // 
            this.uiLabel6.AutoSize = true;
            this.uiLabel6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel6.ForeColor = System.Drawing.Color.White;
            this.uiLabel6.Location = new System.Drawing.Point(22, 84);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new System.Drawing.Size(140, 21);
            this.uiLabel6.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel6.StyleCustomMode = true;
            this.uiLabel6.TabIndex = 0;
            this.uiLabel6.Text = "同步跳转宽度(sjw)";
            this.uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiCbSjw2
            // 
            this.uiCbSjw2.DataSource = null;
            this.uiCbSjw2.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbSjw2.DropDownWidth = 70;
            this.uiCbSjw2.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbSjw2.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbSjw2.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbSjw2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbSjw2.ForeColor = System.Drawing.Color.White;
            this.uiCbSjw2.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.uiCbSjw2.Location = new System.Drawing.Point(169, 81);
            this.uiCbSjw2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiCbSjw2.MinimumSize = new System.Drawing.Size(63, 0);
            this.uiCbSjw2.Name = "uiCbSjw2";
            this.uiCbSjw2.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.uiCbSjw2.Size = new System.Drawing.Size(70, 29);
            this.uiCbSjw2.Style = Sunny.UI.UIStyle.Custom;
            this.uiCbSjw2.StyleCustomMode = true;
            this.uiCbSjw2.TabIndex = 46;
            this.uiCbSjw2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiCbSjw2.Watermark = "";
            // 
            // uiTxtErr2
            // 
            this.uiTxtErr2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.uiTxtErr2.DoubleValue = 0.05D;
            this.uiTxtErr2.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiTxtErr2.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiTxtErr2.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiTxtErr2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiTxtErr2.ForeColor = System.Drawing.Color.White;
            this.uiTxtErr2.Location = new System.Drawing.Point(545, 39);
            this.uiTxtErr2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiTxtErr2.MinimumSize = new System.Drawing.Size(1, 16);
            this.uiTxtErr2.Name = "uiTxtErr2";
            this.uiTxtErr2.Padding = new System.Windows.Forms.Padding(5);
            this.uiTxtErr2.RectColor = System.Drawing.Color.Gray;
            this.uiTxtErr2.ShowText = false;
            this.uiTxtErr2.Size = new System.Drawing.Size(78, 29);
            this.uiTxtErr2.Style = Sunny.UI.UIStyle.Custom;
            this.uiTxtErr2.StyleCustomMode = true;
            this.uiTxtErr2.TabIndex = 35;
            this.uiTxtErr2.Text = "0.05";
            this.uiTxtErr2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiTxtErr2.Watermark = "";
            // 
            // uiLabel7
            // 
            this.uiLabel7.AutoSize = true;
            this.uiLabel7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel7.ForeColor = System.Drawing.Color.White;
            this.uiLabel7.Location = new System.Drawing.Point(625, 43);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.Size = new System.Drawing.Size(24, 21);
            this.uiLabel7.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel7.StyleCustomMode = true;
            this.uiLabel7.TabIndex = 0;
            this.uiLabel7.Text = "%";
            this.uiLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabel11
            // 
            this.uiLabel11.AutoSize = true;
            this.uiLabel11.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel11.ForeColor = System.Drawing.Color.White;
            this.uiLabel11.Location = new System.Drawing.Point(217, 42);
            this.uiLabel11.Name = "uiLabel11";
            this.uiLabel11.Size = new System.Drawing.Size(90, 21);
            this.uiLabel11.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel11.StyleCustomMode = true;
            this.uiLabel11.TabIndex = 0;
            this.uiLabel11.Text = "总线波特率";
            this.uiLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabel8
            // 
            this.uiLabel8.AutoSize = true;
            this.uiLabel8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel8.ForeColor = System.Drawing.Color.White;
            this.uiLabel8.Location = new System.Drawing.Point(464, 42);
            this.uiLabel8.Name = "uiLabel8";
            this.uiLabel8.Size = new System.Drawing.Size(74, 21);
            this.uiLabel8.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel8.StyleCustomMode = true;
            this.uiLabel8.TabIndex = 0;
            this.uiLabel8.Text = "允许误差";
            this.uiLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabel10
            // 
            this.uiLabel10.AutoSize = true;
            this.uiLabel10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel10.ForeColor = System.Drawing.Color.White;
            this.uiLabel10.Location = new System.Drawing.Point(397, 43);
            this.uiLabel10.Name = "uiLabel10";
            this.uiLabel10.Size = new System.Drawing.Size(47, 21);
            this.uiLabel10.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel10.StyleCustomMode = true;
            this.uiLabel10.TabIndex = 0;
            this.uiLabel10.Text = "Kbps";
            this.uiLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiCbClock2
            // 
            this.uiCbClock2.DataSource = null;
            this.uiCbClock2.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbClock2.DropDownWidth = 70;
            this.uiCbClock2.FillColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbClock2.FillColor2 = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbClock2.FillDisableColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiCbClock2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbClock2.ForeColor = System.Drawing.Color.White;
            this.uiCbClock2.Items.AddRange(new object[] {
            "45",
            "60"});
            this.uiCbClock2.Location = new System.Drawing.Point(71, 39);
            this.uiCbClock2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiCbClock2.MinimumSize = new System.Drawing.Size(63, 0);
            this.uiCbClock2.Name = "uiCbClock2";
            this.uiCbClock2.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.uiCbClock2.Size = new System.Drawing.Size(70, 29);
            this.uiCbClock2.Style = Sunny.UI.UIStyle.Custom;
            this.uiCbClock2.StyleCustomMode = true;
            this.uiCbClock2.TabIndex = 46;
            this.uiCbClock2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiCbClock2.Watermark = "";
            // 
            // uiLabel9
            // 
            this.uiLabel9.AutoSize = true;
            this.uiLabel9.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel9.ForeColor = System.Drawing.Color.White;
            this.uiLabel9.Location = new System.Drawing.Point(144, 44);
            this.uiLabel9.Name = "uiLabel9";
            this.uiLabel9.Size = new System.Drawing.Size(46, 21);
            this.uiLabel9.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel9.StyleCustomMode = true;
            this.uiLabel9.TabIndex = 0;
            this.uiLabel9.Text = "MHz";
            this.uiLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiDgvDDomain
            // 
            this.uiDgvDDomain.AllowUserToAddRows = false;
            this.uiDgvDDomain.AllowUserToDeleteRows = false;
            this.uiDgvDDomain.BackgroundColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiDgvDDomain.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.uiDgvDDomain.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.uiDgvDDomain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.uiDgvDDomain.ColumnHeadersHeight = 40;
            this.uiDgvDDomain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiDgvDDomain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DdID,
            this.DdTSEG1,
            this.DdTSEG2,
            this.DdBRP,
            this.DdSMP,
            this.DdBaud,
            this.DdDiff});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(63, 63, 70);
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.uiDgvDDomain.DefaultCellStyle = dataGridViewCellStyle7;
            this.uiDgvDDomain.EnableHeadersVisualStyles = false;
            this.uiDgvDDomain.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiDgvDDomain.GridColor = System.Drawing.Color.Gray;
            this.uiDgvDDomain.Location = new System.Drawing.Point(0, 124);
            this.uiDgvDDomain.Name = "uiDgvDDomain";
            this.uiDgvDDomain.RectColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.uiDgvDDomain.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.uiDgvDDomain.RowHeadersVisible = false;
            this.uiDgvDDomain.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.uiDgvDDomain.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.uiDgvDDomain.RowTemplate.Height = 30;
            this.uiDgvDDomain.ScrollBarRectColor = System.Drawing.Color.FromArgb(80, 160, 255);
            this.uiDgvDDomain.SelectedIndex = -1;
            this.uiDgvDDomain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.uiDgvDDomain.Size = new System.Drawing.Size(664, 274);
            this.uiDgvDDomain.StripeEvenColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.uiDgvDDomain.StripeOddColor = System.Drawing.Color.Empty;
            this.uiDgvDDomain.Style = Sunny.UI.UIStyle.Custom;
            this.uiDgvDDomain.StyleCustomMode = true;
            this.uiDgvDDomain.TabIndex = 6;
            // 
            // DdID
            // 
            this.DdID.HeaderText = "Id";
            this.DdID.Name = "DdID";
            this.DdID.ReadOnly = true;
            this.DdID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DdID.Visible = false;
            this.DdID.Width = 50;
            // 
            // DdTSEG1
            // 
            this.DdTSEG1.HeaderText = "TSEG1";
            this.DdTSEG1.Name = "DdTSEG1";
            this.DdTSEG1.ReadOnly = true;
            this.DdTSEG1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DdTSEG1.Width = 80;
            // 
            // DdTSEG2
            // 
            this.DdTSEG2.HeaderText = "TSEG2";
            this.DdTSEG2.Name = "DdTSEG2";
            this.DdTSEG2.ReadOnly = true;
            this.DdTSEG2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // DdBRP
            // 
            this.DdBRP.HeaderText = "BRP";
            this.DdBRP.Name = "DdBRP";
            this.DdBRP.ReadOnly = true;
            this.DdBRP.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DdBRP.Width = 80;
            // 
            // DdSMP
            // 
            this.DdSMP.HeaderText = "采样点";
            this.DdSMP.Name = "DdSMP";
            this.DdSMP.ReadOnly = true;
            this.DdSMP.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // DdBaud
            // 
            this.DdBaud.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DdBaud.HeaderText = "波特率";
            this.DdBaud.Name = "DdBaud";
            this.DdBaud.ReadOnly = true;
            this.DdBaud.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // DdDiff
            // 
            this.DdDiff.HeaderText = "误差";
            this.DdDiff.Name = "DdDiff";
            this.DdDiff.ReadOnly = true;
            this.DdDiff.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // uiPanel3
            // 
            this.uiPanel3.Controls.Add(this.uiGDDomain);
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
            this.uiPanel3.Size = new System.Drawing.Size(664, 785);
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
            // FrmBaudCalculator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.ClientSize = new System.Drawing.Size(671, 860);
            this.Controls.Add(this.uiBtnOk);
            this.Controls.Add(this.uiPanel3);
            this.Controls.Add(this.uiBtnCalc);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBaudCalculator";
            this.RectColor = System.Drawing.Color.Gray;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Sunny.UI.UIStyle.Custom;
            this.Text = "计算器";
            this.TitleColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.TitleFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            this.uiGADomain.ResumeLayout(false);
            this.uiGADomain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiDgvADomain)).EndInit();
            this.uiGDDomain.ResumeLayout(false);
            this.uiGDDomain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiDgvDDomain)).EndInit();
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
        private Sunny.UI.UIDataGridView uiDgvADomain;
        private Sunny.UI.UIGroupBox uiGDDomain;
        private Sunny.UI.UIComboBox uiCbBaud2;
        private Sunny.UI.UILabel uiLabel5;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UIComboBox uiCbSjw2;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UILabel uiLabel8;
        private Sunny.UI.UIComboBox uiCbClock2;
        private Sunny.UI.UILabel uiLabel9;
        private Sunny.UI.UILabel uiLabel10;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox uiTxtErr2;
        private Sunny.UI.UIDataGridView uiDgvDDomain;
        private Sunny.UI.UIPanel uiPanel3;
        private Sunny.UI.UISymbolButton uiBtnCalc;
        private Sunny.UI.UISymbolButton uiBtnOk;
        private System.Windows.Forms.DataGridViewTextBoxColumn DdID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DdTSEG1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DdTSEG2;
        private System.Windows.Forms.DataGridViewTextBoxColumn DdBRP;
        private System.Windows.Forms.DataGridViewTextBoxColumn DdSMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn DdBaud;
        private System.Windows.Forms.DataGridViewTextBoxColumn DdDiff;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdId;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdTSEG1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdTSEG2;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdBRP;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdSMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdBaud;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdDiff;
    }
}
