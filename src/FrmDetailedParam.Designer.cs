namespace CanConfigSoftware.SunnyUI
{
    partial class FrmDetailedParam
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
            this.uiTxtDetail = new Sunny.UI.UITextBox();
            this.SuspendLayout();
            // 
            // uiTxtDetail
            // 
            this.uiTxtDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiTxtDetail.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiTxtDetail.Multiline = true;
            this.uiTxtDetail.Name = "uiTxtDetail";
            this.uiTxtDetail.ReadOnly = true;
            this.uiTxtDetail.TabIndex = 0;
            // 
            // FrmDetailedParam
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(560, 200);
            this.Controls.Add(this.uiTxtDetail);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDetailedParam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "详细参数";
            this.ResumeLayout(false);
        }

        private Sunny.UI.UITextBox uiTxtDetail;
    }
}
