namespace MILELOR.Food.POS
{
    partial class FrmItemInfo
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
            this.dgvItemlist = new System.Windows.Forms.DataGridView();
            this.ColItem_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSub_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Colitem_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVip_Prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSalePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Colin_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBar_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.treeView = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSechKey = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnSech = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnUpPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblPageIndex = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPageSize = new System.Windows.Forms.TextBox();
            this.trmFocus = new System.Windows.Forms.Timer(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKey = new MILELOR.Food.ControlEx.ButtonForImage();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSech)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpPage)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(796, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(760, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "查看商品信息";
            // 
            // dgvItemlist
            // 
            this.dgvItemlist.AllowUserToAddRows = false;
            this.dgvItemlist.AllowUserToDeleteRows = false;
            this.dgvItemlist.AllowUserToResizeColumns = false;
            this.dgvItemlist.AllowUserToResizeRows = false;
            this.dgvItemlist.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvItemlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItemlist.ColumnHeadersHeight = 35;
            this.dgvItemlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColItem_id,
            this.ColSeleded,
            this.col_no,
            this.ColSub_no,
            this.Col_barcode,
            this.ColItem_Name,
            this.ColUnit,
            this.Colitem_size,
            this.ColVip_Prc,
            this.ColSalePrice,
            this.Colin_prc,
            this.ColBar_code});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(252, 225, 210);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItemlist.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItemlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemlist.EnableHeadersVisualStyles = false;
            this.dgvItemlist.Location = new System.Drawing.Point(0, 0);
            this.dgvItemlist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvItemlist.MultiSelect = false;
            this.dgvItemlist.Name = "dgvItemlist";
            this.dgvItemlist.ReadOnly = true;
            this.dgvItemlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvItemlist.RowHeadersVisible = false;
            this.dgvItemlist.RowHeadersWidth = 50;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dgvItemlist.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItemlist.RowTemplate.Height = 30;
            this.dgvItemlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemlist.Size = new System.Drawing.Size(596, 402);
            this.dgvItemlist.TabIndex = 16;
            // 
            // ColItem_id
            // 
            this.ColItem_id.HeaderText = "id";
            this.ColItem_id.Name = "ColItem_id";
            this.ColItem_id.ReadOnly = true;
            this.ColItem_id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColItem_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColItem_id.Visible = false;
            // 
            // ColSeleded
            // 
            this.ColSeleded.HeaderText = "";
            this.ColSeleded.Name = "ColSeleded";
            this.ColSeleded.ReadOnly = true;
            this.ColSeleded.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSeleded.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSeleded.Visible = false;
            this.ColSeleded.Width = 40;
            // 
            // col_no
            // 
            this.col_no.HeaderText = "序";
            this.col_no.Name = "col_no";
            this.col_no.ReadOnly = true;
            this.col_no.Width = 30;
            // 
            // ColSub_no
            // 
            this.ColSub_no.HeaderText = "货号";
            this.ColSub_no.Name = "ColSub_no";
            this.ColSub_no.ReadOnly = true;
            this.ColSub_no.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSub_no.Width = 60;
            // 
            // Col_barcode
            // 
            this.Col_barcode.HeaderText = "条码";
            this.Col_barcode.Name = "Col_barcode";
            this.Col_barcode.ReadOnly = true;
            // 
            // ColItem_Name
            // 
            this.ColItem_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColItem_Name.HeaderText = "商品名称";
            this.ColItem_Name.Name = "ColItem_Name";
            this.ColItem_Name.ReadOnly = true;
            // 
            // ColUnit
            // 
            this.ColUnit.HeaderText = "单位";
            this.ColUnit.Name = "ColUnit";
            this.ColUnit.ReadOnly = true;
            this.ColUnit.Width = 60;
            // 
            // Colitem_size
            // 
            this.Colitem_size.HeaderText = "规格";
            this.Colitem_size.Name = "Colitem_size";
            this.Colitem_size.ReadOnly = true;
            this.Colitem_size.Width = 60;
            // 
            // ColVip_Prc
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColVip_Prc.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColVip_Prc.HeaderText = "会员价";
            this.ColVip_Prc.Name = "ColVip_Prc";
            this.ColVip_Prc.ReadOnly = true;
            this.ColVip_Prc.Width = 60;
            // 
            // ColSalePrice
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColSalePrice.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColSalePrice.HeaderText = "售价";
            this.ColSalePrice.Name = "ColSalePrice";
            this.ColSalePrice.ReadOnly = true;
            this.ColSalePrice.Width = 60;
            // 
            // Colin_prc
            // 
            this.Colin_prc.HeaderText = "进价";
            this.Colin_prc.Name = "Colin_prc";
            this.Colin_prc.ReadOnly = true;
            this.Colin_prc.Visible = false;
            // 
            // ColBar_code
            // 
            this.ColBar_code.HeaderText = "条码";
            this.ColBar_code.Name = "ColBar_code";
            this.ColBar_code.ReadOnly = true;
            this.ColBar_code.Visible = false;
            // 
            // treeView
            // 
            this.treeView.BackColor = System.Drawing.Color.White;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(200, 526);
            this.treeView.TabIndex = 15;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(5, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 20);
            this.label2.TabIndex = 47;
            this.label2.Text = "品名/货号/条码：";
            // 
            // txtSechKey
            // 
            this.txtSechKey.EnterToTab = false;
            this.txtSechKey.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSechKey.Location = new System.Drawing.Point(128, 17);
            this.txtSechKey.Name = "txtSechKey";
            this.txtSechKey.Size = new System.Drawing.Size(219, 29);
            this.txtSechKey.StrDescription = "请输入品名/货号/条码";
            this.txtSechKey.TabIndex = 50;
            this.txtSechKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSechKey_KeyDown);
            // 
            // btnSech
            // 
            this.btnSech.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnSech.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSech.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnSech.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnSech.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnSech.ButtonText = "检索[F5]";
            this.btnSech.buttonValue = null;
            this.btnSech.CornerRadius = 8;
            this.btnSech.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSech.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSech.Grp = 2;
            this.btnSech.Location = new System.Drawing.Point(468, 6);
            this.btnSech.Name = "btnSech";
            this.btnSech.Size = new System.Drawing.Size(100, 50);
            this.btnSech.TabIndex = 52;
            this.btnSech.TabStop = false;
            this.btnSech.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSech.UseVisualStyleBackColor = false;
            this.btnSech.Click += new System.EventHandler(this.btnSech_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancel.ButtonText = "取消[Esc]";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(468, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 50);
            this.btnCancel.TabIndex = 59;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnOK.ButtonText = "销售[F2]";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Grp = 2;
            this.btnOK.Location = new System.Drawing.Point(348, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 50);
            this.btnOK.TabIndex = 58;
            this.btnOK.TabStop = false;
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // bntNextPage
            // 
            this.bntNextPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.bntNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.bntNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.bntNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.bntNextPage.ButtonText = "下一页";
            this.bntNextPage.buttonValue = null;
            this.bntNextPage.CornerRadius = 8;
            this.bntNextPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntNextPage.Grp = 2;
            this.bntNextPage.Location = new System.Drawing.Point(212, 16);
            this.bntNextPage.Name = "bntNextPage";
            this.bntNextPage.Size = new System.Drawing.Size(65, 32);
            this.bntNextPage.TabIndex = 57;
            this.bntNextPage.TabStop = false;
            this.bntNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntNextPage.UseVisualStyleBackColor = false;
            this.bntNextPage.Click += new System.EventHandler(this.bntNextPage_Click);
            // 
            // btnUpPage
            // 
            this.btnUpPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnUpPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnUpPage.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnUpPage.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnUpPage.ButtonText = "上一页";
            this.btnUpPage.buttonValue = null;
            this.btnUpPage.CornerRadius = 8;
            this.btnUpPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUpPage.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpPage.Grp = 2;
            this.btnUpPage.Location = new System.Drawing.Point(18, 16);
            this.btnUpPage.Name = "btnUpPage";
            this.btnUpPage.Size = new System.Drawing.Size(65, 32);
            this.btnUpPage.TabIndex = 56;
            this.btnUpPage.TabStop = false;
            this.btnUpPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpPage.UseVisualStyleBackColor = false;
            this.btnUpPage.Click += new System.EventHandler(this.btnUpPage_Click);
            // 
            // lblPageIndex
            // 
            this.lblPageIndex.AutoSize = true;
            this.lblPageIndex.ForeColor = System.Drawing.Color.Silver;
            this.lblPageIndex.Location = new System.Drawing.Point(171, 28);
            this.lblPageIndex.Name = "lblPageIndex";
            this.lblPageIndex.Size = new System.Drawing.Size(35, 12);
            this.lblPageIndex.TabIndex = 55;
            this.lblPageIndex.Text = "第1页";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Silver;
            this.label1.Location = new System.Drawing.Point(136, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 54;
            this.label1.Text = "条/页";
            // 
            // txtPageSize
            // 
            this.txtPageSize.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtPageSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPageSize.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPageSize.ForeColor = System.Drawing.Color.Gray;
            this.txtPageSize.Location = new System.Drawing.Point(98, 22);
            this.txtPageSize.MaxLength = 4;
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.Size = new System.Drawing.Size(34, 23);
            this.txtPageSize.TabIndex = 53;
            this.txtPageSize.Text = "100";
            // 
            // trmFocus
            // 
            this.trmFocus.Enabled = true;
            this.trmFocus.Interval = 500;
            this.trmFocus.Tick += new System.EventHandler(this.trmFocus_Tick);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Controls.Add(this.treeView);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(200, 526);
            this.panelEx1.TabIndex = 60;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Controls.Add(this.btnKey);
            this.panelEx2.Controls.Add(this.label2);
            this.panelEx2.Controls.Add(this.txtSechKey);
            this.panelEx2.Controls.Add(this.btnSech);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(202, 49);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(596, 62);
            this.panelEx2.TabIndex = 61;
            // 
            // btnKey
            // 
            this.btnKey.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKey.BorderColor = System.Drawing.Color.Transparent;
            this.btnKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKey.ButtonText = "";
            this.btnKey.CornerRadius = 8;
            this.btnKey.FontColor = System.Drawing.Color.Transparent;
            this.btnKey.ForeColor = System.Drawing.Color.Transparent;
            this.btnKey.GotColor = System.Drawing.Color.Transparent;
            this.btnKey.Grp = 1;
            this.btnKey.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKey.Location = new System.Drawing.Point(360, 12);
            this.btnKey.LostColor = System.Drawing.Color.Transparent;
            this.btnKey.Name = "btnKey";
            this.btnKey.Size = new System.Drawing.Size(48, 38);
            this.btnKey.TabIndex = 135;
            this.btnKey.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKey.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Controls.Add(this.dgvItemlist);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(202, 111);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(596, 402);
            this.panelEx3.TabIndex = 16;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Controls.Add(this.btnUpPage);
            this.panelEx4.Controls.Add(this.txtPageSize);
            this.panelEx4.Controls.Add(this.label1);
            this.panelEx4.Controls.Add(this.btnCancel);
            this.panelEx4.Controls.Add(this.lblPageIndex);
            this.panelEx4.Controls.Add(this.btnOK);
            this.panelEx4.Controls.Add(this.bntNextPage);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx4.Location = new System.Drawing.Point(202, 513);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(596, 62);
            this.panelEx4.TabIndex = 62;
            // 
            // FrmItemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 577);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmItemInfo";
            this.Tag = "D2";
            this.Text = "查看商品信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmItemInfo_FormClosing);
            this.Load += new System.EventHandler(this.FrmItemInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmItemInfo_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.panelEx4, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSech)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpPage)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgvItemlist;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Label label2;
        private MILELOR.Food.ControlEx.TextBoxEx txtSechKey;
        private MILELOR.Food.ControlEx.ButtonEx btnSech;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx btnOK;
        private MILELOR.Food.ControlEx.ButtonEx bntNextPage;
        private MILELOR.Food.ControlEx.ButtonEx btnUpPage;
        private System.Windows.Forms.Label lblPageIndex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPageSize;
        private System.Windows.Forms.Timer trmFocus;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.ButtonForImage btnKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_id;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSub_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Colitem_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVip_Prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSalePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn Colin_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBar_code;
    }
}
