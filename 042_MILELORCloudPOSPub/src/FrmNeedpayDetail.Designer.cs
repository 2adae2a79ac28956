namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmNeedpayDetail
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNeedpayDetail));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblNeedpayAmt = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblVipQuery = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.DGV = new System.Windows.Forms.DataGridView();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.debt_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settle_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.free_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.needpay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(850, 33);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "会员欠款明细";
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.btnPay);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.lblVipQuery);
            this.panel1.Controls.Add(this.txtQuery);
            this.panel1.Controls.Add(this.btnkeybroadQuery);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(850, 70);
            this.panel1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnCancel.ButtonText = "关闭[ESC]";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(686, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 50);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblNeedpayAmt);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(501, 9);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(170, 58);
            this.panel2.TabIndex = 9;
            this.panel2.Visible = false;
            // 
            // lblNeedpayAmt
            // 
            this.lblNeedpayAmt.AutoSize = true;
            this.lblNeedpayAmt.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblNeedpayAmt.ForeColor = System.Drawing.Color.Black;
            this.lblNeedpayAmt.Location = new System.Drawing.Point(88, 19);
            this.lblNeedpayAmt.Name = "lblNeedpayAmt";
            this.lblNeedpayAmt.Size = new System.Drawing.Size(17, 20);
            this.lblNeedpayAmt.TabIndex = 87;
            this.lblNeedpayAmt.Text = "0";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(4, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "欠款金额：";
            // 
            // btnPay
            // 
            this.btnPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnPay.ButtonText = "还款[F2]";
            this.btnPay.CornerRadius = 8;
            this.btnPay.EnterColor = System.Drawing.Color.Green;
            this.btnPay.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPay.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPay.Grp = 2;
            this.btnPay.HotKey = "";
            this.btnPay.IsPay = "0";
            this.btnPay.Location = new System.Drawing.Point(394, 9);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(80, 45);
            this.btnPay.TabIndex = 8;
            this.btnPay.TabStop = false;
            this.btnPay.Text = "编辑(F2)";
            this.btnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay.Visible = false;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnQuery.ButtonText = "查询[F8]";
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(295, 9);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(80, 45);
            this.btnQuery.TabIndex = 7;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lblVipQuery
            // 
            this.lblVipQuery.AutoSize = true;
            this.lblVipQuery.BackColor = System.Drawing.Color.White;
            this.lblVipQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipQuery.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVipQuery.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipQuery.BorderWidth = 1;
            this.lblVipQuery.Font = new System.Drawing.Font("微软雅黑", 12.5F);
            this.lblVipQuery.ForeColor = System.Drawing.Color.Gray;
            this.lblVipQuery.FunckeyHeight = 15;
            this.lblVipQuery.FuncKeyText = "";
            this.lblVipQuery.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipQuery.Location = new System.Drawing.Point(25, 19);
            this.lblVipQuery.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipQuery.Name = "lblVipQuery";
            this.lblVipQuery.Size = new System.Drawing.Size(180, 23);
            this.lblVipQuery.TabIndex = 6;
            this.lblVipQuery.Text = "请输入会员号或手机号";
            this.lblVipQuery.Click += new System.EventHandler(this.lblVipQuery_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12.5F);
            this.txtQuery.HintText = "";
            this.txtQuery.Location = new System.Drawing.Point(12, 16);
            this.txtQuery.MaxLength = 50;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(205, 29);
            this.txtQuery.TabIndex = 4;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.TextChanged += new System.EventHandler(this.txtQuery_TextChanged);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnkeybroadQuery.BackgroundImage")));
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnkeybroadQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnkeybroadQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnkeybroadQuery.ButtonText = null;
            this.btnkeybroadQuery.CornerRadius = 8;
            this.btnkeybroadQuery.EnterColor = System.Drawing.Color.Green;
            this.btnkeybroadQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnkeybroadQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnkeybroadQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnkeybroadQuery.Grp = 2;
            this.btnkeybroadQuery.HotKey = "";
            this.btnkeybroadQuery.IsPay = "0";
            this.btnkeybroadQuery.Location = new System.Drawing.Point(221, 13);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(46, 35);
            this.btnkeybroadQuery.TabIndex = 5;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 103);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(850, 38);
            this.panel3.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(10, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 21);
            this.label2.TabIndex = 1;
            this.label2.Text = "欠款明细";
            // 
            // DGV
            // 
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            this.DGV.AllowUserToResizeColumns = false;
            this.DGV.AllowUserToResizeRows = false;
            this.DGV.BackgroundColor = System.Drawing.Color.White;
            this.DGV.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV.ColumnHeadersHeight = 41;
            this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sheet_no,
            this.debt_amt,
            this.settle_amt,
            this.free_amt,
            this.needpay_amt,
            this.oper_date,
            this.item});
            this.DGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV.Location = new System.Drawing.Point(0, 141);
            this.DGV.MultiSelect = false;
            this.DGV.Name = "DGV";
            this.DGV.ReadOnly = true;
            this.DGV.RowHeadersVisible = false;
            this.DGV.RowTemplate.Height = 23;
            this.DGV.Size = new System.Drawing.Size(850, 609);
            this.DGV.TabIndex = 4;
            // 
            // sheet_no
            // 
            this.sheet_no.HeaderText = "欠款单号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Width = 180;
            // 
            // debt_amt
            // 
            this.debt_amt.HeaderText = "欠款金额";
            this.debt_amt.Name = "debt_amt";
            this.debt_amt.ReadOnly = true;
            this.debt_amt.Width = 120;
            // 
            // settle_amt
            // 
            this.settle_amt.HeaderText = "已结算金额";
            this.settle_amt.Name = "settle_amt";
            this.settle_amt.ReadOnly = true;
            this.settle_amt.Width = 120;
            // 
            // free_amt
            // 
            this.free_amt.HeaderText = "已免付金额";
            this.free_amt.Name = "free_amt";
            this.free_amt.ReadOnly = true;
            this.free_amt.Width = 120;
            // 
            // needpay_amt
            // 
            this.needpay_amt.HeaderText = "未还款金额";
            this.needpay_amt.Name = "needpay_amt";
            this.needpay_amt.ReadOnly = true;
            this.needpay_amt.Width = 120;
            // 
            // oper_date
            // 
            this.oper_date.HeaderText = "欠款日期";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            this.oper_date.Width = 180;
            // 
            // item
            // 
            this.item.HeaderText = "item";
            this.item.Name = "item";
            this.item.ReadOnly = true;
            this.item.Visible = false;
            // 
            // FrmNeedpayDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(850, 750);
            this.Controls.Add(this.DGV);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmNeedpayDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmNeedpayDetail";
            this.Shown += new System.EventHandler(this.FrmNeedpayDetail_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmNeedpayDetail_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnkeybroadQuery;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVipQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPay;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private System.Windows.Forms.Label lblNeedpayAmt;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView DGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn debt_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn settle_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn free_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn needpay_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn item;
    }
}
