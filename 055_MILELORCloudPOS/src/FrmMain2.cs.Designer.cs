namespace MILELOR.Cloud.POS
{
    partial class FrmMain2
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tmrNow = new System.Windows.Forms.Timer(this.components);
            this.tmrPageNextUp = new System.Windows.Forms.Timer(this.components);
            this.tmrChkLock = new System.Windows.Forms.Timer(this.components);
            this.tmrGetShopOrder = new System.Windows.Forms.Timer(this.components);
            this.tipMsg = new System.Windows.Forms.ToolTip(this.components);
            this.picIsPrint = new System.Windows.Forms.PictureBox();
            this.btnQueryType = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.tmrKeybd = new System.Windows.Forms.Timer(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panlPayDisplay = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblGiveChange = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblAccepted = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblReceivable = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblExercisePay = new System.Windows.Forms.Label();
            this.dgvSaleDetail = new System.Windows.Forms.DataGridView();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.pnlButton = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnMore = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnReSale = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.picColSetup = new System.Windows.Forms.PictureBox();
            this.btnGive = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnVip = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnSaleDetail = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnDis = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnHelp = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine11 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlTitle2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlClose = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlOrder = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblOrder = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.likLblOpenMgr = new System.Windows.Forms.LinkLabel();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.picLog = new System.Windows.Forms.PictureBox();
            this.bntConNet = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.lblUpdata = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.picChangeWin = new System.Windows.Forms.PictureBox();
            this.lblSoftId = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblSoftName = new System.Windows.Forms.Label();
            this.lblNet = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlVip = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panelLine12 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine15 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.panelLine13 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.panelLine14 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine17 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblvipName = new System.Windows.Forms.Label();
            this.panelLine16 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblVipIntegral = new System.Windows.Forms.Label();
            this.panelLine18 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblVipNo = new System.Windows.Forms.Label();
            this.panelLine19 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblVipStore = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.pnlAmt = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlAmt2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.uTotalAmt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.lblys = new System.Windows.Forms.Label();
            this.pnlQnty = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlQnty2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblzr = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblTotalJS = new System.Windows.Forms.Label();
            this.lblsl = new System.Windows.Forms.Label();
            this.lblQty = new System.Windows.Forms.Label();
            this.pnllastOrder = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblDueDate = new System.Windows.Forms.Label();
            this.pnllastOrder2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLine10 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lblPreQnty = new System.Windows.Forms.Label();
            this.lblPrePayable = new System.Windows.Forms.Label();
            this.lblPrePay = new System.Windows.Forms.Label();
            this.lblPreChange = new System.Windows.Forms.Label();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblCount = new System.Windows.Forms.Label();
            this.lblJh = new System.Windows.Forms.Label();
            this.lblSheetNo = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblSaleMan = new System.Windows.Forms.Label();
            this.lblOperId = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblMianSheetno = new System.Windows.Forms.Label();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.tmrAutoDownload = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picIsPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQueryType)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.panlPayDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleDetail)).BeginInit();
            this.pnlTitle.SuspendLayout();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picColSetup)).BeginInit();
            this.pnlTitle2.SuspendLayout();
            this.pnlOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picChangeWin)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlVip.SuspendLayout();
            this.panelLine12.SuspendLayout();
            this.panelLine7.SuspendLayout();
            this.panelLine15.SuspendLayout();
            this.panelLine13.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine14.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.panelLine17.SuspendLayout();
            this.panelLine16.SuspendLayout();
            this.panelLine18.SuspendLayout();
            this.panelLine19.SuspendLayout();
            this.pnlAmt.SuspendLayout();
            this.pnlAmt2.SuspendLayout();
            this.pnlQnty.SuspendLayout();
            this.pnlQnty2.SuspendLayout();
            this.panelLine9.SuspendLayout();
            this.panelLine8.SuspendLayout();
            this.pnllastOrder.SuspendLayout();
            this.pnllastOrder2.SuspendLayout();
            this.panelLine10.SuspendLayout();
            this.panelLine5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrNow
            // 
            this.tmrNow.Enabled = true;
            this.tmrNow.Interval = 500;
            this.tmrNow.Tick += new System.EventHandler(this.tmrNow_Tick);
            // 
            // tmrPageNextUp
            // 
            this.tmrPageNextUp.Enabled = true;
            // 
            // tmrChkLock
            // 
            this.tmrChkLock.Enabled = true;
            this.tmrChkLock.Interval = 500;
            this.tmrChkLock.Tick += new System.EventHandler(this.tmrChkLock_Tick);
            // 
            // tmrGetShopOrder
            // 
            this.tmrGetShopOrder.Interval = 5000;
            this.tmrGetShopOrder.Tick += new System.EventHandler(this.tmrGetShopOrder_Tick);
            // 
            // picIsPrint
            // 
            this.picIsPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picIsPrint.BackColor = System.Drawing.Color.Transparent;
            this.picIsPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picIsPrint.BackgroundImage")));
            this.picIsPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picIsPrint.Location = new System.Drawing.Point(888, 11);
            this.picIsPrint.Name = "picIsPrint";
            this.picIsPrint.Size = new System.Drawing.Size(28, 28);
            this.picIsPrint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picIsPrint.TabIndex = 16;
            this.picIsPrint.TabStop = false;
            this.tipMsg.SetToolTip(this.picIsPrint, "是否开启打印[F12]");
            this.picIsPrint.Click += new System.EventHandler(this.picIsPrint_Click);
            // 
            // btnQueryType
            // 
            this.btnQueryType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQueryType.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnQueryType.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnQueryType.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.YuanJiao;
            this.btnQueryType.ButtonGotColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnQueryType.ButtonLostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnQueryType.ButtonText = "精";
            this.btnQueryType.CornerRadius = 8;
            this.btnQueryType.EnterColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnQueryType.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnQueryType.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnQueryType.Grp = 2;
            this.btnQueryType.HotKey = "";
            this.btnQueryType.IsPay = "0";
            this.btnQueryType.Location = new System.Drawing.Point(240, 29);
            this.btnQueryType.Name = "btnQueryType";
            this.btnQueryType.Size = new System.Drawing.Size(34, 40);
            this.btnQueryType.TabIndex = 5;
            this.btnQueryType.TabStop = false;
            this.btnQueryType.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tipMsg.SetToolTip(this.btnQueryType, "快捷键F11[精准]/[模糊]查询切换 ");
            this.btnQueryType.Click += new System.EventHandler(this.btnQueryType_Click);
            // 
            // tmrKeybd
            // 
            this.tmrKeybd.Interval = 5000;
            this.tmrKeybd.Tick += new System.EventHandler(this.tmrKeybd_Tick);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.panlPayDisplay);
            this.pnlMain.Controls.Add(this.lblExercisePay);
            this.pnlMain.Controls.Add(this.dgvSaleDetail);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(10, 133);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1000, 426);
            this.pnlMain.TabIndex = 7;
            // 
            // panlPayDisplay
            // 
            this.panlPayDisplay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panlPayDisplay.BackColor = System.Drawing.Color.Transparent;
            this.panlPayDisplay.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlPayDisplay.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlPayDisplay.Controls.Add(this.lblGiveChange);
            this.panlPayDisplay.Controls.Add(this.lblAccepted);
            this.panlPayDisplay.Controls.Add(this.lblReceivable);
            this.panlPayDisplay.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.panlPayDisplay.Grp = 1;
            this.panlPayDisplay.Location = new System.Drawing.Point(313, 123);
            this.panlPayDisplay.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panlPayDisplay.Name = "panlPayDisplay";
            this.panlPayDisplay.Size = new System.Drawing.Size(305, 180);
            this.panlPayDisplay.TabIndex = 11;
            this.panlPayDisplay.Visible = false;
            // 
            // lblGiveChange
            // 
            this.lblGiveChange.BackColor = System.Drawing.Color.Transparent;
            this.lblGiveChange.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGiveChange.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lblGiveChange.ForeColor = System.Drawing.Color.Red;
            this.lblGiveChange.Location = new System.Drawing.Point(0, 124);
            this.lblGiveChange.Name = "lblGiveChange";
            this.lblGiveChange.Size = new System.Drawing.Size(305, 62);
            this.lblGiveChange.TabIndex = 5;
            this.lblGiveChange.Text = "找零:0";
            // 
            // lblAccepted
            // 
            this.lblAccepted.BackColor = System.Drawing.Color.Transparent;
            this.lblAccepted.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAccepted.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lblAccepted.ForeColor = System.Drawing.Color.Black;
            this.lblAccepted.Location = new System.Drawing.Point(0, 62);
            this.lblAccepted.Name = "lblAccepted";
            this.lblAccepted.Size = new System.Drawing.Size(305, 62);
            this.lblAccepted.TabIndex = 4;
            this.lblAccepted.Text = "付款:0";
            // 
            // lblReceivable
            // 
            this.lblReceivable.BackColor = System.Drawing.Color.Transparent;
            this.lblReceivable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReceivable.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.lblReceivable.ForeColor = System.Drawing.Color.Black;
            this.lblReceivable.Location = new System.Drawing.Point(0, 0);
            this.lblReceivable.Name = "lblReceivable";
            this.lblReceivable.Size = new System.Drawing.Size(305, 62);
            this.lblReceivable.TabIndex = 3;
            this.lblReceivable.Text = "应收:0";
            // 
            // lblExercisePay
            // 
            this.lblExercisePay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblExercisePay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblExercisePay.Font = new System.Drawing.Font("宋体", 23.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblExercisePay.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblExercisePay.Location = new System.Drawing.Point(48, 373);
            this.lblExercisePay.Name = "lblExercisePay";
            this.lblExercisePay.Size = new System.Drawing.Size(142, 50);
            this.lblExercisePay.TabIndex = 10;
            this.lblExercisePay.Text = "练习收银";
            this.lblExercisePay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblExercisePay.Visible = false;
            // 
            // dgvSaleDetail
            // 
            this.dgvSaleDetail.AllowUserToDeleteRows = false;
            this.dgvSaleDetail.AllowUserToOrderColumns = true;
            this.dgvSaleDetail.AllowUserToResizeRows = false;
            this.dgvSaleDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSaleDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSaleDetail.ColumnHeadersHeight = 35;
            this.dgvSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleDetail.EnableHeadersVisualStyles = false;
            this.dgvSaleDetail.GridColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dgvSaleDetail.ImeMode = System.Windows.Forms.ImeMode.On;
            this.dgvSaleDetail.Location = new System.Drawing.Point(0, 0);
            this.dgvSaleDetail.MultiSelect = false;
            this.dgvSaleDetail.Name = "dgvSaleDetail";
            this.dgvSaleDetail.ReadOnly = true;
            this.dgvSaleDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSaleDetail.RowHeadersVisible = false;
            this.dgvSaleDetail.RowHeadersWidth = 100;
            this.dgvSaleDetail.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvSaleDetail.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvSaleDetail.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvSaleDetail.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.dgvSaleDetail.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvSaleDetail.RowTemplate.Height = 46;
            this.dgvSaleDetail.RowTemplate.ReadOnly = true;
            this.dgvSaleDetail.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvSaleDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaleDetail.ShowCellErrors = false;
            this.dgvSaleDetail.ShowCellToolTips = false;
            this.dgvSaleDetail.ShowEditingIcon = false;
            this.dgvSaleDetail.ShowRowErrors = false;
            this.dgvSaleDetail.Size = new System.Drawing.Size(1000, 426);
            this.dgvSaleDetail.StandardTab = true;
            this.dgvSaleDetail.TabIndex = 2;
            this.dgvSaleDetail.TabStop = false;
            this.dgvSaleDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSaleDetail_CellClick);
            this.dgvSaleDetail.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvSaleDetail_ColumnDisplayIndexChanged);
            this.dgvSaleDetail.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvSaleDetail_ColumnWidthChanged);
            this.dgvSaleDetail.RowHeightChanged += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvSaleDetail_RowHeightChanged);
            this.dgvSaleDetail.SelectionChanged += new System.EventHandler(this.dgvSaleDetail_SelectionChanged);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTitle.BackgroundImage")));
            this.pnlTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTitle.Controls.Add(this.pnlButton);
            this.pnlTitle.Controls.Add(this.panelLine11);
            this.pnlTitle.Controls.Add(this.pnlTitle2);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1024, 133);
            this.pnlTitle.TabIndex = 1;
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlButton.BorderColor = System.Drawing.Color.White;
            this.pnlButton.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlButton.Controls.Add(this.btnMore);
            this.pnlButton.Controls.Add(this.btnReSale);
            this.pnlButton.Controls.Add(this.picColSetup);
            this.pnlButton.Controls.Add(this.btnGive);
            this.pnlButton.Controls.Add(this.btnVip);
            this.pnlButton.Controls.Add(this.btnSaleDetail);
            this.pnlButton.Controls.Add(this.btnDis);
            this.pnlButton.Controls.Add(this.btnHelp);
            this.pnlButton.Controls.Add(this.panelLine3);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButton.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlButton.GotColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlButton.Grp = 1;
            this.pnlButton.Location = new System.Drawing.Point(0, 58);
            this.pnlButton.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(1024, 75);
            this.pnlButton.TabIndex = 15;
            // 
            // btnMore
            // 
            this.btnMore.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnMore.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMore.ButtonText = "更多[F8]";
            this.btnMore.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMore.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMore.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMore.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnMore.Grp = 1;
            this.btnMore.Location = new System.Drawing.Point(670, 0);
            this.btnMore.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(106, 75);
            this.btnMore.TabIndex = 13;
            this.btnMore.TextFont = new System.Drawing.Font("黑体", 11.25F);
            this.btnMore.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnReSale
            // 
            this.btnReSale.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnReSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReSale.ButtonText = "重新开单";
            this.btnReSale.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReSale.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReSale.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnReSale.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnReSale.Grp = 1;
            this.btnReSale.Location = new System.Drawing.Point(564, 0);
            this.btnReSale.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnReSale.Name = "btnReSale";
            this.btnReSale.Size = new System.Drawing.Size(106, 75);
            this.btnReSale.TabIndex = 8;
            this.btnReSale.TextFont = new System.Drawing.Font("黑体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnReSale.Click += new System.EventHandler(this.btnReSale_Click);
            // 
            // picColSetup
            // 
            this.picColSetup.AccessibleDescription = "定制显示项";
            this.picColSetup.AccessibleName = "定制显示项";
            this.picColSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picColSetup.BackColor = System.Drawing.Color.Transparent;
            this.picColSetup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picColSetup.BackgroundImage")));
            this.picColSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picColSetup.Location = new System.Drawing.Point(995, 40);
            this.picColSetup.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.picColSetup.Name = "picColSetup";
            this.picColSetup.Size = new System.Drawing.Size(27, 27);
            this.picColSetup.TabIndex = 11;
            this.picColSetup.TabStop = false;
            this.picColSetup.Click += new System.EventHandler(this.picColSetup_Click);
            // 
            // btnGive
            // 
            this.btnGive.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnGive.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnGive.ButtonText = "赠送[F9]";
            this.btnGive.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnGive.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGive.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnGive.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnGive.Grp = 1;
            this.btnGive.Location = new System.Drawing.Point(458, 0);
            this.btnGive.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnGive.Name = "btnGive";
            this.btnGive.Size = new System.Drawing.Size(106, 75);
            this.btnGive.TabIndex = 12;
            this.btnGive.TextFont = new System.Drawing.Font("黑体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGive.Click += new System.EventHandler(this.btnGive_Click);
            // 
            // btnVip
            // 
            this.btnVip.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVip.ButtonText = "会员[F7]";
            this.btnVip.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnVip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVip.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnVip.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnVip.Grp = 1;
            this.btnVip.Location = new System.Drawing.Point(352, 0);
            this.btnVip.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnVip.Name = "btnVip";
            this.btnVip.Size = new System.Drawing.Size(106, 75);
            this.btnVip.TabIndex = 1;
            this.btnVip.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnVip.Click += new System.EventHandler(this.btnVip_Click);
            // 
            // btnSaleDetail
            // 
            this.btnSaleDetail.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnSaleDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleDetail.ButtonText = "挂单[F6]";
            this.btnSaleDetail.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSaleDetail.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleDetail.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSaleDetail.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnSaleDetail.Grp = 1;
            this.btnSaleDetail.Location = new System.Drawing.Point(246, 0);
            this.btnSaleDetail.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnSaleDetail.Name = "btnSaleDetail";
            this.btnSaleDetail.Size = new System.Drawing.Size(106, 75);
            this.btnSaleDetail.TabIndex = 3;
            this.btnSaleDetail.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnSaleDetail.Click += new System.EventHandler(this.btnSaleDetail_Click);
            // 
            // btnDis
            // 
            this.btnDis.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnDis.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDis.ButtonText = "折扣[F4]";
            this.btnDis.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDis.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDis.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDis.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnDis.Grp = 1;
            this.btnDis.Location = new System.Drawing.Point(140, 0);
            this.btnDis.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnDis.Name = "btnDis";
            this.btnDis.Size = new System.Drawing.Size(106, 75);
            this.btnDis.TabIndex = 2;
            this.btnDis.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnDis.Click += new System.EventHandler(this.btnDis_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnHelp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnHelp.ButtonText = "帮助[F1]";
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHelp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHelp.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnHelp.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnHelp.Grp = 1;
            this.btnHelp.Location = new System.Drawing.Point(34, 0);
            this.btnHelp.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(106, 75);
            this.btnHelp.TabIndex = 6;
            this.btnHelp.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 0);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(34, 75);
            this.panelLine3.TabIndex = 0;
            // 
            // panelLine11
            // 
            this.panelLine11.BackColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.panelLine11.BorderColor = System.Drawing.Color.Silver;
            this.panelLine11.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine11.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.panelLine11.GotColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.panelLine11.Grp = 1;
            this.panelLine11.Location = new System.Drawing.Point(0, 48);
            this.panelLine11.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.panelLine11.Name = "panelLine11";
            this.panelLine11.Size = new System.Drawing.Size(1024, 10);
            this.panelLine11.TabIndex = 16;
            // 
            // pnlTitle2
            // 
            this.pnlTitle2.BackColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlTitle2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTitle2.BorderColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlTitle2.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTitle2.Controls.Add(this.pnlClose);
            this.pnlTitle2.Controls.Add(this.pnlOrder);
            this.pnlTitle2.Controls.Add(this.likLblOpenMgr);
            this.pnlTitle2.Controls.Add(this.picIsPrint);
            this.pnlTitle2.Controls.Add(this.picHelp);
            this.pnlTitle2.Controls.Add(this.picLog);
            this.pnlTitle2.Controls.Add(this.bntConNet);
            this.pnlTitle2.Controls.Add(this.label17);
            this.pnlTitle2.Controls.Add(this.lblVer);
            this.pnlTitle2.Controls.Add(this.lblUpdata);
            this.pnlTitle2.Controls.Add(this.label12);
            this.pnlTitle2.Controls.Add(this.picChangeWin);
            this.pnlTitle2.Controls.Add(this.lblSoftId);
            this.pnlTitle2.Controls.Add(this.label15);
            this.pnlTitle2.Controls.Add(this.lblSoftName);
            this.pnlTitle2.Controls.Add(this.lblNet);
            this.pnlTitle2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle2.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlTitle2.GotColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlTitle2.Grp = 1;
            this.pnlTitle2.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle2.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlTitle2.Name = "pnlTitle2";
            this.pnlTitle2.Size = new System.Drawing.Size(1024, 48);
            this.pnlTitle2.TabIndex = 14;
            this.pnlTitle2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle2_MouseDown);
            this.pnlTitle2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlTitle2_MouseMove);
            this.pnlTitle2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlTitle2_MouseUp);
            // 
            // pnlClose
            // 
            this.pnlClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlClose.BackgroundImage")));
            this.pnlClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlClose.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlClose.GotColor = System.Drawing.Color.Transparent;
            this.pnlClose.Grp = 1;
            this.pnlClose.Location = new System.Drawing.Point(991, 11);
            this.pnlClose.LostColor = System.Drawing.Color.Transparent;
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(27, 27);
            this.pnlClose.TabIndex = 19;
            this.pnlClose.Click += new System.EventHandler(this.pnlClose_Click);
            // 
            // pnlOrder
            // 
            this.pnlOrder.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlOrder.Controls.Add(this.lblOrder);
            this.pnlOrder.GotColor = System.Drawing.Color.Transparent;
            this.pnlOrder.Grp = 1;
            this.pnlOrder.Location = new System.Drawing.Point(534, 12);
            this.pnlOrder.LostColor = System.Drawing.Color.Transparent;
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.Size = new System.Drawing.Size(94, 32);
            this.pnlOrder.TabIndex = 18;
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblOrder.ForeColor = System.Drawing.Color.Red;
            this.lblOrder.Location = new System.Drawing.Point(3, 5);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(0, 17);
            this.lblOrder.TabIndex = 0;
            // 
            // likLblOpenMgr
            // 
            this.likLblOpenMgr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.likLblOpenMgr.AutoSize = true;
            this.likLblOpenMgr.Location = new System.Drawing.Point(800, 15);
            this.likLblOpenMgr.Name = "likLblOpenMgr";
            this.likLblOpenMgr.Size = new System.Drawing.Size(56, 17);
            this.likLblOpenMgr.TabIndex = 16;
            this.likLblOpenMgr.TabStop = true;
            this.likLblOpenMgr.Text = "进入后台";
            this.likLblOpenMgr.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.likLblOpenMgr_LinkClicked);
            // 
            // picHelp
            // 
            this.picHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picHelp.BackColor = System.Drawing.Color.Transparent;
            this.picHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picHelp.Image = ((System.Drawing.Image)(resources.GetObject("picHelp.Image")));
            this.picHelp.Location = new System.Drawing.Point(926, 11);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(28, 28);
            this.picHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHelp.TabIndex = 15;
            this.picHelp.TabStop = false;
            this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
            // 
            // picLog
            // 
            this.picLog.BackColor = System.Drawing.Color.Transparent;
            this.picLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLog.BackgroundImage")));
            this.picLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picLog.Location = new System.Drawing.Point(1, 5);
            this.picLog.Name = "picLog";
            this.picLog.Size = new System.Drawing.Size(221, 35);
            this.picLog.TabIndex = 6;
            this.picLog.TabStop = false;
            // 
            // bntConNet
            // 
            this.bntConNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntConNet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bntConNet.ForeColor = System.Drawing.Color.White;
            this.bntConNet.Location = new System.Drawing.Point(645, 10);
            this.bntConNet.Name = "bntConNet";
            this.bntConNet.Size = new System.Drawing.Size(45, 26);
            this.bntConNet.TabIndex = 13;
            this.bntConNet.Text = "连接";
            this.bntConNet.UseVisualStyleBackColor = true;
            this.bntConNet.Visible = false;
            this.bntConNet.Click += new System.EventHandler(this.bntConNet_Click);
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(534, 15);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 17);
            this.label17.TabIndex = 4;
            this.label17.Text = "未上传数据：";
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVer.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblVer.Location = new System.Drawing.Point(226, 26);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(38, 16);
            this.lblVer.TabIndex = 12;
            this.lblVer.Text = "1.0.0.1";
            // 
            // lblUpdata
            // 
            this.lblUpdata.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpdata.AutoSize = true;
            this.lblUpdata.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdata.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUpdata.ForeColor = System.Drawing.Color.White;
            this.lblUpdata.Location = new System.Drawing.Point(614, 13);
            this.lblUpdata.Name = "lblUpdata";
            this.lblUpdata.Size = new System.Drawing.Size(17, 20);
            this.lblUpdata.TabIndex = 5;
            this.lblUpdata.Text = "0";
            this.lblUpdata.Click += new System.EventHandler(this.lblUpdata_Click);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(401, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 17);
            this.label12.TabIndex = 0;
            this.label12.Text = "企业ID：";
            // 
            // picChangeWin
            // 
            this.picChangeWin.AccessibleDescription = "最小化窗口";
            this.picChangeWin.AccessibleName = "最小化窗口";
            this.picChangeWin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picChangeWin.BackColor = System.Drawing.Color.Transparent;
            this.picChangeWin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picChangeWin.BackgroundImage")));
            this.picChangeWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picChangeWin.Location = new System.Drawing.Point(959, 11);
            this.picChangeWin.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.picChangeWin.Name = "picChangeWin";
            this.picChangeWin.Size = new System.Drawing.Size(27, 27);
            this.picChangeWin.TabIndex = 10;
            this.picChangeWin.TabStop = false;
            this.picChangeWin.Click += new System.EventHandler(this.picChangeWin_Click);
            // 
            // lblSoftId
            // 
            this.lblSoftId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSoftId.AutoSize = true;
            this.lblSoftId.BackColor = System.Drawing.Color.Transparent;
            this.lblSoftId.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSoftId.ForeColor = System.Drawing.Color.White;
            this.lblSoftId.Location = new System.Drawing.Point(453, 13);
            this.lblSoftId.Name = "lblSoftId";
            this.lblSoftId.Size = new System.Drawing.Size(73, 20);
            this.lblSoftId.TabIndex = 1;
            this.lblSoftId.Text = "88888888";
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(694, 15);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(68, 17);
            this.label15.TabIndex = 2;
            this.label15.Text = "网络状况：";
            // 
            // lblSoftName
            // 
            this.lblSoftName.AutoSize = true;
            this.lblSoftName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSoftName.ForeColor = System.Drawing.Color.White;
            this.lblSoftName.Location = new System.Drawing.Point(275, 12);
            this.lblSoftName.Name = "lblSoftName";
            this.lblSoftName.Size = new System.Drawing.Size(122, 22);
            this.lblSoftName.TabIndex = 7;
            this.lblSoftName.Text = "示例购物广场";
            // 
            // lblNet
            // 
            this.lblNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNet.AutoSize = true;
            this.lblNet.BackColor = System.Drawing.Color.Transparent;
            this.lblNet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNet.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNet.ForeColor = System.Drawing.Color.White;
            this.lblNet.Location = new System.Drawing.Point(760, 13);
            this.lblNet.Name = "lblNet";
            this.lblNet.Size = new System.Drawing.Size(37, 20);
            this.lblNet.TabIndex = 3;
            this.lblNet.Text = "联网";
            this.lblNet.Click += new System.EventHandler(this.lblNet_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.panel1.Controls.Add(this.pnlVip);
            this.panel1.Controls.Add(this.pnlAmt);
            this.panel1.Controls.Add(this.pnlQnty);
            this.panel1.Controls.Add(this.pnllastOrder);
            this.panel1.Controls.Add(this.panelLine5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 559);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 209);
            this.panel1.TabIndex = 3;
            // 
            // pnlVip
            // 
            this.pnlVip.BackColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlVip.BorderColor = System.Drawing.Color.Transparent;
            this.pnlVip.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlVip.Controls.Add(this.btnQueryType);
            this.pnlVip.Controls.Add(this.label18);
            this.pnlVip.Controls.Add(this.label14);
            this.pnlVip.Controls.Add(this.panelLine12);
            this.pnlVip.Controls.Add(this.txtBarcode);
            this.pnlVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVip.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlVip.GotColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlVip.Grp = 2;
            this.pnlVip.Location = new System.Drawing.Point(0, 42);
            this.pnlVip.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlVip.Name = "pnlVip";
            this.pnlVip.Size = new System.Drawing.Size(280, 167);
            this.pnlVip.TabIndex = 6;
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(199, 10);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(76, 17);
            this.label18.TabIndex = 4;
            this.label18.Text = "→  修改数量";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(12, 9);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(76, 17);
            this.label14.TabIndex = 4;
            this.label14.Text = "←  修改价格";
            // 
            // panelLine12
            // 
            this.panelLine12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLine12.BackColor = System.Drawing.Color.White;
            this.panelLine12.BorderColor = System.Drawing.Color.Black;
            this.panelLine12.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine12.Controls.Add(this.panelLine7);
            this.panelLine12.Controls.Add(this.panelLine1);
            this.panelLine12.Controls.Add(this.label28);
            this.panelLine12.ForeColor = System.Drawing.Color.White;
            this.panelLine12.GotColor = System.Drawing.Color.White;
            this.panelLine12.Grp = 2;
            this.panelLine12.Location = new System.Drawing.Point(6, 77);
            this.panelLine12.LostColor = System.Drawing.Color.White;
            this.panelLine12.Name = "panelLine12";
            this.panelLine12.Size = new System.Drawing.Size(268, 58);
            this.panelLine12.TabIndex = 3;
            // 
            // panelLine7
            // 
            this.panelLine7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine7.Controls.Add(this.panelLine15);
            this.panelLine7.Controls.Add(this.panelLine13);
            this.panelLine7.Controls.Add(this.panelLine2);
            this.panelLine7.Controls.Add(this.panelLine14);
            this.panelLine7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine7.GotColor = System.Drawing.Color.White;
            this.panelLine7.Grp = 1;
            this.panelLine7.Location = new System.Drawing.Point(0, 2);
            this.panelLine7.LostColor = System.Drawing.Color.White;
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(268, 28);
            this.panelLine7.TabIndex = 9;
            // 
            // panelLine15
            // 
            this.panelLine15.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine15.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine15.Controls.Add(this.label8);
            this.panelLine15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine15.GotColor = System.Drawing.Color.Transparent;
            this.panelLine15.Grp = 1;
            this.panelLine15.Location = new System.Drawing.Point(134, 0);
            this.panelLine15.LostColor = System.Drawing.Color.Transparent;
            this.panelLine15.Name = "panelLine15";
            this.panelLine15.Size = new System.Drawing.Size(66, 28);
            this.panelLine15.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(0, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 19);
            this.label8.TabIndex = 19;
            this.label8.Text = "姓名";
            // 
            // panelLine13
            // 
            this.panelLine13.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine13.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine13.Controls.Add(this.label7);
            this.panelLine13.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine13.GotColor = System.Drawing.Color.Transparent;
            this.panelLine13.Grp = 1;
            this.panelLine13.Location = new System.Drawing.Point(68, 0);
            this.panelLine13.LostColor = System.Drawing.Color.Transparent;
            this.panelLine13.Name = "panelLine13";
            this.panelLine13.Size = new System.Drawing.Size(66, 28);
            this.panelLine13.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(0, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 19);
            this.label7.TabIndex = 5;
            this.label7.Text = "会员号";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.Controls.Add(this.label26);
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 0);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(68, 28);
            this.panelLine2.TabIndex = 11;
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(0, 5);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(66, 19);
            this.label26.TabIndex = 7;
            this.label26.Text = "余额";
            // 
            // panelLine14
            // 
            this.panelLine14.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine14.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine14.Controls.Add(this.label16);
            this.panelLine14.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine14.GotColor = System.Drawing.Color.Transparent;
            this.panelLine14.Grp = 1;
            this.panelLine14.Location = new System.Drawing.Point(200, 0);
            this.panelLine14.LostColor = System.Drawing.Color.Transparent;
            this.panelLine14.Name = "panelLine14";
            this.panelLine14.Size = new System.Drawing.Size(68, 28);
            this.panelLine14.TabIndex = 14;
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(0, 5);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 19);
            this.label16.TabIndex = 7;
            this.label16.Text = "积分";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.Controls.Add(this.panelLine17);
            this.panelLine1.Controls.Add(this.panelLine16);
            this.panelLine1.Controls.Add(this.panelLine18);
            this.panelLine1.Controls.Add(this.panelLine19);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 30);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(268, 28);
            this.panelLine1.TabIndex = 8;
            // 
            // panelLine17
            // 
            this.panelLine17.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine17.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine17.Controls.Add(this.lblvipName);
            this.panelLine17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine17.GotColor = System.Drawing.Color.Transparent;
            this.panelLine17.Grp = 1;
            this.panelLine17.Location = new System.Drawing.Point(134, 0);
            this.panelLine17.LostColor = System.Drawing.Color.Transparent;
            this.panelLine17.Name = "panelLine17";
            this.panelLine17.Size = new System.Drawing.Size(66, 28);
            this.panelLine17.TabIndex = 17;
            // 
            // lblvipName
            // 
            this.lblvipName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblvipName.BackColor = System.Drawing.Color.Transparent;
            this.lblvipName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblvipName.ForeColor = System.Drawing.Color.Black;
            this.lblvipName.Location = new System.Drawing.Point(0, 5);
            this.lblvipName.Name = "lblvipName";
            this.lblvipName.Size = new System.Drawing.Size(55, 19);
            this.lblvipName.TabIndex = 5;
            this.lblvipName.Text = "王先生 ";
            this.lblvipName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine16
            // 
            this.panelLine16.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine16.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine16.Controls.Add(this.lblVipIntegral);
            this.panelLine16.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine16.GotColor = System.Drawing.Color.Transparent;
            this.panelLine16.Grp = 1;
            this.panelLine16.Location = new System.Drawing.Point(200, 0);
            this.panelLine16.LostColor = System.Drawing.Color.Transparent;
            this.panelLine16.Name = "panelLine16";
            this.panelLine16.Size = new System.Drawing.Size(68, 28);
            this.panelLine16.TabIndex = 18;
            // 
            // lblVipIntegral
            // 
            this.lblVipIntegral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVipIntegral.BackColor = System.Drawing.Color.Transparent;
            this.lblVipIntegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipIntegral.ForeColor = System.Drawing.Color.FromArgb(224, 59, 56);
            this.lblVipIntegral.Location = new System.Drawing.Point(0, 5);
            this.lblVipIntegral.Name = "lblVipIntegral";
            this.lblVipIntegral.Size = new System.Drawing.Size(67, 19);
            this.lblVipIntegral.TabIndex = 6;
            this.lblVipIntegral.Text = "2310.00";
            this.lblVipIntegral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine18
            // 
            this.panelLine18.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine18.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine18.Controls.Add(this.lblVipNo);
            this.panelLine18.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine18.GotColor = System.Drawing.Color.Transparent;
            this.panelLine18.Grp = 1;
            this.panelLine18.Location = new System.Drawing.Point(68, 0);
            this.panelLine18.LostColor = System.Drawing.Color.Transparent;
            this.panelLine18.Name = "panelLine18";
            this.panelLine18.Size = new System.Drawing.Size(66, 28);
            this.panelLine18.TabIndex = 16;
            // 
            // lblVipNo
            // 
            this.lblVipNo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVipNo.BackColor = System.Drawing.Color.Transparent;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNo.ForeColor = System.Drawing.Color.Black;
            this.lblVipNo.Location = new System.Drawing.Point(0, 5);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(54, 19);
            this.lblVipNo.TabIndex = 5;
            this.lblVipNo.Text = "00001";
            this.lblVipNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine19
            // 
            this.panelLine19.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine19.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine19.Controls.Add(this.lblVipStore);
            this.panelLine19.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine19.GotColor = System.Drawing.Color.Transparent;
            this.panelLine19.Grp = 1;
            this.panelLine19.Location = new System.Drawing.Point(0, 0);
            this.panelLine19.LostColor = System.Drawing.Color.Transparent;
            this.panelLine19.Name = "panelLine19";
            this.panelLine19.Size = new System.Drawing.Size(68, 28);
            this.panelLine19.TabIndex = 15;
            // 
            // lblVipStore
            // 
            this.lblVipStore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVipStore.BackColor = System.Drawing.Color.Transparent;
            this.lblVipStore.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipStore.ForeColor = System.Drawing.Color.FromArgb(224, 59, 56);
            this.lblVipStore.Location = new System.Drawing.Point(0, 5);
            this.lblVipStore.Name = "lblVipStore";
            this.lblVipStore.Size = new System.Drawing.Size(67, 19);
            this.lblVipStore.TabIndex = 6;
            this.lblVipStore.Text = "5880.00";
            this.lblVipStore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(22, 6);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(79, 22);
            this.label28.TabIndex = 5;
            this.label28.Text = "会员名称:";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBarcode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBarcode.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.txtBarcode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtBarcode.Location = new System.Drawing.Point(6, 35);
            this.txtBarcode.MaxLength = 100;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(232, 29);
            this.txtBarcode.TabIndex = 1;
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            // 
            // pnlAmt
            // 
            this.pnlAmt.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlAmt.Controls.Add(this.pnlAmt2);
            this.pnlAmt.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAmt.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlAmt.GotColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlAmt.Grp = 1;
            this.pnlAmt.Location = new System.Drawing.Point(280, 42);
            this.pnlAmt.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlAmt.Name = "pnlAmt";
            this.pnlAmt.Size = new System.Drawing.Size(248, 167);
            this.pnlAmt.TabIndex = 13;
            // 
            // pnlAmt2
            // 
            this.pnlAmt2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAmt2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlAmt2.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlAmt2.Controls.Add(this.uTotalAmt);
            this.pnlAmt2.Controls.Add(this.lblys);
            this.pnlAmt2.ForeColor = System.Drawing.Color.White;
            this.pnlAmt2.GotColor = System.Drawing.Color.White;
            this.pnlAmt2.Grp = 1;
            this.pnlAmt2.Location = new System.Drawing.Point(4, 34);
            this.pnlAmt2.LostColor = System.Drawing.Color.White;
            this.pnlAmt2.Name = "pnlAmt2";
            this.pnlAmt2.Size = new System.Drawing.Size(238, 102);
            this.pnlAmt2.TabIndex = 6;
            // 
            // uTotalAmt
            // 
            this.uTotalAmt.AmtFont = new System.Drawing.Font("微软雅黑", 30.25F, System.Drawing.FontStyle.Bold);
            this.uTotalAmt.BackColor = System.Drawing.Color.White;
            this.uTotalAmt.BakAmt = System.Drawing.Color.FromArgb(223, 95, 25);
            this.uTotalAmt.ButtonBackColor = System.Drawing.Color.FromArgb(218, 241, 238);
            this.uTotalAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uTotalAmt.LineColor = System.Drawing.Color.FromArgb(223, 95, 25);
            this.uTotalAmt.LineQty = 5;
            this.uTotalAmt.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmt.LineStyles.Down;
            this.uTotalAmt.Location = new System.Drawing.Point(47, 0);
            this.uTotalAmt.Name = "uTotalAmt";
            this.uTotalAmt.sale_amt = "0.00";
            this.uTotalAmt.Size = new System.Drawing.Size(191, 102);
            this.uTotalAmt.TabIndex = 11;
            // 
            // lblys
            // 
            this.lblys.BackColor = System.Drawing.Color.FromArgb(224, 59, 56);
            this.lblys.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblys.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold);
            this.lblys.ForeColor = System.Drawing.Color.White;
            this.lblys.Location = new System.Drawing.Point(0, 0);
            this.lblys.Name = "lblys";
            this.lblys.Size = new System.Drawing.Size(47, 102);
            this.lblys.TabIndex = 5;
            this.lblys.Text = "应收";
            this.lblys.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlQnty
            // 
            this.pnlQnty.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlQnty.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlQnty.Controls.Add(this.pnlQnty2);
            this.pnlQnty.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlQnty.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlQnty.GotColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlQnty.Grp = 1;
            this.pnlQnty.Location = new System.Drawing.Point(528, 42);
            this.pnlQnty.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlQnty.Name = "pnlQnty";
            this.pnlQnty.Size = new System.Drawing.Size(248, 167);
            this.pnlQnty.TabIndex = 12;
            // 
            // pnlQnty2
            // 
            this.pnlQnty2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlQnty2.BackColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlQnty2.BorderColor = System.Drawing.Color.White;
            this.pnlQnty2.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlQnty2.Controls.Add(this.panelLine9);
            this.pnlQnty2.Controls.Add(this.panelLine8);
            this.pnlQnty2.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlQnty2.GotColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnlQnty2.Grp = 1;
            this.pnlQnty2.Location = new System.Drawing.Point(2, 34);
            this.pnlQnty2.LostColor = System.Drawing.Color.White;
            this.pnlQnty2.Name = "pnlQnty2";
            this.pnlQnty2.Size = new System.Drawing.Size(238, 102);
            this.pnlQnty2.TabIndex = 0;
            // 
            // panelLine9
            // 
            this.panelLine9.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine9.Controls.Add(this.lblzr);
            this.panelLine9.Controls.Add(this.lblDiscount);
            this.panelLine9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine9.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.panelLine9.Grp = 1;
            this.panelLine9.Location = new System.Drawing.Point(0, 48);
            this.panelLine9.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(238, 54);
            this.panelLine9.TabIndex = 2;
            // 
            // lblzr
            // 
            this.lblzr.BackColor = System.Drawing.Color.White;
            this.lblzr.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold);
            this.lblzr.ForeColor = System.Drawing.Color.FromArgb(224, 59, 56);
            this.lblzr.Location = new System.Drawing.Point(0, 4);
            this.lblzr.Name = "lblzr";
            this.lblzr.Size = new System.Drawing.Size(100, 52);
            this.lblzr.TabIndex = 5;
            this.lblzr.Text = "折让";
            this.lblzr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDiscount
            // 
            this.lblDiscount.BackColor = System.Drawing.Color.White;
            this.lblDiscount.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDiscount.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold);
            this.lblDiscount.ForeColor = System.Drawing.Color.FromArgb(224, 59, 56);
            this.lblDiscount.Location = new System.Drawing.Point(0, 2);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(238, 52);
            this.lblDiscount.TabIndex = 2;
            this.lblDiscount.Text = "0.00";
            this.lblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelLine8
            // 
            this.panelLine8.BackColor = System.Drawing.Color.White;
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine8.Controls.Add(this.lblTotalJS);
            this.panelLine8.Controls.Add(this.lblsl);
            this.panelLine8.Controls.Add(this.lblQty);
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.ForeColor = System.Drawing.Color.White;
            this.panelLine8.GotColor = System.Drawing.Color.White;
            this.panelLine8.Grp = 1;
            this.panelLine8.Location = new System.Drawing.Point(0, 0);
            this.panelLine8.LostColor = System.Drawing.Color.White;
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(238, 65);
            this.panelLine8.TabIndex = 1;
            // 
            // lblTotalJS
            // 
            this.lblTotalJS.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalJS.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblTotalJS.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalJS.ForeColor = System.Drawing.Color.FromArgb(224, 59, 56);
            this.lblTotalJS.Location = new System.Drawing.Point(125, 0);
            this.lblTotalJS.Name = "lblTotalJS";
            this.lblTotalJS.Size = new System.Drawing.Size(113, 65);
            this.lblTotalJS.TabIndex = 8;
            this.lblTotalJS.Text = "件数：0.00";
            this.lblTotalJS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTotalJS.Visible = false;
            // 
            // lblsl
            // 
            this.lblsl.BackColor = System.Drawing.Color.White;
            this.lblsl.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold);
            this.lblsl.ForeColor = System.Drawing.Color.FromArgb(224, 59, 56);
            this.lblsl.Location = new System.Drawing.Point(1, 0);
            this.lblsl.Name = "lblsl";
            this.lblsl.Size = new System.Drawing.Size(94, 48);
            this.lblsl.TabIndex = 4;
            this.lblsl.Text = "数量";
            this.lblsl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblQty
            // 
            this.lblQty.BackColor = System.Drawing.Color.White;
            this.lblQty.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold);
            this.lblQty.ForeColor = System.Drawing.Color.FromArgb(224, 59, 56);
            this.lblQty.Location = new System.Drawing.Point(0, 0);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(140, 57);
            this.lblQty.TabIndex = 3;
            this.lblQty.Text = "0.00";
            this.lblQty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnllastOrder
            // 
            this.pnllastOrder.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnllastOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnllastOrder.Controls.Add(this.lblDueDate);
            this.pnllastOrder.Controls.Add(this.pnllastOrder2);
            this.pnllastOrder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnllastOrder.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnllastOrder.GotColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnllastOrder.Grp = 1;
            this.pnllastOrder.Location = new System.Drawing.Point(776, 42);
            this.pnllastOrder.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.pnllastOrder.Name = "pnllastOrder";
            this.pnllastOrder.Size = new System.Drawing.Size(248, 167);
            this.pnllastOrder.TabIndex = 11;
            // 
            // lblDueDate
            // 
            this.lblDueDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDueDate.AutoSize = true;
            this.lblDueDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDueDate.ForeColor = System.Drawing.Color.White;
            this.lblDueDate.Location = new System.Drawing.Point(106, 142);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Size = new System.Drawing.Size(72, 17);
            this.lblDueDate.TabIndex = 1;
            this.lblDueDate.Text = "lblDueDate";
            // 
            // pnllastOrder2
            // 
            this.pnllastOrder2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnllastOrder2.BackColor = System.Drawing.Color.White;
            this.pnllastOrder2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnllastOrder2.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnllastOrder2.Controls.Add(this.label13);
            this.pnllastOrder2.Controls.Add(this.label11);
            this.pnllastOrder2.Controls.Add(this.label2);
            this.pnllastOrder2.Controls.Add(this.panelLine10);
            this.pnllastOrder2.Controls.Add(this.label3);
            this.pnllastOrder2.Controls.Add(this.label4);
            this.pnllastOrder2.Controls.Add(this.label20);
            this.pnllastOrder2.Controls.Add(this.label21);
            this.pnllastOrder2.Controls.Add(this.lblPreQnty);
            this.pnllastOrder2.Controls.Add(this.lblPrePayable);
            this.pnllastOrder2.Controls.Add(this.lblPrePay);
            this.pnllastOrder2.Controls.Add(this.lblPreChange);
            this.pnllastOrder2.ForeColor = System.Drawing.Color.White;
            this.pnllastOrder2.GotColor = System.Drawing.Color.White;
            this.pnllastOrder2.Grp = 1;
            this.pnllastOrder2.Location = new System.Drawing.Point(0, 34);
            this.pnllastOrder2.LostColor = System.Drawing.Color.White;
            this.pnllastOrder2.Name = "pnllastOrder2";
            this.pnllastOrder2.Size = new System.Drawing.Size(238, 102);
            this.pnllastOrder2.TabIndex = 0;
            // 
            // label13
            // 
            this.label13.AutoEllipsis = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.label13.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label13.Location = new System.Drawing.Point(42, 71);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 27);
            this.label13.TabIndex = 16;
            this.label13.Text = "找零";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.AutoEllipsis = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label11.Location = new System.Drawing.Point(42, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 27);
            this.label11.TabIndex = 15;
            this.label11.Text = "数量";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label2.Location = new System.Drawing.Point(42, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 27);
            this.label2.TabIndex = 14;
            this.label2.Text = "金额";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine10
            // 
            this.panelLine10.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine10.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelLine10.Controls.Add(this.label1);
            this.panelLine10.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine10.GotColor = System.Drawing.Color.White;
            this.panelLine10.Grp = 1;
            this.panelLine10.Location = new System.Drawing.Point(0, 0);
            this.panelLine10.LostColor = System.Drawing.Color.White;
            this.panelLine10.Name = "panelLine10";
            this.panelLine10.Size = new System.Drawing.Size(34, 102);
            this.panelLine10.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 102);
            this.label1.TabIndex = 12;
            this.label1.Text = "上单";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoEllipsis = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label3.Location = new System.Drawing.Point(42, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 0);
            this.label3.TabIndex = 4;
            this.label3.Text = "应付";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoEllipsis = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label4.Location = new System.Drawing.Point(42, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 0);
            this.label4.TabIndex = 6;
            this.label4.Text = "实付";
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.AutoEllipsis = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label20.Location = new System.Drawing.Point(42, 105);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(55, 0);
            this.label20.TabIndex = 7;
            this.label20.Text = "找零";
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label21.AutoEllipsis = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.label21.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label21.Location = new System.Drawing.Point(42, 15);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(55, 0);
            this.label21.TabIndex = 8;
            this.label21.Text = "数量";
            // 
            // lblPreQnty
            // 
            this.lblPreQnty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPreQnty.AutoEllipsis = true;
            this.lblPreQnty.BackColor = System.Drawing.Color.Transparent;
            this.lblPreQnty.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.lblPreQnty.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblPreQnty.Location = new System.Drawing.Point(111, 11);
            this.lblPreQnty.Name = "lblPreQnty";
            this.lblPreQnty.Size = new System.Drawing.Size(126, 27);
            this.lblPreQnty.TabIndex = 3;
            this.lblPreQnty.Text = "0.00";
            this.lblPreQnty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPrePayable
            // 
            this.lblPrePayable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrePayable.AutoEllipsis = true;
            this.lblPrePayable.BackColor = System.Drawing.Color.Transparent;
            this.lblPrePayable.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.lblPrePayable.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblPrePayable.Location = new System.Drawing.Point(111, 41);
            this.lblPrePayable.Name = "lblPrePayable";
            this.lblPrePayable.Size = new System.Drawing.Size(126, 27);
            this.lblPrePayable.TabIndex = 5;
            this.lblPrePayable.Text = "0.00";
            this.lblPrePayable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPrePay
            // 
            this.lblPrePay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrePay.AutoEllipsis = true;
            this.lblPrePay.BackColor = System.Drawing.Color.Transparent;
            this.lblPrePay.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.lblPrePay.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblPrePay.Location = new System.Drawing.Point(111, 71);
            this.lblPrePay.Name = "lblPrePay";
            this.lblPrePay.Size = new System.Drawing.Size(126, 27);
            this.lblPrePay.TabIndex = 9;
            this.lblPrePay.Text = "0.00";
            this.lblPrePay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPreChange
            // 
            this.lblPreChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPreChange.AutoEllipsis = true;
            this.lblPreChange.BackColor = System.Drawing.Color.Transparent;
            this.lblPreChange.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.lblPreChange.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblPreChange.Location = new System.Drawing.Point(111, 105);
            this.lblPreChange.Name = "lblPreChange";
            this.lblPreChange.Size = new System.Drawing.Size(126, 27);
            this.lblPreChange.TabIndex = 10;
            this.lblPreChange.Text = "0.00";
            this.lblPreChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelLine5
            // 
            this.panelLine5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine5.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.lblCount);
            this.panelLine5.Controls.Add(this.lblJh);
            this.panelLine5.Controls.Add(this.lblSheetNo);
            this.panelLine5.Controls.Add(this.lblTime);
            this.panelLine5.Controls.Add(this.lblSaleMan);
            this.panelLine5.Controls.Add(this.lblOperId);
            this.panelLine5.Controls.Add(this.label6);
            this.panelLine5.Controls.Add(this.label5);
            this.panelLine5.Controls.Add(this.lblMianSheetno);
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine5.GotColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(0, 0);
            this.panelLine5.LostColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(1024, 42);
            this.panelLine5.TabIndex = 0;
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCount.AutoSize = true;
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCount.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblCount.Location = new System.Drawing.Point(382, 12);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(15, 17);
            this.lblCount.TabIndex = 10;
            this.lblCount.Text = "0";
            this.lblCount.Visible = false;
            // 
            // lblJh
            // 
            this.lblJh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJh.AutoSize = true;
            this.lblJh.BackColor = System.Drawing.Color.Transparent;
            this.lblJh.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblJh.Location = new System.Drawing.Point(551, 12);
            this.lblJh.Name = "lblJh";
            this.lblJh.Size = new System.Drawing.Size(58, 17);
            this.lblJh.TabIndex = 2;
            this.lblJh.Text = "机号：01";
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lblSheetNo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSheetNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSheetNo.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.lblSheetNo.Location = new System.Drawing.Point(74, 0);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.Size = new System.Drawing.Size(218, 42);
            this.lblSheetNo.TabIndex = 8;
            this.lblSheetNo.Text = "0123456789012345";
            this.lblSheetNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.AutoSize = true;
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblTime.Location = new System.Drawing.Point(872, 12);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(126, 17);
            this.lblTime.TabIndex = 6;
            this.lblTime.Text = "2015-07-03 12:01:28";
            // 
            // lblSaleMan
            // 
            this.lblSaleMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSaleMan.AutoSize = true;
            this.lblSaleMan.BackColor = System.Drawing.Color.Transparent;
            this.lblSaleMan.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblSaleMan.Location = new System.Drawing.Point(676, 12);
            this.lblSaleMan.Name = "lblSaleMan";
            this.lblSaleMan.Size = new System.Drawing.Size(44, 17);
            this.lblSaleMan.TabIndex = 4;
            this.lblSaleMan.Text = "王先生";
            // 
            // lblOperId
            // 
            this.lblOperId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOperId.AutoSize = true;
            this.lblOperId.BackColor = System.Drawing.Color.Transparent;
            this.lblOperId.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblOperId.Location = new System.Drawing.Point(791, 12);
            this.lblOperId.Name = "lblOperId";
            this.lblOperId.Size = new System.Drawing.Size(44, 17);
            this.lblOperId.TabIndex = 3;
            this.lblOperId.Text = "王先生";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label6.Location = new System.Drawing.Point(736, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 17);
            this.label6.TabIndex = 3;
            this.label6.Text = "操作员:";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label5.Location = new System.Drawing.Point(621, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "营业员:";
            // 
            // lblMianSheetno
            // 
            this.lblMianSheetno.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMianSheetno.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.lblMianSheetno.Location = new System.Drawing.Point(0, 0);
            this.lblMianSheetno.Name = "lblMianSheetno";
            this.lblMianSheetno.Size = new System.Drawing.Size(74, 42);
            this.lblMianSheetno.TabIndex = 9;
            this.lblMianSheetno.Text = "销售单号:";
            this.lblMianSheetno.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLine4
            // 
            this.panelLine4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine4.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine4.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine4.GotColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 133);
            this.panelLine4.LostColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(10, 426);
            this.panelLine4.TabIndex = 4;
            // 
            // panelLine6
            // 
            this.panelLine6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine6.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.Left;
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine6.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine6.GotColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(1010, 133);
            this.panelLine6.LostColor = System.Drawing.Color.WhiteSmoke;
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(14, 426);
            this.panelLine6.TabIndex = 6;
            // 
            // tmrAutoDownload
            // 
            this.tmrAutoDownload.Tick += new System.EventHandler(this.tmrAutoDownload_Tick);
            // 
            // FrmMain2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panelLine4);
            this.Controls.Add(this.panelLine6);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "FrmMain2";
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "云端POS称重-键盘版";
            this.TopMost = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain2_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain2_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain2_KeyDown);
            this.Resize += new System.EventHandler(this.FrmMain2_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picIsPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQueryType)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.panlPayDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleDetail)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picColSetup)).EndInit();
            this.pnlTitle2.ResumeLayout(false);
            this.pnlTitle2.PerformLayout();
            this.pnlOrder.ResumeLayout(false);
            this.pnlOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picChangeWin)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlVip.ResumeLayout(false);
            this.pnlVip.PerformLayout();
            this.panelLine12.ResumeLayout(false);
            this.panelLine12.PerformLayout();
            this.panelLine7.ResumeLayout(false);
            this.panelLine15.ResumeLayout(false);
            this.panelLine13.ResumeLayout(false);
            this.panelLine2.ResumeLayout(false);
            this.panelLine14.ResumeLayout(false);
            this.panelLine1.ResumeLayout(false);
            this.panelLine17.ResumeLayout(false);
            this.panelLine16.ResumeLayout(false);
            this.panelLine18.ResumeLayout(false);
            this.panelLine19.ResumeLayout(false);
            this.pnlAmt.ResumeLayout(false);
            this.pnlAmt2.ResumeLayout(false);
            this.pnlQnty.ResumeLayout(false);
            this.pnlQnty2.ResumeLayout(false);
            this.panelLine9.ResumeLayout(false);
            this.panelLine8.ResumeLayout(false);
            this.pnllastOrder.ResumeLayout(false);
            this.pnllastOrder.PerformLayout();
            this.pnllastOrder2.ResumeLayout(false);
            this.panelLine10.ResumeLayout(false);
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
