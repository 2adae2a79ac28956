using MILELOR.Cloud.POS.ControlEx;
namespace MILELOR.Cloud.POS
{
    partial class FrmConfirmExchangeItem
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfirmExchangeItem));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvGoodsList = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.dgvSaleMaster = new System.Windows.Forms.DataGridView();
            this.row_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colvip_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coltotal_score = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colcheckout_flag_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saleTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnPageQuery = new MILELOR.Cloud.POS.ControlEx.BtnPageNew2();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnConfirm = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label24 = new System.Windows.Forms.Label();
            this.chkPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex3 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.rowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_SubNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.input_bar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colscore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sub_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.in_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine2.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.panelLine4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).BeginInit();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleMaster)).BeginInit();
            this.panelLine8.SuspendLayout();
            this.panelLine6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.panelLine3);
            this.panelLine2.Controls.Add(this.panelLine1);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(2, 116);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(1020, 632);
            this.panelLine2.TabIndex = 42;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.panelLine4);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(529, 0);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(491, 632);
            this.panelLine3.TabIndex = 42;
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine4.Controls.Add(this.dgvGoodsList);
            this.panelLine4.Controls.Add(this.label4);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine4.GotColor = System.Drawing.Color.Transparent;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 0);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(491, 632);
            this.panelLine4.TabIndex = 27;
            // 
            // dgvGoodsList
            // 
            this.dgvGoodsList.AllowUserToAddRows = false;
            this.dgvGoodsList.AllowUserToDeleteRows = false;
            this.dgvGoodsList.AllowUserToResizeRows = false;
            this.dgvGoodsList.BackgroundColor = System.Drawing.Color.White;
            this.dgvGoodsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGoodsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGoodsList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoodsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGoodsList.ColumnHeadersHeight = 35;
            this.dgvGoodsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowNo,
            this.input_bar,
            this.item_SubNo,
            this.item_name,
            this.color_name,
            this.cm_name,
            this.item_price,
            this.colscore,
            this.sub_qty,
            this.item_id,
            this.item_size,
            this.unit_no,
            this.in_prc});
            this.dgvGoodsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoodsList.EnableHeadersVisualStyles = false;
            this.dgvGoodsList.Location = new System.Drawing.Point(0, 30);
            this.dgvGoodsList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvGoodsList.MultiSelect = false;
            this.dgvGoodsList.Name = "dgvGoodsList";
            this.dgvGoodsList.ReadOnly = true;
            this.dgvGoodsList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvGoodsList.RowHeadersVisible = false;
            this.dgvGoodsList.RowHeadersWidth = 50;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.dgvGoodsList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvGoodsList.RowTemplate.Height = 30;
            this.dgvGoodsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoodsList.Size = new System.Drawing.Size(491, 602);
            this.dgvGoodsList.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(491, 30);
            this.label4.TabIndex = 28;
            this.label4.Text = "兑换明细";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.Silver;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelLine1.Controls.Add(this.label2);
            this.panelLine1.Controls.Add(this.dgvSaleMaster);
            this.panelLine1.Controls.Add(this.panelLine8);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Padding = new System.Windows.Forms.Padding(0, 30, 2, 0);
            this.panelLine1.Size = new System.Drawing.Size(529, 632);
            this.panelLine1.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(5, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 41;
            this.label2.Text = "兑换列表";
            // 
            // dgvSaleMaster
            // 
            this.dgvSaleMaster.AllowUserToAddRows = false;
            this.dgvSaleMaster.AllowUserToDeleteRows = false;
            this.dgvSaleMaster.AllowUserToResizeRows = false;
            this.dgvSaleMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSaleMaster.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSaleMaster.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvSaleMaster.ColumnHeadersHeight = 35;
            this.dgvSaleMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.row_No,
            this.OrderNo,
            this.colvip_no,
            this.coltotal_score,
            this.colcheckout_flag_name,
            this.saleTime});
            this.dgvSaleMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleMaster.EnableHeadersVisualStyles = false;
            this.dgvSaleMaster.Location = new System.Drawing.Point(0, 30);
            this.dgvSaleMaster.Margin = new System.Windows.Forms.Padding(0);
            this.dgvSaleMaster.MultiSelect = false;
            this.dgvSaleMaster.Name = "dgvSaleMaster";
            this.dgvSaleMaster.ReadOnly = true;
            this.dgvSaleMaster.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvSaleMaster.RowHeadersVisible = false;
            this.dgvSaleMaster.RowHeadersWidth = 50;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            this.dgvSaleMaster.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvSaleMaster.RowTemplate.Height = 30;
            this.dgvSaleMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaleMaster.Size = new System.Drawing.Size(527, 536);
            this.dgvSaleMaster.TabIndex = 39;
            this.dgvSaleMaster.SelectionChanged += new System.EventHandler(this.dgvSaleMaster_SelectionChanged);
            this.dgvSaleMaster.Click += new System.EventHandler(this.dgvSaleMaster_Click);
            // 
            // row_No
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.row_No.DefaultCellStyle = dataGridViewCellStyle7;
            this.row_No.Frozen = true;
            this.row_No.HeaderText = "行号";
            this.row_No.Name = "row_No";
            this.row_No.ReadOnly = true;
            this.row_No.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.row_No.Width = 50;
            // 
            // OrderNo
            // 
            this.OrderNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.OrderNo.HeaderText = "单号";
            this.OrderNo.Name = "OrderNo";
            this.OrderNo.ReadOnly = true;
            // 
            // colvip_no
            // 
            this.colvip_no.HeaderText = "会员号";
            this.colvip_no.Name = "colvip_no";
            this.colvip_no.ReadOnly = true;
            this.colvip_no.Width = 80;
            // 
            // coltotal_score
            // 
            this.coltotal_score.HeaderText = "总积分";
            this.coltotal_score.Name = "coltotal_score";
            this.coltotal_score.ReadOnly = true;
            this.coltotal_score.Width = 80;
            // 
            // colcheckout_flag_name
            // 
            this.colcheckout_flag_name.HeaderText = "是否出库";
            this.colcheckout_flag_name.Name = "colcheckout_flag_name";
            this.colcheckout_flag_name.ReadOnly = true;
            this.colcheckout_flag_name.Width = 80;
            // 
            // saleTime
            // 
            this.saleTime.HeaderText = "兑换时间";
            this.saleTime.Name = "saleTime";
            this.saleTime.ReadOnly = true;
            this.saleTime.Width = 87;
            // 
            // panelLine8
            // 
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine8.Controls.Add(this.btnPageQuery);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine8.GotColor = System.Drawing.Color.Transparent;
            this.panelLine8.Grp = 1;
            this.panelLine8.Location = new System.Drawing.Point(0, 566);
            this.panelLine8.LostColor = System.Drawing.Color.Transparent;
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(527, 66);
            this.panelLine8.TabIndex = 40;
            // 
            // btnPageQuery
            // 
            this.btnPageQuery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnPageQuery.indexPage = 1;
            this.btnPageQuery.Location = new System.Drawing.Point(3, 8);
            this.btnPageQuery.Margin = new System.Windows.Forms.Padding(4);
            this.btnPageQuery.Name = "btnPageQuery";
            this.btnPageQuery.pageCount = 1;
            this.btnPageQuery.pageSize = 1000;
            this.btnPageQuery.Size = new System.Drawing.Size(307, 50);
            this.btnPageQuery.TabIndex = 0;
            // 
            // panelLine6
            // 
            this.panelLine6.BackColor = System.Drawing.Color.Transparent;
            this.panelLine6.BorderColor = System.Drawing.Color.Silver;
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine6.Controls.Add(this.btnConfirm);
            this.panelLine6.Controls.Add(this.label24);
            this.panelLine6.Controls.Add(this.chkPrint);
            this.panelLine6.Controls.Add(this.txtQuery);
            this.panelLine6.Controls.Add(this.btnkeybroadQuery);
            this.panelLine6.Controls.Add(this.bntex3);
            this.panelLine6.Controls.Add(this.dtEndTime);
            this.panelLine6.Controls.Add(this.dtStartTime);
            this.panelLine6.Controls.Add(this.btnQuery);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine6.GotColor = System.Drawing.Color.Transparent;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(2, 52);
            this.panelLine6.LostColor = System.Drawing.Color.Transparent;
            this.panelLine6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(1020, 64);
            this.panelLine6.TabIndex = 40;
            // 
            // btnConfirm
            // 
            this.btnConfirm.BorderColor = System.Drawing.Color.Transparent;
            this.btnConfirm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnConfirm.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Customize1;
            this.btnConfirm.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(93)))), ((int)(((byte)(62)))));
            this.btnConfirm.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(93)))), ((int)(((byte)(62)))));
            this.btnConfirm.ButtonText = "确认取出(F2)";
            this.btnConfirm.CornerRadius = 8;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.EnterColor = System.Drawing.Color.Green;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnConfirm.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.Grp = 2;
            this.btnConfirm.HotKey = "";
            this.btnConfirm.IsPay = "0";
            this.btnConfirm.Location = new System.Drawing.Point(639, 6);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(110, 50);
            this.btnConfirm.TabIndex = 59;
            this.btnConfirm.TabStop = false;
            this.btnConfirm.Text = "保存(F10)";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(777, 22);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(93, 20);
            this.label24.TabIndex = 58;
            this.label24.Text = "是否打印小票";
            // 
            // chkPrint
            // 
            this.chkPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPrint.BackgroundImage")));
            this.chkPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPrint.Checked = true;
            this.chkPrint.Location = new System.Drawing.Point(876, 16);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.sGotText = "是";
            this.chkPrint.Size = new System.Drawing.Size(72, 31);
            this.chkPrint.sLostText = "     否";
            this.chkPrint.TabIndex = 57;
            this.chkPrint.TabStop = false;
            // 
            // txtQuery
            // 
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "请输入会员或手机号";
            this.txtQuery.Location = new System.Drawing.Point(3, 22);
            this.txtQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(191, 29);
            this.txtQuery.TabIndex = 36;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Customize1;
            this.btnkeybroadQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnkeybroadQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnkeybroadQuery.ButtonText = null;
            this.btnkeybroadQuery.CornerRadius = 8;
            this.btnkeybroadQuery.EnterColor = System.Drawing.Color.Green;
            this.btnkeybroadQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnkeybroadQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnkeybroadQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnkeybroadQuery.Grp = 2;
            this.btnkeybroadQuery.HotKey = "";
            this.btnkeybroadQuery.IsPay = "0";
            this.btnkeybroadQuery.Location = new System.Drawing.Point(198, 22);
            this.btnkeybroadQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(41, 29);
            this.btnkeybroadQuery.TabIndex = 37;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // bntex3
            // 
            this.bntex3.BorderColor = System.Drawing.Color.Transparent;
            this.bntex3.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex3.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rectangle;
            this.bntex3.ButtonGotColor = System.Drawing.Color.Empty;
            this.bntex3.ButtonLostColor = System.Drawing.Color.Empty;
            this.bntex3.ButtonText = "——";
            this.bntex3.CornerRadius = 8;
            this.bntex3.EnterColor = System.Drawing.Color.Green;
            this.bntex3.ForeColor = System.Drawing.Color.Black;
            this.bntex3.ForeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex3.Grp = 2;
            this.bntex3.HotKey = "";
            this.bntex3.IsPay = "0";
            this.bntex3.Location = new System.Drawing.Point(361, 24);
            this.bntex3.Name = "bntex3";
            this.bntex3.Size = new System.Drawing.Size(28, 23);
            this.bntex3.TabIndex = 35;
            this.bntex3.TabStop = false;
            this.bntex3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "yyyy-MM-dd";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(395, 24);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.Size = new System.Drawing.Size(101, 23);
            this.dtEndTime.TabIndex = 34;
            this.dtEndTime.Value = new System.DateTime(2018, 9, 10, 0, 0, 0, 0);
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "yyyy-MM-dd";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(254, 24);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.Size = new System.Drawing.Size(101, 23);
            this.dtStartTime.TabIndex = 33;
            this.dtStartTime.Value = new System.DateTime(2018, 9, 10, 0, 0, 0, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Customize1;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(254)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(254)))));
            this.btnQuery.ButtonText = "查询(F5)";
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(512, 6);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(104, 50);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rectangle;
            this.btnClose.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnClose.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnClose.ButtonText = "关闭(Esc)";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(690, 32);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(78, 35);
            this.btnClose.TabIndex = 23;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "新增(F4)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // rowNo
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rowNo.DefaultCellStyle = dataGridViewCellStyle8;
            this.rowNo.HeaderText = "行号";
            this.rowNo.Name = "rowNo";
            this.rowNo.ReadOnly = true;
            this.rowNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.rowNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.rowNo.Width = 50;
            // 
            // item_SubNo
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_SubNo.DefaultCellStyle = dataGridViewCellStyle9;
            this.item_SubNo.HeaderText = "货号";
            this.item_SubNo.Name = "item_SubNo";
            this.item_SubNo.ReadOnly = true;
            this.item_SubNo.Width = 40;
            // 
            // input_bar, color_name, cm_name (the load widens the barcode column, or shows colour and size for FashionA)
            // 
            this.input_bar.HeaderText = "条码";
            this.input_bar.Name = "input_bar";
            this.input_bar.ReadOnly = true;
            this.input_bar.Width = 40;
            this.color_name.HeaderText = "颜色";
            this.color_name.Name = "color_name";
            this.color_name.ReadOnly = true;
            this.color_name.Visible = false;
            this.cm_name.HeaderText = "尺码";
            this.cm_name.Name = "cm_name";
            this.cm_name.ReadOnly = true;
            this.cm_name.Visible = false;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle10;
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            // 
            // item_price
            // 
            this.item_price.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_price.DefaultCellStyle = dataGridViewCellStyle11;
            this.item_price.HeaderText = "售价";
            this.item_price.MinimumWidth = 60;
            this.item_price.Name = "item_price";
            this.item_price.ReadOnly = true;
            this.item_price.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.item_price.Width = 60;
            // 
            // colscore
            // 
            this.colscore.HeaderText = "积分";
            this.colscore.Name = "colscore";
            this.colscore.ReadOnly = true;
            this.colscore.Width = 80;
            // 
            // sub_qty
            // 
            this.sub_qty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sub_qty.DefaultCellStyle = dataGridViewCellStyle12;
            this.sub_qty.HeaderText = "兑换数量";
            this.sub_qty.MinimumWidth = 60;
            this.sub_qty.Name = "sub_qty";
            this.sub_qty.ReadOnly = true;
            this.sub_qty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sub_qty.Width = 79;
            // 
            // item_id
            // 
            this.item_id.HeaderText = "item_id";
            this.item_id.Name = "item_id";
            this.item_id.ReadOnly = true;
            this.item_id.Visible = false;
            // 
            // item_size
            // 
            this.item_size.HeaderText = "item_size";
            this.item_size.Name = "item_size";
            this.item_size.ReadOnly = true;
            this.item_size.Visible = false;
            // 
            // unit_no
            // 
            this.unit_no.HeaderText = "unit_no";
            this.unit_no.Name = "unit_no";
            this.unit_no.ReadOnly = true;
            this.unit_no.Visible = false;
            // 
            // in_prc
            // 
            this.in_prc.HeaderText = "in_prc";
            this.in_prc.Name = "in_prc";
            this.in_prc.ReadOnly = true;
            this.in_prc.Visible = false;
            // 
            // FrmConfirmExchangeItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 750);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine6);
            this.Name = "FrmConfirmExchangeItem";
            this.Tag = "A5";
            this.Text = "兑换查询";
            this.Load += new System.EventHandler(this.FrmConfirmExchangeItem_Load);
            this.Shown += new System.EventHandler(this.FrmConfirmExchangeItem_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConfirmExchangeItem_KeyDown);
            this.Controls.SetChildIndex(this.panelLine6, 0);
            this.Controls.SetChildIndex(this.panelLine2, 0);
            this.panelLine2.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            this.panelLine4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleMaster)).EndInit();
            this.panelLine8.ResumeLayout(false);
            this.panelLine6.ResumeLayout(false);
            this.panelLine6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQuery;
        private System.Windows.Forms.DataGridView dgvGoodsList;
        private System.Windows.Forms.Label label2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex3;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnkeybroadQuery;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private System.Windows.Forms.DataGridView dgvSaleMaster;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private System.Windows.Forms.Label label4;
        private MILELOR.Cloud.POS.ControlEx.BtnPageNew2 btnPageQuery;
        private System.Windows.Forms.Label label24;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkPrint;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnConfirm;
        private System.Windows.Forms.DataGridViewTextBoxColumn row_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colvip_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn coltotal_score;
        private System.Windows.Forms.DataGridViewTextBoxColumn colcheckout_flag_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn saleTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_SubNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn input_bar;
        private System.Windows.Forms.DataGridViewTextBoxColumn color_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cm_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn colscore;
        private System.Windows.Forms.DataGridViewTextBoxColumn sub_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn in_prc;
    }
}
