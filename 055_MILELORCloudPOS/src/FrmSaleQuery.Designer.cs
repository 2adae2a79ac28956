namespace MILELOR.Cloud.POS
{
    partial class FrmSaleQuery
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSaleQuery));
            this.cbkIsOnlineQuery = new System.Windows.Forms.CheckBox();
            this.dgvGoodsList = new System.Windows.Forms.DataGridView();
            this.rowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.input_bar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_SubNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labtip = new System.Windows.Forms.Label();
            this.dgvPaylist = new System.Windows.Forms.DataGridView();
            this.rwno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnUp = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaylist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            this.SuspendLayout();
            // 
            // cbkIsOnlineQuery
            // 
            this.cbkIsOnlineQuery.AutoSize = true;
            this.cbkIsOnlineQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbkIsOnlineQuery.ForeColor = System.Drawing.Color.White;
            this.cbkIsOnlineQuery.Location = new System.Drawing.Point(21, 41);
            this.cbkIsOnlineQuery.Name = "cbkIsOnlineQuery";
            this.cbkIsOnlineQuery.Size = new System.Drawing.Size(157, 25);
            this.cbkIsOnlineQuery.TabIndex = 29;
            this.cbkIsOnlineQuery.Text = "在线获取商品信息";
            this.cbkIsOnlineQuery.UseVisualStyleBackColor = true;
            this.cbkIsOnlineQuery.CheckedChanged += new System.EventHandler(this.cbkIsOnlineQuery_CheckedChanged);
            // 
            // dgvGoodsList
            // 
            this.dgvGoodsList.AllowUserToAddRows = false;
            this.dgvGoodsList.AllowUserToDeleteRows = false;
            this.dgvGoodsList.AllowUserToResizeColumns = false;
            this.dgvGoodsList.AllowUserToResizeRows = false;
            this.dgvGoodsList.BackgroundColor = System.Drawing.Color.Silver;
            this.dgvGoodsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGoodsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGoodsList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoodsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGoodsList.ColumnHeadersHeight = 35;
            this.dgvGoodsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowNo,
            this.sheet_type,
            this.input_bar,
            this.item_SubNo,
            this.item_name,
            this.item_price,
            this.item_qty});
            this.dgvGoodsList.EnableHeadersVisualStyles = false;
            this.dgvGoodsList.Location = new System.Drawing.Point(21, 147);
            this.dgvGoodsList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvGoodsList.MultiSelect = false;
            this.dgvGoodsList.Name = "dgvGoodsList";
            this.dgvGoodsList.ReadOnly = true;
            this.dgvGoodsList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvGoodsList.RowHeadersVisible = false;
            this.dgvGoodsList.RowHeadersWidth = 50;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Silver;
            this.dgvGoodsList.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGoodsList.RowTemplate.Height = 30;
            this.dgvGoodsList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvGoodsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoodsList.Size = new System.Drawing.Size(729, 250);
            this.dgvGoodsList.TabIndex = 22;
            // 
            // rowNo
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rowNo.DefaultCellStyle = dataGridViewCellStyle3;
            this.rowNo.HeaderText = "行号";
            this.rowNo.Name = "rowNo";
            this.rowNo.ReadOnly = true;
            // 
            // sheet_type
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.sheet_type.DefaultCellStyle = dataGridViewCellStyle4;
            this.sheet_type.HeaderText = "类型";
            this.sheet_type.Name = "sheet_type";
            this.sheet_type.ReadOnly = true;
            // 
            // input_bar
            // 
            this.input_bar.HeaderText = "主条码";
            this.input_bar.Name = "input_bar";
            this.input_bar.ReadOnly = true;
            this.input_bar.Visible = false;
            // 
            // item_SubNo
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_SubNo.DefaultCellStyle = dataGridViewCellStyle5;
            this.item_SubNo.HeaderText = "货号";
            this.item_SubNo.Name = "item_SubNo";
            this.item_SubNo.ReadOnly = true;
            // 
            // item_name
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle6;
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Width = 200;
            // 
            // item_price
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_price.DefaultCellStyle = dataGridViewCellStyle7;
            this.item_price.HeaderText = "售价";
            this.item_price.Name = "item_price";
            this.item_price.ReadOnly = true;
            // 
            // item_qty
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_qty.DefaultCellStyle = dataGridViewCellStyle8;
            this.item_qty.HeaderText = "数量";
            this.item_qty.Name = "item_qty";
            this.item_qty.ReadOnly = true;
            // 
            // btnPrint
            // 
            this.btnPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrint.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(2));
            this.btnPrint.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnPrint.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnPrint.ButtonText = "补打小票(F2)";
            this.btnPrint.CornerRadius = 8;
            this.btnPrint.EnterColor = System.Drawing.Color.Green;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrint.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Grp = 2;
            this.btnPrint.HotKey = "";
            this.btnPrint.IsPay = "0";
            this.btnPrint.Location = new System.Drawing.Point(505, 76);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(96, 35);
            this.btnPrint.TabIndex = 28;
            this.btnPrint.TabStop = false;
            this.btnPrint.Text = "保存(F10)";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(777, 28);
            this.lblTitle.TabIndex = 27;
            this.lblTitle.Text = "销售查询";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label1.Location = new System.Drawing.Point(21, 416);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 26;
            this.label1.Text = "付款单";
            // 
            // labtip
            // 
            this.labtip.AutoSize = true;
            this.labtip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labtip.Location = new System.Drawing.Point(21, 127);
            this.labtip.Name = "labtip";
            this.labtip.Size = new System.Drawing.Size(68, 17);
            this.labtip.TabIndex = 25;
            this.labtip.Text = "销售表明细";
            // 
            // dgvPaylist
            // 
            this.dgvPaylist.AllowUserToAddRows = false;
            this.dgvPaylist.AllowUserToDeleteRows = false;
            this.dgvPaylist.AllowUserToResizeColumns = false;
            this.dgvPaylist.AllowUserToResizeRows = false;
            this.dgvPaylist.BackgroundColor = System.Drawing.Color.Silver;
            this.dgvPaylist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPaylist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPaylist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPaylist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvPaylist.ColumnHeadersHeight = 35;
            this.dgvPaylist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rwno,
            this.pay_way,
            this.pay_type,
            this.pay_amt,
            this.oper_date});
            this.dgvPaylist.EnableHeadersVisualStyles = false;
            this.dgvPaylist.Location = new System.Drawing.Point(21, 439);
            this.dgvPaylist.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvPaylist.MultiSelect = false;
            this.dgvPaylist.Name = "dgvPaylist";
            this.dgvPaylist.ReadOnly = true;
            this.dgvPaylist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvPaylist.RowHeadersVisible = false;
            this.dgvPaylist.RowHeadersWidth = 50;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.Silver;
            this.dgvPaylist.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvPaylist.RowTemplate.Height = 30;
            this.dgvPaylist.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvPaylist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPaylist.Size = new System.Drawing.Size(729, 179);
            this.dgvPaylist.TabIndex = 24;
            // 
            // rwno
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rwno.DefaultCellStyle = dataGridViewCellStyle11;
            this.rwno.HeaderText = "行号";
            this.rwno.Name = "rwno";
            this.rwno.ReadOnly = true;
            // 
            // pay_way
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.pay_way.DefaultCellStyle = dataGridViewCellStyle12;
            this.pay_way.HeaderText = "支付方式";
            this.pay_way.Name = "pay_way";
            this.pay_way.ReadOnly = true;
            // 
            // pay_type
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.pay_type.DefaultCellStyle = dataGridViewCellStyle13;
            this.pay_type.HeaderText = "支付类型";
            this.pay_type.Name = "pay_type";
            this.pay_type.ReadOnly = true;
            // 
            // pay_amt
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pay_amt.DefaultCellStyle = dataGridViewCellStyle14;
            this.pay_amt.HeaderText = "金额";
            this.pay_amt.Name = "pay_amt";
            this.pay_amt.ReadOnly = true;
            // 
            // oper_date
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.oper_date.DefaultCellStyle = dataGridViewCellStyle15;
            this.oper_date.HeaderText = "支付时间";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(0));
            this.btnClose.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnClose.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnClose.ButtonText = "关闭(Esc)";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(656, 76);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(78, 35);
            this.btnClose.TabIndex = 23;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "新增(F4)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnUp
            // 
            this.btnUp.BorderColor = System.Drawing.Color.Transparent;
            this.btnUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUp.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(0));
            this.btnUp.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnUp.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnUp.ButtonText = "下一单";
            this.btnUp.CornerRadius = 8;
            this.btnUp.EnterColor = System.Drawing.Color.Green;
            this.btnUp.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUp.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnUp.Grp = 2;
            this.btnUp.HotKey = "";
            this.btnUp.IsPay = "0";
            this.btnUp.Location = new System.Drawing.Point(349, 76);
            this.btnUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(78, 35);
            this.btnUp.TabIndex = 21;
            this.btnUp.TabStop = false;
            this.btnUp.Text = "编辑(F2)";
            this.btnUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "请输入单号";
            this.txtQuery.Location = new System.Drawing.Point(21, 80);
            this.txtQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(191, 29);
            this.txtQuery.TabIndex = 19;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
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
            this.btnkeybroadQuery.Location = new System.Drawing.Point(218, 82);
            this.btnkeybroadQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(41, 29);
            this.btnkeybroadQuery.TabIndex = 20;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // btnNext
            // 
            this.btnNext.BorderColor = System.Drawing.Color.Transparent;
            this.btnNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNext.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(0));
            this.btnNext.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnNext.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnNext.ButtonText = "上一单";
            this.btnNext.CornerRadius = 8;
            this.btnNext.EnterColor = System.Drawing.Color.Green;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNext.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Grp = 2;
            this.btnNext.HotKey = "";
            this.btnNext.IsPay = "0";
            this.btnNext.Location = new System.Drawing.Point(271, 76);
            this.btnNext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(78, 35);
            this.btnNext.TabIndex = 18;
            this.btnNext.TabStop = false;
            this.btnNext.Text = "编辑(F2)";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(1));
            this.btnQuery.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnQuery.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnQuery.ButtonText = "查询(F5)";
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(427, 76);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(78, 35);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // FrmSaleQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(777, 644);
            this.Controls.Add(this.cbkIsOnlineQuery);
            this.Controls.Add(this.dgvGoodsList);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labtip);
            this.Controls.Add(this.dgvPaylist);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.txtQuery);
            this.Controls.Add(this.btnkeybroadQuery);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnQuery);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSaleQuery";
            this.Tag = "A5";
            this.Text = "FrmSaleQuery";
            this.Load += new System.EventHandler(this.FrmSaleQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSaleQuery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaylist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnUp;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnkeybroadQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnNext;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQuery;
        private System.Windows.Forms.DataGridView dgvPaylist;
        private System.Windows.Forms.DataGridView dgvGoodsList;
        private System.Windows.Forms.Label labtip;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPrint;
        private System.Windows.Forms.CheckBox cbkIsOnlineQuery;
        private System.Windows.Forms.DataGridViewTextBoxColumn rwno;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_way;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn input_bar;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_SubNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_qty;
    }
}
