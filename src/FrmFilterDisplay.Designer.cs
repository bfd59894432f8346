namespace CanConfigSoftware.SunnyUI
{
    partial class FrmFilterDisplay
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
            this.uiGRules = new Sunny.UI.UIGroupBox();
            this.uiDgvRules = new Sunny.UI.UIDataGridView();
            this.cId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cShowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cEFrame = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDel = new System.Windows.Forms.DataGridViewButtonColumn();
            this.uiGAdd = new Sunny.UI.UIGroupBox();
            this.uiLblRange = new Sunny.UI.UILabel();
            this.uiTxtMinId = new Sunny.UI.UITextBox();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.uiTxtMaxId = new Sunny.UI.UITextBox();
            this.uiLblEFrame = new Sunny.UI.UILabel();
            this.uiCbEFrame = new Sunny.UI.UIComboBox();
            this.uiLblType = new Sunny.UI.UILabel();
            this.uiCbType = new Sunny.UI.UIComboBox();
            this.uiBtnAdd = new Sunny.UI.UIButton();
            this.uiGRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiDgvRules)).BeginInit();
            this.uiGAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiGRules
            // 
            this.uiGRules.Controls.Add(this.uiDgvRules);
            this.uiGRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiGRules.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiGRules.Name = "uiGRules";
            this.uiGRules.TabIndex = 0;
            this.uiGRules.Text = "规则列表";
            // 
            // uiDgvRules
            // 
            this.uiDgvRules.AllowUserToAddRows = false;
            this.uiDgvRules.AllowUserToDeleteRows = false;
            this.uiDgvRules.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.uiDgvRules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cId,
            this.cShowId,
            this.cEFrame,
            this.cType,
            this.cDel});
            this.uiDgvRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiDgvRules.Name = "uiDgvRules";
            this.uiDgvRules.ReadOnly = true;
            this.uiDgvRules.RowHeadersVisible = false;
            this.uiDgvRules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.uiDgvRules.TabIndex = 0;
            this.uiDgvRules.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.uiDgvRules_CellContentClick);
            // 
            // cId
            // 
            this.cId.HeaderText = "序号";
            this.cId.Name = "cId";
            this.cId.FillWeight = 50F;
            // 
            // cShowId
            // 
            this.cShowId.HeaderText = "ID范围";
            this.cShowId.Name = "cShowId";
            this.cShowId.FillWeight = 150F;
            // 
            // cEFrame
            // 
            this.cEFrame.HeaderText = "类型";
            this.cEFrame.Name = "cEFrame";
            // 
            // cType
            // 
            this.cType.HeaderText = "显示/不显示";
            this.cType.Name = "cType";
            // 
            // cDel
            // 
            this.cDel.HeaderText = "操作";
            this.cDel.Name = "cDel";
            this.cDel.Text = "删除";
            this.cDel.UseColumnTextForButtonValue = true;
            // 
            // uiGAdd
            // 
            this.uiGAdd.Controls.Add(this.uiLblRange);
            this.uiGAdd.Controls.Add(this.uiTxtMinId);
            this.uiGAdd.Controls.Add(this.uiLabel1);
            this.uiGAdd.Controls.Add(this.uiTxtMaxId);
            this.uiGAdd.Controls.Add(this.uiLblEFrame);
            this.uiGAdd.Controls.Add(this.uiCbEFrame);
            this.uiGAdd.Controls.Add(this.uiLblType);
            this.uiGAdd.Controls.Add(this.uiCbType);
            this.uiGAdd.Controls.Add(this.uiBtnAdd);
            this.uiGAdd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uiGAdd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiGAdd.Name = "uiGAdd";
            this.uiGAdd.Size = new System.Drawing.Size(640, 120);
            this.uiGAdd.TabIndex = 1;
            this.uiGAdd.Text = "添加规则";
            // 
            // uiLblRange
            // 
            this.uiLblRange.AutoSize = true;
            this.uiLblRange.Location = new System.Drawing.Point(12, 34);
            this.uiLblRange.Name = "uiLblRange";
            this.uiLblRange.Text = "ID范围";
            // 
            // uiTxtMinId
            // 
            this.uiTxtMinId.Location = new System.Drawing.Point(120, 30);
            this.uiTxtMinId.Name = "uiTxtMinId";
            this.uiTxtMinId.Size = new System.Drawing.Size(140, 29);
            this.uiTxtMinId.TabIndex = 0;
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = true;
            this.uiLabel1.Location = new System.Drawing.Point(266, 34);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Text = "-";
            // 
            // uiTxtMaxId
            // 
            this.uiTxtMaxId.Location = new System.Drawing.Point(286, 30);
            this.uiTxtMaxId.Name = "uiTxtMaxId";
            this.uiTxtMaxId.Size = new System.Drawing.Size(140, 29);
            this.uiTxtMaxId.TabIndex = 1;
            // 
            // uiLblEFrame
            // 
            this.uiLblEFrame.AutoSize = true;
            this.uiLblEFrame.Location = new System.Drawing.Point(12, 78);
            this.uiLblEFrame.Name = "uiLblEFrame";
            this.uiLblEFrame.Text = "帧格式";
            // 
            // uiCbEFrame
            // 
            this.uiCbEFrame.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbEFrame.Location = new System.Drawing.Point(120, 74);
            this.uiCbEFrame.Name = "uiCbEFrame";
            this.uiCbEFrame.Size = new System.Drawing.Size(140, 29);
            this.uiCbEFrame.TabIndex = 2;
            // 
            // uiLblType
            // 
            this.uiLblType.AutoSize = true;
            this.uiLblType.Location = new System.Drawing.Point(286, 78);
            this.uiLblType.Name = "uiLblType";
            this.uiLblType.Text = "类型";
            // 
            // uiCbType
            // 
            this.uiCbType.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uiCbType.Location = new System.Drawing.Point(350, 74);
            this.uiCbType.Name = "uiCbType";
            this.uiCbType.Size = new System.Drawing.Size(120, 29);
            this.uiCbType.TabIndex = 3;
            // 
            // uiBtnAdd
            // 
            this.uiBtnAdd.Location = new System.Drawing.Point(500, 72);
            this.uiBtnAdd.Name = "uiBtnAdd";
            this.uiBtnAdd.Size = new System.Drawing.Size(110, 32);
            this.uiBtnAdd.TabIndex = 4;
            this.uiBtnAdd.Text = "添加";
            this.uiBtnAdd.Click += new System.EventHandler(this.uiBtnAdd_Click);
            // 
            // FrmFilterDisplay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(640, 440);
            this.Controls.Add(this.uiGRules);
            this.Controls.Add(this.uiGAdd);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFilterDisplay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "筛选显示";
            this.uiGRules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiDgvRules)).EndInit();
            this.uiGAdd.ResumeLayout(false);
            this.uiGAdd.PerformLayout();
            this.ResumeLayout(false);
        }

        private Sunny.UI.UIGroupBox uiGRules;
        private Sunny.UI.UIDataGridView uiDgvRules;
        private System.Windows.Forms.DataGridViewTextBoxColumn cId;
        private System.Windows.Forms.DataGridViewTextBoxColumn cShowId;
        private System.Windows.Forms.DataGridViewTextBoxColumn cEFrame;
        private System.Windows.Forms.DataGridViewTextBoxColumn cType;
        private System.Windows.Forms.DataGridViewButtonColumn cDel;
        private Sunny.UI.UIGroupBox uiGAdd;
        private Sunny.UI.UILabel uiLblRange;
        private Sunny.UI.UITextBox uiTxtMinId;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox uiTxtMaxId;
        private Sunny.UI.UILabel uiLblEFrame;
        private Sunny.UI.UIComboBox uiCbEFrame;
        private Sunny.UI.UILabel uiLblType;
        private Sunny.UI.UIComboBox uiCbType;
        private Sunny.UI.UIButton uiBtnAdd;
    }
}
