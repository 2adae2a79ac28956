namespace MILELOR.Food.POS
{
    partial class FrmModifyScale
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmModifyScale));
            this.pnlNumKey = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblState = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.chkIsAutoEnter = new MILELOR.Food.ControlEx.BtnOnOff();
            this.label58 = new System.Windows.Forms.Label();
            this.pnlNumb = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblUnitNo = new System.Windows.Forms.Label();
            this.txtResult = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.buttonEx11 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx15 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx12 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnEnter = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlNumKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAutoEnter)).BeginInit();
            this.pnlNumb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(371, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(335, 0);
            this.btnClose.Click += new System.EventHandler(this.closeSerialPort);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "称重确认";
            // 
            // pnlNumKey
            // 
            this.pnlNumKey.BackColor = System.Drawing.Color.White;
            this.pnlNumKey.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlNumKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNumKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlNumKey.Controls.Add(this.label1);
            this.pnlNumKey.Controls.Add(this.lblState);
            this.pnlNumKey.Controls.Add(this.chkIsAutoEnter);
            this.pnlNumKey.Controls.Add(this.label58);
            this.pnlNumKey.Controls.Add(this.pnlNumb);
            this.pnlNumKey.Controls.Add(this.buttonEx11);
            this.pnlNumKey.Controls.Add(this.buttonEx15);
            this.pnlNumKey.Controls.Add(this.buttonEx9);
            this.pnlNumKey.Controls.Add(this.buttonEx6);
            this.pnlNumKey.Controls.Add(this.buttonEx3);
            this.pnlNumKey.Controls.Add(this.buttonEx8);
            this.pnlNumKey.Controls.Add(this.buttonEx12);
            this.pnlNumKey.Controls.Add(this.btnEnter);
            this.pnlNumKey.Controls.Add(this.btnCancel);
            this.pnlNumKey.Controls.Add(this.buttonEx10);
            this.pnlNumKey.Controls.Add(this.buttonEx7);
            this.pnlNumKey.Controls.Add(this.buttonEx5);
            this.pnlNumKey.Controls.Add(this.buttonEx4);
            this.pnlNumKey.Controls.Add(this.buttonEx2);
            this.pnlNumKey.Controls.Add(this.buttonEx1);
            this.pnlNumKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNumKey.Location = new System.Drawing.Point(2, 49);
            this.pnlNumKey.Name = "pnlNumKey";
            this.pnlNumKey.Size = new System.Drawing.Size(371, 439);
            this.pnlNumKey.TabIndex = 70;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label1.Location = new System.Drawing.Point(17, 401);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 21);
            this.label1.TabIndex = 103;
            this.label1.Text = "状态:";
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.BackColor = System.Drawing.Color.Transparent;
            this.lblState.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.lblState.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblState.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblState.Location = new System.Drawing.Point(69, 401);
            this.lblState.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(26, 21);
            this.lblState.TabIndex = 102;
            this.lblState.Text = "无";
            // 
            // chkIsAutoEnter
            // 
            this.chkIsAutoEnter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsAutoEnter.BackgroundImage")));
            this.chkIsAutoEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsAutoEnter.Checked = false;
            this.chkIsAutoEnter.Location = new System.Drawing.Point(288, 391);
            this.chkIsAutoEnter.Name = "chkIsAutoEnter";
            this.chkIsAutoEnter.sGotText = "是";
            this.chkIsAutoEnter.Size = new System.Drawing.Size(68, 35);
            this.chkIsAutoEnter.sLostText = "否";
            this.chkIsAutoEnter.TabIndex = 101;
            this.chkIsAutoEnter.TabStop = false;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label58.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label58.Location = new System.Drawing.Point(172, 402);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(110, 20);
            this.label58.TabIndex = 100;
            this.label58.Text = "稳定后自动确认:";
            // 
            // pnlNumb
            // 
            this.pnlNumb.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(221)))), ((int)(((byte)(178)))));
            this.pnlNumb.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlNumb.Controls.Add(this.lblUnitNo);
            this.pnlNumb.Controls.Add(this.txtResult);
            this.pnlNumb.Location = new System.Drawing.Point(19, 10);
            this.pnlNumb.Name = "pnlNumb";
            this.pnlNumb.Size = new System.Drawing.Size(336, 46);
            this.pnlNumb.TabIndex = 99;
            // 
            // lblUnitNo
            // 
            this.lblUnitNo.AutoSize = true;
            this.lblUnitNo.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.lblUnitNo.Location = new System.Drawing.Point(273, 7);
            this.lblUnitNo.Name = "lblUnitNo";
            this.lblUnitNo.Size = new System.Drawing.Size(43, 30);
            this.lblUnitNo.TabIndex = 2;
            this.lblUnitNo.Text = "KG";
            // 
            // txtResult
            // 
            this.txtResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtResult.EnterToTab = true;
            this.txtResult.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtResult.Location = new System.Drawing.Point(15, 9);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(248, 31);
            this.txtResult.TabIndex = 0;
            this.txtResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtResult_KeyDown);
            // 
            // buttonEx11
            // 
            this.buttonEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx11.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx11.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx11.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx11.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx11.ButtonText = "<-";
            this.buttonEx11.buttonValue = null;
            this.buttonEx11.CornerRadius = 8;
            this.buttonEx11.ForeColor = System.Drawing.Color.Black;
            this.buttonEx11.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx11.Grp = 2;
            this.buttonEx11.Location = new System.Drawing.Point(280, 69);
            this.buttonEx11.Name = "buttonEx11";
            this.buttonEx11.Size = new System.Drawing.Size(75, 75);
            this.buttonEx11.TabIndex = 98;
            this.buttonEx11.TabStop = false;
            this.buttonEx11.Tag = "del";
            this.buttonEx11.Text = "6";
            this.buttonEx11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx11.UseVisualStyleBackColor = true;
            // 
            // buttonEx15
            // 
            this.buttonEx15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx15.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx15.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx15.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx15.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx15.ButtonText = "00";
            this.buttonEx15.buttonValue = null;
            this.buttonEx15.CornerRadius = 8;
            this.buttonEx15.ForeColor = System.Drawing.Color.Black;
            this.buttonEx15.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx15.Grp = 2;
            this.buttonEx15.Location = new System.Drawing.Point(193, 309);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(75, 75);
            this.buttonEx15.TabIndex = 97;
            this.buttonEx15.TabStop = false;
            this.buttonEx15.Tag = "00";
            this.buttonEx15.Text = ".";
            this.buttonEx15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx15.UseVisualStyleBackColor = true;
            // 
            // buttonEx9
            // 
            this.buttonEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx9.ButtonText = "3";
            this.buttonEx9.buttonValue = null;
            this.buttonEx9.CornerRadius = 8;
            this.buttonEx9.ForeColor = System.Drawing.Color.Black;
            this.buttonEx9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx9.Grp = 2;
            this.buttonEx9.Location = new System.Drawing.Point(193, 229);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(75, 75);
            this.buttonEx9.TabIndex = 94;
            this.buttonEx9.TabStop = false;
            this.buttonEx9.Tag = "3";
            this.buttonEx9.Text = "3";
            this.buttonEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx9.UseVisualStyleBackColor = true;
            // 
            // buttonEx6
            // 
            this.buttonEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx6.ButtonText = "6";
            this.buttonEx6.buttonValue = null;
            this.buttonEx6.CornerRadius = 8;
            this.buttonEx6.ForeColor = System.Drawing.Color.Black;
            this.buttonEx6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx6.Grp = 2;
            this.buttonEx6.Location = new System.Drawing.Point(193, 149);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(75, 75);
            this.buttonEx6.TabIndex = 90;
            this.buttonEx6.TabStop = false;
            this.buttonEx6.Tag = "6";
            this.buttonEx6.Text = "6";
            this.buttonEx6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx6.UseVisualStyleBackColor = true;
            // 
            // buttonEx3
            // 
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx3.ButtonText = "9";
            this.buttonEx3.buttonValue = null;
            this.buttonEx3.CornerRadius = 8;
            this.buttonEx3.ForeColor = System.Drawing.Color.Black;
            this.buttonEx3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(193, 69);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(75, 75);
            this.buttonEx3.TabIndex = 86;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.Tag = "9";
            this.buttonEx3.Text = "9";
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = true;
            // 
            // buttonEx8
            // 
            this.buttonEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx8.ButtonText = "2";
            this.buttonEx8.buttonValue = null;
            this.buttonEx8.CornerRadius = 8;
            this.buttonEx8.ForeColor = System.Drawing.Color.Black;
            this.buttonEx8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx8.Grp = 2;
            this.buttonEx8.Location = new System.Drawing.Point(106, 229);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(75, 75);
            this.buttonEx8.TabIndex = 93;
            this.buttonEx8.TabStop = false;
            this.buttonEx8.Tag = "2";
            this.buttonEx8.Text = "2";
            this.buttonEx8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx8.UseVisualStyleBackColor = true;
            // 
            // buttonEx12
            // 
            this.buttonEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx12.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx12.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx12.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx12.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx12.ButtonText = ".";
            this.buttonEx12.buttonValue = null;
            this.buttonEx12.CornerRadius = 8;
            this.buttonEx12.ForeColor = System.Drawing.Color.Black;
            this.buttonEx12.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx12.Grp = 2;
            this.buttonEx12.Location = new System.Drawing.Point(106, 309);
            this.buttonEx12.Name = "buttonEx12";
            this.buttonEx12.Size = new System.Drawing.Size(75, 75);
            this.buttonEx12.TabIndex = 96;
            this.buttonEx12.TabStop = false;
            this.buttonEx12.Tag = ".";
            this.buttonEx12.Text = "←";
            this.buttonEx12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx12.UseVisualStyleBackColor = true;
            // 
            // btnEnter
            // 
            this.btnEnter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnEnter.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEnter.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.blue;
            this.btnEnter.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnEnter.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnEnter.ButtonText = "确 定";
            this.btnEnter.buttonValue = null;
            this.btnEnter.CornerRadius = 8;
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEnter.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnter.Grp = 2;
            this.btnEnter.Location = new System.Drawing.Point(280, 230);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(75, 154);
            this.btnEnter.TabIndex = 87;
            this.btnEnter.TabStop = false;
            this.btnEnter.Tag = "enter";
            this.btnEnter.Text = "开台";
            this.btnEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.orange;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancel.ButtonText = "取 消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(280, 149);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 75);
            this.btnCancel.TabIndex = 91;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "cancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // buttonEx10
            // 
            this.buttonEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx10.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx10.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx10.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx10.ButtonText = "0";
            this.buttonEx10.buttonValue = null;
            this.buttonEx10.CornerRadius = 8;
            this.buttonEx10.ForeColor = System.Drawing.Color.Black;
            this.buttonEx10.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx10.Grp = 2;
            this.buttonEx10.Location = new System.Drawing.Point(19, 309);
            this.buttonEx10.Name = "buttonEx10";
            this.buttonEx10.Size = new System.Drawing.Size(75, 75);
            this.buttonEx10.TabIndex = 95;
            this.buttonEx10.TabStop = false;
            this.buttonEx10.Tag = "0";
            this.buttonEx10.Text = "0";
            this.buttonEx10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx10.UseVisualStyleBackColor = true;
            // 
            // buttonEx7
            // 
            this.buttonEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx7.ButtonText = "1";
            this.buttonEx7.buttonValue = null;
            this.buttonEx7.CornerRadius = 8;
            this.buttonEx7.ForeColor = System.Drawing.Color.Black;
            this.buttonEx7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx7.Grp = 2;
            this.buttonEx7.Location = new System.Drawing.Point(19, 229);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(75, 75);
            this.buttonEx7.TabIndex = 92;
            this.buttonEx7.TabStop = false;
            this.buttonEx7.Tag = "1";
            this.buttonEx7.Text = "1";
            this.buttonEx7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx7.UseVisualStyleBackColor = true;
            // 
            // buttonEx5
            // 
            this.buttonEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx5.ButtonText = "5";
            this.buttonEx5.buttonValue = null;
            this.buttonEx5.CornerRadius = 8;
            this.buttonEx5.ForeColor = System.Drawing.Color.Black;
            this.buttonEx5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx5.Grp = 2;
            this.buttonEx5.Location = new System.Drawing.Point(106, 149);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(75, 75);
            this.buttonEx5.TabIndex = 89;
            this.buttonEx5.TabStop = false;
            this.buttonEx5.Tag = "5";
            this.buttonEx5.Text = "5";
            this.buttonEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx5.UseVisualStyleBackColor = true;
            // 
            // buttonEx4
            // 
            this.buttonEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx4.ButtonText = "4";
            this.buttonEx4.buttonValue = null;
            this.buttonEx4.CornerRadius = 8;
            this.buttonEx4.ForeColor = System.Drawing.Color.Black;
            this.buttonEx4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx4.Grp = 2;
            this.buttonEx4.Location = new System.Drawing.Point(19, 149);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(75, 75);
            this.buttonEx4.TabIndex = 88;
            this.buttonEx4.TabStop = false;
            this.buttonEx4.Tag = "4";
            this.buttonEx4.Text = "4";
            this.buttonEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx4.UseVisualStyleBackColor = true;
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx2.ButtonText = "8";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.Black;
            this.buttonEx2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(106, 69);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(75, 75);
            this.buttonEx2.TabIndex = 85;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.Tag = "8";
            this.buttonEx2.Text = "8";
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = true;
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.white;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx1.ButtonText = "7";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.Black;
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(19, 69);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(75, 75);
            this.buttonEx1.TabIndex = 84;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.Tag = "7";
            this.buttonEx1.Text = "7";
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = true;
            // 
            // FrmModifyScale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 490);
            this.Controls.Add(this.pnlNumKey);
            this.Name = "FrmModifyScale";
            this.Text = "称重确认";
            this.Load += new System.EventHandler(this.FrmNumKeys_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlNumKey, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlNumKey.ResumeLayout(false);
            this.pnlNumKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAutoEnter)).EndInit();
            this.pnlNumb.ResumeLayout(false);
            this.pnlNumb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// 设置状态
        /// </summary>
        private void tm()
        {
            this.lblState.Text = strstate;
            this.lblState.Update();
        }
        /// <summary>
        /// 设置结果
        /// </summary>
        private void tn()
        {
            this.txtResult.Text = deckg.ToString("0.000");
            this.txtResult.Update();
            if (isAutoEnter && bstate && deckg > 0m)
            {
                isContinue = false;
                this.btnEnter_Click(null, null);
            }
        }
        #endregion
        private MILELOR.Food.ControlEx.PanelEx pnlNumKey;
        private MILELOR.Food.ControlEx.PanelEx pnlNumb;
        private MILELOR.Food.ControlEx.TextBoxEx txtResult;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx11;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx15;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx9;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx6;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx8;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx12;
        private MILELOR.Food.ControlEx.ButtonEx btnEnter;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx10;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx7;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx5;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx4;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private System.Windows.Forms.Label lblUnitNo;
        private MILELOR.Food.ControlEx.BtnOnOff chkIsAutoEnter;
        public System.Windows.Forms.Label label58;
        public System.Windows.Forms.Label label1;
        private MILELOR.Food.ControlEx.LabelEx lblState;
    }
}
