namespace MILELOR.Food.POS.FrmDelivery
{
    partial class FrmFetchSale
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
            System.Windows.Forms.DataGridViewCellStyle sheetHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle sheetCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle sheetRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle detailHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle detailCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle detailRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle tasteHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle tasteCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle tasteRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnKeyDeskNo = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txttablet_no = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnKeySheetNo = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtSheetNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvSheetlist = new System.Windows.Forms.DataGridView();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvDetail = new System.Windows.Forms.DataGridView();
            this.RowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.input_bar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sub_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReMark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSheetSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_SubNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsPrimary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChgId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvTaste = new System.Windows.Forms.DataGridView();
            this.colRowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTasteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTasteType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.CloNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tablet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Vip_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pos_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_sheet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.freeamt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSheetlist)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancle)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(746, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(710, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(50, 25);
            this.lblTitle.Text = "挂单";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnDel);
            this.panelEx1.Controls.Add(this.btnQuery);
            this.panelEx1.Controls.Add(this.btnKeyDeskNo);
            this.panelEx1.Controls.Add(this.txttablet_no);
            this.panelEx1.Controls.Add(this.labelEx2);
            this.panelEx1.Controls.Add(this.btnKeySheetNo);
            this.panelEx1.Controls.Add(this.txtSheetNo);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(746, 79);
            this.panelEx1.TabIndex = 3;
            // 
            // btnDel
            // 
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnDel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnDel.ButtonText = "删除";
            this.btnDel.buttonValue = null;
            this.btnDel.CornerRadius = 8;
            this.btnDel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Grp = 2;
            this.btnDel.Location = new System.Drawing.Point(626, 14);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(100, 50);
            this.btnDel.TabIndex = 176;
            this.btnDel.TabStop = false;
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnQuery.ButtonText = "查询";
            this.btnQuery.buttonValue = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.Grp = 2;
            this.btnQuery.Location = new System.Drawing.Point(506, 14);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(100, 50);
            this.btnQuery.TabIndex = 175;
            this.btnQuery.TabStop = false;
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnKeyDeskNo
            // 
            this.btnKeyDeskNo.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyDeskNo.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyDeskNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyDeskNo.ButtonText = "";
            this.btnKeyDeskNo.CornerRadius = 8;
            this.btnKeyDeskNo.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyDeskNo.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyDeskNo.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyDeskNo.Grp = 1;
            this.btnKeyDeskNo.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyDeskNo.Location = new System.Drawing.Point(452, 21);
            this.btnKeyDeskNo.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyDeskNo.Name = "btnKeyDeskNo";
            this.btnKeyDeskNo.Size = new System.Drawing.Size(48, 38);
            this.btnKeyDeskNo.TabIndex = 174;
            this.btnKeyDeskNo.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyDeskNo.Click += new System.EventHandler(this.btnKeyDeskNo_Click);
            // 
            // txttablet_no
            // 
            this.txttablet_no.EnterToTab = false;
            this.txttablet_no.Location = new System.Drawing.Point(314, 26);
            this.txttablet_no.Name = "txttablet_no";
            this.txttablet_no.Size = new System.Drawing.Size(132, 29);
            this.txttablet_no.TabIndex = 173;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Location = new System.Drawing.Point(270, 29);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(46, 21);
            this.labelEx2.TabIndex = 172;
            this.labelEx2.Text = "牌号:";
            // 
            // btnKeySheetNo
            // 
            this.btnKeySheetNo.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeySheetNo.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeySheetNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeySheetNo.ButtonText = "";
            this.btnKeySheetNo.CornerRadius = 8;
            this.btnKeySheetNo.FontColor = System.Drawing.Color.Transparent;
            this.btnKeySheetNo.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeySheetNo.GotColor = System.Drawing.Color.Transparent;
            this.btnKeySheetNo.Grp = 1;
            this.btnKeySheetNo.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeySheetNo.Location = new System.Drawing.Point(217, 20);
            this.btnKeySheetNo.LostColor = System.Drawing.Color.Transparent;
            this.btnKeySheetNo.Name = "btnKeySheetNo";
            this.btnKeySheetNo.Size = new System.Drawing.Size(48, 38);
            this.btnKeySheetNo.TabIndex = 171;
            this.btnKeySheetNo.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeySheetNo.Click += new System.EventHandler(this.btnKeySheetNo_Click);
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.EnterToTab = false;
            this.txtSheetNo.Location = new System.Drawing.Point(52, 25);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(160, 29);
            this.txtSheetNo.TabIndex = 1;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Location = new System.Drawing.Point(7, 26);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(46, 21);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "单号:";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.dgvSheetlist);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(2, 128);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(746, 200);
            this.panelEx2.TabIndex = 4;
            // 
            // dgvSheetlist
            // 
            this.dgvSheetlist.AllowUserToAddRows = false;
            this.dgvSheetlist.AllowUserToDeleteRows = false;
            this.dgvSheetlist.AllowUserToResizeColumns = false;
            this.dgvSheetlist.AllowUserToResizeRows = false;
            this.dgvSheetlist.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvSheetlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSheetlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            sheetHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            sheetHeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            sheetHeaderStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sheetHeaderStyle.ForeColor = System.Drawing.Color.White;
            sheetHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            sheetHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            sheetHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSheetlist.ColumnHeadersDefaultCellStyle = sheetHeaderStyle;
            this.dgvSheetlist.ColumnHeadersHeight = 35;
            this.dgvSheetlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CloNo,
            this.sheet_no,
            this.tablet_no,
            this.oper_date,
            this.pay_amt,
            this.oper_id,
            this.Vip_No,
            this.pos_memo,
            this.org_sheet,
            this.freeamt,
            this.discount});
            sheetCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            sheetCellStyle.BackColor = System.Drawing.SystemColors.Window;
            sheetCellStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sheetCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            sheetCellStyle.SelectionBackColor = System.Drawing.SystemColors.Info;
            sheetCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            sheetCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSheetlist.DefaultCellStyle = sheetCellStyle;
            this.dgvSheetlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSheetlist.EnableHeadersVisualStyles = false;
            this.dgvSheetlist.GridColor = System.Drawing.SystemColors.Control;
            this.dgvSheetlist.Location = new System.Drawing.Point(0, 0);
            this.dgvSheetlist.MultiSelect = false;
            this.dgvSheetlist.Name = "dgvSheetlist";
            this.dgvSheetlist.ReadOnly = true;
            this.dgvSheetlist.RowHeadersVisible = false;
            this.dgvSheetlist.RowHeadersWidth = 50;
            sheetRowsStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvSheetlist.RowsDefaultCellStyle = sheetRowsStyle;
            this.dgvSheetlist.RowTemplate.Height = 30;
            this.dgvSheetlist.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvSheetlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSheetlist.Size = new System.Drawing.Size(746, 200);
            this.dgvSheetlist.TabIndex = 14;
            this.dgvSheetlist.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSheetlist_RowEnter);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.dgvDetail);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(2, 328);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(746, 200);
            this.panelEx3.TabIndex = 5;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeColumns = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            detailHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            detailHeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            detailHeaderStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            detailHeaderStyle.ForeColor = System.Drawing.Color.White;
            detailHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            detailHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            detailHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = detailHeaderStyle;
            this.dgvDetail.ColumnHeadersHeight = 35;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RowNo,
            this.input_bar,
            this.item_name,
            this.sub_qty,
            this.real_prc,
            this.unit_no,
            this.colReMark,
            this.colSheetNo,
            this.colSheetSort,
            this.colItemId,
            this.item_SubNo,
            this.colIsPrimary,
            this.colChgId});
            detailCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            detailCellStyle.BackColor = System.Drawing.SystemColors.Window;
            detailCellStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            detailCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            detailCellStyle.SelectionBackColor = System.Drawing.SystemColors.Info;
            detailCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            detailCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.DefaultCellStyle = detailCellStyle;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.GridColor = System.Drawing.SystemColors.Control;
            this.dgvDetail.Location = new System.Drawing.Point(0, 0);
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowHeadersWidth = 50;
            detailRowsStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvDetail.RowsDefaultCellStyle = detailRowsStyle;
            this.dgvDetail.RowTemplate.Height = 30;
            this.dgvDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.Size = new System.Drawing.Size(746, 200);
            this.dgvDetail.TabIndex = 14;
            this.dgvDetail.SelectionChanged += new System.EventHandler(this.dgvDetail_SelectionChanged);
            // 
            // RowNo
            // 
            this.RowNo.HeaderText = "行号";
            this.RowNo.Name = "RowNo";
            this.RowNo.ReadOnly = true;
            this.RowNo.Width = 80;
            // 
            // input_bar
            // 
            this.input_bar.HeaderText = "条码";
            this.input_bar.Name = "input_bar";
            this.input_bar.ReadOnly = true;
            this.input_bar.Width = 200;
            // 
            // item_name
            // 
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Width = 165;
            // 
            // sub_qty
            // 
            this.sub_qty.HeaderText = "数量";
            this.sub_qty.Name = "sub_qty";
            this.sub_qty.ReadOnly = true;
            // 
            // real_prc
            // 
            this.real_prc.HeaderText = "单价";
            this.real_prc.Name = "real_prc";
            this.real_prc.ReadOnly = true;
            // 
            // unit_no
            // 
            this.unit_no.HeaderText = "单位";
            this.unit_no.Name = "unit_no";
            this.unit_no.ReadOnly = true;
            // 
            // colReMark
            // 
            this.colReMark.HeaderText = "备注";
            this.colReMark.Name = "colReMark";
            this.colReMark.ReadOnly = true;
            this.colReMark.Visible = false;
            // 
            // colSheetNo
            // 
            this.colSheetNo.HeaderText = "单号";
            this.colSheetNo.Name = "colSheetNo";
            this.colSheetNo.ReadOnly = true;
            this.colSheetNo.Visible = false;
            // 
            // colSheetSort
            // 
            this.colSheetSort.HeaderText = "单序号";
            this.colSheetSort.Name = "colSheetSort";
            this.colSheetSort.ReadOnly = true;
            this.colSheetSort.Visible = false;
            // 
            // colItemId
            // 
            this.colItemId.HeaderText = "商品编码";
            this.colItemId.Name = "colItemId";
            this.colItemId.ReadOnly = true;
            this.colItemId.Visible = false;
            // 
            // item_SubNo
            // 
            this.item_SubNo.HeaderText = "货号";
            this.item_SubNo.Name = "item_SubNo";
            this.item_SubNo.ReadOnly = true;
            this.item_SubNo.Visible = false;
            // 
            // colIsPrimary
            // 
            this.colIsPrimary.HeaderText = "是否主菜";
            this.colIsPrimary.Name = "colIsPrimary";
            this.colIsPrimary.ReadOnly = true;
            this.colIsPrimary.Visible = false;
            // 
            // colChgId
            // 
            this.colChgId.HeaderText = "子菜Id";
            this.colChgId.Name = "colChgId";
            this.colChgId.ReadOnly = true;
            this.colChgId.Visible = false;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.dgvTaste);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Location = new System.Drawing.Point(2, 528);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(746, 150);
            this.panelEx4.TabIndex = 6;
            // 
            // dgvTaste
            // 
            this.dgvTaste.AllowUserToAddRows = false;
            this.dgvTaste.AllowUserToDeleteRows = false;
            this.dgvTaste.AllowUserToResizeColumns = false;
            this.dgvTaste.AllowUserToResizeRows = false;
            this.dgvTaste.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTaste.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvTaste.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            tasteHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            tasteHeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            tasteHeaderStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tasteHeaderStyle.ForeColor = System.Drawing.Color.White;
            tasteHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            tasteHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            tasteHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTaste.ColumnHeadersDefaultCellStyle = tasteHeaderStyle;
            this.dgvTaste.ColumnHeadersHeight = 35;
            this.dgvTaste.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRowNo,
            this.colTasteName,
            this.colTasteType,
            this.colAddRange});
            tasteCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            tasteCellStyle.BackColor = System.Drawing.SystemColors.Window;
            tasteCellStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tasteCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            tasteCellStyle.SelectionBackColor = System.Drawing.SystemColors.Info;
            tasteCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            tasteCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTaste.DefaultCellStyle = tasteCellStyle;
            this.dgvTaste.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTaste.EnableHeadersVisualStyles = false;
            this.dgvTaste.GridColor = System.Drawing.SystemColors.Control;
            this.dgvTaste.Location = new System.Drawing.Point(0, 0);
            this.dgvTaste.MultiSelect = false;
            this.dgvTaste.Name = "dgvTaste";
            this.dgvTaste.ReadOnly = true;
            this.dgvTaste.RowHeadersVisible = false;
            this.dgvTaste.RowHeadersWidth = 50;
            tasteRowsStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dgvTaste.RowsDefaultCellStyle = tasteRowsStyle;
            this.dgvTaste.RowTemplate.Height = 30;
            this.dgvTaste.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvTaste.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTaste.Size = new System.Drawing.Size(746, 150);
            this.dgvTaste.TabIndex = 14;
            // 
            // colRowNo
            // 
            this.colRowNo.HeaderText = "行号";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.ReadOnly = true;
            this.colRowNo.Width = 80;
            // 
            // colTasteName
            // 
            this.colTasteName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTasteName.HeaderText = "名称";
            this.colTasteName.Name = "colTasteName";
            this.colTasteName.ReadOnly = true;
            // 
            // colTasteType
            // 
            this.colTasteType.HeaderText = "类型";
            this.colTasteType.Name = "colTasteType";
            this.colTasteType.ReadOnly = true;
            this.colTasteType.Visible = false;
            this.colTasteType.Width = 165;
            // 
            // colAddRange
            // 
            this.colAddRange.HeaderText = "加价金额";
            this.colAddRange.Name = "colAddRange";
            this.colAddRange.ReadOnly = true;
            this.colAddRange.Width = 200;
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOk.ButtonText = "确定";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(508, 694);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 50);
            this.btnOk.TabIndex = 176;
            this.btnOk.TabStop = false;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCancle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCancle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnCancle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnCancle.ButtonText = "取消";
            this.btnCancle.buttonValue = null;
            this.btnCancle.CornerRadius = 8;
            this.btnCancle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancle.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancle.Grp = 2;
            this.btnCancle.Location = new System.Drawing.Point(628, 694);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(100, 50);
            this.btnCancle.TabIndex = 177;
            this.btnCancle.TabStop = false;
            this.btnCancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancle.UseVisualStyleBackColor = false;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // CloNo
            // 
            this.CloNo.HeaderText = "行号";
            this.CloNo.Name = "CloNo";
            this.CloNo.ReadOnly = true;
            this.CloNo.Width = 80;
            // 
            // sheet_no
            // 
            this.sheet_no.HeaderText = "单号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Width = 200;
            // 
            // tablet_no
            // 
            this.tablet_no.HeaderText = "牌号";
            this.tablet_no.Name = "tablet_no";
            this.tablet_no.ReadOnly = true;
            this.tablet_no.Width = 105;
            // 
            // oper_date
            // 
            this.oper_date.HeaderText = "挂单时间";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            this.oper_date.Width = 140;
            // 
            // pay_amt
            // 
            this.pay_amt.HeaderText = "总金额";
            this.pay_amt.Name = "pay_amt";
            this.pay_amt.ReadOnly = true;
            // 
            // oper_id
            // 
            this.oper_id.HeaderText = "操作员";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            this.oper_id.Width = 120;
            // 
            // Vip_No
            // 
            this.Vip_No.HeaderText = "会员号";
            this.Vip_No.Name = "Vip_No";
            this.Vip_No.ReadOnly = true;
            this.Vip_No.Visible = false;
            // 
            // pos_memo
            // 
            this.pos_memo.HeaderText = "备注";
            this.pos_memo.Name = "pos_memo";
            this.pos_memo.ReadOnly = true;
            this.pos_memo.Visible = false;
            // 
            // org_sheet
            // 
            this.org_sheet.HeaderText = "原单号";
            this.org_sheet.Name = "org_sheet";
            this.org_sheet.ReadOnly = true;
            this.org_sheet.Visible = false;
            // 
            // freeamt
            // 
            this.freeamt.HeaderText = "免单金额";
            this.freeamt.Name = "freeamt";
            this.freeamt.ReadOnly = true;
            this.freeamt.Visible = false;
            // 
            // discount
            // 
            this.discount.HeaderText = "整单折扣率";
            this.discount.Name = "discount";
            this.discount.ReadOnly = true;
            this.discount.Visible = false;
            // 
            // FrmFetchSale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 758);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmFetchSale";
            this.Text = "挂单";
            this.Load += new System.EventHandler(this.FrmFetchSale_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.Controls.SetChildIndex(this.panelEx4, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancle, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSheetlist)).EndInit();
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnDel;
        private MILELOR.Food.ControlEx.ButtonEx btnQuery;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyDeskNo;
        private MILELOR.Food.ControlEx.TextBoxEx txttablet_no;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeySheetNo;
        private MILELOR.Food.ControlEx.TextBoxEx txtSheetNo;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnCancle;
        private System.Windows.Forms.DataGridView dgvSheetlist;
        private System.Windows.Forms.DataGridView dgvDetail;
        private System.Windows.Forms.DataGridView dgvTaste;
        private System.Windows.Forms.DataGridViewTextBoxColumn RowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn input_bar;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sub_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReMark;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSheetSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_SubNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIsPrimary;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChgId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTasteName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTasteType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddRange;
        private System.Windows.Forms.DataGridViewTextBoxColumn CloNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn tablet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Vip_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn pos_memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn org_sheet;
        private System.Windows.Forms.DataGridViewTextBoxColumn freeamt;
        private System.Windows.Forms.DataGridViewTextBoxColumn discount;
    }
}
