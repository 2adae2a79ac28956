namespace MILELOR.Cloud.POS.SelfCash {
    partial class FrmPay {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlTitle = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlPic = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlTop = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlTotalAmt = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlDaiFu = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlDaiFuAmt = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.lblDaiFuAmt = new System.Windows.Forms.Label();
            this.pnlLabDaiFu = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.pnlYiFu = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlYiFuAmt = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.labYiFuAmt = new System.Windows.Forms.Label();
            this.pnlLabYiFu = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.pnlPay = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlTotalPayAmt = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.labPayTotalAmt = new System.Windows.Forms.Label();
            this.pnlpay_lab = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.pnlTotal = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlQty = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlLabQty = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.labTotalQty = new System.Windows.Forms.Label();
            this.pnlLblQty = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.lblQty = new System.Windows.Forms.Label();
            this.pnlJS = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlTotalJS = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.lblTotalJS = new System.Windows.Forms.Label();
            this.pnlLabJS = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.lblTotal = new System.Windows.Forms.Label();
            this.pnlButtom = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlBackTop = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBack = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine12 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvPayDetail = new System.Windows.Forms.DataGridView();
            this.pnlMid = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.pnlPayType = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.colFlowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colpaywayname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.disAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colcard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colpaywayid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paymemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paywayIsIntegral = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vpay_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTotalAmt.SuspendLayout();
            this.pnlDaiFu.SuspendLayout();
            this.pnlDaiFuAmt.SuspendLayout();
            this.pnlLabDaiFu.SuspendLayout();
            this.pnlYiFu.SuspendLayout();
            this.pnlYiFuAmt.SuspendLayout();
            this.pnlLabYiFu.SuspendLayout();
            this.pnlPay.SuspendLayout();
            this.pnlTotalPayAmt.SuspendLayout();
            this.pnlpay_lab.SuspendLayout();
            this.pnlTotal.SuspendLayout();
            this.pnlQty.SuspendLayout();
            this.pnlLabQty.SuspendLayout();
            this.pnlLblQty.SuspendLayout();
            this.pnlJS.SuspendLayout();
            this.pnlTotalJS.SuspendLayout();
            this.pnlLabJS.SuspendLayout();
            this.pnlButtom.SuspendLayout();
            this.pnlBackTop.SuspendLayout();
            this.panelLine12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayDetail)).BeginInit();
            this.pnlMid.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(168)))), ((int)(((byte)(254)))));
            this.pnlTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTitle.Controls.Add(this.pnlPic);
            this.pnlTitle.CornerRadius = 8;
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(168)))), ((int)(((byte)(254)))));
            this.pnlTitle.Grp = 1;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(168)))), ((int)(((byte)(254)))));
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1024, 46);
            this.pnlTitle.TabIndex = 2;
            // 
            // pnlPic
            // 
            this.pnlPic.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.标题;
            this.pnlPic.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPic.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPic.CornerRadius = 8;
            this.pnlPic.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(168)))), ((int)(((byte)(254)))));
            this.pnlPic.Grp = 1;
            this.pnlPic.Location = new System.Drawing.Point(6, 8);
            this.pnlPic.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(168)))), ((int)(((byte)(254)))));
            this.pnlPic.Name = "pnlPic";
            this.pnlPic.Size = new System.Drawing.Size(260, 35);
            this.pnlPic.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.pnlTotalAmt);
            this.pnlTop.Controls.Add(this.pnlTotal);
            this.pnlTop.CornerRadius = 8;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.DockStyleBottom = false;
            this.pnlTop.DockStyleLeft = false;
            this.pnlTop.DockStyleRight = false;
            this.pnlTop.DockStyleTop = false;
            this.pnlTop.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlTop.Grp = 1;
            this.pnlTop.Location = new System.Drawing.Point(0, 46);
            this.pnlTop.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1024, 102);
            this.pnlTop.TabIndex = 5;
            // 
            // pnlTotalAmt
            // 
            this.pnlTotalAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlTotalAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTotalAmt.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlTotalAmt.Controls.Add(this.pnlDaiFu);
            this.pnlTotalAmt.Controls.Add(this.pnlYiFu);
            this.pnlTotalAmt.Controls.Add(this.pnlPay);
            this.pnlTotalAmt.CornerRadius = 8;
            this.pnlTotalAmt.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTotalAmt.DockStyleBottom = false;
            this.pnlTotalAmt.DockStyleLeft = false;
            this.pnlTotalAmt.DockStyleRight = false;
            this.pnlTotalAmt.DockStyleTop = false;
            this.pnlTotalAmt.GotColor = System.Drawing.Color.White;
            this.pnlTotalAmt.Grp = 1;
            this.pnlTotalAmt.Location = new System.Drawing.Point(0, 51);
            this.pnlTotalAmt.LostColor = System.Drawing.Color.White;
            this.pnlTotalAmt.Name = "pnlTotalAmt";
            this.pnlTotalAmt.Size = new System.Drawing.Size(1024, 51);
            this.pnlTotalAmt.TabIndex = 6;
            // 
            // pnlDaiFu
            // 
            this.pnlDaiFu.BackColor = System.Drawing.Color.White;
            this.pnlDaiFu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDaiFu.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDaiFu.Controls.Add(this.pnlDaiFuAmt);
            this.pnlDaiFu.Controls.Add(this.pnlLabDaiFu);
            this.pnlDaiFu.CornerRadius = 8;
            this.pnlDaiFu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDaiFu.DockStyleBottom = false;
            this.pnlDaiFu.DockStyleLeft = false;
            this.pnlDaiFu.DockStyleRight = false;
            this.pnlDaiFu.DockStyleTop = false;
            this.pnlDaiFu.GotColor = System.Drawing.Color.White;
            this.pnlDaiFu.Grp = 1;
            this.pnlDaiFu.Location = new System.Drawing.Point(620, 0);
            this.pnlDaiFu.LostColor = System.Drawing.Color.White;
            this.pnlDaiFu.Name = "pnlDaiFu";
            this.pnlDaiFu.Size = new System.Drawing.Size(310, 49);
            this.pnlDaiFu.TabIndex = 3;
            // 
            // pnlDaiFuAmt
            // 
            this.pnlDaiFuAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDaiFuAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDaiFuAmt.Controls.Add(this.lblDaiFuAmt);
            this.pnlDaiFuAmt.CornerRadius = 8;
            this.pnlDaiFuAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDaiFuAmt.DockStyleBottom = false;
            this.pnlDaiFuAmt.DockStyleLeft = false;
            this.pnlDaiFuAmt.DockStyleRight = false;
            this.pnlDaiFuAmt.DockStyleTop = false;
            this.pnlDaiFuAmt.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlDaiFuAmt.Grp = 1;
            this.pnlDaiFuAmt.Location = new System.Drawing.Point(75, 0);
            this.pnlDaiFuAmt.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlDaiFuAmt.Name = "pnlDaiFuAmt";
            this.pnlDaiFuAmt.Size = new System.Drawing.Size(235, 49);
            this.pnlDaiFuAmt.TabIndex = 1;
            // 
            // lblDaiFuAmt
            // 
            this.lblDaiFuAmt.BackColor = System.Drawing.Color.White;
            this.lblDaiFuAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDaiFuAmt.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDaiFuAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(124)))), ((int)(((byte)(61)))));
            this.lblDaiFuAmt.Location = new System.Drawing.Point(0, 0);
            this.lblDaiFuAmt.Name = "lblDaiFuAmt";
            this.lblDaiFuAmt.Size = new System.Drawing.Size(235, 49);
            this.lblDaiFuAmt.TabIndex = 14;
            this.lblDaiFuAmt.Text = "0.00";
            this.lblDaiFuAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLabDaiFu
            // 
            this.pnlLabDaiFu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLabDaiFu.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLabDaiFu.Controls.Add(this.label6);
            this.pnlLabDaiFu.CornerRadius = 8;
            this.pnlLabDaiFu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLabDaiFu.DockStyleBottom = false;
            this.pnlLabDaiFu.DockStyleLeft = false;
            this.pnlLabDaiFu.DockStyleRight = false;
            this.pnlLabDaiFu.DockStyleTop = false;
            this.pnlLabDaiFu.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlLabDaiFu.Grp = 1;
            this.pnlLabDaiFu.Location = new System.Drawing.Point(0, 0);
            this.pnlLabDaiFu.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlLabDaiFu.Name = "pnlLabDaiFu";
            this.pnlLabDaiFu.Size = new System.Drawing.Size(75, 49);
            this.pnlLabDaiFu.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 49);
            this.label6.TabIndex = 11;
            this.label6.Text = "待付：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlYiFu
            // 
            this.pnlYiFu.BackColor = System.Drawing.Color.White;
            this.pnlYiFu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlYiFu.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlYiFu.Controls.Add(this.pnlYiFuAmt);
            this.pnlYiFu.Controls.Add(this.pnlLabYiFu);
            this.pnlYiFu.CornerRadius = 8;
            this.pnlYiFu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlYiFu.DockStyleBottom = false;
            this.pnlYiFu.DockStyleLeft = false;
            this.pnlYiFu.DockStyleRight = false;
            this.pnlYiFu.DockStyleTop = false;
            this.pnlYiFu.GotColor = System.Drawing.Color.White;
            this.pnlYiFu.Grp = 1;
            this.pnlYiFu.Location = new System.Drawing.Point(310, 0);
            this.pnlYiFu.LostColor = System.Drawing.Color.White;
            this.pnlYiFu.Name = "pnlYiFu";
            this.pnlYiFu.Size = new System.Drawing.Size(310, 49);
            this.pnlYiFu.TabIndex = 2;
            // 
            // pnlYiFuAmt
            // 
            this.pnlYiFuAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlYiFuAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlYiFuAmt.Controls.Add(this.labYiFuAmt);
            this.pnlYiFuAmt.CornerRadius = 8;
            this.pnlYiFuAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlYiFuAmt.DockStyleBottom = false;
            this.pnlYiFuAmt.DockStyleLeft = false;
            this.pnlYiFuAmt.DockStyleRight = false;
            this.pnlYiFuAmt.DockStyleTop = false;
            this.pnlYiFuAmt.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlYiFuAmt.Grp = 1;
            this.pnlYiFuAmt.Location = new System.Drawing.Point(75, 0);
            this.pnlYiFuAmt.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlYiFuAmt.Name = "pnlYiFuAmt";
            this.pnlYiFuAmt.Size = new System.Drawing.Size(235, 49);
            this.pnlYiFuAmt.TabIndex = 1;
            // 
            // labYiFuAmt
            // 
            this.labYiFuAmt.BackColor = System.Drawing.Color.White;
            this.labYiFuAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labYiFuAmt.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labYiFuAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(124)))), ((int)(((byte)(61)))));
            this.labYiFuAmt.Location = new System.Drawing.Point(0, 0);
            this.labYiFuAmt.Name = "labYiFuAmt";
            this.labYiFuAmt.Size = new System.Drawing.Size(235, 49);
            this.labYiFuAmt.TabIndex = 14;
            this.labYiFuAmt.Text = "0.00";
            this.labYiFuAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLabYiFu
            // 
            this.pnlLabYiFu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLabYiFu.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLabYiFu.Controls.Add(this.label4);
            this.pnlLabYiFu.CornerRadius = 8;
            this.pnlLabYiFu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLabYiFu.DockStyleBottom = false;
            this.pnlLabYiFu.DockStyleLeft = false;
            this.pnlLabYiFu.DockStyleRight = false;
            this.pnlLabYiFu.DockStyleTop = false;
            this.pnlLabYiFu.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlLabYiFu.Grp = 1;
            this.pnlLabYiFu.Location = new System.Drawing.Point(0, 0);
            this.pnlLabYiFu.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlLabYiFu.Name = "pnlLabYiFu";
            this.pnlLabYiFu.Size = new System.Drawing.Size(75, 49);
            this.pnlLabYiFu.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 49);
            this.label4.TabIndex = 11;
            this.label4.Text = "已付：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlPay
            // 
            this.pnlPay.BackColor = System.Drawing.Color.White;
            this.pnlPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPay.Controls.Add(this.pnlTotalPayAmt);
            this.pnlPay.Controls.Add(this.pnlpay_lab);
            this.pnlPay.CornerRadius = 8;
            this.pnlPay.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPay.DockStyleBottom = false;
            this.pnlPay.DockStyleLeft = false;
            this.pnlPay.DockStyleRight = false;
            this.pnlPay.DockStyleTop = false;
            this.pnlPay.GotColor = System.Drawing.Color.White;
            this.pnlPay.Grp = 1;
            this.pnlPay.Location = new System.Drawing.Point(0, 0);
            this.pnlPay.LostColor = System.Drawing.Color.White;
            this.pnlPay.Name = "pnlPay";
            this.pnlPay.Size = new System.Drawing.Size(310, 49);
            this.pnlPay.TabIndex = 1;
            // 
            // pnlTotalPayAmt
            // 
            this.pnlTotalPayAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTotalPayAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTotalPayAmt.Controls.Add(this.labPayTotalAmt);
            this.pnlTotalPayAmt.CornerRadius = 8;
            this.pnlTotalPayAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTotalPayAmt.DockStyleBottom = false;
            this.pnlTotalPayAmt.DockStyleLeft = false;
            this.pnlTotalPayAmt.DockStyleRight = false;
            this.pnlTotalPayAmt.DockStyleTop = false;
            this.pnlTotalPayAmt.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlTotalPayAmt.Grp = 1;
            this.pnlTotalPayAmt.Location = new System.Drawing.Point(75, 0);
            this.pnlTotalPayAmt.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlTotalPayAmt.Name = "pnlTotalPayAmt";
            this.pnlTotalPayAmt.Size = new System.Drawing.Size(235, 49);
            this.pnlTotalPayAmt.TabIndex = 1;
            // 
            // labPayTotalAmt
            // 
            this.labPayTotalAmt.BackColor = System.Drawing.Color.White;
            this.labPayTotalAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labPayTotalAmt.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labPayTotalAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(124)))), ((int)(((byte)(61)))));
            this.labPayTotalAmt.Location = new System.Drawing.Point(0, 0);
            this.labPayTotalAmt.Name = "labPayTotalAmt";
            this.labPayTotalAmt.Size = new System.Drawing.Size(235, 49);
            this.labPayTotalAmt.TabIndex = 14;
            this.labPayTotalAmt.Text = "0.00";
            this.labPayTotalAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlpay_lab
            // 
            this.pnlpay_lab.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlpay_lab.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlpay_lab.Controls.Add(this.label2);
            this.pnlpay_lab.CornerRadius = 8;
            this.pnlpay_lab.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlpay_lab.DockStyleBottom = false;
            this.pnlpay_lab.DockStyleLeft = false;
            this.pnlpay_lab.DockStyleRight = false;
            this.pnlpay_lab.DockStyleTop = false;
            this.pnlpay_lab.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlpay_lab.Grp = 1;
            this.pnlpay_lab.Location = new System.Drawing.Point(0, 0);
            this.pnlpay_lab.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlpay_lab.Name = "pnlpay_lab";
            this.pnlpay_lab.Size = new System.Drawing.Size(75, 49);
            this.pnlpay_lab.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 49);
            this.label2.TabIndex = 11;
            this.label2.Text = "应付：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlTotal
            // 
            this.pnlTotal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTotal.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTotal.Controls.Add(this.pnlQty);
            this.pnlTotal.Controls.Add(this.pnlJS);
            this.pnlTotal.CornerRadius = 8;
            this.pnlTotal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTotal.DockStyleBottom = false;
            this.pnlTotal.DockStyleLeft = false;
            this.pnlTotal.DockStyleRight = false;
            this.pnlTotal.DockStyleTop = false;
            this.pnlTotal.GotColor = System.Drawing.Color.White;
            this.pnlTotal.Grp = 1;
            this.pnlTotal.Location = new System.Drawing.Point(0, 0);
            this.pnlTotal.LostColor = System.Drawing.Color.White;
            this.pnlTotal.Name = "pnlTotal";
            this.pnlTotal.Size = new System.Drawing.Size(1024, 51);
            this.pnlTotal.TabIndex = 5;
            // 
            // pnlQty
            // 
            this.pnlQty.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlQty.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlQty.Controls.Add(this.pnlLabQty);
            this.pnlQty.Controls.Add(this.pnlLblQty);
            this.pnlQty.CornerRadius = 8;
            this.pnlQty.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlQty.DockStyleBottom = false;
            this.pnlQty.DockStyleLeft = false;
            this.pnlQty.DockStyleRight = false;
            this.pnlQty.DockStyleTop = false;
            this.pnlQty.GotColor = System.Drawing.Color.White;
            this.pnlQty.Grp = 1;
            this.pnlQty.Location = new System.Drawing.Point(310, 0);
            this.pnlQty.LostColor = System.Drawing.Color.White;
            this.pnlQty.Name = "pnlQty";
            this.pnlQty.Size = new System.Drawing.Size(310, 49);
            this.pnlQty.TabIndex = 1;
            // 
            // pnlLabQty
            // 
            this.pnlLabQty.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLabQty.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLabQty.Controls.Add(this.labTotalQty);
            this.pnlLabQty.CornerRadius = 8;
            this.pnlLabQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLabQty.DockStyleBottom = false;
            this.pnlLabQty.DockStyleLeft = false;
            this.pnlLabQty.DockStyleRight = false;
            this.pnlLabQty.DockStyleTop = false;
            this.pnlLabQty.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlLabQty.Grp = 1;
            this.pnlLabQty.Location = new System.Drawing.Point(75, 0);
            this.pnlLabQty.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlLabQty.Name = "pnlLabQty";
            this.pnlLabQty.Size = new System.Drawing.Size(235, 49);
            this.pnlLabQty.TabIndex = 1;
            // 
            // labTotalQty
            // 
            this.labTotalQty.BackColor = System.Drawing.Color.White;
            this.labTotalQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labTotalQty.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTotalQty.ForeColor = System.Drawing.Color.Black;
            this.labTotalQty.Location = new System.Drawing.Point(0, 0);
            this.labTotalQty.Name = "labTotalQty";
            this.labTotalQty.Size = new System.Drawing.Size(235, 49);
            this.labTotalQty.TabIndex = 14;
            this.labTotalQty.Text = "0";
            this.labTotalQty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLblQty
            // 
            this.pnlLblQty.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLblQty.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLblQty.Controls.Add(this.lblQty);
            this.pnlLblQty.CornerRadius = 8;
            this.pnlLblQty.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLblQty.DockStyleBottom = false;
            this.pnlLblQty.DockStyleLeft = false;
            this.pnlLblQty.DockStyleRight = false;
            this.pnlLblQty.DockStyleTop = false;
            this.pnlLblQty.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlLblQty.Grp = 1;
            this.pnlLblQty.Location = new System.Drawing.Point(0, 0);
            this.pnlLblQty.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlLblQty.Name = "pnlLblQty";
            this.pnlLblQty.Size = new System.Drawing.Size(75, 49);
            this.pnlLblQty.TabIndex = 0;
            // 
            // lblQty
            // 
            this.lblQty.BackColor = System.Drawing.Color.White;
            this.lblQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQty.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQty.ForeColor = System.Drawing.Color.Black;
            this.lblQty.Location = new System.Drawing.Point(0, 0);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(75, 49);
            this.lblQty.TabIndex = 11;
            this.lblQty.Text = "数量：";
            this.lblQty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlJS
            // 
            this.pnlJS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlJS.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlJS.Controls.Add(this.pnlTotalJS);
            this.pnlJS.Controls.Add(this.pnlLabJS);
            this.pnlJS.CornerRadius = 8;
            this.pnlJS.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlJS.DockStyleBottom = false;
            this.pnlJS.DockStyleLeft = false;
            this.pnlJS.DockStyleRight = false;
            this.pnlJS.DockStyleTop = false;
            this.pnlJS.GotColor = System.Drawing.Color.White;
            this.pnlJS.Grp = 1;
            this.pnlJS.Location = new System.Drawing.Point(0, 0);
            this.pnlJS.LostColor = System.Drawing.Color.White;
            this.pnlJS.Name = "pnlJS";
            this.pnlJS.Size = new System.Drawing.Size(310, 49);
            this.pnlJS.TabIndex = 0;
            // 
            // pnlTotalJS
            // 
            this.pnlTotalJS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTotalJS.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTotalJS.Controls.Add(this.lblTotalJS);
            this.pnlTotalJS.CornerRadius = 8;
            this.pnlTotalJS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTotalJS.DockStyleBottom = false;
            this.pnlTotalJS.DockStyleLeft = false;
            this.pnlTotalJS.DockStyleRight = false;
            this.pnlTotalJS.DockStyleTop = false;
            this.pnlTotalJS.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlTotalJS.Grp = 1;
            this.pnlTotalJS.Location = new System.Drawing.Point(75, 0);
            this.pnlTotalJS.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlTotalJS.Name = "pnlTotalJS";
            this.pnlTotalJS.Size = new System.Drawing.Size(235, 49);
            this.pnlTotalJS.TabIndex = 1;
            // 
            // lblTotalJS
            // 
            this.lblTotalJS.BackColor = System.Drawing.Color.White;
            this.lblTotalJS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalJS.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalJS.ForeColor = System.Drawing.Color.Black;
            this.lblTotalJS.Location = new System.Drawing.Point(0, 0);
            this.lblTotalJS.Name = "lblTotalJS";
            this.lblTotalJS.Size = new System.Drawing.Size(235, 49);
            this.lblTotalJS.TabIndex = 14;
            this.lblTotalJS.Text = "0";
            this.lblTotalJS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLabJS
            // 
            this.pnlLabJS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLabJS.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLabJS.Controls.Add(this.lblTotal);
            this.pnlLabJS.CornerRadius = 8;
            this.pnlLabJS.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLabJS.DockStyleBottom = false;
            this.pnlLabJS.DockStyleLeft = false;
            this.pnlLabJS.DockStyleRight = false;
            this.pnlLabJS.DockStyleTop = false;
            this.pnlLabJS.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlLabJS.Grp = 1;
            this.pnlLabJS.Location = new System.Drawing.Point(0, 0);
            this.pnlLabJS.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlLabJS.Name = "pnlLabJS";
            this.pnlLabJS.Size = new System.Drawing.Size(75, 49);
            this.pnlLabJS.TabIndex = 0;
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = System.Drawing.Color.White;
            this.lblTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.ForeColor = System.Drawing.Color.Black;
            this.lblTotal.Location = new System.Drawing.Point(0, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(75, 49);
            this.lblTotal.TabIndex = 11;
            this.lblTotal.Text = "件数：";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlButtom
            // 
            this.pnlButtom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlButtom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlButtom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlButtom.Controls.Add(this.pnlBackTop);
            this.pnlButtom.Controls.Add(this.panelLine12);
            this.pnlButtom.CornerRadius = 8;
            this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.DockStyleBottom = false;
            this.pnlButtom.DockStyleLeft = false;
            this.pnlButtom.DockStyleRight = false;
            this.pnlButtom.DockStyleTop = false;
            this.pnlButtom.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlButtom.Grp = 1;
            this.pnlButtom.Location = new System.Drawing.Point(0, 602);
            this.pnlButtom.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Size = new System.Drawing.Size(1024, 166);
            this.pnlButtom.TabIndex = 6;
            // 
            // pnlBackTop
            // 
            this.pnlBackTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBackTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBackTop.Controls.Add(this.pnlBack);
            this.pnlBackTop.CornerRadius = 8;
            this.pnlBackTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBackTop.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlBackTop.Grp = 1;
            this.pnlBackTop.Location = new System.Drawing.Point(0, 0);
            this.pnlBackTop.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlBackTop.Name = "pnlBackTop";
            this.pnlBackTop.Size = new System.Drawing.Size(779, 43);
            this.pnlBackTop.TabIndex = 11;
            // 
            // pnlBack
            // 
            this.pnlBack.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.返回;
            this.pnlBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlBack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBack.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBack.CornerRadius = 8;
            this.pnlBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlBack.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBack.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlBack.Grp = 1;
            this.pnlBack.Location = new System.Drawing.Point(699, 0);
            this.pnlBack.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(80, 43);
            this.pnlBack.TabIndex = 10;
            this.pnlBack.Click += new System.EventHandler(this.pnlBack_Click);
            // 
            // panelLine12
            // 
            this.panelLine12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine12.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine12.Controls.Add(this.dgvPayDetail);
            this.panelLine12.CornerRadius = 8;
            this.panelLine12.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine12.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.panelLine12.Grp = 1;
            this.panelLine12.Location = new System.Drawing.Point(779, 0);
            this.panelLine12.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.panelLine12.Name = "panelLine12";
            this.panelLine12.Size = new System.Drawing.Size(245, 166);
            this.panelLine12.TabIndex = 10;
            // 
            // dgvPayDetail
            // 
            this.dgvPayDetail.AllowUserToAddRows = false;
            this.dgvPayDetail.AllowUserToDeleteRows = false;
            this.dgvPayDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvPayDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPayDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFlowId,
            this.pay_type,
            this.colpaywayname,
            this.colrate,
            this.colPayAmt,
            this.payAmt,
            this.disAmt,
            this.colcard,
            this.colpaywayid,
            this.paymemo,
            this.paywayIsIntegral,
            this.vpay_type});
            this.dgvPayDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPayDetail.GridColor = System.Drawing.Color.Silver;
            this.dgvPayDetail.Location = new System.Drawing.Point(0, 0);
            this.dgvPayDetail.Name = "dgvPayDetail";
            this.dgvPayDetail.ReadOnly = true;
            this.dgvPayDetail.RowTemplate.Height = 23;
            this.dgvPayDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPayDetail.Size = new System.Drawing.Size(245, 166);
            this.dgvPayDetail.TabIndex = 5;
            this.dgvPayDetail.Visible = false;
            // 
            // pnlMid
            // 
            this.pnlMid.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMid.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMid.Controls.Add(this.pnlPayType);
            this.pnlMid.CornerRadius = 8;
            this.pnlMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMid.DockStyleBottom = false;
            this.pnlMid.DockStyleLeft = false;
            this.pnlMid.DockStyleRight = false;
            this.pnlMid.DockStyleTop = false;
            this.pnlMid.GotColor = System.Drawing.Color.White;
            this.pnlMid.Grp = 1;
            this.pnlMid.Location = new System.Drawing.Point(0, 148);
            this.pnlMid.LostColor = System.Drawing.Color.White;
            this.pnlMid.Name = "pnlMid";
            this.pnlMid.Size = new System.Drawing.Size(1024, 454);
            this.pnlMid.TabIndex = 7;
            // 
            // pnlPayType
            // 
            this.pnlPayType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlPayType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPayType.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPayType.CornerRadius = 8;
            this.pnlPayType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPayType.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlPayType.Grp = 1;
            this.pnlPayType.Location = new System.Drawing.Point(0, 0);
            this.pnlPayType.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlPayType.Name = "pnlPayType";
            this.pnlPayType.Size = new System.Drawing.Size(1024, 454);
            this.pnlPayType.TabIndex = 0;
            // 
            // colFlowId
            // 
            this.colFlowId.DataPropertyName = "flowId";
            this.colFlowId.HeaderText = "序号";
            this.colFlowId.Name = "colFlowId";
            this.colFlowId.ReadOnly = true;
            // 
            // pay_type
            // 
            this.pay_type.HeaderText = "paytype";
            this.pay_type.Name = "pay_type";
            this.pay_type.ReadOnly = true;
            this.pay_type.Visible = false;
            // 
            // colpaywayname
            // 
            this.colpaywayname.DataPropertyName = "colpaywayname";
            this.colpaywayname.HeaderText = "付款方式";
            this.colpaywayname.Name = "colpaywayname";
            this.colpaywayname.ReadOnly = true;
            // 
            // colrate
            // 
            this.colrate.DataPropertyName = "colrate";
            this.colrate.HeaderText = "汇率";
            this.colrate.Name = "colrate";
            this.colrate.ReadOnly = true;
            // 
            // colPayAmt
            // 
            this.colPayAmt.DataPropertyName = "colPayAmt";
            this.colPayAmt.HeaderText = "付款金额";
            this.colPayAmt.Name = "colPayAmt";
            this.colPayAmt.ReadOnly = true;
            this.colPayAmt.Visible = false;
            // 
            // payAmt
            // 
            this.payAmt.DataPropertyName = "payAmt";
            this.payAmt.HeaderText = "付款金额";
            this.payAmt.Name = "payAmt";
            this.payAmt.ReadOnly = true;
            // 
            // disAmt
            // 
            this.disAmt.DataPropertyName = "disAmt";
            this.disAmt.HeaderText = "折算金额";
            this.disAmt.Name = "disAmt";
            this.disAmt.ReadOnly = true;
            // 
            // colcard
            // 
            this.colcard.DataPropertyName = "colcard";
            this.colcard.HeaderText = "卡号";
            this.colcard.Name = "colcard";
            this.colcard.ReadOnly = true;
            this.colcard.Width = 150;
            // 
            // colpaywayid
            // 
            this.colpaywayid.DataPropertyName = "colpaywayid";
            this.colpaywayid.HeaderText = "colpaywayid";
            this.colpaywayid.Name = "colpaywayid";
            this.colpaywayid.ReadOnly = true;
            this.colpaywayid.Visible = false;
            // 
            // paymemo
            // 
            this.paymemo.HeaderText = "paymemo";
            this.paymemo.Name = "paymemo";
            this.paymemo.ReadOnly = true;
            this.paymemo.Visible = false;
            // 
            // paywayIsIntegral
            // 
            this.paywayIsIntegral.HeaderText = "paywayIsIntegral";
            this.paywayIsIntegral.Name = "paywayIsIntegral";
            this.paywayIsIntegral.ReadOnly = true;
            this.paywayIsIntegral.Visible = false;
            // 
            // vpay_type
            // 
            this.vpay_type.HeaderText = "vpay_type";
            this.vpay_type.Name = "vpay_type";
            this.vpay_type.ReadOnly = true;
            this.vpay_type.Visible = false;
            // 
            // FrmPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlMid);
            this.Controls.Add(this.pnlButtom);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlTitle);
            this.Name = "FrmPay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmPay";
            this.Load += new System.EventHandler(this.FrmPay_Load);
            this.Shown += new System.EventHandler(this.FrmPay_Shown);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTotalAmt.ResumeLayout(false);
            this.pnlDaiFu.ResumeLayout(false);
            this.pnlDaiFuAmt.ResumeLayout(false);
            this.pnlLabDaiFu.ResumeLayout(false);
            this.pnlYiFu.ResumeLayout(false);
            this.pnlYiFuAmt.ResumeLayout(false);
            this.pnlLabYiFu.ResumeLayout(false);
            this.pnlPay.ResumeLayout(false);
            this.pnlTotalPayAmt.ResumeLayout(false);
            this.pnlpay_lab.ResumeLayout(false);
            this.pnlTotal.ResumeLayout(false);
            this.pnlQty.ResumeLayout(false);
            this.pnlLabQty.ResumeLayout(false);
            this.pnlLblQty.ResumeLayout(false);
            this.pnlJS.ResumeLayout(false);
            this.pnlTotalJS.ResumeLayout(false);
            this.pnlLabJS.ResumeLayout(false);
            this.pnlButtom.ResumeLayout(false);
            this.pnlBackTop.ResumeLayout(false);
            this.panelLine12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayDetail)).EndInit();
            this.pnlMid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlTitle;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlPic;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlTop;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlTotalAmt;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlDaiFu;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlDaiFuAmt;
        private System.Windows.Forms.Label lblDaiFuAmt;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlLabDaiFu;
        private System.Windows.Forms.Label label6;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlYiFu;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlYiFuAmt;
        private System.Windows.Forms.Label labYiFuAmt;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlLabYiFu;
        private System.Windows.Forms.Label label4;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlPay;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlTotalPayAmt;
        private System.Windows.Forms.Label labPayTotalAmt;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlpay_lab;
        private System.Windows.Forms.Label label2;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlTotal;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlQty;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlLabQty;
        private System.Windows.Forms.Label labTotalQty;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlLblQty;
        private System.Windows.Forms.Label lblQty;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlJS;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlTotalJS;
        private System.Windows.Forms.Label lblTotalJS;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlLabJS;
        private System.Windows.Forms.Label lblTotal;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlButtom;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine12;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlMid;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBackTop;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBack;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlPayType;
        private System.Windows.Forms.DataGridView dgvPayDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFlowId;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpaywayname;
        private System.Windows.Forms.DataGridViewTextBoxColumn colrate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn payAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn disAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colcard;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpaywayid;
        private System.Windows.Forms.DataGridViewTextBoxColumn paymemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn paywayIsIntegral;
        private System.Windows.Forms.DataGridViewTextBoxColumn vpay_type;


    }
}
