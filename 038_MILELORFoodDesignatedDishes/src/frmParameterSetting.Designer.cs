namespace MILELOR.Food.DesignatedDishes
{
    partial class FrmParameterSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmParameterSetting));
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.checkPrint = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.comboBoxEx1 = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtRefresh = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cboBranchNo = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.chkChangColor = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.NumericUpTimeOut = new System.Windows.Forms.NumericUpDown();
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.NumericUpWarn = new System.Windows.Forms.NumericUpDown();
            this.btnWarnColor = new System.Windows.Forms.Button();
            this.panlWarn = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnAddFodColor = new System.Windows.Forms.Button();
            this.btnTimeOutColor = new System.Windows.Forms.Button();
            this.panlTimeOut = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panlAddFood = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.panelEx8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpWarn)).BeginInit();
            this.panelEx5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(249, 136, 73);
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(249, 136, 73);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnClose);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(724, 72);
            this.panelEx1.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BackImage = global::MILELOR.Food.DesignatedDishes.Properties.Resources.Close;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.GotColor = System.Drawing.Color.Transparent;
            this.btnClose.Grp = 1;
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.Location = new System.Drawing.Point(671, 3);
            this.btnClose.LostColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(50, 50);
            this.btnClose.TabIndex = 7;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.Location = new System.Drawing.Point(24, 23);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(101, 30);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "参数设置";
            // 
            // checkPrint
            // 
            this.checkPrint.AutoSize = true;
            this.checkPrint.BackColor = System.Drawing.Color.Transparent;
            this.checkPrint.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.checkPrint.Location = new System.Drawing.Point(132, 198);
            this.checkPrint.Name = "checkPrint";
            this.checkPrint.Size = new System.Drawing.Size(131, 31);
            this.checkPrint.TabIndex = 15;
            this.checkPrint.Tag = "checkPrint";
            this.checkPrint.Text = "是否开打印";
            this.checkPrint.UseVisualStyleBackColor = false;
            this.checkPrint.CheckedChanged += new System.EventHandler(this.checkPrint_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbPrintList);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 244);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 192);
            this.panel1.TabIndex = 16;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(134, 79);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(219, 33);
            this.cmbPrintList.TabIndex = 44;
            this.cmbPrintList.Tag = "cmbPrintList";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.Location = new System.Drawing.Point(21, 84);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(106, 21);
            this.label8.TabIndex = 43;
            this.label8.Text = "打印机名称：";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.radioButton2.Location = new System.Drawing.Point(255, 126);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(92, 31);
            this.radioButton2.TabIndex = 42;
            this.radioButton2.Text = "80mm";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.radioButton1.Location = new System.Drawing.Point(137, 126);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(92, 31);
            this.radioButton1.TabIndex = 41;
            this.radioButton1.TabStop = true;
            this.radioButton1.Tag = "radioButton1";
            this.radioButton1.Text = "58mm";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.Location = new System.Drawing.Point(5, 132);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(122, 21);
            this.label6.TabIndex = 40;
            this.label6.Text = "打印模板类型：";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(253, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 50);
            this.label5.TabIndex = 39;
            this.label5.Tag = "4";
            this.label5.Text = "并口打印";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label5.Visible = false;
            this.label5.Click += new System.EventHandler(this.label2_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(135, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 50);
            this.label4.TabIndex = 38;
            this.label4.Tag = "3";
            this.label4.Text = "串口打印";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Visible = false;
            this.label4.Click += new System.EventHandler(this.label2_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(253, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 50);
            this.label3.TabIndex = 37;
            this.label3.Tag = "2";
            this.label3.Text = "品牌打印";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            this.label3.Click += new System.EventHandler(this.label2_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(135, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 50);
            this.label2.TabIndex = 36;
            this.label2.Tag = "1";
            this.label2.Text = "驱动打印";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Location = new System.Drawing.Point(23, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 21);
            this.label1.TabIndex = 35;
            this.label1.Text = "打印机类型：";
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.buttonEx1.ButtonText = "取消";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx1.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(499, 12);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(100, 50);
            this.buttonEx1.TabIndex = 18;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.buttonEx2.ButtonText = "确定";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx2.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(289, 12);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(100, 50);
            this.buttonEx2.TabIndex = 17;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = false;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.comboBoxEx1.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.Location = new System.Drawing.Point(132, 107);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new System.Drawing.Size(167, 29);
            this.comboBoxEx1.TabIndex = 22;
            this.comboBoxEx1.Tag = "comboBoxEx1";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx2.ForeColor = System.Drawing.Color.FromArgb(44, 165, 237);
            this.labelEx2.Location = new System.Drawing.Point(39, 109);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(88, 25);
            this.labelEx2.TabIndex = 21;
            this.labelEx2.Text = "划菜间：";
            this.labelEx2.Click += new System.EventHandler(this.labelEx2_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(40, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(330, 21);
            this.label7.TabIndex = 23;
            this.label7.Text = "说明：默认划菜间包含所有未指定划菜间菜品";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx3.ForeColor = System.Drawing.Color.FromArgb(44, 165, 237);
            this.labelEx3.Location = new System.Drawing.Point(313, 159);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(50, 25);
            this.labelEx3.TabIndex = 30;
            this.labelEx3.Text = "分钟";
            // 
            // txtRefresh
            // 
            this.txtRefresh.EnterToTab = false;
            this.txtRefresh.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.txtRefresh.Location = new System.Drawing.Point(133, 158);
            this.txtRefresh.Name = "txtRefresh";
            this.txtRefresh.Size = new System.Drawing.Size(166, 32);
            this.txtRefresh.TabIndex = 29;
            this.txtRefresh.Tag = "txtRefresh";
            this.txtRefresh.Text = "5";
            this.txtRefresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx4.ForeColor = System.Drawing.Color.FromArgb(44, 165, 237);
            this.labelEx4.Location = new System.Drawing.Point(21, 161);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(107, 25);
            this.labelEx4.TabIndex = 28;
            this.labelEx4.Text = "自动刷新：";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.panelEx4);
            this.panelEx2.Controls.Add(this.panelEx5);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 72);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(724, 528);
            this.panelEx2.TabIndex = 31;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.panelEx3);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(0, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(724, 442);
            this.panelEx4.TabIndex = 32;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.cboBranchNo);
            this.panelEx3.Controls.Add(this.labelEx7);
            this.panelEx3.Controls.Add(this.panelEx6);
            this.panelEx3.Controls.Add(this.label7);
            this.panelEx3.Controls.Add(this.comboBoxEx1);
            this.panelEx3.Controls.Add(this.labelEx2);
            this.panelEx3.Controls.Add(this.labelEx3);
            this.panelEx3.Controls.Add(this.labelEx4);
            this.panelEx3.Controls.Add(this.checkPrint);
            this.panelEx3.Controls.Add(this.panel1);
            this.panelEx3.Controls.Add(this.txtRefresh);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(724, 442);
            this.panelEx3.TabIndex = 31;
            // 
            // cboBranchNo
            // 
            this.cboBranchNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cboBranchNo.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.cboBranchNo.FormattingEnabled = true;
            this.cboBranchNo.Location = new System.Drawing.Point(130, 56);
            this.cboBranchNo.Name = "cboBranchNo";
            this.cboBranchNo.Size = new System.Drawing.Size(167, 29);
            this.cboBranchNo.TabIndex = 34;
            this.cboBranchNo.Tag = "comboBoxEx1";
            this.cboBranchNo.SelectionChangeCommitted += new System.EventHandler(this.cboBranchNo_SelectionChangeCommitted);
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx7.ForeColor = System.Drawing.Color.FromArgb(44, 165, 237);
            this.labelEx7.Location = new System.Drawing.Point(21, 57);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(107, 25);
            this.labelEx7.TabIndex = 33;
            this.labelEx7.Text = "机构名称：";
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Controls.Add(this.panelEx8);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx6.Location = new System.Drawing.Point(423, 0);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(301, 442);
            this.panelEx6.TabIndex = 32;
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.chkChangColor);
            this.panelEx8.Controls.Add(this.labelEx6);
            this.panelEx8.Controls.Add(this.NumericUpTimeOut);
            this.panelEx8.Controls.Add(this.labelEx5);
            this.panelEx8.Controls.Add(this.NumericUpWarn);
            this.panelEx8.Controls.Add(this.btnWarnColor);
            this.panelEx8.Controls.Add(this.panlWarn);
            this.panelEx8.Controls.Add(this.btnAddFodColor);
            this.panelEx8.Controls.Add(this.btnTimeOutColor);
            this.panelEx8.Controls.Add(this.panlTimeOut);
            this.panelEx8.Controls.Add(this.panlAddFood);
            this.panelEx8.Location = new System.Drawing.Point(4, 6);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(285, 376);
            this.panelEx8.TabIndex = 15;
            // 
            // chkChangColor
            // 
            this.chkChangColor.AutoSize = true;
            this.chkChangColor.BackColor = System.Drawing.Color.Transparent;
            this.chkChangColor.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkChangColor.Location = new System.Drawing.Point(19, 12);
            this.chkChangColor.Name = "chkChangColor";
            this.chkChangColor.Size = new System.Drawing.Size(125, 25);
            this.chkChangColor.TabIndex = 18;
            this.chkChangColor.Tag = "chkChangColor";
            this.chkChangColor.Text = "是否颜色显示";
            this.chkChangColor.UseVisualStyleBackColor = false;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx6.Location = new System.Drawing.Point(221, 175);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(24, 16);
            this.labelEx6.TabIndex = 17;
            this.labelEx6.Text = "分";
            // 
            // NumericUpTimeOut
            // 
            this.NumericUpTimeOut.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NumericUpTimeOut.Location = new System.Drawing.Point(150, 169);
            this.NumericUpTimeOut.Name = "NumericUpTimeOut";
            this.NumericUpTimeOut.Size = new System.Drawing.Size(61, 26);
            this.NumericUpTimeOut.TabIndex = 16;
            this.NumericUpTimeOut.Tag = "NumericUpTimeOut";
            this.NumericUpTimeOut.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx5.Location = new System.Drawing.Point(221, 68);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(24, 16);
            this.labelEx5.TabIndex = 15;
            this.labelEx5.Text = "分";
            // 
            // NumericUpWarn
            // 
            this.NumericUpWarn.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NumericUpWarn.Location = new System.Drawing.Point(150, 62);
            this.NumericUpWarn.Name = "NumericUpWarn";
            this.NumericUpWarn.Size = new System.Drawing.Size(61, 26);
            this.NumericUpWarn.TabIndex = 14;
            this.NumericUpWarn.Tag = "NumericUpWarn";
            this.NumericUpWarn.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // btnWarnColor
            // 
            this.btnWarnColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWarnColor.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWarnColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnWarnColor.Location = new System.Drawing.Point(19, 57);
            this.btnWarnColor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnWarnColor.Name = "btnWarnColor";
            this.btnWarnColor.Size = new System.Drawing.Size(88, 33);
            this.btnWarnColor.TabIndex = 7;
            this.btnWarnColor.Text = "预警颜色";
            this.btnWarnColor.UseVisualStyleBackColor = true;
            this.btnWarnColor.Click += new System.EventHandler(this.btnWarnColot_Click);
            // 
            // panlWarn
            // 
            this.panlWarn.BackColor = System.Drawing.Color.White;
            this.panlWarn.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlWarn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panlWarn.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlWarn.Location = new System.Drawing.Point(19, 97);
            this.panlWarn.Name = "panlWarn";
            this.panlWarn.Size = new System.Drawing.Size(254, 38);
            this.panlWarn.TabIndex = 12;
            this.panlWarn.Tag = "panlWarn";
            // 
            // btnAddFodColor
            // 
            this.btnAddFodColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddFodColor.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnAddFodColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddFodColor.Location = new System.Drawing.Point(17, 266);
            this.btnAddFodColor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddFodColor.Name = "btnAddFodColor";
            this.btnAddFodColor.Size = new System.Drawing.Size(90, 33);
            this.btnAddFodColor.TabIndex = 9;
            this.btnAddFodColor.Text = "加菜颜色";
            this.btnAddFodColor.UseVisualStyleBackColor = true;
            this.btnAddFodColor.Click += new System.EventHandler(this.btnAddFodColor_Click);
            // 
            // btnTimeOutColor
            // 
            this.btnTimeOutColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTimeOutColor.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnTimeOutColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnTimeOutColor.Location = new System.Drawing.Point(17, 164);
            this.btnTimeOutColor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTimeOutColor.Name = "btnTimeOutColor";
            this.btnTimeOutColor.Size = new System.Drawing.Size(87, 33);
            this.btnTimeOutColor.TabIndex = 8;
            this.btnTimeOutColor.Text = "超时颜色";
            this.btnTimeOutColor.UseVisualStyleBackColor = true;
            this.btnTimeOutColor.Click += new System.EventHandler(this.btnTimeOutColor_Click);
            // 
            // panlTimeOut
            // 
            this.panlTimeOut.BackColor = System.Drawing.Color.White;
            this.panlTimeOut.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlTimeOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panlTimeOut.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlTimeOut.Location = new System.Drawing.Point(17, 202);
            this.panlTimeOut.Name = "panlTimeOut";
            this.panlTimeOut.Size = new System.Drawing.Size(251, 38);
            this.panlTimeOut.TabIndex = 11;
            this.panlTimeOut.Tag = "panlTimeOut";
            // 
            // panlAddFood
            // 
            this.panlAddFood.BackColor = System.Drawing.Color.White;
            this.panlAddFood.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlAddFood.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panlAddFood.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlAddFood.Location = new System.Drawing.Point(19, 306);
            this.panlAddFood.Name = "panlAddFood";
            this.panlAddFood.Size = new System.Drawing.Size(254, 38);
            this.panlAddFood.TabIndex = 13;
            this.panlAddFood.Tag = "panlAddFood";
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.buttonEx2);
            this.panelEx5.Controls.Add(this.buttonEx1);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx5.Location = new System.Drawing.Point(0, 442);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(724, 86);
            this.panelEx5.TabIndex = 33;
            this.panelEx5.Paint += new System.Windows.Forms.PaintEventHandler(this.panelEx5_Paint);
            // 
            // FrmParameterSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(724, 600);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmParameterSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "参数设置";
            this.Load += new System.EventHandler(this.FrmParameterSetting_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx6.ResumeLayout(false);
            this.panelEx8.ResumeLayout(false);
            this.panelEx8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpWarn)).EndInit();
            this.panelEx5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.CheckBoxEx checkPrint;
        private MILELOR.Food.ControlEx.ButtonForImage btnClose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ComboBoxEx comboBoxEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private System.Windows.Forms.Label label7;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.TextBoxEx txtRefresh;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelEx panlTimeOut;
        private System.Windows.Forms.Button btnTimeOutColor;
        private MILELOR.Food.ControlEx.PanelEx panlAddFood;
        private System.Windows.Forms.Button btnAddFodColor;
        private MILELOR.Food.ControlEx.PanelEx panlWarn;
        private System.Windows.Forms.Button btnWarnColor;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.LabelEx labelEx6;
        private System.Windows.Forms.NumericUpDown NumericUpTimeOut;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private System.Windows.Forms.NumericUpDown NumericUpWarn;
        private MILELOR.Food.ControlEx.CheckBoxEx chkChangColor;
        private MILELOR.Food.ControlEx.ComboBoxEx cboBranchNo;
        private MILELOR.Food.ControlEx.LabelEx labelEx7;
    }
}
