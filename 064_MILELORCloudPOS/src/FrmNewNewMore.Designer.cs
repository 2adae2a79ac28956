using MILELOR.Cloud.POS.ControlEx;
namespace MILELOR.Cloud.POS
{
    partial class FrmNewNewMore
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.btnPrintZKM = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnVPayOrder = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnReSale = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSaleMan = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSetup = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnBarcode = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDealNow = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOpenMgr = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnLock = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnShopOrder = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnLabel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnStock = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSaleQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex5 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnShowItemInfo = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntDealOffQue = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnUpdata = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDownLoad = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnReturn = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnRetGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPanDian = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnScoreExchange = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnWeight = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnStorIns = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnStorOut = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOrderGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPickUpGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnChangeGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPrice = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNewGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDealDown = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPrintInvoiceQrCode = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntItemRemark = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPosMemo = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntlostNet = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnVipInfoDalnenia = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnBSFunc = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnbugInbound = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnBuyOutbound = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDayReport = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintZKM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVPayOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReSale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleMan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBarcode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealNow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShopOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowItemInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntDealOffQue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdata)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPanDian)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScoreExchange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStorIns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStorOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOrderGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPickUpGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintInvoiceQrCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntItemRemark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPosMemo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntlostNet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipInfoDalnenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBSFunc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnbugInbound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBuyOutbound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDayReport)).BeginInit();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.ColumnCount = 5;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.table.Controls.Add(this.btnDayReport, 1, 8);
            this.table.Controls.Add(this.btnPrintZKM, 0, 8);
            this.table.Controls.Add(this.btnVPayOrder, 0, 7);
            this.table.Controls.Add(this.btnReSale, 0, 0);
            this.table.Controls.Add(this.btnSaleMan, 1, 0);
            this.table.Controls.Add(this.bntex2, 2, 0);
            this.table.Controls.Add(this.btnSetup, 3, 0);
            this.table.Controls.Add(this.btnBarcode, 4, 0);
            this.table.Controls.Add(this.btnDealNow, 0, 1);
            this.table.Controls.Add(this.btnOpenMgr, 1, 1);
            this.table.Controls.Add(this.btnLock, 2, 1);
            this.table.Controls.Add(this.btnShopOrder, 3, 1);
            this.table.Controls.Add(this.btnLabel, 4, 1);
            this.table.Controls.Add(this.btnStock, 0, 2);
            this.table.Controls.Add(this.btnSaleQuery, 1, 2);
            this.table.Controls.Add(this.bntex5, 2, 2);
            this.table.Controls.Add(this.btnShowItemInfo, 3, 2);
            this.table.Controls.Add(this.bntDealOffQue, 4, 2);
            this.table.Controls.Add(this.btnUpdata, 0, 3);
            this.table.Controls.Add(this.btnDownLoad, 1, 3);
            this.table.Controls.Add(this.btnReturn, 2, 3);
            this.table.Controls.Add(this.btnRetGoods, 3, 3);
            this.table.Controls.Add(this.btnPanDian, 4, 3);
            this.table.Controls.Add(this.btnScoreExchange, 0, 4);
            this.table.Controls.Add(this.btnWeight, 1, 4);
            this.table.Controls.Add(this.btnStorIns, 2, 4);
            this.table.Controls.Add(this.btnStorOut, 3, 4);
            this.table.Controls.Add(this.btnOrderGoods, 4, 4);
            this.table.Controls.Add(this.btnPickUpGoods, 0, 5);
            this.table.Controls.Add(this.btnChangeGoods, 1, 5);
            this.table.Controls.Add(this.btnPrice, 2, 5);
            this.table.Controls.Add(this.btnNewGoods, 3, 5);
            this.table.Controls.Add(this.btnDealDown, 4, 5);
            this.table.Controls.Add(this.btnPrintInvoiceQrCode, 0, 6);
            this.table.Controls.Add(this.bntItemRemark, 1, 6);
            this.table.Controls.Add(this.btnPosMemo, 2, 6);
            this.table.Controls.Add(this.bntlostNet, 3, 6);
            this.table.Controls.Add(this.btnVipInfoDalnenia, 4, 6);
            this.table.Controls.Add(this.btnBSFunc, 0, 7);
            this.table.Controls.Add(this.btnClose, 1, 7);
            this.table.Controls.Add(this.btnbugInbound, 2, 7);
            this.table.Controls.Add(this.btnBuyOutbound, 3, 7);
            this.table.Location = new System.Drawing.Point(9, 12);
            this.table.Name = "table";
            this.table.RowCount = 9;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.12F));
            this.table.Size = new System.Drawing.Size(531, 484);
            this.table.TabIndex = 0;
            // 
            // btnPrintZKM
            // 
            this.btnPrintZKM.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrintZKM.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintZKM.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnPrintZKM.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnPrintZKM.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnPrintZKM.ButtonText = "折扣码打印(H)";
            this.btnPrintZKM.CornerRadius = 8;
            this.btnPrintZKM.EnterColor = System.Drawing.Color.Green;
            this.btnPrintZKM.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPrintZKM.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnPrintZKM.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPrintZKM.Grp = 2;
            this.btnPrintZKM.IsPay = "0";
            this.btnPrintZKM.Location = new System.Drawing.Point(3, 427);
            this.btnPrintZKM.Name = "btnPrintZKM";
            this.btnPrintZKM.Size = new System.Drawing.Size(100, 45);
            this.btnPrintZKM.TabIndex = 82;
            this.btnPrintZKM.TabStop = false;
            this.btnPrintZKM.Text = "取消";
            this.btnPrintZKM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintZKM.Click += new System.EventHandler(this.btnPrintZKM_Click);
            // 
            // btnVPayOrder
            // 
            this.btnVPayOrder.BorderColor = System.Drawing.Color.Transparent;
            this.btnVPayOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVPayOrder.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnVPayOrder.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnVPayOrder.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnVPayOrder.ButtonText = "威支付查询(G)";
            this.btnVPayOrder.CornerRadius = 8;
            this.btnVPayOrder.EnterColor = System.Drawing.Color.Green;
            this.btnVPayOrder.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnVPayOrder.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnVPayOrder.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnVPayOrder.Grp = 2;
            this.btnVPayOrder.IsPay = "0";
            this.btnVPayOrder.Location = new System.Drawing.Point(109, 374);
            this.btnVPayOrder.Name = "btnVPayOrder";
            this.btnVPayOrder.Size = new System.Drawing.Size(100, 45);
            this.btnVPayOrder.TabIndex = 81;
            this.btnVPayOrder.TabStop = false;
            this.btnVPayOrder.Text = "取消";
            this.btnVPayOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVPayOrder.Click += new System.EventHandler(this.btnVPayOrder_Click);
            // 
            // btnReSale
            // 
            this.btnReSale.BorderColor = System.Drawing.Color.Transparent;
            this.btnReSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReSale.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnReSale.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnReSale.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnReSale.ButtonText = "重新开单(R)";
            this.btnReSale.CornerRadius = 8;
            this.btnReSale.EnterColor = System.Drawing.Color.Green;
            this.btnReSale.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnReSale.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnReSale.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnReSale.Grp = 2;
            this.btnReSale.IsPay = "0";
            this.btnReSale.Location = new System.Drawing.Point(3, 3);
            this.btnReSale.Name = "btnReSale";
            this.btnReSale.Size = new System.Drawing.Size(100, 45);
            this.btnReSale.TabIndex = 78;
            this.btnReSale.TabStop = false;
            this.btnReSale.Text = "数据下载";
            this.btnReSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReSale.Click += new System.EventHandler(this.btnReSale_Click);
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnSaleMan.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnSaleMan.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnSaleMan.ButtonText = "营业员(Y)";
            this.btnSaleMan.CornerRadius = 8;
            this.btnSaleMan.EnterColor = System.Drawing.Color.Green;
            this.btnSaleMan.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnSaleMan.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnSaleMan.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnSaleMan.Grp = 2;
            this.btnSaleMan.IsPay = "0";
            this.btnSaleMan.Location = new System.Drawing.Point(109, 3);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(100, 45);
            this.btnSaleMan.TabIndex = 77;
            this.btnSaleMan.TabStop = false;
            this.btnSaleMan.Tag = "A8";
            this.btnSaleMan.Text = "营业员";
            this.btnSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // bntex2
            // 
            this.bntex2.BorderColor = System.Drawing.Color.Transparent;
            this.bntex2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.bntex2.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.bntex2.ButtonLostColor = System.Drawing.Color.Gray;
            this.bntex2.ButtonText = "开钱箱(X)";
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = System.Drawing.Color.Green;
            this.bntex2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.bntex2.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.bntex2.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.bntex2.Grp = 2;
            this.bntex2.IsPay = "0";
            this.bntex2.Location = new System.Drawing.Point(215, 3);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new System.Drawing.Size(100, 45);
            this.bntex2.TabIndex = 76;
            this.bntex2.TabStop = false;
            this.bntex2.Tag = "AB";
            this.bntex2.Text = "商品退货";
            this.bntex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex2.Click += new System.EventHandler(this.bntex2_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.BorderColor = System.Drawing.Color.Transparent;
            this.btnSetup.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSetup.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnSetup.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnSetup.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnSetup.ButtonText = "参数设置(H)";
            this.btnSetup.CornerRadius = 8;
            this.btnSetup.EnterColor = System.Drawing.Color.Green;
            this.btnSetup.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnSetup.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnSetup.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnSetup.Grp = 2;
            this.btnSetup.IsPay = "0";
            this.btnSetup.Location = new System.Drawing.Point(321, 3);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(100, 45);
            this.btnSetup.TabIndex = 75;
            this.btnSetup.TabStop = false;
            this.btnSetup.Tag = "A4";
            this.btnSetup.Text = "参数设置";
            this.btnSetup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnBarcode
            // 
            this.btnBarcode.BorderColor = System.Drawing.Color.Transparent;
            this.btnBarcode.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBarcode.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnBarcode.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnBarcode.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnBarcode.ButtonText = "条码设计打印(E)";
            this.btnBarcode.CornerRadius = 8;
            this.btnBarcode.EnterColor = System.Drawing.Color.Green;
            this.btnBarcode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnBarcode.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnBarcode.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnBarcode.Grp = 2;
            this.btnBarcode.IsPay = "0";
            this.btnBarcode.Location = new System.Drawing.Point(427, 3);
            this.btnBarcode.Name = "btnBarcode";
            this.btnBarcode.Size = new System.Drawing.Size(100, 45);
            this.btnBarcode.TabIndex = 74;
            this.btnBarcode.TabStop = false;
            this.btnBarcode.Text = "取消";
            this.btnBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBarcode.Click += new System.EventHandler(this.btnBarcode_Click);
            // 
            // btnDealNow
            // 
            this.btnDealNow.BorderColor = System.Drawing.Color.Transparent;
            this.btnDealNow.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealNow.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnDealNow.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnDealNow.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnDealNow.ButtonText = "当  班(N)";
            this.btnDealNow.CornerRadius = 8;
            this.btnDealNow.EnterColor = System.Drawing.Color.Green;
            this.btnDealNow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnDealNow.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnDealNow.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnDealNow.Grp = 2;
            this.btnDealNow.IsPay = "0";
            this.btnDealNow.Location = new System.Drawing.Point(3, 56);
            this.btnDealNow.Name = "btnDealNow";
            this.btnDealNow.Size = new System.Drawing.Size(100, 45);
            this.btnDealNow.TabIndex = 73;
            this.btnDealNow.TabStop = false;
            this.btnDealNow.Tag = "A3";
            this.btnDealNow.Text = "收银对账";
            this.btnDealNow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealNow.Click += new System.EventHandler(this.btnDealNow_Click);
            // 
            // btnOpenMgr
            // 
            this.btnOpenMgr.BorderColor = System.Drawing.Color.Transparent;
            this.btnOpenMgr.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOpenMgr.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnOpenMgr.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnOpenMgr.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnOpenMgr.ButtonText = "进入后台(P)";
            this.btnOpenMgr.CornerRadius = 8;
            this.btnOpenMgr.EnterColor = System.Drawing.Color.Green;
            this.btnOpenMgr.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnOpenMgr.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnOpenMgr.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnOpenMgr.Grp = 2;
            this.btnOpenMgr.IsPay = "0";
            this.btnOpenMgr.Location = new System.Drawing.Point(109, 56);
            this.btnOpenMgr.Name = "btnOpenMgr";
            this.btnOpenMgr.Size = new System.Drawing.Size(100, 45);
            this.btnOpenMgr.TabIndex = 72;
            this.btnOpenMgr.TabStop = false;
            this.btnOpenMgr.Text = "修改密码";
            this.btnOpenMgr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenMgr.Click += new System.EventHandler(this.btnOpenMgr_Click);
            // 
            // btnLock
            // 
            this.btnLock.BorderColor = System.Drawing.Color.Transparent;
            this.btnLock.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLock.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnLock.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnLock.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnLock.ButtonText = "锁屏(L)";
            this.btnLock.CornerRadius = 8;
            this.btnLock.EnterColor = System.Drawing.Color.Green;
            this.btnLock.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnLock.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnLock.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnLock.Grp = 2;
            this.btnLock.IsPay = "0";
            this.btnLock.Location = new System.Drawing.Point(215, 56);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(100, 45);
            this.btnLock.TabIndex = 71;
            this.btnLock.TabStop = false;
            this.btnLock.Text = "商品退货";
            this.btnLock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // btnShopOrder
            // 
            this.btnShopOrder.BorderColor = System.Drawing.Color.Transparent;
            this.btnShopOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnShopOrder.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnShopOrder.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnShopOrder.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnShopOrder.ButtonText = "商城订单(W)";
            this.btnShopOrder.CornerRadius = 8;
            this.btnShopOrder.EnterColor = System.Drawing.Color.Green;
            this.btnShopOrder.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnShopOrder.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnShopOrder.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnShopOrder.Grp = 2;
            this.btnShopOrder.IsPay = "0";
            this.btnShopOrder.Location = new System.Drawing.Point(321, 56);
            this.btnShopOrder.Name = "btnShopOrder";
            this.btnShopOrder.Size = new System.Drawing.Size(100, 45);
            this.btnShopOrder.TabIndex = 70;
            this.btnShopOrder.TabStop = false;
            this.btnShopOrder.Text = "商品退货";
            this.btnShopOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnShopOrder.Click += new System.EventHandler(this.btnShopOrder_Click);
            // 
            // btnLabel
            // 
            this.btnLabel.BorderColor = System.Drawing.Color.Transparent;
            this.btnLabel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLabel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnLabel.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnLabel.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnLabel.ButtonText = "标签设计打印(F)";
            this.btnLabel.CornerRadius = 8;
            this.btnLabel.EnterColor = System.Drawing.Color.Green;
            this.btnLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnLabel.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnLabel.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnLabel.Grp = 2;
            this.btnLabel.IsPay = "0";
            this.btnLabel.Location = new System.Drawing.Point(427, 56);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Size = new System.Drawing.Size(100, 45);
            this.btnLabel.TabIndex = 69;
            this.btnLabel.TabStop = false;
            this.btnLabel.Text = "取消";
            this.btnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            // 
            // btnStock
            // 
            this.btnStock.BorderColor = System.Drawing.Color.Transparent;
            this.btnStock.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStock.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnStock.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnStock.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnStock.ButtonText = "库存查询(T)";
            this.btnStock.CornerRadius = 8;
            this.btnStock.EnterColor = System.Drawing.Color.Green;
            this.btnStock.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnStock.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnStock.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnStock.Grp = 2;
            this.btnStock.IsPay = "0";
            this.btnStock.Location = new System.Drawing.Point(3, 109);
            this.btnStock.Name = "btnStock";
            this.btnStock.Size = new System.Drawing.Size(100, 45);
            this.btnStock.TabIndex = 68;
            this.btnStock.TabStop = false;
            this.btnStock.Tag = "AF";
            this.btnStock.Text = "库存查询";
            this.btnStock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStock.Click += new System.EventHandler(this.btnStock_Click);
            // 
            // btnSaleQuery
            // 
            this.btnSaleQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaleQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnSaleQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnSaleQuery.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnSaleQuery.ButtonText = "销售查询(Q)";
            this.btnSaleQuery.CornerRadius = 8;
            this.btnSaleQuery.EnterColor = System.Drawing.Color.Green;
            this.btnSaleQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnSaleQuery.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnSaleQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnSaleQuery.Grp = 2;
            this.btnSaleQuery.IsPay = "0";
            this.btnSaleQuery.Location = new System.Drawing.Point(109, 109);
            this.btnSaleQuery.Name = "btnSaleQuery";
            this.btnSaleQuery.Size = new System.Drawing.Size(100, 45);
            this.btnSaleQuery.TabIndex = 67;
            this.btnSaleQuery.TabStop = false;
            this.btnSaleQuery.Tag = "A5";
            this.btnSaleQuery.Text = "交易查询";
            this.btnSaleQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleQuery.Click += new System.EventHandler(this.btnSaleQuery_Click);
            // 
            // bntex5
            // 
            this.bntex5.BorderColor = System.Drawing.Color.Transparent;
            this.bntex5.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex5.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.bntex5.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.bntex5.ButtonLostColor = System.Drawing.Color.Gray;
            this.bntex5.ButtonText = "会员查询(V)";
            this.bntex5.CornerRadius = 8;
            this.bntex5.EnterColor = System.Drawing.Color.Green;
            this.bntex5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.bntex5.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.bntex5.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.bntex5.Grp = 2;
            this.bntex5.IsPay = "0";
            this.bntex5.Location = new System.Drawing.Point(215, 109);
            this.bntex5.Name = "bntex5";
            this.bntex5.Size = new System.Drawing.Size(100, 45);
            this.bntex5.TabIndex = 66;
            this.bntex5.TabStop = false;
            this.bntex5.Tag = "A6";
            this.bntex5.Text = "商品退货";
            this.bntex5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex5.Click += new System.EventHandler(this.bntex5_Click);
            // 
            // btnShowItemInfo
            // 
            this.btnShowItemInfo.BorderColor = System.Drawing.Color.Transparent;
            this.btnShowItemInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnShowItemInfo.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnShowItemInfo.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnShowItemInfo.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnShowItemInfo.ButtonText = "查看商品(I)";
            this.btnShowItemInfo.CornerRadius = 8;
            this.btnShowItemInfo.EnterColor = System.Drawing.Color.Green;
            this.btnShowItemInfo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnShowItemInfo.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnShowItemInfo.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnShowItemInfo.Grp = 2;
            this.btnShowItemInfo.IsPay = "0";
            this.btnShowItemInfo.Location = new System.Drawing.Point(321, 109);
            this.btnShowItemInfo.Name = "btnShowItemInfo";
            this.btnShowItemInfo.Size = new System.Drawing.Size(100, 45);
            this.btnShowItemInfo.TabIndex = 65;
            this.btnShowItemInfo.TabStop = false;
            this.btnShowItemInfo.Tag = "A4";
            this.btnShowItemInfo.Text = "参数设置";
            this.btnShowItemInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnShowItemInfo.Click += new System.EventHandler(this.btnShowItemInfo_Click);
            // 
            // bntDealOffQue
            // 
            this.bntDealOffQue.BorderColor = System.Drawing.Color.Transparent;
            this.bntDealOffQue.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntDealOffQue.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.bntDealOffQue.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.bntDealOffQue.ButtonLostColor = System.Drawing.Color.Gray;
            this.bntDealOffQue.ButtonText = "交班查询(J)";
            this.bntDealOffQue.CornerRadius = 8;
            this.bntDealOffQue.EnterColor = System.Drawing.Color.Green;
            this.bntDealOffQue.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.bntDealOffQue.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.bntDealOffQue.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.bntDealOffQue.Grp = 2;
            this.bntDealOffQue.IsPay = "0";
            this.bntDealOffQue.Location = new System.Drawing.Point(427, 109);
            this.bntDealOffQue.Name = "bntDealOffQue";
            this.bntDealOffQue.Size = new System.Drawing.Size(100, 45);
            this.bntDealOffQue.TabIndex = 64;
            this.bntDealOffQue.TabStop = false;
            this.bntDealOffQue.Tag = "A4";
            this.bntDealOffQue.Text = "参数设置";
            this.bntDealOffQue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntDealOffQue.Click += new System.EventHandler(this.bntDealOffQue_Click);
            // 
            // btnUpdata
            // 
            this.btnUpdata.BorderColor = System.Drawing.Color.Transparent;
            this.btnUpdata.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpdata.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnUpdata.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnUpdata.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnUpdata.ButtonText = "上传数据(U)";
            this.btnUpdata.CornerRadius = 8;
            this.btnUpdata.EnterColor = System.Drawing.Color.Green;
            this.btnUpdata.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnUpdata.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnUpdata.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnUpdata.Grp = 2;
            this.btnUpdata.IsPay = "0";
            this.btnUpdata.Location = new System.Drawing.Point(3, 162);
            this.btnUpdata.Name = "btnUpdata";
            this.btnUpdata.Size = new System.Drawing.Size(100, 45);
            this.btnUpdata.TabIndex = 63;
            this.btnUpdata.TabStop = false;
            this.btnUpdata.Text = "修改密码";
            this.btnUpdata.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdata.Click += new System.EventHandler(this.btnUpdata_Click);
            // 
            // btnDownLoad
            // 
            this.btnDownLoad.BorderColor = System.Drawing.Color.Transparent;
            this.btnDownLoad.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDownLoad.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnDownLoad.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnDownLoad.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnDownLoad.ButtonText = "下载数据(D)";
            this.btnDownLoad.CornerRadius = 8;
            this.btnDownLoad.EnterColor = System.Drawing.Color.Green;
            this.btnDownLoad.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnDownLoad.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnDownLoad.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnDownLoad.Grp = 2;
            this.btnDownLoad.IsPay = "0";
            this.btnDownLoad.Location = new System.Drawing.Point(109, 162);
            this.btnDownLoad.Name = "btnDownLoad";
            this.btnDownLoad.Size = new System.Drawing.Size(100, 45);
            this.btnDownLoad.TabIndex = 62;
            this.btnDownLoad.TabStop = false;
            this.btnDownLoad.Text = "账号绑定";
            this.btnDownLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDownLoad.Click += new System.EventHandler(this.btnDownLoad_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.BorderColor = System.Drawing.Color.Transparent;
            this.btnReturn.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReturn.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnReturn.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnReturn.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnReturn.ButtonText = "商品退货(S)";
            this.btnReturn.CornerRadius = 8;
            this.btnReturn.EnterColor = System.Drawing.Color.Green;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnReturn.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnReturn.Grp = 2;
            this.btnReturn.IsPay = "0";
            this.btnReturn.Location = new System.Drawing.Point(215, 162);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(100, 45);
            this.btnReturn.TabIndex = 61;
            this.btnReturn.TabStop = false;
            this.btnReturn.Tag = "AD";
            this.btnReturn.Text = "参数设置";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnRetGoods
            // 
            this.btnRetGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnRetGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRetGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnRetGoods.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnRetGoods.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnRetGoods.ButtonText = "按单退货(M)";
            this.btnRetGoods.CornerRadius = 8;
            this.btnRetGoods.EnterColor = System.Drawing.Color.Green;
            this.btnRetGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnRetGoods.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnRetGoods.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnRetGoods.Grp = 2;
            this.btnRetGoods.IsPay = "0";
            this.btnRetGoods.Location = new System.Drawing.Point(321, 162);
            this.btnRetGoods.Name = "btnRetGoods";
            this.btnRetGoods.Size = new System.Drawing.Size(100, 45);
            this.btnRetGoods.TabIndex = 60;
            this.btnRetGoods.TabStop = false;
            this.btnRetGoods.Tag = "AD";
            this.btnRetGoods.Text = "数据上传";
            this.btnRetGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRetGoods.Click += new System.EventHandler(this.btnRetGoods_Click);
            // 
            // btnPanDian
            // 
            this.btnPanDian.BorderColor = System.Drawing.Color.Transparent;
            this.btnPanDian.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPanDian.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnPanDian.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnPanDian.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnPanDian.ButtonText = "盘点机上传或下发(C)";
            this.btnPanDian.CornerRadius = 8;
            this.btnPanDian.EnterColor = System.Drawing.Color.Green;
            this.btnPanDian.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPanDian.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnPanDian.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPanDian.Grp = 2;
            this.btnPanDian.IsPay = "0";
            this.btnPanDian.Location = new System.Drawing.Point(427, 162);
            this.btnPanDian.Name = "btnPanDian";
            this.btnPanDian.Size = new System.Drawing.Size(100, 45);
            this.btnPanDian.TabIndex = 59;
            this.btnPanDian.TabStop = false;
            this.btnPanDian.Text = "取消";
            this.btnPanDian.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPanDian.Click += new System.EventHandler(this.btnPanDian_Click);
            // 
            // btnScoreExchange
            // 
            this.btnScoreExchange.BorderColor = System.Drawing.Color.Transparent;
            this.btnScoreExchange.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnScoreExchange.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnScoreExchange.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnScoreExchange.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnScoreExchange.ButtonText = "积分兑换(K)";
            this.btnScoreExchange.CornerRadius = 8;
            this.btnScoreExchange.EnterColor = System.Drawing.Color.Green;
            this.btnScoreExchange.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnScoreExchange.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnScoreExchange.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnScoreExchange.Grp = 2;
            this.btnScoreExchange.IsPay = "0";
            this.btnScoreExchange.Location = new System.Drawing.Point(3, 215);
            this.btnScoreExchange.Name = "btnScoreExchange";
            this.btnScoreExchange.Size = new System.Drawing.Size(100, 45);
            this.btnScoreExchange.TabIndex = 58;
            this.btnScoreExchange.TabStop = false;
            this.btnScoreExchange.Text = "取消";
            this.btnScoreExchange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScoreExchange.Click += new System.EventHandler(this.btnScoreExchange_Click);
            // 
            // btnWeight
            // 
            this.btnWeight.BorderColor = System.Drawing.Color.Transparent;
            this.btnWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWeight.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnWeight.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnWeight.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnWeight.ButtonText = "条码标签秤设置(G)";
            this.btnWeight.CornerRadius = 8;
            this.btnWeight.EnterColor = System.Drawing.Color.Green;
            this.btnWeight.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnWeight.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnWeight.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnWeight.Grp = 2;
            this.btnWeight.IsPay = "0";
            this.btnWeight.Location = new System.Drawing.Point(109, 215);
            this.btnWeight.Name = "btnWeight";
            this.btnWeight.Size = new System.Drawing.Size(100, 45);
            this.btnWeight.TabIndex = 57;
            this.btnWeight.TabStop = false;
            this.btnWeight.Text = "取消";
            this.btnWeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnWeight.Click += new System.EventHandler(this.btnWeight_Click);
            // 
            // btnStorIns
            // 
            this.btnStorIns.BorderColor = System.Drawing.Color.Transparent;
            this.btnStorIns.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStorIns.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnStorIns.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnStorIns.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnStorIns.ButtonText = "商品暂存(O)";
            this.btnStorIns.CornerRadius = 8;
            this.btnStorIns.EnterColor = System.Drawing.Color.Green;
            this.btnStorIns.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnStorIns.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnStorIns.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnStorIns.Grp = 2;
            this.btnStorIns.IsPay = "0";
            this.btnStorIns.Location = new System.Drawing.Point(215, 215);
            this.btnStorIns.Name = "btnStorIns";
            this.btnStorIns.Size = new System.Drawing.Size(100, 45);
            this.btnStorIns.TabIndex = 56;
            this.btnStorIns.TabStop = false;
            this.btnStorIns.Tag = "AZ";
            this.btnStorIns.Text = "取消";
            this.btnStorIns.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStorIns.Click += new System.EventHandler(this.btnStorIns_Click);
            // 
            // btnStorOut
            // 
            this.btnStorOut.BorderColor = System.Drawing.Color.Transparent;
            this.btnStorOut.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStorOut.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnStorOut.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnStorOut.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnStorOut.ButtonText = "商品取货(B)";
            this.btnStorOut.CornerRadius = 8;
            this.btnStorOut.EnterColor = System.Drawing.Color.Green;
            this.btnStorOut.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnStorOut.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnStorOut.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnStorOut.Grp = 2;
            this.btnStorOut.IsPay = "0";
            this.btnStorOut.Location = new System.Drawing.Point(321, 215);
            this.btnStorOut.Name = "btnStorOut";
            this.btnStorOut.Size = new System.Drawing.Size(100, 45);
            this.btnStorOut.TabIndex = 55;
            this.btnStorOut.TabStop = false;
            this.btnStorOut.Tag = "AX";
            this.btnStorOut.Text = "取消";
            this.btnStorOut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStorOut.Click += new System.EventHandler(this.btnStorOut_Click);
            // 
            // btnOrderGoods
            // 
            this.btnOrderGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnOrderGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOrderGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnOrderGoods.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnOrderGoods.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnOrderGoods.ButtonText = "客户订货(↑)";
            this.btnOrderGoods.CornerRadius = 8;
            this.btnOrderGoods.EnterColor = System.Drawing.Color.Green;
            this.btnOrderGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnOrderGoods.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnOrderGoods.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnOrderGoods.Grp = 2;
            this.btnOrderGoods.IsPay = "0";
            this.btnOrderGoods.Location = new System.Drawing.Point(427, 215);
            this.btnOrderGoods.Name = "btnOrderGoods";
            this.btnOrderGoods.Size = new System.Drawing.Size(100, 45);
            this.btnOrderGoods.TabIndex = 54;
            this.btnOrderGoods.TabStop = false;
            this.btnOrderGoods.Text = "取消";
            this.btnOrderGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOrderGoods.Click += new System.EventHandler(this.btnOrderGoods_Click);
            // 
            // btnPickUpGoods
            // 
            this.btnPickUpGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnPickUpGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPickUpGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnPickUpGoods.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnPickUpGoods.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnPickUpGoods.ButtonText = "客户取货(↓)";
            this.btnPickUpGoods.CornerRadius = 8;
            this.btnPickUpGoods.EnterColor = System.Drawing.Color.Green;
            this.btnPickUpGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPickUpGoods.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnPickUpGoods.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPickUpGoods.Grp = 2;
            this.btnPickUpGoods.IsPay = "0";
            this.btnPickUpGoods.Location = new System.Drawing.Point(3, 268);
            this.btnPickUpGoods.Name = "btnPickUpGoods";
            this.btnPickUpGoods.Size = new System.Drawing.Size(100, 45);
            this.btnPickUpGoods.TabIndex = 53;
            this.btnPickUpGoods.TabStop = false;
            this.btnPickUpGoods.Text = "取消";
            this.btnPickUpGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPickUpGoods.Click += new System.EventHandler(this.btnPickUpGoods_Click);
            // 
            // btnChangeGoods
            // 
            this.btnChangeGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnChangeGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnChangeGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnChangeGoods.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnChangeGoods.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnChangeGoods.ButtonText = "客户换购(A)";
            this.btnChangeGoods.CornerRadius = 8;
            this.btnChangeGoods.EnterColor = System.Drawing.Color.Green;
            this.btnChangeGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnChangeGoods.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnChangeGoods.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnChangeGoods.Grp = 2;
            this.btnChangeGoods.IsPay = "0";
            this.btnChangeGoods.Location = new System.Drawing.Point(109, 268);
            this.btnChangeGoods.Name = "btnChangeGoods";
            this.btnChangeGoods.Size = new System.Drawing.Size(100, 45);
            this.btnChangeGoods.TabIndex = 52;
            this.btnChangeGoods.TabStop = false;
            this.btnChangeGoods.Text = "取消";
            this.btnChangeGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChangeGoods.Click += new System.EventHandler(this.btnChangeGoods_Click);
            // 
            // btnPrice
            // 
            this.btnPrice.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrice.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnPrice.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnPrice.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnPrice.ButtonText = "商品调价(/)";
            this.btnPrice.CornerRadius = 8;
            this.btnPrice.EnterColor = System.Drawing.Color.Green;
            this.btnPrice.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPrice.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnPrice.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPrice.Grp = 2;
            this.btnPrice.IsPay = "0";
            this.btnPrice.Location = new System.Drawing.Point(215, 268);
            this.btnPrice.Name = "btnPrice";
            this.btnPrice.Size = new System.Drawing.Size(100, 45);
            this.btnPrice.TabIndex = 51;
            this.btnPrice.TabStop = false;
            this.btnPrice.Text = "取消";
            this.btnPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrice.Click += new System.EventHandler(this.btnPrice_Click);
            // 
            // btnNewGoods
            // 
            this.btnNewGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnNewGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNewGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnNewGoods.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnNewGoods.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnNewGoods.ButtonText = "新建商品(Insert)";
            this.btnNewGoods.CornerRadius = 8;
            this.btnNewGoods.EnterColor = System.Drawing.Color.Green;
            this.btnNewGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnNewGoods.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnNewGoods.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnNewGoods.Grp = 2;
            this.btnNewGoods.IsPay = "0";
            this.btnNewGoods.Location = new System.Drawing.Point(321, 268);
            this.btnNewGoods.Name = "btnNewGoods";
            this.btnNewGoods.Size = new System.Drawing.Size(100, 45);
            this.btnNewGoods.TabIndex = 50;
            this.btnNewGoods.TabStop = false;
            this.btnNewGoods.Text = "取消";
            this.btnNewGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewGoods.Click += new System.EventHandler(this.btnNewGoods_Click);
            // 
            // btnDealDown
            // 
            this.btnDealDown.BorderColor = System.Drawing.Color.Transparent;
            this.btnDealDown.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealDown.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnDealDown.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnDealDown.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnDealDown.ButtonText = "远程交班(/)";
            this.btnDealDown.CornerRadius = 8;
            this.btnDealDown.EnterColor = System.Drawing.Color.Green;
            this.btnDealDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnDealDown.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnDealDown.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnDealDown.Grp = 2;
            this.btnDealDown.IsPay = "0";
            this.btnDealDown.Location = new System.Drawing.Point(427, 268);
            this.btnDealDown.Name = "btnDealDown";
            this.btnDealDown.Size = new System.Drawing.Size(100, 45);
            this.btnDealDown.TabIndex = 49;
            this.btnDealDown.TabStop = false;
            this.btnDealDown.Text = "取消";
            this.btnDealDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealDown.Click += new System.EventHandler(this.btnDealDown_Click);
            // 
            // btnPrintInvoiceQrCode
            // 
            this.btnPrintInvoiceQrCode.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrintInvoiceQrCode.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintInvoiceQrCode.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnPrintInvoiceQrCode.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnPrintInvoiceQrCode.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnPrintInvoiceQrCode.ButtonText = "打印发票(R)";
            this.btnPrintInvoiceQrCode.CornerRadius = 8;
            this.btnPrintInvoiceQrCode.EnterColor = System.Drawing.Color.Green;
            this.btnPrintInvoiceQrCode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPrintInvoiceQrCode.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnPrintInvoiceQrCode.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPrintInvoiceQrCode.Grp = 2;
            this.btnPrintInvoiceQrCode.IsPay = "0";
            this.btnPrintInvoiceQrCode.Location = new System.Drawing.Point(3, 321);
            this.btnPrintInvoiceQrCode.Name = "btnPrintInvoiceQrCode";
            this.btnPrintInvoiceQrCode.Size = new System.Drawing.Size(100, 45);
            this.btnPrintInvoiceQrCode.TabIndex = 48;
            this.btnPrintInvoiceQrCode.TabStop = false;
            this.btnPrintInvoiceQrCode.Text = "取消";
            this.btnPrintInvoiceQrCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintInvoiceQrCode.Click += new System.EventHandler(this.btnPrintInvoiceQrCode_Click);
            // 
            // bntItemRemark
            // 
            this.bntItemRemark.BorderColor = System.Drawing.Color.Transparent;
            this.bntItemRemark.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntItemRemark.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.bntItemRemark.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.bntItemRemark.ButtonLostColor = System.Drawing.Color.Gray;
            this.bntItemRemark.ButtonText = "单品备注(B)";
            this.bntItemRemark.CornerRadius = 8;
            this.bntItemRemark.EnterColor = System.Drawing.Color.Green;
            this.bntItemRemark.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.bntItemRemark.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.bntItemRemark.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.bntItemRemark.Grp = 2;
            this.bntItemRemark.IsPay = "0";
            this.bntItemRemark.Location = new System.Drawing.Point(109, 321);
            this.bntItemRemark.Name = "bntItemRemark";
            this.bntItemRemark.Size = new System.Drawing.Size(100, 45);
            this.bntItemRemark.TabIndex = 46;
            this.bntItemRemark.TabStop = false;
            this.bntItemRemark.Text = "取消";
            this.bntItemRemark.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntItemRemark.Click += new System.EventHandler(this.bntItemRemark_Click);
            this.bntItemRemark.ChangeUICues += new System.Windows.Forms.UICuesEventHandler(this.bntItemRemark_ChangeUICues);
            // 
            // btnPosMemo
            // 
            this.btnPosMemo.BorderColor = System.Drawing.Color.Transparent;
            this.btnPosMemo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPosMemo.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnPosMemo.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnPosMemo.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnPosMemo.ButtonText = "整单备注(M)";
            this.btnPosMemo.CornerRadius = 8;
            this.btnPosMemo.EnterColor = System.Drawing.Color.Green;
            this.btnPosMemo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPosMemo.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnPosMemo.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnPosMemo.Grp = 2;
            this.btnPosMemo.IsPay = "0";
            this.btnPosMemo.Location = new System.Drawing.Point(215, 321);
            this.btnPosMemo.Name = "btnPosMemo";
            this.btnPosMemo.Size = new System.Drawing.Size(100, 45);
            this.btnPosMemo.TabIndex = 45;
            this.btnPosMemo.TabStop = false;
            this.btnPosMemo.Text = "取消";
            this.btnPosMemo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPosMemo.Click += new System.EventHandler(this.btnPosMemo_Click);
            // 
            // bntlostNet
            // 
            this.bntlostNet.BorderColor = System.Drawing.Color.Transparent;
            this.bntlostNet.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntlostNet.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.bntlostNet.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.bntlostNet.ButtonLostColor = System.Drawing.Color.Gray;
            this.bntlostNet.ButtonText = "断网模式(N)";
            this.bntlostNet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.bntlostNet.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.bntlostNet.CornerRadius = 8;
            this.bntlostNet.EnterColor = System.Drawing.Color.Green;
            this.bntlostNet.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.bntlostNet.Grp = 2;
            this.bntlostNet.IsPay = "0";
            this.bntlostNet.Location = new System.Drawing.Point(321, 321);
            this.bntlostNet.Name = "bntlostNet";
            this.bntlostNet.Size = new System.Drawing.Size(100, 45);
            this.bntlostNet.TabIndex = 44;
            this.bntlostNet.TabStop = false;
            this.bntlostNet.Text = "取消";
            this.bntlostNet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntlostNet.Click += new System.EventHandler(this.bntlostNet_Click);
            // 
            // btnVipInfoDalnenia
            // 
            this.btnVipInfoDalnenia.BorderColor = System.Drawing.Color.Transparent;
            this.btnVipInfoDalnenia.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipInfoDalnenia.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnVipInfoDalnenia.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnVipInfoDalnenia.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnVipInfoDalnenia.ButtonText = "【我店】会员(D)";
            this.btnVipInfoDalnenia.CornerRadius = 8;
            this.btnVipInfoDalnenia.EnterColor = System.Drawing.Color.Green;
            this.btnVipInfoDalnenia.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnVipInfoDalnenia.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnVipInfoDalnenia.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnVipInfoDalnenia.Grp = 2;
            this.btnVipInfoDalnenia.IsPay = "0";
            this.btnVipInfoDalnenia.Location = new System.Drawing.Point(427, 321);
            this.btnVipInfoDalnenia.Name = "btnVipInfoDalnenia";
            this.btnVipInfoDalnenia.Size = new System.Drawing.Size(100, 45);
            this.btnVipInfoDalnenia.TabIndex = 43;
            this.btnVipInfoDalnenia.TabStop = false;
            this.btnVipInfoDalnenia.Text = "取消";
            this.btnVipInfoDalnenia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipInfoDalnenia.Click += new System.EventHandler(this.btnVipInfoDalnenia_Click);
            // 
            // btnBSFunc
            // 
            this.btnBSFunc.BorderColor = System.Drawing.Color.Transparent;
            this.btnBSFunc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBSFunc.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnBSFunc.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnBSFunc.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnBSFunc.ButtonText = "后台业务(Q)";
            this.btnBSFunc.CornerRadius = 8;
            this.btnBSFunc.EnterColor = System.Drawing.Color.Green;
            this.btnBSFunc.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnBSFunc.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnBSFunc.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnBSFunc.Grp = 2;
            this.btnBSFunc.IsPay = "0";
            this.btnBSFunc.Location = new System.Drawing.Point(3, 374);
            this.btnBSFunc.Name = "btnBSFunc";
            this.btnBSFunc.Size = new System.Drawing.Size(100, 45);
            this.btnBSFunc.TabIndex = 42;
            this.btnBSFunc.TabStop = false;
            this.btnBSFunc.Text = "取消";
            this.btnBSFunc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBSFunc.Click += new System.EventHandler(this.btnBSFunc_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnClose.ButtonText = "返回(Esc)";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnClose.Grp = 2;
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(215, 374);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 45);
            this.btnClose.TabIndex = 12;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "取消";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnbugInbound
            // 
            this.btnbugInbound.BorderColor = System.Drawing.Color.Transparent;
            this.btnbugInbound.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnbugInbound.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnbugInbound.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnbugInbound.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnbugInbound.ButtonText = "采购入库(E)";
            this.btnbugInbound.CornerRadius = 8;
            this.btnbugInbound.EnterColor = System.Drawing.Color.Green;
            this.btnbugInbound.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnbugInbound.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnbugInbound.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnbugInbound.Grp = 2;
            this.btnbugInbound.IsPay = "0";
            this.btnbugInbound.Location = new System.Drawing.Point(321, 374);
            this.btnbugInbound.Name = "btnbugInbound";
            this.btnbugInbound.Size = new System.Drawing.Size(100, 45);
            this.btnbugInbound.TabIndex = 79;
            this.btnbugInbound.TabStop = false;
            this.btnbugInbound.Text = "取消";
            this.btnbugInbound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnbugInbound.Click += new System.EventHandler(this.btnbugInbound_Click);
            // 
            // btnBuyOutbound
            // 
            this.btnBuyOutbound.BorderColor = System.Drawing.Color.Transparent;
            this.btnBuyOutbound.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBuyOutbound.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnBuyOutbound.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnBuyOutbound.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnBuyOutbound.ButtonText = "采购退货(F)";
            this.btnBuyOutbound.CornerRadius = 8;
            this.btnBuyOutbound.EnterColor = System.Drawing.Color.Green;
            this.btnBuyOutbound.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnBuyOutbound.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnBuyOutbound.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnBuyOutbound.Grp = 2;
            this.btnBuyOutbound.IsPay = "0";
            this.btnBuyOutbound.Location = new System.Drawing.Point(427, 374);
            this.btnBuyOutbound.Name = "btnBuyOutbound";
            this.btnBuyOutbound.Size = new System.Drawing.Size(100, 45);
            this.btnBuyOutbound.TabIndex = 80;
            this.btnBuyOutbound.TabStop = false;
            this.btnBuyOutbound.Text = "取消";
            this.btnBuyOutbound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBuyOutbound.Click += new System.EventHandler(this.btnBuyOutbound_Click);
            // 
            // btnDayReport
            // 
            this.btnDayReport.BorderColor = System.Drawing.Color.Transparent;
            this.btnDayReport.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDayReport.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PictureButton;
            this.btnDayReport.ButtonGotColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (147)))), ((int) (((byte) (145)))));
            this.btnDayReport.ButtonLostColor = System.Drawing.Color.Gray;
            this.btnDayReport.ButtonText = "打印日结(I)";
            this.btnDayReport.CornerRadius = 8;
            this.btnDayReport.EnterColor = System.Drawing.Color.Green;
            this.btnDayReport.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnDayReport.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.btnDayReport.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.btnDayReport.Grp = 2;
            this.btnDayReport.IsPay = "0";
            this.btnDayReport.Location = new System.Drawing.Point(109, 427);
            this.btnDayReport.Name = "btnDayReport";
            this.btnDayReport.Size = new System.Drawing.Size(100, 45);
            this.btnDayReport.TabIndex = 83;
            this.btnDayReport.TabStop = false;
            this.btnDayReport.Text = "取消";
            this.btnDayReport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDayReport.Click += new System.EventHandler(this.btnDayReport_Click);
            // 
            // FrmNewNewMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (33)))), ((int) (((byte) (33)))), ((int) (((byte) (33)))));
            this.ClientSize = new System.Drawing.Size(542, 508);
            this.Controls.Add(this.table);
            this.Name = "FrmNewNewMore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmNewNewMore";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmNewNewMore_FormClosing);
            this.Load += new System.EventHandler(this.FrmNewNewMore_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmNewNewMore_KeyDown);
            this.table.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintZKM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVPayOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleMan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBarcode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealNow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShopOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowItemInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntDealOffQue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdata)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPanDian)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScoreExchange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStorIns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStorOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOrderGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPickUpGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintInvoiceQrCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntItemRemark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPosMemo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntlostNet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipInfoDalnenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBSFunc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnbugInbound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBuyOutbound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDayReport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel table;
        private Bntex btnClose;
        private Bntex btnBSFunc;
        private Bntex btnVipInfoDalnenia;
        private Bntex bntlostNet;
        private Bntex btnPosMemo;
        private Bntex bntItemRemark;
        private Bntex btnPrintInvoiceQrCode;
        private Bntex btnDealDown;
        private Bntex btnNewGoods;
        private Bntex btnPrice;
        private Bntex btnChangeGoods;
        private Bntex btnPickUpGoods;
        private Bntex btnOrderGoods;
        private Bntex btnStorOut;
        private Bntex btnStorIns;
        private Bntex btnWeight;
        private Bntex btnScoreExchange;
        private Bntex btnPanDian;
        private Bntex btnRetGoods;
        private Bntex btnReturn;
        private Bntex btnDownLoad;
        private Bntex btnUpdata;
        private Bntex bntDealOffQue;
        private Bntex btnShowItemInfo;
        private Bntex bntex5;
        private Bntex btnSaleQuery;
        private Bntex btnStock;
        private Bntex btnLabel;
        private Bntex btnShopOrder;
        private Bntex btnLock;
        private Bntex btnOpenMgr;
        private Bntex btnDealNow;
        private Bntex btnBarcode;
        private Bntex btnSetup;
        private Bntex bntex2;
        private Bntex btnSaleMan;
        private Bntex btnReSale;
        private Bntex btnbugInbound;
        private Bntex btnBuyOutbound;
        private Bntex btnVPayOrder;
        private Bntex btnPrintZKM;
        private Bntex btnDayReport;
    }
}
