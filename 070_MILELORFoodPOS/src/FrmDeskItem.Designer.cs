using MILELOR.Food.ControlEx;
namespace MILELOR.Food.POS
{
    partial class FrmDeskItem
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panTop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblAmtCount = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.butPrint = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnDelSettle = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnSave = new MILELOR.Food.ControlEx.ButtonForImage();
            this.panLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butNumKey = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtNum = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.butYD = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnQuerySettle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.dgvItemList = new System.Windows.Forms.DataGridView();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.butItemKey = new MILELOR.Food.ControlEx.ButtonForImage();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtItem = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panRight = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvYDItemList = new System.Windows.Forms.DataGridView();
            this.dgvdetailcs = new System.Windows.Forms.DataGridView();
            this.yditem_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ydnum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ydsale_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ydkwzf = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.detail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zckwzf = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.detailcs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butYD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuerySettle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemList)).BeginInit();
            this.panRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvYDItemList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvdetailcs)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(984, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "预定菜品";
            // 
            // panTop
            // 
            this.panTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.panTop.Controls.Add(this.lblAmtCount);
            this.panTop.Controls.Add(this.butPrint);
            this.panTop.Controls.Add(this.btnDelSettle);
            this.panTop.Controls.Add(this.btnSave);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(2, 49);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(1020, 86);
            this.panTop.TabIndex = 1;
            // 
            // lblAmtCount
            // 
            this.lblAmtCount.AutoSize = true;
            this.lblAmtCount.BackColor = System.Drawing.Color.Transparent;
            this.lblAmtCount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAmtCount.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAmtCount.ForeColor = System.Drawing.Color.Red;
            this.lblAmtCount.Location = new System.Drawing.Point(719, 57);
            this.lblAmtCount.Name = "lblAmtCount";
            this.lblAmtCount.Size = new System.Drawing.Size(163, 21);
            this.lblAmtCount.TabIndex = 12;
            this.lblAmtCount.Text = "预定菜品原价合计：0";
            // 
            // butPrint
            // 
            this.butPrint.BackColor = System.Drawing.Color.White;
            this.butPrint.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.dayin;
            this.butPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.butPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPrint.ButtonText = "打印";
            this.butPrint.CornerRadius = 8;
            this.butPrint.FontColor = System.Drawing.Color.Black;
            this.butPrint.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.butPrint.Grp = 1;
            this.butPrint.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butPrint.Location = new System.Drawing.Point(201, 9);
            this.butPrint.LostColor = System.Drawing.Color.White;
            this.butPrint.Name = "butPrint";
            this.butPrint.Size = new System.Drawing.Size(86, 69);
            this.butPrint.TabIndex = 11;
            this.butPrint.Tag = "";
            this.butPrint.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPrint.Click += new System.EventHandler(this.butPrint_Click);
            // 
            // btnDelSettle
            // 
            this.btnDelSettle.BackColor = System.Drawing.Color.White;
            this.btnDelSettle.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.删除;
            this.btnDelSettle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnDelSettle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelSettle.ButtonText = "删除";
            this.btnDelSettle.CornerRadius = 8;
            this.btnDelSettle.FontColor = System.Drawing.Color.Black;
            this.btnDelSettle.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnDelSettle.Grp = 1;
            this.btnDelSettle.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnDelSettle.Location = new System.Drawing.Point(109, 9);
            this.btnDelSettle.LostColor = System.Drawing.Color.White;
            this.btnDelSettle.Name = "btnDelSettle";
            this.btnDelSettle.Size = new System.Drawing.Size(86, 69);
            this.btnDelSettle.TabIndex = 10;
            this.btnDelSettle.Tag = "";
            this.btnDelSettle.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelSettle.Click += new System.EventHandler(this.btnDelSettle_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.保存;
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.ButtonText = "保存";
            this.btnSave.CornerRadius = 8;
            this.btnSave.FontColor = System.Drawing.Color.Black;
            this.btnSave.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnSave.Grp = 1;
            this.btnSave.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnSave.Location = new System.Drawing.Point(17, 9);
            this.btnSave.LostColor = System.Drawing.Color.White;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 69);
            this.btnSave.TabIndex = 9;
            this.btnSave.Tag = "";
            this.btnSave.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panLeft
            // 
            this.panLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.panLeft.Controls.Add(this.butNumKey);
            this.panLeft.Controls.Add(this.txtNum);
            this.panLeft.Controls.Add(this.labelEx2);
            this.panLeft.Controls.Add(this.butYD);
            this.panLeft.Controls.Add(this.btnQuerySettle);
            this.panLeft.Controls.Add(this.dgvItemList);
            this.panLeft.Controls.Add(this.butItemKey);
            this.panLeft.Controls.Add(this.labelEx1);
            this.panLeft.Controls.Add(this.txtItem);
            this.panLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLeft.Location = new System.Drawing.Point(2, 135);
            this.panLeft.Name = "panLeft";
            this.panLeft.Size = new System.Drawing.Size(396, 631);
            this.panLeft.TabIndex = 2;
            // 
            // butNumKey
            // 
            this.butNumKey.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.butNumKey.BorderColor = System.Drawing.Color.Transparent;
            this.butNumKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.butNumKey.ButtonText = "";
            this.butNumKey.CornerRadius = 8;
            this.butNumKey.FontColor = System.Drawing.Color.Transparent;
            this.butNumKey.ForeColor = System.Drawing.Color.Transparent;
            this.butNumKey.GotColor = System.Drawing.Color.Transparent;
            this.butNumKey.Grp = 1;
            this.butNumKey.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butNumKey.Location = new System.Drawing.Point(228, 76);
            this.butNumKey.LostColor = System.Drawing.Color.Transparent;
            this.butNumKey.Name = "butNumKey";
            this.butNumKey.Size = new System.Drawing.Size(46, 39);
            this.butNumKey.TabIndex = 228;
            this.butNumKey.TextFont = new System.Drawing.Font("黑体", 11F);
            this.butNumKey.Click += new System.EventHandler(this.butNumKey_Click);
            // 
            // txtNum
            // 
            this.txtNum.EnterToTab = false;
            this.txtNum.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.txtNum.Location = new System.Drawing.Point(65, 79);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(157, 32);
            this.txtNum.TabIndex = 227;
            this.txtNum.Text = "1";
            this.txtNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNum_KeyPress);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Location = new System.Drawing.Point(13, 84);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(46, 21);
            this.labelEx2.TabIndex = 226;
            this.labelEx2.Text = "数量:";
            // 
            // butYD
            // 
            this.butYD.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.butYD.BorderType = System.Windows.Forms.DockStyle.None;
            this.butYD.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.withText;
            this.butYD.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.butYD.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.butYD.ButtonText = "预 订";
            this.butYD.buttonValue = null;
            this.butYD.CornerRadius = 8;
            this.butYD.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butYD.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butYD.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butYD.Grp = 2;
            this.butYD.Location = new System.Drawing.Point(280, 72);
            this.butYD.Name = "butYD";
            this.butYD.Size = new System.Drawing.Size(96, 46);
            this.butYD.TabIndex = 225;
            this.butYD.TabStop = false;
            this.butYD.Text = "落单";
            this.butYD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butYD.UseVisualStyleBackColor = false;
            this.butYD.Click += new System.EventHandler(this.butYD_Click);
            // 
            // btnQuerySettle
            // 
            this.btnQuerySettle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQuerySettle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuerySettle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.withText;
            this.btnQuerySettle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnQuerySettle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQuerySettle.ButtonText = "查 询";
            this.btnQuerySettle.buttonValue = null;
            this.btnQuerySettle.CornerRadius = 8;
            this.btnQuerySettle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuerySettle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuerySettle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnQuerySettle.Grp = 2;
            this.btnQuerySettle.Location = new System.Drawing.Point(280, 10);
            this.btnQuerySettle.Name = "btnQuerySettle";
            this.btnQuerySettle.Size = new System.Drawing.Size(96, 46);
            this.btnQuerySettle.TabIndex = 224;
            this.btnQuerySettle.TabStop = false;
            this.btnQuerySettle.Text = "落单";
            this.btnQuerySettle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuerySettle.UseVisualStyleBackColor = false;
            this.btnQuerySettle.Visible = false;
            // 
            // dgvItemList
            // 
            this.dgvItemList.AllowUserToAddRows = false;
            this.dgvItemList.AllowUserToDeleteRows = false;
            this.dgvItemList.AllowUserToResizeColumns = false;
            this.dgvItemList.AllowUserToResizeRows = false;
            this.dgvItemList.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvItemList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItemList.ColumnHeadersHeight = 36;
            this.dgvItemList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItemList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.item_name,
            this.sale_prc,
            this.itemInfo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItemList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItemList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvItemList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvItemList.EnableHeadersVisualStyles = false;
            this.dgvItemList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvItemList.Location = new System.Drawing.Point(0, 142);
            this.dgvItemList.MultiSelect = false;
            this.dgvItemList.Name = "dgvItemList";
            this.dgvItemList.ReadOnly = true;
            this.dgvItemList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvItemList.RowHeadersVisible = false;
            this.dgvItemList.RowTemplate.Height = 52;
            this.dgvItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemList.Size = new System.Drawing.Size(396, 489);
            this.dgvItemList.TabIndex = 223;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle3;
            this.item_name.HeaderText = "菜品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sale_prc
            // 
            this.sale_prc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.sale_prc.DefaultCellStyle = dataGridViewCellStyle4;
            this.sale_prc.HeaderText = "菜品单价";
            this.sale_prc.Name = "sale_prc";
            this.sale_prc.ReadOnly = true;
            this.sale_prc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // itemInfo
            // 
            this.itemInfo.HeaderText = "Column5";
            this.itemInfo.Name = "itemInfo";
            this.itemInfo.ReadOnly = true;
            this.itemInfo.Visible = false;
            // 
            // butItemKey
            // 
            this.butItemKey.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.butItemKey.BorderColor = System.Drawing.Color.Transparent;
            this.butItemKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.butItemKey.ButtonText = "";
            this.butItemKey.CornerRadius = 8;
            this.butItemKey.FontColor = System.Drawing.Color.Transparent;
            this.butItemKey.ForeColor = System.Drawing.Color.Transparent;
            this.butItemKey.GotColor = System.Drawing.Color.Transparent;
            this.butItemKey.Grp = 1;
            this.butItemKey.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butItemKey.Location = new System.Drawing.Point(228, 11);
            this.butItemKey.LostColor = System.Drawing.Color.Transparent;
            this.butItemKey.Name = "butItemKey";
            this.butItemKey.Size = new System.Drawing.Size(46, 39);
            this.butItemKey.TabIndex = 222;
            this.butItemKey.TextFont = new System.Drawing.Font("黑体", 11F);
            this.butItemKey.Click += new System.EventHandler(this.butItemKey_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Location = new System.Drawing.Point(13, 17);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(46, 21);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Text = "菜品:";
            // 
            // txtItem
            // 
            this.txtItem.EnterToTab = false;
            this.txtItem.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.txtItem.Location = new System.Drawing.Point(65, 14);
            this.txtItem.Name = "txtItem";
            this.txtItem.Size = new System.Drawing.Size(157, 32);
            this.txtItem.TabIndex = 0;
            this.txtItem.TextChanged += new System.EventHandler(this.txtItem_TextChanged);
            // 
            // panRight
            // 
            this.panRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panRight.BorderType = System.Windows.Forms.DockStyle.None;
            this.panRight.Controls.Add(this.dgvYDItemList);
            this.panRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.panRight.Location = new System.Drawing.Point(398, 135);
            this.panRight.Name = "panRight";
            this.panRight.Size = new System.Drawing.Size(624, 451);
            this.panRight.TabIndex = 3;
            // 
            // dgvYDItemList
            // 
            this.dgvYDItemList.AllowUserToAddRows = false;
            this.dgvYDItemList.AllowUserToDeleteRows = false;
            this.dgvYDItemList.AllowUserToResizeColumns = false;
            this.dgvYDItemList.AllowUserToResizeRows = false;
            this.dgvYDItemList.BackgroundColor = System.Drawing.Color.White;
            this.dgvYDItemList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvYDItemList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvYDItemList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvYDItemList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvYDItemList.ColumnHeadersHeight = 36;
            this.dgvYDItemList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvYDItemList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.yditem_name,
            this.ydnum,
            this.ydsale_price,
            this.ydkwzf,
            this.Column2,
            this.detail});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvYDItemList.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvYDItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvYDItemList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvYDItemList.EnableHeadersVisualStyles = false;
            this.dgvYDItemList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvYDItemList.Location = new System.Drawing.Point(0, 0);
            this.dgvYDItemList.MultiSelect = false;
            this.dgvYDItemList.Name = "dgvYDItemList";
            this.dgvYDItemList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvYDItemList.RowHeadersVisible = false;
            this.dgvYDItemList.RowTemplate.Height = 52;
            this.dgvYDItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvYDItemList.Size = new System.Drawing.Size(624, 451);
            this.dgvYDItemList.TabIndex = 224;
            this.dgvYDItemList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvYDItemList_CellClick);
            this.dgvYDItemList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvYDItemList_CellEndEdit);
            this.dgvYDItemList.SelectionChanged += new System.EventHandler(this.dgvYDItemList_SelectionChanged);
            // 
            // dgvdetailcs
            // 
            this.dgvdetailcs.AllowUserToAddRows = false;
            this.dgvdetailcs.AllowUserToDeleteRows = false;
            this.dgvdetailcs.AllowUserToResizeColumns = false;
            this.dgvdetailcs.AllowUserToResizeRows = false;
            this.dgvdetailcs.BackgroundColor = System.Drawing.Color.White;
            this.dgvdetailcs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvdetailcs.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvdetailcs.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvdetailcs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvdetailcs.ColumnHeadersHeight = 36;
            this.dgvdetailcs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvdetailcs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn3,
            this.zckwzf,
            this.Column1,
            this.detailcs});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvdetailcs.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvdetailcs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvdetailcs.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvdetailcs.EnableHeadersVisualStyles = false;
            this.dgvdetailcs.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvdetailcs.Location = new System.Drawing.Point(398, 586);
            this.dgvdetailcs.MultiSelect = false;
            this.dgvdetailcs.Name = "dgvdetailcs";
            this.dgvdetailcs.ReadOnly = true;
            this.dgvdetailcs.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvdetailcs.RowHeadersVisible = false;
            this.dgvdetailcs.RowTemplate.Height = 52;
            this.dgvdetailcs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvdetailcs.Size = new System.Drawing.Size(624, 180);
            this.dgvdetailcs.TabIndex = 225;
            this.dgvdetailcs.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvdetailcs_CellClick);
            // 
            // yditem_name
            // 
            this.yditem_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.yditem_name.DefaultCellStyle = dataGridViewCellStyle9;
            this.yditem_name.HeaderText = "菜品名称";
            this.yditem_name.Name = "yditem_name";
            this.yditem_name.ReadOnly = true;
            this.yditem_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ydnum
            // 
            this.ydnum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ydnum.DefaultCellStyle = dataGridViewCellStyle10;
            this.ydnum.HeaderText = "菜品数量";
            this.ydnum.Name = "ydnum";
            this.ydnum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ydsale_price
            // 
            this.ydsale_price.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ydsale_price.DefaultCellStyle = dataGridViewCellStyle11;
            this.ydsale_price.HeaderText = "单价";
            this.ydsale_price.Name = "ydsale_price";
            this.ydsale_price.ReadOnly = true;
            this.ydsale_price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ydkwzf
            // 
            this.ydkwzf.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ydkwzf.DefaultCellStyle = dataGridViewCellStyle12;
            this.ydkwzf.HeaderText = "口味做法";
            this.ydkwzf.Name = "ydkwzf";
            this.ydkwzf.ReadOnly = true;
            this.ydkwzf.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ydkwzf.Width = 78;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "口味做法选择";
            this.Column2.LinkColor = System.Drawing.Color.Red;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.VisitedLinkColor = System.Drawing.Color.Red;
            // 
            // detail
            // 
            this.detail.HeaderText = "菜品信息";
            this.detail.Name = "detail";
            this.detail.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewTextBoxColumn1.HeaderText = "子菜名称";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn3.HeaderText = "加价";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // zckwzf
            // 
            this.zckwzf.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.zckwzf.DefaultCellStyle = dataGridViewCellStyle15;
            this.zckwzf.HeaderText = "口味做法";
            this.zckwzf.Name = "zckwzf";
            this.zckwzf.ReadOnly = true;
            this.zckwzf.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle16;
            this.Column1.HeaderText = "口味做法选择";
            this.Column1.LinkColor = System.Drawing.Color.Red;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.VisitedLinkColor = System.Drawing.Color.Red;
            // 
            // detailcs
            // 
            this.detailcs.HeaderText = "Column3";
            this.detailcs.Name = "detailcs";
            this.detailcs.ReadOnly = true;
            this.detailcs.Visible = false;
            // 
            // FrmDeskItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.dgvdetailcs);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmDeskItem";
            this.Text = "预定菜品";
            this.Activated += new System.EventHandler(this.FrmDeskItem_Activated);
            this.Load += new System.EventHandler(this.FrmDeskItem_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panTop, 0);
            this.Controls.SetChildIndex(this.panLeft, 0);
            this.Controls.SetChildIndex(this.panRight, 0);
            this.Controls.SetChildIndex(this.dgvdetailcs, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.panLeft.ResumeLayout(false);
            this.panLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butYD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuerySettle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemList)).EndInit();
            this.panRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvYDItemList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvdetailcs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private PanelEx panTop;
        private PanelEx panLeft;
        private PanelEx panRight;
        private LabelEx labelEx1;
        private TextBoxEx txtItem;
        private ButtonForImage butItemKey;
        private ButtonForImage btnSave;
        private ButtonForImage btnDelSettle;
        private System.Windows.Forms.DataGridView dgvItemList;
        private System.Windows.Forms.DataGridView dgvYDItemList;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemInfo;
        private ButtonForImage butPrint;
        private ButtonEx butYD;
        private ButtonEx btnQuerySettle;
        private ButtonForImage butNumKey;
        private TextBoxEx txtNum;
        private LabelEx labelEx2;
        private LabelEx lblAmtCount;
        private System.Windows.Forms.DataGridView dgvdetailcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn yditem_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ydnum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ydsale_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn ydkwzf;
        private System.Windows.Forms.DataGridViewLinkColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn detail;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn zckwzf;
        private System.Windows.Forms.DataGridViewLinkColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailcs;
    }
}
