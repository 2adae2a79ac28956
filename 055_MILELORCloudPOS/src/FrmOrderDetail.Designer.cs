namespace MILELOR.Cloud.POS
{
    partial class FrmOrderDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrderDetail));
            this.pnlContant = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvGoodsList = new System.Windows.Forms.DataGridView();
            this.rowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorder_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_qnty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_factor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlPage = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnPageQuery = new MILELOR.Cloud.POS.ControlEx.BtnPage();
            this.pnlMaster = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvMasterlist = new System.Windows.Forms.DataGridView();
            this.order_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.add_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.order_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.express_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payment_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nickname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payable_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.express_fee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.order_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receive_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receive_mobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receive_addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deliverytype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirm_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.express_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.express_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sell_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlL = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlR = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBottom = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnReturnGds = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAccept = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntSend = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlQuery = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label3 = new System.Windows.Forms.Label();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxOrderStatus = new System.Windows.Forms.ComboBox();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dtBeginDate = new System.Windows.Forms.DateTimePicker();
            this.pnlContant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).BeginInit();
            this.pnlPage.SuspendLayout();
            this.pnlMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMasterlist)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturnGds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntSend)).BeginInit();
            this.pnlQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContant
            // 
            this.pnlContant.BackColor = System.Drawing.Color.White;
            this.pnlContant.BorderColor = System.Drawing.Color.White;
            this.pnlContant.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlContant.Controls.Add(this.dgvGoodsList);
            this.pnlContant.Controls.Add(this.pnlPage);
            this.pnlContant.Controls.Add(this.pnlMaster);
            this.pnlContant.Controls.Add(this.pnlL);
            this.pnlContant.Controls.Add(this.pnlR);
            this.pnlContant.Controls.Add(this.pnlBottom);
            this.pnlContant.Controls.Add(this.pnlQuery);
            this.pnlContant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContant.GotColor = System.Drawing.Color.White;
            this.pnlContant.Grp = 1;
            this.pnlContant.Location = new System.Drawing.Point(1, 44);
            this.pnlContant.LostColor = System.Drawing.Color.White;
            this.pnlContant.Name = "pnlContant";
            this.pnlContant.Size = new System.Drawing.Size(1022, 855);
            this.pnlContant.TabIndex = 38;
            // 
            // dgvGoodsList
            // 
            this.dgvGoodsList.AllowUserToAddRows = false;
            this.dgvGoodsList.AllowUserToDeleteRows = false;
            this.dgvGoodsList.AllowUserToResizeColumns = false;
            this.dgvGoodsList.AllowUserToResizeRows = false;
            this.dgvGoodsList.BackgroundColor = System.Drawing.Color.White;
            this.dgvGoodsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGoodsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGoodsList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(239)))), ((int)(((byte)(229)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(71)))), ((int)(((byte)(50)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Desktop;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoodsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGoodsList.ColumnHeadersHeight = 35;
            this.dgvGoodsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowNo,
            this.colorder_no,
            this.item_name,
            this.item_no,
            this.color_name,
            this.cm_name,
            this.sale_qnty,
            this.sale_price,
            this.unit,
            this.unit_factor});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGoodsList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGoodsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoodsList.EnableHeadersVisualStyles = false;
            this.dgvGoodsList.Location = new System.Drawing.Point(20, 420);
            this.dgvGoodsList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvGoodsList.MultiSelect = false;
            this.dgvGoodsList.Name = "dgvGoodsList";
            this.dgvGoodsList.ReadOnly = true;
            this.dgvGoodsList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoodsList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGoodsList.RowHeadersVisible = false;
            this.dgvGoodsList.RowHeadersWidth = 50;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            this.dgvGoodsList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvGoodsList.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvGoodsList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvGoodsList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            this.dgvGoodsList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvGoodsList.RowTemplate.Height = 28;
            this.dgvGoodsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoodsList.Size = new System.Drawing.Size(982, 335);
            this.dgvGoodsList.TabIndex = 36;
            // 
            // rowNo
            // 
            this.rowNo.DataPropertyName = "sheet_sort";
            this.rowNo.HeaderText = "行号";
            this.rowNo.Name = "rowNo";
            this.rowNo.ReadOnly = true;
            this.rowNo.Width = 50;
            // 
            // colorder_no
            // 
            this.colorder_no.DataPropertyName = "order_no";
            this.colorder_no.HeaderText = "订单号";
            this.colorder_no.Name = "colorder_no";
            this.colorder_no.ReadOnly = true;
            this.colorder_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // item_name
            // 
            this.item_name.DataPropertyName = "item_name";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle5;
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_name.Width = 200;
            // 
            // item_no
            // 
            this.item_no.DataPropertyName = "item_no";
            this.item_no.HeaderText = "货号";
            this.item_no.Name = "item_no";
            this.item_no.ReadOnly = true;
            this.item_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_no.Width = 122;
            // 
            // color_name
            // 
            this.color_name.DataPropertyName = "color_name";
            this.color_name.HeaderText = "颜色";
            this.color_name.Name = "color_name";
            this.color_name.ReadOnly = true;
            this.color_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.color_name.Visible = false;
            // 
            // cm_name
            // 
            this.cm_name.DataPropertyName = "cm_name";
            this.cm_name.HeaderText = "尺码";
            this.cm_name.Name = "cm_name";
            this.cm_name.ReadOnly = true;
            this.cm_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cm_name.Visible = false;
            // 
            // sale_qnty
            // 
            this.sale_qnty.DataPropertyName = "sale_qnty";
            this.sale_qnty.HeaderText = "数量";
            this.sale_qnty.Name = "sale_qnty";
            this.sale_qnty.ReadOnly = true;
            this.sale_qnty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sale_qnty.Width = 70;
            // 
            // sale_price
            // 
            this.sale_price.DataPropertyName = "sale_price";
            this.sale_price.HeaderText = "实际价格";
            this.sale_price.Name = "sale_price";
            this.sale_price.ReadOnly = true;
            this.sale_price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sale_price.Width = 70;
            // 
            // unit
            // 
            this.unit.HeaderText = "单位";
            this.unit.Name = "unit";
            this.unit.ReadOnly = true;
            this.unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // unit_factor
            // 
            this.unit_factor.HeaderText = "件装数";
            this.unit_factor.Name = "unit_factor";
            this.unit_factor.ReadOnly = true;
            this.unit_factor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.unit_factor.Width = 70;
            // 
            // pnlPage
            // 
            this.pnlPage.BackColor = System.Drawing.Color.White;
            this.pnlPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.pnlPage.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPage.Controls.Add(this.btnPageQuery);
            this.pnlPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPage.GotColor = System.Drawing.Color.White;
            this.pnlPage.Grp = 1;
            this.pnlPage.Location = new System.Drawing.Point(20, 350);
            this.pnlPage.LostColor = System.Drawing.Color.White;
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(982, 70);
            this.pnlPage.TabIndex = 54;
            // 
            // btnPageQuery
            // 
            this.btnPageQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageQuery.indexPage = 1;
            this.btnPageQuery.Location = new System.Drawing.Point(584, 12);
            this.btnPageQuery.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnPageQuery.Name = "btnPageQuery";
            this.btnPageQuery.pageSize = 1;
            this.btnPageQuery.Size = new System.Drawing.Size(319, 46);
            this.btnPageQuery.TabIndex = 41;
            // 
            // pnlMaster
            // 
            this.pnlMaster.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.pnlMaster.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlMaster.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMaster.Controls.Add(this.dgvMasterlist);
            this.pnlMaster.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMaster.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlMaster.Grp = 1;
            this.pnlMaster.Location = new System.Drawing.Point(20, 70);
            this.pnlMaster.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlMaster.Name = "pnlMaster";
            this.pnlMaster.Size = new System.Drawing.Size(982, 280);
            this.pnlMaster.TabIndex = 53;
            // 
            // dgvMasterlist
            // 
            this.dgvMasterlist.AllowUserToAddRows = false;
            this.dgvMasterlist.AllowUserToDeleteRows = false;
            this.dgvMasterlist.AllowUserToResizeColumns = false;
            this.dgvMasterlist.AllowUserToResizeRows = false;
            this.dgvMasterlist.BackgroundColor = System.Drawing.Color.White;
            this.dgvMasterlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMasterlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvMasterlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(239)))), ((int)(((byte)(229)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(71)))), ((int)(((byte)(50)))));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Desktop;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMasterlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvMasterlist.ColumnHeadersHeight = 35;
            this.dgvMasterlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.order_no,
            this.add_time,
            this.order_status,
            this.express_status,
            this.payment_status,
            this.nickname,
            this.real_amount,
            this.payable_amount,
            this.express_fee,
            this.order_amount,
            this.remark,
            this.receive_man,
            this.receive_mobile,
            this.receive_addr,
            this.deliverytype,
            this.confirm_time,
            this.express_no,
            this.express_time,
            this.sell_way});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMasterlist.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvMasterlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMasterlist.EnableHeadersVisualStyles = false;
            this.dgvMasterlist.Location = new System.Drawing.Point(0, 0);
            this.dgvMasterlist.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvMasterlist.MultiSelect = false;
            this.dgvMasterlist.Name = "dgvMasterlist";
            this.dgvMasterlist.ReadOnly = true;
            this.dgvMasterlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMasterlist.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvMasterlist.RowHeadersVisible = false;
            this.dgvMasterlist.RowHeadersWidth = 50;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.White;
            this.dgvMasterlist.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvMasterlist.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvMasterlist.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvMasterlist.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            this.dgvMasterlist.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvMasterlist.RowTemplate.Height = 28;
            this.dgvMasterlist.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvMasterlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMasterlist.Size = new System.Drawing.Size(982, 280);
            this.dgvMasterlist.TabIndex = 38;
            this.dgvMasterlist.Click += new System.EventHandler(this.dgvMasterlist_Click);
            // 
            // order_no
            // 
            this.order_no.DataPropertyName = "order_no";
            this.order_no.HeaderText = "订单号";
            this.order_no.Name = "order_no";
            this.order_no.ReadOnly = true;
            // 
            // add_time
            // 
            this.add_time.DataPropertyName = "add_time";
            this.add_time.HeaderText = "下单时间";
            this.add_time.Name = "add_time";
            this.add_time.ReadOnly = true;
            this.add_time.Width = 150;
            // 
            // order_status
            // 
            this.order_status.DataPropertyName = "order_status";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.order_status.DefaultCellStyle = dataGridViewCellStyle10;
            this.order_status.HeaderText = "订单状态";
            this.order_status.Name = "order_status";
            this.order_status.ReadOnly = true;
            this.order_status.Width = 70;
            // 
            // express_status
            // 
            this.express_status.DataPropertyName = "express_status";
            this.express_status.HeaderText = "发货状态";
            this.express_status.Name = "express_status";
            this.express_status.ReadOnly = true;
            this.express_status.Width = 70;
            // 
            // payment_status
            // 
            this.payment_status.DataPropertyName = "payment_status";
            this.payment_status.HeaderText = "支付状态";
            this.payment_status.Name = "payment_status";
            this.payment_status.ReadOnly = true;
            this.payment_status.Width = 70;
            // 
            // nickname
            // 
            this.nickname.DataPropertyName = "nickname";
            this.nickname.HeaderText = "微信昵称";
            this.nickname.Name = "nickname";
            this.nickname.ReadOnly = true;
            this.nickname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // real_amount
            // 
            this.real_amount.DataPropertyName = "real_amount";
            this.real_amount.HeaderText = "实付总金额";
            this.real_amount.Name = "real_amount";
            this.real_amount.ReadOnly = true;
            this.real_amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // payable_amount
            // 
            this.payable_amount.DataPropertyName = "payable_amount";
            this.payable_amount.HeaderText = "应付商品总金额";
            this.payable_amount.Name = "payable_amount";
            this.payable_amount.ReadOnly = true;
            this.payable_amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // express_fee
            // 
            this.express_fee.DataPropertyName = "express_fee";
            this.express_fee.HeaderText = "物流费用";
            this.express_fee.Name = "express_fee";
            this.express_fee.ReadOnly = true;
            this.express_fee.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // order_amount
            // 
            this.order_amount.DataPropertyName = "order_amount";
            this.order_amount.HeaderText = "订单总金额";
            this.order_amount.Name = "order_amount";
            this.order_amount.ReadOnly = true;
            this.order_amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // remark
            // 
            this.remark.DataPropertyName = "remark";
            this.remark.HeaderText = "订单备注";
            this.remark.Name = "remark";
            this.remark.ReadOnly = true;
            this.remark.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.remark.Width = 120;
            // 
            // receive_man
            // 
            this.receive_man.DataPropertyName = "receive_man";
            this.receive_man.HeaderText = "收货人";
            this.receive_man.Name = "receive_man";
            this.receive_man.ReadOnly = true;
            this.receive_man.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // receive_mobile
            // 
            this.receive_mobile.DataPropertyName = "receive_mobile";
            this.receive_mobile.HeaderText = "收货人电话";
            this.receive_mobile.Name = "receive_mobile";
            this.receive_mobile.ReadOnly = true;
            this.receive_mobile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // receive_addr
            // 
            this.receive_addr.DataPropertyName = "receive_addr";
            this.receive_addr.HeaderText = "收货地址";
            this.receive_addr.Name = "receive_addr";
            this.receive_addr.ReadOnly = true;
            this.receive_addr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // deliverytype
            // 
            this.deliverytype.DataPropertyName = "deliverytype";
            this.deliverytype.HeaderText = "送货类型";
            this.deliverytype.Name = "deliverytype";
            this.deliverytype.ReadOnly = true;
            this.deliverytype.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // confirm_time
            // 
            this.confirm_time.DataPropertyName = "confirm_time";
            this.confirm_time.HeaderText = "确定下单时间";
            this.confirm_time.Name = "confirm_time";
            this.confirm_time.ReadOnly = true;
            this.confirm_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.confirm_time.Visible = false;
            // 
            // express_no
            // 
            this.express_no.HeaderText = "快递单号";
            this.express_no.Name = "express_no";
            this.express_no.ReadOnly = true;
            this.express_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // express_time
            // 
            this.express_time.DataPropertyName = "express_time";
            this.express_time.HeaderText = "发货时间";
            this.express_time.Name = "express_time";
            this.express_time.ReadOnly = true;
            this.express_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.express_time.Width = 150;
            // 
            // sell_way
            // 
            this.sell_way.DataPropertyName = "sell_way";
            this.sell_way.HeaderText = "交易方式";
            this.sell_way.Name = "sell_way";
            this.sell_way.ReadOnly = true;
            this.sell_way.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlL
            // 
            this.pnlL.BackColor = System.Drawing.Color.White;
            this.pnlL.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.pnlL.BorderType = System.Windows.Forms.DockStyle.Right;
            this.pnlL.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlL.GotColor = System.Drawing.Color.White;
            this.pnlL.Grp = 1;
            this.pnlL.Location = new System.Drawing.Point(0, 70);
            this.pnlL.LostColor = System.Drawing.Color.White;
            this.pnlL.Name = "pnlL";
            this.pnlL.Size = new System.Drawing.Size(20, 685);
            this.pnlL.TabIndex = 38;
            // 
            // pnlR
            // 
            this.pnlR.BackColor = System.Drawing.Color.White;
            this.pnlR.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.pnlR.BorderType = System.Windows.Forms.DockStyle.Left;
            this.pnlR.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlR.GotColor = System.Drawing.Color.White;
            this.pnlR.Grp = 1;
            this.pnlR.Location = new System.Drawing.Point(1002, 70);
            this.pnlR.LostColor = System.Drawing.Color.White;
            this.pnlR.Name = "pnlR";
            this.pnlR.Size = new System.Drawing.Size(20, 685);
            this.pnlR.TabIndex = 38;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.White;
            this.pnlBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.pnlBottom.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlBottom.Controls.Add(this.btnReturnGds);
            this.pnlBottom.Controls.Add(this.btnAccept);
            this.pnlBottom.Controls.Add(this.bntSend);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.GotColor = System.Drawing.Color.White;
            this.pnlBottom.Grp = 1;
            this.pnlBottom.Location = new System.Drawing.Point(0, 755);
            this.pnlBottom.LostColor = System.Drawing.Color.White;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1022, 100);
            this.pnlBottom.TabIndex = 55;
            // 
            // btnReturnGds
            // 
            this.btnReturnGds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturnGds.BorderColor = System.Drawing.Color.Transparent;
            this.btnReturnGds.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReturnGds.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageText;
            this.btnReturnGds.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(171)))), ((int)(((byte)(135)))));
            this.btnReturnGds.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(153)))), ((int)(((byte)(111)))));
            this.btnReturnGds.ButtonText = "退货";
            this.btnReturnGds.CornerRadius = 8;
            this.btnReturnGds.EnterColor = System.Drawing.Color.Green;
            this.btnReturnGds.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturnGds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReturnGds.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturnGds.Grp = 2;
            this.btnReturnGds.HotKey = "";
            this.btnReturnGds.IsPay = "0";
            this.btnReturnGds.Location = new System.Drawing.Point(831, 27);
            this.btnReturnGds.Name = "btnReturnGds";
            this.btnReturnGds.Size = new System.Drawing.Size(92, 48);
            this.btnReturnGds.TabIndex = 51;
            this.btnReturnGds.TabStop = false;
            this.btnReturnGds.Text = "取消(Esc)";
            this.btnReturnGds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturnGds.Visible = false;
            this.btnReturnGds.Click += new System.EventHandler(this.btnReturnGds_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.BorderColor = System.Drawing.Color.Transparent;
            this.btnAccept.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAccept.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageText;
            this.btnAccept.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnAccept.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnAccept.ButtonText = "接单";
            this.btnAccept.CornerRadius = 8;
            this.btnAccept.EnterColor = System.Drawing.Color.Green;
            this.btnAccept.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAccept.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAccept.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAccept.Grp = 2;
            this.btnAccept.HotKey = "";
            this.btnAccept.IsPay = "0";
            this.btnAccept.Location = new System.Drawing.Point(655, 27);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(92, 48);
            this.btnAccept.TabIndex = 49;
            this.btnAccept.TabStop = false;
            this.btnAccept.Text = "取消(Esc)";
            this.btnAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccept.Visible = false;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // bntSend
            // 
            this.bntSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntSend.BorderColor = System.Drawing.Color.Transparent;
            this.bntSend.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntSend.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageText;
            this.bntSend.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(182)))), ((int)(((byte)(149)))));
            this.bntSend.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(162)))), ((int)(((byte)(130)))));
            this.bntSend.ButtonText = "发货";
            this.bntSend.CornerRadius = 8;
            this.bntSend.EnterColor = System.Drawing.Color.Green;
            this.bntSend.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntSend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntSend.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntSend.Grp = 2;
            this.bntSend.HotKey = "";
            this.bntSend.IsPay = "0";
            this.bntSend.Location = new System.Drawing.Point(782, 27);
            this.bntSend.Name = "bntSend";
            this.bntSend.Size = new System.Drawing.Size(92, 48);
            this.bntSend.TabIndex = 50;
            this.bntSend.TabStop = false;
            this.bntSend.Text = "取消(Esc)";
            this.bntSend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntSend.Visible = false;
            this.bntSend.Click += new System.EventHandler(this.bntSend_Click);
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.White;
            this.pnlQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.pnlQuery.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlQuery.Controls.Add(this.txtQuery);
            this.pnlQuery.Controls.Add(this.btnQuery);
            this.pnlQuery.Controls.Add(this.btnkeybroadQuery);
            this.pnlQuery.Controls.Add(this.label3);
            this.pnlQuery.Controls.Add(this.btnClose);
            this.pnlQuery.Controls.Add(this.label2);
            this.pnlQuery.Controls.Add(this.cbxOrderStatus);
            this.pnlQuery.Controls.Add(this.dtEndDate);
            this.pnlQuery.Controls.Add(this.label1);
            this.pnlQuery.Controls.Add(this.dtBeginDate);
            this.pnlQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQuery.GotColor = System.Drawing.Color.White;
            this.pnlQuery.Grp = 1;
            this.pnlQuery.Location = new System.Drawing.Point(0, 0);
            this.pnlQuery.LostColor = System.Drawing.Color.White;
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.Size = new System.Drawing.Size(1022, 70);
            this.pnlQuery.TabIndex = 52;
            // 
            // txtQuery
            // 
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "订单号检索";
            this.txtQuery.Location = new System.Drawing.Point(20, 20);
            this.txtQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(167, 29);
            this.txtQuery.TabIndex = 31;
            this.txtQuery.TextHeight = 0;
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageText;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnQuery.ButtonText = "查询";
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(796, 14);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(78, 35);
            this.btnQuery.TabIndex = 29;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnkeybroadQuery.BackgroundImage")));
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageText;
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
            this.btnkeybroadQuery.Location = new System.Drawing.Point(195, 20);
            this.btnkeybroadQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(41, 29);
            this.btnkeybroadQuery.TabIndex = 32;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(625, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 20);
            this.label3.TabIndex = 48;
            this.label3.Text = "到";
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ImageText;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonText = "关闭";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(894, 14);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(78, 35);
            this.btnClose.TabIndex = 34;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "新增(F4)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(440, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 20);
            this.label2.TabIndex = 48;
            this.label2.Text = "时间从";
            // 
            // cbxOrderStatus
            // 
            this.cbxOrderStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOrderStatus.FormattingEnabled = true;
            this.cbxOrderStatus.Location = new System.Drawing.Point(313, 20);
            this.cbxOrderStatus.Name = "cbxOrderStatus";
            this.cbxOrderStatus.Size = new System.Drawing.Size(121, 25);
            this.cbxOrderStatus.TabIndex = 45;
            // 
            // dtEndDate
            // 
            this.dtEndDate.CalendarFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtEndDate.Location = new System.Drawing.Point(654, 22);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(122, 23);
            this.dtEndDate.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(242, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 20);
            this.label1.TabIndex = 46;
            this.label1.Text = "订单状态";
            // 
            // dtBeginDate
            // 
            this.dtBeginDate.CalendarFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtBeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtBeginDate.Location = new System.Drawing.Point(497, 22);
            this.dtBeginDate.Name = "dtBeginDate";
            this.dtBeginDate.Size = new System.Drawing.Size(122, 23);
            this.dtBeginDate.TabIndex = 47;
            // 
            // FrmOrderDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 900);
            this.Controls.Add(this.pnlContant);
            this.Name = "FrmOrderDetail";
            this.Text = "微信订单";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmOrderDetail_Load);
            this.Controls.SetChildIndex(this.pnlContant, 0);
            this.pnlContant.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).EndInit();
            this.pnlPage.ResumeLayout(false);
            this.pnlMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMasterlist)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnReturnGds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntSend)).EndInit();
            this.pnlQuery.ResumeLayout(false);
            this.pnlQuery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ControlEx.Bntex btnClose;
        private ControlEx.TextBoxEx txtQuery;
        private ControlEx.Bntex btnkeybroadQuery;
        private ControlEx.Bntex btnQuery;
        private System.Windows.Forms.DataGridView dgvGoodsList;
        private System.Windows.Forms.ComboBox cbxOrderStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtBeginDate;
        private System.Windows.Forms.DateTimePicker dtEndDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private ControlEx.Bntex bntSend;
        private ControlEx.Bntex btnAccept;
        private ControlEx.Bntex btnReturnGds;
        private ControlEx.PanelLine pnlQuery;
        private ControlEx.PanelLine pnlMaster;
        private ControlEx.PanelLine pnlL;
        private ControlEx.PanelLine pnlPage;
        private ControlEx.PanelLine pnlR;
        private ControlEx.PanelLine pnlBottom;
        private ControlEx.PanelLine pnlContant;
        private ControlEx.BtnPage btnPageQuery;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colorder_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn color_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cm_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_qnty;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_factor;
        private System.Windows.Forms.DataGridView dgvMasterlist;
        private System.Windows.Forms.DataGridViewTextBoxColumn order_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn add_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn order_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn express_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn payment_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn nickname;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn payable_amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn express_fee;
        private System.Windows.Forms.DataGridViewTextBoxColumn order_amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark;
        private System.Windows.Forms.DataGridViewTextBoxColumn receive_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn receive_mobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn receive_addr;
        private System.Windows.Forms.DataGridViewTextBoxColumn deliverytype;
        private System.Windows.Forms.DataGridViewTextBoxColumn confirm_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn express_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn express_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn sell_way;
    }
}
