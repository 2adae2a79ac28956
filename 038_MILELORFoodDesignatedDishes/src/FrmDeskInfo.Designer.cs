namespace MILELOR.Food.DesignatedDishes
{
    partial class FrmDeskInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDeskInfo));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lbxPos_memo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx10 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.dataGridViewEx1 = new System.Windows.Forms.DataGridView();
            this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnAddFood = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnTimeOut = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnWarning = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx9 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblRefresh = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtItem = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txthc_no = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.hc_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.testeTxt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sub_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hc_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hc_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hcNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hcOper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hc_flow = new System.Windows.Forms.DataGridViewImageColumn();
            this.Item_Name_back = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.man_nums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pos_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addfood_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddFood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.FromArgb(243, 241, 242);
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(243, 241, 242);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.lbxPos_memo);
            this.panelEx3.Controls.Add(this.labelEx5);
            this.panelEx3.Controls.Add(this.labelEx10);
            this.panelEx3.Controls.Add(this.dataGridViewEx1);
            this.panelEx3.Controls.Add(this.labelEx7);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 70);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(863, 539);
            this.panelEx3.TabIndex = 2;
            // 
            // lbxPos_memo
            // 
            this.lbxPos_memo.AutoSize = true;
            this.lbxPos_memo.BackColor = System.Drawing.Color.Transparent;
            this.lbxPos_memo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbxPos_memo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxPos_memo.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lbxPos_memo.ForeColor = System.Drawing.Color.FromArgb(250, 136, 73);
            this.lbxPos_memo.Location = new System.Drawing.Point(568, 13);
            this.lbxPos_memo.Name = "lbxPos_memo";
            this.lbxPos_memo.Size = new System.Drawing.Size(55, 25);
            this.lbxPos_memo.TabIndex = 5;
            this.lbxPos_memo.Text = "单注:";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx5.ForeColor = System.Drawing.Color.FromArgb(250, 136, 73);
            this.labelEx5.Location = new System.Drawing.Point(260, 13);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(73, 25);
            this.labelEx5.TabIndex = 3;
            this.labelEx5.Text = "单 号  :";
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.BorderColor = System.Drawing.Color.FromArgb(250, 136, 73);
            this.labelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx10.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx10.ForeColor = System.Drawing.Color.FromArgb(250, 136, 73);
            this.labelEx10.Location = new System.Drawing.Point(38, 13);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(178, 25);
            this.labelEx10.TabIndex = 2;
            this.labelEx10.Text = "               桌台详情";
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
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewEx1.ColumnHeadersHeight = 36;
            this.dataGridViewEx1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEx1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.hc_status,
            this.item_name,
            this.testeTxt,
            this.sub_qty,
            this.hc_qty,
            this.time,
            this.hc_time,
            this.hcNo,
            this.hcOper,
            this.hc_flow,
            this.Item_Name_back,
            this.man_nums,
            this.item_memo,
            this.pos_memo,
            this.min,
            this.addfood_flag});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewEx1.EnableHeadersVisualStyles = false;
            this.dataGridViewEx1.GridColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dataGridViewEx1.Location = new System.Drawing.Point(12, 51);
            this.dataGridViewEx1.MultiSelect = false;
            this.dataGridViewEx1.Name = "dataGridViewEx1";
            this.dataGridViewEx1.ReadOnly = true;
            this.dataGridViewEx1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx1.RowHeadersVisible = false;
            this.dataGridViewEx1.RowTemplate.Height = 52;
            this.dataGridViewEx1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx1.ShowCellToolTips = false;
            this.dataGridViewEx1.Size = new System.Drawing.Size(839, 458);
            this.dataGridViewEx1.TabIndex = 0;
            this.dataGridViewEx1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellClick);
            this.dataGridViewEx1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellMouseLeave);
            this.dataGridViewEx1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewEx1_CellMouseMove);
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx7.ForeColor = System.Drawing.Color.FromArgb(250, 136, 73);
            this.labelEx7.Location = new System.Drawing.Point(337, 13);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(68, 25);
            this.labelEx7.TabIndex = 4;
            this.labelEx7.Text = "   单号";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnAddFood);
            this.panelEx2.Controls.Add(this.btnTimeOut);
            this.panelEx2.Controls.Add(this.btnWarning);
            this.panelEx2.Controls.Add(this.buttonEx1);
            this.panelEx2.Controls.Add(this.labelEx9);
            this.panelEx2.Controls.Add(this.ButNextPage);
            this.panelEx2.Controls.Add(this.butPreviousPage);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(0, 609);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(863, 80);
            this.panelEx2.TabIndex = 1;
            // 
            // btnAddFood
            // 
            this.btnAddFood.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnAddFood.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddFood.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Common;
            this.btnAddFood.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnAddFood.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnAddFood.ButtonText = "加 菜";
            this.btnAddFood.buttonValue = null;
            this.btnAddFood.CornerRadius = 8;
            this.btnAddFood.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAddFood.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnAddFood.Grp = 2;
            this.btnAddFood.Location = new System.Drawing.Point(394, 17);
            this.btnAddFood.Name = "btnAddFood";
            this.btnAddFood.Size = new System.Drawing.Size(92, 50);
            this.btnAddFood.TabIndex = 38;
            this.btnAddFood.TabStop = false;
            this.btnAddFood.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddFood.UseVisualStyleBackColor = false;
            this.btnAddFood.Click += new System.EventHandler(this.btnAddFood_Click);
            // 
            // btnTimeOut
            // 
            this.btnTimeOut.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnTimeOut.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTimeOut.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Common;
            this.btnTimeOut.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnTimeOut.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnTimeOut.ButtonText = "超 时";
            this.btnTimeOut.buttonValue = null;
            this.btnTimeOut.CornerRadius = 8;
            this.btnTimeOut.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnTimeOut.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnTimeOut.Grp = 2;
            this.btnTimeOut.Location = new System.Drawing.Point(280, 17);
            this.btnTimeOut.Name = "btnTimeOut";
            this.btnTimeOut.Size = new System.Drawing.Size(92, 50);
            this.btnTimeOut.TabIndex = 37;
            this.btnTimeOut.TabStop = false;
            this.btnTimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTimeOut.UseVisualStyleBackColor = false;
            this.btnTimeOut.Click += new System.EventHandler(this.btnTimeOut_Click);
            // 
            // btnWarning
            // 
            this.btnWarning.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnWarning.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWarning.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Common;
            this.btnWarning.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnWarning.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnWarning.ButtonText = "预 警";
            this.btnWarning.buttonValue = null;
            this.btnWarning.CornerRadius = 8;
            this.btnWarning.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnWarning.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnWarning.Grp = 2;
            this.btnWarning.Location = new System.Drawing.Point(169, 17);
            this.btnWarning.Name = "btnWarning";
            this.btnWarning.Size = new System.Drawing.Size(92, 50);
            this.btnWarning.TabIndex = 36;
            this.btnWarning.TabStop = false;
            this.btnWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnWarning.UseVisualStyleBackColor = false;
            this.btnWarning.Click += new System.EventHandler(this.btnWarning_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Custom;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.buttonEx1.ButtonText = "返回桌台";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(35, 17);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(94, 50);
            this.buttonEx1.TabIndex = 35;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // labelEx9
            // 
            this.labelEx9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx9.Location = new System.Drawing.Point(673, 32);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(78, 21);
            this.labelEx9.TabIndex = 34;
            this.labelEx9.Text = "0/0";
            this.labelEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Custom;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(757, 17);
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
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Custom;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(573, 17);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 32;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.buttonForImage1);
            this.panelEx1.Controls.Add(this.buttonForImage2);
            this.panelEx1.Controls.Add(this.lblRefresh);
            this.panelEx1.Controls.Add(this.panelEx4);
            this.panelEx1.Controls.Add(this.panelEx5);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(863, 70);
            this.panelEx1.TabIndex = 0;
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
            this.buttonForImage1.Location = new System.Drawing.Point(612, 16);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage1.TabIndex = 180;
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
            this.buttonForImage2.Location = new System.Drawing.Point(281, 16);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage2.TabIndex = 179;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // lblRefresh
            // 
            this.lblRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefresh.BackColor = System.Drawing.Color.Transparent;
            this.lblRefresh.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblRefresh.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblRefresh.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.刷新;
            this.lblRefresh.Location = new System.Drawing.Point(748, 14);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.Size = new System.Drawing.Size(85, 43);
            this.lblRefresh.TabIndex = 178;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            this.lblRefresh.MouseLeave += new System.EventHandler(this.lblScreen_MouseLeave);
            this.lblRefresh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblScreen_MouseMove);
            // 
            // panelEx4
            // 
            this.panelEx4.BackgroundImage = global::MILELOR.Food.DesignatedDishes.Properties.Resources.搜索框;
            this.panelEx4.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.txtItem);
            this.panelEx4.Controls.Add(this.labelEx1);
            this.panelEx4.Location = new System.Drawing.Point(344, 14);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(264, 43);
            this.panelEx4.TabIndex = 177;
            // 
            // txtItem
            // 
            this.txtItem.BackColor = System.Drawing.Color.FromArgb(243, 242, 242);
            this.txtItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtItem.EnterToTab = false;
            this.txtItem.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.txtItem.ForeColor = System.Drawing.Color.FromArgb(183, 181, 180);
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
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(249, 181, 74);
            this.labelEx1.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.搜索;
            this.labelEx1.Location = new System.Drawing.Point(218, 4);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(42, 35);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Click += new System.EventHandler(this.lblRefresh_Click);
            // 
            // panelEx5
            // 
            this.panelEx5.BackgroundImage = global::MILELOR.Food.DesignatedDishes.Properties.Resources.搜索框;
            this.panelEx5.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.txthc_no);
            this.panelEx5.Controls.Add(this.labelEx2);
            this.panelEx5.Location = new System.Drawing.Point(14, 14);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(264, 43);
            this.panelEx5.TabIndex = 176;
            // 
            // txthc_no
            // 
            this.txthc_no.BackColor = System.Drawing.Color.FromArgb(243, 242, 242);
            this.txthc_no.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txthc_no.EnterToTab = false;
            this.txthc_no.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.txthc_no.ForeColor = System.Drawing.Color.FromArgb(183, 181, 180);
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
            this.labelEx2.ForeColor = System.Drawing.Color.FromArgb(249, 181, 74);
            this.labelEx2.Location = new System.Drawing.Point(219, 4);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(42, 35);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "划菜";
            this.labelEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Click += new System.EventHandler(this.labelEx2_Click);
            // 
            // hc_status
            // 
            this.hc_status.FillWeight = 60F;
            this.hc_status.HeaderText = "标记";
            this.hc_status.Name = "hc_status";
            this.hc_status.ReadOnly = true;
            this.hc_status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hc_status.Width = 75;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.item_name.FillWeight = 78.23605F;
            this.item_name.HeaderText = "菜品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // testeTxt
            // 
            this.testeTxt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.testeTxt.FillWeight = 78.23605F;
            this.testeTxt.HeaderText = "口味做法";
            this.testeTxt.Name = "testeTxt";
            this.testeTxt.ReadOnly = true;
            this.testeTxt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sub_qty
            // 
            this.sub_qty.FillWeight = 78.23605F;
            this.sub_qty.HeaderText = "总数量";
            this.sub_qty.Name = "sub_qty";
            this.sub_qty.ReadOnly = true;
            this.sub_qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sub_qty.Width = 63;
            // 
            // hc_qty
            // 
            this.hc_qty.FillWeight = 78F;
            this.hc_qty.HeaderText = "已划数量";
            this.hc_qty.Name = "hc_qty";
            this.hc_qty.ReadOnly = true;
            this.hc_qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hc_qty.Width = 78;
            // 
            // time
            // 
            this.time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.time.FillWeight = 78F;
            this.time.HeaderText = "下单时间";
            this.time.Name = "time";
            this.time.ReadOnly = true;
            this.time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // hc_time
            // 
            this.hc_time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.hc_time.FillWeight = 78.23605F;
            this.hc_time.HeaderText = "划菜时间";
            this.hc_time.Name = "hc_time";
            this.hc_time.ReadOnly = true;
            this.hc_time.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.hc_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // hcNo
            // 
            this.hcNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.hcNo.HeaderText = "划菜码";
            this.hcNo.Name = "hcNo";
            this.hcNo.ReadOnly = true;
            this.hcNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hcNo.Visible = false;
            // 
            // hcOper
            // 
            this.hcOper.FillWeight = 78.23605F;
            this.hcOper.HeaderText = "划菜员";
            this.hcOper.Name = "hcOper";
            this.hcOper.ReadOnly = true;
            this.hcOper.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hcOper.Width = 75;
            // 
            // hc_flow
            // 
            this.hc_flow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.hc_flow.FillWeight = 78.23605F;
            this.hc_flow.HeaderText = "划菜";
            this.hc_flow.Name = "hc_flow";
            this.hc_flow.ReadOnly = true;
            this.hc_flow.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Item_Name_back
            // 
            this.Item_Name_back.HeaderText = "原始出品名称";
            this.Item_Name_back.Name = "Item_Name_back";
            this.Item_Name_back.ReadOnly = true;
            this.Item_Name_back.Visible = false;
            // 
            // man_nums
            // 
            this.man_nums.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.man_nums.HeaderText = "人数";
            this.man_nums.Name = "man_nums";
            this.man_nums.ReadOnly = true;
            this.man_nums.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.man_nums.Visible = false;
            // 
            // item_memo
            // 
            this.item_memo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.item_memo.DataPropertyName = "item_memo";
            this.item_memo.HeaderText = "备注";
            this.item_memo.Name = "item_memo";
            this.item_memo.ReadOnly = true;
            this.item_memo.Visible = false;
            // 
            // pos_memo
            // 
            this.pos_memo.HeaderText = "整单注";
            this.pos_memo.Name = "pos_memo";
            this.pos_memo.ReadOnly = true;
            this.pos_memo.Visible = false;
            // 
            // min
            // 
            this.min.HeaderText = "距下单分钟";
            this.min.Name = "min";
            this.min.ReadOnly = true;
            this.min.Visible = false;
            // 
            // addfood_flag
            // 
            this.addfood_flag.HeaderText = "是否加菜";
            this.addfood_flag.Name = "addfood_flag";
            this.addfood_flag.ReadOnly = true;
            this.addfood_flag.Visible = false;
            // 
            // FrmDeskInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(863, 689);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmDeskInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "桌台明细";
            this.Load += new System.EventHandler(this.FrmDeskInfo_Load);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).EndInit();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAddFood)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panelEx5.ResumeLayout(false);
            this.panelEx5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private System.Windows.Forms.DataGridView dataGridViewEx1;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        public MILELOR.Food.ControlEx.TextBoxEx txthc_no;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.LabelEx lblRefresh;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.TextBoxEx txtItem;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx10;
        private MILELOR.Food.ControlEx.LabelEx labelEx7;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.LabelEx labelEx9;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private MILELOR.Food.ControlEx.LabelEx lbxPos_memo;
        private MILELOR.Food.ControlEx.ButtonEx btnAddFood;
        private MILELOR.Food.ControlEx.ButtonEx btnTimeOut;
        private MILELOR.Food.ControlEx.ButtonEx btnWarning;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn hc_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn testeTxt;
        private System.Windows.Forms.DataGridViewTextBoxColumn sub_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn hc_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn time;
        private System.Windows.Forms.DataGridViewTextBoxColumn hc_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn hcNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn hcOper;
        private System.Windows.Forms.DataGridViewImageColumn hc_flow;
        private System.Windows.Forms.DataGridViewTextBoxColumn Item_Name_back;
        private System.Windows.Forms.DataGridViewTextBoxColumn man_nums;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn pos_memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn min;
        private System.Windows.Forms.DataGridViewTextBoxColumn addfood_flag;
    }
}
