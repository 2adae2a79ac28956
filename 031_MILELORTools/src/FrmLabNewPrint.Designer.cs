namespace MILELOR.Tools
{
    partial class FrmLabNewPrint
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkSelAll = new System.Windows.Forms.CheckBox();
            this.dgvItemlist = new System.Windows.Forms.DataGridView();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblTips = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.ColSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.model_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.model_file = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.model_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.model_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine1.SuspendLayout();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).BeginInit();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.panelLine3);
            this.panelLine1.Controls.Add(this.panelLine2);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(550, 500);
            this.panelLine1.TabIndex = 0;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.chkSelAll);
            this.panelLine3.Controls.Add(this.dgvItemlist);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 0);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(550, 432);
            this.panelLine3.TabIndex = 1;
            // 
            // chkSelAll
            // 
            this.chkSelAll.AutoSize = true;
            this.chkSelAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelAll.Checked = true;
            this.chkSelAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelAll.Location = new System.Drawing.Point(17, 9);
            this.chkSelAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkSelAll.Name = "chkSelAll";
            this.chkSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkSelAll.TabIndex = 16;
            this.chkSelAll.UseVisualStyleBackColor = false;
            this.chkSelAll.CheckedChanged += new System.EventHandler(this.chkSelAll_CheckedChanged);
            // 
            // dgvItemlist
            // 
            this.dgvItemlist.AllowUserToAddRows = false;
            this.dgvItemlist.AllowUserToDeleteRows = false;
            this.dgvItemlist.AllowUserToResizeRows = false;
            this.dgvItemlist.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvItemlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            headerStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.Color.Black;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvItemlist.ColumnHeadersHeight = 35;
            this.dgvItemlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSeleded,
            this.model_name,
            this.oper_id,
            this.model_file,
            this.model_id,
            this.model_type});
            this.dgvItemlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemlist.EnableHeadersVisualStyles = false;
            this.dgvItemlist.Location = new System.Drawing.Point(0, 0);
            this.dgvItemlist.Margin = new System.Windows.Forms.Padding(1);
            this.dgvItemlist.MultiSelect = false;
            this.dgvItemlist.Name = "dgvItemlist";
            this.dgvItemlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = System.Drawing.Color.Black;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvItemlist.RowHeadersVisible = false;
            this.dgvItemlist.RowHeadersWidth = 50;
            rowsStyle.BackColor = System.Drawing.Color.White;
            this.dgvItemlist.RowsDefaultCellStyle = rowsStyle;
            this.dgvItemlist.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvItemlist.RowTemplate.Height = 30;
            this.dgvItemlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemlist.Size = new System.Drawing.Size(550, 432);
            this.dgvItemlist.TabIndex = 15;
            // 
            // panelLine2
            // 
            this.panelLine2.BackColor = System.Drawing.Color.FromArgb(238, 242, 251);
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.Controls.Add(this.lblTips);
            this.panelLine2.Controls.Add(this.btnCancel);
            this.panelLine2.Controls.Add(this.btnOk);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(238, 242, 251);
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 432);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(238, 242, 251);
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(550, 68);
            this.panelLine2.TabIndex = 0;
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            this.lblTips.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblTips.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblTips.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblTips.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblTips.BorderWidth = 1;
            this.lblTips.FunckeyHeight = 15;
            this.lblTips.FuncKeyText = "";
            this.lblTips.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTips.Location = new System.Drawing.Point(36, 24);
            this.lblTips.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(104, 17);
            this.lblTips.TabIndex = 48;
            this.lblTips.Text = "请勿重复上传模板";
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(250, 120, 9);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(254, 129, 9);
            this.btnCancel.ButtonText = "取 消";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(432, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 47);
            this.btnCancel.TabIndex = 47;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(12, 140, 255);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnOk.ButtonText = "确 定";
            this.btnOk.CornerRadius = 8;
            this.btnOk.EnterColor = System.Drawing.Color.Green;
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new System.Drawing.Point(317, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(83, 47);
            this.btnOk.TabIndex = 46;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "保存(F10)";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ColSeleded
            // 
            this.ColSeleded.HeaderText = "";
            this.ColSeleded.Name = "ColSeleded";
            this.ColSeleded.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColSeleded.Width = 50;
            // 
            // model_name
            // 
            this.model_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.model_name.HeaderText = "模板名称";
            this.model_name.Name = "model_name";
            this.model_name.ReadOnly = true;
            // 
            // oper_id
            // 
            this.oper_id.HeaderText = "操作员";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            this.oper_id.Width = 150;
            // 
            // model_file
            // 
            this.model_file.HeaderText = "模板内容";
            this.model_file.Name = "model_file";
            this.model_file.Visible = false;
            // 
            // model_id
            // 
            this.model_id.HeaderText = "模板id";
            this.model_id.Name = "model_id";
            this.model_id.Visible = false;
            // 
            // model_type
            // 
            this.model_type.HeaderText = "模板类型";
            this.model_type.Name = "model_type";
            this.model_type.Visible = false;
            // 
            // FrmLabNewPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 500);
            this.Controls.Add(this.panelLine1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmLabNewPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmLabNewPrint";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmLabNewPrint_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLabNewPrint_KeyDown);
            this.panelLine1.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);
        }

        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private System.Windows.Forms.DataGridView dgvItemlist;
        private System.Windows.Forms.CheckBox chkSelAll;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblTips;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn model_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn model_file;
        private System.Windows.Forms.DataGridViewTextBoxColumn model_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn model_type;
    }
}
