namespace MILELOR.Food.POS
{
    partial class FrmVipInfo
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlKeyboard = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexClear = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx15 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexdel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlVipInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtVipEnddate = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipIntegral = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx6 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx2 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx8 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipStatus = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipSpareamt = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx5 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipCardNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx15 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx14 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbVipType = new System.Windows.Forms.ComboBox();
            this.txtVipLeastamt = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx7 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx1 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipTel = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx16 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtMemo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx17 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtAddr = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx18 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx3 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx4 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipMobile = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtInput = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnReadCard = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCloseFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.trmFocus = new System.Windows.Forms.Timer(this.components);
            this.btnPwdEdit = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAddSubInteg = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnStore = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnEdit = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAdd = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnMakeCard = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblCardState = new System.Windows.Forms.Label();
            this.lblCardTile = new System.Windows.Forms.Label();
            this.pnlBtnLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlBtn = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlBtnRight = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCancleVip = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblInputTitle = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnLogout = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnIntegChangeCash = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnMagMakeCard = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.autoCompleteBox1 = new MILELOR.Food.POS.Helper.AutoCompleteBox();
            this.pnlTitle.SuspendLayout();
            this.pnlKeyboard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexdel)).BeginInit();
            this.pnlVipInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReadCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPwdEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSubInteg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMakeCard)).BeginInit();
            this.pnlBtnLeft.SuspendLayout();
            this.pnlBtn.SuspendLayout();
            this.pnlBtnRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancleVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIntegChangeCash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMagMakeCard)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblInputTitle);
            this.pnlTitle.Controls.Add(this.lblCardState);
            this.pnlTitle.Controls.Add(this.lblCardTile);
            this.pnlTitle.Size = new System.Drawing.Size(976, 47);
            this.pnlTitle.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlTitle.Controls.SetChildIndex(this.lblTitle, 0);
            this.pnlTitle.Controls.SetChildIndex(this.lblCardTile, 0);
            this.pnlTitle.Controls.SetChildIndex(this.lblCardState, 0);
            this.pnlTitle.Controls.SetChildIndex(this.lblInputTitle, 0);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(940, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "会员查询";
            // 
            // pnlKeyboard
            // 
            this.pnlKeyboard.BackColor = System.Drawing.Color.White;
            this.pnlKeyboard.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlKeyboard.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlKeyboard.Controls.Add(this.buttonEx3);
            this.pnlKeyboard.Controls.Add(this.btnexClear);
            this.pnlKeyboard.Controls.Add(this.btnex7);
            this.pnlKeyboard.Controls.Add(this.buttonEx15);
            this.pnlKeyboard.Controls.Add(this.btnex8);
            this.pnlKeyboard.Controls.Add(this.btnex3);
            this.pnlKeyboard.Controls.Add(this.btnex4);
            this.pnlKeyboard.Controls.Add(this.btnex6);
            this.pnlKeyboard.Controls.Add(this.btnex5);
            this.pnlKeyboard.Controls.Add(this.btnex9);
            this.pnlKeyboard.Controls.Add(this.btnex1);
            this.pnlKeyboard.Controls.Add(this.btnex2);
            this.pnlKeyboard.Controls.Add(this.btnex0);
            this.pnlKeyboard.Controls.Add(this.btnexdel);
            this.pnlKeyboard.Location = new System.Drawing.Point(558, 104);
            this.pnlKeyboard.Name = "pnlKeyboard";
            this.pnlKeyboard.Size = new System.Drawing.Size(408, 450);
            this.pnlKeyboard.TabIndex = 3;
            // 
            // buttonEx3
            // 
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx3.ButtonText = "Enter";
            this.buttonEx3.buttonValue = null;
            this.buttonEx3.CornerRadius = 8;
            this.buttonEx3.ForeColor = System.Drawing.Color.Black;
            this.buttonEx3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(311, 223);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(88, 187);
            this.buttonEx3.TabIndex = 91;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.Tag = "enter";
            this.buttonEx3.Text = ".";
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = true;
            // 
            // btnexClear
            // 
            this.btnexClear.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnexClear.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexClear.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnexClear.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnexClear.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnexClear.ButtonText = "清除";
            this.btnexClear.buttonValue = null;
            this.btnexClear.CornerRadius = 8;
            this.btnexClear.ForeColor = System.Drawing.Color.Black;
            this.btnexClear.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnexClear.Grp = 2;
            this.btnexClear.Location = new System.Drawing.Point(311, 25);
            this.btnexClear.Name = "btnexClear";
            this.btnexClear.Size = new System.Drawing.Size(88, 88);
            this.btnexClear.TabIndex = 90;
            this.btnexClear.TabStop = false;
            this.btnexClear.Tag = "clear";
            this.btnexClear.Text = "清除";
            this.btnexClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexClear.UseVisualStyleBackColor = true;
            // 
            // btnex7
            // 
            this.btnex7.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex7.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex7.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex7.ButtonText = "7";
            this.btnex7.buttonValue = null;
            this.btnex7.CornerRadius = 8;
            this.btnex7.ForeColor = System.Drawing.Color.Black;
            this.btnex7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex7.Grp = 2;
            this.btnex7.Location = new System.Drawing.Point(14, 25);
            this.btnex7.Name = "btnex7";
            this.btnex7.Size = new System.Drawing.Size(88, 88);
            this.btnex7.TabIndex = 78;
            this.btnex7.TabStop = false;
            this.btnex7.Tag = "7";
            this.btnex7.Text = "7";
            this.btnex7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex7.UseVisualStyleBackColor = true;
            // 
            // buttonEx15
            // 
            this.buttonEx15.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx15.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx15.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx15.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx15.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx15.ButtonText = "0";
            this.buttonEx15.buttonValue = null;
            this.buttonEx15.CornerRadius = 8;
            this.buttonEx15.ForeColor = System.Drawing.Color.Black;
            this.buttonEx15.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.buttonEx15.Grp = 2;
            this.buttonEx15.Location = new System.Drawing.Point(212, 322);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(88, 88);
            this.buttonEx15.TabIndex = 89;
            this.buttonEx15.TabStop = false;
            this.buttonEx15.Tag = "0";
            this.buttonEx15.Text = ".";
            this.buttonEx15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx15.UseVisualStyleBackColor = true;
            // 
            // btnex8
            // 
            this.btnex8.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex8.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex8.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex8.ButtonText = "8";
            this.btnex8.buttonValue = null;
            this.btnex8.CornerRadius = 8;
            this.btnex8.ForeColor = System.Drawing.Color.Black;
            this.btnex8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex8.Grp = 2;
            this.btnex8.Location = new System.Drawing.Point(113, 25);
            this.btnex8.Name = "btnex8";
            this.btnex8.Size = new System.Drawing.Size(88, 88);
            this.btnex8.TabIndex = 79;
            this.btnex8.TabStop = false;
            this.btnex8.Tag = "8";
            this.btnex8.Text = "8";
            this.btnex8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex8.UseVisualStyleBackColor = true;
            // 
            // btnex3
            // 
            this.btnex3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex3.ButtonText = "3";
            this.btnex3.buttonValue = null;
            this.btnex3.CornerRadius = 8;
            this.btnex3.ForeColor = System.Drawing.Color.Black;
            this.btnex3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex3.Grp = 2;
            this.btnex3.Location = new System.Drawing.Point(212, 223);
            this.btnex3.Name = "btnex3";
            this.btnex3.Size = new System.Drawing.Size(88, 88);
            this.btnex3.TabIndex = 86;
            this.btnex3.TabStop = false;
            this.btnex3.Tag = "3";
            this.btnex3.Text = "3";
            this.btnex3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex3.UseVisualStyleBackColor = true;
            // 
            // btnex4
            // 
            this.btnex4.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex4.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex4.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex4.ButtonText = "4";
            this.btnex4.buttonValue = null;
            this.btnex4.CornerRadius = 8;
            this.btnex4.ForeColor = System.Drawing.Color.Black;
            this.btnex4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex4.Grp = 2;
            this.btnex4.Location = new System.Drawing.Point(14, 124);
            this.btnex4.Name = "btnex4";
            this.btnex4.Size = new System.Drawing.Size(88, 88);
            this.btnex4.TabIndex = 81;
            this.btnex4.TabStop = false;
            this.btnex4.Tag = "4";
            this.btnex4.Text = "4";
            this.btnex4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex4.UseVisualStyleBackColor = true;
            // 
            // btnex6
            // 
            this.btnex6.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex6.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex6.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex6.ButtonText = "6";
            this.btnex6.buttonValue = null;
            this.btnex6.CornerRadius = 8;
            this.btnex6.ForeColor = System.Drawing.Color.Black;
            this.btnex6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex6.Grp = 2;
            this.btnex6.Location = new System.Drawing.Point(212, 124);
            this.btnex6.Name = "btnex6";
            this.btnex6.Size = new System.Drawing.Size(88, 88);
            this.btnex6.TabIndex = 83;
            this.btnex6.TabStop = false;
            this.btnex6.Tag = "6";
            this.btnex6.Text = "6";
            this.btnex6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex6.UseVisualStyleBackColor = true;
            // 
            // btnex5
            // 
            this.btnex5.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex5.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex5.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex5.ButtonText = "5";
            this.btnex5.buttonValue = null;
            this.btnex5.CornerRadius = 8;
            this.btnex5.ForeColor = System.Drawing.Color.Black;
            this.btnex5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex5.Grp = 2;
            this.btnex5.Location = new System.Drawing.Point(113, 124);
            this.btnex5.Name = "btnex5";
            this.btnex5.Size = new System.Drawing.Size(88, 88);
            this.btnex5.TabIndex = 82;
            this.btnex5.TabStop = false;
            this.btnex5.Tag = "5";
            this.btnex5.Text = "5";
            this.btnex5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex5.UseVisualStyleBackColor = true;
            // 
            // btnex9
            // 
            this.btnex9.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex9.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex9.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex9.ButtonText = "9";
            this.btnex9.buttonValue = null;
            this.btnex9.CornerRadius = 8;
            this.btnex9.ForeColor = System.Drawing.Color.Black;
            this.btnex9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex9.Grp = 2;
            this.btnex9.Location = new System.Drawing.Point(212, 25);
            this.btnex9.Name = "btnex9";
            this.btnex9.Size = new System.Drawing.Size(88, 88);
            this.btnex9.TabIndex = 80;
            this.btnex9.TabStop = false;
            this.btnex9.Tag = "9";
            this.btnex9.Text = "9";
            this.btnex9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex9.UseVisualStyleBackColor = true;
            // 
            // btnex1
            // 
            this.btnex1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex1.ButtonText = "1";
            this.btnex1.buttonValue = null;
            this.btnex1.CornerRadius = 8;
            this.btnex1.ForeColor = System.Drawing.Color.Black;
            this.btnex1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex1.Grp = 2;
            this.btnex1.Location = new System.Drawing.Point(14, 223);
            this.btnex1.Name = "btnex1";
            this.btnex1.Size = new System.Drawing.Size(88, 88);
            this.btnex1.TabIndex = 84;
            this.btnex1.TabStop = false;
            this.btnex1.Tag = "1";
            this.btnex1.Text = "1";
            this.btnex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex1.UseVisualStyleBackColor = true;
            // 
            // btnex2
            // 
            this.btnex2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex2.ButtonText = "2";
            this.btnex2.buttonValue = null;
            this.btnex2.CornerRadius = 8;
            this.btnex2.ForeColor = System.Drawing.Color.Black;
            this.btnex2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex2.Grp = 2;
            this.btnex2.Location = new System.Drawing.Point(113, 223);
            this.btnex2.Name = "btnex2";
            this.btnex2.Size = new System.Drawing.Size(88, 88);
            this.btnex2.TabIndex = 85;
            this.btnex2.TabStop = false;
            this.btnex2.Tag = "2";
            this.btnex2.Text = "2";
            this.btnex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex2.UseVisualStyleBackColor = true;
            // 
            // btnex0
            // 
            this.btnex0.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex0.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex0.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex0.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex0.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex0.ButtonText = "00";
            this.btnex0.buttonValue = null;
            this.btnex0.CornerRadius = 8;
            this.btnex0.ForeColor = System.Drawing.Color.Black;
            this.btnex0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex0.Grp = 2;
            this.btnex0.Location = new System.Drawing.Point(14, 322);
            this.btnex0.Name = "btnex0";
            this.btnex0.Size = new System.Drawing.Size(187, 88);
            this.btnex0.TabIndex = 87;
            this.btnex0.TabStop = false;
            this.btnex0.Tag = "00";
            this.btnex0.Text = "0";
            this.btnex0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex0.UseVisualStyleBackColor = true;
            // 
            // btnexdel
            // 
            this.btnexdel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnexdel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexdel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnexdel.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnexdel.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnexdel.ButtonText = "←";
            this.btnexdel.buttonValue = null;
            this.btnexdel.CornerRadius = 8;
            this.btnexdel.ForeColor = System.Drawing.Color.Black;
            this.btnexdel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnexdel.Grp = 2;
            this.btnexdel.Location = new System.Drawing.Point(311, 124);
            this.btnexdel.Name = "btnexdel";
            this.btnexdel.Size = new System.Drawing.Size(88, 88);
            this.btnexdel.TabIndex = 88;
            this.btnexdel.TabStop = false;
            this.btnexdel.Tag = "del";
            this.btnexdel.Text = "←";
            this.btnexdel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexdel.UseVisualStyleBackColor = true;
            // 
            // pnlVipInfo
            // 
            this.pnlVipInfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlVipInfo.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlVipInfo.Controls.Add(this.labelEx3);
            this.pnlVipInfo.Controls.Add(this.labelEx2);
            this.pnlVipInfo.Controls.Add(this.txtVipEnddate);
            this.pnlVipInfo.Controls.Add(this.txtVipIntegral);
            this.pnlVipInfo.Controls.Add(this.textBoxEx6);
            this.pnlVipInfo.Controls.Add(this.textBoxEx2);
            this.pnlVipInfo.Controls.Add(this.textBoxEx8);
            this.pnlVipInfo.Controls.Add(this.txtVipStatus);
            this.pnlVipInfo.Controls.Add(this.txtVipSpareamt);
            this.pnlVipInfo.Controls.Add(this.textBoxEx5);
            this.pnlVipInfo.Controls.Add(this.txtVipCardNo);
            this.pnlVipInfo.Controls.Add(this.textBoxEx15);
            this.pnlVipInfo.Controls.Add(this.textBoxEx14);
            this.pnlVipInfo.Controls.Add(this.cmbVipType);
            this.pnlVipInfo.Controls.Add(this.txtVipLeastamt);
            this.pnlVipInfo.Controls.Add(this.textBoxEx7);
            this.pnlVipInfo.Controls.Add(this.textBoxEx1);
            this.pnlVipInfo.Controls.Add(this.txtVipTel);
            this.pnlVipInfo.Controls.Add(this.textBoxEx16);
            this.pnlVipInfo.Controls.Add(this.txtMemo);
            this.pnlVipInfo.Controls.Add(this.textBoxEx17);
            this.pnlVipInfo.Controls.Add(this.txtVipNo);
            this.pnlVipInfo.Controls.Add(this.txtVipName);
            this.pnlVipInfo.Controls.Add(this.txtAddr);
            this.pnlVipInfo.Controls.Add(this.textBoxEx18);
            this.pnlVipInfo.Controls.Add(this.textBoxEx3);
            this.pnlVipInfo.Controls.Add(this.textBoxEx4);
            this.pnlVipInfo.Controls.Add(this.txtVipMobile);
            this.pnlVipInfo.Location = new System.Drawing.Point(12, 104);
            this.pnlVipInfo.Name = "pnlVipInfo";
            this.pnlVipInfo.Size = new System.Drawing.Size(530, 450);
            this.pnlVipInfo.TabIndex = 2;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(28, 371);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(491, 12);
            this.labelEx3.TabIndex = 95;
            this.labelEx3.Text = "---------------------------------------------------------------------------------";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Location = new System.Drawing.Point(28, 263);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(491, 12);
            this.labelEx2.TabIndex = 94;
            this.labelEx2.Text = "---------------------------------------------------------------------------------";
            // 
            // txtVipEnddate
            // 
            this.txtVipEnddate.BackColor = System.Drawing.Color.White;
            this.txtVipEnddate.Enabled = false;
            this.txtVipEnddate.EnterToTab = false;
            this.txtVipEnddate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipEnddate.Location = new System.Drawing.Point(115, 385);
            this.txtVipEnddate.Name = "txtVipEnddate";
            this.txtVipEnddate.ReadOnly = true;
            this.txtVipEnddate.Size = new System.Drawing.Size(404, 26);
            this.txtVipEnddate.TabIndex = 13;
            this.txtVipEnddate.TabStop = false;
            // 
            // txtVipIntegral
            // 
            this.txtVipIntegral.BackColor = System.Drawing.Color.White;
            this.txtVipIntegral.Enabled = false;
            this.txtVipIntegral.EnterToTab = false;
            this.txtVipIntegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipIntegral.Location = new System.Drawing.Point(115, 277);
            this.txtVipIntegral.Name = "txtVipIntegral";
            this.txtVipIntegral.ReadOnly = true;
            this.txtVipIntegral.Size = new System.Drawing.Size(404, 26);
            this.txtVipIntegral.TabIndex = 12;
            this.txtVipIntegral.TabStop = false;
            this.txtVipIntegral.Text = "0.00";
            this.txtVipIntegral.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxEx6
            // 
            this.textBoxEx6.BackColor = System.Drawing.Color.White;
            this.textBoxEx6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx6.EnterToTab = false;
            this.textBoxEx6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx6.Location = new System.Drawing.Point(34, 389);
            this.textBoxEx6.Name = "textBoxEx6";
            this.textBoxEx6.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx6.TabIndex = 25;
            this.textBoxEx6.Text = "有效期至";
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.BackColor = System.Drawing.Color.White;
            this.textBoxEx2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx2.EnterToTab = false;
            this.textBoxEx2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx2.Location = new System.Drawing.Point(30, 420);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.ReadOnly = true;
            this.textBoxEx2.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx2.TabIndex = 21;
            this.textBoxEx2.Text = "会员状态";
            // 
            // textBoxEx8
            // 
            this.textBoxEx8.BackColor = System.Drawing.Color.White;
            this.textBoxEx8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx8.EnterToTab = false;
            this.textBoxEx8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx8.Location = new System.Drawing.Point(34, 45);
            this.textBoxEx8.Name = "textBoxEx8";
            this.textBoxEx8.ReadOnly = true;
            this.textBoxEx8.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx8.TabIndex = 93;
            this.textBoxEx8.Text = "会员卡号";
            // 
            // txtVipStatus
            // 
            this.txtVipStatus.BackColor = System.Drawing.Color.White;
            this.txtVipStatus.Enabled = false;
            this.txtVipStatus.EnterToTab = false;
            this.txtVipStatus.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipStatus.Location = new System.Drawing.Point(116, 417);
            this.txtVipStatus.Name = "txtVipStatus";
            this.txtVipStatus.ReadOnly = true;
            this.txtVipStatus.Size = new System.Drawing.Size(403, 26);
            this.txtVipStatus.TabIndex = 8;
            this.txtVipStatus.TabStop = false;
            // 
            // txtVipSpareamt
            // 
            this.txtVipSpareamt.BackColor = System.Drawing.Color.White;
            this.txtVipSpareamt.Enabled = false;
            this.txtVipSpareamt.EnterToTab = false;
            this.txtVipSpareamt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipSpareamt.Location = new System.Drawing.Point(115, 309);
            this.txtVipSpareamt.Name = "txtVipSpareamt";
            this.txtVipSpareamt.ReadOnly = true;
            this.txtVipSpareamt.Size = new System.Drawing.Size(404, 26);
            this.txtVipSpareamt.TabIndex = 14;
            this.txtVipSpareamt.TabStop = false;
            this.txtVipSpareamt.Text = "0.00";
            this.txtVipSpareamt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxEx5
            // 
            this.textBoxEx5.BackColor = System.Drawing.Color.White;
            this.textBoxEx5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx5.EnterToTab = false;
            this.textBoxEx5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx5.Location = new System.Drawing.Point(34, 345);
            this.textBoxEx5.Name = "textBoxEx5";
            this.textBoxEx5.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx5.TabIndex = 24;
            this.textBoxEx5.Text = "保底金额";
            // 
            // txtVipCardNo
            // 
            this.txtVipCardNo.BackColor = System.Drawing.Color.White;
            this.txtVipCardNo.Enabled = false;
            this.txtVipCardNo.EnterToTab = false;
            this.txtVipCardNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipCardNo.Location = new System.Drawing.Point(115, 42);
            this.txtVipCardNo.Name = "txtVipCardNo";
            this.txtVipCardNo.ReadOnly = true;
            this.txtVipCardNo.Size = new System.Drawing.Size(404, 26);
            this.txtVipCardNo.TabIndex = 92;
            this.txtVipCardNo.TabStop = false;
            // 
            // textBoxEx15
            // 
            this.textBoxEx15.BackColor = System.Drawing.Color.White;
            this.textBoxEx15.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx15.EnterToTab = false;
            this.textBoxEx15.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx15.Location = new System.Drawing.Point(34, 281);
            this.textBoxEx15.Name = "textBoxEx15";
            this.textBoxEx15.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx15.TabIndex = 34;
            this.textBoxEx15.Text = "会员积分";
            // 
            // textBoxEx14
            // 
            this.textBoxEx14.BackColor = System.Drawing.Color.White;
            this.textBoxEx14.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx14.EnterToTab = false;
            this.textBoxEx14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx14.Location = new System.Drawing.Point(34, 313);
            this.textBoxEx14.Name = "textBoxEx14";
            this.textBoxEx14.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx14.TabIndex = 35;
            this.textBoxEx14.Text = "当前余额";
            // 
            // cmbVipType
            // 
            this.cmbVipType.Enabled = false;
            this.cmbVipType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbVipType.FormattingEnabled = true;
            this.cmbVipType.ItemHeight = 17;
            this.cmbVipType.Location = new System.Drawing.Point(115, 107);
            this.cmbVipType.Name = "cmbVipType";
            this.cmbVipType.Size = new System.Drawing.Size(404, 25);
            this.cmbVipType.TabIndex = 34;
            // 
            // txtVipLeastamt
            // 
            this.txtVipLeastamt.BackColor = System.Drawing.Color.White;
            this.txtVipLeastamt.Enabled = false;
            this.txtVipLeastamt.EnterToTab = false;
            this.txtVipLeastamt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipLeastamt.Location = new System.Drawing.Point(115, 341);
            this.txtVipLeastamt.Name = "txtVipLeastamt";
            this.txtVipLeastamt.ReadOnly = true;
            this.txtVipLeastamt.Size = new System.Drawing.Size(405, 26);
            this.txtVipLeastamt.TabIndex = 11;
            this.txtVipLeastamt.TabStop = false;
            this.txtVipLeastamt.Text = "0.00";
            this.txtVipLeastamt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxEx7
            // 
            this.textBoxEx7.BackColor = System.Drawing.Color.White;
            this.textBoxEx7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx7.EnterToTab = false;
            this.textBoxEx7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx7.Location = new System.Drawing.Point(34, 238);
            this.textBoxEx7.Name = "textBoxEx7";
            this.textBoxEx7.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx7.TabIndex = 26;
            this.textBoxEx7.Text = "会员备注";
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.BackColor = System.Drawing.Color.White;
            this.textBoxEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx1.EnterToTab = false;
            this.textBoxEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx1.Location = new System.Drawing.Point(34, 14);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.ReadOnly = true;
            this.textBoxEx1.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx1.TabIndex = 20;
            this.textBoxEx1.Text = "会员编号";
            // 
            // txtVipTel
            // 
            this.txtVipTel.BackColor = System.Drawing.Color.White;
            this.txtVipTel.EnterToTab = false;
            this.txtVipTel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipTel.Location = new System.Drawing.Point(115, 138);
            this.txtVipTel.Name = "txtVipTel";
            this.txtVipTel.ReadOnly = true;
            this.txtVipTel.Size = new System.Drawing.Size(404, 26);
            this.txtVipTel.TabIndex = 10;
            this.txtVipTel.TabStop = false;
            // 
            // textBoxEx16
            // 
            this.textBoxEx16.BackColor = System.Drawing.Color.White;
            this.textBoxEx16.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx16.EnterToTab = false;
            this.textBoxEx16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx16.Location = new System.Drawing.Point(34, 174);
            this.textBoxEx16.Name = "textBoxEx16";
            this.textBoxEx16.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx16.TabIndex = 33;
            this.textBoxEx16.Text = "手机号码";
            // 
            // txtMemo
            // 
            this.txtMemo.BackColor = System.Drawing.Color.White;
            this.txtMemo.EnterToTab = false;
            this.txtMemo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.Location = new System.Drawing.Point(115, 234);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ReadOnly = true;
            this.txtMemo.Size = new System.Drawing.Size(404, 26);
            this.txtMemo.TabIndex = 15;
            this.txtMemo.TabStop = false;
            // 
            // textBoxEx17
            // 
            this.textBoxEx17.BackColor = System.Drawing.Color.White;
            this.textBoxEx17.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx17.EnterToTab = false;
            this.textBoxEx17.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx17.Location = new System.Drawing.Point(34, 110);
            this.textBoxEx17.Name = "textBoxEx17";
            this.textBoxEx17.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx17.TabIndex = 32;
            this.textBoxEx17.Text = "会员类型";
            // 
            // txtVipNo
            // 
            this.txtVipNo.BackColor = System.Drawing.Color.White;
            this.txtVipNo.Enabled = false;
            this.txtVipNo.EnterToTab = false;
            this.txtVipNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipNo.Location = new System.Drawing.Point(115, 10);
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.ReadOnly = true;
            this.txtVipNo.Size = new System.Drawing.Size(404, 26);
            this.txtVipNo.TabIndex = 6;
            this.txtVipNo.TabStop = false;
            // 
            // txtVipName
            // 
            this.txtVipName.BackColor = System.Drawing.Color.White;
            this.txtVipName.EnterToTab = false;
            this.txtVipName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipName.Location = new System.Drawing.Point(115, 74);
            this.txtVipName.Name = "txtVipName";
            this.txtVipName.ReadOnly = true;
            this.txtVipName.Size = new System.Drawing.Size(404, 26);
            this.txtVipName.TabIndex = 7;
            this.txtVipName.TabStop = false;
            // 
            // txtAddr
            // 
            this.txtAddr.BackColor = System.Drawing.Color.White;
            this.txtAddr.EnterToTab = false;
            this.txtAddr.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAddr.Location = new System.Drawing.Point(115, 202);
            this.txtAddr.Name = "txtAddr";
            this.txtAddr.ReadOnly = true;
            this.txtAddr.Size = new System.Drawing.Size(404, 26);
            this.txtAddr.TabIndex = 4;
            this.txtAddr.TabStop = false;
            // 
            // textBoxEx18
            // 
            this.textBoxEx18.BackColor = System.Drawing.Color.White;
            this.textBoxEx18.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx18.EnterToTab = false;
            this.textBoxEx18.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx18.Location = new System.Drawing.Point(34, 78);
            this.textBoxEx18.Name = "textBoxEx18";
            this.textBoxEx18.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx18.TabIndex = 31;
            this.textBoxEx18.Text = "会员名称";
            // 
            // textBoxEx3
            // 
            this.textBoxEx3.BackColor = System.Drawing.Color.White;
            this.textBoxEx3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx3.EnterToTab = false;
            this.textBoxEx3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx3.Location = new System.Drawing.Point(34, 142);
            this.textBoxEx3.Name = "textBoxEx3";
            this.textBoxEx3.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx3.TabIndex = 22;
            this.textBoxEx3.Text = "电话号码";
            // 
            // textBoxEx4
            // 
            this.textBoxEx4.BackColor = System.Drawing.Color.White;
            this.textBoxEx4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx4.EnterToTab = false;
            this.textBoxEx4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx4.Location = new System.Drawing.Point(34, 206);
            this.textBoxEx4.Name = "textBoxEx4";
            this.textBoxEx4.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx4.TabIndex = 23;
            this.textBoxEx4.Text = "会员地址";
            // 
            // txtVipMobile
            // 
            this.txtVipMobile.BackColor = System.Drawing.Color.White;
            this.txtVipMobile.EnterToTab = false;
            this.txtVipMobile.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipMobile.Location = new System.Drawing.Point(115, 170);
            this.txtVipMobile.Name = "txtVipMobile";
            this.txtVipMobile.ReadOnly = true;
            this.txtVipMobile.Size = new System.Drawing.Size(404, 26);
            this.txtVipMobile.TabIndex = 5;
            this.txtVipMobile.TabStop = false;
            // 
            // txtInput
            // 
            this.txtInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInput.EnterToTab = false;
            this.txtInput.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInput.Location = new System.Drawing.Point(11, 8);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(286, 26);
            this.txtInput.TabIndex = 5;
            this.txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
            this.txtInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyUp);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnQuery.ButtonText = "查询[F5]";
            this.btnQuery.buttonValue = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.Grp = 2;
            this.btnQuery.Location = new System.Drawing.Point(14, 1);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(82, 40);
            this.btnQuery.TabIndex = 91;
            this.btnQuery.TabStop = false;
            this.btnQuery.Tag = "";
            this.btnQuery.Text = "00";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(13, 67);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(113, 20);
            this.labelEx1.TabIndex = 93;
            this.labelEx1.Text = "会员号/手机号：";
            // 
            // panelEx4
            // 
            this.panelEx4.BackColor = System.Drawing.Color.White;
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Controls.Add(this.txtInput);
            this.panelEx4.Location = new System.Drawing.Point(127, 56);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(476, 42);
            this.panelEx4.TabIndex = 92;
            // 
            // btnReadCard
            // 
            this.btnReadCard.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnReadCard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReadCard.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnReadCard.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnReadCard.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnReadCard.ButtonText = "刷卡[F2]";
            this.btnReadCard.buttonValue = null;
            this.btnReadCard.CornerRadius = 8;
            this.btnReadCard.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnReadCard.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReadCard.Grp = 2;
            this.btnReadCard.Location = new System.Drawing.Point(115, 1);
            this.btnReadCard.Name = "btnReadCard";
            this.btnReadCard.Size = new System.Drawing.Size(82, 40);
            this.btnReadCard.TabIndex = 91;
            this.btnReadCard.TabStop = false;
            this.btnReadCard.Tag = "";
            this.btnReadCard.Text = "00";
            this.btnReadCard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReadCard.UseVisualStyleBackColor = true;
            this.btnReadCard.Visible = false;
            this.btnReadCard.Click += new System.EventHandler(this.btnReadCard_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnOk.ButtonText = "确定[F11]";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(780, 560);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 63);
            this.btnOk.TabIndex = 91;
            this.btnOk.TabStop = false;
            this.btnOk.Tag = "";
            this.btnOk.Text = "00";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCloseFrm
            // 
            this.btnCloseFrm.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCloseFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Yellow;
            this.btnCloseFrm.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCloseFrm.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCloseFrm.ButtonText = "取消[Esc]";
            this.btnCloseFrm.buttonValue = null;
            this.btnCloseFrm.CornerRadius = 8;
            this.btnCloseFrm.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCloseFrm.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseFrm.Grp = 2;
            this.btnCloseFrm.Location = new System.Drawing.Point(876, 560);
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new System.Drawing.Size(90, 63);
            this.btnCloseFrm.TabIndex = 91;
            this.btnCloseFrm.TabStop = false;
            this.btnCloseFrm.Tag = "";
            this.btnCloseFrm.Text = "00";
            this.btnCloseFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseFrm.UseVisualStyleBackColor = true;
            this.btnCloseFrm.Click += new System.EventHandler(this.btnCloseFrm_Click);
            // 
            // trmFocus
            // 
            this.trmFocus.Enabled = true;
            this.trmFocus.Interval = 500;
            this.trmFocus.Tick += new System.EventHandler(this.trmFocus_Tick);
            // 
            // btnPwdEdit
            // 
            this.btnPwdEdit.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnPwdEdit.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPwdEdit.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPwdEdit.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnPwdEdit.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnPwdEdit.ButtonText = "修改密码";
            this.btnPwdEdit.buttonValue = null;
            this.btnPwdEdit.CornerRadius = 8;
            this.btnPwdEdit.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPwdEdit.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPwdEdit.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnPwdEdit.Grp = 2;
            this.btnPwdEdit.Location = new System.Drawing.Point(731, 583);
            this.btnPwdEdit.Name = "btnPwdEdit";
            this.btnPwdEdit.Size = new System.Drawing.Size(91, 40);
            this.btnPwdEdit.TabIndex = 172;
            this.btnPwdEdit.TabStop = false;
            this.btnPwdEdit.Text = "落单";
            this.btnPwdEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPwdEdit.UseVisualStyleBackColor = false;
            this.btnPwdEdit.Visible = false;
            this.btnPwdEdit.Click += new System.EventHandler(this.btnPwdEdit_Click);
            // 
            // btnAddSubInteg
            // 
            this.btnAddSubInteg.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnAddSubInteg.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddSubInteg.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnAddSubInteg.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnAddSubInteg.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnAddSubInteg.ButtonText = "积分[F6]";
            this.btnAddSubInteg.buttonValue = null;
            this.btnAddSubInteg.CornerRadius = 8;
            this.btnAddSubInteg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddSubInteg.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAddSubInteg.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnAddSubInteg.Grp = 2;
            this.btnAddSubInteg.Location = new System.Drawing.Point(204, 560);
            this.btnAddSubInteg.Name = "btnAddSubInteg";
            this.btnAddSubInteg.Size = new System.Drawing.Size(90, 63);
            this.btnAddSubInteg.TabIndex = 171;
            this.btnAddSubInteg.TabStop = false;
            this.btnAddSubInteg.Tag = "AddSubInteg";
            this.btnAddSubInteg.Text = "落单";
            this.btnAddSubInteg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddSubInteg.UseVisualStyleBackColor = false;
            this.btnAddSubInteg.Click += new System.EventHandler(this.btnAddSubInteg_Click);
            // 
            // btnStore
            // 
            this.btnStore.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnStore.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStore.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnStore.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnStore.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnStore.ButtonText = "储值[F4]";
            this.btnStore.buttonValue = null;
            this.btnStore.CornerRadius = 8;
            this.btnStore.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStore.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStore.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnStore.Grp = 2;
            this.btnStore.Location = new System.Drawing.Point(108, 560);
            this.btnStore.Name = "btnStore";
            this.btnStore.Size = new System.Drawing.Size(90, 63);
            this.btnStore.TabIndex = 170;
            this.btnStore.TabStop = false;
            this.btnStore.Tag = "AddSubStore";
            this.btnStore.Text = "落单";
            this.btnStore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStore.UseVisualStyleBackColor = false;
            this.btnStore.Click += new System.EventHandler(this.btnStore_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnEdit.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEdit.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnEdit.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnEdit.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnEdit.ButtonText = "修改会员[F8]";
            this.btnEdit.buttonValue = null;
            this.btnEdit.CornerRadius = 8;
            this.btnEdit.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEdit.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnEdit.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnEdit.Grp = 2;
            this.btnEdit.Location = new System.Drawing.Point(396, 560);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(90, 63);
            this.btnEdit.TabIndex = 173;
            this.btnEdit.TabStop = false;
            this.btnEdit.Text = "落单";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnAdd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAdd.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnAdd.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnAdd.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnAdd.ButtonText = "新增会员[F7]";
            this.btnAdd.buttonValue = null;
            this.btnAdd.CornerRadius = 8;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAdd.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnAdd.Grp = 2;
            this.btnAdd.Location = new System.Drawing.Point(300, 560);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 63);
            this.btnAdd.TabIndex = 175;
            this.btnAdd.TabStop = false;
            this.btnAdd.Text = "落单";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnMakeCard
            // 
            this.btnMakeCard.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnMakeCard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMakeCard.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnMakeCard.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnMakeCard.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnMakeCard.ButtonText = "卡片操作[F9]";
            this.btnMakeCard.buttonValue = null;
            this.btnMakeCard.CornerRadius = 8;
            this.btnMakeCard.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMakeCard.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMakeCard.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnMakeCard.Grp = 2;
            this.btnMakeCard.Location = new System.Drawing.Point(588, 560);
            this.btnMakeCard.Name = "btnMakeCard";
            this.btnMakeCard.Size = new System.Drawing.Size(90, 63);
            this.btnMakeCard.TabIndex = 176;
            this.btnMakeCard.TabStop = false;
            this.btnMakeCard.Tag = "MakeCard";
            this.btnMakeCard.Text = "落单";
            this.btnMakeCard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMakeCard.UseVisualStyleBackColor = false;
            this.btnMakeCard.Click += new System.EventHandler(this.btnMakeCard_Click);
            // 
            // lblCardState
            // 
            this.lblCardState.AutoSize = true;
            this.lblCardState.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardState.ForeColor = System.Drawing.Color.White;
            this.lblCardState.Location = new System.Drawing.Point(659, 19);
            this.lblCardState.Name = "lblCardState";
            this.lblCardState.Size = new System.Drawing.Size(38, 16);
            this.lblCardState.TabIndex = 40;
            this.lblCardState.Text = "未连接";
            this.lblCardState.Visible = false;
            // 
            // lblCardTile
            // 
            this.lblCardTile.AutoSize = true;
            this.lblCardTile.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardTile.ForeColor = System.Drawing.Color.White;
            this.lblCardTile.Location = new System.Drawing.Point(594, 19);
            this.lblCardTile.Name = "lblCardTile";
            this.lblCardTile.Size = new System.Drawing.Size(68, 16);
            this.lblCardTile.TabIndex = 39;
            this.lblCardTile.Text = "读卡器状态：";
            this.lblCardTile.Visible = false;
            // 
            // pnlBtnLeft
            // 
            this.pnlBtnLeft.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBtnLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBtnLeft.Controls.Add(this.btnQuery);
            this.pnlBtnLeft.Controls.Add(this.btnReadCard);
            this.pnlBtnLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBtnLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlBtnLeft.Name = "pnlBtnLeft";
            this.pnlBtnLeft.Size = new System.Drawing.Size(209, 43);
            this.pnlBtnLeft.TabIndex = 177;
            // 
            // pnlBtn
            // 
            this.pnlBtn.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBtn.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBtn.Controls.Add(this.pnlBtnLeft);
            this.pnlBtn.Controls.Add(this.pnlBtnRight);
            this.pnlBtn.Location = new System.Drawing.Point(624, 56);
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new System.Drawing.Size(342, 43);
            this.pnlBtn.TabIndex = 92;
            // 
            // pnlBtnRight
            // 
            this.pnlBtnRight.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBtnRight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBtnRight.Controls.Add(this.btnCancleVip);
            this.pnlBtnRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnRight.Location = new System.Drawing.Point(241, 0);
            this.pnlBtnRight.Name = "pnlBtnRight";
            this.pnlBtnRight.Size = new System.Drawing.Size(101, 43);
            this.pnlBtnRight.TabIndex = 178;
            this.pnlBtnRight.Visible = false;
            // 
            // btnCancleVip
            // 
            this.btnCancleVip.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCancleVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancleVip.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Yellow;
            this.btnCancleVip.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancleVip.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancleVip.ButtonText = "取消会员";
            this.btnCancleVip.buttonValue = null;
            this.btnCancleVip.CornerRadius = 8;
            this.btnCancleVip.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancleVip.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancleVip.Grp = 2;
            this.btnCancleVip.Location = new System.Drawing.Point(11, 1);
            this.btnCancleVip.Name = "btnCancleVip";
            this.btnCancleVip.Size = new System.Drawing.Size(82, 40);
            this.btnCancleVip.TabIndex = 92;
            this.btnCancleVip.TabStop = false;
            this.btnCancleVip.Tag = "";
            this.btnCancleVip.Text = "00";
            this.btnCancleVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancleVip.UseVisualStyleBackColor = true;
            this.btnCancleVip.Click += new System.EventHandler(this.btnCancleVip_Click);
            // 
            // lblInputTitle
            // 
            this.lblInputTitle.AutoSize = true;
            this.lblInputTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblInputTitle.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblInputTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblInputTitle.ForeColor = System.Drawing.Color.White;
            this.lblInputTitle.Location = new System.Drawing.Point(104, 21);
            this.lblInputTitle.Name = "lblInputTitle";
            this.lblInputTitle.Size = new System.Drawing.Size(161, 12);
            this.lblInputTitle.TabIndex = 41;
            this.lblInputTitle.Text = "会员必须刷卡，不能键盘录入";
            this.lblInputTitle.Visible = false;
            // 
            // btnLogout
            // 
            this.btnLogout.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnLogout.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLogout.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnLogout.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnLogout.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnLogout.ButtonText = "会员销户[F10]";
            this.btnLogout.buttonValue = null;
            this.btnLogout.CornerRadius = 8;
            this.btnLogout.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogout.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLogout.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnLogout.Grp = 2;
            this.btnLogout.Location = new System.Drawing.Point(684, 560);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(90, 63);
            this.btnLogout.TabIndex = 177;
            this.btnLogout.TabStop = false;
            this.btnLogout.Tag = "VipLogout";
            this.btnLogout.Text = "落单";
            this.btnLogout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLogout.UseVisualStyleBackColor = false;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // btnIntegChangeCash
            // 
            this.btnIntegChangeCash.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnIntegChangeCash.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnIntegChangeCash.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnIntegChangeCash.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnIntegChangeCash.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnIntegChangeCash.ButtonText = "积分转储值[F3]";
            this.btnIntegChangeCash.buttonValue = null;
            this.btnIntegChangeCash.CornerRadius = 8;
            this.btnIntegChangeCash.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIntegChangeCash.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnIntegChangeCash.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnIntegChangeCash.Grp = 2;
            this.btnIntegChangeCash.Location = new System.Drawing.Point(12, 560);
            this.btnIntegChangeCash.Name = "btnIntegChangeCash";
            this.btnIntegChangeCash.Size = new System.Drawing.Size(90, 63);
            this.btnIntegChangeCash.TabIndex = 178;
            this.btnIntegChangeCash.TabStop = false;
            this.btnIntegChangeCash.Tag = "Logout";
            this.btnIntegChangeCash.Text = "落单";
            this.btnIntegChangeCash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIntegChangeCash.UseVisualStyleBackColor = false;
            this.btnIntegChangeCash.Click += new System.EventHandler(this.btnIntegChangeCash_Click);
            // 
            // btnMagMakeCard
            // 
            this.btnMagMakeCard.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnMagMakeCard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMagMakeCard.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnMagMakeCard.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnMagMakeCard.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnMagMakeCard.ButtonText = "磁条卡片操作";
            this.btnMagMakeCard.buttonValue = null;
            this.btnMagMakeCard.CornerRadius = 8;
            this.btnMagMakeCard.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMagMakeCard.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMagMakeCard.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnMagMakeCard.Grp = 2;
            this.btnMagMakeCard.Location = new System.Drawing.Point(492, 560);
            this.btnMagMakeCard.Name = "btnMagMakeCard";
            this.btnMagMakeCard.Size = new System.Drawing.Size(90, 63);
            this.btnMagMakeCard.TabIndex = 179;
            this.btnMagMakeCard.TabStop = false;
            this.btnMagMakeCard.Tag = "MakeCard";
            this.btnMagMakeCard.Text = "落单";
            this.btnMagMakeCard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMagMakeCard.UseVisualStyleBackColor = false;
            this.btnMagMakeCard.Click += new System.EventHandler(this.btnMagMakeCard_Click);
            // 
            // autoCompleteBox1
            // 
            this.autoCompleteBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.autoCompleteBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.autoCompleteBox1.FormattingEnabled = true;
            this.autoCompleteBox1.HorizontalScrollbar = true;
            this.autoCompleteBox1.ItemHeight = 15;
            this.autoCompleteBox1.Location = new System.Drawing.Point(127, 629);
            this.autoCompleteBox1.MaxCount = 0;
            this.autoCompleteBox1.Name = "autoCompleteBox1";
            this.autoCompleteBox1.ShowIndex = 0;
            this.autoCompleteBox1.Size = new System.Drawing.Size(476, 205);
            this.autoCompleteBox1.SplitChar = '\0';
            this.autoCompleteBox1.TabIndex = 96;
            this.autoCompleteBox1.Visible = false;
            this.autoCompleteBox1.SelectedIndexChanged += new System.EventHandler(this.autoCompleteBox1_SelectedIndexChanged);
            // 
            // FrmVipInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(980, 633);
            this.Controls.Add(this.autoCompleteBox1);
            this.Controls.Add(this.btnMagMakeCard);
            this.Controls.Add(this.btnLogout);
            this.Controls.Add(this.btnMakeCard);
            this.Controls.Add(this.pnlBtn);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.btnAddSubInteg);
            this.Controls.Add(this.btnCloseFrm);
            this.Controls.Add(this.pnlKeyboard);
            this.Controls.Add(this.pnlVipInfo);
            this.Controls.Add(this.btnStore);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnIntegChangeCash);
            this.Controls.Add(this.btnPwdEdit);
            this.Name = "FrmVipInfo";
            this.Tag = "C0";
            this.Text = "会员信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipInfo_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipInfo_KeyDown);
            this.Controls.SetChildIndex(this.btnPwdEdit, 0);
            this.Controls.SetChildIndex(this.btnIntegChangeCash, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnStore, 0);
            this.Controls.SetChildIndex(this.pnlVipInfo, 0);
            this.Controls.SetChildIndex(this.pnlKeyboard, 0);
            this.Controls.SetChildIndex(this.btnCloseFrm, 0);
            this.Controls.SetChildIndex(this.btnAddSubInteg, 0);
            this.Controls.SetChildIndex(this.panelEx4, 0);
            this.Controls.SetChildIndex(this.labelEx1, 0);
            this.Controls.SetChildIndex(this.btnEdit, 0);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.pnlBtn, 0);
            this.Controls.SetChildIndex(this.btnMakeCard, 0);
            this.Controls.SetChildIndex(this.btnLogout, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.btnMagMakeCard, 0);
            this.Controls.SetChildIndex(this.autoCompleteBox1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlKeyboard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexdel)).EndInit();
            this.pnlVipInfo.ResumeLayout(false);
            this.pnlVipInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReadCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPwdEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSubInteg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMakeCard)).EndInit();
            this.pnlBtnLeft.ResumeLayout(false);
            this.pnlBtn.ResumeLayout(false);
            this.pnlBtnRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancleVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIntegChangeCash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMagMakeCard)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlKeyboard;
        private MILELOR.Food.ControlEx.ButtonEx btnexClear;
        private MILELOR.Food.ControlEx.ButtonEx btnex7;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx15;
        private MILELOR.Food.ControlEx.ButtonEx btnex8;
        private MILELOR.Food.ControlEx.ButtonEx btnex3;
        private MILELOR.Food.ControlEx.ButtonEx btnex4;
        private MILELOR.Food.ControlEx.ButtonEx btnex6;
        private MILELOR.Food.ControlEx.ButtonEx btnex5;
        private MILELOR.Food.ControlEx.ButtonEx btnex9;
        private MILELOR.Food.ControlEx.ButtonEx btnex1;
        private MILELOR.Food.ControlEx.ButtonEx btnex2;
        private MILELOR.Food.ControlEx.ButtonEx btnex0;
        private MILELOR.Food.ControlEx.ButtonEx btnexdel;
        private MILELOR.Food.ControlEx.PanelEx pnlVipInfo;
        private MILELOR.Food.ControlEx.TextBoxEx txtMemo;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipSpareamt;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipEnddate;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipIntegral;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipLeastamt;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipTel;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipStatus;
        private MILELOR.Food.ControlEx.TextBoxEx txtAddr;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipMobile;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx1;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipName;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipNo;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx14;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx15;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx16;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx17;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx18;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx7;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx6;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx5;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx4;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx3;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx2;
        private MILELOR.Food.ControlEx.TextBoxEx txtInput;
        private MILELOR.Food.ControlEx.ButtonEx btnQuery;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseFrm;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnReadCard;
        private System.Windows.Forms.Timer trmFocus;
        private System.Windows.Forms.ComboBox cmbVipType;
        private MILELOR.Food.ControlEx.ButtonEx btnPwdEdit;
        private MILELOR.Food.ControlEx.ButtonEx btnAddSubInteg;
        private MILELOR.Food.ControlEx.ButtonEx btnStore;
        private MILELOR.Food.ControlEx.ButtonEx btnEdit;
        private MILELOR.Food.ControlEx.ButtonEx btnAdd;
        private MILELOR.Food.ControlEx.ButtonEx btnMakeCard;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipCardNo;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx8;
        private System.Windows.Forms.Label lblCardState;
        private System.Windows.Forms.Label lblCardTile;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.PanelEx pnlBtnLeft;
        private MILELOR.Food.ControlEx.PanelEx pnlBtn;
        private MILELOR.Food.ControlEx.PanelEx pnlBtnRight;
        private MILELOR.Food.ControlEx.ButtonEx btnCancleVip;
        private MILELOR.Food.ControlEx.LabelEx lblInputTitle;
        private MILELOR.Food.ControlEx.ButtonEx btnLogout;
        private MILELOR.Food.ControlEx.ButtonEx btnIntegChangeCash;
        private MILELOR.Food.ControlEx.ButtonEx btnMagMakeCard;
        private MILELOR.Food.POS.Helper.AutoCompleteBox autoCompleteBox1;
    }
}
