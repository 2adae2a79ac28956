namespace MILELOR.Food.POS.WMVIP
{
    partial class FrmVipGifts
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
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewEx = new System.Windows.Forms.DataGridView();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCloseGitFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butSure = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.giftno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseGitFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSure)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(984, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "会员礼券列表";
            // 
            // dataGridViewEx
            // 
            this.dataGridViewEx.AllowUserToAddRows = false;
            this.dataGridViewEx.AllowUserToDeleteRows = false;
            this.dataGridViewEx.AllowUserToResizeColumns = false;
            this.dataGridViewEx.AllowUserToResizeRows = false;
            this.dataGridViewEx.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewEx.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewEx.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            headerCellStyle.Font = new System.Drawing.Font("微软雅黑", 12F);
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridViewEx.ColumnHeadersHeight = 36;
            this.dataGridViewEx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEx.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.giftno,
            this.name,
            this.type,
            this.memo,
            this.startTime,
            this.endTime});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = System.Drawing.Color.White;
            defaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 12F);
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx.DefaultCellStyle = defaultCellStyle;
            this.dataGridViewEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewEx.EnableHeadersVisualStyles = false;
            this.dataGridViewEx.GridColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dataGridViewEx.Location = new System.Drawing.Point(2, 49);
            this.dataGridViewEx.MultiSelect = false;
            this.dataGridViewEx.Name = "dataGridViewEx";
            this.dataGridViewEx.ReadOnly = true;
            this.dataGridViewEx.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx.RowHeadersVisible = false;
            this.dataGridViewEx.RowTemplate.Height = 52;
            this.dataGridViewEx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx.Size = new System.Drawing.Size(1020, 549);
            this.dataGridViewEx.TabIndex = 5;
            this.dataGridViewEx.SelectionChanged += new System.EventHandler(this.dataGridViewEx_SelectionChanged);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnCloseGitFrm);
            this.panelEx1.Controls.Add(this.butSure);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(2, 521);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1020, 77);
            this.panelEx1.TabIndex = 6;
            // 
            // btnCloseGitFrm
            // 
            this.btnCloseGitFrm.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCloseGitFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseGitFrm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCloseGitFrm.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnCloseGitFrm.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnCloseGitFrm.ButtonText = "取消";
            this.btnCloseGitFrm.buttonValue = null;
            this.btnCloseGitFrm.CornerRadius = 8;
            this.btnCloseGitFrm.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCloseGitFrm.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseGitFrm.Grp = 2;
            this.btnCloseGitFrm.Location = new System.Drawing.Point(913, 14);
            this.btnCloseGitFrm.Name = "btnCloseGitFrm";
            this.btnCloseGitFrm.Size = new System.Drawing.Size(94, 50);
            this.btnCloseGitFrm.TabIndex = 113;
            this.btnCloseGitFrm.TabStop = false;
            this.btnCloseGitFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseGitFrm.UseVisualStyleBackColor = false;
            this.btnCloseGitFrm.Click += new System.EventHandler(this.btnCloseGitFrm_Click);
            // 
            // butSure
            // 
            this.butSure.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butSure.BorderType = System.Windows.Forms.DockStyle.None;
            this.butSure.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.butSure.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.butSure.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.butSure.ButtonText = "确定";
            this.butSure.buttonValue = null;
            this.butSure.CornerRadius = 8;
            this.butSure.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butSure.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butSure.Grp = 2;
            this.butSure.Location = new System.Drawing.Point(784, 14);
            this.butSure.Name = "butSure";
            this.butSure.Size = new System.Drawing.Size(94, 50);
            this.butSure.TabIndex = 112;
            this.butSure.TabStop = false;
            this.butSure.Tag = "";
            this.butSure.Text = "00";
            this.butSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butSure.UseVisualStyleBackColor = true;
            this.butSure.Click += new System.EventHandler(this.butSure_Click);
            // 
            // giftno
            // 
            this.giftno.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.giftno.HeaderText = "礼券编号";
            this.giftno.Name = "giftno";
            this.giftno.ReadOnly = true;
            this.giftno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.name.HeaderText = "礼券名称";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            this.name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // type
            // 
            this.type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.type.HeaderText = "礼券类型";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.type.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // memo
            // 
            this.memo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.memo.HeaderText = "礼券说明";
            this.memo.Name = "memo";
            this.memo.ReadOnly = true;
            this.memo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.memo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // startTime
            // 
            this.startTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.startTime.HeaderText = "开始时间";
            this.startTime.Name = "startTime";
            this.startTime.ReadOnly = true;
            this.startTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.startTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // endTime
            // 
            this.endTime.HeaderText = "结束时间";
            this.endTime.Name = "endTime";
            this.endTime.ReadOnly = true;
            // 
            // FrmVipGifts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 600);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.dataGridViewEx);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmVipGifts";
            this.Text = "会员礼券列表";
            this.Load += new System.EventHandler(this.FrmVipGifts_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.dataGridViewEx, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseGitFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSure)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridViewEx;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseGitFrm;
        private MILELOR.Food.ControlEx.ButtonEx butSure;
        private System.Windows.Forms.DataGridViewTextBoxColumn giftno;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn endTime;
    }
}
