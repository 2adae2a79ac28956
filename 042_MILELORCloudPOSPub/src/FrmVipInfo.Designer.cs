using System;
using System.ComponentModel;
using System.Drawing;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;


namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfo : FrmBase
    {
        /// <summary>
        /// Designer-generated layout; timer1 starts enabled, so timer1_Tick fires from
        /// construction, and several sections stay hidden until code shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipInfo));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblInputTitle = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.btnDelFace = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.showNeedpayAmt = new System.Windows.Forms.Label();
            this.txtMemo = new MILELOR.Cloud.POS.ControlEx.TEXT.BWTextBoxEx();
            this.txtVipName = new MILELOR.Cloud.POS.ControlEx.TEXT.BWTextBoxEx();
            this.lblPastDue = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.bntFace = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblNeedpayAmt = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.btnClear2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClear1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.label27 = new System.Windows.Forms.Label();
            this.Chkis_CheckValidity = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.label26 = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.label25 = new System.Windows.Forms.Label();
            this.pnlCredit = new System.Windows.Forms.Panel();
            this.label22 = new System.Windows.Forms.Label();
            this.txtCredit = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.chk_can_credit = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.label23 = new System.Windows.Forms.Label();
            this.cmbUseBranch = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.lblViptotamt = new System.Windows.Forms.Label();
            this.lblRetu = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.btnSaleMan = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblSaleMan = new System.Windows.Forms.Label();
            this.txtSaleMan = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.lblCreditAmt = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpBirthday2 = new System.Windows.Forms.DateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.lblchg_amt = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.picVipImage = new System.Windows.Forms.PictureBox();
            this.txtVipWx = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.btnAddr = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label15 = new System.Windows.Forms.Label();
            this.txtAddr = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDebtSettle = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntgift = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnReadCard = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnMagMakeCard = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSave = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAddSubInteg = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnStore = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnIntegChangeCash = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnMakeCard = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipCardNo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.bntVip_tel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipTel = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.pnlPwdMain = new System.Windows.Forms.Panel();
            this.btnModifPwd = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipPwd = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtConfirmPwd = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnVipPwd = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnConfirmPwd = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlIs_integral = new System.Windows.Forms.Panel();
            this.chk_is_spare = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.Chkis_integral = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblspare_amt = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblintegral = new System.Windows.Forms.Label();
            this.btnVipMobile = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipMobile = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.dtpBirthday = new System.Windows.Forms.DateTimePicker();
            this.cmbVipType = new System.Windows.Forms.ComboBox();
            this.rdoWoman = new System.Windows.Forms.RadioButton();
            this.rdoMan = new System.Windows.Forms.RadioButton();
            this.btnVipNo = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblntegName = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVipNo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.lblCardState = new System.Windows.Forms.Label();
            this.lblCardTile = new System.Windows.Forms.Label();
            this.pnlIns = new System.Windows.Forms.Panel();
            this.btnToken = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblVipQuery = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnCancelVip = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnEdit = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAddVip = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelFace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntFace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chkis_CheckValidity)).BeginInit();
            this.pnlCredit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_can_credit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleMan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVipImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddr)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDebtSettle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntgift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReadCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMagMakeCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSubInteg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIntegChangeCash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMakeCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntVip_tel)).BeginInit();
            this.pnlPwdMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnModifPwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipPwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirmPwd)).BeginInit();
            this.pnlIs_integral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_is_spare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chkis_integral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipMobile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipNo)).BeginInit();
            this.pnlIns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddVip)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblInputTitle
            // 
            this.lblInputTitle.AutoSize = true;
            this.lblInputTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblInputTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblInputTitle.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblInputTitle.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblInputTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblInputTitle.BorderWidth = 1;
            this.lblInputTitle.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblInputTitle.ForeColor = System.Drawing.Color.Silver;
            this.lblInputTitle.FunckeyHeight = 15;
            this.lblInputTitle.FuncKeyText = "";
            this.lblInputTitle.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInputTitle.Location = new System.Drawing.Point(84, 8);
            this.lblInputTitle.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblInputTitle.Name = "lblInputTitle";
            this.lblInputTitle.Size = new System.Drawing.Size(260, 20);
            this.lblInputTitle.TabIndex = 39;
            this.lblInputTitle.Text = "只能使用IC卡，必须读卡，不能键盘录入";
            this.lblInputTitle.Visible = false;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Controls.Add(this.btnDelFace);
            this.pnlDetail.Controls.Add(this.showNeedpayAmt);
            this.pnlDetail.Controls.Add(this.txtMemo);
            this.pnlDetail.Controls.Add(this.txtVipName);
            this.pnlDetail.Controls.Add(this.lblPastDue);
            this.pnlDetail.Controls.Add(this.bntFace);
            this.pnlDetail.Controls.Add(this.lblNeedpayAmt);
            this.pnlDetail.Controls.Add(this.label28);
            this.pnlDetail.Controls.Add(this.btnClear2);
            this.pnlDetail.Controls.Add(this.btnClear1);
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
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetail.Location = new System.Drawing.Point(0, 84);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(850, 666);
            this.pnlDetail.TabIndex = 1;
            // 
            // btnDelFace
            // 
            this.btnDelFace.BorderColor = System.Drawing.Color.Transparent;
            this.btnDelFace.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelFace.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnDelFace.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnDelFace.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnDelFace.ButtonText = "编辑人脸[D]";
            this.btnDelFace.CardNo = null;
            this.btnDelFace.CornerRadius = 8;
            this.btnDelFace.EnterColor = System.Drawing.Color.Green;
            this.btnDelFace.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelFace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelFace.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDelFace.Grp = 2;
            this.btnDelFace.HotKey = "";
            this.btnDelFace.IsPay = "0";
            this.btnDelFace.Location = new System.Drawing.Point(645, 71);
            this.btnDelFace.Name = "btnDelFace";
            this.btnDelFace.Size = new System.Drawing.Size(116, 45);
            this.btnDelFace.TabIndex = 93;
            this.btnDelFace.TabStop = false;
            this.btnDelFace.Text = "查询(F5)";
            this.btnDelFace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelFace.Click += new System.EventHandler(this.btnDelFace_Click);
            // 
            // showNeedpayAmt
            // 
            this.showNeedpayAmt.AutoSize = true;
            this.showNeedpayAmt.ForeColor = System.Drawing.Color.Red;
            this.showNeedpayAmt.Location = new System.Drawing.Point(168, 516);
            this.showNeedpayAmt.Name = "showNeedpayAmt";
            this.showNeedpayAmt.Size = new System.Drawing.Size(188, 17);
            this.showNeedpayAmt.TabIndex = 92;
            this.showNeedpayAmt.Text = "点击欠款金额弹出欠款明细和还款";
            this.showNeedpayAmt.Click += new System.EventHandler(this.lblNeedpayAmt_Click);
            // 
            // txtMemo
            // 
            this.txtMemo.BackColor = System.Drawing.Color.Transparent;
            this.txtMemo.ConerRadius = 5;
            this.txtMemo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtMemo.DecLength = 2;
            this.txtMemo.FillColor = System.Drawing.Color.Transparent;
            this.txtMemo.InputText = "";
            this.txtMemo.InputType = MILELOR.Cloud.POS.ControlEx.TEXT.TextInputType.Words;
            this.txtMemo.IsRadius = false;
            this.txtMemo.IsShowRect = false;
            this.txtMemo.KeyBoardType = MILELOR.Cloud.POS.ControlEx.KeyBoard.KeyBoardType.ToSelf;
            this.txtMemo.Location = new System.Drawing.Point(107, 394);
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
            this.txtMemo.Padding = new System.Windows.Forms.Padding(5);
            this.txtMemo.PasswordChar = '\0';
            this.txtMemo.PromptColor = System.Drawing.Color.Gray;
            this.txtMemo.PromptFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMemo.PromptText = "";
            this.txtMemo.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.txtMemo.RectWidth = 1;
            this.txtMemo.RegexPattern = "";
            this.txtMemo.Size = new System.Drawing.Size(510, 73);
            this.txtMemo.TabIndex = 91;
            // 
            // txtVipName
            // 
            this.txtVipName.BackColor = System.Drawing.Color.Transparent;
            this.txtVipName.ConerRadius = 5;
            this.txtVipName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtVipName.DecLength = 2;
            this.txtVipName.FillColor = System.Drawing.Color.Transparent;
            this.txtVipName.InputText = "";
            this.txtVipName.InputType = MILELOR.Cloud.POS.ControlEx.TEXT.TextInputType.Words;
            this.txtVipName.IsRadius = false;
            this.txtVipName.IsShowRect = false;
            this.txtVipName.KeyBoardType = MILELOR.Cloud.POS.ControlEx.KeyBoard.KeyBoardType.ToSelf;
            this.txtVipName.Location = new System.Drawing.Point(107, 125);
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
            this.txtVipName.Padding = new System.Windows.Forms.Padding(5);
            this.txtVipName.PasswordChar = '\0';
            this.txtVipName.PromptColor = System.Drawing.Color.Gray;
            this.txtVipName.PromptFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtVipName.PromptText = "";
            this.txtVipName.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.txtVipName.RectWidth = 1;
            this.txtVipName.RegexPattern = "";
            this.txtVipName.Size = new System.Drawing.Size(175, 30);
            this.txtVipName.TabIndex = 90;
            // 
            // lblPastDue
            // 
            this.lblPastDue.AutoSize = true;
            this.lblPastDue.BackColor = System.Drawing.Color.Transparent;
            this.lblPastDue.BorderColor = System.Drawing.Color.Red;
            this.lblPastDue.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblPastDue.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblPastDue.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.lblPastDue.BorderWidth = 3;
            this.lblPastDue.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPastDue.ForeColor = System.Drawing.Color.Red;
            this.lblPastDue.FunckeyHeight = 15;
            this.lblPastDue.FuncKeyText = "";
            this.lblPastDue.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPastDue.Location = new System.Drawing.Point(347, 71);
            this.lblPastDue.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblPastDue.Name = "lblPastDue";
            this.lblPastDue.Size = new System.Drawing.Size(123, 30);
            this.lblPastDue.TabIndex = 89;
            this.lblPastDue.Text = "会员已过期";
            this.lblPastDue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPastDue.Visible = false;
            // 
            // bntFace
            // 
            this.bntFace.BorderColor = System.Drawing.Color.Transparent;
            this.bntFace.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntFace.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.bntFace.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.bntFace.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.bntFace.ButtonText = "人脸[F12]";
            this.bntFace.CardNo = null;
            this.bntFace.CornerRadius = 8;
            this.bntFace.EnterColor = System.Drawing.Color.Green;
            this.bntFace.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntFace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntFace.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.bntFace.Grp = 2;
            this.bntFace.HotKey = "";
            this.bntFace.IsPay = "0";
            this.bntFace.Location = new System.Drawing.Point(645, 17);
            this.bntFace.Name = "bntFace";
            this.bntFace.Size = new System.Drawing.Size(116, 45);
            this.bntFace.TabIndex = 8;
            this.bntFace.TabStop = false;
            this.bntFace.Text = "查询(F5)";
            this.bntFace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntFace.Click += new System.EventHandler(this.bntFace_Click);
            // 
            // lblNeedpayAmt
            // 
            this.lblNeedpayAmt.AutoSize = true;
            this.lblNeedpayAmt.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblNeedpayAmt.ForeColor = System.Drawing.Color.White;
            this.lblNeedpayAmt.Location = new System.Drawing.Point(251, 496);
            this.lblNeedpayAmt.Name = "lblNeedpayAmt";
            this.lblNeedpayAmt.Size = new System.Drawing.Size(17, 20);
            this.lblNeedpayAmt.TabIndex = 86;
            this.lblNeedpayAmt.Text = "0";
            this.lblNeedpayAmt.Click += new System.EventHandler(this.lblNeedpayAmt_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label28.ForeColor = System.Drawing.Color.White;
            this.label28.Location = new System.Drawing.Point(167, 495);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(84, 20);
            this.label28.TabIndex = 85;
            this.label28.Text = "欠款金额：";
            this.label28.Click += new System.EventHandler(this.lblNeedpayAmt_Click);
            // 
            // btnClear2
            // 
            this.btnClear2.BorderColor = System.Drawing.Color.Transparent;
            this.btnClear2.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClear2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnClear2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnClear2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClear2.ButtonText = "清空";
            this.btnClear2.CardNo = null;
            this.btnClear2.CornerRadius = 8;
            this.btnClear2.EnterColor = System.Drawing.Color.Green;
            this.btnClear2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClear2.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnClear2.Grp = 2;
            this.btnClear2.HotKey = "";
            this.btnClear2.IsPay = "0";
            this.btnClear2.Location = new System.Drawing.Point(570, 161);
            this.btnClear2.Name = "btnClear2";
            this.btnClear2.Size = new System.Drawing.Size(56, 33);
            this.btnClear2.TabIndex = 84;
            this.btnClear2.TabStop = false;
            this.btnClear2.Text = "编辑(F2)";
            this.btnClear2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClear2.Click += new System.EventHandler(this.btnClear2_Click);
            // 
            // btnClear1
            // 
            this.btnClear1.BorderColor = System.Drawing.Color.Transparent;
            this.btnClear1.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClear1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnClear1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnClear1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClear1.ButtonText = "清空";
            this.btnClear1.CardNo = null;
            this.btnClear1.CornerRadius = 8;
            this.btnClear1.EnterColor = System.Drawing.Color.Green;
            this.btnClear1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClear1.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnClear1.Grp = 2;
            this.btnClear1.HotKey = "";
            this.btnClear1.IsPay = "0";
            this.btnClear1.Location = new System.Drawing.Point(235, 162);
            this.btnClear1.Name = "btnClear1";
            this.btnClear1.Size = new System.Drawing.Size(51, 33);
            this.btnClear1.TabIndex = 83;
            this.btnClear1.TabStop = false;
            this.btnClear1.Text = "编辑(F2)";
            this.btnClear1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClear1.Click += new System.EventHandler(this.btnClear1_Click);
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = " ";
            this.dtpEndDate.Enabled = false;
            this.dtpEndDate.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(509, 571);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(123, 25);
            this.dtpEndDate.TabIndex = 81;
            this.dtpEndDate.ValueChanged += new System.EventHandler(this.dtp_ValueChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label27.ForeColor = System.Drawing.Color.White;
            this.label27.Location = new System.Drawing.Point(424, 572);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(84, 20);
            this.label27.TabIndex = 80;
            this.label27.Text = "截止日期：";
            // 
            // Chkis_CheckValidity
            // 
            this.Chkis_CheckValidity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Chkis_CheckValidity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Chkis_CheckValidity.BackgroundImage")));
            this.Chkis_CheckValidity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Chkis_CheckValidity.Checked = false;
            this.Chkis_CheckValidity.Location = new System.Drawing.Point(94, 566);
            this.Chkis_CheckValidity.Name = "Chkis_CheckValidity";
            this.Chkis_CheckValidity.sGotText = "是";
            this.Chkis_CheckValidity.Size = new System.Drawing.Size(72, 31);
            this.Chkis_CheckValidity.sLostText = "     否";
            this.Chkis_CheckValidity.TabIndex = 75;
            this.Chkis_CheckValidity.TabStop = false;
            this.Chkis_CheckValidity.Click += new System.EventHandler(this.Chkis_CheckValidity_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label26.ForeColor = System.Drawing.Color.White;
            this.label26.Location = new System.Drawing.Point(2, 572);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(99, 20);
            this.label26.TabIndex = 74;
            this.label26.Text = "管理有效期：";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = " ";
            this.dtpStartDate.Enabled = false;
            this.dtpStartDate.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(283, 571);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(123, 25);
            this.dtpStartDate.TabIndex = 78;
            this.dtpStartDate.ValueChanged += new System.EventHandler(this.dtp_ValueChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label25.ForeColor = System.Drawing.Color.White;
            this.label25.Location = new System.Drawing.Point(198, 572);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(84, 20);
            this.label25.TabIndex = 77;
            this.label25.Text = "开始日期：";
            // 
            // pnlCredit
            // 
            this.pnlCredit.Controls.Add(this.label22);
            this.pnlCredit.Controls.Add(this.txtCredit);
            this.pnlCredit.Controls.Add(this.chk_can_credit);
            this.pnlCredit.Controls.Add(this.label23);
            this.pnlCredit.Location = new System.Drawing.Point(389, 523);
            this.pnlCredit.Name = "pnlCredit";
            this.pnlCredit.Size = new System.Drawing.Size(310, 35);
            this.pnlCredit.TabIndex = 74;
            this.pnlCredit.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label22.ForeColor = System.Drawing.Color.White;
            this.label22.Location = new System.Drawing.Point(139, 9);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(84, 20);
            this.label22.TabIndex = 74;
            this.label22.Text = "信誉额度：";
            // 
            // txtCredit
            // 
            this.txtCredit.Enabled = false;
            this.txtCredit.EnterToTab = false;
            this.txtCredit.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtCredit.HintText = null;
            this.txtCredit.Location = new System.Drawing.Point(224, 6);
            this.txtCredit.MaxLength = 8;
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.Size = new System.Drawing.Size(80, 27);
            this.txtCredit.TabIndex = 73;
            this.txtCredit.TextHeight = 0;
            this.txtCredit.TextChanged += new System.EventHandler(this.txtCredit_TextChanged);
            this.txtCredit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCredit_KeyPress);
            // 
            // chk_can_credit
            // 
            this.chk_can_credit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chk_can_credit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chk_can_credit.BackgroundImage")));
            this.chk_can_credit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chk_can_credit.Checked = false;
            this.chk_can_credit.Location = new System.Drawing.Point(53, 4);
            this.chk_can_credit.Name = "chk_can_credit";
            this.chk_can_credit.sGotText = "是";
            this.chk_can_credit.Size = new System.Drawing.Size(72, 31);
            this.chk_can_credit.sLostText = "     否";
            this.chk_can_credit.TabIndex = 72;
            this.chk_can_credit.TabStop = false;
            this.chk_can_credit.Click += new System.EventHandler(this.chk_can_credit_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(3, 9);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(54, 20);
            this.label23.TabIndex = 0;
            this.label23.Text = "欠款：";
            // 
            // cmbUseBranch
            // 
            this.cmbUseBranch.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbUseBranch.FormattingEnabled = true;
            this.cmbUseBranch.Location = new System.Drawing.Point(107, 242);
            this.cmbUseBranch.Name = "cmbUseBranch";
            this.cmbUseBranch.Size = new System.Drawing.Size(123, 27);
            this.cmbUseBranch.TabIndex = 76;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(18, 244);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(84, 20);
            this.label19.TabIndex = 75;
            this.label19.Text = "使用机构：";
            // 
            // lblViptotamt
            // 
            this.lblViptotamt.AutoSize = true;
            this.lblViptotamt.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblViptotamt.ForeColor = System.Drawing.Color.White;
            this.lblViptotamt.Location = new System.Drawing.Point(586, 496);
            this.lblViptotamt.Name = "lblViptotamt";
            this.lblViptotamt.Size = new System.Drawing.Size(17, 20);
            this.lblViptotamt.TabIndex = 74;
            this.lblViptotamt.Text = "0";
            // 
            // lblRetu
            // 
            this.lblRetu.AutoSize = true;
            this.lblRetu.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblRetu.ForeColor = System.Drawing.Color.White;
            this.lblRetu.Location = new System.Drawing.Point(102, 496);
            this.lblRetu.Name = "lblRetu";
            this.lblRetu.Size = new System.Drawing.Size(17, 20);
            this.lblRetu.TabIndex = 74;
            this.lblRetu.Text = "0";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label24.ForeColor = System.Drawing.Color.White;
            this.label24.Location = new System.Drawing.Point(457, 495);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(129, 20);
            this.label24.TabIndex = 73;
            this.label24.Text = "会员累计消费额：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label21.ForeColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(18, 495);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(84, 20);
            this.label21.TabIndex = 73;
            this.label21.Text = "返利余额：";
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnSaleMan.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnSaleMan.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnSaleMan.ButtonText = "选择营业员";
            this.btnSaleMan.CardNo = null;
            this.btnSaleMan.CornerRadius = 8;
            this.btnSaleMan.EnterColor = System.Drawing.Color.Green;
            this.btnSaleMan.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleMan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSaleMan.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSaleMan.Grp = 2;
            this.btnSaleMan.HotKey = "";
            this.btnSaleMan.IsPay = "0";
            this.btnSaleMan.Location = new System.Drawing.Point(570, 237);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(94, 34);
            this.btnSaleMan.TabIndex = 72;
            this.btnSaleMan.TabStop = false;
            this.btnSaleMan.Text = "保存(F10)";
            this.btnSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleMan.Visible = false;
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // lblSaleMan
            // 
            this.lblSaleMan.AutoSize = true;
            this.lblSaleMan.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblSaleMan.ForeColor = System.Drawing.Color.White;
            this.lblSaleMan.Location = new System.Drawing.Point(370, 244);
            this.lblSaleMan.Name = "lblSaleMan";
            this.lblSaleMan.Size = new System.Drawing.Size(69, 20);
            this.lblSaleMan.TabIndex = 71;
            this.lblSaleMan.Text = "营业员：";
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.Enabled = false;
            this.txtSaleMan.EnterToTab = false;
            this.txtSaleMan.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtSaleMan.HintText = "";
            this.txtSaleMan.Location = new System.Drawing.Point(442, 242);
            this.txtSaleMan.MaxLength = 15;
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.Size = new System.Drawing.Size(123, 27);
            this.txtSaleMan.TabIndex = 70;
            this.txtSaleMan.TextHeight = 0;
            // 
            // lblCreditAmt
            // 
            this.lblCreditAmt.AutoSize = true;
            this.lblCreditAmt.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCreditAmt.ForeColor = System.Drawing.Color.White;
            this.lblCreditAmt.Location = new System.Drawing.Point(586, 470);
            this.lblCreditAmt.Name = "lblCreditAmt";
            this.lblCreditAmt.Size = new System.Drawing.Size(17, 20);
            this.lblCreditAmt.TabIndex = 65;
            this.lblCreditAmt.Text = "0";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(502, 469);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(84, 20);
            this.label20.TabIndex = 64;
            this.label20.Text = "信誉额度：";
            // 
            // dtpBirthday2
            // 
            this.dtpBirthday2.CustomFormat = " ";
            this.dtpBirthday2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dtpBirthday2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBirthday2.Location = new System.Drawing.Point(442, 166);
            this.dtpBirthday2.Name = "dtpBirthday2";
            this.dtpBirthday2.Size = new System.Drawing.Size(123, 25);
            this.dtpBirthday2.TabIndex = 6;
            this.dtpBirthday2.ValueChanged += new System.EventHandler(this.dtp_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(356, 167);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(84, 20);
            this.label17.TabIndex = 5;
            this.label17.Text = "农历生日：";
            // 
            // lblchg_amt
            // 
            this.lblchg_amt.AutoSize = true;
            this.lblchg_amt.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblchg_amt.ForeColor = System.Drawing.Color.White;
            this.lblchg_amt.Location = new System.Drawing.Point(418, 470);
            this.lblchg_amt.Name = "lblchg_amt";
            this.lblchg_amt.Size = new System.Drawing.Size(17, 20);
            this.lblchg_amt.TabIndex = 60;
            this.lblchg_amt.Text = "0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(333, 469);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(84, 20);
            this.label18.TabIndex = 59;
            this.label18.Text = "找零暂存：";
            // 
            // picVipImage
            // 
            this.picVipImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picVipImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picVipImage.Location = new System.Drawing.Point(480, 2);
            this.picVipImage.Name = "picVipImage";
            this.picVipImage.Size = new System.Drawing.Size(108, 99);
            this.picVipImage.TabIndex = 58;
            this.picVipImage.TabStop = false;
            this.picVipImage.Click += new System.EventHandler(this.picVipImage_Click);
            this.picVipImage.DoubleClick += new System.EventHandler(this.picVipImage_DoubleClick);
            // 
            // txtVipWx
            // 
            this.txtVipWx.EnterToTab = false;
            this.txtVipWx.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtVipWx.HintText = null;
            this.txtVipWx.Location = new System.Drawing.Point(107, 323);
            this.txtVipWx.MaxLength = 20;
            this.txtVipWx.Name = "txtVipWx";
            this.txtVipWx.Size = new System.Drawing.Size(123, 27);
            this.txtVipWx.TabIndex = 10;
            this.txtVipWx.TextHeight = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(33, 326);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(69, 20);
            this.label16.TabIndex = 9;
            this.label16.Text = "微信号：";
            // 
            // btnAddr
            // 
            this.btnAddr.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddr.BackgroundImage")));
            this.btnAddr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAddr.BorderColor = System.Drawing.Color.Transparent;
            this.btnAddr.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddr.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnAddr.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnAddr.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnAddr.ButtonText = null;
            this.btnAddr.CardNo = null;
            this.btnAddr.CornerRadius = 8;
            this.btnAddr.EnterColor = System.Drawing.Color.Green;
            this.btnAddr.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddr.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnAddr.Grp = 2;
            this.btnAddr.HotKey = "";
            this.btnAddr.IsPay = "0";
            this.btnAddr.Location = new System.Drawing.Point(570, 358);
            this.btnAddr.Name = "btnAddr";
            this.btnAddr.Size = new System.Drawing.Size(40, 34);
            this.btnAddr.TabIndex = 46;
            this.btnAddr.TabStop = false;
            this.btnAddr.Text = "键盘";
            this.btnAddr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddr.Click += new System.EventHandler(this.btnAddr_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(46, 421);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(54, 20);
            this.label15.TabIndex = 12;
            this.label15.Text = "备注：";
            // 
            // txtAddr
            // 
            this.txtAddr.Enabled = false;
            this.txtAddr.EnterToTab = false;
            this.txtAddr.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtAddr.HintText = null;
            this.txtAddr.Location = new System.Drawing.Point(107, 361);
            this.txtAddr.MaxLength = 100;
            this.txtAddr.Name = "txtAddr";
            this.txtAddr.Size = new System.Drawing.Size(458, 27);
            this.txtAddr.TabIndex = 12;
            this.txtAddr.TextHeight = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(18, 364);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(84, 20);
            this.label14.TabIndex = 11;
            this.label14.Text = "会员地址：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDebtSettle);
            this.panel1.Controls.Add(this.bntgift);
            this.panel1.Controls.Add(this.btnReadCard);
            this.panel1.Controls.Add(this.btnMagMakeCard);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnAddSubInteg);
            this.panel1.Controls.Add(this.btnStore);
            this.panel1.Controls.Add(this.btnIntegChangeCash);
            this.panel1.Controls.Add(this.btnMakeCard);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 609);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(850, 57);
            this.panel1.TabIndex = 1;
            // 
            // btnDebtSettle
            // 
            this.btnDebtSettle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDebtSettle.BorderColor = System.Drawing.Color.Transparent;
            this.btnDebtSettle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDebtSettle.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnDebtSettle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnDebtSettle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnDebtSettle.ButtonText = "会员欠款结算[F11]";
            this.btnDebtSettle.CardNo = null;
            this.btnDebtSettle.CornerRadius = 8;
            this.btnDebtSettle.EnterColor = System.Drawing.Color.Green;
            this.btnDebtSettle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDebtSettle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDebtSettle.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnDebtSettle.Grp = 2;
            this.btnDebtSettle.HotKey = "";
            this.btnDebtSettle.IsPay = "0";
            this.btnDebtSettle.Location = new System.Drawing.Point(592, 5);
            this.btnDebtSettle.Name = "btnDebtSettle";
            this.btnDebtSettle.Size = new System.Drawing.Size(85, 50);
            this.btnDebtSettle.TabIndex = 47;
            this.btnDebtSettle.TabStop = false;
            this.btnDebtSettle.Text = "保存(F10)";
            this.btnDebtSettle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDebtSettle.Visible = false;
            this.btnDebtSettle.Click += new System.EventHandler(this.btnDebtSettle_Click);
            // 
            // bntgift
            // 
            this.bntgift.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntgift.BorderColor = System.Drawing.Color.Transparent;
            this.bntgift.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntgift.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.bntgift.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.bntgift.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.bntgift.ButtonText = "礼券查询[F7]";
            this.bntgift.CardNo = null;
            this.bntgift.CornerRadius = 8;
            this.bntgift.EnterColor = System.Drawing.Color.Green;
            this.bntgift.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntgift.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntgift.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.bntgift.Grp = 9;
            this.bntgift.HotKey = "";
            this.bntgift.IsPay = "0";
            this.bntgift.Location = new System.Drawing.Point(4, 5);
            this.bntgift.Name = "bntgift";
            this.bntgift.Size = new System.Drawing.Size(80, 50);
            this.bntgift.TabIndex = 46;
            this.bntgift.TabStop = false;
            this.bntgift.Text = "礼券查询(F10)";
            this.bntgift.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntgift.Visible = false;
            this.bntgift.Click += new System.EventHandler(this.bntgift_Click);
            // 
            // btnReadCard
            // 
            this.btnReadCard.BorderColor = System.Drawing.Color.Transparent;
            this.btnReadCard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReadCard.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnReadCard.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnReadCard.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnReadCard.ButtonText = "读卡[F2]";
            this.btnReadCard.CardNo = null;
            this.btnReadCard.CornerRadius = 8;
            this.btnReadCard.EnterColor = System.Drawing.Color.Green;
            this.btnReadCard.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReadCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReadCard.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnReadCard.Grp = 2;
            this.btnReadCard.HotKey = "";
            this.btnReadCard.IsPay = "0";
            this.btnReadCard.Location = new System.Drawing.Point(256, 5);
            this.btnReadCard.Name = "btnReadCard";
            this.btnReadCard.Size = new System.Drawing.Size(80, 50);
            this.btnReadCard.TabIndex = 5;
            this.btnReadCard.TabStop = false;
            this.btnReadCard.Text = "取消会员";
            this.btnReadCard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReadCard.Click += new System.EventHandler(this.btnReadCard_Click);
            // 
            // btnMagMakeCard
            // 
            this.btnMagMakeCard.BorderColor = System.Drawing.Color.Transparent;
            this.btnMagMakeCard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMagMakeCard.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnMagMakeCard.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnMagMakeCard.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnMagMakeCard.ButtonText = "磁条卡片操作";
            this.btnMagMakeCard.CardNo = null;
            this.btnMagMakeCard.CornerRadius = 8;
            this.btnMagMakeCard.EnterColor = System.Drawing.Color.Green;
            this.btnMagMakeCard.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMagMakeCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMagMakeCard.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnMagMakeCard.Grp = 2;
            this.btnMagMakeCard.HotKey = "";
            this.btnMagMakeCard.IsPay = "0";
            this.btnMagMakeCard.Location = new System.Drawing.Point(88, 6);
            this.btnMagMakeCard.Name = "btnMagMakeCard";
            this.btnMagMakeCard.Size = new System.Drawing.Size(80, 50);
            this.btnMagMakeCard.TabIndex = 45;
            this.btnMagMakeCard.TabStop = false;
            this.btnMagMakeCard.Text = "保存(F10)";
            this.btnMagMakeCard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMagMakeCard.Visible = false;
            this.btnMagMakeCard.Click += new System.EventHandler(this.btnMagMakeCard_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BorderColor = System.Drawing.Color.Transparent;
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnSave.ButtonText = "消费";
            this.btnSave.CardNo = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.EnterColor = System.Drawing.Color.Green;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnSave.Grp = 2;
            this.btnSave.HotKey = "";
            this.btnSave.IsPay = "0";
            this.btnSave.Location = new System.Drawing.Point(681, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 50);
            this.btnSave.TabIndex = 9;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保存(F10)";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAddSubInteg
            // 
            this.btnAddSubInteg.BorderColor = System.Drawing.Color.Transparent;
            this.btnAddSubInteg.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddSubInteg.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnAddSubInteg.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnAddSubInteg.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnAddSubInteg.ButtonText = "积分[F6]";
            this.btnAddSubInteg.CardNo = null;
            this.btnAddSubInteg.CornerRadius = 8;
            this.btnAddSubInteg.EnterColor = System.Drawing.Color.Green;
            this.btnAddSubInteg.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddSubInteg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddSubInteg.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnAddSubInteg.Grp = 0;
            this.btnAddSubInteg.HotKey = "";
            this.btnAddSubInteg.IsPay = "0";
            this.btnAddSubInteg.Location = new System.Drawing.Point(508, 5);
            this.btnAddSubInteg.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddSubInteg.Name = "btnAddSubInteg";
            this.btnAddSubInteg.Size = new System.Drawing.Size(80, 50);
            this.btnAddSubInteg.TabIndex = 44;
            this.btnAddSubInteg.TabStop = false;
            this.btnAddSubInteg.Text = "保存(F10)";
            this.btnAddSubInteg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddSubInteg.Click += new System.EventHandler(this.btnAddSubInteg_Click);
            // 
            // btnStore
            // 
            this.btnStore.BorderColor = System.Drawing.Color.Transparent;
            this.btnStore.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStore.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnStore.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnStore.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnStore.ButtonText = "储值[F4]";
            this.btnStore.CardNo = null;
            this.btnStore.CornerRadius = 8;
            this.btnStore.EnterColor = System.Drawing.Color.Green;
            this.btnStore.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnStore.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnStore.Grp = 2;
            this.btnStore.HotKey = "";
            this.btnStore.IsPay = "0";
            this.btnStore.Location = new System.Drawing.Point(424, 5);
            this.btnStore.Name = "btnStore";
            this.btnStore.Size = new System.Drawing.Size(80, 50);
            this.btnStore.TabIndex = 39;
            this.btnStore.TabStop = false;
            this.btnStore.Text = "保存(F10)";
            this.btnStore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStore.Click += new System.EventHandler(this.btnStore_Click);
            // 
            // btnIntegChangeCash
            // 
            this.btnIntegChangeCash.BorderColor = System.Drawing.Color.Transparent;
            this.btnIntegChangeCash.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnIntegChangeCash.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnIntegChangeCash.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnIntegChangeCash.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnIntegChangeCash.ButtonText = "积分转储值[F3]";
            this.btnIntegChangeCash.CardNo = null;
            this.btnIntegChangeCash.CornerRadius = 8;
            this.btnIntegChangeCash.EnterColor = System.Drawing.Color.Green;
            this.btnIntegChangeCash.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIntegChangeCash.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnIntegChangeCash.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnIntegChangeCash.Grp = 2;
            this.btnIntegChangeCash.HotKey = "";
            this.btnIntegChangeCash.IsPay = "0";
            this.btnIntegChangeCash.Location = new System.Drawing.Point(340, 5);
            this.btnIntegChangeCash.Name = "btnIntegChangeCash";
            this.btnIntegChangeCash.Size = new System.Drawing.Size(80, 50);
            this.btnIntegChangeCash.TabIndex = 39;
            this.btnIntegChangeCash.TabStop = false;
            this.btnIntegChangeCash.Text = "保存(F10)";
            this.btnIntegChangeCash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIntegChangeCash.Click += new System.EventHandler(this.btnIntegChangeCash_Click);
            // 
            // btnMakeCard
            // 
            this.btnMakeCard.BorderColor = System.Drawing.Color.Transparent;
            this.btnMakeCard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMakeCard.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnMakeCard.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnMakeCard.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnMakeCard.ButtonText = "IC卡片操作";
            this.btnMakeCard.CardNo = null;
            this.btnMakeCard.CornerRadius = 8;
            this.btnMakeCard.EnterColor = System.Drawing.Color.Green;
            this.btnMakeCard.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMakeCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMakeCard.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnMakeCard.Grp = 2;
            this.btnMakeCard.HotKey = "";
            this.btnMakeCard.IsPay = "0";
            this.btnMakeCard.Location = new System.Drawing.Point(172, 5);
            this.btnMakeCard.Name = "btnMakeCard";
            this.btnMakeCard.Size = new System.Drawing.Size(80, 50);
            this.btnMakeCard.TabIndex = 39;
            this.btnMakeCard.TabStop = false;
            this.btnMakeCard.Text = "保存(F10)";
            this.btnMakeCard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMakeCard.Visible = false;
            this.btnMakeCard.Click += new System.EventHandler(this.btnMakeCard_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.CardNo = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(765, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 50);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtVipCardNo
            // 
            this.txtVipCardNo.Enabled = false;
            this.txtVipCardNo.EnterToTab = false;
            this.txtVipCardNo.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtVipCardNo.HintText = null;
            this.txtVipCardNo.Location = new System.Drawing.Point(442, 324);
            this.txtVipCardNo.MaxLength = 20;
            this.txtVipCardNo.Name = "txtVipCardNo";
            this.txtVipCardNo.Size = new System.Drawing.Size(123, 27);
            this.txtVipCardNo.TabIndex = 11;
            this.txtVipCardNo.TextHeight = 0;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(385, 327);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(54, 20);
            this.label13.TabIndex = 10;
            this.label13.Text = "卡号：";
            // 
            // bntVip_tel
            // 
            this.bntVip_tel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bntVip_tel.BackgroundImage")));
            this.bntVip_tel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bntVip_tel.BorderColor = System.Drawing.Color.Transparent;
            this.bntVip_tel.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntVip_tel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.bntVip_tel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.bntVip_tel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.bntVip_tel.ButtonText = null;
            this.bntVip_tel.CardNo = null;
            this.bntVip_tel.CornerRadius = 8;
            this.bntVip_tel.EnterColor = System.Drawing.Color.Green;
            this.bntVip_tel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntVip_tel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntVip_tel.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bntVip_tel.Grp = 2;
            this.bntVip_tel.HotKey = "";
            this.bntVip_tel.IsPay = "0";
            this.bntVip_tel.Location = new System.Drawing.Point(570, 200);
            this.bntVip_tel.Name = "bntVip_tel";
            this.bntVip_tel.Size = new System.Drawing.Size(40, 34);
            this.bntVip_tel.TabIndex = 36;
            this.bntVip_tel.TabStop = false;
            this.bntVip_tel.Text = "键盘";
            this.bntVip_tel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntVip_tel.Click += new System.EventHandler(this.bntex1_Click);
            // 
            // txtVipTel
            // 
            this.txtVipTel.Enabled = false;
            this.txtVipTel.EnterToTab = false;
            this.txtVipTel.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtVipTel.HintText = null;
            this.txtVipTel.Location = new System.Drawing.Point(442, 203);
            this.txtVipTel.MaxLength = 20;
            this.txtVipTel.Name = "txtVipTel";
            this.txtVipTel.Size = new System.Drawing.Size(123, 27);
            this.txtVipTel.TabIndex = 7;
            this.txtVipTel.TextHeight = 0;
            this.txtVipTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVipTel_KeyDown);
            this.txtVipTel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVipTel_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(356, 205);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(84, 20);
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
            this.pnlPwdMain.Location = new System.Drawing.Point(7, 271);
            this.pnlPwdMain.Name = "pnlPwdMain";
            this.pnlPwdMain.Size = new System.Drawing.Size(689, 49);
            this.pnlPwdMain.TabIndex = 9;
            // 
            // btnModifPwd
            // 
            this.btnModifPwd.BorderColor = System.Drawing.Color.Transparent;
            this.btnModifPwd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnModifPwd.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnModifPwd.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnModifPwd.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnModifPwd.ButtonText = "修改密码";
            this.btnModifPwd.CardNo = null;
            this.btnModifPwd.CornerRadius = 8;
            this.btnModifPwd.EnterColor = System.Drawing.Color.Green;
            this.btnModifPwd.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnModifPwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnModifPwd.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnModifPwd.Grp = 2;
            this.btnModifPwd.HotKey = "";
            this.btnModifPwd.IsPay = "0";
            this.btnModifPwd.Location = new System.Drawing.Point(607, 6);
            this.btnModifPwd.Name = "btnModifPwd";
            this.btnModifPwd.Size = new System.Drawing.Size(77, 36);
            this.btnModifPwd.TabIndex = 26;
            this.btnModifPwd.TabStop = false;
            this.btnModifPwd.Text = "保存(F10)";
            this.btnModifPwd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnModifPwd.Visible = false;
            this.btnModifPwd.Click += new System.EventHandler(this.btnModifPwd_Click);
            // 
            // txtVipPwd
            // 
            this.txtVipPwd.Enabled = false;
            this.txtVipPwd.EnterToTab = false;
            this.txtVipPwd.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtVipPwd.HintText = null;
            this.txtVipPwd.Location = new System.Drawing.Point(100, 11);
            this.txtVipPwd.MaxLength = 20;
            this.txtVipPwd.Name = "txtVipPwd";
            this.txtVipPwd.PasswordChar = '*';
            this.txtVipPwd.Size = new System.Drawing.Size(123, 27);
            this.txtVipPwd.TabIndex = 0;
            this.txtVipPwd.TextHeight = 0;
            this.txtVipPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVipPwd_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(11, 14);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 20);
            this.label8.TabIndex = 0;
            this.label8.Text = "会员密码：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(349, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 20);
            this.label11.TabIndex = 1;
            this.label11.Text = "确认密码：";
            // 
            // txtConfirmPwd
            // 
            this.txtConfirmPwd.Enabled = false;
            this.txtConfirmPwd.EnterToTab = false;
            this.txtConfirmPwd.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtConfirmPwd.HintText = null;
            this.txtConfirmPwd.Location = new System.Drawing.Point(436, 11);
            this.txtConfirmPwd.MaxLength = 20;
            this.txtConfirmPwd.Name = "txtConfirmPwd";
            this.txtConfirmPwd.PasswordChar = '*';
            this.txtConfirmPwd.Size = new System.Drawing.Size(123, 27);
            this.txtConfirmPwd.TabIndex = 1;
            this.txtConfirmPwd.TextHeight = 0;
            this.txtConfirmPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtConfirmPwd_KeyDown);
            // 
            // btnVipPwd
            // 
            this.btnVipPwd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVipPwd.BackgroundImage")));
            this.btnVipPwd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnVipPwd.BorderColor = System.Drawing.Color.Transparent;
            this.btnVipPwd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipPwd.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnVipPwd.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnVipPwd.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnVipPwd.ButtonText = null;
            this.btnVipPwd.CardNo = null;
            this.btnVipPwd.CornerRadius = 8;
            this.btnVipPwd.EnterColor = System.Drawing.Color.Green;
            this.btnVipPwd.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipPwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnVipPwd.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnVipPwd.Grp = 2;
            this.btnVipPwd.HotKey = "";
            this.btnVipPwd.IsPay = "0";
            this.btnVipPwd.Location = new System.Drawing.Point(228, 8);
            this.btnVipPwd.Name = "btnVipPwd";
            this.btnVipPwd.Size = new System.Drawing.Size(40, 34);
            this.btnVipPwd.TabIndex = 24;
            this.btnVipPwd.TabStop = false;
            this.btnVipPwd.Text = "键盘";
            this.btnVipPwd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipPwd.Click += new System.EventHandler(this.btnVipPwd_Click);
            // 
            // btnConfirmPwd
            // 
            this.btnConfirmPwd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfirmPwd.BackgroundImage")));
            this.btnConfirmPwd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnConfirmPwd.BorderColor = System.Drawing.Color.Transparent;
            this.btnConfirmPwd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnConfirmPwd.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnConfirmPwd.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnConfirmPwd.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnConfirmPwd.ButtonText = null;
            this.btnConfirmPwd.CardNo = null;
            this.btnConfirmPwd.CornerRadius = 8;
            this.btnConfirmPwd.EnterColor = System.Drawing.Color.Green;
            this.btnConfirmPwd.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirmPwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnConfirmPwd.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnConfirmPwd.Grp = 2;
            this.btnConfirmPwd.HotKey = "";
            this.btnConfirmPwd.IsPay = "0";
            this.btnConfirmPwd.Location = new System.Drawing.Point(563, 7);
            this.btnConfirmPwd.Name = "btnConfirmPwd";
            this.btnConfirmPwd.Size = new System.Drawing.Size(40, 34);
            this.btnConfirmPwd.TabIndex = 25;
            this.btnConfirmPwd.TabStop = false;
            this.btnConfirmPwd.Text = "键盘";
            this.btnConfirmPwd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConfirmPwd.Click += new System.EventHandler(this.btnConfirmPwd_Click);
            // 
            // pnlIs_integral
            // 
            this.pnlIs_integral.Controls.Add(this.chk_is_spare);
            this.pnlIs_integral.Controls.Add(this.Chkis_integral);
            this.pnlIs_integral.Controls.Add(this.label9);
            this.pnlIs_integral.Controls.Add(this.label1);
            this.pnlIs_integral.Location = new System.Drawing.Point(37, 523);
            this.pnlIs_integral.Name = "pnlIs_integral";
            this.pnlIs_integral.Size = new System.Drawing.Size(299, 35);
            this.pnlIs_integral.TabIndex = 13;
            this.pnlIs_integral.Visible = false;
            // 
            // chk_is_spare
            // 
            this.chk_is_spare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chk_is_spare.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chk_is_spare.BackgroundImage")));
            this.chk_is_spare.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chk_is_spare.Checked = true;
            this.chk_is_spare.Location = new System.Drawing.Point(208, 4);
            this.chk_is_spare.Name = "chk_is_spare";
            this.chk_is_spare.sGotText = "是";
            this.chk_is_spare.Size = new System.Drawing.Size(72, 31);
            this.chk_is_spare.sLostText = "     否";
            this.chk_is_spare.TabIndex = 73;
            this.chk_is_spare.TabStop = false;
            // 
            // Chkis_integral
            // 
            this.Chkis_integral.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Chkis_integral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Chkis_integral.BackgroundImage")));
            this.Chkis_integral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Chkis_integral.Checked = true;
            this.Chkis_integral.Location = new System.Drawing.Point(55, 4);
            this.Chkis_integral.Name = "Chkis_integral";
            this.Chkis_integral.sGotText = "是";
            this.Chkis_integral.Size = new System.Drawing.Size(72, 31);
            this.Chkis_integral.sLostText = "     否";
            this.Chkis_integral.TabIndex = 72;
            this.Chkis_integral.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(159, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 20);
            this.label9.TabIndex = 1;
            this.label9.Text = "储值：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "积分：";
            // 
            // lblspare_amt
            // 
            this.lblspare_amt.AutoSize = true;
            this.lblspare_amt.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblspare_amt.ForeColor = System.Drawing.Color.White;
            this.lblspare_amt.Location = new System.Drawing.Point(251, 470);
            this.lblspare_amt.Name = "lblspare_amt";
            this.lblspare_amt.Size = new System.Drawing.Size(17, 20);
            this.lblspare_amt.TabIndex = 32;
            this.lblspare_amt.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(167, 469);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(84, 20);
            this.label10.TabIndex = 31;
            this.label10.Text = "会员余额：";
            // 
            // lblintegral
            // 
            this.lblintegral.AutoSize = true;
            this.lblintegral.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblintegral.ForeColor = System.Drawing.Color.White;
            this.lblintegral.Location = new System.Drawing.Point(102, 470);
            this.lblintegral.Name = "lblintegral";
            this.lblintegral.Size = new System.Drawing.Size(17, 20);
            this.lblintegral.TabIndex = 29;
            this.lblintegral.Text = "0";
            // 
            // btnVipMobile
            // 
            this.btnVipMobile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVipMobile.BackgroundImage")));
            this.btnVipMobile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnVipMobile.BorderColor = System.Drawing.Color.Transparent;
            this.btnVipMobile.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipMobile.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnVipMobile.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnVipMobile.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnVipMobile.ButtonText = null;
            this.btnVipMobile.CardNo = null;
            this.btnVipMobile.CornerRadius = 8;
            this.btnVipMobile.EnterColor = System.Drawing.Color.Green;
            this.btnVipMobile.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipMobile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnVipMobile.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnVipMobile.Grp = 2;
            this.btnVipMobile.HotKey = "";
            this.btnVipMobile.IsPay = "0";
            this.btnVipMobile.Location = new System.Drawing.Point(235, 200);
            this.btnVipMobile.Name = "btnVipMobile";
            this.btnVipMobile.Size = new System.Drawing.Size(40, 34);
            this.btnVipMobile.TabIndex = 23;
            this.btnVipMobile.TabStop = false;
            this.btnVipMobile.Text = "键盘";
            this.btnVipMobile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipMobile.Click += new System.EventHandler(this.btnVipMobile_Click);
            // 
            // txtVipMobile
            // 
            this.txtVipMobile.Enabled = false;
            this.txtVipMobile.EnterToTab = false;
            this.txtVipMobile.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtVipMobile.HintText = null;
            this.txtVipMobile.Location = new System.Drawing.Point(107, 203);
            this.txtVipMobile.MaxLength = 11;
            this.txtVipMobile.Name = "txtVipMobile";
            this.txtVipMobile.Size = new System.Drawing.Size(123, 27);
            this.txtVipMobile.TabIndex = 8;
            this.txtVipMobile.TextHeight = 0;
            this.txtVipMobile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVipMobile_KeyDown);
            this.txtVipMobile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVipMobile_KeyPress);
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.CustomFormat = " ";
            this.dtpBirthday.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dtpBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBirthday.Location = new System.Drawing.Point(107, 166);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Size = new System.Drawing.Size(123, 25);
            this.dtpBirthday.TabIndex = 5;
            this.dtpBirthday.ValueChanged += new System.EventHandler(this.dtp_ValueChanged);
            this.dtpBirthday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpBirthday_KeyDown);
            // 
            // cmbVipType
            // 
            this.cmbVipType.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbVipType.FormattingEnabled = true;
            this.cmbVipType.Location = new System.Drawing.Point(107, 89);
            this.cmbVipType.Name = "cmbVipType";
            this.cmbVipType.Size = new System.Drawing.Size(123, 27);
            this.cmbVipType.TabIndex = 3;
            this.cmbVipType.SelectedIndexChanged += new System.EventHandler(this.cmbVipType_SelectedIndexChanged);
            this.cmbVipType.Enter += new System.EventHandler(this.txtVipName_Enter);
            this.cmbVipType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbVipType_KeyDown);
            // 
            // rdoWoman
            // 
            this.rdoWoman.AutoSize = true;
            this.rdoWoman.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoWoman.ForeColor = System.Drawing.Color.White;
            this.rdoWoman.Location = new System.Drawing.Point(190, 58);
            this.rdoWoman.Name = "rdoWoman";
            this.rdoWoman.Size = new System.Drawing.Size(41, 24);
            this.rdoWoman.TabIndex = 2;
            this.rdoWoman.Text = "女";
            this.rdoWoman.UseVisualStyleBackColor = true;
            this.rdoWoman.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoWoman_KeyDown);
            // 
            // rdoMan
            // 
            this.rdoMan.AutoSize = true;
            this.rdoMan.Checked = true;
            this.rdoMan.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.rdoMan.ForeColor = System.Drawing.Color.White;
            this.rdoMan.Location = new System.Drawing.Point(107, 58);
            this.rdoMan.Name = "rdoMan";
            this.rdoMan.Size = new System.Drawing.Size(41, 24);
            this.rdoMan.TabIndex = 1;
            this.rdoMan.TabStop = true;
            this.rdoMan.Text = "男";
            this.rdoMan.UseVisualStyleBackColor = true;
            this.rdoMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoMan_KeyDown);
            // 
            // btnVipNo
            // 
            this.btnVipNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVipNo.BackgroundImage")));
            this.btnVipNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnVipNo.BorderColor = System.Drawing.Color.Transparent;
            this.btnVipNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipNo.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnVipNo.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnVipNo.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnVipNo.ButtonText = null;
            this.btnVipNo.CardNo = null;
            this.btnVipNo.CornerRadius = 8;
            this.btnVipNo.EnterColor = System.Drawing.Color.Green;
            this.btnVipNo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnVipNo.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnVipNo.Grp = 2;
            this.btnVipNo.HotKey = "";
            this.btnVipNo.IsPay = "0";
            this.btnVipNo.Location = new System.Drawing.Point(235, 17);
            this.btnVipNo.Name = "btnVipNo";
            this.btnVipNo.Size = new System.Drawing.Size(40, 34);
            this.btnVipNo.TabIndex = 5;
            this.btnVipNo.TabStop = false;
            this.btnVipNo.Text = "键盘";
            this.btnVipNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipNo.Click += new System.EventHandler(this.btnVipNo_Click);
            // 
            // lblntegName
            // 
            this.lblntegName.AutoSize = true;
            this.lblntegName.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblntegName.ForeColor = System.Drawing.Color.White;
            this.lblntegName.Location = new System.Drawing.Point(18, 469);
            this.lblntegName.Name = "lblntegName";
            this.lblntegName.Size = new System.Drawing.Size(84, 20);
            this.lblntegName.TabIndex = 8;
            this.lblntegName.Text = "当前积分：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(18, 205);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 20);
            this.label7.TabIndex = 8;
            this.label7.Text = "会员手机：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(18, 167);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 20);
            this.label6.TabIndex = 4;
            this.label6.Text = "公历生日：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(18, 91);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 20);
            this.label5.TabIndex = 2;
            this.label5.Text = "会员类型：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(18, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 20);
            this.label4.TabIndex = 1;
            this.label4.Text = "会员性别：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(8, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "* 会员姓名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(8, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "* 会员编号：";
            // 
            // txtVipNo
            // 
            this.txtVipNo.Enabled = false;
            this.txtVipNo.EnterToTab = false;
            this.txtVipNo.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtVipNo.HintText = null;
            this.txtVipNo.Location = new System.Drawing.Point(107, 20);
            this.txtVipNo.MaxLength = 20;
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.Size = new System.Drawing.Size(124, 27);
            this.txtVipNo.TabIndex = 0;
            this.txtVipNo.TextHeight = 0;
            this.txtVipNo.TextChanged += new System.EventHandler(this.txtVipNo_TextChanged);
            this.txtVipNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVipNo_KeyDown);
            this.txtVipNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVipNo_KeyPress);
            // 
            // lblCardState
            // 
            this.lblCardState.AutoSize = true;
            this.lblCardState.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.lblCardState.ForeColor = System.Drawing.Color.Silver;
            this.lblCardState.Location = new System.Drawing.Point(420, 8);
            this.lblCardState.Name = "lblCardState";
            this.lblCardState.Size = new System.Drawing.Size(44, 17);
            this.lblCardState.TabIndex = 38;
            this.lblCardState.Text = "未连接";
            this.lblCardState.Visible = false;
            // 
            // lblCardTile
            // 
            this.lblCardTile.AutoSize = true;
            this.lblCardTile.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.lblCardTile.ForeColor = System.Drawing.Color.Silver;
            this.lblCardTile.Location = new System.Drawing.Point(355, 8);
            this.lblCardTile.Name = "lblCardTile";
            this.lblCardTile.Size = new System.Drawing.Size(80, 17);
            this.lblCardTile.TabIndex = 37;
            this.lblCardTile.Text = "读卡器状态：";
            this.lblCardTile.Visible = false;
            // 
            // pnlIns
            // 
            this.pnlIns.Controls.Add(this.btnToken);
            this.pnlIns.Controls.Add(this.lblVipQuery);
            this.pnlIns.Controls.Add(this.btnCancelVip);
            this.pnlIns.Controls.Add(this.txtQuery);
            this.pnlIns.Controls.Add(this.btnkeybroadQuery);
            this.pnlIns.Controls.Add(this.btnEdit);
            this.pnlIns.Controls.Add(this.btnQuery);
            this.pnlIns.Controls.Add(this.btnAddVip);
            this.pnlIns.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlIns.Location = new System.Drawing.Point(0, 33);
            this.pnlIns.Name = "pnlIns";
            this.pnlIns.Size = new System.Drawing.Size(850, 51);
            this.pnlIns.TabIndex = 0;
            // 
            // btnToken
            // 
            this.btnToken.BorderColor = System.Drawing.Color.Transparent;
            this.btnToken.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnToken.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnToken.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnToken.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnToken.ButtonText = "礼券发行";
            this.btnToken.CardNo = null;
            this.btnToken.CornerRadius = 8;
            this.btnToken.EnterColor = System.Drawing.Color.Green;
            this.btnToken.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnToken.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnToken.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnToken.Grp = 2;
            this.btnToken.HotKey = "";
            this.btnToken.IsPay = "0";
            this.btnToken.Location = new System.Drawing.Point(390, 4);
            this.btnToken.Name = "btnToken";
            this.btnToken.Size = new System.Drawing.Size(80, 45);
            this.btnToken.TabIndex = 6;
            this.btnToken.TabStop = false;
            this.btnToken.Text = "取消会员";
            this.btnToken.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnToken.Visible = false;
            this.btnToken.Click += new System.EventHandler(this.btnToken_Click);
            // 
            // lblVipQuery
            // 
            this.lblVipQuery.AutoSize = true;
            this.lblVipQuery.BackColor = System.Drawing.Color.White;
            this.lblVipQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipQuery.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVipQuery.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipQuery.BorderWidth = 1;
            this.lblVipQuery.Font = new System.Drawing.Font("微软雅黑", 12.5F);
            this.lblVipQuery.ForeColor = System.Drawing.Color.Gray;
            this.lblVipQuery.FunckeyHeight = 15;
            this.lblVipQuery.FuncKeyText = "";
            this.lblVipQuery.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipQuery.Location = new System.Drawing.Point(21, 14);
            this.lblVipQuery.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipQuery.Name = "lblVipQuery";
            this.lblVipQuery.Size = new System.Drawing.Size(180, 23);
            this.lblVipQuery.TabIndex = 5;
            this.lblVipQuery.Text = "请输入会员号或手机号";
            this.lblVipQuery.Click += new System.EventHandler(this.lblVipQuery_Click);
            // 
            // btnCancelVip
            // 
            this.btnCancelVip.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancelVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancelVip.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnCancelVip.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnCancelVip.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnCancelVip.ButtonText = "取消会员[F5]";
            this.btnCancelVip.CardNo = null;
            this.btnCancelVip.CornerRadius = 8;
            this.btnCancelVip.EnterColor = System.Drawing.Color.Green;
            this.btnCancelVip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancelVip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancelVip.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCancelVip.Grp = 2;
            this.btnCancelVip.HotKey = "";
            this.btnCancelVip.IsPay = "0";
            this.btnCancelVip.Location = new System.Drawing.Point(280, 4);
            this.btnCancelVip.Name = "btnCancelVip";
            this.btnCancelVip.Size = new System.Drawing.Size(105, 45);
            this.btnCancelVip.TabIndex = 4;
            this.btnCancelVip.TabStop = false;
            this.btnCancelVip.Text = "取消会员";
            this.btnCancelVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancelVip.Visible = false;
            this.btnCancelVip.Click += new System.EventHandler(this.btnCancelVip_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12.5F);
            this.txtQuery.HintText = "";
            this.txtQuery.Location = new System.Drawing.Point(16, 10);
            this.txtQuery.MaxLength = 50;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(205, 29);
            this.txtQuery.TabIndex = 0;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.TextChanged += new System.EventHandler(this.txtQuery_TextChanged);
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            this.txtQuery.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQuery_KeyPress);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnkeybroadQuery.BackgroundImage")));
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnkeybroadQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnkeybroadQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnkeybroadQuery.ButtonText = null;
            this.btnkeybroadQuery.CardNo = null;
            this.btnkeybroadQuery.CornerRadius = 8;
            this.btnkeybroadQuery.EnterColor = System.Drawing.Color.Green;
            this.btnkeybroadQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnkeybroadQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnkeybroadQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnkeybroadQuery.Grp = 2;
            this.btnkeybroadQuery.HotKey = "";
            this.btnkeybroadQuery.IsPay = "0";
            this.btnkeybroadQuery.Location = new System.Drawing.Point(225, 7);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(46, 35);
            this.btnkeybroadQuery.TabIndex = 3;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BorderColor = System.Drawing.Color.Transparent;
            this.btnEdit.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEdit.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnEdit.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnEdit.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnEdit.ButtonText = "编辑";
            this.btnEdit.CardNo = null;
            this.btnEdit.CornerRadius = 8;
            this.btnEdit.EnterColor = System.Drawing.Color.Green;
            this.btnEdit.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEdit.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnEdit.Grp = 2;
            this.btnEdit.HotKey = "";
            this.btnEdit.IsPay = "0";
            this.btnEdit.Location = new System.Drawing.Point(645, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(80, 45);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.TabStop = false;
            this.btnEdit.Text = "编辑(F2)";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEdit.Visible = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnQuery.ButtonText = "查询[F8]";
            this.btnQuery.CardNo = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(475, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(80, 45);
            this.btnQuery.TabIndex = 0;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnAddVip
            // 
            this.btnAddVip.BorderColor = System.Drawing.Color.Transparent;
            this.btnAddVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddVip.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TextButton;
            this.btnAddVip.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnAddVip.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnAddVip.ButtonText = "新增[F9]";
            this.btnAddVip.CardNo = null;
            this.btnAddVip.CornerRadius = 8;
            this.btnAddVip.EnterColor = System.Drawing.Color.Green;
            this.btnAddVip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddVip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddVip.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnAddVip.Grp = 2;
            this.btnAddVip.HotKey = "";
            this.btnAddVip.IsPay = "0";
            this.btnAddVip.Location = new System.Drawing.Point(560, 4);
            this.btnAddVip.Name = "btnAddVip";
            this.btnAddVip.Size = new System.Drawing.Size(80, 45);
            this.btnAddVip.TabIndex = 1;
            this.btnAddVip.TabStop = false;
            this.btnAddVip.Text = "新增(F4)";
            this.btnAddVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddVip.Click += new System.EventHandler(this.btnAddVip_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(850, 33);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "会员信息";
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            // 
            // FrmVipInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 750);
            this.Controls.Add(this.lblInputTitle);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.lblCardState);
            this.Controls.Add(this.lblCardTile);
            this.Controls.Add(this.pnlIns);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmVipInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "A6";
            this.Text = "FrmVipInfo";
            this.Activated += new System.EventHandler(this.FrmVipInfo_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipInfo_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipInfo_Load);
            this.Shown += new System.EventHandler(this.FrmVipInfo_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipInfo_KeyDown);
            this.pnlDetail.ResumeLayout(false);
            this.pnlDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelFace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntFace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chkis_CheckValidity)).EndInit();
            this.pnlCredit.ResumeLayout(false);
            this.pnlCredit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_can_credit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleMan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVipImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddr)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDebtSettle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntgift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReadCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMagMakeCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSubInteg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIntegChangeCash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMakeCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntVip_tel)).EndInit();
            this.pnlPwdMain.ResumeLayout(false);
            this.pnlPwdMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnModifPwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipPwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirmPwd)).EndInit();
            this.pnlIs_integral.ResumeLayout(false);
            this.pnlIs_integral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_is_spare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chkis_integral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipMobile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipNo)).EndInit();
            this.pnlIns.ResumeLayout(false);
            this.pnlIns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddVip)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
