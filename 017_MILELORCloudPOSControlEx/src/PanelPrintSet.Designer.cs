namespace MILELOR.Cloud.POS.ControlEx
{
    partial class PanelPrintSet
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
            this.btnDeleteOrderDHStyle = new System.Windows.Forms.Button();
            this.btnDeleteOrderQHStyle = new System.Windows.Forms.Button();
            this.btnDeleteStyle = new System.Windows.Forms.Button();
            this.btnDesignOrderDHTDModel = new System.Windows.Forms.Button();
            this.btnDesignOrderQHTDModel = new System.Windows.Forms.Button();
            this.btnDesignTDModel = new System.Windows.Forms.Button();
            this.btnSaveOrderDHTDModel = new System.Windows.Forms.Button();
            this.btnSaveOrderQHTDModel = new System.Windows.Forms.Button();
            this.btnSaveTDModel = new System.Windows.Forms.Button();
            this.btnTDInputStyle = new System.Windows.Forms.Button();
            this.btnTDOutputStyle = new System.Windows.Forms.Button();
            this.btnTestPrint = new System.Windows.Forms.Button();
            this.chkIsOrderGoodsTD = new System.Windows.Forms.CheckBox();
            this.chkIsPickUpGoodsTD = new System.Windows.Forms.CheckBox();
            this.chkIsPrint = new System.Windows.Forms.CheckBox();
            this.chkIsTDPrint = new System.Windows.Forms.CheckBox();
            this.cmbOrderDHTDPrintModel = new System.Windows.Forms.ComboBox();
            this.cmbOrderQHTDPrintModel = new System.Windows.Forms.ComboBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.cmbTDPrint = new System.Windows.Forms.ComboBox();
            this.cmbTDPrintModel = new System.Windows.Forms.ComboBox();
            this.lblPrintSet_drivePost = new System.Windows.Forms.Label();
            this.lblPrintSet_nPost = new System.Windows.Forms.Label();
            this.lblPrintSet_parallelport = new System.Windows.Forms.Label();
            this.lblPrintSet_serPost = new System.Windows.Forms.Label();
            this.lblTDTitle = new System.Windows.Forms.Label();
            this.ndExprintset_TDpagenum = new NumerDownEx();
            this.ndExprintset_pagenum = new NumerDownEx();
            this.ndExprintset_pagenumLines = new NumerDownEx();
            this.panelLine1 = new PanelLine();
            this.panelLine10 = new PanelLine();
            this.panelLine11 = new PanelLine();
            this.panelLine2 = new PanelLine();
            this.panelLine3 = new PanelLine();
            this.panelLine5 = new PanelLine();
            this.panelLine8 = new PanelLine();
            this.panelLine9 = new PanelLine();
            this.pnlAddTDModel = new PanelLine();
            this.pnlPrintSet_dport = new PanelLine();
            this.pnlPrintSet_nport = new PanelLine();
            this.pnlPrintSet_pport = new PanelLine();
            this.pnlPrintSet_sport = new PanelLine();
            this.pnlTDPrintMode = new PanelLine();
            this.pnlTDPrintName = new PanelLine();
            this.pnlTDPrintNum = new PanelLine();
            this.rbtNormalPrint = new System.Windows.Forms.RadioButton();
            this.rbtTDPrint = new System.Windows.Forms.RadioButton();
            this.txtTDPrintport = new System.Windows.Forms.TextBox();
            // 
            // btnDeleteOrderDHStyle
            // 
            this.btnDeleteOrderDHStyle.Name = "btnDeleteOrderDHStyle";
            this.btnDeleteOrderDHStyle.Text = "删除订货样式";
            this.btnDeleteOrderDHStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDeleteOrderDHStyle.TabIndex = 0;
            // 
            // btnDeleteOrderQHStyle
            // 
            this.btnDeleteOrderQHStyle.Name = "btnDeleteOrderQHStyle";
            this.btnDeleteOrderQHStyle.Text = "删除提货样式";
            this.btnDeleteOrderQHStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDeleteOrderQHStyle.TabIndex = 1;
            // 
            // btnDeleteStyle
            // 
            this.btnDeleteStyle.Name = "btnDeleteStyle";
            this.btnDeleteStyle.Text = "删除套打样式";
            this.btnDeleteStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDeleteStyle.TabIndex = 2;
            // 
            // btnDesignOrderDHTDModel
            // 
            this.btnDesignOrderDHTDModel.Name = "btnDesignOrderDHTDModel";
            this.btnDesignOrderDHTDModel.Text = "设计订货样式";
            this.btnDesignOrderDHTDModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDesignOrderDHTDModel.TabIndex = 3;
            // 
            // btnDesignOrderQHTDModel
            // 
            this.btnDesignOrderQHTDModel.Name = "btnDesignOrderQHTDModel";
            this.btnDesignOrderQHTDModel.Text = "设计提货样式";
            this.btnDesignOrderQHTDModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDesignOrderQHTDModel.TabIndex = 4;
            // 
            // btnDesignTDModel
            // 
            this.btnDesignTDModel.Name = "btnDesignTDModel";
            this.btnDesignTDModel.Text = "设计套打样式";
            this.btnDesignTDModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDesignTDModel.TabIndex = 5;
            // 
            // btnSaveOrderDHTDModel
            // 
            this.btnSaveOrderDHTDModel.Name = "btnSaveOrderDHTDModel";
            this.btnSaveOrderDHTDModel.Text = "保存订货样式";
            this.btnSaveOrderDHTDModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSaveOrderDHTDModel.TabIndex = 6;
            // 
            // btnSaveOrderQHTDModel
            // 
            this.btnSaveOrderQHTDModel.Name = "btnSaveOrderQHTDModel";
            this.btnSaveOrderQHTDModel.Text = "保存提货样式";
            this.btnSaveOrderQHTDModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSaveOrderQHTDModel.TabIndex = 7;
            // 
            // btnSaveTDModel
            // 
            this.btnSaveTDModel.Name = "btnSaveTDModel";
            this.btnSaveTDModel.Text = "保存套打样式";
            this.btnSaveTDModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSaveTDModel.TabIndex = 8;
            // 
            // btnTDInputStyle
            // 
            this.btnTDInputStyle.Name = "btnTDInputStyle";
            this.btnTDInputStyle.Text = "导入套打样式";
            this.btnTDInputStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTDInputStyle.TabIndex = 9;
            // 
            // btnTDOutputStyle
            // 
            this.btnTDOutputStyle.Name = "btnTDOutputStyle";
            this.btnTDOutputStyle.Text = "导出套打样式";
            this.btnTDOutputStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTDOutputStyle.TabIndex = 10;
            // 
            // btnTestPrint
            // 
            this.btnTestPrint.Name = "btnTestPrint";
            this.btnTestPrint.Text = "测试打印";
            this.btnTestPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTestPrint.TabIndex = 11;
            // 
            // chkIsOrderGoodsTD
            // 
            this.chkIsOrderGoodsTD.Name = "chkIsOrderGoodsTD";
            this.chkIsOrderGoodsTD.Text = "订货时打印套打小票";
            this.chkIsOrderGoodsTD.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsOrderGoodsTD.TabIndex = 12;
            // 
            // chkIsPickUpGoodsTD
            // 
            this.chkIsPickUpGoodsTD.Name = "chkIsPickUpGoodsTD";
            this.chkIsPickUpGoodsTD.Text = "提货时打印套打小票";
            this.chkIsPickUpGoodsTD.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsPickUpGoodsTD.TabIndex = 13;
            // 
            // chkIsPrint
            // 
            this.chkIsPrint.Name = "chkIsPrint";
            this.chkIsPrint.Text = "启用小票打印";
            this.chkIsPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsPrint.TabIndex = 14;
            // 
            // chkIsTDPrint
            // 
            this.chkIsTDPrint.Name = "chkIsTDPrint";
            this.chkIsTDPrint.Text = "启用套打";
            this.chkIsTDPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsTDPrint.TabIndex = 15;
            // 
            // cmbOrderDHTDPrintModel
            // 
            this.cmbOrderDHTDPrintModel.Name = "cmbOrderDHTDPrintModel";
            this.cmbOrderDHTDPrintModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbOrderDHTDPrintModel.TabIndex = 16;
            // 
            // cmbOrderQHTDPrintModel
            // 
            this.cmbOrderQHTDPrintModel.Name = "cmbOrderQHTDPrintModel";
            this.cmbOrderQHTDPrintModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbOrderQHTDPrintModel.TabIndex = 17;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbPrintList.TabIndex = 18;
            // 
            // cmbTDPrint
            // 
            this.cmbTDPrint.Name = "cmbTDPrint";
            this.cmbTDPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbTDPrint.TabIndex = 19;
            // 
            // cmbTDPrintModel
            // 
            this.cmbTDPrintModel.Name = "cmbTDPrintModel";
            this.cmbTDPrintModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbTDPrintModel.TabIndex = 20;
            // 
            // lblPrintSet_drivePost
            // 
            this.lblPrintSet_drivePost.Name = "lblPrintSet_drivePost";
            this.lblPrintSet_drivePost.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblPrintSet_drivePost.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPrintSet_drivePost.TabIndex = 21;
            // 
            // lblPrintSet_nPost
            // 
            this.lblPrintSet_nPost.Name = "lblPrintSet_nPost";
            this.lblPrintSet_nPost.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblPrintSet_nPost.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPrintSet_nPost.TabIndex = 22;
            // 
            // lblPrintSet_parallelport
            // 
            this.lblPrintSet_parallelport.Name = "lblPrintSet_parallelport";
            this.lblPrintSet_parallelport.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblPrintSet_parallelport.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPrintSet_parallelport.TabIndex = 23;
            // 
            // lblPrintSet_serPost
            // 
            this.lblPrintSet_serPost.Name = "lblPrintSet_serPost";
            this.lblPrintSet_serPost.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblPrintSet_serPost.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPrintSet_serPost.TabIndex = 24;
            // 
            // lblTDTitle
            // 
            this.lblTDTitle.Name = "lblTDTitle";
            this.lblTDTitle.Text = "套打设置";
            this.lblTDTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTDTitle.TabIndex = 25;
            // 
            // ndExprintset_TDpagenum
            // 
            this.ndExprintset_TDpagenum.Name = "ndExprintset_TDpagenum";
            this.ndExprintset_TDpagenum.Dock = System.Windows.Forms.DockStyle.Top;
            this.ndExprintset_TDpagenum.TabIndex = 26;
            // 
            // ndExprintset_pagenum
            // 
            this.ndExprintset_pagenum.Name = "ndExprintset_pagenum";
            this.ndExprintset_pagenum.Dock = System.Windows.Forms.DockStyle.Top;
            this.ndExprintset_pagenum.TabIndex = 27;
            // 
            // ndExprintset_pagenumLines
            // 
            this.ndExprintset_pagenumLines.Name = "ndExprintset_pagenumLines";
            this.ndExprintset_pagenumLines.Dock = System.Windows.Forms.DockStyle.Top;
            this.ndExprintset_pagenumLines.TabIndex = 28;
            // 
            // panelLine1
            // 
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(620, 46);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.TabIndex = 29;
            // 
            // panelLine10
            // 
            this.panelLine10.Name = "panelLine10";
            this.panelLine10.Size = new System.Drawing.Size(620, 46);
            this.panelLine10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine10.TabIndex = 30;
            // 
            // panelLine11
            // 
            this.panelLine11.Name = "panelLine11";
            this.panelLine11.Size = new System.Drawing.Size(620, 46);
            this.panelLine11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine11.TabIndex = 31;
            // 
            // panelLine2
            // 
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(620, 46);
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.TabIndex = 32;
            // 
            // panelLine3
            // 
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(620, 46);
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.TabIndex = 33;
            // 
            // panelLine5
            // 
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(620, 46);
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.TabIndex = 34;
            // 
            // panelLine8
            // 
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(620, 46);
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine8.TabIndex = 35;
            // 
            // panelLine9
            // 
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(620, 46);
            this.panelLine9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine9.TabIndex = 36;
            // 
            // pnlAddTDModel
            // 
            this.pnlAddTDModel.Name = "pnlAddTDModel";
            this.pnlAddTDModel.Size = new System.Drawing.Size(620, 46);
            this.pnlAddTDModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddTDModel.TabIndex = 37;
            // 
            // pnlPrintSet_dport
            // 
            this.pnlPrintSet_dport.Name = "pnlPrintSet_dport";
            this.pnlPrintSet_dport.Size = new System.Drawing.Size(620, 46);
            this.pnlPrintSet_dport.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrintSet_dport.TabIndex = 38;
            // 
            // pnlPrintSet_nport
            // 
            this.pnlPrintSet_nport.Name = "pnlPrintSet_nport";
            this.pnlPrintSet_nport.Size = new System.Drawing.Size(620, 46);
            this.pnlPrintSet_nport.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrintSet_nport.TabIndex = 39;
            // 
            // pnlPrintSet_pport
            // 
            this.pnlPrintSet_pport.Name = "pnlPrintSet_pport";
            this.pnlPrintSet_pport.Size = new System.Drawing.Size(620, 46);
            this.pnlPrintSet_pport.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrintSet_pport.TabIndex = 40;
            // 
            // pnlPrintSet_sport
            // 
            this.pnlPrintSet_sport.Name = "pnlPrintSet_sport";
            this.pnlPrintSet_sport.Size = new System.Drawing.Size(620, 46);
            this.pnlPrintSet_sport.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrintSet_sport.TabIndex = 41;
            // 
            // pnlTDPrintMode
            // 
            this.pnlTDPrintMode.Name = "pnlTDPrintMode";
            this.pnlTDPrintMode.Size = new System.Drawing.Size(620, 46);
            this.pnlTDPrintMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTDPrintMode.TabIndex = 42;
            // 
            // pnlTDPrintName
            // 
            this.pnlTDPrintName.Name = "pnlTDPrintName";
            this.pnlTDPrintName.Size = new System.Drawing.Size(620, 46);
            this.pnlTDPrintName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTDPrintName.TabIndex = 43;
            // 
            // pnlTDPrintNum
            // 
            this.pnlTDPrintNum.Name = "pnlTDPrintNum";
            this.pnlTDPrintNum.Size = new System.Drawing.Size(620, 46);
            this.pnlTDPrintNum.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTDPrintNum.TabIndex = 44;
            // 
            // rbtNormalPrint
            // 
            this.rbtNormalPrint.Name = "rbtNormalPrint";
            this.rbtNormalPrint.Text = "普通打印";
            this.rbtNormalPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbtNormalPrint.TabIndex = 45;
            // 
            // rbtTDPrint
            // 
            this.rbtTDPrint.Name = "rbtTDPrint";
            this.rbtTDPrint.Text = "套打";
            this.rbtTDPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbtTDPrint.TabIndex = 46;
            // 
            // txtTDPrintport
            // 
            this.txtTDPrintport.Name = "txtTDPrintport";
            this.txtTDPrintport.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTDPrintport.TabIndex = 47;
            // 
            // PanelPrintSet
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.txtTDPrintport);
            this.Controls.Add(this.rbtTDPrint);
            this.Controls.Add(this.rbtNormalPrint);
            this.Controls.Add(this.pnlTDPrintNum);
            this.Controls.Add(this.pnlTDPrintName);
            this.Controls.Add(this.pnlTDPrintMode);
            this.Controls.Add(this.pnlPrintSet_sport);
            this.Controls.Add(this.pnlPrintSet_pport);
            this.Controls.Add(this.pnlPrintSet_nport);
            this.Controls.Add(this.pnlPrintSet_dport);
            this.Controls.Add(this.pnlAddTDModel);
            this.Controls.Add(this.panelLine9);
            this.Controls.Add(this.panelLine8);
            this.Controls.Add(this.panelLine5);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine11);
            this.Controls.Add(this.panelLine10);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.ndExprintset_pagenumLines);
            this.Controls.Add(this.ndExprintset_pagenum);
            this.Controls.Add(this.ndExprintset_TDpagenum);
            this.Controls.Add(this.lblTDTitle);
            this.Controls.Add(this.lblPrintSet_serPost);
            this.Controls.Add(this.lblPrintSet_parallelport);
            this.Controls.Add(this.lblPrintSet_nPost);
            this.Controls.Add(this.lblPrintSet_drivePost);
            this.Controls.Add(this.cmbTDPrintModel);
            this.Controls.Add(this.cmbTDPrint);
            this.Controls.Add(this.cmbPrintList);
            this.Controls.Add(this.cmbOrderQHTDPrintModel);
            this.Controls.Add(this.cmbOrderDHTDPrintModel);
            this.Controls.Add(this.chkIsTDPrint);
            this.Controls.Add(this.chkIsPrint);
            this.Controls.Add(this.chkIsPickUpGoodsTD);
            this.Controls.Add(this.chkIsOrderGoodsTD);
            this.Controls.Add(this.btnTestPrint);
            this.Controls.Add(this.btnTDOutputStyle);
            this.Controls.Add(this.btnTDInputStyle);
            this.Controls.Add(this.btnSaveTDModel);
            this.Controls.Add(this.btnSaveOrderQHTDModel);
            this.Controls.Add(this.btnSaveOrderDHTDModel);
            this.Controls.Add(this.btnDesignTDModel);
            this.Controls.Add(this.btnDesignOrderQHTDModel);
            this.Controls.Add(this.btnDesignOrderDHTDModel);
            this.Controls.Add(this.btnDeleteStyle);
            this.Controls.Add(this.btnDeleteOrderQHStyle);
            this.Controls.Add(this.btnDeleteOrderDHStyle);
            this.Name = "PanelPrintSet";
            this.Size = new System.Drawing.Size(640, 600);
        }

        public System.Windows.Forms.Button btnDeleteOrderDHStyle;
        public System.Windows.Forms.Button btnDeleteOrderQHStyle;
        public System.Windows.Forms.Button btnDeleteStyle;
        public System.Windows.Forms.Button btnDesignOrderDHTDModel;
        public System.Windows.Forms.Button btnDesignOrderQHTDModel;
        public System.Windows.Forms.Button btnDesignTDModel;
        public System.Windows.Forms.Button btnSaveOrderDHTDModel;
        public System.Windows.Forms.Button btnSaveOrderQHTDModel;
        public System.Windows.Forms.Button btnSaveTDModel;
        public System.Windows.Forms.Button btnTDInputStyle;
        public System.Windows.Forms.Button btnTDOutputStyle;
        public System.Windows.Forms.Button btnTestPrint;
        public System.Windows.Forms.CheckBox chkIsOrderGoodsTD;
        public System.Windows.Forms.CheckBox chkIsPickUpGoodsTD;
        public System.Windows.Forms.CheckBox chkIsPrint;
        public System.Windows.Forms.CheckBox chkIsTDPrint;
        public System.Windows.Forms.ComboBox cmbOrderDHTDPrintModel;
        public System.Windows.Forms.ComboBox cmbOrderQHTDPrintModel;
        public System.Windows.Forms.ComboBox cmbPrintList;
        public System.Windows.Forms.ComboBox cmbTDPrint;
        public System.Windows.Forms.ComboBox cmbTDPrintModel;
        public System.Windows.Forms.Label lblPrintSet_drivePost;
        public System.Windows.Forms.Label lblPrintSet_nPost;
        public System.Windows.Forms.Label lblPrintSet_parallelport;
        public System.Windows.Forms.Label lblPrintSet_serPost;
        public System.Windows.Forms.Label lblTDTitle;
        public NumerDownEx ndExprintset_TDpagenum;
        public NumerDownEx ndExprintset_pagenum;
        public NumerDownEx ndExprintset_pagenumLines;
        public PanelLine panelLine1;
        public PanelLine panelLine10;
        public PanelLine panelLine11;
        public PanelLine panelLine2;
        public PanelLine panelLine3;
        public PanelLine panelLine5;
        public PanelLine panelLine8;
        public PanelLine panelLine9;
        public PanelLine pnlAddTDModel;
        public PanelLine pnlPrintSet_dport;
        public PanelLine pnlPrintSet_nport;
        public PanelLine pnlPrintSet_pport;
        public PanelLine pnlPrintSet_sport;
        public PanelLine pnlTDPrintMode;
        public PanelLine pnlTDPrintName;
        public PanelLine pnlTDPrintNum;
        public System.Windows.Forms.RadioButton rbtNormalPrint;
        public System.Windows.Forms.RadioButton rbtTDPrint;
        public System.Windows.Forms.TextBox txtTDPrintport;
    }
}
