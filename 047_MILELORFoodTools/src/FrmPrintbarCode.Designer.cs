namespace MILELOR.Food.Tools
{
    partial class FrmPrintbarCode
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region 控件变量
        /// <summary>
        /// 工具条
        /// </summary>
        private System.Windows.Forms.ToolStrip toolMain;


        #region 工具条
        private System.Windows.Forms.ToolStripButton toolSelItem;

        private System.Windows.Forms.ToolStripButton toolDel;

        private System.Windows.Forms.ToolStripDropDownButton toolNewPrint;
        private System.Windows.Forms.ToolStripMenuItem tooltxtNewPrint;
        private System.Windows.Forms.ToolStripMenuItem tooltxtNewpreView;
        private System.Windows.Forms.ToolStripMenuItem toolNewDesign;

        #endregion

        #endregion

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
            this.toolMain = new System.Windows.Forms.ToolStrip();
            this.toolSelItem = new System.Windows.Forms.ToolStripButton();
            this.toolDel = new System.Windows.Forms.ToolStripButton();
            this.toolNewPrint = new System.Windows.Forms.ToolStripDropDownButton();
            this.tooltxtNewPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tooltxtNewpreView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolNewDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdQueryType = new System.Windows.Forms.CheckBox();
            this.btnSech = new System.Windows.Forms.Button();
            this.txtSechKey = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.DGItem = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.chkSelAll = new System.Windows.Forms.CheckBox();
            this.Col_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSeled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cls_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sup_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sup_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgSalePrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_prcOld = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.in_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vipdesk_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.house_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.viphouse_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.distprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.togo_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_saleprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_vipdesk_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_house_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_viphouse_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_dist_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_togo_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_sactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_saleprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_vipdesk_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_house_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_viphouse_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_distprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_togo_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bigUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGItem)).BeginInit();
            this.SuspendLayout();
            // 
            // toolMain
            // 
            this.toolMain.AutoSize = false;
            this.toolMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.toolMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSelItem,
            this.toolDel,
            this.toolNewPrint});
            this.toolMain.Location = new System.Drawing.Point(0, 0);
            this.toolMain.Name = "toolMain";
            this.toolMain.Size = new System.Drawing.Size(984, 100);
            this.toolMain.TabIndex = 0;
            this.toolMain.Text = "toolStrip1";
            // 
            // toolSelItem
            // 
            this.toolSelItem.ForeColor = System.Drawing.Color.White;
            this.toolSelItem.Image = global::MILELOR.Food.Tools.Properties.Resources.选择商品;
            this.toolSelItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolSelItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSelItem.Name = "toolSelItem";
            this.toolSelItem.Size = new System.Drawing.Size(60, 97);
            this.toolSelItem.Text = "选择商品";
            this.toolSelItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSelItem.Click += new System.EventHandler(this.toolSelItem_Click);
            // 
            // toolDel
            // 
            this.toolDel.ForeColor = System.Drawing.Color.White;
            this.toolDel.Image = global::MILELOR.Food.Tools.Properties.Resources.删除;
            this.toolDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDel.Name = "toolDel";
            this.toolDel.Size = new System.Drawing.Size(54, 97);
            this.toolDel.Text = " 删 除 ";
            this.toolDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolDel.Click += new System.EventHandler(this.toolDel_Click);
            // 
            // toolNewPrint
            // 
            this.toolNewPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooltxtNewPrint,
            this.tooltxtNewpreView,
            this.toolNewDesign});
            this.toolNewPrint.ForeColor = System.Drawing.Color.White;
            this.toolNewPrint.Image = global::MILELOR.Food.Tools.Properties.Resources.新打印;
            this.toolNewPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolNewPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNewPrint.Name = "toolNewPrint";
            this.toolNewPrint.Size = new System.Drawing.Size(63, 97);
            this.toolNewPrint.Text = "打印";
            this.toolNewPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolNewPrint.ToolTipText = "打印";
            // 
            // tooltxtNewPrint
            // 
            this.tooltxtNewPrint.Name = "tooltxtNewPrint";
            this.tooltxtNewPrint.Size = new System.Drawing.Size(180, 22);
            this.tooltxtNewPrint.Text = "打印";
            this.tooltxtNewPrint.Click += new System.EventHandler(this.tooltxtNewPrint_Click);
            // 
            // tooltxtNewpreView
            // 
            this.tooltxtNewpreView.Name = "tooltxtNewpreView";
            this.tooltxtNewpreView.Size = new System.Drawing.Size(180, 22);
            this.tooltxtNewpreView.Text = "打印预览";
            this.tooltxtNewpreView.Click += new System.EventHandler(this.tooltxtNewpreView_Click);
            // 
            // toolNewDesign
            // 
            this.toolNewDesign.Name = "toolNewDesign";
            this.toolNewDesign.Size = new System.Drawing.Size(180, 22);
            this.toolNewDesign.Text = "设计模板";
            this.toolNewDesign.Click += new System.EventHandler(this.toolNewDesign_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.panel1.Controls.Add(this.cmbModel);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(382, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(245, 78);
            this.panel1.TabIndex = 1;
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Location = new System.Drawing.Point(60, 28);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(147, 20);
            this.cmbModel.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(13, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "模板：";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 100);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(984, 64);
            this.panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdQueryType);
            this.panel3.Controls.Add(this.btnSech);
            this.panel3.Controls.Add(this.txtSechKey);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(420, 64);
            this.panel3.TabIndex = 0;
            // 
            // rdQueryType
            // 
            this.rdQueryType.AutoSize = true;
            this.rdQueryType.Checked = true;
            this.rdQueryType.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdQueryType.Location = new System.Drawing.Point(11, 28);
            this.rdQueryType.Name = "rdQueryType";
            this.rdQueryType.Size = new System.Drawing.Size(72, 16);
            this.rdQueryType.TabIndex = 4;
            this.rdQueryType.Text = "精确查询";
            this.rdQueryType.UseVisualStyleBackColor = true;
            this.rdQueryType.Click += new System.EventHandler(this.rdQueryType_Click);
            // 
            // btnSech
            // 
            this.btnSech.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.btnSech.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSech.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSech.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSech.ForeColor = System.Drawing.Color.White;
            this.btnSech.Location = new System.Drawing.Point(332, 21);
            this.btnSech.Name = "btnSech";
            this.btnSech.Size = new System.Drawing.Size(75, 31);
            this.btnSech.TabIndex = 2;
            this.btnSech.Text = "检索";
            this.btnSech.UseVisualStyleBackColor = false;
            this.btnSech.Click += new System.EventHandler(this.btnSech_Click);
            // 
            // txtSechKey
            // 
            this.txtSechKey.EnterToTab = false;
            this.txtSechKey.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSechKey.Location = new System.Drawing.Point(89, 25);
            this.txtSechKey.Name = "txtSechKey";
            this.txtSechKey.Size = new System.Drawing.Size(226, 23);
            this.txtSechKey.StrDescription = "按条码、货号、拼音码、品名";
            this.txtSechKey.TabIndex = 1;
            // 
            // DGItem
            // 
            this.DGItem.AllowUserToAddRows = false;
            this.DGItem.AllowUserToResizeColumns = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DGItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DGItem.BackgroundColor = System.Drawing.Color.White;
            this.DGItem.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DGItem.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DGItem.ColumnHeadersHeight = 35;
            this.DGItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_No,
            this.ColSeled,
            this.item_id,
            this.item_name,
            this.item_size,
            this.cls_no,
            this.item_barcode,
            this.item_subno,
            this.sup_no,
            this.sup_name,
            this.unit_no,
            this.orgUnit,
            this.sale_prc,
            this.orgSalePrc,
            this.sale_prcOld,
            this.in_prc,
            this.vipdesk_prc,
            this.house_prc,
            this.viphouse_prc,
            this.distprc,
            this.togo_prc,
            this.small_saleprc,
            this.small_vipdesk_prc,
            this.small_house_prc,
            this.small_viphouse_prc,
            this.small_dist_prc,
            this.small_togo_prc,
            this.small_barcode,
            this.big_barcode,
            this.unit_sactor,
            this.big_saleprc,
            this.big_vipdesk_prc,
            this.big_house_prc,
            this.big_viphouse_prc,
            this.big_distprc,
            this.big_togo_prc,
            this.bigUnit});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGItem.DefaultCellStyle = dataGridViewCellStyle3;
            this.DGItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DGItem.EnableHeadersVisualStyles = false;
            this.DGItem.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.DGItem.Location = new System.Drawing.Point(0, 164);
            this.DGItem.MultiSelect = false;
            this.DGItem.Name = "DGItem";
            this.DGItem.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGItem.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.DGItem.RowHeadersVisible = false;
            this.DGItem.RowHeadersWidth = 50;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            this.DGItem.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.DGItem.RowTemplate.Height = 23;
            this.DGItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGItem.Size = new System.Drawing.Size(984, 419);
            this.DGItem.TabIndex = 4;
            this.DGItem.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGItem_CellContentClick);
            this.DGItem.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DGItem_EditingControlShowing);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(897, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 46);
            this.label2.TabIndex = 2;
            this.label2.Text = "X";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // chkSelAll
            // 
            this.chkSelAll.AutoSize = true;
            this.chkSelAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelAll.Checked = true;
            this.chkSelAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelAll.Location = new System.Drawing.Point(78, 176);
            this.chkSelAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkSelAll.Name = "chkSelAll";
            this.chkSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkSelAll.TabIndex = 32;
            this.chkSelAll.UseVisualStyleBackColor = false;
            this.chkSelAll.Click += new System.EventHandler(this.chkSelAll_Click);
            // 
            // Col_No
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Col_No.DefaultCellStyle = dataGridViewCellStyle6;
            this.Col_No.Frozen = true;
            this.Col_No.HeaderText = "序号";
            this.Col_No.Name = "Col_No";
            this.Col_No.Width = 40;
            // 
            // ColSeled
            // 
            this.ColSeled.Frozen = true;
            this.ColSeled.HeaderText = "";
            this.ColSeled.Name = "ColSeled";
            this.ColSeled.Width = 50;
            // 
            // item_id
            // 
            this.item_id.HeaderText = "item_id";
            this.item_id.Name = "item_id";
            this.item_id.Visible = false;
            // 
            // item_name
            // 
            this.item_name.Frozen = true;
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            this.item_name.Width = 200;
            // 
            // item_size
            // 
            this.item_size.HeaderText = "规格";
            this.item_size.Name = "item_size";
            // 
            // cls_no
            // 
            this.cls_no.HeaderText = "cls_no";
            this.cls_no.Name = "cls_no";
            this.cls_no.Visible = false;
            // 
            // item_barcode
            // 
            this.item_barcode.HeaderText = "条码";
            this.item_barcode.Name = "item_barcode";
            // 
            // item_subno
            // 
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            // 
            // sup_no
            // 
            this.sup_no.HeaderText = "sup_no";
            this.sup_no.Name = "sup_no";
            this.sup_no.Visible = false;
            // 
            // sup_name
            // 
            this.sup_name.HeaderText = "货商";
            this.sup_name.Name = "sup_name";
            // 
            // unit_no
            // 
            this.unit_no.HeaderText = "单位";
            this.unit_no.Name = "unit_no";
            this.unit_no.Width = 80;
            // 
            // orgUnit
            // 
            this.orgUnit.HeaderText = "orgUnit";
            this.orgUnit.Name = "orgUnit";
            this.orgUnit.Visible = false;
            // 
            // sale_prc
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sale_prc.DefaultCellStyle = dataGridViewCellStyle7;
            this.sale_prc.HeaderText = "售价";
            this.sale_prc.Name = "sale_prc";
            this.sale_prc.Width = 80;
            // 
            // orgSalePrc
            // 
            this.orgSalePrc.HeaderText = "orgSalePrc";
            this.orgSalePrc.Name = "orgSalePrc";
            this.orgSalePrc.Visible = false;
            // 
            // sale_prcOld
            // 
            this.sale_prcOld.HeaderText = "sale_prcOld";
            this.sale_prcOld.Name = "sale_prcOld";
            this.sale_prcOld.Visible = false;
            // 
            // in_prc
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.in_prc.DefaultCellStyle = dataGridViewCellStyle8;
            this.in_prc.HeaderText = "进价";
            this.in_prc.Name = "in_prc";
            this.in_prc.Width = 80;
            // 
            // vipdesk_prc
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.vipdesk_prc.DefaultCellStyle = dataGridViewCellStyle9;
            this.vipdesk_prc.HeaderText = "散台价";
            this.vipdesk_prc.Name = "vipdesk_prc";
            this.vipdesk_prc.Width = 80;
            // 
            // house_prc
            // 
            this.house_prc.HeaderText = "包房价";
            this.house_prc.Name = "house_prc";
            this.house_prc.Width = 80;
            // 
            // viphouse_prc
            // 
            this.viphouse_prc.HeaderText = "会员包房价";
            this.viphouse_prc.Name = "viphouse_prc";
            this.viphouse_prc.Width = 80;
            // 
            // distprc
            // 
            this.distprc.HeaderText = "配送价";
            this.distprc.Name = "distprc";
            this.distprc.Width = 80;
            // 
            // togo_prc
            // 
            this.togo_prc.HeaderText = "外卖价";
            this.togo_prc.Name = "togo_prc";
            this.togo_prc.Width = 80;
            // 
            // small_saleprc
            // 
            this.small_saleprc.HeaderText = "小单位售价";
            this.small_saleprc.Name = "small_saleprc";
            this.small_saleprc.Visible = false;
            // 
            // small_vipdesk_prc
            // 
            this.small_vipdesk_prc.HeaderText = "small_vipdesk_prc";
            this.small_vipdesk_prc.Name = "small_vipdesk_prc";
            this.small_vipdesk_prc.Visible = false;
            // 
            // small_house_prc
            // 
            this.small_house_prc.HeaderText = "small_house_prc";
            this.small_house_prc.Name = "small_house_prc";
            this.small_house_prc.Visible = false;
            // 
            // small_viphouse_prc
            // 
            this.small_viphouse_prc.HeaderText = "small_viphouse_prc";
            this.small_viphouse_prc.Name = "small_viphouse_prc";
            this.small_viphouse_prc.Visible = false;
            // 
            // small_dist_prc
            // 
            this.small_dist_prc.HeaderText = "small_dist_prc";
            this.small_dist_prc.Name = "small_dist_prc";
            this.small_dist_prc.Visible = false;
            // 
            // small_togo_prc
            // 
            this.small_togo_prc.HeaderText = "small_togo_prc";
            this.small_togo_prc.Name = "small_togo_prc";
            this.small_togo_prc.Visible = false;
            // 
            // small_barcode
            // 
            this.small_barcode.HeaderText = "small_barcode";
            this.small_barcode.Name = "small_barcode";
            this.small_barcode.Visible = false;
            // 
            // big_barcode
            // 
            this.big_barcode.HeaderText = "大件条码";
            this.big_barcode.Name = "big_barcode";
            // 
            // unit_sactor
            // 
            this.unit_sactor.HeaderText = "件内数";
            this.unit_sactor.Name = "unit_sactor";
            // 
            // big_saleprc
            // 
            this.big_saleprc.HeaderText = "大件售价";
            this.big_saleprc.Name = "big_saleprc";
            this.big_saleprc.Visible = false;
            // 
            // big_vipdesk_prc
            // 
            this.big_vipdesk_prc.HeaderText = "大件散台价";
            this.big_vipdesk_prc.Name = "big_vipdesk_prc";
            this.big_vipdesk_prc.Visible = false;
            // 
            // big_house_prc
            // 
            this.big_house_prc.HeaderText = "大件包房价";
            this.big_house_prc.Name = "big_house_prc";
            this.big_house_prc.Visible = false;
            // 
            // big_viphouse_prc
            // 
            this.big_viphouse_prc.HeaderText = "大件会员包房价";
            this.big_viphouse_prc.Name = "big_viphouse_prc";
            this.big_viphouse_prc.Visible = false;
            // 
            // big_distprc
            // 
            this.big_distprc.HeaderText = "大件配送价";
            this.big_distprc.Name = "big_distprc";
            this.big_distprc.Visible = false;
            // 
            // big_togo_prc
            // 
            this.big_togo_prc.HeaderText = "大件外卖价";
            this.big_togo_prc.Name = "big_togo_prc";
            this.big_togo_prc.Visible = false;
            // 
            // bigUnit
            // 
            this.bigUnit.HeaderText = "bigUnit";
            this.bigUnit.Name = "bigUnit";
            this.bigUnit.Visible = false;
            // 
            // FrmPrintbarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 583);
            this.Controls.Add(this.chkSelAll);
            this.Controls.Add(this.DGItem);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmPrintbarCode";
            this.Text = "FrmPrintbarCode";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmPrintbarCode_Load);
            this.toolMain.ResumeLayout(false);
            this.toolMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbModel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private MILELOR.Food.ControlEx.TextBoxEx txtSechKey;
        private System.Windows.Forms.Button btnSech;
        private System.Windows.Forms.DataGridView DGItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox rdQueryType;
        private System.Windows.Forms.CheckBox chkSelAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_No;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSeled;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn sup_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn sup_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgSalePrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_prcOld;
        private System.Windows.Forms.DataGridViewTextBoxColumn in_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn vipdesk_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn house_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn viphouse_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn distprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn togo_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_saleprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_vipdesk_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_house_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_viphouse_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_dist_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_togo_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_sactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_saleprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_vipdesk_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_house_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_viphouse_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_distprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_togo_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn bigUnit;


    }
}
