namespace MILELOR.Cloud.POS.Pub
{
    partial class ucWegihtNew
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlWeight = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlItemWeight = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labTare = new System.Windows.Forms.Label();
            this.labsetZore = new System.Windows.Forms.Label();
            this.lbl_weight = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblWeight = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlStatus = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnSureWeight = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblState = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lbl_state = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlItemPrice = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lbl_price = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblPrice = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlItemAmt = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lbl_amt = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblAmt = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlItemName = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lbl_Name = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblName = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlWeight.SuspendLayout();
            this.pnlItemWeight.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSureWeight)).BeginInit();
            this.panelLine1.SuspendLayout();
            this.pnlItemPrice.SuspendLayout();
            this.pnlItemAmt.SuspendLayout();
            this.pnlItemName.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWeight
            // 
            this.pnlWeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlWeight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlWeight.Controls.Add(this.pnlItemWeight);
            this.pnlWeight.Controls.Add(this.pnlStatus);
            this.pnlWeight.Controls.Add(this.pnlItemPrice);
            this.pnlWeight.Controls.Add(this.pnlItemAmt);
            this.pnlWeight.Controls.Add(this.pnlItemName);
            this.pnlWeight.CornerRadius = 8;
            this.pnlWeight.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWeight.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlWeight.Grp = 1;
            this.pnlWeight.Location = new System.Drawing.Point(0, 0);
            this.pnlWeight.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlWeight.Name = "pnlWeight";
            this.pnlWeight.Size = new System.Drawing.Size(637, 111);
            this.pnlWeight.TabIndex = 17;
            // 
            // pnlItemWeight
            // 
            this.pnlItemWeight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemWeight.Controls.Add(this.labTare);
            this.pnlItemWeight.Controls.Add(this.labsetZore);
            this.pnlItemWeight.Controls.Add(this.lbl_weight);
            this.pnlItemWeight.Controls.Add(this.lblWeight);
            this.pnlItemWeight.CornerRadius = 8;
            this.pnlItemWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemWeight.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemWeight.Grp = 1;
            this.pnlItemWeight.Location = new System.Drawing.Point(96, 0);
            this.pnlItemWeight.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemWeight.Name = "pnlItemWeight";
            this.pnlItemWeight.Size = new System.Drawing.Size(136, 111);
            this.pnlItemWeight.TabIndex = 10;
            // 
            // labTare
            // 
            this.labTare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labTare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.labTare.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labTare.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTare.ForeColor = System.Drawing.Color.White;
            this.labTare.Location = new System.Drawing.Point(88, 34);
            this.labTare.Name = "labTare";
            this.labTare.Size = new System.Drawing.Size(46, 30);
            this.labTare.TabIndex = 6;
            this.labTare.Text = "去皮";
            this.labTare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labTare.Visible = false;
            this.labTare.Click += new System.EventHandler(this.labTare_Click);
            // 
            // labsetZore
            // 
            this.labsetZore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labsetZore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.labsetZore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labsetZore.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labsetZore.ForeColor = System.Drawing.Color.White;
            this.labsetZore.Location = new System.Drawing.Point(87, 0);
            this.labsetZore.Name = "labsetZore";
            this.labsetZore.Size = new System.Drawing.Size(46, 30);
            this.labsetZore.TabIndex = 5;
            this.labsetZore.Text = "归零";
            this.labsetZore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labsetZore.Visible = false;
            this.labsetZore.Click += new System.EventHandler(this.labsetZore_Click);
            // 
            // lbl_weight
            // 
            this.lbl_weight.AutoSize = true;
            this.lbl_weight.BackColor = System.Drawing.Color.Transparent;
            this.lbl_weight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbl_weight.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbl_weight.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbl_weight.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbl_weight.BorderWidth = 1;
            this.lbl_weight.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_weight.ForeColor = System.Drawing.Color.White;
            this.lbl_weight.FunckeyHeight = 15;
            this.lbl_weight.FuncKeyText = "";
            this.lbl_weight.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_weight.Location = new System.Drawing.Point(2, 17);
            this.lbl_weight.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl_weight.Name = "lbl_weight";
            this.lbl_weight.Size = new System.Drawing.Size(93, 27);
            this.lbl_weight.TabIndex = 0;
            this.lbl_weight.Text = "重量(kg)";
            // 
            // lblWeight
            // 
            this.lblWeight.BackColor = System.Drawing.Color.Transparent;
            this.lblWeight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblWeight.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblWeight.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblWeight.BorderWidth = 1;
            this.lblWeight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblWeight.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeight.ForeColor = System.Drawing.Color.White;
            this.lblWeight.FunckeyHeight = 15;
            this.lblWeight.FuncKeyText = "";
            this.lblWeight.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWeight.Location = new System.Drawing.Point(0, 59);
            this.lblWeight.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(136, 52);
            this.lblWeight.TabIndex = 4;
            this.lblWeight.Text = "15.0000";
            // 
            // pnlStatus
            // 
            this.pnlStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlStatus.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlStatus.Controls.Add(this.btnSureWeight);
            this.pnlStatus.Controls.Add(this.panelLine1);
            this.pnlStatus.CornerRadius = 8;
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlStatus.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlStatus.Grp = 1;
            this.pnlStatus.Location = new System.Drawing.Point(0, 0);
            this.pnlStatus.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(96, 111);
            this.pnlStatus.TabIndex = 9;
            // 
            // btnSureWeight
            // 
            this.btnSureWeight.BorderColor = System.Drawing.Color.Transparent;
            this.btnSureWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSureWeight.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSureWeight.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(140)))), ((int)(((byte)(43)))));
            this.btnSureWeight.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(107)))), ((int)(((byte)(63)))));
            this.btnSureWeight.ButtonText = "确 认";
            this.btnSureWeight.CornerRadius = 8;
            this.btnSureWeight.Enabled = false;
            this.btnSureWeight.EnterColor = System.Drawing.Color.Green;
            this.btnSureWeight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSureWeight.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSureWeight.Grp = 2;
            this.btnSureWeight.HotKey = "";
            this.btnSureWeight.IsPay = "0";
            this.btnSureWeight.Location = new System.Drawing.Point(3, 61);
            this.btnSureWeight.Name = "btnSureWeight";
            this.btnSureWeight.Size = new System.Drawing.Size(85, 42);
            this.btnSureWeight.TabIndex = 6;
            this.btnSureWeight.TabStop = false;
            this.btnSureWeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSureWeight.Visible = false;
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.lblState);
            this.panelLine1.Controls.Add(this.lbl_state);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(96, 55);
            this.panelLine1.TabIndex = 5;
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.BackColor = System.Drawing.Color.Transparent;
            this.lblState.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblState.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblState.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblState.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblState.BorderWidth = 1;
            this.lblState.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblState.ForeColor = System.Drawing.Color.Green;
            this.lblState.FunckeyHeight = 15;
            this.lblState.FuncKeyText = "";
            this.lblState.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblState.Location = new System.Drawing.Point(3, 0);
            this.lblState.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(43, 46);
            this.lblState.TabIndex = 0;
            this.lblState.Text = "●";
            // 
            // lbl_state
            // 
            this.lbl_state.AutoSize = true;
            this.lbl_state.BackColor = System.Drawing.Color.Transparent;
            this.lbl_state.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbl_state.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbl_state.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbl_state.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbl_state.BorderWidth = 1;
            this.lbl_state.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_state.ForeColor = System.Drawing.Color.White;
            this.lbl_state.FunckeyHeight = 15;
            this.lbl_state.FuncKeyText = "";
            this.lbl_state.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_state.Location = new System.Drawing.Point(41, 12);
            this.lbl_state.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl_state.Name = "lbl_state";
            this.lbl_state.Size = new System.Drawing.Size(50, 25);
            this.lbl_state.TabIndex = 3;
            this.lbl_state.Text = "稳定";
            // 
            // pnlItemPrice
            // 
            this.pnlItemPrice.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemPrice.Controls.Add(this.lbl_price);
            this.pnlItemPrice.Controls.Add(this.lblPrice);
            this.pnlItemPrice.CornerRadius = 8;
            this.pnlItemPrice.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlItemPrice.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemPrice.Grp = 1;
            this.pnlItemPrice.Location = new System.Drawing.Point(232, 0);
            this.pnlItemPrice.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemPrice.Name = "pnlItemPrice";
            this.pnlItemPrice.Size = new System.Drawing.Size(135, 111);
            this.pnlItemPrice.TabIndex = 10;
            // 
            // lbl_price
            // 
            this.lbl_price.AutoSize = true;
            this.lbl_price.BackColor = System.Drawing.Color.Transparent;
            this.lbl_price.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbl_price.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbl_price.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbl_price.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbl_price.BorderWidth = 1;
            this.lbl_price.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_price.ForeColor = System.Drawing.Color.White;
            this.lbl_price.FunckeyHeight = 15;
            this.lbl_price.FuncKeyText = "";
            this.lbl_price.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_price.Location = new System.Drawing.Point(2, 17);
            this.lbl_price.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl_price.Name = "lbl_price";
            this.lbl_price.Size = new System.Drawing.Size(122, 27);
            this.lbl_price.TabIndex = 1;
            this.lbl_price.Text = "单价(元/kg)";
            // 
            // lblPrice
            // 
            this.lblPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblPrice.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblPrice.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblPrice.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPrice.BorderWidth = 1;
            this.lblPrice.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPrice.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrice.ForeColor = System.Drawing.Color.White;
            this.lblPrice.FunckeyHeight = 15;
            this.lblPrice.FuncKeyText = "";
            this.lblPrice.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrice.Location = new System.Drawing.Point(0, 59);
            this.lblPrice.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(135, 52);
            this.lblPrice.TabIndex = 5;
            this.lblPrice.Text = "20000.00";
            // 
            // pnlItemAmt
            // 
            this.pnlItemAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemAmt.Controls.Add(this.lbl_amt);
            this.pnlItemAmt.Controls.Add(this.lblAmt);
            this.pnlItemAmt.CornerRadius = 8;
            this.pnlItemAmt.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlItemAmt.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemAmt.Grp = 1;
            this.pnlItemAmt.Location = new System.Drawing.Point(367, 0);
            this.pnlItemAmt.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemAmt.Name = "pnlItemAmt";
            this.pnlItemAmt.Size = new System.Drawing.Size(135, 111);
            this.pnlItemAmt.TabIndex = 10;
            // 
            // lbl_amt
            // 
            this.lbl_amt.AutoSize = true;
            this.lbl_amt.BackColor = System.Drawing.Color.Transparent;
            this.lbl_amt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbl_amt.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbl_amt.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbl_amt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbl_amt.BorderWidth = 1;
            this.lbl_amt.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_amt.ForeColor = System.Drawing.Color.White;
            this.lbl_amt.FunckeyHeight = 15;
            this.lbl_amt.FuncKeyText = "";
            this.lbl_amt.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_amt.Location = new System.Drawing.Point(2, 17);
            this.lbl_amt.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl_amt.Name = "lbl_amt";
            this.lbl_amt.Size = new System.Drawing.Size(88, 27);
            this.lbl_amt.TabIndex = 2;
            this.lbl_amt.Text = "金额(元)";
            // 
            // lblAmt
            // 
            this.lblAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAmt.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblAmt.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAmt.BorderWidth = 1;
            this.lblAmt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblAmt.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAmt.ForeColor = System.Drawing.Color.White;
            this.lblAmt.FunckeyHeight = 15;
            this.lblAmt.FuncKeyText = "";
            this.lblAmt.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAmt.Location = new System.Drawing.Point(0, 59);
            this.lblAmt.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new System.Drawing.Size(135, 52);
            this.lblAmt.TabIndex = 6;
            this.lblAmt.Text = "30000.00";
            // 
            // pnlItemName
            // 
            this.pnlItemName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemName.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemName.Controls.Add(this.lbl_Name);
            this.pnlItemName.Controls.Add(this.lblName);
            this.pnlItemName.CornerRadius = 8;
            this.pnlItemName.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlItemName.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemName.Grp = 1;
            this.pnlItemName.Location = new System.Drawing.Point(502, 0);
            this.pnlItemName.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.pnlItemName.Name = "pnlItemName";
            this.pnlItemName.Size = new System.Drawing.Size(135, 111);
            this.pnlItemName.TabIndex = 10;
            // 
            // lbl_Name
            // 
            this.lbl_Name.AutoSize = true;
            this.lbl_Name.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Name.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbl_Name.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbl_Name.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbl_Name.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbl_Name.BorderWidth = 1;
            this.lbl_Name.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Name.ForeColor = System.Drawing.Color.White;
            this.lbl_Name.FunckeyHeight = 15;
            this.lbl_Name.FuncKeyText = "";
            this.lbl_Name.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Name.Location = new System.Drawing.Point(2, 17);
            this.lbl_Name.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size(92, 27);
            this.lbl_Name.TabIndex = 7;
            this.lbl_Name.Text = "商品名称";
            this.lbl_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblName.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblName.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblName.BorderWidth = 1;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.ForeColor = System.Drawing.Color.White;
            this.lblName.FunckeyHeight = 15;
            this.lblName.FuncKeyText = "";
            this.lblName.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName.Location = new System.Drawing.Point(0, 59);
            this.lblName.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(135, 52);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "平安果";
            // 
            // ucWegihtNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWeight);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ucWegihtNew";
            this.Size = new System.Drawing.Size(637, 111);
            this.Load += new System.EventHandler(this.ucWegiht_Load);
            this.Resize += new System.EventHandler(this.ucWegiht_Resize);
            this.pnlWeight.ResumeLayout(false);
            this.pnlItemWeight.ResumeLayout(false);
            this.pnlItemWeight.PerformLayout();
            this.pnlStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSureWeight)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.pnlItemPrice.ResumeLayout(false);
            this.pnlItemPrice.PerformLayout();
            this.pnlItemAmt.ResumeLayout(false);
            this.pnlItemAmt.PerformLayout();
            this.pnlItemName.ResumeLayout(false);
            this.pnlItemName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlWeight;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlItemWeight;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbl_weight;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblWeight;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlStatus;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlItemPrice;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbl_price;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblPrice;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlItemAmt;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbl_amt;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblAmt;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlItemName;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbl_Name;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblName;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblState;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbl_state;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnSureWeight;
        private System.Windows.Forms.Label labsetZore;
        private System.Windows.Forms.Label labTare;
    }
}
