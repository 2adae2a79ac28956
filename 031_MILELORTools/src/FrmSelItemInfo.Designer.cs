namespace MILELOR.Tools
{
    partial class FrmSelItemInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelItemInfo));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPageQuery = new MILELOR.Cloud.POS.ControlEx.BtnPageEx();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkSelAll = new System.Windows.Forms.CheckBox();
            this.dgvItemlist = new System.Windows.Forms.DataGridView();
            this.ColSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.fabric = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.base_fabric = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cls_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.brand_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vip_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_alias = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valid_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valid_days = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.brand_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cls_no_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maxunit_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sup_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sup_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_area = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maxunit_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_saleprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_vipprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgSalePrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.str_memo1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.str_memo2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.str_memo3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num_memo1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num_memo2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num_memo3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_itemyear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_itemsex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_itemseason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vip_prc2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_vipprc2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vip_prc3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_vipprc3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bar_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_barqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.in_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.treeView = new System.Windows.Forms.TreeView();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlLeft = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx4 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.rdbNo = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.rdbYes = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.rdNoPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.rdYesPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxChoice = new System.Windows.Forms.ComboBox();
            this.pnlSearch = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx5 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.rdQueryType = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.txtSechKey = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnSech = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).BeginInit();
            this.panelLine4.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdbNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdbYes)).BeginInit();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdNoPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdYesPrint)).BeginInit();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdQueryType)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btnPageQuery);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.panelLine1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(873, 629);
            this.panel1.TabIndex = 44;
            // 
            // btnPageQuery
            // 
            this.btnPageQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnPageQuery.indexPage = 1;
            this.btnPageQuery.Location = new System.Drawing.Point(20, 580);
            this.btnPageQuery.Name = "btnPageQuery";
            this.btnPageQuery.pageCount = 1;
            this.btnPageQuery.pageSize = 50;
            this.btnPageQuery.Size = new System.Drawing.Size(400, 30);
            this.btnPageQuery.TabIndex = 47;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(120)))), ((int)(((byte)(9)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(129)))), ((int)(((byte)(9)))));
            this.btnCancel.ButtonText = "取 消";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(768, 573);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 47);
            this.btnCancel.TabIndex = 45;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(140)))), ((int)(((byte)(255)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnOk.ButtonText = "确 定";
            this.btnOk.CornerRadius = 8;
            this.btnOk.EnterColor = System.Drawing.Color.Green;
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new System.Drawing.Point(660, 573);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(83, 47);
            this.btnOk.TabIndex = 44;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "保存(F10)";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.chkSelAll);
            this.panelLine1.Controls.Add(this.dgvItemlist);
            this.panelLine1.Controls.Add(this.treeView);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 3);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(868, 560);
            this.panelLine1.TabIndex = 19;
            // 
            // chkSelAll
            // 
            this.chkSelAll.AutoSize = true;
            this.chkSelAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelAll.Checked = true;
            this.chkSelAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelAll.Location = new System.Drawing.Point(175, 10);
            this.chkSelAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkSelAll.Name = "chkSelAll";
            this.chkSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkSelAll.TabIndex = 15;
            this.chkSelAll.UseVisualStyleBackColor = false;
            this.chkSelAll.Click += new System.EventHandler(this.chkSelAll_CheckedChanged);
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItemlist.ColumnHeadersHeight = 35;
            this.dgvItemlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSeleded,
            this.fabric,
            this.base_fabric,
            this.cls_no,
            this.brand_name,
            this.vip_prc,
            this.item_id,
            this.item_name,
            this.item_alias,
            this.item_barcode,
            this.item_subno,
            this.stock,
            this.sale_prc,
            this.unit_no,
            this.item_size,
            this.valid_flag,
            this.valid_days,
            this.brand_no,
            this.cls_no_type,
            this.maxunit_name,
            this.sup_no,
            this.sup_name,
            this.item_area,
            this.maxunit_no,
            this.big_saleprc,
            this.big_vipprc,
            this.big_barcode,
            this.orgSalePrc,
            this.item_memo,
            this.str_memo1,
            this.str_memo2,
            this.str_memo3,
            this.num_memo1,
            this.num_memo2,
            this.num_memo3,
            this.col_itemyear,
            this.col_itemsex,
            this.col_itemseason,
            this.vip_prc2,
            this.big_vipprc2,
            this.vip_prc3,
            this.big_vipprc3,
            this.bar_qty,
            this.big_barqty,
            this.in_prc});
            this.dgvItemlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemlist.EnableHeadersVisualStyles = false;
            this.dgvItemlist.Location = new System.Drawing.Point(157, 0);
            this.dgvItemlist.Margin = new System.Windows.Forms.Padding(1);
            this.dgvItemlist.MultiSelect = false;
            this.dgvItemlist.Name = "dgvItemlist";
            this.dgvItemlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItemlist.RowHeadersVisible = false;
            this.dgvItemlist.RowHeadersWidth = 50;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dgvItemlist.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItemlist.RowTemplate.Height = 30;
            this.dgvItemlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemlist.Size = new System.Drawing.Size(711, 560);
            this.dgvItemlist.TabIndex = 14;
            // 
            // ColSeleded
            // 
            this.ColSeleded.Frozen = true;
            this.ColSeleded.HeaderText = "";
            this.ColSeleded.Name = "ColSeleded";
            this.ColSeleded.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColSeleded.Width = 50;
            // 
            // fabric
            // 
            this.fabric.Frozen = true;
            this.fabric.HeaderText = "面料";
            this.fabric.Name = "fabric";
            this.fabric.Visible = false;
            // 
            // base_fabric
            // 
            this.base_fabric.Frozen = true;
            this.base_fabric.HeaderText = "底料";
            this.base_fabric.Name = "base_fabric";
            this.base_fabric.Visible = false;
            // 
            // cls_no
            // 
            this.cls_no.Frozen = true;
            this.cls_no.HeaderText = "序列号";
            this.cls_no.Name = "cls_no";
            this.cls_no.Width = 50;
            // 
            // brand_name
            // 
            this.brand_name.Frozen = true;
            this.brand_name.HeaderText = "品牌名称";
            this.brand_name.Name = "brand_name";
            this.brand_name.Visible = false;
            // 
            // vip_prc
            // 
            this.vip_prc.Frozen = true;
            this.vip_prc.HeaderText = "会员价";
            this.vip_prc.Name = "vip_prc";
            this.vip_prc.Visible = false;
            // 
            // item_id
            // 
            this.item_id.Frozen = true;
            this.item_id.HeaderText = "商品ID";
            this.item_id.Name = "item_id";
            this.item_id.Visible = false;
            // 
            // item_name
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle4;
            this.item_name.Frozen = true;
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            // 
            // item_alias
            // 
            this.item_alias.Frozen = true;
            this.item_alias.HeaderText = "商品别名";
            this.item_alias.Name = "item_alias";
            // 
            // item_barcode
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_barcode.DefaultCellStyle = dataGridViewCellStyle5;
            this.item_barcode.Frozen = true;
            this.item_barcode.HeaderText = "条码";
            this.item_barcode.Name = "item_barcode";
            // 
            // item_subno
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_subno.DefaultCellStyle = dataGridViewCellStyle6;
            this.item_subno.Frozen = true;
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            // 
            // stock
            // 
            this.stock.Frozen = true;
            this.stock.HeaderText = "库存数";
            this.stock.Name = "stock";
            this.stock.Visible = false;
            // 
            // sale_prc
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sale_prc.DefaultCellStyle = dataGridViewCellStyle7;
            this.sale_prc.Frozen = true;
            this.sale_prc.HeaderText = "售价";
            this.sale_prc.Name = "sale_prc";
            // 
            // unit_no
            // 
            this.unit_no.Frozen = true;
            this.unit_no.HeaderText = "单位";
            this.unit_no.Name = "unit_no";
            // 
            // item_size
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_size.DefaultCellStyle = dataGridViewCellStyle8;
            this.item_size.Frozen = true;
            this.item_size.HeaderText = "规格";
            this.item_size.Name = "item_size";
            // 
            // valid_flag
            // 
            this.valid_flag.Frozen = true;
            this.valid_flag.HeaderText = "管理保质期";
            this.valid_flag.Name = "valid_flag";
            // 
            // valid_days
            // 
            this.valid_days.Frozen = true;
            this.valid_days.HeaderText = "保质期(天)";
            this.valid_days.Name = "valid_days";
            // 
            // brand_no
            // 
            this.brand_no.Frozen = true;
            this.brand_no.HeaderText = "品牌";
            this.brand_no.Name = "brand_no";
            this.brand_no.Visible = false;
            // 
            // cls_no_type
            // 
            this.cls_no_type.Frozen = true;
            this.cls_no_type.HeaderText = "分类";
            this.cls_no_type.Name = "cls_no_type";
            this.cls_no_type.Visible = false;
            // 
            // maxunit_name
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.maxunit_name.DefaultCellStyle = dataGridViewCellStyle9;
            this.maxunit_name.Frozen = true;
            this.maxunit_name.HeaderText = "大单位";
            this.maxunit_name.Name = "maxunit_name";
            // 
            // sup_no
            // 
            this.sup_no.Frozen = true;
            this.sup_no.HeaderText = "供应商";
            this.sup_no.Name = "sup_no";
            this.sup_no.Visible = false;
            // 
            // sup_name
            // 
            this.sup_name.DataPropertyName = "sup_name";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.sup_name.DefaultCellStyle = dataGridViewCellStyle10;
            this.sup_name.Frozen = true;
            this.sup_name.HeaderText = "供应商";
            this.sup_name.Name = "sup_name";
            // 
            // item_area
            // 
            this.item_area.Frozen = true;
            this.item_area.HeaderText = "产地";
            this.item_area.Name = "item_area";
            // 
            // maxunit_no
            // 
            this.maxunit_no.Frozen = true;
            this.maxunit_no.HeaderText = "maxunit_no";
            this.maxunit_no.Name = "maxunit_no";
            this.maxunit_no.Visible = false;
            // 
            // big_saleprc
            // 
            this.big_saleprc.Frozen = true;
            this.big_saleprc.HeaderText = "big_saleprc";
            this.big_saleprc.Name = "big_saleprc";
            this.big_saleprc.Visible = false;
            // 
            // big_vipprc
            // 
            this.big_vipprc.Frozen = true;
            this.big_vipprc.HeaderText = "big_vipprc";
            this.big_vipprc.Name = "big_vipprc";
            this.big_vipprc.Visible = false;
            // 
            // big_barcode
            // 
            this.big_barcode.Frozen = true;
            this.big_barcode.HeaderText = "big_barcode";
            this.big_barcode.Name = "big_barcode";
            this.big_barcode.Visible = false;
            // 
            // orgSalePrc
            // 
            this.orgSalePrc.Frozen = true;
            this.orgSalePrc.HeaderText = "原销售价";
            this.orgSalePrc.Name = "orgSalePrc";
            this.orgSalePrc.Visible = false;
            // 
            // item_memo
            // 
            this.item_memo.Frozen = true;
            this.item_memo.HeaderText = "备注";
            this.item_memo.Name = "item_memo";
            // 
            // str_memo1
            // 
            this.str_memo1.Frozen = true;
            this.str_memo1.HeaderText = "备注1";
            this.str_memo1.Name = "str_memo1";
            // 
            // str_memo2
            // 
            this.str_memo2.Frozen = true;
            this.str_memo2.HeaderText = "备注2";
            this.str_memo2.Name = "str_memo2";
            // 
            // str_memo3
            // 
            this.str_memo3.Frozen = true;
            this.str_memo3.HeaderText = "备注3";
            this.str_memo3.Name = "str_memo3";
            // 
            // num_memo1
            // 
            this.num_memo1.Frozen = true;
            this.num_memo1.HeaderText = "数备1";
            this.num_memo1.Name = "num_memo1";
            // 
            // num_memo2
            // 
            this.num_memo2.Frozen = true;
            this.num_memo2.HeaderText = "数备2";
            this.num_memo2.Name = "num_memo2";
            // 
            // num_memo3
            // 
            this.num_memo3.Frozen = true;
            this.num_memo3.HeaderText = "数备3";
            this.num_memo3.Name = "num_memo3";
            // 
            // col_itemyear
            // 
            this.col_itemyear.Frozen = true;
            this.col_itemyear.HeaderText = "年份";
            this.col_itemyear.Name = "col_itemyear";
            this.col_itemyear.Visible = false;
            // 
            // col_itemsex
            // 
            this.col_itemsex.Frozen = true;
            this.col_itemsex.HeaderText = "性别";
            this.col_itemsex.Name = "col_itemsex";
            this.col_itemsex.Visible = false;
            // 
            // col_itemseason
            // 
            this.col_itemseason.Frozen = true;
            this.col_itemseason.HeaderText = "季节";
            this.col_itemseason.Name = "col_itemseason";
            this.col_itemseason.Visible = false;
            // 
            // vip_prc2
            // 
            this.vip_prc2.Frozen = true;
            this.vip_prc2.HeaderText = "vip_prc2";
            this.vip_prc2.Name = "vip_prc2";
            this.vip_prc2.ToolTipText = "二级会员价";
            this.vip_prc2.Visible = false;
            // 
            // big_vipprc2
            // 
            this.big_vipprc2.Frozen = true;
            this.big_vipprc2.HeaderText = "big_vipprc2";
            this.big_vipprc2.Name = "big_vipprc2";
            this.big_vipprc2.ToolTipText = "件装二级会员价";
            this.big_vipprc2.Visible = false;
            // 
            // vip_prc3
            // 
            this.vip_prc3.Frozen = true;
            this.vip_prc3.HeaderText = "vip_prc3";
            this.vip_prc3.Name = "vip_prc3";
            this.vip_prc3.ToolTipText = "三级会员价";
            this.vip_prc3.Visible = false;
            // 
            // big_vipprc3
            // 
            this.big_vipprc3.Frozen = true;
            this.big_vipprc3.HeaderText = "big_vipprc3";
            this.big_vipprc3.Name = "big_vipprc3";
            this.big_vipprc3.ToolTipText = "件装三级会员价";
            this.big_vipprc3.Visible = false;
            // 
            // bar_qty
            // 
            this.bar_qty.Frozen = true;
            this.bar_qty.HeaderText = "bar_qty";
            this.bar_qty.Name = "bar_qty";
            this.bar_qty.ToolTipText = "辅助条码数量";
            this.bar_qty.Visible = false;
            // 
            // big_barqty
            // 
            this.big_barqty.Frozen = true;
            this.big_barqty.HeaderText = "big_barqty";
            this.big_barqty.Name = "big_barqty";
            this.big_barqty.ToolTipText = "辅助条码数量";
            this.big_barqty.Visible = false;
            // 
            // in_prc
            // 
            this.in_prc.Frozen = true;
            this.in_prc.HeaderText = "in_prc";
            this.in_prc.Name = "in_prc";
            this.in_prc.Visible = false;
            // 
            // treeView
            // 
            this.treeView.BackColor = System.Drawing.Color.White;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView.ItemHeight = 25;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(157, 560);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // panelLine4
            // 
            this.panelLine4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.panelLine3);
            this.panelLine4.Controls.Add(this.lblTitle);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine4.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 0);
            this.panelLine4.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(873, 49);
            this.panelLine4.TabIndex = 16;
            // 
            // panelLine3
            // 
            this.panelLine3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.pnlLeft);
            this.panelLine3.Controls.Add(this.cbxChoice);
            this.panelLine3.Controls.Add(this.pnlSearch);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(77, 3);
            this.panelLine3.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(796, 50);
            this.panelLine3.TabIndex = 34;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.Right;
            this.pnlLeft.Controls.Add(this.labelEx4);
            this.pnlLeft.Controls.Add(this.labelEx3);
            this.pnlLeft.Controls.Add(this.rdbNo);
            this.pnlLeft.Controls.Add(this.rdbYes);
            this.pnlLeft.Controls.Add(this.label2);
            this.pnlLeft.Controls.Add(this.panelLine2);
            this.pnlLeft.CornerRadius = 8;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLeft.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.pnlLeft.Grp = 1;
            this.pnlLeft.Location = new System.Drawing.Point(90, 0);
            this.pnlLeft.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(284, 50);
            this.pnlLeft.TabIndex = 47;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx4.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.BorderWidth = 1;
            this.labelEx4.ForeColor = System.Drawing.Color.White;
            this.labelEx4.FunckeyHeight = 15;
            this.labelEx4.FuncKeyText = "";
            this.labelEx4.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx4.Location = new System.Drawing.Point(94, 28);
            this.labelEx4.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(17, 12);
            this.labelEx4.TabIndex = 52;
            this.labelEx4.Text = "否";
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
            this.labelEx3.ForeColor = System.Drawing.Color.White;
            this.labelEx3.FunckeyHeight = 15;
            this.labelEx3.FuncKeyText = "";
            this.labelEx3.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx3.Location = new System.Drawing.Point(94, 5);
            this.labelEx3.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(17, 12);
            this.labelEx3.TabIndex = 51;
            this.labelEx3.Text = "是";
            // 
            // rdbNo
            // 
            this.rdbNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdbNo.BackgroundImage")));
            this.rdbNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdbNo.Checked = true;
            this.rdbNo.Location = new System.Drawing.Point(73, 25);
            this.rdbNo.Name = "rdbNo";
            this.rdbNo.Size = new System.Drawing.Size(15, 15);
            this.rdbNo.TabIndex = 50;
            this.rdbNo.TabStop = false;
            this.rdbNo.Click += new System.EventHandler(this.rdbNo_CheckedChanged);
            // 
            // rdbYes
            // 
            this.rdbYes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdbYes.BackgroundImage")));
            this.rdbYes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdbYes.Checked = false;
            this.rdbYes.Location = new System.Drawing.Point(73, 3);
            this.rdbYes.Name = "rdbYes";
            this.rdbYes.Size = new System.Drawing.Size(15, 15);
            this.rdbYes.TabIndex = 49;
            this.rdbYes.TabStop = false;
            this.rdbYes.Click += new System.EventHandler(this.rdbYes_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(2, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "库存大于0:";
            // 
            // panelLine2
            // 
            this.panelLine2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.labelEx2);
            this.panelLine2.Controls.Add(this.labelEx1);
            this.panelLine2.Controls.Add(this.rdNoPrint);
            this.panelLine2.Controls.Add(this.rdYesPrint);
            this.panelLine2.Controls.Add(this.label1);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(135, 0);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(147, 48);
            this.panelLine2.TabIndex = 48;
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
            this.labelEx2.ForeColor = System.Drawing.Color.White;
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(112, 28);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(17, 12);
            this.labelEx2.TabIndex = 53;
            this.labelEx2.Text = "否";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(112, 5);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(17, 12);
            this.labelEx1.TabIndex = 53;
            this.labelEx1.Text = "是";
            // 
            // rdNoPrint
            // 
            this.rdNoPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdNoPrint.BackgroundImage")));
            this.rdNoPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdNoPrint.Checked = true;
            this.rdNoPrint.Location = new System.Drawing.Point(91, 25);
            this.rdNoPrint.Name = "rdNoPrint";
            this.rdNoPrint.Size = new System.Drawing.Size(15, 15);
            this.rdNoPrint.TabIndex = 53;
            this.rdNoPrint.TabStop = false;
            this.rdNoPrint.Click += new System.EventHandler(this.rdNoPrint_CheckedChanged);
            // 
            // rdYesPrint
            // 
            this.rdYesPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdYesPrint.BackgroundImage")));
            this.rdYesPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdYesPrint.Checked = false;
            this.rdYesPrint.Location = new System.Drawing.Point(91, 2);
            this.rdYesPrint.Name = "rdYesPrint";
            this.rdYesPrint.Size = new System.Drawing.Size(15, 15);
            this.rdYesPrint.TabIndex = 53;
            this.rdYesPrint.TabStop = false;
            this.rdYesPrint.Click += new System.EventHandler(this.rdYesPrint_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(2, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "打印当前库存:";
            // 
            // cbxChoice
            // 
            this.cbxChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxChoice.FormattingEnabled = true;
            this.cbxChoice.Items.AddRange(new object[] {
            "1- 分类",
            "2- 品牌",
            "3- 供应商"});
            this.cbxChoice.Location = new System.Drawing.Point(2, 13);
            this.cbxChoice.Name = "cbxChoice";
            this.cbxChoice.Size = new System.Drawing.Size(82, 20);
            this.cbxChoice.TabIndex = 48;
            this.cbxChoice.SelectedIndexChanged += new System.EventHandler(this.cbxChoice_SelectedIndexChanged);
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.pnlSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlSearch.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSearch.Controls.Add(this.labelEx5);
            this.pnlSearch.Controls.Add(this.rdQueryType);
            this.pnlSearch.Controls.Add(this.txtSechKey);
            this.pnlSearch.Controls.Add(this.btnSech);
            this.pnlSearch.CornerRadius = 8;
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearch.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.pnlSearch.Grp = 1;
            this.pnlSearch.Location = new System.Drawing.Point(374, 0);
            this.pnlSearch.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.pnlSearch.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(422, 50);
            this.pnlSearch.TabIndex = 46;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx5.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.BorderWidth = 1;
            this.labelEx5.ForeColor = System.Drawing.Color.White;
            this.labelEx5.FunckeyHeight = 15;
            this.labelEx5.FuncKeyText = "";
            this.labelEx5.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx5.Location = new System.Drawing.Point(25, 16);
            this.labelEx5.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(53, 12);
            this.labelEx5.TabIndex = 54;
            this.labelEx5.Text = "精确查询";
            // 
            // rdQueryType
            // 
            this.rdQueryType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdQueryType.BackgroundImage")));
            this.rdQueryType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdQueryType.Checked = true;
            this.rdQueryType.Location = new System.Drawing.Point(4, 13);
            this.rdQueryType.Name = "rdQueryType";
            this.rdQueryType.Size = new System.Drawing.Size(15, 15);
            this.rdQueryType.TabIndex = 54;
            this.rdQueryType.TabStop = false;
            this.rdQueryType.Click += new System.EventHandler(this.rdQueryType_Click);
            // 
            // txtSechKey
            // 
            this.txtSechKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSechKey.EnterToTab = false;
            this.txtSechKey.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSechKey.HintText = "按条码、货号、拼音码、辅助码、品名";
            this.txtSechKey.Location = new System.Drawing.Point(96, 9);
            this.txtSechKey.Name = "txtSechKey";
            this.txtSechKey.Size = new System.Drawing.Size(245, 26);
            this.txtSechKey.TabIndex = 9;
            this.txtSechKey.TextHeight = 0;
            this.txtSechKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSechKey_KeyDown);
            // 
            // btnSech
            // 
            this.btnSech.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSech.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(129)))), ((int)(((byte)(9)))));
            this.btnSech.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSech.ForeColor = System.Drawing.Color.White;
            this.btnSech.Location = new System.Drawing.Point(354, 5);
            this.btnSech.Name = "btnSech";
            this.btnSech.Size = new System.Drawing.Size(64, 35);
            this.btnSech.TabIndex = 6;
            this.btnSech.Text = "检 索";
            this.btnSech.UseVisualStyleBackColor = false;
            this.btnSech.Click += new System.EventHandler(this.btnSech_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(0, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(85, 21);
            this.lblTitle.TabIndex = 22;
            this.lblTitle.Text = "选择商品";
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolMain_MouseDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(422, 577);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(234, 21);
            this.label3.TabIndex = 48;
            this.label3.Text = "如需一次选择更多商品，可通过";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(422, 598);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(186, 21);
            this.label4.TabIndex = 49;
            this.label4.Text = "修改左侧每页多少行实现";
            // 
            // FrmSelItemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(873, 678);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelLine4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmSelItemInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择商品";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmSelItemInfo_Load);
            this.Shown += new System.EventHandler(this.FrmSelItemInfo_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSelItemInfo_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).EndInit();
            this.panelLine4.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdbNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdbYes)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdNoPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdYesPrint)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdQueryType)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.DataGridView dgvItemlist;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Panel panel1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
        private System.Windows.Forms.CheckBox chkSelAll;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlSearch;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtSechKey;
        private System.Windows.Forms.Button btnSech;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlLeft;
        private System.Windows.Forms.Label label2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxChoice;
        private MILELOR.Cloud.POS.ControlEx.BtnPageEx btnPageQuery;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New rdbYes;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New rdbNo;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx3;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx4;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New rdNoPrint;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New rdYesPrint;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New rdQueryType;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn fabric;
        private System.Windows.Forms.DataGridViewTextBoxColumn base_fabric;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn brand_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn vip_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_alias;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn stock;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn valid_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn valid_days;
        private System.Windows.Forms.DataGridViewTextBoxColumn brand_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_no_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn maxunit_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sup_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn sup_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_area;
        private System.Windows.Forms.DataGridViewTextBoxColumn maxunit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_saleprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_vipprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgSalePrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn str_memo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn str_memo2;
        private System.Windows.Forms.DataGridViewTextBoxColumn str_memo3;
        private System.Windows.Forms.DataGridViewTextBoxColumn num_memo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn num_memo2;
        private System.Windows.Forms.DataGridViewTextBoxColumn num_memo3;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_itemyear;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_itemsex;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_itemseason;
        private System.Windows.Forms.DataGridViewTextBoxColumn vip_prc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_vipprc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn vip_prc3;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_vipprc3;
        private System.Windows.Forms.DataGridViewTextBoxColumn bar_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_barqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn in_prc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
    }
}
