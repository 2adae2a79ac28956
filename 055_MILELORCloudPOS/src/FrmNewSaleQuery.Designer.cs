namespace MILELOR.Cloud.POS
{
    partial class FrmNewSaleQuery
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewSaleQuery));
            this.lblTitle = new System.Windows.Forms.Label();
            this.dgvGoodsList = new System.Windows.Forms.DataGridView();
            this.rowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.input_bar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_SubNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.dgvPaylist = new System.Windows.Forms.DataGridView();
            this.rwno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvSaleMaster = new System.Windows.Forms.DataGridView();
            this.row_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saleTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPageQuery = new MILELOR.Cloud.POS.ControlEx.BtnPage1New();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnfanSale = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.cbkIsOnlineQuery = new System.Windows.Forms.CheckBox();
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.btnPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitDetail = new System.Windows.Forms.SplitContainer();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaylist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleMaster)).BeginInit();
            this.panelLine6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnfanSale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDetail)).BeginInit();
            this.splitDetail.Panel1.SuspendLayout();
            this.splitDetail.Panel2.SuspendLayout();
            this.splitDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(1024, 28);
            this.lblTitle.TabIndex = 27;
            this.lblTitle.Text = "销售查询";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            dataGridViewCellStyle13.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoodsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvGoodsList.ColumnHeadersHeight = 35;
            this.dgvGoodsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowNo,
            this.sheet_type,
            this.input_bar,
            this.item_SubNo,
            this.item_name,
            this.color_name,
            this.cm_name,
            this.org_prc,
            this.item_price,
            this.item_qty,
            this.real_amt,
            this.color_id,
            this.cm_id});
            this.dgvGoodsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoodsList.EnableHeadersVisualStyles = false;
            this.dgvGoodsList.Location = new System.Drawing.Point(5, 35);
            this.dgvGoodsList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvGoodsList.MultiSelect = false;
            this.dgvGoodsList.Name = "dgvGoodsList";
            this.dgvGoodsList.ReadOnly = true;
            this.dgvGoodsList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvGoodsList.RowHeadersVisible = false;
            this.dgvGoodsList.RowHeadersWidth = 50;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.Silver;
            this.dgvGoodsList.RowsDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvGoodsList.RowTemplate.Height = 30;
            this.dgvGoodsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoodsList.Size = new System.Drawing.Size(652, 283);
            this.dgvGoodsList.TabIndex = 22;
            // 
            // rowNo
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rowNo.DefaultCellStyle = dataGridViewCellStyle15;
            this.rowNo.HeaderText = "行号";
            this.rowNo.Name = "rowNo";
            this.rowNo.ReadOnly = true;
            this.rowNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.rowNo.Width = 50;
            // 
            // sheet_type
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.sheet_type.DefaultCellStyle = dataGridViewCellStyle16;
            this.sheet_type.HeaderText = "类型";
            this.sheet_type.Name = "sheet_type";
            this.sheet_type.ReadOnly = true;
            this.sheet_type.Width = 60;
            // 
            // input_bar
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.input_bar.DefaultCellStyle = dataGridViewCellStyle17;
            this.input_bar.HeaderText = "主条码";
            this.input_bar.Name = "input_bar";
            this.input_bar.ReadOnly = true;
            this.input_bar.Visible = false;
            // 
            // item_SubNo
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_SubNo.DefaultCellStyle = dataGridViewCellStyle18;
            this.item_SubNo.HeaderText = "货号";
            this.item_SubNo.Name = "item_SubNo";
            this.item_SubNo.ReadOnly = true;
            this.item_SubNo.Width = 60;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle19;
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            // 
            // color_name
            // 
            this.color_name.HeaderText = "颜色";
            this.color_name.Name = "color_name";
            this.color_name.ReadOnly = true;
            this.color_name.Visible = false;
            this.color_name.Width = 60;
            // 
            // cm_name
            // 
            this.cm_name.HeaderText = "尺码";
            this.cm_name.Name = "cm_name";
            this.cm_name.ReadOnly = true;
            this.cm_name.Visible = false;
            this.cm_name.Width = 60;
            // 
            // org_prc
            // 
            this.org_prc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.org_prc.DefaultCellStyle = dataGridViewCellStyle20;
            this.org_prc.HeaderText = "原价";
            this.org_prc.MinimumWidth = 60;
            this.org_prc.Name = "org_prc";
            this.org_prc.ReadOnly = true;
            this.org_prc.Width = 60;
            // 
            // item_price
            // 
            this.item_price.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_price.DefaultCellStyle = dataGridViewCellStyle21;
            this.item_price.HeaderText = "售价";
            this.item_price.MinimumWidth = 60;
            this.item_price.Name = "item_price";
            this.item_price.ReadOnly = true;
            this.item_price.Width = 60;
            // 
            // item_qty
            // 
            this.item_qty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_qty.DefaultCellStyle = dataGridViewCellStyle22;
            this.item_qty.HeaderText = "数量";
            this.item_qty.MinimumWidth = 60;
            this.item_qty.Name = "item_qty";
            this.item_qty.ReadOnly = true;
            this.item_qty.Width = 60;
            // 
            // real_amt
            // 
            this.real_amt.HeaderText = "金额";
            this.real_amt.Name = "real_amt";
            this.real_amt.ReadOnly = true;
            this.real_amt.Width = 70;
            // 
            // color_id
            // 
            this.color_id.HeaderText = "color_id";
            this.color_id.Name = "color_id";
            this.color_id.ReadOnly = true;
            this.color_id.Visible = false;
            // 
            // cm_id
            // 
            this.cm_id.HeaderText = "cm_id";
            this.cm_id.Name = "cm_id";
            this.cm_id.ReadOnly = true;
            this.cm_id.Visible = false;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Location = new System.Drawing.Point(5, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(652, 30);
            this.label4.TabIndex = 28;
            this.label4.Text = "销售明细";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            dataGridViewCellStyle23.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPaylist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.dgvPaylist.ColumnHeadersHeight = 35;
            this.dgvPaylist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rwno,
            this.pay_way,
            this.pay_type,
            this.card_no,
            this.pay_amt,
            this.oper_date});
            this.dgvPaylist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPaylist.EnableHeadersVisualStyles = false;
            this.dgvPaylist.Location = new System.Drawing.Point(5, 33);
            this.dgvPaylist.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvPaylist.MultiSelect = false;
            this.dgvPaylist.Name = "dgvPaylist";
            this.dgvPaylist.ReadOnly = true;
            this.dgvPaylist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvPaylist.RowHeadersVisible = false;
            this.dgvPaylist.RowHeadersWidth = 50;
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.Silver;
            this.dgvPaylist.RowsDefaultCellStyle = dataGridViewCellStyle24;
            this.dgvPaylist.RowTemplate.Height = 30;
            this.dgvPaylist.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvPaylist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPaylist.Size = new System.Drawing.Size(652, 281);
            this.dgvPaylist.TabIndex = 24;
            // 
            // rwno
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rwno.DefaultCellStyle = dataGridViewCellStyle25;
            this.rwno.HeaderText = "行号";
            this.rwno.Name = "rwno";
            this.rwno.ReadOnly = true;
            this.rwno.Width = 50;
            // 
            // pay_way
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.pay_way.DefaultCellStyle = dataGridViewCellStyle26;
            this.pay_way.HeaderText = "支付方式";
            this.pay_way.Name = "pay_way";
            this.pay_way.ReadOnly = true;
            // 
            // pay_type
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.pay_type.DefaultCellStyle = dataGridViewCellStyle27;
            this.pay_type.HeaderText = "支付类型";
            this.pay_type.Name = "pay_type";
            this.pay_type.ReadOnly = true;
            this.pay_type.Width = 70;
            // 
            // card_no
            // 
            this.card_no.HeaderText = "卡号";
            this.card_no.Name = "card_no";
            this.card_no.ReadOnly = true;
            // 
            // pay_amt
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pay_amt.DefaultCellStyle = dataGridViewCellStyle28;
            this.pay_amt.HeaderText = "金额";
            this.pay_amt.Name = "pay_amt";
            this.pay_amt.ReadOnly = true;
            // 
            // oper_date
            // 
            this.oper_date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.oper_date.DefaultCellStyle = dataGridViewCellStyle29;
            this.oper_date.HeaderText = "支付时间";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(652, 28);
            this.label1.TabIndex = 29;
            this.label1.Text = "付款明细";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Location = new System.Drawing.Point(5, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(348, 28);
            this.label2.TabIndex = 41;
            this.label2.Text = "销售列表";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvSaleMaster
            // 
            this.dgvSaleMaster.AllowUserToAddRows = false;
            this.dgvSaleMaster.AllowUserToDeleteRows = false;
            this.dgvSaleMaster.AllowUserToResizeRows = false;
            this.dgvSaleMaster.BackgroundColor = System.Drawing.Color.Silver;
            this.dgvSaleMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSaleMaster.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSaleMaster.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            dataGridViewCellStyle30.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle30.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle30.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle30.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle30.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle30;
            this.dgvSaleMaster.ColumnHeadersHeight = 35;
            this.dgvSaleMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.row_No,
            this.OrderNo,
            this.colVipNo,
            this.saleTime});
            this.dgvSaleMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleMaster.EnableHeadersVisualStyles = false;
            this.dgvSaleMaster.Location = new System.Drawing.Point(5, 33);
            this.dgvSaleMaster.Margin = new System.Windows.Forms.Padding(0);
            this.dgvSaleMaster.MultiSelect = false;
            this.dgvSaleMaster.Name = "dgvSaleMaster";
            this.dgvSaleMaster.ReadOnly = true;
            this.dgvSaleMaster.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvSaleMaster.RowHeadersVisible = false;
            this.dgvSaleMaster.RowHeadersWidth = 50;
            dataGridViewCellStyle31.BackColor = System.Drawing.Color.Silver;
            this.dgvSaleMaster.RowsDefaultCellStyle = dataGridViewCellStyle31;
            this.dgvSaleMaster.RowTemplate.Height = 30;
            this.dgvSaleMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaleMaster.Size = new System.Drawing.Size(348, 558);
            this.dgvSaleMaster.TabIndex = 39;
            this.dgvSaleMaster.Click += new System.EventHandler(this.dgvSaleMaster_Click);
            this.dgvSaleMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSaleMaster_KeyDown);
            this.dgvSaleMaster.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvSaleMaster_KeyUp);
            // 
            // row_No
            // 
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.row_No.DefaultCellStyle = dataGridViewCellStyle32;
            this.row_No.Frozen = true;
            this.row_No.HeaderText = "行号";
            this.row_No.Name = "row_No";
            this.row_No.ReadOnly = true;
            this.row_No.Width = 40;
            // 
            // OrderNo
            // 
            this.OrderNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.OrderNo.HeaderText = "单号";
            this.OrderNo.Name = "OrderNo";
            this.OrderNo.ReadOnly = true;
            // 
            // colVipNo
            // 
            this.colVipNo.HeaderText = "会员号";
            this.colVipNo.Name = "colVipNo";
            this.colVipNo.ReadOnly = true;
            this.colVipNo.Width = 60;
            // 
            // saleTime
            // 
            this.saleTime.HeaderText = "时间";
            this.saleTime.Name = "saleTime";
            this.saleTime.ReadOnly = true;
            this.saleTime.Width = 87;
            // 
            // btnPageQuery
            // 
            this.btnPageQuery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnPageQuery.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnPageQuery.indexPage = 1;
            this.btnPageQuery.Location = new System.Drawing.Point(5, 591);
            this.btnPageQuery.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPageQuery.Name = "btnPageQuery";
            this.btnPageQuery.pageCount = 1;
            this.btnPageQuery.pageSize = 1000;
            this.btnPageQuery.Size = new System.Drawing.Size(348, 50);
            this.btnPageQuery.TabIndex = 0;
            // 
            // panelLine6
            // 
            this.panelLine6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine6.BorderColor = System.Drawing.Color.Silver;
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine6.Controls.Add(this.label3);
            this.panelLine6.Controls.Add(this.btnfanSale);
            this.panelLine6.Controls.Add(this.txtQuery);
            this.panelLine6.Controls.Add(this.cbkIsOnlineQuery);
            this.panelLine6.Controls.Add(this.btnkeybroadQuery);
            this.panelLine6.Controls.Add(this.dtEndTime);
            this.panelLine6.Controls.Add(this.dtStartTime);
            this.panelLine6.Controls.Add(this.btnPrint);
            this.panelLine6.Controls.Add(this.btnQuery);
            this.panelLine6.Controls.Add(this.btnClose);
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine6.GotColor = System.Drawing.Color.Transparent;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(0, 28);
            this.panelLine6.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(1024, 76);
            this.panelLine6.TabIndex = 40;
            // 
            // btnfanSale
            // 
            this.btnfanSale.BorderColor = System.Drawing.Color.Transparent;
            this.btnfanSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnfanSale.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Finish;
            this.btnfanSale.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnfanSale.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnfanSale.ButtonText = "反结账(F3)";
            this.btnfanSale.CornerRadius = 8;
            this.btnfanSale.EnterColor = System.Drawing.Color.Green;
            this.btnfanSale.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnfanSale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnfanSale.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnfanSale.Grp = 2;
            this.btnfanSale.HotKey = "";
            this.btnfanSale.IsPay = "0";
            this.btnfanSale.Location = new System.Drawing.Point(709, 30);
            this.btnfanSale.Name = "btnfanSale";
            this.btnfanSale.Size = new System.Drawing.Size(96, 35);
            this.btnfanSale.TabIndex = 38;
            this.btnfanSale.TabStop = false;
            this.btnfanSale.Text = "保存(F10)";
            this.btnfanSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnfanSale.Click += new System.EventHandler(this.btnfanSale_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "请输入单号";
            this.txtQuery.Location = new System.Drawing.Point(3, 36);
            this.txtQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(191, 29);
            this.txtQuery.TabIndex = 36;
            this.txtQuery.TextHeight = 0;
            // 
            // cbkIsOnlineQuery
            // 
            this.cbkIsOnlineQuery.AutoSize = true;
            this.cbkIsOnlineQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbkIsOnlineQuery.ForeColor = System.Drawing.Color.White;
            this.cbkIsOnlineQuery.Location = new System.Drawing.Point(8, 6);
            this.cbkIsOnlineQuery.Name = "cbkIsOnlineQuery";
            this.cbkIsOnlineQuery.Size = new System.Drawing.Size(157, 25);
            this.cbkIsOnlineQuery.TabIndex = 29;
            this.cbkIsOnlineQuery.Text = "在线获取商品信息";
            this.cbkIsOnlineQuery.UseVisualStyleBackColor = true;
            this.cbkIsOnlineQuery.CheckedChanged += new System.EventHandler(this.cbkIsOnlineQuery_CheckedChanged);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.refresh;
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
            this.btnkeybroadQuery.Location = new System.Drawing.Point(198, 36);
            this.btnkeybroadQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(41, 29);
            this.btnkeybroadQuery.TabIndex = 37;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "yyyy-MM-dd";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(385, 39);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.Size = new System.Drawing.Size(101, 23);
            this.dtEndTime.TabIndex = 34;
            this.dtEndTime.Value = new System.DateTime(2018, 9, 10, 0, 0, 0, 0);
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "yyyy-MM-dd";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(244, 39);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.Size = new System.Drawing.Size(101, 23);
            this.dtStartTime.TabIndex = 33;
            this.dtStartTime.Value = new System.DateTime(2018, 9, 10, 0, 0, 0, 0);
            // 
            // btnPrint
            // 
            this.btnPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrint.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Finish;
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
            this.btnPrint.Location = new System.Drawing.Point(604, 30);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(96, 35);
            this.btnPrint.TabIndex = 28;
            this.btnPrint.TabStop = false;
            this.btnPrint.Text = "保存(F10)";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Enquiry;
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
            this.btnQuery.Location = new System.Drawing.Point(499, 30);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(96, 35);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Close;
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
            this.btnClose.Location = new System.Drawing.Point(814, 30);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(96, 35);
            this.btnClose.TabIndex = 23;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "新增(F4)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 104);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.dgvSaleMaster);
            this.splitMain.Panel1.Controls.Add(this.btnPageQuery);
            this.splitMain.Panel1.Controls.Add(this.label2);
            this.splitMain.Panel1.Padding = new System.Windows.Forms.Padding(5);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.splitDetail);
            this.splitMain.Size = new System.Drawing.Size(1024, 646);
            this.splitMain.SplitterDistance = 358;
            this.splitMain.TabIndex = 43;
            // 
            // splitDetail
            // 
            this.splitDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDetail.Location = new System.Drawing.Point(0, 0);
            this.splitDetail.Name = "splitDetail";
            this.splitDetail.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitDetail.Panel1
            // 
            this.splitDetail.Panel1.Controls.Add(this.dgvGoodsList);
            this.splitDetail.Panel1.Controls.Add(this.label4);
            this.splitDetail.Panel1.Padding = new System.Windows.Forms.Padding(5);
            // 
            // splitDetail.Panel2
            // 
            this.splitDetail.Panel2.Controls.Add(this.dgvPaylist);
            this.splitDetail.Panel2.Controls.Add(this.label1);
            this.splitDetail.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.splitDetail.Size = new System.Drawing.Size(662, 646);
            this.splitDetail.SplitterDistance = 323;
            this.splitDetail.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(355, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 17);
            this.label3.TabIndex = 39;
            this.label3.Text = "—";
            // 
            // FrmNewSaleQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 750);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.panelLine6);
            this.Controls.Add(this.lblTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmNewSaleQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "A5";
            this.Text = "销售查询";
            this.Load += new System.EventHandler(this.FrmSaleQuery_Load);
            this.Shown += new System.EventHandler(this.FrmNewSaleQuery_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSaleQuery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaylist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleMaster)).EndInit();
            this.panelLine6.ResumeLayout(false);
            this.panelLine6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnfanSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.splitDetail.Panel1.ResumeLayout(false);
            this.splitDetail.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDetail)).EndInit();
            this.splitDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion

        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQuery;
        private System.Windows.Forms.DataGridView dgvPaylist;
        private System.Windows.Forms.DataGridView dgvGoodsList;
        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPrint;
        private System.Windows.Forms.CheckBox cbkIsOnlineQuery;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnkeybroadQuery;
        private System.Windows.Forms.DataGridView dgvSaleMaster;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private ControlEx.BtnPage1New btnPageQuery;
        private System.Windows.Forms.DataGridViewTextBoxColumn rwno;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_way;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private ControlEx.Bntex btnfanSale;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn input_bar;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_SubNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn color_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cm_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn org_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn color_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn cm_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn row_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn saleTime;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.SplitContainer splitDetail;
        private System.Windows.Forms.Label label3;
    }
}
