using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
namespace MILELOR.Food.POS
{
    public partial class UCtrlPayNew
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlPayNew));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlOtherPay = new PanelEx(this.components);
            this.bntCouponVerify = new global::MILELOR.Food.ControlEx.ButtonForImage();
            this.butSFZFPay = new global::MILELOR.Food.ControlEx.ButtonForImage();
            this.btnVPay = new global::MILELOR.Food.ControlEx.ButtonForImage();
            this.btnCmpyPay = new global::MILELOR.Food.ControlEx.ButtonForImage();
            this.btnBankPay = new global::MILELOR.Food.ControlEx.ButtonForImage();
            this.btnVipPay = new global::MILELOR.Food.ControlEx.ButtonForImage();
            this.btnWxPay = new global::MILELOR.Food.ControlEx.ButtonForImage();
            this.btnZfbPay = new global::MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlPay = new PanelEx(this.components);
            this.panelEx2 = new PanelEx(this.components);
            this.btnBuffetAmt = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butBarPay = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPrint = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelFrameEx3 = new PanelFrameEx(this.components);
            this.txtPay = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelFrameTitleEx3 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.pnlDetail = new PanelEx(this.components);
            this.pnlPayRight = new PanelEx(this.components);
            this.panelEx3 = new PanelEx(this.components);
            this.panelEx4 = new PanelEx(this.components);
            this.lblPayStatus = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.dgvPayInfos = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.colFlow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayWayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayWay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCardNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTransNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx5 = new PanelEx(this.components);
            this.panelFrameEx5 = new PanelFrameEx(this.components);
            this.lblWaitPayAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx15 = new PanelFrameTitleEx(this.components);
            this.lblMLAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx14 = new PanelFrameTitleEx(this.components);
            this.panelEx6 = new PanelEx(this.components);
            this.panelEx7 = new PanelEx(this.components);
            this.panelEx8 = new PanelEx(this.components);
            this.panelFrameEx2 = new PanelFrameEx(this.components);
            this.lblChange_Amt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx2 = new PanelFrameTitleEx(this.components);
            this.panelEx9 = new PanelEx(this.components);
            this.panelFrameEx7 = new PanelFrameEx(this.components);
            this.lblPaidAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx6 = new PanelFrameTitleEx(this.components);
            this.panelEx10 = new PanelEx(this.components);
            this.panelFrameTitleEx5 = new PanelFrameTitleEx(this.components);
            this.pnlPayLst = new PanelEx(this.components);
            this.panelFrameEx1 = new PanelFrameEx(this.components);
            this.lblAccountAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx4 = new PanelFrameTitleEx(this.components);
            this.panelFrameEx14 = new PanelFrameEx(this.components);
            this.txtYSDeposit = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx18 = new PanelFrameTitleEx(this.components);
            this.panelFrameEx13 = new PanelFrameEx(this.components);
            this.lblBuffetAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx17 = new PanelFrameTitleEx(this.components);
            this.panelFrameEx11 = new PanelFrameEx(this.components);
            this.lblDisAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx10 = new PanelFrameTitleEx(this.components);
            this.panelFrameEx12 = new PanelFrameEx(this.components);
            this.lblFreeAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx12 = new PanelFrameTitleEx(this.components);
            this.panelFrameEx6 = new PanelFrameEx(this.components);
            this.lblovermoneyAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx9 = new PanelFrameTitleEx(this.components);
            this.panelFrameEx8 = new PanelFrameEx(this.components);
            this.lblServiceAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx11 = new PanelFrameTitleEx(this.components);
            this.panelFrameEx10 = new PanelFrameEx(this.components);
            this.lblCoverAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx8 = new PanelFrameTitleEx(this.components);
            this.panelFrameEx9 = new PanelFrameEx(this.components);
            this.lblMinconsAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx13 = new PanelFrameTitleEx(this.components);
            this.panelFrameEx4 = new PanelFrameEx(this.components);
            this.lblSaleAmt = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx7 = new PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx1 = new PanelFrameTitleEx(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.pnlKey = new PanelEx(this.components);
            this.pnlLeft = new PanelEx(this.components);
            this.pnlSelfPay = new System.Windows.Forms.Panel();
            this.pnlNext = new PanelEx(this.components);
            this.btnNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlKeyBoard = new PanelEx(this.components);
            this.btnAccount = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn01 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn100 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn20 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn50 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlOtherPay.SuspendLayout();
            this.pnlPay.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBuffetAmt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butBarPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.panelFrameEx3.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            this.pnlPayRight.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayInfos)).BeginInit();
            this.panelEx5.SuspendLayout();
            this.panelFrameEx5.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.panelEx7.SuspendLayout();
            this.panelEx8.SuspendLayout();
            this.panelFrameEx2.SuspendLayout();
            this.panelEx9.SuspendLayout();
            this.panelFrameEx7.SuspendLayout();
            this.panelEx10.SuspendLayout();
            this.pnlPayLst.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.panelFrameEx14.SuspendLayout();
            this.panelFrameEx13.SuspendLayout();
            this.panelFrameEx11.SuspendLayout();
            this.panelFrameEx12.SuspendLayout();
            this.panelFrameEx6.SuspendLayout();
            this.panelFrameEx8.SuspendLayout();
            this.panelFrameEx10.SuspendLayout();
            this.panelFrameEx9.SuspendLayout();
            this.panelFrameEx4.SuspendLayout();
            this.pnlKey.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlNext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).BeginInit();
            this.pnlKeyBoard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn100)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn50)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOtherPay
            // 
            this.pnlOtherPay.BackColor = System.Drawing.Color.White;
            this.pnlOtherPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(120)))), ((int)(((byte)(37)))));
            this.pnlOtherPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlOtherPay.Controls.Add(this.bntCouponVerify);
            this.pnlOtherPay.Controls.Add(this.butSFZFPay);
            this.pnlOtherPay.Controls.Add(this.btnVPay);
            this.pnlOtherPay.Controls.Add(this.btnCmpyPay);
            this.pnlOtherPay.Controls.Add(this.btnBankPay);
            this.pnlOtherPay.Controls.Add(this.btnVipPay);
            this.pnlOtherPay.Controls.Add(this.btnWxPay);
            this.pnlOtherPay.Controls.Add(this.btnZfbPay);
            this.pnlOtherPay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOtherPay.Location = new System.Drawing.Point(0, 0);
            this.pnlOtherPay.Name = "pnlOtherPay";
            this.pnlOtherPay.Size = new System.Drawing.Size(718, 77);
            this.pnlOtherPay.TabIndex = 14;
            // 
            // bntCouponVerify
            // 
            this.bntCouponVerify.BackImage = ((System.Drawing.Image)(resources.GetObject("bntCouponVerify.BackImage")));
            this.bntCouponVerify.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.bntCouponVerify.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntCouponVerify.ButtonText = "抖音券(A)";
            this.bntCouponVerify.CornerRadius = 8;
            this.bntCouponVerify.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.bntCouponVerify.FontColor = System.Drawing.Color.Black;
            this.bntCouponVerify.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.bntCouponVerify.Grp = 1;
            this.bntCouponVerify.ImageDock = System.Windows.Forms.DockStyle.None;
            this.bntCouponVerify.Location = new System.Drawing.Point(623, 6);
            this.bntCouponVerify.LostColor = System.Drawing.Color.White;
            this.bntCouponVerify.Name = "bntCouponVerify";
            this.bntCouponVerify.Size = new System.Drawing.Size(80, 69);
            this.bntCouponVerify.TabIndex = 8;
            this.bntCouponVerify.Tag = "Account";
            this.bntCouponVerify.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.bntCouponVerify.Visible = false;
            // 
            // butSFZFPay
            // 
            this.butSFZFPay.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.RMB;
            this.butSFZFPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.butSFZFPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.butSFZFPay.ButtonText = "三方支付(F11)";
            this.butSFZFPay.CornerRadius = 8;
            this.butSFZFPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.butSFZFPay.FontColor = System.Drawing.Color.Black;
            this.butSFZFPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.butSFZFPay.Grp = 1;
            this.butSFZFPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butSFZFPay.Location = new System.Drawing.Point(515, 6);
            this.butSFZFPay.LostColor = System.Drawing.Color.White;
            this.butSFZFPay.Name = "butSFZFPay";
            this.butSFZFPay.Size = new System.Drawing.Size(105, 69);
            this.butSFZFPay.TabIndex = 7;
            this.butSFZFPay.Tag = "Account";
            this.butSFZFPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.butSFZFPay.Visible = false;
            this.butSFZFPay.Click += new System.EventHandler(this.butSFZFPay_Click);
            // 
            // btnVPay
            // 
            this.btnVPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnVPay.BackImage")));
            this.btnVPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnVPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVPay.ButtonText = "威支付(F5)";
            this.btnVPay.CornerRadius = 8;
            this.btnVPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnVPay.FontColor = System.Drawing.Color.Black;
            this.btnVPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnVPay.Grp = 1;
            this.btnVPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnVPay.Location = new System.Drawing.Point(3, 6);
            this.btnVPay.LostColor = System.Drawing.Color.White;
            this.btnVPay.Name = "btnVPay";
            this.btnVPay.Size = new System.Drawing.Size(80, 69);
            this.btnVPay.TabIndex = 6;
            this.btnVPay.Tag = "Account";
            this.btnVPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnVPay.Visible = false;
            this.btnVPay.Click += new System.EventHandler(this.btnVPay_Click);
            // 
            // btnCmpyPay
            // 
            this.btnCmpyPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnCmpyPay.BackImage")));
            this.btnCmpyPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnCmpyPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCmpyPay.ButtonText = "挂账(F9)";
            this.btnCmpyPay.CornerRadius = 8;
            this.btnCmpyPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnCmpyPay.FontColor = System.Drawing.Color.Black;
            this.btnCmpyPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnCmpyPay.Grp = 1;
            this.btnCmpyPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnCmpyPay.Location = new System.Drawing.Point(341, 6);
            this.btnCmpyPay.LostColor = System.Drawing.Color.White;
            this.btnCmpyPay.Name = "btnCmpyPay";
            this.btnCmpyPay.Size = new System.Drawing.Size(80, 69);
            this.btnCmpyPay.TabIndex = 5;
            this.btnCmpyPay.Tag = "Account";
            this.btnCmpyPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnCmpyPay.Visible = false;
            this.btnCmpyPay.Click += new System.EventHandler(this.btnCmpyPay_Click);
            // 
            // btnBankPay
            // 
            this.btnBankPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnBankPay.BackImage")));
            this.btnBankPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnBankPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.ButtonText = "银行卡(F10)";
            this.btnBankPay.CornerRadius = 8;
            this.btnBankPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnBankPay.FontColor = System.Drawing.Color.Black;
            this.btnBankPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnBankPay.Grp = 1;
            this.btnBankPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.Location = new System.Drawing.Point(425, 6);
            this.btnBankPay.LostColor = System.Drawing.Color.White;
            this.btnBankPay.Name = "btnBankPay";
            this.btnBankPay.Size = new System.Drawing.Size(90, 69);
            this.btnBankPay.TabIndex = 4;
            this.btnBankPay.Tag = "Account";
            this.btnBankPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnBankPay.Visible = false;
            this.btnBankPay.Click += new System.EventHandler(this.btnBankPay_Click);
            // 
            // btnVipPay
            // 
            this.btnVipPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnVipPay.BackImage")));
            this.btnVipPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnVipPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipPay.ButtonText = "储值卡(F8)";
            this.btnVipPay.CornerRadius = 8;
            this.btnVipPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnVipPay.FontColor = System.Drawing.Color.Black;
            this.btnVipPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnVipPay.Grp = 1;
            this.btnVipPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnVipPay.Location = new System.Drawing.Point(256, 6);
            this.btnVipPay.LostColor = System.Drawing.Color.White;
            this.btnVipPay.Name = "btnVipPay";
            this.btnVipPay.Size = new System.Drawing.Size(80, 69);
            this.btnVipPay.TabIndex = 4;
            this.btnVipPay.Tag = "Account";
            this.btnVipPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnVipPay.Visible = false;
            this.btnVipPay.Click += new System.EventHandler(this.btnVipPay_Click);
            // 
            // btnWxPay
            // 
            this.btnWxPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnWxPay.BackImage")));
            this.btnWxPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnWxPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWxPay.ButtonText = "微信(F7)";
            this.btnWxPay.CornerRadius = 8;
            this.btnWxPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnWxPay.FontColor = System.Drawing.Color.Black;
            this.btnWxPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnWxPay.Grp = 1;
            this.btnWxPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnWxPay.Location = new System.Drawing.Point(172, 6);
            this.btnWxPay.LostColor = System.Drawing.Color.White;
            this.btnWxPay.Name = "btnWxPay";
            this.btnWxPay.Size = new System.Drawing.Size(80, 69);
            this.btnWxPay.TabIndex = 4;
            this.btnWxPay.Tag = "Account";
            this.btnWxPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnWxPay.Visible = false;
            this.btnWxPay.Click += new System.EventHandler(this.btnWxPay_Click);
            // 
            // btnZfbPay
            // 
            this.btnZfbPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnZfbPay.BackImage")));
            this.btnZfbPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnZfbPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnZfbPay.ButtonText = "支付宝(F6)";
            this.btnZfbPay.CornerRadius = 8;
            this.btnZfbPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnZfbPay.FontColor = System.Drawing.Color.Black;
            this.btnZfbPay.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnZfbPay.Grp = 1;
            this.btnZfbPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnZfbPay.Location = new System.Drawing.Point(87, 6);
            this.btnZfbPay.LostColor = System.Drawing.Color.White;
            this.btnZfbPay.Name = "btnZfbPay";
            this.btnZfbPay.Size = new System.Drawing.Size(80, 69);
            this.btnZfbPay.TabIndex = 4;
            this.btnZfbPay.Tag = "Account";
            this.btnZfbPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnZfbPay.Visible = false;
            this.btnZfbPay.Click += new System.EventHandler(this.btnZfbPay_Click);
            // 
            // pnlPay
            // 
            this.pnlPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPay.Controls.Add(this.panelEx2);
            this.pnlPay.Controls.Add(this.pnlDetail);
            this.pnlPay.Controls.Add(this.panelEx1);
            this.pnlPay.Controls.Add(this.pnlKey);
            this.pnlPay.Location = new System.Drawing.Point(3, 81);
            this.pnlPay.Name = "pnlPay";
            this.pnlPay.Size = new System.Drawing.Size(715, 650);
            this.pnlPay.TabIndex = 15;
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnBuffetAmt);
            this.panelEx2.Controls.Add(this.butBarPay);
            this.panelEx2.Controls.Add(this.btnPrint);
            this.panelEx2.Controls.Add(this.labelEx1);
            this.panelEx2.Controls.Add(this.panelFrameEx3);
            this.panelEx2.Controls.Add(this.panelFrameTitleEx3);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 336);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(715, 50);
            this.panelEx2.TabIndex = 22;
            // 
            // btnBuffetAmt
            // 
            this.btnBuffetAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnBuffetAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBuffetAmt.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Cubic;
            this.btnBuffetAmt.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnBuffetAmt.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnBuffetAmt.ButtonText = "押金";
            this.btnBuffetAmt.buttonValue = null;
            this.btnBuffetAmt.CornerRadius = 8;
            this.btnBuffetAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBuffetAmt.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBuffetAmt.Grp = 2;
            this.btnBuffetAmt.Location = new System.Drawing.Point(213, 3);
            this.btnBuffetAmt.Name = "btnBuffetAmt";
            this.btnBuffetAmt.Size = new System.Drawing.Size(80, 45);
            this.btnBuffetAmt.TabIndex = 101;
            this.btnBuffetAmt.TabStop = false;
            this.btnBuffetAmt.Tag = "";
            this.btnBuffetAmt.Text = "9";
            this.btnBuffetAmt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBuffetAmt.UseVisualStyleBackColor = true;
            this.btnBuffetAmt.Click += new System.EventHandler(this.btnBuffetAmt_Click);
            // 
            // butBarPay
            // 
            this.butBarPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butBarPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.butBarPay.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Cubic;
            this.butBarPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.butBarPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.butBarPay.ButtonText = "即付款";
            this.butBarPay.buttonValue = null;
            this.butBarPay.CornerRadius = 8;
            this.butBarPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butBarPay.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butBarPay.Grp = 2;
            this.butBarPay.Location = new System.Drawing.Point(608, 3);
            this.butBarPay.Name = "butBarPay";
            this.butBarPay.Size = new System.Drawing.Size(100, 45);
            this.butBarPay.TabIndex = 100;
            this.butBarPay.TabStop = false;
            this.butBarPay.Tag = "";
            this.butBarPay.Text = "9";
            this.butBarPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butBarPay.UseVisualStyleBackColor = true;
            this.butBarPay.Click += new System.EventHandler(this.butBarPay_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImage")));
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrint.Checked = true;
            this.btnPrint.Location = new System.Drawing.Point(106, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.sGotText = "是";
            this.btnPrint.Size = new System.Drawing.Size(87, 35);
            this.btnPrint.sLostText = "否";
            this.btnPrint.TabIndex = 26;
            this.btnPrint.TabStop = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(16, 15);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(90, 22);
            this.labelEx1.TabIndex = 25;
            this.labelEx1.Text = "是否打印：";
            // 
            // panelFrameEx3
            // 
            this.panelFrameEx3.BackColor = System.Drawing.Color.White;
            this.panelFrameEx3.BorderColor = System.Drawing.Color.Gray;
            this.panelFrameEx3.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx3.Controls.Add(this.txtPay);
            this.panelFrameEx3.Location = new System.Drawing.Point(407, 2);
            this.panelFrameEx3.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.Name = "panelFrameEx3";
            this.panelFrameEx3.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.ShowBorder = true;
            this.panelFrameEx3.Size = new System.Drawing.Size(196, 45);
            this.panelFrameEx3.TabIndex = 24;
            // 
            // txtPay
            // 
            this.txtPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtPay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPay.EnterToTab = false;
            this.txtPay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.txtPay.Location = new System.Drawing.Point(14, 11);
            this.txtPay.Name = "txtPay";
            this.txtPay.Size = new System.Drawing.Size(165, 22);
            this.txtPay.TabIndex = 3;
            this.txtPay.TextAlign = HorizontalAlignment.Right;
            this.txtPay.TextType = 9;
            this.txtPay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPay_KeyDown);
            this.txtPay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPay_KeyPress);
            // 
            // panelFrameTitleEx3
            // 
            this.panelFrameTitleEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFrameTitleEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.panelFrameTitleEx3.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.panelFrameTitleEx3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx3.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx3.Location = new System.Drawing.Point(314, 3);
            this.panelFrameTitleEx3.Name = "panelFrameTitleEx3";
            this.panelFrameTitleEx3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx3.Size = new System.Drawing.Size(86, 45);
            this.panelFrameTitleEx3.TabIndex = 23;
            this.panelFrameTitleEx3.Text = "输入金额";
            this.panelFrameTitleEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDetail
            // 
            this.pnlDetail.BackColor = System.Drawing.Color.White;
            this.pnlDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDetail.Controls.Add(this.pnlPayRight);
            this.pnlDetail.Controls.Add(this.pnlPayLst);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(715, 336);
            this.pnlDetail.TabIndex = 2;
            // 
            // pnlPayRight
            // 
            this.pnlPayRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPayRight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPayRight.Controls.Add(this.panelEx3);
            this.pnlPayRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPayRight.Location = new System.Drawing.Point(359, 0);
            this.pnlPayRight.Name = "pnlPayRight";
            this.pnlPayRight.Size = new System.Drawing.Size(356, 336);
            this.pnlPayRight.TabIndex = 1;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.panelEx4);
            this.panelEx3.Controls.Add(this.panelEx5);
            this.panelEx3.Controls.Add(this.panelEx6);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(356, 336);
            this.panelEx3.TabIndex = 22;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.lblPayStatus);
            this.panelEx4.Controls.Add(this.dgvPayInfos);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(0, 57);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(356, 243);
            this.panelEx4.TabIndex = 1;
            // 
            // lblPayStatus
            // 
            this.lblPayStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblPayStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.lblPayStatus.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.lblPayStatus.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.lblPayStatus.Location = new System.Drawing.Point(123, 76);
            this.lblPayStatus.Name = "lblPayStatus";
            this.lblPayStatus.Size = new System.Drawing.Size(128, 71);
            this.lblPayStatus.TabIndex = 7;
            this.lblPayStatus.Text = "已埋单";
            this.lblPayStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPayStatus.Visible = false;
            // 
            // dgvPayInfos
            // 
            this.dgvPayInfos.AddToolMenuStript = false;
            this.dgvPayInfos.AllowUserToAddRows = false;
            this.dgvPayInfos.AllowUserToDeleteRows = false;
            this.dgvPayInfos.AllowUserToResizeColumns = false;
            this.dgvPayInfos.AllowUserToResizeRows = false;
            this.dgvPayInfos.BackgroundColor = System.Drawing.Color.White;
            this.dgvPayInfos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPayInfos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPayInfos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPayInfos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPayInfos.ColumnHeadersHeight = 30;
            this.dgvPayInfos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFlow,
            this.colPayWayName,
            this.colPayAmt,
            this.colPayWay,
            this.colCardNo,
            this.colIsNew,
            this.colPayType,
            this.colTransNo,
            this.pay_memo,
            this.oper_id});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPayInfos.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPayInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPayInfos.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvPayInfos.EnableHeadersVisualStyles = false;
            this.dgvPayInfos.EnterNextRowColumn = null;
            this.dgvPayInfos.JumpColumns = null;
            this.dgvPayInfos.Location = new System.Drawing.Point(0, 0);
            this.dgvPayInfos.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvPayInfos.MergeRowNames")));
            this.dgvPayInfos.MultiSelect = false;
            this.dgvPayInfos.Name = "dgvPayInfos";
            this.dgvPayInfos.ReadOnly = true;
            this.dgvPayInfos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dgvPayInfos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPayInfos.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvPayInfos.RowTemplate.Height = 40;
            this.dgvPayInfos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPayInfos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPayInfos.ShowButtonColumns = null;
            this.dgvPayInfos.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvPayInfos.Size = new System.Drawing.Size(356, 243);
            this.dgvPayInfos.SummaryColumns = null;
            this.dgvPayInfos.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvPayInfos.SummaryHeaderBold = false;
            this.dgvPayInfos.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvPayInfos.SummaryHeaderText = null;
            this.dgvPayInfos.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvPayInfos.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvPayInfos.SummaryRowVisible = true;
            this.dgvPayInfos.TabIndex = 6;
            // 
            // colFlow
            // 
            this.colFlow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colFlow.HeaderText = "序号";
            this.colFlow.Name = "colFlow";
            this.colFlow.ReadOnly = true;
            this.colFlow.Visible = false;
            this.colFlow.Width = 45;
            // 
            // colPayWayName
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colPayWayName.DefaultCellStyle = dataGridViewCellStyle4;
            this.colPayWayName.HeaderText = "支付方式";
            this.colPayWayName.Name = "colPayWayName";
            this.colPayWayName.ReadOnly = true;
            this.colPayWayName.Width = 145;
            // 
            // colPayAmt
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colPayAmt.DefaultCellStyle = dataGridViewCellStyle5;
            this.colPayAmt.HeaderText = "付款金额";
            this.colPayAmt.Name = "colPayAmt";
            this.colPayAmt.ReadOnly = true;
            this.colPayAmt.Width = 70;
            // 
            // colPayWay
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colPayWay.DefaultCellStyle = dataGridViewCellStyle6;
            this.colPayWay.HeaderText = "colPayWay";
            this.colPayWay.Name = "colPayWay";
            this.colPayWay.ReadOnly = true;
            this.colPayWay.Visible = false;
            // 
            // colCardNo
            // 
            this.colCardNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCardNo.HeaderText = "卡号/券号";
            this.colCardNo.Name = "colCardNo";
            this.colCardNo.ReadOnly = true;
            // 
            // colIsNew
            // 
            this.colIsNew.HeaderText = "colIsNew";
            this.colIsNew.Name = "colIsNew";
            this.colIsNew.ReadOnly = true;
            this.colIsNew.Visible = false;
            // 
            // colPayType
            // 
            this.colPayType.HeaderText = "colPayType";
            this.colPayType.Name = "colPayType";
            this.colPayType.ReadOnly = true;
            this.colPayType.Visible = false;
            // 
            // colTransNo
            // 
            this.colTransNo.HeaderText = "colTransNo";
            this.colTransNo.Name = "colTransNo";
            this.colTransNo.ReadOnly = true;
            this.colTransNo.Visible = false;
            // 
            // pay_memo
            // 
            this.pay_memo.HeaderText = "备注";
            this.pay_memo.Name = "pay_memo";
            this.pay_memo.ReadOnly = true;
            this.pay_memo.Visible = false;
            // 
            // oper_id
            // 
            this.oper_id.HeaderText = "oper_id";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            this.oper_id.Visible = false;
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.panelFrameEx5);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx5.Location = new System.Drawing.Point(0, 300);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(356, 36);
            this.panelEx5.TabIndex = 2;
            // 
            // panelFrameEx5
            // 
            this.panelFrameEx5.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx5.BorderColor = System.Drawing.Color.Gray;
            this.panelFrameEx5.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx5.Controls.Add(this.lblWaitPayAmt);
            this.panelFrameEx5.Controls.Add(this.panelFrameTitleEx15);
            this.panelFrameEx5.Controls.Add(this.lblMLAmt);
            this.panelFrameEx5.Controls.Add(this.panelFrameTitleEx14);
            this.panelFrameEx5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFrameEx5.Location = new System.Drawing.Point(0, 1);
            this.panelFrameEx5.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx5.Name = "panelFrameEx5";
            this.panelFrameEx5.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx5.ShowBorder = true;
            this.panelFrameEx5.Size = new System.Drawing.Size(356, 35);
            this.panelFrameEx5.TabIndex = 5;
            // 
            // lblWaitPayAmt
            // 
            this.lblWaitPayAmt.BackColor = System.Drawing.Color.White;
            this.lblWaitPayAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblWaitPayAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWaitPayAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWaitPayAmt.ForeColor = System.Drawing.Color.Black;
            this.lblWaitPayAmt.Location = new System.Drawing.Point(244, 1);
            this.lblWaitPayAmt.Name = "lblWaitPayAmt";
            this.lblWaitPayAmt.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblWaitPayAmt.Size = new System.Drawing.Size(111, 33);
            this.lblWaitPayAmt.TabIndex = 8;
            this.lblWaitPayAmt.Text = "0.00";
            this.lblWaitPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWaitPayAmt.TextChanged += new System.EventHandler(this.lblWaitPayAmt_TextChanged);
            // 
            // panelFrameTitleEx15
            // 
            this.panelFrameTitleEx15.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx15.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx15.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx15.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx15.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx15.Location = new System.Drawing.Point(159, 1);
            this.panelFrameTitleEx15.Name = "panelFrameTitleEx15";
            this.panelFrameTitleEx15.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panelFrameTitleEx15.Size = new System.Drawing.Size(85, 33);
            this.panelFrameTitleEx15.TabIndex = 7;
            this.panelFrameTitleEx15.Text = "待收金额:";
            this.panelFrameTitleEx15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMLAmt
            // 
            this.lblMLAmt.BackColor = System.Drawing.Color.White;
            this.lblMLAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblMLAmt.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMLAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMLAmt.ForeColor = System.Drawing.Color.Black;
            this.lblMLAmt.Location = new System.Drawing.Point(86, 1);
            this.lblMLAmt.Name = "lblMLAmt";
            this.lblMLAmt.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblMLAmt.Size = new System.Drawing.Size(73, 33);
            this.lblMLAmt.TabIndex = 10;
            this.lblMLAmt.Text = "0.00";
            this.lblMLAmt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelFrameTitleEx14
            // 
            this.panelFrameTitleEx14.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx14.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx14.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx14.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx14.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx14.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx14.Name = "panelFrameTitleEx14";
            this.panelFrameTitleEx14.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.panelFrameTitleEx14.Size = new System.Drawing.Size(85, 33);
            this.panelFrameTitleEx14.TabIndex = 9;
            this.panelFrameTitleEx14.Text = "抹零金额:";
            this.panelFrameTitleEx14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Controls.Add(this.panelEx7);
            this.panelEx6.Controls.Add(this.panelEx10);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx6.Location = new System.Drawing.Point(0, 0);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(356, 57);
            this.panelEx6.TabIndex = 0;
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Controls.Add(this.panelEx8);
            this.panelEx7.Controls.Add(this.panelEx9);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx7.Location = new System.Drawing.Point(0, 26);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(356, 31);
            this.panelEx7.TabIndex = 3;
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.panelFrameEx2);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx8.Location = new System.Drawing.Point(171, 0);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(185, 31);
            this.panelEx8.TabIndex = 1;
            // 
            // panelFrameEx2
            // 
            this.panelFrameEx2.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx2.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx2.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx2.Controls.Add(this.lblChange_Amt);
            this.panelFrameEx2.Controls.Add(this.panelFrameTitleEx2);
            this.panelFrameEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx2.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx2.Margin = new System.Windows.Forms.Padding(0);
            this.panelFrameEx2.Name = "panelFrameEx2";
            this.panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.ShowBorder = true;
            this.panelFrameEx2.Size = new System.Drawing.Size(185, 30);
            this.panelFrameEx2.TabIndex = 1;
            // 
            // lblChange_Amt
            // 
            this.lblChange_Amt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblChange_Amt.BorderBottomColor = System.Drawing.Color.White;
            this.lblChange_Amt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChange_Amt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChange_Amt.ForeColor = System.Drawing.Color.Black;
            this.lblChange_Amt.Location = new System.Drawing.Point(90, 1);
            this.lblChange_Amt.Name = "lblChange_Amt";
            this.lblChange_Amt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblChange_Amt.Size = new System.Drawing.Size(94, 28);
            this.lblChange_Amt.TabIndex = 10;
            this.lblChange_Amt.Text = "0";
            this.lblChange_Amt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx2
            // 
            this.panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx2.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx2.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            this.panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx2.Size = new System.Drawing.Size(89, 28);
            this.panelFrameTitleEx2.TabIndex = 9;
            this.panelFrameTitleEx2.Text = "找零总额:";
            this.panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelEx9
            // 
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx9.Controls.Add(this.panelFrameEx7);
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx9.Location = new System.Drawing.Point(0, 0);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(171, 31);
            this.panelEx9.TabIndex = 0;
            // 
            // panelFrameEx7
            // 
            this.panelFrameEx7.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx7.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx7.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx7.Controls.Add(this.lblPaidAmt);
            this.panelFrameEx7.Controls.Add(this.panelFrameTitleEx6);
            this.panelFrameEx7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx7.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx7.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx7.Name = "panelFrameEx7";
            this.panelFrameEx7.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx7.ShowBorder = true;
            this.panelFrameEx7.Size = new System.Drawing.Size(171, 30);
            this.panelFrameEx7.TabIndex = 0;
            // 
            // lblPaidAmt
            // 
            this.lblPaidAmt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblPaidAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblPaidAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPaidAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPaidAmt.ForeColor = System.Drawing.Color.Black;
            this.lblPaidAmt.Location = new System.Drawing.Point(91, 1);
            this.lblPaidAmt.Name = "lblPaidAmt";
            this.lblPaidAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblPaidAmt.Size = new System.Drawing.Size(79, 28);
            this.lblPaidAmt.TabIndex = 8;
            this.lblPaidAmt.Text = "0";
            this.lblPaidAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx6
            // 
            this.panelFrameTitleEx6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelFrameTitleEx6.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx6.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx6.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx6.Name = "panelFrameTitleEx6";
            this.panelFrameTitleEx6.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx6.Size = new System.Drawing.Size(90, 28);
            this.panelFrameTitleEx6.TabIndex = 7;
            this.panelFrameTitleEx6.Text = "已付总额:";
            this.panelFrameTitleEx6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelEx10
            // 
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx10.Controls.Add(this.panelFrameTitleEx5);
            this.panelEx10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx10.Location = new System.Drawing.Point(0, 0);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(356, 26);
            this.panelEx10.TabIndex = 2;
            // 
            // panelFrameTitleEx5
            // 
            this.panelFrameTitleEx5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelFrameTitleEx5.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelFrameTitleEx5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx5.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx5.Location = new System.Drawing.Point(0, 0);
            this.panelFrameTitleEx5.Name = "panelFrameTitleEx5";
            this.panelFrameTitleEx5.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx5.Size = new System.Drawing.Size(356, 26);
            this.panelFrameTitleEx5.TabIndex = 3;
            this.panelFrameTitleEx5.Text = "付款信息";
            this.panelFrameTitleEx5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlPayLst
            // 
            this.pnlPayLst.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPayLst.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPayLst.Controls.Add(this.panelFrameEx1);
            this.pnlPayLst.Controls.Add(this.panelFrameEx14);
            this.pnlPayLst.Controls.Add(this.panelFrameEx13);
            this.pnlPayLst.Controls.Add(this.panelFrameEx11);
            this.pnlPayLst.Controls.Add(this.panelFrameEx12);
            this.pnlPayLst.Controls.Add(this.panelFrameEx6);
            this.pnlPayLst.Controls.Add(this.panelFrameEx8);
            this.pnlPayLst.Controls.Add(this.panelFrameEx10);
            this.pnlPayLst.Controls.Add(this.panelFrameEx9);
            this.pnlPayLst.Controls.Add(this.panelFrameEx4);
            this.pnlPayLst.Controls.Add(this.panelFrameTitleEx1);
            this.pnlPayLst.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPayLst.Location = new System.Drawing.Point(0, 0);
            this.pnlPayLst.Name = "pnlPayLst";
            this.pnlPayLst.Size = new System.Drawing.Size(359, 336);
            this.pnlPayLst.TabIndex = 0;
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx1.BorderColor = System.Drawing.Color.Gray;
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx1.Controls.Add(this.lblAccountAmt);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx4);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 301);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(359, 35);
            this.panelFrameEx1.TabIndex = 14;
            // 
            // lblAccountAmt
            // 
            this.lblAccountAmt.BackColor = System.Drawing.Color.White;
            this.lblAccountAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblAccountAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccountAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAccountAmt.ForeColor = System.Drawing.Color.Black;
            this.lblAccountAmt.Location = new System.Drawing.Point(127, 1);
            this.lblAccountAmt.Name = "lblAccountAmt";
            this.lblAccountAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblAccountAmt.Size = new System.Drawing.Size(231, 33);
            this.lblAccountAmt.TabIndex = 4;
            this.lblAccountAmt.Text = "0.00";
            this.lblAccountAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx4
            // 
            this.panelFrameTitleEx4.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx4.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx4.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx4.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx4.Name = "panelFrameTitleEx4";
            this.panelFrameTitleEx4.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx4.Size = new System.Drawing.Size(126, 33);
            this.panelFrameTitleEx4.TabIndex = 3;
            this.panelFrameTitleEx4.Text = "(=)应收金额:";
            this.panelFrameTitleEx4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx14
            // 
            this.panelFrameEx14.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx14.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx14.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx14.Controls.Add(this.txtYSDeposit);
            this.panelFrameEx14.Controls.Add(this.panelFrameTitleEx18);
            this.panelFrameEx14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx14.Location = new System.Drawing.Point(0, 264);
            this.panelFrameEx14.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx14.Name = "panelFrameEx14";
            this.panelFrameEx14.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx14.ShowBorder = true;
            this.panelFrameEx14.Size = new System.Drawing.Size(359, 30);
            this.panelFrameEx14.TabIndex = 13;
            // 
            // txtYSDeposit
            // 
            this.txtYSDeposit.BackColor = System.Drawing.Color.White;
            this.txtYSDeposit.BorderBottomColor = System.Drawing.Color.White;
            this.txtYSDeposit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtYSDeposit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtYSDeposit.ForeColor = System.Drawing.Color.Black;
            this.txtYSDeposit.Location = new System.Drawing.Point(105, 1);
            this.txtYSDeposit.Name = "txtYSDeposit";
            this.txtYSDeposit.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.txtYSDeposit.Size = new System.Drawing.Size(253, 28);
            this.txtYSDeposit.TabIndex = 6;
            this.txtYSDeposit.Text = "0.00";
            this.txtYSDeposit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx18
            // 
            this.panelFrameTitleEx18.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx18.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx18.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx18.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx18.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx18.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx18.Name = "panelFrameTitleEx18";
            this.panelFrameTitleEx18.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx18.Size = new System.Drawing.Size(104, 28);
            this.panelFrameTitleEx18.TabIndex = 5;
            this.panelFrameTitleEx18.Text = "已收押金:";
            this.panelFrameTitleEx18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx13
            // 
            this.panelFrameEx13.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx13.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx13.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx13.Controls.Add(this.lblBuffetAmt);
            this.panelFrameEx13.Controls.Add(this.panelFrameTitleEx17);
            this.panelFrameEx13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx13.Location = new System.Drawing.Point(0, 234);
            this.panelFrameEx13.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx13.Name = "panelFrameEx13";
            this.panelFrameEx13.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx13.ShowBorder = true;
            this.panelFrameEx13.Size = new System.Drawing.Size(359, 30);
            this.panelFrameEx13.TabIndex = 12;
            // 
            // lblBuffetAmt
            // 
            this.lblBuffetAmt.BackColor = System.Drawing.Color.White;
            this.lblBuffetAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblBuffetAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBuffetAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBuffetAmt.ForeColor = System.Drawing.Color.Black;
            this.lblBuffetAmt.Location = new System.Drawing.Point(105, 1);
            this.lblBuffetAmt.Name = "lblBuffetAmt";
            this.lblBuffetAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblBuffetAmt.Size = new System.Drawing.Size(253, 28);
            this.lblBuffetAmt.TabIndex = 6;
            this.lblBuffetAmt.Text = "0.00";
            this.lblBuffetAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx17
            // 
            this.panelFrameTitleEx17.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx17.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx17.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx17.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx17.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx17.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx17.Name = "panelFrameTitleEx17";
            this.panelFrameTitleEx17.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx17.Size = new System.Drawing.Size(104, 28);
            this.panelFrameTitleEx17.TabIndex = 5;
            this.panelFrameTitleEx17.Text = "(+)待收押金:";
            this.panelFrameTitleEx17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx11
            // 
            this.panelFrameEx11.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx11.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx11.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx11.Controls.Add(this.lblDisAmt);
            this.panelFrameEx11.Controls.Add(this.panelFrameTitleEx10);
            this.panelFrameEx11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx11.Location = new System.Drawing.Point(0, 204);
            this.panelFrameEx11.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx11.Name = "panelFrameEx11";
            this.panelFrameEx11.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx11.ShowBorder = true;
            this.panelFrameEx11.Size = new System.Drawing.Size(359, 30);
            this.panelFrameEx11.TabIndex = 11;
            // 
            // lblDisAmt
            // 
            this.lblDisAmt.BackColor = System.Drawing.Color.White;
            this.lblDisAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblDisAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDisAmt.ForeColor = System.Drawing.Color.Black;
            this.lblDisAmt.Location = new System.Drawing.Point(105, 1);
            this.lblDisAmt.Name = "lblDisAmt";
            this.lblDisAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblDisAmt.Size = new System.Drawing.Size(253, 28);
            this.lblDisAmt.TabIndex = 6;
            this.lblDisAmt.Text = "0.00";
            this.lblDisAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx10
            // 
            this.panelFrameTitleEx10.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx10.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx10.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx10.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.panelFrameTitleEx10.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx10.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx10.Name = "panelFrameTitleEx10";
            this.panelFrameTitleEx10.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx10.Size = new System.Drawing.Size(104, 28);
            this.panelFrameTitleEx10.TabIndex = 5;
            this.panelFrameTitleEx10.Text = "(-)其他优惠:";
            this.panelFrameTitleEx10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx12
            // 
            this.panelFrameEx12.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx12.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx12.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx12.Controls.Add(this.lblFreeAmt);
            this.panelFrameEx12.Controls.Add(this.panelFrameTitleEx12);
            this.panelFrameEx12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx12.Location = new System.Drawing.Point(0, 174);
            this.panelFrameEx12.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx12.Name = "panelFrameEx12";
            this.panelFrameEx12.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx12.ShowBorder = true;
            this.panelFrameEx12.Size = new System.Drawing.Size(359, 30);
            this.panelFrameEx12.TabIndex = 10;
            // 
            // lblFreeAmt
            // 
            this.lblFreeAmt.BackColor = System.Drawing.Color.White;
            this.lblFreeAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblFreeAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFreeAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFreeAmt.ForeColor = System.Drawing.Color.Black;
            this.lblFreeAmt.Location = new System.Drawing.Point(105, 1);
            this.lblFreeAmt.Name = "lblFreeAmt";
            this.lblFreeAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblFreeAmt.Size = new System.Drawing.Size(253, 28);
            this.lblFreeAmt.TabIndex = 6;
            this.lblFreeAmt.Text = "0.00";
            this.lblFreeAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx12
            // 
            this.panelFrameTitleEx12.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx12.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx12.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx12.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.panelFrameTitleEx12.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx12.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx12.Name = "panelFrameTitleEx12";
            this.panelFrameTitleEx12.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx12.Size = new System.Drawing.Size(104, 28);
            this.panelFrameTitleEx12.TabIndex = 5;
            this.panelFrameTitleEx12.Text = "(-)免单金额:";
            this.panelFrameTitleEx12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx6
            // 
            this.panelFrameEx6.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx6.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx6.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx6.Controls.Add(this.lblovermoneyAmt);
            this.panelFrameEx6.Controls.Add(this.panelFrameTitleEx9);
            this.panelFrameEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx6.Location = new System.Drawing.Point(0, 144);
            this.panelFrameEx6.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx6.Name = "panelFrameEx6";
            this.panelFrameEx6.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx6.ShowBorder = true;
            this.panelFrameEx6.Size = new System.Drawing.Size(359, 30);
            this.panelFrameEx6.TabIndex = 9;
            // 
            // lblovermoneyAmt
            // 
            this.lblovermoneyAmt.BackColor = System.Drawing.Color.White;
            this.lblovermoneyAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblovermoneyAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblovermoneyAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblovermoneyAmt.ForeColor = System.Drawing.Color.Black;
            this.lblovermoneyAmt.Location = new System.Drawing.Point(105, 1);
            this.lblovermoneyAmt.Name = "lblovermoneyAmt";
            this.lblovermoneyAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblovermoneyAmt.Size = new System.Drawing.Size(253, 28);
            this.lblovermoneyAmt.TabIndex = 6;
            this.lblovermoneyAmt.Text = "0.00";
            this.lblovermoneyAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx9
            // 
            this.panelFrameTitleEx9.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx9.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx9.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx9.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx9.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx9.Name = "panelFrameTitleEx9";
            this.panelFrameTitleEx9.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx9.Size = new System.Drawing.Size(104, 28);
            this.panelFrameTitleEx9.TabIndex = 5;
            this.panelFrameTitleEx9.Text = "(+)超 时 费:";
            this.panelFrameTitleEx9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx8
            // 
            this.panelFrameEx8.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx8.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx8.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx8.Controls.Add(this.lblServiceAmt);
            this.panelFrameEx8.Controls.Add(this.panelFrameTitleEx11);
            this.panelFrameEx8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx8.Location = new System.Drawing.Point(0, 114);
            this.panelFrameEx8.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx8.Name = "panelFrameEx8";
            this.panelFrameEx8.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx8.ShowBorder = true;
            this.panelFrameEx8.Size = new System.Drawing.Size(359, 30);
            this.panelFrameEx8.TabIndex = 8;
            // 
            // lblServiceAmt
            // 
            this.lblServiceAmt.BackColor = System.Drawing.Color.White;
            this.lblServiceAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblServiceAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblServiceAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblServiceAmt.ForeColor = System.Drawing.Color.Black;
            this.lblServiceAmt.Location = new System.Drawing.Point(105, 1);
            this.lblServiceAmt.Name = "lblServiceAmt";
            this.lblServiceAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblServiceAmt.Size = new System.Drawing.Size(253, 28);
            this.lblServiceAmt.TabIndex = 6;
            this.lblServiceAmt.Text = "0.00";
            this.lblServiceAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx11
            // 
            this.panelFrameTitleEx11.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx11.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx11.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx11.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.panelFrameTitleEx11.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx11.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx11.Name = "panelFrameTitleEx11";
            this.panelFrameTitleEx11.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx11.Size = new System.Drawing.Size(104, 28);
            this.panelFrameTitleEx11.TabIndex = 5;
            this.panelFrameTitleEx11.Text = "(+)服 务 费:";
            this.panelFrameTitleEx11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx10
            // 
            this.panelFrameEx10.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx10.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx10.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx10.Controls.Add(this.lblCoverAmt);
            this.panelFrameEx10.Controls.Add(this.panelFrameTitleEx8);
            this.panelFrameEx10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx10.Location = new System.Drawing.Point(0, 84);
            this.panelFrameEx10.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx10.Name = "panelFrameEx10";
            this.panelFrameEx10.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx10.ShowBorder = true;
            this.panelFrameEx10.Size = new System.Drawing.Size(359, 30);
            this.panelFrameEx10.TabIndex = 7;
            // 
            // lblCoverAmt
            // 
            this.lblCoverAmt.BackColor = System.Drawing.Color.White;
            this.lblCoverAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblCoverAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCoverAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCoverAmt.ForeColor = System.Drawing.Color.Black;
            this.lblCoverAmt.Location = new System.Drawing.Point(105, 1);
            this.lblCoverAmt.Name = "lblCoverAmt";
            this.lblCoverAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblCoverAmt.Size = new System.Drawing.Size(253, 28);
            this.lblCoverAmt.TabIndex = 6;
            this.lblCoverAmt.Text = "0.00";
            this.lblCoverAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx8
            // 
            this.panelFrameTitleEx8.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx8.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx8.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.panelFrameTitleEx8.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx8.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx8.Name = "panelFrameTitleEx8";
            this.panelFrameTitleEx8.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx8.Size = new System.Drawing.Size(104, 28);
            this.panelFrameTitleEx8.TabIndex = 5;
            this.panelFrameTitleEx8.Text = "(+)茶 位 费:";
            this.panelFrameTitleEx8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx9
            // 
            this.panelFrameEx9.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx9.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx9.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx9.Controls.Add(this.lblMinconsAmt);
            this.panelFrameEx9.Controls.Add(this.panelFrameTitleEx13);
            this.panelFrameEx9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx9.Location = new System.Drawing.Point(0, 54);
            this.panelFrameEx9.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx9.Name = "panelFrameEx9";
            this.panelFrameEx9.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx9.ShowBorder = true;
            this.panelFrameEx9.Size = new System.Drawing.Size(359, 30);
            this.panelFrameEx9.TabIndex = 6;
            // 
            // lblMinconsAmt
            // 
            this.lblMinconsAmt.BackColor = System.Drawing.Color.White;
            this.lblMinconsAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblMinconsAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinconsAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMinconsAmt.ForeColor = System.Drawing.Color.Black;
            this.lblMinconsAmt.Location = new System.Drawing.Point(105, 1);
            this.lblMinconsAmt.Name = "lblMinconsAmt";
            this.lblMinconsAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblMinconsAmt.Size = new System.Drawing.Size(253, 28);
            this.lblMinconsAmt.TabIndex = 6;
            this.lblMinconsAmt.Text = "0.00";
            this.lblMinconsAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx13
            // 
            this.panelFrameTitleEx13.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx13.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx13.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx13.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.panelFrameTitleEx13.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx13.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx13.Name = "panelFrameTitleEx13";
            this.panelFrameTitleEx13.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx13.Size = new System.Drawing.Size(104, 28);
            this.panelFrameTitleEx13.TabIndex = 5;
            this.panelFrameTitleEx13.Text = "(+)低 消 费:";
            this.panelFrameTitleEx13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx4
            // 
            this.panelFrameEx4.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx4.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx4.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx4.Controls.Add(this.lblSaleAmt);
            this.panelFrameEx4.Controls.Add(this.panelFrameTitleEx7);
            this.panelFrameEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx4.Location = new System.Drawing.Point(0, 26);
            this.panelFrameEx4.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx4.Name = "panelFrameEx4";
            this.panelFrameEx4.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx4.ShowBorder = true;
            this.panelFrameEx4.Size = new System.Drawing.Size(359, 28);
            this.panelFrameEx4.TabIndex = 15;
            // 
            // lblSaleAmt
            // 
            this.lblSaleAmt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblSaleAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblSaleAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSaleAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaleAmt.ForeColor = System.Drawing.Color.Black;
            this.lblSaleAmt.Location = new System.Drawing.Point(105, 1);
            this.lblSaleAmt.Name = "lblSaleAmt";
            this.lblSaleAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblSaleAmt.Size = new System.Drawing.Size(253, 26);
            this.lblSaleAmt.TabIndex = 6;
            this.lblSaleAmt.Text = "0";
            this.lblSaleAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx7
            // 
            this.panelFrameTitleEx7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelFrameTitleEx7.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx7.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx7.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx7.Name = "panelFrameTitleEx7";
            this.panelFrameTitleEx7.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx7.Size = new System.Drawing.Size(104, 26);
            this.panelFrameTitleEx7.TabIndex = 5;
            this.panelFrameTitleEx7.Text = "消费总额:";
            this.panelFrameTitleEx7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx1.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(359, 26);
            this.panelFrameTitleEx1.TabIndex = 2;
            this.panelFrameTitleEx1.Text = "小计信息";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 386);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(715, 5);
            this.panelEx1.TabIndex = 1;
            // 
            // pnlKey
            // 
            this.pnlKey.BackColor = System.Drawing.Color.White;
            this.pnlKey.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlKey.Controls.Add(this.pnlLeft);
            this.pnlKey.Controls.Add(this.pnlKeyBoard);
            this.pnlKey.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlKey.Location = new System.Drawing.Point(0, 391);
            this.pnlKey.Name = "pnlKey";
            this.pnlKey.Size = new System.Drawing.Size(715, 259);
            this.pnlKey.TabIndex = 0;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLeft.Controls.Add(this.pnlSelfPay);
            this.pnlLeft.Controls.Add(this.pnlNext);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(213, 259);
            this.pnlLeft.TabIndex = 102;
            // 
            // pnlSelfPay
            // 
            this.pnlSelfPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelfPay.Location = new System.Drawing.Point(0, 0);
            this.pnlSelfPay.Name = "pnlSelfPay";
            this.pnlSelfPay.Size = new System.Drawing.Size(211, 191);
            this.pnlSelfPay.TabIndex = 2;
            // 
            // pnlNext
            // 
            this.pnlNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlNext.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlNext.Controls.Add(this.btnNextPage);
            this.pnlNext.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNext.Location = new System.Drawing.Point(0, 191);
            this.pnlNext.Name = "pnlNext";
            this.pnlNext.Size = new System.Drawing.Size(211, 66);
            this.pnlNext.TabIndex = 1;
            // 
            // btnNextPage
            // 
            this.btnNextPage.BackgroundImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.nextpage;
            this.btnNextPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnNextPage.ButtonText = "";
            this.btnNextPage.buttonValue = null;
            this.btnNextPage.CornerRadius = 8;
            this.btnNextPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNextPage.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnNextPage.Grp = 2;
            this.btnNextPage.Location = new System.Drawing.Point(0, 0);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(211, 66);
            this.btnNextPage.TabIndex = 0;
            this.btnNextPage.TabStop = false;
            this.btnNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNextPage.UseVisualStyleBackColor = false;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // pnlKeyBoard
            // 
            this.pnlKeyBoard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlKeyBoard.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlKeyBoard.Controls.Add(this.btnAccount);
            this.pnlKeyBoard.Controls.Add(this.btn3);
            this.pnlKeyBoard.Controls.Add(this.btn6);
            this.pnlKeyBoard.Controls.Add(this.btnCancel);
            this.pnlKeyBoard.Controls.Add(this.buttonEx1);
            this.pnlKeyBoard.Controls.Add(this.btn7);
            this.pnlKeyBoard.Controls.Add(this.btn8);
            this.pnlKeyBoard.Controls.Add(this.btn4);
            this.pnlKeyBoard.Controls.Add(this.btn5);
            this.pnlKeyBoard.Controls.Add(this.btnDel);
            this.pnlKeyBoard.Controls.Add(this.btn1);
            this.pnlKeyBoard.Controls.Add(this.btn0);
            this.pnlKeyBoard.Controls.Add(this.btn01);
            this.pnlKeyBoard.Controls.Add(this.btn2);
            this.pnlKeyBoard.Controls.Add(this.btn9);
            this.pnlKeyBoard.Controls.Add(this.btn10);
            this.pnlKeyBoard.Controls.Add(this.btn100);
            this.pnlKeyBoard.Controls.Add(this.btn20);
            this.pnlKeyBoard.Controls.Add(this.btn50);
            this.pnlKeyBoard.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlKeyBoard.Location = new System.Drawing.Point(213, 0);
            this.pnlKeyBoard.Name = "pnlKeyBoard";
            this.pnlKeyBoard.Size = new System.Drawing.Size(502, 259);
            this.pnlKeyBoard.TabIndex = 101;
            // 
            // btnAccount
            // 
            this.btnAccount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnAccount.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAccount.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Cubic;
            this.btnAccount.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnAccount.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnAccount.ButtonText = "结账";
            this.btnAccount.buttonValue = null;
            this.btnAccount.CornerRadius = 8;
            this.btnAccount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAccount.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAccount.Grp = 2;
            this.btnAccount.Location = new System.Drawing.Point(378, 66);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(120, 124);
            this.btnAccount.TabIndex = 96;
            this.btnAccount.TabStop = false;
            this.btnAccount.Tag = "";
            this.btnAccount.Text = "9";
            this.btnAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccount.UseVisualStyleBackColor = true;
            this.btnAccount.Click += new System.EventHandler(this.btnAccount_Click);
            // 
            // btn3
            // 
            this.btn3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn3.ButtonText = "3";
            this.btn3.buttonValue = "3";
            this.btn3.CornerRadius = 8;
            this.btn3.ForeColor = System.Drawing.Color.Black;
            this.btn3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.Grp = 2;
            this.btn3.Location = new System.Drawing.Point(283, 130);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(90, 60);
            this.btn3.TabIndex = 91;
            this.btn3.TabStop = false;
            this.btn3.Tag = "3";
            this.btn3.Text = "3";
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.UseVisualStyleBackColor = true;
            // 
            // btn6
            // 
            this.btn6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn6.ButtonText = "6";
            this.btn6.buttonValue = "6";
            this.btn6.CornerRadius = 8;
            this.btn6.ForeColor = System.Drawing.Color.Black;
            this.btn6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.Grp = 2;
            this.btn6.Location = new System.Drawing.Point(283, 66);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(90, 60);
            this.btn6.TabIndex = 88;
            this.btn6.TabStop = false;
            this.btn6.Tag = "6";
            this.btn6.Text = "6";
            this.btn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn6.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancel.ButtonText = "返回";
            this.btnCancel.buttonValue = "";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(378, 194);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(121, 60);
            this.btnCancel.TabIndex = 98;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "";
            this.btnCancel.Text = "6";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx1.ButtonText = "00";
            this.buttonEx1.buttonValue = "00";
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.Black;
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(189, 194);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(90, 60);
            this.buttonEx1.TabIndex = 97;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.Tag = "00";
            this.buttonEx1.Text = "0";
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = true;
            // 
            // btn7
            // 
            this.btn7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn7.ButtonText = "7";
            this.btn7.buttonValue = "7";
            this.btn7.CornerRadius = 8;
            this.btn7.ForeColor = System.Drawing.Color.Black;
            this.btn7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.Grp = 2;
            this.btn7.Location = new System.Drawing.Point(96, 2);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(90, 60);
            this.btn7.TabIndex = 83;
            this.btn7.TabStop = false;
            this.btn7.Tag = "7";
            this.btn7.Text = "7";
            this.btn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn7.UseVisualStyleBackColor = true;
            // 
            // btn8
            // 
            this.btn8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn8.ButtonText = "8";
            this.btn8.buttonValue = "8";
            this.btn8.CornerRadius = 8;
            this.btn8.ForeColor = System.Drawing.Color.Black;
            this.btn8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.Grp = 2;
            this.btn8.Location = new System.Drawing.Point(189, 2);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(90, 60);
            this.btn8.TabIndex = 84;
            this.btn8.TabStop = false;
            this.btn8.Tag = "8";
            this.btn8.Text = "8";
            this.btn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn8.UseVisualStyleBackColor = true;
            // 
            // btn4
            // 
            this.btn4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn4.ButtonText = "4";
            this.btn4.buttonValue = "4";
            this.btn4.CornerRadius = 8;
            this.btn4.ForeColor = System.Drawing.Color.Black;
            this.btn4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.Grp = 2;
            this.btn4.Location = new System.Drawing.Point(96, 66);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(90, 60);
            this.btn4.TabIndex = 86;
            this.btn4.TabStop = false;
            this.btn4.Tag = "4";
            this.btn4.Text = "4";
            this.btn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn4.UseVisualStyleBackColor = true;
            // 
            // btn5
            // 
            this.btn5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn5.ButtonText = "5";
            this.btn5.buttonValue = "5";
            this.btn5.CornerRadius = 8;
            this.btn5.ForeColor = System.Drawing.Color.Black;
            this.btn5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.Grp = 2;
            this.btn5.Location = new System.Drawing.Point(189, 66);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(90, 60);
            this.btn5.TabIndex = 87;
            this.btn5.TabStop = false;
            this.btn5.Tag = "5";
            this.btn5.Text = "5";
            this.btn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn5.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btnDel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnDel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnDel.ButtonText = "<-";
            this.btnDel.buttonValue = "del";
            this.btnDel.CornerRadius = 8;
            this.btnDel.ForeColor = System.Drawing.Color.Black;
            this.btnDel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Grp = 2;
            this.btnDel.Location = new System.Drawing.Point(378, 2);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(120, 60);
            this.btnDel.TabIndex = 95;
            this.btnDel.TabStop = false;
            this.btnDel.Tag = "del";
            this.btnDel.Text = "6";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.UseVisualStyleBackColor = true;
            // 
            // btn1
            // 
            this.btn1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn1.ButtonText = "1";
            this.btn1.buttonValue = "1";
            this.btn1.CornerRadius = 8;
            this.btn1.ForeColor = System.Drawing.Color.Black;
            this.btn1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.Grp = 2;
            this.btn1.Location = new System.Drawing.Point(96, 130);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(90, 60);
            this.btn1.TabIndex = 89;
            this.btn1.TabStop = false;
            this.btn1.Tag = "1";
            this.btn1.Text = "1";
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.UseVisualStyleBackColor = true;
            // 
            // btn0
            // 
            this.btn0.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn0.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn0.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn0.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn0.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn0.ButtonText = "0";
            this.btn0.buttonValue = "0";
            this.btn0.CornerRadius = 8;
            this.btn0.ForeColor = System.Drawing.Color.Black;
            this.btn0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.Grp = 2;
            this.btn0.Location = new System.Drawing.Point(96, 194);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(90, 60);
            this.btn0.TabIndex = 92;
            this.btn0.TabStop = false;
            this.btn0.Tag = "0";
            this.btn0.Text = "0";
            this.btn0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn0.UseVisualStyleBackColor = true;
            // 
            // btn01
            // 
            this.btn01.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn01.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn01.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn01.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn01.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn01.ButtonText = ".";
            this.btn01.buttonValue = ".";
            this.btn01.CornerRadius = 8;
            this.btn01.ForeColor = System.Drawing.Color.Black;
            this.btn01.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn01.Grp = 2;
            this.btn01.Location = new System.Drawing.Point(282, 194);
            this.btn01.Name = "btn01";
            this.btn01.Size = new System.Drawing.Size(90, 60);
            this.btn01.TabIndex = 93;
            this.btn01.TabStop = false;
            this.btn01.Tag = ".";
            this.btn01.Text = "←";
            this.btn01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn01.UseVisualStyleBackColor = true;
            // 
            // btn2
            // 
            this.btn2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn2.ButtonText = "2";
            this.btn2.buttonValue = "2";
            this.btn2.CornerRadius = 8;
            this.btn2.ForeColor = System.Drawing.Color.Black;
            this.btn2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.Grp = 2;
            this.btn2.Location = new System.Drawing.Point(189, 130);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(90, 60);
            this.btn2.TabIndex = 90;
            this.btn2.TabStop = false;
            this.btn2.Tag = "2";
            this.btn2.Text = "2";
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.UseVisualStyleBackColor = true;
            // 
            // btn9
            // 
            this.btn9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn9.ButtonText = "9";
            this.btn9.buttonValue = "9";
            this.btn9.CornerRadius = 8;
            this.btn9.ForeColor = System.Drawing.Color.Black;
            this.btn9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.Grp = 2;
            this.btn9.Location = new System.Drawing.Point(282, 2);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(90, 60);
            this.btn9.TabIndex = 85;
            this.btn9.TabStop = false;
            this.btn9.Tag = "9";
            this.btn9.Text = "9";
            this.btn9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn9.UseVisualStyleBackColor = true;
            // 
            // btn10
            // 
            this.btn10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn10.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn10.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn10.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn10.ButtonText = "10";
            this.btn10.buttonValue = "10";
            this.btn10.CornerRadius = 8;
            this.btn10.ForeColor = System.Drawing.Color.Black;
            this.btn10.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn10.Grp = 2;
            this.btn10.Location = new System.Drawing.Point(3, 194);
            this.btn10.Name = "btn10";
            this.btn10.Size = new System.Drawing.Size(90, 60);
            this.btn10.TabIndex = 85;
            this.btn10.TabStop = false;
            this.btn10.Tag = "10";
            this.btn10.Text = "9";
            this.btn10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn10.UseVisualStyleBackColor = true;
            // 
            // btn100
            // 
            this.btn100.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn100.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn100.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn100.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn100.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn100.ButtonText = "100";
            this.btn100.buttonValue = "100";
            this.btn100.CornerRadius = 8;
            this.btn100.ForeColor = System.Drawing.Color.Black;
            this.btn100.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn100.Grp = 2;
            this.btn100.Location = new System.Drawing.Point(3, 2);
            this.btn100.Name = "btn100";
            this.btn100.Size = new System.Drawing.Size(90, 60);
            this.btn100.TabIndex = 85;
            this.btn100.TabStop = false;
            this.btn100.Tag = "100";
            this.btn100.Text = "9";
            this.btn100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn100.UseVisualStyleBackColor = true;
            // 
            // btn20
            // 
            this.btn20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn20.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn20.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn20.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn20.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn20.ButtonText = "20";
            this.btn20.buttonValue = "20";
            this.btn20.CornerRadius = 8;
            this.btn20.ForeColor = System.Drawing.Color.Black;
            this.btn20.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn20.Grp = 2;
            this.btn20.Location = new System.Drawing.Point(3, 130);
            this.btn20.Name = "btn20";
            this.btn20.Size = new System.Drawing.Size(90, 60);
            this.btn20.TabIndex = 85;
            this.btn20.TabStop = false;
            this.btn20.Tag = "20";
            this.btn20.Text = "9";
            this.btn20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn20.UseVisualStyleBackColor = true;
            // 
            // btn50
            // 
            this.btn50.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btn50.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn50.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Square;
            this.btn50.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btn50.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btn50.ButtonText = "50";
            this.btn50.buttonValue = "50";
            this.btn50.CornerRadius = 8;
            this.btn50.ForeColor = System.Drawing.Color.Black;
            this.btn50.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn50.Grp = 2;
            this.btn50.Location = new System.Drawing.Point(3, 66);
            this.btn50.Name = "btn50";
            this.btn50.Size = new System.Drawing.Size(90, 60);
            this.btn50.TabIndex = 85;
            this.btn50.TabStop = false;
            this.btn50.Tag = "50";
            this.btn50.Text = "9";
            this.btn50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn50.UseVisualStyleBackColor = true;
            // 
            // UCtrlPayNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPay);
            this.Controls.Add(this.pnlOtherPay);
            this.Name = "UCtrlPayNew";
            this.Size = new System.Drawing.Size(718, 723);
            this.Load += new System.EventHandler(this.UCtrlPayNew_Load);
            this.VisibleChanged += new System.EventHandler(this.UCtrlPay_VisibleChanged);
            this.Resize += new System.EventHandler(this.UCtrlPayNew_Resize);
            this.pnlOtherPay.ResumeLayout(false);
            this.pnlPay.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBuffetAmt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butBarPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.panelFrameEx3.ResumeLayout(false);
            this.panelFrameEx3.PerformLayout();
            this.pnlDetail.ResumeLayout(false);
            this.pnlPayRight.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayInfos)).EndInit();
            this.panelEx5.ResumeLayout(false);
            this.panelFrameEx5.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            this.panelEx7.ResumeLayout(false);
            this.panelEx8.ResumeLayout(false);
            this.panelFrameEx2.ResumeLayout(false);
            this.panelEx9.ResumeLayout(false);
            this.panelFrameEx7.ResumeLayout(false);
            this.panelEx10.ResumeLayout(false);
            this.pnlPayLst.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx14.ResumeLayout(false);
            this.panelFrameEx13.ResumeLayout(false);
            this.panelFrameEx11.ResumeLayout(false);
            this.panelFrameEx12.ResumeLayout(false);
            this.panelFrameEx6.ResumeLayout(false);
            this.panelFrameEx8.ResumeLayout(false);
            this.panelFrameEx10.ResumeLayout(false);
            this.panelFrameEx9.ResumeLayout(false);
            this.panelFrameEx4.ResumeLayout(false);
            this.pnlKey.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlNext.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).EndInit();
            this.pnlKeyBoard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn100)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn50)).EndInit();
            this.ResumeLayout(false);

        }
    }
    #endregion
}
