namespace MILELOR.Cloud.POS
{
    partial class FrmMoreNew2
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

        private void InitializeComponent()
        {
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.btnDayReport = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnPrintZKM = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnVPayOrder = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnPosMemo = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnVipInfoDalneNia = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnBSFunc = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.bntlostNet = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnNewGoods = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnPrintInvoiceQrCode = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnDealDown = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnLqPublic = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnPrice = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnChange = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnPickUpGoods = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnOrderGoods = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnStorOut = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnStorIns = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnWeight = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnSoreExchange = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnPanDian = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnRetGoods = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnReturn = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnDownData = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnUpData = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnDealOffQue = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnShowItemInfo = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnVipQuery = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnSaleQuery = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnStock = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnLabel = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnOrderShop = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnLock = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnOpenMgr = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnDealNow = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnBarcode = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnSetup = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnCashbox = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnSaleMan = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.btnReSale = new MILELOR.Cloud.POS.ControlEx.BtnImage();
            this.table.SuspendLayout();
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
            this.table.Controls.Add(this.btnDayReport, 4, 7);
            this.table.Controls.Add(this.btnPrintZKM, 3, 7);
            this.table.Controls.Add(this.btnVPayOrder, 2, 7);
            this.table.Controls.Add(this.btnPosMemo, 1, 7);
            this.table.Controls.Add(this.btnVipInfoDalneNia, 0, 7);
            this.table.Controls.Add(this.btnClose, 4, 6);
            this.table.Controls.Add(this.btnBSFunc, 3, 6);
            this.table.Controls.Add(this.bntlostNet, 2, 6);
            this.table.Controls.Add(this.btnNewGoods, 1, 6);
            this.table.Controls.Add(this.btnPrintInvoiceQrCode, 0, 6);
            this.table.Controls.Add(this.btnDealDown, 4, 5);
            this.table.Controls.Add(this.btnLqPublic, 3, 5);
            this.table.Controls.Add(this.btnPrice, 2, 5);
            this.table.Controls.Add(this.btnChange, 1, 5);
            this.table.Controls.Add(this.btnPickUpGoods, 0, 5);
            this.table.Controls.Add(this.btnOrderGoods, 4, 4);
            this.table.Controls.Add(this.btnStorOut, 3, 4);
            this.table.Controls.Add(this.btnStorIns, 2, 4);
            this.table.Controls.Add(this.btnWeight, 1, 4);
            this.table.Controls.Add(this.btnSoreExchange, 0, 4);
            this.table.Controls.Add(this.btnPanDian, 4, 3);
            this.table.Controls.Add(this.btnRetGoods, 3, 3);
            this.table.Controls.Add(this.btnReturn, 2, 3);
            this.table.Controls.Add(this.btnDownData, 1, 3);
            this.table.Controls.Add(this.btnUpData, 0, 3);
            this.table.Controls.Add(this.btnDealOffQue, 4, 2);
            this.table.Controls.Add(this.btnShowItemInfo, 3, 2);
            this.table.Controls.Add(this.btnVipQuery, 2, 2);
            this.table.Controls.Add(this.btnSaleQuery, 1, 2);
            this.table.Controls.Add(this.btnStock, 0, 2);
            this.table.Controls.Add(this.btnLabel, 4, 1);
            this.table.Controls.Add(this.btnOrderShop, 3, 1);
            this.table.Controls.Add(this.btnLock, 2, 1);
            this.table.Controls.Add(this.btnOpenMgr, 1, 1);
            this.table.Controls.Add(this.btnDealNow, 0, 1);
            this.table.Controls.Add(this.btnBarcode, 4, 0);
            this.table.Controls.Add(this.btnSetup, 3, 0);
            this.table.Controls.Add(this.btnCashbox, 2, 0);
            this.table.Controls.Add(this.btnSaleMan, 1, 0);
            this.table.Controls.Add(this.btnReSale, 0, 0);
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Margin = new System.Windows.Forms.Padding(10, 18, 10, 18);
            this.table.Name = "table";
            this.table.Padding = new System.Windows.Forms.Padding(10);
            this.table.RowCount = 8;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.table.Size = new System.Drawing.Size(714, 492);
            this.table.TabIndex = 0;
            // 
            // btnDayReport
            // 
            this.btnDayReport.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnDayReport.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDayReport.ButtonText = "打印日结(I)";
            this.btnDayReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDayReport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDayReport.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDayReport.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnDayReport.Grp = 1;
            this.btnDayReport.Location = new System.Drawing.Point(562, 423);
            this.btnDayReport.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnDayReport.Margin = new System.Windows.Forms.Padding(0);
            this.btnDayReport.Name = "btnDayReport";
            this.btnDayReport.Size = new System.Drawing.Size(142, 59);
            this.btnDayReport.TabIndex = 42;
            this.btnDayReport.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnDayReport.Click += new System.EventHandler(this.btnDayReport_Click);
            // 
            // btnPrintZKM
            // 
            this.btnPrintZKM.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnPrintZKM.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintZKM.ButtonText = "折扣码打印(G)";
            this.btnPrintZKM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrintZKM.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintZKM.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPrintZKM.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnPrintZKM.Grp = 1;
            this.btnPrintZKM.Location = new System.Drawing.Point(424, 423);
            this.btnPrintZKM.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnPrintZKM.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrintZKM.Name = "btnPrintZKM";
            this.btnPrintZKM.Size = new System.Drawing.Size(138, 59);
            this.btnPrintZKM.TabIndex = 42;
            this.btnPrintZKM.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnPrintZKM.Click += new System.EventHandler(this.btnPrintZKM_Click);
            // 
            // btnVPayOrder
            // 
            this.btnVPayOrder.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnVPayOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVPayOrder.ButtonText = "威支付查询\r\n[G]";
            this.btnVPayOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnVPayOrder.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVPayOrder.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnVPayOrder.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnVPayOrder.Grp = 1;
            this.btnVPayOrder.Location = new System.Drawing.Point(286, 423);
            this.btnVPayOrder.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnVPayOrder.Margin = new System.Windows.Forms.Padding(0);
            this.btnVPayOrder.Name = "btnVPayOrder";
            this.btnVPayOrder.Size = new System.Drawing.Size(138, 59);
            this.btnVPayOrder.TabIndex = 41;
            this.btnVPayOrder.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnVPayOrder.Click += new System.EventHandler(this.btnVPayOrder_Click);
            this.btnVPayOrder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnVPayOrder_KeyDown);
            // 
            // btnPosMemo
            // 
            this.btnPosMemo.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnPosMemo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPosMemo.ButtonText = "整单备注[_M]";
            this.btnPosMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPosMemo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPosMemo.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPosMemo.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnPosMemo.Grp = 1;
            this.btnPosMemo.Location = new System.Drawing.Point(148, 423);
            this.btnPosMemo.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnPosMemo.Margin = new System.Windows.Forms.Padding(0);
            this.btnPosMemo.Name = "btnPosMemo";
            this.btnPosMemo.Size = new System.Drawing.Size(138, 59);
            this.btnPosMemo.TabIndex = 40;
            this.btnPosMemo.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnPosMemo.Click += new System.EventHandler(this.btnPosMemo_Click);
            this.btnPosMemo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnPosMemo_KeyDown);
            // 
            // btnVipInfoDalneNia
            // 
            this.btnVipInfoDalneNia.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnVipInfoDalneNia.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipInfoDalneNia.ButtonText = "【我店】会员[_D]";
            this.btnVipInfoDalneNia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnVipInfoDalneNia.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipInfoDalneNia.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnVipInfoDalneNia.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnVipInfoDalneNia.Grp = 1;
            this.btnVipInfoDalneNia.Location = new System.Drawing.Point(10, 423);
            this.btnVipInfoDalneNia.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnVipInfoDalneNia.Margin = new System.Windows.Forms.Padding(0);
            this.btnVipInfoDalneNia.Name = "btnVipInfoDalneNia";
            this.btnVipInfoDalneNia.Size = new System.Drawing.Size(138, 59);
            this.btnVipInfoDalneNia.TabIndex = 39;
            this.btnVipInfoDalneNia.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnVipInfoDalneNia.Click += new System.EventHandler(this.btnVipInfoDalneNia_Click);
            this.btnVipInfoDalneNia.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnVipInfoDalneNia_KeyDown);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "退 出[Esc]";
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnClose.Grp = 1;
            this.btnClose.Location = new System.Drawing.Point(562, 364);
            this.btnClose.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(142, 59);
            this.btnClose.TabIndex = 38;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnClose_KeyDown);
            // 
            // btnBSFunc
            // 
            this.btnBSFunc.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnBSFunc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBSFunc.ButtonText = "后台业务[_W]";
            this.btnBSFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBSFunc.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBSFunc.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnBSFunc.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnBSFunc.Grp = 1;
            this.btnBSFunc.Location = new System.Drawing.Point(424, 364);
            this.btnBSFunc.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnBSFunc.Margin = new System.Windows.Forms.Padding(0);
            this.btnBSFunc.Name = "btnBSFunc";
            this.btnBSFunc.Size = new System.Drawing.Size(138, 59);
            this.btnBSFunc.TabIndex = 37;
            this.btnBSFunc.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnBSFunc.Click += new System.EventHandler(this.btnBSFunc_Click);
            this.btnBSFunc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnBSFunc_KeyDown);
            // 
            // bntlostNet
            // 
            this.bntlostNet.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.bntlostNet.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntlostNet.ButtonText = "断网模式(N)";
            this.bntlostNet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bntlostNet.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntlostNet.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntlostNet.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.bntlostNet.Grp = 1;
            this.bntlostNet.Location = new System.Drawing.Point(286, 364);
            this.bntlostNet.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.bntlostNet.Margin = new System.Windows.Forms.Padding(0);
            this.bntlostNet.Name = "bntlostNet";
            this.bntlostNet.Size = new System.Drawing.Size(138, 59);
            this.bntlostNet.TabIndex = 36;
            this.bntlostNet.TextFont = new System.Drawing.Font("黑体", 11F);
            this.bntlostNet.Click += new System.EventHandler(this.bntlostNet_Click);
            this.bntlostNet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bntlostNet_KeyDown);
            // 
            // btnNewGoods
            // 
            this.btnNewGoods.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnNewGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNewGoods.ButtonText = "新建商品[_Insert]";
            this.btnNewGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNewGoods.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNewGoods.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNewGoods.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnNewGoods.Grp = 1;
            this.btnNewGoods.Location = new System.Drawing.Point(148, 364);
            this.btnNewGoods.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnNewGoods.Margin = new System.Windows.Forms.Padding(0);
            this.btnNewGoods.Name = "btnNewGoods";
            this.btnNewGoods.Size = new System.Drawing.Size(138, 59);
            this.btnNewGoods.TabIndex = 35;
            this.btnNewGoods.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnNewGoods.Click += new System.EventHandler(this.btnNewGoods_Click);
            this.btnNewGoods.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnNewGoods_KeyDown);
            // 
            // btnPrintInvoiceQrCode
            // 
            this.btnPrintInvoiceQrCode.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnPrintInvoiceQrCode.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintInvoiceQrCode.ButtonText = "打印发票[_R]";
            this.btnPrintInvoiceQrCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrintInvoiceQrCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintInvoiceQrCode.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPrintInvoiceQrCode.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnPrintInvoiceQrCode.Grp = 1;
            this.btnPrintInvoiceQrCode.Location = new System.Drawing.Point(10, 364);
            this.btnPrintInvoiceQrCode.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnPrintInvoiceQrCode.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrintInvoiceQrCode.Name = "btnPrintInvoiceQrCode";
            this.btnPrintInvoiceQrCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnPrintInvoiceQrCode.Size = new System.Drawing.Size(138, 59);
            this.btnPrintInvoiceQrCode.TabIndex = 34;
            this.btnPrintInvoiceQrCode.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnPrintInvoiceQrCode.Click += new System.EventHandler(this.btnPrintInvoiceQrCode_Click);
            this.btnPrintInvoiceQrCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnPrintInvoiceQrCode_KeyDown);
            // 
            // btnDealDown
            // 
            this.btnDealDown.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnDealDown.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealDown.ButtonText = "远程交班[_/]";
            this.btnDealDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDealDown.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealDown.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDealDown.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnDealDown.Grp = 1;
            this.btnDealDown.Location = new System.Drawing.Point(562, 305);
            this.btnDealDown.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnDealDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnDealDown.Name = "btnDealDown";
            this.btnDealDown.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDealDown.Size = new System.Drawing.Size(142, 59);
            this.btnDealDown.TabIndex = 33;
            this.btnDealDown.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnDealDown.Click += new System.EventHandler(this.btnDealDown_Click);
            this.btnDealDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnDealDown_KeyDown);
            // 
            // btnLqPublic
            // 
            this.btnLqPublic.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnLqPublic.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLqPublic.ButtonText = "礼券发行[1]";
            this.btnLqPublic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLqPublic.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLqPublic.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLqPublic.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnLqPublic.Grp = 1;
            this.btnLqPublic.Location = new System.Drawing.Point(424, 305);
            this.btnLqPublic.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnLqPublic.Margin = new System.Windows.Forms.Padding(0);
            this.btnLqPublic.Name = "btnLqPublic";
            this.btnLqPublic.Size = new System.Drawing.Size(138, 59);
            this.btnLqPublic.TabIndex = 30;
            this.btnLqPublic.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnLqPublic.Visible = false;
            this.btnLqPublic.Click += new System.EventHandler(this.btnLqPublic_Click);
            this.btnLqPublic.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnLqPublic_KeyDown);
            // 
            // btnPrice
            // 
            this.btnPrice.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrice.ButtonText = "商品调价[_/]";
            this.btnPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrice.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPrice.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnPrice.Grp = 1;
            this.btnPrice.Location = new System.Drawing.Point(286, 305);
            this.btnPrice.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnPrice.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrice.Name = "btnPrice";
            this.btnPrice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnPrice.Size = new System.Drawing.Size(138, 59);
            this.btnPrice.TabIndex = 28;
            this.btnPrice.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnPrice.Click += new System.EventHandler(this.btnPrice_Click);
            this.btnPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnPrice_KeyDown);
            // 
            // btnChange
            // 
            this.btnChange.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnChange.ButtonText = "商品换购[_A]     ";
            this.btnChange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnChange.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChange.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnChange.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnChange.Grp = 1;
            this.btnChange.Location = new System.Drawing.Point(148, 305);
            this.btnChange.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnChange.Margin = new System.Windows.Forms.Padding(0);
            this.btnChange.Name = "btnChange";
            this.btnChange.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnChange.Size = new System.Drawing.Size(138, 59);
            this.btnChange.TabIndex = 27;
            this.btnChange.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            this.btnChange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnChange_KeyDown);
            // 
            // btnPickUpGoods
            // 
            this.btnPickUpGoods.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnPickUpGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPickUpGoods.ButtonText = "客户取货[↓]";
            this.btnPickUpGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPickUpGoods.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPickUpGoods.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPickUpGoods.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnPickUpGoods.Grp = 1;
            this.btnPickUpGoods.Location = new System.Drawing.Point(10, 305);
            this.btnPickUpGoods.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnPickUpGoods.Margin = new System.Windows.Forms.Padding(0);
            this.btnPickUpGoods.Name = "btnPickUpGoods";
            this.btnPickUpGoods.Size = new System.Drawing.Size(138, 59);
            this.btnPickUpGoods.TabIndex = 26;
            this.btnPickUpGoods.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnPickUpGoods.Click += new System.EventHandler(this.btnPickUpGoods_Click);
            this.btnPickUpGoods.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnPickUpGoods_KeyDown);
            // 
            // btnOrderGoods
            // 
            this.btnOrderGoods.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnOrderGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOrderGoods.ButtonText = "客户订货[↑]";
            this.btnOrderGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOrderGoods.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderGoods.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOrderGoods.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnOrderGoods.Grp = 1;
            this.btnOrderGoods.Location = new System.Drawing.Point(562, 246);
            this.btnOrderGoods.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnOrderGoods.Margin = new System.Windows.Forms.Padding(0);
            this.btnOrderGoods.Name = "btnOrderGoods";
            this.btnOrderGoods.Size = new System.Drawing.Size(142, 59);
            this.btnOrderGoods.TabIndex = 25;
            this.btnOrderGoods.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnOrderGoods.Click += new System.EventHandler(this.btnOrderGoods_Click);
            this.btnOrderGoods.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnOrderGoods_KeyDown);
            // 
            // btnStorOut
            // 
            this.btnStorOut.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnStorOut.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStorOut.ButtonText = "商品取货[_B]";
            this.btnStorOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStorOut.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStorOut.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStorOut.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnStorOut.Grp = 1;
            this.btnStorOut.Location = new System.Drawing.Point(424, 246);
            this.btnStorOut.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnStorOut.Margin = new System.Windows.Forms.Padding(0);
            this.btnStorOut.Name = "btnStorOut";
            this.btnStorOut.Size = new System.Drawing.Size(138, 59);
            this.btnStorOut.TabIndex = 24;
            this.btnStorOut.Tag = "AX";
            this.btnStorOut.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnStorOut.Click += new System.EventHandler(this.btnStorOut_Click);
            this.btnStorOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnStorOut_KeyDown);
            // 
            // btnStorIns
            // 
            this.btnStorIns.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnStorIns.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStorIns.ButtonText = "商品暂存[_O]";
            this.btnStorIns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStorIns.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStorIns.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStorIns.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnStorIns.Grp = 1;
            this.btnStorIns.Location = new System.Drawing.Point(286, 246);
            this.btnStorIns.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnStorIns.Margin = new System.Windows.Forms.Padding(0);
            this.btnStorIns.Name = "btnStorIns";
            this.btnStorIns.Size = new System.Drawing.Size(138, 59);
            this.btnStorIns.TabIndex = 23;
            this.btnStorIns.Tag = "AZ";
            this.btnStorIns.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnStorIns.Click += new System.EventHandler(this.btnStorIns_Click);
            this.btnStorIns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnStorIns_KeyDown);
            // 
            // btnWeight
            // 
            this.btnWeight.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWeight.ButtonText = "条码标签秤设置[_G]";
            this.btnWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWeight.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnWeight.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnWeight.Grp = 1;
            this.btnWeight.Location = new System.Drawing.Point(148, 246);
            this.btnWeight.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnWeight.Margin = new System.Windows.Forms.Padding(0);
            this.btnWeight.Name = "btnWeight";
            this.btnWeight.Size = new System.Drawing.Size(138, 59);
            this.btnWeight.TabIndex = 22;
            this.btnWeight.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnWeight.Click += new System.EventHandler(this.btnWeight_Click);
            this.btnWeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnWeight_KeyDown);
            // 
            // btnSoreExchange
            // 
            this.btnSoreExchange.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnSoreExchange.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSoreExchange.ButtonText = "积分兑换[_K]";
            this.btnSoreExchange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSoreExchange.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSoreExchange.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSoreExchange.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnSoreExchange.Grp = 1;
            this.btnSoreExchange.Location = new System.Drawing.Point(10, 246);
            this.btnSoreExchange.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnSoreExchange.Margin = new System.Windows.Forms.Padding(0);
            this.btnSoreExchange.Name = "btnSoreExchange";
            this.btnSoreExchange.Size = new System.Drawing.Size(138, 59);
            this.btnSoreExchange.TabIndex = 21;
            this.btnSoreExchange.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnSoreExchange.Click += new System.EventHandler(this.btnSoreExchange_Click);
            this.btnSoreExchange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSoreExchange_KeyDown);
            // 
            // btnPanDian
            // 
            this.btnPanDian.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnPanDian.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPanDian.ButtonText = "盘点机上传或下发[_C]";
            this.btnPanDian.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPanDian.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPanDian.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPanDian.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnPanDian.Grp = 1;
            this.btnPanDian.Location = new System.Drawing.Point(562, 187);
            this.btnPanDian.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnPanDian.Margin = new System.Windows.Forms.Padding(0);
            this.btnPanDian.Name = "btnPanDian";
            this.btnPanDian.Size = new System.Drawing.Size(142, 59);
            this.btnPanDian.TabIndex = 20;
            this.btnPanDian.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnPanDian.Click += new System.EventHandler(this.btnPanDian_Click);
            this.btnPanDian.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnPanDian_KeyDown);
            // 
            // btnRetGoods
            // 
            this.btnRetGoods.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnRetGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRetGoods.ButtonText = "按单退货[_M]";
            this.btnRetGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRetGoods.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRetGoods.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRetGoods.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnRetGoods.Grp = 1;
            this.btnRetGoods.Location = new System.Drawing.Point(424, 187);
            this.btnRetGoods.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnRetGoods.Margin = new System.Windows.Forms.Padding(0);
            this.btnRetGoods.Name = "btnRetGoods";
            this.btnRetGoods.Size = new System.Drawing.Size(138, 59);
            this.btnRetGoods.TabIndex = 19;
            this.btnRetGoods.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnRetGoods.Click += new System.EventHandler(this.btnRetGoods_Click);
            this.btnRetGoods.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnRetGoods_KeyDown);
            // 
            // btnReturn
            // 
            this.btnReturn.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnReturn.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReturn.ButtonText = "商品退货[_S]";
            this.btnReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnReturn.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnReturn.Grp = 1;
            this.btnReturn.Location = new System.Drawing.Point(286, 187);
            this.btnReturn.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnReturn.Margin = new System.Windows.Forms.Padding(0);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(138, 59);
            this.btnReturn.TabIndex = 18;
            this.btnReturn.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            this.btnReturn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnReturn_KeyDown);
            // 
            // btnDownData
            // 
            this.btnDownData.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnDownData.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDownData.ButtonText = "下载数据[_D]";
            this.btnDownData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDownData.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDownData.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDownData.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnDownData.Grp = 1;
            this.btnDownData.Location = new System.Drawing.Point(148, 187);
            this.btnDownData.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnDownData.Margin = new System.Windows.Forms.Padding(0);
            this.btnDownData.Name = "btnDownData";
            this.btnDownData.Size = new System.Drawing.Size(138, 59);
            this.btnDownData.TabIndex = 17;
            this.btnDownData.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnDownData.Click += new System.EventHandler(this.btnDownData_Click);
            this.btnDownData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnDownData_KeyDown);
            // 
            // btnUpData
            // 
            this.btnUpData.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnUpData.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpData.ButtonText = "上传数据[_U]";
            this.btnUpData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUpData.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpData.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUpData.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnUpData.Grp = 1;
            this.btnUpData.Location = new System.Drawing.Point(10, 187);
            this.btnUpData.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnUpData.Margin = new System.Windows.Forms.Padding(0);
            this.btnUpData.Name = "btnUpData";
            this.btnUpData.Size = new System.Drawing.Size(138, 59);
            this.btnUpData.TabIndex = 16;
            this.btnUpData.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnUpData.Click += new System.EventHandler(this.btnUpData_Click);
            this.btnUpData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnUpData_KeyDown);
            // 
            // btnDealOffQue
            // 
            this.btnDealOffQue.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnDealOffQue.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealOffQue.ButtonText = "交班查询[_J]";
            this.btnDealOffQue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDealOffQue.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealOffQue.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDealOffQue.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnDealOffQue.Grp = 1;
            this.btnDealOffQue.Location = new System.Drawing.Point(562, 128);
            this.btnDealOffQue.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnDealOffQue.Margin = new System.Windows.Forms.Padding(0);
            this.btnDealOffQue.Name = "btnDealOffQue";
            this.btnDealOffQue.Size = new System.Drawing.Size(142, 59);
            this.btnDealOffQue.TabIndex = 15;
            this.btnDealOffQue.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnDealOffQue.Click += new System.EventHandler(this.btnDealOffQue_Click);
            this.btnDealOffQue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnDealOffQue_KeyDown);
            // 
            // btnShowItemInfo
            // 
            this.btnShowItemInfo.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnShowItemInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnShowItemInfo.ButtonText = "查看商品[_I]";
            this.btnShowItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnShowItemInfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShowItemInfo.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnShowItemInfo.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnShowItemInfo.Grp = 1;
            this.btnShowItemInfo.Location = new System.Drawing.Point(424, 128);
            this.btnShowItemInfo.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnShowItemInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btnShowItemInfo.Name = "btnShowItemInfo";
            this.btnShowItemInfo.Size = new System.Drawing.Size(138, 59);
            this.btnShowItemInfo.TabIndex = 14;
            this.btnShowItemInfo.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnShowItemInfo.Click += new System.EventHandler(this.btnShowItemInfo_Click);
            this.btnShowItemInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnShowItemInfo_KeyDown);
            // 
            // btnVipQuery
            // 
            this.btnVipQuery.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnVipQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipQuery.ButtonText = "会员查询[_V]";
            this.btnVipQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnVipQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipQuery.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnVipQuery.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnVipQuery.Grp = 1;
            this.btnVipQuery.Location = new System.Drawing.Point(286, 128);
            this.btnVipQuery.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnVipQuery.Margin = new System.Windows.Forms.Padding(0);
            this.btnVipQuery.Name = "btnVipQuery";
            this.btnVipQuery.Size = new System.Drawing.Size(138, 59);
            this.btnVipQuery.TabIndex = 13;
            this.btnVipQuery.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnVipQuery.Click += new System.EventHandler(this.btnVipQuery_Click);
            this.btnVipQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnVipQuery_KeyDown);
            // 
            // btnSaleQuery
            // 
            this.btnSaleQuery.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnSaleQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleQuery.ButtonText = "销售查询[_Q]";
            this.btnSaleQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleQuery.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSaleQuery.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnSaleQuery.Grp = 1;
            this.btnSaleQuery.Location = new System.Drawing.Point(148, 128);
            this.btnSaleQuery.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnSaleQuery.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaleQuery.Name = "btnSaleQuery";
            this.btnSaleQuery.Size = new System.Drawing.Size(138, 59);
            this.btnSaleQuery.TabIndex = 12;
            this.btnSaleQuery.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnSaleQuery.Click += new System.EventHandler(this.btnSaleQuery_Click);
            this.btnSaleQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSaleQuery_KeyDown);
            // 
            // btnStock
            // 
            this.btnStock.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnStock.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStock.ButtonText = "库存查询[_T]";
            this.btnStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStock.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStock.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStock.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnStock.Grp = 1;
            this.btnStock.Location = new System.Drawing.Point(10, 128);
            this.btnStock.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnStock.Margin = new System.Windows.Forms.Padding(0);
            this.btnStock.Name = "btnStock";
            this.btnStock.Size = new System.Drawing.Size(138, 59);
            this.btnStock.TabIndex = 11;
            this.btnStock.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnStock.Click += new System.EventHandler(this.btnStock_Click);
            this.btnStock.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnStock_KeyDown);
            // 
            // btnLabel
            // 
            this.btnLabel.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnLabel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLabel.ButtonText = "标签设计打印[_F]";
            this.btnLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLabel.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLabel.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnLabel.Grp = 1;
            this.btnLabel.Location = new System.Drawing.Point(562, 69);
            this.btnLabel.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnLabel.Margin = new System.Windows.Forms.Padding(0);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Size = new System.Drawing.Size(142, 59);
            this.btnLabel.TabIndex = 10;
            this.btnLabel.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            this.btnLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnLabel_KeyDown);
            // 
            // btnOrderShop
            // 
            this.btnOrderShop.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnOrderShop.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOrderShop.ButtonText = "商城订单[_W]";
            this.btnOrderShop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOrderShop.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderShop.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOrderShop.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnOrderShop.Grp = 1;
            this.btnOrderShop.Location = new System.Drawing.Point(424, 69);
            this.btnOrderShop.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnOrderShop.Margin = new System.Windows.Forms.Padding(0);
            this.btnOrderShop.Name = "btnOrderShop";
            this.btnOrderShop.Size = new System.Drawing.Size(138, 59);
            this.btnOrderShop.TabIndex = 9;
            this.btnOrderShop.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnOrderShop.Click += new System.EventHandler(this.btnOrderShop_Click);
            this.btnOrderShop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnOrderShop_KeyDown);
            // 
            // btnLock
            // 
            this.btnLock.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnLock.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLock.ButtonText = "锁 屏[_L]";
            this.btnLock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLock.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLock.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLock.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnLock.Grp = 1;
            this.btnLock.Location = new System.Drawing.Point(286, 69);
            this.btnLock.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnLock.Margin = new System.Windows.Forms.Padding(0);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(138, 59);
            this.btnLock.TabIndex = 8;
            this.btnLock.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            this.btnLock.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnLock_KeyDown);
            // 
            // btnOpenMgr
            // 
            this.btnOpenMgr.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnOpenMgr.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOpenMgr.ButtonText = "进入后台[_P]";
            this.btnOpenMgr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenMgr.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenMgr.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOpenMgr.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnOpenMgr.Grp = 1;
            this.btnOpenMgr.Location = new System.Drawing.Point(148, 69);
            this.btnOpenMgr.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnOpenMgr.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenMgr.Name = "btnOpenMgr";
            this.btnOpenMgr.Size = new System.Drawing.Size(138, 59);
            this.btnOpenMgr.TabIndex = 7;
            this.btnOpenMgr.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnOpenMgr.Click += new System.EventHandler(this.btnOpenMgr_Click);
            this.btnOpenMgr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnOpenMgr_KeyDown);
            // 
            // btnDealNow
            // 
            this.btnDealNow.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnDealNow.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealNow.ButtonText = "当 班[_N]";
            this.btnDealNow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDealNow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealNow.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDealNow.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnDealNow.Grp = 1;
            this.btnDealNow.Location = new System.Drawing.Point(10, 69);
            this.btnDealNow.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnDealNow.Margin = new System.Windows.Forms.Padding(0);
            this.btnDealNow.Name = "btnDealNow";
            this.btnDealNow.Size = new System.Drawing.Size(138, 59);
            this.btnDealNow.TabIndex = 6;
            this.btnDealNow.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnDealNow.Click += new System.EventHandler(this.btnDealNow_Click);
            this.btnDealNow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnDealNow_KeyDown);
            // 
            // btnBarcode
            // 
            this.btnBarcode.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnBarcode.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBarcode.ButtonText = "条码设计打印[_E]";
            this.btnBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBarcode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBarcode.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnBarcode.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnBarcode.Grp = 1;
            this.btnBarcode.Location = new System.Drawing.Point(562, 10);
            this.btnBarcode.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnBarcode.Margin = new System.Windows.Forms.Padding(0);
            this.btnBarcode.Name = "btnBarcode";
            this.btnBarcode.Size = new System.Drawing.Size(142, 59);
            this.btnBarcode.TabIndex = 5;
            this.btnBarcode.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnBarcode.Click += new System.EventHandler(this.btnBarcode_Click);
            this.btnBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnBarcode_KeyDown);
            // 
            // btnSetup
            // 
            this.btnSetup.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnSetup.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSetup.ButtonText = "参数设置[_H]";
            this.btnSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSetup.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetup.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSetup.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnSetup.Grp = 1;
            this.btnSetup.Location = new System.Drawing.Point(424, 10);
            this.btnSetup.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnSetup.Margin = new System.Windows.Forms.Padding(0);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(138, 59);
            this.btnSetup.TabIndex = 4;
            this.btnSetup.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            this.btnSetup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSetup_KeyDown);
            // 
            // btnCashbox
            // 
            this.btnCashbox.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnCashbox.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCashbox.ButtonText = "开钱箱[_X]";
            this.btnCashbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCashbox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCashbox.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCashbox.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnCashbox.Grp = 1;
            this.btnCashbox.Location = new System.Drawing.Point(286, 10);
            this.btnCashbox.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnCashbox.Margin = new System.Windows.Forms.Padding(0);
            this.btnCashbox.Name = "btnCashbox";
            this.btnCashbox.Size = new System.Drawing.Size(138, 59);
            this.btnCashbox.TabIndex = 3;
            this.btnCashbox.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnCashbox.Click += new System.EventHandler(this.btnCashbox_Click);
            this.btnCashbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCashbox_KeyDown);
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.ButtonText = "营业员[_Y]";
            this.btnSaleMan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleMan.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleMan.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSaleMan.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnSaleMan.Grp = 1;
            this.btnSaleMan.Location = new System.Drawing.Point(148, 10);
            this.btnSaleMan.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnSaleMan.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(138, 59);
            this.btnSaleMan.TabIndex = 2;
            this.btnSaleMan.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            this.btnSaleMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSaleMan_KeyDown);
            // 
            // btnReSale
            // 
            this.btnReSale.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnReSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReSale.ButtonText = "重新开单[_R]";
            this.btnReSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnReSale.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReSale.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnReSale.GotColor = System.Drawing.Color.FromArgb(12, 56, 99);
            this.btnReSale.Grp = 1;
            this.btnReSale.Location = new System.Drawing.Point(10, 10);
            this.btnReSale.LostColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.btnReSale.Margin = new System.Windows.Forms.Padding(0);
            this.btnReSale.Name = "btnReSale";
            this.btnReSale.Size = new System.Drawing.Size(138, 59);
            this.btnReSale.TabIndex = 1;
            this.btnReSale.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnReSale.Click += new System.EventHandler(this.btnReSale_Click);
            this.btnReSale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnReSale_KeyDown);
            // 
            // FrmMoreNew2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.ClientSize = new System.Drawing.Size(714, 492);
            this.Controls.Add(this.table);
            this.ForeColor = System.Drawing.Color.FromArgb(90, 157, 224);
            this.Name = "FrmMoreNew2";
            this.Text = "FrmMoreNew2";
            this.Load += new System.EventHandler(this.FrmMoreNew2_Loaded);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMoreNew2_KeyDown);
            this.table.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel table;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnReSale;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnSaleMan;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnCashbox;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnSetup;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnBarcode;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnDealNow;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnOpenMgr;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnLock;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnOrderShop;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnLabel;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnStock;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnSaleQuery;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnVipQuery;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnShowItemInfo;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnDealOffQue;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnUpData;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnDownData;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnReturn;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnRetGoods;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnPanDian;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnSoreExchange;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnWeight;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnStorIns;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnStorOut;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnOrderGoods;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnPickUpGoods;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnChange;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnPrice;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnLqPublic;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnDealDown;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnPrintInvoiceQrCode;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnNewGoods;
        private MILELOR.Cloud.POS.ControlEx.BtnImage bntlostNet;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnBSFunc;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnClose;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnVipInfoDalneNia;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnPosMemo;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnVPayOrder;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnPrintZKM;
        private MILELOR.Cloud.POS.ControlEx.BtnImage btnDayReport;
    }
}
