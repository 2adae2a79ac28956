namespace MILELOR.Cloud.POS
{
    partial class FrmMoreNew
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMoreNew));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDealNow = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnSaleMan = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnShopOrder = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnRetGoods = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnReturn = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnStorIns = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnStorOut = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnPanDian = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnOrderGoods = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnPickUpGoods = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnPrice = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnNewGoods = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnShowItemInfo = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnSaleQuery = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.bntVipQuery = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnStock = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.bntDealOffQue = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnChangeGoods = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnScoreExchange = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnReSale = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnLock = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.bntlostNet = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.bntOpenBox = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnSetup = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnBarcode = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnLabel = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnDownLoad = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnUpdata = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnOpenMgr = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnWeight = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnLqPublic = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnHelp = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnDiscount = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnChange = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnSaveSale = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnVip = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnGive = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnItemRemark = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnDealDown = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnPrintInvoiceQrCode = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnVipInfoDalneNia = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnDel = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnBSFunc = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblZoreCode = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnPosMemo = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.BuyOutbound = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.BuyInbound = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnVPayOrder = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnPrintZKM = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnDayReport = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelLine1.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine4.SuspendLayout();
            this.panelLine6.SuspendLayout();
            this.panelLine5.SuspendLayout();
            this.panelLine7.SuspendLayout();
            this.panelLine9.SuspendLayout();
            this.panelLine8.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDealNow
            // 
            this.btnDealNow.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDealNow.BackColor = System.Drawing.Color.Transparent;
            this.btnDealNow.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDealNow.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnDealNow.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDealNow.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealNow.BorderWidth = 1;
            this.btnDealNow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDealNow.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDealNow.FunckeyHeight = 15;
            this.btnDealNow.FuncKeyText = "";
            this.btnDealNow.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDealNow.Image = ((System.Drawing.Image)(resources.GetObject("btnDealNow.Image")));
            this.btnDealNow.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDealNow.Location = new System.Drawing.Point(90, 11);
            this.btnDealNow.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDealNow.Name = "btnDealNow";
            this.btnDealNow.Size = new System.Drawing.Size(70, 78);
            this.btnDealNow.TabIndex = 70;
            this.btnDealNow.Tag = "A3";
            this.btnDealNow.Text = "当班";
            this.btnDealNow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnDealNow, "快捷键 Alt+N");
            this.btnDealNow.Click += new System.EventHandler(this.btnDealNow_Click);
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSaleMan.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnSaleMan.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnSaleMan.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.BorderWidth = 1;
            this.btnSaleMan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaleMan.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSaleMan.FunckeyHeight = 15;
            this.btnSaleMan.FuncKeyText = "";
            this.btnSaleMan.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSaleMan.Image = ((System.Drawing.Image)(resources.GetObject("btnSaleMan.Image")));
            this.btnSaleMan.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSaleMan.Location = new System.Drawing.Point(177, 11);
            this.btnSaleMan.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(70, 78);
            this.btnSaleMan.TabIndex = 71;
            this.btnSaleMan.Tag = "A8";
            this.btnSaleMan.Text = "营业员";
            this.btnSaleMan.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSaleMan, "快捷键 Alt+Y");
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // btnShopOrder
            // 
            this.btnShopOrder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnShopOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnShopOrder.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnShopOrder.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnShopOrder.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnShopOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnShopOrder.BorderWidth = 1;
            this.btnShopOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShopOrder.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnShopOrder.FunckeyHeight = 15;
            this.btnShopOrder.FuncKeyText = "";
            this.btnShopOrder.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnShopOrder.Image = ((System.Drawing.Image)(resources.GetObject("btnShopOrder.Image")));
            this.btnShopOrder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnShopOrder.Location = new System.Drawing.Point(264, 11);
            this.btnShopOrder.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnShopOrder.Name = "btnShopOrder";
            this.btnShopOrder.Size = new System.Drawing.Size(70, 78);
            this.btnShopOrder.TabIndex = 72;
            this.btnShopOrder.Tag = "";
            this.btnShopOrder.Text = "商城订单";
            this.btnShopOrder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnShopOrder, "快捷键 Alt+W");
            this.btnShopOrder.Click += new System.EventHandler(this.btnShopOrder_Click);
            // 
            // btnRetGoods
            // 
            this.btnRetGoods.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRetGoods.BackColor = System.Drawing.Color.Transparent;
            this.btnRetGoods.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnRetGoods.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnRetGoods.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnRetGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRetGoods.BorderWidth = 1;
            this.btnRetGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetGoods.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnRetGoods.FunckeyHeight = 15;
            this.btnRetGoods.FuncKeyText = "";
            this.btnRetGoods.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRetGoods.Image = ((System.Drawing.Image)(resources.GetObject("btnRetGoods.Image")));
            this.btnRetGoods.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRetGoods.Location = new System.Drawing.Point(351, 11);
            this.btnRetGoods.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRetGoods.Name = "btnRetGoods";
            this.btnRetGoods.Size = new System.Drawing.Size(70, 78);
            this.btnRetGoods.TabIndex = 73;
            this.btnRetGoods.Tag = "AD";
            this.btnRetGoods.Text = "按单退货";
            this.btnRetGoods.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnRetGoods, "快捷键 Alt+M");
            this.btnRetGoods.Click += new System.EventHandler(this.btnRetGoods_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReturn.BackColor = System.Drawing.Color.Transparent;
            this.btnReturn.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnReturn.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnReturn.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnReturn.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReturn.BorderWidth = 1;
            this.btnReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnReturn.FunckeyHeight = 15;
            this.btnReturn.FuncKeyText = "";
            this.btnReturn.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReturn.Image = ((System.Drawing.Image)(resources.GetObject("btnReturn.Image")));
            this.btnReturn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReturn.Location = new System.Drawing.Point(438, 11);
            this.btnReturn.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(70, 78);
            this.btnReturn.TabIndex = 74;
            this.btnReturn.Tag = "AD";
            this.btnReturn.Text = "商品退货";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnReturn, "快捷键 Alt+S");
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnStorIns
            // 
            this.btnStorIns.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnStorIns.BackColor = System.Drawing.Color.Transparent;
            this.btnStorIns.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnStorIns.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnStorIns.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnStorIns.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStorIns.BorderWidth = 1;
            this.btnStorIns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStorIns.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnStorIns.FunckeyHeight = 15;
            this.btnStorIns.FuncKeyText = "";
            this.btnStorIns.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStorIns.Image = ((System.Drawing.Image)(resources.GetObject("btnStorIns.Image")));
            this.btnStorIns.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnStorIns.Location = new System.Drawing.Point(525, 11);
            this.btnStorIns.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnStorIns.Name = "btnStorIns";
            this.btnStorIns.Size = new System.Drawing.Size(70, 78);
            this.btnStorIns.TabIndex = 75;
            this.btnStorIns.Tag = "AZ";
            this.btnStorIns.Text = "商品暂存";
            this.btnStorIns.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnStorIns, "快捷键 Alt+O");
            this.btnStorIns.Click += new System.EventHandler(this.btnStorIns_Click);
            // 
            // btnStorOut
            // 
            this.btnStorOut.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnStorOut.BackColor = System.Drawing.Color.Transparent;
            this.btnStorOut.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnStorOut.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnStorOut.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnStorOut.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStorOut.BorderWidth = 1;
            this.btnStorOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStorOut.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnStorOut.FunckeyHeight = 15;
            this.btnStorOut.FuncKeyText = "";
            this.btnStorOut.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStorOut.Image = ((System.Drawing.Image)(resources.GetObject("btnStorOut.Image")));
            this.btnStorOut.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnStorOut.Location = new System.Drawing.Point(612, 11);
            this.btnStorOut.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnStorOut.Name = "btnStorOut";
            this.btnStorOut.Size = new System.Drawing.Size(70, 78);
            this.btnStorOut.TabIndex = 76;
            this.btnStorOut.Tag = "AX";
            this.btnStorOut.Text = "商品取货";
            this.btnStorOut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnStorOut, "快捷键 Alt+B");
            this.btnStorOut.Click += new System.EventHandler(this.bntStorOut_Click);
            // 
            // btnPanDian
            // 
            this.btnPanDian.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPanDian.BackColor = System.Drawing.Color.Transparent;
            this.btnPanDian.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPanDian.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnPanDian.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPanDian.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPanDian.BorderWidth = 1;
            this.btnPanDian.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPanDian.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPanDian.FunckeyHeight = 15;
            this.btnPanDian.FuncKeyText = "";
            this.btnPanDian.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPanDian.Image = ((System.Drawing.Image)(resources.GetObject("btnPanDian.Image")));
            this.btnPanDian.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPanDian.Location = new System.Drawing.Point(786, 11);
            this.btnPanDian.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPanDian.Name = "btnPanDian";
            this.btnPanDian.Size = new System.Drawing.Size(70, 95);
            this.btnPanDian.TabIndex = 77;
            this.btnPanDian.Tag = "";
            this.btnPanDian.Text = "盘点机上传或下发";
            this.btnPanDian.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnPanDian, "快捷键 Alt+C");
            this.btnPanDian.Click += new System.EventHandler(this.btnPanDian_Click);
            // 
            // btnOrderGoods
            // 
            this.btnOrderGoods.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOrderGoods.BackColor = System.Drawing.Color.Transparent;
            this.btnOrderGoods.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnOrderGoods.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnOrderGoods.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnOrderGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOrderGoods.BorderWidth = 1;
            this.btnOrderGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOrderGoods.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOrderGoods.FunckeyHeight = 15;
            this.btnOrderGoods.FuncKeyText = "";
            this.btnOrderGoods.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOrderGoods.Image = ((System.Drawing.Image)(resources.GetObject("btnOrderGoods.Image")));
            this.btnOrderGoods.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnOrderGoods.Location = new System.Drawing.Point(90, 104);
            this.btnOrderGoods.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOrderGoods.Name = "btnOrderGoods";
            this.btnOrderGoods.Size = new System.Drawing.Size(70, 78);
            this.btnOrderGoods.TabIndex = 78;
            this.btnOrderGoods.Tag = "";
            this.btnOrderGoods.Text = "客户订货";
            this.btnOrderGoods.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnOrderGoods, "快捷键 Alt+PageUp");
            this.btnOrderGoods.Click += new System.EventHandler(this.btnOrderGoods_Click);
            // 
            // btnPickUpGoods
            // 
            this.btnPickUpGoods.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPickUpGoods.BackColor = System.Drawing.Color.Transparent;
            this.btnPickUpGoods.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPickUpGoods.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnPickUpGoods.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPickUpGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPickUpGoods.BorderWidth = 1;
            this.btnPickUpGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPickUpGoods.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPickUpGoods.FunckeyHeight = 15;
            this.btnPickUpGoods.FuncKeyText = "";
            this.btnPickUpGoods.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPickUpGoods.Image = ((System.Drawing.Image)(resources.GetObject("btnPickUpGoods.Image")));
            this.btnPickUpGoods.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPickUpGoods.Location = new System.Drawing.Point(177, 104);
            this.btnPickUpGoods.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPickUpGoods.Name = "btnPickUpGoods";
            this.btnPickUpGoods.Size = new System.Drawing.Size(70, 78);
            this.btnPickUpGoods.TabIndex = 79;
            this.btnPickUpGoods.Tag = "";
            this.btnPickUpGoods.Text = "客户取货";
            this.btnPickUpGoods.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnPickUpGoods, "快捷键 Alt+PageDown");
            this.btnPickUpGoods.Click += new System.EventHandler(this.btnPickUpGoods_Click);
            // 
            // btnPrice
            // 
            this.btnPrice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrice.BackColor = System.Drawing.Color.Transparent;
            this.btnPrice.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPrice.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnPrice.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrice.BorderWidth = 1;
            this.btnPrice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrice.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPrice.FunckeyHeight = 15;
            this.btnPrice.FuncKeyText = "";
            this.btnPrice.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrice.Image = ((System.Drawing.Image)(resources.GetObject("btnPrice.Image")));
            this.btnPrice.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPrice.Location = new System.Drawing.Point(264, 104);
            this.btnPrice.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrice.Name = "btnPrice";
            this.btnPrice.Size = new System.Drawing.Size(70, 78);
            this.btnPrice.TabIndex = 79;
            this.btnPrice.Tag = "";
            this.btnPrice.Text = "商品调价";
            this.btnPrice.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnPrice, "快捷键 Alt+/");
            this.btnPrice.Click += new System.EventHandler(this.btnPrice_Click);
            // 
            // btnNewGoods
            // 
            this.btnNewGoods.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNewGoods.BackColor = System.Drawing.Color.Transparent;
            this.btnNewGoods.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnNewGoods.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnNewGoods.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnNewGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNewGoods.BorderWidth = 1;
            this.btnNewGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNewGoods.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnNewGoods.FunckeyHeight = 15;
            this.btnNewGoods.FuncKeyText = "";
            this.btnNewGoods.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNewGoods.Image = ((System.Drawing.Image)(resources.GetObject("btnNewGoods.Image")));
            this.btnNewGoods.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNewGoods.Location = new System.Drawing.Point(351, 104);
            this.btnNewGoods.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNewGoods.Name = "btnNewGoods";
            this.btnNewGoods.Size = new System.Drawing.Size(70, 78);
            this.btnNewGoods.TabIndex = 79;
            this.btnNewGoods.Tag = "A3";
            this.btnNewGoods.Text = "新建商品";
            this.btnNewGoods.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnNewGoods, "快捷键 Alt+Insert");
            this.btnNewGoods.Click += new System.EventHandler(this.btnNewGoods_Click);
            // 
            // btnShowItemInfo
            // 
            this.btnShowItemInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnShowItemInfo.BackColor = System.Drawing.Color.Transparent;
            this.btnShowItemInfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnShowItemInfo.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnShowItemInfo.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnShowItemInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnShowItemInfo.BorderWidth = 1;
            this.btnShowItemInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShowItemInfo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnShowItemInfo.FunckeyHeight = 15;
            this.btnShowItemInfo.FuncKeyText = "";
            this.btnShowItemInfo.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnShowItemInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnShowItemInfo.Image")));
            this.btnShowItemInfo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnShowItemInfo.Location = new System.Drawing.Point(438, 104);
            this.btnShowItemInfo.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnShowItemInfo.Name = "btnShowItemInfo";
            this.btnShowItemInfo.Size = new System.Drawing.Size(70, 78);
            this.btnShowItemInfo.TabIndex = 79;
            this.btnShowItemInfo.Tag = "A4";
            this.btnShowItemInfo.Text = "查看商品";
            this.btnShowItemInfo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnShowItemInfo, "快捷键 Alt+I");
            this.btnShowItemInfo.Click += new System.EventHandler(this.btnShowItemInfo_Click);
            // 
            // btnSaleQuery
            // 
            this.btnSaleQuery.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSaleQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleQuery.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnSaleQuery.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnSaleQuery.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnSaleQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleQuery.BorderWidth = 1;
            this.btnSaleQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaleQuery.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSaleQuery.FunckeyHeight = 15;
            this.btnSaleQuery.FuncKeyText = "";
            this.btnSaleQuery.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSaleQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnSaleQuery.Image")));
            this.btnSaleQuery.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSaleQuery.Location = new System.Drawing.Point(3, 9);
            this.btnSaleQuery.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSaleQuery.Name = "btnSaleQuery";
            this.btnSaleQuery.Size = new System.Drawing.Size(70, 78);
            this.btnSaleQuery.TabIndex = 81;
            this.btnSaleQuery.Tag = "A5";
            this.btnSaleQuery.Text = "销售查询";
            this.btnSaleQuery.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSaleQuery, "快捷键 Alt+Q");
            this.btnSaleQuery.Click += new System.EventHandler(this.btnSaleQuery_Click);
            // 
            // bntVipQuery
            // 
            this.bntVipQuery.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bntVipQuery.BackColor = System.Drawing.Color.Transparent;
            this.bntVipQuery.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.bntVipQuery.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.bntVipQuery.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.bntVipQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntVipQuery.BorderWidth = 1;
            this.bntVipQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bntVipQuery.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.bntVipQuery.FunckeyHeight = 15;
            this.bntVipQuery.FuncKeyText = "";
            this.bntVipQuery.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bntVipQuery.Image = ((System.Drawing.Image)(resources.GetObject("bntVipQuery.Image")));
            this.bntVipQuery.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bntVipQuery.Location = new System.Drawing.Point(90, 9);
            this.bntVipQuery.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bntVipQuery.Name = "bntVipQuery";
            this.bntVipQuery.Size = new System.Drawing.Size(70, 78);
            this.bntVipQuery.TabIndex = 79;
            this.bntVipQuery.Tag = "A6";
            this.bntVipQuery.Text = "会员查询";
            this.bntVipQuery.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.bntVipQuery, "快捷键 Alt+V");
            this.bntVipQuery.Click += new System.EventHandler(this.bntVipQuery_Click);
            // 
            // btnStock
            // 
            this.btnStock.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnStock.BackColor = System.Drawing.Color.Transparent;
            this.btnStock.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnStock.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnStock.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnStock.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStock.BorderWidth = 1;
            this.btnStock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStock.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnStock.FunckeyHeight = 15;
            this.btnStock.FuncKeyText = "";
            this.btnStock.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStock.Image = ((System.Drawing.Image)(resources.GetObject("btnStock.Image")));
            this.btnStock.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnStock.Location = new System.Drawing.Point(177, 9);
            this.btnStock.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnStock.Name = "btnStock";
            this.btnStock.Size = new System.Drawing.Size(70, 78);
            this.btnStock.TabIndex = 79;
            this.btnStock.Tag = "AF";
            this.btnStock.Text = "库存查询";
            this.btnStock.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnStock, "快捷键 Alt+T");
            this.btnStock.Click += new System.EventHandler(this.btnStock_Click);
            // 
            // bntDealOffQue
            // 
            this.bntDealOffQue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bntDealOffQue.BackColor = System.Drawing.Color.Transparent;
            this.bntDealOffQue.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.bntDealOffQue.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.bntDealOffQue.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.bntDealOffQue.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntDealOffQue.BorderWidth = 1;
            this.bntDealOffQue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bntDealOffQue.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.bntDealOffQue.FunckeyHeight = 15;
            this.bntDealOffQue.FuncKeyText = "";
            this.bntDealOffQue.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bntDealOffQue.Image = ((System.Drawing.Image)(resources.GetObject("bntDealOffQue.Image")));
            this.bntDealOffQue.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bntDealOffQue.Location = new System.Drawing.Point(264, 9);
            this.bntDealOffQue.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bntDealOffQue.Name = "bntDealOffQue";
            this.bntDealOffQue.Size = new System.Drawing.Size(70, 78);
            this.bntDealOffQue.TabIndex = 79;
            this.bntDealOffQue.Tag = "A4";
            this.bntDealOffQue.Text = "交班查询";
            this.bntDealOffQue.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.bntDealOffQue, "快捷键 Alt+J");
            this.bntDealOffQue.Click += new System.EventHandler(this.bntDealOffQue_Click);
            // 
            // btnChangeGoods
            // 
            this.btnChangeGoods.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnChangeGoods.BackColor = System.Drawing.Color.Transparent;
            this.btnChangeGoods.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnChangeGoods.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnChangeGoods.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnChangeGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnChangeGoods.BorderWidth = 1;
            this.btnChangeGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeGoods.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnChangeGoods.FunckeyHeight = 15;
            this.btnChangeGoods.FuncKeyText = "";
            this.btnChangeGoods.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnChangeGoods.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeGoods.Image")));
            this.btnChangeGoods.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnChangeGoods.Location = new System.Drawing.Point(3, 104);
            this.btnChangeGoods.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnChangeGoods.Name = "btnChangeGoods";
            this.btnChangeGoods.Size = new System.Drawing.Size(70, 78);
            this.btnChangeGoods.TabIndex = 82;
            this.btnChangeGoods.Tag = "";
            this.btnChangeGoods.Text = "客户换购";
            this.btnChangeGoods.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnChangeGoods, "快捷键 Alt+A");
            this.btnChangeGoods.Click += new System.EventHandler(this.btnChangeGoods_Click);
            // 
            // btnScoreExchange
            // 
            this.btnScoreExchange.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnScoreExchange.BackColor = System.Drawing.Color.Transparent;
            this.btnScoreExchange.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnScoreExchange.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnScoreExchange.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnScoreExchange.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnScoreExchange.BorderWidth = 1;
            this.btnScoreExchange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnScoreExchange.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnScoreExchange.FunckeyHeight = 15;
            this.btnScoreExchange.FuncKeyText = "";
            this.btnScoreExchange.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnScoreExchange.Image = ((System.Drawing.Image)(resources.GetObject("btnScoreExchange.Image")));
            this.btnScoreExchange.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnScoreExchange.Location = new System.Drawing.Point(699, 11);
            this.btnScoreExchange.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnScoreExchange.Name = "btnScoreExchange";
            this.btnScoreExchange.Size = new System.Drawing.Size(70, 78);
            this.btnScoreExchange.TabIndex = 83;
            this.btnScoreExchange.Tag = "";
            this.btnScoreExchange.Text = "积分兑换";
            this.btnScoreExchange.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnScoreExchange, "快捷键 Alt+K");
            this.btnScoreExchange.Click += new System.EventHandler(this.btnScoreExchange_Click);
            // 
            // btnReSale
            // 
            this.btnReSale.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReSale.BackColor = System.Drawing.Color.Transparent;
            this.btnReSale.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnReSale.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnReSale.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnReSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReSale.BorderWidth = 1;
            this.btnReSale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReSale.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnReSale.FunckeyHeight = 15;
            this.btnReSale.FuncKeyText = "";
            this.btnReSale.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReSale.Image = ((System.Drawing.Image)(resources.GetObject("btnReSale.Image")));
            this.btnReSale.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReSale.Location = new System.Drawing.Point(3, 11);
            this.btnReSale.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReSale.Name = "btnReSale";
            this.btnReSale.Size = new System.Drawing.Size(70, 78);
            this.btnReSale.TabIndex = 84;
            this.btnReSale.Tag = "";
            this.btnReSale.Text = "重新开单";
            this.btnReSale.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnReSale, "快捷键 Alt+R");
            this.btnReSale.Click += new System.EventHandler(this.btnReSale_Click);
            // 
            // btnLock
            // 
            this.btnLock.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLock.BackColor = System.Drawing.Color.Transparent;
            this.btnLock.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnLock.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnLock.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnLock.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLock.BorderWidth = 1;
            this.btnLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLock.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnLock.FunckeyHeight = 15;
            this.btnLock.FuncKeyText = "";
            this.btnLock.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLock.Image = ((System.Drawing.Image)(resources.GetObject("btnLock.Image")));
            this.btnLock.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLock.Location = new System.Drawing.Point(3, 19);
            this.btnLock.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(70, 78);
            this.btnLock.TabIndex = 70;
            this.btnLock.Tag = "";
            this.btnLock.Text = "锁屏";
            this.btnLock.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnLock, "快捷键 Alt+L");
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // bntlostNet
            // 
            this.bntlostNet.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bntlostNet.BackColor = System.Drawing.Color.Transparent;
            this.bntlostNet.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.bntlostNet.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.bntlostNet.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.bntlostNet.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntlostNet.BorderWidth = 1;
            this.bntlostNet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bntlostNet.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.bntlostNet.FunckeyHeight = 15;
            this.bntlostNet.FuncKeyText = "";
            this.bntlostNet.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bntlostNet.Image = ((System.Drawing.Image)(resources.GetObject("bntlostNet.Image")));
            this.bntlostNet.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bntlostNet.Location = new System.Drawing.Point(525, 19);
            this.bntlostNet.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bntlostNet.Name = "bntlostNet";
            this.bntlostNet.Size = new System.Drawing.Size(70, 78);
            this.bntlostNet.TabIndex = 82;
            this.bntlostNet.Tag = "";
            this.bntlostNet.Text = "断网模式";
            this.bntlostNet.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.bntlostNet, "快捷键 Ctrl+N");
            this.bntlostNet.Click += new System.EventHandler(this.bntlostNet_Click);
            // 
            // bntOpenBox
            // 
            this.bntOpenBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bntOpenBox.BackColor = System.Drawing.Color.Transparent;
            this.bntOpenBox.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.bntOpenBox.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.bntOpenBox.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.bntOpenBox.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntOpenBox.BorderWidth = 1;
            this.bntOpenBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bntOpenBox.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.bntOpenBox.FunckeyHeight = 15;
            this.bntOpenBox.FuncKeyText = "";
            this.bntOpenBox.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bntOpenBox.Image = ((System.Drawing.Image)(resources.GetObject("bntOpenBox.Image")));
            this.bntOpenBox.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bntOpenBox.Location = new System.Drawing.Point(90, 19);
            this.bntOpenBox.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bntOpenBox.Name = "bntOpenBox";
            this.bntOpenBox.Size = new System.Drawing.Size(70, 78);
            this.bntOpenBox.TabIndex = 71;
            this.bntOpenBox.Tag = "AB";
            this.bntOpenBox.Text = "开钱箱";
            this.bntOpenBox.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.bntOpenBox, "快捷键 Alt+X");
            this.bntOpenBox.Click += new System.EventHandler(this.bntOpenBox_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSetup.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnSetup.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnSetup.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnSetup.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSetup.BorderWidth = 1;
            this.btnSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetup.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSetup.FunckeyHeight = 15;
            this.btnSetup.FuncKeyText = "";
            this.btnSetup.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSetup.Image = ((System.Drawing.Image)(resources.GetObject("btnSetup.Image")));
            this.btnSetup.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSetup.Location = new System.Drawing.Point(177, 19);
            this.btnSetup.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(70, 78);
            this.btnSetup.TabIndex = 72;
            this.btnSetup.Tag = "A4";
            this.btnSetup.Text = "参数设置";
            this.btnSetup.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSetup, "快捷键 Alt+H");
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnBarcode
            // 
            this.btnBarcode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBarcode.BackColor = System.Drawing.Color.Transparent;
            this.btnBarcode.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnBarcode.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnBarcode.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnBarcode.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBarcode.BorderWidth = 1;
            this.btnBarcode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBarcode.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnBarcode.FunckeyHeight = 15;
            this.btnBarcode.FuncKeyText = "";
            this.btnBarcode.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBarcode.Image = ((System.Drawing.Image)(resources.GetObject("btnBarcode.Image")));
            this.btnBarcode.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBarcode.Location = new System.Drawing.Point(699, 19);
            this.btnBarcode.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnBarcode.Name = "btnBarcode";
            this.btnBarcode.Size = new System.Drawing.Size(70, 95);
            this.btnBarcode.TabIndex = 73;
            this.btnBarcode.Tag = "";
            this.btnBarcode.Text = "条码设计打印";
            this.btnBarcode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBarcode, "快捷键 Alt+E");
            this.btnBarcode.Click += new System.EventHandler(this.btnBarcode_Click);
            // 
            // btnLabel
            // 
            this.btnLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLabel.BackColor = System.Drawing.Color.Transparent;
            this.btnLabel.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnLabel.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnLabel.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnLabel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLabel.BorderWidth = 1;
            this.btnLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLabel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnLabel.FunckeyHeight = 15;
            this.btnLabel.FuncKeyText = "";
            this.btnLabel.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLabel.Image = ((System.Drawing.Image)(resources.GetObject("btnLabel.Image")));
            this.btnLabel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLabel.Location = new System.Drawing.Point(786, 19);
            this.btnLabel.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Size = new System.Drawing.Size(70, 95);
            this.btnLabel.TabIndex = 74;
            this.btnLabel.Tag = "";
            this.btnLabel.Text = "标签设计打印";
            this.btnLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnLabel, "快捷键 Alt+F");
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            // 
            // btnDownLoad
            // 
            this.btnDownLoad.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDownLoad.BackColor = System.Drawing.Color.Transparent;
            this.btnDownLoad.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDownLoad.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnDownLoad.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDownLoad.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDownLoad.BorderWidth = 1;
            this.btnDownLoad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownLoad.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDownLoad.FunckeyHeight = 15;
            this.btnDownLoad.FuncKeyText = "";
            this.btnDownLoad.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDownLoad.Image = ((System.Drawing.Image)(resources.GetObject("btnDownLoad.Image")));
            this.btnDownLoad.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDownLoad.Location = new System.Drawing.Point(264, 19);
            this.btnDownLoad.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDownLoad.Name = "btnDownLoad";
            this.btnDownLoad.Size = new System.Drawing.Size(70, 78);
            this.btnDownLoad.TabIndex = 75;
            this.btnDownLoad.Tag = "";
            this.btnDownLoad.Text = "下载数据";
            this.btnDownLoad.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnDownLoad, "快捷键 Alt+D");
            this.btnDownLoad.Click += new System.EventHandler(this.btnDownLoad_Click);
            // 
            // btnUpdata
            // 
            this.btnUpdata.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUpdata.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdata.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnUpdata.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnUpdata.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnUpdata.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpdata.BorderWidth = 1;
            this.btnUpdata.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpdata.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnUpdata.FunckeyHeight = 15;
            this.btnUpdata.FuncKeyText = "";
            this.btnUpdata.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnUpdata.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdata.Image")));
            this.btnUpdata.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnUpdata.Location = new System.Drawing.Point(351, 19);
            this.btnUpdata.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnUpdata.Name = "btnUpdata";
            this.btnUpdata.Size = new System.Drawing.Size(70, 78);
            this.btnUpdata.TabIndex = 76;
            this.btnUpdata.Tag = "";
            this.btnUpdata.Text = "上传数据";
            this.btnUpdata.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnUpdata, "快捷键 Alt+U");
            this.btnUpdata.Click += new System.EventHandler(this.btnUpdata_Click);
            // 
            // btnOpenMgr
            // 
            this.btnOpenMgr.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOpenMgr.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenMgr.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnOpenMgr.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnOpenMgr.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnOpenMgr.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOpenMgr.BorderWidth = 1;
            this.btnOpenMgr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenMgr.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOpenMgr.FunckeyHeight = 15;
            this.btnOpenMgr.FuncKeyText = "";
            this.btnOpenMgr.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOpenMgr.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenMgr.Image")));
            this.btnOpenMgr.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnOpenMgr.Location = new System.Drawing.Point(438, 19);
            this.btnOpenMgr.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOpenMgr.Name = "btnOpenMgr";
            this.btnOpenMgr.Size = new System.Drawing.Size(70, 78);
            this.btnOpenMgr.TabIndex = 83;
            this.btnOpenMgr.Tag = "";
            this.btnOpenMgr.Text = "进入后台";
            this.btnOpenMgr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnOpenMgr, "快捷键 Alt+P");
            this.btnOpenMgr.Click += new System.EventHandler(this.btnOpenMgr_Click);
            // 
            // btnWeight
            // 
            this.btnWeight.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnWeight.BackColor = System.Drawing.Color.Transparent;
            this.btnWeight.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnWeight.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnWeight.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWeight.BorderWidth = 1;
            this.btnWeight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWeight.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnWeight.FunckeyHeight = 15;
            this.btnWeight.FuncKeyText = "";
            this.btnWeight.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnWeight.Image = ((System.Drawing.Image)(resources.GetObject("btnWeight.Image")));
            this.btnWeight.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnWeight.Location = new System.Drawing.Point(612, 19);
            this.btnWeight.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnWeight.Name = "btnWeight";
            this.btnWeight.Size = new System.Drawing.Size(70, 95);
            this.btnWeight.TabIndex = 77;
            this.btnWeight.Tag = "";
            this.btnWeight.Text = "条码标签秤设置";
            this.btnWeight.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnWeight, "快捷键 Alt+G");
            this.btnWeight.Click += new System.EventHandler(this.btnWeight_Click);
            // 
            // btnLqPublic
            // 
            this.btnLqPublic.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLqPublic.BackColor = System.Drawing.Color.Transparent;
            this.btnLqPublic.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnLqPublic.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnLqPublic.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnLqPublic.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLqPublic.BorderWidth = 1;
            this.btnLqPublic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLqPublic.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnLqPublic.FunckeyHeight = 15;
            this.btnLqPublic.FuncKeyText = "";
            this.btnLqPublic.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLqPublic.Image = ((System.Drawing.Image)(resources.GetObject("btnLqPublic.Image")));
            this.btnLqPublic.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLqPublic.Location = new System.Drawing.Point(525, 104);
            this.btnLqPublic.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnLqPublic.Name = "btnLqPublic";
            this.btnLqPublic.Size = new System.Drawing.Size(70, 78);
            this.btnLqPublic.TabIndex = 85;
            this.btnLqPublic.Tag = "";
            this.btnLqPublic.Text = "礼券发行";
            this.btnLqPublic.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnLqPublic, "快捷键 Ctrl+A");
            this.btnLqPublic.Click += new System.EventHandler(this.btnLqPublic_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnHelp.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnHelp.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnHelp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnHelp.BorderWidth = 1;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnHelp.FunckeyHeight = 15;
            this.btnHelp.FuncKeyText = "";
            this.btnHelp.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnHelp.Location = new System.Drawing.Point(612, 104);
            this.btnHelp.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(70, 78);
            this.btnHelp.TabIndex = 86;
            this.btnHelp.Tag = "";
            this.btnHelp.Text = "查看帮助";
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnHelp, "快捷键 F1");
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnDiscount
            // 
            this.btnDiscount.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDiscount.BackColor = System.Drawing.Color.Transparent;
            this.btnDiscount.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDiscount.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnDiscount.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDiscount.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDiscount.BorderWidth = 1;
            this.btnDiscount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDiscount.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDiscount.FunckeyHeight = 15;
            this.btnDiscount.FuncKeyText = "";
            this.btnDiscount.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDiscount.Image = ((System.Drawing.Image)(resources.GetObject("btnDiscount.Image")));
            this.btnDiscount.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDiscount.Location = new System.Drawing.Point(873, 11);
            this.btnDiscount.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new System.Drawing.Size(70, 78);
            this.btnDiscount.TabIndex = 87;
            this.btnDiscount.Tag = "";
            this.btnDiscount.Text = "折扣";
            this.btnDiscount.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnDiscount, "F4");
            this.btnDiscount.Click += new System.EventHandler(this.btnDiscount_Click);
            // 
            // btnChange
            // 
            this.btnChange.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnChange.BackColor = System.Drawing.Color.Transparent;
            this.btnChange.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnChange.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnChange.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnChange.BorderWidth = 1;
            this.btnChange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChange.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnChange.FunckeyHeight = 15;
            this.btnChange.FuncKeyText = "";
            this.btnChange.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnChange.Image = ((System.Drawing.Image)(resources.GetObject("btnChange.Image")));
            this.btnChange.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnChange.Location = new System.Drawing.Point(954, 11);
            this.btnChange.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(70, 78);
            this.btnChange.TabIndex = 88;
            this.btnChange.Tag = "";
            this.btnChange.Text = "改价";
            this.btnChange.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnChange, "F5");
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnSaveSale
            // 
            this.btnSaveSale.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSaveSale.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveSale.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnSaveSale.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnSaveSale.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnSaveSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaveSale.BorderWidth = 1;
            this.btnSaveSale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveSale.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSaveSale.FunckeyHeight = 15;
            this.btnSaveSale.FuncKeyText = "";
            this.btnSaveSale.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSaveSale.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveSale.Image")));
            this.btnSaveSale.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSaveSale.Location = new System.Drawing.Point(699, 104);
            this.btnSaveSale.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSaveSale.Name = "btnSaveSale";
            this.btnSaveSale.Size = new System.Drawing.Size(70, 78);
            this.btnSaveSale.TabIndex = 89;
            this.btnSaveSale.Tag = "";
            this.btnSaveSale.Text = "挂单";
            this.btnSaveSale.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSaveSale, "F6");
            this.btnSaveSale.Click += new System.EventHandler(this.btnSaveSale_Click);
            // 
            // btnVip
            // 
            this.btnVip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnVip.BackColor = System.Drawing.Color.Transparent;
            this.btnVip.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnVip.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnVip.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVip.BorderWidth = 1;
            this.btnVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVip.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnVip.FunckeyHeight = 15;
            this.btnVip.FuncKeyText = "";
            this.btnVip.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnVip.Image = ((System.Drawing.Image)(resources.GetObject("btnVip.Image")));
            this.btnVip.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnVip.Location = new System.Drawing.Point(786, 104);
            this.btnVip.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnVip.Name = "btnVip";
            this.btnVip.Size = new System.Drawing.Size(70, 78);
            this.btnVip.TabIndex = 90;
            this.btnVip.Tag = "";
            this.btnVip.Text = "会员";
            this.btnVip.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnVip, "F7");
            this.btnVip.Click += new System.EventHandler(this.btnVip_Click);
            // 
            // btnGive
            // 
            this.btnGive.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnGive.BackColor = System.Drawing.Color.Transparent;
            this.btnGive.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnGive.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnGive.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnGive.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnGive.BorderWidth = 1;
            this.btnGive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGive.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnGive.FunckeyHeight = 15;
            this.btnGive.FuncKeyText = "";
            this.btnGive.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGive.Image = ((System.Drawing.Image)(resources.GetObject("btnGive.Image")));
            this.btnGive.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGive.Location = new System.Drawing.Point(873, 104);
            this.btnGive.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnGive.Name = "btnGive";
            this.btnGive.Size = new System.Drawing.Size(70, 78);
            this.btnGive.TabIndex = 91;
            this.btnGive.Tag = "";
            this.btnGive.Text = "赠送";
            this.btnGive.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnGive, "F9");
            this.btnGive.Click += new System.EventHandler(this.btnGive_Click);
            // 
            // btnItemRemark
            // 
            this.btnItemRemark.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnItemRemark.BackColor = System.Drawing.Color.Transparent;
            this.btnItemRemark.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnItemRemark.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnItemRemark.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnItemRemark.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnItemRemark.BorderWidth = 1;
            this.btnItemRemark.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnItemRemark.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnItemRemark.FunckeyHeight = 15;
            this.btnItemRemark.FuncKeyText = "";
            this.btnItemRemark.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnItemRemark.Image = ((System.Drawing.Image)(resources.GetObject("btnItemRemark.Image")));
            this.btnItemRemark.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnItemRemark.Location = new System.Drawing.Point(873, 19);
            this.btnItemRemark.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnItemRemark.Name = "btnItemRemark";
            this.btnItemRemark.Size = new System.Drawing.Size(70, 78);
            this.btnItemRemark.TabIndex = 88;
            this.btnItemRemark.Tag = "";
            this.btnItemRemark.Text = "单品备注";
            this.btnItemRemark.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnItemRemark, "快捷键 Ctrl+B");
            this.btnItemRemark.Click += new System.EventHandler(this.bntItemRemark_Click);
            // 
            // btnDealDown
            // 
            this.btnDealDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDealDown.BackColor = System.Drawing.Color.Transparent;
            this.btnDealDown.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDealDown.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnDealDown.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDealDown.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealDown.BorderWidth = 1;
            this.btnDealDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDealDown.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDealDown.FunckeyHeight = 15;
            this.btnDealDown.FuncKeyText = "";
            this.btnDealDown.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDealDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDealDown.Image")));
            this.btnDealDown.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDealDown.Location = new System.Drawing.Point(954, 104);
            this.btnDealDown.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDealDown.Name = "btnDealDown";
            this.btnDealDown.Size = new System.Drawing.Size(70, 78);
            this.btnDealDown.TabIndex = 92;
            this.btnDealDown.Tag = "A4";
            this.btnDealDown.Text = "远程交班";
            this.btnDealDown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnDealDown, "快捷键 Alt+/(数字键盘)");
            this.btnDealDown.Click += new System.EventHandler(this.btnDealDown_Click);
            // 
            // btnPrintInvoiceQrCode
            // 
            this.btnPrintInvoiceQrCode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrintInvoiceQrCode.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintInvoiceQrCode.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPrintInvoiceQrCode.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnPrintInvoiceQrCode.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPrintInvoiceQrCode.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintInvoiceQrCode.BorderWidth = 1;
            this.btnPrintInvoiceQrCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrintInvoiceQrCode.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPrintInvoiceQrCode.FunckeyHeight = 15;
            this.btnPrintInvoiceQrCode.FuncKeyText = "";
            this.btnPrintInvoiceQrCode.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrintInvoiceQrCode.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintInvoiceQrCode.Image")));
            this.btnPrintInvoiceQrCode.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPrintInvoiceQrCode.Location = new System.Drawing.Point(3, 195);
            this.btnPrintInvoiceQrCode.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrintInvoiceQrCode.Name = "btnPrintInvoiceQrCode";
            this.btnPrintInvoiceQrCode.Size = new System.Drawing.Size(70, 78);
            this.btnPrintInvoiceQrCode.TabIndex = 93;
            this.btnPrintInvoiceQrCode.Tag = "";
            this.btnPrintInvoiceQrCode.Text = "打印发票";
            this.btnPrintInvoiceQrCode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnPrintInvoiceQrCode, "快捷键 Ctrl+R");
            this.btnPrintInvoiceQrCode.Click += new System.EventHandler(this.btnPrintInvoiceQrCode_Click);
            // 
            // btnVipInfoDalneNia
            // 
            this.btnVipInfoDalneNia.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnVipInfoDalneNia.BackColor = System.Drawing.Color.Transparent;
            this.btnVipInfoDalneNia.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnVipInfoDalneNia.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnVipInfoDalneNia.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnVipInfoDalneNia.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipInfoDalneNia.BorderWidth = 1;
            this.btnVipInfoDalneNia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVipInfoDalneNia.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnVipInfoDalneNia.FunckeyHeight = 15;
            this.btnVipInfoDalneNia.FuncKeyText = "";
            this.btnVipInfoDalneNia.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnVipInfoDalneNia.Image = ((System.Drawing.Image)(resources.GetObject("btnVipInfoDalneNia.Image")));
            this.btnVipInfoDalneNia.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnVipInfoDalneNia.Location = new System.Drawing.Point(699, 195);
            this.btnVipInfoDalneNia.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnVipInfoDalneNia.Name = "btnVipInfoDalneNia";
            this.btnVipInfoDalneNia.Size = new System.Drawing.Size(70, 78);
            this.btnVipInfoDalneNia.TabIndex = 94;
            this.btnVipInfoDalneNia.Tag = "";
            this.btnVipInfoDalneNia.Text = "我店会员";
            this.btnVipInfoDalneNia.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnVipInfoDalneNia, "快捷键 Ctrl+D");
            this.btnVipInfoDalneNia.Click += new System.EventHandler(this.btnVipInfoDalneNia_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDel.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnDel.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDel.BorderWidth = 1;
            this.btnDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDel.FunckeyHeight = 15;
            this.btnDel.FuncKeyText = "";
            this.btnDel.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDel.Location = new System.Drawing.Point(90, 195);
            this.btnDel.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 78);
            this.btnDel.TabIndex = 95;
            this.btnDel.Tag = "AD";
            this.btnDel.Text = "删除";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnDel, "快捷键 F3");
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnBSFunc
            // 
            this.btnBSFunc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBSFunc.BackColor = System.Drawing.Color.Transparent;
            this.btnBSFunc.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnBSFunc.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnBSFunc.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnBSFunc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBSFunc.BorderWidth = 1;
            this.btnBSFunc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBSFunc.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnBSFunc.FunckeyHeight = 15;
            this.btnBSFunc.FuncKeyText = "";
            this.btnBSFunc.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBSFunc.Image = ((System.Drawing.Image)(resources.GetObject("btnBSFunc.Image")));
            this.btnBSFunc.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBSFunc.Location = new System.Drawing.Point(264, 195);
            this.btnBSFunc.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnBSFunc.Name = "btnBSFunc";
            this.btnBSFunc.Size = new System.Drawing.Size(70, 78);
            this.btnBSFunc.TabIndex = 96;
            this.btnBSFunc.Tag = "";
            this.btnBSFunc.Text = "后台业务";
            this.btnBSFunc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBSFunc, "快捷键 Ctrl+W");
            this.btnBSFunc.Click += new System.EventHandler(this.btnBSFunc_Click);
            // 
            // lblZoreCode
            // 
            this.lblZoreCode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblZoreCode.BackColor = System.Drawing.Color.Transparent;
            this.lblZoreCode.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblZoreCode.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblZoreCode.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblZoreCode.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblZoreCode.BorderWidth = 1;
            this.lblZoreCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblZoreCode.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblZoreCode.FunckeyHeight = 15;
            this.lblZoreCode.FuncKeyText = "";
            this.lblZoreCode.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblZoreCode.Image = ((System.Drawing.Image)(resources.GetObject("lblZoreCode.Image")));
            this.lblZoreCode.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblZoreCode.Location = new System.Drawing.Point(177, 195);
            this.lblZoreCode.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.lblZoreCode.Name = "lblZoreCode";
            this.lblZoreCode.Size = new System.Drawing.Size(70, 78);
            this.lblZoreCode.TabIndex = 97;
            this.lblZoreCode.Tag = "";
            this.lblZoreCode.Text = "无码商品";
            this.lblZoreCode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.lblZoreCode, "快捷键 Ctrl+O");
            this.lblZoreCode.Click += new System.EventHandler(this.lblZoreCode_Click);
            // 
            // btnPosMemo
            // 
            this.btnPosMemo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPosMemo.BackColor = System.Drawing.Color.Transparent;
            this.btnPosMemo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPosMemo.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnPosMemo.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPosMemo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPosMemo.BorderWidth = 1;
            this.btnPosMemo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPosMemo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPosMemo.FunckeyHeight = 15;
            this.btnPosMemo.FuncKeyText = "";
            this.btnPosMemo.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPosMemo.Image = ((System.Drawing.Image)(resources.GetObject("btnPosMemo.Image")));
            this.btnPosMemo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPosMemo.Location = new System.Drawing.Point(949, 19);
            this.btnPosMemo.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPosMemo.Name = "btnPosMemo";
            this.btnPosMemo.Size = new System.Drawing.Size(70, 78);
            this.btnPosMemo.TabIndex = 89;
            this.btnPosMemo.Tag = "";
            this.btnPosMemo.Text = "整单备注";
            this.btnPosMemo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnPosMemo, "快捷键 Ctrl+B");
            this.btnPosMemo.Click += new System.EventHandler(this.btnPosMemo_Click);
            // 
            // BuyOutbound
            // 
            this.BuyOutbound.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BuyOutbound.BackColor = System.Drawing.Color.Transparent;
            this.BuyOutbound.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.BuyOutbound.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.BuyOutbound.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.BuyOutbound.BorderType = System.Windows.Forms.DockStyle.None;
            this.BuyOutbound.BorderWidth = 1;
            this.BuyOutbound.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BuyOutbound.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.BuyOutbound.FunckeyHeight = 15;
            this.BuyOutbound.FuncKeyText = "";
            this.BuyOutbound.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BuyOutbound.Image = ((System.Drawing.Image)(resources.GetObject("BuyOutbound.Image")));
            this.BuyOutbound.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.BuyOutbound.Location = new System.Drawing.Point(351, 195);
            this.BuyOutbound.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.BuyOutbound.Name = "BuyOutbound";
            this.BuyOutbound.Size = new System.Drawing.Size(70, 78);
            this.BuyOutbound.TabIndex = 98;
            this.BuyOutbound.Tag = "";
            this.BuyOutbound.Text = "采购退货";
            this.BuyOutbound.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.BuyOutbound, "快捷键 Ctrl+F");
            this.BuyOutbound.Click += new System.EventHandler(this.BuyOutbound_Click);
            // 
            // BuyInbound
            // 
            this.BuyInbound.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BuyInbound.BackColor = System.Drawing.Color.Transparent;
            this.BuyInbound.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.BuyInbound.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.BuyInbound.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.BuyInbound.BorderType = System.Windows.Forms.DockStyle.None;
            this.BuyInbound.BorderWidth = 1;
            this.BuyInbound.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BuyInbound.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.BuyInbound.FunckeyHeight = 15;
            this.BuyInbound.FuncKeyText = "";
            this.BuyInbound.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BuyInbound.Image = ((System.Drawing.Image)(resources.GetObject("BuyInbound.Image")));
            this.BuyInbound.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.BuyInbound.Location = new System.Drawing.Point(438, 195);
            this.BuyInbound.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.BuyInbound.Name = "BuyInbound";
            this.BuyInbound.Size = new System.Drawing.Size(70, 78);
            this.BuyInbound.TabIndex = 99;
            this.BuyInbound.Tag = "";
            this.BuyInbound.Text = "采购入库";
            this.BuyInbound.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.BuyInbound, "快捷键 Ctrl+E");
            this.BuyInbound.Click += new System.EventHandler(this.BuyInbound_Click);
            // 
            // btnVPayOrder
            // 
            this.btnVPayOrder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnVPayOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnVPayOrder.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnVPayOrder.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnVPayOrder.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnVPayOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVPayOrder.BorderWidth = 1;
            this.btnVPayOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVPayOrder.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnVPayOrder.FunckeyHeight = 15;
            this.btnVPayOrder.FuncKeyText = "";
            this.btnVPayOrder.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnVPayOrder.Image = ((System.Drawing.Image)(resources.GetObject("btnVPayOrder.Image")));
            this.btnVPayOrder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnVPayOrder.Location = new System.Drawing.Point(518, 195);
            this.btnVPayOrder.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnVPayOrder.Name = "btnVPayOrder";
            this.btnVPayOrder.Size = new System.Drawing.Size(81, 78);
            this.btnVPayOrder.TabIndex = 100;
            this.btnVPayOrder.Tag = "";
            this.btnVPayOrder.Text = "威支付查询";
            this.btnVPayOrder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnVPayOrder, "快捷键 Ctrl+E");
            this.btnVPayOrder.Click += new System.EventHandler(this.btnVPayOrder_Click);
            // 
            // btnPrintZKM
            // 
            this.btnPrintZKM.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrintZKM.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintZKM.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPrintZKM.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnPrintZKM.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnPrintZKM.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintZKM.BorderWidth = 1;
            this.btnPrintZKM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrintZKM.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPrintZKM.FunckeyHeight = 15;
            this.btnPrintZKM.FuncKeyText = "";
            this.btnPrintZKM.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrintZKM.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintZKM.Image")));
            this.btnPrintZKM.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPrintZKM.Location = new System.Drawing.Point(606, 195);
            this.btnPrintZKM.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrintZKM.Name = "btnPrintZKM";
            this.btnPrintZKM.Size = new System.Drawing.Size(81, 78);
            this.btnPrintZKM.TabIndex = 101;
            this.btnPrintZKM.Tag = "";
            this.btnPrintZKM.Text = "折扣码打印";
            this.btnPrintZKM.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnPrintZKM, "快捷键 Ctrl+G");
            this.btnPrintZKM.Click += new System.EventHandler(this.btnPrintZKM_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(9, 149, 255);
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(9, 149, 255);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.Left;
            this.labelEx1.BorderWidth = 5;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(27, 24);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelEx1.Size = new System.Drawing.Size(68, 22);
            this.labelEx1.TabIndex = 69;
            this.labelEx1.Text = "业务类";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(9, 149, 255);
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(9, 149, 255);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.Left;
            this.labelEx2.BorderWidth = 5;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(27, 24);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelEx2.Size = new System.Drawing.Size(68, 22);
            this.labelEx2.TabIndex = 80;
            this.labelEx2.Text = "报表类";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(9, 149, 255);
            this.labelEx3.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx3.BorderSidesColor = System.Drawing.Color.FromArgb(9, 149, 255);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.Left;
            this.labelEx3.BorderWidth = 5;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx3.FunckeyHeight = 15;
            this.labelEx3.FuncKeyText = "";
            this.labelEx3.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx3.Location = new System.Drawing.Point(27, 24);
            this.labelEx3.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelEx3.Size = new System.Drawing.Size(68, 22);
            this.labelEx3.TabIndex = 69;
            this.labelEx3.Text = "设置类";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.panelLine3);
            this.panelLine1.Controls.Add(this.panelLine2);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 47);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(1024, 340);
            this.panelLine1.TabIndex = 85;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.btnDayReport);
            this.panelLine3.Controls.Add(this.btnPrintZKM);
            this.panelLine3.Controls.Add(this.btnVPayOrder);
            this.panelLine3.Controls.Add(this.BuyInbound);
            this.panelLine3.Controls.Add(this.BuyOutbound);
            this.panelLine3.Controls.Add(this.lblZoreCode);
            this.panelLine3.Controls.Add(this.btnBSFunc);
            this.panelLine3.Controls.Add(this.btnDel);
            this.panelLine3.Controls.Add(this.btnVipInfoDalneNia);
            this.panelLine3.Controls.Add(this.btnPrintInvoiceQrCode);
            this.panelLine3.Controls.Add(this.btnDealDown);
            this.panelLine3.Controls.Add(this.btnGive);
            this.panelLine3.Controls.Add(this.btnVip);
            this.panelLine3.Controls.Add(this.btnSaveSale);
            this.panelLine3.Controls.Add(this.btnChange);
            this.panelLine3.Controls.Add(this.btnDiscount);
            this.panelLine3.Controls.Add(this.btnHelp);
            this.panelLine3.Controls.Add(this.btnLqPublic);
            this.panelLine3.Controls.Add(this.btnReSale);
            this.panelLine3.Controls.Add(this.btnDealNow);
            this.panelLine3.Controls.Add(this.btnSaleMan);
            this.panelLine3.Controls.Add(this.btnChangeGoods);
            this.panelLine3.Controls.Add(this.btnScoreExchange);
            this.panelLine3.Controls.Add(this.btnShopOrder);
            this.panelLine3.Controls.Add(this.btnRetGoods);
            this.panelLine3.Controls.Add(this.btnShowItemInfo);
            this.panelLine3.Controls.Add(this.btnReturn);
            this.panelLine3.Controls.Add(this.btnStorIns);
            this.panelLine3.Controls.Add(this.btnNewGoods);
            this.panelLine3.Controls.Add(this.btnStorOut);
            this.panelLine3.Controls.Add(this.btnPanDian);
            this.panelLine3.Controls.Add(this.btnPrice);
            this.panelLine3.Controls.Add(this.btnOrderGoods);
            this.panelLine3.Controls.Add(this.btnPickUpGoods);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 60);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(1024, 280);
            this.panelLine3.TabIndex = 71;
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.labelEx1);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 0);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(1024, 60);
            this.panelLine2.TabIndex = 70;
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.panelLine6);
            this.panelLine4.Controls.Add(this.panelLine5);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine4.GotColor = System.Drawing.Color.Transparent;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 539);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(1024, 186);
            this.panelLine4.TabIndex = 86;
            // 
            // panelLine6
            // 
            this.panelLine6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine6.Controls.Add(this.btnPosMemo);
            this.panelLine6.Controls.Add(this.btnItemRemark);
            this.panelLine6.Controls.Add(this.btnLock);
            this.panelLine6.Controls.Add(this.bntOpenBox);
            this.panelLine6.Controls.Add(this.btnSetup);
            this.panelLine6.Controls.Add(this.btnOpenMgr);
            this.panelLine6.Controls.Add(this.btnBarcode);
            this.panelLine6.Controls.Add(this.bntlostNet);
            this.panelLine6.Controls.Add(this.btnLabel);
            this.panelLine6.Controls.Add(this.btnDownLoad);
            this.panelLine6.Controls.Add(this.btnUpdata);
            this.panelLine6.Controls.Add(this.btnWeight);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine6.GotColor = System.Drawing.Color.Transparent;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(0, 60);
            this.panelLine6.LostColor = System.Drawing.Color.Transparent;
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(1024, 126);
            this.panelLine6.TabIndex = 1;
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.labelEx3);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.GotColor = System.Drawing.Color.Transparent;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(0, 0);
            this.panelLine5.LostColor = System.Drawing.Color.Transparent;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(1024, 60);
            this.panelLine5.TabIndex = 0;
            // 
            // panelLine7
            // 
            this.panelLine7.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine7.Controls.Add(this.panelLine9);
            this.panelLine7.Controls.Add(this.panelLine8);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine7.GotColor = System.Drawing.Color.Transparent;
            this.panelLine7.Grp = 1;
            this.panelLine7.Location = new System.Drawing.Point(0, 387);
            this.panelLine7.LostColor = System.Drawing.Color.Transparent;
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(1024, 152);
            this.panelLine7.TabIndex = 87;
            // 
            // panelLine9
            // 
            this.panelLine9.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine9.Controls.Add(this.btnSaleQuery);
            this.panelLine9.Controls.Add(this.bntVipQuery);
            this.panelLine9.Controls.Add(this.btnStock);
            this.panelLine9.Controls.Add(this.bntDealOffQue);
            this.panelLine9.CornerRadius = 8;
            this.panelLine9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine9.GotColor = System.Drawing.Color.Transparent;
            this.panelLine9.Grp = 1;
            this.panelLine9.Location = new System.Drawing.Point(0, 60);
            this.panelLine9.LostColor = System.Drawing.Color.Transparent;
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(1024, 92);
            this.panelLine9.TabIndex = 0;
            // 
            // panelLine8
            // 
            this.panelLine8.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine8.Controls.Add(this.labelEx2);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.GotColor = System.Drawing.Color.Transparent;
            this.panelLine8.Grp = 1;
            this.panelLine8.Location = new System.Drawing.Point(0, 0);
            this.panelLine8.LostColor = System.Drawing.Color.Transparent;
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(1024, 60);
            this.panelLine8.TabIndex = 0;
            // 
            // btnDayReport
            // 
            this.btnDayReport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDayReport.BackColor = System.Drawing.Color.Transparent;
            this.btnDayReport.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDayReport.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnDayReport.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnDayReport.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDayReport.BorderWidth = 1;
            this.btnDayReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDayReport.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDayReport.FunckeyHeight = 15;
            this.btnDayReport.FuncKeyText = "";
            this.btnDayReport.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDayReport.Image = ((System.Drawing.Image)(resources.GetObject("btnDayReport.Image")));
            this.btnDayReport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDayReport.Location = new System.Drawing.Point(786, 195);
            this.btnDayReport.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDayReport.Name = "btnDayReport";
            this.btnDayReport.Size = new System.Drawing.Size(81, 78);
            this.btnDayReport.TabIndex = 102;
            this.btnDayReport.Tag = "";
            this.btnDayReport.Text = "打印日结";
            this.btnDayReport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnDayReport, "快捷键 Ctrl+I");
            this.btnDayReport.Click += new System.EventHandler(this.btnDayReport_Click);
            // 
            // FrmMoreNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 725);
            this.Controls.Add(this.panelLine7);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.panelLine4);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMoreNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "更多功能";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMore_FormClosing);
            this.Load += new System.EventHandler(this.FrmMore_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmMoreNew_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMore_KeyDown);
            this.Controls.SetChildIndex(this.panelLine4, 0);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.panelLine7, 0);
            this.panelLine1.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.panelLine4.ResumeLayout(false);
            this.panelLine6.ResumeLayout(false);
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            this.panelLine7.ResumeLayout(false);
            this.panelLine9.ResumeLayout(false);
            this.panelLine8.ResumeLayout(false);
            this.panelLine8.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnDealNow;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnSaleMan;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnShopOrder;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnRetGoods;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnReturn;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnStorIns;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnStorOut;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnPanDian;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnOrderGoods;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnPickUpGoods;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnPrice;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnNewGoods;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnShowItemInfo;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnSaleQuery;
        private MILELOR.Cloud.POS.ControlEx.LabelEx bntVipQuery;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnStock;
        private MILELOR.Cloud.POS.ControlEx.LabelEx bntDealOffQue;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnChangeGoods;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnScoreExchange;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx3;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnLock;
        private MILELOR.Cloud.POS.ControlEx.LabelEx bntOpenBox;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnSetup;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnBarcode;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnLabel;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnDownLoad;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnUpdata;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnWeight;
        private MILELOR.Cloud.POS.ControlEx.LabelEx bntlostNet;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnOpenMgr;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnReSale;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine7;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine9;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnLqPublic;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnHelp;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnChange;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnDiscount;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnGive;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnVip;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnSaveSale;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnItemRemark;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnDealDown;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnPrintInvoiceQrCode;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnVipInfoDalneNia;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnDel;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnBSFunc;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblZoreCode;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnPosMemo;
        private MILELOR.Cloud.POS.ControlEx.LabelEx BuyOutbound;
        private MILELOR.Cloud.POS.ControlEx.LabelEx BuyInbound;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnVPayOrder;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnPrintZKM;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnDayReport;
    }
}
