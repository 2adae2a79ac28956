namespace MILELOR.Food.POS.Storage
{
    partial class FrmInsertStorage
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
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dateOperTime = new System.Windows.Forms.DateTimePicker();
            this.buttonForImage4 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.buttonForImage3 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtPhone = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtmemo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.butStorage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butGetSheet_no = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtVip_no = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtSheet_No = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inputbar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dataGridViewEx = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.input_bar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_jg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uniton = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ret_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butStorage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butGetSheet_no)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butQuery)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelEx4.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Controls.Add(this.dateOperTime);
            this.panelEx1.Controls.Add(this.buttonForImage4);
            this.panelEx1.Controls.Add(this.buttonForImage3);
            this.panelEx1.Controls.Add(this.labelEx6);
            this.panelEx1.Controls.Add(this.buttonForImage1);
            this.panelEx1.Controls.Add(this.txtPhone);
            this.panelEx1.Controls.Add(this.labelEx5);
            this.panelEx1.Controls.Add(this.buttonForImage2);
            this.panelEx1.Controls.Add(this.txtmemo);
            this.panelEx1.Controls.Add(this.labelEx4);
            this.panelEx1.Controls.Add(this.butStorage);
            this.panelEx1.Controls.Add(this.butGetSheet_no);
            this.panelEx1.Controls.Add(this.butQuery);
            this.panelEx1.Controls.Add(this.txtVip_no);
            this.panelEx1.Controls.Add(this.labelEx2);
            this.panelEx1.Controls.Add(this.txtSheet_No);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(845, 198);
            this.panelEx1.TabIndex = 0;
            // 
            // dateOperTime
            // 
            this.dateOperTime.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.dateOperTime.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.dateOperTime.Location = new System.Drawing.Point(437, 83);
            this.dateOperTime.Name = "dateOperTime";
            this.dateOperTime.Size = new System.Drawing.Size(208, 43);
            this.dateOperTime.TabIndex = 5;
            // 
            // buttonForImage4
            // 
            this.buttonForImage4.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage4.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage4.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage4.ButtonText = "";
            this.buttonForImage4.CornerRadius = 8;
            this.buttonForImage4.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage4.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage4.Grp = 1;
            this.buttonForImage4.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage4.Location = new System.Drawing.Point(660, 23);
            this.buttonForImage4.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage4.Name = "buttonForImage4";
            this.buttonForImage4.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage4.TabIndex = 181;
            this.buttonForImage4.Tag = "2";
            this.buttonForImage4.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage4.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // buttonForImage3
            // 
            this.buttonForImage3.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage3.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.ButtonText = "";
            this.buttonForImage3.CornerRadius = 8;
            this.buttonForImage3.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Grp = 1;
            this.buttonForImage3.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.Location = new System.Drawing.Point(277, 81);
            this.buttonForImage3.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Name = "buttonForImage3";
            this.buttonForImage3.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage3.TabIndex = 180;
            this.buttonForImage3.Tag = "3";
            this.buttonForImage3.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage3.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Location = new System.Drawing.Point(343, 87);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(112, 27);
            this.labelEx6.TabIndex = 179;
            this.labelEx6.Text = "到期时间：";
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(277, 20);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage1.TabIndex = 178;
            this.buttonForImage1.Tag = "1";
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // txtPhone
            // 
            this.txtPhone.EnterToTab = false;
            this.txtPhone.Location = new System.Drawing.Point(59, 87);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.ReadOnly = true;
            this.txtPhone.Size = new System.Drawing.Size(208, 34);
            this.txtPhone.TabIndex = 3;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.ForeColor = System.Drawing.Color.Red;
            this.labelEx5.Location = new System.Drawing.Point(343, 30);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(112, 27);
            this.labelEx5.TabIndex = 177;
            this.labelEx5.Text = "会员卡号：";
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(660, 143);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage2.TabIndex = 175;
            this.buttonForImage2.Tag = "4";
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // txtmemo
            // 
            this.txtmemo.EnterToTab = false;
            this.txtmemo.Location = new System.Drawing.Point(60, 149);
            this.txtmemo.Name = "txtmemo";
            this.txtmemo.Size = new System.Drawing.Size(585, 34);
            this.txtmemo.TabIndex = 4;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Location = new System.Drawing.Point(4, 152);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(72, 27);
            this.labelEx4.TabIndex = 44;
            this.labelEx4.Text = "备注：";
            // 
            // butStorage
            // 
            this.butStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butStorage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butStorage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butStorage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.butStorage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butStorage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butStorage.ButtonText = "存货";
            this.butStorage.buttonValue = null;
            this.butStorage.CornerRadius = 8;
            this.butStorage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butStorage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butStorage.Grp = 2;
            this.butStorage.Location = new System.Drawing.Point(721, 134);
            this.butStorage.Name = "butStorage";
            this.butStorage.Size = new System.Drawing.Size(112, 50);
            this.butStorage.TabIndex = 42;
            this.butStorage.TabStop = false;
            this.butStorage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butStorage.UseVisualStyleBackColor = false;
            this.butStorage.Click += new System.EventHandler(this.butStorage_Click);
            // 
            // butGetSheet_no
            // 
            this.butGetSheet_no.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butGetSheet_no.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butGetSheet_no.BorderType = System.Windows.Forms.DockStyle.None;
            this.butGetSheet_no.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.butGetSheet_no.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butGetSheet_no.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butGetSheet_no.ButtonText = "最新单号";
            this.butGetSheet_no.buttonValue = null;
            this.butGetSheet_no.CornerRadius = 8;
            this.butGetSheet_no.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butGetSheet_no.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butGetSheet_no.Grp = 2;
            this.butGetSheet_no.Location = new System.Drawing.Point(721, 11);
            this.butGetSheet_no.Name = "butGetSheet_no";
            this.butGetSheet_no.Size = new System.Drawing.Size(112, 50);
            this.butGetSheet_no.TabIndex = 41;
            this.butGetSheet_no.TabStop = false;
            this.butGetSheet_no.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butGetSheet_no.UseVisualStyleBackColor = false;
            this.butGetSheet_no.Click += new System.EventHandler(this.butGetSheet_no_Click);
            // 
            // butQuery
            // 
            this.butQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.butQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.butQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butQuery.ButtonText = "查询";
            this.butQuery.buttonValue = null;
            this.butQuery.CornerRadius = 8;
            this.butQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butQuery.Grp = 2;
            this.butQuery.Location = new System.Drawing.Point(721, 72);
            this.butQuery.Name = "butQuery";
            this.butQuery.Size = new System.Drawing.Size(112, 50);
            this.butQuery.TabIndex = 40;
            this.butQuery.TabStop = false;
            this.butQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butQuery.UseVisualStyleBackColor = false;
            this.butQuery.Click += new System.EventHandler(this.butQuery_Click);
            // 
            // txtVip_no
            // 
            this.txtVip_no.EnterToTab = false;
            this.txtVip_no.Location = new System.Drawing.Point(437, 26);
            this.txtVip_no.Name = "txtVip_no";
            this.txtVip_no.Size = new System.Drawing.Size(208, 34);
            this.txtVip_no.TabIndex = 2;
            this.txtVip_no.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVip_no_KeyDown);
            this.txtVip_no.Leave += new System.EventHandler(this.txtVip_no_Leave);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Location = new System.Drawing.Point(4, 87);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(72, 27);
            this.labelEx2.TabIndex = 38;
            this.labelEx2.Text = "电话：";
            // 
            // txtSheet_No
            // 
            this.txtSheet_No.EnterToTab = false;
            this.txtSheet_No.Location = new System.Drawing.Point(59, 26);
            this.txtSheet_No.Name = "txtSheet_No";
            this.txtSheet_No.Size = new System.Drawing.Size(208, 34);
            this.txtSheet_No.TabIndex = 1;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.ForeColor = System.Drawing.Color.Red;
            this.labelEx1.Location = new System.Drawing.Point(4, 30);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(72, 27);
            this.labelEx1.TabIndex = 36;
            this.labelEx1.Text = "单号：";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.dataGridView1);
            this.panelEx2.Controls.Add(this.panelEx4);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(0, 439);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(845, 240);
            this.panelEx2.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeight = 36;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.inputbar,
            this.itemId,
            this.itemname,
            this.dataGridViewTextBoxColumn5,
            this.num,
            this.Column3,
            this.Column4});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dataGridView1.Location = new System.Drawing.Point(0, 31);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 52;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(845, 209);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "行号";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // inputbar
            // 
            this.inputbar.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.inputbar.HeaderText = "货号";
            this.inputbar.MinimumWidth = 6;
            this.inputbar.Name = "inputbar";
            this.inputbar.ReadOnly = true;
            this.inputbar.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // itemId
            // 
            this.itemId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.itemId.HeaderText = "商品ID";
            this.itemId.MinimumWidth = 6;
            this.itemId.Name = "itemId";
            this.itemId.ReadOnly = true;
            this.itemId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.itemId.Visible = false;
            this.itemId.Width = 79;
            // 
            // itemname
            // 
            this.itemname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.itemname.HeaderText = "商品名称";
            this.itemname.MinimumWidth = 6;
            this.itemname.Name = "itemname";
            this.itemname.ReadOnly = true;
            this.itemname.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.itemname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.HeaderText = "单位";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // num
            // 
            this.num.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.num.HeaderText = "存货数量";
            this.num.MinimumWidth = 6;
            this.num.Name = "num";
            this.num.ReadOnly = true;
            this.num.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.num.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "修改数量";
            this.Column3.MinimumWidth = 6;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column3.VisitedLinkColor = System.Drawing.Color.Blue;
            this.Column3.Width = 125;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "移除商品";
            this.Column4.MinimumWidth = 6;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.VisitedLinkColor = System.Drawing.Color.Blue;
            this.Column4.Width = 125;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Controls.Add(this.labelEx3);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Location = new System.Drawing.Point(0, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(845, 31);
            this.panelEx4.TabIndex = 0;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(3, 3);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(292, 27);
            this.labelEx3.TabIndex = 40;
            this.labelEx3.Text = "需要的存货列表（基本单位）：";
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.dataGridViewEx);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 198);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(845, 241);
            this.panelEx3.TabIndex = 2;
            // 
            // dataGridViewEx
            // 
            this.dataGridViewEx.AllowUserToAddRows = false;
            this.dataGridViewEx.AllowUserToDeleteRows = false;
            this.dataGridViewEx.AllowUserToResizeColumns = false;
            this.dataGridViewEx.AllowUserToResizeRows = false;
            this.dataGridViewEx.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewEx.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewEx.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewEx.ColumnHeadersHeight = 36;
            this.dataGridViewEx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEx.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.input_bar,
            this.branch_jg,
            this.item_id,
            this.item_name,
            this.uniton,
            this.ret_qty,
            this.Column2});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewEx.EnableHeadersVisualStyles = false;
            this.dataGridViewEx.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dataGridViewEx.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewEx.MultiSelect = false;
            this.dataGridViewEx.Name = "dataGridViewEx";
            this.dataGridViewEx.ReadOnly = true;
            this.dataGridViewEx.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx.RowHeadersVisible = false;
            this.dataGridViewEx.RowHeadersWidth = 51;
            this.dataGridViewEx.RowTemplate.Height = 52;
            this.dataGridViewEx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx.Size = new System.Drawing.Size(845, 241);
            this.dataGridViewEx.TabIndex = 4;
            this.dataGridViewEx.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx_CellClick);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "行号";
            this.Column1.MinimumWidth = 6;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // input_bar
            // 
            this.input_bar.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.input_bar.HeaderText = "货号";
            this.input_bar.MinimumWidth = 6;
            this.input_bar.Name = "input_bar";
            this.input_bar.ReadOnly = true;
            this.input_bar.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // branch_jg
            // 
            this.branch_jg.HeaderText = "机构";
            this.branch_jg.MinimumWidth = 6;
            this.branch_jg.Name = "branch_jg";
            this.branch_jg.ReadOnly = true;
            this.branch_jg.Visible = false;
            this.branch_jg.Width = 125;
            // 
            // item_id
            // 
            this.item_id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.item_id.HeaderText = "商品ID";
            this.item_id.MinimumWidth = 6;
            this.item_id.Name = "item_id";
            this.item_id.ReadOnly = true;
            this.item_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_id.Visible = false;
            this.item_id.Width = 79;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.item_name.HeaderText = "商品名称";
            this.item_name.MinimumWidth = 6;
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // uniton
            // 
            this.uniton.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.uniton.HeaderText = "单位";
            this.uniton.MinimumWidth = 6;
            this.uniton.Name = "uniton";
            this.uniton.ReadOnly = true;
            this.uniton.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ret_qty
            // 
            this.ret_qty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ret_qty.HeaderText = "购买数量";
            this.ret_qty.MinimumWidth = 6;
            this.ret_qty.Name = "ret_qty";
            this.ret_qty.ReadOnly = true;
            this.ret_qty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ret_qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "添加存储";
            this.Column2.MinimumWidth = 6;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.VisitedLinkColor = System.Drawing.Color.Blue;
            this.Column2.Width = 125;
            // 
            // FrmInsertStorage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 27F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(845, 679);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmInsertStorage";
            this.Text = "存储物品";
            this.Load += new System.EventHandler(this.FrmInsertStorage_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butStorage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butGetSheet_no)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butQuery)).EndInit();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.ButtonEx butStorage;
        private MILELOR.Food.ControlEx.ButtonEx butGetSheet_no;
        private MILELOR.Food.ControlEx.ButtonEx butQuery;
        private MILELOR.Food.ControlEx.TextBoxEx txtVip_no;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.TextBoxEx txtSheet_No;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private System.Windows.Forms.DataGridView dataGridViewEx;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private MILELOR.Food.ControlEx.TextBoxEx txtmemo;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private MILELOR.Food.ControlEx.TextBoxEx txtPhone;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private MILELOR.Food.ControlEx.LabelEx labelEx6;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage4;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage3;
        private System.Windows.Forms.DateTimePicker dateOperTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn inputbar;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemname;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn num;
        private System.Windows.Forms.DataGridViewLinkColumn Column3;
        private System.Windows.Forms.DataGridViewLinkColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn input_bar;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_jg;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn uniton;
        private System.Windows.Forms.DataGridViewTextBoxColumn ret_qty;
        private System.Windows.Forms.DataGridViewLinkColumn Column2;
    }
}
