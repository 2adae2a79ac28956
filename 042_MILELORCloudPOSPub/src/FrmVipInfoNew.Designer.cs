namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfoNew : FrmBase
    {
        /// <summary>
        /// Builds the layout; every event handler is wired here.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FrmVipInfoNew));
            this.timer1 = new global::System.Windows.Forms.Timer(this.components);
            this.pnlDetail = new global::MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.btnDelFace = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.showNeedpayAmt = new global::System.Windows.Forms.Label();
            this.txtMemo = new global::MILELOR.Cloud.POS.ControlEx.TEXT.BWTextBoxEx();
            this.txtVipName = new global::MILELOR.Cloud.POS.ControlEx.TEXT.BWTextBoxEx();
            this.bntFace = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblNeedpayAmt = new global::System.Windows.Forms.Label();
            this.label28 = new global::System.Windows.Forms.Label();
            this.btnClear2 = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClear1 = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblPastDue = new global::MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.dtpEndDate = new global::System.Windows.Forms.DateTimePicker();
            this.label27 = new global::System.Windows.Forms.Label();
            this.Chkis_CheckValidity = new global::MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.label26 = new global::System.Windows.Forms.Label();
            this.dtpStartDate = new global::System.Windows.Forms.DateTimePicker();
            this.label25 = new global::System.Windows.Forms.Label();
            this.pnlCredit = new global::System.Windows.Forms.Panel();
            this.label22 = new global::System.Windows.Forms.Label();
            this.txtCredit = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.chk_can_credit = new global::MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.label23 = new global::System.Windows.Forms.Label();
            this.cmbUseBranch = new global::System.Windows.Forms.ComboBox();
            this.label19 = new global::System.Windows.Forms.Label();
            this.lblViptotamt = new global::System.Windows.Forms.Label();
            this.lblRetu = new global::System.Windows.Forms.Label();
            this.label24 = new global::System.Windows.Forms.Label();
            this.label21 = new global::System.Windows.Forms.Label();
            this.btnSaleMan = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblSaleMan = new global::System.Windows.Forms.Label();
            this.txtSaleMan = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.lblCreditAmt = new global::System.Windows.Forms.Label();
            this.label20 = new global::System.Windows.Forms.Label();
            this.dtpBirthday2 = new global::System.Windows.Forms.DateTimePicker();
            this.label17 = new global::System.Windows.Forms.Label();
            this.lblchg_amt = new global::System.Windows.Forms.Label();
            this.label18 = new global::System.Windows.Forms.Label();
            this.picVipImage = new global::System.Windows.Forms.PictureBox();
            this.txtVipWx = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label16 = new global::System.Windows.Forms.Label();
            this.btnAddr = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label15 = new global::System.Windows.Forms.Label();
            this.txtAddr = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label14 = new global::System.Windows.Forms.Label();
            this.panel1 = new global::MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.bntgift = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnReadCard = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnMagMakeCard = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSave = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAddSubInteg = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnStore = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnIntegChangeCash = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnMakeCard = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipCardNo = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label13 = new global::System.Windows.Forms.Label();
            this.bntVip_tel = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipTel = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label12 = new global::System.Windows.Forms.Label();
            this.pnlPwdMain = new global::System.Windows.Forms.Panel();
            this.btnModifPwd = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipPwd = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label8 = new global::System.Windows.Forms.Label();
            this.label11 = new global::System.Windows.Forms.Label();
            this.txtConfirmPwd = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnVipPwd = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnConfirmPwd = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlIs_integral = new global::System.Windows.Forms.Panel();
            this.chk_is_spare = new global::MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.Chkis_integral = new global::MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.label9 = new global::System.Windows.Forms.Label();
            this.label1 = new global::System.Windows.Forms.Label();
            this.lblspare_amt = new global::System.Windows.Forms.Label();
            this.label10 = new global::System.Windows.Forms.Label();
            this.lblintegral = new global::System.Windows.Forms.Label();
            this.btnVipMobile = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipMobile = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.dtpBirthday = new global::System.Windows.Forms.DateTimePicker();
            this.cmbVipType = new global::System.Windows.Forms.ComboBox();
            this.rdoWoman = new global::System.Windows.Forms.RadioButton();
            this.rdoMan = new global::System.Windows.Forms.RadioButton();
            this.btnVipNo = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblntegName = new global::System.Windows.Forms.Label();
            this.label7 = new global::System.Windows.Forms.Label();
            this.label6 = new global::System.Windows.Forms.Label();
            this.label5 = new global::System.Windows.Forms.Label();
            this.label4 = new global::System.Windows.Forms.Label();
            this.label3 = new global::System.Windows.Forms.Label();
            this.label2 = new global::System.Windows.Forms.Label();
            this.txtVipNo = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.lblCardState = new global::System.Windows.Forms.Label();
            this.lblCardTile = new global::System.Windows.Forms.Label();
            this.pnlIns = new global::MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.btnToken = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblVipQuery = new global::MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnCancelVip = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtQuery = new global::MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnkeybroadQuery = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnEdit = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnQuery = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAddVip = new global::MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblTitle = new global::System.Windows.Forms.Label();
            this.lblInputTitle = new global::MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelLineEx1 = new global::MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlDetail.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnDelFace)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bntFace)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnClear2)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnClear1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.Chkis_CheckValidity)).BeginInit();
            this.pnlCredit.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.chk_can_credit)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnSaleMan)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.picVipImage)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnAddr)).BeginInit();
            this.panel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.bntgift)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnReadCard)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnMagMakeCard)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnAddSubInteg)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnStore)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnIntegChangeCash)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnMakeCard)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bntVip_tel)).BeginInit();
            this.pnlPwdMain.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnModifPwd)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnVipPwd)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnConfirmPwd)).BeginInit();
            this.pnlIs_integral.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.chk_is_spare)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.Chkis_integral)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnVipMobile)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnVipNo)).BeginInit();
            this.pnlIns.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnToken)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnCancelVip)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnAddVip)).BeginInit();
            this.panelLineEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new global::System.EventHandler(this.timer1_Tick);
            // 
            // pnlDetail
            // 
            this.pnlDetail.BackColor = global::System.Drawing.Color.FromArgb(253, 254, 255);
            this.pnlDetail.BorderColor = global::System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlDetail.BorderType = global::System.Windows.Forms.DockStyle.Top;
            this.pnlDetail.Controls.Add(this.btnDelFace);
            this.pnlDetail.Controls.Add(this.showNeedpayAmt);
            this.pnlDetail.Controls.Add(this.txtMemo);
            this.pnlDetail.Controls.Add(this.txtVipName);
            this.pnlDetail.Controls.Add(this.bntFace);
            this.pnlDetail.Controls.Add(this.lblNeedpayAmt);
            this.pnlDetail.Controls.Add(this.label28);
            this.pnlDetail.Controls.Add(this.btnClear2);
            this.pnlDetail.Controls.Add(this.btnClear1);
            this.pnlDetail.Controls.Add(this.lblPastDue);
            this.pnlDetail.Controls.Add(this.dtpEndDate);
            this.pnlDetail.Controls.Add(this.label27);
            this.pnlDetail.Controls.Add(this.Chkis_CheckValidity);
            this.pnlDetail.Controls.Add(this.label26);
            this.pnlDetail.Controls.Add(this.dtpStartDate);
            this.pnlDetail.Controls.Add(this.label25);
            this.pnlDetail.Controls.Add(this.pnlCredit);
            this.pnlDetail.Controls.Add(this.cmbUseBranch);
            this.pnlDetail.Controls.Add(this.label19);
            this.pnlDetail.Controls.Add(this.lblViptotamt);
            this.pnlDetail.Controls.Add(this.lblRetu);
            this.pnlDetail.Controls.Add(this.label24);
            this.pnlDetail.Controls.Add(this.label21);
            this.pnlDetail.Controls.Add(this.btnSaleMan);
            this.pnlDetail.Controls.Add(this.lblSaleMan);
            this.pnlDetail.Controls.Add(this.txtSaleMan);
            this.pnlDetail.Controls.Add(this.lblCreditAmt);
            this.pnlDetail.Controls.Add(this.label20);
            this.pnlDetail.Controls.Add(this.dtpBirthday2);
            this.pnlDetail.Controls.Add(this.label17);
            this.pnlDetail.Controls.Add(this.lblchg_amt);
            this.pnlDetail.Controls.Add(this.label18);
            this.pnlDetail.Controls.Add(this.picVipImage);
            this.pnlDetail.Controls.Add(this.txtVipWx);
            this.pnlDetail.Controls.Add(this.label16);
            this.pnlDetail.Controls.Add(this.btnAddr);
            this.pnlDetail.Controls.Add(this.label15);
            this.pnlDetail.Controls.Add(this.txtAddr);
            this.pnlDetail.Controls.Add(this.label14);
            this.pnlDetail.Controls.Add(this.panel1);
            this.pnlDetail.Controls.Add(this.txtVipCardNo);
            this.pnlDetail.Controls.Add(this.label13);
            this.pnlDetail.Controls.Add(this.bntVip_tel);
            this.pnlDetail.Controls.Add(this.txtVipTel);
            this.pnlDetail.Controls.Add(this.label12);
            this.pnlDetail.Controls.Add(this.pnlPwdMain);
            this.pnlDetail.Controls.Add(this.pnlIs_integral);
            this.pnlDetail.Controls.Add(this.lblspare_amt);
            this.pnlDetail.Controls.Add(this.label10);
            this.pnlDetail.Controls.Add(this.lblintegral);
            this.pnlDetail.Controls.Add(this.btnVipMobile);
            this.pnlDetail.Controls.Add(this.txtVipMobile);
            this.pnlDetail.Controls.Add(this.dtpBirthday);
            this.pnlDetail.Controls.Add(this.cmbVipType);
            this.pnlDetail.Controls.Add(this.rdoWoman);
            this.pnlDetail.Controls.Add(this.rdoMan);
            this.pnlDetail.Controls.Add(this.btnVipNo);
            this.pnlDetail.Controls.Add(this.lblntegName);
            this.pnlDetail.Controls.Add(this.label7);
            this.pnlDetail.Controls.Add(this.label6);
            this.pnlDetail.Controls.Add(this.label5);
            this.pnlDetail.Controls.Add(this.label4);
            this.pnlDetail.Controls.Add(this.label3);
            this.pnlDetail.Controls.Add(this.label2);
            this.pnlDetail.Controls.Add(this.txtVipNo);
            this.pnlDetail.CornerRadius = 8;
            this.pnlDetail.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlDetail.DockStyleBottom = false;
            this.pnlDetail.DockStyleLeft = false;
            this.pnlDetail.DockStyleRight = false;
            this.pnlDetail.DockStyleTop = false;
            this.pnlDetail.GotColor = global::System.Drawing.Color.Transparent;
            this.pnlDetail.Grp = 1;
            this.pnlDetail.Location = new global::System.Drawing.Point(2, 86);
            this.pnlDetail.LostColor = global::System.Drawing.Color.Transparent;
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new global::System.Drawing.Size(846, 662);
            this.pnlDetail.TabIndex = 1;
            // 
            // btnDelFace
            // 
            this.btnDelFace.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnDelFace.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnDelFace.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnDelFace.ButtonGotColor = global::System.Drawing.Color.FromArgb(255, 122, 122);
            this.btnDelFace.ButtonLostColor = global::System.Drawing.Color.FromArgb(249, 79, 79);
            this.btnDelFace.ButtonText = "删除人脸[D]";
            this.btnDelFace.CardNo = null;
            this.btnDelFace.CornerRadius = 8;
            this.btnDelFace.EnterColor = global::System.Drawing.Color.Green;
            this.btnDelFace.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelFace.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDelFace.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.btnDelFace.Grp = 2;
            this.btnDelFace.HotKey = "";
            this.btnDelFace.IsPay = "0";
            this.btnDelFace.Location = new global::System.Drawing.Point(665, 64);
            this.btnDelFace.Name = "btnDelFace";
            this.btnDelFace.Size = new global::System.Drawing.Size(109, 45);
            this.btnDelFace.TabIndex = 94;
            this.btnDelFace.TabStop = false;
            this.btnDelFace.Text = "查询(F5)";
            this.btnDelFace.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelFace.Click += new global::System.EventHandler(this.btnDelFace_Click);
            // 
            // showNeedpayAmt
            // 
            this.showNeedpayAmt.AutoSize = true;
            this.showNeedpayAmt.ForeColor = global::System.Drawing.Color.Red;
            this.showNeedpayAmt.Location = new global::System.Drawing.Point(175, 511);
            this.showNeedpayAmt.Name = "showNeedpayAmt";
            this.showNeedpayAmt.Size = new global::System.Drawing.Size(188, 17);
            this.showNeedpayAmt.TabIndex = 93;
            this.showNeedpayAmt.Text = "点击欠款金额弹出欠款明细和还款";
            this.showNeedpayAmt.Click += new global::System.EventHandler(this.lblNeedpayAmt_Click);
            // 
            // txtMemo
            // 
            this.txtMemo.BackColor = global::System.Drawing.Color.Transparent;
            this.txtMemo.ConerRadius = 5;
            this.txtMemo.Cursor = global::System.Windows.Forms.Cursors.IBeam;
            this.txtMemo.DecLength = 2;
            this.txtMemo.FillColor = global::System.Drawing.Color.Transparent;
            this.txtMemo.InputText = "";
            this.txtMemo.InputType = global::MILELOR.Cloud.POS.ControlEx.TEXT.TextInputType.NotControl;
            this.txtMemo.IsRadius = false;
            this.txtMemo.IsShowRect = false;
            this.txtMemo.KeyBoardType = global::MILELOR.Cloud.POS.ControlEx.KeyBoard.KeyBoardType.Normal;
            this.txtMemo.Location = new global::System.Drawing.Point(107, 384);
            this.txtMemo.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtMemo.MinValue = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Padding = new global::System.Windows.Forms.Padding(5);
            this.txtMemo.PasswordChar = '\0';
            this.txtMemo.PromptColor = global::System.Drawing.Color.Gray;
            this.txtMemo.PromptFont = new global::System.Drawing.Font("微软雅黑", 15F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.txtMemo.PromptText = "";
            this.txtMemo.RectColor = global::System.Drawing.Color.FromArgb(220, 220, 220);
            this.txtMemo.RectWidth = 1;
            this.txtMemo.RegexPattern = "";
            this.txtMemo.Size = new global::System.Drawing.Size(511, 76);
            this.txtMemo.TabIndex = 88;
            // 
            // txtVipName
            // 
            this.txtVipName.BackColor = global::System.Drawing.Color.Transparent;
            this.txtVipName.ConerRadius = 5;
            this.txtVipName.Cursor = global::System.Windows.Forms.Cursors.IBeam;
            this.txtVipName.DecLength = 2;
            this.txtVipName.FillColor = global::System.Drawing.Color.Transparent;
            this.txtVipName.InputText = "";
            this.txtVipName.InputType = global::MILELOR.Cloud.POS.ControlEx.TEXT.TextInputType.NotControl;
            this.txtVipName.IsRadius = false;
            this.txtVipName.IsShowRect = false;
            this.txtVipName.KeyBoardType = global::MILELOR.Cloud.POS.ControlEx.KeyBoard.KeyBoardType.Normal;
            this.txtVipName.Location = new global::System.Drawing.Point(107, 114);
            this.txtVipName.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtVipName.MinValue = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.txtVipName.Multiline = false;
            this.txtVipName.Name = "txtVipName";
            this.txtVipName.Padding = new global::System.Windows.Forms.Padding(5);
            this.txtVipName.PasswordChar = '\0';
            this.txtVipName.PromptColor = global::System.Drawing.Color.Gray;
            this.txtVipName.PromptFont = new global::System.Drawing.Font("微软雅黑", 15F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.txtVipName.PromptText = "";
            this.txtVipName.RectColor = global::System.Drawing.Color.FromArgb(220, 220, 220);
            this.txtVipName.RectWidth = 1;
            this.txtVipName.RegexPattern = "";
            this.txtVipName.Size = new global::System.Drawing.Size(177, 35);
            this.txtVipName.TabIndex = 87;
            // 
            // bntFace
            // 
            this.bntFace.BorderColor = global::System.Drawing.Color.Transparent;
            this.bntFace.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.bntFace.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.bntFace.ButtonGotColor = global::System.Drawing.Color.FromArgb(255, 122, 122);
            this.bntFace.ButtonLostColor = global::System.Drawing.Color.FromArgb(249, 79, 79);
            this.bntFace.ButtonText = "人脸[F12]";
            this.bntFace.CardNo = null;
            this.bntFace.CornerRadius = 8;
            this.bntFace.EnterColor = global::System.Drawing.Color.Green;
            this.bntFace.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntFace.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntFace.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.bntFace.Grp = 2;
            this.bntFace.HotKey = "";
            this.bntFace.IsPay = "0";
            this.bntFace.Location = new global::System.Drawing.Point(665, 11);
            this.bntFace.Name = "bntFace";
            this.bntFace.Size = new global::System.Drawing.Size(109, 45);
            this.bntFace.TabIndex = 9;
            this.bntFace.TabStop = false;
            this.bntFace.Text = "查询(F5)";
            this.bntFace.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.bntFace.Click += new global::System.EventHandler(this.bntFace_Click);
            // 
            // lblNeedpayAmt
            // 
            this.lblNeedpayAmt.AutoSize = true;
            this.lblNeedpayAmt.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblNeedpayAmt.ForeColor = global::System.Drawing.Color.Black;
            this.lblNeedpayAmt.Location = new global::System.Drawing.Point(258, 487);
            this.lblNeedpayAmt.Name = "lblNeedpayAmt";
            this.lblNeedpayAmt.Size = new global::System.Drawing.Size(17, 20);
            this.lblNeedpayAmt.TabIndex = 86;
            this.lblNeedpayAmt.Text = "0";
            this.lblNeedpayAmt.Click += new global::System.EventHandler(this.lblNeedpayAmt_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label28.ForeColor = global::System.Drawing.Color.Black;
            this.label28.Location = new global::System.Drawing.Point(174, 487);
            this.label28.Name = "label28";
            this.label28.Size = new global::System.Drawing.Size(84, 20);
            this.label28.TabIndex = 85;
            this.label28.Text = "欠款金额：";
            this.label28.Click += new global::System.EventHandler(this.lblNeedpayAmt_Click);
            // 
            // btnClear2
            // 
            this.btnClear2.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnClear2.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnClear2.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnClear2.ButtonGotColor = global::System.Drawing.Color.FromArgb(204, 245, 2);
            this.btnClear2.ButtonLostColor = global::System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnClear2.ButtonText = "清空";
            this.btnClear2.CardNo = null;
            this.btnClear2.CornerRadius = 8;
            this.btnClear2.EnterColor = global::System.Drawing.Color.Green;
            this.btnClear2.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear2.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClear2.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.btnClear2.Grp = 2;
            this.btnClear2.HotKey = "";
            this.btnClear2.IsPay = "0";
            this.btnClear2.Location = new global::System.Drawing.Point(569, 152);
            this.btnClear2.Name = "btnClear2";
            this.btnClear2.Size = new global::System.Drawing.Size(54, 33);
            this.btnClear2.TabIndex = 84;
            this.btnClear2.TabStop = false;
            this.btnClear2.Text = "编辑(F2)";
            this.btnClear2.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClear2.Click += new global::System.EventHandler(this.btnClear2_Click);
            // 
            // btnClear1
            // 
            this.btnClear1.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnClear1.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnClear1.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnClear1.ButtonGotColor = global::System.Drawing.Color.FromArgb(204, 245, 2);
            this.btnClear1.ButtonLostColor = global::System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnClear1.ButtonText = "清空";
            this.btnClear1.CardNo = null;
            this.btnClear1.CornerRadius = 8;
            this.btnClear1.EnterColor = global::System.Drawing.Color.Green;
            this.btnClear1.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear1.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClear1.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.btnClear1.Grp = 2;
            this.btnClear1.HotKey = "";
            this.btnClear1.IsPay = "0";
            this.btnClear1.Location = new global::System.Drawing.Point(235, 152);
            this.btnClear1.Name = "btnClear1";
            this.btnClear1.Size = new global::System.Drawing.Size(54, 33);
            this.btnClear1.TabIndex = 83;
            this.btnClear1.TabStop = false;
            this.btnClear1.Text = "编辑(F2)";
            this.btnClear1.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClear1.Click += new global::System.EventHandler(this.btnClear1_Click);
            // 
            // lblPastDue
            // 
            this.lblPastDue.AutoSize = true;
            this.lblPastDue.BackColor = global::System.Drawing.Color.Transparent;
            this.lblPastDue.BorderColor = global::System.Drawing.Color.Red;
            this.lblPastDue.BorderSides = global::MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblPastDue.BorderSidesColor = global::System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblPastDue.BorderType = global::System.Windows.Forms.DockStyle.Fill;
            this.lblPastDue.BorderWidth = 3;
            this.lblPastDue.Font = new global::System.Drawing.Font("微软雅黑", 16F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPastDue.ForeColor = global::System.Drawing.Color.Red;
            this.lblPastDue.FunckeyHeight = 15;
            this.lblPastDue.FuncKeyText = "";
            this.lblPastDue.FuncKeyTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPastDue.Location = new global::System.Drawing.Point(354, 53);
            this.lblPastDue.mkeyFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblPastDue.Name = "lblPastDue";
            this.lblPastDue.Size = new global::System.Drawing.Size(123, 30);
            this.lblPastDue.TabIndex = 28;
            this.lblPastDue.Text = "会员已过期";
            this.lblPastDue.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPastDue.Visible = false;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = " ";
            this.dtpEndDate.Enabled = false;
            this.dtpEndDate.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.dtpEndDate.Format = global::System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new global::System.Drawing.Point(508, 568);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new global::System.Drawing.Size(123, 25);
            this.dtpEndDate.TabIndex = 81;
            this.dtpEndDate.ValueChanged += new global::System.EventHandler(this.dtp_ValueChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label27.ForeColor = global::System.Drawing.Color.Black;
            this.label27.Location = new global::System.Drawing.Point(423, 569);
            this.label27.Name = "label27";
            this.label27.Size = new global::System.Drawing.Size(84, 20);
            this.label27.TabIndex = 80;
            this.label27.Text = "结束日期：";
            // 
            // Chkis_CheckValidity
            // 
            this.Chkis_CheckValidity.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.Chkis_CheckValidity.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("Chkis_CheckValidity.BackgroundImage");
            this.Chkis_CheckValidity.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.Chkis_CheckValidity.Checked = false;
            this.Chkis_CheckValidity.Location = new global::System.Drawing.Point(104, 566);
            this.Chkis_CheckValidity.Name = "Chkis_CheckValidity";
            this.Chkis_CheckValidity.sGotText = "是";
            this.Chkis_CheckValidity.Size = new global::System.Drawing.Size(72, 31);
            this.Chkis_CheckValidity.sLostText = "     否";
            this.Chkis_CheckValidity.TabIndex = 75;
            this.Chkis_CheckValidity.TabStop = false;
            this.Chkis_CheckValidity.Click += new global::System.EventHandler(this.Chkis_CheckValidity_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label26.ForeColor = global::System.Drawing.Color.Black;
            this.label26.Location = new global::System.Drawing.Point(6, 569);
            this.label26.Name = "label26";
            this.label26.Size = new global::System.Drawing.Size(99, 20);
            this.label26.TabIndex = 74;
            this.label26.Text = "管理有效期：";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = " ";
            this.dtpStartDate.Enabled = false;
            this.dtpStartDate.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.dtpStartDate.Format = global::System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new global::System.Drawing.Point(282, 568);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new global::System.Drawing.Size(123, 25);
            this.dtpStartDate.TabIndex = 78;
            this.dtpStartDate.ValueChanged += new global::System.EventHandler(this.dtp_ValueChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label25.ForeColor = global::System.Drawing.Color.Black;
            this.label25.Location = new global::System.Drawing.Point(197, 569);
            this.label25.Name = "label25";
            this.label25.Size = new global::System.Drawing.Size(84, 20);
            this.label25.TabIndex = 77;
            this.label25.Text = "开始日期：";
            // 
            // pnlCredit
            // 
            this.pnlCredit.Controls.Add(this.label22);
            this.pnlCredit.Controls.Add(this.txtCredit);
            this.pnlCredit.Controls.Add(this.chk_can_credit);
            this.pnlCredit.Controls.Add(this.label23);
            this.pnlCredit.Location = new global::System.Drawing.Point(403, 519);
            this.pnlCredit.Name = "pnlCredit";
            this.pnlCredit.Size = new global::System.Drawing.Size(323, 35);
            this.pnlCredit.TabIndex = 74;
            this.pnlCredit.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label22.ForeColor = global::System.Drawing.Color.Black;
            this.label22.Location = new global::System.Drawing.Point(152, 9);
            this.label22.Name = "label22";
            this.label22.Size = new global::System.Drawing.Size(84, 20);
            this.label22.TabIndex = 74;
            this.label22.Text = "信誉额度：";
            // 
            // txtCredit
            // 
            this.txtCredit.Enabled = false;
            this.txtCredit.EnterToTab = false;
            this.txtCredit.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.txtCredit.HintText = null;
            this.txtCredit.Location = new global::System.Drawing.Point(236, 6);
            this.txtCredit.MaxLength = 8;
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.Size = new global::System.Drawing.Size(85, 27);
            this.txtCredit.TabIndex = 73;
            this.txtCredit.TextHeight = 0;
            this.txtCredit.TextChanged += new global::System.EventHandler(this.txtCredit_TextChanged);
            this.txtCredit.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.txtCredit_KeyPress);
            // 
            // chk_can_credit
            // 
            this.chk_can_credit.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.chk_can_credit.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("chk_can_credit.BackgroundImage");
            this.chk_can_credit.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.chk_can_credit.Checked = false;
            this.chk_can_credit.Location = new global::System.Drawing.Point(58, 4);
            this.chk_can_credit.Name = "chk_can_credit";
            this.chk_can_credit.sGotText = "是";
            this.chk_can_credit.Size = new global::System.Drawing.Size(72, 31);
            this.chk_can_credit.sLostText = "     否";
            this.chk_can_credit.TabIndex = 72;
            this.chk_can_credit.TabStop = false;
            this.chk_can_credit.Click += new global::System.EventHandler(this.chk_can_credit_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label23.ForeColor = global::System.Drawing.Color.Black;
            this.label23.Location = new global::System.Drawing.Point(3, 9);
            this.label23.Name = "label23";
            this.label23.Size = new global::System.Drawing.Size(54, 20);
            this.label23.TabIndex = 0;
            this.label23.Text = "欠款：";
            // 
            // cmbUseBranch
            // 
            this.cmbUseBranch.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.cmbUseBranch.FormattingEnabled = true;
            this.cmbUseBranch.Location = new global::System.Drawing.Point(107, 233);
            this.cmbUseBranch.Name = "cmbUseBranch";
            this.cmbUseBranch.Size = new global::System.Drawing.Size(125, 27);
            this.cmbUseBranch.TabIndex = 76;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label19.ForeColor = global::System.Drawing.Color.Black;
            this.label19.Location = new global::System.Drawing.Point(21, 236);
            this.label19.Name = "label19";
            this.label19.Size = new global::System.Drawing.Size(84, 20);
            this.label19.TabIndex = 75;
            this.label19.Text = "使用机构：";
            // 
            // lblViptotamt
            // 
            this.lblViptotamt.AutoSize = true;
            this.lblViptotamt.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblViptotamt.ForeColor = global::System.Drawing.Color.Black;
            this.lblViptotamt.Location = new global::System.Drawing.Point(558, 487);
            this.lblViptotamt.Name = "lblViptotamt";
            this.lblViptotamt.Size = new global::System.Drawing.Size(17, 20);
            this.lblViptotamt.TabIndex = 74;
            this.lblViptotamt.Text = "0";
            // 
            // lblRetu
            // 
            this.lblRetu.AutoSize = true;
            this.lblRetu.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblRetu.ForeColor = global::System.Drawing.Color.Black;
            this.lblRetu.Location = new global::System.Drawing.Point(105, 487);
            this.lblRetu.Name = "lblRetu";
            this.lblRetu.Size = new global::System.Drawing.Size(17, 20);
            this.lblRetu.TabIndex = 74;
            this.lblRetu.Text = "0";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label24.ForeColor = global::System.Drawing.Color.Black;
            this.label24.Location = new global::System.Drawing.Point(429, 487);
            this.label24.Name = "label24";
            this.label24.Size = new global::System.Drawing.Size(129, 20);
            this.label24.TabIndex = 73;
            this.label24.Text = "会员累计消费额：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label21.ForeColor = global::System.Drawing.Color.Black;
            this.label21.Location = new global::System.Drawing.Point(21, 487);
            this.label21.Name = "label21";
            this.label21.Size = new global::System.Drawing.Size(84, 20);
            this.label21.TabIndex = 73;
            this.label21.Text = "返利余额：";
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnSaleMan.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnSaleMan.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnSaleMan.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnSaleMan.ButtonText = "选择营业员";
            this.btnSaleMan.CardNo = null;
            this.btnSaleMan.CornerRadius = 8;
            this.btnSaleMan.EnterColor = global::System.Drawing.Color.Green;
            this.btnSaleMan.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleMan.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSaleMan.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.btnSaleMan.Grp = 2;
            this.btnSaleMan.HotKey = "";
            this.btnSaleMan.IsPay = "0";
            this.btnSaleMan.Location = new global::System.Drawing.Point(569, 227);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new global::System.Drawing.Size(93, 34);
            this.btnSaleMan.TabIndex = 72;
            this.btnSaleMan.TabStop = false;
            this.btnSaleMan.Text = "保存(F10)";
            this.btnSaleMan.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleMan.Visible = false;
            this.btnSaleMan.Click += new global::System.EventHandler(this.btnSaleMan_Click);
            // 
            // lblSaleMan
            // 
            this.lblSaleMan.AutoSize = true;
            this.lblSaleMan.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.lblSaleMan.ForeColor = global::System.Drawing.Color.Black;
            this.lblSaleMan.Location = new global::System.Drawing.Point(369, 234);
            this.lblSaleMan.Name = "lblSaleMan";
            this.lblSaleMan.Size = new global::System.Drawing.Size(69, 20);
            this.lblSaleMan.TabIndex = 71;
            this.lblSaleMan.Text = "营业员：";
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.Enabled = false;
            this.txtSaleMan.EnterToTab = false;
            this.txtSaleMan.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.txtSaleMan.HintText = "";
            this.txtSaleMan.Location = new global::System.Drawing.Point(440, 230);
            this.txtSaleMan.MaxLength = 15;
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.Size = new global::System.Drawing.Size(125, 27);
            this.txtSaleMan.TabIndex = 70;
            this.txtSaleMan.TextHeight = 0;
            // 
            // lblCreditAmt
            // 
            this.lblCreditAmt.AutoSize = true;
            this.lblCreditAmt.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblCreditAmt.ForeColor = global::System.Drawing.Color.Black;
            this.lblCreditAmt.Location = new global::System.Drawing.Point(558, 463);
            this.lblCreditAmt.Name = "lblCreditAmt";
            this.lblCreditAmt.Size = new global::System.Drawing.Size(17, 20);
            this.lblCreditAmt.TabIndex = 65;
            this.lblCreditAmt.Text = "0";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label20.ForeColor = global::System.Drawing.Color.Black;
            this.label20.Location = new global::System.Drawing.Point(474, 462);
            this.label20.Name = "label20";
            this.label20.Size = new global::System.Drawing.Size(84, 20);
            this.label20.TabIndex = 64;
            this.label20.Text = "信誉额度：";
            // 
            // dtpBirthday2
            // 
            this.dtpBirthday2.CustomFormat = " ";
            this.dtpBirthday2.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.dtpBirthday2.Format = global::System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBirthday2.Location = new global::System.Drawing.Point(440, 157);
            this.dtpBirthday2.Name = "dtpBirthday2";
            this.dtpBirthday2.Size = new global::System.Drawing.Size(125, 25);
            this.dtpBirthday2.TabIndex = 6;
            this.dtpBirthday2.ValueChanged += new global::System.EventHandler(this.dtp_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label17.ForeColor = global::System.Drawing.Color.Black;
            this.label17.Location = new global::System.Drawing.Point(355, 159);
            this.label17.Name = "label17";
            this.label17.Size = new global::System.Drawing.Size(84, 20);
            this.label17.TabIndex = 5;
            this.label17.Text = "农历生日：";
            // 
            // lblchg_amt
            // 
            this.lblchg_amt.AutoSize = true;
            this.lblchg_amt.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblchg_amt.ForeColor = global::System.Drawing.Color.Black;
            this.lblchg_amt.Location = new global::System.Drawing.Point(416, 463);
            this.lblchg_amt.Name = "lblchg_amt";
            this.lblchg_amt.Size = new global::System.Drawing.Size(17, 20);
            this.lblchg_amt.TabIndex = 60;
            this.lblchg_amt.Text = "0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label18.ForeColor = global::System.Drawing.Color.Black;
            this.label18.Location = new global::System.Drawing.Point(333, 462);
            this.label18.Name = "label18";
            this.label18.Size = new global::System.Drawing.Size(84, 20);
            this.label18.TabIndex = 59;
            this.label18.Text = "找零暂存：";
            // 
            // picVipImage
            // 
            this.picVipImage.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.picVipImage.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.picVipImage.Location = new global::System.Drawing.Point(483, 2);
            this.picVipImage.Name = "picVipImage";
            this.picVipImage.Size = new global::System.Drawing.Size(108, 99);
            this.picVipImage.TabIndex = 58;
            this.picVipImage.TabStop = false;
            this.picVipImage.Click += new global::System.EventHandler(this.picVipImage_Click);
            this.picVipImage.DoubleClick += new global::System.EventHandler(this.picVipImage_DoubleClick);
            // 
            // txtVipWx
            // 
            this.txtVipWx.EnterToTab = false;
            this.txtVipWx.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.txtVipWx.HintText = null;
            this.txtVipWx.Location = new global::System.Drawing.Point(107, 312);
            this.txtVipWx.MaxLength = 20;
            this.txtVipWx.Name = "txtVipWx";
            this.txtVipWx.Size = new global::System.Drawing.Size(125, 27);
            this.txtVipWx.TabIndex = 10;
            this.txtVipWx.TextHeight = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label16.ForeColor = global::System.Drawing.Color.Black;
            this.label16.Location = new global::System.Drawing.Point(35, 315);
            this.label16.Name = "label16";
            this.label16.Size = new global::System.Drawing.Size(69, 20);
            this.label16.TabIndex = 9;
            this.label16.Text = "微信号：";
            // 
            // btnAddr
            // 
            this.btnAddr.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("btnAddr.BackgroundImage");
            this.btnAddr.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.btnAddr.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnAddr.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnAddr.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnAddr.ButtonGotColor = global::System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnAddr.ButtonLostColor = global::System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnAddr.ButtonText = null;
            this.btnAddr.CardNo = null;
            this.btnAddr.CornerRadius = 8;
            this.btnAddr.EnterColor = global::System.Drawing.Color.Green;
            this.btnAddr.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddr.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAddr.ForeFont = new global::System.Drawing.Font("微软雅黑", 9F);
            this.btnAddr.Grp = 2;
            this.btnAddr.HotKey = "";
            this.btnAddr.IsPay = "0";
            this.btnAddr.Location = new global::System.Drawing.Point(569, 348);
            this.btnAddr.Name = "btnAddr";
            this.btnAddr.Size = new global::System.Drawing.Size(40, 34);
            this.btnAddr.TabIndex = 46;
            this.btnAddr.TabStop = false;
            this.btnAddr.Text = "键盘";
            this.btnAddr.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddr.Click += new global::System.EventHandler(this.btnAddr_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label15.ForeColor = global::System.Drawing.Color.Black;
            this.label15.Location = new global::System.Drawing.Point(49, 410);
            this.label15.Name = "label15";
            this.label15.Size = new global::System.Drawing.Size(54, 20);
            this.label15.TabIndex = 12;
            this.label15.Text = "备注：";
            // 
            // txtAddr
            // 
            this.txtAddr.Enabled = false;
            this.txtAddr.EnterToTab = false;
            this.txtAddr.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.txtAddr.HintText = null;
            this.txtAddr.Location = new global::System.Drawing.Point(107, 351);
            this.txtAddr.MaxLength = 100;
            this.txtAddr.Name = "txtAddr";
            this.txtAddr.Size = new global::System.Drawing.Size(459, 27);
            this.txtAddr.TabIndex = 12;
            this.txtAddr.TextHeight = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label14.ForeColor = global::System.Drawing.Color.Black;
            this.label14.Location = new global::System.Drawing.Point(21, 354);
            this.label14.Name = "label14";
            this.label14.Size = new global::System.Drawing.Size(84, 20);
            this.label14.TabIndex = 11;
            this.label14.Text = "会员地址：";
            // 
            // panel1
            // 
            this.panel1.BorderColor = global::System.Drawing.Color.FromArgb(165, 172, 181);
            this.panel1.BorderType = global::System.Windows.Forms.DockStyle.Top;
            this.panel1.Controls.Add(this.bntgift);
            this.panel1.Controls.Add(this.btnReadCard);
            this.panel1.Controls.Add(this.btnMagMakeCard);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnAddSubInteg);
            this.panel1.Controls.Add(this.btnStore);
            this.panel1.Controls.Add(this.btnIntegChangeCash);
            this.panel1.Controls.Add(this.btnMakeCard);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.CornerRadius = 8;
            this.panel1.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.panel1.DockStyleBottom = false;
            this.panel1.DockStyleLeft = false;
            this.panel1.DockStyleRight = false;
            this.panel1.DockStyleTop = false;
            this.panel1.GotColor = global::System.Drawing.Color.Transparent;
            this.panel1.Grp = 1;
            this.panel1.Location = new global::System.Drawing.Point(0, 605);
            this.panel1.LostColor = global::System.Drawing.Color.Transparent;
            this.panel1.Name = "panel1";
            this.panel1.Size = new global::System.Drawing.Size(846, 57);
            this.panel1.TabIndex = 1;
            // 
            // bntgift
            // 
            this.bntgift.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.bntgift.BorderColor = global::System.Drawing.Color.Transparent;
            this.bntgift.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.bntgift.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.bntgift.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.bntgift.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.bntgift.ButtonText = "礼券查询[F7]";
            this.bntgift.CardNo = null;
            this.bntgift.CornerRadius = 8;
            this.bntgift.EnterColor = global::System.Drawing.Color.Green;
            this.bntgift.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntgift.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntgift.ForeFont = new global::System.Drawing.Font("微软雅黑", 9.5F, global::System.Drawing.FontStyle.Bold);
            this.bntgift.Grp = 9;
            this.bntgift.HotKey = "";
            this.bntgift.IsPay = "0";
            this.bntgift.Location = new global::System.Drawing.Point(4, 5);
            this.bntgift.Name = "bntgift";
            this.bntgift.Size = new global::System.Drawing.Size(80, 50);
            this.bntgift.TabIndex = 46;
            this.bntgift.TabStop = false;
            this.bntgift.Text = "礼券查询(F10)";
            this.bntgift.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.bntgift.Visible = false;
            this.bntgift.Click += new global::System.EventHandler(this.bntgift_Click);
            // 
            // btnReadCard
            // 
            this.btnReadCard.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnReadCard.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnReadCard.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnReadCard.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnReadCard.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnReadCard.ButtonText = "读卡[F2]";
            this.btnReadCard.CardNo = null;
            this.btnReadCard.CornerRadius = 8;
            this.btnReadCard.EnterColor = global::System.Drawing.Color.Green;
            this.btnReadCard.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReadCard.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnReadCard.ForeFont = new global::System.Drawing.Font("微软雅黑", 9.5F, global::System.Drawing.FontStyle.Bold);
            this.btnReadCard.Grp = 2;
            this.btnReadCard.HotKey = "";
            this.btnReadCard.IsPay = "0";
            this.btnReadCard.Location = new global::System.Drawing.Point(260, 5);
            this.btnReadCard.Name = "btnReadCard";
            this.btnReadCard.Size = new global::System.Drawing.Size(80, 50);
            this.btnReadCard.TabIndex = 5;
            this.btnReadCard.TabStop = false;
            this.btnReadCard.Text = "取消会员";
            this.btnReadCard.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReadCard.Click += new global::System.EventHandler(this.btnReadCard_Click);
            // 
            // btnMagMakeCard
            // 
            this.btnMagMakeCard.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnMagMakeCard.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnMagMakeCard.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnMagMakeCard.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnMagMakeCard.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnMagMakeCard.ButtonText = "磁条卡片操作";
            this.btnMagMakeCard.CardNo = null;
            this.btnMagMakeCard.CornerRadius = 8;
            this.btnMagMakeCard.EnterColor = global::System.Drawing.Color.Green;
            this.btnMagMakeCard.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMagMakeCard.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMagMakeCard.ForeFont = new global::System.Drawing.Font("微软雅黑", 9.5F, global::System.Drawing.FontStyle.Bold);
            this.btnMagMakeCard.Grp = 2;
            this.btnMagMakeCard.HotKey = "";
            this.btnMagMakeCard.IsPay = "0";
            this.btnMagMakeCard.Location = new global::System.Drawing.Point(90, 5);
            this.btnMagMakeCard.Name = "btnMagMakeCard";
            this.btnMagMakeCard.Size = new global::System.Drawing.Size(80, 50);
            this.btnMagMakeCard.TabIndex = 45;
            this.btnMagMakeCard.TabStop = false;
            this.btnMagMakeCard.Text = "保存(F10)";
            this.btnMagMakeCard.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMagMakeCard.Visible = false;
            this.btnMagMakeCard.Click += new global::System.EventHandler(this.btnMagMakeCard_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnSave.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnSave.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnSave.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnSave.ButtonText = "消费";
            this.btnSave.CardNo = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.EnterColor = global::System.Drawing.Color.Green;
            this.btnSave.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSave.ForeFont = new global::System.Drawing.Font("微软雅黑", 9.5F, global::System.Drawing.FontStyle.Bold);
            this.btnSave.Grp = 2;
            this.btnSave.HotKey = "";
            this.btnSave.IsPay = "0";
            this.btnSave.Location = new global::System.Drawing.Point(670, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new global::System.Drawing.Size(80, 50);
            this.btnSave.TabIndex = 9;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保存(F10)";
            this.btnSave.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new global::System.EventHandler(this.btnSave_Click);
            // 
            // btnAddSubInteg
            // 
            this.btnAddSubInteg.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnAddSubInteg.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnAddSubInteg.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnAddSubInteg.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnAddSubInteg.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnAddSubInteg.ButtonText = "积分[F6]";
            this.btnAddSubInteg.CardNo = null;
            this.btnAddSubInteg.CornerRadius = 8;
            this.btnAddSubInteg.EnterColor = global::System.Drawing.Color.Green;
            this.btnAddSubInteg.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddSubInteg.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAddSubInteg.ForeFont = new global::System.Drawing.Font("微软雅黑", 9.5F, global::System.Drawing.FontStyle.Bold);
            this.btnAddSubInteg.Grp = 0;
            this.btnAddSubInteg.HotKey = "";
            this.btnAddSubInteg.IsPay = "0";
            this.btnAddSubInteg.Location = new global::System.Drawing.Point(515, 5);
            this.btnAddSubInteg.Margin = new global::System.Windows.Forms.Padding(0);
            this.btnAddSubInteg.Name = "btnAddSubInteg";
            this.btnAddSubInteg.Size = new global::System.Drawing.Size(80, 50);
            this.btnAddSubInteg.TabIndex = 44;
            this.btnAddSubInteg.TabStop = false;
            this.btnAddSubInteg.Text = "保存(F10)";
            this.btnAddSubInteg.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddSubInteg.Click += new global::System.EventHandler(this.btnAddSubInteg_Click);
            // 
            // btnStore
            // 
            this.btnStore.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnStore.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnStore.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnStore.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnStore.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnStore.ButtonText = "储值[F4]";
            this.btnStore.CardNo = null;
            this.btnStore.CornerRadius = 8;
            this.btnStore.EnterColor = global::System.Drawing.Color.Green;
            this.btnStore.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStore.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStore.ForeFont = new global::System.Drawing.Font("微软雅黑", 9.5F, global::System.Drawing.FontStyle.Bold);
            this.btnStore.Grp = 2;
            this.btnStore.HotKey = "";
            this.btnStore.IsPay = "0";
            this.btnStore.Location = new global::System.Drawing.Point(430, 5);
            this.btnStore.Name = "btnStore";
            this.btnStore.Size = new global::System.Drawing.Size(80, 50);
            this.btnStore.TabIndex = 39;
            this.btnStore.TabStop = false;
            this.btnStore.Text = "保存(F10)";
            this.btnStore.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStore.Click += new global::System.EventHandler(this.btnStore_Click);
            // 
            // btnIntegChangeCash
            // 
            this.btnIntegChangeCash.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnIntegChangeCash.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnIntegChangeCash.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnIntegChangeCash.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnIntegChangeCash.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnIntegChangeCash.ButtonText = "积分转储值[F3]";
            this.btnIntegChangeCash.CardNo = null;
            this.btnIntegChangeCash.CornerRadius = 8;
            this.btnIntegChangeCash.EnterColor = global::System.Drawing.Color.Green;
            this.btnIntegChangeCash.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIntegChangeCash.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnIntegChangeCash.ForeFont = new global::System.Drawing.Font("微软雅黑", 9.5F, global::System.Drawing.FontStyle.Bold);
            this.btnIntegChangeCash.Grp = 2;
            this.btnIntegChangeCash.HotKey = "";
            this.btnIntegChangeCash.IsPay = "0";
            this.btnIntegChangeCash.Location = new global::System.Drawing.Point(345, 5);
            this.btnIntegChangeCash.Name = "btnIntegChangeCash";
            this.btnIntegChangeCash.Size = new global::System.Drawing.Size(80, 50);
            this.btnIntegChangeCash.TabIndex = 39;
            this.btnIntegChangeCash.TabStop = false;
            this.btnIntegChangeCash.Text = "保存(F10)";
            this.btnIntegChangeCash.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIntegChangeCash.Click += new global::System.EventHandler(this.btnIntegChangeCash_Click);
            // 
            // btnMakeCard
            // 
            this.btnMakeCard.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnMakeCard.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnMakeCard.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnMakeCard.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnMakeCard.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnMakeCard.ButtonText = "IC卡片操作";
            this.btnMakeCard.CardNo = null;
            this.btnMakeCard.CornerRadius = 8;
            this.btnMakeCard.EnterColor = global::System.Drawing.Color.Green;
            this.btnMakeCard.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMakeCard.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMakeCard.ForeFont = new global::System.Drawing.Font("微软雅黑", 9.5F, global::System.Drawing.FontStyle.Bold);
            this.btnMakeCard.Grp = 2;
            this.btnMakeCard.HotKey = "";
            this.btnMakeCard.IsPay = "0";
            this.btnMakeCard.Location = new global::System.Drawing.Point(175, 5);
            this.btnMakeCard.Name = "btnMakeCard";
            this.btnMakeCard.Size = new global::System.Drawing.Size(80, 50);
            this.btnMakeCard.TabIndex = 39;
            this.btnMakeCard.TabStop = false;
            this.btnMakeCard.Text = "保存(F10)";
            this.btnMakeCard.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMakeCard.Visible = false;
            this.btnMakeCard.Click += new global::System.EventHandler(this.btnMakeCard_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnCancel.ButtonGotColor = global::System.Drawing.Color.FromArgb(204, 245, 2);
            this.btnCancel.ButtonLostColor = global::System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.CardNo = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = global::System.Drawing.Color.Green;
            this.btnCancel.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new global::System.Drawing.Font("微软雅黑", 9.5F, global::System.Drawing.FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new global::System.Drawing.Point(755, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new global::System.Drawing.Size(80, 50);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new global::System.EventHandler(this.btnCancel_Click);
            // 
            // txtVipCardNo
            // 
            this.txtVipCardNo.Enabled = false;
            this.txtVipCardNo.EnterToTab = false;
            this.txtVipCardNo.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.txtVipCardNo.HintText = null;
            this.txtVipCardNo.Location = new global::System.Drawing.Point(440, 313);
            this.txtVipCardNo.MaxLength = 20;
            this.txtVipCardNo.Name = "txtVipCardNo";
            this.txtVipCardNo.Size = new global::System.Drawing.Size(125, 27);
            this.txtVipCardNo.TabIndex = 11;
            this.txtVipCardNo.TextHeight = 0;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label13.ForeColor = global::System.Drawing.Color.Black;
            this.label13.Location = new global::System.Drawing.Point(382, 316);
            this.label13.Name = "label13";
            this.label13.Size = new global::System.Drawing.Size(54, 20);
            this.label13.TabIndex = 10;
            this.label13.Text = "卡号：";
            // 
            // bntVip_tel
            // 
            this.bntVip_tel.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("bntVip_tel.BackgroundImage");
            this.bntVip_tel.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.bntVip_tel.BorderColor = global::System.Drawing.Color.Transparent;
            this.bntVip_tel.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.bntVip_tel.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.bntVip_tel.ButtonGotColor = global::System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntVip_tel.ButtonLostColor = global::System.Drawing.Color.FromArgb(128, 128, 128);
            this.bntVip_tel.ButtonText = null;
            this.bntVip_tel.CardNo = null;
            this.bntVip_tel.CornerRadius = 8;
            this.bntVip_tel.EnterColor = global::System.Drawing.Color.Green;
            this.bntVip_tel.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntVip_tel.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntVip_tel.ForeFont = new global::System.Drawing.Font("微软雅黑", 9F);
            this.bntVip_tel.Grp = 2;
            this.bntVip_tel.HotKey = "";
            this.bntVip_tel.IsPay = "0";
            this.bntVip_tel.Location = new global::System.Drawing.Point(569, 190);
            this.bntVip_tel.Name = "bntVip_tel";
            this.bntVip_tel.Size = new global::System.Drawing.Size(40, 34);
            this.bntVip_tel.TabIndex = 36;
            this.bntVip_tel.TabStop = false;
            this.bntVip_tel.Text = "键盘";
            this.bntVip_tel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.bntVip_tel.Click += new global::System.EventHandler(this.bntex1_Click);
            // 
            // txtVipTel
            // 
            this.txtVipTel.Enabled = false;
            this.txtVipTel.EnterToTab = false;
            this.txtVipTel.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.txtVipTel.HintText = null;
            this.txtVipTel.Location = new global::System.Drawing.Point(440, 194);
            this.txtVipTel.MaxLength = 20;
            this.txtVipTel.Name = "txtVipTel";
            this.txtVipTel.Size = new global::System.Drawing.Size(125, 27);
            this.txtVipTel.TabIndex = 7;
            this.txtVipTel.TextHeight = 0;
            this.txtVipTel.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtVipTel_KeyDown);
            this.txtVipTel.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.txtVipTel_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label12.ForeColor = global::System.Drawing.Color.Black;
            this.label12.Location = new global::System.Drawing.Point(355, 197);
            this.label12.Name = "label12";
            this.label12.Size = new global::System.Drawing.Size(84, 20);
            this.label12.TabIndex = 7;
            this.label12.Text = "会员电话：";
            // 
            // pnlPwdMain
            // 
            this.pnlPwdMain.Controls.Add(this.btnModifPwd);
            this.pnlPwdMain.Controls.Add(this.txtVipPwd);
            this.pnlPwdMain.Controls.Add(this.label8);
            this.pnlPwdMain.Controls.Add(this.label11);
            this.pnlPwdMain.Controls.Add(this.txtConfirmPwd);
            this.pnlPwdMain.Controls.Add(this.btnVipPwd);
            this.pnlPwdMain.Controls.Add(this.btnConfirmPwd);
            this.pnlPwdMain.Location = new global::System.Drawing.Point(10, 260);
            this.pnlPwdMain.Name = "pnlPwdMain";
            this.pnlPwdMain.Size = new global::System.Drawing.Size(696, 49);
            this.pnlPwdMain.TabIndex = 9;
            // 
            // btnModifPwd
            // 
            this.btnModifPwd.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnModifPwd.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnModifPwd.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnModifPwd.ButtonGotColor = global::System.Drawing.Color.FromArgb(204, 245, 2);
            this.btnModifPwd.ButtonLostColor = global::System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnModifPwd.ButtonText = "修改密码";
            this.btnModifPwd.CardNo = null;
            this.btnModifPwd.CornerRadius = 8;
            this.btnModifPwd.EnterColor = global::System.Drawing.Color.Green;
            this.btnModifPwd.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnModifPwd.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnModifPwd.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.btnModifPwd.Grp = 2;
            this.btnModifPwd.HotKey = "";
            this.btnModifPwd.IsPay = "0";
            this.btnModifPwd.Location = new global::System.Drawing.Point(603, 6);
            this.btnModifPwd.Name = "btnModifPwd";
            this.btnModifPwd.Size = new global::System.Drawing.Size(79, 36);
            this.btnModifPwd.TabIndex = 26;
            this.btnModifPwd.TabStop = false;
            this.btnModifPwd.Text = "保存(F10)";
            this.btnModifPwd.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnModifPwd.Visible = false;
            this.btnModifPwd.Click += new global::System.EventHandler(this.btnModifPwd_Click);
            // 
            // txtVipPwd
            // 
            this.txtVipPwd.Enabled = false;
            this.txtVipPwd.EnterToTab = false;
            this.txtVipPwd.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.txtVipPwd.HintText = null;
            this.txtVipPwd.Location = new global::System.Drawing.Point(97, 11);
            this.txtVipPwd.MaxLength = 20;
            this.txtVipPwd.Name = "txtVipPwd";
            this.txtVipPwd.PasswordChar = '*';
            this.txtVipPwd.Size = new global::System.Drawing.Size(125, 27);
            this.txtVipPwd.TabIndex = 0;
            this.txtVipPwd.TextHeight = 0;
            this.txtVipPwd.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtVipPwd_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label8.ForeColor = global::System.Drawing.Color.Black;
            this.label8.Location = new global::System.Drawing.Point(11, 14);
            this.label8.Name = "label8";
            this.label8.Size = new global::System.Drawing.Size(84, 20);
            this.label8.TabIndex = 0;
            this.label8.Text = "会员密码：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label11.ForeColor = global::System.Drawing.Color.Black;
            this.label11.Location = new global::System.Drawing.Point(344, 14);
            this.label11.Name = "label11";
            this.label11.Size = new global::System.Drawing.Size(84, 20);
            this.label11.TabIndex = 1;
            this.label11.Text = "确认密码：";
            // 
            // txtConfirmPwd
            // 
            this.txtConfirmPwd.Enabled = false;
            this.txtConfirmPwd.EnterToTab = false;
            this.txtConfirmPwd.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.txtConfirmPwd.HintText = null;
            this.txtConfirmPwd.Location = new global::System.Drawing.Point(430, 11);
            this.txtConfirmPwd.MaxLength = 20;
            this.txtConfirmPwd.Name = "txtConfirmPwd";
            this.txtConfirmPwd.PasswordChar = '*';
            this.txtConfirmPwd.Size = new global::System.Drawing.Size(125, 27);
            this.txtConfirmPwd.TabIndex = 1;
            this.txtConfirmPwd.TextHeight = 0;
            this.txtConfirmPwd.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtConfirmPwd_KeyDown);
            // 
            // btnVipPwd
            // 
            this.btnVipPwd.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("btnVipPwd.BackgroundImage");
            this.btnVipPwd.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.btnVipPwd.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnVipPwd.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnVipPwd.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnVipPwd.ButtonGotColor = global::System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnVipPwd.ButtonLostColor = global::System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnVipPwd.ButtonText = null;
            this.btnVipPwd.CardNo = null;
            this.btnVipPwd.CornerRadius = 8;
            this.btnVipPwd.EnterColor = global::System.Drawing.Color.Green;
            this.btnVipPwd.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipPwd.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnVipPwd.ForeFont = new global::System.Drawing.Font("微软雅黑", 9F);
            this.btnVipPwd.Grp = 2;
            this.btnVipPwd.HotKey = "";
            this.btnVipPwd.IsPay = "0";
            this.btnVipPwd.Location = new global::System.Drawing.Point(225, 7);
            this.btnVipPwd.Name = "btnVipPwd";
            this.btnVipPwd.Size = new global::System.Drawing.Size(40, 34);
            this.btnVipPwd.TabIndex = 24;
            this.btnVipPwd.TabStop = false;
            this.btnVipPwd.Text = "键盘";
            this.btnVipPwd.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipPwd.Click += new global::System.EventHandler(this.btnVipPwd_Click);
            // 
            // btnConfirmPwd
            // 
            this.btnConfirmPwd.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("btnConfirmPwd.BackgroundImage");
            this.btnConfirmPwd.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.btnConfirmPwd.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnConfirmPwd.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnConfirmPwd.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnConfirmPwd.ButtonGotColor = global::System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnConfirmPwd.ButtonLostColor = global::System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnConfirmPwd.ButtonText = null;
            this.btnConfirmPwd.CardNo = null;
            this.btnConfirmPwd.CornerRadius = 8;
            this.btnConfirmPwd.EnterColor = global::System.Drawing.Color.Green;
            this.btnConfirmPwd.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirmPwd.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnConfirmPwd.ForeFont = new global::System.Drawing.Font("微软雅黑", 9F);
            this.btnConfirmPwd.Grp = 2;
            this.btnConfirmPwd.HotKey = "";
            this.btnConfirmPwd.IsPay = "0";
            this.btnConfirmPwd.Location = new global::System.Drawing.Point(559, 7);
            this.btnConfirmPwd.Name = "btnConfirmPwd";
            this.btnConfirmPwd.Size = new global::System.Drawing.Size(40, 34);
            this.btnConfirmPwd.TabIndex = 25;
            this.btnConfirmPwd.TabStop = false;
            this.btnConfirmPwd.Text = "键盘";
            this.btnConfirmPwd.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConfirmPwd.Click += new global::System.EventHandler(this.btnConfirmPwd_Click);
            // 
            // pnlIs_integral
            // 
            this.pnlIs_integral.Controls.Add(this.chk_is_spare);
            this.pnlIs_integral.Controls.Add(this.Chkis_integral);
            this.pnlIs_integral.Controls.Add(this.label9);
            this.pnlIs_integral.Controls.Add(this.label1);
            this.pnlIs_integral.Location = new global::System.Drawing.Point(46, 519);
            this.pnlIs_integral.Name = "pnlIs_integral";
            this.pnlIs_integral.Size = new global::System.Drawing.Size(296, 35);
            this.pnlIs_integral.TabIndex = 13;
            this.pnlIs_integral.Visible = false;
            // 
            // chk_is_spare
            // 
            this.chk_is_spare.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.chk_is_spare.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("chk_is_spare.BackgroundImage");
            this.chk_is_spare.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.chk_is_spare.Checked = true;
            this.chk_is_spare.Location = new global::System.Drawing.Point(210, 4);
            this.chk_is_spare.Name = "chk_is_spare";
            this.chk_is_spare.sGotText = "是";
            this.chk_is_spare.Size = new global::System.Drawing.Size(72, 31);
            this.chk_is_spare.sLostText = "     否";
            this.chk_is_spare.TabIndex = 73;
            this.chk_is_spare.TabStop = false;
            // 
            // Chkis_integral
            // 
            this.Chkis_integral.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.Chkis_integral.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("Chkis_integral.BackgroundImage");
            this.Chkis_integral.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.Chkis_integral.Checked = true;
            this.Chkis_integral.Location = new global::System.Drawing.Point(58, 4);
            this.Chkis_integral.Name = "Chkis_integral";
            this.Chkis_integral.sGotText = "是";
            this.Chkis_integral.Size = new global::System.Drawing.Size(72, 31);
            this.Chkis_integral.sLostText = "     否";
            this.Chkis_integral.TabIndex = 72;
            this.Chkis_integral.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label9.ForeColor = global::System.Drawing.Color.Black;
            this.label9.Location = new global::System.Drawing.Point(156, 9);
            this.label9.Name = "label9";
            this.label9.Size = new global::System.Drawing.Size(54, 20);
            this.label9.TabIndex = 1;
            this.label9.Text = "储值：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label1.ForeColor = global::System.Drawing.Color.Black;
            this.label1.Location = new global::System.Drawing.Point(4, 9);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(54, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "积分：";
            // 
            // lblspare_amt
            // 
            this.lblspare_amt.AutoSize = true;
            this.lblspare_amt.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblspare_amt.ForeColor = global::System.Drawing.Color.Black;
            this.lblspare_amt.Location = new global::System.Drawing.Point(258, 463);
            this.lblspare_amt.Name = "lblspare_amt";
            this.lblspare_amt.Size = new global::System.Drawing.Size(17, 20);
            this.lblspare_amt.TabIndex = 32;
            this.lblspare_amt.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label10.ForeColor = global::System.Drawing.Color.Black;
            this.label10.Location = new global::System.Drawing.Point(174, 462);
            this.label10.Name = "label10";
            this.label10.Size = new global::System.Drawing.Size(84, 20);
            this.label10.TabIndex = 31;
            this.label10.Text = "会员余额：";
            // 
            // lblintegral
            // 
            this.lblintegral.AutoSize = true;
            this.lblintegral.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblintegral.ForeColor = global::System.Drawing.Color.Black;
            this.lblintegral.Location = new global::System.Drawing.Point(105, 463);
            this.lblintegral.Name = "lblintegral";
            this.lblintegral.Size = new global::System.Drawing.Size(17, 20);
            this.lblintegral.TabIndex = 29;
            this.lblintegral.Text = "0";
            // 
            // btnVipMobile
            // 
            this.btnVipMobile.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("btnVipMobile.BackgroundImage");
            this.btnVipMobile.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.btnVipMobile.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnVipMobile.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnVipMobile.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnVipMobile.ButtonGotColor = global::System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnVipMobile.ButtonLostColor = global::System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnVipMobile.ButtonText = null;
            this.btnVipMobile.CardNo = null;
            this.btnVipMobile.CornerRadius = 8;
            this.btnVipMobile.EnterColor = global::System.Drawing.Color.Green;
            this.btnVipMobile.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipMobile.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnVipMobile.ForeFont = new global::System.Drawing.Font("微软雅黑", 9F);
            this.btnVipMobile.Grp = 2;
            this.btnVipMobile.HotKey = "";
            this.btnVipMobile.IsPay = "0";
            this.btnVipMobile.Location = new global::System.Drawing.Point(235, 191);
            this.btnVipMobile.Name = "btnVipMobile";
            this.btnVipMobile.Size = new global::System.Drawing.Size(40, 34);
            this.btnVipMobile.TabIndex = 23;
            this.btnVipMobile.TabStop = false;
            this.btnVipMobile.Text = "键盘";
            this.btnVipMobile.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipMobile.Click += new global::System.EventHandler(this.btnVipMobile_Click);
            // 
            // txtVipMobile
            // 
            this.txtVipMobile.Enabled = false;
            this.txtVipMobile.EnterToTab = false;
            this.txtVipMobile.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.txtVipMobile.HintText = null;
            this.txtVipMobile.Location = new global::System.Drawing.Point(107, 195);
            this.txtVipMobile.MaxLength = 11;
            this.txtVipMobile.Name = "txtVipMobile";
            this.txtVipMobile.Size = new global::System.Drawing.Size(125, 27);
            this.txtVipMobile.TabIndex = 8;
            this.txtVipMobile.TextHeight = 0;
            this.txtVipMobile.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtVipMobile_KeyDown);
            this.txtVipMobile.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.txtVipMobile_KeyPress);
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.CustomFormat = " ";
            this.dtpBirthday.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.dtpBirthday.Format = global::System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBirthday.Location = new global::System.Drawing.Point(107, 158);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Size = new global::System.Drawing.Size(125, 25);
            this.dtpBirthday.TabIndex = 5;
            this.dtpBirthday.ValueChanged += new global::System.EventHandler(this.dtp_ValueChanged);
            this.dtpBirthday.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.dtpBirthday_KeyDown);
            // 
            // cmbVipType
            // 
            this.cmbVipType.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.cmbVipType.FormattingEnabled = true;
            this.cmbVipType.Location = new global::System.Drawing.Point(107, 82);
            this.cmbVipType.Name = "cmbVipType";
            this.cmbVipType.Size = new global::System.Drawing.Size(125, 27);
            this.cmbVipType.TabIndex = 3;
            this.cmbVipType.SelectedIndexChanged += new global::System.EventHandler(this.cmbVipType_SelectedIndexChanged);
            this.cmbVipType.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.cmbVipType_KeyDown);
            // 
            // rdoWoman
            // 
            this.rdoWoman.AutoSize = true;
            this.rdoWoman.BackColor = global::System.Drawing.Color.Transparent;
            this.rdoWoman.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.rdoWoman.ForeColor = global::System.Drawing.Color.Black;
            this.rdoWoman.Location = new global::System.Drawing.Point(192, 51);
            this.rdoWoman.Name = "rdoWoman";
            this.rdoWoman.Size = new global::System.Drawing.Size(41, 24);
            this.rdoWoman.TabIndex = 2;
            this.rdoWoman.Text = "女";
            this.rdoWoman.UseVisualStyleBackColor = false;
            this.rdoWoman.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.rdoWoman_KeyDown);
            // 
            // rdoMan
            // 
            this.rdoMan.AutoSize = true;
            this.rdoMan.BackColor = global::System.Drawing.Color.Transparent;
            this.rdoMan.Checked = true;
            this.rdoMan.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.rdoMan.ForeColor = global::System.Drawing.Color.Black;
            this.rdoMan.Location = new global::System.Drawing.Point(109, 51);
            this.rdoMan.Name = "rdoMan";
            this.rdoMan.Size = new global::System.Drawing.Size(41, 24);
            this.rdoMan.TabIndex = 1;
            this.rdoMan.TabStop = true;
            this.rdoMan.Text = "男";
            this.rdoMan.UseVisualStyleBackColor = false;
            this.rdoMan.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.rdoMan_KeyDown);
            // 
            // btnVipNo
            // 
            this.btnVipNo.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("btnVipNo.BackgroundImage");
            this.btnVipNo.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.btnVipNo.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnVipNo.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnVipNo.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnVipNo.ButtonGotColor = global::System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnVipNo.ButtonLostColor = global::System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnVipNo.ButtonText = null;
            this.btnVipNo.CardNo = null;
            this.btnVipNo.CornerRadius = 8;
            this.btnVipNo.EnterColor = global::System.Drawing.Color.Green;
            this.btnVipNo.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipNo.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnVipNo.ForeFont = new global::System.Drawing.Font("微软雅黑", 9F);
            this.btnVipNo.Grp = 2;
            this.btnVipNo.HotKey = "";
            this.btnVipNo.IsPay = "0";
            this.btnVipNo.Location = new global::System.Drawing.Point(235, 11);
            this.btnVipNo.Name = "btnVipNo";
            this.btnVipNo.Size = new global::System.Drawing.Size(40, 34);
            this.btnVipNo.TabIndex = 5;
            this.btnVipNo.TabStop = false;
            this.btnVipNo.Text = "键盘";
            this.btnVipNo.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipNo.Click += new global::System.EventHandler(this.btnVipNo_Click);
            // 
            // lblntegName
            // 
            this.lblntegName.AutoSize = true;
            this.lblntegName.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.lblntegName.ForeColor = global::System.Drawing.Color.Black;
            this.lblntegName.Location = new global::System.Drawing.Point(21, 462);
            this.lblntegName.Name = "lblntegName";
            this.lblntegName.Size = new global::System.Drawing.Size(84, 20);
            this.lblntegName.TabIndex = 8;
            this.lblntegName.Text = "当前积分：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label7.ForeColor = global::System.Drawing.Color.Black;
            this.label7.Location = new global::System.Drawing.Point(21, 198);
            this.label7.Name = "label7";
            this.label7.Size = new global::System.Drawing.Size(84, 20);
            this.label7.TabIndex = 8;
            this.label7.Text = "会员手机：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label6.ForeColor = global::System.Drawing.Color.Black;
            this.label6.Location = new global::System.Drawing.Point(21, 160);
            this.label6.Name = "label6";
            this.label6.Size = new global::System.Drawing.Size(84, 20);
            this.label6.TabIndex = 4;
            this.label6.Text = "公历生日：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label5.ForeColor = global::System.Drawing.Color.Black;
            this.label5.Location = new global::System.Drawing.Point(21, 85);
            this.label5.Name = "label5";
            this.label5.Size = new global::System.Drawing.Size(84, 20);
            this.label5.TabIndex = 2;
            this.label5.Text = "会员类型：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label4.ForeColor = global::System.Drawing.Color.Black;
            this.label4.Location = new global::System.Drawing.Point(21, 53);
            this.label4.Name = "label4";
            this.label4.Size = new global::System.Drawing.Size(84, 20);
            this.label4.TabIndex = 1;
            this.label4.Text = "会员性别：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label3.ForeColor = global::System.Drawing.Color.Black;
            this.label3.Location = new global::System.Drawing.Point(11, 121);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(95, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "* 会员姓名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.label2.ForeColor = global::System.Drawing.Color.Black;
            this.label2.Location = new global::System.Drawing.Point(12, 18);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(95, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "* 会员编号：";
            // 
            // txtVipNo
            // 
            this.txtVipNo.Enabled = false;
            this.txtVipNo.EnterToTab = false;
            this.txtVipNo.Font = new global::System.Drawing.Font("微软雅黑", 11F);
            this.txtVipNo.HintText = null;
            this.txtVipNo.Location = new global::System.Drawing.Point(107, 15);
            this.txtVipNo.MaxLength = 20;
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.Size = new global::System.Drawing.Size(124, 27);
            this.txtVipNo.TabIndex = 0;
            this.txtVipNo.TextHeight = 0;
            this.txtVipNo.TextChanged += new global::System.EventHandler(this.txtVipNo_TextChanged);
            this.txtVipNo.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtVipNo_KeyDown);
            this.txtVipNo.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.txtVipNo_KeyPress);
            // 
            // lblCardState
            // 
            this.lblCardState.AutoSize = true;
            this.lblCardState.BackColor = global::System.Drawing.Color.FromArgb(253, 254, 255);
            this.lblCardState.Font = new global::System.Drawing.Font("微软雅黑", 8.5F);
            this.lblCardState.ForeColor = global::System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblCardState.Location = new global::System.Drawing.Point(431, 12);
            this.lblCardState.Name = "lblCardState";
            this.lblCardState.Size = new global::System.Drawing.Size(44, 17);
            this.lblCardState.TabIndex = 38;
            this.lblCardState.Text = "未连接";
            this.lblCardState.Visible = false;
            // 
            // lblCardTile
            // 
            this.lblCardTile.AutoSize = true;
            this.lblCardTile.BackColor = global::System.Drawing.Color.FromArgb(253, 254, 255);
            this.lblCardTile.Font = new global::System.Drawing.Font("微软雅黑", 8.5F);
            this.lblCardTile.ForeColor = global::System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblCardTile.Location = new global::System.Drawing.Point(352, 12);
            this.lblCardTile.Name = "lblCardTile";
            this.lblCardTile.Size = new global::System.Drawing.Size(80, 17);
            this.lblCardTile.TabIndex = 37;
            this.lblCardTile.Text = "读卡器状态：";
            this.lblCardTile.Visible = false;
            // 
            // pnlIns
            // 
            this.pnlIns.BackColor = global::System.Drawing.Color.FromArgb(253, 254, 255);
            this.pnlIns.BorderColor = global::System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlIns.BorderType = global::System.Windows.Forms.DockStyle.Top;
            this.pnlIns.Controls.Add(this.btnToken);
            this.pnlIns.Controls.Add(this.lblVipQuery);
            this.pnlIns.Controls.Add(this.btnCancelVip);
            this.pnlIns.Controls.Add(this.txtQuery);
            this.pnlIns.Controls.Add(this.btnkeybroadQuery);
            this.pnlIns.Controls.Add(this.btnEdit);
            this.pnlIns.Controls.Add(this.btnQuery);
            this.pnlIns.Controls.Add(this.btnAddVip);
            this.pnlIns.CornerRadius = 8;
            this.pnlIns.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlIns.DockStyleBottom = false;
            this.pnlIns.DockStyleLeft = false;
            this.pnlIns.DockStyleRight = false;
            this.pnlIns.DockStyleTop = false;
            this.pnlIns.GotColor = global::System.Drawing.Color.Transparent;
            this.pnlIns.Grp = 1;
            this.pnlIns.Location = new global::System.Drawing.Point(2, 35);
            this.pnlIns.LostColor = global::System.Drawing.Color.Transparent;
            this.pnlIns.Name = "pnlIns";
            this.pnlIns.Size = new global::System.Drawing.Size(846, 51);
            this.pnlIns.TabIndex = 0;
            // 
            // btnToken
            // 
            this.btnToken.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnToken.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnToken.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnToken.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnToken.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnToken.ButtonText = "礼券发行";
            this.btnToken.CardNo = null;
            this.btnToken.CornerRadius = 8;
            this.btnToken.EnterColor = global::System.Drawing.Color.Green;
            this.btnToken.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnToken.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnToken.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.btnToken.Grp = 2;
            this.btnToken.HotKey = "";
            this.btnToken.IsPay = "0";
            this.btnToken.Location = new global::System.Drawing.Point(410, 4);
            this.btnToken.Name = "btnToken";
            this.btnToken.Size = new global::System.Drawing.Size(80, 45);
            this.btnToken.TabIndex = 6;
            this.btnToken.TabStop = false;
            this.btnToken.Text = "取消会员";
            this.btnToken.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnToken.Visible = false;
            this.btnToken.Click += new global::System.EventHandler(this.btnToken_Click);
            // 
            // lblVipQuery
            // 
            this.lblVipQuery.AutoSize = true;
            this.lblVipQuery.BackColor = global::System.Drawing.Color.White;
            this.lblVipQuery.BorderColor = global::System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVipQuery.BorderSides = global::MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVipQuery.BorderSidesColor = global::System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVipQuery.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.lblVipQuery.BorderWidth = 1;
            this.lblVipQuery.Font = new global::System.Drawing.Font("微软雅黑", 12.5F);
            this.lblVipQuery.ForeColor = global::System.Drawing.Color.Gray;
            this.lblVipQuery.FunckeyHeight = 15;
            this.lblVipQuery.FuncKeyText = "";
            this.lblVipQuery.FuncKeyTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipQuery.Location = new global::System.Drawing.Point(21, 14);
            this.lblVipQuery.mkeyFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblVipQuery.Name = "lblVipQuery";
            this.lblVipQuery.Size = new global::System.Drawing.Size(180, 23);
            this.lblVipQuery.TabIndex = 5;
            this.lblVipQuery.Text = "请输入会员号或手机号";
            this.lblVipQuery.Click += new global::System.EventHandler(this.lblVipQuery_Click);
            // 
            // btnCancelVip
            // 
            this.btnCancelVip.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnCancelVip.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnCancelVip.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnCancelVip.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnCancelVip.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnCancelVip.ButtonText = "取消会员[F5]";
            this.btnCancelVip.CardNo = null;
            this.btnCancelVip.CornerRadius = 8;
            this.btnCancelVip.EnterColor = global::System.Drawing.Color.Green;
            this.btnCancelVip.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancelVip.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancelVip.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.btnCancelVip.Grp = 2;
            this.btnCancelVip.HotKey = "";
            this.btnCancelVip.IsPay = "0";
            this.btnCancelVip.Location = new global::System.Drawing.Point(300, 4);
            this.btnCancelVip.Name = "btnCancelVip";
            this.btnCancelVip.Size = new global::System.Drawing.Size(105, 45);
            this.btnCancelVip.TabIndex = 4;
            this.btnCancelVip.TabStop = false;
            this.btnCancelVip.Text = "取消会员";
            this.btnCancelVip.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancelVip.Visible = false;
            this.btnCancelVip.Click += new global::System.EventHandler(this.btnCancelVip_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new global::System.Drawing.Font("微软雅黑", 12.5F);
            this.txtQuery.HintText = "";
            this.txtQuery.Location = new global::System.Drawing.Point(16, 10);
            this.txtQuery.MaxLength = 50;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new global::System.Drawing.Size(205, 29);
            this.txtQuery.TabIndex = 0;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.TextChanged += new global::System.EventHandler(this.txtQuery_TextChanged);
            this.txtQuery.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            this.txtQuery.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.txtQuery_KeyPress);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("btnkeybroadQuery.BackgroundImage");
            this.btnkeybroadQuery.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnkeybroadQuery.ButtonGotColor = global::System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnkeybroadQuery.ButtonLostColor = global::System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnkeybroadQuery.ButtonText = null;
            this.btnkeybroadQuery.CardNo = null;
            this.btnkeybroadQuery.CornerRadius = 8;
            this.btnkeybroadQuery.EnterColor = global::System.Drawing.Color.Green;
            this.btnkeybroadQuery.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnkeybroadQuery.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnkeybroadQuery.ForeFont = new global::System.Drawing.Font("微软雅黑", 9F);
            this.btnkeybroadQuery.Grp = 2;
            this.btnkeybroadQuery.HotKey = "";
            this.btnkeybroadQuery.IsPay = "0";
            this.btnkeybroadQuery.Location = new global::System.Drawing.Point(225, 7);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new global::System.Drawing.Size(46, 35);
            this.btnkeybroadQuery.TabIndex = 3;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new global::System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnEdit.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnEdit.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnEdit.ButtonGotColor = global::System.Drawing.Color.FromArgb(204, 245, 2);
            this.btnEdit.ButtonLostColor = global::System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnEdit.ButtonText = "编辑";
            this.btnEdit.CardNo = null;
            this.btnEdit.CornerRadius = 8;
            this.btnEdit.EnterColor = global::System.Drawing.Color.Green;
            this.btnEdit.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEdit.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnEdit.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.btnEdit.Grp = 2;
            this.btnEdit.HotKey = "";
            this.btnEdit.IsPay = "0";
            this.btnEdit.Location = new global::System.Drawing.Point(665, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new global::System.Drawing.Size(80, 45);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.TabStop = false;
            this.btnEdit.Text = "编辑(F2)";
            this.btnEdit.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEdit.Visible = false;
            this.btnEdit.Click += new global::System.EventHandler(this.btnEdit_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnQuery.ButtonGotColor = global::System.Drawing.Color.FromArgb(255, 122, 122);
            this.btnQuery.ButtonLostColor = global::System.Drawing.Color.FromArgb(249, 79, 79);
            this.btnQuery.ButtonText = "查询[F8]";
            this.btnQuery.CardNo = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = global::System.Drawing.Color.Green;
            this.btnQuery.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnQuery.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new global::System.Drawing.Point(495, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new global::System.Drawing.Size(80, 45);
            this.btnQuery.TabIndex = 0;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new global::System.EventHandler(this.btnQuery_Click);
            // 
            // btnAddVip
            // 
            this.btnAddVip.BorderColor = global::System.Drawing.Color.Transparent;
            this.btnAddVip.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.btnAddVip.BtnStyle = global::MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterImage;
            this.btnAddVip.ButtonGotColor = global::System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnAddVip.ButtonLostColor = global::System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnAddVip.ButtonText = "新增[F9]";
            this.btnAddVip.CardNo = null;
            this.btnAddVip.CornerRadius = 8;
            this.btnAddVip.EnterColor = global::System.Drawing.Color.Green;
            this.btnAddVip.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddVip.ForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAddVip.ForeFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.btnAddVip.Grp = 2;
            this.btnAddVip.HotKey = "";
            this.btnAddVip.IsPay = "0";
            this.btnAddVip.Location = new global::System.Drawing.Point(580, 4);
            this.btnAddVip.Name = "btnAddVip";
            this.btnAddVip.Size = new global::System.Drawing.Size(80, 45);
            this.btnAddVip.TabIndex = 1;
            this.btnAddVip.TabStop = false;
            this.btnAddVip.Text = "新增(F4)";
            this.btnAddVip.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddVip.Click += new global::System.EventHandler(this.btnAddVip_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = global::System.Drawing.Color.FromArgb(253, 254, 255);
            this.lblTitle.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new global::System.Drawing.Font("微软雅黑", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = global::System.Drawing.Color.Black;
            this.lblTitle.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new global::System.Drawing.Point(2, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new global::System.Windows.Forms.Padding(1);
            this.lblTitle.Size = new global::System.Drawing.Size(846, 33);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "会员信息";
            this.lblTitle.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            // 
            // lblInputTitle
            // 
            this.lblInputTitle.AutoSize = true;
            this.lblInputTitle.BackColor = global::System.Drawing.Color.FromArgb(253, 254, 255);
            this.lblInputTitle.BorderColor = global::System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblInputTitle.BorderSides = global::MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblInputTitle.BorderSidesColor = global::System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblInputTitle.BorderType = global::System.Windows.Forms.DockStyle.None;
            this.lblInputTitle.BorderWidth = 1;
            this.lblInputTitle.Font = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblInputTitle.ForeColor = global::System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblInputTitle.FunckeyHeight = 15;
            this.lblInputTitle.FuncKeyText = "";
            this.lblInputTitle.FuncKeyTextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInputTitle.Location = new global::System.Drawing.Point(76, 11);
            this.lblInputTitle.mkeyFont = new global::System.Drawing.Font("微软雅黑", 10F);
            this.lblInputTitle.Name = "lblInputTitle";
            this.lblInputTitle.Size = new global::System.Drawing.Size(260, 20);
            this.lblInputTitle.TabIndex = 39;
            this.lblInputTitle.Text = "只能使用IC卡，必须读卡，不能键盘录入";
            this.lblInputTitle.Visible = false;
            // 
            // panelLineEx1
            // 
            this.panelLineEx1.BorderColor = global::System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLineEx1.BorderType = global::System.Windows.Forms.DockStyle.Fill;
            this.panelLineEx1.Controls.Add(this.pnlDetail);
            this.panelLineEx1.Controls.Add(this.pnlIns);
            this.panelLineEx1.Controls.Add(this.lblInputTitle);
            this.panelLineEx1.Controls.Add(this.lblCardTile);
            this.panelLineEx1.Controls.Add(this.lblCardState);
            this.panelLineEx1.Controls.Add(this.lblTitle);
            this.panelLineEx1.CornerRadius = 8;
            this.panelLineEx1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panelLineEx1.DockStyleBottom = false;
            this.panelLineEx1.DockStyleLeft = false;
            this.panelLineEx1.DockStyleRight = false;
            this.panelLineEx1.DockStyleTop = false;
            this.panelLineEx1.GotColor = global::System.Drawing.Color.Transparent;
            this.panelLineEx1.Grp = 1;
            this.panelLineEx1.Location = new global::System.Drawing.Point(0, 0);
            this.panelLineEx1.LostColor = global::System.Drawing.Color.Transparent;
            this.panelLineEx1.Name = "panelLineEx1";
            this.panelLineEx1.Padding = new global::System.Windows.Forms.Padding(2);
            this.panelLineEx1.Size = new global::System.Drawing.Size(850, 750);
            this.panelLineEx1.TabIndex = 40;
            // 
            // FrmVipInfoNew
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.FromArgb(253, 254, 255);
            this.ClientSize = new global::System.Drawing.Size(850, 750);
            this.Controls.Add(this.panelLineEx1);
            this.Name = "FrmVipInfoNew";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "A6";
            this.Text = "FrmVipInfo";
            this.Activated += new global::System.EventHandler(this.FrmVipInfo_Activated);
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.FrmVipInfo_FormClosing);
            this.Load += new global::System.EventHandler(this.FrmVipInfo_Load);
            this.Shown += new global::System.EventHandler(this.FrmVipInfo_Shown);
            this.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.FrmVipInfo_KeyDown);
            this.pnlDetail.ResumeLayout(false);
            this.pnlDetail.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnDelFace)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bntFace)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnClear2)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnClear1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.Chkis_CheckValidity)).EndInit();
            this.pnlCredit.ResumeLayout(false);
            this.pnlCredit.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.chk_can_credit)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnSaleMan)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.picVipImage)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnAddr)).EndInit();
            this.panel1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.bntgift)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnReadCard)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnMagMakeCard)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnAddSubInteg)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnStore)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnIntegChangeCash)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnMakeCard)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bntVip_tel)).EndInit();
            this.pnlPwdMain.ResumeLayout(false);
            this.pnlPwdMain.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnModifPwd)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnVipPwd)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnConfirmPwd)).EndInit();
            this.pnlIs_integral.ResumeLayout(false);
            this.pnlIs_integral.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.chk_is_spare)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.Chkis_integral)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnVipMobile)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnVipNo)).EndInit();
            this.pnlIns.ResumeLayout(false);
            this.pnlIns.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnToken)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnCancelVip)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnAddVip)).EndInit();
            this.panelLineEx1.ResumeLayout(false);
            this.panelLineEx1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
