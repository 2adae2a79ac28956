namespace MILELOR.Food.DesignatedDishes
{
    partial class FrmItemNothing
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItemNothing));
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnBigClsNext = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnBigClsPre = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.dataGridViewEx1 = new System.Windows.Forms.DataGridView();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gc_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_no = new System.Windows.Forms.DataGridViewImageColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_jg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblRefresh = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtItem = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx4.SuspendLayout();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsPre)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            this.SuspendLayout();
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(674, 655);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 34;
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
            this.panelEx4.Controls.Add(this.panelEx5);
            this.panelEx4.Controls.Add(this.panelEx2);
            this.panelEx4.Location = new System.Drawing.Point(0, 67);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(863, 564);
            this.panelEx4.TabIndex = 4;
            // 
            // panelEx5
            // 
            this.panelEx5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(241)))), ((int)(((byte)(242)))));
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(241)))), ((int)(((byte)(242)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.panelEx7);
            this.panelEx5.Controls.Add(this.btnBigClsNext);
            this.panelEx5.Controls.Add(this.panelEx6);
            this.panelEx5.Controls.Add(this.btnBigClsPre);
            this.panelEx5.Location = new System.Drawing.Point(290, 25);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(564, 520);
            this.panelEx5.TabIndex = 3;
            // 
            // panelEx7
            // 
            this.panelEx7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx7.BackColor = System.Drawing.Color.White;
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Location = new System.Drawing.Point(0, 80);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(564, 440);
            this.panelEx7.TabIndex = 16;
            // 
            // btnBigClsNext
            // 
            this.btnBigClsNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBigClsNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnBigClsNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBigClsNext.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.标签式;
            this.btnBigClsNext.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnBigClsNext.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnBigClsNext.ButtonText = ">";
            this.btnBigClsNext.buttonValue = null;
            this.btnBigClsNext.CornerRadius = 8;
            this.btnBigClsNext.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBigClsNext.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsNext.Grp = 2;
            this.btnBigClsNext.Location = new System.Drawing.Point(490, 0);
            this.btnBigClsNext.Name = "btnBigClsNext";
            this.btnBigClsNext.Size = new System.Drawing.Size(74, 88);
            this.btnBigClsNext.TabIndex = 15;
            this.btnBigClsNext.TabStop = false;
            this.btnBigClsNext.Text = ">";
            this.btnBigClsNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBigClsNext.UseVisualStyleBackColor = false;
            this.btnBigClsNext.Click += new System.EventHandler(this.btnBigClsNext_Click);
            // 
            // panelEx6
            // 
            this.panelEx6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx6.BackColor = System.Drawing.Color.White;
            this.panelEx6.BorderColor = System.Drawing.Color.White;
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Location = new System.Drawing.Point(74, 0);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(416, 80);
            this.panelEx6.TabIndex = 0;
            // 
            // btnBigClsPre
            // 
            this.btnBigClsPre.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnBigClsPre.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBigClsPre.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.标签式;
            this.btnBigClsPre.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnBigClsPre.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnBigClsPre.ButtonText = "<";
            this.btnBigClsPre.buttonValue = null;
            this.btnBigClsPre.CornerRadius = 8;
            this.btnBigClsPre.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsPre.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBigClsPre.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsPre.Grp = 2;
            this.btnBigClsPre.Location = new System.Drawing.Point(0, 0);
            this.btnBigClsPre.Name = "btnBigClsPre";
            this.btnBigClsPre.Size = new System.Drawing.Size(74, 80);
            this.btnBigClsPre.TabIndex = 14;
            this.btnBigClsPre.TabStop = false;
            this.btnBigClsPre.Text = "<";
            this.btnBigClsPre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBigClsPre.UseVisualStyleBackColor = false;
            this.btnBigClsPre.Click += new System.EventHandler(this.btnBigClsPre_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.labelEx5);
            this.panelEx2.Controls.Add(this.labelEx4);
            this.panelEx2.Controls.Add(this.labelEx2);
            this.panelEx2.Controls.Add(this.dataGridViewEx1);
            this.panelEx2.Location = new System.Drawing.Point(7, 25);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(275, 520);
            this.panelEx2.TabIndex = 2;
            this.panelEx2.Paint += new System.Windows.Forms.PaintEventHandler(this.panelEx2_Paint);
            // 
            // labelEx5
            // 
            this.labelEx5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.清除;
            this.labelEx5.Location = new System.Drawing.Point(178, 6);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(81, 41);
            this.labelEx5.TabIndex = 4;
            this.labelEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx5.Click += new System.EventHandler(this.labelEx5_Click);
            this.labelEx5.MouseLeave += new System.EventHandler(this.labelEx5_MouseLeave);
            this.labelEx5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelEx5_MouseMove);
            // 
            // labelEx4
            // 
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.labelEx4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.labelEx4.Location = new System.Drawing.Point(104, 11);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(52, 30);
            this.labelEx4.TabIndex = 3;
            this.labelEx4.Text = "0";
            this.labelEx4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Location = new System.Drawing.Point(3, 15);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(106, 21);
            this.labelEx2.TabIndex = 2;
            this.labelEx2.Text = "已沽清品种：";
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
            this.item_name,
            this.gc_num,
            this.sheet_no,
            this.item_id,
            this.branch_jg});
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
            this.dataGridViewEx1.Location = new System.Drawing.Point(0, 57);
            this.dataGridViewEx1.MultiSelect = false;
            this.dataGridViewEx1.Name = "dataGridViewEx1";
            this.dataGridViewEx1.ReadOnly = true;
            this.dataGridViewEx1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx1.RowHeadersVisible = false;
            this.dataGridViewEx1.RowTemplate.Height = 52;
            this.dataGridViewEx1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx1.Size = new System.Drawing.Size(275, 463);
            this.dataGridViewEx1.TabIndex = 1;
            this.dataGridViewEx1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellClick);
            this.dataGridViewEx1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellMouseLeave);
            this.dataGridViewEx1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewEx1_CellMouseMove);
            // 
            // item_name
            // 
            this.item_name.HeaderText = "菜品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_name.Width = 95;
            // 
            // gc_num
            // 
            this.gc_num.HeaderText = "沽清数量";
            this.gc_num.Name = "gc_num";
            this.gc_num.ReadOnly = true;
            this.gc_num.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gc_num.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gc_num.Width = 80;
            // 
            // sheet_no
            // 
            this.sheet_no.HeaderText = "操作";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sheet_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.sheet_no.Width = 82;
            // 
            // item_id
            // 
            this.item_id.HeaderText = "item_id";
            this.item_id.Name = "item_id";
            this.item_id.ReadOnly = true;
            this.item_id.Visible = false;
            // 
            // branch_jg
            // 
            this.branch_jg.HeaderText = "branch_jg";
            this.branch_jg.Name = "branch_jg";
            this.branch_jg.ReadOnly = true;
            this.branch_jg.Visible = false;
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.buttonForImage2);
            this.panelEx1.Controls.Add(this.lblRefresh);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(864, 70);
            this.panelEx1.TabIndex = 3;
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.buttonForImage2.Location = new System.Drawing.Point(695, 15);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage2.TabIndex = 173;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // lblRefresh
            // 
            this.lblRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefresh.BackColor = System.Drawing.Color.Transparent;
            this.lblRefresh.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblRefresh.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblRefresh.Image = ((System.Drawing.Image)(resources.GetObject("lblRefresh.Image")));
            this.lblRefresh.Location = new System.Drawing.Point(766, 14);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.Size = new System.Drawing.Size(85, 43);
            this.lblRefresh.TabIndex = 5;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            this.lblRefresh.MouseLeave += new System.EventHandler(this.lblRefresh_MouseLeave);
            this.lblRefresh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblRefresh_MouseMove);
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx3.BackgroundImage")));
            this.panelEx3.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.txtItem);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Location = new System.Drawing.Point(427, 14);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(264, 43);
            this.panelEx3.TabIndex = 3;
            // 
            // txtItem
            // 
            this.txtItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.txtItem.Enter += new System.EventHandler(this.txtItem_Enter);
            this.txtItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItem_KeyDown);
            this.txtItem.Leave += new System.EventHandler(this.txtItem_Leave);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(181)))), ((int)(((byte)(74)))));
            this.labelEx1.Image = ((System.Drawing.Image)(resources.GetObject("labelEx1.Image")));
            this.labelEx1.Location = new System.Drawing.Point(218, 4);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(42, 35);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Click += new System.EventHandler(this.lblRefresh_Click);
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.圆角式;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(757, 640);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 33;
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
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.圆角式;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(574, 640);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 32;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // FrmItemNothing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(863, 698);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.ButNextPage);
            this.Controls.Add(this.butPreviousPage);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmItemNothing";
            this.Text = "沽清";
            this.Load += new System.EventHandler(this.FrmItemNothing_Load);
            this.panelEx4.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsPre)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblRefresh;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        public MILELOR.Food.ControlEx.TextBoxEx txtItem;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private System.Windows.Forms.DataGridView dataGridViewEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.ButtonEx btnBigClsPre;
        private MILELOR.Food.ControlEx.ButtonEx btnBigClsNext;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn gc_num;
        private System.Windows.Forms.DataGridViewImageColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_jg;
    }
}
