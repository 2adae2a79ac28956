namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmDayReport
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
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DTP2 = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.btnPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSeach = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnJG = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtjg = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DTP1 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.DGV = new System.Windows.Forms.DataGridView();
            this.colbranch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coljh_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coloper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colstart_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colend_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coldeal_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colpay_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colpay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.lblpayAmt = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "打印日结";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DTP2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.btnSeach);
            this.panel1.Controls.Add(this.btnJG);
            this.panel1.Controls.Add(this.txtjg);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.DTP1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(859, 119);
            this.panel1.TabIndex = 1;
            // 
            // DTP2
            // 
            this.DTP2.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.DTP2.Location = new System.Drawing.Point(118, 65);
            this.DTP2.Name = "DTP2";
            this.DTP2.Size = new System.Drawing.Size(131, 33);
            this.DTP2.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(20, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 25);
            this.label4.TabIndex = 7;
            this.label4.Text = "结束日期：";
            // 
            // btnPrint
            // 
            this.btnPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrint.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
            this.btnPrint.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnPrint.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnPrint.ButtonText = "打印(P)";
            this.btnPrint.CardNo = null;
            this.btnPrint.CornerRadius = 8;
            this.btnPrint.EnterColor = System.Drawing.Color.Green;
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPrint.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnPrint.Grp = 2;
            this.btnPrint.HotKey = "";
            this.btnPrint.IsPay = "0";
            this.btnPrint.Location = new System.Drawing.Point(729, 38);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(100, 50);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.TabStop = false;
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSeach
            // 
            this.btnSeach.BorderColor = System.Drawing.Color.Transparent;
            this.btnSeach.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSeach.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Blue;
            this.btnSeach.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnSeach.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnSeach.ButtonText = "查询(S)";
            this.btnSeach.CardNo = null;
            this.btnSeach.CornerRadius = 8;
            this.btnSeach.EnterColor = System.Drawing.Color.Green;
            this.btnSeach.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSeach.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnSeach.Grp = 2;
            this.btnSeach.HotKey = "";
            this.btnSeach.IsPay = "0";
            this.btnSeach.Location = new System.Drawing.Point(621, 38);
            this.btnSeach.Name = "btnSeach";
            this.btnSeach.Size = new System.Drawing.Size(100, 50);
            this.btnSeach.TabIndex = 5;
            this.btnSeach.TabStop = false;
            this.btnSeach.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSeach.Click += new System.EventHandler(this.btnSeach_Click);
            // 
            // btnJG
            // 
            this.btnJG.BorderColor = System.Drawing.Color.Transparent;
            this.btnJG.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnJG.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Gray;
            this.btnJG.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnJG.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnJG.ButtonText = "浏览(C)";
            this.btnJG.CardNo = null;
            this.btnJG.CornerRadius = 8;
            this.btnJG.EnterColor = System.Drawing.Color.Green;
            this.btnJG.Font = new System.Drawing.Font("宋体", 12F);
            this.btnJG.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnJG.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnJG.Grp = 2;
            this.btnJG.HotKey = "";
            this.btnJG.IsPay = "0";
            this.btnJG.Location = new System.Drawing.Point(513, 38);
            this.btnJG.Name = "btnJG";
            this.btnJG.Size = new System.Drawing.Size(100, 50);
            this.btnJG.TabIndex = 4;
            this.btnJG.TabStop = false;
            this.btnJG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJG.Click += new System.EventHandler(this.btnJG_Click);
            // 
            // txtjg
            // 
            this.txtjg.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.txtjg.Location = new System.Drawing.Point(327, 47);
            this.txtjg.Name = "txtjg";
            this.txtjg.ReadOnly = true;
            this.txtjg.Size = new System.Drawing.Size(180, 33);
            this.txtjg.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(263, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 25);
            this.label2.TabIndex = 2;
            this.label2.Text = "门店：";
            // 
            // DTP1
            // 
            this.DTP1.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.DTP1.Location = new System.Drawing.Point(118, 29);
            this.DTP1.Name = "DTP1";
            this.DTP1.Size = new System.Drawing.Size(131, 33);
            this.DTP1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(20, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "开始日期：";
            // 
            // DGV
            // 
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            this.DGV.AllowUserToResizeRows = false;
            this.DGV.BackgroundColor = System.Drawing.Color.White;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("微软雅黑", 9F);
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV.ColumnHeadersDefaultCellStyle = headerStyle;
            this.DGV.ColumnHeadersHeight = 40;
            this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colbranch,
            this.coljh_no,
            this.coloper,
            this.colstart_date,
            this.colend_date,
            this.coldeal_name,
            this.colpay_name,
            this.colpay_amt});
            this.DGV.Location = new System.Drawing.Point(2, 177);
            this.DGV.Name = "DGV";
            this.DGV.ReadOnly = true;
            this.DGV.RowHeadersVisible = false;
            this.DGV.RowTemplate.Height = 23;
            this.DGV.Size = new System.Drawing.Size(859, 451);
            this.DGV.TabIndex = 3;
            // 
            // colbranch
            // 
            this.colbranch.HeaderText = "门店";
            this.colbranch.Name = "colbranch";
            this.colbranch.ReadOnly = true;
            this.colbranch.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colbranch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colbranch.Width = 150;
            // 
            // coljh_no
            // 
            this.coljh_no.HeaderText = "机号";
            this.coljh_no.Name = "coljh_no";
            this.coljh_no.ReadOnly = true;
            this.coljh_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.coljh_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.coljh_no.Width = 80;
            // 
            // coloper
            // 
            this.coloper.HeaderText = "操作员";
            this.coloper.Name = "coloper";
            this.coloper.ReadOnly = true;
            this.coloper.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.coloper.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colstart_date
            // 
            this.colstart_date.HeaderText = "开始时间";
            this.colstart_date.Name = "colstart_date";
            this.colstart_date.ReadOnly = true;
            this.colstart_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colstart_date.Width = 120;
            // 
            // colend_date
            // 
            this.colend_date.HeaderText = "结束时间";
            this.colend_date.Name = "colend_date";
            this.colend_date.ReadOnly = true;
            this.colend_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colend_date.Width = 120;
            // 
            // coldeal_name
            // 
            this.coldeal_name.HeaderText = "付款类型";
            this.coldeal_name.Name = "coldeal_name";
            this.coldeal_name.ReadOnly = true;
            this.coldeal_name.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.coldeal_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.coldeal_name.Width = 80;
            // 
            // colpay_name
            // 
            this.colpay_name.HeaderText = "付款方式";
            this.colpay_name.Name = "colpay_name";
            this.colpay_name.ReadOnly = true;
            this.colpay_name.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colpay_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colpay_amt
            // 
            this.colpay_amt.HeaderText = "金额";
            this.colpay_amt.Name = "colpay_amt";
            this.colpay_amt.ReadOnly = true;
            this.colpay_amt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colpay_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(530, 646);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 25);
            this.label3.TabIndex = 5;
            this.label3.Text = "合计：";
            // 
            // lblpayAmt
            // 
            this.lblpayAmt.AutoSize = true;
            this.lblpayAmt.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblpayAmt.Location = new System.Drawing.Point(614, 646);
            this.lblpayAmt.Name = "lblpayAmt";
            this.lblpayAmt.Size = new System.Drawing.Size(69, 25);
            this.lblpayAmt.TabIndex = 6;
            this.lblpayAmt.Text = "总金额";
            // 
            // FrmDayReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 700);
            this.Controls.Add(this.lblpayAmt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.DGV);
            this.Controls.Add(this.panel1);
            this.Name = "FrmDayReport";
            this.Text = "打印日结";
            this.Load += new System.EventHandler(this.FrmDayReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDayReport_KeyDown);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.DGV, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.lblpayAmt, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView DGV;
        private System.Windows.Forms.DateTimePicker DTP1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtjg;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnJG;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSeach;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPrint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblpayAmt;
        private System.Windows.Forms.DateTimePicker DTP2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colbranch;
        private System.Windows.Forms.DataGridViewTextBoxColumn coljh_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn coloper;
        private System.Windows.Forms.DataGridViewTextBoxColumn colstart_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colend_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn coldeal_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpay_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpay_amt;
    }
}
