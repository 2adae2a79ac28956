namespace MILELOR.Cloud.POS
{
    partial class FrmSenderOrder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSenderOrder));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlRefund = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnRefundQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnUpRefund = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.gpbPay = new System.Windows.Forms.GroupBox();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblCard = new System.Windows.Forms.Label();
            this.lblReturnGds = new System.Windows.Forms.Label();
            this.LReturnGds = new System.Windows.Forms.Label();
            this.btnCash = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.LLpk = new System.Windows.Forms.Label();
            this.btnWxRefund = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblLpk = new System.Windows.Forms.Label();
            this.LCard = new System.Windows.Forms.Label();
            this.lblWx = new System.Windows.Forms.Label();
            this.lblCash = new System.Windows.Forms.Label();
            this.LWx = new System.Windows.Forms.Label();
            this.LCash = new System.Windows.Forms.Label();
            this.pnlExpress = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblOrderstate = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblExpreesstate = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblPaystate = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblPayway = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.btnPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtExpress = new System.Windows.Forms.TextBox();
            this.LPayEx = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblPayEx = new System.Windows.Forms.Label();
            this.chkPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.LRealAmt = new System.Windows.Forms.Label();
            this.lblRemark = new System.Windows.Forms.Label();
            this.lblExpFee = new System.Windows.Forms.Label();
            this.lblPrint = new System.Windows.Forms.Label();
            this.LExpFee = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblRealAmt = new System.Windows.Forms.Label();
            this.lblOrderAmt = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.LPayAmt = new System.Windows.Forms.Label();
            this.lblAddr = new System.Windows.Forms.Label();
            this.LOrderAmt = new System.Windows.Forms.Label();
            this.lblOrder = new System.Windows.Forms.Label();
            this.lblPayAmt = new System.Windows.Forms.Label();
            this.lblTel = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblOrderDate = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlData = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlShow = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvGoodsList = new System.Windows.Forms.DataGridView();
            this.order_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_qnty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.source_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.special_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.promotion_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_factor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPay = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payment_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payment_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payment_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payment_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_payment_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.refund_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transaction_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gift_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBody = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlButoon = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSenderOrder = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.pnlRefund.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefundQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpRefund)).BeginInit();
            this.gpbPay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWxRefund)).BeginInit();
            this.pnlExpress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).BeginInit();
            this.pnlData.SuspendLayout();
            this.pnlShow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPay)).BeginInit();
            this.pnlBody.SuspendLayout();
            this.pnlButoon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSenderOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(858, 44);
            this.lblTitle.TabIndex = 68;
            this.lblTitle.Text = "订单发货";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
            // 
            // pnlRefund
            // 
            this.pnlRefund.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlRefund.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlRefund.Controls.Add(this.btnRefundQuery);
            this.pnlRefund.Controls.Add(this.btnUpRefund);
            this.pnlRefund.Controls.Add(this.gpbPay);
            this.pnlRefund.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRefund.GotColor = System.Drawing.Color.White;
            this.pnlRefund.Grp = 1;
            this.pnlRefund.Location = new System.Drawing.Point(0, 309);
            this.pnlRefund.LostColor = System.Drawing.Color.White;
            this.pnlRefund.Name = "pnlRefund";
            this.pnlRefund.Size = new System.Drawing.Size(858, 150);
            this.pnlRefund.TabIndex = 77;
            this.pnlRefund.Visible = false;
            // 
            // btnRefundQuery
            // 
            this.btnRefundQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnRefundQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRefundQuery.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnRefundQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnRefundQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnRefundQuery.ButtonText = "退款查询";
            this.btnRefundQuery.CornerRadius = 8;
            this.btnRefundQuery.EnterColor = System.Drawing.Color.Green;
            this.btnRefundQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRefundQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnRefundQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRefundQuery.Grp = 2;
            this.btnRefundQuery.HotKey = "";
            this.btnRefundQuery.IsPay = "0";
            this.btnRefundQuery.Location = new System.Drawing.Point(604, 109);
            this.btnRefundQuery.Name = "btnRefundQuery";
            this.btnRefundQuery.Size = new System.Drawing.Size(80, 35);
            this.btnRefundQuery.TabIndex = 97;
            this.btnRefundQuery.TabStop = false;
            this.btnRefundQuery.Text = "取消(Esc)";
            this.btnRefundQuery.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRefundQuery.Click += new System.EventHandler(this.btnRefundQuery_Click);
            // 
            // btnUpRefund
            // 
            this.btnUpRefund.BorderColor = System.Drawing.Color.Transparent;
            this.btnUpRefund.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpRefund.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnUpRefund.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnUpRefund.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnUpRefund.ButtonText = "发起退款";
            this.btnUpRefund.CornerRadius = 8;
            this.btnUpRefund.EnterColor = System.Drawing.Color.Green;
            this.btnUpRefund.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpRefund.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUpRefund.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpRefund.Grp = 2;
            this.btnUpRefund.HotKey = "";
            this.btnUpRefund.IsPay = "0";
            this.btnUpRefund.Location = new System.Drawing.Point(715, 109);
            this.btnUpRefund.Name = "btnUpRefund";
            this.btnUpRefund.Size = new System.Drawing.Size(80, 35);
            this.btnUpRefund.TabIndex = 95;
            this.btnUpRefund.TabStop = false;
            this.btnUpRefund.Text = "取消(Esc)";
            this.btnUpRefund.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnUpRefund.Click += new System.EventHandler(this.btnUpRefund_Click);
            // 
            // gpbPay
            // 
            this.gpbPay.Controls.Add(this.lblWarning);
            this.gpbPay.Controls.Add(this.lblCard);
            this.gpbPay.Controls.Add(this.lblReturnGds);
            this.gpbPay.Controls.Add(this.LReturnGds);
            this.gpbPay.Controls.Add(this.btnCash);
            this.gpbPay.Controls.Add(this.LLpk);
            this.gpbPay.Controls.Add(this.btnWxRefund);
            this.gpbPay.Controls.Add(this.lblLpk);
            this.gpbPay.Controls.Add(this.LCard);
            this.gpbPay.Controls.Add(this.lblWx);
            this.gpbPay.Controls.Add(this.lblCash);
            this.gpbPay.Controls.Add(this.LWx);
            this.gpbPay.Controls.Add(this.LCash);
            this.gpbPay.Enabled = false;
            this.gpbPay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gpbPay.ForeColor = System.Drawing.Color.Black;
            this.gpbPay.Location = new System.Drawing.Point(10, 4);
            this.gpbPay.Name = "gpbPay";
            this.gpbPay.Size = new System.Drawing.Size(840, 94);
            this.gpbPay.TabIndex = 94;
            this.gpbPay.TabStop = false;
            this.gpbPay.Text = "已支付信息";
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(543, 62);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(275, 20);
            this.lblWarning.TabIndex = 94;
            this.lblWarning.Text = "订单未发货，不计算储值卡金额（未扣款）";
            this.lblWarning.Visible = false;
            // 
            // lblCard
            // 
            this.lblCard.AutoSize = true;
            this.lblCard.BackColor = System.Drawing.Color.Transparent;
            this.lblCard.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCard.Location = new System.Drawing.Point(30, 30);
            this.lblCard.Name = "lblCard";
            this.lblCard.Size = new System.Drawing.Size(93, 20);
            this.lblCard.TabIndex = 89;
            this.lblCard.Text = "储值卡金额：";
            // 
            // lblReturnGds
            // 
            this.lblReturnGds.AutoSize = true;
            this.lblReturnGds.BackColor = System.Drawing.Color.Transparent;
            this.lblReturnGds.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReturnGds.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblReturnGds.Location = new System.Drawing.Point(543, 30);
            this.lblReturnGds.Name = "lblReturnGds";
            this.lblReturnGds.Size = new System.Drawing.Size(93, 20);
            this.lblReturnGds.TabIndex = 81;
            this.lblReturnGds.Text = "总退款金额：";
            // 
            // LReturnGds
            // 
            this.LReturnGds.AutoSize = true;
            this.LReturnGds.BackColor = System.Drawing.Color.Transparent;
            this.LReturnGds.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LReturnGds.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LReturnGds.Location = new System.Drawing.Point(642, 30);
            this.LReturnGds.Name = "LReturnGds";
            this.LReturnGds.Size = new System.Drawing.Size(44, 20);
            this.LReturnGds.TabIndex = 82;
            this.LReturnGds.Text = "96.56";
            // 
            // btnCash
            // 
            this.btnCash.BorderColor = System.Drawing.Color.Transparent;
            this.btnCash.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCash.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnCash.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnCash.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnCash.ButtonText = "整单退款";
            this.btnCash.CornerRadius = 8;
            this.btnCash.EnterColor = System.Drawing.Color.Green;
            this.btnCash.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCash.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCash.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCash.Grp = 2;
            this.btnCash.HotKey = "";
            this.btnCash.IsPay = "0";
            this.btnCash.Location = new System.Drawing.Point(705, 19);
            this.btnCash.Name = "btnCash";
            this.btnCash.Size = new System.Drawing.Size(80, 35);
            this.btnCash.TabIndex = 93;
            this.btnCash.TabStop = false;
            this.btnCash.Text = "取消(Esc)";
            this.btnCash.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCash.Click += new System.EventHandler(this.btnCash_Click);
            // 
            // LLpk
            // 
            this.LLpk.AutoSize = true;
            this.LLpk.BackColor = System.Drawing.Color.Transparent;
            this.LLpk.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LLpk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LLpk.Location = new System.Drawing.Point(129, 62);
            this.LLpk.Name = "LLpk";
            this.LLpk.Size = new System.Drawing.Size(44, 20);
            this.LLpk.TabIndex = 84;
            this.LLpk.Text = "96.56";
            // 
            // btnWxRefund
            // 
            this.btnWxRefund.BorderColor = System.Drawing.Color.Transparent;
            this.btnWxRefund.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWxRefund.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnWxRefund.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnWxRefund.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnWxRefund.ButtonText = "微信退款";
            this.btnWxRefund.CornerRadius = 8;
            this.btnWxRefund.EnterColor = System.Drawing.Color.Green;
            this.btnWxRefund.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWxRefund.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnWxRefund.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWxRefund.Grp = 2;
            this.btnWxRefund.HotKey = "";
            this.btnWxRefund.IsPay = "0";
            this.btnWxRefund.Location = new System.Drawing.Point(389, 19);
            this.btnWxRefund.Margin = new System.Windows.Forms.Padding(0);
            this.btnWxRefund.Name = "btnWxRefund";
            this.btnWxRefund.Size = new System.Drawing.Size(80, 35);
            this.btnWxRefund.TabIndex = 92;
            this.btnWxRefund.TabStop = false;
            this.btnWxRefund.Text = "取消(Esc)";
            this.btnWxRefund.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnWxRefund.Click += new System.EventHandler(this.btnWxRefund_Click);
            // 
            // lblLpk
            // 
            this.lblLpk.AutoSize = true;
            this.lblLpk.BackColor = System.Drawing.Color.Transparent;
            this.lblLpk.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLpk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLpk.Location = new System.Drawing.Point(44, 62);
            this.lblLpk.Name = "lblLpk";
            this.lblLpk.Size = new System.Drawing.Size(79, 20);
            this.lblLpk.TabIndex = 83;
            this.lblLpk.Text = "礼券金额：";
            // 
            // LCard
            // 
            this.LCard.AutoSize = true;
            this.LCard.BackColor = System.Drawing.Color.Transparent;
            this.LCard.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LCard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LCard.Location = new System.Drawing.Point(129, 30);
            this.LCard.Name = "LCard";
            this.LCard.Size = new System.Drawing.Size(44, 20);
            this.LCard.TabIndex = 90;
            this.LCard.Text = "96.56";
            // 
            // lblWx
            // 
            this.lblWx.AutoSize = true;
            this.lblWx.BackColor = System.Drawing.Color.Transparent;
            this.lblWx.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWx.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWx.Location = new System.Drawing.Point(237, 30);
            this.lblWx.Name = "lblWx";
            this.lblWx.Size = new System.Drawing.Size(79, 20);
            this.lblWx.TabIndex = 85;
            this.lblWx.Text = "微信金额：";
            // 
            // lblCash
            // 
            this.lblCash.AutoSize = true;
            this.lblCash.BackColor = System.Drawing.Color.Transparent;
            this.lblCash.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCash.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCash.Location = new System.Drawing.Point(237, 62);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new System.Drawing.Size(79, 20);
            this.lblCash.TabIndex = 87;
            this.lblCash.Text = "现金金额：";
            // 
            // LWx
            // 
            this.LWx.AutoSize = true;
            this.LWx.BackColor = System.Drawing.Color.Transparent;
            this.LWx.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LWx.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LWx.Location = new System.Drawing.Point(322, 30);
            this.LWx.Name = "LWx";
            this.LWx.Size = new System.Drawing.Size(44, 20);
            this.LWx.TabIndex = 86;
            this.LWx.Text = "96.56";
            // 
            // LCash
            // 
            this.LCash.AutoSize = true;
            this.LCash.BackColor = System.Drawing.Color.Transparent;
            this.LCash.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LCash.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LCash.Location = new System.Drawing.Point(322, 62);
            this.LCash.Name = "LCash";
            this.LCash.Size = new System.Drawing.Size(44, 20);
            this.LCash.TabIndex = 88;
            this.LCash.Text = "96.56";
            // 
            // pnlExpress
            // 
            this.pnlExpress.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlExpress.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlExpress.Controls.Add(this.lblOrderstate);
            this.pnlExpress.Controls.Add(this.lblExpreesstate);
            this.pnlExpress.Controls.Add(this.lblPaystate);
            this.pnlExpress.Controls.Add(this.lblPayway);
            this.pnlExpress.Controls.Add(this.btnPay);
            this.pnlExpress.Controls.Add(this.txtExpress);
            this.pnlExpress.Controls.Add(this.LPayEx);
            this.pnlExpress.Controls.Add(this.label4);
            this.pnlExpress.Controls.Add(this.lblPayEx);
            this.pnlExpress.Controls.Add(this.chkPrint);
            this.pnlExpress.Controls.Add(this.LRealAmt);
            this.pnlExpress.Controls.Add(this.lblRemark);
            this.pnlExpress.Controls.Add(this.lblExpFee);
            this.pnlExpress.Controls.Add(this.lblPrint);
            this.pnlExpress.Controls.Add(this.LExpFee);
            this.pnlExpress.Controls.Add(this.lblMessage);
            this.pnlExpress.Controls.Add(this.lblRealAmt);
            this.pnlExpress.Controls.Add(this.lblOrderAmt);
            this.pnlExpress.Controls.Add(this.label18);
            this.pnlExpress.Controls.Add(this.LPayAmt);
            this.pnlExpress.Controls.Add(this.lblAddr);
            this.pnlExpress.Controls.Add(this.LOrderAmt);
            this.pnlExpress.Controls.Add(this.lblOrder);
            this.pnlExpress.Controls.Add(this.lblPayAmt);
            this.pnlExpress.Controls.Add(this.lblTel);
            this.pnlExpress.Controls.Add(this.label16);
            this.pnlExpress.Controls.Add(this.label10);
            this.pnlExpress.Controls.Add(this.lblOrderDate);
            this.pnlExpress.Controls.Add(this.lblName);
            this.pnlExpress.Controls.Add(this.label8);
            this.pnlExpress.Controls.Add(this.label2);
            this.pnlExpress.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExpress.GotColor = System.Drawing.Color.White;
            this.pnlExpress.Grp = 1;
            this.pnlExpress.Location = new System.Drawing.Point(0, 44);
            this.pnlExpress.LostColor = System.Drawing.Color.White;
            this.pnlExpress.Name = "pnlExpress";
            this.pnlExpress.Size = new System.Drawing.Size(858, 265);
            this.pnlExpress.TabIndex = 76;
            // 
            // lblOrderstate
            // 
            this.lblOrderstate.AutoSize = true;
            this.lblOrderstate.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderstate.ForeColor = System.Drawing.Color.Red;
            this.lblOrderstate.Location = new System.Drawing.Point(256, 27);
            this.lblOrderstate.Name = "lblOrderstate";
            this.lblOrderstate.Size = new System.Drawing.Size(67, 17);
            this.lblOrderstate.TabIndex = 84;
            this.lblOrderstate.Text = "订单状态 : ";
            // 
            // lblExpreesstate
            // 
            this.lblExpreesstate.AutoSize = true;
            this.lblExpreesstate.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblExpreesstate.ForeColor = System.Drawing.Color.Red;
            this.lblExpreesstate.Location = new System.Drawing.Point(256, 56);
            this.lblExpreesstate.Name = "lblExpreesstate";
            this.lblExpreesstate.Size = new System.Drawing.Size(67, 17);
            this.lblExpreesstate.TabIndex = 83;
            this.lblExpreesstate.Text = "发货状态 : ";
            // 
            // lblPaystate
            // 
            this.lblPaystate.AutoSize = true;
            this.lblPaystate.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPaystate.ForeColor = System.Drawing.Color.Red;
            this.lblPaystate.Location = new System.Drawing.Point(256, 85);
            this.lblPaystate.Name = "lblPaystate";
            this.lblPaystate.Size = new System.Drawing.Size(67, 17);
            this.lblPaystate.TabIndex = 82;
            this.lblPaystate.Text = "支付状态 : ";
            // 
            // lblPayway
            // 
            this.lblPayway.AutoSize = true;
            this.lblPayway.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayway.ForeColor = System.Drawing.Color.Red;
            this.lblPayway.Location = new System.Drawing.Point(256, 114);
            this.lblPayway.Name = "lblPayway";
            this.lblPayway.Size = new System.Drawing.Size(67, 17);
            this.lblPayway.TabIndex = 81;
            this.lblPayway.Text = "付款方式 : ";
            // 
            // btnPay
            // 
            this.btnPay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnPay.ButtonText = "发起支付";
            this.btnPay.CornerRadius = 8;
            this.btnPay.EnterColor = System.Drawing.Color.Green;
            this.btnPay.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPay.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.Grp = 2;
            this.btnPay.HotKey = "";
            this.btnPay.IsPay = "0";
            this.btnPay.Location = new System.Drawing.Point(715, 221);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(80, 35);
            this.btnPay.TabIndex = 48;
            this.btnPay.TabStop = false;
            this.btnPay.Text = "取消(Esc)";
            this.btnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // txtExpress
            // 
            this.txtExpress.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtExpress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtExpress.Location = new System.Drawing.Point(97, 225);
            this.txtExpress.Name = "txtExpress";
            this.txtExpress.Size = new System.Drawing.Size(152, 29);
            this.txtExpress.TabIndex = 49;
            // 
            // LPayEx
            // 
            this.LPayEx.AutoSize = true;
            this.LPayEx.BackColor = System.Drawing.Color.Transparent;
            this.LPayEx.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LPayEx.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LPayEx.Location = new System.Drawing.Point(652, 228);
            this.LPayEx.Name = "LPayEx";
            this.LPayEx.Size = new System.Drawing.Size(44, 20);
            this.LPayEx.TabIndex = 80;
            this.LPayEx.Text = "96.56";
            this.LPayEx.TextChanged += new System.EventHandler(this.LPayEx_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(15, 228);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 21);
            this.label4.TabIndex = 48;
            this.label4.Text = "快递单：";
            // 
            // lblPayEx
            // 
            this.lblPayEx.AutoSize = true;
            this.lblPayEx.BackColor = System.Drawing.Color.Transparent;
            this.lblPayEx.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayEx.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPayEx.Location = new System.Drawing.Point(553, 228);
            this.lblPayEx.Name = "lblPayEx";
            this.lblPayEx.Size = new System.Drawing.Size(93, 20);
            this.lblPayEx.TabIndex = 79;
            this.lblPayEx.Text = "待支付金额：";
            // 
            // chkPrint
            // 
            this.chkPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPrint.BackgroundImage")));
            this.chkPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPrint.Checked = true;
            this.chkPrint.Location = new System.Drawing.Point(399, 221);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.sGotText = "是";
            this.chkPrint.Size = new System.Drawing.Size(80, 35);
            this.chkPrint.sLostText = "     否";
            this.chkPrint.TabIndex = 71;
            this.chkPrint.TabStop = false;
            // 
            // LRealAmt
            // 
            this.LRealAmt.AutoSize = true;
            this.LRealAmt.BackColor = System.Drawing.Color.Transparent;
            this.LRealAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LRealAmt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LRealAmt.Location = new System.Drawing.Point(652, 24);
            this.LRealAmt.Name = "LRealAmt";
            this.LRealAmt.Size = new System.Drawing.Size(44, 20);
            this.LRealAmt.TabIndex = 74;
            this.LRealAmt.Text = "96.56";
            // 
            // lblRemark
            // 
            this.lblRemark.BackColor = System.Drawing.Color.Transparent;
            this.lblRemark.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRemark.Location = new System.Drawing.Point(95, 183);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(379, 39);
            this.lblRemark.TabIndex = 70;
            this.lblRemark.Text = "示例省示例市示例区示例路100号示例大厦";
            // 
            // lblExpFee
            // 
            this.lblExpFee.AutoSize = true;
            this.lblExpFee.BackColor = System.Drawing.Color.Transparent;
            this.lblExpFee.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblExpFee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblExpFee.Location = new System.Drawing.Point(567, 177);
            this.lblExpFee.Name = "lblExpFee";
            this.lblExpFee.Size = new System.Drawing.Size(79, 20);
            this.lblExpFee.TabIndex = 77;
            this.lblExpFee.Text = "物流费用：";
            // 
            // lblPrint
            // 
            this.lblPrint.AutoSize = true;
            this.lblPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPrint.Location = new System.Drawing.Point(255, 228);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Size = new System.Drawing.Size(138, 21);
            this.lblPrint.TabIndex = 72;
            this.lblPrint.Text = "是否打印发货单：";
            // 
            // LExpFee
            // 
            this.LExpFee.AutoSize = true;
            this.LExpFee.BackColor = System.Drawing.Color.Transparent;
            this.LExpFee.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LExpFee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LExpFee.Location = new System.Drawing.Point(652, 177);
            this.LExpFee.Name = "LExpFee";
            this.LExpFee.Size = new System.Drawing.Size(44, 20);
            this.LExpFee.TabIndex = 78;
            this.LExpFee.Text = "96.56";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMessage.Location = new System.Drawing.Point(42, 183);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(44, 17);
            this.lblMessage.TabIndex = 69;
            this.lblMessage.Text = "备注：";
            // 
            // lblRealAmt
            // 
            this.lblRealAmt.AutoSize = true;
            this.lblRealAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblRealAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRealAmt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRealAmt.Location = new System.Drawing.Point(553, 24);
            this.lblRealAmt.Name = "lblRealAmt";
            this.lblRealAmt.Size = new System.Drawing.Size(93, 20);
            this.lblRealAmt.TabIndex = 73;
            this.lblRealAmt.Text = "实付总金额：";
            // 
            // lblOrderAmt
            // 
            this.lblOrderAmt.AutoSize = true;
            this.lblOrderAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderAmt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOrderAmt.Location = new System.Drawing.Point(553, 126);
            this.lblOrderAmt.Name = "lblOrderAmt";
            this.lblOrderAmt.Size = new System.Drawing.Size(93, 20);
            this.lblOrderAmt.TabIndex = 75;
            this.lblOrderAmt.Text = "订单总金额：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Location = new System.Drawing.Point(30, 27);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(56, 17);
            this.label18.TabIndex = 57;
            this.label18.Text = "订单号：";
            // 
            // LPayAmt
            // 
            this.LPayAmt.AutoSize = true;
            this.LPayAmt.BackColor = System.Drawing.Color.Transparent;
            this.LPayAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LPayAmt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LPayAmt.Location = new System.Drawing.Point(652, 75);
            this.LPayAmt.Name = "LPayAmt";
            this.LPayAmt.Size = new System.Drawing.Size(44, 20);
            this.LPayAmt.TabIndex = 54;
            this.LPayAmt.Text = "96.56";
            // 
            // lblAddr
            // 
            this.lblAddr.BackColor = System.Drawing.Color.Transparent;
            this.lblAddr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAddr.Location = new System.Drawing.Point(95, 138);
            this.lblAddr.Name = "lblAddr";
            this.lblAddr.Size = new System.Drawing.Size(379, 39);
            this.lblAddr.TabIndex = 62;
            this.lblAddr.Text = "示例省示例市示例区示例路100号示例大厦";
            // 
            // LOrderAmt
            // 
            this.LOrderAmt.AutoSize = true;
            this.LOrderAmt.BackColor = System.Drawing.Color.Transparent;
            this.LOrderAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LOrderAmt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LOrderAmt.Location = new System.Drawing.Point(652, 126);
            this.LOrderAmt.Name = "LOrderAmt";
            this.LOrderAmt.Size = new System.Drawing.Size(44, 20);
            this.LOrderAmt.TabIndex = 76;
            this.LOrderAmt.Text = "96.56";
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOrder.Location = new System.Drawing.Point(92, 27);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(148, 17);
            this.lblOrder.TabIndex = 58;
            this.lblOrder.Text = "20160105122356121214";
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.AutoSize = true;
            this.lblPayAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblPayAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayAmt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPayAmt.Location = new System.Drawing.Point(525, 75);
            this.lblPayAmt.Name = "lblPayAmt";
            this.lblPayAmt.Size = new System.Drawing.Size(121, 20);
            this.lblPayAmt.TabIndex = 53;
            this.lblPayAmt.Text = "应付商品总金额：";
            // 
            // lblTel
            // 
            this.lblTel.AutoSize = true;
            this.lblTel.BackColor = System.Drawing.Color.Transparent;
            this.lblTel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTel.Location = new System.Drawing.Point(92, 114);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(85, 17);
            this.lblTel.TabIndex = 61;
            this.lblTel.Text = "13800000000";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(18, 56);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(68, 17);
            this.label16.TabIndex = 59;
            this.label16.Text = "下单时间：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(18, 139);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 17);
            this.label10.TabIndex = 60;
            this.label10.Text = "收货地址：";
            // 
            // lblOrderDate
            // 
            this.lblOrderDate.AutoSize = true;
            this.lblOrderDate.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOrderDate.Location = new System.Drawing.Point(92, 56);
            this.lblOrderDate.Name = "lblOrderDate";
            this.lblOrderDate.Size = new System.Drawing.Size(126, 17);
            this.lblOrderDate.TabIndex = 56;
            this.lblOrderDate.Text = "2016-01-02 23:23:25";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblName.Location = new System.Drawing.Point(92, 85);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(44, 17);
            this.lblName.TabIndex = 63;
            this.lblName.Text = "示例客户";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(6, 114);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 17);
            this.label8.TabIndex = 66;
            this.label8.Text = "收货人电话：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(30, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 65;
            this.label2.Text = "收货人：";
            // 
            // pnlData
            // 
            this.pnlData.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlData.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlData.Controls.Add(this.pnlShow);
            this.pnlData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlData.GotColor = System.Drawing.Color.White;
            this.pnlData.Grp = 1;
            this.pnlData.Location = new System.Drawing.Point(0, 459);
            this.pnlData.LostColor = System.Drawing.Color.White;
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(858, 250);
            this.pnlData.TabIndex = 75;
            // 
            // pnlShow
            // 
            this.pnlShow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlShow.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlShow.Controls.Add(this.dgvGoodsList);
            this.pnlShow.Controls.Add(this.dgvPay);
            this.pnlShow.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pnlShow.Grp = 1;
            this.pnlShow.Location = new System.Drawing.Point(10, 6);
            this.pnlShow.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlShow.Name = "pnlShow";
            this.pnlShow.Size = new System.Drawing.Size(841, 240);
            this.pnlShow.TabIndex = 74;
            // 
            // dgvGoodsList
            // 
            this.dgvGoodsList.AllowUserToAddRows = false;
            this.dgvGoodsList.AllowUserToDeleteRows = false;
            this.dgvGoodsList.AllowUserToResizeColumns = false;
            this.dgvGoodsList.AllowUserToResizeRows = false;
            this.dgvGoodsList.BackgroundColor = System.Drawing.Color.White;
            this.dgvGoodsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGoodsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGoodsList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(239)))), ((int)(((byte)(229)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoodsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGoodsList.ColumnHeadersHeight = 35;
            this.dgvGoodsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.order_no,
            this.item_name,
            this.item_no,
            this.color_name,
            this.cm_name,
            this.sale_qnty,
            this.source_price,
            this.sale_price,
            this.special_type,
            this.promotion_no,
            this.unit,
            this.unit_factor});
            this.dgvGoodsList.EnableHeadersVisualStyles = false;
            this.dgvGoodsList.Location = new System.Drawing.Point(2, 6);
            this.dgvGoodsList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvGoodsList.MultiSelect = false;
            this.dgvGoodsList.Name = "dgvGoodsList";
            this.dgvGoodsList.ReadOnly = true;
            this.dgvGoodsList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoodsList.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGoodsList.RowHeadersVisible = false;
            this.dgvGoodsList.RowHeadersWidth = 50;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.dgvGoodsList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGoodsList.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvGoodsList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvGoodsList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            this.dgvGoodsList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvGoodsList.RowTemplate.Height = 30;
            this.dgvGoodsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoodsList.Size = new System.Drawing.Size(413, 256);
            this.dgvGoodsList.TabIndex = 73;
            // 
            // order_no
            // 
            this.order_no.DataPropertyName = "order_no";
            this.order_no.HeaderText = "订单号";
            this.order_no.Name = "order_no";
            this.order_no.ReadOnly = true;
            // 
            // item_name
            // 
            this.item_name.DataPropertyName = "item_name";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle4;
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_name.Width = 200;
            // 
            // item_no
            // 
            this.item_no.DataPropertyName = "item_no";
            this.item_no.HeaderText = "货号";
            this.item_no.Name = "item_no";
            this.item_no.ReadOnly = true;
            this.item_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // color_name
            // 
            this.color_name.HeaderText = "颜色";
            this.color_name.Name = "color_name";
            this.color_name.ReadOnly = true;
            this.color_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.color_name.Visible = false;
            // 
            // cm_name
            // 
            this.cm_name.HeaderText = "尺码";
            this.cm_name.Name = "cm_name";
            this.cm_name.ReadOnly = true;
            this.cm_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cm_name.Visible = false;
            // 
            // sale_qnty
            // 
            this.sale_qnty.DataPropertyName = "sale_qnty";
            this.sale_qnty.HeaderText = "数量";
            this.sale_qnty.Name = "sale_qnty";
            this.sale_qnty.ReadOnly = true;
            this.sale_qnty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sale_qnty.Width = 80;
            // 
            // source_price
            // 
            this.source_price.DataPropertyName = "source_price";
            this.source_price.HeaderText = "商品价格";
            this.source_price.Name = "source_price";
            this.source_price.ReadOnly = true;
            this.source_price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sale_price
            // 
            this.sale_price.DataPropertyName = "sale_price";
            this.sale_price.HeaderText = "实际价格";
            this.sale_price.Name = "sale_price";
            this.sale_price.ReadOnly = true;
            this.sale_price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // special_type
            // 
            this.special_type.DataPropertyName = "special_type";
            this.special_type.HeaderText = "特价方式";
            this.special_type.Name = "special_type";
            this.special_type.ReadOnly = true;
            this.special_type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // promotion_no
            // 
            this.promotion_no.DataPropertyName = "promotion_no";
            this.promotion_no.HeaderText = "促销类型";
            this.promotion_no.Name = "promotion_no";
            this.promotion_no.ReadOnly = true;
            this.promotion_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // unit
            // 
            this.unit.HeaderText = "商品单位";
            this.unit.Name = "unit";
            this.unit.ReadOnly = true;
            this.unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // unit_factor
            // 
            this.unit_factor.HeaderText = "件装数";
            this.unit_factor.Name = "unit_factor";
            this.unit_factor.ReadOnly = true;
            this.unit_factor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvPay
            // 
            this.dgvPay.AllowUserToAddRows = false;
            this.dgvPay.AllowUserToDeleteRows = false;
            this.dgvPay.AllowUserToResizeColumns = false;
            this.dgvPay.AllowUserToResizeRows = false;
            this.dgvPay.BackgroundColor = System.Drawing.Color.White;
            this.dgvPay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPay.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPay.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(239)))), ((int)(((byte)(229)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvPay.ColumnHeadersHeight = 35;
            this.dgvPay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.payment_no,
            this.payment_amount,
            this.payment_way,
            this.payment_time,
            this.org_payment_no,
            this.refund_id,
            this.transaction_id,
            this.gift_no});
            this.dgvPay.EnableHeadersVisualStyles = false;
            this.dgvPay.Location = new System.Drawing.Point(419, 6);
            this.dgvPay.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvPay.MultiSelect = false;
            this.dgvPay.Name = "dgvPay";
            this.dgvPay.ReadOnly = true;
            this.dgvPay.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPay.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvPay.RowHeadersVisible = false;
            this.dgvPay.RowHeadersWidth = 50;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.White;
            this.dgvPay.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvPay.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvPay.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvPay.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(212)))), ((int)(((byte)(186)))));
            this.dgvPay.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvPay.RowTemplate.Height = 30;
            this.dgvPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPay.Size = new System.Drawing.Size(419, 256);
            this.dgvPay.TabIndex = 74;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 10;
            // 
            // payment_no
            // 
            this.payment_no.HeaderText = "付款单号";
            this.payment_no.Name = "payment_no";
            this.payment_no.ReadOnly = true;
            this.payment_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.payment_no.Width = 150;
            // 
            // payment_amount
            // 
            this.payment_amount.HeaderText = "付款金额";
            this.payment_amount.Name = "payment_amount";
            this.payment_amount.ReadOnly = true;
            this.payment_amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.payment_amount.Width = 60;
            // 
            // payment_way
            // 
            this.payment_way.HeaderText = "付款方式";
            this.payment_way.Name = "payment_way";
            this.payment_way.ReadOnly = true;
            this.payment_way.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.payment_way.Width = 120;
            // 
            // payment_time
            // 
            this.payment_time.HeaderText = "退款时间";
            this.payment_time.Name = "payment_time";
            this.payment_time.ReadOnly = true;
            this.payment_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.payment_time.Width = 150;
            // 
            // org_payment_no
            // 
            this.org_payment_no.HeaderText = "原付款单号";
            this.org_payment_no.Name = "org_payment_no";
            this.org_payment_no.ReadOnly = true;
            this.org_payment_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.org_payment_no.Width = 180;
            // 
            // refund_id
            // 
            this.refund_id.HeaderText = "退款单号";
            this.refund_id.Name = "refund_id";
            this.refund_id.ReadOnly = true;
            this.refund_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.refund_id.Width = 220;
            // 
            // transaction_id
            // 
            this.transaction_id.HeaderText = "原交易单号";
            this.transaction_id.Name = "transaction_id";
            this.transaction_id.ReadOnly = true;
            this.transaction_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.transaction_id.Width = 220;
            // 
            // gift_no
            // 
            this.gift_no.HeaderText = "礼券单号";
            this.gift_no.Name = "gift_no";
            this.gift_no.ReadOnly = true;
            this.gift_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gift_no.Width = 200;
            // 
            // pnlBody
            // 
            this.pnlBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBody.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBody.Controls.Add(this.pnlButoon);
            this.pnlBody.Controls.Add(this.pnlData);
            this.pnlBody.Controls.Add(this.pnlRefund);
            this.pnlBody.Controls.Add(this.pnlExpress);
            this.pnlBody.Controls.Add(this.pnlTitle);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.GotColor = System.Drawing.Color.White;
            this.pnlBody.Grp = 1;
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.LostColor = System.Drawing.Color.White;
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(860, 768);
            this.pnlBody.TabIndex = 74;
            // 
            // pnlButoon
            // 
            this.pnlButoon.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlButoon.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlButoon.Controls.Add(this.btnPrint);
            this.pnlButoon.Controls.Add(this.btnSenderOrder);
            this.pnlButoon.Controls.Add(this.btnClose);
            this.pnlButoon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButoon.GotColor = System.Drawing.Color.White;
            this.pnlButoon.Grp = 1;
            this.pnlButoon.Location = new System.Drawing.Point(0, 709);
            this.pnlButoon.LostColor = System.Drawing.Color.White;
            this.pnlButoon.Name = "pnlButoon";
            this.pnlButoon.Size = new System.Drawing.Size(858, 57);
            this.pnlButoon.TabIndex = 78;
            // 
            // btnPrint
            // 
            this.btnPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrint.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnPrint.ButtonText = "拣货打印";
            this.btnPrint.CornerRadius = 8;
            this.btnPrint.EnterColor = System.Drawing.Color.Green;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrint.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Grp = 2;
            this.btnPrint.HotKey = "";
            this.btnPrint.IsPay = "0";
            this.btnPrint.Location = new System.Drawing.Point(478, 10);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(99, 35);
            this.btnPrint.TabIndex = 48;
            this.btnPrint.TabStop = false;
            this.btnPrint.Text = "取消(Esc)";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSenderOrder
            // 
            this.btnSenderOrder.BorderColor = System.Drawing.Color.Transparent;
            this.btnSenderOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSenderOrder.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnSenderOrder.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnSenderOrder.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnSenderOrder.ButtonText = "发货";
            this.btnSenderOrder.CornerRadius = 8;
            this.btnSenderOrder.EnterColor = System.Drawing.Color.Green;
            this.btnSenderOrder.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSenderOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSenderOrder.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSenderOrder.Grp = 2;
            this.btnSenderOrder.HotKey = "";
            this.btnSenderOrder.IsPay = "0";
            this.btnSenderOrder.Location = new System.Drawing.Point(604, 10);
            this.btnSenderOrder.Name = "btnSenderOrder";
            this.btnSenderOrder.Size = new System.Drawing.Size(80, 35);
            this.btnSenderOrder.TabIndex = 47;
            this.btnSenderOrder.TabStop = false;
            this.btnSenderOrder.Text = "取消(Esc)";
            this.btnSenderOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSenderOrder.Click += new System.EventHandler(this.btnSenderOrder_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonText = "取消";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(715, 10);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 35);
            this.btnClose.TabIndex = 46;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "新增(F4)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTitle.BackgroundImage")));
            this.pnlTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(858, 44);
            this.pnlTitle.TabIndex = 75;
            // 
            // FrmSenderOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(860, 768);
            this.Controls.Add(this.pnlBody);
            this.Name = "FrmSenderOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSenderOrder";
            this.Load += new System.EventHandler(this.FrmSenderOrder_Load);
            this.pnlRefund.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRefundQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpRefund)).EndInit();
            this.gpbPay.ResumeLayout(false);
            this.gpbPay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWxRefund)).EndInit();
            this.pnlExpress.ResumeLayout(false);
            this.pnlExpress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).EndInit();
            this.pnlData.ResumeLayout(false);
            this.pnlShow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPay)).EndInit();
            this.pnlBody.ResumeLayout(false);
            this.pnlButoon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSenderOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.Bntex btnSenderOrder;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtExpress;
        private System.Windows.Forms.Label lblAddr;
        private System.Windows.Forms.Label lblTel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label LPayAmt;
        private System.Windows.Forms.Label lblPayAmt;
        private System.Windows.Forms.Label lblOrderDate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblOrder;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblRemark;
        private System.Windows.Forms.Label lblPrint;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkPrint;
        private System.Windows.Forms.DataGridView dgvGoodsList;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBody;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlData;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlExpress;
        private System.Windows.Forms.Label lblExpFee;
        private System.Windows.Forms.Label LExpFee;
        private System.Windows.Forms.Label lblOrderAmt;
        private System.Windows.Forms.Label LOrderAmt;
        private System.Windows.Forms.Label lblRealAmt;
        private System.Windows.Forms.Label LRealAmt;
        private System.Windows.Forms.Label LPayEx;
        private System.Windows.Forms.Label lblPayEx;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPay;
        private System.Windows.Forms.Label LReturnGds;
        private System.Windows.Forms.Label lblReturnGds;
        private System.Windows.Forms.Label LLpk;
        private System.Windows.Forms.Label lblLpk;
        private System.Windows.Forms.Label LWx;
        private System.Windows.Forms.Label lblWx;
        private System.Windows.Forms.Label LCash;
        private System.Windows.Forms.Label lblCash;
        private System.Windows.Forms.Label LCard;
        private System.Windows.Forms.Label lblCard;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlRefund;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCash;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnWxRefund;
        private System.Windows.Forms.GroupBox gpbPay;
        private System.Windows.Forms.Label lblWarning;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnUpRefund;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnRefundQuery;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlShow;
        private System.Windows.Forms.DataGridView dgvPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn payment_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn payment_amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn payment_way;
        private System.Windows.Forms.DataGridViewTextBoxColumn payment_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn org_payment_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn refund_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn transaction_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn gift_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn order_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn color_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cm_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_qnty;
        private System.Windows.Forms.DataGridViewTextBoxColumn source_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn special_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn promotion_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_factor;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlButoon;
        private System.Windows.Forms.Panel pnlTitle;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblPayway;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblPaystate;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblOrderstate;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblExpreesstate;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPrint;
    }
}
