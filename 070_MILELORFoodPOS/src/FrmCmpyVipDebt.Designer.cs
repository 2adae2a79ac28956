namespace MILELOR.Food.POS
{
    partial class FrmCmpyVipDebt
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
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnTabVip = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnTabCmpy = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.TabDebtMain = new MILELOR.Food.ControlEx.TabControlEx();
            this.tabPageCmpy = new System.Windows.Forms.TabPage();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlCmpyMan = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlCmpy = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnFrmClose = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.tabPageVipDebt = new System.Windows.Forms.TabPage();
            this.panelEx9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblMsg = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblVipno = new System.Windows.Forms.Label();
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx13 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label3 = new System.Windows.Forms.Label();
            this.txtVipPwd = new System.Windows.Forms.TextBox();
            this.panelEx12 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage3 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnVipQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtbarcode = new System.Windows.Forms.TextBox();
            this.lalCanUser = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lbIs_Datevalid = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblNeedPay_amt = new System.Windows.Forms.Label();
            this.lblCredit_amt = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblVipMobile = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.panelEx11 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPay = new System.Windows.Forms.TextBox();
            this.panelEx10 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblDealNo = new System.Windows.Forms.Label();
            this.lblpay = new System.Windows.Forms.Label();
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSaveVipDebt = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTabVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTabCmpy)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.TabDebtMain.SuspendLayout();
            this.tabPageCmpy.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFrmClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.panelEx3.SuspendLayout();
            this.tabPageVipDebt.SuspendLayout();
            this.panelEx9.SuspendLayout();
            this.panelEx8.SuspendLayout();
            this.panelEx13.SuspendLayout();
            this.panelEx12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipQuery)).BeginInit();
            this.panelEx11.SuspendLayout();
            this.panelEx10.SuspendLayout();
            this.panelEx7.SuspendLayout();
            this.panelEx6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveVipDebt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(916, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(880, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "消费挂帐";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnTabVip);
            this.panelEx1.Controls.Add(this.btnTabCmpy);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(116, 468);
            this.panelEx1.TabIndex = 1;
            // 
            // btnTabVip
            // 
            this.btnTabVip.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnTabVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTabVip.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Tab;
            this.btnTabVip.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnTabVip.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnTabVip.ButtonText = "会员挂账";
            this.btnTabVip.buttonValue = null;
            this.btnTabVip.CornerRadius = 8;
            this.btnTabVip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTabVip.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnTabVip.Grp = 2;
            this.btnTabVip.Location = new System.Drawing.Point(8, 101);
            this.btnTabVip.Name = "btnTabVip";
            this.btnTabVip.Size = new System.Drawing.Size(100, 50);
            this.btnTabVip.TabIndex = 1;
            this.btnTabVip.TabStop = false;
            this.btnTabVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTabVip.UseVisualStyleBackColor = false;
            this.btnTabVip.Click += new System.EventHandler(this.btnTabVip_Click);
            // 
            // btnTabCmpy
            // 
            this.btnTabCmpy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnTabCmpy.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTabCmpy.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Tab;
            this.btnTabCmpy.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnTabCmpy.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnTabCmpy.ButtonText = "公司挂账";
            this.btnTabCmpy.buttonValue = null;
            this.btnTabCmpy.CornerRadius = 8;
            this.btnTabCmpy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTabCmpy.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnTabCmpy.Grp = 2;
            this.btnTabCmpy.Location = new System.Drawing.Point(8, 22);
            this.btnTabCmpy.Name = "btnTabCmpy";
            this.btnTabCmpy.Size = new System.Drawing.Size(100, 50);
            this.btnTabCmpy.TabIndex = 0;
            this.btnTabCmpy.TabStop = false;
            this.btnTabCmpy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTabCmpy.UseVisualStyleBackColor = false;
            this.btnTabCmpy.Click += new System.EventHandler(this.btnTabCmpy_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.TabDebtMain);
            this.panelEx2.Controls.Add(this.panelEx1);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(2, 49);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(916, 468);
            this.panelEx2.TabIndex = 0;
            // 
            // TabDebtMain
            // 
            this.TabDebtMain.Controls.Add(this.tabPageCmpy);
            this.TabDebtMain.Controls.Add(this.tabPageVipDebt);
            this.TabDebtMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabDebtMain.Location = new System.Drawing.Point(116, 0);
            this.TabDebtMain.Name = "TabDebtMain";
            this.TabDebtMain.SelectedIndex = 0;
            this.TabDebtMain.Size = new System.Drawing.Size(800, 468);
            this.TabDebtMain.TabIndex = 2;
            this.TabDebtMain.Tag = "";
            // 
            // tabPageCmpy
            // 
            this.tabPageCmpy.Controls.Add(this.panelEx4);
            this.tabPageCmpy.Controls.Add(this.panelEx3);
            this.tabPageCmpy.Location = new System.Drawing.Point(4, 22);
            this.tabPageCmpy.Name = "tabPageCmpy";
            this.tabPageCmpy.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCmpy.Size = new System.Drawing.Size(792, 442);
            this.tabPageCmpy.TabIndex = 0;
            this.tabPageCmpy.Text = "公司挂账";
            this.tabPageCmpy.UseVisualStyleBackColor = true;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.pnlCmpyMan);
            this.panelEx4.Controls.Add(this.pnlCmpy);
            this.panelEx4.Controls.Add(this.panelEx5);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(3, 40);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(786, 399);
            this.panelEx4.TabIndex = 5;
            // 
            // pnlCmpyMan
            // 
            this.pnlCmpyMan.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCmpyMan.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlCmpyMan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCmpyMan.Location = new System.Drawing.Point(610, 0);
            this.pnlCmpyMan.Name = "pnlCmpyMan";
            this.pnlCmpyMan.Size = new System.Drawing.Size(176, 334);
            this.pnlCmpyMan.TabIndex = 6;
            // 
            // pnlCmpy
            // 
            this.pnlCmpy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCmpy.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlCmpy.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCmpy.Location = new System.Drawing.Point(0, 0);
            this.pnlCmpy.Name = "pnlCmpy";
            this.pnlCmpy.Size = new System.Drawing.Size(610, 334);
            this.pnlCmpy.TabIndex = 5;
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.btnFrmClose);
            this.panelEx5.Controls.Add(this.btnSave);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx5.Location = new System.Drawing.Point(0, 334);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(786, 65);
            this.panelEx5.TabIndex = 0;
            // 
            // btnFrmClose
            // 
            this.btnFrmClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnFrmClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFrmClose.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnFrmClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnFrmClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnFrmClose.ButtonText = "取 消";
            this.btnFrmClose.buttonValue = null;
            this.btnFrmClose.CornerRadius = 8;
            this.btnFrmClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnFrmClose.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFrmClose.Grp = 2;
            this.btnFrmClose.Location = new System.Drawing.Point(614, 6);
            this.btnFrmClose.Name = "btnFrmClose";
            this.btnFrmClose.Size = new System.Drawing.Size(100, 50);
            this.btnFrmClose.TabIndex = 6;
            this.btnFrmClose.TabStop = false;
            this.btnFrmClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFrmClose.UseVisualStyleBackColor = false;
            this.btnFrmClose.Click += new System.EventHandler(this.btnFrmClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Confirm;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSave.ButtonText = "挂 账";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Grp = 2;
            this.btnSave.Location = new System.Drawing.Point(502, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 50);
            this.btnSave.TabIndex = 5;
            this.btnSave.TabStop = false;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.labelEx2);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(3, 3);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(786, 37);
            this.panelEx3.TabIndex = 4;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(645, 13);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(79, 20);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "挂账联系人";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(5, 13);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(65, 20);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "挂账公司";
            // 
            // tabPageVipDebt
            // 
            this.tabPageVipDebt.Controls.Add(this.panelEx9);
            this.tabPageVipDebt.Controls.Add(this.panelEx8);
            this.tabPageVipDebt.Controls.Add(this.panelEx7);
            this.tabPageVipDebt.Controls.Add(this.panelEx6);
            this.tabPageVipDebt.Location = new System.Drawing.Point(4, 22);
            this.tabPageVipDebt.Name = "tabPageVipDebt";
            this.tabPageVipDebt.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVipDebt.Size = new System.Drawing.Size(792, 442);
            this.tabPageVipDebt.TabIndex = 1;
            this.tabPageVipDebt.Text = "会员挂账";
            this.tabPageVipDebt.UseVisualStyleBackColor = true;
            // 
            // panelEx9
            // 
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx9.Controls.Add(this.label9);
            this.panelEx9.Controls.Add(this.lblVipno);
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx9.Location = new System.Drawing.Point(519, 37);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(270, 343);
            this.panelEx9.TabIndex = 174;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Black;
            this.lblMsg.Location = new System.Drawing.Point(33, 288);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(79, 20);
            this.lblMsg.TabIndex = 171;
            this.lblMsg.Text = "错误信息：";
            this.lblMsg.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(48, 160);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 20);
            this.label9.TabIndex = 154;
            this.label9.Text = "会员卡号：";
            this.label9.Visible = false;
            // 
            // lblVipno
            // 
            this.lblVipno.AutoSize = true;
            this.lblVipno.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipno.ForeColor = System.Drawing.Color.Black;
            this.lblVipno.Location = new System.Drawing.Point(128, 160);
            this.lblVipno.Name = "lblVipno";
            this.lblVipno.Size = new System.Drawing.Size(66, 20);
            this.lblVipno.TabIndex = 156;
            this.lblVipno.Text = "lblVipno";
            this.lblVipno.Visible = false;
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.lblMsg);
            this.panelEx8.Controls.Add(this.panelEx13);
            this.panelEx8.Controls.Add(this.panelEx12);
            this.panelEx8.Controls.Add(this.lalCanUser);
            this.panelEx8.Controls.Add(this.label14);
            this.panelEx8.Controls.Add(this.lbIs_Datevalid);
            this.panelEx8.Controls.Add(this.label12);
            this.panelEx8.Controls.Add(this.lblNeedPay_amt);
            this.panelEx8.Controls.Add(this.lblCredit_amt);
            this.panelEx8.Controls.Add(this.label5);
            this.panelEx8.Controls.Add(this.label2);
            this.panelEx8.Controls.Add(this.label4);
            this.panelEx8.Controls.Add(this.lblVipMobile);
            this.panelEx8.Controls.Add(this.label7);
            this.panelEx8.Controls.Add(this.lblVipName);
            this.panelEx8.Controls.Add(this.panelEx11);
            this.panelEx8.Controls.Add(this.panelEx10);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx8.Location = new System.Drawing.Point(3, 37);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(516, 343);
            this.panelEx8.TabIndex = 2;
            // 
            // panelEx13
            // 
            this.panelEx13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx13.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx13.Controls.Add(this.buttonForImage1);
            this.panelEx13.Controls.Add(this.label3);
            this.panelEx13.Controls.Add(this.txtVipPwd);
            this.panelEx13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx13.Location = new System.Drawing.Point(0, 135);
            this.panelEx13.Name = "panelEx13";
            this.panelEx13.Size = new System.Drawing.Size(516, 45);
            this.panelEx13.TabIndex = 175;
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(339, 1);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(49, 41);
            this.buttonForImage1.TabIndex = 161;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label3.Location = new System.Drawing.Point(28, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 22);
            this.label3.TabIndex = 160;
            this.label3.Text = "会员密码:";
            // 
            // txtVipPwd
            // 
            this.txtVipPwd.BackColor = System.Drawing.Color.White;
            this.txtVipPwd.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.txtVipPwd.Location = new System.Drawing.Point(112, 6);
            this.txtVipPwd.Name = "txtVipPwd";
            this.txtVipPwd.PasswordChar = '*';
            this.txtVipPwd.Size = new System.Drawing.Size(218, 34);
            this.txtVipPwd.TabIndex = 159;
            this.txtVipPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVipPwd_KeyDown);
            // 
            // panelEx12
            // 
            this.panelEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx12.Controls.Add(this.buttonForImage3);
            this.panelEx12.Controls.Add(this.btnVipQuery);
            this.panelEx12.Controls.Add(this.label1);
            this.panelEx12.Controls.Add(this.txtbarcode);
            this.panelEx12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx12.Location = new System.Drawing.Point(0, 90);
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Size = new System.Drawing.Size(516, 45);
            this.panelEx12.TabIndex = 174;
            // 
            // buttonForImage3
            // 
            this.buttonForImage3.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage3.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.ButtonText = "";
            this.buttonForImage3.CornerRadius = 8;
            this.buttonForImage3.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Grp = 1;
            this.buttonForImage3.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.Location = new System.Drawing.Point(338, 3);
            this.buttonForImage3.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Name = "buttonForImage3";
            this.buttonForImage3.Size = new System.Drawing.Size(49, 41);
            this.buttonForImage3.TabIndex = 175;
            this.buttonForImage3.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage3.Click += new System.EventHandler(this.buttonForImage3_Click);
            // 
            // btnVipQuery
            // 
            this.btnVipQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnVipQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Confirm;
            this.btnVipQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnVipQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnVipQuery.ButtonText = "查 询";
            this.btnVipQuery.buttonValue = null;
            this.btnVipQuery.CornerRadius = 8;
            this.btnVipQuery.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnVipQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnVipQuery.Grp = 2;
            this.btnVipQuery.Location = new System.Drawing.Point(406, 1);
            this.btnVipQuery.Name = "btnVipQuery";
            this.btnVipQuery.Size = new System.Drawing.Size(80, 41);
            this.btnVipQuery.TabIndex = 163;
            this.btnVipQuery.TabStop = false;
            this.btnVipQuery.Text = "落单";
            this.btnVipQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipQuery.UseVisualStyleBackColor = false;
            this.btnVipQuery.Click += new System.EventHandler(this.btnVipQuery_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label1.Location = new System.Drawing.Point(3, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 22);
            this.label1.TabIndex = 162;
            this.label1.Text = "卡号/手机号:";
            // 
            // txtbarcode
            // 
            this.txtbarcode.BackColor = System.Drawing.Color.White;
            this.txtbarcode.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.txtbarcode.Location = new System.Drawing.Point(112, 5);
            this.txtbarcode.Name = "txtbarcode";
            this.txtbarcode.Size = new System.Drawing.Size(218, 34);
            this.txtbarcode.TabIndex = 161;
            this.txtbarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtbarcode_KeyDown);
            // 
            // lalCanUser
            // 
            this.lalCanUser.AutoSize = true;
            this.lalCanUser.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lalCanUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lalCanUser.Location = new System.Drawing.Point(341, 231);
            this.lalCanUser.Name = "lalCanUser";
            this.lalCanUser.Size = new System.Drawing.Size(80, 20);
            this.lalCanUser.TabIndex = 172;
            this.lalCanUser.Text = "lalCanUser";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(256, 231);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(79, 20);
            this.label14.TabIndex = 171;
            this.label14.Text = "可用额度：";
            // 
            // lbIs_Datevalid
            // 
            this.lbIs_Datevalid.AutoSize = true;
            this.lbIs_Datevalid.BackColor = System.Drawing.Color.Transparent;
            this.lbIs_Datevalid.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbIs_Datevalid.ForeColor = System.Drawing.Color.Black;
            this.lbIs_Datevalid.Location = new System.Drawing.Point(113, 259);
            this.lbIs_Datevalid.Name = "lbIs_Datevalid";
            this.lbIs_Datevalid.Size = new System.Drawing.Size(102, 20);
            this.lbIs_Datevalid.TabIndex = 168;
            this.lbIs_Datevalid.Text = "lbIs_Datevalid";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(39, 259);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(73, 20);
            this.label12.TabIndex = 167;
            this.label12.Text = "有 效 期：";
            // 
            // lblNeedPay_amt
            // 
            this.lblNeedPay_amt.AutoSize = true;
            this.lblNeedPay_amt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNeedPay_amt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblNeedPay_amt.Location = new System.Drawing.Point(341, 263);
            this.lblNeedPay_amt.Name = "lblNeedPay_amt";
            this.lblNeedPay_amt.Size = new System.Drawing.Size(118, 20);
            this.lblNeedPay_amt.TabIndex = 164;
            this.lblNeedPay_amt.Text = "lblNeedPay_amt";
            // 
            // lblCredit_amt
            // 
            this.lblCredit_amt.AutoSize = true;
            this.lblCredit_amt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCredit_amt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblCredit_amt.Location = new System.Drawing.Point(341, 199);
            this.lblCredit_amt.Name = "lblCredit_amt";
            this.lblCredit_amt.Size = new System.Drawing.Size(98, 20);
            this.lblCredit_amt.TabIndex = 163;
            this.lblCredit_amt.Text = "lblCredit_amt";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(242, 263);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 20);
            this.label5.TabIndex = 161;
            this.label5.Text = "总欠款额度：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(228, 199);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 20);
            this.label2.TabIndex = 160;
            this.label2.Text = "挂账信用额度：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(34, 231);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 20);
            this.label4.TabIndex = 158;
            this.label4.Text = "手机号码：";
            // 
            // lblVipMobile
            // 
            this.lblVipMobile.AutoSize = true;
            this.lblVipMobile.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipMobile.ForeColor = System.Drawing.Color.Black;
            this.lblVipMobile.Location = new System.Drawing.Point(113, 231);
            this.lblVipMobile.Name = "lblVipMobile";
            this.lblVipMobile.Size = new System.Drawing.Size(96, 20);
            this.lblVipMobile.TabIndex = 159;
            this.lblVipMobile.Text = "lblVipMobile";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(34, 201);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 20);
            this.label7.TabIndex = 155;
            this.label7.Text = "会员名称：";
            // 
            // lblVipName
            // 
            this.lblVipName.AutoSize = true;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipName.ForeColor = System.Drawing.Color.Black;
            this.lblVipName.Location = new System.Drawing.Point(113, 201);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(88, 20);
            this.lblVipName.TabIndex = 157;
            this.lblVipName.Text = "lblVipName";
            // 
            // panelEx11
            // 
            this.panelEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx11.Controls.Add(this.buttonForImage2);
            this.panelEx11.Controls.Add(this.label6);
            this.panelEx11.Controls.Add(this.txtPay);
            this.panelEx11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx11.Location = new System.Drawing.Point(0, 45);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Size = new System.Drawing.Size(516, 45);
            this.panelEx11.TabIndex = 1;
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(339, 3);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(49, 41);
            this.buttonForImage2.TabIndex = 174;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label6.Location = new System.Drawing.Point(25, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 22);
            this.label6.TabIndex = 173;
            this.label6.Text = "付款金额:";
            // 
            // txtPay
            // 
            this.txtPay.BackColor = System.Drawing.Color.White;
            this.txtPay.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.txtPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.txtPay.Location = new System.Drawing.Point(112, 6);
            this.txtPay.Name = "txtPay";
            this.txtPay.Size = new System.Drawing.Size(218, 34);
            this.txtPay.TabIndex = 172;
            this.txtPay.Text = "200.00";
            this.txtPay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPay_KeyDown);
            this.txtPay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPay_KeyPress);
            // 
            // panelEx10
            // 
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx10.Controls.Add(this.lblDealNo);
            this.panelEx10.Controls.Add(this.lblpay);
            this.panelEx10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx10.Location = new System.Drawing.Point(0, 0);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(516, 45);
            this.panelEx10.TabIndex = 0;
            // 
            // lblDealNo
            // 
            this.lblDealNo.AutoSize = true;
            this.lblDealNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDealNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lblDealNo.Location = new System.Drawing.Point(25, 13);
            this.lblDealNo.Name = "lblDealNo";
            this.lblDealNo.Size = new System.Drawing.Size(79, 22);
            this.lblDealNo.TabIndex = 151;
            this.lblDealNo.Text = "应付金额:";
            // 
            // lblpay
            // 
            this.lblpay.AutoEllipsis = true;
            this.lblpay.BackColor = System.Drawing.Color.White;
            this.lblpay.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblpay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lblpay.Location = new System.Drawing.Point(112, 3);
            this.lblpay.Name = "lblpay";
            this.lblpay.Size = new System.Drawing.Size(218, 39);
            this.lblpay.TabIndex = 150;
            this.lblpay.Text = "200.00";
            this.lblpay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Controls.Add(this.label16);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx7.Location = new System.Drawing.Point(3, 3);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(786, 34);
            this.panelEx7.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(25, 7);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 20);
            this.label16.TabIndex = 167;
            this.label16.Text = "挂账到会员欠款";
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Controls.Add(this.btnSaveVipDebt);
            this.panelEx6.Controls.Add(this.btnCancel);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx6.Location = new System.Drawing.Point(3, 380);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(786, 59);
            this.panelEx6.TabIndex = 173;
            // 
            // btnSaveVipDebt
            // 
            this.btnSaveVipDebt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSaveVipDebt.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaveVipDebt.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Confirm;
            this.btnSaveVipDebt.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSaveVipDebt.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSaveVipDebt.ButtonText = "挂 账";
            this.btnSaveVipDebt.buttonValue = null;
            this.btnSaveVipDebt.CornerRadius = 8;
            this.btnSaveVipDebt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSaveVipDebt.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveVipDebt.Grp = 2;
            this.btnSaveVipDebt.Location = new System.Drawing.Point(124, 6);
            this.btnSaveVipDebt.Name = "btnSaveVipDebt";
            this.btnSaveVipDebt.Size = new System.Drawing.Size(100, 50);
            this.btnSaveVipDebt.TabIndex = 169;
            this.btnSaveVipDebt.TabStop = false;
            this.btnSaveVipDebt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveVipDebt.UseVisualStyleBackColor = false;
            this.btnSaveVipDebt.Click += new System.EventHandler(this.btnSaveVipDebt_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancel.ButtonText = "取 消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(272, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 50);
            this.btnCancel.TabIndex = 170;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnFrmClose_Click);
            // 
            // FrmCmpyVipDebt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(920, 519);
            this.Controls.Add(this.panelEx2);
            this.Name = "FrmCmpyVipDebt";
            this.Text = "消费挂帐";
            this.Load += new System.EventHandler(this.FrmCmpyVipDebt_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnTabVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTabCmpy)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.TabDebtMain.ResumeLayout(false);
            this.tabPageCmpy.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnFrmClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.tabPageVipDebt.ResumeLayout(false);
            this.panelEx9.ResumeLayout(false);
            this.panelEx9.PerformLayout();
            this.panelEx8.ResumeLayout(false);
            this.panelEx8.PerformLayout();
            this.panelEx13.ResumeLayout(false);
            this.panelEx13.PerformLayout();
            this.panelEx12.ResumeLayout(false);
            this.panelEx12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipQuery)).EndInit();
            this.panelEx11.ResumeLayout(false);
            this.panelEx11.PerformLayout();
            this.panelEx10.ResumeLayout(false);
            this.panelEx10.PerformLayout();
            this.panelEx7.ResumeLayout(false);
            this.panelEx7.PerformLayout();
            this.panelEx6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveVipDebt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.TabControlEx TabDebtMain;
        private System.Windows.Forms.TabPage tabPageCmpy;
        private System.Windows.Forms.TabPage tabPageVipDebt;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelEx pnlCmpy;
        private MILELOR.Food.ControlEx.PanelEx pnlCmpyMan;
        private MILELOR.Food.ControlEx.ButtonEx btnFrmClose;
        private MILELOR.Food.ControlEx.ButtonEx btnSave;
        private MILELOR.Food.ControlEx.ButtonEx btnTabCmpy;
        private MILELOR.Food.ControlEx.ButtonEx btnTabVip;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.PanelEx panelEx10;
        private MILELOR.Food.ControlEx.PanelEx panelEx11;
        private MILELOR.Food.ControlEx.ButtonEx btnVipQuery;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtbarcode;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtVipPwd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblVipno;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblNeedPay_amt;
        private System.Windows.Forms.Label lblCredit_amt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblVipMobile;
        private System.Windows.Forms.Label lbIs_Datevalid;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lalCanUser;
        private System.Windows.Forms.Label label14;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx btnSaveVipDebt;
        private System.Windows.Forms.Label label16;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx13;
        private MILELOR.Food.ControlEx.PanelEx panelEx12;
        private System.Windows.Forms.Label lblDealNo;
        private System.Windows.Forms.Label lblpay;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPay;
        private MILELOR.Food.ControlEx.PanelEx panelEx9;
        private System.Windows.Forms.Label lblMsg;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage3;
    }
}
