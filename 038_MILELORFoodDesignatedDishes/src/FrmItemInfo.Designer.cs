namespace MILELOR.Food.DesignatedDishes
{
    partial class FrmItemInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItemInfo));
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.dataGridViewEx1 = new System.Windows.Forms.DataGridView();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblRefresh = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtItem = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txthc_no = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lbxWarn = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lbxWarnColor = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lbxTimeOut = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lbxTimeOutColor = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lbxAddFood = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lbxAddFoodColor = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnAddFood = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnTimeOut = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnWarning = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dr_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dr_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hc_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.testeTxt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sub_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hc_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hcNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pos_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Item_Name_back = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addfood_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddFood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(658, 656);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 28;
            this.labelEx3.Text = "0/0";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx4
            // 
            this.panelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx4.AutoSize = true;
            this.panelEx4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(241)))), ((int)(((byte)(242)))));
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(241)))), ((int)(((byte)(242)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.labelEx4);
            this.panelEx4.Controls.Add(this.dataGridViewEx1);
            this.panelEx4.Location = new System.Drawing.Point(0, 70);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(863, 564);
            this.panelEx4.TabIndex = 2;
            // 
            // labelEx4
            // 
            this.labelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Location = new System.Drawing.Point(697, 23);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(130, 21);
            this.labelEx4.TabIndex = 29;
            this.labelEx4.Text = "操作";
            this.labelEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridViewEx1
            // 
            this.dataGridViewEx1.AllowUserToAddRows = false;
            this.dataGridViewEx1.AllowUserToDeleteRows = false;
            this.dataGridViewEx1.AllowUserToResizeColumns = false;
            this.dataGridViewEx1.AllowUserToResizeRows = false;
            this.dataGridViewEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewEx1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewEx1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewEx1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewEx1.ColumnHeadersHeight = 36;
            this.dataGridViewEx1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEx1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dr_no,
            this.dr_name,
            this.hc_status,
            this.item_name,
            this.testeTxt,
            this.sub_qty,
            this.hc_qty,
            this.min,
            this.hcNo,
            this.pos_memo,
            this.Column2,
            this.Column3,
            this.Item_Name_back,
            this.item_memo,
            this.addfood_flag,
            this.sheetNo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewEx1.EnableHeadersVisualStyles = false;
            this.dataGridViewEx1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dataGridViewEx1.Location = new System.Drawing.Point(5, 15);
            this.dataGridViewEx1.MultiSelect = false;
            this.dataGridViewEx1.Name = "dataGridViewEx1";
            this.dataGridViewEx1.ReadOnly = true;
            this.dataGridViewEx1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx1.RowHeadersVisible = false;
            this.dataGridViewEx1.RowHeadersWidth = 52;
            this.dataGridViewEx1.RowTemplate.Height = 52;
            this.dataGridViewEx1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx1.Size = new System.Drawing.Size(852, 534);
            this.dataGridViewEx1.TabIndex = 1;
            this.dataGridViewEx1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellClick);
            this.dataGridViewEx1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellDoubleClick);
            this.dataGridViewEx1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellMouseLeave);
            this.dataGridViewEx1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewEx1_CellMouseMove);
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.buttonForImage1);
            this.panelEx1.Controls.Add(this.buttonForImage2);
            this.panelEx1.Controls.Add(this.lblRefresh);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(864, 70);
            this.panelEx1.TabIndex = 1;
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.BackImage = global::MILELOR.Food.DesignatedDishes.Properties.Resources.keyword;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(604, 16);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage1.TabIndex = 175;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = global::MILELOR.Food.DesignatedDishes.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(278, 16);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage2.TabIndex = 174;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // lblRefresh
            // 
            this.lblRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefresh.BackColor = System.Drawing.Color.Transparent;
            this.lblRefresh.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblRefresh.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblRefresh.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.刷新;
            this.lblRefresh.Location = new System.Drawing.Point(756, 14);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.Size = new System.Drawing.Size(85, 43);
            this.lblRefresh.TabIndex = 5;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            this.lblRefresh.MouseLeave += new System.EventHandler(this.lblScreen_MouseLeave);
            this.lblRefresh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblScreen_MouseMove);
            // 
            // panelEx3
            // 
            this.panelEx3.BackgroundImage = global::MILELOR.Food.DesignatedDishes.Properties.Resources.搜索框;
            this.panelEx3.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.txtItem);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Location = new System.Drawing.Point(337, 14);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(264, 43);
            this.panelEx3.TabIndex = 3;
            // 
            // txtItem
            // 
            this.txtItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.txtItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtItem.EnterToTab = false;
            this.txtItem.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.txtItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(181)))), ((int)(((byte)(180)))));
            this.txtItem.Location = new System.Drawing.Point(14, 7);
            this.txtItem.Name = "txtItem";
            this.txtItem.Size = new System.Drawing.Size(196, 29);
            this.txtItem.TabIndex = 3;
            this.txtItem.Text = "菜品名称/菜品编号";
            this.txtItem.Enter += new System.EventHandler(this.txthc_no_Enter);
            this.txtItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItem_KeyDown);
            this.txtItem.Leave += new System.EventHandler(this.txthc_no_Leave);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(181)))), ((int)(((byte)(74)))));
            this.labelEx1.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.搜索;
            this.labelEx1.Location = new System.Drawing.Point(218, 4);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(42, 35);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Click += new System.EventHandler(this.lblRefresh_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BackgroundImage = global::MILELOR.Food.DesignatedDishes.Properties.Resources.搜索框;
            this.panelEx2.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.txthc_no);
            this.panelEx2.Controls.Add(this.labelEx2);
            this.panelEx2.Location = new System.Drawing.Point(11, 14);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(264, 43);
            this.panelEx2.TabIndex = 2;
            // 
            // txthc_no
            // 
            this.txthc_no.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.txthc_no.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txthc_no.EnterToTab = false;
            this.txthc_no.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.txthc_no.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(181)))), ((int)(((byte)(180)))));
            this.txthc_no.Location = new System.Drawing.Point(15, 7);
            this.txthc_no.Name = "txthc_no";
            this.txthc_no.Size = new System.Drawing.Size(196, 29);
            this.txthc_no.TabIndex = 2;
            this.txthc_no.Enter += new System.EventHandler(this.txthc_no_Enter);
            this.txthc_no.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txthc_no_KeyDown);
            this.txthc_no.Leave += new System.EventHandler(this.txthc_no_Leave);
            // 
            // labelEx2
            // 
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(181)))), ((int)(((byte)(74)))));
            this.labelEx2.Location = new System.Drawing.Point(219, 4);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(42, 35);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "划菜";
            this.labelEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Click += new System.EventHandler(this.labelEx2_Click);
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.MouseStyle;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(742, 641);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 27;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.MouseStyle;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(558, 641);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 26;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // lbxWarn
            // 
            this.lbxWarn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbxWarn.AutoSize = true;
            this.lbxWarn.BackColor = System.Drawing.Color.Transparent;
            this.lbxWarn.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbxWarn.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxWarn.Location = new System.Drawing.Point(383, 667);
            this.lbxWarn.Name = "lbxWarn";
            this.lbxWarn.Size = new System.Drawing.Size(42, 21);
            this.lbxWarn.TabIndex = 39;
            this.lbxWarn.Text = "预警";
            this.lbxWarn.Visible = false;
            this.lbxWarn.Click += new System.EventHandler(this.lbxWarnColor_Click);
            // 
            // lbxWarnColor
            // 
            this.lbxWarnColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbxWarnColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbxWarnColor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(84)))), ((int)(((byte)(53)))));
            this.lbxWarnColor.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxWarnColor.Location = new System.Drawing.Point(379, 641);
            this.lbxWarnColor.Name = "lbxWarnColor";
            this.lbxWarnColor.Size = new System.Drawing.Size(51, 24);
            this.lbxWarnColor.TabIndex = 38;
            this.lbxWarnColor.Visible = false;
            this.lbxWarnColor.Click += new System.EventHandler(this.lbxWarnColor_Click);
            // 
            // lbxTimeOut
            // 
            this.lbxTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbxTimeOut.AutoSize = true;
            this.lbxTimeOut.BackColor = System.Drawing.Color.Transparent;
            this.lbxTimeOut.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbxTimeOut.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxTimeOut.Location = new System.Drawing.Point(440, 667);
            this.lbxTimeOut.Name = "lbxTimeOut";
            this.lbxTimeOut.Size = new System.Drawing.Size(42, 21);
            this.lbxTimeOut.TabIndex = 41;
            this.lbxTimeOut.Text = "超时";
            this.lbxTimeOut.Visible = false;
            this.lbxTimeOut.Click += new System.EventHandler(this.lbxTimeOutColor_Click);
            // 
            // lbxTimeOutColor
            // 
            this.lbxTimeOutColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbxTimeOutColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(84)))), ((int)(((byte)(53)))));
            this.lbxTimeOutColor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(84)))), ((int)(((byte)(53)))));
            this.lbxTimeOutColor.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxTimeOutColor.Location = new System.Drawing.Point(436, 641);
            this.lbxTimeOutColor.Name = "lbxTimeOutColor";
            this.lbxTimeOutColor.Size = new System.Drawing.Size(51, 24);
            this.lbxTimeOutColor.TabIndex = 40;
            this.lbxTimeOutColor.Visible = false;
            this.lbxTimeOutColor.Click += new System.EventHandler(this.lbxTimeOutColor_Click);
            // 
            // lbxAddFood
            // 
            this.lbxAddFood.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbxAddFood.AutoSize = true;
            this.lbxAddFood.BackColor = System.Drawing.Color.Transparent;
            this.lbxAddFood.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbxAddFood.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxAddFood.Location = new System.Drawing.Point(497, 667);
            this.lbxAddFood.Name = "lbxAddFood";
            this.lbxAddFood.Size = new System.Drawing.Size(42, 21);
            this.lbxAddFood.TabIndex = 43;
            this.lbxAddFood.Text = "加菜";
            this.lbxAddFood.Visible = false;
            this.lbxAddFood.Click += new System.EventHandler(this.lbxAddFoodColor_Click);
            // 
            // lbxAddFoodColor
            // 
            this.lbxAddFoodColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbxAddFoodColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(189)))), ((int)(((byte)(160)))));
            this.lbxAddFoodColor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(84)))), ((int)(((byte)(53)))));
            this.lbxAddFoodColor.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxAddFoodColor.Location = new System.Drawing.Point(493, 641);
            this.lbxAddFoodColor.Name = "lbxAddFoodColor";
            this.lbxAddFoodColor.Size = new System.Drawing.Size(51, 24);
            this.lbxAddFoodColor.TabIndex = 42;
            this.lbxAddFoodColor.Visible = false;
            this.lbxAddFoodColor.Click += new System.EventHandler(this.lbxAddFoodColor_Click);
            // 
            // btnAddFood
            // 
            this.btnAddFood.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddFood.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnAddFood.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddFood.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnAddFood.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnAddFood.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnAddFood.ButtonText = "加 菜";
            this.btnAddFood.buttonValue = null;
            this.btnAddFood.CornerRadius = 8;
            this.btnAddFood.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddFood.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnAddFood.Grp = 2;
            this.btnAddFood.Location = new System.Drawing.Point(282, 641);
            this.btnAddFood.Name = "btnAddFood";
            this.btnAddFood.Size = new System.Drawing.Size(92, 50);
            this.btnAddFood.TabIndex = 46;
            this.btnAddFood.TabStop = false;
            this.btnAddFood.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddFood.UseVisualStyleBackColor = false;
            this.btnAddFood.Click += new System.EventHandler(this.btnAddFood_Click);
            // 
            // btnTimeOut
            // 
            this.btnTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTimeOut.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnTimeOut.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTimeOut.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnTimeOut.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnTimeOut.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnTimeOut.ButtonText = "超 时";
            this.btnTimeOut.buttonValue = null;
            this.btnTimeOut.CornerRadius = 8;
            this.btnTimeOut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTimeOut.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnTimeOut.Grp = 2;
            this.btnTimeOut.Location = new System.Drawing.Point(166, 641);
            this.btnTimeOut.Name = "btnTimeOut";
            this.btnTimeOut.Size = new System.Drawing.Size(92, 50);
            this.btnTimeOut.TabIndex = 45;
            this.btnTimeOut.TabStop = false;
            this.btnTimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTimeOut.UseVisualStyleBackColor = false;
            this.btnTimeOut.Click += new System.EventHandler(this.btnTimeOut_Click);
            // 
            // btnWarning
            // 
            this.btnWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWarning.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnWarning.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWarning.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnWarning.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnWarning.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnWarning.ButtonText = "预 警";
            this.btnWarning.buttonValue = null;
            this.btnWarning.CornerRadius = 8;
            this.btnWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnWarning.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnWarning.Grp = 2;
            this.btnWarning.Location = new System.Drawing.Point(50, 641);
            this.btnWarning.Name = "btnWarning";
            this.btnWarning.Size = new System.Drawing.Size(92, 50);
            this.btnWarning.TabIndex = 44;
            this.btnWarning.TabStop = false;
            this.btnWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnWarning.UseVisualStyleBackColor = false;
            this.btnWarning.Click += new System.EventHandler(this.btnWarning_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dr_no
            // 
            this.dr_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dr_no.HeaderText = "桌号";
            this.dr_no.Name = "dr_no";
            this.dr_no.ReadOnly = true;
            this.dr_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dr_no.Visible = false;
            this.dr_no.Width = 46;
            // 
            // dr_name
            // 
            this.dr_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dr_name.HeaderText = "桌台";
            this.dr_name.Name = "dr_name";
            this.dr_name.ReadOnly = true;
            this.dr_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dr_name.Width = 46;
            // 
            // hc_status
            // 
            this.hc_status.HeaderText = "标记";
            this.hc_status.Name = "hc_status";
            this.hc_status.ReadOnly = true;
            this.hc_status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hc_status.Width = 75;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.item_name.HeaderText = "菜品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_name.Width = 78;
            // 
            // testeTxt
            // 
            this.testeTxt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.testeTxt.HeaderText = "口味做法";
            this.testeTxt.Name = "testeTxt";
            this.testeTxt.ReadOnly = true;
            this.testeTxt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sub_qty
            // 
            this.sub_qty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.sub_qty.HeaderText = "数量";
            this.sub_qty.Name = "sub_qty";
            this.sub_qty.ReadOnly = true;
            this.sub_qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sub_qty.Width = 46;
            // 
            // hc_qty
            // 
            this.hc_qty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.hc_qty.HeaderText = "已划数量";
            this.hc_qty.Name = "hc_qty";
            this.hc_qty.ReadOnly = true;
            this.hc_qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hc_qty.Width = 78;
            // 
            // min
            // 
            this.min.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.min.HeaderText = "距下单分钟";
            this.min.Name = "min";
            this.min.ReadOnly = true;
            this.min.Width = 113;
            // 
            // hcNo
            // 
            this.hcNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.hcNo.HeaderText = "划菜码";
            this.hcNo.Name = "hcNo";
            this.hcNo.ReadOnly = true;
            this.hcNo.Width = 81;
            // 
            // pos_memo
            // 
            this.pos_memo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.pos_memo.HeaderText = "单注";
            this.pos_memo.Name = "pos_memo";
            this.pos_memo.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 90;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 90;
            // 
            // Item_Name_back
            // 
            this.Item_Name_back.HeaderText = "原始出品名称";
            this.Item_Name_back.Name = "Item_Name_back";
            this.Item_Name_back.ReadOnly = true;
            this.Item_Name_back.Visible = false;
            // 
            // item_memo
            // 
            this.item_memo.DataPropertyName = "item_memo";
            this.item_memo.HeaderText = "菜品备注";
            this.item_memo.Name = "item_memo";
            this.item_memo.ReadOnly = true;
            this.item_memo.Visible = false;
            this.item_memo.Width = 61;
            // 
            // addfood_flag
            // 
            this.addfood_flag.HeaderText = "是否加菜";
            this.addfood_flag.Name = "addfood_flag";
            this.addfood_flag.ReadOnly = true;
            this.addfood_flag.Visible = false;
            // 
            // sheetNo
            // 
            this.sheetNo.HeaderText = "sheetNo";
            this.sheetNo.Name = "sheetNo";
            this.sheetNo.ReadOnly = true;
            this.sheetNo.Visible = false;
            this.sheetNo.Width = 5;
            // 
            // FrmItemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(863, 698);
            this.Controls.Add(this.btnAddFood);
            this.Controls.Add(this.btnTimeOut);
            this.Controls.Add(this.btnWarning);
            this.Controls.Add(this.lbxAddFood);
            this.Controls.Add(this.lbxAddFoodColor);
            this.Controls.Add(this.lbxTimeOut);
            this.Controls.Add(this.lbxTimeOutColor);
            this.Controls.Add(this.lbxWarn);
            this.Controls.Add(this.lbxWarnColor);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.ButNextPage);
            this.Controls.Add(this.butPreviousPage);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmItemInfo";
            this.Text = "按菜品";
            this.Load += new System.EventHandler(this.FrmItemInfo_Load);
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddFood)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControlEx.PanelEx panelEx1;
        private ControlEx.LabelEx lblRefresh;
        private ControlEx.PanelEx panelEx3;
        private ControlEx.TextBoxEx txtItem;
        private ControlEx.LabelEx labelEx1;
        private ControlEx.PanelEx panelEx2;
        private ControlEx.LabelEx labelEx2;
        private ControlEx.PanelEx panelEx4;
        private ControlEx.LabelEx labelEx3;
        private ControlEx.ButtonEx ButNextPage;
        private ControlEx.ButtonEx butPreviousPage;
        private System.Windows.Forms.DataGridView dataGridViewEx1;
        public ControlEx.TextBoxEx txthc_no;
        private ControlEx.LabelEx labelEx4;
        private ControlEx.ButtonForImage buttonForImage1;
        private ControlEx.ButtonForImage buttonForImage2;
        private ControlEx.LabelEx lbxWarn;
        private ControlEx.LabelEx lbxWarnColor;
        private ControlEx.LabelEx lbxTimeOut;
        private ControlEx.LabelEx lbxTimeOutColor;
        private ControlEx.LabelEx lbxAddFood;
        private ControlEx.LabelEx lbxAddFoodColor;
        private ControlEx.ButtonEx btnAddFood;
        private ControlEx.ButtonEx btnTimeOut;
        private ControlEx.ButtonEx btnWarning;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dr_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn dr_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn hc_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn testeTxt;
        private System.Windows.Forms.DataGridViewTextBoxColumn sub_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn hc_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn min;
        private System.Windows.Forms.DataGridViewTextBoxColumn hcNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn pos_memo;
        private System.Windows.Forms.DataGridViewImageColumn Column2;
        private System.Windows.Forms.DataGridViewImageColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Item_Name_back;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn addfood_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheetNo;

    }
}
