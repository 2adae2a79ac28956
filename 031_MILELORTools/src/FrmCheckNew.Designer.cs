namespace MILELOR.Tools
{
    partial class FrmCheckNew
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCheckNew));
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvItemlist = new System.Windows.Forms.DataGridView();
            this.ColSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSoft_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSub_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBar_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSalePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDisPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbBranch = new System.Windows.Forms.ComboBox();
            this.chkstopgoods = new System.Windows.Forms.CheckBox();
            this.labelEx4 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.chkDownNo = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.labelEx3 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.chkDownYes = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnUpload = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPageQuery = new MILELOR.Cloud.POS.ControlEx.BtnPage1New();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.treeView = new MILELOR.Cloud.POS.ControlEx.TreeViewEx();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnMax = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnMin = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelLine9.SuspendLayout();
            this.panelLine4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).BeginInit();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownYes)).BeginInit();
            this.panelLine5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.panelLine2.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.panelLine8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.panelLine7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMax)).BeginInit();
            this.panelLine6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMin)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLine9
            // 
            this.panelLine9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine9.Controls.Add(this.panelLine4);
            this.panelLine9.Controls.Add(this.panelLine3);
            this.panelLine9.Controls.Add(this.panelLine5);
            this.panelLine9.CornerRadius = 8;
            this.panelLine9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine9.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLine9.Grp = 1;
            this.panelLine9.Location = new System.Drawing.Point(230, 55);
            this.panelLine9.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(794, 713);
            this.panelLine9.TabIndex = 3;
            // 
            // panelLine4
            // 
            this.panelLine4.BackColor = System.Drawing.Color.White;
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.dgvItemlist);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine4.GotColor = System.Drawing.Color.White;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 134);
            this.panelLine4.LostColor = System.Drawing.Color.White;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(794, 500);
            this.panelLine4.TabIndex = 3;
            // 
            // dgvItemlist
            // 
            this.dgvItemlist.AllowUserToAddRows = false;
            this.dgvItemlist.AllowUserToDeleteRows = false;
            this.dgvItemlist.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.dgvItemlist.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItemlist.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvItemlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItemlist.ColumnHeadersHeight = 35;
            this.dgvItemlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSeleded,
            this.col_no,
            this.ColSoft_id,
            this.ColItem_flag,
            this.ColItem_id,
            this.ColItem_Name,
            this.ColSub_no,
            this.ColBar_code,
            this.ColSize,
            this.ColUnit,
            this.ColStock,
            this.ColInPrice,
            this.ColSalePrice,
            this.ColDisPrice,
            this.ColClsNo});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItemlist.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItemlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemlist.EnableHeadersVisualStyles = false;
            this.dgvItemlist.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.dgvItemlist.Location = new System.Drawing.Point(0, 0);
            this.dgvItemlist.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvItemlist.MultiSelect = false;
            this.dgvItemlist.Name = "dgvItemlist";
            this.dgvItemlist.ReadOnly = true;
            this.dgvItemlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvItemlist.RowHeadersVisible = false;
            this.dgvItemlist.RowHeadersWidth = 50;
            this.dgvItemlist.RowTemplate.Height = 30;
            this.dgvItemlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemlist.Size = new System.Drawing.Size(794, 500);
            this.dgvItemlist.TabIndex = 16;
            // 
            // ColSeleded
            // 
            this.ColSeleded.HeaderText = "选择";
            this.ColSeleded.Name = "ColSeleded";
            this.ColSeleded.ReadOnly = true;
            this.ColSeleded.Visible = false;
            this.ColSeleded.Width = 50;
            // 
            // col_no
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.col_no.DefaultCellStyle = dataGridViewCellStyle5;
            this.col_no.HeaderText = "序列";
            this.col_no.Name = "col_no";
            this.col_no.ReadOnly = true;
            this.col_no.Width = 50;
            // 
            // ColSoft_id
            // 
            this.ColSoft_id.HeaderText = "企业ID";
            this.ColSoft_id.Name = "ColSoft_id";
            this.ColSoft_id.ReadOnly = true;
            this.ColSoft_id.Visible = false;
            // 
            // ColItem_flag
            // 
            this.ColItem_flag.HeaderText = "ColItem_flag";
            this.ColItem_flag.Name = "ColItem_flag";
            this.ColItem_flag.ReadOnly = true;
            this.ColItem_flag.Visible = false;
            // 
            // ColItem_id
            // 
            this.ColItem_id.HeaderText = "商品内部码";
            this.ColItem_id.Name = "ColItem_id";
            this.ColItem_id.ReadOnly = true;
            this.ColItem_id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColItem_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColItem_id.Visible = false;
            // 
            // ColItem_Name
            // 
            this.ColItem_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColItem_Name.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColItem_Name.HeaderText = "商品名称";
            this.ColItem_Name.MinimumWidth = 100;
            this.ColItem_Name.Name = "ColItem_Name";
            this.ColItem_Name.ReadOnly = true;
            // 
            // ColSub_no
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColSub_no.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColSub_no.HeaderText = "货号";
            this.ColSub_no.Name = "ColSub_no";
            this.ColSub_no.ReadOnly = true;
            this.ColSub_no.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSub_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColBar_code
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColBar_code.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColBar_code.HeaderText = "条码";
            this.ColBar_code.Name = "ColBar_code";
            this.ColBar_code.ReadOnly = true;
            // 
            // ColSize
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColSize.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColSize.HeaderText = "规格";
            this.ColSize.Name = "ColSize";
            this.ColSize.ReadOnly = true;
            // 
            // ColUnit
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColUnit.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColUnit.HeaderText = "单位";
            this.ColUnit.Name = "ColUnit";
            this.ColUnit.ReadOnly = true;
            // 
            // ColStock
            // 
            this.ColStock.HeaderText = "库存数";
            this.ColStock.Name = "ColStock";
            this.ColStock.ReadOnly = true;
            // 
            // ColInPrice
            // 
            this.ColInPrice.HeaderText = "进价";
            this.ColInPrice.Name = "ColInPrice";
            this.ColInPrice.ReadOnly = true;
            this.ColInPrice.Visible = false;
            // 
            // ColSalePrice
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColSalePrice.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColSalePrice.HeaderText = "售价";
            this.ColSalePrice.Name = "ColSalePrice";
            this.ColSalePrice.ReadOnly = true;
            // 
            // ColDisPrice
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDisPrice.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColDisPrice.HeaderText = "促销价";
            this.ColDisPrice.Name = "ColDisPrice";
            this.ColDisPrice.ReadOnly = true;
            // 
            // ColClsNo
            // 
            this.ColClsNo.HeaderText = "类别";
            this.ColClsNo.Name = "ColClsNo";
            this.ColClsNo.ReadOnly = true;
            this.ColClsNo.Visible = false;
            // 
            // panelLine3
            // 
            this.panelLine3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.btnQuery);
            this.panelLine3.Controls.Add(this.label2);
            this.panelLine3.Controls.Add(this.cmbBranch);
            this.panelLine3.Controls.Add(this.chkstopgoods);
            this.panelLine3.Controls.Add(this.labelEx4);
            this.panelLine3.Controls.Add(this.chkDownNo);
            this.panelLine3.Controls.Add(this.labelEx3);
            this.panelLine3.Controls.Add(this.chkDownYes);
            this.panelLine3.Controls.Add(this.labelEx2);
            this.panelLine3.Controls.Add(this.label1);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 0);
            this.panelLine3.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(794, 134);
            this.panelLine3.TabIndex = 2;
            this.panelLine3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolMain_MouseDown);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(140)))), ((int)(((byte)(255)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnQuery.ButtonText = "查询";
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(730, 85);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(60, 40);
            this.btnQuery.TabIndex = 31;
            this.btnQuery.TabStop = false;
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(455, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "仓库：";
            // 
            // cmbBranch
            // 
            this.cmbBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBranch.FormattingEnabled = true;
            this.cmbBranch.Location = new System.Drawing.Point(504, 93);
            this.cmbBranch.Name = "cmbBranch";
            this.cmbBranch.Size = new System.Drawing.Size(208, 25);
            this.cmbBranch.TabIndex = 29;
            // 
            // chkstopgoods
            // 
            this.chkstopgoods.AutoSize = true;
            this.chkstopgoods.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.chkstopgoods.Location = new System.Drawing.Point(301, 93);
            this.chkstopgoods.Name = "chkstopgoods";
            this.chkstopgoods.Size = new System.Drawing.Size(140, 24);
            this.chkstopgoods.TabIndex = 27;
            this.chkstopgoods.Text = "是否查询停用商品";
            this.chkstopgoods.UseVisualStyleBackColor = true;
            this.chkstopgoods.CheckedChanged += new System.EventHandler(this.chkstopgoods_CheckedChanged);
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
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx4.FunckeyHeight = 15;
            this.labelEx4.FuncKeyText = "";
            this.labelEx4.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx4.Location = new System.Drawing.Point(259, 94);
            this.labelEx4.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(23, 20);
            this.labelEx4.TabIndex = 26;
            this.labelEx4.Text = "否";
            // 
            // chkDownNo
            // 
            this.chkDownNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDownNo.BackgroundImage")));
            this.chkDownNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkDownNo.Checked = true;
            this.chkDownNo.Location = new System.Drawing.Point(224, 94);
            this.chkDownNo.Name = "chkDownNo";
            this.chkDownNo.Size = new System.Drawing.Size(25, 23);
            this.chkDownNo.TabIndex = 25;
            this.chkDownNo.TabStop = false;
            this.chkDownNo.Click += new System.EventHandler(this.chkDownNo_Click);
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
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx3.FunckeyHeight = 15;
            this.labelEx3.FuncKeyText = "";
            this.labelEx3.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx3.Location = new System.Drawing.Point(168, 94);
            this.labelEx3.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(23, 20);
            this.labelEx3.TabIndex = 24;
            this.labelEx3.Text = "是";
            // 
            // chkDownYes
            // 
            this.chkDownYes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDownYes.BackgroundImage")));
            this.chkDownYes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkDownYes.Checked = false;
            this.chkDownYes.Location = new System.Drawing.Point(133, 94);
            this.chkDownYes.Name = "chkDownYes";
            this.chkDownYes.Size = new System.Drawing.Size(25, 23);
            this.chkDownYes.TabIndex = 23;
            this.chkDownYes.TabStop = false;
            this.chkDownYes.Click += new System.EventHandler(this.chkDownYes_Click);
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
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(6, 94);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(110, 20);
            this.labelEx2.TabIndex = 22;
            this.labelEx2.Text = "是否下载库存数:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(569, 80);
            this.label1.TabIndex = 21;
            this.label1.Text = "注意事项 \r\n          设备支持：仅支持BW-757和BW-767盘点机   \r\n          下发数据：可以根据商品类别进行数据下发，选择分类【全部】则下发所有数据；\r\n          上传数据：上传完数据之后必须到软件后台【库存->盘点录入】模块引用上传数据；";
            // 
            // panelLine5
            // 
            this.panelLine5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.btnUpload);
            this.panelLine5.Controls.Add(this.btnOk);
            this.panelLine5.Controls.Add(this.btnCancel);
            this.panelLine5.Controls.Add(this.btnPageQuery);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine5.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(0, 634);
            this.panelLine5.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(794, 79);
            this.panelLine5.TabIndex = 4;
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpload.BorderColor = System.Drawing.Color.Transparent;
            this.btnUpload.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpload.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnUpload.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(140)))), ((int)(((byte)(255)))));
            this.btnUpload.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnUpload.ButtonText = "获取盘点机数据并上传";
            this.btnUpload.CornerRadius = 8;
            this.btnUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpload.EnterColor = System.Drawing.Color.Green;
            this.btnUpload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUpload.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnUpload.Grp = 2;
            this.btnUpload.HotKey = "";
            this.btnUpload.IsPay = "0";
            this.btnUpload.Location = new System.Drawing.Point(444, 12);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(100, 50);
            this.btnUpload.TabIndex = 3;
            this.btnUpload.TabStop = false;
            this.btnUpload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(140)))), ((int)(((byte)(255)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnOk.ButtonText = "下发盘点机";
            this.btnOk.CornerRadius = 8;
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.EnterColor = System.Drawing.Color.Green;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new System.Drawing.Point(564, 12);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 50);
            this.btnOk.TabIndex = 2;
            this.btnOk.TabStop = false;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(120)))), ((int)(((byte)(9)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(129)))), ((int)(((byte)(9)))));
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(684, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 50);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPageQuery
            // 
            this.btnPageQuery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.btnPageQuery.indexPage = 1;
            this.btnPageQuery.Location = new System.Drawing.Point(3, 6);
            this.btnPageQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPageQuery.Name = "btnPageQuery";
            this.btnPageQuery.pageCount = 1;
            this.btnPageQuery.pageSize = 25;
            this.btnPageQuery.Size = new System.Drawing.Size(438, 72);
            this.btnPageQuery.TabIndex = 0;
            // 
            // panelLine2
            // 
            this.panelLine2.BackColor = System.Drawing.Color.White;
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.treeView);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine2.GotColor = System.Drawing.Color.White;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 55);
            this.panelLine2.LostColor = System.Drawing.Color.White;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(230, 713);
            this.panelLine2.TabIndex = 1;
            // 
            // treeView
            // 
            this.treeView.BackColor = System.Drawing.Color.White;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeView.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.treeView.FullRowSelect = true;
            this.treeView.HideSelection = false;
            this.treeView.IsShowByCustomModel = true;
            this.treeView.IsShowTip = false;
            this.treeView.ItemHeight = 50;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.LstTips = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("treeView.LstTips")));
            this.treeView.Name = "treeView";
            this.treeView.NodeBackgroundColor = System.Drawing.Color.White;
            this.treeView.NodeDownPic = ((System.Drawing.Image)(resources.GetObject("treeView.NodeDownPic")));
            this.treeView.NodeForeColor = System.Drawing.Color.Black;
            this.treeView.NodeHeight = 50;
            this.treeView.NodeIsShowSplitLine = false;
            this.treeView.NodeSelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.treeView.NodeSelectedForeColor = System.Drawing.Color.Black;
            this.treeView.NodeSplitLineColor = System.Drawing.Color.White;
            this.treeView.NodeUpPic = ((System.Drawing.Image)(resources.GetObject("treeView.NodeUpPic")));
            this.treeView.ParentNodeCanSelect = true;
            this.treeView.ShowLines = false;
            this.treeView.ShowPlusMinus = false;
            this.treeView.ShowRootLines = false;
            this.treeView.Size = new System.Drawing.Size(230, 713);
            this.treeView.SpaceNum = 6;
            this.treeView.TabIndex = 0;
            this.treeView.TipFont = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.treeView.TipImage = ((System.Drawing.Image)(resources.GetObject("treeView.TipImage")));
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.panelLine8);
            this.panelLine1.Controls.Add(this.panelLine7);
            this.panelLine1.Controls.Add(this.panelLine6);
            this.panelLine1.Controls.Add(this.labelEx1);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(1024, 55);
            this.panelLine1.TabIndex = 0;
            this.panelLine1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolMain_MouseDown);
            // 
            // panelLine8
            // 
            this.panelLine8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine8.Controls.Add(this.btnClose);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.panelLine8.Grp = 1;
            this.panelLine8.Location = new System.Drawing.Point(981, 12);
            this.panelLine8.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(31, 30);
            this.panelLine8.TabIndex = 29;
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelLine7
            // 
            this.panelLine7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLine7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine7.Controls.Add(this.btnMax);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.panelLine7.Grp = 1;
            this.panelLine7.Location = new System.Drawing.Point(933, 11);
            this.panelLine7.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(42, 34);
            this.panelLine7.TabIndex = 28;
            // 
            // btnMax
            // 
            this.btnMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMax.BackgroundImage")));
            this.btnMax.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnMax.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMax.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnMax.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.btnMax.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnMax.ButtonText = "";
            this.btnMax.CornerRadius = 8;
            this.btnMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMax.EnterColor = System.Drawing.Color.Green;
            this.btnMax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMax.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnMax.Grp = 2;
            this.btnMax.HotKey = "";
            this.btnMax.IsPay = "0";
            this.btnMax.Location = new System.Drawing.Point(8, 4);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(30, 24);
            this.btnMax.TabIndex = 3;
            this.btnMax.TabStop = false;
            this.btnMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // panelLine6
            // 
            this.panelLine6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLine6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine6.Controls.Add(this.btnMin);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(901, 19);
            this.panelLine6.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(26, 18);
            this.panelLine6.TabIndex = 27;
            this.panelLine6.Visible = false;
            // 
            // btnMin
            // 
            this.btnMin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMin.BackgroundImage")));
            this.btnMin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnMin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMin.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnMin.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.btnMin.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnMin.ButtonText = "";
            this.btnMin.CornerRadius = 8;
            this.btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMin.EnterColor = System.Drawing.Color.Green;
            this.btnMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMin.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnMin.Grp = 2;
            this.btnMin.HotKey = "";
            this.btnMin.IsPay = "0";
            this.btnMin.Location = new System.Drawing.Point(3, 3);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(20, 4);
            this.btnMin.TabIndex = 2;
            this.btnMin.TabStop = false;
            this.btnMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMin.Visible = false;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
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
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(22, 15);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(172, 27);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "下发上传盘点数据";
            // 
            // FrmCheckNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelLine9);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine1);
            this.Name = "FrmCheckNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmCheckNew";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmCheckNew_Load);
            this.panelLine9.ResumeLayout(false);
            this.panelLine4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).EndInit();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownYes)).EndInit();
            this.panelLine5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.panelLine8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.panelLine7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMax)).EndInit();
            this.panelLine6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMin)).EndInit();
            this.ResumeLayout(false);

        }

        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnMax;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnMin;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private MILELOR.Cloud.POS.ControlEx.BtnPage1New btnPageQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
        private System.Windows.Forms.DataGridView dgvItemlist;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        private System.Windows.Forms.Label label1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx4;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New chkDownNo;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx3;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New chkDownYes;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnUpload;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine7;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine9;
        private MILELOR.Cloud.POS.ControlEx.TreeViewEx treeView;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSoft_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSub_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBar_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColInPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSalePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDisPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClsNo;
        private System.Windows.Forms.CheckBox chkstopgoods;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQuery;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbBranch;
    }
}
