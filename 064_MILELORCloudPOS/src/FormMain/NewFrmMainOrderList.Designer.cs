namespace MILELOR.Cloud.POS.FormMain
{
    partial class NewFrmMainOrderList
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
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle flowIdCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle barcodeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle codeNewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle subnoCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle itemNameCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle itemQtyCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle orgPriceCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle salePriceCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle saleAmtCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle itemUnitCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle discountInfoCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle saleManCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle saleManNameCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle memoCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle roundAmtCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle itemSizeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewFrmMainOrderList));
            this.panFill = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panlPayDisplay = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblZCAmt = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblGiveChange = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblAccepted = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblReceivable = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.dgvListItem = new System.Windows.Forms.DataGridView();
            this.flow_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.codeNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discount_info = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_manname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.round_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderItemControl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panRight = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblVipSelect = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblMore = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblStamp = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblFetchSaleItem = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblReturnGoods = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblNewOrder = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblDelete = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblNum = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblEditPrice = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblGive = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panTOP = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.pnlPracticeSale = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblVipName = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblSalesClerk = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.picColSetup = new System.Windows.Forms.PictureBox();
            this.labelEx4 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblVipIntegral = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblVipye = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblVipNo = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblLastGiveChange = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx14 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblLastPay = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx11 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblFlowNo = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblFlowNoText = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panBottom = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panelEx1 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblTotal = new MILELOR.Cloud.POS.ControlEx.UserAmtNew();
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx10 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblCount = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnQueryType = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblMsg = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblKeyboard = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblTS = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblVPay = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblAccount = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panFill.SuspendLayout();
            this.panlPayDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListItem)).BeginInit();
            this.panRight.SuspendLayout();
            this.panTOP.SuspendLayout();
            this.pnlPracticeSale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColSetup)).BeginInit();
            this.panBottom.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQueryType)).BeginInit();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panFill
            // 
            this.panFill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(237)))), ((int)(((byte)(243)))));
            this.panFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.panFill.BorderType = System.Windows.Forms.DockStyle.None;
            this.panFill.Controls.Add(this.panlPayDisplay);
            this.panFill.Controls.Add(this.dgvListItem);
            this.panFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panFill.Location = new System.Drawing.Point(0, 60);
            this.panFill.Margin = new System.Windows.Forms.Padding(0);
            this.panFill.Name = "panFill";
            this.panFill.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panFill.Size = new System.Drawing.Size(904, 550);
            this.panFill.TabIndex = 2;
            // 
            // panlPayDisplay
            // 
            this.panlPayDisplay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panlPayDisplay.BackColor = System.Drawing.Color.White;
            this.panlPayDisplay.BorderColor = System.Drawing.Color.White;
            this.panlPayDisplay.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlPayDisplay.Controls.Add(this.lblZCAmt);
            this.panlPayDisplay.Controls.Add(this.lblGiveChange);
            this.panlPayDisplay.Controls.Add(this.lblAccepted);
            this.panlPayDisplay.Controls.Add(this.lblReceivable);
            this.panlPayDisplay.Location = new System.Drawing.Point(242, 194);
            this.panlPayDisplay.Name = "panlPayDisplay";
            this.panlPayDisplay.Size = new System.Drawing.Size(434, 245);
            this.panlPayDisplay.TabIndex = 15;
            this.panlPayDisplay.Visible = false;
            // 
            // lblZCAmt
            // 
            this.lblZCAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblZCAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblZCAmt.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblZCAmt.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblZCAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblZCAmt.BorderWidth = 1;
            this.lblZCAmt.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZCAmt.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblZCAmt.ForeColor = System.Drawing.Color.Red;
            this.lblZCAmt.FunckeyHeight = 15;
            this.lblZCAmt.FuncKeyText = "";
            this.lblZCAmt.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblZCAmt.Location = new System.Drawing.Point(0, 186);
            this.lblZCAmt.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblZCAmt.Name = "lblZCAmt";
            this.lblZCAmt.Size = new System.Drawing.Size(434, 43);
            this.lblZCAmt.TabIndex = 3;
            this.lblZCAmt.Text = "暂存:0";
            // 
            // lblGiveChange
            // 
            this.lblGiveChange.BackColor = System.Drawing.Color.Transparent;
            this.lblGiveChange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblGiveChange.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblGiveChange.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblGiveChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblGiveChange.BorderWidth = 1;
            this.lblGiveChange.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGiveChange.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblGiveChange.ForeColor = System.Drawing.Color.Red;
            this.lblGiveChange.FunckeyHeight = 15;
            this.lblGiveChange.FuncKeyText = "";
            this.lblGiveChange.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGiveChange.Location = new System.Drawing.Point(0, 124);
            this.lblGiveChange.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblGiveChange.Name = "lblGiveChange";
            this.lblGiveChange.Size = new System.Drawing.Size(434, 62);
            this.lblGiveChange.TabIndex = 2;
            this.lblGiveChange.Text = "找零:0";
            // 
            // lblAccepted
            // 
            this.lblAccepted.BackColor = System.Drawing.Color.Transparent;
            this.lblAccepted.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAccepted.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblAccepted.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAccepted.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAccepted.BorderWidth = 1;
            this.lblAccepted.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAccepted.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblAccepted.FunckeyHeight = 15;
            this.lblAccepted.FuncKeyText = "";
            this.lblAccepted.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAccepted.Location = new System.Drawing.Point(0, 62);
            this.lblAccepted.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblAccepted.Name = "lblAccepted";
            this.lblAccepted.Size = new System.Drawing.Size(434, 62);
            this.lblAccepted.TabIndex = 1;
            this.lblAccepted.Text = "付款:0";
            // 
            // lblReceivable
            // 
            this.lblReceivable.BackColor = System.Drawing.Color.Transparent;
            this.lblReceivable.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblReceivable.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblReceivable.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblReceivable.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblReceivable.BorderWidth = 1;
            this.lblReceivable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReceivable.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblReceivable.FunckeyHeight = 15;
            this.lblReceivable.FuncKeyText = "";
            this.lblReceivable.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReceivable.Location = new System.Drawing.Point(0, 0);
            this.lblReceivable.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblReceivable.Name = "lblReceivable";
            this.lblReceivable.Size = new System.Drawing.Size(434, 62);
            this.lblReceivable.TabIndex = 0;
            this.lblReceivable.Text = "应收:0";
            // 
            // dgvListItem
            // 
            this.dgvListItem.AllowUserToAddRows = false;
            this.dgvListItem.AllowUserToDeleteRows = false;
            this.dgvListItem.AllowUserToOrderColumns = true;
            this.dgvListItem.AllowUserToResizeRows = false;
            this.dgvListItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvListItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.Color.White;
            headerCellStyle.Font = new System.Drawing.Font("微软雅黑", 12F);
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListItem.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvListItem.ColumnHeadersHeight = 35;
            this.dgvListItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvListItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.flow_id,
            this.barcode,
            this.codeNew,
            this.subno,
            this.item_name,
            this.item_qty,
            this.org_price,
            this.sale_price,
            this.sale_amt,
            this.item_unit,
            this.discount_info,
            this.sale_man,
            this.sale_manname,
            this.memo,
            this.round_amt,
            this.item_size,
            this.OrderItemControl,
            this.GUID});
            this.dgvListItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListItem.EnableHeadersVisualStyles = false;
            this.dgvListItem.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgvListItem.Location = new System.Drawing.Point(0, 5);
            this.dgvListItem.Margin = new System.Windows.Forms.Padding(0);
            this.dgvListItem.MultiSelect = false;
            this.dgvListItem.Name = "dgvListItem";
            this.dgvListItem.ReadOnly = true;
            this.dgvListItem.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvListItem.RowHeadersVisible = false;
            this.dgvListItem.RowHeadersWidth = 35;
            this.dgvListItem.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvListItem.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvListItem.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.dgvListItem.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvListItem.RowTemplate.Height = 46;
            this.dgvListItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvListItem.ShowCellErrors = false;
            this.dgvListItem.ShowCellToolTips = false;
            this.dgvListItem.ShowEditingIcon = false;
            this.dgvListItem.ShowRowErrors = false;
            this.dgvListItem.Size = new System.Drawing.Size(904, 545);
            this.dgvListItem.TabIndex = 3;
            this.dgvListItem.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListItem_CellClick);
            this.dgvListItem.SelectionChanged += new System.EventHandler(this.dgvListItem_SelectionChanged);
            // 
            // flow_id
            // 
            flowIdCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.flow_id.DefaultCellStyle = flowIdCellStyle;
            this.flow_id.FillWeight = 20F;
            this.flow_id.HeaderText = "序号";
            this.flow_id.Name = "flow_id";
            this.flow_id.ReadOnly = true;
            this.flow_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.flow_id.Width = 50;
            // 
            // barcode
            // 
            barcodeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.barcode.DefaultCellStyle = barcodeCellStyle;
            this.barcode.HeaderText = "输入码";
            this.barcode.Name = "barcode";
            this.barcode.ReadOnly = true;
            this.barcode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // codeNew
            // 
            codeNewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.codeNew.DefaultCellStyle = codeNewCellStyle;
            this.codeNew.HeaderText = "条码";
            this.codeNew.Name = "codeNew";
            this.codeNew.ReadOnly = true;
            this.codeNew.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // subno
            // 
            subnoCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.subno.DefaultCellStyle = subnoCellStyle;
            this.subno.HeaderText = "货号";
            this.subno.Name = "subno";
            this.subno.ReadOnly = true;
            this.subno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // item_name
            // 
            itemNameCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_name.DefaultCellStyle = itemNameCellStyle;
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_name.Width = 5;
            // 
            // item_qty
            // 
            itemQtyCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_qty.DefaultCellStyle = itemQtyCellStyle;
            this.item_qty.FillWeight = 50F;
            this.item_qty.HeaderText = "数量";
            this.item_qty.Name = "item_qty";
            this.item_qty.ReadOnly = true;
            this.item_qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_qty.Width = 70;
            // 
            // org_price
            // 
            orgPriceCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.org_price.DefaultCellStyle = orgPriceCellStyle;
            this.org_price.HeaderText = "原价";
            this.org_price.Name = "org_price";
            this.org_price.ReadOnly = true;
            this.org_price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.org_price.Width = 75;
            // 
            // sale_price
            // 
            salePriceCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sale_price.DefaultCellStyle = salePriceCellStyle;
            this.sale_price.FillWeight = 50F;
            this.sale_price.HeaderText = "单价";
            this.sale_price.Name = "sale_price";
            this.sale_price.ReadOnly = true;
            this.sale_price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sale_price.Width = 75;
            // 
            // sale_amt
            // 
            saleAmtCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sale_amt.DefaultCellStyle = saleAmtCellStyle;
            this.sale_amt.FillWeight = 70F;
            this.sale_amt.HeaderText = "小计";
            this.sale_amt.Name = "sale_amt";
            this.sale_amt.ReadOnly = true;
            this.sale_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // item_unit
            // 
            itemUnitCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_unit.DefaultCellStyle = itemUnitCellStyle;
            this.item_unit.HeaderText = "单位";
            this.item_unit.Name = "item_unit";
            this.item_unit.ReadOnly = true;
            this.item_unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_unit.Visible = false;
            // 
            // discount_info
            // 
            discountInfoCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.discount_info.DefaultCellStyle = discountInfoCellStyle;
            this.discount_info.FillWeight = 45F;
            this.discount_info.HeaderText = "促销信息";
            this.discount_info.Name = "discount_info";
            this.discount_info.ReadOnly = true;
            this.discount_info.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sale_man
            // 
            saleManCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.sale_man.DefaultCellStyle = saleManCellStyle;
            this.sale_man.FillWeight = 45F;
            this.sale_man.HeaderText = "营业员";
            this.sale_man.Name = "sale_man";
            this.sale_man.ReadOnly = true;
            this.sale_man.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sale_man.Width = 70;
            // 
            // sale_manname
            // 
            saleManNameCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.sale_manname.DefaultCellStyle = saleManNameCellStyle;
            this.sale_manname.HeaderText = "营业员名称";
            this.sale_manname.Name = "sale_manname";
            this.sale_manname.ReadOnly = true;
            this.sale_manname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // memo
            // 
            memoCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.memo.DefaultCellStyle = memoCellStyle;
            this.memo.HeaderText = "备注(Ctrl+M)";
            this.memo.Name = "memo";
            this.memo.ReadOnly = true;
            this.memo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // round_amt
            // 
            roundAmtCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.round_amt.DefaultCellStyle = roundAmtCellStyle;
            this.round_amt.HeaderText = "抹零金额";
            this.round_amt.Name = "round_amt";
            this.round_amt.ReadOnly = true;
            this.round_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // item_size
            // 
            itemSizeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_size.DefaultCellStyle = itemSizeCellStyle;
            this.item_size.HeaderText = "规格";
            this.item_size.Name = "item_size";
            this.item_size.ReadOnly = true;
            this.item_size.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OrderItemControl
            // 
            this.OrderItemControl.HeaderText = "对象";
            this.OrderItemControl.Name = "OrderItemControl";
            this.OrderItemControl.ReadOnly = true;
            this.OrderItemControl.Visible = false;
            // 
            // GUID
            // 
            this.GUID.HeaderText = "GUID";
            this.GUID.Name = "GUID";
            this.GUID.ReadOnly = true;
            this.GUID.Visible = false;
            // 
            // panRight
            // 
            this.panRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(237)))), ((int)(((byte)(243)))));
            this.panRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panRight.BorderType = System.Windows.Forms.DockStyle.None;
            this.panRight.Controls.Add(this.lblVipSelect);
            this.panRight.Controls.Add(this.lblMore);
            this.panRight.Controls.Add(this.lblStamp);
            this.panRight.Controls.Add(this.lblFetchSaleItem);
            this.panRight.Controls.Add(this.lblReturnGoods);
            this.panRight.Controls.Add(this.lblNewOrder);
            this.panRight.Controls.Add(this.lblDelete);
            this.panRight.Controls.Add(this.lblNum);
            this.panRight.Controls.Add(this.lblEditPrice);
            this.panRight.Controls.Add(this.lblGive);
            this.panRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panRight.Location = new System.Drawing.Point(904, 60);
            this.panRight.Name = "panRight";
            this.panRight.Size = new System.Drawing.Size(120, 550);
            this.panRight.TabIndex = 0;
            // 
            // lblVipSelect
            // 
            this.lblVipSelect.BackColor = System.Drawing.Color.Transparent;
            this.lblVipSelect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipSelect.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVipSelect.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipSelect.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipSelect.BorderWidth = 1;
            this.lblVipSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVipSelect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblVipSelect.FunckeyHeight = 15;
            this.lblVipSelect.FuncKeyText = "";
            this.lblVipSelect.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipSelect.Image = ((System.Drawing.Image)(resources.GetObject("lblVipSelect.Image")));
            this.lblVipSelect.Location = new System.Drawing.Point(5, 441);
            this.lblVipSelect.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipSelect.Name = "lblVipSelect";
            this.lblVipSelect.Size = new System.Drawing.Size(110, 51);
            this.lblVipSelect.TabIndex = 11;
            this.lblVipSelect.Text = "会员(F7)";
            this.lblVipSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipSelect.Click += new System.EventHandler(this.lblVipSelect_Click);
            // 
            // lblMore
            // 
            this.lblMore.BackColor = System.Drawing.Color.Transparent;
            this.lblMore.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMore.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblMore.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMore.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMore.BorderWidth = 1;
            this.lblMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblMore.FunckeyHeight = 15;
            this.lblMore.FuncKeyText = "";
            this.lblMore.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMore.Image = ((System.Drawing.Image)(resources.GetObject("lblMore.Image")));
            this.lblMore.Location = new System.Drawing.Point(5, 496);
            this.lblMore.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblMore.Name = "lblMore";
            this.lblMore.Size = new System.Drawing.Size(110, 51);
            this.lblMore.TabIndex = 10;
            this.lblMore.Text = "更多功能(F8)";
            this.lblMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMore.Click += new System.EventHandler(this.lblMore_Click);
            // 
            // lblStamp
            // 
            this.lblStamp.BackColor = System.Drawing.Color.Transparent;
            this.lblStamp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblStamp.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblStamp.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblStamp.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblStamp.BorderWidth = 1;
            this.lblStamp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStamp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblStamp.FunckeyHeight = 15;
            this.lblStamp.FuncKeyText = "";
            this.lblStamp.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStamp.Image = ((System.Drawing.Image)(resources.GetObject("lblStamp.Image")));
            this.lblStamp.Location = new System.Drawing.Point(5, 386);
            this.lblStamp.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblStamp.Name = "lblStamp";
            this.lblStamp.Size = new System.Drawing.Size(110, 51);
            this.lblStamp.TabIndex = 8;
            this.lblStamp.Text = "礼券发行(Alt+1)";
            this.lblStamp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStamp.Click += new System.EventHandler(this.lblStamp_Click);
            // 
            // lblFetchSaleItem
            // 
            this.lblFetchSaleItem.BackColor = System.Drawing.Color.Transparent;
            this.lblFetchSaleItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblFetchSaleItem.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblFetchSaleItem.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblFetchSaleItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFetchSaleItem.BorderWidth = 1;
            this.lblFetchSaleItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFetchSaleItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblFetchSaleItem.FunckeyHeight = 15;
            this.lblFetchSaleItem.FuncKeyText = "";
            this.lblFetchSaleItem.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFetchSaleItem.Image = ((System.Drawing.Image)(resources.GetObject("lblFetchSaleItem.Image")));
            this.lblFetchSaleItem.Location = new System.Drawing.Point(5, 331);
            this.lblFetchSaleItem.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFetchSaleItem.Name = "lblFetchSaleItem";
            this.lblFetchSaleItem.Size = new System.Drawing.Size(110, 51);
            this.lblFetchSaleItem.TabIndex = 6;
            this.lblFetchSaleItem.Text = "挂/取单(F6)";
            this.lblFetchSaleItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFetchSaleItem.Click += new System.EventHandler(this.lblFetchSaleItem_Click);
            // 
            // lblReturnGoods
            // 
            this.lblReturnGoods.BackColor = System.Drawing.Color.Transparent;
            this.lblReturnGoods.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblReturnGoods.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblReturnGoods.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblReturnGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblReturnGoods.BorderWidth = 1;
            this.lblReturnGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReturnGoods.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblReturnGoods.FunckeyHeight = 15;
            this.lblReturnGoods.FuncKeyText = "";
            this.lblReturnGoods.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReturnGoods.Image = ((System.Drawing.Image)(resources.GetObject("lblReturnGoods.Image")));
            this.lblReturnGoods.Location = new System.Drawing.Point(5, 276);
            this.lblReturnGoods.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblReturnGoods.Name = "lblReturnGoods";
            this.lblReturnGoods.Size = new System.Drawing.Size(110, 51);
            this.lblReturnGoods.TabIndex = 5;
            this.lblReturnGoods.Text = "退货(Alt+S)";
            this.lblReturnGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReturnGoods.Click += new System.EventHandler(this.lblReturnGoods_Click);
            // 
            // lblNewOrder
            // 
            this.lblNewOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblNewOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNewOrder.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblNewOrder.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNewOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblNewOrder.BorderWidth = 1;
            this.lblNewOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNewOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblNewOrder.FunckeyHeight = 15;
            this.lblNewOrder.FuncKeyText = "";
            this.lblNewOrder.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNewOrder.Image = ((System.Drawing.Image)(resources.GetObject("lblNewOrder.Image")));
            this.lblNewOrder.Location = new System.Drawing.Point(5, 221);
            this.lblNewOrder.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblNewOrder.Name = "lblNewOrder";
            this.lblNewOrder.Size = new System.Drawing.Size(110, 51);
            this.lblNewOrder.TabIndex = 4;
            this.lblNewOrder.Text = "开新单(Alt+R)";
            this.lblNewOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNewOrder.Click += new System.EventHandler(this.lblNewOrder_Click);
            // 
            // lblDelete
            // 
            this.lblDelete.BackColor = System.Drawing.Color.Transparent;
            this.lblDelete.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblDelete.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblDelete.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblDelete.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDelete.BorderWidth = 1;
            this.lblDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblDelete.FunckeyHeight = 15;
            this.lblDelete.FuncKeyText = "";
            this.lblDelete.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDelete.Image = ((System.Drawing.Image)(resources.GetObject("lblDelete.Image")));
            this.lblDelete.Location = new System.Drawing.Point(5, 166);
            this.lblDelete.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new System.Drawing.Size(110, 51);
            this.lblDelete.TabIndex = 3;
            this.lblDelete.Text = "删除 (F3)";
            this.lblDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDelete.Click += new System.EventHandler(this.lblDelete_Click);
            // 
            // lblNum
            // 
            this.lblNum.BackColor = System.Drawing.Color.Transparent;
            this.lblNum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblNum.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblNum.BorderWidth = 1;
            this.lblNum.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblNum.FunckeyHeight = 15;
            this.lblNum.FuncKeyText = "";
            this.lblNum.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum.Image = ((System.Drawing.Image)(resources.GetObject("lblNum.Image")));
            this.lblNum.Location = new System.Drawing.Point(5, 111);
            this.lblNum.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(110, 51);
            this.lblNum.TabIndex = 2;
            this.lblNum.Text = "数量 (F2)";
            this.lblNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum.Click += new System.EventHandler(this.lblNum_Click);
            // 
            // lblEditPrice
            // 
            this.lblEditPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblEditPrice.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblEditPrice.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblEditPrice.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblEditPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblEditPrice.BorderWidth = 1;
            this.lblEditPrice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEditPrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblEditPrice.FunckeyHeight = 15;
            this.lblEditPrice.FuncKeyText = "";
            this.lblEditPrice.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEditPrice.Image = ((System.Drawing.Image)(resources.GetObject("lblEditPrice.Image")));
            this.lblEditPrice.Location = new System.Drawing.Point(5, 57);
            this.lblEditPrice.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblEditPrice.Name = "lblEditPrice";
            this.lblEditPrice.Size = new System.Drawing.Size(110, 51);
            this.lblEditPrice.TabIndex = 1;
            this.lblEditPrice.Text = "改价(F5)";
            this.lblEditPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEditPrice.Click += new System.EventHandler(this.lblEditPrice_Click);
            // 
            // lblGive
            // 
            this.lblGive.BackColor = System.Drawing.Color.Transparent;
            this.lblGive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblGive.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblGive.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblGive.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblGive.BorderWidth = 1;
            this.lblGive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblGive.FunckeyHeight = 15;
            this.lblGive.FuncKeyText = "";
            this.lblGive.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGive.Image = ((System.Drawing.Image)(resources.GetObject("lblGive.Image")));
            this.lblGive.Location = new System.Drawing.Point(5, 3);
            this.lblGive.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblGive.Name = "lblGive";
            this.lblGive.Size = new System.Drawing.Size(110, 51);
            this.lblGive.TabIndex = 0;
            this.lblGive.Text = "赠送 (F9)";
            this.lblGive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGive.Click += new System.EventHandler(this.lblGive_Click);
            // 
            // panTOP
            // 
            this.panTOP.BackColor = System.Drawing.Color.White;
            this.panTOP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panTOP.BorderType = System.Windows.Forms.DockStyle.None;
            this.panTOP.Controls.Add(this.pnlPracticeSale);
            this.panTOP.Controls.Add(this.lblVipName);
            this.panTOP.Controls.Add(this.lblSalesClerk);
            this.panTOP.Controls.Add(this.picColSetup);
            this.panTOP.Controls.Add(this.labelEx4);
            this.panTOP.Controls.Add(this.lblVipIntegral);
            this.panTOP.Controls.Add(this.lblVipye);
            this.panTOP.Controls.Add(this.lblVipNo);
            this.panTOP.Controls.Add(this.lblLastGiveChange);
            this.panTOP.Controls.Add(this.labelEx14);
            this.panTOP.Controls.Add(this.lblLastPay);
            this.panTOP.Controls.Add(this.labelEx11);
            this.panTOP.Controls.Add(this.lblFlowNo);
            this.panTOP.Controls.Add(this.lblFlowNoText);
            this.panTOP.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTOP.Location = new System.Drawing.Point(0, 0);
            this.panTOP.Margin = new System.Windows.Forms.Padding(0);
            this.panTOP.Name = "panTOP";
            this.panTOP.Size = new System.Drawing.Size(1024, 60);
            this.panTOP.TabIndex = 0;
            // 
            // pnlPracticeSale
            // 
            this.pnlPracticeSale.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pnlPracticeSale.BackColor = System.Drawing.Color.Transparent;
            this.pnlPracticeSale.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPracticeSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPracticeSale.Controls.Add(this.pictureBox1);
            this.pnlPracticeSale.Location = new System.Drawing.Point(917, 0);
            this.pnlPracticeSale.Name = "pnlPracticeSale";
            this.pnlPracticeSale.Size = new System.Drawing.Size(58, 59);
            this.pnlPracticeSale.TabIndex = 59;
            this.pnlPracticeSale.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(58, 59);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblVipName
            // 
            this.lblVipName.AutoSize = true;
            this.lblVipName.BackColor = System.Drawing.Color.Transparent;
            this.lblVipName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipName.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVipName.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipName.BorderWidth = 1;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblVipName.FunckeyHeight = 15;
            this.lblVipName.FuncKeyText = "";
            this.lblVipName.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipName.Location = new System.Drawing.Point(610, 32);
            this.lblVipName.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(48, 19);
            this.lblVipName.TabIndex = 58;
            this.lblVipName.Text = "姓名：";
            // 
            // lblSalesClerk
            // 
            this.lblSalesClerk.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSalesClerk.AutoSize = true;
            this.lblSalesClerk.BackColor = System.Drawing.Color.Transparent;
            this.lblSalesClerk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblSalesClerk.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblSalesClerk.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblSalesClerk.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSalesClerk.BorderWidth = 1;
            this.lblSalesClerk.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSalesClerk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblSalesClerk.FunckeyHeight = 15;
            this.lblSalesClerk.FuncKeyText = "";
            this.lblSalesClerk.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSalesClerk.Location = new System.Drawing.Point(400, 7);
            this.lblSalesClerk.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSalesClerk.Name = "lblSalesClerk";
            this.lblSalesClerk.Size = new System.Drawing.Size(49, 19);
            this.lblSalesClerk.TabIndex = 57;
            this.lblSalesClerk.Text = "          ";
            // 
            // picColSetup
            // 
            this.picColSetup.AccessibleDescription = "定制显示项";
            this.picColSetup.AccessibleName = "定制显示项";
            this.picColSetup.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.picColSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(157)))), ((int)(((byte)(224)))));
            this.picColSetup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picColSetup.BackgroundImage")));
            this.picColSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picColSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picColSetup.Location = new System.Drawing.Point(985, 25);
            this.picColSetup.Margin = new System.Windows.Forms.Padding(0);
            this.picColSetup.Name = "picColSetup";
            this.picColSetup.Size = new System.Drawing.Size(34, 33);
            this.picColSetup.TabIndex = 27;
            this.picColSetup.TabStop = false;
            this.picColSetup.Click += new System.EventHandler(this.picColSetup_Click);
            // 
            // labelEx4
            // 
            this.labelEx4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx4.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.BorderWidth = 1;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.labelEx4.FunckeyHeight = 15;
            this.labelEx4.FuncKeyText = "";
            this.labelEx4.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx4.Location = new System.Drawing.Point(335, 7);
            this.labelEx4.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(61, 19);
            this.labelEx4.TabIndex = 56;
            this.labelEx4.Text = "营业员：";
            // 
            // lblVipIntegral
            // 
            this.lblVipIntegral.AutoSize = true;
            this.lblVipIntegral.BackColor = System.Drawing.Color.Transparent;
            this.lblVipIntegral.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipIntegral.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVipIntegral.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipIntegral.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipIntegral.BorderWidth = 1;
            this.lblVipIntegral.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipIntegral.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblVipIntegral.FunckeyHeight = 15;
            this.lblVipIntegral.FuncKeyText = "";
            this.lblVipIntegral.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipIntegral.Location = new System.Drawing.Point(729, 32);
            this.lblVipIntegral.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipIntegral.Name = "lblVipIntegral";
            this.lblVipIntegral.Size = new System.Drawing.Size(48, 19);
            this.lblVipIntegral.TabIndex = 23;
            this.lblVipIntegral.Text = "积分：";
            // 
            // lblVipye
            // 
            this.lblVipye.AutoSize = true;
            this.lblVipye.BackColor = System.Drawing.Color.Transparent;
            this.lblVipye.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipye.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVipye.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipye.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipye.BorderWidth = 1;
            this.lblVipye.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipye.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblVipye.FunckeyHeight = 15;
            this.lblVipye.FuncKeyText = "";
            this.lblVipye.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipye.Location = new System.Drawing.Point(482, 32);
            this.lblVipye.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipye.Name = "lblVipye";
            this.lblVipye.Size = new System.Drawing.Size(48, 19);
            this.lblVipye.TabIndex = 22;
            this.lblVipye.Text = "余额：";
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.BackColor = System.Drawing.Color.Transparent;
            this.lblVipNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipNo.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVipNo.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipNo.BorderWidth = 1;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblVipNo.FunckeyHeight = 15;
            this.lblVipNo.FuncKeyText = "";
            this.lblVipNo.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipNo.Location = new System.Drawing.Point(334, 32);
            this.lblVipNo.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(61, 19);
            this.lblVipNo.TabIndex = 20;
            this.lblVipNo.Text = "会员号：";
            // 
            // lblLastGiveChange
            // 
            this.lblLastGiveChange.AutoSize = true;
            this.lblLastGiveChange.BackColor = System.Drawing.Color.Transparent;
            this.lblLastGiveChange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLastGiveChange.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblLastGiveChange.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLastGiveChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblLastGiveChange.BorderWidth = 1;
            this.lblLastGiveChange.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastGiveChange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(135)))), ((int)(((byte)(75)))));
            this.lblLastGiveChange.FunckeyHeight = 15;
            this.lblLastGiveChange.FuncKeyText = "";
            this.lblLastGiveChange.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLastGiveChange.Location = new System.Drawing.Point(216, 32);
            this.lblLastGiveChange.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastGiveChange.Name = "lblLastGiveChange";
            this.lblLastGiveChange.Size = new System.Drawing.Size(49, 20);
            this.lblLastGiveChange.TabIndex = 19;
            this.lblLastGiveChange.Text = "          ";
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx14.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx14.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx14.BorderWidth = 1;
            this.labelEx14.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(135)))), ((int)(((byte)(75)))));
            this.labelEx14.FunckeyHeight = 15;
            this.labelEx14.FuncKeyText = "";
            this.labelEx14.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx14.Location = new System.Drawing.Point(145, 32);
            this.labelEx14.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(79, 20);
            this.labelEx14.TabIndex = 18;
            this.labelEx14.Text = "上单找零：";
            // 
            // lblLastPay
            // 
            this.lblLastPay.AutoSize = true;
            this.lblLastPay.BackColor = System.Drawing.Color.Transparent;
            this.lblLastPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLastPay.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblLastPay.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLastPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblLastPay.BorderWidth = 1;
            this.lblLastPay.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(135)))), ((int)(((byte)(75)))));
            this.lblLastPay.FunckeyHeight = 15;
            this.lblLastPay.FuncKeyText = "";
            this.lblLastPay.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLastPay.Location = new System.Drawing.Point(72, 32);
            this.lblLastPay.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastPay.Name = "lblLastPay";
            this.lblLastPay.Size = new System.Drawing.Size(57, 20);
            this.lblLastPay.TabIndex = 17;
            this.lblLastPay.Text = "            ";
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx11.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx11.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx11.BorderWidth = 1;
            this.labelEx11.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(135)))), ((int)(((byte)(75)))));
            this.labelEx11.FunckeyHeight = 15;
            this.labelEx11.FuncKeyText = "";
            this.labelEx11.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx11.Location = new System.Drawing.Point(3, 32);
            this.labelEx11.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(79, 20);
            this.labelEx11.TabIndex = 16;
            this.labelEx11.Text = "上单付款：";
            // 
            // lblFlowNo
            // 
            this.lblFlowNo.AutoSize = true;
            this.lblFlowNo.BackColor = System.Drawing.Color.Transparent;
            this.lblFlowNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblFlowNo.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblFlowNo.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblFlowNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFlowNo.BorderWidth = 1;
            this.lblFlowNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFlowNo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFlowNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblFlowNo.FunckeyHeight = 15;
            this.lblFlowNo.FuncKeyText = "";
            this.lblFlowNo.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFlowNo.Location = new System.Drawing.Point(85, 6);
            this.lblFlowNo.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFlowNo.Name = "lblFlowNo";
            this.lblFlowNo.Size = new System.Drawing.Size(49, 20);
            this.lblFlowNo.TabIndex = 15;
            this.lblFlowNo.Text = "          ";
            this.lblFlowNo.Click += new System.EventHandler(this.lblFlowNo_DoubleClick);
            this.lblFlowNo.DoubleClick += new System.EventHandler(this.lblFlowNo_DoubleClick);
            this.lblFlowNo.MouseEnter += new System.EventHandler(this.lblLastOrderNo_MouseEnter);
            // 
            // lblFlowNoText
            // 
            this.lblFlowNoText.AutoSize = true;
            this.lblFlowNoText.BackColor = System.Drawing.Color.Transparent;
            this.lblFlowNoText.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblFlowNoText.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblFlowNoText.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblFlowNoText.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFlowNoText.BorderWidth = 1;
            this.lblFlowNoText.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblFlowNoText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblFlowNoText.FunckeyHeight = 15;
            this.lblFlowNoText.FuncKeyText = "";
            this.lblFlowNoText.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFlowNoText.Location = new System.Drawing.Point(21, 7);
            this.lblFlowNoText.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFlowNoText.Name = "lblFlowNoText";
            this.lblFlowNoText.Size = new System.Drawing.Size(61, 19);
            this.lblFlowNoText.TabIndex = 14;
            this.lblFlowNoText.Text = "销售单：";
            // 
            // panBottom
            // 
            this.panBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panBottom.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panBottom.Controls.Add(this.panelEx1);
            this.panBottom.Controls.Add(this.btnQueryType);
            this.panBottom.Controls.Add(this.lblMsg);
            this.panBottom.Controls.Add(this.lblKeyboard);
            this.panBottom.Controls.Add(this.panelEx3);
            this.panBottom.Controls.Add(this.lblVPay);
            this.panBottom.Controls.Add(this.lblAccount);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 610);
            this.panBottom.Name = "panBottom";
            this.panBottom.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.panBottom.Size = new System.Drawing.Size(1024, 80);
            this.panBottom.TabIndex = 1;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Controls.Add(this.labelEx3);
            this.panelEx1.Controls.Add(this.lblTotal);
            this.panelEx1.Controls.Add(this.labelEx2);
            this.panelEx1.Controls.Add(this.labelEx10);
            this.panelEx1.Controls.Add(this.lblCount);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(0, 1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(433, 79);
            this.panelEx1.TabIndex = 30;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx3.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.BorderWidth = 1;
            this.labelEx3.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.labelEx3.ForeColor = System.Drawing.Color.DimGray;
            this.labelEx3.FunckeyHeight = 15;
            this.labelEx3.FuncKeyText = "";
            this.labelEx3.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx3.Location = new System.Drawing.Point(178, 35);
            this.labelEx3.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(46, 24);
            this.labelEx3.TabIndex = 30;
            this.labelEx3.Text = "金额";
            // 
            // lblTotal
            // 
            this.lblTotal.AmtFont = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.AmtImageType = MILELOR.Cloud.POS.ControlEx.AmtImageType.Image;
            this.lblTotal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.lblTotal.BakAmt = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(173)))), ((int)(((byte)(24)))));
            this.lblTotal.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.lblTotal.LineColor = System.Drawing.Color.AliceBlue;
            this.lblTotal.LineQty = 3;
            this.lblTotal.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmtNew.LineStyles.Dot;
            this.lblTotal.LineWidth = 4;
            this.lblTotal.Location = new System.Drawing.Point(226, 12);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.NumHeight = 35;
            this.lblTotal.NumWidth = 20;
            this.lblTotal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblTotal.sale_amt = "0";
            this.lblTotal.Size = new System.Drawing.Size(202, 61);
            this.lblTotal.TabIndex = 14;
            this.lblTotal.Tag = "0";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.labelEx2.ForeColor = System.Drawing.Color.DimGray;
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(7, 36);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(46, 24);
            this.labelEx2.TabIndex = 29;
            this.labelEx2.Text = "数量";
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx10.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx10.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx10.BorderWidth = 1;
            this.labelEx10.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelEx10.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.labelEx10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.labelEx10.FunckeyHeight = 15;
            this.labelEx10.FuncKeyText = "";
            this.labelEx10.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx10.Location = new System.Drawing.Point(3, 3);
            this.labelEx10.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(57, 30);
            this.labelEx10.TabIndex = 17;
            this.labelEx10.Text = "合计";
            // 
            // lblCount
            // 
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblCount.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblCount.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblCount.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblCount.BorderWidth = 1;
            this.lblCount.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.lblCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblCount.FunckeyHeight = 15;
            this.lblCount.FuncKeyText = "";
            this.lblCount.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCount.Location = new System.Drawing.Point(62, 33);
            this.lblCount.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(114, 26);
            this.lblCount.TabIndex = 24;
            this.lblCount.Text = "0.00";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnQueryType
            // 
            this.btnQueryType.BorderColor = System.Drawing.Color.Transparent;
            this.btnQueryType.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQueryType.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnQueryType.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnQueryType.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnQueryType.ButtonText = "精";
            this.btnQueryType.CornerRadius = 8;
            this.btnQueryType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQueryType.EnterColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnQueryType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQueryType.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnQueryType.Grp = 2;
            this.btnQueryType.HotKey = "";
            this.btnQueryType.IsPay = "0";
            this.btnQueryType.Location = new System.Drawing.Point(439, 8);
            this.btnQueryType.Name = "btnQueryType";
            this.btnQueryType.Size = new System.Drawing.Size(32, 35);
            this.btnQueryType.TabIndex = 28;
            this.btnQueryType.TabStop = false;
            this.btnQueryType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQueryType.Click += new System.EventHandler(this.btnQueryType_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMsg.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblMsg.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.BorderWidth = 1;
            this.lblMsg.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(135)))), ((int)(((byte)(75)))));
            this.lblMsg.FunckeyHeight = 15;
            this.lblMsg.FuncKeyText = "";
            this.lblMsg.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsg.Location = new System.Drawing.Point(439, 46);
            this.lblMsg.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(349, 28);
            this.lblMsg.TabIndex = 23;
            this.lblMsg.Tag = "8000";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKeyboard
            // 
            this.lblKeyboard.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.lblKeyboard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblKeyboard.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblKeyboard.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblKeyboard.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblKeyboard.BorderWidth = 1;
            this.lblKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblKeyboard.FunckeyHeight = 15;
            this.lblKeyboard.FuncKeyText = "";
            this.lblKeyboard.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("lblKeyboard.Image")));
            this.lblKeyboard.Location = new System.Drawing.Point(721, 8);
            this.lblKeyboard.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblKeyboard.Name = "lblKeyboard";
            this.lblKeyboard.Size = new System.Drawing.Size(40, 35);
            this.lblKeyboard.TabIndex = 21;
            this.lblKeyboard.Click += new System.EventHandler(this.lblKeyboard_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Controls.Add(this.lblTS);
            this.panelEx3.Controls.Add(this.txtUser);
            this.panelEx3.Location = new System.Drawing.Point(474, 8);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(240, 35);
            this.panelEx3.TabIndex = 20;
            // 
            // lblTS
            // 
            this.lblTS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTS.AutoSize = true;
            this.lblTS.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lblTS.ForeColor = System.Drawing.Color.Gray;
            this.lblTS.Location = new System.Drawing.Point(9, 7);
            this.lblTS.Name = "lblTS";
            this.lblTS.Size = new System.Drawing.Size(207, 21);
            this.lblTS.TabIndex = 19;
            this.lblTS.Text = "货号/主条码/支付码/拼音码";
            this.lblTS.Click += new System.EventHandler(this.lblTS_Click);
            // 
            // txtUser
            // 
            this.txtUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.txtUser.Location = new System.Drawing.Point(5, 7);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(229, 22);
            this.txtUser.TabIndex = 20;
            this.txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
            this.txtUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUser_KeyDown);
            this.txtUser.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUser_KeyPress);
            this.txtUser.Leave += new System.EventHandler(this.txtUser_Leave);
            // 
            // lblVPay
            // 
            this.lblVPay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblVPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.lblVPay.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVPay.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVPay.BorderWidth = 1;
            this.lblVPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVPay.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblVPay.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblVPay.ForeColor = System.Drawing.Color.White;
            this.lblVPay.FunckeyHeight = 15;
            this.lblVPay.FuncKeyText = "";
            this.lblVPay.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVPay.Image = ((System.Drawing.Image)(resources.GetObject("lblVPay.Image")));
            this.lblVPay.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblVPay.Location = new System.Drawing.Point(794, 1);
            this.lblVPay.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVPay.Name = "lblVPay";
            this.lblVPay.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblVPay.Size = new System.Drawing.Size(110, 79);
            this.lblVPay.TabIndex = 19;
            this.lblVPay.Text = "威支付";
            this.lblVPay.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblVPay.Click += new System.EventHandler(this.lbxVpay_Click);
            // 
            // lblAccount
            // 
            this.lblAccount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(100)))), ((int)(((byte)(43)))));
            this.lblAccount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(100)))), ((int)(((byte)(43)))));
            this.lblAccount.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblAccount.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAccount.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAccount.BorderWidth = 1;
            this.lblAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAccount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblAccount.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblAccount.ForeColor = System.Drawing.Color.White;
            this.lblAccount.FunckeyHeight = 15;
            this.lblAccount.FuncKeyText = "";
            this.lblAccount.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAccount.Image = ((System.Drawing.Image)(resources.GetObject("lblAccount.Image")));
            this.lblAccount.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblAccount.Location = new System.Drawing.Point(904, 1);
            this.lblAccount.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblAccount.Size = new System.Drawing.Size(120, 79);
            this.lblAccount.TabIndex = 18;
            this.lblAccount.Text = "结账Enter";
            this.lblAccount.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblAccount.Click += new System.EventHandler(this.lblAccount_Click);
            // 
            // NewFrmMainOrderList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(1024, 690);
            this.Controls.Add(this.panFill);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panTOP);
            this.Controls.Add(this.panBottom);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "NewFrmMainOrderList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "销售列表模式";
            this.Load += new System.EventHandler(this.FrmOrderList_Load);
            this.Shown += new System.EventHandler(this.NewFrmMainOrderList_Shown);
            this.VisibleChanged += new System.EventHandler(this.FrmOrderList_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOrderList_KeyDown);
            this.panFill.ResumeLayout(false);
            this.panlPayDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListItem)).EndInit();
            this.panRight.ResumeLayout(false);
            this.panTOP.ResumeLayout(false);
            this.panTOP.PerformLayout();
            this.pnlPracticeSale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColSetup)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQueryType)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelEx panRight;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panBottom;
        private MILELOR.Cloud.POS.ControlEx.UserAmtNew lblTotal;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx10;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblAccount;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVPay;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblKeyboard;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panelEx3;
        private System.Windows.Forms.Label lblTS;
        private System.Windows.Forms.TextBox txtUser;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblMsg;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panTOP;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx14;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx11;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblFlowNoText;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVipNo;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVipye;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVipIntegral;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblCount;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblGive;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblEditPrice;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblNum;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblDelete;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblNewOrder;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblReturnGoods;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblFetchSaleItem;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblStamp;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblLastGiveChange;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblLastPay;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblFlowNo;
        private System.Windows.Forms.DataGridView dgvListItem;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlPayDisplay;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblGiveChange;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblAccepted;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblReceivable;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panFill;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblZCAmt;
        private System.Windows.Forms.PictureBox picColSetup;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn codeNew;
        private System.Windows.Forms.DataGridViewTextBoxColumn subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn org_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn discount_info;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_manname;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn round_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderItemControl;
        private System.Windows.Forms.DataGridViewTextBoxColumn GUID;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblMore;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVipName;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblSalesClerk;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx4;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQueryType;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panelEx1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx3;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        public MILELOR.Cloud.POS.ControlEx.PanelEx pnlPracticeSale;
        private System.Windows.Forms.PictureBox pictureBox1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVipSelect;
    }
}
