namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmDealOff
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDealOff));
            this.panelLine10 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblNowDate = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.chkPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.pnlDetail = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblTotal = new System.Windows.Forms.RichTextBox();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblOrderTotal = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblEdndate = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblStartDate = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblJh = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblOperId = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLine12 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblDealNo = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDealOff = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkItemPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.lblItemPrint = new System.Windows.Forms.Label();
            this.chkClsPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.lblClsPrint = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkPrintVip = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.lblSaleManPrint = new System.Windows.Forms.Label();
            this.chkSaleManPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.panelLine10.SuspendLayout();
            this.panelLine8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).BeginInit();
            this.pnlDetail.SuspendLayout();
            this.panelLine4.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.panelLine12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkClsPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaleManPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLine10
            // 
            this.panelLine10.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine10.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine10.Controls.Add(this.lblNowDate);
            this.panelLine10.Controls.Add(this.label23);
            this.panelLine10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine10.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.panelLine10.Grp = 5;
            this.panelLine10.Location = new System.Drawing.Point(0, 401);
            this.panelLine10.LostColor = System.Drawing.Color.Transparent;
            this.panelLine10.Name = "panelLine10";
            this.panelLine10.Size = new System.Drawing.Size(421, 32);
            this.panelLine10.TabIndex = 36;
            // 
            // lblNowDate
            // 
            this.lblNowDate.AutoSize = true;
            this.lblNowDate.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblNowDate.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblNowDate.Location = new System.Drawing.Point(129, 8);
            this.lblNowDate.Name = "lblNowDate";
            this.lblNowDate.Size = new System.Drawing.Size(194, 21);
            this.lblNowDate.TabIndex = 1;
            this.lblNowDate.Text = "2015-01-13 14:27:14.957";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label23.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label23.Location = new System.Drawing.Point(46, 8);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(78, 21);
            this.label23.TabIndex = 0;
            this.label23.Text = "打印时间:";
            // 
            // panelLine8
            // 
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.Controls.Add(this.label19);
            this.panelLine8.Controls.Add(this.label20);
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.GotColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine8.Grp = 5;
            this.panelLine8.Location = new System.Drawing.Point(0, 369);
            this.panelLine8.LostColor = System.Drawing.Color.Transparent;
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(421, 32);
            this.panelLine8.TabIndex = 35;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label19.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label19.Location = new System.Drawing.Point(268, 7);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(78, 21);
            this.label19.TabIndex = 1;
            this.label19.Text = "财务签名:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label20.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label20.Location = new System.Drawing.Point(30, 7);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(94, 21);
            this.label20.TabIndex = 0;
            this.label20.Text = "收银员签名:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label24.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label24.Location = new System.Drawing.Point(228, 451);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(106, 21);
            this.label24.TabIndex = 37;
            this.label24.Text = "是否打印小票";
            // 
            // chkPrint
            // 
            this.chkPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPrint.BackgroundImage")));
            this.chkPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPrint.Checked = true;
            this.chkPrint.Location = new System.Drawing.Point(337, 446);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.sGotText = "是";
            this.chkPrint.Size = new System.Drawing.Size(72, 31);
            this.chkPrint.sLostText = "     否";
            this.chkPrint.TabIndex = 3;
            this.chkPrint.TabStop = false;
            this.chkPrint.Click += new System.EventHandler(this.chkPrint_Click);
            // 
            // pnlDetail
            // 
            this.pnlDetail.AutoScroll = true;
            this.pnlDetail.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.pnlDetail.AutoScrollMinSize = new System.Drawing.Size(5, 5);
            this.pnlDetail.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.pnlDetail.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlDetail.Controls.Add(this.lblTotal);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetail.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.pnlDetail.Grp = 5;
            this.pnlDetail.Location = new System.Drawing.Point(0, 197);
            this.pnlDetail.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(421, 172);
            this.pnlDetail.TabIndex = 34;
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblTotal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.ForeColor = System.Drawing.Color.White;
            this.lblTotal.Location = new System.Drawing.Point(0, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.ReadOnly = true;
            this.lblTotal.Size = new System.Drawing.Size(421, 172);
            this.lblTotal.TabIndex = 3;
            this.lblTotal.Text = "";
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine4.Controls.Add(this.lblOrderTotal);
            this.panelLine4.Controls.Add(this.label13);
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine4.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.panelLine4.Grp = 5;
            this.panelLine4.Location = new System.Drawing.Point(0, 165);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(421, 32);
            this.panelLine4.TabIndex = 31;
            // 
            // lblOrderTotal
            // 
            this.lblOrderTotal.AutoSize = true;
            this.lblOrderTotal.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblOrderTotal.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblOrderTotal.Location = new System.Drawing.Point(126, 6);
            this.lblOrderTotal.Name = "lblOrderTotal";
            this.lblOrderTotal.Size = new System.Drawing.Size(28, 21);
            this.lblOrderTotal.TabIndex = 1;
            this.lblOrderTotal.Text = "90";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label13.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label13.Location = new System.Drawing.Point(45, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(78, 21);
            this.label13.TabIndex = 0;
            this.label13.Text = "开单张数:";
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.lblEdndate);
            this.panelLine3.Controls.Add(this.label8);
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.panelLine3.Grp = 5;
            this.panelLine3.Location = new System.Drawing.Point(0, 133);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(421, 32);
            this.panelLine3.TabIndex = 30;
            // 
            // lblEdndate
            // 
            this.lblEdndate.AutoSize = true;
            this.lblEdndate.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblEdndate.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblEdndate.Location = new System.Drawing.Point(129, 7);
            this.lblEdndate.Name = "lblEdndate";
            this.lblEdndate.Size = new System.Drawing.Size(163, 21);
            this.lblEdndate.TabIndex = 2;
            this.lblEdndate.Text = "2015-01-13 14:15:18";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label8.Location = new System.Drawing.Point(93, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 21);
            this.label8.TabIndex = 1;
            this.label8.Text = "至:";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.Controls.Add(this.lblStartDate);
            this.panelLine2.Controls.Add(this.label3);
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.panelLine2.Grp = 5;
            this.panelLine2.Location = new System.Drawing.Point(0, 101);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(421, 32);
            this.panelLine2.TabIndex = 29;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblStartDate.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblStartDate.Location = new System.Drawing.Point(129, 6);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(163, 21);
            this.lblStartDate.TabIndex = 1;
            this.lblStartDate.Text = "2015-01-13 14:15:18";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label3.Location = new System.Drawing.Point(29, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "当班时间从:";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.Controls.Add(this.lblJh);
            this.panelLine1.Controls.Add(this.label5);
            this.panelLine1.Controls.Add(this.lblOperId);
            this.panelLine1.Controls.Add(this.label2);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.panelLine1.Grp = 5;
            this.panelLine1.Location = new System.Drawing.Point(0, 69);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(421, 32);
            this.panelLine1.TabIndex = 28;
            // 
            // lblJh
            // 
            this.lblJh.AutoSize = true;
            this.lblJh.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblJh.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblJh.Location = new System.Drawing.Point(352, 5);
            this.lblJh.Name = "lblJh";
            this.lblJh.Size = new System.Drawing.Size(28, 21);
            this.lblJh.TabIndex = 3;
            this.lblJh.Text = "99";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label5.Location = new System.Drawing.Point(300, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 21);
            this.label5.TabIndex = 2;
            this.label5.Text = "机号:";
            // 
            // lblOperId
            // 
            this.lblOperId.AutoSize = true;
            this.lblOperId.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblOperId.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblOperId.Location = new System.Drawing.Point(129, 5);
            this.lblOperId.Name = "lblOperId";
            this.lblOperId.Size = new System.Drawing.Size(104, 21);
            this.lblOperId.TabIndex = 1;
            this.lblOperId.Text = "王五(1001)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label2.Location = new System.Drawing.Point(61, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "收银员:";
            // 
            // panelLine12
            // 
            this.panelLine12.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine12.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine12.Controls.Add(this.lblDealNo);
            this.panelLine12.Controls.Add(this.label14);
            this.panelLine12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine12.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.panelLine12.Grp = 5;
            this.panelLine12.Location = new System.Drawing.Point(0, 37);
            this.panelLine12.LostColor = System.Drawing.Color.Transparent;
            this.panelLine12.Name = "panelLine12";
            this.panelLine12.Size = new System.Drawing.Size(421, 32);
            this.panelLine12.TabIndex = 27;
            // 
            // lblDealNo
            // 
            this.lblDealNo.AutoSize = true;
            this.lblDealNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblDealNo.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblDealNo.Location = new System.Drawing.Point(129, 6);
            this.lblDealNo.Name = "lblDealNo";
            this.lblDealNo.Size = new System.Drawing.Size(172, 21);
            this.lblDealNo.TabIndex = 3;
            this.lblDealNo.Text = "123456111745645645";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label14.Location = new System.Drawing.Point(61, 6);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 21);
            this.label14.TabIndex = 0;
            this.label14.Text = "当班号:";
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Cancel;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnCancel.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(291, 570);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 51);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDealOff
            // 
            this.btnDealOff.BorderColor = System.Drawing.Color.Transparent;
            this.btnDealOff.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealOff.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Ok;
            this.btnDealOff.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnDealOff.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnDealOff.ButtonText = "交班并登出(F2)";
            this.btnDealOff.CornerRadius = 8;
            this.btnDealOff.EnterColor = System.Drawing.Color.Green;
            this.btnDealOff.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealOff.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDealOff.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealOff.Grp = 2;
            this.btnDealOff.Location = new System.Drawing.Point(19, 570);
            this.btnDealOff.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnDealOff.Name = "btnDealOff";
            this.btnDealOff.Size = new System.Drawing.Size(253, 51);
            this.btnDealOff.TabIndex = 25;
            this.btnDealOff.TabStop = false;
            this.btnDealOff.Text = "查询(F5)";
            this.btnDealOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealOff.Click += new System.EventHandler(this.btnDealOff_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(170, 236, 242);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(421, 37);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "收银员交班";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            // 
            // chkItemPrint
            // 
            this.chkItemPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkItemPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkItemPrint.BackgroundImage")));
            this.chkItemPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkItemPrint.Checked = false;
            this.chkItemPrint.Location = new System.Drawing.Point(142, 489);
            this.chkItemPrint.Name = "chkItemPrint";
            this.chkItemPrint.sGotText = "是";
            this.chkItemPrint.Size = new System.Drawing.Size(72, 31);
            this.chkItemPrint.sLostText = "     否";
            this.chkItemPrint.TabIndex = 3;
            this.chkItemPrint.TabStop = false;
            this.chkItemPrint.Click += new System.EventHandler(this.chkItemPrint_Click);
            // 
            // lblItemPrint
            // 
            this.lblItemPrint.AutoSize = true;
            this.lblItemPrint.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblItemPrint.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblItemPrint.Location = new System.Drawing.Point(80, 494);
            this.lblItemPrint.Name = "lblItemPrint";
            this.lblItemPrint.Size = new System.Drawing.Size(58, 21);
            this.lblItemPrint.TabIndex = 37;
            this.lblItemPrint.Text = "按商品";
            // 
            // chkClsPrint
            // 
            this.chkClsPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkClsPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkClsPrint.BackgroundImage")));
            this.chkClsPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkClsPrint.Checked = false;
            this.chkClsPrint.Location = new System.Drawing.Point(337, 489);
            this.chkClsPrint.Name = "chkClsPrint";
            this.chkClsPrint.sGotText = "是";
            this.chkClsPrint.Size = new System.Drawing.Size(72, 31);
            this.chkClsPrint.sLostText = "     否";
            this.chkClsPrint.TabIndex = 3;
            this.chkClsPrint.TabStop = false;
            this.chkClsPrint.Click += new System.EventHandler(this.chkClsPrint_Click);
            // 
            // lblClsPrint
            // 
            this.lblClsPrint.AutoSize = true;
            this.lblClsPrint.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblClsPrint.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblClsPrint.Location = new System.Drawing.Point(244, 494);
            this.lblClsPrint.Name = "lblClsPrint";
            this.lblClsPrint.Size = new System.Drawing.Size(90, 21);
            this.lblClsPrint.TabIndex = 37;
            this.lblClsPrint.Text = "按商品分类";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label1.Location = new System.Drawing.Point(5, 451);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 21);
            this.label1.TabIndex = 39;
            this.label1.Text = "是否打印会员充值";
            // 
            // chkPrintVip
            // 
            this.chkPrintVip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPrintVip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPrintVip.BackgroundImage")));
            this.chkPrintVip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPrintVip.Checked = true;
            this.chkPrintVip.Location = new System.Drawing.Point(142, 446);
            this.chkPrintVip.Name = "chkPrintVip";
            this.chkPrintVip.sGotText = "是";
            this.chkPrintVip.Size = new System.Drawing.Size(72, 31);
            this.chkPrintVip.sLostText = "     否";
            this.chkPrintVip.TabIndex = 38;
            this.chkPrintVip.TabStop = false;
            this.chkPrintVip.Click += new System.EventHandler(this.chkPrintVip_Click);
            // 
            // lblSaleManPrint
            // 
            this.lblSaleManPrint.AutoSize = true;
            this.lblSaleManPrint.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblSaleManPrint.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblSaleManPrint.Location = new System.Drawing.Point(33, 536);
            this.lblSaleManPrint.Name = "lblSaleManPrint";
            this.lblSaleManPrint.Size = new System.Drawing.Size(106, 21);
            this.lblSaleManPrint.TabIndex = 41;
            this.lblSaleManPrint.Text = "按营业员汇总";
            // 
            // chkSaleManPrint
            // 
            this.chkSaleManPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSaleManPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSaleManPrint.BackgroundImage")));
            this.chkSaleManPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkSaleManPrint.Checked = false;
            this.chkSaleManPrint.Location = new System.Drawing.Point(142, 531);
            this.chkSaleManPrint.Name = "chkSaleManPrint";
            this.chkSaleManPrint.sGotText = "是";
            this.chkSaleManPrint.Size = new System.Drawing.Size(72, 31);
            this.chkSaleManPrint.sLostText = "     否";
            this.chkSaleManPrint.TabIndex = 40;
            this.chkSaleManPrint.TabStop = false;
            this.chkSaleManPrint.Click += new System.EventHandler(this.chkSaleManPrint_Click);
            // 
            // FrmDealOff
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 631);
            this.Controls.Add(this.lblSaleManPrint);
            this.Controls.Add(this.chkSaleManPrint);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkPrintVip);
            this.Controls.Add(this.panelLine10);
            this.Controls.Add(this.panelLine8);
            this.Controls.Add(this.lblClsPrint);
            this.Controls.Add(this.lblItemPrint);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.chkClsPrint);
            this.Controls.Add(this.chkItemPrint);
            this.Controls.Add(this.chkPrint);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.panelLine4);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.panelLine12);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDealOff);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmDealOff";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "A3";
            this.Text = "FrmDealOff";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDealOff_FormClosing);
            this.Load += new System.EventHandler(this.FrmDealOff_Load);
            this.panelLine10.ResumeLayout(false);
            this.panelLine10.PerformLayout();
            this.panelLine8.ResumeLayout(false);
            this.panelLine8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).EndInit();
            this.pnlDetail.ResumeLayout(false);
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.panelLine12.ResumeLayout(false);
            this.panelLine12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkClsPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaleManPrint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDealOff;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine12;
        private System.Windows.Forms.Label label14;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.Label lblOperId;
        private System.Windows.Forms.Label label2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblJh;
        private System.Windows.Forms.Label label5;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblEdndate;
        private System.Windows.Forms.Label label8;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private System.Windows.Forms.Label lblOrderTotal;
        private System.Windows.Forms.Label label13;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlDetail;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblDealNo;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine10;
        private System.Windows.Forms.Label lblNowDate;
        private System.Windows.Forms.Label label23;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkPrint;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label19;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkItemPrint;
        private System.Windows.Forms.Label lblItemPrint;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkClsPrint;
        private System.Windows.Forms.Label lblClsPrint;
        private System.Windows.Forms.RichTextBox lblTotal;
        private System.Windows.Forms.Label label1;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkPrintVip;
        private System.Windows.Forms.Label lblSaleManPrint;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkSaleManPrint;
    }
}
