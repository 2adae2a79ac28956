namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmDealOffNew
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDealOffNew));
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine10 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblNowDate = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.pbTotal = new System.Windows.Forms.Panel();
            this.lblMsg = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblTotal = new System.Windows.Forms.PictureBox();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblOrderTotal = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblEdndate = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblStartDate = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblJh = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblOperId = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLine12 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblDealNo = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pbDealItem = new System.Windows.Forms.Panel();
            this.lblDealItem = new System.Windows.Forms.PictureBox();
            this.panelLine11 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkGIveOnlyRow = new System.Windows.Forms.CheckBox();
            this.chkSort = new System.Windows.Forms.CheckBox();
            this.chkClsPrint = new System.Windows.Forms.CheckBox();
            this.chkItemPrint = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pbSaleMan = new System.Windows.Forms.Panel();
            this.lblSaleMan = new System.Windows.Forms.PictureBox();
            this.panelLine13 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkSaleManPrint = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnIsNotPDealAmt = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnYuPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblPrintVip = new System.Windows.Forms.Label();
            this.chkPrintVip = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.btnDealOff = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label24 = new System.Windows.Forms.Label();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.chkPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.panelLine1.SuspendLayout();
            this.panelLine10.SuspendLayout();
            this.panelLine8.SuspendLayout();
            this.pbTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).BeginInit();
            this.panelLine4.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine5.SuspendLayout();
            this.panelLine12.SuspendLayout();
            this.panelLine6.SuspendLayout();
            this.pbDealItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDealItem)).BeginInit();
            this.panelLine11.SuspendLayout();
            this.panelLine7.SuspendLayout();
            this.pbSaleMan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSaleMan)).BeginInit();
            this.panelLine13.SuspendLayout();
            this.panelLine9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsNotPDealAmt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYuPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine1.BorderColor = System.Drawing.Color.Gray;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.Controls.Add(this.panelLine10);
            this.panelLine1.Controls.Add(this.panelLine8);
            this.panelLine1.Controls.Add(this.pbTotal);
            this.panelLine1.Controls.Add(this.panelLine4);
            this.panelLine1.Controls.Add(this.panelLine3);
            this.panelLine1.Controls.Add(this.panelLine2);
            this.panelLine1.Controls.Add(this.panelLine5);
            this.panelLine1.Controls.Add(this.panelLine12);
            this.panelLine1.Controls.Add(this.label4);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLine1.Grp = ((byte)(1));
            this.panelLine1.Location = new System.Drawing.Point(8, 41);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Padding = new System.Windows.Forms.Padding(2);
            this.panelLine1.Size = new System.Drawing.Size(263, 475);
            this.panelLine1.TabIndex = 10;
            // 
            // panelLine10
            // 
            this.panelLine10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine10.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine10.Controls.Add(this.lblNowDate);
            this.panelLine10.Controls.Add(this.label23);
            this.panelLine10.CornerRadius = 8;
            this.panelLine10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine10.ForeColor = System.Drawing.Color.Black;
            this.panelLine10.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLine10.Grp = ((byte)(5));
            this.panelLine10.Location = new System.Drawing.Point(2, 448);
            this.panelLine10.LostColor = System.Drawing.Color.Transparent;
            this.panelLine10.Name = "panelLine10";
            this.panelLine10.Size = new System.Drawing.Size(259, 25);
            this.panelLine10.TabIndex = 66;
            // 
            // lblNowDate
            // 
            this.lblNowDate.AutoSize = true;
            this.lblNowDate.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblNowDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblNowDate.Location = new System.Drawing.Point(82, 1);
            this.lblNowDate.Name = "lblNowDate";
            this.lblNowDate.Size = new System.Drawing.Size(163, 21);
            this.lblNowDate.TabIndex = 1;
            this.lblNowDate.Text = "2015-01-13 14:27:14";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label23.Location = new System.Drawing.Point(3, 1);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(78, 21);
            this.label23.TabIndex = 0;
            this.label23.Text = "打印时间:";
            // 
            // panelLine8
            // 
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.Controls.Add(this.label19);
            this.panelLine8.Controls.Add(this.label20);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.ForeColor = System.Drawing.Color.Black;
            this.panelLine8.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine8.Grp = ((byte)(5));
            this.panelLine8.Location = new System.Drawing.Point(2, 423);
            this.panelLine8.LostColor = System.Drawing.Color.Transparent;
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(259, 25);
            this.panelLine8.TabIndex = 65;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label19.Location = new System.Drawing.Point(135, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(78, 21);
            this.label19.TabIndex = 1;
            this.label19.Text = "财务签名:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label20.Location = new System.Drawing.Point(3, 3);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(94, 21);
            this.label20.TabIndex = 0;
            this.label20.Text = "收银员签名:";
            // 
            // pbTotal
            // 
            this.pbTotal.AutoScroll = true;
            this.pbTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pbTotal.Controls.Add(this.lblMsg);
            this.pbTotal.Controls.Add(this.lblTotal);
            this.pbTotal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbTotal.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pbTotal.ForeColor = System.Drawing.Color.White;
            this.pbTotal.Location = new System.Drawing.Point(2, 180);
            this.pbTotal.Name = "pbTotal";
            this.pbTotal.Size = new System.Drawing.Size(259, 243);
            this.pbTotal.TabIndex = 59;
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.White;
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMsg.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblMsg.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.BorderWidth = 1;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.FunckeyHeight = 15;
            this.lblMsg.FuncKeyText = "";
            this.lblMsg.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsg.Location = new System.Drawing.Point(10, 43);
            this.lblMsg.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(231, 53);
            this.lblMsg.TabIndex = 67;
            this.lblMsg.Text = "获取交班数据异常，请重新点击交班。";
            this.lblMsg.Visible = false;
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(5, 6);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(233, 231);
            this.lblTotal.TabIndex = 0;
            this.lblTotal.TabStop = false;
            this.lblTotal.Paint += new System.Windows.Forms.PaintEventHandler(this.lblTotal_Paint);
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine4.Controls.Add(this.lblOrderTotal);
            this.panelLine4.Controls.Add(this.label13);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine4.ForeColor = System.Drawing.Color.Black;
            this.panelLine4.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine4.Grp = ((byte)(5));
            this.panelLine4.Location = new System.Drawing.Point(2, 155);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(259, 25);
            this.panelLine4.TabIndex = 64;
            // 
            // lblOrderTotal
            // 
            this.lblOrderTotal.AutoSize = true;
            this.lblOrderTotal.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblOrderTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblOrderTotal.Location = new System.Drawing.Point(66, 1);
            this.lblOrderTotal.Name = "lblOrderTotal";
            this.lblOrderTotal.Size = new System.Drawing.Size(28, 21);
            this.lblOrderTotal.TabIndex = 1;
            this.lblOrderTotal.Text = "90";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label13.Location = new System.Drawing.Point(3, 1);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(62, 21);
            this.label13.TabIndex = 0;
            this.label13.Text = "开单数:";
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.lblEdndate);
            this.panelLine3.Controls.Add(this.label8);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.ForeColor = System.Drawing.Color.Black;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLine3.Grp = ((byte)(5));
            this.panelLine3.Location = new System.Drawing.Point(2, 130);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(259, 25);
            this.panelLine3.TabIndex = 63;
            // 
            // lblEdndate
            // 
            this.lblEdndate.AutoSize = true;
            this.lblEdndate.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblEdndate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblEdndate.Location = new System.Drawing.Point(66, 3);
            this.lblEdndate.Name = "lblEdndate";
            this.lblEdndate.Size = new System.Drawing.Size(163, 21);
            this.lblEdndate.TabIndex = 2;
            this.lblEdndate.Text = "2015-01-13 14:15:18";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label8.Location = new System.Drawing.Point(35, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 21);
            this.label8.TabIndex = 1;
            this.label8.Text = "至:";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.Controls.Add(this.lblStartDate);
            this.panelLine2.Controls.Add(this.label3);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.ForeColor = System.Drawing.Color.Black;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLine2.Grp = ((byte)(5));
            this.panelLine2.Location = new System.Drawing.Point(2, 105);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(259, 25);
            this.panelLine2.TabIndex = 62;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblStartDate.ForeColor = System.Drawing.Color.White;
            this.lblStartDate.Location = new System.Drawing.Point(66, 3);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(163, 21);
            this.lblStartDate.TabIndex = 1;
            this.lblStartDate.Text = "2015-01-13 14:15:13";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "当班从:";
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.Controls.Add(this.lblJh);
            this.panelLine5.Controls.Add(this.label5);
            this.panelLine5.Controls.Add(this.lblOperId);
            this.panelLine5.Controls.Add(this.label2);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.ForeColor = System.Drawing.Color.Black;
            this.panelLine5.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLine5.Grp = ((byte)(5));
            this.panelLine5.Location = new System.Drawing.Point(2, 80);
            this.panelLine5.LostColor = System.Drawing.Color.Transparent;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(259, 25);
            this.panelLine5.TabIndex = 61;
            // 
            // lblJh
            // 
            this.lblJh.AutoSize = true;
            this.lblJh.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblJh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblJh.Location = new System.Drawing.Point(212, 1);
            this.lblJh.Name = "lblJh";
            this.lblJh.Size = new System.Drawing.Size(28, 21);
            this.lblJh.TabIndex = 3;
            this.lblJh.Text = "99";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label5.Location = new System.Drawing.Point(173, 1);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 21);
            this.label5.TabIndex = 2;
            this.label5.Text = "机号:";
            // 
            // lblOperId
            // 
            this.lblOperId.AutoSize = true;
            this.lblOperId.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblOperId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblOperId.Location = new System.Drawing.Point(66, 1);
            this.lblOperId.Name = "lblOperId";
            this.lblOperId.Size = new System.Drawing.Size(104, 21);
            this.lblOperId.TabIndex = 1;
            this.lblOperId.Text = "张先生(1001)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label2.Location = new System.Drawing.Point(3, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "收银员:";
            // 
            // panelLine12
            // 
            this.panelLine12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine12.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine12.Controls.Add(this.lblDealNo);
            this.panelLine12.Controls.Add(this.label14);
            this.panelLine12.CornerRadius = 8;
            this.panelLine12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine12.ForeColor = System.Drawing.Color.Black;
            this.panelLine12.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine12.Grp = ((byte)(5));
            this.panelLine12.Location = new System.Drawing.Point(2, 55);
            this.panelLine12.LostColor = System.Drawing.Color.Transparent;
            this.panelLine12.Name = "panelLine12";
            this.panelLine12.Size = new System.Drawing.Size(259, 25);
            this.panelLine12.TabIndex = 60;
            // 
            // lblDealNo
            // 
            this.lblDealNo.AutoSize = true;
            this.lblDealNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblDealNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblDealNo.Location = new System.Drawing.Point(66, 3);
            this.lblDealNo.Name = "lblDealNo";
            this.lblDealNo.Size = new System.Drawing.Size(172, 21);
            this.lblDealNo.TabIndex = 3;
            this.lblDealNo.Text = "123456111745645645";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label14.Location = new System.Drawing.Point(3, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 21);
            this.label14.TabIndex = 0;
            this.label14.Text = "当班号:";
            // 
            // label4
            // 
            this.label4.AutoEllipsis = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label4.Location = new System.Drawing.Point(2, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(259, 53);
            this.label4.TabIndex = 13;
            this.label4.Text = "交班统计信息";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.BackColor = System.Drawing.Color.Black;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(814, 41);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "收银员交班";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
            // 
            // panelLine6
            // 
            this.panelLine6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine6.BorderColor = System.Drawing.Color.Gray;
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine6.Controls.Add(this.pbDealItem);
            this.panelLine6.Controls.Add(this.panelLine11);
            this.panelLine6.Controls.Add(this.label6);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLine6.Grp = ((byte)(1));
            this.panelLine6.Location = new System.Drawing.Point(274, 41);
            this.panelLine6.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Padding = new System.Windows.Forms.Padding(2);
            this.panelLine6.Size = new System.Drawing.Size(263, 475);
            this.panelLine6.TabIndex = 12;
            // 
            // pbDealItem
            // 
            this.pbDealItem.AutoScroll = true;
            this.pbDealItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pbDealItem.Controls.Add(this.lblDealItem);
            this.pbDealItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbDealItem.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pbDealItem.ForeColor = System.Drawing.Color.White;
            this.pbDealItem.Location = new System.Drawing.Point(2, 124);
            this.pbDealItem.Name = "pbDealItem";
            this.pbDealItem.Size = new System.Drawing.Size(259, 348);
            this.pbDealItem.TabIndex = 2;
            // 
            // lblDealItem
            // 
            this.lblDealItem.Location = new System.Drawing.Point(3, 3);
            this.lblDealItem.Name = "lblDealItem";
            this.lblDealItem.Size = new System.Drawing.Size(231, 342);
            this.lblDealItem.TabIndex = 0;
            this.lblDealItem.TabStop = false;
            this.lblDealItem.Paint += new System.Windows.Forms.PaintEventHandler(this.lblDealItem_Paint);
            // 
            // panelLine11
            // 
            this.panelLine11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine11.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine11.Controls.Add(this.chkGIveOnlyRow);
            this.panelLine11.Controls.Add(this.chkSort);
            this.panelLine11.Controls.Add(this.chkClsPrint);
            this.panelLine11.Controls.Add(this.chkItemPrint);
            this.panelLine11.CornerRadius = 8;
            this.panelLine11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine11.ForeColor = System.Drawing.Color.Black;
            this.panelLine11.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine11.Grp = ((byte)(5));
            this.panelLine11.Location = new System.Drawing.Point(2, 54);
            this.panelLine11.LostColor = System.Drawing.Color.Transparent;
            this.panelLine11.Name = "panelLine11";
            this.panelLine11.Size = new System.Drawing.Size(259, 70);
            this.panelLine11.TabIndex = 61;
            // 
            // chkGIveOnlyRow
            // 
            this.chkGIveOnlyRow.AutoSize = true;
            this.chkGIveOnlyRow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkGIveOnlyRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.chkGIveOnlyRow.Location = new System.Drawing.Point(8, 33);
            this.chkGIveOnlyRow.Name = "chkGIveOnlyRow";
            this.chkGIveOnlyRow.Size = new System.Drawing.Size(157, 25);
            this.chkGIveOnlyRow.TabIndex = 59;
            this.chkGIveOnlyRow.Text = "赠送商品单独一行";
            this.chkGIveOnlyRow.UseVisualStyleBackColor = true;
            this.chkGIveOnlyRow.CheckedChanged += new System.EventHandler(this.chkGIveOnlyRow_CheckedChanged);
            this.chkGIveOnlyRow.Click += new System.EventHandler(this.chkGIveOnlyRow_Click);
            // 
            // chkSort
            // 
            this.chkSort.AutoSize = true;
            this.chkSort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkSort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.chkSort.Location = new System.Drawing.Point(173, 2);
            this.chkSort.Name = "chkSort";
            this.chkSort.Size = new System.Drawing.Size(61, 25);
            this.chkSort.TabIndex = 58;
            this.chkSort.Text = "序号";
            this.chkSort.UseVisualStyleBackColor = true;
            this.chkSort.CheckedChanged += new System.EventHandler(this.chkSort_CheckedChanged);
            // 
            // chkClsPrint
            // 
            this.chkClsPrint.AutoSize = true;
            this.chkClsPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkClsPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.chkClsPrint.Location = new System.Drawing.Point(90, 2);
            this.chkClsPrint.Name = "chkClsPrint";
            this.chkClsPrint.Size = new System.Drawing.Size(77, 25);
            this.chkClsPrint.TabIndex = 57;
            this.chkClsPrint.Text = "按分类";
            this.chkClsPrint.UseVisualStyleBackColor = true;
            this.chkClsPrint.CheckedChanged += new System.EventHandler(this.chkClsPrint_CheckedChanged);
            this.chkClsPrint.Click += new System.EventHandler(this.chkClsPrint_Click);
            this.chkClsPrint.ClientSizeChanged += new System.EventHandler(this.chkClsPrint_ClientSizeChanged);
            // 
            // chkItemPrint
            // 
            this.chkItemPrint.AutoSize = true;
            this.chkItemPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkItemPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.chkItemPrint.Location = new System.Drawing.Point(7, 2);
            this.chkItemPrint.Name = "chkItemPrint";
            this.chkItemPrint.Size = new System.Drawing.Size(77, 25);
            this.chkItemPrint.TabIndex = 56;
            this.chkItemPrint.Text = "按商品";
            this.chkItemPrint.UseVisualStyleBackColor = true;
            this.chkItemPrint.CheckedChanged += new System.EventHandler(this.chkItemPrint_CheckedChanged);
            this.chkItemPrint.Click += new System.EventHandler(this.chkItemPrint_Click);
            // 
            // label6
            // 
            this.label6.AutoEllipsis = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label6.Location = new System.Drawing.Point(2, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(259, 52);
            this.label6.TabIndex = 14;
            this.label6.Text = "商品/商品分类";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine7
            // 
            this.panelLine7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine7.BorderColor = System.Drawing.Color.Gray;
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine7.Controls.Add(this.pbSaleMan);
            this.panelLine7.Controls.Add(this.panelLine13);
            this.panelLine7.Controls.Add(this.label7);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLine7.Grp = ((byte)(1));
            this.panelLine7.Location = new System.Drawing.Point(540, 41);
            this.panelLine7.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Padding = new System.Windows.Forms.Padding(2);
            this.panelLine7.Size = new System.Drawing.Size(263, 475);
            this.panelLine7.TabIndex = 13;
            // 
            // pbSaleMan
            // 
            this.pbSaleMan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pbSaleMan.Controls.Add(this.lblSaleMan);
            this.pbSaleMan.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbSaleMan.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pbSaleMan.ForeColor = System.Drawing.Color.White;
            this.pbSaleMan.Location = new System.Drawing.Point(2, 90);
            this.pbSaleMan.Name = "pbSaleMan";
            this.pbSaleMan.Size = new System.Drawing.Size(259, 383);
            this.pbSaleMan.TabIndex = 63;
            // 
            // lblSaleMan
            // 
            this.lblSaleMan.Location = new System.Drawing.Point(3, 3);
            this.lblSaleMan.Name = "lblSaleMan";
            this.lblSaleMan.Size = new System.Drawing.Size(240, 376);
            this.lblSaleMan.TabIndex = 0;
            this.lblSaleMan.TabStop = false;
            this.lblSaleMan.Paint += new System.Windows.Forms.PaintEventHandler(this.lblSaleMan_Paint);
            // 
            // panelLine13
            // 
            this.panelLine13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine13.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine13.Controls.Add(this.chkSaleManPrint);
            this.panelLine13.CornerRadius = 8;
            this.panelLine13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine13.ForeColor = System.Drawing.Color.Black;
            this.panelLine13.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine13.Grp = ((byte)(5));
            this.panelLine13.Location = new System.Drawing.Point(2, 55);
            this.panelLine13.LostColor = System.Drawing.Color.Transparent;
            this.panelLine13.Name = "panelLine13";
            this.panelLine13.Size = new System.Drawing.Size(259, 35);
            this.panelLine13.TabIndex = 62;
            // 
            // chkSaleManPrint
            // 
            this.chkSaleManPrint.AutoSize = true;
            this.chkSaleManPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkSaleManPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.chkSaleManPrint.Location = new System.Drawing.Point(7, 2);
            this.chkSaleManPrint.Name = "chkSaleManPrint";
            this.chkSaleManPrint.Size = new System.Drawing.Size(125, 25);
            this.chkSaleManPrint.TabIndex = 55;
            this.chkSaleManPrint.Text = "按营业员汇总";
            this.chkSaleManPrint.UseVisualStyleBackColor = true;
            this.chkSaleManPrint.CheckedChanged += new System.EventHandler(this.chkSaleManPrint_CheckedChanged);
            this.chkSaleManPrint.Click += new System.EventHandler(this.chkSaleManPrint_Click);
            // 
            // label7
            // 
            this.label7.AutoEllipsis = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label7.Location = new System.Drawing.Point(2, 2);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(259, 53);
            this.label7.TabIndex = 15;
            this.label7.Text = "营业员汇总";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine9
            // 
            this.panelLine9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine9.Controls.Add(this.btnIsNotPDealAmt);
            this.panelLine9.Controls.Add(this.btnYuPrint);
            this.panelLine9.Controls.Add(this.lblPrintVip);
            this.panelLine9.Controls.Add(this.chkPrintVip);
            this.panelLine9.Controls.Add(this.btnDealOff);
            this.panelLine9.Controls.Add(this.label24);
            this.panelLine9.Controls.Add(this.btnCancel);
            this.panelLine9.Controls.Add(this.chkPrint);
            this.panelLine9.CornerRadius = 8;
            this.panelLine9.GotColor = System.Drawing.Color.Empty;
            this.panelLine9.Grp = ((byte)(1));
            this.panelLine9.Location = new System.Drawing.Point(10, 517);
            this.panelLine9.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(793, 82);
            this.panelLine9.TabIndex = 14;
            // 
            // btnIsNotPDealAmt
            // 
            this.btnIsNotPDealAmt.BorderColor = System.Drawing.Color.Transparent;
            this.btnIsNotPDealAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnIsNotPDealAmt.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Common;
            this.btnIsNotPDealAmt.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnIsNotPDealAmt.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnIsNotPDealAmt.ButtonText = "查看交班金额(F3)";
            this.btnIsNotPDealAmt.CardNo = null;
            this.btnIsNotPDealAmt.CornerRadius = 8;
            this.btnIsNotPDealAmt.EnterColor = System.Drawing.Color.Green;
            this.btnIsNotPDealAmt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIsNotPDealAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnIsNotPDealAmt.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIsNotPDealAmt.Grp = ((byte)(2));
            this.btnIsNotPDealAmt.HotKey = "";
            this.btnIsNotPDealAmt.IsPay = "0";
            this.btnIsNotPDealAmt.Location = new System.Drawing.Point(209, 13);
            this.btnIsNotPDealAmt.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnIsNotPDealAmt.Name = "btnIsNotPDealAmt";
            this.btnIsNotPDealAmt.Size = new System.Drawing.Size(183, 62);
            this.btnIsNotPDealAmt.TabIndex = 51;
            this.btnIsNotPDealAmt.TabStop = false;
            this.btnIsNotPDealAmt.Text = "查询(F5)";
            this.btnIsNotPDealAmt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIsNotPDealAmt.Visible = false;
            this.btnIsNotPDealAmt.Click += new System.EventHandler(this.btnIsNotPDealAmt_Click);
            // 
            // btnYuPrint
            // 
            this.btnYuPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnYuPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnYuPrint.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Common;
            this.btnYuPrint.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnYuPrint.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnYuPrint.ButtonText = "预打印(F1)";
            this.btnYuPrint.CardNo = null;
            this.btnYuPrint.CornerRadius = 8;
            this.btnYuPrint.EnterColor = System.Drawing.Color.Green;
            this.btnYuPrint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnYuPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnYuPrint.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnYuPrint.Grp = ((byte)(2));
            this.btnYuPrint.HotKey = "";
            this.btnYuPrint.IsPay = "0";
            this.btnYuPrint.Location = new System.Drawing.Point(395, 13);
            this.btnYuPrint.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnYuPrint.Name = "btnYuPrint";
            this.btnYuPrint.Size = new System.Drawing.Size(125, 62);
            this.btnYuPrint.TabIndex = 50;
            this.btnYuPrint.TabStop = false;
            this.btnYuPrint.Text = "查询(F5)";
            this.btnYuPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnYuPrint.Click += new System.EventHandler(this.btnYuPrint_Click);
            // 
            // lblPrintVip
            // 
            this.lblPrintVip.AutoSize = true;
            this.lblPrintVip.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblPrintVip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblPrintVip.Location = new System.Drawing.Point(11, 50);
            this.lblPrintVip.Name = "lblPrintVip";
            this.lblPrintVip.Size = new System.Drawing.Size(106, 21);
            this.lblPrintVip.TabIndex = 49;
            this.lblPrintVip.Text = "打印会员充值";
            // 
            // chkPrintVip
            // 
            this.chkPrintVip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPrintVip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPrintVip.BackgroundImage")));
            this.chkPrintVip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPrintVip.Checked = true;
            this.chkPrintVip.Location = new System.Drawing.Point(131, 44);
            this.chkPrintVip.Name = "chkPrintVip";
            this.chkPrintVip.sGotText = "是";
            this.chkPrintVip.Size = new System.Drawing.Size(72, 31);
            this.chkPrintVip.sLostText = "     否";
            this.chkPrintVip.TabIndex = 48;
            this.chkPrintVip.TabStop = false;
            this.chkPrintVip.Click += new System.EventHandler(this.chkPrintVip_Click);
            // 
            // btnDealOff
            // 
            this.btnDealOff.BorderColor = System.Drawing.Color.Transparent;
            this.btnDealOff.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealOff.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Common;
            this.btnDealOff.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnDealOff.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnDealOff.ButtonText = "交班并登出(F2)";
            this.btnDealOff.CardNo = null;
            this.btnDealOff.CornerRadius = 8;
            this.btnDealOff.EnterColor = System.Drawing.Color.Green;
            this.btnDealOff.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDealOff.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealOff.Grp = ((byte)(2));
            this.btnDealOff.HotKey = "";
            this.btnDealOff.IsPay = "0";
            this.btnDealOff.Location = new System.Drawing.Point(523, 13);
            this.btnDealOff.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnDealOff.Name = "btnDealOff";
            this.btnDealOff.Size = new System.Drawing.Size(163, 62);
            this.btnDealOff.TabIndex = 45;
            this.btnDealOff.TabStop = false;
            this.btnDealOff.Text = "查询(F5)";
            this.btnDealOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealOff.Click += new System.EventHandler(this.btnDealOff_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label24.Location = new System.Drawing.Point(43, 14);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(74, 21);
            this.label24.TabIndex = 46;
            this.label24.Text = "打印小票";
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RedGradientStyle;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnCancel.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CardNo = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = ((byte)(2));
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(689, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 62);
            this.btnCancel.TabIndex = 46;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkPrint
            // 
            this.chkPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPrint.BackgroundImage")));
            this.chkPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPrint.Checked = true;
            this.chkPrint.Location = new System.Drawing.Point(131, 8);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.sGotText = "是";
            this.chkPrint.Size = new System.Drawing.Size(72, 31);
            this.chkPrint.sLostText = "     否";
            this.chkPrint.TabIndex = 44;
            this.chkPrint.TabStop = false;
            this.chkPrint.Click += new System.EventHandler(this.chkPrint_Click);
            // 
            // FrmDealOffNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(814, 600);
            this.Controls.Add(this.panelLine9);
            this.Controls.Add(this.panelLine7);
            this.Controls.Add(this.panelLine6);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.panelLine1);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "FrmDealOffNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交班";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDealOffNew_FormClosing);
            this.Load += new System.EventHandler(this.FrmDealOffNew_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDealOffNew_KeyDown);
            this.panelLine1.ResumeLayout(false);
            this.panelLine10.ResumeLayout(false);
            this.panelLine10.PerformLayout();
            this.panelLine8.ResumeLayout(false);
            this.panelLine8.PerformLayout();
            this.pbTotal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            this.panelLine12.ResumeLayout(false);
            this.panelLine12.PerformLayout();
            this.panelLine6.ResumeLayout(false);
            this.pbDealItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblDealItem)).EndInit();
            this.panelLine11.ResumeLayout(false);
            this.panelLine11.PerformLayout();
            this.panelLine7.ResumeLayout(false);
            this.pbSaleMan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblSaleMan)).EndInit();
            this.panelLine13.ResumeLayout(false);
            this.panelLine13.PerformLayout();
            this.panelLine9.ResumeLayout(false);
            this.panelLine9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsNotPDealAmt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYuPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private ControlEx.LabelEx lblMsg;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine10;
        private System.Windows.Forms.Label lblNowDate;
        private System.Windows.Forms.Label label23;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private System.Windows.Forms.Label lblOrderTotal;
        private System.Windows.Forms.Label label13;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private System.Windows.Forms.Label lblEdndate;
        private System.Windows.Forms.Label label8;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label label3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private System.Windows.Forms.Label lblJh;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblOperId;
        private System.Windows.Forms.Label label2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine12;
        private System.Windows.Forms.Label lblDealNo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private System.Windows.Forms.Panel pbDealItem;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine11;
        private System.Windows.Forms.CheckBox chkGIveOnlyRow;
        private System.Windows.Forms.CheckBox chkSort;
        private System.Windows.Forms.CheckBox chkClsPrint;
        private System.Windows.Forms.CheckBox chkItemPrint;
        private System.Windows.Forms.Label label6;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine7;
        private System.Windows.Forms.Panel pbSaleMan;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine13;
        private System.Windows.Forms.CheckBox chkSaleManPrint;
        private System.Windows.Forms.Label label7;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine9;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnIsNotPDealAmt;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnYuPrint;
        private System.Windows.Forms.Label lblPrintVip;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkPrintVip;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDealOff;
        private System.Windows.Forms.Label label24;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkPrint;
        private System.Windows.Forms.Panel pbTotal;
        private System.Windows.Forms.PictureBox lblTotal;
        private System.Windows.Forms.PictureBox lblDealItem;
        private System.Windows.Forms.PictureBox lblSaleMan;
    }
}
