namespace MILELOR.Food.POS
{
    partial class FrmZDVipInfo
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
            this.pnlBottom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.autoCompleteBox1 = new MILELOR.Food.POS.Helper.AutoCompleteBox();
            this.btnCloseFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCancleVip = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtInput = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.pnlFIll = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlVipInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtVipStatus = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx2 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtVipLeastamt = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx5 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipSpareamt = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx14 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipIntegral = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx15 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtVipTel = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx3 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx18 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipCardNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.textBoxEx8 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.pnlKeyboard = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx15 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexdel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexClear = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancleVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            this.panelEx4.SuspendLayout();
            this.pnlFIll.SuspendLayout();
            this.pnlVipInfo.SuspendLayout();
            this.pnlKeyboard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexdel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex9)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(654, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(618, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "智鼎会员";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBottom.Controls.Add(this.autoCompleteBox1);
            this.pnlBottom.Controls.Add(this.btnCloseFrm);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(2, 405);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(654, 61);
            this.pnlBottom.TabIndex = 97;
            // 
            // autoCompleteBox1
            // 
            this.autoCompleteBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.autoCompleteBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.autoCompleteBox1.FormattingEnabled = true;
            this.autoCompleteBox1.HorizontalScrollbar = true;
            this.autoCompleteBox1.ItemHeight = 15;
            this.autoCompleteBox1.Location = new System.Drawing.Point(118, 61);
            this.autoCompleteBox1.MaxCount = 0;
            this.autoCompleteBox1.Name = "autoCompleteBox1";
            this.autoCompleteBox1.ShowIndex = 0;
            this.autoCompleteBox1.Size = new System.Drawing.Size(518, 188);
            this.autoCompleteBox1.SplitChar = '\0';
            this.autoCompleteBox1.TabIndex = 176;
            this.autoCompleteBox1.Visible = false;
            this.autoCompleteBox1.SelectedIndexChanged += new System.EventHandler(this.autoCompleteBox1_SelectedIndexChanged);
            // 
            // btnCloseFrm
            // 
            this.btnCloseFrm.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCloseFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCloseFrm.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCloseFrm.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCloseFrm.ButtonText = "取消[Esc]";
            this.btnCloseFrm.buttonValue = null;
            this.btnCloseFrm.CornerRadius = 8;
            this.btnCloseFrm.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCloseFrm.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseFrm.Grp = 2;
            this.btnCloseFrm.Location = new System.Drawing.Point(505, 9);
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new System.Drawing.Size(90, 41);
            this.btnCloseFrm.TabIndex = 92;
            this.btnCloseFrm.TabStop = false;
            this.btnCloseFrm.Tag = "";
            this.btnCloseFrm.Text = "00";
            this.btnCloseFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseFrm.UseVisualStyleBackColor = true;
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
            this.btnOk.Location = new System.Drawing.Point(374, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 41);
            this.btnOk.TabIndex = 93;
            this.btnOk.TabStop = false;
            this.btnOk.Tag = "";
            this.btnOk.Text = "00";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.pnlop);
            this.pnlTop.Controls.Add(this.labelEx1);
            this.pnlTop.Controls.Add(this.panelEx4);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(2, 49);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(654, 67);
            this.pnlTop.TabIndex = 98;
            // 
            // pnlop
            // 
            this.pnlop.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlop.Controls.Add(this.btnCancleVip);
            this.pnlop.Controls.Add(this.btnQuery);
            this.pnlop.Location = new System.Drawing.Point(404, 10);
            this.pnlop.Name = "pnlop";
            this.pnlop.Size = new System.Drawing.Size(203, 47);
            this.pnlop.TabIndex = 99;
            // 
            // btnCancleVip
            // 
            this.btnCancleVip.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCancleVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancleVip.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCancleVip.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancleVip.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancleVip.ButtonText = "取消会员";
            this.btnCancleVip.buttonValue = null;
            this.btnCancleVip.CornerRadius = 8;
            this.btnCancleVip.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancleVip.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancleVip.Grp = 2;
            this.btnCancleVip.Location = new System.Drawing.Point(112, 5);
            this.btnCancleVip.Name = "btnCancleVip";
            this.btnCancleVip.Size = new System.Drawing.Size(82, 40);
            this.btnCancleVip.TabIndex = 94;
            this.btnCancleVip.TabStop = false;
            this.btnCancleVip.Tag = "";
            this.btnCancleVip.Text = "00";
            this.btnCancleVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancleVip.UseVisualStyleBackColor = true;
            this.btnCancleVip.Click += new System.EventHandler(this.btnCancleVip_Click);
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
            this.btnQuery.Location = new System.Drawing.Point(3, 5);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(82, 40);
            this.btnQuery.TabIndex = 93;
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
            this.labelEx1.Location = new System.Drawing.Point(7, 26);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(113, 20);
            this.labelEx1.TabIndex = 98;
            this.labelEx1.Text = "会员号/手机号：";
            // 
            // panelEx4
            // 
            this.panelEx4.BackColor = System.Drawing.Color.White;
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Controls.Add(this.txtInput);
            this.panelEx4.Location = new System.Drawing.Point(121, 15);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(260, 42);
            this.panelEx4.TabIndex = 97;
            // 
            // txtInput
            // 
            this.txtInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInput.EnterToTab = false;
            this.txtInput.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInput.Location = new System.Drawing.Point(11, 8);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(235, 26);
            this.txtInput.TabIndex = 5;
            this.txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
            // 
            // pnlFIll
            // 
            this.pnlFIll.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlFIll.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlFIll.Controls.Add(this.pnlVipInfo);
            this.pnlFIll.Controls.Add(this.pnlKeyboard);
            this.pnlFIll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFIll.Location = new System.Drawing.Point(2, 116);
            this.pnlFIll.Name = "pnlFIll";
            this.pnlFIll.Size = new System.Drawing.Size(654, 289);
            this.pnlFIll.TabIndex = 99;
            // 
            // pnlVipInfo
            // 
            this.pnlVipInfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlVipInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlVipInfo.Controls.Add(this.txtVipStatus);
            this.pnlVipInfo.Controls.Add(this.textBoxEx2);
            this.pnlVipInfo.Controls.Add(this.labelEx3);
            this.pnlVipInfo.Controls.Add(this.txtVipLeastamt);
            this.pnlVipInfo.Controls.Add(this.textBoxEx5);
            this.pnlVipInfo.Controls.Add(this.txtVipSpareamt);
            this.pnlVipInfo.Controls.Add(this.textBoxEx14);
            this.pnlVipInfo.Controls.Add(this.txtVipIntegral);
            this.pnlVipInfo.Controls.Add(this.textBoxEx15);
            this.pnlVipInfo.Controls.Add(this.labelEx2);
            this.pnlVipInfo.Controls.Add(this.txtVipTel);
            this.pnlVipInfo.Controls.Add(this.textBoxEx3);
            this.pnlVipInfo.Controls.Add(this.txtVipName);
            this.pnlVipInfo.Controls.Add(this.textBoxEx18);
            this.pnlVipInfo.Controls.Add(this.txtVipCardNo);
            this.pnlVipInfo.Controls.Add(this.textBoxEx8);
            this.pnlVipInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVipInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlVipInfo.Name = "pnlVipInfo";
            this.pnlVipInfo.Size = new System.Drawing.Size(322, 289);
            this.pnlVipInfo.TabIndex = 1;
            // 
            // txtVipStatus
            // 
            this.txtVipStatus.BackColor = System.Drawing.Color.White;
            this.txtVipStatus.Enabled = false;
            this.txtVipStatus.EnterToTab = false;
            this.txtVipStatus.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipStatus.Location = new System.Drawing.Point(94, 225);
            this.txtVipStatus.Name = "txtVipStatus";
            this.txtVipStatus.ReadOnly = true;
            this.txtVipStatus.Size = new System.Drawing.Size(201, 26);
            this.txtVipStatus.TabIndex = 109;
            this.txtVipStatus.TabStop = false;
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.BackColor = System.Drawing.Color.White;
            this.textBoxEx2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx2.EnterToTab = false;
            this.textBoxEx2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx2.Location = new System.Drawing.Point(22, 229);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.ReadOnly = true;
            this.textBoxEx2.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx2.TabIndex = 108;
            this.textBoxEx2.Text = "会员状态";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(6, 213);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(293, 12);
            this.labelEx3.TabIndex = 107;
            this.labelEx3.Text = "------------------------------------------------";
            // 
            // txtVipLeastamt
            // 
            this.txtVipLeastamt.BackColor = System.Drawing.Color.White;
            this.txtVipLeastamt.Enabled = false;
            this.txtVipLeastamt.EnterToTab = false;
            this.txtVipLeastamt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipLeastamt.Location = new System.Drawing.Point(94, 184);
            this.txtVipLeastamt.Name = "txtVipLeastamt";
            this.txtVipLeastamt.ReadOnly = true;
            this.txtVipLeastamt.Size = new System.Drawing.Size(201, 26);
            this.txtVipLeastamt.TabIndex = 106;
            this.txtVipLeastamt.TabStop = false;
            this.txtVipLeastamt.Text = "0.00";
            this.txtVipLeastamt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxEx5
            // 
            this.textBoxEx5.BackColor = System.Drawing.Color.White;
            this.textBoxEx5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx5.EnterToTab = false;
            this.textBoxEx5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx5.Location = new System.Drawing.Point(22, 188);
            this.textBoxEx5.Name = "textBoxEx5";
            this.textBoxEx5.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx5.TabIndex = 105;
            this.textBoxEx5.Text = "保底金额";
            // 
            // txtVipSpareamt
            // 
            this.txtVipSpareamt.BackColor = System.Drawing.Color.White;
            this.txtVipSpareamt.Enabled = false;
            this.txtVipSpareamt.EnterToTab = false;
            this.txtVipSpareamt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipSpareamt.Location = new System.Drawing.Point(94, 152);
            this.txtVipSpareamt.Name = "txtVipSpareamt";
            this.txtVipSpareamt.ReadOnly = true;
            this.txtVipSpareamt.Size = new System.Drawing.Size(201, 26);
            this.txtVipSpareamt.TabIndex = 104;
            this.txtVipSpareamt.TabStop = false;
            this.txtVipSpareamt.Text = "0.00";
            this.txtVipSpareamt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxEx14
            // 
            this.textBoxEx14.BackColor = System.Drawing.Color.White;
            this.textBoxEx14.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx14.EnterToTab = false;
            this.textBoxEx14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx14.Location = new System.Drawing.Point(22, 156);
            this.textBoxEx14.Name = "textBoxEx14";
            this.textBoxEx14.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx14.TabIndex = 103;
            this.textBoxEx14.Text = "当前余额";
            // 
            // txtVipIntegral
            // 
            this.txtVipIntegral.BackColor = System.Drawing.Color.White;
            this.txtVipIntegral.Enabled = false;
            this.txtVipIntegral.EnterToTab = false;
            this.txtVipIntegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipIntegral.Location = new System.Drawing.Point(94, 120);
            this.txtVipIntegral.Name = "txtVipIntegral";
            this.txtVipIntegral.ReadOnly = true;
            this.txtVipIntegral.Size = new System.Drawing.Size(201, 26);
            this.txtVipIntegral.TabIndex = 102;
            this.txtVipIntegral.TabStop = false;
            this.txtVipIntegral.Text = "0.00";
            this.txtVipIntegral.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxEx15
            // 
            this.textBoxEx15.BackColor = System.Drawing.Color.White;
            this.textBoxEx15.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx15.EnterToTab = false;
            this.textBoxEx15.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx15.Location = new System.Drawing.Point(22, 123);
            this.textBoxEx15.Name = "textBoxEx15";
            this.textBoxEx15.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx15.TabIndex = 101;
            this.textBoxEx15.Text = "会员积分";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Location = new System.Drawing.Point(9, 108);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(293, 12);
            this.labelEx2.TabIndex = 100;
            this.labelEx2.Text = "------------------------------------------------";
            // 
            // txtVipTel
            // 
            this.txtVipTel.BackColor = System.Drawing.Color.White;
            this.txtVipTel.EnterToTab = false;
            this.txtVipTel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipTel.Location = new System.Drawing.Point(94, 79);
            this.txtVipTel.Name = "txtVipTel";
            this.txtVipTel.ReadOnly = true;
            this.txtVipTel.Size = new System.Drawing.Size(201, 26);
            this.txtVipTel.TabIndex = 99;
            this.txtVipTel.TabStop = false;
            // 
            // textBoxEx3
            // 
            this.textBoxEx3.BackColor = System.Drawing.Color.White;
            this.textBoxEx3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx3.EnterToTab = false;
            this.textBoxEx3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx3.Location = new System.Drawing.Point(22, 83);
            this.textBoxEx3.Name = "textBoxEx3";
            this.textBoxEx3.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx3.TabIndex = 98;
            this.textBoxEx3.Text = "电话号码";
            // 
            // txtVipName
            // 
            this.txtVipName.BackColor = System.Drawing.Color.White;
            this.txtVipName.EnterToTab = false;
            this.txtVipName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipName.Location = new System.Drawing.Point(94, 48);
            this.txtVipName.Name = "txtVipName";
            this.txtVipName.ReadOnly = true;
            this.txtVipName.Size = new System.Drawing.Size(201, 26);
            this.txtVipName.TabIndex = 97;
            this.txtVipName.TabStop = false;
            // 
            // textBoxEx18
            // 
            this.textBoxEx18.BackColor = System.Drawing.Color.White;
            this.textBoxEx18.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx18.EnterToTab = false;
            this.textBoxEx18.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx18.Location = new System.Drawing.Point(22, 52);
            this.textBoxEx18.Name = "textBoxEx18";
            this.textBoxEx18.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx18.TabIndex = 96;
            this.textBoxEx18.Text = "会员名称";
            // 
            // txtVipCardNo
            // 
            this.txtVipCardNo.BackColor = System.Drawing.Color.White;
            this.txtVipCardNo.Enabled = false;
            this.txtVipCardNo.EnterToTab = false;
            this.txtVipCardNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipCardNo.Location = new System.Drawing.Point(94, 17);
            this.txtVipCardNo.Name = "txtVipCardNo";
            this.txtVipCardNo.ReadOnly = true;
            this.txtVipCardNo.Size = new System.Drawing.Size(201, 26);
            this.txtVipCardNo.TabIndex = 95;
            this.txtVipCardNo.TabStop = false;
            // 
            // textBoxEx8
            // 
            this.textBoxEx8.BackColor = System.Drawing.Color.White;
            this.textBoxEx8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEx8.EnterToTab = false;
            this.textBoxEx8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEx8.Location = new System.Drawing.Point(22, 21);
            this.textBoxEx8.Name = "textBoxEx8";
            this.textBoxEx8.ReadOnly = true;
            this.textBoxEx8.Size = new System.Drawing.Size(69, 19);
            this.textBoxEx8.TabIndex = 94;
            this.textBoxEx8.Text = "会员卡号";
            // 
            // pnlKeyboard
            // 
            this.pnlKeyboard.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlKeyboard.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlKeyboard.Controls.Add(this.buttonEx3);
            this.pnlKeyboard.Controls.Add(this.buttonEx15);
            this.pnlKeyboard.Controls.Add(this.btnex0);
            this.pnlKeyboard.Controls.Add(this.btnex3);
            this.pnlKeyboard.Controls.Add(this.btnex1);
            this.pnlKeyboard.Controls.Add(this.btnex2);
            this.pnlKeyboard.Controls.Add(this.btnex4);
            this.pnlKeyboard.Controls.Add(this.btnex6);
            this.pnlKeyboard.Controls.Add(this.btnex5);
            this.pnlKeyboard.Controls.Add(this.btnexdel);
            this.pnlKeyboard.Controls.Add(this.btnexClear);
            this.pnlKeyboard.Controls.Add(this.btnex7);
            this.pnlKeyboard.Controls.Add(this.btnex8);
            this.pnlKeyboard.Controls.Add(this.btnex9);
            this.pnlKeyboard.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlKeyboard.Location = new System.Drawing.Point(322, 0);
            this.pnlKeyboard.Name = "pnlKeyboard";
            this.pnlKeyboard.Size = new System.Drawing.Size(332, 289);
            this.pnlKeyboard.TabIndex = 0;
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
            this.buttonEx3.Location = new System.Drawing.Point(234, 144);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(80, 132);
            this.buttonEx3.TabIndex = 104;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.Tag = "enter";
            this.buttonEx3.Text = ".";
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = true;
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
            this.buttonEx15.Location = new System.Drawing.Point(162, 213);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(64, 63);
            this.buttonEx15.TabIndex = 103;
            this.buttonEx15.TabStop = false;
            this.buttonEx15.Tag = "0";
            this.buttonEx15.Text = ".";
            this.buttonEx15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx15.UseVisualStyleBackColor = true;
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
            this.btnex0.Location = new System.Drawing.Point(18, 213);
            this.btnex0.Name = "btnex0";
            this.btnex0.Size = new System.Drawing.Size(136, 63);
            this.btnex0.TabIndex = 102;
            this.btnex0.TabStop = false;
            this.btnex0.Tag = "00";
            this.btnex0.Text = "0";
            this.btnex0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex0.UseVisualStyleBackColor = true;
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
            this.btnex3.Location = new System.Drawing.Point(162, 144);
            this.btnex3.Name = "btnex3";
            this.btnex3.Size = new System.Drawing.Size(64, 63);
            this.btnex3.TabIndex = 101;
            this.btnex3.TabStop = false;
            this.btnex3.Tag = "3";
            this.btnex3.Text = "3";
            this.btnex3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex3.UseVisualStyleBackColor = true;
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
            this.btnex1.Location = new System.Drawing.Point(18, 144);
            this.btnex1.Name = "btnex1";
            this.btnex1.Size = new System.Drawing.Size(64, 63);
            this.btnex1.TabIndex = 99;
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
            this.btnex2.Location = new System.Drawing.Point(90, 144);
            this.btnex2.Name = "btnex2";
            this.btnex2.Size = new System.Drawing.Size(64, 63);
            this.btnex2.TabIndex = 100;
            this.btnex2.TabStop = false;
            this.btnex2.Tag = "2";
            this.btnex2.Text = "2";
            this.btnex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex2.UseVisualStyleBackColor = true;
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
            this.btnex4.Location = new System.Drawing.Point(18, 75);
            this.btnex4.Name = "btnex4";
            this.btnex4.Size = new System.Drawing.Size(64, 63);
            this.btnex4.TabIndex = 95;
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
            this.btnex6.Location = new System.Drawing.Point(162, 75);
            this.btnex6.Name = "btnex6";
            this.btnex6.Size = new System.Drawing.Size(64, 63);
            this.btnex6.TabIndex = 97;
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
            this.btnex5.Location = new System.Drawing.Point(90, 75);
            this.btnex5.Name = "btnex5";
            this.btnex5.Size = new System.Drawing.Size(64, 63);
            this.btnex5.TabIndex = 96;
            this.btnex5.TabStop = false;
            this.btnex5.Tag = "5";
            this.btnex5.Text = "5";
            this.btnex5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex5.UseVisualStyleBackColor = true;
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
            this.btnexdel.Location = new System.Drawing.Point(234, 75);
            this.btnexdel.Name = "btnexdel";
            this.btnexdel.Size = new System.Drawing.Size(80, 63);
            this.btnexdel.TabIndex = 98;
            this.btnexdel.TabStop = false;
            this.btnexdel.Tag = "del";
            this.btnexdel.Text = "←";
            this.btnexdel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexdel.UseVisualStyleBackColor = true;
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
            this.btnexClear.Location = new System.Drawing.Point(234, 6);
            this.btnexClear.Name = "btnexClear";
            this.btnexClear.Size = new System.Drawing.Size(80, 63);
            this.btnexClear.TabIndex = 94;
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
            this.btnex7.Location = new System.Drawing.Point(18, 6);
            this.btnex7.Name = "btnex7";
            this.btnex7.Size = new System.Drawing.Size(64, 63);
            this.btnex7.TabIndex = 91;
            this.btnex7.TabStop = false;
            this.btnex7.Tag = "7";
            this.btnex7.Text = "7";
            this.btnex7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex7.UseVisualStyleBackColor = true;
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
            this.btnex8.Location = new System.Drawing.Point(90, 6);
            this.btnex8.Name = "btnex8";
            this.btnex8.Size = new System.Drawing.Size(64, 63);
            this.btnex8.TabIndex = 92;
            this.btnex8.TabStop = false;
            this.btnex8.Tag = "8";
            this.btnex8.Text = "8";
            this.btnex8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex8.UseVisualStyleBackColor = true;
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
            this.btnex9.Location = new System.Drawing.Point(162, 6);
            this.btnex9.Name = "btnex9";
            this.btnex9.Size = new System.Drawing.Size(64, 63);
            this.btnex9.TabIndex = 93;
            this.btnex9.TabStop = false;
            this.btnex9.Tag = "9";
            this.btnex9.Text = "9";
            this.btnex9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex9.UseVisualStyleBackColor = true;
            // 
            // FrmZDVipInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 468);
            this.Controls.Add(this.pnlFIll);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "FrmZDVipInfo";
            this.Text = "智鼎会员";
            this.Load += new System.EventHandler(this.FrmZDVipInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmZDVipInfo_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.pnlTop, 0);
            this.Controls.SetChildIndex(this.pnlFIll, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancleVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.pnlFIll.ResumeLayout(false);
            this.pnlVipInfo.ResumeLayout(false);
            this.pnlVipInfo.PerformLayout();
            this.pnlKeyboard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexdel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex9)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlBottom;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseFrm;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.PanelEx pnlTop;
        private MILELOR.Food.ControlEx.PanelEx pnlop;
        private MILELOR.Food.ControlEx.ButtonEx btnCancleVip;
        private MILELOR.Food.ControlEx.ButtonEx btnQuery;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.TextBoxEx txtInput;
        private MILELOR.Food.ControlEx.PanelEx pnlFIll;
        private MILELOR.Food.ControlEx.PanelEx pnlKeyboard;
        private MILELOR.Food.ControlEx.PanelEx pnlVipInfo;
        private MILELOR.Food.ControlEx.ButtonEx btnexClear;
        private MILELOR.Food.ControlEx.ButtonEx btnex7;
        private MILELOR.Food.ControlEx.ButtonEx btnex8;
        private MILELOR.Food.ControlEx.ButtonEx btnex9;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx8;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipCardNo;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx18;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipName;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx3;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipTel;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx15;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipIntegral;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx14;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipSpareamt;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx5;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipLeastamt;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.TextBoxEx textBoxEx2;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipStatus;
        private MILELOR.Food.ControlEx.ButtonEx btnex4;
        private MILELOR.Food.ControlEx.ButtonEx btnex6;
        private MILELOR.Food.ControlEx.ButtonEx btnex5;
        private MILELOR.Food.ControlEx.ButtonEx btnexdel;
        private MILELOR.Food.ControlEx.ButtonEx btnex3;
        private MILELOR.Food.ControlEx.ButtonEx btnex1;
        private MILELOR.Food.ControlEx.ButtonEx btnex2;
        private MILELOR.Food.ControlEx.ButtonEx btnex0;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx15;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.POS.Helper.AutoCompleteBox autoCompleteBox1;
    }
}
