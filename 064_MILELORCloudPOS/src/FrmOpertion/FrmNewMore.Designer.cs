namespace MILELOR.Cloud.POS.FrmOpertion
{
    partial class FrmNewMore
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
            this.btnOpenMoneyBox = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnReturn = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnRetGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDealNow = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnVipQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnStock = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSaleQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnScoreExchange = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnShowItemInfo = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnShopOrder = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnStorOut = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnWeight = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnLabel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnBarcode = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPanDian = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntDealOffQue = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnStorIns = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOrderGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPickUpGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnChangeGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPrice = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnRemark = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDownLoad = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnUpdata = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDisCount = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSetup = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnReSale = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSaleMan = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnLock = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOpenMgr = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnLqPublic = new MILELOR.Cloud.POS.ControlEx.Bntex();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenMoneyBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealNow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScoreExchange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowItemInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShopOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStorOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBarcode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPanDian)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntDealOffQue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStorIns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOrderGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPickUpGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdata)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReSale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleMan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLqPublic)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOpenMoneyBox
            // 
            this.btnOpenMoneyBox.BorderColor = System.Drawing.Color.Transparent;
            this.btnOpenMoneyBox.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOpenMoneyBox.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnOpenMoneyBox.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnOpenMoneyBox.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnOpenMoneyBox.ButtonText = "开钱箱(X)";
            this.btnOpenMoneyBox.CornerRadius = 8;
            this.btnOpenMoneyBox.EnterColor = System.Drawing.Color.Green;
            this.btnOpenMoneyBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenMoneyBox.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOpenMoneyBox.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOpenMoneyBox.Grp = 2;
            this.btnOpenMoneyBox.HotKey = "";
            this.btnOpenMoneyBox.IsPay = "0";
            this.btnOpenMoneyBox.Location = new System.Drawing.Point(234, 12);
            this.btnOpenMoneyBox.Name = "btnOpenMoneyBox";
            this.btnOpenMoneyBox.Size = new System.Drawing.Size(105, 50);
            this.btnOpenMoneyBox.TabIndex = 15;
            this.btnOpenMoneyBox.TabStop = false;
            this.btnOpenMoneyBox.Tag = "AB";
            this.btnOpenMoneyBox.Text = "商品退货";
            this.btnOpenMoneyBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnOpenMoneyBox, "快捷键 Alt+X");
            this.btnOpenMoneyBox.Click += new System.EventHandler(this.btnOpenMoenyBox_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.BorderColor = System.Drawing.Color.Transparent;
            this.btnReturn.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReturn.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnReturn.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnReturn.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnReturn.ButtonText = "商品退货(S)";
            this.btnReturn.CornerRadius = 8;
            this.btnReturn.EnterColor = System.Drawing.Color.Green;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnReturn.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnReturn.Grp = 2;
            this.btnReturn.HotKey = "";
            this.btnReturn.IsPay = "0";
            this.btnReturn.Location = new System.Drawing.Point(234, 182);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(105, 50);
            this.btnReturn.TabIndex = 14;
            this.btnReturn.TabStop = false;
            this.btnReturn.Tag = "AD";
            this.btnReturn.Text = "参数设置";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnReturn, "快捷键 Alt+S");
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnClose.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnClose.ButtonText = "返回(Esc)";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(123, 350);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(105, 50);
            this.btnClose.TabIndex = 11;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "取消";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClos_Click);
            // 
            // btnRetGoods
            // 
            this.btnRetGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnRetGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRetGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnRetGoods.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnRetGoods.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnRetGoods.ButtonText = "按单退货(M)";
            this.btnRetGoods.CornerRadius = 8;
            this.btnRetGoods.EnterColor = System.Drawing.Color.Green;
            this.btnRetGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRetGoods.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRetGoods.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnRetGoods.Grp = 2;
            this.btnRetGoods.HotKey = "";
            this.btnRetGoods.IsPay = "0";
            this.btnRetGoods.Location = new System.Drawing.Point(345, 182);
            this.btnRetGoods.Name = "btnRetGoods";
            this.btnRetGoods.Size = new System.Drawing.Size(105, 50);
            this.btnRetGoods.TabIndex = 10;
            this.btnRetGoods.TabStop = false;
            this.btnRetGoods.Tag = "AD";
            this.btnRetGoods.Text = "数据上传";
            this.btnRetGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnRetGoods, "快捷键 Alt+M");
            this.btnRetGoods.Click += new System.EventHandler(this.btnRetGoods_Click);
            // 
            // btnDealNow
            // 
            this.btnDealNow.BorderColor = System.Drawing.Color.Transparent;
            this.btnDealNow.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealNow.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnDealNow.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnDealNow.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnDealNow.ButtonText = "当  班(N)";
            this.btnDealNow.CornerRadius = 8;
            this.btnDealNow.EnterColor = System.Drawing.Color.Green;
            this.btnDealNow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealNow.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDealNow.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDealNow.Grp = 2;
            this.btnDealNow.HotKey = "";
            this.btnDealNow.IsPay = "0";
            this.btnDealNow.Location = new System.Drawing.Point(14, 68);
            this.btnDealNow.Name = "btnDealNow";
            this.btnDealNow.Size = new System.Drawing.Size(105, 50);
            this.btnDealNow.TabIndex = 5;
            this.btnDealNow.TabStop = false;
            this.btnDealNow.Tag = "A3";
            this.btnDealNow.Text = "收银对账";
            this.btnDealNow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnDealNow, "快捷键 Alt+N");
            this.btnDealNow.Click += new System.EventHandler(this.btnDealNow_Click);
            // 
            // btnVipQuery
            // 
            this.btnVipQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnVipQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnVipQuery.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnVipQuery.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnVipQuery.ButtonText = "会员查询(V)";
            this.btnVipQuery.CornerRadius = 8;
            this.btnVipQuery.EnterColor = System.Drawing.Color.Green;
            this.btnVipQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipQuery.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnVipQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnVipQuery.Grp = 2;
            this.btnVipQuery.HotKey = "";
            this.btnVipQuery.IsPay = "0";
            this.btnVipQuery.Location = new System.Drawing.Point(234, 125);
            this.btnVipQuery.Name = "btnVipQuery";
            this.btnVipQuery.Size = new System.Drawing.Size(105, 50);
            this.btnVipQuery.TabIndex = 4;
            this.btnVipQuery.TabStop = false;
            this.btnVipQuery.Tag = "A6";
            this.btnVipQuery.Text = "商品退货";
            this.btnVipQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnVipQuery, "快捷键 Alt+V");
            this.btnVipQuery.Click += new System.EventHandler(this.bntex5_Click);
            // 
            // btnStock
            // 
            this.btnStock.BorderColor = System.Drawing.Color.Transparent;
            this.btnStock.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStock.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnStock.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnStock.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnStock.ButtonText = "库存查询(T)";
            this.btnStock.CornerRadius = 8;
            this.btnStock.EnterColor = System.Drawing.Color.Green;
            this.btnStock.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStock.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStock.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnStock.Grp = 2;
            this.btnStock.HotKey = "";
            this.btnStock.IsPay = "0";
            this.btnStock.Location = new System.Drawing.Point(14, 124);
            this.btnStock.Name = "btnStock";
            this.btnStock.Size = new System.Drawing.Size(105, 50);
            this.btnStock.TabIndex = 2;
            this.btnStock.TabStop = false;
            this.btnStock.Tag = "AF";
            this.btnStock.Text = "库存查询";
            this.btnStock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnStock, "快捷键 Alt+T");
            this.btnStock.Click += new System.EventHandler(this.btnStock_Click);
            // 
            // btnSaleQuery
            // 
            this.btnSaleQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaleQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnSaleQuery.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnSaleQuery.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnSaleQuery.ButtonText = "销售查询(Q)";
            this.btnSaleQuery.CornerRadius = 8;
            this.btnSaleQuery.EnterColor = System.Drawing.Color.Green;
            this.btnSaleQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleQuery.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSaleQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSaleQuery.Grp = 2;
            this.btnSaleQuery.HotKey = "";
            this.btnSaleQuery.IsPay = "0";
            this.btnSaleQuery.Location = new System.Drawing.Point(123, 125);
            this.btnSaleQuery.Name = "btnSaleQuery";
            this.btnSaleQuery.Size = new System.Drawing.Size(105, 50);
            this.btnSaleQuery.TabIndex = 1;
            this.btnSaleQuery.TabStop = false;
            this.btnSaleQuery.Tag = "A5";
            this.btnSaleQuery.Text = "交易查询";
            this.btnSaleQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnSaleQuery, "快捷键 Alt+Q");
            this.btnSaleQuery.Click += new System.EventHandler(this.btnSaleQuery_Click);
            // 
            // btnScoreExchange
            // 
            this.btnScoreExchange.BorderColor = System.Drawing.Color.Transparent;
            this.btnScoreExchange.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnScoreExchange.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnScoreExchange.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnScoreExchange.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnScoreExchange.ButtonText = "积分兑换(K)";
            this.btnScoreExchange.CornerRadius = 8;
            this.btnScoreExchange.EnterColor = System.Drawing.Color.Green;
            this.btnScoreExchange.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScoreExchange.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnScoreExchange.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnScoreExchange.Grp = 2;
            this.btnScoreExchange.HotKey = "";
            this.btnScoreExchange.IsPay = "0";
            this.btnScoreExchange.Location = new System.Drawing.Point(14, 238);
            this.btnScoreExchange.Name = "btnScoreExchange";
            this.btnScoreExchange.Size = new System.Drawing.Size(105, 50);
            this.btnScoreExchange.TabIndex = 19;
            this.btnScoreExchange.TabStop = false;
            this.btnScoreExchange.Text = "取消";
            this.btnScoreExchange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnScoreExchange, "快捷键 Alt+K");
            this.btnScoreExchange.Click += new System.EventHandler(this.btnScoreExchange_Click);
            // 
            // btnShowItemInfo
            // 
            this.btnShowItemInfo.BorderColor = System.Drawing.Color.Transparent;
            this.btnShowItemInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnShowItemInfo.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnShowItemInfo.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnShowItemInfo.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnShowItemInfo.ButtonText = "查看商品(I)";
            this.btnShowItemInfo.CornerRadius = 8;
            this.btnShowItemInfo.EnterColor = System.Drawing.Color.Green;
            this.btnShowItemInfo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShowItemInfo.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnShowItemInfo.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnShowItemInfo.Grp = 2;
            this.btnShowItemInfo.HotKey = "";
            this.btnShowItemInfo.IsPay = "0";
            this.btnShowItemInfo.Location = new System.Drawing.Point(345, 124);
            this.btnShowItemInfo.Name = "btnShowItemInfo";
            this.btnShowItemInfo.Size = new System.Drawing.Size(105, 50);
            this.btnShowItemInfo.TabIndex = 20;
            this.btnShowItemInfo.TabStop = false;
            this.btnShowItemInfo.Tag = "A4";
            this.btnShowItemInfo.Text = "参数设置";
            this.btnShowItemInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnShowItemInfo, "快捷键 Alt+I");
            this.btnShowItemInfo.Click += new System.EventHandler(this.btnShowItemInfo_Click);
            // 
            // btnShopOrder
            // 
            this.btnShopOrder.BorderColor = System.Drawing.Color.Transparent;
            this.btnShopOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnShopOrder.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnShopOrder.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnShopOrder.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnShopOrder.ButtonText = "商城订单(W)";
            this.btnShopOrder.CornerRadius = 8;
            this.btnShopOrder.EnterColor = System.Drawing.Color.Green;
            this.btnShopOrder.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShopOrder.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnShopOrder.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnShopOrder.Grp = 2;
            this.btnShopOrder.HotKey = "";
            this.btnShopOrder.IsPay = "0";
            this.btnShopOrder.Location = new System.Drawing.Point(345, 68);
            this.btnShopOrder.Name = "btnShopOrder";
            this.btnShopOrder.Size = new System.Drawing.Size(105, 50);
            this.btnShopOrder.TabIndex = 21;
            this.btnShopOrder.TabStop = false;
            this.btnShopOrder.Text = "商品退货";
            this.btnShopOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnShopOrder, "快捷键 Alt+W");
            this.btnShopOrder.Click += new System.EventHandler(this.btnShopOrder_Click);
            // 
            // btnStorOut
            // 
            this.btnStorOut.BorderColor = System.Drawing.Color.Transparent;
            this.btnStorOut.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStorOut.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnStorOut.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnStorOut.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnStorOut.ButtonText = "商品取货(B)";
            this.btnStorOut.CornerRadius = 8;
            this.btnStorOut.EnterColor = System.Drawing.Color.Green;
            this.btnStorOut.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStorOut.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStorOut.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnStorOut.Grp = 2;
            this.btnStorOut.HotKey = "";
            this.btnStorOut.IsPay = "0";
            this.btnStorOut.Location = new System.Drawing.Point(345, 238);
            this.btnStorOut.Name = "btnStorOut";
            this.btnStorOut.Size = new System.Drawing.Size(105, 50);
            this.btnStorOut.TabIndex = 23;
            this.btnStorOut.TabStop = false;
            this.btnStorOut.Tag = "AX";
            this.btnStorOut.Text = "取消";
            this.btnStorOut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnStorOut, "快捷键 Alt+B");
            this.btnStorOut.Click += new System.EventHandler(this.bntStorOut_Click);
            // 
            // btnWeight
            // 
            this.btnWeight.BorderColor = System.Drawing.Color.Transparent;
            this.btnWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWeight.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnWeight.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnWeight.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnWeight.ButtonText = "条码标签秤设置(G)";
            this.btnWeight.CornerRadius = 8;
            this.btnWeight.EnterColor = System.Drawing.Color.Green;
            this.btnWeight.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWeight.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnWeight.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnWeight.Grp = 2;
            this.btnWeight.HotKey = "";
            this.btnWeight.IsPay = "0";
            this.btnWeight.Location = new System.Drawing.Point(123, 238);
            this.btnWeight.Name = "btnWeight";
            this.btnWeight.Size = new System.Drawing.Size(105, 50);
            this.btnWeight.TabIndex = 27;
            this.btnWeight.TabStop = false;
            this.btnWeight.Text = "取消";
            this.btnWeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnWeight, "快捷键 Alt+G");
            this.btnWeight.Click += new System.EventHandler(this.btnWeight_Click);
            // 
            // btnLabel
            // 
            this.btnLabel.BorderColor = System.Drawing.Color.Transparent;
            this.btnLabel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLabel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnLabel.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnLabel.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnLabel.ButtonText = "标签设计打印(F)";
            this.btnLabel.CornerRadius = 8;
            this.btnLabel.EnterColor = System.Drawing.Color.Green;
            this.btnLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLabel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLabel.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnLabel.Grp = 2;
            this.btnLabel.HotKey = "";
            this.btnLabel.IsPay = "0";
            this.btnLabel.Location = new System.Drawing.Point(456, 69);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Size = new System.Drawing.Size(105, 50);
            this.btnLabel.TabIndex = 26;
            this.btnLabel.TabStop = false;
            this.btnLabel.Text = "取消";
            this.btnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnLabel, "快捷键 Alt+F");
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            // 
            // btnBarcode
            // 
            this.btnBarcode.BorderColor = System.Drawing.Color.Transparent;
            this.btnBarcode.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBarcode.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnBarcode.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnBarcode.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnBarcode.ButtonText = "条码设计打印(E)";
            this.btnBarcode.CornerRadius = 8;
            this.btnBarcode.EnterColor = System.Drawing.Color.Green;
            this.btnBarcode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBarcode.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnBarcode.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnBarcode.Grp = 2;
            this.btnBarcode.HotKey = "";
            this.btnBarcode.IsPay = "0";
            this.btnBarcode.Location = new System.Drawing.Point(456, 12);
            this.btnBarcode.Name = "btnBarcode";
            this.btnBarcode.Size = new System.Drawing.Size(105, 50);
            this.btnBarcode.TabIndex = 25;
            this.btnBarcode.TabStop = false;
            this.btnBarcode.Text = "取消";
            this.btnBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnBarcode, "快捷键 Alt+E");
            this.btnBarcode.Click += new System.EventHandler(this.btnBarcode_Click);
            // 
            // btnPanDian
            // 
            this.btnPanDian.BorderColor = System.Drawing.Color.Transparent;
            this.btnPanDian.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPanDian.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnPanDian.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnPanDian.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnPanDian.ButtonText = "盘点机上传或下发(C)";
            this.btnPanDian.CornerRadius = 8;
            this.btnPanDian.EnterColor = System.Drawing.Color.Green;
            this.btnPanDian.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPanDian.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPanDian.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPanDian.Grp = 2;
            this.btnPanDian.HotKey = "";
            this.btnPanDian.IsPay = "0";
            this.btnPanDian.Location = new System.Drawing.Point(456, 182);
            this.btnPanDian.Name = "btnPanDian";
            this.btnPanDian.Size = new System.Drawing.Size(105, 50);
            this.btnPanDian.TabIndex = 24;
            this.btnPanDian.TabStop = false;
            this.btnPanDian.Text = "取消";
            this.btnPanDian.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnPanDian, "快捷键 Alt+C");
            this.btnPanDian.Click += new System.EventHandler(this.btnPanDian_Click);
            // 
            // bntDealOffQue
            // 
            this.bntDealOffQue.BorderColor = System.Drawing.Color.Transparent;
            this.bntDealOffQue.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntDealOffQue.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.bntDealOffQue.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntDealOffQue.ButtonLostColor = System.Drawing.Color.Gray;
            this.bntDealOffQue.ButtonText = "交班查询(J)";
            this.bntDealOffQue.CornerRadius = 8;
            this.bntDealOffQue.EnterColor = System.Drawing.Color.Green;
            this.bntDealOffQue.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntDealOffQue.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntDealOffQue.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.bntDealOffQue.Grp = 2;
            this.bntDealOffQue.HotKey = "";
            this.bntDealOffQue.IsPay = "0";
            this.bntDealOffQue.Location = new System.Drawing.Point(456, 124);
            this.bntDealOffQue.Name = "bntDealOffQue";
            this.bntDealOffQue.Size = new System.Drawing.Size(105, 50);
            this.bntDealOffQue.TabIndex = 28;
            this.bntDealOffQue.TabStop = false;
            this.bntDealOffQue.Tag = "A4";
            this.bntDealOffQue.Text = "参数设置";
            this.bntDealOffQue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.bntDealOffQue, "快捷键 Alt+J");
            this.bntDealOffQue.Click += new System.EventHandler(this.bntDealOffQue_Click);
            // 
            // btnStorIns
            // 
            this.btnStorIns.BorderColor = System.Drawing.Color.Transparent;
            this.btnStorIns.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStorIns.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnStorIns.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnStorIns.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnStorIns.ButtonText = "商品暂存(O)";
            this.btnStorIns.CornerRadius = 8;
            this.btnStorIns.EnterColor = System.Drawing.Color.Green;
            this.btnStorIns.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStorIns.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStorIns.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnStorIns.Grp = 2;
            this.btnStorIns.HotKey = "";
            this.btnStorIns.IsPay = "0";
            this.btnStorIns.Location = new System.Drawing.Point(234, 238);
            this.btnStorIns.Name = "btnStorIns";
            this.btnStorIns.Size = new System.Drawing.Size(105, 50);
            this.btnStorIns.TabIndex = 29;
            this.btnStorIns.TabStop = false;
            this.btnStorIns.Tag = "AZ";
            this.btnStorIns.Text = "取消";
            this.btnStorIns.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnStorIns, "快捷键 Alt+O");
            this.btnStorIns.Click += new System.EventHandler(this.btnStorIns_Click);
            // 
            // btnOrderGoods
            // 
            this.btnOrderGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnOrderGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOrderGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnOrderGoods.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnOrderGoods.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnOrderGoods.ButtonText = "客户订货(↑)";
            this.btnOrderGoods.CornerRadius = 8;
            this.btnOrderGoods.EnterColor = System.Drawing.Color.Green;
            this.btnOrderGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderGoods.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOrderGoods.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOrderGoods.Grp = 2;
            this.btnOrderGoods.HotKey = "";
            this.btnOrderGoods.IsPay = "0";
            this.btnOrderGoods.Location = new System.Drawing.Point(456, 238);
            this.btnOrderGoods.Name = "btnOrderGoods";
            this.btnOrderGoods.Size = new System.Drawing.Size(105, 50);
            this.btnOrderGoods.TabIndex = 30;
            this.btnOrderGoods.TabStop = false;
            this.btnOrderGoods.Text = "取消";
            this.btnOrderGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnOrderGoods, "快捷键 Alt+PageUp");
            this.btnOrderGoods.Click += new System.EventHandler(this.btnOrderGoods_Click);
            // 
            // btnPickUpGoods
            // 
            this.btnPickUpGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnPickUpGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPickUpGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnPickUpGoods.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnPickUpGoods.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnPickUpGoods.ButtonText = "客户取货(↓)";
            this.btnPickUpGoods.CornerRadius = 8;
            this.btnPickUpGoods.EnterColor = System.Drawing.Color.Green;
            this.btnPickUpGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPickUpGoods.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPickUpGoods.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPickUpGoods.Grp = 2;
            this.btnPickUpGoods.HotKey = "";
            this.btnPickUpGoods.IsPay = "0";
            this.btnPickUpGoods.Location = new System.Drawing.Point(14, 294);
            this.btnPickUpGoods.Name = "btnPickUpGoods";
            this.btnPickUpGoods.Size = new System.Drawing.Size(105, 50);
            this.btnPickUpGoods.TabIndex = 31;
            this.btnPickUpGoods.TabStop = false;
            this.btnPickUpGoods.Text = "取消";
            this.btnPickUpGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnPickUpGoods, "快捷键 Alt+PageDown");
            this.btnPickUpGoods.Click += new System.EventHandler(this.btnPickUpGoods_Click);
            // 
            // btnChangeGoods
            // 
            this.btnChangeGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnChangeGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnChangeGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnChangeGoods.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnChangeGoods.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnChangeGoods.ButtonText = "客户换购(A)";
            this.btnChangeGoods.CornerRadius = 8;
            this.btnChangeGoods.EnterColor = System.Drawing.Color.Green;
            this.btnChangeGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChangeGoods.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnChangeGoods.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnChangeGoods.Grp = 2;
            this.btnChangeGoods.HotKey = "";
            this.btnChangeGoods.IsPay = "0";
            this.btnChangeGoods.Location = new System.Drawing.Point(123, 294);
            this.btnChangeGoods.Name = "btnChangeGoods";
            this.btnChangeGoods.Size = new System.Drawing.Size(105, 50);
            this.btnChangeGoods.TabIndex = 32;
            this.btnChangeGoods.TabStop = false;
            this.btnChangeGoods.Text = "取消";
            this.btnChangeGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnChangeGoods, "快捷键 Alt+A");
            this.btnChangeGoods.Click += new System.EventHandler(this.btnChangeGoods_Click);
            // 
            // btnPrice
            // 
            this.btnPrice.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrice.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnPrice.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnPrice.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnPrice.ButtonText = "商品调价(/)";
            this.btnPrice.CornerRadius = 8;
            this.btnPrice.EnterColor = System.Drawing.Color.Green;
            this.btnPrice.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrice.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPrice.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPrice.Grp = 2;
            this.btnPrice.HotKey = "";
            this.btnPrice.IsPay = "0";
            this.btnPrice.Location = new System.Drawing.Point(234, 294);
            this.btnPrice.Name = "btnPrice";
            this.btnPrice.Size = new System.Drawing.Size(105, 50);
            this.btnPrice.TabIndex = 33;
            this.btnPrice.TabStop = false;
            this.btnPrice.Text = "取消";
            this.btnPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnPrice, "快捷键 Alt+/");
            this.btnPrice.Click += new System.EventHandler(this.btnPrice_Click);
            // 
            // btnRemark
            // 
            this.btnRemark.BorderColor = System.Drawing.Color.Transparent;
            this.btnRemark.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRemark.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnRemark.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnRemark.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnRemark.ButtonText = "备注(2)";
            this.btnRemark.CornerRadius = 8;
            this.btnRemark.EnterColor = System.Drawing.Color.Green;
            this.btnRemark.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRemark.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRemark.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnRemark.Grp = 2;
            this.btnRemark.HotKey = "";
            this.btnRemark.IsPay = "0";
            this.btnRemark.Location = new System.Drawing.Point(456, 294);
            this.btnRemark.Name = "btnRemark";
            this.btnRemark.Size = new System.Drawing.Size(105, 50);
            this.btnRemark.TabIndex = 35;
            this.btnRemark.TabStop = false;
            this.btnRemark.Tag = "2";
            this.btnRemark.Text = "取消";
            this.btnRemark.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnRemark, "快捷键 Alt+2");
            this.btnRemark.Click += new System.EventHandler(this.btnRemark_Click);
            // 
            // btnDownLoad
            // 
            this.btnDownLoad.BorderColor = System.Drawing.Color.Transparent;
            this.btnDownLoad.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDownLoad.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnDownLoad.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnDownLoad.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnDownLoad.ButtonText = "下载数据(D)";
            this.btnDownLoad.CornerRadius = 8;
            this.btnDownLoad.EnterColor = System.Drawing.Color.Green;
            this.btnDownLoad.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDownLoad.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDownLoad.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDownLoad.Grp = 2;
            this.btnDownLoad.HotKey = "";
            this.btnDownLoad.IsPay = "0";
            this.btnDownLoad.Location = new System.Drawing.Point(123, 181);
            this.btnDownLoad.Name = "btnDownLoad";
            this.btnDownLoad.Size = new System.Drawing.Size(105, 50);
            this.btnDownLoad.TabIndex = 37;
            this.btnDownLoad.TabStop = false;
            this.btnDownLoad.Text = "账号绑定";
            this.btnDownLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnDownLoad, "快捷键 Alt+D");
            this.btnDownLoad.Click += new System.EventHandler(this.btnDownLoad_Click);
            // 
            // btnUpdata
            // 
            this.btnUpdata.BorderColor = System.Drawing.Color.Transparent;
            this.btnUpdata.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpdata.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnUpdata.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnUpdata.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnUpdata.ButtonText = "上传数据(U)";
            this.btnUpdata.CornerRadius = 8;
            this.btnUpdata.EnterColor = System.Drawing.Color.Green;
            this.btnUpdata.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpdata.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUpdata.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpdata.Grp = 2;
            this.btnUpdata.HotKey = "";
            this.btnUpdata.IsPay = "0";
            this.btnUpdata.Location = new System.Drawing.Point(14, 181);
            this.btnUpdata.Name = "btnUpdata";
            this.btnUpdata.Size = new System.Drawing.Size(105, 50);
            this.btnUpdata.TabIndex = 36;
            this.btnUpdata.TabStop = false;
            this.btnUpdata.Text = "修改密码";
            this.btnUpdata.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnUpdata, "快捷键 Alt+U");
            this.btnUpdata.Click += new System.EventHandler(this.btnUpdata_Click);
            // 
            // btnDisCount
            // 
            this.btnDisCount.BorderColor = System.Drawing.Color.Transparent;
            this.btnDisCount.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDisCount.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnDisCount.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnDisCount.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnDisCount.ButtonText = "折扣(F4)";
            this.btnDisCount.CornerRadius = 8;
            this.btnDisCount.EnterColor = System.Drawing.Color.Green;
            this.btnDisCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDisCount.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDisCount.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDisCount.Grp = 2;
            this.btnDisCount.HotKey = "";
            this.btnDisCount.IsPay = "0";
            this.btnDisCount.Location = new System.Drawing.Point(14, 350);
            this.btnDisCount.Name = "btnDisCount";
            this.btnDisCount.Size = new System.Drawing.Size(105, 50);
            this.btnDisCount.TabIndex = 38;
            this.btnDisCount.TabStop = false;
            this.btnDisCount.Tag = "AA";
            this.btnDisCount.Text = "交易查询";
            this.btnDisCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnDisCount, "快捷键 F4");
            this.btnDisCount.Click += new System.EventHandler(this.btnDisCount_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.BorderColor = System.Drawing.Color.Transparent;
            this.btnSetup.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSetup.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnSetup.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnSetup.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnSetup.ButtonText = "参数设置(H)";
            this.btnSetup.CornerRadius = 8;
            this.btnSetup.EnterColor = System.Drawing.Color.Green;
            this.btnSetup.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetup.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSetup.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetup.Grp = 2;
            this.btnSetup.HotKey = "";
            this.btnSetup.IsPay = "0";
            this.btnSetup.Location = new System.Drawing.Point(345, 12);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(105, 50);
            this.btnSetup.TabIndex = 41;
            this.btnSetup.TabStop = false;
            this.btnSetup.Tag = "A4";
            this.btnSetup.Text = "参数设置";
            this.btnSetup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnSetup, "快捷键 Alt+H");
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnReSale
            // 
            this.btnReSale.BorderColor = System.Drawing.Color.Transparent;
            this.btnReSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReSale.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnReSale.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnReSale.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnReSale.ButtonText = "重开单(R)";
            this.btnReSale.CornerRadius = 8;
            this.btnReSale.EnterColor = System.Drawing.Color.Green;
            this.btnReSale.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReSale.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnReSale.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReSale.Grp = 2;
            this.btnReSale.HotKey = "";
            this.btnReSale.IsPay = "0";
            this.btnReSale.Location = new System.Drawing.Point(14, 12);
            this.btnReSale.Name = "btnReSale";
            this.btnReSale.Size = new System.Drawing.Size(105, 50);
            this.btnReSale.TabIndex = 40;
            this.btnReSale.TabStop = false;
            this.btnReSale.Text = "数据下载";
            this.btnReSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnReSale, "快捷键 Alt+R");
            this.btnReSale.Click += new System.EventHandler(this.btnReSale_Click);
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnSaleMan.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnSaleMan.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnSaleMan.ButtonText = "营业员(Y)";
            this.btnSaleMan.CornerRadius = 8;
            this.btnSaleMan.EnterColor = System.Drawing.Color.Green;
            this.btnSaleMan.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleMan.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSaleMan.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleMan.Grp = 2;
            this.btnSaleMan.HotKey = "";
            this.btnSaleMan.IsPay = "0";
            this.btnSaleMan.Location = new System.Drawing.Point(123, 12);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(105, 50);
            this.btnSaleMan.TabIndex = 39;
            this.btnSaleMan.TabStop = false;
            this.btnSaleMan.Tag = "A8";
            this.btnSaleMan.Text = "营业员";
            this.btnSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnSaleMan, "快捷键 Alt+Y");
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // btnLock
            // 
            this.btnLock.BorderColor = System.Drawing.Color.Transparent;
            this.btnLock.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLock.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnLock.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnLock.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnLock.ButtonText = "锁屏(L)";
            this.btnLock.CornerRadius = 8;
            this.btnLock.EnterColor = System.Drawing.Color.Green;
            this.btnLock.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLock.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLock.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLock.Grp = 2;
            this.btnLock.HotKey = "";
            this.btnLock.IsPay = "0";
            this.btnLock.Location = new System.Drawing.Point(234, 68);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(105, 50);
            this.btnLock.TabIndex = 43;
            this.btnLock.TabStop = false;
            this.btnLock.Text = "商品退货";
            this.btnLock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnLock, "快捷键 Alt+L");
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // btnOpenMgr
            // 
            this.btnOpenMgr.BorderColor = System.Drawing.Color.Transparent;
            this.btnOpenMgr.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOpenMgr.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnOpenMgr.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnOpenMgr.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnOpenMgr.ButtonText = "进入后台(P)";
            this.btnOpenMgr.CornerRadius = 8;
            this.btnOpenMgr.EnterColor = System.Drawing.Color.Green;
            this.btnOpenMgr.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenMgr.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOpenMgr.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenMgr.Grp = 2;
            this.btnOpenMgr.HotKey = "";
            this.btnOpenMgr.IsPay = "0";
            this.btnOpenMgr.Location = new System.Drawing.Point(123, 68);
            this.btnOpenMgr.Name = "btnOpenMgr";
            this.btnOpenMgr.Size = new System.Drawing.Size(105, 50);
            this.btnOpenMgr.TabIndex = 44;
            this.btnOpenMgr.TabStop = false;
            this.btnOpenMgr.Text = "修改密码";
            this.btnOpenMgr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnOpenMgr, "快捷键 Alt+P");
            this.btnOpenMgr.Click += new System.EventHandler(this.btnOpenMgr_Click);
            // 
            // btnLqPublic
            // 
            this.btnLqPublic.BorderColor = System.Drawing.Color.Transparent;
            this.btnLqPublic.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLqPublic.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnLqPublic.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnLqPublic.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnLqPublic.ButtonText = "礼券发行(1)";
            this.btnLqPublic.CornerRadius = 8;
            this.btnLqPublic.EnterColor = System.Drawing.Color.Green;
            this.btnLqPublic.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLqPublic.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLqPublic.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnLqPublic.Grp = 2;
            this.btnLqPublic.HotKey = "";
            this.btnLqPublic.IsPay = "0";
            this.btnLqPublic.Location = new System.Drawing.Point(345, 294);
            this.btnLqPublic.Name = "btnLqPublic";
            this.btnLqPublic.Size = new System.Drawing.Size(105, 50);
            this.btnLqPublic.TabIndex = 34;
            this.btnLqPublic.TabStop = false;
            this.btnLqPublic.Text = "取消";
            this.btnLqPublic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.btnLqPublic, "快捷键 Alt+1");
            this.btnLqPublic.Click += new System.EventHandler(this.btnLqPublic_Click);
            // 
            // FrmNewMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.ClientSize = new System.Drawing.Size(577, 415);
            this.Controls.Add(this.btnOpenMgr);
            this.Controls.Add(this.btnLock);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.btnReSale);
            this.Controls.Add(this.btnSaleMan);
            this.Controls.Add(this.btnDisCount);
            this.Controls.Add(this.btnDownLoad);
            this.Controls.Add(this.btnUpdata);
            this.Controls.Add(this.btnRemark);
            this.Controls.Add(this.btnLqPublic);
            this.Controls.Add(this.btnPrice);
            this.Controls.Add(this.btnChangeGoods);
            this.Controls.Add(this.btnPickUpGoods);
            this.Controls.Add(this.btnOrderGoods);
            this.Controls.Add(this.btnStorIns);
            this.Controls.Add(this.bntDealOffQue);
            this.Controls.Add(this.btnWeight);
            this.Controls.Add(this.btnLabel);
            this.Controls.Add(this.btnBarcode);
            this.Controls.Add(this.btnPanDian);
            this.Controls.Add(this.btnStorOut);
            this.Controls.Add(this.btnShopOrder);
            this.Controls.Add(this.btnShowItemInfo);
            this.Controls.Add(this.btnScoreExchange);
            this.Controls.Add(this.btnOpenMoneyBox);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRetGoods);
            this.Controls.Add(this.btnDealNow);
            this.Controls.Add(this.btnVipQuery);
            this.Controls.Add(this.btnStock);
            this.Controls.Add(this.btnSaleQuery);
            this.Name = "FrmNewMore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmMore";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMore_FormClosing);
            this.Load += new System.EventHandler(this.FrmMore_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMore_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenMoneyBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealNow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScoreExchange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowItemInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShopOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStorOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBarcode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPanDian)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntDealOffQue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStorIns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOrderGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPickUpGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdata)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleMan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLqPublic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.Bntex btnSaleQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnStock;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDealNow;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnVipQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnRetGoods;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnReturn;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOpenMoneyBox;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnScoreExchange;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnShowItemInfo;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnShopOrder;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnStorOut;
        private System.Windows.Forms.ToolTip toolTip1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnWeight;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnLabel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnBarcode;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPanDian;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntDealOffQue;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnStorIns;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOrderGoods;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPickUpGoods;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnChangeGoods;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPrice;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnLqPublic;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnRemark;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDownLoad;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnUpdata;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDisCount;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSetup;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnReSale;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSaleMan;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnLock;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOpenMgr;
    }
}
