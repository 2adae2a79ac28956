namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipRePay
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblNeedPayInfo = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlPay = new System.Windows.Forms.Panel();
            this.bntSFPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnBWPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNoPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt100 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DGV = new System.Windows.Forms.DataGridView();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sell_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.input_bar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cls_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cls_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sub_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlPay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntSFPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBWPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNoPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt100)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNeedPayInfo
            // 
            this.lblNeedPayInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNeedPayInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNeedPayInfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNeedPayInfo.ForeColor = System.Drawing.Color.Black;
            this.lblNeedPayInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNeedPayInfo.Location = new System.Drawing.Point(0, 33);
            this.lblNeedPayInfo.Name = "lblNeedPayInfo";
            this.lblNeedPayInfo.Size = new System.Drawing.Size(850, 33);
            this.lblNeedPayInfo.TabIndex = 2;
            this.lblNeedPayInfo.Text = "会员应还金额:0.00";
            this.lblNeedPayInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "会员还款";
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            // 
            // pnlPay
            // 
            this.pnlPay.Controls.Add(this.bntSFPay);
            this.pnlPay.Controls.Add(this.btnBWPay);
            this.pnlPay.Controls.Add(this.btnNoPay);
            this.pnlPay.Controls.Add(this.bnt100);
            this.pnlPay.Controls.Add(this.btnCancel);
            this.pnlPay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPay.Location = new System.Drawing.Point(0, 66);
            this.pnlPay.Name = "pnlPay";
            this.pnlPay.Size = new System.Drawing.Size(850, 100);
            this.pnlPay.TabIndex = 3;
            // 
            // bntSFPay
            // 
            this.bntSFPay.BorderColor = System.Drawing.Color.Transparent;
            this.bntSFPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntSFPay.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Vertical;
            this.bntSFPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(255)))), ((int)(((byte)(106)))));
            this.bntSFPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(200)))), ((int)(((byte)(106)))));
            this.bntSFPay.ButtonText = "三方支付(S)";
            this.bntSFPay.CornerRadius = 0;
            this.bntSFPay.Dock = System.Windows.Forms.DockStyle.Left;
            this.bntSFPay.EnterColor = System.Drawing.Color.Green;
            this.bntSFPay.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.bntSFPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntSFPay.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntSFPay.Grp = 2;
            this.bntSFPay.HotKey = "";
            this.bntSFPay.IsPay = "0";
            this.bntSFPay.Location = new System.Drawing.Point(252, 0);
            this.bntSFPay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bntSFPay.Name = "bntSFPay";
            this.bntSFPay.Size = new System.Drawing.Size(82, 100);
            this.bntSFPay.TabIndex = 44;
            this.bntSFPay.TabStop = false;
            this.bntSFPay.Tag = "503";
            this.bntSFPay.Text = "取消";
            this.bntSFPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntSFPay.Click += new System.EventHandler(this.bnt_Click);
            // 
            // btnBWPay
            // 
            this.btnBWPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnBWPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBWPay.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Vertical;
            this.btnBWPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(240)))), ((int)(((byte)(100)))));
            this.btnBWPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(201)))), ((int)(((byte)(81)))));
            this.btnBWPay.ButtonText = "威支付(Y)";
            this.btnBWPay.CornerRadius = 0;
            this.btnBWPay.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBWPay.EnterColor = System.Drawing.Color.Green;
            this.btnBWPay.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnBWPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBWPay.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBWPay.Grp = 2;
            this.btnBWPay.HotKey = "";
            this.btnBWPay.IsPay = "0";
            this.btnBWPay.Location = new System.Drawing.Point(170, 0);
            this.btnBWPay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBWPay.Name = "btnBWPay";
            this.btnBWPay.Size = new System.Drawing.Size(82, 100);
            this.btnBWPay.TabIndex = 46;
            this.btnBWPay.TabStop = false;
            this.btnBWPay.Tag = "502";
            this.btnBWPay.Text = "取消";
            this.btnBWPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBWPay.Click += new System.EventHandler(this.bnt_Click);
            // 
            // btnNoPay
            // 
            this.btnNoPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnNoPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNoPay.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Vertical;
            this.btnNoPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(240)))), ((int)(((byte)(100)))));
            this.btnNoPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(201)))), ((int)(((byte)(81)))));
            this.btnNoPay.ButtonText = "免付(F3)";
            this.btnNoPay.CornerRadius = 0;
            this.btnNoPay.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNoPay.EnterColor = System.Drawing.Color.Green;
            this.btnNoPay.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnNoPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNoPay.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNoPay.Grp = 2;
            this.btnNoPay.HotKey = "";
            this.btnNoPay.IsPay = "0";
            this.btnNoPay.Location = new System.Drawing.Point(85, 0);
            this.btnNoPay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNoPay.Name = "btnNoPay";
            this.btnNoPay.Size = new System.Drawing.Size(85, 100);
            this.btnNoPay.TabIndex = 29;
            this.btnNoPay.TabStop = false;
            this.btnNoPay.Tag = "100";
            this.btnNoPay.Text = "折  扣";
            this.btnNoPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNoPay.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt100
            // 
            this.bnt100.BorderColor = System.Drawing.Color.Transparent;
            this.bnt100.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt100.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Vertical;
            this.bnt100.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(188)))), ((int)(((byte)(199)))));
            this.bnt100.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(188)))), ((int)(((byte)(199)))));
            this.bnt100.ButtonText = "现金(F2)";
            this.bnt100.CornerRadius = 0;
            this.bnt100.Dock = System.Windows.Forms.DockStyle.Left;
            this.bnt100.EnterColor = System.Drawing.Color.Green;
            this.bnt100.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.bnt100.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt100.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt100.Grp = 2;
            this.bnt100.HotKey = "";
            this.bnt100.IsPay = "0";
            this.bnt100.Location = new System.Drawing.Point(0, 0);
            this.bnt100.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bnt100.Name = "bnt100";
            this.bnt100.Size = new System.Drawing.Size(85, 100);
            this.bnt100.TabIndex = 28;
            this.bnt100.TabStop = false;
            this.bnt100.Tag = "100";
            this.bnt100.Text = "取消";
            this.bnt100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt100.Click += new System.EventHandler(this.bnt_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Vertical;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(188)))), ((int)(((byte)(199)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(188)))), ((int)(((byte)(199)))));
            this.btnCancel.ButtonText = "取 消(Esc)";
            this.btnCancel.CornerRadius = 0;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(754, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 100);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DGV);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 166);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(850, 582);
            this.panel1.TabIndex = 4;
            // 
            // DGV
            // 
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            this.DGV.AllowUserToResizeColumns = false;
            this.DGV.AllowUserToResizeRows = false;
            this.DGV.BackgroundColor = System.Drawing.Color.White;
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
            this.oper_date,
            this.sell_way,
            this.item_subno,
            this.item_barcode,
            this.input_bar,
            this.item_name,
            this.unit_type,
            this.cls_no,
            this.cls_name,
            this.sub_qty,
            this.org_prc,
            this.real_prc,
            this.org_amt,
            this.real_amt,
            this.sale_man,
            this.sale_memo});
            this.DGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV.Location = new System.Drawing.Point(0, 40);
            this.DGV.Name = "DGV";
            this.DGV.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DGV.RowHeadersVisible = false;
            this.DGV.RowTemplate.Height = 23;
            this.DGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV.Size = new System.Drawing.Size(850, 542);
            this.DGV.TabIndex = 1;
            // 
            // sheet_no
            // 
            this.sheet_no.HeaderText = "单号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Width = 140;
            // 
            // oper_date
            // 
            this.oper_date.HeaderText = "日期";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            this.oper_date.Width = 140;
            // 
            // sell_way
            // 
            this.sell_way.HeaderText = "销售方式";
            this.sell_way.Name = "sell_way";
            this.sell_way.ReadOnly = true;
            this.sell_way.Width = 90;
            // 
            // item_subno
            // 
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            this.item_subno.ReadOnly = true;
            // 
            // item_barcode
            // 
            this.item_barcode.HeaderText = "条码";
            this.item_barcode.Name = "item_barcode";
            this.item_barcode.ReadOnly = true;
            // 
            // input_bar
            // 
            this.input_bar.HeaderText = "扫描码";
            this.input_bar.Name = "input_bar";
            this.input_bar.ReadOnly = true;
            // 
            // item_name
            // 
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            // 
            // unit_type
            // 
            this.unit_type.HeaderText = "单位类型";
            this.unit_type.Name = "unit_type";
            this.unit_type.ReadOnly = true;
            // 
            // cls_no
            // 
            this.cls_no.HeaderText = "类别代码";
            this.cls_no.Name = "cls_no";
            this.cls_no.ReadOnly = true;
            this.cls_no.Visible = false;
            // 
            // cls_name
            // 
            this.cls_name.HeaderText = "类别";
            this.cls_name.Name = "cls_name";
            this.cls_name.ReadOnly = true;
            // 
            // sub_qty
            // 
            this.sub_qty.HeaderText = "数量";
            this.sub_qty.Name = "sub_qty";
            this.sub_qty.ReadOnly = true;
            // 
            // org_prc
            // 
            this.org_prc.HeaderText = "原价";
            this.org_prc.Name = "org_prc";
            this.org_prc.ReadOnly = true;
            // 
            // real_prc
            // 
            this.real_prc.HeaderText = "实价";
            this.real_prc.Name = "real_prc";
            this.real_prc.ReadOnly = true;
            // 
            // org_amt
            // 
            this.org_amt.HeaderText = "原金额";
            this.org_amt.Name = "org_amt";
            this.org_amt.ReadOnly = true;
            // 
            // real_amt
            // 
            this.real_amt.HeaderText = "实际金额";
            this.real_amt.Name = "real_amt";
            this.real_amt.ReadOnly = true;
            // 
            // sale_man
            // 
            this.sale_man.HeaderText = "收银员";
            this.sale_man.Name = "sale_man";
            this.sale_man.ReadOnly = true;
            // 
            // sale_memo
            // 
            this.sale_memo.HeaderText = "备注";
            this.sale_memo.Name = "sale_memo";
            this.sale_memo.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(850, 40);
            this.panel2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(352, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(186, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "欠款相关销售单商品明细";
            // 
            // FrmVipRePay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(850, 750);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlPay);
            this.Controls.Add(this.lblNeedPayInfo);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmVipRePay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipRePay";
            this.Shown += new System.EventHandler(this.FrmVipRePay_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipRePay_KeyDown);
            this.pnlPay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntSFPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBWPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNoPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt100)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblNeedPayInfo;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlPay;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView DGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn sell_way;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn input_bar;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sub_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn org_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn org_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_memo;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt100;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnNoPay;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnBWPay;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntSFPay;
    }
}
