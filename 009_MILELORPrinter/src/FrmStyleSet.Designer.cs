namespace MILELOR.Printer
{
    partial class FrmStyleSet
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel4 = new System.Windows.Forms.Panel();
            this.grpShow = new System.Windows.Forms.GroupBox();
            this.pnlShow = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpbottom = new System.Windows.Forms.GroupBox();
            this.cmbAmt = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbBottom = new System.Windows.Forms.ComboBox();
            this.cbxDate = new System.Windows.Forms.CheckBox();
            this.cbxSumPrice = new System.Windows.Forms.CheckBox();
            this.cbxSumCount = new System.Windows.Forms.CheckBox();
            this.cmbQntyAmt = new System.Windows.Forms.ComboBox();
            this.grpDetail = new System.Windows.Forms.GroupBox();
            this.cbxTaoCai = new System.Windows.Forms.CheckBox();
            this.cbxFoodPrice = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxTaste = new System.Windows.Forms.CheckBox();
            this.cbxFoodUnit = new System.Windows.Forms.CheckBox();
            this.cmbPrice = new System.Windows.Forms.ComboBox();
            this.cmbDetail = new System.Windows.Forms.ComboBox();
            this.comboBox11 = new System.Windows.Forms.ComboBox();
            this.cmbQnty = new System.Windows.Forms.ComboBox();
            this.cbxFoodNum = new System.Windows.Forms.CheckBox();
            this.grpTitle = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbFlow = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbBrandNum = new System.Windows.Forms.ComboBox();
            this.cmbRemark = new System.Windows.Forms.ComboBox();
            this.cbxBrandNum = new System.Windows.Forms.CheckBox();
            this.cmbTitle = new System.Windows.Forms.ComboBox();
            this.cbxOrderMark = new System.Windows.Forms.CheckBox();
            this.cbxOrderTime = new System.Windows.Forms.CheckBox();
            this.cbxTitle = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.cbxPeopleNum = new System.Windows.Forms.CheckBox();
            this.cbxWaiter = new System.Windows.Forms.CheckBox();
            this.cbxOrderDishe = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxsheetNo = new System.Windows.Forms.CheckBox();
            this.cbxTableMark = new System.Windows.Forms.CheckBox();
            this.cbxflowId = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.grpHead = new System.Windows.Forms.GroupBox();
            this.upLineCount = new System.Windows.Forms.NumericUpDown();
            this.cmbPrintStyle = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbPaperSize = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label11 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bntex2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDealOff = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label12 = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.grpShow.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpbottom.SuspendLayout();
            this.grpDetail.SuspendLayout();
            this.grpTitle.SuspendLayout();
            this.grpHead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLineCount)).BeginInit();
            this.panel3.SuspendLayout();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOff)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.grpShow);
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Location = new System.Drawing.Point(14, 58);
            this.panel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(750, 632);
            this.panel4.TabIndex = 1;
            // 
            // grpShow
            // 
            this.grpShow.Controls.Add(this.pnlShow);
            this.grpShow.ForeColor = System.Drawing.Color.Blue;
            this.grpShow.Location = new System.Drawing.Point(456, 3);
            this.grpShow.Name = "grpShow";
            this.grpShow.Size = new System.Drawing.Size(289, 620);
            this.grpShow.TabIndex = 5;
            this.grpShow.TabStop = false;
            this.grpShow.Text = "打印预览";
            // 
            // pnlShow
            // 
            this.pnlShow.BackColor = System.Drawing.Color.White;
            this.pnlShow.ForeColor = System.Drawing.Color.Black;
            this.pnlShow.Location = new System.Drawing.Point(6, 31);
            this.pnlShow.Margin = new System.Windows.Forms.Padding(3, 14, 3, 4);
            this.pnlShow.Name = "pnlShow";
            this.pnlShow.Size = new System.Drawing.Size(276, 577);
            this.pnlShow.TabIndex = 0;
            this.pnlShow.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlShow_Paint);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpbottom);
            this.panel1.Controls.Add(this.grpDetail);
            this.panel1.Controls.Add(this.grpTitle);
            this.panel1.Controls.Add(this.grpHead);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(451, 628);
            this.panel1.TabIndex = 0;
            // 
            // grpbottom
            // 
            this.grpbottom.Controls.Add(this.cmbAmt);
            this.grpbottom.Controls.Add(this.label7);
            this.grpbottom.Controls.Add(this.cmbBottom);
            this.grpbottom.Controls.Add(this.cbxDate);
            this.grpbottom.Controls.Add(this.cbxSumPrice);
            this.grpbottom.Controls.Add(this.cbxSumCount);
            this.grpbottom.Controls.Add(this.cmbQntyAmt);
            this.grpbottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbottom.ForeColor = System.Drawing.Color.Blue;
            this.grpbottom.Location = new System.Drawing.Point(0, 473);
            this.grpbottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpbottom.Name = "grpbottom";
            this.grpbottom.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpbottom.Size = new System.Drawing.Size(451, 150);
            this.grpbottom.TabIndex = 1;
            this.grpbottom.TabStop = false;
            this.grpbottom.Text = "尾行设置";
            // 
            // cmbAmt
            // 
            this.cmbAmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAmt.ForeColor = System.Drawing.Color.Black;
            this.cmbAmt.FormattingEnabled = true;
            this.cmbAmt.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbAmt.Location = new System.Drawing.Point(259, 90);
            this.cmbAmt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbAmt.Name = "cmbAmt";
            this.cmbAmt.Size = new System.Drawing.Size(94, 25);
            this.cmbAmt.TabIndex = 4;
            this.cmbAmt.SelectedIndexChanged += new System.EventHandler(this.cmbAmt_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(34, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "尾行字体设置";
            // 
            // cmbBottom
            // 
            this.cmbBottom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBottom.ForeColor = System.Drawing.Color.Black;
            this.cmbBottom.FormattingEnabled = true;
            this.cmbBottom.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbBottom.Location = new System.Drawing.Point(259, 23);
            this.cmbBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBottom.Name = "cmbBottom";
            this.cmbBottom.Size = new System.Drawing.Size(140, 25);
            this.cmbBottom.TabIndex = 3;
            this.cmbBottom.SelectedIndexChanged += new System.EventHandler(this.cmbBottom_SelectedIndexChanged);
            // 
            // cbxDate
            // 
            this.cbxDate.AutoSize = true;
            this.cbxDate.Checked = true;
            this.cbxDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxDate.ForeColor = System.Drawing.Color.Black;
            this.cbxDate.Location = new System.Drawing.Point(34, 128);
            this.cbxDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxDate.Name = "cbxDate";
            this.cbxDate.Size = new System.Drawing.Size(72, 16);
            this.cbxDate.TabIndex = 2;
            this.cbxDate.Tag = "date";
            this.cbxDate.Text = "打印时间";
            this.cbxDate.UseVisualStyleBackColor = true;
            this.cbxDate.CheckedChanged += new System.EventHandler(this.cbxDate_CheckedChanged);
            // 
            // cbxSumPrice
            // 
            this.cbxSumPrice.AutoSize = true;
            this.cbxSumPrice.Checked = true;
            this.cbxSumPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSumPrice.ForeColor = System.Drawing.Color.Black;
            this.cbxSumPrice.Location = new System.Drawing.Point(34, 95);
            this.cbxSumPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSumPrice.Name = "cbxSumPrice";
            this.cbxSumPrice.Size = new System.Drawing.Size(48, 16);
            this.cbxSumPrice.TabIndex = 2;
            this.cbxSumPrice.Tag = "priceAmt";
            this.cbxSumPrice.Text = "金额";
            this.cbxSumPrice.UseVisualStyleBackColor = true;
            this.cbxSumPrice.CheckedChanged += new System.EventHandler(this.cbxSumPrice_CheckedChanged);
            // 
            // cbxSumCount
            // 
            this.cbxSumCount.AutoSize = true;
            this.cbxSumCount.Checked = true;
            this.cbxSumCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSumCount.ForeColor = System.Drawing.Color.Black;
            this.cbxSumCount.Location = new System.Drawing.Point(34, 59);
            this.cbxSumCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSumCount.Name = "cbxSumCount";
            this.cbxSumCount.Size = new System.Drawing.Size(48, 16);
            this.cbxSumCount.TabIndex = 2;
            this.cbxSumCount.Tag = "qntyAmt";
            this.cbxSumCount.Text = "数量";
            this.cbxSumCount.UseVisualStyleBackColor = true;
            this.cbxSumCount.CheckedChanged += new System.EventHandler(this.cbxSumCount_CheckedChanged);
            // 
            // cmbQntyAmt
            // 
            this.cmbQntyAmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQntyAmt.ForeColor = System.Drawing.Color.Black;
            this.cmbQntyAmt.FormattingEnabled = true;
            this.cmbQntyAmt.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbQntyAmt.Location = new System.Drawing.Point(259, 56);
            this.cmbQntyAmt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbQntyAmt.Name = "cmbQntyAmt";
            this.cmbQntyAmt.Size = new System.Drawing.Size(94, 25);
            this.cmbQntyAmt.TabIndex = 3;
            this.cmbQntyAmt.SelectedIndexChanged += new System.EventHandler(this.cmbQntyAmt_SelectedIndexChanged);
            // 
            // grpDetail
            // 
            this.grpDetail.Controls.Add(this.cbxTaoCai);
            this.grpDetail.Controls.Add(this.cbxFoodPrice);
            this.grpDetail.Controls.Add(this.label6);
            this.grpDetail.Controls.Add(this.cbxTaste);
            this.grpDetail.Controls.Add(this.cbxFoodUnit);
            this.grpDetail.Controls.Add(this.cmbPrice);
            this.grpDetail.Controls.Add(this.cmbDetail);
            this.grpDetail.Controls.Add(this.comboBox11);
            this.grpDetail.Controls.Add(this.cmbQnty);
            this.grpDetail.Controls.Add(this.cbxFoodNum);
            this.grpDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDetail.ForeColor = System.Drawing.Color.Blue;
            this.grpDetail.Location = new System.Drawing.Point(0, 324);
            this.grpDetail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpDetail.Name = "grpDetail";
            this.grpDetail.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpDetail.Size = new System.Drawing.Size(451, 149);
            this.grpDetail.TabIndex = 1;
            this.grpDetail.TabStop = false;
            this.grpDetail.Text = "明细设置";
            // 
            // cbxTaoCai
            // 
            this.cbxTaoCai.AutoSize = true;
            this.cbxTaoCai.ForeColor = System.Drawing.Color.Black;
            this.cbxTaoCai.Location = new System.Drawing.Point(256, 122);
            this.cbxTaoCai.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTaoCai.Name = "cbxTaoCai";
            this.cbxTaoCai.Size = new System.Drawing.Size(156, 16);
            this.cbxTaoCai.TabIndex = 5;
            this.cbxTaoCai.Tag = "taocai";
            this.cbxTaoCai.Text = "套菜作为一个整体来打印";
            this.cbxTaoCai.UseVisualStyleBackColor = true;
            this.cbxTaoCai.Visible = false;
            // 
            // cbxFoodPrice
            // 
            this.cbxFoodPrice.AutoSize = true;
            this.cbxFoodPrice.Checked = true;
            this.cbxFoodPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFoodPrice.ForeColor = System.Drawing.Color.Black;
            this.cbxFoodPrice.Location = new System.Drawing.Point(34, 93);
            this.cbxFoodPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxFoodPrice.Name = "cbxFoodPrice";
            this.cbxFoodPrice.Size = new System.Drawing.Size(72, 16);
            this.cbxFoodPrice.TabIndex = 2;
            this.cbxFoodPrice.Tag = "price";
            this.cbxFoodPrice.Text = "菜品价格";
            this.cbxFoodPrice.UseVisualStyleBackColor = true;
            this.cbxFoodPrice.CheckedChanged += new System.EventHandler(this.cbxFoodPrice_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(34, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "明细字体设置";
            // 
            // cbxTaste
            // 
            this.cbxTaste.AutoSize = true;
            this.cbxTaste.Checked = true;
            this.cbxTaste.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTaste.ForeColor = System.Drawing.Color.Black;
            this.cbxTaste.Location = new System.Drawing.Point(133, 122);
            this.cbxTaste.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTaste.Name = "cbxTaste";
            this.cbxTaste.Size = new System.Drawing.Size(96, 16);
            this.cbxTaste.TabIndex = 2;
            this.cbxTaste.Tag = "taste";
            this.cbxTaste.Text = "口味做法换行";
            this.cbxTaste.UseVisualStyleBackColor = true;
            this.cbxTaste.CheckedChanged += new System.EventHandler(this.cbxTaste_CheckedChanged);
            // 
            // cbxFoodUnit
            // 
            this.cbxFoodUnit.AutoSize = true;
            this.cbxFoodUnit.Checked = true;
            this.cbxFoodUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFoodUnit.ForeColor = System.Drawing.Color.Black;
            this.cbxFoodUnit.Location = new System.Drawing.Point(34, 121);
            this.cbxFoodUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxFoodUnit.Name = "cbxFoodUnit";
            this.cbxFoodUnit.Size = new System.Drawing.Size(72, 16);
            this.cbxFoodUnit.TabIndex = 2;
            this.cbxFoodUnit.Tag = "unit";
            this.cbxFoodUnit.Text = "菜品单位";
            this.cbxFoodUnit.UseVisualStyleBackColor = true;
            this.cbxFoodUnit.CheckedChanged += new System.EventHandler(this.cbxFoodUnit_CheckedChanged);
            // 
            // cmbPrice
            // 
            this.cmbPrice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrice.ForeColor = System.Drawing.Color.Black;
            this.cmbPrice.FormattingEnabled = true;
            this.cmbPrice.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbPrice.Location = new System.Drawing.Point(259, 90);
            this.cmbPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbPrice.Name = "cmbPrice";
            this.cmbPrice.Size = new System.Drawing.Size(94, 25);
            this.cmbPrice.TabIndex = 3;
            this.cmbPrice.SelectedIndexChanged += new System.EventHandler(this.cmbPrice_SelectedIndexChanged);
            // 
            // cmbDetail
            // 
            this.cmbDetail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDetail.ForeColor = System.Drawing.Color.Black;
            this.cmbDetail.FormattingEnabled = true;
            this.cmbDetail.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbDetail.Location = new System.Drawing.Point(259, 23);
            this.cmbDetail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbDetail.Name = "cmbDetail";
            this.cmbDetail.Size = new System.Drawing.Size(140, 25);
            this.cmbDetail.TabIndex = 3;
            this.cmbDetail.SelectedIndexChanged += new System.EventHandler(this.cmbDetail_SelectedIndexChanged);
            // 
            // comboBox11
            // 
            this.comboBox11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox11.ForeColor = System.Drawing.Color.Black;
            this.comboBox11.FormattingEnabled = true;
            this.comboBox11.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.comboBox11.Location = new System.Drawing.Point(205, 429);
            this.comboBox11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox11.Name = "comboBox11";
            this.comboBox11.Size = new System.Drawing.Size(140, 25);
            this.comboBox11.TabIndex = 3;
            // 
            // cmbQnty
            // 
            this.cmbQnty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQnty.ForeColor = System.Drawing.Color.Black;
            this.cmbQnty.FormattingEnabled = true;
            this.cmbQnty.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbQnty.Location = new System.Drawing.Point(259, 57);
            this.cmbQnty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbQnty.Name = "cmbQnty";
            this.cmbQnty.Size = new System.Drawing.Size(94, 25);
            this.cmbQnty.TabIndex = 3;
            this.cmbQnty.SelectedIndexChanged += new System.EventHandler(this.cmbQnty_SelectedIndexChanged);
            // 
            // cbxFoodNum
            // 
            this.cbxFoodNum.AutoSize = true;
            this.cbxFoodNum.Checked = true;
            this.cbxFoodNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFoodNum.Enabled = false;
            this.cbxFoodNum.ForeColor = System.Drawing.Color.Black;
            this.cbxFoodNum.Location = new System.Drawing.Point(34, 61);
            this.cbxFoodNum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxFoodNum.Name = "cbxFoodNum";
            this.cbxFoodNum.Size = new System.Drawing.Size(72, 16);
            this.cbxFoodNum.TabIndex = 2;
            this.cbxFoodNum.Tag = "qnty";
            this.cbxFoodNum.Text = "菜品数量";
            this.cbxFoodNum.UseVisualStyleBackColor = true;
            // 
            // grpTitle
            // 
            this.grpTitle.Controls.Add(this.label10);
            this.grpTitle.Controls.Add(this.cmbFlow);
            this.grpTitle.Controls.Add(this.label5);
            this.grpTitle.Controls.Add(this.label4);
            this.grpTitle.Controls.Add(this.cmbBrandNum);
            this.grpTitle.Controls.Add(this.cmbRemark);
            this.grpTitle.Controls.Add(this.cbxBrandNum);
            this.grpTitle.Controls.Add(this.cmbTitle);
            this.grpTitle.Controls.Add(this.cbxOrderMark);
            this.grpTitle.Controls.Add(this.cbxOrderTime);
            this.grpTitle.Controls.Add(this.cbxTitle);
            this.grpTitle.Controls.Add(this.checkBox8);
            this.grpTitle.Controls.Add(this.cbxPeopleNum);
            this.grpTitle.Controls.Add(this.cbxWaiter);
            this.grpTitle.Controls.Add(this.cbxOrderDishe);
            this.grpTitle.Controls.Add(this.label3);
            this.grpTitle.Controls.Add(this.cbxsheetNo);
            this.grpTitle.Controls.Add(this.cbxTableMark);
            this.grpTitle.Controls.Add(this.cbxflowId);
            this.grpTitle.Controls.Add(this.label8);
            this.grpTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpTitle.ForeColor = System.Drawing.Color.Blue;
            this.grpTitle.Location = new System.Drawing.Point(0, 96);
            this.grpTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpTitle.Name = "grpTitle";
            this.grpTitle.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpTitle.Size = new System.Drawing.Size(451, 228);
            this.grpTitle.TabIndex = 1;
            this.grpTitle.TabStop = false;
            this.grpTitle.Text = "单头设置";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(144, 140);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(92, 17);
            this.label10.TabIndex = 7;
            this.label10.Text = "流水号字体设置";
            // 
            // cmbFlow
            // 
            this.cmbFlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlow.ForeColor = System.Drawing.Color.Black;
            this.cmbFlow.FormattingEnabled = true;
            this.cmbFlow.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbFlow.Location = new System.Drawing.Point(259, 136);
            this.cmbFlow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbFlow.Name = "cmbFlow";
            this.cmbFlow.Size = new System.Drawing.Size(140, 25);
            this.cmbFlow.TabIndex = 6;
            this.cmbFlow.SelectedIndexChanged += new System.EventHandler(this.cmbFlow_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(156, 201);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "单注字体设置";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(34, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "单头字体设置";
            // 
            // cmbBrandNum
            // 
            this.cmbBrandNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBrandNum.ForeColor = System.Drawing.Color.Black;
            this.cmbBrandNum.FormattingEnabled = true;
            this.cmbBrandNum.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbBrandNum.Location = new System.Drawing.Point(259, 51);
            this.cmbBrandNum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBrandNum.Name = "cmbBrandNum";
            this.cmbBrandNum.Size = new System.Drawing.Size(140, 25);
            this.cmbBrandNum.TabIndex = 2;
            this.cmbBrandNum.SelectedIndexChanged += new System.EventHandler(this.cmbBrandNum_SelectedIndexChanged);
            // 
            // cmbRemark
            // 
            this.cmbRemark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRemark.ForeColor = System.Drawing.Color.Black;
            this.cmbRemark.FormattingEnabled = true;
            this.cmbRemark.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbRemark.Location = new System.Drawing.Point(259, 195);
            this.cmbRemark.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbRemark.Name = "cmbRemark";
            this.cmbRemark.Size = new System.Drawing.Size(140, 25);
            this.cmbRemark.TabIndex = 3;
            this.cmbRemark.SelectedIndexChanged += new System.EventHandler(this.cmbRemark_SelectedIndexChanged);
            // 
            // cbxBrandNum
            // 
            this.cbxBrandNum.AutoSize = true;
            this.cbxBrandNum.Checked = true;
            this.cbxBrandNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxBrandNum.ForeColor = System.Drawing.Color.Black;
            this.cbxBrandNum.Location = new System.Drawing.Point(34, 54);
            this.cbxBrandNum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxBrandNum.Name = "cbxBrandNum";
            this.cbxBrandNum.Size = new System.Drawing.Size(60, 16);
            this.cbxBrandNum.TabIndex = 1;
            this.cbxBrandNum.Tag = "brandNum";
            this.cbxBrandNum.Text = "餐牌号";
            this.cbxBrandNum.UseVisualStyleBackColor = true;
            this.cbxBrandNum.CheckedChanged += new System.EventHandler(this.cbxBrandNum_CheckedChanged);
            // 
            // cmbTitle
            // 
            this.cmbTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTitle.ForeColor = System.Drawing.Color.Black;
            this.cmbTitle.FormattingEnabled = true;
            this.cmbTitle.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbTitle.Location = new System.Drawing.Point(259, 91);
            this.cmbTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbTitle.Name = "cmbTitle";
            this.cmbTitle.Size = new System.Drawing.Size(140, 25);
            this.cmbTitle.TabIndex = 3;
            this.cmbTitle.SelectedIndexChanged += new System.EventHandler(this.cmbTitle_SelectedIndexChanged);
            // 
            // cbxOrderMark
            // 
            this.cbxOrderMark.AutoSize = true;
            this.cbxOrderMark.Checked = true;
            this.cbxOrderMark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOrderMark.ForeColor = System.Drawing.Color.Black;
            this.cbxOrderMark.Location = new System.Drawing.Point(34, 201);
            this.cbxOrderMark.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOrderMark.Name = "cbxOrderMark";
            this.cbxOrderMark.Size = new System.Drawing.Size(48, 16);
            this.cbxOrderMark.TabIndex = 2;
            this.cbxOrderMark.Tag = "remark";
            this.cbxOrderMark.Text = "单注";
            this.cbxOrderMark.UseVisualStyleBackColor = true;
            this.cbxOrderMark.CheckedChanged += new System.EventHandler(this.cbxOrderMark_CheckedChanged);
            // 
            // cbxOrderTime
            // 
            this.cbxOrderTime.AutoSize = true;
            this.cbxOrderTime.Checked = true;
            this.cbxOrderTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOrderTime.ForeColor = System.Drawing.Color.Black;
            this.cbxOrderTime.Location = new System.Drawing.Point(34, 171);
            this.cbxOrderTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOrderTime.Name = "cbxOrderTime";
            this.cbxOrderTime.Size = new System.Drawing.Size(72, 16);
            this.cbxOrderTime.TabIndex = 2;
            this.cbxOrderTime.Tag = "orderDate";
            this.cbxOrderTime.Text = "落单时间";
            this.cbxOrderTime.UseVisualStyleBackColor = true;
            this.cbxOrderTime.CheckedChanged += new System.EventHandler(this.cbxOrderTime_CheckedChanged);
            // 
            // cbxTitle
            // 
            this.cbxTitle.AutoSize = true;
            this.cbxTitle.Checked = true;
            this.cbxTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTitle.ForeColor = System.Drawing.Color.Black;
            this.cbxTitle.Location = new System.Drawing.Point(34, 28);
            this.cbxTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTitle.Name = "cbxTitle";
            this.cbxTitle.Size = new System.Drawing.Size(60, 16);
            this.cbxTitle.TabIndex = 1;
            this.cbxTitle.Tag = "title";
            this.cbxTitle.Text = "厨打单";
            this.cbxTitle.UseVisualStyleBackColor = true;
            this.cbxTitle.CheckedChanged += new System.EventHandler(this.cbxTitle_CheckedChanged);
            // 
            // checkBox8
            // 
            this.checkBox8.AutoSize = true;
            this.checkBox8.ForeColor = System.Drawing.Color.Black;
            this.checkBox8.Location = new System.Drawing.Point(368, 115);
            this.checkBox8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(72, 16);
            this.checkBox8.TabIndex = 2;
            this.checkBox8.Tag = "handNum";
            this.checkBox8.Text = "手工单号";
            this.checkBox8.UseVisualStyleBackColor = true;
            this.checkBox8.Visible = false;
            // 
            // cbxPeopleNum
            // 
            this.cbxPeopleNum.AutoSize = true;
            this.cbxPeopleNum.ForeColor = System.Drawing.Color.Black;
            this.cbxPeopleNum.Location = new System.Drawing.Point(111, 115);
            this.cbxPeopleNum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxPeopleNum.Name = "cbxPeopleNum";
            this.cbxPeopleNum.Size = new System.Drawing.Size(48, 16);
            this.cbxPeopleNum.TabIndex = 2;
            this.cbxPeopleNum.Tag = "numberPeople";
            this.cbxPeopleNum.Text = "人数";
            this.cbxPeopleNum.UseVisualStyleBackColor = true;
            this.cbxPeopleNum.Visible = false;
            this.cbxPeopleNum.CheckedChanged += new System.EventHandler(this.cbxPeopleNum_CheckedChanged);
            // 
            // cbxWaiter
            // 
            this.cbxWaiter.AutoSize = true;
            this.cbxWaiter.ForeColor = System.Drawing.Color.Black;
            this.cbxWaiter.Location = new System.Drawing.Point(165, 115);
            this.cbxWaiter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxWaiter.Name = "cbxWaiter";
            this.cbxWaiter.Size = new System.Drawing.Size(60, 16);
            this.cbxWaiter.TabIndex = 2;
            this.cbxWaiter.Tag = "saleMan";
            this.cbxWaiter.Text = "服务员";
            this.cbxWaiter.UseVisualStyleBackColor = true;
            this.cbxWaiter.Visible = false;
            this.cbxWaiter.CheckedChanged += new System.EventHandler(this.cbxWaiter_CheckedChanged);
            // 
            // cbxOrderDishe
            // 
            this.cbxOrderDishe.AutoSize = true;
            this.cbxOrderDishe.ForeColor = System.Drawing.Color.Black;
            this.cbxOrderDishe.Location = new System.Drawing.Point(226, 115);
            this.cbxOrderDishe.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOrderDishe.Name = "cbxOrderDishe";
            this.cbxOrderDishe.Size = new System.Drawing.Size(60, 16);
            this.cbxOrderDishe.TabIndex = 2;
            this.cbxOrderDishe.Tag = "disheMan";
            this.cbxOrderDishe.Text = "点菜员";
            this.cbxOrderDishe.UseVisualStyleBackColor = true;
            this.cbxOrderDishe.Visible = false;
            this.cbxOrderDishe.CheckedChanged += new System.EventHandler(this.cbxOrderDishe_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(144, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "餐牌号字体设置";
            // 
            // cbxsheetNo
            // 
            this.cbxsheetNo.AutoSize = true;
            this.cbxsheetNo.Checked = true;
            this.cbxsheetNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxsheetNo.ForeColor = System.Drawing.Color.Black;
            this.cbxsheetNo.Location = new System.Drawing.Point(34, 116);
            this.cbxsheetNo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxsheetNo.Name = "cbxsheetNo";
            this.cbxsheetNo.Size = new System.Drawing.Size(48, 16);
            this.cbxsheetNo.TabIndex = 2;
            this.cbxsheetNo.Tag = "sheetNo";
            this.cbxsheetNo.Text = "单号";
            this.cbxsheetNo.UseVisualStyleBackColor = true;
            this.cbxsheetNo.CheckedChanged += new System.EventHandler(this.cbxsheetNo_CheckedChanged);
            // 
            // cbxTableMark
            // 
            this.cbxTableMark.AutoSize = true;
            this.cbxTableMark.ForeColor = System.Drawing.Color.Black;
            this.cbxTableMark.Location = new System.Drawing.Point(287, 115);
            this.cbxTableMark.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTableMark.Name = "cbxTableMark";
            this.cbxTableMark.Size = new System.Drawing.Size(72, 16);
            this.cbxTableMark.TabIndex = 2;
            this.cbxTableMark.Tag = "BeginRemark";
            this.cbxTableMark.Text = "开台备注";
            this.cbxTableMark.UseVisualStyleBackColor = true;
            this.cbxTableMark.Visible = false;
            this.cbxTableMark.CheckedChanged += new System.EventHandler(this.cbxTableMark_CheckedChanged);
            // 
            // cbxflowId
            // 
            this.cbxflowId.AutoSize = true;
            this.cbxflowId.Checked = true;
            this.cbxflowId.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxflowId.ForeColor = System.Drawing.Color.Black;
            this.cbxflowId.Location = new System.Drawing.Point(34, 141);
            this.cbxflowId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxflowId.Name = "cbxflowId";
            this.cbxflowId.Size = new System.Drawing.Size(60, 16);
            this.cbxflowId.TabIndex = 2;
            this.cbxflowId.Tag = "flowId";
            this.cbxflowId.Text = "流水号";
            this.cbxflowId.UseVisualStyleBackColor = true;
            this.cbxflowId.CheckedChanged += new System.EventHandler(this.cbxflowId_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Silver;
            this.label8.Location = new System.Drawing.Point(5, 68);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(443, 17);
            this.label8.TabIndex = 5;
            this.label8.Text = "_______________________________________________________________________________________";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpHead
            // 
            this.grpHead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(217)))), ((int)(((byte)(208)))));
            this.grpHead.Controls.Add(this.upLineCount);
            this.grpHead.Controls.Add(this.cmbPrintStyle);
            this.grpHead.Controls.Add(this.label9);
            this.grpHead.Controls.Add(this.label2);
            this.grpHead.Controls.Add(this.cmbPaperSize);
            this.grpHead.Controls.Add(this.label1);
            this.grpHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpHead.ForeColor = System.Drawing.Color.Blue;
            this.grpHead.Location = new System.Drawing.Point(0, 0);
            this.grpHead.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpHead.Name = "grpHead";
            this.grpHead.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpHead.Size = new System.Drawing.Size(451, 96);
            this.grpHead.TabIndex = 1;
            this.grpHead.TabStop = false;
            this.grpHead.Text = "纸张设置";
            // 
            // upLineCount
            // 
            this.upLineCount.Location = new System.Drawing.Point(322, 61);
            this.upLineCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upLineCount.Name = "upLineCount";
            this.upLineCount.Size = new System.Drawing.Size(115, 23);
            this.upLineCount.TabIndex = 4;
            this.upLineCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upLineCount.ValueChanged += new System.EventHandler(this.upLineCount_ValueChanged);
            // 
            // cmbPrintStyle
            // 
            this.cmbPrintStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintStyle.Enabled = false;
            this.cmbPrintStyle.FormattingEnabled = true;
            this.cmbPrintStyle.Location = new System.Drawing.Point(90, 28);
            this.cmbPrintStyle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbPrintStyle.Name = "cmbPrintStyle";
            this.cmbPrintStyle.Size = new System.Drawing.Size(140, 25);
            this.cmbPrintStyle.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(23, 33);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 17);
            this.label9.TabIndex = 2;
            this.label9.Text = "厨打格式";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(253, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "字符个数";
            // 
            // cmbPaperSize
            // 
            this.cmbPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperSize.FormattingEnabled = true;
            this.cmbPaperSize.Items.AddRange(new object[] {
            "58mm",
            "76mm",
            "80mm"});
            this.cmbPaperSize.Location = new System.Drawing.Point(90, 62);
            this.cmbPaperSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbPaperSize.Name = "cmbPaperSize";
            this.cmbPaperSize.Size = new System.Drawing.Size(140, 25);
            this.cmbPaperSize.TabIndex = 1;
            this.cmbPaperSize.SelectedIndexChanged += new System.EventHandler(this.cmbPaperSize_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(23, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "纸张大小";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.BackgroundImage = global::MILELOR.Printer.Properties.Resources.背景;
            this.panel3.Controls.Add(this.panelLine1);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(776, 50);
            this.panel3.TabIndex = 4;
            this.panel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseDown);
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.btnClose);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(726, 0);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(50, 50);
            this.panelLine1.TabIndex = 18;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackgroundImage = global::MILELOR.Printer.Properties.Resources.Close;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BorderColor = System.Drawing.Color.White;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Round;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnClose.Grp = 2;
            this.btnClose.Image = global::MILELOR.Printer.Properties.Resources.bntClose;
            this.btnClose.Location = new System.Drawing.Point(12, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(30, 30);
            this.btnClose.TabIndex = 14;
            this.btnClose.TabStop = false;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(12, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(132, 30);
            this.label11.TabIndex = 17;
            this.label11.Text = "厨打格式设置";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.bntex2);
            this.panel2.Controls.Add(this.bntex1);
            this.panel2.Controls.Add(this.btnDealOff);
            this.panel2.Location = new System.Drawing.Point(14, 689);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(750, 66);
            this.panel2.TabIndex = 1;
            // 
            // bntex2
            // 
            this.bntex2.BorderColor = System.Drawing.Color.Transparent;
            this.bntex2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Round;
            this.bntex2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.bntex2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.bntex2.ButtonText = "重  置";
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = System.Drawing.Color.Green;
            this.bntex2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntex2.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.Grp = 2;
            this.bntex2.Location = new System.Drawing.Point(399, 7);
            this.bntex2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new System.Drawing.Size(87, 50);
            this.bntex2.TabIndex = 30;
            this.bntex2.TabStop = false;
            this.bntex2.Text = "查询(F5)";
            this.bntex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex2.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // bntex1
            // 
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Round;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.bntex1.ButtonText = "取消(Esc)";
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.Grp = 2;
            this.bntex1.Location = new System.Drawing.Point(647, 7);
            this.bntex1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(90, 50);
            this.bntex1.TabIndex = 29;
            this.bntex1.TabStop = false;
            this.bntex1.Text = "取消(Esc)";
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDealOff
            // 
            this.btnDealOff.BorderColor = System.Drawing.Color.Transparent;
            this.btnDealOff.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealOff.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Round;
            this.btnDealOff.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnDealOff.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnDealOff.ButtonText = "保  存";
            this.btnDealOff.CornerRadius = 8;
            this.btnDealOff.EnterColor = System.Drawing.Color.Green;
            this.btnDealOff.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDealOff.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealOff.Grp = 2;
            this.btnDealOff.Location = new System.Drawing.Point(522, 8);
            this.btnDealOff.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.btnDealOff.Name = "btnDealOff";
            this.btnDealOff.Size = new System.Drawing.Size(87, 50);
            this.btnDealOff.TabIndex = 28;
            this.btnDealOff.TabStop = false;
            this.btnDealOff.Text = "查询(F5)";
            this.btnDealOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealOff.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.Blue;
            this.label12.Location = new System.Drawing.Point(11, 14);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(331, 40);
            this.label12.TabIndex = 31;
            this.label12.Text = "说明：打印预览字体大小为驱动打印模式字体大小，\r\n          其它模式打印字体大小以实际打印大小为准！";
            // 
            // FrmStyleSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(217)))), ((int)(((byte)(208)))));
            this.ClientSize = new System.Drawing.Size(776, 759);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "FrmStyleSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "厨打单样式设置";
            this.Load += new System.EventHandler(this.FrmStyleSet_Load);
            this.panel4.ResumeLayout(false);
            this.grpShow.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.grpbottom.ResumeLayout(false);
            this.grpbottom.PerformLayout();
            this.grpDetail.ResumeLayout(false);
            this.grpDetail.PerformLayout();
            this.grpTitle.ResumeLayout(false);
            this.grpTitle.PerformLayout();
            this.grpHead.ResumeLayout(false);
            this.grpHead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLineCount)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panelLine1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOff)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox grpHead;
        private System.Windows.Forms.GroupBox grpTitle;
        private System.Windows.Forms.GroupBox grpDetail;
        private System.Windows.Forms.GroupBox grpbottom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbPaperSize;
        private System.Windows.Forms.CheckBox cbxTitle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbxBrandNum;
        private System.Windows.Forms.ComboBox cmbBrandNum;
        private System.Windows.Forms.CheckBox cbxsheetNo;
        private System.Windows.Forms.CheckBox cbxflowId;
        private System.Windows.Forms.CheckBox cbxPeopleNum;
        private System.Windows.Forms.CheckBox cbxWaiter;
        private System.Windows.Forms.CheckBox cbxOrderDishe;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.CheckBox cbxTableMark;
        private System.Windows.Forms.CheckBox cbxOrderTime;
        private System.Windows.Forms.CheckBox cbxOrderMark;
        private System.Windows.Forms.ComboBox cmbTitle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbRemark;
        private System.Windows.Forms.CheckBox cbxFoodNum;
        private System.Windows.Forms.CheckBox cbxFoodUnit;
        private System.Windows.Forms.CheckBox cbxFoodPrice;
        private System.Windows.Forms.ComboBox cmbPrice;
        private System.Windows.Forms.ComboBox cmbDetail;
        private System.Windows.Forms.ComboBox cmbQnty;
        private System.Windows.Forms.ComboBox cmbBottom;
        private System.Windows.Forms.CheckBox cbxSumPrice;
        private System.Windows.Forms.CheckBox cbxSumCount;
        private System.Windows.Forms.CheckBox cbxDate;
        private System.Windows.Forms.ComboBox cmbQntyAmt;
        private System.Windows.Forms.ComboBox comboBox11;
        private System.Windows.Forms.ComboBox cmbAmt;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel pnlShow;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbPrintStyle;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.NumericUpDown upLineCount;
        private System.Windows.Forms.GroupBox grpShow;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex2;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDealOff;
        private System.Windows.Forms.CheckBox cbxTaste;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbFlow;
        private System.Windows.Forms.CheckBox cbxTaoCai;
        private System.Windows.Forms.Label label11;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.Label label12;
    }
}
