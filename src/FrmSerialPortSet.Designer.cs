namespace CanConfigSoftware.SunnyUI
{
    partial class FrmSerialPortSet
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
            this.uiLblPort = new Sunny.UI.UILabel();
            this.uiCbPort = new Sunny.UI.UIComboBox();
            this.uiLblBaud = new Sunny.UI.UILabel();
            this.uiCbBaud = new Sunny.UI.UIComboBox();
            this.uiLblDataBits = new Sunny.UI.UILabel();
            this.uiCbDataBits = new Sunny.UI.UIComboBox();
            this.uiLblStopBits = new Sunny.UI.UILabel();
            this.uiCbStopBits = new Sunny.UI.UIComboBox();
            this.uiLblParity = new Sunny.UI.UILabel();
            this.uiCbParity = new Sunny.UI.UIComboBox();
            this.uiLblMode = new Sunny.UI.UILabel();
            this.uiCbMode = new Sunny.UI.UIComboBox();
            this.uiBtnOpen = new Sunny.UI.UIButton();
            this.uiBtnCancel = new Sunny.UI.UIButton();
            this.SuspendLayout();
            // 
            // uiLblPort
            // 
            this.uiLblPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLblPort.Location = new System.Drawing.Point(24, 27);
            this.uiLblPort.Name = "uiLblPort";
            this.uiLblPort.Size = new System.Drawing.Size(90, 23);
            this.uiLblPort.Text = "串口";
            // 
            // uiCbPort
            // 
            this.uiCbPort.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDown;
            this.uiCbPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbPort.Location = new System.Drawing.Point(120, 24);
            this.uiCbPort.Name = "uiCbPort";
            this.uiCbPort.Size = new System.Drawing.Size(180, 29);
            this.uiCbPort.TabIndex = 0;
            // 
            // uiLblBaud
            // 
            this.uiLblBaud.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLblBaud.Location = new System.Drawing.Point(24, 71);
            this.uiLblBaud.Name = "uiLblBaud";
            this.uiLblBaud.Size = new System.Drawing.Size(90, 23);
            this.uiLblBaud.Text = "波特率";
            // 
            // uiCbBaud
            // 
            this.uiCbBaud.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDown;
            this.uiCbBaud.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbBaud.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "38400",
            "56000",
            "57600",
            "115200",
            "128000",
            "230400",
            "256000",
            "460800",
            "500000",
            "512000",
            "921600"});
            this.uiCbBaud.Location = new System.Drawing.Point(120, 68);
            this.uiCbBaud.Name = "uiCbBaud";
            this.uiCbBaud.Size = new System.Drawing.Size(180, 29);
            this.uiCbBaud.TabIndex = 1;
            // 
            // uiLblDataBits
            // 
            this.uiLblDataBits.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLblDataBits.Location = new System.Drawing.Point(24, 115);
            this.uiLblDataBits.Name = "uiLblDataBits";
            this.uiLblDataBits.Size = new System.Drawing.Size(90, 23);
            this.uiLblDataBits.Text = "数据位";
            // 
            // uiCbDataBits
            // 
            this.uiCbDataBits.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbDataBits.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbDataBits.Items.AddRange(new object[] {
            "8",
            "7",
            "6",
            "5"});
            this.uiCbDataBits.Location = new System.Drawing.Point(120, 112);
            this.uiCbDataBits.Name = "uiCbDataBits";
            this.uiCbDataBits.Size = new System.Drawing.Size(180, 29);
            this.uiCbDataBits.TabIndex = 2;
            // 
            // uiLblStopBits
            // 
            this.uiLblStopBits.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLblStopBits.Location = new System.Drawing.Point(24, 159);
            this.uiLblStopBits.Name = "uiLblStopBits";
            this.uiLblStopBits.Size = new System.Drawing.Size(90, 23);
            this.uiLblStopBits.Text = "停止位";
            // 
            // uiCbStopBits
            // 
            this.uiCbStopBits.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbStopBits.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbStopBits.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.uiCbStopBits.Location = new System.Drawing.Point(120, 156);
            this.uiCbStopBits.Name = "uiCbStopBits";
            this.uiCbStopBits.Size = new System.Drawing.Size(180, 29);
            this.uiCbStopBits.TabIndex = 3;
            // 
            // uiLblParity
            // 
            this.uiLblParity.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLblParity.Location = new System.Drawing.Point(24, 203);
            this.uiLblParity.Name = "uiLblParity";
            this.uiLblParity.Size = new System.Drawing.Size(90, 23);
            this.uiLblParity.Text = "校验位";
            // 
            // uiCbParity
            // 
            this.uiCbParity.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbParity.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbParity.Location = new System.Drawing.Point(120, 200);
            this.uiCbParity.Name = "uiCbParity";
            this.uiCbParity.Size = new System.Drawing.Size(180, 29);
            this.uiCbParity.TabIndex = 4;
            // 
            // uiLblMode
            // 
            this.uiLblMode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLblMode.Location = new System.Drawing.Point(24, 247);
            this.uiLblMode.Name = "uiLblMode";
            this.uiLblMode.Size = new System.Drawing.Size(90, 23);
            this.uiLblMode.Text = "模式";
            // 
            // uiCbMode
            // 
            this.uiCbMode.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbMode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbMode.Location = new System.Drawing.Point(120, 244);
            this.uiCbMode.Name = "uiCbMode";
            this.uiCbMode.Size = new System.Drawing.Size(180, 29);
            this.uiCbMode.TabIndex = 5;
            // 
            // uiBtnOpen
            // 
            this.uiBtnOpen.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiBtnOpen.Location = new System.Drawing.Point(40, 296);
            this.uiBtnOpen.Name = "uiBtnOpen";
            this.uiBtnOpen.Size = new System.Drawing.Size(110, 32);
            this.uiBtnOpen.TabIndex = 6;
            this.uiBtnOpen.Text = "打开";
            this.uiBtnOpen.Click += new System.EventHandler(this.uiBtnOpen_Click);
            // 
            // uiBtnCancel
            // 
            this.uiBtnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiBtnCancel.Location = new System.Drawing.Point(180, 296);
            this.uiBtnCancel.Name = "uiBtnCancel";
            this.uiBtnCancel.Size = new System.Drawing.Size(110, 32);
            this.uiBtnCancel.TabIndex = 7;
            this.uiBtnCancel.Text = "取消";
            this.uiBtnCancel.Click += new System.EventHandler(this.uiBtnCancel_Click);
            // 
            // FrmSerialPortSet
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(330, 350);
            this.Controls.Add(this.uiLblPort);
            this.Controls.Add(this.uiCbPort);
            this.Controls.Add(this.uiLblBaud);
            this.Controls.Add(this.uiCbBaud);
            this.Controls.Add(this.uiLblDataBits);
            this.Controls.Add(this.uiCbDataBits);
            this.Controls.Add(this.uiLblStopBits);
            this.Controls.Add(this.uiCbStopBits);
            this.Controls.Add(this.uiLblParity);
            this.Controls.Add(this.uiCbParity);
            this.Controls.Add(this.uiLblMode);
            this.Controls.Add(this.uiCbMode);
            this.Controls.Add(this.uiBtnOpen);
            this.Controls.Add(this.uiBtnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSerialPortSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "连接设备";
            this.ResumeLayout(false);
        }

        private Sunny.UI.UILabel uiLblPort;
        private Sunny.UI.UIComboBox uiCbPort;
        private Sunny.UI.UILabel uiLblBaud;
        private Sunny.UI.UIComboBox uiCbBaud;
        private Sunny.UI.UILabel uiLblDataBits;
        private Sunny.UI.UIComboBox uiCbDataBits;
        private Sunny.UI.UILabel uiLblStopBits;
        private Sunny.UI.UIComboBox uiCbStopBits;
        private Sunny.UI.UILabel uiLblParity;
        private Sunny.UI.UIComboBox uiCbParity;
        private Sunny.UI.UILabel uiLblMode;
        private Sunny.UI.UIComboBox uiCbMode;
        private Sunny.UI.UIButton uiBtnOpen;
        private Sunny.UI.UIButton uiBtnCancel;
    }
}
