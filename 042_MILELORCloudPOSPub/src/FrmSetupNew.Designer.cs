namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSetupNew
    {
        /// <summary>
        /// Plain layout: a title bar, the page buttons on the left (panel5), the setting pages
        /// filling pnlMain (one shown at a time) and the upload/download buttons below.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlTools = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnExcomm = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.btnPageSet = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.btnTDPrintSetup = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.btnPayTypeSet = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.bntMoneyBox = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.btnElebalance = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.btnFoodSetup = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.btnVideoSetup = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.btnPrintTitleSetup = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.btnNewMainSet = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.btnComSet = new MILELOR.Cloud.POS.ControlEx.BtnState();
            this.btnUpload = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDownload = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDownValidate = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelSetupOPNew = new MILELOR.Cloud.POS.ControlEx.PanelSetupOPNew();
            this.pnlPageSet = new MILELOR.Cloud.POS.ControlEx.PanelPageSet();
            this.PnlPrintSet = new MILELOR.Cloud.POS.ControlEx.PanelPrintSet();
            this.pnlPayTypeSet = new MILELOR.Cloud.POS.ControlEx.PanelPayTypeSet();
            this.pnlFoodSetup = new MILELOR.Cloud.POS.ControlEx.PanelFoodSetup();
            this.pnlNewMainSet = new MILELOR.Cloud.POS.ControlEx.PanelNewMainSet();
            this.pnlVideoSet = new MILELOR.Cloud.POS.ControlEx.PanelVideoSet();
            this.pnlElebalance = new MILELOR.Cloud.POS.ControlEx.PanelElebalance();
            this.pnlMoneyBoxSet = new MILELOR.Cloud.POS.ControlEx.PanelMoneyBoxSet();
            this.pnlComSet = new MILELOR.Cloud.POS.ControlEx.PanelComSet();
            this.pnlPrintTitleSetup = new MILELOR.Cloud.POS.ControlEx.PanelPrintTitleSetup();
            this.pnlTitle.SuspendLayout();
            this.panel5.SuspendLayout();
            this.pnlTools.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1024, 50);
            this.pnlTitle.TabIndex = 0;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "系统设置";
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnComSet);
            this.panel5.Controls.Add(this.btnNewMainSet);
            this.panel5.Controls.Add(this.btnPrintTitleSetup);
            this.panel5.Controls.Add(this.btnVideoSetup);
            this.panel5.Controls.Add(this.btnFoodSetup);
            this.panel5.Controls.Add(this.btnElebalance);
            this.panel5.Controls.Add(this.bntMoneyBox);
            this.panel5.Controls.Add(this.btnPayTypeSet);
            this.panel5.Controls.Add(this.btnTDPrintSetup);
            this.panel5.Controls.Add(this.btnPageSet);
            this.panel5.Controls.Add(this.btnExcomm);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(160, 650);
            this.panel5.TabIndex = 1;
            // 
            // btnExcomm
            // 
            this.btnExcomm.ButtonText = "常规设置";
            this.btnExcomm.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnExcomm.Name = "btnExcomm";
            this.btnExcomm.Size = new System.Drawing.Size(160, 50);
            this.btnExcomm.TabIndex = 0;
            this.btnExcomm.Click += new System.EventHandler(this.btnExcomm_Click);
            // 
            // btnPageSet
            // 
            this.btnPageSet.ButtonText = "小票设置";
            this.btnPageSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPageSet.Name = "btnPageSet";
            this.btnPageSet.Size = new System.Drawing.Size(160, 50);
            this.btnPageSet.TabIndex = 1;
            this.btnPageSet.Click += new System.EventHandler(this.btnPageSet_Click);
            // 
            // btnTDPrintSetup
            // 
            this.btnTDPrintSetup.ButtonText = "打印设置";
            this.btnTDPrintSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTDPrintSetup.Name = "btnTDPrintSetup";
            this.btnTDPrintSetup.Size = new System.Drawing.Size(160, 50);
            this.btnTDPrintSetup.TabIndex = 2;
            this.btnTDPrintSetup.Click += new System.EventHandler(this.btnTDPrintSetup_Click);
            // 
            // btnPayTypeSet
            // 
            this.btnPayTypeSet.ButtonText = "支付方式";
            this.btnPayTypeSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPayTypeSet.Name = "btnPayTypeSet";
            this.btnPayTypeSet.Size = new System.Drawing.Size(160, 50);
            this.btnPayTypeSet.TabIndex = 3;
            this.btnPayTypeSet.Click += new System.EventHandler(this.btnPayTypeSet_Click);
            // 
            // bntMoneyBox
            // 
            this.bntMoneyBox.ButtonText = "钱箱客显";
            this.bntMoneyBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.bntMoneyBox.Name = "bntMoneyBox";
            this.bntMoneyBox.Size = new System.Drawing.Size(160, 50);
            this.bntMoneyBox.TabIndex = 4;
            this.bntMoneyBox.Click += new System.EventHandler(this.bntMoneyBox_Click);
            // 
            // btnElebalance
            // 
            this.btnElebalance.ButtonText = "电子秤";
            this.btnElebalance.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnElebalance.Name = "btnElebalance";
            this.btnElebalance.Size = new System.Drawing.Size(160, 50);
            this.btnElebalance.TabIndex = 5;
            this.btnElebalance.Click += new System.EventHandler(this.btnElebalance_Click);
            // 
            // btnFoodSetup
            // 
            this.btnFoodSetup.ButtonText = "餐饮设置";
            this.btnFoodSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnFoodSetup.Name = "btnFoodSetup";
            this.btnFoodSetup.Size = new System.Drawing.Size(160, 50);
            this.btnFoodSetup.TabIndex = 6;
            this.btnFoodSetup.Click += new System.EventHandler(this.btnFoodSetup_Click);
            // 
            // btnVideoSetup
            // 
            this.btnVideoSetup.ButtonText = "视频叠加";
            this.btnVideoSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnVideoSetup.Name = "btnVideoSetup";
            this.btnVideoSetup.Size = new System.Drawing.Size(160, 50);
            this.btnVideoSetup.TabIndex = 7;
            this.btnVideoSetup.Click += new System.EventHandler(this.btnVideoSetup_Click);
            // 
            // btnPrintTitleSetup
            // 
            this.btnPrintTitleSetup.ButtonText = "小票标题";
            this.btnPrintTitleSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPrintTitleSetup.Name = "btnPrintTitleSetup";
            this.btnPrintTitleSetup.Size = new System.Drawing.Size(160, 50);
            this.btnPrintTitleSetup.TabIndex = 8;
            this.btnPrintTitleSetup.Click += new System.EventHandler(this.btnPrintTitleSetup_Click);
            // 
            // btnNewMainSet
            // 
            this.btnNewMainSet.ButtonText = "常用功能";
            this.btnNewMainSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnNewMainSet.Name = "btnNewMainSet";
            this.btnNewMainSet.Size = new System.Drawing.Size(160, 50);
            this.btnNewMainSet.TabIndex = 9;
            this.btnNewMainSet.Click += new System.EventHandler(this.btnNewMainSet_Click);
            // 
            // btnComSet
            // 
            this.btnComSet.ButtonText = "小钻柜显屏";
            this.btnComSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnComSet.Name = "btnComSet";
            this.btnComSet.Size = new System.Drawing.Size(160, 50);
            this.btnComSet.TabIndex = 10;
            this.btnComSet.Click += new System.EventHandler(this.btnComSet_Click);
            // 
            // pnlTools
            // 
            this.pnlTools.Controls.Add(this.btnUpload);
            this.pnlTools.Controls.Add(this.btnDownload);
            this.pnlTools.Controls.Add(this.btnDownValidate);
            this.pnlTools.Controls.Add(this.btnClose);
            this.pnlTools.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Size = new System.Drawing.Size(1024, 60);
            this.pnlTools.TabIndex = 2;
            // 
            // btnUpload
            // 
            this.btnUpload.ButtonText = "上传参数";
            this.btnUpload.Location = new System.Drawing.Point(180, 10);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(120, 40);
            this.btnUpload.TabIndex = 0;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.ButtonText = "下载参数";
            this.btnDownload.Location = new System.Drawing.Point(320, 10);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(120, 40);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnDownValidate
            // 
            this.btnDownValidate.ButtonText = "下载授权";
            this.btnDownValidate.Location = new System.Drawing.Point(460, 10);
            this.btnDownValidate.Name = "btnDownValidate";
            this.btnDownValidate.Size = new System.Drawing.Size(120, 40);
            this.btnDownValidate.TabIndex = 2;
            this.btnDownValidate.Click += new System.EventHandler(this.btnDownValidate_Click);
            // 
            // btnClose
            // 
            this.btnClose.ButtonText = "关闭";
            this.btnClose.Location = new System.Drawing.Point(600, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 40);
            this.btnClose.TabIndex = 3;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panelSetupOPNew);
            this.pnlMain.Controls.Add(this.pnlPageSet);
            this.pnlMain.Controls.Add(this.PnlPrintSet);
            this.pnlMain.Controls.Add(this.pnlPayTypeSet);
            this.pnlMain.Controls.Add(this.pnlFoodSetup);
            this.pnlMain.Controls.Add(this.pnlNewMainSet);
            this.pnlMain.Controls.Add(this.pnlVideoSet);
            this.pnlMain.Controls.Add(this.pnlElebalance);
            this.pnlMain.Controls.Add(this.pnlMoneyBoxSet);
            this.pnlMain.Controls.Add(this.pnlComSet);
            this.pnlMain.Controls.Add(this.pnlPrintTitleSetup);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.TabIndex = 3;
            // 
            // panelSetupOPNew
            // 
            this.panelSetupOPNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSetupOPNew.Name = "panelSetupOPNew";
            this.panelSetupOPNew.TabIndex = 0;
            this.panelSetupOPNew.Visible = false;
            // 
            // pnlPageSet
            // 
            this.pnlPageSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPageSet.Name = "pnlPageSet";
            this.pnlPageSet.TabIndex = 1;
            this.pnlPageSet.Visible = false;
            // 
            // PnlPrintSet
            // 
            this.PnlPrintSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlPrintSet.Name = "PnlPrintSet";
            this.PnlPrintSet.TabIndex = 2;
            this.PnlPrintSet.Visible = false;
            // 
            // pnlPayTypeSet
            // 
            this.pnlPayTypeSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPayTypeSet.Name = "pnlPayTypeSet";
            this.pnlPayTypeSet.TabIndex = 3;
            this.pnlPayTypeSet.Visible = false;
            // 
            // pnlFoodSetup
            // 
            this.pnlFoodSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFoodSetup.Name = "pnlFoodSetup";
            this.pnlFoodSetup.TabIndex = 4;
            this.pnlFoodSetup.Visible = false;
            // 
            // pnlNewMainSet
            // 
            this.pnlNewMainSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNewMainSet.Name = "pnlNewMainSet";
            this.pnlNewMainSet.TabIndex = 5;
            this.pnlNewMainSet.Visible = false;
            // 
            // pnlVideoSet
            // 
            this.pnlVideoSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVideoSet.Name = "pnlVideoSet";
            this.pnlVideoSet.TabIndex = 6;
            this.pnlVideoSet.Visible = false;
            // 
            // pnlElebalance
            // 
            this.pnlElebalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlElebalance.Name = "pnlElebalance";
            this.pnlElebalance.TabIndex = 7;
            this.pnlElebalance.Visible = false;
            // 
            // pnlMoneyBoxSet
            // 
            this.pnlMoneyBoxSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMoneyBoxSet.Name = "pnlMoneyBoxSet";
            this.pnlMoneyBoxSet.TabIndex = 8;
            this.pnlMoneyBoxSet.Visible = false;
            // 
            // pnlComSet
            // 
            this.pnlComSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlComSet.Name = "pnlComSet";
            this.pnlComSet.TabIndex = 9;
            this.pnlComSet.Visible = false;
            // 
            // pnlPrintTitleSetup
            // 
            this.pnlPrintTitleSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrintTitleSetup.Name = "pnlPrintTitleSetup";
            this.pnlPrintTitleSetup.TabIndex = 10;
            this.pnlPrintTitleSetup.Visible = false;
            this.panelSetupOPNew.Load += new System.EventHandler(this.panelSetupOPNew_Load);
            this.pnlPageSet.txtCutPaper.TextChanged += new System.EventHandler(this.txtCutPaper_TextChanged);
            this.pnlPageSet.txtBigTItile.TextChanged += new System.EventHandler(this.txtBigTItile_TextChanged);
            // 
            // FrmSetupNew
            // 
            this.ClientSize = new System.Drawing.Size(1024, 760);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTools);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.pnlTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSetupNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSetup_FormClosing);
            this.Load += new System.EventHandler(this.FrmSetup_Load);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.pnlTools.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel pnlTools;
        private System.Windows.Forms.Panel pnlMain;
        private MILELOR.Cloud.POS.ControlEx.BtnState btnExcomm;
        private MILELOR.Cloud.POS.ControlEx.BtnState btnPageSet;
        private MILELOR.Cloud.POS.ControlEx.BtnState btnTDPrintSetup;
        private MILELOR.Cloud.POS.ControlEx.BtnState btnPayTypeSet;
        private MILELOR.Cloud.POS.ControlEx.BtnState bntMoneyBox;
        private MILELOR.Cloud.POS.ControlEx.BtnState btnElebalance;
        private MILELOR.Cloud.POS.ControlEx.BtnState btnFoodSetup;
        private MILELOR.Cloud.POS.ControlEx.BtnState btnVideoSetup;
        private MILELOR.Cloud.POS.ControlEx.BtnState btnPrintTitleSetup;
        private MILELOR.Cloud.POS.ControlEx.BtnState btnNewMainSet;
        private MILELOR.Cloud.POS.ControlEx.BtnState btnComSet;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnUpload;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDownload;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDownValidate;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.PanelSetupOPNew panelSetupOPNew;
        private MILELOR.Cloud.POS.ControlEx.PanelPageSet pnlPageSet;
        private MILELOR.Cloud.POS.ControlEx.PanelPrintSet PnlPrintSet;
        private MILELOR.Cloud.POS.ControlEx.PanelPayTypeSet pnlPayTypeSet;
        private MILELOR.Cloud.POS.ControlEx.PanelFoodSetup pnlFoodSetup;
        private MILELOR.Cloud.POS.ControlEx.PanelNewMainSet pnlNewMainSet;
        private MILELOR.Cloud.POS.ControlEx.PanelVideoSet pnlVideoSet;
        private MILELOR.Cloud.POS.ControlEx.PanelElebalance pnlElebalance;
        private MILELOR.Cloud.POS.ControlEx.PanelMoneyBoxSet pnlMoneyBoxSet;
        private MILELOR.Cloud.POS.ControlEx.PanelComSet pnlComSet;
        private MILELOR.Cloud.POS.ControlEx.PanelPrintTitleSetup pnlPrintTitleSetup;
    }
}
