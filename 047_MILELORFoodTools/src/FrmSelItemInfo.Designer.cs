namespace MILELOR.Food.Tools
{
    partial class FrmSelItemInfo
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdQueryType = new System.Windows.Forms.CheckBox();
            this.btnSech = new System.Windows.Forms.Button();
            this.txtSechKey = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxChoice = new System.Windows.Forms.ComboBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.treeView = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPageQuery = new MILELOR.Food.ControlEx.BtnPageEx();
            this.dgvItemlist = new System.Windows.Forms.DataGridView();
            this.ColSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cls_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.in_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vipdesk_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.house_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.viphouse_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dist_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.togo_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maxunit_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_inprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_distprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_sactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cls_no_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cls_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sup_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sup_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkSelAll = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.cbxChoice);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(938, 60);
            this.panel1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(883, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 46);
            this.label2.TabIndex = 26;
            this.label2.Text = "X";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdQueryType);
            this.panel3.Controls.Add(this.btnSech);
            this.panel3.Controls.Add(this.txtSechKey);
            this.panel3.Location = new System.Drawing.Point(259, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(420, 57);
            this.panel3.TabIndex = 25;
            // 
            // rdQueryType
            // 
            this.rdQueryType.AutoSize = true;
            this.rdQueryType.Checked = true;
            this.rdQueryType.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdQueryType.Location = new System.Drawing.Point(5, 21);
            this.rdQueryType.Name = "rdQueryType";
            this.rdQueryType.Size = new System.Drawing.Size(72, 16);
            this.rdQueryType.TabIndex = 3;
            this.rdQueryType.Text = "精确查询";
            this.rdQueryType.UseVisualStyleBackColor = true;
            this.rdQueryType.Click += new System.EventHandler(this.rdQueryType_Click);
            // 
            // btnSech
            // 
            this.btnSech.BackColor = System.Drawing.Color.FromArgb(12, 140, 255);
            this.btnSech.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSech.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSech.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSech.ForeColor = System.Drawing.Color.White;
            this.btnSech.Location = new System.Drawing.Point(332, 14);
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
            this.txtSechKey.Location = new System.Drawing.Point(89, 18);
            this.txtSechKey.Name = "txtSechKey";
            this.txtSechKey.Size = new System.Drawing.Size(226, 23);
            this.txtSechKey.StrDescription = "按条码、货号、拼音码、品名";
            this.txtSechKey.TabIndex = 1;
            // 
            // cbxChoice
            // 
            this.cbxChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxChoice.FormattingEnabled = true;
            this.cbxChoice.Items.AddRange(new object[] {
            "1- 分类",
            "2- 供应商"});
            this.cbxChoice.Location = new System.Drawing.Point(113, 19);
            this.cbxChoice.Name = "cbxChoice";
            this.cbxChoice.Size = new System.Drawing.Size(121, 20);
            this.cbxChoice.TabIndex = 24;
            this.cbxChoice.SelectedIndexChanged += new System.EventHandler(this.cbxChoice_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(21, 19);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(85, 21);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.Text = "选择商品";
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView.Location = new System.Drawing.Point(0, 60);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(144, 493);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Controls.Add(this.btnPageQuery);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 553);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(938, 65);
            this.panel2.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.RoundedRect;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(250, 120, 9);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(254, 129, 9);
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(766, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 47);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.RoundedRect;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(12, 140, 255);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnOk.ButtonText = "确定";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(649, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 47);
            this.btnOk.TabIndex = 1;
            this.btnOk.TabStop = false;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnPageQuery
            // 
            this.btnPageQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnPageQuery.indexPage = 1;
            this.btnPageQuery.Location = new System.Drawing.Point(66, 23);
            this.btnPageQuery.Name = "btnPageQuery";
            this.btnPageQuery.pageCount = 1;
            this.btnPageQuery.pageSize = 50;
            this.btnPageQuery.Size = new System.Drawing.Size(416, 30);
            this.btnPageQuery.TabIndex = 0;
            // 
            // dgvItemlist
            // 
            this.dgvItemlist.AllowUserToAddRows = false;
            this.dgvItemlist.AllowUserToDeleteRows = false;
            this.dgvItemlist.AllowUserToResizeRows = false;
            this.dgvItemlist.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvItemlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItemlist.ColumnHeadersHeight = 35;
            this.dgvItemlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSeleded,
            this.cls_no,
            this.item_id,
            this.item_name,
            this.item_barcode,
            this.item_subno,
            this.in_prc,
            this.sale_prc,
            this.vipdesk_prc,
            this.house_prc,
            this.viphouse_prc,
            this.dist_prc,
            this.togo_prc,
            this.unit_no,
            this.item_size,
            this.big_barcode,
            this.maxunit_no,
            this.big_inprc,
            this.big_distprc,
            this.unit_sactor,
            this.cls_no_type,
            this.cls_code,
            this.sup_no,
            this.sup_name});
            this.dgvItemlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemlist.EnableHeadersVisualStyles = false;
            this.dgvItemlist.Location = new System.Drawing.Point(144, 60);
            this.dgvItemlist.Name = "dgvItemlist";
            this.dgvItemlist.RowTemplate.Height = 23;
            this.dgvItemlist.Size = new System.Drawing.Size(794, 493);
            this.dgvItemlist.TabIndex = 3;
            // 
            // ColSeleded
            // 
            this.ColSeleded.Frozen = true;
            this.ColSeleded.HeaderText = "";
            this.ColSeleded.Name = "ColSeleded";
            this.ColSeleded.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSeleded.Width = 50;
            // 
            // cls_no
            // 
            this.cls_no.Frozen = true;
            this.cls_no.HeaderText = "序列号";
            this.cls_no.Name = "cls_no";
            this.cls_no.Width = 50;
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle2;
            this.item_name.Frozen = true;
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            // 
            // item_barcode
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_barcode.DefaultCellStyle = dataGridViewCellStyle3;
            this.item_barcode.Frozen = true;
            this.item_barcode.HeaderText = "条码";
            this.item_barcode.Name = "item_barcode";
            // 
            // item_subno
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_subno.DefaultCellStyle = dataGridViewCellStyle4;
            this.item_subno.Frozen = true;
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            this.item_subno.Width = 80;
            // 
            // in_prc
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.in_prc.DefaultCellStyle = dataGridViewCellStyle5;
            this.in_prc.HeaderText = "进价";
            this.in_prc.Name = "in_prc";
            this.in_prc.Width = 80;
            // 
            // sale_prc
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sale_prc.DefaultCellStyle = dataGridViewCellStyle6;
            this.sale_prc.HeaderText = "散台价";
            this.sale_prc.Name = "sale_prc";
            this.sale_prc.Width = 80;
            // 
            // vipdesk_prc
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.vipdesk_prc.DefaultCellStyle = dataGridViewCellStyle7;
            this.vipdesk_prc.HeaderText = "散台会员价";
            this.vipdesk_prc.Name = "vipdesk_prc";
            this.vipdesk_prc.Width = 80;
            // 
            // house_prc
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.house_prc.DefaultCellStyle = dataGridViewCellStyle8;
            this.house_prc.HeaderText = "包房价";
            this.house_prc.Name = "house_prc";
            this.house_prc.Width = 80;
            // 
            // viphouse_prc
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.viphouse_prc.DefaultCellStyle = dataGridViewCellStyle9;
            this.viphouse_prc.HeaderText = "包房会员价";
            this.viphouse_prc.Name = "viphouse_prc";
            this.viphouse_prc.Width = 80;
            // 
            // dist_prc
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dist_prc.DefaultCellStyle = dataGridViewCellStyle10;
            this.dist_prc.HeaderText = "配送价";
            this.dist_prc.Name = "dist_prc";
            this.dist_prc.Width = 80;
            // 
            // togo_prc
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.togo_prc.DefaultCellStyle = dataGridViewCellStyle11;
            this.togo_prc.HeaderText = "外卖价";
            this.togo_prc.Name = "togo_prc";
            this.togo_prc.Width = 80;
            // 
            // unit_no
            // 
            this.unit_no.HeaderText = "单位";
            this.unit_no.Name = "unit_no";
            this.unit_no.Width = 80;
            // 
            // item_size
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_size.DefaultCellStyle = dataGridViewCellStyle12;
            this.item_size.HeaderText = "规格";
            this.item_size.Name = "item_size";
            this.item_size.Width = 80;
            // 
            // big_barcode
            // 
            this.big_barcode.HeaderText = "大件条码";
            this.big_barcode.Name = "big_barcode";
            // 
            // maxunit_no
            // 
            this.maxunit_no.HeaderText = "大单位";
            this.maxunit_no.Name = "maxunit_no";
            this.maxunit_no.Width = 80;
            // 
            // big_inprc
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.big_inprc.DefaultCellStyle = dataGridViewCellStyle13;
            this.big_inprc.HeaderText = "大件进价";
            this.big_inprc.Name = "big_inprc";
            this.big_inprc.Width = 80;
            // 
            // big_distprc
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.big_distprc.DefaultCellStyle = dataGridViewCellStyle14;
            this.big_distprc.HeaderText = "大件配送价";
            this.big_distprc.Name = "big_distprc";
            this.big_distprc.Width = 80;
            // 
            // unit_sactor
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.unit_sactor.DefaultCellStyle = dataGridViewCellStyle15;
            this.unit_sactor.HeaderText = "件内数";
            this.unit_sactor.Name = "unit_sactor";
            this.unit_sactor.Width = 80;
            // 
            // cls_no_type
            // 
            this.cls_no_type.HeaderText = "分类";
            this.cls_no_type.Name = "cls_no_type";
            this.cls_no_type.Visible = false;
            this.cls_no_type.Width = 80;
            // 
            // cls_code
            // 
            this.cls_code.HeaderText = "分类编码";
            this.cls_code.Name = "cls_code";
            this.cls_code.Visible = false;
            // 
            // sup_no
            // 
            this.sup_no.HeaderText = "货商编码";
            this.sup_no.Name = "sup_no";
            this.sup_no.Visible = false;
            // 
            // sup_name
            // 
            this.sup_name.HeaderText = "货商名称";
            this.sup_name.Name = "sup_name";
            // 
            // chkSelAll
            // 
            this.chkSelAll.AutoSize = true;
            this.chkSelAll.Location = new System.Drawing.Point(162, 71);
            this.chkSelAll.Name = "chkSelAll";
            this.chkSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkSelAll.TabIndex = 4;
            this.chkSelAll.UseVisualStyleBackColor = true;
            this.chkSelAll.Click += new System.EventHandler(this.chkSelAll_Click);
            // 
            // FrmSelItemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(938, 618);
            this.Controls.Add(this.chkSelAll);
            this.Controls.Add(this.dgvItemlist);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSelItemInfo";
            this.Text = "FrmSelItemInfo";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmSelItemInfo_Load);
            this.Shown += new System.EventHandler(this.FrmSelItemInfo_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbxChoice;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnSech;
        private MILELOR.Food.ControlEx.TextBoxEx txtSechKey;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgvItemlist;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.BtnPageEx btnPageQuery;
        private System.Windows.Forms.CheckBox rdQueryType;
        private System.Windows.Forms.CheckBox chkSelAll;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn in_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn vipdesk_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn house_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn viphouse_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn dist_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn togo_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn maxunit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_inprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_distprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_sactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_no_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn sup_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn sup_name;
    }
}
