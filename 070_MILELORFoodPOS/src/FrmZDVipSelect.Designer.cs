namespace MILELOR.Food.POS
{
    partial class FrmZDVipSelect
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvViplist = new System.Windows.Forms.DataGridView();
            this.ListIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEse = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvViplist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(542, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(506, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "选择智鼎会员";
            // 
            // dgvViplist
            // 
            this.dgvViplist.AllowUserToAddRows = false;
            this.dgvViplist.AllowUserToDeleteRows = false;
            this.dgvViplist.AllowUserToResizeColumns = false;
            this.dgvViplist.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvViplist.BackgroundColor = System.Drawing.Color.White;
            this.dgvViplist.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvViplist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvViplist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvViplist.ColumnHeadersHeight = 35;
            this.dgvViplist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ListIndex,
            this.colVipNo,
            this.colVipName,
            this.colVipMobile});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(252, 225, 210);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvViplist.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvViplist.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvViplist.EnableHeadersVisualStyles = false;
            this.dgvViplist.Location = new System.Drawing.Point(2, 49);
            this.dgvViplist.MultiSelect = false;
            this.dgvViplist.Name = "dgvViplist";
            this.dgvViplist.ReadOnly = true;
            this.dgvViplist.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dgvViplist.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvViplist.RowTemplate.Height = 23;
            this.dgvViplist.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dgvViplist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvViplist.Size = new System.Drawing.Size(542, 274);
            this.dgvViplist.TabIndex = 95;
            // 
            // ListIndex
            // 
            this.ListIndex.HeaderText = "ListIndex";
            this.ListIndex.Name = "ListIndex";
            this.ListIndex.ReadOnly = true;
            this.ListIndex.Visible = false;
            // 
            // colVipNo
            // 
            this.colVipNo.HeaderText = "会员编号";
            this.colVipNo.Name = "colVipNo";
            this.colVipNo.ReadOnly = true;
            // 
            // colVipName
            // 
            this.colVipName.HeaderText = "姓名";
            this.colVipName.Name = "colVipName";
            this.colVipName.ReadOnly = true;
            // 
            // colVipMobile
            // 
            this.colVipMobile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colVipMobile.HeaderText = "手机";
            this.colVipMobile.Name = "colVipMobile";
            this.colVipMobile.ReadOnly = true;
            // 
            // btnEse
            // 
            this.btnEse.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnEse.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEse.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnEse.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnEse.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnEse.ButtonText = "取消[Esc]";
            this.btnEse.buttonValue = null;
            this.btnEse.CornerRadius = 8;
            this.btnEse.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnEse.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnEse.Grp = 2;
            this.btnEse.Location = new System.Drawing.Point(413, 329);
            this.btnEse.Name = "btnEse";
            this.btnEse.Size = new System.Drawing.Size(98, 52);
            this.btnEse.TabIndex = 97;
            this.btnEse.TabStop = false;
            this.btnEse.Tag = "";
            this.btnEse.Text = "00";
            this.btnEse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEse.UseVisualStyleBackColor = true;
            this.btnEse.Click += new System.EventHandler(this.btnEse_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnOk.ButtonText = "确定[Enter]";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(262, 329);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(108, 52);
            this.btnOk.TabIndex = 96;
            this.btnOk.TabStop = false;
            this.btnOk.Tag = "";
            this.btnOk.Text = "00";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmZDVipSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 399);
            this.Controls.Add(this.btnEse);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvViplist);
            this.Name = "FrmZDVipSelect";
            this.Text = "选择智鼎会员";
            this.Load += new System.EventHandler(this.FrmZDVipSelect_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmZDVipSelect_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.dgvViplist, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnEse, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvViplist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvViplist;
        private System.Windows.Forms.DataGridViewTextBoxColumn ListIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipMobile;
        private MILELOR.Food.ControlEx.ButtonEx btnEse;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
    }
}
