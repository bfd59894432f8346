namespace CanConfigSoftware.SunnyUI
{
    partial class FrmLanguage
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
            this.uiCbLanguage = new Sunny.UI.UIComboBox();
            this.uiBtnOk = new Sunny.UI.UIButton();
            this.uiBtnCancel = new Sunny.UI.UIButton();
            this.SuspendLayout();
            // 
            // uiCbLanguage
            // 
            this.uiCbLanguage.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbLanguage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiCbLanguage.Items.AddRange(new object[] {
            "中文",
            "English"});
            this.uiCbLanguage.Location = new System.Drawing.Point(40, 30);
            this.uiCbLanguage.Name = "uiCbLanguage";
            this.uiCbLanguage.Size = new System.Drawing.Size(220, 29);
            this.uiCbLanguage.TabIndex = 0;
            // 
            // uiBtnOk
            // 
            this.uiBtnOk.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiBtnOk.Location = new System.Drawing.Point(40, 90);
            this.uiBtnOk.Name = "uiBtnOk";
            this.uiBtnOk.Size = new System.Drawing.Size(100, 32);
            this.uiBtnOk.TabIndex = 1;
            this.uiBtnOk.Text = "确定";
            this.uiBtnOk.Click += new System.EventHandler(this.uiBtnOk_Click);
            // 
            // uiBtnCancel
            // 
            this.uiBtnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiBtnCancel.Location = new System.Drawing.Point(160, 90);
            this.uiBtnCancel.Name = "uiBtnCancel";
            this.uiBtnCancel.Size = new System.Drawing.Size(100, 32);
            this.uiBtnCancel.TabIndex = 2;
            this.uiBtnCancel.Text = "取消";
            this.uiBtnCancel.Click += new System.EventHandler(this.uiBtnCancel_Click);
            // 
            // FrmLanguage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Controls.Add(this.uiCbLanguage);
            this.Controls.Add(this.uiBtnOk);
            this.Controls.Add(this.uiBtnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLanguage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "语言";
            this.ResumeLayout(false);
        }

        private Sunny.UI.UIComboBox uiCbLanguage;
        private Sunny.UI.UIButton uiBtnOk;
        private Sunny.UI.UIButton uiBtnCancel;
    }
}
