namespace CanConfigSoftware.SunnyUI
{
    partial class FrmLogs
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
            this.uiTxtLogs = new Sunny.UI.UITextBox();
            this.uiPTool = new Sunny.UI.UIPanel();
            this.uiBtnClearLogs = new Sunny.UI.UIButton();
            this.uiPTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiTxtLogs
            // 
            this.uiTxtLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiTxtLogs.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiTxtLogs.Multiline = true;
            this.uiTxtLogs.Name = "uiTxtLogs";
            this.uiTxtLogs.ReadOnly = true;
            this.uiTxtLogs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.uiTxtLogs.TabIndex = 0;
            // 
            // uiPTool
            // 
            this.uiPTool.Controls.Add(this.uiBtnClearLogs);
            this.uiPTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.uiPTool.Name = "uiPTool";
            this.uiPTool.Size = new System.Drawing.Size(700, 44);
            this.uiPTool.TabIndex = 1;
            // 
            // uiBtnClearLogs
            // 
            this.uiBtnClearLogs.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiBtnClearLogs.Location = new System.Drawing.Point(8, 6);
            this.uiBtnClearLogs.Name = "uiBtnClearLogs";
            this.uiBtnClearLogs.Size = new System.Drawing.Size(110, 32);
            this.uiBtnClearLogs.TabIndex = 0;
            this.uiBtnClearLogs.Text = "清除日志";
            this.uiBtnClearLogs.Click += new System.EventHandler(this.uiBtnClearLogs_Click);
            // 
            // FrmLogs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(700, 460);
            this.Controls.Add(this.uiTxtLogs);
            this.Controls.Add(this.uiPTool);
            this.Name = "FrmLogs";
            this.Text = "日志";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLogs_FormClosing);
            this.uiPTool.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Sunny.UI.UITextBox uiTxtLogs;
        private Sunny.UI.UIPanel uiPTool;
        private Sunny.UI.UIButton uiBtnClearLogs;
    }
}
