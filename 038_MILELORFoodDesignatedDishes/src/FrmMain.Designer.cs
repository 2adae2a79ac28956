namespace MILELOR.Food.DesignatedDishes
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelGQ = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx10 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx11 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx22 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx8 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx9 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx19 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx18 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx17 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx16 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx15 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx14 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx12 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx13 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx21 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx20 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblModel = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVer = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.panelEx1.SuspendLayout();
            this.panelGQ.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx8.SuspendLayout();
            this.panelEx7.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelEx1.BackColor = System.Drawing.Color.Transparent;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.panelGQ);
            this.panelEx1.Controls.Add(this.panelEx4);
            this.panelEx1.Controls.Add(this.panelEx8);
            this.panelEx1.Controls.Add(this.panelEx7);
            this.panelEx1.Controls.Add(this.panelEx6);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Controls.Add(this.labelEx3);
            this.panelEx1.Controls.Add(this.labelEx2);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(160, 768);
            this.panelEx1.TabIndex = 0;
            this.panelEx1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelEx1_Paint);
            // 
            // panelGQ
            // 
            this.panelGQ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panelGQ.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelGQ.Controls.Add(this.labelEx10);
            this.panelGQ.Controls.Add(this.labelEx11);
            this.panelGQ.Location = new System.Drawing.Point(0, 290);
            this.panelGQ.Name = "panelGQ";
            this.panelGQ.Size = new System.Drawing.Size(160, 50);
            this.panelGQ.TabIndex = 16;
            this.panelGQ.Tag = "";
            this.panelGQ.Click += new System.EventHandler(this.panelGQ_Click);
            // 
            // labelEx10
            // 
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx10.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.箭头1;
            this.labelEx10.Location = new System.Drawing.Point(131, 20);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(8, 10);
            this.labelEx10.TabIndex = 3;
            this.labelEx10.Tag = "";
            this.labelEx10.Click += new System.EventHandler(this.panelGQ_Click);
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx11.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx11.Location = new System.Drawing.Point(19, 12);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(50, 25);
            this.labelEx11.TabIndex = 2;
            this.labelEx11.Tag = "";
            this.labelEx11.Text = "沽清";
            this.labelEx11.Click += new System.EventHandler(this.panelGQ_Click);
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx4.Controls.Add(this.labelEx22);
            this.panelEx4.Controls.Add(this.labelEx8);
            this.panelEx4.Controls.Add(this.labelEx9);
            this.panelEx4.Location = new System.Drawing.Point(0, 240);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(160, 50);
            this.panelEx4.TabIndex = 15;
            this.panelEx4.Tag = "";
            this.panelEx4.Click += new System.EventHandler(this.labelEx9_Click);
            // 
            // labelEx22
            // 
            this.labelEx22.BackColor = System.Drawing.Color.Transparent;
            this.labelEx22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx22.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx22.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.箭头1;
            this.labelEx22.Location = new System.Drawing.Point(131, 22);
            this.labelEx22.Name = "labelEx22";
            this.labelEx22.Size = new System.Drawing.Size(8, 10);
            this.labelEx22.TabIndex = 10;
            this.labelEx22.Tag = "";
            this.labelEx22.Click += new System.EventHandler(this.labelEx9_Click);
            // 
            // labelEx8
            // 
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx8.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.按菜品;
            this.labelEx8.Location = new System.Drawing.Point(31, 18);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(18, 16);
            this.labelEx8.TabIndex = 13;
            this.labelEx8.Tag = "";
            this.labelEx8.Click += new System.EventHandler(this.labelEx9_Click);
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx9.Location = new System.Drawing.Point(60, 15);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(58, 21);
            this.labelEx9.TabIndex = 12;
            this.labelEx9.Tag = "";
            this.labelEx9.Text = "按菜品";
            this.labelEx9.Click += new System.EventHandler(this.labelEx9_Click);
            // 
            // panelEx8
            // 
            this.panelEx8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.labelEx19);
            this.panelEx8.Controls.Add(this.labelEx18);
            this.panelEx8.Controls.Add(this.labelEx17);
            this.panelEx8.Controls.Add(this.labelEx16);
            this.panelEx8.Controls.Add(this.labelEx15);
            this.panelEx8.Controls.Add(this.labelEx14);
            this.panelEx8.Location = new System.Drawing.Point(16, 450);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(123, 306);
            this.panelEx8.TabIndex = 14;
            // 
            // labelEx19
            // 
            this.labelEx19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx19.AutoSize = true;
            this.labelEx19.BackColor = System.Drawing.Color.Transparent;
            this.labelEx19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx19.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx19.Location = new System.Drawing.Point(71, 191);
            this.labelEx19.Name = "labelEx19";
            this.labelEx19.Size = new System.Drawing.Size(42, 21);
            this.labelEx19.TabIndex = 19;
            this.labelEx19.Text = "正常";
            // 
            // labelEx18
            // 
            this.labelEx18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx18.AutoSize = true;
            this.labelEx18.BackColor = System.Drawing.Color.Transparent;
            this.labelEx18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx18.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx18.Location = new System.Drawing.Point(71, 143);
            this.labelEx18.Name = "labelEx18";
            this.labelEx18.Size = new System.Drawing.Size(42, 21);
            this.labelEx18.TabIndex = 18;
            this.labelEx18.Text = "叫起";
            // 
            // labelEx17
            // 
            this.labelEx17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx17.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx17.Location = new System.Drawing.Point(71, 94);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(42, 21);
            this.labelEx17.TabIndex = 17;
            this.labelEx17.Text = "催菜";
            // 
            // labelEx16
            // 
            this.labelEx16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(84)))), ((int)(((byte)(53)))));
            this.labelEx16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(84)))), ((int)(((byte)(53)))));
            this.labelEx16.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx16.Location = new System.Drawing.Point(6, 94);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(40, 20);
            this.labelEx16.TabIndex = 16;
            // 
            // labelEx15
            // 
            this.labelEx15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(189)))), ((int)(((byte)(160)))));
            this.labelEx15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(189)))), ((int)(((byte)(160)))));
            this.labelEx15.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx15.Location = new System.Drawing.Point(6, 192);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(40, 20);
            this.labelEx15.TabIndex = 15;
            // 
            // labelEx14
            // 
            this.labelEx14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(165)))), ((int)(((byte)(237)))));
            this.labelEx14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(165)))), ((int)(((byte)(237)))));
            this.labelEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx14.Location = new System.Drawing.Point(6, 144);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(40, 20);
            this.labelEx14.TabIndex = 14;
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx7.Controls.Add(this.labelEx12);
            this.panelEx7.Controls.Add(this.labelEx13);
            this.panelEx7.Location = new System.Drawing.Point(0, 340);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(160, 50);
            this.panelEx7.TabIndex = 7;
            this.panelEx7.Tag = "";
            this.panelEx7.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx12
            // 
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx12.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.箭头1;
            this.labelEx12.Location = new System.Drawing.Point(131, 20);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(8, 10);
            this.labelEx12.TabIndex = 3;
            this.labelEx12.Tag = "";
            this.labelEx12.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx13.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx13.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx13.Location = new System.Drawing.Point(19, 12);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(88, 25);
            this.labelEx13.TabIndex = 2;
            this.labelEx13.Tag = "";
            this.labelEx13.Text = "划菜记录";
            this.labelEx13.Click += new System.EventHandler(this.labelEx13_Click);
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx6.Controls.Add(this.labelEx21);
            this.panelEx6.Controls.Add(this.labelEx6);
            this.panelEx6.Controls.Add(this.labelEx7);
            this.panelEx6.Location = new System.Drawing.Point(0, 190);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(160, 50);
            this.panelEx6.TabIndex = 6;
            this.panelEx6.Tag = "";
            this.panelEx6.Click += new System.EventHandler(this.labelEx7_Click);
            // 
            // labelEx21
            // 
            this.labelEx21.BackColor = System.Drawing.Color.Transparent;
            this.labelEx21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx21.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx21.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.箭头1;
            this.labelEx21.Location = new System.Drawing.Point(131, 22);
            this.labelEx21.Name = "labelEx21";
            this.labelEx21.Size = new System.Drawing.Size(8, 10);
            this.labelEx21.TabIndex = 4;
            this.labelEx21.Tag = "";
            this.labelEx21.Click += new System.EventHandler(this.labelEx7_Click);
            // 
            // labelEx6
            // 
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.按桌台;
            this.labelEx6.Location = new System.Drawing.Point(31, 16);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(19, 17);
            this.labelEx6.TabIndex = 9;
            this.labelEx6.Tag = "";
            this.labelEx6.Click += new System.EventHandler(this.labelEx7_Click);
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx7.Location = new System.Drawing.Point(60, 14);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(58, 21);
            this.labelEx7.TabIndex = 8;
            this.labelEx7.Tag = "";
            this.labelEx7.Text = "按桌台";
            this.labelEx7.Click += new System.EventHandler(this.labelEx7_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Controls.Add(this.labelEx5);
            this.panelEx3.Controls.Add(this.labelEx4);
            this.panelEx3.Location = new System.Drawing.Point(0, 140);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(160, 50);
            this.panelEx3.TabIndex = 3;
            // 
            // labelEx5
            // 
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.箭头3;
            this.labelEx5.Location = new System.Drawing.Point(131, 20);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(8, 10);
            this.labelEx5.TabIndex = 3;
            this.labelEx5.Tag = "panHC";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx4.Location = new System.Drawing.Point(19, 12);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(50, 25);
            this.labelEx4.TabIndex = 2;
            this.labelEx4.Tag = "panHC";
            this.labelEx4.Text = "划菜";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(63, 95);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(90, 21);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "XXXXXXXX";
            // 
            // labelEx2
            // 
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Image = global::MILELOR.Food.DesignatedDishes.Properties.Resources.操作员;
            this.labelEx2.Location = new System.Drawing.Point(15, 84);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(42, 42);
            this.labelEx2.TabIndex = 1;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(125)))), ((int)(((byte)(57)))));
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(125)))), ((int)(((byte)(57)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.Location = new System.Drawing.Point(0, 0);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(160, 70);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "划菜系统";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelEx2_MouseDown);
            // 
            // panMain
            // 
            this.panMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panMain.BackColor = System.Drawing.Color.White;
            this.panMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.panMain.Location = new System.Drawing.Point(161, 70);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(863, 698);
            this.panMain.TabIndex = 2;
            this.panMain.Tag = "";
            // 
            // labelEx20
            // 
            this.labelEx20.AutoSize = true;
            this.labelEx20.BackColor = System.Drawing.Color.Transparent;
            this.labelEx20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx20.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx20.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.labelEx20.ForeColor = System.Drawing.Color.White;
            this.labelEx20.Location = new System.Drawing.Point(16, 20);
            this.labelEx20.Name = "labelEx20";
            this.labelEx20.Size = new System.Drawing.Size(145, 30);
            this.labelEx20.TabIndex = 8;
            this.labelEx20.Text = "当前划菜间：";
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.lblModel);
            this.panelEx2.Controls.Add(this.lblVer);
            this.panelEx2.Controls.Add(this.labelEx20);
            this.panelEx2.Controls.Add(this.buttonForImage1);
            this.panelEx2.Controls.Add(this.btnClose);
            this.panelEx2.Location = new System.Drawing.Point(160, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(864, 70);
            this.panelEx2.TabIndex = 1;
            this.panelEx2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelEx2_MouseDown);
            // 
            // lblModel
            // 
            this.lblModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModel.AutoSize = true;
            this.lblModel.BackColor = System.Drawing.Color.Transparent;
            this.lblModel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblModel.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblModel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblModel.ForeColor = System.Drawing.Color.White;
            this.lblModel.Location = new System.Drawing.Point(519, 31);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(79, 20);
            this.lblModel.TabIndex = 30;
            this.lblModel.Text = "模式：本地";
            this.lblModel.Visible = false;
            // 
            // lblVer
            // 
            this.lblVer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVer.AutoSize = true;
            this.lblVer.BackColor = System.Drawing.Color.Transparent;
            this.lblVer.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVer.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVer.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVer.ForeColor = System.Drawing.Color.White;
            this.lblVer.Location = new System.Drawing.Point(639, 25);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(88, 21);
            this.lblVer.TabIndex = 28;
            this.lblVer.Text = "Ver:1.0.0.1";
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForImage1.BackColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonForImage1.BackImage = global::MILELOR.Food.DesignatedDishes.Properties.Resources.缩小;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(763, 1);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(50, 50);
            this.buttonForImage1.TabIndex = 7;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BackImage = global::MILELOR.Food.DesignatedDishes.Properties.Resources.Close;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.GotColor = System.Drawing.Color.Transparent;
            this.btnClose.Grp = 1;
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.Location = new System.Drawing.Point(813, 1);
            this.btnClose.LostColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(50, 50);
            this.btnClose.TabIndex = 6;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(84, 20);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "划菜系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmMain_Paint);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelGQ.ResumeLayout(false);
            this.panelGQ.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panelEx8.ResumeLayout(false);
            this.panelEx8.PerformLayout();
            this.panelEx7.ResumeLayout(false);
            this.panelEx7.PerformLayout();
            this.panelEx6.ResumeLayout(false);
            this.panelEx6.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.PanelEx panMain;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.LabelEx labelEx19;
        private MILELOR.Food.ControlEx.LabelEx labelEx18;
        private MILELOR.Food.ControlEx.LabelEx labelEx17;
        private MILELOR.Food.ControlEx.LabelEx labelEx16;
        private MILELOR.Food.ControlEx.LabelEx labelEx15;
        private MILELOR.Food.ControlEx.LabelEx labelEx14;
        private MILELOR.Food.ControlEx.ButtonForImage btnClose;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private MILELOR.Food.ControlEx.LabelEx labelEx20;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.LabelEx lblVer;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx6;
        private MILELOR.Food.ControlEx.LabelEx labelEx7;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx8;
        private MILELOR.Food.ControlEx.LabelEx labelEx9;
        private MILELOR.Food.ControlEx.LabelEx labelEx22;
        private MILELOR.Food.ControlEx.LabelEx labelEx21;
        private MILELOR.Food.ControlEx.PanelEx panelGQ;
        private MILELOR.Food.ControlEx.LabelEx labelEx10;
        private MILELOR.Food.ControlEx.LabelEx labelEx11;
        private MILELOR.Food.ControlEx.LabelEx labelEx12;
        private MILELOR.Food.ControlEx.LabelEx labelEx13;
        private MILELOR.Food.ControlEx.LabelEx lblModel;
    }
}
