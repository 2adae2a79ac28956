namespace MILELOR.Food.RowNumber
{
    partial class fbWaiterPattern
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fbWaiterPattern));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelEx20 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx19 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx17 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx16 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelEx12 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx13 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx14 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx15 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx8 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx9 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx10 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx11 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx18 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.textBoxEx2 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx1 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.pictureBoxEx6 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pictureBoxEx5 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pictureBoxEx4 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx23 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx21 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.picStation = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.picEat = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.picNo = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelEx22 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblModel = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVer = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNo)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(0, 143);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 113);
            this.panel1.TabIndex = 5;
            // 
            // labelEx20
            // 
            this.labelEx20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx20.AutoSize = true;
            this.labelEx20.BackColor = System.Drawing.Color.Transparent;
            this.labelEx20.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx20.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx20.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.labelEx20.ForeColor = System.Drawing.Color.White;
            this.labelEx20.Location = new System.Drawing.Point(568, 22);
            this.labelEx20.Name = "labelEx20";
            this.labelEx20.Size = new System.Drawing.Size(0, 30);
            this.labelEx20.TabIndex = 9;
            // 
            // labelEx19
            // 
            this.labelEx19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx19.AutoSize = true;
            this.labelEx19.BackColor = System.Drawing.Color.Transparent;
            this.labelEx19.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx19.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx19.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.labelEx19.ForeColor = System.Drawing.Color.White;
            this.labelEx19.Location = new System.Drawing.Point(827, 22);
            this.labelEx19.Name = "labelEx19";
            this.labelEx19.Size = new System.Drawing.Size(0, 30);
            this.labelEx19.TabIndex = 8;
            // 
            // labelEx17
            // 
            this.labelEx17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx17.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx17.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx17.ForeColor = System.Drawing.Color.White;
            this.labelEx17.Location = new System.Drawing.Point(674, 25);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(145, 25);
            this.labelEx17.TabIndex = 7;
            this.labelEx17.Text = "当前叫号用户：";
            // 
            // labelEx16
            // 
            this.labelEx16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx16.AutoSize = true;
            this.labelEx16.BackColor = System.Drawing.Color.Transparent;
            this.labelEx16.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx16.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx16.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx16.ForeColor = System.Drawing.Color.White;
            this.labelEx16.Location = new System.Drawing.Point(455, 23);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(107, 25);
            this.labelEx16.TabIndex = 6;
            this.labelEx16.Text = "当前桌台：";
            // 
            // panelEx4
            // 
            this.panelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx4.BackColor = System.Drawing.Color.White;
            this.panelEx4.BorderColor = System.Drawing.Color.White;
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.label4);
            this.panelEx4.Controls.Add(this.label3);
            this.panelEx4.Controls.Add(this.labelEx12);
            this.panelEx4.Controls.Add(this.labelEx13);
            this.panelEx4.Controls.Add(this.labelEx14);
            this.panelEx4.Controls.Add(this.labelEx15);
            this.panelEx4.Controls.Add(this.labelEx8);
            this.panelEx4.Controls.Add(this.labelEx9);
            this.panelEx4.Controls.Add(this.labelEx10);
            this.panelEx4.Controls.Add(this.labelEx11);
            this.panelEx4.Controls.Add(this.labelEx7);
            this.panelEx4.Controls.Add(this.labelEx5);
            this.panelEx4.Controls.Add(this.labelEx6);
            this.panelEx4.Controls.Add(this.labelEx18);
            this.panelEx4.Controls.Add(this.textBoxEx2);
            this.panelEx4.Controls.Add(this.textBoxEx1);
            this.panelEx4.Controls.Add(this.pictureBoxEx6);
            this.panelEx4.Controls.Add(this.pictureBoxEx5);
            this.panelEx4.Controls.Add(this.pictureBoxEx4);
            this.panelEx4.Location = new System.Drawing.Point(534, 270);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(480, 498);
            this.panelEx4.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 21);
            this.label4.TabIndex = 54;
            this.label4.Text = "电话:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 21);
            this.label3.TabIndex = 53;
            this.label3.Text = "人数:";
            // 
            // labelEx12
            // 
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx12.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx12.Location = new System.Drawing.Point(320, 363);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(133, 60);
            this.labelEx12.TabIndex = 52;
            this.labelEx12.Text = "X";
            this.labelEx12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx12.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx13
            // 
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx13.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx13.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx13.Location = new System.Drawing.Point(320, 288);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(133, 60);
            this.labelEx13.TabIndex = 51;
            this.labelEx13.Text = "3";
            this.labelEx13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx13.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx14
            // 
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx14.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx14.Location = new System.Drawing.Point(320, 213);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(133, 60);
            this.labelEx14.TabIndex = 50;
            this.labelEx14.Text = "6";
            this.labelEx14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx14.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx15
            // 
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx15.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx15.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx15.Location = new System.Drawing.Point(320, 138);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(133, 60);
            this.labelEx15.TabIndex = 49;
            this.labelEx15.Text = "9";
            this.labelEx15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx15.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx8
            // 
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx8.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx8.Location = new System.Drawing.Point(174, 363);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(133, 60);
            this.labelEx8.TabIndex = 48;
            this.labelEx8.Text = "0";
            this.labelEx8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx8.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx9
            // 
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx9.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx9.Location = new System.Drawing.Point(174, 288);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(133, 60);
            this.labelEx9.TabIndex = 47;
            this.labelEx9.Text = "2";
            this.labelEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx9.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx10
            // 
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx10.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx10.Location = new System.Drawing.Point(174, 213);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(133, 60);
            this.labelEx10.TabIndex = 46;
            this.labelEx10.Text = "5";
            this.labelEx10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx10.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx11
            // 
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx11.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx11.Location = new System.Drawing.Point(174, 138);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(133, 60);
            this.labelEx11.TabIndex = 45;
            this.labelEx11.Text = "8";
            this.labelEx11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx11.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx7
            // 
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx7.Location = new System.Drawing.Point(26, 363);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(133, 60);
            this.labelEx7.TabIndex = 44;
            this.labelEx7.Text = "清空";
            this.labelEx7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx7.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx5
            // 
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx5.Location = new System.Drawing.Point(26, 288);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(133, 60);
            this.labelEx5.TabIndex = 43;
            this.labelEx5.Text = "1";
            this.labelEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx5.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx6
            // 
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx6.Location = new System.Drawing.Point(26, 213);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(133, 60);
            this.labelEx6.TabIndex = 42;
            this.labelEx6.Tag = "";
            this.labelEx6.Text = "4";
            this.labelEx6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx6.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx18
            // 
            this.labelEx18.BackColor = System.Drawing.Color.Transparent;
            this.labelEx18.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx18.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx18.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘未选中;
            this.labelEx18.Location = new System.Drawing.Point(26, 138);
            this.labelEx18.Name = "labelEx18";
            this.labelEx18.Size = new System.Drawing.Size(133, 60);
            this.labelEx18.TabIndex = 41;
            this.labelEx18.Tag = "";
            this.labelEx18.Text = "7";
            this.labelEx18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx18.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEx2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx2.EnterToTab = false;
            this.textBoxEx2.Font = new System.Drawing.Font("微软雅黑", 17F);
            this.textBoxEx2.Location = new System.Drawing.Point(78, 86);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.Size = new System.Drawing.Size(370, 30);
            this.textBoxEx2.TabIndex = 40;
            this.textBoxEx2.Leave += new System.EventHandler(this.textBoxEx2_Leave);
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx1.EnterToTab = false;
            this.textBoxEx1.Font = new System.Drawing.Font("微软雅黑", 17F);
            this.textBoxEx1.Location = new System.Drawing.Point(78, 25);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.Size = new System.Drawing.Size(370, 30);
            this.textBoxEx1.TabIndex = 39;
            this.textBoxEx1.Leave += new System.EventHandler(this.textBoxEx1_Leave);
            // 
            // pictureBoxEx6
            // 
            this.pictureBoxEx6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxEx6.Image = global::MILELOR.Food.RowNumber.Properties.Resources.输入框;
            this.pictureBoxEx6.Location = new System.Drawing.Point(25, 79);
            this.pictureBoxEx6.Name = "pictureBoxEx6";
            this.pictureBoxEx6.Size = new System.Drawing.Size(428, 44);
            this.pictureBoxEx6.TabIndex = 38;
            this.pictureBoxEx6.TabStop = false;
            // 
            // pictureBoxEx5
            // 
            this.pictureBoxEx5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxEx5.Image = global::MILELOR.Food.RowNumber.Properties.Resources.输入框;
            this.pictureBoxEx5.Location = new System.Drawing.Point(25, 18);
            this.pictureBoxEx5.Name = "pictureBoxEx5";
            this.pictureBoxEx5.Size = new System.Drawing.Size(428, 44);
            this.pictureBoxEx5.TabIndex = 37;
            this.pictureBoxEx5.TabStop = false;
            // 
            // pictureBoxEx4
            // 
            this.pictureBoxEx4.Image = global::MILELOR.Food.RowNumber.Properties.Resources.取号;
            this.pictureBoxEx4.Location = new System.Drawing.Point(26, 438);
            this.pictureBoxEx4.Name = "pictureBoxEx4";
            this.pictureBoxEx4.Size = new System.Drawing.Size(427, 52);
            this.pictureBoxEx4.TabIndex = 0;
            this.pictureBoxEx4.TabStop = false;
            this.pictureBoxEx4.Click += new System.EventHandler(this.pictureBoxEx4_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.White;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.labelEx23);
            this.panelEx3.Controls.Add(this.labelEx21);
            this.panelEx3.Controls.Add(this.ButNextPage);
            this.panelEx3.Controls.Add(this.butPreviousPage);
            this.panelEx3.Controls.Add(this.picStation);
            this.panelEx3.Controls.Add(this.picEat);
            this.panelEx3.Controls.Add(this.picNo);
            this.panelEx3.Controls.Add(this.panelEx5);
            this.panelEx3.Controls.Add(this.labelEx3);
            this.panelEx3.Controls.Add(this.label1);
            this.panelEx3.Controls.Add(this.label2);
            this.panelEx3.Controls.Add(this.panel2);
            this.panelEx3.Controls.Add(this.panel3);
            this.panelEx3.Controls.Add(this.labelEx22);
            this.panelEx3.Location = new System.Drawing.Point(12, 270);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(510, 498);
            this.panelEx3.TabIndex = 3;
            this.panelEx3.Paint += new System.Windows.Forms.PaintEventHandler(this.panelEx3_Paint);
            // 
            // labelEx23
            // 
            this.labelEx23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx23.AutoSize = true;
            this.labelEx23.BackColor = System.Drawing.Color.Transparent;
            this.labelEx23.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx23.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx23.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx23.ForeColor = System.Drawing.Color.Red;
            this.labelEx23.Location = new System.Drawing.Point(455, 23);
            this.labelEx23.Name = "labelEx23";
            this.labelEx23.Size = new System.Drawing.Size(43, 25);
            this.labelEx23.TabIndex = 25;
            this.labelEx23.Text = "X人";
            // 
            // labelEx21
            // 
            this.labelEx21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx21.AutoSize = true;
            this.labelEx21.BackColor = System.Drawing.Color.Transparent;
            this.labelEx21.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx21.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx21.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx21.ForeColor = System.Drawing.Color.Black;
            this.labelEx21.Location = new System.Drawing.Point(256, 451);
            this.labelEx21.Name = "labelEx21";
            this.labelEx21.Size = new System.Drawing.Size(42, 25);
            this.labelEx21.TabIndex = 10;
            this.labelEx21.Text = "0/0";
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(142, 438);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 23;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(31, 438);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 22;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // picStation
            // 
            this.picStation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picStation.Image = global::MILELOR.Food.RowNumber.Properties.Resources.组8;
            this.picStation.Location = new System.Drawing.Point(326, 438);
            this.picStation.Name = "picStation";
            this.picStation.Size = new System.Drawing.Size(50, 49);
            this.picStation.TabIndex = 17;
            this.picStation.TabStop = false;
            this.picStation.Click += new System.EventHandler(this.picStation_Click);
            // 
            // picEat
            // 
            this.picEat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picEat.Image = global::MILELOR.Food.RowNumber.Properties.Resources.组6;
            this.picEat.Location = new System.Drawing.Point(388, 438);
            this.picEat.Name = "picEat";
            this.picEat.Size = new System.Drawing.Size(50, 49);
            this.picEat.TabIndex = 16;
            this.picEat.TabStop = false;
            this.picEat.Click += new System.EventHandler(this.picEat_Click);
            // 
            // picNo
            // 
            this.picNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picNo.Image = global::MILELOR.Food.RowNumber.Properties.Resources.组7;
            this.picNo.Location = new System.Drawing.Point(450, 438);
            this.picNo.Name = "picNo";
            this.picNo.Size = new System.Drawing.Size(50, 49);
            this.picNo.TabIndex = 15;
            this.picNo.TabStop = false;
            this.picNo.Click += new System.EventHandler(this.picNo_Click);
            // 
            // panelEx5
            // 
            this.panelEx5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx5.BackColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Location = new System.Drawing.Point(0, 52);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(510, 5);
            this.panelEx5.TabIndex = 12;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.ForeColor = System.Drawing.Color.Black;
            this.labelEx3.Location = new System.Drawing.Point(339, 27);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(122, 21);
            this.labelEx3.TabIndex = 11;
            this.labelEx3.Text = "当前排队人数：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(138, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 56);
            this.label1.TabIndex = 20;
            this.label1.Text = "排队列表";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(27, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 56);
            this.label2.TabIndex = 21;
            this.label2.Text = "桌台列表";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Location = new System.Drawing.Point(0, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(510, 360);
            this.panel2.TabIndex = 18;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Location = new System.Drawing.Point(0, 60);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(510, 360);
            this.panel3.TabIndex = 0;
            this.panel3.Visible = false;
            // 
            // labelEx22
            // 
            this.labelEx22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx22.AutoSize = true;
            this.labelEx22.BackColor = System.Drawing.Color.Transparent;
            this.labelEx22.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx22.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx22.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx22.ForeColor = System.Drawing.Color.Black;
            this.labelEx22.Location = new System.Drawing.Point(256, 451);
            this.labelEx22.Name = "labelEx22";
            this.labelEx22.Size = new System.Drawing.Size(42, 25);
            this.labelEx22.TabIndex = 24;
            this.labelEx22.Text = "0/0";
            this.labelEx22.Visible = false;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx2.ForeColor = System.Drawing.Color.Black;
            this.labelEx2.Location = new System.Drawing.Point(59, 110);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(88, 25);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "桌台类型";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(249, 136, 73);
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(249, 136, 73);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lblModel);
            this.panelEx1.Controls.Add(this.labelEx19);
            this.panelEx1.Controls.Add(this.labelEx20);
            this.panelEx1.Controls.Add(this.labelEx17);
            this.panelEx1.Controls.Add(this.lblVer);
            this.panelEx1.Controls.Add(this.buttonForImage1);
            this.panelEx1.Controls.Add(this.btnClose);
            this.panelEx1.Controls.Add(this.labelEx16);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1024, 67);
            this.panelEx1.TabIndex = 0;
            this.panelEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelEx1_MouseDown);
            // 
            // lblModel
            // 
            this.lblModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModel.AutoSize = true;
            this.lblModel.BackColor = System.Drawing.Color.Transparent;
            this.lblModel.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblModel.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblModel.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblModel.ForeColor = System.Drawing.Color.White;
            this.lblModel.Location = new System.Drawing.Point(297, 26);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(90, 21);
            this.lblModel.TabIndex = 28;
            this.lblModel.Text = "模式：本地";
            this.lblModel.Visible = false;
            // 
            // lblVer
            // 
            this.lblVer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVer.AutoSize = true;
            this.lblVer.BackColor = System.Drawing.Color.Transparent;
            this.lblVer.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVer.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVer.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVer.ForeColor = System.Drawing.Color.White;
            this.lblVer.Location = new System.Drawing.Point(164, 26);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(88, 21);
            this.lblVer.TabIndex = 27;
            this.lblVer.Text = "Ver:1.0.0.1";
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForImage1.BackColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonForImage1.BackImage = global::MILELOR.Food.RowNumber.Properties.Resources.缩小;
            this.buttonForImage1.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(921, 1);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(50, 50);
            this.buttonForImage1.TabIndex = 5;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BackImage = global::MILELOR.Food.RowNumber.Properties.Resources.Close;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.GotColor = System.Drawing.Color.Transparent;
            this.btnClose.Grp = 1;
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.Location = new System.Drawing.Point(971, 1);
            this.btnClose.LostColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(50, 50);
            this.btnClose.TabIndex = 4;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold);
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.Location = new System.Drawing.Point(24, 18);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(134, 31);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "服务员模式";
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.label5);
            this.panel4.Location = new System.Drawing.Point(0, 67);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1024, 30);
            this.panel4.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.label5.Location = new System.Drawing.Point(500, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(175, 25);
            this.label5.TabIndex = 0;
            this.label5.Text = "前台叫号桌台:1001";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // fbWaiterPattern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(243, 242, 242);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "fbWaiterPattern";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门店排队叫号";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaiterPattern_FormClosing);
            this.Load += new System.EventHandler(this.WaiterPatterm_Load);
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNo)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PictureBoxEx picNo;
        private MILELOR.Food.ControlEx.PictureBoxEx picEat;
        private MILELOR.Food.ControlEx.PictureBoxEx picStation;
        private MILELOR.Food.ControlEx.ButtonForImage btnClose;
        private MILELOR.Food.ControlEx.PictureBoxEx pictureBoxEx4;
        private MILELOR.Food.ControlEx.PictureBoxEx pictureBoxEx5;
        private MILELOR.Food.ControlEx.PictureBoxEx pictureBoxEx6;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx1;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx18;
        private MILELOR.Food.ControlEx.LabelEx labelEx6;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private MILELOR.Food.ControlEx.LabelEx labelEx7;
        private MILELOR.Food.ControlEx.LabelEx labelEx8;
        private MILELOR.Food.ControlEx.LabelEx labelEx9;
        private MILELOR.Food.ControlEx.LabelEx labelEx10;
        private MILELOR.Food.ControlEx.LabelEx labelEx11;
        private MILELOR.Food.ControlEx.LabelEx labelEx12;
        private MILELOR.Food.ControlEx.LabelEx labelEx13;
        private MILELOR.Food.ControlEx.LabelEx labelEx14;
        private MILELOR.Food.ControlEx.LabelEx labelEx15;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private MILELOR.Food.ControlEx.LabelEx labelEx16;
        private MILELOR.Food.ControlEx.LabelEx labelEx17;
        private MILELOR.Food.ControlEx.LabelEx labelEx19;
        private MILELOR.Food.ControlEx.LabelEx labelEx20;
        private MILELOR.Food.ControlEx.LabelEx labelEx21;
        private MILELOR.Food.ControlEx.LabelEx labelEx22;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private MILELOR.Food.ControlEx.LabelEx labelEx23;
        private MILELOR.Food.ControlEx.LabelEx lblVer;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label2;
        private MILELOR.Food.ControlEx.LabelEx lblModel;
    }
}
