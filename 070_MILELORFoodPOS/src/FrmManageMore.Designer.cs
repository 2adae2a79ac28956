namespace MILELOR.Food.POS
{
    partial class FrmManageMore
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmManageMore));
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnExchang = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDesignBarcodePrint = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butRepaymentSettlement = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlFeastPrice = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnFeastPrice = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlFeastItemDesk = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnFeastItemDesk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlFeastDesk = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnFeastDesk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblFeast = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlSale = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx12 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnchgpass = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlUnBusine = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnUnBusiness = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlStockQuery = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnStockQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlSelItem = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSelItem = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlSelSale = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSelSale = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlSelOutOfStock = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSelOutOfStock = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlCmpy = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCmpy = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlVip = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnStorage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnvipDebt = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnToken = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlVipInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnVip = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlVipQuery = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSelVip = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlDeal = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnInStockSheet = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSaleReport = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlDealQuery = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDealQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlDealOff = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDealOff = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlDealOn = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDealOn = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlSystem = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx11 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btntotCash = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlOpenWeb = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnOpenBS = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx10 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDownLoadData = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnRfidManage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlOpenBox = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnOpenMoneyBox = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlDownLoad = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lbxCookPrint = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnKitchen = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlSysSet = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSetUp = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblSys = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblDeal = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVip = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblSale = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExchang)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesignBarcodePrint)).BeginInit();
            this.panelEx9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butRepaymentSettlement)).BeginInit();
            this.pnlFeastPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFeastPrice)).BeginInit();
            this.pnlFeastItemDesk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFeastItemDesk)).BeginInit();
            this.pnlFeastDesk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFeastDesk)).BeginInit();
            this.pnlSale.SuspendLayout();
            this.panelEx12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnchgpass)).BeginInit();
            this.pnlUnBusine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnBusiness)).BeginInit();
            this.pnlStockQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnStockQuery)).BeginInit();
            this.pnlSelItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelItem)).BeginInit();
            this.pnlSelSale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelSale)).BeginInit();
            this.pnlSelOutOfStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelOutOfStock)).BeginInit();
            this.pnlCmpy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCmpy)).BeginInit();
            this.pnlVip.SuspendLayout();
            this.panelEx6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnStorage)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnvipDebt)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnToken)).BeginInit();
            this.pnlVipInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVip)).BeginInit();
            this.pnlVipQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelVip)).BeginInit();
            this.pnlDeal.SuspendLayout();
            this.panelEx8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInStockSheet)).BeginInit();
            this.panelEx7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleReport)).BeginInit();
            this.pnlDealQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealQuery)).BeginInit();
            this.pnlDealOff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOff)).BeginInit();
            this.pnlDealOn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOn)).BeginInit();
            this.pnlSystem.SuspendLayout();
            this.panelEx11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btntotCash)).BeginInit();
            this.pnlOpenWeb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenBS)).BeginInit();
            this.panelEx10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownLoadData)).BeginInit();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRfidManage)).BeginInit();
            this.pnlOpenBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenMoneyBox)).BeginInit();
            this.pnlDownLoad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnKitchen)).BeginInit();
            this.pnlSysSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetUp)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(635, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(599, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "更多操作";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.panelEx4);
            this.pnlMain.Controls.Add(this.panelEx1);
            this.pnlMain.Controls.Add(this.lblFeast);
            this.pnlMain.Controls.Add(this.pnlSale);
            this.pnlMain.Controls.Add(this.pnlVip);
            this.pnlMain.Controls.Add(this.pnlDeal);
            this.pnlMain.Controls.Add(this.pnlSystem);
            this.pnlMain.Controls.Add(this.lblSys);
            this.pnlMain.Controls.Add(this.lblDeal);
            this.pnlMain.Controls.Add(this.lblVip);
            this.pnlMain.Controls.Add(this.lblSale);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(2, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(635, 479);
            this.pnlMain.TabIndex = 1;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.btnExchang);
            this.panelEx4.Location = new System.Drawing.Point(132, 348);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(120, 60);
            this.panelEx4.TabIndex = 7;
            // 
            // btnExchang
            // 
            this.btnExchang.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnExchang.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnExchang.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnExchang.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnExchang.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnExchang.ButtonText = "积分兑换";
            this.btnExchang.buttonValue = null;
            this.btnExchang.CornerRadius = 8;
            this.btnExchang.ForeColor = System.Drawing.Color.Black;
            this.btnExchang.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExchang.Grp = 2;
            this.btnExchang.Location = new System.Drawing.Point(5, 5);
            this.btnExchang.Name = "btnExchang";
            this.btnExchang.Size = new System.Drawing.Size(110, 50);
            this.btnExchang.TabIndex = 32;
            this.btnExchang.TabStop = false;
            this.btnExchang.Tag = "Exchang";
            this.btnExchang.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExchang.UseVisualStyleBackColor = false;
            this.btnExchang.Visible = false;
            this.btnExchang.Click += new System.EventHandler(this.btnExchang_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnDesignBarcodePrint);
            this.panelEx1.Controls.Add(this.panelEx9);
            this.panelEx1.Controls.Add(this.pnlFeastPrice);
            this.panelEx1.Controls.Add(this.pnlFeastItemDesk);
            this.panelEx1.Controls.Add(this.pnlFeastDesk);
            this.panelEx1.Location = new System.Drawing.Point(384, 47);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(120, 360);
            this.panelEx1.TabIndex = 40;
            // 
            // btnDesignBarcodePrint
            // 
            this.btnDesignBarcodePrint.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDesignBarcodePrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDesignBarcodePrint.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnDesignBarcodePrint.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDesignBarcodePrint.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDesignBarcodePrint.ButtonText = "标签设计打印";
            this.btnDesignBarcodePrint.buttonValue = null;
            this.btnDesignBarcodePrint.CornerRadius = 8;
            this.btnDesignBarcodePrint.ForeColor = System.Drawing.Color.Black;
            this.btnDesignBarcodePrint.ForeFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnDesignBarcodePrint.Grp = 2;
            this.btnDesignBarcodePrint.Location = new System.Drawing.Point(5, 245);
            this.btnDesignBarcodePrint.Name = "btnDesignBarcodePrint";
            this.btnDesignBarcodePrint.Size = new System.Drawing.Size(110, 50);
            this.btnDesignBarcodePrint.TabIndex = 13;
            this.btnDesignBarcodePrint.TabStop = false;
            this.btnDesignBarcodePrint.Tag = "InStockSheet";
            this.btnDesignBarcodePrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDesignBarcodePrint.UseVisualStyleBackColor = false;
            this.btnDesignBarcodePrint.Click += new System.EventHandler(this.btnDesignBarcodePrint_Click);
            // 
            // panelEx9
            // 
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx9.Controls.Add(this.butRepaymentSettlement);
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx9.Location = new System.Drawing.Point(0, 180);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(120, 60);
            this.panelEx9.TabIndex = 6;
            // 
            // butRepaymentSettlement
            // 
            this.butRepaymentSettlement.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.butRepaymentSettlement.BorderType = System.Windows.Forms.DockStyle.None;
            this.butRepaymentSettlement.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.butRepaymentSettlement.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.butRepaymentSettlement.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.butRepaymentSettlement.ButtonText = "公司还款";
            this.butRepaymentSettlement.buttonValue = null;
            this.butRepaymentSettlement.CornerRadius = 8;
            this.butRepaymentSettlement.ForeColor = System.Drawing.Color.Black;
            this.butRepaymentSettlement.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butRepaymentSettlement.Grp = 2;
            this.butRepaymentSettlement.Location = new System.Drawing.Point(5, 5);
            this.butRepaymentSettlement.Name = "butRepaymentSettlement";
            this.butRepaymentSettlement.Size = new System.Drawing.Size(110, 50);
            this.butRepaymentSettlement.TabIndex = 12;
            this.butRepaymentSettlement.TabStop = false;
            this.butRepaymentSettlement.Tag = "InStockSheet";
            this.butRepaymentSettlement.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butRepaymentSettlement.UseVisualStyleBackColor = false;
            this.butRepaymentSettlement.Click += new System.EventHandler(this.butRepaymentSettlement_Click);
            // 
            // pnlFeastPrice
            // 
            this.pnlFeastPrice.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlFeastPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlFeastPrice.Controls.Add(this.btnFeastPrice);
            this.pnlFeastPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFeastPrice.Location = new System.Drawing.Point(0, 120);
            this.pnlFeastPrice.Name = "pnlFeastPrice";
            this.pnlFeastPrice.Size = new System.Drawing.Size(120, 60);
            this.pnlFeastPrice.TabIndex = 2;
            // 
            // btnFeastPrice
            // 
            this.btnFeastPrice.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnFeastPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFeastPrice.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnFeastPrice.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnFeastPrice.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnFeastPrice.ButtonText = "宴席价";
            this.btnFeastPrice.buttonValue = null;
            this.btnFeastPrice.CornerRadius = 8;
            this.btnFeastPrice.Enabled = false;
            this.btnFeastPrice.ForeColor = System.Drawing.Color.Black;
            this.btnFeastPrice.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFeastPrice.Grp = 2;
            this.btnFeastPrice.Location = new System.Drawing.Point(5, 5);
            this.btnFeastPrice.Name = "btnFeastPrice";
            this.btnFeastPrice.Size = new System.Drawing.Size(110, 50);
            this.btnFeastPrice.TabIndex = 12;
            this.btnFeastPrice.TabStop = false;
            this.btnFeastPrice.Tag = "FeastPrice";
            this.btnFeastPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFeastPrice.UseVisualStyleBackColor = false;
            this.btnFeastPrice.Click += new System.EventHandler(this.btnFeastPrice_Click);
            // 
            // pnlFeastItemDesk
            // 
            this.pnlFeastItemDesk.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlFeastItemDesk.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlFeastItemDesk.Controls.Add(this.btnFeastItemDesk);
            this.pnlFeastItemDesk.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFeastItemDesk.Location = new System.Drawing.Point(0, 60);
            this.pnlFeastItemDesk.Name = "pnlFeastItemDesk";
            this.pnlFeastItemDesk.Size = new System.Drawing.Size(120, 60);
            this.pnlFeastItemDesk.TabIndex = 1;
            // 
            // btnFeastItemDesk
            // 
            this.btnFeastItemDesk.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnFeastItemDesk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFeastItemDesk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnFeastItemDesk.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnFeastItemDesk.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnFeastItemDesk.ButtonText = "席品选台";
            this.btnFeastItemDesk.buttonValue = null;
            this.btnFeastItemDesk.CornerRadius = 8;
            this.btnFeastItemDesk.Enabled = false;
            this.btnFeastItemDesk.ForeColor = System.Drawing.Color.Black;
            this.btnFeastItemDesk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFeastItemDesk.Grp = 2;
            this.btnFeastItemDesk.Location = new System.Drawing.Point(5, 5);
            this.btnFeastItemDesk.Name = "btnFeastItemDesk";
            this.btnFeastItemDesk.Size = new System.Drawing.Size(110, 50);
            this.btnFeastItemDesk.TabIndex = 13;
            this.btnFeastItemDesk.TabStop = false;
            this.btnFeastItemDesk.Tag = "FeChoiceDesk";
            this.btnFeastItemDesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFeastItemDesk.UseVisualStyleBackColor = false;
            this.btnFeastItemDesk.Click += new System.EventHandler(this.btnFeastItemDesk_Click);
            // 
            // pnlFeastDesk
            // 
            this.pnlFeastDesk.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlFeastDesk.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlFeastDesk.Controls.Add(this.btnFeastDesk);
            this.pnlFeastDesk.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFeastDesk.Location = new System.Drawing.Point(0, 0);
            this.pnlFeastDesk.Name = "pnlFeastDesk";
            this.pnlFeastDesk.Size = new System.Drawing.Size(120, 60);
            this.pnlFeastDesk.TabIndex = 0;
            // 
            // btnFeastDesk
            // 
            this.btnFeastDesk.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnFeastDesk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFeastDesk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnFeastDesk.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnFeastDesk.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnFeastDesk.ButtonText = "宴席加台";
            this.btnFeastDesk.buttonValue = null;
            this.btnFeastDesk.CornerRadius = 8;
            this.btnFeastDesk.Enabled = false;
            this.btnFeastDesk.ForeColor = System.Drawing.Color.Black;
            this.btnFeastDesk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFeastDesk.Grp = 2;
            this.btnFeastDesk.Location = new System.Drawing.Point(5, 5);
            this.btnFeastDesk.Name = "btnFeastDesk";
            this.btnFeastDesk.Size = new System.Drawing.Size(110, 50);
            this.btnFeastDesk.TabIndex = 14;
            this.btnFeastDesk.TabStop = false;
            this.btnFeastDesk.Tag = "FeAddDesk";
            this.btnFeastDesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFeastDesk.UseVisualStyleBackColor = false;
            this.btnFeastDesk.Click += new System.EventHandler(this.btnFeastDesk_Click);
            // 
            // lblFeast
            // 
            this.lblFeast.BackColor = System.Drawing.Color.Transparent;
            this.lblFeast.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblFeast.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFeast.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblFeast.Location = new System.Drawing.Point(387, 14);
            this.lblFeast.Name = "lblFeast";
            this.lblFeast.Size = new System.Drawing.Size(115, 27);
            this.lblFeast.TabIndex = 39;
            this.lblFeast.Text = "宴席";
            this.lblFeast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlSale
            // 
            this.pnlSale.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSale.Controls.Add(this.panelEx12);
            this.pnlSale.Controls.Add(this.pnlUnBusine);
            this.pnlSale.Controls.Add(this.pnlStockQuery);
            this.pnlSale.Controls.Add(this.pnlSelItem);
            this.pnlSale.Controls.Add(this.pnlSelSale);
            this.pnlSale.Controls.Add(this.pnlSelOutOfStock);
            this.pnlSale.Controls.Add(this.pnlCmpy);
            this.pnlSale.Location = new System.Drawing.Point(6, 47);
            this.pnlSale.Name = "pnlSale";
            this.pnlSale.Size = new System.Drawing.Size(120, 420);
            this.pnlSale.TabIndex = 38;
            // 
            // panelEx12
            // 
            this.panelEx12.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx12.Controls.Add(this.btnchgpass);
            this.panelEx12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx12.Location = new System.Drawing.Point(0, 360);
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Size = new System.Drawing.Size(120, 60);
            this.panelEx12.TabIndex = 9;
            // 
            // btnchgpass
            // 
            this.btnchgpass.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnchgpass.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnchgpass.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnchgpass.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnchgpass.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnchgpass.ButtonText = "修改密码";
            this.btnchgpass.buttonValue = null;
            this.btnchgpass.CornerRadius = 8;
            this.btnchgpass.ForeColor = System.Drawing.Color.Black;
            this.btnchgpass.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnchgpass.Grp = 2;
            this.btnchgpass.Location = new System.Drawing.Point(5, 5);
            this.btnchgpass.Name = "btnchgpass";
            this.btnchgpass.Size = new System.Drawing.Size(110, 50);
            this.btnchgpass.TabIndex = 35;
            this.btnchgpass.TabStop = false;
            this.btnchgpass.Tag = "UnBusiness";
            this.btnchgpass.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnchgpass.UseVisualStyleBackColor = false;
            this.btnchgpass.Click += new System.EventHandler(this.btnchgpass_Click);
            // 
            // pnlUnBusine
            // 
            this.pnlUnBusine.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlUnBusine.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlUnBusine.Controls.Add(this.btnUnBusiness);
            this.pnlUnBusine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUnBusine.Location = new System.Drawing.Point(0, 300);
            this.pnlUnBusine.Name = "pnlUnBusine";
            this.pnlUnBusine.Size = new System.Drawing.Size(120, 60);
            this.pnlUnBusine.TabIndex = 8;
            // 
            // btnUnBusiness
            // 
            this.btnUnBusiness.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnUnBusiness.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUnBusiness.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnUnBusiness.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnUnBusiness.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnUnBusiness.ButtonText = "非营业收支";
            this.btnUnBusiness.buttonValue = null;
            this.btnUnBusiness.CornerRadius = 8;
            this.btnUnBusiness.ForeColor = System.Drawing.Color.Black;
            this.btnUnBusiness.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnBusiness.Grp = 2;
            this.btnUnBusiness.Location = new System.Drawing.Point(5, 5);
            this.btnUnBusiness.Name = "btnUnBusiness";
            this.btnUnBusiness.Size = new System.Drawing.Size(110, 50);
            this.btnUnBusiness.TabIndex = 35;
            this.btnUnBusiness.TabStop = false;
            this.btnUnBusiness.Tag = "UnBusiness";
            this.btnUnBusiness.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUnBusiness.UseVisualStyleBackColor = false;
            this.btnUnBusiness.Click += new System.EventHandler(this.btnUnBusine_Click);
            // 
            // pnlStockQuery
            // 
            this.pnlStockQuery.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlStockQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlStockQuery.Controls.Add(this.btnStockQuery);
            this.pnlStockQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStockQuery.Location = new System.Drawing.Point(0, 240);
            this.pnlStockQuery.Name = "pnlStockQuery";
            this.pnlStockQuery.Size = new System.Drawing.Size(120, 60);
            this.pnlStockQuery.TabIndex = 4;
            // 
            // btnStockQuery
            // 
            this.btnStockQuery.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnStockQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStockQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnStockQuery.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnStockQuery.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnStockQuery.ButtonText = "库存查询";
            this.btnStockQuery.buttonValue = null;
            this.btnStockQuery.CornerRadius = 8;
            this.btnStockQuery.ForeColor = System.Drawing.Color.Black;
            this.btnStockQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStockQuery.Grp = 2;
            this.btnStockQuery.Location = new System.Drawing.Point(5, 5);
            this.btnStockQuery.Name = "btnStockQuery";
            this.btnStockQuery.Size = new System.Drawing.Size(110, 50);
            this.btnStockQuery.TabIndex = 33;
            this.btnStockQuery.TabStop = false;
            this.btnStockQuery.Tag = "SelStock";
            this.btnStockQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStockQuery.UseVisualStyleBackColor = false;
            this.btnStockQuery.Click += new System.EventHandler(this.btnStockQuery_Click);
            // 
            // pnlSelItem
            // 
            this.pnlSelItem.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSelItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSelItem.Controls.Add(this.btnSelItem);
            this.pnlSelItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelItem.Location = new System.Drawing.Point(0, 180);
            this.pnlSelItem.Name = "pnlSelItem";
            this.pnlSelItem.Size = new System.Drawing.Size(120, 60);
            this.pnlSelItem.TabIndex = 3;
            // 
            // btnSelItem
            // 
            this.btnSelItem.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSelItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSelItem.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnSelItem.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnSelItem.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSelItem.ButtonText = "菜品查询";
            this.btnSelItem.buttonValue = null;
            this.btnSelItem.CornerRadius = 8;
            this.btnSelItem.ForeColor = System.Drawing.Color.Black;
            this.btnSelItem.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelItem.Grp = 2;
            this.btnSelItem.Location = new System.Drawing.Point(5, 5);
            this.btnSelItem.Name = "btnSelItem";
            this.btnSelItem.Size = new System.Drawing.Size(110, 50);
            this.btnSelItem.TabIndex = 4;
            this.btnSelItem.TabStop = false;
            this.btnSelItem.Tag = "SelItem";
            this.btnSelItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelItem.UseVisualStyleBackColor = false;
            this.btnSelItem.Click += new System.EventHandler(this.btnSelItem_Click);
            // 
            // pnlSelSale
            // 
            this.pnlSelSale.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSelSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSelSale.Controls.Add(this.btnSelSale);
            this.pnlSelSale.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelSale.Location = new System.Drawing.Point(0, 120);
            this.pnlSelSale.Name = "pnlSelSale";
            this.pnlSelSale.Size = new System.Drawing.Size(120, 60);
            this.pnlSelSale.TabIndex = 2;
            this.pnlSelSale.Visible = false;
            // 
            // btnSelSale
            // 
            this.btnSelSale.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSelSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSelSale.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnSelSale.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnSelSale.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSelSale.ButtonText = "销售查询";
            this.btnSelSale.buttonValue = null;
            this.btnSelSale.CornerRadius = 8;
            this.btnSelSale.ForeColor = System.Drawing.Color.Black;
            this.btnSelSale.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelSale.Grp = 2;
            this.btnSelSale.Location = new System.Drawing.Point(5, 5);
            this.btnSelSale.Name = "btnSelSale";
            this.btnSelSale.Size = new System.Drawing.Size(110, 50);
            this.btnSelSale.TabIndex = 4;
            this.btnSelSale.TabStop = false;
            this.btnSelSale.Tag = "SelSale";
            this.btnSelSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelSale.UseVisualStyleBackColor = false;
            this.btnSelSale.Visible = false;
            // 
            // pnlSelOutOfStock
            // 
            this.pnlSelOutOfStock.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSelOutOfStock.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSelOutOfStock.Controls.Add(this.btnSelOutOfStock);
            this.pnlSelOutOfStock.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelOutOfStock.Location = new System.Drawing.Point(0, 60);
            this.pnlSelOutOfStock.Name = "pnlSelOutOfStock";
            this.pnlSelOutOfStock.Size = new System.Drawing.Size(120, 60);
            this.pnlSelOutOfStock.TabIndex = 1;
            // 
            // btnSelOutOfStock
            // 
            this.btnSelOutOfStock.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSelOutOfStock.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSelOutOfStock.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnSelOutOfStock.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnSelOutOfStock.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSelOutOfStock.ButtonText = "品项沽清";
            this.btnSelOutOfStock.buttonValue = null;
            this.btnSelOutOfStock.CornerRadius = 8;
            this.btnSelOutOfStock.ForeColor = System.Drawing.Color.Black;
            this.btnSelOutOfStock.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelOutOfStock.Grp = 2;
            this.btnSelOutOfStock.Location = new System.Drawing.Point(5, 5);
            this.btnSelOutOfStock.Name = "btnSelOutOfStock";
            this.btnSelOutOfStock.Size = new System.Drawing.Size(110, 50);
            this.btnSelOutOfStock.TabIndex = 4;
            this.btnSelOutOfStock.TabStop = false;
            this.btnSelOutOfStock.Tag = "SelOutOfStock";
            this.btnSelOutOfStock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelOutOfStock.UseVisualStyleBackColor = false;
            this.btnSelOutOfStock.Click += new System.EventHandler(this.btnSelOutOfStock_Click);
            // 
            // pnlCmpy
            // 
            this.pnlCmpy.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlCmpy.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCmpy.Controls.Add(this.btnCmpy);
            this.pnlCmpy.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCmpy.Location = new System.Drawing.Point(0, 0);
            this.pnlCmpy.Name = "pnlCmpy";
            this.pnlCmpy.Size = new System.Drawing.Size(120, 60);
            this.pnlCmpy.TabIndex = 0;
            // 
            // btnCmpy
            // 
            this.btnCmpy.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnCmpy.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCmpy.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnCmpy.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnCmpy.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnCmpy.ButtonText = "挂账管理";
            this.btnCmpy.buttonValue = null;
            this.btnCmpy.CornerRadius = 8;
            this.btnCmpy.ForeColor = System.Drawing.Color.Black;
            this.btnCmpy.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCmpy.Grp = 2;
            this.btnCmpy.Location = new System.Drawing.Point(5, 5);
            this.btnCmpy.Name = "btnCmpy";
            this.btnCmpy.Size = new System.Drawing.Size(110, 50);
            this.btnCmpy.TabIndex = 4;
            this.btnCmpy.TabStop = false;
            this.btnCmpy.Tag = "Cmpy";
            this.btnCmpy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCmpy.UseVisualStyleBackColor = false;
            this.btnCmpy.Click += new System.EventHandler(this.btnCmpy_Click);
            // 
            // pnlVip
            // 
            this.pnlVip.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlVip.Controls.Add(this.panelEx6);
            this.pnlVip.Controls.Add(this.panelEx3);
            this.pnlVip.Controls.Add(this.panelEx2);
            this.pnlVip.Controls.Add(this.pnlVipInfo);
            this.pnlVip.Controls.Add(this.pnlVipQuery);
            this.pnlVip.Location = new System.Drawing.Point(132, 47);
            this.pnlVip.Name = "pnlVip";
            this.pnlVip.Size = new System.Drawing.Size(120, 420);
            this.pnlVip.TabIndex = 37;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Controls.Add(this.btnStorage);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx6.Location = new System.Drawing.Point(0, 240);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(120, 60);
            this.panelEx6.TabIndex = 6;
            // 
            // btnStorage
            // 
            this.btnStorage.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnStorage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStorage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnStorage.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnStorage.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnStorage.ButtonText = "酒水暂存";
            this.btnStorage.buttonValue = null;
            this.btnStorage.CornerRadius = 8;
            this.btnStorage.ForeColor = System.Drawing.Color.Black;
            this.btnStorage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStorage.Grp = 2;
            this.btnStorage.Location = new System.Drawing.Point(5, 5);
            this.btnStorage.Name = "btnStorage";
            this.btnStorage.Size = new System.Drawing.Size(110, 50);
            this.btnStorage.TabIndex = 31;
            this.btnStorage.TabStop = false;
            this.btnStorage.Tag = "DP";
            this.btnStorage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStorage.UseVisualStyleBackColor = false;
            this.btnStorage.Click += new System.EventHandler(this.btnStorage_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.btnvipDebt);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(0, 180);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(120, 60);
            this.panelEx3.TabIndex = 3;
            // 
            // btnvipDebt
            // 
            this.btnvipDebt.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnvipDebt.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnvipDebt.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnvipDebt.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnvipDebt.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnvipDebt.ButtonText = "欠款结算";
            this.btnvipDebt.buttonValue = null;
            this.btnvipDebt.CornerRadius = 8;
            this.btnvipDebt.ForeColor = System.Drawing.Color.Black;
            this.btnvipDebt.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnvipDebt.Grp = 2;
            this.btnvipDebt.Location = new System.Drawing.Point(5, 5);
            this.btnvipDebt.Name = "btnvipDebt";
            this.btnvipDebt.Size = new System.Drawing.Size(110, 50);
            this.btnvipDebt.TabIndex = 31;
            this.btnvipDebt.TabStop = false;
            this.btnvipDebt.Tag = "Exchang";
            this.btnvipDebt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnvipDebt.UseVisualStyleBackColor = false;
            this.btnvipDebt.Click += new System.EventHandler(this.btnvipDebt_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnToken);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 120);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(120, 60);
            this.panelEx2.TabIndex = 2;
            // 
            // btnToken
            // 
            this.btnToken.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnToken.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnToken.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnToken.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnToken.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnToken.ButtonText = "礼券发行";
            this.btnToken.buttonValue = null;
            this.btnToken.CornerRadius = 8;
            this.btnToken.ForeColor = System.Drawing.Color.Black;
            this.btnToken.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnToken.Grp = 2;
            this.btnToken.Location = new System.Drawing.Point(5, 5);
            this.btnToken.Name = "btnToken";
            this.btnToken.Size = new System.Drawing.Size(110, 50);
            this.btnToken.TabIndex = 31;
            this.btnToken.TabStop = false;
            this.btnToken.Tag = "GiftVoucher";
            this.btnToken.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnToken.UseVisualStyleBackColor = false;
            this.btnToken.Click += new System.EventHandler(this.btnToken_Click);
            // 
            // pnlVipInfo
            // 
            this.pnlVipInfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlVipInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlVipInfo.Controls.Add(this.btnVip);
            this.pnlVipInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVipInfo.Location = new System.Drawing.Point(0, 60);
            this.pnlVipInfo.Name = "pnlVipInfo";
            this.pnlVipInfo.Size = new System.Drawing.Size(120, 60);
            this.pnlVipInfo.TabIndex = 1;
            // 
            // btnVip
            // 
            this.btnVip.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVip.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnVip.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnVip.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnVip.ButtonText = "会员";
            this.btnVip.buttonValue = null;
            this.btnVip.CornerRadius = 8;
            this.btnVip.ForeColor = System.Drawing.Color.Black;
            this.btnVip.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVip.Grp = 2;
            this.btnVip.Location = new System.Drawing.Point(5, 5);
            this.btnVip.Name = "btnVip";
            this.btnVip.Size = new System.Drawing.Size(110, 50);
            this.btnVip.TabIndex = 31;
            this.btnVip.TabStop = false;
            this.btnVip.Tag = "Vip";
            this.btnVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVip.UseVisualStyleBackColor = false;
            this.btnVip.Click += new System.EventHandler(this.btnVip_Click);
            // 
            // pnlVipQuery
            // 
            this.pnlVipQuery.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlVipQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlVipQuery.Controls.Add(this.btnSelVip);
            this.pnlVipQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVipQuery.Location = new System.Drawing.Point(0, 0);
            this.pnlVipQuery.Name = "pnlVipQuery";
            this.pnlVipQuery.Size = new System.Drawing.Size(120, 60);
            this.pnlVipQuery.TabIndex = 0;
            // 
            // btnSelVip
            // 
            this.btnSelVip.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSelVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSelVip.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnSelVip.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnSelVip.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSelVip.ButtonText = "会员查询";
            this.btnSelVip.buttonValue = null;
            this.btnSelVip.CornerRadius = 8;
            this.btnSelVip.ForeColor = System.Drawing.Color.Black;
            this.btnSelVip.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelVip.Grp = 2;
            this.btnSelVip.Location = new System.Drawing.Point(5, 5);
            this.btnSelVip.Name = "btnSelVip";
            this.btnSelVip.Size = new System.Drawing.Size(110, 50);
            this.btnSelVip.TabIndex = 26;
            this.btnSelVip.TabStop = false;
            this.btnSelVip.Tag = "SelVip";
            this.btnSelVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelVip.UseVisualStyleBackColor = false;
            this.btnSelVip.Click += new System.EventHandler(this.btnSelVip_Click);
            // 
            // pnlDeal
            // 
            this.pnlDeal.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlDeal.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDeal.Controls.Add(this.panelEx8);
            this.pnlDeal.Controls.Add(this.panelEx7);
            this.pnlDeal.Controls.Add(this.pnlDealQuery);
            this.pnlDeal.Controls.Add(this.pnlDealOff);
            this.pnlDeal.Controls.Add(this.pnlDealOn);
            this.pnlDeal.Location = new System.Drawing.Point(258, 47);
            this.pnlDeal.Name = "pnlDeal";
            this.pnlDeal.Size = new System.Drawing.Size(120, 360);
            this.pnlDeal.TabIndex = 36;
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.btnInStockSheet);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx8.Location = new System.Drawing.Point(0, 240);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(120, 60);
            this.panelEx8.TabIndex = 4;
            // 
            // btnInStockSheet
            // 
            this.btnInStockSheet.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnInStockSheet.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnInStockSheet.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnInStockSheet.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnInStockSheet.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnInStockSheet.ButtonText = "入库验收单";
            this.btnInStockSheet.buttonValue = null;
            this.btnInStockSheet.CornerRadius = 8;
            this.btnInStockSheet.ForeColor = System.Drawing.Color.Black;
            this.btnInStockSheet.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInStockSheet.Grp = 2;
            this.btnInStockSheet.Location = new System.Drawing.Point(5, 5);
            this.btnInStockSheet.Name = "btnInStockSheet";
            this.btnInStockSheet.Size = new System.Drawing.Size(110, 50);
            this.btnInStockSheet.TabIndex = 12;
            this.btnInStockSheet.TabStop = false;
            this.btnInStockSheet.Tag = "InStockSheet";
            this.btnInStockSheet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInStockSheet.UseVisualStyleBackColor = false;
            this.btnInStockSheet.Click += new System.EventHandler(this.btnInStockSheet_Click);
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Controls.Add(this.btnSaleReport);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx7.Location = new System.Drawing.Point(0, 180);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(120, 60);
            this.panelEx7.TabIndex = 3;
            // 
            // btnSaleReport
            // 
            this.btnSaleReport.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSaleReport.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleReport.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnSaleReport.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnSaleReport.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSaleReport.ButtonText = "简单报表";
            this.btnSaleReport.buttonValue = null;
            this.btnSaleReport.CornerRadius = 8;
            this.btnSaleReport.ForeColor = System.Drawing.Color.Black;
            this.btnSaleReport.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleReport.Grp = 2;
            this.btnSaleReport.Location = new System.Drawing.Point(5, 5);
            this.btnSaleReport.Name = "btnSaleReport";
            this.btnSaleReport.Size = new System.Drawing.Size(110, 50);
            this.btnSaleReport.TabIndex = 12;
            this.btnSaleReport.TabStop = false;
            this.btnSaleReport.Tag = "SelDealOff";
            this.btnSaleReport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleReport.UseVisualStyleBackColor = false;
            this.btnSaleReport.Click += new System.EventHandler(this.btnSaleReport_Click);
            // 
            // pnlDealQuery
            // 
            this.pnlDealQuery.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlDealQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDealQuery.Controls.Add(this.btnDealQuery);
            this.pnlDealQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDealQuery.Location = new System.Drawing.Point(0, 120);
            this.pnlDealQuery.Name = "pnlDealQuery";
            this.pnlDealQuery.Size = new System.Drawing.Size(120, 60);
            this.pnlDealQuery.TabIndex = 2;
            // 
            // btnDealQuery
            // 
            this.btnDealQuery.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDealQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnDealQuery.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDealQuery.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDealQuery.ButtonText = "交班查询";
            this.btnDealQuery.buttonValue = null;
            this.btnDealQuery.CornerRadius = 8;
            this.btnDealQuery.ForeColor = System.Drawing.Color.Black;
            this.btnDealQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealQuery.Grp = 2;
            this.btnDealQuery.Location = new System.Drawing.Point(5, 5);
            this.btnDealQuery.Name = "btnDealQuery";
            this.btnDealQuery.Size = new System.Drawing.Size(110, 50);
            this.btnDealQuery.TabIndex = 12;
            this.btnDealQuery.TabStop = false;
            this.btnDealQuery.Tag = "SelDealOff";
            this.btnDealQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealQuery.UseVisualStyleBackColor = false;
            this.btnDealQuery.Click += new System.EventHandler(this.btnDealQuery_Click);
            this.btnDealQuery.MouseEnter += new System.EventHandler(this.btnDealQuery_MouseEnter);
            // 
            // pnlDealOff
            // 
            this.pnlDealOff.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlDealOff.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDealOff.Controls.Add(this.btnDealOff);
            this.pnlDealOff.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDealOff.Location = new System.Drawing.Point(0, 60);
            this.pnlDealOff.Name = "pnlDealOff";
            this.pnlDealOff.Size = new System.Drawing.Size(120, 60);
            this.pnlDealOff.TabIndex = 1;
            // 
            // btnDealOff
            // 
            this.btnDealOff.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDealOff.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealOff.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnDealOff.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDealOff.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDealOff.ButtonText = "交班";
            this.btnDealOff.buttonValue = null;
            this.btnDealOff.CornerRadius = 8;
            this.btnDealOff.ForeColor = System.Drawing.Color.Black;
            this.btnDealOff.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealOff.Grp = 2;
            this.btnDealOff.Location = new System.Drawing.Point(5, 5);
            this.btnDealOff.Name = "btnDealOff";
            this.btnDealOff.Size = new System.Drawing.Size(110, 50);
            this.btnDealOff.TabIndex = 13;
            this.btnDealOff.TabStop = false;
            this.btnDealOff.Tag = "DealOff";
            this.btnDealOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealOff.UseVisualStyleBackColor = false;
            this.btnDealOff.Click += new System.EventHandler(this.btnDealOff_Click);
            // 
            // pnlDealOn
            // 
            this.pnlDealOn.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlDealOn.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDealOn.Controls.Add(this.btnDealOn);
            this.pnlDealOn.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDealOn.Location = new System.Drawing.Point(0, 0);
            this.pnlDealOn.Name = "pnlDealOn";
            this.pnlDealOn.Size = new System.Drawing.Size(120, 60);
            this.pnlDealOn.TabIndex = 0;
            // 
            // btnDealOn
            // 
            this.btnDealOn.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDealOn.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealOn.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnDealOn.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDealOn.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDealOn.ButtonText = "当班";
            this.btnDealOn.buttonValue = null;
            this.btnDealOn.CornerRadius = 8;
            this.btnDealOn.ForeColor = System.Drawing.Color.Black;
            this.btnDealOn.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealOn.Grp = 2;
            this.btnDealOn.Location = new System.Drawing.Point(5, 5);
            this.btnDealOn.Name = "btnDealOn";
            this.btnDealOn.Size = new System.Drawing.Size(110, 50);
            this.btnDealOn.TabIndex = 14;
            this.btnDealOn.TabStop = false;
            this.btnDealOn.Tag = "DealOn";
            this.btnDealOn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealOn.UseVisualStyleBackColor = false;
            this.btnDealOn.Click += new System.EventHandler(this.btnDealOn_Click);
            // 
            // pnlSystem
            // 
            this.pnlSystem.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSystem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSystem.Controls.Add(this.panelEx11);
            this.pnlSystem.Controls.Add(this.pnlOpenWeb);
            this.pnlSystem.Controls.Add(this.panelEx10);
            this.pnlSystem.Controls.Add(this.panelEx5);
            this.pnlSystem.Controls.Add(this.pnlOpenBox);
            this.pnlSystem.Controls.Add(this.pnlDownLoad);
            this.pnlSystem.Controls.Add(this.pnlSysSet);
            this.pnlSystem.Location = new System.Drawing.Point(510, 47);
            this.pnlSystem.Name = "pnlSystem";
            this.pnlSystem.Size = new System.Drawing.Size(120, 411);
            this.pnlSystem.TabIndex = 35;
            // 
            // panelEx11
            // 
            this.panelEx11.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx11.Controls.Add(this.btntotCash);
            this.panelEx11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx11.Location = new System.Drawing.Point(0, 360);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Size = new System.Drawing.Size(120, 60);
            this.panelEx11.TabIndex = 8;
            // 
            // btntotCash
            // 
            this.btntotCash.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btntotCash.BorderType = System.Windows.Forms.DockStyle.None;
            this.btntotCash.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btntotCash.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btntotCash.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btntotCash.ButtonText = "收银汇总";
            this.btntotCash.buttonValue = null;
            this.btntotCash.CornerRadius = 8;
            this.btntotCash.ForeColor = System.Drawing.Color.Black;
            this.btntotCash.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btntotCash.Grp = 2;
            this.btntotCash.Location = new System.Drawing.Point(5, 5);
            this.btntotCash.Name = "btntotCash";
            this.btntotCash.Size = new System.Drawing.Size(110, 50);
            this.btntotCash.TabIndex = 20;
            this.btntotCash.TabStop = false;
            this.btntotCash.Tag = "totCash";
            this.btntotCash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btntotCash.UseVisualStyleBackColor = false;
            this.btntotCash.Click += new System.EventHandler(this.btntotCash_Click);
            // 
            // pnlOpenWeb
            // 
            this.pnlOpenWeb.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlOpenWeb.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlOpenWeb.Controls.Add(this.btnOpenBS);
            this.pnlOpenWeb.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpenWeb.Location = new System.Drawing.Point(0, 300);
            this.pnlOpenWeb.Name = "pnlOpenWeb";
            this.pnlOpenWeb.Size = new System.Drawing.Size(120, 60);
            this.pnlOpenWeb.TabIndex = 7;
            this.pnlOpenWeb.Visible = false;
            // 
            // btnOpenBS
            // 
            this.btnOpenBS.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnOpenBS.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOpenBS.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnOpenBS.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnOpenBS.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnOpenBS.ButtonText = "打开后台";
            this.btnOpenBS.buttonValue = null;
            this.btnOpenBS.CornerRadius = 8;
            this.btnOpenBS.ForeColor = System.Drawing.Color.Black;
            this.btnOpenBS.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenBS.Grp = 2;
            this.btnOpenBS.Location = new System.Drawing.Point(5, 5);
            this.btnOpenBS.Name = "btnOpenBS";
            this.btnOpenBS.Size = new System.Drawing.Size(110, 50);
            this.btnOpenBS.TabIndex = 20;
            this.btnOpenBS.TabStop = false;
            this.btnOpenBS.Tag = "OpenBS";
            this.btnOpenBS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenBS.UseVisualStyleBackColor = false;
            this.btnOpenBS.Visible = false;
            // 
            // panelEx10
            // 
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx10.Controls.Add(this.btnDownLoadData);
            this.panelEx10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx10.Location = new System.Drawing.Point(0, 240);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(120, 60);
            this.panelEx10.TabIndex = 6;
            this.panelEx10.Visible = false;
            // 
            // btnDownLoadData
            // 
            this.btnDownLoadData.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDownLoadData.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDownLoadData.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnDownLoadData.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDownLoadData.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDownLoadData.ButtonText = "下载数据";
            this.btnDownLoadData.buttonValue = null;
            this.btnDownLoadData.CornerRadius = 8;
            this.btnDownLoadData.ForeColor = System.Drawing.Color.Black;
            this.btnDownLoadData.ForeFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnDownLoadData.Grp = 2;
            this.btnDownLoadData.Location = new System.Drawing.Point(5, 5);
            this.btnDownLoadData.Name = "btnDownLoadData";
            this.btnDownLoadData.Size = new System.Drawing.Size(110, 50);
            this.btnDownLoadData.TabIndex = 16;
            this.btnDownLoadData.TabStop = false;
            this.btnDownLoadData.Tag = "InStockSheet";
            this.btnDownLoadData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDownLoadData.UseVisualStyleBackColor = false;
            this.btnDownLoadData.Visible = false;
            this.btnDownLoadData.Click += new System.EventHandler(this.btnDownLoadData_Click);
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.btnRfidManage);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx5.Location = new System.Drawing.Point(0, 180);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(120, 60);
            this.panelEx5.TabIndex = 5;
            // 
            // btnRfidManage
            // 
            this.btnRfidManage.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnRfidManage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRfidManage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnRfidManage.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnRfidManage.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnRfidManage.ButtonText = "易盘菜品";
            this.btnRfidManage.buttonValue = null;
            this.btnRfidManage.CornerRadius = 8;
            this.btnRfidManage.ForeColor = System.Drawing.Color.Black;
            this.btnRfidManage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRfidManage.Grp = 2;
            this.btnRfidManage.Location = new System.Drawing.Point(5, 5);
            this.btnRfidManage.Name = "btnRfidManage";
            this.btnRfidManage.Size = new System.Drawing.Size(110, 50);
            this.btnRfidManage.TabIndex = 33;
            this.btnRfidManage.TabStop = false;
            this.btnRfidManage.Tag = "CashBox";
            this.btnRfidManage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRfidManage.UseVisualStyleBackColor = false;
            this.btnRfidManage.Click += new System.EventHandler(this.btnRfidManage_Click);
            // 
            // pnlOpenBox
            // 
            this.pnlOpenBox.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlOpenBox.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlOpenBox.Controls.Add(this.btnOpenMoneyBox);
            this.pnlOpenBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpenBox.Location = new System.Drawing.Point(0, 120);
            this.pnlOpenBox.Name = "pnlOpenBox";
            this.pnlOpenBox.Size = new System.Drawing.Size(120, 60);
            this.pnlOpenBox.TabIndex = 4;
            // 
            // btnOpenMoneyBox
            // 
            this.btnOpenMoneyBox.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnOpenMoneyBox.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOpenMoneyBox.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnOpenMoneyBox.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnOpenMoneyBox.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnOpenMoneyBox.ButtonText = "开钱箱";
            this.btnOpenMoneyBox.buttonValue = null;
            this.btnOpenMoneyBox.CornerRadius = 8;
            this.btnOpenMoneyBox.ForeColor = System.Drawing.Color.Black;
            this.btnOpenMoneyBox.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenMoneyBox.Grp = 2;
            this.btnOpenMoneyBox.Location = new System.Drawing.Point(5, 5);
            this.btnOpenMoneyBox.Name = "btnOpenMoneyBox";
            this.btnOpenMoneyBox.Size = new System.Drawing.Size(110, 50);
            this.btnOpenMoneyBox.TabIndex = 32;
            this.btnOpenMoneyBox.TabStop = false;
            this.btnOpenMoneyBox.Tag = "CashBox";
            this.btnOpenMoneyBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenMoneyBox.UseVisualStyleBackColor = false;
            this.btnOpenMoneyBox.Click += new System.EventHandler(this.btnOpenMoneyBox_Click);
            // 
            // pnlDownLoad
            // 
            this.pnlDownLoad.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlDownLoad.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDownLoad.Controls.Add(this.lbxCookPrint);
            this.pnlDownLoad.Controls.Add(this.btnKitchen);
            this.pnlDownLoad.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDownLoad.Location = new System.Drawing.Point(0, 60);
            this.pnlDownLoad.Name = "pnlDownLoad";
            this.pnlDownLoad.Size = new System.Drawing.Size(120, 60);
            this.pnlDownLoad.TabIndex = 2;
            // 
            // lbxCookPrint
            // 
            this.lbxCookPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxCookPrint.BackColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.lbxCookPrint.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.lbxCookPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxCookPrint.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbxCookPrint.ForeColor = System.Drawing.Color.White;
            this.lbxCookPrint.Image = ((System.Drawing.Image)(resources.GetObject("lbxCookPrint.Image")));
            this.lbxCookPrint.Location = new System.Drawing.Point(90, 5);
            this.lbxCookPrint.Name = "lbxCookPrint";
            this.lbxCookPrint.Size = new System.Drawing.Size(25, 25);
            this.lbxCookPrint.TabIndex = 19;
            this.lbxCookPrint.Text = "0";
            this.lbxCookPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbxCookPrint.Visible = false;
            // 
            // btnKitchen
            // 
            this.btnKitchen.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnKitchen.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKitchen.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnKitchen.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnKitchen.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnKitchen.ButtonText = "厨打监控";
            this.btnKitchen.buttonValue = null;
            this.btnKitchen.CornerRadius = 8;
            this.btnKitchen.ForeColor = System.Drawing.Color.Black;
            this.btnKitchen.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKitchen.Grp = 2;
            this.btnKitchen.Location = new System.Drawing.Point(5, 5);
            this.btnKitchen.Name = "btnKitchen";
            this.btnKitchen.Size = new System.Drawing.Size(110, 50);
            this.btnKitchen.TabIndex = 18;
            this.btnKitchen.TabStop = false;
            this.btnKitchen.Tag = "CookPrint";
            this.btnKitchen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKitchen.UseVisualStyleBackColor = false;
            this.btnKitchen.Click += new System.EventHandler(this.btnKitchen_Click);
            // 
            // pnlSysSet
            // 
            this.pnlSysSet.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSysSet.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSysSet.Controls.Add(this.btnSetUp);
            this.pnlSysSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSysSet.Location = new System.Drawing.Point(0, 0);
            this.pnlSysSet.Name = "pnlSysSet";
            this.pnlSysSet.Size = new System.Drawing.Size(120, 60);
            this.pnlSysSet.TabIndex = 0;
            // 
            // btnSetUp
            // 
            this.btnSetUp.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSetUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSetUp.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnSetUp.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnSetUp.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSetUp.ButtonText = "参数设置";
            this.btnSetUp.buttonValue = null;
            this.btnSetUp.CornerRadius = 8;
            this.btnSetUp.ForeColor = System.Drawing.Color.Black;
            this.btnSetUp.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetUp.Grp = 2;
            this.btnSetUp.Location = new System.Drawing.Point(5, 5);
            this.btnSetUp.Name = "btnSetUp";
            this.btnSetUp.Size = new System.Drawing.Size(110, 50);
            this.btnSetUp.TabIndex = 20;
            this.btnSetUp.TabStop = false;
            this.btnSetUp.Tag = "SetUp";
            this.btnSetUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSetUp.UseVisualStyleBackColor = false;
            this.btnSetUp.Click += new System.EventHandler(this.btnSetUp_Click);
            // 
            // lblSys
            // 
            this.lblSys.BackColor = System.Drawing.Color.Transparent;
            this.lblSys.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSys.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSys.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblSys.Location = new System.Drawing.Point(513, 14);
            this.lblSys.Name = "lblSys";
            this.lblSys.Size = new System.Drawing.Size(115, 27);
            this.lblSys.TabIndex = 30;
            this.lblSys.Text = "系统";
            this.lblSys.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDeal
            // 
            this.lblDeal.BackColor = System.Drawing.Color.Transparent;
            this.lblDeal.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDeal.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeal.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblDeal.Location = new System.Drawing.Point(261, 14);
            this.lblDeal.Name = "lblDeal";
            this.lblDeal.Size = new System.Drawing.Size(115, 27);
            this.lblDeal.TabIndex = 29;
            this.lblDeal.Text = "当/交班";
            this.lblDeal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVip
            // 
            this.lblVip.BackColor = System.Drawing.Color.Transparent;
            this.lblVip.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVip.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblVip.Location = new System.Drawing.Point(135, 14);
            this.lblVip.Name = "lblVip";
            this.lblVip.Size = new System.Drawing.Size(115, 27);
            this.lblVip.TabIndex = 1;
            this.lblVip.Text = "会员";
            this.lblVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSale
            // 
            this.lblSale.BackColor = System.Drawing.Color.Transparent;
            this.lblSale.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSale.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSale.Location = new System.Drawing.Point(9, 14);
            this.lblSale.Name = "lblSale";
            this.lblSale.Size = new System.Drawing.Size(115, 27);
            this.lblSale.TabIndex = 0;
            this.lblSale.Text = "营 业";
            this.lblSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmManageMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 483);
            this.Controls.Add(this.pnlMain);
            this.Name = "FrmManageMore";
            this.Text = "更多操作";
            this.Load += new System.EventHandler(this.FrmManageMore_Load);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnExchang)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDesignBarcodePrint)).EndInit();
            this.panelEx9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butRepaymentSettlement)).EndInit();
            this.pnlFeastPrice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnFeastPrice)).EndInit();
            this.pnlFeastItemDesk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnFeastItemDesk)).EndInit();
            this.pnlFeastDesk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnFeastDesk)).EndInit();
            this.pnlSale.ResumeLayout(false);
            this.panelEx12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnchgpass)).EndInit();
            this.pnlUnBusine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnUnBusiness)).EndInit();
            this.pnlStockQuery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnStockQuery)).EndInit();
            this.pnlSelItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelItem)).EndInit();
            this.pnlSelSale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelSale)).EndInit();
            this.pnlSelOutOfStock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelOutOfStock)).EndInit();
            this.pnlCmpy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCmpy)).EndInit();
            this.pnlVip.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnStorage)).EndInit();
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnvipDebt)).EndInit();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnToken)).EndInit();
            this.pnlVipInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVip)).EndInit();
            this.pnlVipQuery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelVip)).EndInit();
            this.pnlDeal.ResumeLayout(false);
            this.panelEx8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnInStockSheet)).EndInit();
            this.panelEx7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleReport)).EndInit();
            this.pnlDealQuery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDealQuery)).EndInit();
            this.pnlDealOff.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOff)).EndInit();
            this.pnlDealOn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOn)).EndInit();
            this.pnlSystem.ResumeLayout(false);
            this.panelEx11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btntotCash)).EndInit();
            this.pnlOpenWeb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenBS)).EndInit();
            this.panelEx10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDownLoadData)).EndInit();
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRfidManage)).EndInit();
            this.pnlOpenBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenMoneyBox)).EndInit();
            this.pnlDownLoad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnKitchen)).EndInit();
            this.pnlSysSet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSetUp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlMain;
        private MILELOR.Food.ControlEx.ButtonEx btnSelVip;
        private MILELOR.Food.ControlEx.ButtonEx btnSetUp;
        private MILELOR.Food.ControlEx.ButtonEx btnKitchen;
        private MILELOR.Food.ControlEx.ButtonEx btnDealOn;
        private MILELOR.Food.ControlEx.ButtonEx btnDealQuery;
        private MILELOR.Food.ControlEx.ButtonEx btnDealOff;
        private MILELOR.Food.ControlEx.ButtonEx btnCmpy;
        private MILELOR.Food.ControlEx.ButtonEx btnSelOutOfStock;
        private MILELOR.Food.ControlEx.ButtonEx btnSelItem;
        private MILELOR.Food.ControlEx.ButtonEx btnSelSale;
        private MILELOR.Food.ControlEx.LabelEx lblVip;
        private MILELOR.Food.ControlEx.LabelEx lblSale;
        private MILELOR.Food.ControlEx.LabelEx lblSys;
        private MILELOR.Food.ControlEx.LabelEx lblDeal;
        private MILELOR.Food.ControlEx.ButtonEx btnVip;
        private MILELOR.Food.ControlEx.ButtonEx btnOpenMoneyBox;
        private MILELOR.Food.ControlEx.ButtonEx btnStockQuery;
        private MILELOR.Food.ControlEx.PanelEx pnlSystem;
        private MILELOR.Food.ControlEx.PanelEx pnlOpenBox;
        private MILELOR.Food.ControlEx.PanelEx pnlDownLoad;
        private MILELOR.Food.ControlEx.PanelEx pnlSysSet;
        private MILELOR.Food.ControlEx.PanelEx pnlSale;
        private MILELOR.Food.ControlEx.PanelEx pnlStockQuery;
        private MILELOR.Food.ControlEx.PanelEx pnlSelItem;
        private MILELOR.Food.ControlEx.PanelEx pnlSelSale;
        private MILELOR.Food.ControlEx.PanelEx pnlSelOutOfStock;
        private MILELOR.Food.ControlEx.PanelEx pnlCmpy;
        private MILELOR.Food.ControlEx.PanelEx pnlVip;
        private MILELOR.Food.ControlEx.PanelEx pnlVipInfo;
        private MILELOR.Food.ControlEx.PanelEx pnlVipQuery;
        private MILELOR.Food.ControlEx.PanelEx pnlDeal;
        private MILELOR.Food.ControlEx.PanelEx pnlDealQuery;
        private MILELOR.Food.ControlEx.PanelEx pnlDealOff;
        private MILELOR.Food.ControlEx.PanelEx pnlDealOn;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx pnlFeastPrice;
        private MILELOR.Food.ControlEx.ButtonEx btnFeastPrice;
        private MILELOR.Food.ControlEx.PanelEx pnlFeastItemDesk;
        private MILELOR.Food.ControlEx.ButtonEx btnFeastItemDesk;
        private MILELOR.Food.ControlEx.PanelEx pnlFeastDesk;
        private MILELOR.Food.ControlEx.ButtonEx btnFeastDesk;
        private MILELOR.Food.ControlEx.LabelEx lblFeast;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.ButtonEx btnToken;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.ButtonEx btnvipDebt;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.ButtonEx btnRfidManage;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.ButtonEx btnStorage;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.ButtonEx btnSaleReport;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.ButtonEx btnInStockSheet;
        private MILELOR.Food.ControlEx.LabelEx lbxCookPrint;
        private MILELOR.Food.ControlEx.PanelEx panelEx9;
        private MILELOR.Food.ControlEx.ButtonEx butRepaymentSettlement;
        private MILELOR.Food.ControlEx.ButtonEx btnDesignBarcodePrint;
        private MILELOR.Food.ControlEx.PanelEx panelEx10;
        private MILELOR.Food.ControlEx.ButtonEx btnDownLoadData;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.ButtonEx btnExchang;
        private MILELOR.Food.ControlEx.PanelEx pnlUnBusine;
        private MILELOR.Food.ControlEx.ButtonEx btnUnBusiness;
        private MILELOR.Food.ControlEx.PanelEx pnlOpenWeb;
        private MILELOR.Food.ControlEx.ButtonEx btnOpenBS;
        private MILELOR.Food.ControlEx.PanelEx panelEx11;
        private MILELOR.Food.ControlEx.ButtonEx btntotCash;
        private MILELOR.Food.ControlEx.PanelEx panelEx12;
        private MILELOR.Food.ControlEx.ButtonEx btnchgpass;
    }
}
