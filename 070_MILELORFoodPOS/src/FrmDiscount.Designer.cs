namespace MILELOR.Food.POS
{
    partial class FrmDiscount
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCanceDisc = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPreset = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnMoney = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnProportion = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDisMoney = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnexEse = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexClear = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexdel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtDisMoney = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlDisRate = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlDisAmt = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnex7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex00 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx15 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.trmNum = new System.Windows.Forms.Timer(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCanceDisc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPreset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoney)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProportion)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexdel)).BeginInit();
            this.panelEx4.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.pnlDisAmt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnex7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex4)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(518, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(482, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "单品折扣";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnProportion);
            this.panelEx1.Controls.Add(this.btnCanceDisc);
            this.panelEx1.Controls.Add(this.btnPreset);
            this.panelEx1.Controls.Add(this.btnMoney);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(518, 464);
            this.panelEx1.TabIndex = 1;
            // 
            // btnCanceDisc
            // 
            this.btnCanceDisc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCanceDisc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCanceDisc.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.LightOrange;
            this.btnCanceDisc.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCanceDisc.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCanceDisc.ButtonText = "取消折扣";
            this.btnCanceDisc.buttonValue = null;
            this.btnCanceDisc.CornerRadius = 8;
            this.btnCanceDisc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCanceDisc.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnCanceDisc.Grp = 2;
            this.btnCanceDisc.Location = new System.Drawing.Point(363, 12);
            this.btnCanceDisc.Name = "btnCanceDisc";
            this.btnCanceDisc.Size = new System.Drawing.Size(123, 62);
            this.btnCanceDisc.TabIndex = 75;
            this.btnCanceDisc.TabStop = false;
            this.btnCanceDisc.Tag = "7";
            this.btnCanceDisc.Text = "预设折扣";
            this.btnCanceDisc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCanceDisc.UseVisualStyleBackColor = false;
            this.btnCanceDisc.Click += new System.EventHandler(this.btnCanceDisc_Click);
            // 
            // btnPreset
            // 
            this.btnPreset.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnPreset.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPreset.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPreset.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPreset.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPreset.ButtonText = "预设折扣";
            this.btnPreset.buttonValue = null;
            this.btnPreset.CornerRadius = 8;
            this.btnPreset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPreset.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnPreset.Grp = 2;
            this.btnPreset.Location = new System.Drawing.Point(206, 12);
            this.btnPreset.Name = "btnPreset";
            this.btnPreset.Size = new System.Drawing.Size(123, 62);
            this.btnPreset.TabIndex = 65;
            this.btnPreset.TabStop = false;
            this.btnPreset.Tag = "7";
            this.btnPreset.Text = "预设折扣";
            this.btnPreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPreset.UseVisualStyleBackColor = false;
            this.btnPreset.Click += new System.EventHandler(this.btnPreset_Click);
            // 
            // btnMoney
            // 
            this.btnMoney.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnMoney.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMoney.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnMoney.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnMoney.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnMoney.ButtonText = "折扣到金额";
            this.btnMoney.buttonValue = null;
            this.btnMoney.CornerRadius = 8;
            this.btnMoney.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMoney.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnMoney.Grp = 2;
            this.btnMoney.Location = new System.Drawing.Point(134, 12);
            this.btnMoney.Name = "btnMoney";
            this.btnMoney.Size = new System.Drawing.Size(123, 62);
            this.btnMoney.TabIndex = 64;
            this.btnMoney.TabStop = false;
            this.btnMoney.Tag = "7";
            this.btnMoney.Text = "折扣到金额";
            this.btnMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMoney.UseVisualStyleBackColor = false;
            this.btnMoney.Visible = false;
            this.btnMoney.Click += new System.EventHandler(this.btnMoney_Click);
            // 
            // btnProportion
            // 
            this.btnProportion.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnProportion.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnProportion.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnProportion.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnProportion.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnProportion.ButtonText = "折扣比例";
            this.btnProportion.buttonValue = null;
            this.btnProportion.CornerRadius = 8;
            this.btnProportion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnProportion.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnProportion.Grp = 2;
            this.btnProportion.Location = new System.Drawing.Point(45, 12);
            this.btnProportion.Name = "btnProportion";
            this.btnProportion.Size = new System.Drawing.Size(123, 62);
            this.btnProportion.TabIndex = 63;
            this.btnProportion.TabStop = false;
            this.btnProportion.Tag = "7";
            this.btnProportion.Text = "折扣比例";
            this.btnProportion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnProportion.UseVisualStyleBackColor = false;
            this.btnProportion.Click += new System.EventHandler(this.btnProportion_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(193)))), ((int)(((byte)(198)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Controls.Add(this.btnDisMoney);
            this.panelEx3.Controls.Add(this.btnexEse);
            this.panelEx3.Controls.Add(this.btnexOk);
            this.panelEx3.Controls.Add(this.btnexClear);
            this.panelEx3.Controls.Add(this.btnexdel);
            this.panelEx3.Controls.Add(this.panelEx4);
            this.panelEx3.Controls.Add(this.panelEx5);
            this.panelEx3.Controls.Add(this.pnlDisRate);
            this.panelEx3.Controls.Add(this.pnlDisAmt);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Location = new System.Drawing.Point(0, 84);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(518, 380);
            this.panelEx3.TabIndex = 74;
            // 
            // btnDisMoney
            // 
            this.btnDisMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisMoney.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnDisMoney.BorderColor = System.Drawing.Color.Transparent;
            this.btnDisMoney.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDisMoney.ButtonText = "";
            this.btnDisMoney.CornerRadius = 8;
            this.btnDisMoney.FontColor = System.Drawing.Color.Transparent;
            this.btnDisMoney.ForeColor = System.Drawing.Color.Transparent;
            this.btnDisMoney.GotColor = System.Drawing.Color.Transparent;
            this.btnDisMoney.Grp = 1;
            this.btnDisMoney.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnDisMoney.Location = new System.Drawing.Point(461, 13);
            this.btnDisMoney.LostColor = System.Drawing.Color.Transparent;
            this.btnDisMoney.Name = "btnDisMoney";
            this.btnDisMoney.Size = new System.Drawing.Size(34, 33);
            this.btnDisMoney.TabIndex = 229;
            this.btnDisMoney.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnDisMoney.Click += new System.EventHandler(this.btnDisMoney_Click);
            // 
            // btnexEse
            // 
            this.btnexEse.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnexEse.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexEse.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.LightOrange;
            this.btnexEse.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnexEse.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnexEse.ButtonText = "取 消";
            this.btnexEse.buttonValue = null;
            this.btnexEse.CornerRadius = 8;
            this.btnexEse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnexEse.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnexEse.Grp = 2;
            this.btnexEse.Location = new System.Drawing.Point(397, 208);
            this.btnexEse.Name = "btnexEse";
            this.btnexEse.Size = new System.Drawing.Size(98, 65);
            this.btnexEse.TabIndex = 126;
            this.btnexEse.TabStop = false;
            this.btnexEse.Tag = "cancel";
            this.btnexEse.Text = "取消";
            this.btnexEse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexEse.UseVisualStyleBackColor = true;
            this.btnexEse.Click += new System.EventHandler(this.btnexEse_Click);
            // 
            // btnexOk
            // 
            this.btnexOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnexOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnexOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnexOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnexOk.ButtonText = "确 定";
            this.btnexOk.buttonValue = null;
            this.btnexOk.CornerRadius = 8;
            this.btnexOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnexOk.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnexOk.Grp = 2;
            this.btnexOk.Location = new System.Drawing.Point(397, 283);
            this.btnexOk.Name = "btnexOk";
            this.btnexOk.Size = new System.Drawing.Size(98, 65);
            this.btnexOk.TabIndex = 125;
            this.btnexOk.TabStop = false;
            this.btnexOk.Tag = "enter";
            this.btnexOk.Text = "确定";
            this.btnexOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexOk.UseVisualStyleBackColor = true;
            this.btnexOk.Click += new System.EventHandler(this.btnexOk_Click);
            // 
            // btnexClear
            // 
            this.btnexClear.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnexClear.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexClear.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnexClear.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnexClear.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnexClear.ButtonText = "清 除";
            this.btnexClear.buttonValue = null;
            this.btnexClear.CornerRadius = 8;
            this.btnexClear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnexClear.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnexClear.Grp = 2;
            this.btnexClear.Location = new System.Drawing.Point(397, 133);
            this.btnexClear.Name = "btnexClear";
            this.btnexClear.Size = new System.Drawing.Size(98, 65);
            this.btnexClear.TabIndex = 123;
            this.btnexClear.TabStop = false;
            this.btnexClear.Tag = "clear";
            this.btnexClear.Text = "清除";
            this.btnexClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexClear.UseVisualStyleBackColor = true;
            this.btnexClear.Click += new System.EventHandler(this.btnexClear_Click);
            // 
            // btnexdel
            // 
            this.btnexdel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnexdel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnexdel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnexdel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnexdel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnexdel.ButtonText = "←";
            this.btnexdel.buttonValue = null;
            this.btnexdel.CornerRadius = 8;
            this.btnexdel.ForeColor = System.Drawing.Color.Black;
            this.btnexdel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnexdel.Grp = 2;
            this.btnexdel.Location = new System.Drawing.Point(397, 58);
            this.btnexdel.Name = "btnexdel";
            this.btnexdel.Size = new System.Drawing.Size(98, 65);
            this.btnexdel.TabIndex = 121;
            this.btnexdel.TabStop = false;
            this.btnexdel.Tag = "del";
            this.btnexdel.Text = "←";
            this.btnexdel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexdel.UseVisualStyleBackColor = true;
            this.btnexdel.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // panelEx4
            // 
            this.panelEx4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(229)))));
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.txtDisMoney);
            this.panelEx4.Location = new System.Drawing.Point(284, 11);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(174, 36);
            this.panelEx4.TabIndex = 71;
            // 
            // txtDisMoney
            // 
            this.txtDisMoney.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtDisMoney.EnterToTab = false;
            this.txtDisMoney.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDisMoney.Location = new System.Drawing.Point(-2, 1);
            this.txtDisMoney.Multiline = true;
            this.txtDisMoney.Name = "txtDisMoney";
            this.txtDisMoney.Size = new System.Drawing.Size(171, 32);
            this.txtDisMoney.TabIndex = 2;
            this.txtDisMoney.Text = "0.00";
            this.txtDisMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDisMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisMoney_KeyPress);
            // 
            // panelEx5
            // 
            this.panelEx5.BackColor = System.Drawing.Color.White;
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.labelEx1);
            this.panelEx5.Location = new System.Drawing.Point(34, 11);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(223, 36);
            this.panelEx5.TabIndex = 70;
            // 
            // labelEx1
            // 
            this.labelEx1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(8, 10);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(204, 16);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "请输入折扣百分比（%）：";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlDisRate
            // 
            this.pnlDisRate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDisRate.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDisRate.Location = new System.Drawing.Point(21, 106);
            this.pnlDisRate.Name = "pnlDisRate";
            this.pnlDisRate.Size = new System.Drawing.Size(366, 209);
            this.pnlDisRate.TabIndex = 75;
            // 
            // pnlDisAmt
            // 
            this.pnlDisAmt.BackColor = System.Drawing.Color.White;
            this.pnlDisAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDisAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDisAmt.Controls.Add(this.btnex7);
            this.pnlDisAmt.Controls.Add(this.btnex0);
            this.pnlDisAmt.Controls.Add(this.btnex00);
            this.pnlDisAmt.Controls.Add(this.btnex2);
            this.pnlDisAmt.Controls.Add(this.btnex1);
            this.pnlDisAmt.Controls.Add(this.btnex9);
            this.pnlDisAmt.Controls.Add(this.buttonEx15);
            this.pnlDisAmt.Controls.Add(this.btnex5);
            this.pnlDisAmt.Controls.Add(this.btnex8);
            this.pnlDisAmt.Controls.Add(this.btnex6);
            this.pnlDisAmt.Controls.Add(this.btnex3);
            this.pnlDisAmt.Controls.Add(this.btnex4);
            this.pnlDisAmt.Location = new System.Drawing.Point(22, 51);
            this.pnlDisAmt.Name = "pnlDisAmt";
            this.pnlDisAmt.Size = new System.Drawing.Size(369, 311);
            this.pnlDisAmt.TabIndex = 127;
            // 
            // btnex7
            // 
            this.btnex7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex7.ButtonText = "7";
            this.btnex7.buttonValue = null;
            this.btnex7.CornerRadius = 8;
            this.btnex7.ForeColor = System.Drawing.Color.Black;
            this.btnex7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex7.Grp = 2;
            this.btnex7.Location = new System.Drawing.Point(12, 7);
            this.btnex7.Name = "btnex7";
            this.btnex7.Size = new System.Drawing.Size(98, 65);
            this.btnex7.TabIndex = 111;
            this.btnex7.TabStop = false;
            this.btnex7.Tag = "7";
            this.btnex7.Text = "7";
            this.btnex7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex7.UseVisualStyleBackColor = true;
            this.btnex7.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // btnex0
            // 
            this.btnex0.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex0.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex0.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex0.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex0.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex0.ButtonText = "0";
            this.btnex0.buttonValue = null;
            this.btnex0.CornerRadius = 8;
            this.btnex0.ForeColor = System.Drawing.Color.Black;
            this.btnex0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex0.Grp = 2;
            this.btnex0.Location = new System.Drawing.Point(12, 232);
            this.btnex0.Name = "btnex0";
            this.btnex0.Size = new System.Drawing.Size(98, 65);
            this.btnex0.TabIndex = 120;
            this.btnex0.TabStop = false;
            this.btnex0.Tag = "0";
            this.btnex0.Text = "0";
            this.btnex0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex0.UseVisualStyleBackColor = true;
            this.btnex0.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // btnex00
            // 
            this.btnex00.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex00.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex00.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex00.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex00.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex00.ButtonText = "00";
            this.btnex00.buttonValue = null;
            this.btnex00.CornerRadius = 8;
            this.btnex00.ForeColor = System.Drawing.Color.Black;
            this.btnex00.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex00.Grp = 2;
            this.btnex00.Location = new System.Drawing.Point(262, 232);
            this.btnex00.Name = "btnex00";
            this.btnex00.Size = new System.Drawing.Size(98, 65);
            this.btnex00.TabIndex = 124;
            this.btnex00.TabStop = false;
            this.btnex00.Tag = "00";
            this.btnex00.Text = "00";
            this.btnex00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex00.UseVisualStyleBackColor = true;
            this.btnex00.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // btnex2
            // 
            this.btnex2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex2.ButtonText = "2";
            this.btnex2.buttonValue = null;
            this.btnex2.CornerRadius = 8;
            this.btnex2.ForeColor = System.Drawing.Color.Black;
            this.btnex2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex2.Grp = 2;
            this.btnex2.Location = new System.Drawing.Point(137, 157);
            this.btnex2.Name = "btnex2";
            this.btnex2.Size = new System.Drawing.Size(98, 65);
            this.btnex2.TabIndex = 118;
            this.btnex2.TabStop = false;
            this.btnex2.Tag = "2";
            this.btnex2.Text = "2";
            this.btnex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex2.UseVisualStyleBackColor = true;
            this.btnex2.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // btnex1
            // 
            this.btnex1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex1.ButtonText = "1";
            this.btnex1.buttonValue = null;
            this.btnex1.CornerRadius = 8;
            this.btnex1.ForeColor = System.Drawing.Color.Black;
            this.btnex1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex1.Grp = 2;
            this.btnex1.Location = new System.Drawing.Point(12, 157);
            this.btnex1.Name = "btnex1";
            this.btnex1.Size = new System.Drawing.Size(98, 65);
            this.btnex1.TabIndex = 117;
            this.btnex1.TabStop = false;
            this.btnex1.Tag = "1";
            this.btnex1.Text = "1";
            this.btnex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex1.UseVisualStyleBackColor = true;
            this.btnex1.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // btnex9
            // 
            this.btnex9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex9.ButtonText = "9";
            this.btnex9.buttonValue = null;
            this.btnex9.CornerRadius = 8;
            this.btnex9.ForeColor = System.Drawing.Color.Black;
            this.btnex9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex9.Grp = 2;
            this.btnex9.Location = new System.Drawing.Point(262, 7);
            this.btnex9.Name = "btnex9";
            this.btnex9.Size = new System.Drawing.Size(98, 65);
            this.btnex9.TabIndex = 113;
            this.btnex9.TabStop = false;
            this.btnex9.Tag = "9";
            this.btnex9.Text = "9";
            this.btnex9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex9.UseVisualStyleBackColor = true;
            this.btnex9.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // buttonEx15
            // 
            this.buttonEx15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx15.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx15.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx15.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx15.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx15.ButtonText = ".";
            this.buttonEx15.buttonValue = null;
            this.buttonEx15.CornerRadius = 8;
            this.buttonEx15.ForeColor = System.Drawing.Color.Black;
            this.buttonEx15.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.buttonEx15.Grp = 2;
            this.buttonEx15.Location = new System.Drawing.Point(137, 232);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(98, 65);
            this.buttonEx15.TabIndex = 122;
            this.buttonEx15.TabStop = false;
            this.buttonEx15.Tag = ".";
            this.buttonEx15.Text = ".";
            this.buttonEx15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx15.UseVisualStyleBackColor = true;
            this.buttonEx15.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // btnex5
            // 
            this.btnex5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex5.ButtonText = "5";
            this.btnex5.buttonValue = null;
            this.btnex5.CornerRadius = 8;
            this.btnex5.ForeColor = System.Drawing.Color.Black;
            this.btnex5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex5.Grp = 2;
            this.btnex5.Location = new System.Drawing.Point(137, 82);
            this.btnex5.Name = "btnex5";
            this.btnex5.Size = new System.Drawing.Size(98, 65);
            this.btnex5.TabIndex = 115;
            this.btnex5.TabStop = false;
            this.btnex5.Tag = "5";
            this.btnex5.Text = "5";
            this.btnex5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex5.UseVisualStyleBackColor = true;
            this.btnex5.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // btnex8
            // 
            this.btnex8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex8.ButtonText = "8";
            this.btnex8.buttonValue = null;
            this.btnex8.CornerRadius = 8;
            this.btnex8.ForeColor = System.Drawing.Color.Black;
            this.btnex8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex8.Grp = 2;
            this.btnex8.Location = new System.Drawing.Point(137, 7);
            this.btnex8.Name = "btnex8";
            this.btnex8.Size = new System.Drawing.Size(98, 65);
            this.btnex8.TabIndex = 112;
            this.btnex8.TabStop = false;
            this.btnex8.Tag = "8";
            this.btnex8.Text = "8";
            this.btnex8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex8.UseVisualStyleBackColor = true;
            this.btnex8.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // btnex6
            // 
            this.btnex6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex6.ButtonText = "6";
            this.btnex6.buttonValue = null;
            this.btnex6.CornerRadius = 8;
            this.btnex6.ForeColor = System.Drawing.Color.Black;
            this.btnex6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex6.Grp = 2;
            this.btnex6.Location = new System.Drawing.Point(262, 82);
            this.btnex6.Name = "btnex6";
            this.btnex6.Size = new System.Drawing.Size(98, 65);
            this.btnex6.TabIndex = 116;
            this.btnex6.TabStop = false;
            this.btnex6.Tag = "6";
            this.btnex6.Text = "6";
            this.btnex6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex6.UseVisualStyleBackColor = true;
            this.btnex6.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // btnex3
            // 
            this.btnex3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex3.ButtonText = "3";
            this.btnex3.buttonValue = null;
            this.btnex3.CornerRadius = 8;
            this.btnex3.ForeColor = System.Drawing.Color.Black;
            this.btnex3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex3.Grp = 2;
            this.btnex3.Location = new System.Drawing.Point(262, 157);
            this.btnex3.Name = "btnex3";
            this.btnex3.Size = new System.Drawing.Size(98, 65);
            this.btnex3.TabIndex = 119;
            this.btnex3.TabStop = false;
            this.btnex3.Tag = "3";
            this.btnex3.Text = "3";
            this.btnex3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex3.UseVisualStyleBackColor = true;
            this.btnex3.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // btnex4
            // 
            this.btnex4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnex4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnex4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.btnex4.ButtonText = "4";
            this.btnex4.buttonValue = null;
            this.btnex4.CornerRadius = 8;
            this.btnex4.ForeColor = System.Drawing.Color.Black;
            this.btnex4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex4.Grp = 2;
            this.btnex4.Location = new System.Drawing.Point(12, 82);
            this.btnex4.Name = "btnex4";
            this.btnex4.Size = new System.Drawing.Size(98, 65);
            this.btnex4.TabIndex = 114;
            this.btnex4.TabStop = false;
            this.btnex4.Tag = "4";
            this.btnex4.Text = "4";
            this.btnex4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex4.UseVisualStyleBackColor = true;
            this.btnex4.Click += new System.EventHandler(this.btnex7_Click);
            // 
            // trmNum
            // 
            this.trmNum.Enabled = true;
            this.trmNum.Interval = 500;
            this.trmNum.Tick += new System.EventHandler(this.trmNum_Tick);
            // 
            // FrmDiscount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(522, 515);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmDiscount";
            this.Text = "品项折扣";
            this.Load += new System.EventHandler(this.FrmDiscount_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCanceDisc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPreset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoney)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProportion)).EndInit();
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexdel)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panelEx5.ResumeLayout(false);
            this.panelEx5.PerformLayout();
            this.pnlDisAmt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnex7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnPreset;
        private MILELOR.Food.ControlEx.ButtonEx btnMoney;
        private MILELOR.Food.ControlEx.ButtonEx btnProportion;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.TextBoxEx txtDisMoney;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx pnlDisRate;
        private MILELOR.Food.ControlEx.ButtonEx btnexEse;
        private MILELOR.Food.ControlEx.ButtonEx btnexOk;
        private MILELOR.Food.ControlEx.ButtonEx btnex00;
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
        private System.Windows.Forms.Timer trmNum;
        private MILELOR.Food.ControlEx.PanelEx pnlDisAmt;
        private MILELOR.Food.ControlEx.ButtonEx btnCanceDisc;
        private MILELOR.Food.ControlEx.ButtonForImage btnDisMoney;
    }
}
