namespace MILELOR.Cloud.POS.ControlEx
{
    partial class PanelFoodSetup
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

        /// <summary>
        /// Plain layout: every control the settings screen drives, stacked from the top.
        /// Its check boxes are plain CheckBoxes that show their captions (a CheckBoxEx stretched
        /// over a row draws no text).
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDesignBarcode = new System.Windows.Forms.Button();
            this.btnSaveBarcodeModel = new System.Windows.Forms.Button();
            this.btnTestBarcode = new System.Windows.Forms.Button();
            this.btnTestPrint = new System.Windows.Forms.Button();
            this.cboDealZKRange = new System.Windows.Forms.ComboBox();
            this.cboItemModeFood = new System.Windows.Forms.ComboBox();
            this.cbxIsKitchenPrint = new System.Windows.Forms.CheckBox();
            this.cbxIsNewPrintLabel = new System.Windows.Forms.CheckBox();
            this.cbxIsPrintLabel = new System.Windows.Forms.CheckBox();
            this.cbxIsTaoCaicsPrint = new System.Windows.Forms.CheckBox();
            this.chkIsOldMinPrint = new System.Windows.Forms.CheckBox();
            this.chkIsOrgPricePrint = new System.Windows.Forms.CheckBox();
            this.chkIsPrintBumByDetail = new System.Windows.Forms.CheckBox();
            this.chkIsPrintZCItem = new System.Windows.Forms.CheckBox();
            this.chkPrintLableIsSub = new System.Windows.Forms.CheckBox();
            this.chkZoreIsPrintLab = new System.Windows.Forms.CheckBox();
            this.chkprintjiajia = new System.Windows.Forms.CheckBox();
            this.cmbBarcodeModel = new System.Windows.Forms.ComboBox();
            this.cmbNewBarcodeModel = new System.Windows.Forms.ComboBox();
            this.cmbPrint = new System.Windows.Forms.ComboBox();
            this.cmbPrintMold = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.pnlKitchenSrv = new PanelLine();
            this.pnlPrintMode = new PanelLine();
            this.pnlPrintName = new PanelLine();
            this.pnlPrintTest = new PanelLine();
            this.txtBarPrintport = new System.Windows.Forms.TextBox();
            this.txtPrintIp = new System.Windows.Forms.TextBox();
            this.txtPrintport = new System.Windows.Forms.TextBox();
            // 
            // btnDesignBarcode
            // 
            this.btnDesignBarcode.Name = "btnDesignBarcode";
            this.btnDesignBarcode.Text = "设计标签样式";
            this.btnDesignBarcode.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDesignBarcode.TabIndex = 0;
            // 
            // btnSaveBarcodeModel
            // 
            this.btnSaveBarcodeModel.Name = "btnSaveBarcodeModel";
            this.btnSaveBarcodeModel.Text = "保存标签样式";
            this.btnSaveBarcodeModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSaveBarcodeModel.TabIndex = 1;
            // 
            // btnTestBarcode
            // 
            this.btnTestBarcode.Name = "btnTestBarcode";
            this.btnTestBarcode.Text = "测试标签打印";
            this.btnTestBarcode.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTestBarcode.TabIndex = 2;
            // 
            // btnTestPrint
            // 
            this.btnTestPrint.Name = "btnTestPrint";
            this.btnTestPrint.Text = "测试厨房打印";
            this.btnTestPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTestPrint.TabIndex = 3;
            // 
            // cboDealZKRange
            // 
            this.cboDealZKRange.Name = "cboDealZKRange";
            this.cboDealZKRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboDealZKRange.TabIndex = 4;
            // 
            // cboItemModeFood
            // 
            this.cboItemModeFood.Name = "cboItemModeFood";
            this.cboItemModeFood.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboItemModeFood.TabIndex = 5;
            // 
            // cbxIsKitchenPrint
            // 
            this.cbxIsKitchenPrint.Name = "cbxIsKitchenPrint";
            this.cbxIsKitchenPrint.Text = "厨房联动打印";
            this.cbxIsKitchenPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbxIsKitchenPrint.TabIndex = 6;
            // 
            // cbxIsNewPrintLabel
            // 
            this.cbxIsNewPrintLabel.Name = "cbxIsNewPrintLabel";
            this.cbxIsNewPrintLabel.Text = "使用新标签打印";
            this.cbxIsNewPrintLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbxIsNewPrintLabel.TabIndex = 7;
            // 
            // cbxIsPrintLabel
            // 
            this.cbxIsPrintLabel.Name = "cbxIsPrintLabel";
            this.cbxIsPrintLabel.Text = "启用标签打印";
            this.cbxIsPrintLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbxIsPrintLabel.TabIndex = 8;
            // 
            // cbxIsTaoCaicsPrint
            // 
            this.cbxIsTaoCaicsPrint.Name = "cbxIsTaoCaicsPrint";
            this.cbxIsTaoCaicsPrint.Text = "小票打印套餐物料";
            this.cbxIsTaoCaicsPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbxIsTaoCaicsPrint.TabIndex = 9;
            // 
            // chkIsOldMinPrint
            // 
            this.chkIsOldMinPrint.Name = "chkIsOldMinPrint";
            this.chkIsOldMinPrint.Text = "旧小票打印模式";
            this.chkIsOldMinPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsOldMinPrint.TabIndex = 10;
            // 
            // chkIsOrgPricePrint
            // 
            this.chkIsOrgPricePrint.Name = "chkIsOrgPricePrint";
            this.chkIsOrgPricePrint.Text = "标签按原价打印";
            this.chkIsOrgPricePrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsOrgPricePrint.TabIndex = 11;
            // 
            // chkIsPrintBumByDetail
            // 
            this.chkIsPrintBumByDetail.Name = "chkIsPrintBumByDetail";
            this.chkIsPrintBumByDetail.Text = "按明细打印标签份数";
            this.chkIsPrintBumByDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsPrintBumByDetail.TabIndex = 12;
            // 
            // chkIsPrintZCItem
            // 
            this.chkIsPrintZCItem.Name = "chkIsPrintZCItem";
            this.chkIsPrintZCItem.Text = "打印套餐组成商品标签";
            this.chkIsPrintZCItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsPrintZCItem.TabIndex = 13;
            // 
            // chkPrintLableIsSub
            // 
            this.chkPrintLableIsSub.Name = "chkPrintLableIsSub";
            this.chkPrintLableIsSub.Text = "打印多张标签";
            this.chkPrintLableIsSub.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkPrintLableIsSub.TabIndex = 14;
            // 
            // chkZoreIsPrintLab
            // 
            this.chkZoreIsPrintLab.Name = "chkZoreIsPrintLab";
            this.chkZoreIsPrintLab.Text = "按零结算时打印标签";
            this.chkZoreIsPrintLab.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkZoreIsPrintLab.TabIndex = 15;
            // 
            // chkprintjiajia
            // 
            this.chkprintjiajia.Name = "chkprintjiajia";
            this.chkprintjiajia.Text = "标签打印加价";
            this.chkprintjiajia.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkprintjiajia.TabIndex = 16;
            // 
            // cmbBarcodeModel
            // 
            this.cmbBarcodeModel.Name = "cmbBarcodeModel";
            this.cmbBarcodeModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbBarcodeModel.TabIndex = 17;
            // 
            // cmbNewBarcodeModel
            // 
            this.cmbNewBarcodeModel.Name = "cmbNewBarcodeModel";
            this.cmbNewBarcodeModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbNewBarcodeModel.TabIndex = 18;
            // 
            // cmbPrint
            // 
            this.cmbPrint.Name = "cmbPrint";
            this.cmbPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbPrint.TabIndex = 19;
            // 
            // cmbPrintMold
            // 
            this.cmbPrintMold.Name = "cmbPrintMold";
            this.cmbPrintMold.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbPrintMold.TabIndex = 20;
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Text = "标签打印服务端口：";
            this.label33.Dock = System.Windows.Forms.DockStyle.Top;
            this.label33.TabIndex = 21;
            // 
            // pnlKitchenSrv
            // 
            this.pnlKitchenSrv.Name = "pnlKitchenSrv";
            this.pnlKitchenSrv.Size = new System.Drawing.Size(620, 46);
            this.pnlKitchenSrv.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlKitchenSrv.TabIndex = 22;
            // 
            // pnlPrintMode
            // 
            this.pnlPrintMode.Name = "pnlPrintMode";
            this.pnlPrintMode.Size = new System.Drawing.Size(620, 46);
            this.pnlPrintMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrintMode.TabIndex = 23;
            // 
            // pnlPrintName
            // 
            this.pnlPrintName.Name = "pnlPrintName";
            this.pnlPrintName.Size = new System.Drawing.Size(620, 46);
            this.pnlPrintName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrintName.TabIndex = 24;
            // 
            // pnlPrintTest
            // 
            this.pnlPrintTest.Name = "pnlPrintTest";
            this.pnlPrintTest.Size = new System.Drawing.Size(620, 46);
            this.pnlPrintTest.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrintTest.TabIndex = 25;
            // 
            // txtBarPrintport
            // 
            this.txtBarPrintport.Name = "txtBarPrintport";
            this.txtBarPrintport.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtBarPrintport.TabIndex = 26;
            // 
            // txtPrintIp
            // 
            this.txtPrintIp.Name = "txtPrintIp";
            this.txtPrintIp.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPrintIp.TabIndex = 27;
            // 
            // txtPrintport
            // 
            this.txtPrintport.Name = "txtPrintport";
            this.txtPrintport.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPrintport.TabIndex = 28;
            // 
            // PanelFoodSetup
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.txtPrintport);
            this.Controls.Add(this.txtPrintIp);
            this.Controls.Add(this.txtBarPrintport);
            this.Controls.Add(this.pnlPrintTest);
            this.Controls.Add(this.pnlPrintName);
            this.Controls.Add(this.pnlPrintMode);
            this.Controls.Add(this.pnlKitchenSrv);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.cmbPrintMold);
            this.Controls.Add(this.cmbPrint);
            this.Controls.Add(this.cmbNewBarcodeModel);
            this.Controls.Add(this.cmbBarcodeModel);
            this.Controls.Add(this.chkprintjiajia);
            this.Controls.Add(this.chkZoreIsPrintLab);
            this.Controls.Add(this.chkPrintLableIsSub);
            this.Controls.Add(this.chkIsPrintZCItem);
            this.Controls.Add(this.chkIsPrintBumByDetail);
            this.Controls.Add(this.chkIsOrgPricePrint);
            this.Controls.Add(this.chkIsOldMinPrint);
            this.Controls.Add(this.cbxIsTaoCaicsPrint);
            this.Controls.Add(this.cbxIsPrintLabel);
            this.Controls.Add(this.cbxIsNewPrintLabel);
            this.Controls.Add(this.cbxIsKitchenPrint);
            this.Controls.Add(this.cboItemModeFood);
            this.Controls.Add(this.cboDealZKRange);
            this.Controls.Add(this.btnTestPrint);
            this.Controls.Add(this.btnTestBarcode);
            this.Controls.Add(this.btnSaveBarcodeModel);
            this.Controls.Add(this.btnDesignBarcode);
            this.Name = "PanelFoodSetup";
            this.Size = new System.Drawing.Size(640, 600);
        }

        public System.Windows.Forms.Button btnDesignBarcode;
        public System.Windows.Forms.Button btnSaveBarcodeModel;
        public System.Windows.Forms.Button btnTestBarcode;
        public System.Windows.Forms.Button btnTestPrint;
        public System.Windows.Forms.ComboBox cboDealZKRange;
        public System.Windows.Forms.ComboBox cboItemModeFood;
        public System.Windows.Forms.CheckBox cbxIsKitchenPrint;
        public System.Windows.Forms.CheckBox cbxIsNewPrintLabel;
        public System.Windows.Forms.CheckBox cbxIsPrintLabel;
        public System.Windows.Forms.CheckBox cbxIsTaoCaicsPrint;
        public System.Windows.Forms.CheckBox chkIsOldMinPrint;
        public System.Windows.Forms.CheckBox chkIsOrgPricePrint;
        public System.Windows.Forms.CheckBox chkIsPrintBumByDetail;
        public System.Windows.Forms.CheckBox chkIsPrintZCItem;
        public System.Windows.Forms.CheckBox chkPrintLableIsSub;
        public System.Windows.Forms.CheckBox chkZoreIsPrintLab;
        public System.Windows.Forms.CheckBox chkprintjiajia;
        public System.Windows.Forms.ComboBox cmbBarcodeModel;
        public System.Windows.Forms.ComboBox cmbNewBarcodeModel;
        public System.Windows.Forms.ComboBox cmbPrint;
        public System.Windows.Forms.ComboBox cmbPrintMold;
        public System.Windows.Forms.Label label33;
        public PanelLine pnlKitchenSrv;
        public PanelLine pnlPrintMode;
        public PanelLine pnlPrintName;
        public PanelLine pnlPrintTest;
        public System.Windows.Forms.TextBox txtBarPrintport;
        public System.Windows.Forms.TextBox txtPrintIp;
        public System.Windows.Forms.TextBox txtPrintport;
    }
}
