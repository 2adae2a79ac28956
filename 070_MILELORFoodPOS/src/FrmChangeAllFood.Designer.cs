namespace MILELOR.Food.POS
{
    partial class FrmChangeAllFood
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblPageInfo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtCode = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlClsInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlClsDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlCls = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlPageRight2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClsNext = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlPageLeft2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClsPre = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlBigClsDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlBigCls = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlPageRight1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnBigClsNext = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlPageLeft1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnBigClsPre = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlItemInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.pnlClsInfo.SuspendLayout();
            this.pnlClsDetail.SuspendLayout();
            this.pnlPageRight2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClsNext)).BeginInit();
            this.pnlPageLeft2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClsPre)).BeginInit();
            this.pnlBigClsDetail.SuspendLayout();
            this.pnlPageRight1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsNext)).BeginInit();
            this.pnlPageLeft1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsPre)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(984, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(50, 25);
            this.lblTitle.Text = "换菜";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBottom.Controls.Add(this.panelEx1);
            this.pnlBottom.Controls.Add(this.txtCode);
            this.pnlBottom.Controls.Add(this.labelEx1);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(2, 688);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1020, 78);
            this.pnlBottom.TabIndex = 2;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lblPageInfo);
            this.panelEx1.Controls.Add(this.ButNextPage);
            this.panelEx1.Controls.Add(this.butPreviousPage);
            this.panelEx1.Location = new System.Drawing.Point(593, 3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(424, 72);
            this.panelEx1.TabIndex = 4;
            // 
            // lblPageInfo
            // 
            this.lblPageInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblPageInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblPageInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPageInfo.Location = new System.Drawing.Point(233, 26);
            this.lblPageInfo.Name = "lblPageInfo";
            this.lblPageInfo.Size = new System.Drawing.Size(40, 21);
            this.lblPageInfo.TabIndex = 37;
            this.lblPageInfo.Text = "0/0";
            this.lblPageInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Page;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(277, 11);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 36;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Page;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(136, 11);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 35;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // txtCode
            // 
            this.txtCode.EnterToTab = false;
            this.txtCode.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.txtCode.Location = new System.Drawing.Point(123, 23);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(165, 34);
            this.txtCode.TabIndex = 3;
            this.txtCode.TextChanged += new System.EventHandler(this.txtCode_TextChanged);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 15.75F);
            this.labelEx1.Location = new System.Drawing.Point(43, 23);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(74, 33);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.Text = "编码";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnCancel.ButtonText = "关闭";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(464, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 50);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOK.ButtonText = "确定";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnOK.Grp = 2;
            this.btnOK.Location = new System.Drawing.Point(334, 13);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 50);
            this.btnOK.TabIndex = 0;
            this.btnOK.TabStop = false;
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlClsInfo
            // 
            this.pnlClsInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlClsInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlClsInfo.Controls.Add(this.pnlClsDetail);
            this.pnlClsInfo.Controls.Add(this.pnlBigClsDetail);
            this.pnlClsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlClsInfo.Location = new System.Drawing.Point(2, 49);
            this.pnlClsInfo.Name = "pnlClsInfo";
            this.pnlClsInfo.Size = new System.Drawing.Size(1020, 140);
            this.pnlClsInfo.TabIndex = 12;
            // 
            // pnlClsDetail
            // 
            this.pnlClsDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlClsDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlClsDetail.Controls.Add(this.pnlCls);
            this.pnlClsDetail.Controls.Add(this.pnlPageRight2);
            this.pnlClsDetail.Controls.Add(this.pnlPageLeft2);
            this.pnlClsDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlClsDetail.Location = new System.Drawing.Point(0, 70);
            this.pnlClsDetail.Name = "pnlClsDetail";
            this.pnlClsDetail.Size = new System.Drawing.Size(1020, 70);
            this.pnlClsDetail.TabIndex = 1;
            // 
            // pnlCls
            // 
            this.pnlCls.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlCls.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.pnlCls.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCls.Location = new System.Drawing.Point(85, 0);
            this.pnlCls.Name = "pnlCls";
            this.pnlCls.Size = new System.Drawing.Size(850, 70);
            this.pnlCls.TabIndex = 18;
            // 
            // pnlPageRight2
            // 
            this.pnlPageRight2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPageRight2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.pnlPageRight2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageRight2.Controls.Add(this.btnClsNext);
            this.pnlPageRight2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPageRight2.Location = new System.Drawing.Point(935, 0);
            this.pnlPageRight2.Name = "pnlPageRight2";
            this.pnlPageRight2.Size = new System.Drawing.Size(85, 70);
            this.pnlPageRight2.TabIndex = 17;
            // 
            // btnClsNext
            // 
            this.btnClsNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClsNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnClsNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClsNext.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnClsNext.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnClsNext.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnClsNext.ButtonText = ">";
            this.btnClsNext.buttonValue = null;
            this.btnClsNext.CornerRadius = 8;
            this.btnClsNext.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClsNext.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsNext.Grp = 2;
            this.btnClsNext.Location = new System.Drawing.Point(6, 4);
            this.btnClsNext.Name = "btnClsNext";
            this.btnClsNext.Size = new System.Drawing.Size(75, 60);
            this.btnClsNext.TabIndex = 8;
            this.btnClsNext.TabStop = false;
            this.btnClsNext.Text = ">";
            this.btnClsNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsNext.UseVisualStyleBackColor = false;
            this.btnClsNext.Click += new System.EventHandler(this.btnClsNext_Click);
            // 
            // pnlPageLeft2
            // 
            this.pnlPageLeft2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPageLeft2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.pnlPageLeft2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageLeft2.Controls.Add(this.btnClsPre);
            this.pnlPageLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPageLeft2.Location = new System.Drawing.Point(0, 0);
            this.pnlPageLeft2.Name = "pnlPageLeft2";
            this.pnlPageLeft2.Size = new System.Drawing.Size(85, 70);
            this.pnlPageLeft2.TabIndex = 16;
            // 
            // btnClsPre
            // 
            this.btnClsPre.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnClsPre.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClsPre.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnClsPre.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnClsPre.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnClsPre.ButtonText = "<";
            this.btnClsPre.buttonValue = null;
            this.btnClsPre.CornerRadius = 8;
            this.btnClsPre.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsPre.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClsPre.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsPre.Grp = 2;
            this.btnClsPre.Location = new System.Drawing.Point(5, 4);
            this.btnClsPre.Name = "btnClsPre";
            this.btnClsPre.Size = new System.Drawing.Size(75, 60);
            this.btnClsPre.TabIndex = 10;
            this.btnClsPre.TabStop = false;
            this.btnClsPre.Text = "<";
            this.btnClsPre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsPre.UseVisualStyleBackColor = false;
            this.btnClsPre.Click += new System.EventHandler(this.btnClsPre_Click);
            // 
            // pnlBigClsDetail
            // 
            this.pnlBigClsDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBigClsDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBigClsDetail.Controls.Add(this.pnlBigCls);
            this.pnlBigClsDetail.Controls.Add(this.pnlPageRight1);
            this.pnlBigClsDetail.Controls.Add(this.pnlPageLeft1);
            this.pnlBigClsDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBigClsDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlBigClsDetail.Name = "pnlBigClsDetail";
            this.pnlBigClsDetail.Size = new System.Drawing.Size(1020, 70);
            this.pnlBigClsDetail.TabIndex = 0;
            // 
            // pnlBigCls
            // 
            this.pnlBigCls.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlBigCls.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.pnlBigCls.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBigCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBigCls.Location = new System.Drawing.Point(85, 0);
            this.pnlBigCls.Name = "pnlBigCls";
            this.pnlBigCls.Size = new System.Drawing.Size(850, 70);
            this.pnlBigCls.TabIndex = 17;
            // 
            // pnlPageRight1
            // 
            this.pnlPageRight1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPageRight1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.pnlPageRight1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageRight1.Controls.Add(this.btnBigClsNext);
            this.pnlPageRight1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPageRight1.Location = new System.Drawing.Point(935, 0);
            this.pnlPageRight1.Name = "pnlPageRight1";
            this.pnlPageRight1.Size = new System.Drawing.Size(85, 70);
            this.pnlPageRight1.TabIndex = 16;
            // 
            // btnBigClsNext
            // 
            this.btnBigClsNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBigClsNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnBigClsNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBigClsNext.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnBigClsNext.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnBigClsNext.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnBigClsNext.ButtonText = ">";
            this.btnBigClsNext.buttonValue = null;
            this.btnBigClsNext.CornerRadius = 8;
            this.btnBigClsNext.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBigClsNext.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsNext.Grp = 2;
            this.btnBigClsNext.Location = new System.Drawing.Point(5, 5);
            this.btnBigClsNext.Name = "btnBigClsNext";
            this.btnBigClsNext.Size = new System.Drawing.Size(75, 60);
            this.btnBigClsNext.TabIndex = 11;
            this.btnBigClsNext.TabStop = false;
            this.btnBigClsNext.Text = ">";
            this.btnBigClsNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBigClsNext.UseVisualStyleBackColor = false;
            this.btnBigClsNext.Click += new System.EventHandler(this.btnBigClsNext_Click);
            // 
            // pnlPageLeft1
            // 
            this.pnlPageLeft1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPageLeft1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.pnlPageLeft1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageLeft1.Controls.Add(this.btnBigClsPre);
            this.pnlPageLeft1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPageLeft1.Location = new System.Drawing.Point(0, 0);
            this.pnlPageLeft1.Name = "pnlPageLeft1";
            this.pnlPageLeft1.Size = new System.Drawing.Size(85, 70);
            this.pnlPageLeft1.TabIndex = 15;
            // 
            // btnBigClsPre
            // 
            this.btnBigClsPre.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnBigClsPre.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBigClsPre.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnBigClsPre.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnBigClsPre.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnBigClsPre.ButtonText = "<";
            this.btnBigClsPre.buttonValue = null;
            this.btnBigClsPre.CornerRadius = 8;
            this.btnBigClsPre.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsPre.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBigClsPre.ForeFont = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigClsPre.Grp = 2;
            this.btnBigClsPre.Location = new System.Drawing.Point(5, 4);
            this.btnBigClsPre.Name = "btnBigClsPre";
            this.btnBigClsPre.Size = new System.Drawing.Size(75, 60);
            this.btnBigClsPre.TabIndex = 13;
            this.btnBigClsPre.TabStop = false;
            this.btnBigClsPre.Text = "<";
            this.btnBigClsPre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBigClsPre.UseVisualStyleBackColor = false;
            this.btnBigClsPre.Click += new System.EventHandler(this.btnBigClsPre_Click);
            // 
            // pnlItemInfo
            // 
            this.pnlItemInfo.BackColor = System.Drawing.Color.White;
            this.pnlItemInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlItemInfo.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemInfo.Location = new System.Drawing.Point(2, 189);
            this.pnlItemInfo.Name = "pnlItemInfo";
            this.pnlItemInfo.Size = new System.Drawing.Size(1020, 499);
            this.pnlItemInfo.TabIndex = 14;
            // 
            // FrmChangeAllFood
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlItemInfo);
            this.Controls.Add(this.pnlClsInfo);
            this.Controls.Add(this.pnlBottom);
            this.Name = "FrmChangeAllFood";
            this.Text = "换菜";
            this.Load += new System.EventHandler(this.FrmChangeAllFood_Load);
            this.Shown += new System.EventHandler(this.FrmChangeAllFood_Shown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.pnlClsInfo, 0);
            this.Controls.SetChildIndex(this.pnlItemInfo, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.pnlClsInfo.ResumeLayout(false);
            this.pnlClsDetail.ResumeLayout(false);
            this.pnlPageRight2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClsNext)).EndInit();
            this.pnlPageLeft2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClsPre)).EndInit();
            this.pnlBigClsDetail.ResumeLayout(false);
            this.pnlPageRight1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsNext)).EndInit();
            this.pnlPageLeft1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBigClsPre)).EndInit();
            this.ResumeLayout(false);

        }

        private MILELOR.Food.ControlEx.PanelEx pnlBottom;
        private MILELOR.Food.ControlEx.ButtonEx btnOK;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.TextBoxEx txtCode;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblPageInfo;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.PanelEx pnlClsInfo;
        private MILELOR.Food.ControlEx.PanelEx pnlItemInfo;
        private MILELOR.Food.ControlEx.PanelEx pnlBigClsDetail;
        private MILELOR.Food.ControlEx.PanelEx pnlClsDetail;
        private MILELOR.Food.ControlEx.PanelEx pnlPageLeft1;
        private MILELOR.Food.ControlEx.ButtonEx btnBigClsPre;
        private MILELOR.Food.ControlEx.PanelEx pnlPageRight1;
        private MILELOR.Food.ControlEx.ButtonEx btnBigClsNext;
        private MILELOR.Food.ControlEx.PanelEx pnlPageLeft2;
        private MILELOR.Food.ControlEx.ButtonEx btnClsPre;
        private MILELOR.Food.ControlEx.PanelEx pnlPageRight2;
        private MILELOR.Food.ControlEx.ButtonEx btnClsNext;
        private MILELOR.Food.ControlEx.PanelEx pnlBigCls;
        private MILELOR.Food.ControlEx.PanelEx pnlCls;
    }
}
