namespace MILELOR.Food.POS
{
    partial class FrmPay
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPay));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.trmFocus = new System.Windows.Forms.Timer(this.components);
            this.pnlPay = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelFrameEx3 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.txtPay = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelFrameTitleEx3 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.pnlPayInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblPayStatus = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.dgvPayInfos = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.colFlow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayWayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayWay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCardNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTransNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelFrameEx2 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.pnlPaid = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx6 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameEx5 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblPayableAmt = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx15 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx2 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.pnlAmt = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelFrameEx9 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.panelFrameTitleEx12 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx13 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameEx8 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.panelFrameTitleEx10 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx11 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameEx6 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblGiveAtm = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx9 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameEx4 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblSaleAmt = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx7 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx1 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameEx1 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblPayAmt = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx4 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlKey = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnReturn = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDelAllPay = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnEmpty = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAccount = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn00 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn01 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPay = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn100 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn20 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn50 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnBankPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnVipPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnWxPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnZfbPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlMenu = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDelAll = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAdd = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSub = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlSaleDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlPage = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonEx15 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx16 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.plnSaleTitle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblJh = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx8 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblSaleMan = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblOrderMan = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblSheetNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblDeskNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnFrmClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlPay.SuspendLayout();
            this.panelFrameEx3.SuspendLayout();
            this.pnlPayInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayInfos)).BeginInit();
            this.panelFrameEx2.SuspendLayout();
            this.panelFrameEx5.SuspendLayout();
            this.pnlAmt.SuspendLayout();
            this.panelFrameEx9.SuspendLayout();
            this.panelFrameEx8.SuspendLayout();
            this.panelFrameEx6.SuspendLayout();
            this.panelFrameEx4.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.panelEx8.SuspendLayout();
            this.pnlKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelAllPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn100)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn50)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSub)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx16)).BeginInit();
            this.plnSaleTitle.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // trmFocus
            // 
            this.trmFocus.Enabled = true;
            this.trmFocus.Interval = 500;
            this.trmFocus.Tick += new System.EventHandler(this.trmFocus_Tick);
            // 
            // pnlPay
            // 
            this.pnlPay.BackColor = System.Drawing.Color.FromArgb(250, 236, 217);
            this.pnlPay.BorderColor = System.Drawing.Color.FromArgb(250, 236, 217);
            this.pnlPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPay.Controls.Add(this.panelFrameEx3);
            this.pnlPay.Controls.Add(this.panelFrameTitleEx3);
            this.pnlPay.Controls.Add(this.pnlPayInfo);
            this.pnlPay.Controls.Add(this.pnlAmt);
            this.pnlPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPay.Location = new System.Drawing.Point(438, 127);
            this.pnlPay.Name = "pnlPay";
            this.pnlPay.Size = new System.Drawing.Size(586, 382);
            this.pnlPay.TabIndex = 13;
            // 
            // panelFrameEx3
            // 
            this.panelFrameEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFrameEx3.BackColor = System.Drawing.Color.White;
            this.panelFrameEx3.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx3.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx3.Controls.Add(this.txtPay);
            this.panelFrameEx3.Location = new System.Drawing.Point(109, 330);
            this.panelFrameEx3.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.Name = "panelFrameEx3";
            this.panelFrameEx3.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.ShowBorder = true;
            this.panelFrameEx3.Size = new System.Drawing.Size(462, 45);
            this.panelFrameEx3.TabIndex = 4;
            // 
            // txtPay
            // 
            this.txtPay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPay.EnterToTab = false;
            this.txtPay.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPay.Location = new System.Drawing.Point(2, 10);
            this.txtPay.Name = "txtPay";
            this.txtPay.Size = new System.Drawing.Size(456, 26);
            this.txtPay.TabIndex = 3;
            this.txtPay.Text = "0.00";
            this.txtPay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPay.TextType = 9;
            this.txtPay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPay_KeyDown);
            // 
            // panelFrameTitleEx3
            // 
            this.panelFrameTitleEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFrameTitleEx3.BackColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.panelFrameTitleEx3.BorderBottomColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.panelFrameTitleEx3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx3.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx3.Location = new System.Drawing.Point(19, 330);
            this.panelFrameTitleEx3.Name = "panelFrameTitleEx3";
            this.panelFrameTitleEx3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx3.Size = new System.Drawing.Size(86, 45);
            this.panelFrameTitleEx3.TabIndex = 2;
            this.panelFrameTitleEx3.Text = "输入金额";
            this.panelFrameTitleEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlPayInfo
            // 
            this.pnlPayInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlPayInfo.BackColor = System.Drawing.Color.White;
            this.pnlPayInfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlPayInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPayInfo.Controls.Add(this.lblPayStatus);
            this.pnlPayInfo.Controls.Add(this.dgvPayInfos);
            this.pnlPayInfo.Controls.Add(this.panelFrameEx2);
            this.pnlPayInfo.Controls.Add(this.panelFrameEx5);
            this.pnlPayInfo.Controls.Add(this.panelFrameTitleEx2);
            this.pnlPayInfo.Location = new System.Drawing.Point(297, 10);
            this.pnlPayInfo.Name = "pnlPayInfo";
            this.pnlPayInfo.Size = new System.Drawing.Size(271, 307);
            this.pnlPayInfo.TabIndex = 1;
            // 
            // lblPayStatus
            // 
            this.lblPayStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblPayStatus.BorderColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.lblPayStatus.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.lblPayStatus.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayStatus.ForeColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.lblPayStatus.Location = new System.Drawing.Point(131, 173);
            this.lblPayStatus.Name = "lblPayStatus";
            this.lblPayStatus.Size = new System.Drawing.Size(128, 71);
            this.lblPayStatus.TabIndex = 6;
            this.lblPayStatus.Text = "已埋单";
            this.lblPayStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPayStatus.Visible = false;
            // 
            // dgvPayInfos
            // 
            this.dgvPayInfos.AddToolMenuStript = false;
            this.dgvPayInfos.AllowUserToAddRows = false;
            this.dgvPayInfos.AllowUserToDeleteRows = false;
            this.dgvPayInfos.AllowUserToResizeColumns = false;
            this.dgvPayInfos.AllowUserToResizeRows = false;
            this.dgvPayInfos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPayInfos.BackgroundColor = System.Drawing.Color.White;
            this.dgvPayInfos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPayInfos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPayInfos.ColumnHeadersVisible = false;
            this.dgvPayInfos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFlow,
            this.colPayWayName,
            this.colPayAmt,
            this.colPayWay,
            this.colCardNo,
            this.colIsNew,
            this.colPayType,
            this.colTransNo});
            this.dgvPayInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPayInfos.DoubleRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvPayInfos.EnterNextRowColumn = null;
            this.dgvPayInfos.JumpColumns = null;
            this.dgvPayInfos.Location = new System.Drawing.Point(0, 95);
            this.dgvPayInfos.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvPayInfos.MergeRowNames")));
            this.dgvPayInfos.MultiSelect = false;
            this.dgvPayInfos.Name = "dgvPayInfos";
            this.dgvPayInfos.ReadOnly = true;
            this.dgvPayInfos.RowHeadersVisible = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Transparent;
            this.dgvPayInfos.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPayInfos.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvPayInfos.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvPayInfos.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvPayInfos.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            this.dgvPayInfos.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvPayInfos.RowTemplate.Height = 40;
            this.dgvPayInfos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPayInfos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPayInfos.ShowButtonColumns = null;
            this.dgvPayInfos.SingleRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvPayInfos.Size = new System.Drawing.Size(271, 165);
            this.dgvPayInfos.SummaryColumns = null;
            this.dgvPayInfos.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvPayInfos.SummaryHeaderBold = false;
            this.dgvPayInfos.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvPayInfos.SummaryHeaderText = null;
            this.dgvPayInfos.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvPayInfos.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvPayInfos.SummaryRowVisible = true;
            this.dgvPayInfos.TabIndex = 5;
            // 
            // colFlow
            // 
            this.colFlow.HeaderText = "序号";
            this.colFlow.Name = "colFlow";
            this.colFlow.ReadOnly = true;
            this.colFlow.Visible = false;
            // 
            // colPayWayName
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colPayWayName.DefaultCellStyle = dataGridViewCellStyle2;
            this.colPayWayName.HeaderText = "支付方式";
            this.colPayWayName.Name = "colPayWayName";
            this.colPayWayName.ReadOnly = true;
            // 
            // colPayAmt
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colPayAmt.DefaultCellStyle = dataGridViewCellStyle3;
            this.colPayAmt.HeaderText = "付款金额";
            this.colPayAmt.Name = "colPayAmt";
            this.colPayAmt.ReadOnly = true;
            // 
            // colPayWay
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colPayWay.DefaultCellStyle = dataGridViewCellStyle4;
            this.colPayWay.HeaderText = "colPayWay";
            this.colPayWay.Name = "colPayWay";
            this.colPayWay.ReadOnly = true;
            this.colPayWay.Visible = false;
            // 
            // colCardNo
            // 
            this.colCardNo.HeaderText = "colCardNo";
            this.colCardNo.Name = "colCardNo";
            this.colCardNo.ReadOnly = true;
            this.colCardNo.Visible = false;
            // 
            // colIsNew
            // 
            this.colIsNew.HeaderText = "colIsNew";
            this.colIsNew.Name = "colIsNew";
            this.colIsNew.ReadOnly = true;
            this.colIsNew.Visible = false;
            // 
            // colPayType
            // 
            this.colPayType.HeaderText = "colPayType";
            this.colPayType.Name = "colPayType";
            this.colPayType.ReadOnly = true;
            this.colPayType.Visible = false;
            // 
            // colTransNo
            // 
            this.colTransNo.HeaderText = "colTransNo";
            this.colTransNo.Name = "colTransNo";
            this.colTransNo.ReadOnly = true;
            this.colTransNo.Visible = false;
            // 
            // panelFrameEx2
            // 
            this.panelFrameEx2.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx2.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx2.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx2.Controls.Add(this.pnlPaid);
            this.panelFrameEx2.Controls.Add(this.panelFrameTitleEx6);
            this.panelFrameEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx2.Location = new System.Drawing.Point(0, 45);
            this.panelFrameEx2.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.Name = "panelFrameEx2";
            this.panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.ShowBorder = true;
            this.panelFrameEx2.Size = new System.Drawing.Size(271, 50);
            this.panelFrameEx2.TabIndex = 7;
            // 
            // pnlPaid
            // 
            this.pnlPaid.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.pnlPaid.BorderBottomColor = System.Drawing.Color.White;
            this.pnlPaid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPaid.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlPaid.ForeColor = System.Drawing.Color.Black;
            this.pnlPaid.Location = new System.Drawing.Point(105, 1);
            this.pnlPaid.Name = "pnlPaid";
            this.pnlPaid.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlPaid.Size = new System.Drawing.Size(165, 48);
            this.pnlPaid.TabIndex = 6;
            this.pnlPaid.Text = "0";
            this.pnlPaid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx6
            // 
            this.panelFrameTitleEx6.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelFrameTitleEx6.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx6.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx6.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx6.Name = "panelFrameTitleEx6";
            this.panelFrameTitleEx6.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx6.Size = new System.Drawing.Size(104, 48);
            this.panelFrameTitleEx6.TabIndex = 5;
            this.panelFrameTitleEx6.Text = "已付总额:";
            this.panelFrameTitleEx6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameEx5
            // 
            this.panelFrameEx5.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx5.BorderColor = System.Drawing.Color.Gray;
            this.panelFrameEx5.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx5.Controls.Add(this.lblPayableAmt);
            this.panelFrameEx5.Controls.Add(this.panelFrameTitleEx15);
            this.panelFrameEx5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFrameEx5.Location = new System.Drawing.Point(0, 260);
            this.panelFrameEx5.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx5.Name = "panelFrameEx5";
            this.panelFrameEx5.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx5.ShowBorder = true;
            this.panelFrameEx5.Size = new System.Drawing.Size(271, 47);
            this.panelFrameEx5.TabIndex = 4;
            // 
            // lblPayableAmt
            // 
            this.lblPayableAmt.BackColor = System.Drawing.Color.White;
            this.lblPayableAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblPayableAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPayableAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayableAmt.ForeColor = System.Drawing.Color.Black;
            this.lblPayableAmt.Location = new System.Drawing.Point(133, 1);
            this.lblPayableAmt.Name = "lblPayableAmt";
            this.lblPayableAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblPayableAmt.Size = new System.Drawing.Size(137, 45);
            this.lblPayableAmt.TabIndex = 8;
            this.lblPayableAmt.Text = "0.00";
            this.lblPayableAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx15
            // 
            this.panelFrameTitleEx15.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx15.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx15.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx15.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx15.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx15.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx15.Name = "panelFrameTitleEx15";
            this.panelFrameTitleEx15.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx15.Size = new System.Drawing.Size(132, 45);
            this.panelFrameTitleEx15.TabIndex = 7;
            this.panelFrameTitleEx15.Text = "待收金额:";
            this.panelFrameTitleEx15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameTitleEx2
            // 
            this.panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.panelFrameTitleEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx2.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx2.Location = new System.Drawing.Point(0, 0);
            this.panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            this.panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx2.Size = new System.Drawing.Size(271, 45);
            this.panelFrameTitleEx2.TabIndex = 2;
            this.panelFrameTitleEx2.Text = "付款信息";
            this.panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlAmt
            // 
            this.pnlAmt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlAmt.BackColor = System.Drawing.Color.White;
            this.pnlAmt.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlAmt.Controls.Add(this.panelFrameEx9);
            this.pnlAmt.Controls.Add(this.panelFrameEx8);
            this.pnlAmt.Controls.Add(this.panelFrameEx6);
            this.pnlAmt.Controls.Add(this.panelFrameEx4);
            this.pnlAmt.Controls.Add(this.panelFrameTitleEx1);
            this.pnlAmt.Controls.Add(this.panelFrameEx1);
            this.pnlAmt.Location = new System.Drawing.Point(18, 10);
            this.pnlAmt.Name = "pnlAmt";
            this.pnlAmt.Size = new System.Drawing.Size(271, 307);
            this.pnlAmt.TabIndex = 0;
            // 
            // panelFrameEx9
            // 
            this.panelFrameEx9.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx9.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx9.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx9.Controls.Add(this.panelFrameTitleEx12);
            this.panelFrameEx9.Controls.Add(this.panelFrameTitleEx13);
            this.panelFrameEx9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx9.Location = new System.Drawing.Point(0, 159);
            this.panelFrameEx9.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx9.Name = "panelFrameEx9";
            this.panelFrameEx9.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx9.ShowBorder = true;
            this.panelFrameEx9.Size = new System.Drawing.Size(271, 31);
            this.panelFrameEx9.TabIndex = 5;
            // 
            // panelFrameTitleEx12
            // 
            this.panelFrameTitleEx12.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx12.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrameTitleEx12.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx12.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx12.Location = new System.Drawing.Point(105, 1);
            this.panelFrameTitleEx12.Name = "panelFrameTitleEx12";
            this.panelFrameTitleEx12.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx12.Size = new System.Drawing.Size(165, 29);
            this.panelFrameTitleEx12.TabIndex = 6;
            this.panelFrameTitleEx12.Text = "0.00";
            this.panelFrameTitleEx12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx13
            // 
            this.panelFrameTitleEx13.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx13.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx13.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx13.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.panelFrameTitleEx13.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx13.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx13.Name = "panelFrameTitleEx13";
            this.panelFrameTitleEx13.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx13.Size = new System.Drawing.Size(104, 29);
            this.panelFrameTitleEx13.TabIndex = 5;
            this.panelFrameTitleEx13.Text = "(-)折扣金额:";
            this.panelFrameTitleEx13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx8
            // 
            this.panelFrameEx8.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx8.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx8.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx8.Controls.Add(this.panelFrameTitleEx10);
            this.panelFrameEx8.Controls.Add(this.panelFrameTitleEx11);
            this.panelFrameEx8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx8.Location = new System.Drawing.Point(0, 128);
            this.panelFrameEx8.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx8.Name = "panelFrameEx8";
            this.panelFrameEx8.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx8.ShowBorder = true;
            this.panelFrameEx8.Size = new System.Drawing.Size(271, 31);
            this.panelFrameEx8.TabIndex = 4;
            // 
            // panelFrameTitleEx10
            // 
            this.panelFrameTitleEx10.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx10.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrameTitleEx10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx10.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx10.Location = new System.Drawing.Point(105, 1);
            this.panelFrameTitleEx10.Name = "panelFrameTitleEx10";
            this.panelFrameTitleEx10.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx10.Size = new System.Drawing.Size(165, 29);
            this.panelFrameTitleEx10.TabIndex = 6;
            this.panelFrameTitleEx10.Text = "0.00";
            this.panelFrameTitleEx10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx11
            // 
            this.panelFrameTitleEx11.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx11.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx11.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx11.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.panelFrameTitleEx11.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx11.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx11.Name = "panelFrameTitleEx11";
            this.panelFrameTitleEx11.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx11.Size = new System.Drawing.Size(104, 29);
            this.panelFrameTitleEx11.TabIndex = 5;
            this.panelFrameTitleEx11.Text = "(+)服 务 费:";
            this.panelFrameTitleEx11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx6
            // 
            this.panelFrameEx6.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx6.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx6.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx6.Controls.Add(this.lblGiveAtm);
            this.panelFrameEx6.Controls.Add(this.panelFrameTitleEx9);
            this.panelFrameEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx6.Location = new System.Drawing.Point(0, 95);
            this.panelFrameEx6.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx6.Name = "panelFrameEx6";
            this.panelFrameEx6.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx6.ShowBorder = true;
            this.panelFrameEx6.Size = new System.Drawing.Size(271, 33);
            this.panelFrameEx6.TabIndex = 3;
            // 
            // lblGiveAtm
            // 
            this.lblGiveAtm.BackColor = System.Drawing.Color.White;
            this.lblGiveAtm.BorderBottomColor = System.Drawing.Color.White;
            this.lblGiveAtm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGiveAtm.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGiveAtm.ForeColor = System.Drawing.Color.Black;
            this.lblGiveAtm.Location = new System.Drawing.Point(105, 1);
            this.lblGiveAtm.Name = "lblGiveAtm";
            this.lblGiveAtm.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblGiveAtm.Size = new System.Drawing.Size(165, 31);
            this.lblGiveAtm.TabIndex = 6;
            this.lblGiveAtm.Text = "0.00";
            this.lblGiveAtm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx9
            // 
            this.panelFrameTitleEx9.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx9.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx9.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx9.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx9.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx9.Name = "panelFrameTitleEx9";
            this.panelFrameTitleEx9.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx9.Size = new System.Drawing.Size(104, 31);
            this.panelFrameTitleEx9.TabIndex = 5;
            this.panelFrameTitleEx9.Text = "(-)赠送金额:";
            this.panelFrameTitleEx9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx4
            // 
            this.panelFrameEx4.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx4.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx4.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx4.Controls.Add(this.lblSaleAmt);
            this.panelFrameEx4.Controls.Add(this.panelFrameTitleEx7);
            this.panelFrameEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx4.Location = new System.Drawing.Point(0, 45);
            this.panelFrameEx4.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx4.Name = "panelFrameEx4";
            this.panelFrameEx4.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx4.ShowBorder = true;
            this.panelFrameEx4.Size = new System.Drawing.Size(271, 50);
            this.panelFrameEx4.TabIndex = 2;
            // 
            // lblSaleAmt
            // 
            this.lblSaleAmt.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblSaleAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblSaleAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSaleAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaleAmt.ForeColor = System.Drawing.Color.Black;
            this.lblSaleAmt.Location = new System.Drawing.Point(105, 1);
            this.lblSaleAmt.Name = "lblSaleAmt";
            this.lblSaleAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblSaleAmt.Size = new System.Drawing.Size(165, 48);
            this.lblSaleAmt.TabIndex = 6;
            this.lblSaleAmt.Text = "0";
            this.lblSaleAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx7
            // 
            this.panelFrameTitleEx7.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelFrameTitleEx7.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx7.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx7.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx7.Name = "panelFrameTitleEx7";
            this.panelFrameTitleEx7.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx7.Size = new System.Drawing.Size(104, 48);
            this.panelFrameTitleEx7.TabIndex = 5;
            this.panelFrameTitleEx7.Text = "消费总额:";
            this.panelFrameTitleEx7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx1.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(271, 45);
            this.panelFrameTitleEx1.TabIndex = 1;
            this.panelFrameTitleEx1.Text = "小计信息";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx1.BorderColor = System.Drawing.Color.Gray;
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx1.Controls.Add(this.lblPayAmt);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx4);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 261);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(271, 46);
            this.panelFrameEx1.TabIndex = 0;
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.BackColor = System.Drawing.Color.White;
            this.lblPayAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblPayAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPayAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayAmt.ForeColor = System.Drawing.Color.Black;
            this.lblPayAmt.Location = new System.Drawing.Point(133, 1);
            this.lblPayAmt.Name = "lblPayAmt";
            this.lblPayAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblPayAmt.Size = new System.Drawing.Size(137, 44);
            this.lblPayAmt.TabIndex = 4;
            this.lblPayAmt.Text = "0.00";
            this.lblPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx4
            // 
            this.panelFrameTitleEx4.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx4.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx4.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx4.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx4.Name = "panelFrameTitleEx4";
            this.panelFrameTitleEx4.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx4.Size = new System.Drawing.Size(132, 44);
            this.panelFrameTitleEx4.TabIndex = 3;
            this.panelFrameTitleEx4.Text = "(=)应收金额:";
            this.panelFrameTitleEx4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelEx8
            // 
            this.panelEx8.BackColor = System.Drawing.Color.White;
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(193, 195, 195);
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx8.Controls.Add(this.pnlKey);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx8.Location = new System.Drawing.Point(438, 509);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(586, 259);
            this.panelEx8.TabIndex = 15;
            // 
            // pnlKey
            // 
            this.pnlKey.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlKey.Controls.Add(this.btnReturn);
            this.pnlKey.Controls.Add(this.btn7);
            this.pnlKey.Controls.Add(this.btnDelAllPay);
            this.pnlKey.Controls.Add(this.btn8);
            this.pnlKey.Controls.Add(this.btnEmpty);
            this.pnlKey.Controls.Add(this.btn4);
            this.pnlKey.Controls.Add(this.btnAccount);
            this.pnlKey.Controls.Add(this.btn5);
            this.pnlKey.Controls.Add(this.btnDel);
            this.pnlKey.Controls.Add(this.btn1);
            this.pnlKey.Controls.Add(this.btn00);
            this.pnlKey.Controls.Add(this.btn0);
            this.pnlKey.Controls.Add(this.btn3);
            this.pnlKey.Controls.Add(this.btn01);
            this.pnlKey.Controls.Add(this.btn6);
            this.pnlKey.Controls.Add(this.btn2);
            this.pnlKey.Controls.Add(this.btnPay);
            this.pnlKey.Controls.Add(this.btn9);
            this.pnlKey.Controls.Add(this.btn10);
            this.pnlKey.Controls.Add(this.btn100);
            this.pnlKey.Controls.Add(this.btn20);
            this.pnlKey.Controls.Add(this.btn50);
            this.pnlKey.Location = new System.Drawing.Point(3, 0);
            this.pnlKey.Name = "pnlKey";
            this.pnlKey.Size = new System.Drawing.Size(571, 256);
            this.pnlKey.TabIndex = 4;
            // 
            // btnReturn
            // 
            this.btnReturn.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnReturn.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnReturn.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnReturn.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnReturn.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnReturn.ButtonText = "返回";
            this.btnReturn.buttonValue = null;
            this.btnReturn.CornerRadius = 8;
            this.btnReturn.ForeColor = System.Drawing.Color.Black;
            this.btnReturn.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnReturn.Grp = 2;
            this.btnReturn.Location = new System.Drawing.Point(378, 193);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(82, 55);
            this.btnReturn.TabIndex = 98;
            this.btnReturn.TabStop = false;
            this.btnReturn.Tag = "del";
            this.btnReturn.Text = "6";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btn7
            // 
            this.btn7.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn7.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn7.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn7.ButtonText = "7";
            this.btn7.buttonValue = null;
            this.btn7.CornerRadius = 8;
            this.btn7.ForeColor = System.Drawing.Color.Black;
            this.btn7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.Grp = 2;
            this.btn7.Location = new System.Drawing.Point(6, 4);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(82, 55);
            this.btn7.TabIndex = 83;
            this.btn7.TabStop = false;
            this.btn7.Tag = "7";
            this.btn7.Text = "7";
            this.btn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn7.UseVisualStyleBackColor = true;
            this.btn7.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btnDelAllPay
            // 
            this.btnDelAllPay.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDelAllPay.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDelAllPay.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnDelAllPay.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDelAllPay.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDelAllPay.ButtonText = "清空付款";
            this.btnDelAllPay.buttonValue = null;
            this.btnDelAllPay.CornerRadius = 8;
            this.btnDelAllPay.ForeColor = System.Drawing.Color.Black;
            this.btnDelAllPay.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelAllPay.Grp = 2;
            this.btnDelAllPay.Location = new System.Drawing.Point(378, 130);
            this.btnDelAllPay.Name = "btnDelAllPay";
            this.btnDelAllPay.Size = new System.Drawing.Size(82, 55);
            this.btnDelAllPay.TabIndex = 97;
            this.btnDelAllPay.TabStop = false;
            this.btnDelAllPay.Tag = "del";
            this.btnDelAllPay.Text = "6";
            this.btnDelAllPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelAllPay.UseVisualStyleBackColor = true;
            // 
            // btn8
            // 
            this.btn8.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn8.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn8.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn8.ButtonText = "8";
            this.btn8.buttonValue = null;
            this.btn8.CornerRadius = 8;
            this.btn8.ForeColor = System.Drawing.Color.Black;
            this.btn8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.Grp = 2;
            this.btn8.Location = new System.Drawing.Point(99, 4);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(82, 55);
            this.btn8.TabIndex = 84;
            this.btn8.TabStop = false;
            this.btn8.Tag = "8";
            this.btn8.Text = "8";
            this.btn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn8.UseVisualStyleBackColor = true;
            this.btn8.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btnEmpty
            // 
            this.btnEmpty.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnEmpty.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnEmpty.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnEmpty.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnEmpty.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnEmpty.ButtonText = "清空";
            this.btnEmpty.buttonValue = null;
            this.btnEmpty.CornerRadius = 8;
            this.btnEmpty.ForeColor = System.Drawing.Color.Black;
            this.btnEmpty.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnEmpty.Grp = 2;
            this.btnEmpty.Location = new System.Drawing.Point(378, 67);
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.Size = new System.Drawing.Size(82, 55);
            this.btnEmpty.TabIndex = 97;
            this.btnEmpty.TabStop = false;
            this.btnEmpty.Tag = "del";
            this.btnEmpty.Text = "6";
            this.btnEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEmpty.UseVisualStyleBackColor = true;
            this.btnEmpty.Click += new System.EventHandler(this.btnEmpty_Click);
            // 
            // btn4
            // 
            this.btn4.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn4.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn4.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn4.ButtonText = "4";
            this.btn4.buttonValue = null;
            this.btn4.CornerRadius = 8;
            this.btn4.ForeColor = System.Drawing.Color.Black;
            this.btn4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.Grp = 2;
            this.btn4.Location = new System.Drawing.Point(6, 67);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(82, 55);
            this.btn4.TabIndex = 86;
            this.btn4.TabStop = false;
            this.btn4.Tag = "4";
            this.btn4.Text = "4";
            this.btn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn4.UseVisualStyleBackColor = true;
            this.btn4.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btnAccount
            // 
            this.btnAccount.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnAccount.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAccount.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnAccount.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnAccount.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnAccount.ButtonText = "结账";
            this.btnAccount.buttonValue = null;
            this.btnAccount.CornerRadius = 8;
            this.btnAccount.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAccount.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAccount.Grp = 2;
            this.btnAccount.Location = new System.Drawing.Point(471, 130);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(98, 115);
            this.btnAccount.TabIndex = 96;
            this.btnAccount.TabStop = false;
            this.btnAccount.Tag = "9";
            this.btnAccount.Text = "9";
            this.btnAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccount.UseVisualStyleBackColor = true;
            this.btnAccount.Click += new System.EventHandler(this.btnAccount_Click);
            // 
            // btn5
            // 
            this.btn5.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn5.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn5.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn5.ButtonText = "5";
            this.btn5.buttonValue = null;
            this.btn5.CornerRadius = 8;
            this.btn5.ForeColor = System.Drawing.Color.Black;
            this.btn5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.Grp = 2;
            this.btn5.Location = new System.Drawing.Point(99, 67);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(82, 55);
            this.btn5.TabIndex = 87;
            this.btn5.TabStop = false;
            this.btn5.Tag = "5";
            this.btn5.Text = "5";
            this.btn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn5.UseVisualStyleBackColor = true;
            this.btn5.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btnDel
            // 
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnDel.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDel.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDel.ButtonText = "<-";
            this.btnDel.buttonValue = null;
            this.btnDel.CornerRadius = 8;
            this.btnDel.ForeColor = System.Drawing.Color.Black;
            this.btnDel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Grp = 2;
            this.btnDel.Location = new System.Drawing.Point(378, 4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(82, 55);
            this.btnDel.TabIndex = 95;
            this.btnDel.TabStop = false;
            this.btnDel.Tag = "del";
            this.btnDel.Text = "6";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btn1
            // 
            this.btn1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn1.ButtonText = "1";
            this.btn1.buttonValue = null;
            this.btn1.CornerRadius = 8;
            this.btn1.ForeColor = System.Drawing.Color.Black;
            this.btn1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.Grp = 2;
            this.btn1.Location = new System.Drawing.Point(6, 130);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(82, 55);
            this.btn1.TabIndex = 89;
            this.btn1.TabStop = false;
            this.btn1.Tag = "1";
            this.btn1.Text = "1";
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btn00
            // 
            this.btn00.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn00.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn00.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn00.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn00.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn00.ButtonText = "00";
            this.btn00.buttonValue = null;
            this.btn00.CornerRadius = 8;
            this.btn00.ForeColor = System.Drawing.Color.Black;
            this.btn00.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn00.Grp = 2;
            this.btn00.Location = new System.Drawing.Point(192, 193);
            this.btn00.Name = "btn00";
            this.btn00.Size = new System.Drawing.Size(82, 55);
            this.btn00.TabIndex = 94;
            this.btn00.TabStop = false;
            this.btn00.Tag = "00";
            this.btn00.Text = ".";
            this.btn00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn00.UseVisualStyleBackColor = true;
            this.btn00.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btn0
            // 
            this.btn0.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn0.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn0.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn0.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn0.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn0.ButtonText = "0";
            this.btn0.buttonValue = null;
            this.btn0.CornerRadius = 8;
            this.btn0.ForeColor = System.Drawing.Color.Black;
            this.btn0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.Grp = 2;
            this.btn0.Location = new System.Drawing.Point(6, 193);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(82, 55);
            this.btn0.TabIndex = 92;
            this.btn0.TabStop = false;
            this.btn0.Tag = "0";
            this.btn0.Text = "0";
            this.btn0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn0.UseVisualStyleBackColor = true;
            this.btn0.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btn3
            // 
            this.btn3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn3.ButtonText = "3";
            this.btn3.buttonValue = null;
            this.btn3.CornerRadius = 8;
            this.btn3.ForeColor = System.Drawing.Color.Black;
            this.btn3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.Grp = 2;
            this.btn3.Location = new System.Drawing.Point(192, 130);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(82, 55);
            this.btn3.TabIndex = 91;
            this.btn3.TabStop = false;
            this.btn3.Tag = "3";
            this.btn3.Text = "3";
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.UseVisualStyleBackColor = true;
            this.btn3.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btn01
            // 
            this.btn01.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn01.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn01.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn01.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn01.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn01.ButtonText = ".";
            this.btn01.buttonValue = null;
            this.btn01.CornerRadius = 8;
            this.btn01.ForeColor = System.Drawing.Color.Black;
            this.btn01.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn01.Grp = 2;
            this.btn01.Location = new System.Drawing.Point(99, 193);
            this.btn01.Name = "btn01";
            this.btn01.Size = new System.Drawing.Size(82, 55);
            this.btn01.TabIndex = 93;
            this.btn01.TabStop = false;
            this.btn01.Tag = ".";
            this.btn01.Text = "←";
            this.btn01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn01.UseVisualStyleBackColor = true;
            this.btn01.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btn6
            // 
            this.btn6.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn6.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn6.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn6.ButtonText = "6";
            this.btn6.buttonValue = null;
            this.btn6.CornerRadius = 8;
            this.btn6.ForeColor = System.Drawing.Color.Black;
            this.btn6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.Grp = 2;
            this.btn6.Location = new System.Drawing.Point(192, 67);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(82, 55);
            this.btn6.TabIndex = 88;
            this.btn6.TabStop = false;
            this.btn6.Tag = "6";
            this.btn6.Text = "6";
            this.btn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn6.UseVisualStyleBackColor = true;
            this.btn6.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btn2
            // 
            this.btn2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn2.ButtonText = "2";
            this.btn2.buttonValue = null;
            this.btn2.CornerRadius = 8;
            this.btn2.ForeColor = System.Drawing.Color.Black;
            this.btn2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.Grp = 2;
            this.btn2.Location = new System.Drawing.Point(99, 130);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(82, 55);
            this.btn2.TabIndex = 90;
            this.btn2.TabStop = false;
            this.btn2.Tag = "2";
            this.btn2.Text = "2";
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.UseVisualStyleBackColor = true;
            this.btn2.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btnPay
            // 
            this.btnPay.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPay.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnPay.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnPay.ButtonText = "埋单";
            this.btnPay.buttonValue = null;
            this.btnPay.CornerRadius = 8;
            this.btnPay.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPay.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.Grp = 2;
            this.btnPay.Location = new System.Drawing.Point(473, 6);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(98, 118);
            this.btnPay.TabIndex = 85;
            this.btnPay.TabStop = false;
            this.btnPay.Tag = "9";
            this.btnPay.Text = "9";
            this.btnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay.UseVisualStyleBackColor = true;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // btn9
            // 
            this.btn9.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn9.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn9.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn9.ButtonText = "9";
            this.btn9.buttonValue = null;
            this.btn9.CornerRadius = 8;
            this.btn9.ForeColor = System.Drawing.Color.Black;
            this.btn9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.Grp = 2;
            this.btn9.Location = new System.Drawing.Point(192, 4);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(82, 55);
            this.btn9.TabIndex = 85;
            this.btn9.TabStop = false;
            this.btn9.Tag = "9";
            this.btn9.Text = "9";
            this.btn9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn9.UseVisualStyleBackColor = true;
            this.btn9.Click += new System.EventHandler(this.btnnum_Click);
            // 
            // btn10
            // 
            this.btn10.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn10.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn10.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn10.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn10.ButtonText = "10";
            this.btn10.buttonValue = null;
            this.btn10.CornerRadius = 8;
            this.btn10.ForeColor = System.Drawing.Color.Black;
            this.btn10.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn10.Grp = 2;
            this.btn10.Location = new System.Drawing.Point(285, 193);
            this.btn10.Name = "btn10";
            this.btn10.Size = new System.Drawing.Size(82, 55);
            this.btn10.TabIndex = 85;
            this.btn10.TabStop = false;
            this.btn10.Tag = "10";
            this.btn10.Text = "9";
            this.btn10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn10.UseVisualStyleBackColor = true;
            this.btn10.Click += new System.EventHandler(this.btnnum2_Click);
            // 
            // btn100
            // 
            this.btn100.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn100.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn100.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn100.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn100.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn100.ButtonText = "100";
            this.btn100.buttonValue = null;
            this.btn100.CornerRadius = 8;
            this.btn100.ForeColor = System.Drawing.Color.Black;
            this.btn100.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn100.Grp = 2;
            this.btn100.Location = new System.Drawing.Point(285, 4);
            this.btn100.Name = "btn100";
            this.btn100.Size = new System.Drawing.Size(82, 55);
            this.btn100.TabIndex = 85;
            this.btn100.TabStop = false;
            this.btn100.Tag = "100";
            this.btn100.Text = "9";
            this.btn100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn100.UseVisualStyleBackColor = true;
            this.btn100.Click += new System.EventHandler(this.btnnum2_Click);
            // 
            // btn20
            // 
            this.btn20.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn20.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn20.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn20.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn20.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn20.ButtonText = "20";
            this.btn20.buttonValue = null;
            this.btn20.CornerRadius = 8;
            this.btn20.ForeColor = System.Drawing.Color.Black;
            this.btn20.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn20.Grp = 2;
            this.btn20.Location = new System.Drawing.Point(285, 130);
            this.btn20.Name = "btn20";
            this.btn20.Size = new System.Drawing.Size(82, 55);
            this.btn20.TabIndex = 85;
            this.btn20.TabStop = false;
            this.btn20.Tag = "20";
            this.btn20.Text = "9";
            this.btn20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn20.UseVisualStyleBackColor = true;
            this.btn20.Click += new System.EventHandler(this.btnnum2_Click);
            // 
            // btn50
            // 
            this.btn50.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn50.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn50.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn50.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn50.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn50.ButtonText = "50";
            this.btn50.buttonValue = null;
            this.btn50.CornerRadius = 8;
            this.btn50.ForeColor = System.Drawing.Color.Black;
            this.btn50.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn50.Grp = 2;
            this.btn50.Location = new System.Drawing.Point(285, 67);
            this.btn50.Name = "btn50";
            this.btn50.Size = new System.Drawing.Size(82, 55);
            this.btn50.TabIndex = 85;
            this.btn50.TabStop = false;
            this.btn50.Tag = "50";
            this.btn50.Text = "9";
            this.btn50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn50.UseVisualStyleBackColor = true;
            this.btn50.Click += new System.EventHandler(this.btnnum2_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnBankPay);
            this.panelEx2.Controls.Add(this.btnVipPay);
            this.panelEx2.Controls.Add(this.btnWxPay);
            this.panelEx2.Controls.Add(this.btnZfbPay);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(438, 47);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(586, 80);
            this.panelEx2.TabIndex = 12;
            // 
            // btnBankPay
            // 
            this.btnBankPay.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.bank;
            this.btnBankPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnBankPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.ButtonText = "银行卡(F6)";
            this.btnBankPay.CornerRadius = 8;
            this.btnBankPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnBankPay.FontColor = System.Drawing.Color.Black;
            this.btnBankPay.GotColor = System.Drawing.Color.FromArgb(231, 198, 140);
            this.btnBankPay.Grp = 1;
            this.btnBankPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.Location = new System.Drawing.Point(299, 6);
            this.btnBankPay.LostColor = System.Drawing.Color.White;
            this.btnBankPay.Name = "btnBankPay";
            this.btnBankPay.Size = new System.Drawing.Size(92, 69);
            this.btnBankPay.TabIndex = 4;
            this.btnBankPay.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            // 
            // btnVipPay
            // 
            this.btnVipPay.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.vip;
            this.btnVipPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnVipPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipPay.ButtonText = "会员(F5)";
            this.btnVipPay.CornerRadius = 8;
            this.btnVipPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnVipPay.FontColor = System.Drawing.Color.Black;
            this.btnVipPay.GotColor = System.Drawing.Color.FromArgb(231, 198, 140);
            this.btnVipPay.Grp = 1;
            this.btnVipPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnVipPay.Location = new System.Drawing.Point(201, 6);
            this.btnVipPay.LostColor = System.Drawing.Color.White;
            this.btnVipPay.Name = "btnVipPay";
            this.btnVipPay.Size = new System.Drawing.Size(92, 69);
            this.btnVipPay.TabIndex = 4;
            this.btnVipPay.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnVipPay.Click += new System.EventHandler(this.btnVipPay_Click);
            // 
            // btnWxPay
            // 
            this.btnWxPay.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.WX;
            this.btnWxPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnWxPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWxPay.ButtonText = "微信(F4)";
            this.btnWxPay.CornerRadius = 8;
            this.btnWxPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnWxPay.FontColor = System.Drawing.Color.Black;
            this.btnWxPay.GotColor = System.Drawing.Color.FromArgb(231, 198, 140);
            this.btnWxPay.Grp = 1;
            this.btnWxPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnWxPay.Location = new System.Drawing.Point(103, 6);
            this.btnWxPay.LostColor = System.Drawing.Color.White;
            this.btnWxPay.Name = "btnWxPay";
            this.btnWxPay.Size = new System.Drawing.Size(92, 69);
            this.btnWxPay.TabIndex = 4;
            this.btnWxPay.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnWxPay.Click += new System.EventHandler(this.btnWxPay_Click);
            // 
            // btnZfbPay
            // 
            this.btnZfbPay.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.zfb;
            this.btnZfbPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnZfbPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnZfbPay.ButtonText = "支付宝(F3)";
            this.btnZfbPay.CornerRadius = 8;
            this.btnZfbPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnZfbPay.FontColor = System.Drawing.Color.Black;
            this.btnZfbPay.GotColor = System.Drawing.Color.FromArgb(231, 198, 140);
            this.btnZfbPay.Grp = 1;
            this.btnZfbPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnZfbPay.Location = new System.Drawing.Point(5, 6);
            this.btnZfbPay.LostColor = System.Drawing.Color.White;
            this.btnZfbPay.Name = "btnZfbPay";
            this.btnZfbPay.Size = new System.Drawing.Size(92, 69);
            this.btnZfbPay.TabIndex = 4;
            this.btnZfbPay.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnZfbPay.Click += new System.EventHandler(this.btnZfbPay_Click);
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.FromArgb(255, 240, 229);
            this.pnlMenu.BorderColor = System.Drawing.Color.FromArgb(238, 243, 250);
            this.pnlMenu.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlMenu.Controls.Add(this.btnDelAll);
            this.pnlMenu.Controls.Add(this.btnAdd);
            this.pnlMenu.Controls.Add(this.buttonEx3);
            this.pnlMenu.Controls.Add(this.buttonEx2);
            this.pnlMenu.Controls.Add(this.buttonEx1);
            this.pnlMenu.Controls.Add(this.btnSub);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMenu.Location = new System.Drawing.Point(340, 47);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(98, 721);
            this.pnlMenu.TabIndex = 5;
            // 
            // btnDelAll
            // 
            this.btnDelAll.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDelAll.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDelAll.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnDelAll.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDelAll.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDelAll.ButtonText = "收取服务费";
            this.btnDelAll.buttonValue = null;
            this.btnDelAll.CornerRadius = 8;
            this.btnDelAll.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelAll.ForeColor = System.Drawing.Color.Black;
            this.btnDelAll.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelAll.Grp = 2;
            this.btnDelAll.Location = new System.Drawing.Point(4, 14);
            this.btnDelAll.Name = "btnDelAll";
            this.btnDelAll.Size = new System.Drawing.Size(91, 66);
            this.btnDelAll.TabIndex = 3;
            this.btnDelAll.TabStop = false;
            this.btnDelAll.Text = "收服务费";
            this.btnDelAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelAll.UseVisualStyleBackColor = false;
            // 
            // btnAdd
            // 
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnAdd.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnAdd.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnAdd.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnAdd.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnAdd.ButtonText = "免服务费";
            this.btnAdd.buttonValue = null;
            this.btnAdd.CornerRadius = 8;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            this.btnAdd.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Grp = 2;
            this.btnAdd.Location = new System.Drawing.Point(4, 88);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(91, 66);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.TabStop = false;
            this.btnAdd.Text = "免服务费";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.UseVisualStyleBackColor = false;
            // 
            // buttonEx3
            // 
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx3.ButtonText = "服务折扣";
            this.buttonEx3.buttonValue = null;
            this.buttonEx3.CornerRadius = 8;
            this.buttonEx3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx3.ForeColor = System.Drawing.Color.Black;
            this.buttonEx3.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(4, 384);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(91, 66);
            this.buttonEx3.TabIndex = 2;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.Text = "服务折扣";
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = false;
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx2.ButtonText = "牌号";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.ForeColor = System.Drawing.Color.Black;
            this.buttonEx2.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(4, 310);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(91, 66);
            this.buttonEx2.TabIndex = 2;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.Text = "会员登录";
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = false;
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx1.ButtonText = "现金";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.ForeColor = System.Drawing.Color.Black;
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(4, 236);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(91, 66);
            this.buttonEx1.TabIndex = 2;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.Text = "牌号";
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            // 
            // btnSub
            // 
            this.btnSub.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSub.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnSub.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnSub.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnSub.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSub.ButtonText = "预打账单";
            this.btnSub.buttonValue = null;
            this.btnSub.CornerRadius = 8;
            this.btnSub.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSub.ForeColor = System.Drawing.Color.Black;
            this.btnSub.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSub.Grp = 2;
            this.btnSub.Location = new System.Drawing.Point(4, 162);
            this.btnSub.Name = "btnSub";
            this.btnSub.Size = new System.Drawing.Size(91, 66);
            this.btnSub.TabIndex = 2;
            this.btnSub.TabStop = false;
            this.btnSub.Text = "预打账单";
            this.btnSub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSub.UseVisualStyleBackColor = false;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(255, 240, 229);
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(238, 243, 250);
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.Right;
            this.pnlLeft.Controls.Add(this.pnlSaleDetail);
            this.pnlLeft.Controls.Add(this.panelEx6);
            this.pnlLeft.Controls.Add(this.pnlPage);
            this.pnlLeft.Controls.Add(this.plnSaleTitle);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 47);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(340, 721);
            this.pnlLeft.TabIndex = 3;
            // 
            // pnlSaleDetail
            // 
            this.pnlSaleDetail.BorderColor = System.Drawing.Color.FromArgb(238, 243, 250);
            this.pnlSaleDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaleDetail.Location = new System.Drawing.Point(0, 195);
            this.pnlSaleDetail.Name = "pnlSaleDetail";
            this.pnlSaleDetail.Size = new System.Drawing.Size(340, 466);
            this.pnlSaleDetail.TabIndex = 11;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx6.Controls.Add(this.label16);
            this.panelEx6.Controls.Add(this.label14);
            this.panelEx6.Controls.Add(this.label13);
            this.panelEx6.Controls.Add(this.label1);
            this.panelEx6.Controls.Add(this.label11);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx6.Location = new System.Drawing.Point(0, 145);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(340, 50);
            this.panelEx6.TabIndex = 10;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(74, 82, 90);
            this.label16.Dock = System.Windows.Forms.DockStyle.Left;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(257, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(82, 50);
            this.label16.TabIndex = 7;
            this.label16.Text = "价格";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(74, 82, 90);
            this.label14.Dock = System.Windows.Forms.DockStyle.Left;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(204, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 50);
            this.label14.TabIndex = 6;
            this.label14.Text = "数量";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(74, 82, 90);
            this.label13.Dock = System.Windows.Forms.DockStyle.Left;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(88, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(116, 50);
            this.label13.TabIndex = 5;
            this.label13.Text = "菜品";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(74, 82, 90);
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(44, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 50);
            this.label1.TabIndex = 8;
            this.label1.Text = "状态";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(74, 82, 90);
            this.label11.Dock = System.Windows.Forms.DockStyle.Left;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 50);
            this.label11.TabIndex = 4;
            this.label11.Text = "序号";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPage
            // 
            this.pnlPage.BorderColor = System.Drawing.Color.FromArgb(238, 243, 250);
            this.pnlPage.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlPage.Controls.Add(this.buttonEx15);
            this.pnlPage.Controls.Add(this.buttonEx16);
            this.pnlPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPage.Location = new System.Drawing.Point(0, 661);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(340, 60);
            this.pnlPage.TabIndex = 7;
            // 
            // buttonEx15
            // 
            this.buttonEx15.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx15.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx15.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.OrangeLight;
            this.buttonEx15.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.buttonEx15.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.buttonEx15.ButtonText = "下一页";
            this.buttonEx15.buttonValue = null;
            this.buttonEx15.CornerRadius = 8;
            this.buttonEx15.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx15.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx15.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx15.Grp = 2;
            this.buttonEx15.Location = new System.Drawing.Point(173, 5);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(150, 51);
            this.buttonEx15.TabIndex = 7;
            this.buttonEx15.TabStop = false;
            this.buttonEx15.Text = "下一页";
            this.buttonEx15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx15.UseVisualStyleBackColor = false;
            // 
            // buttonEx16
            // 
            this.buttonEx16.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx16.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx16.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.OrangeLight;
            this.buttonEx16.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.buttonEx16.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.buttonEx16.ButtonText = "上一页";
            this.buttonEx16.buttonValue = null;
            this.buttonEx16.CornerRadius = 8;
            this.buttonEx16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx16.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx16.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx16.Grp = 2;
            this.buttonEx16.Location = new System.Drawing.Point(17, 5);
            this.buttonEx16.Name = "buttonEx16";
            this.buttonEx16.Size = new System.Drawing.Size(150, 51);
            this.buttonEx16.TabIndex = 6;
            this.buttonEx16.TabStop = false;
            this.buttonEx16.Text = "上一页";
            this.buttonEx16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx16.UseVisualStyleBackColor = false;
            // 
            // plnSaleTitle
            // 
            this.plnSaleTitle.BorderColor = System.Drawing.Color.FromArgb(238, 243, 250);
            this.plnSaleTitle.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.plnSaleTitle.Controls.Add(this.lblJh);
            this.plnSaleTitle.Controls.Add(this.labelEx8);
            this.plnSaleTitle.Controls.Add(this.panelEx4);
            this.plnSaleTitle.Controls.Add(this.panelEx3);
            this.plnSaleTitle.Controls.Add(this.lblDeskNo);
            this.plnSaleTitle.Controls.Add(this.labelEx6);
            this.plnSaleTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plnSaleTitle.Location = new System.Drawing.Point(0, 0);
            this.plnSaleTitle.Name = "plnSaleTitle";
            this.plnSaleTitle.Size = new System.Drawing.Size(340, 145);
            this.plnSaleTitle.TabIndex = 6;
            // 
            // lblJh
            // 
            this.lblJh.AutoSize = true;
            this.lblJh.BackColor = System.Drawing.Color.Transparent;
            this.lblJh.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblJh.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblJh.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblJh.Location = new System.Drawing.Point(229, 111);
            this.lblJh.Name = "lblJh";
            this.lblJh.Size = new System.Drawing.Size(28, 21);
            this.lblJh.TabIndex = 3;
            this.lblJh.Text = "05";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx8.Location = new System.Drawing.Point(188, 115);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(35, 12);
            this.labelEx8.TabIndex = 2;
            this.labelEx8.Text = "机号:";
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(238, 243, 250);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx4.Controls.Add(this.lblSaleMan);
            this.panelEx4.Controls.Add(this.labelEx4);
            this.panelEx4.Controls.Add(this.lblOrderMan);
            this.panelEx4.Controls.Add(this.labelEx3);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Location = new System.Drawing.Point(0, 51);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(340, 51);
            this.panelEx4.TabIndex = 8;
            // 
            // lblSaleMan
            // 
            this.lblSaleMan.AutoSize = true;
            this.lblSaleMan.BackColor = System.Drawing.Color.Transparent;
            this.lblSaleMan.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSaleMan.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaleMan.Location = new System.Drawing.Point(229, 15);
            this.lblSaleMan.Name = "lblSaleMan";
            this.lblSaleMan.Size = new System.Drawing.Size(58, 21);
            this.lblSaleMan.TabIndex = 3;
            this.lblSaleMan.Text = "陈晓";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Location = new System.Drawing.Point(176, 19);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(47, 12);
            this.labelEx4.TabIndex = 2;
            this.labelEx4.Text = "收银员:";
            // 
            // lblOrderMan
            // 
            this.lblOrderMan.AutoSize = true;
            this.lblOrderMan.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderMan.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblOrderMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblOrderMan.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderMan.Location = new System.Drawing.Point(65, 15);
            this.lblOrderMan.Name = "lblOrderMan";
            this.lblOrderMan.Size = new System.Drawing.Size(58, 21);
            this.lblOrderMan.TabIndex = 3;
            this.lblOrderMan.Text = "陈晓";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(12, 19);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(35, 12);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "点菜:";
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(238, 243, 250);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Controls.Add(this.lblSheetNo);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(340, 51);
            this.panelEx3.TabIndex = 7;
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.AutoSize = true;
            this.lblSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lblSheetNo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSheetNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSheetNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSheetNo.Location = new System.Drawing.Point(59, 14);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.Size = new System.Drawing.Size(181, 21);
            this.lblSheetNo.TabIndex = 1;
            this.lblSheetNo.Text = "1234567890123456789";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Location = new System.Drawing.Point(12, 18);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(35, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "单号:";
            // 
            // lblDeskNo
            // 
            this.lblDeskNo.AutoSize = true;
            this.lblDeskNo.BackColor = System.Drawing.Color.Transparent;
            this.lblDeskNo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDeskNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskNo.Location = new System.Drawing.Point(62, 111);
            this.lblDeskNo.Name = "lblDeskNo";
            this.lblDeskNo.Size = new System.Drawing.Size(102, 21);
            this.lblDeskNo.TabIndex = 3;
            this.lblDeskNo.Text = "05(湖南包间)";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Location = new System.Drawing.Point(12, 115);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(35, 12);
            this.labelEx6.TabIndex = 2;
            this.labelEx6.Text = "桌号:";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Controls.Add(this.btnFrmClose);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1024, 47);
            this.panelEx1.TabIndex = 4;
            // 
            // btnFrmClose
            // 
            this.btnFrmClose.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.Close;
            this.btnFrmClose.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnFrmClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFrmClose.ButtonText = "";
            this.btnFrmClose.CornerRadius = 8;
            this.btnFrmClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFrmClose.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFrmClose.ForeColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnFrmClose.GotColor = System.Drawing.Color.FromArgb(253, 119, 20);
            this.btnFrmClose.Grp = 1;
            this.btnFrmClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnFrmClose.Location = new System.Drawing.Point(981, 0);
            this.btnFrmClose.LostColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnFrmClose.Name = "btnFrmClose";
            this.btnFrmClose.Size = new System.Drawing.Size(43, 47);
            this.btnFrmClose.TabIndex = 4;
            this.btnFrmClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnFrmClose.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // FrmPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlPay);
            this.Controls.Add(this.panelEx8);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmPay";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "结算";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmPay_Load);
            this.pnlPay.ResumeLayout(false);
            this.panelFrameEx3.ResumeLayout(false);
            this.panelFrameEx3.PerformLayout();
            this.pnlPayInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayInfos)).EndInit();
            this.panelFrameEx2.ResumeLayout(false);
            this.panelFrameEx5.ResumeLayout(false);
            this.pnlAmt.ResumeLayout(false);
            this.panelFrameEx9.ResumeLayout(false);
            this.panelFrameEx8.ResumeLayout(false);
            this.panelFrameEx6.ResumeLayout(false);
            this.panelFrameEx4.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelEx8.ResumeLayout(false);
            this.pnlKey.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelAllPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn100)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn50)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDelAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSub)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx16)).EndInit();
            this.plnSaleTitle.ResumeLayout(false);
            this.plnSaleTitle.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlLeft;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private MILELOR.Food.ControlEx.PanelEx pnlPage;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx15;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx16;
        private MILELOR.Food.ControlEx.PanelEx plnSaleTitle;
        private MILELOR.Food.ControlEx.LabelEx lblJh;
        private MILELOR.Food.ControlEx.LabelEx labelEx8;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.LabelEx lblSaleMan;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.LabelEx lblOrderMan;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.LabelEx lblSheetNo;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblDeskNo;
        private MILELOR.Food.ControlEx.LabelEx labelEx6;
        private MILELOR.Food.ControlEx.PanelEx pnlSaleDetail;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx pnlMenu;
        private MILELOR.Food.ControlEx.ButtonEx btnDelAll;
        private MILELOR.Food.ControlEx.ButtonEx btnAdd;
        private MILELOR.Food.ControlEx.ButtonEx btnSub;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.ButtonForImage btnZfbPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnWxPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnVipPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnBankPay;
        private MILELOR.Food.ControlEx.PanelEx pnlPay;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.PanelEx pnlAmt;
        private MILELOR.Food.ControlEx.PanelEx pnlPayInfo;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx1;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx1;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx2;
        private MILELOR.Food.ControlEx.ButtonEx btnDel;
        private MILELOR.Food.ControlEx.ButtonEx btn00;
        private MILELOR.Food.ControlEx.ButtonEx btn3;
        private MILELOR.Food.ControlEx.ButtonEx btn6;
        private MILELOR.Food.ControlEx.ButtonEx btn9;
        private MILELOR.Food.ControlEx.ButtonEx btn2;
        private MILELOR.Food.ControlEx.ButtonEx btn01;
        private MILELOR.Food.ControlEx.ButtonEx btn0;
        private MILELOR.Food.ControlEx.ButtonEx btn1;
        private MILELOR.Food.ControlEx.ButtonEx btn5;
        private MILELOR.Food.ControlEx.ButtonEx btn4;
        private MILELOR.Food.ControlEx.ButtonEx btn8;
        private MILELOR.Food.ControlEx.ButtonEx btn7;
        private MILELOR.Food.ControlEx.ButtonEx btnPay;
        private MILELOR.Food.ControlEx.ButtonEx btnAccount;
        private MILELOR.Food.ControlEx.ButtonEx btnEmpty;
        private MILELOR.Food.ControlEx.ButtonEx btnDelAllPay;
        private MILELOR.Food.ControlEx.ButtonEx btnReturn;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx3;
        private MILELOR.Food.ControlEx.TextBoxEx txtPay;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx3;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx5;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx9;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx8;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx6;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx4;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx4;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblPayAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx12;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx13;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx10;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx11;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblGiveAtm;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx9;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblSaleAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx7;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblPayableAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx15;
        private MILELOR.Food.ControlEx.ButtonEx btn10;
        private MILELOR.Food.ControlEx.ButtonEx btn20;
        private MILELOR.Food.ControlEx.ButtonEx btn50;
        private MILELOR.Food.ControlEx.ButtonEx btn100;
        public MILELOR.Food.ControlEx.ButtonForImage btnFrmClose;
        private System.Windows.Forms.Timer trmFocus;
        private MILELOR.Food.ControlEx.DataGridViewEx dgvPayInfos;
        private MILELOR.Food.ControlEx.LabelEx lblPayStatus;
        private MILELOR.Food.ControlEx.PanelEx pnlKey;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx2;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx pnlPaid;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx6;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFlow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayWayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayWay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCardNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIsNew;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTransNo;
    }
}
