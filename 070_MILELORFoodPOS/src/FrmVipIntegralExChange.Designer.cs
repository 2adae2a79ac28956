namespace MILELOR.Food.POS
{
    partial class FrmVipIntegralExChange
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.chxAllelection = new System.Windows.Forms.CheckBox();
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.dgvExChangePosGift = new System.Windows.Forms.DataGridView();
            this.Checked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gift_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gift_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gift_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date_start = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date_end = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Operation = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage3 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtVipPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnCanelConnect = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnConnectSale = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label9 = new System.Windows.Forms.Label();
            this.lblUseIntegral = new System.Windows.Forms.Label();
            this.lblIntegralSum = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.lblVipIntegral = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.lblname = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtFilter = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtVipNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnVipQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlAddSettle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblSect = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnAdd = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnCloseFrm = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnExChange = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblOpenTime = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblDeskNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblSheetNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lbldr_no = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.pnlTitle.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExChangePosGift)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCanelConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnectSale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipQuery)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.pnlAddSettle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1026, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(990, 0);
            this.btnClose.Click += new System.EventHandler(this.btnCloseFrm_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "会员积分兑换";
            // 
            // pnlMain
            // 
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.panelEx3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(2, 49);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1026, 717);
            this.pnlMain.TabIndex = 1;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.chxAllelection);
            this.panelEx3.Controls.Add(this.panelEx8);
            this.panelEx3.Controls.Add(this.dgvExChangePosGift);
            this.panelEx3.Controls.Add(this.panelEx1);
            this.panelEx3.Controls.Add(this.panelEx2);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(1026, 717);
            this.panelEx3.TabIndex = 0;
            // 
            // chxAllelection
            // 
            this.chxAllelection.AutoSize = true;
            this.chxAllelection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            this.chxAllelection.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chxAllelection.ForeColor = System.Drawing.Color.Black;
            this.chxAllelection.Location = new System.Drawing.Point(29, 236);
            this.chxAllelection.Name = "chxAllelection";
            this.chxAllelection.Size = new System.Drawing.Size(61, 25);
            this.chxAllelection.TabIndex = 108;
            this.chxAllelection.Text = "全选";
            this.chxAllelection.UseVisualStyleBackColor = false;
            this.chxAllelection.Click += new System.EventHandler(this.chxAllelection_Click);
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.labelEx3);
            this.panelEx8.Controls.Add(this.ButNextPage);
            this.panelEx8.Controls.Add(this.butPreviousPage);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx8.Location = new System.Drawing.Point(0, 659);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(1026, 58);
            this.panelEx8.TabIndex = 29;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.Location = new System.Drawing.Point(170, 19);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 178;
            this.labelEx3.Text = "0/0";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.DeepOrange;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(264, 4);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 177;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.DeepOrange;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(62, 4);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 176;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // dgvExChangePosGift
            // 
            this.dgvExChangePosGift.AllowUserToAddRows = false;
            this.dgvExChangePosGift.AllowUserToDeleteRows = false;
            this.dgvExChangePosGift.AllowUserToResizeColumns = false;
            this.dgvExChangePosGift.AllowUserToResizeRows = false;
            this.dgvExChangePosGift.BackgroundColor = System.Drawing.Color.White;
            this.dgvExChangePosGift.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvExChangePosGift.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvExChangePosGift.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExChangePosGift.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvExChangePosGift.ColumnHeadersHeight = 36;
            this.dgvExChangePosGift.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvExChangePosGift.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Checked,
            this.gift_id,
            this.item_id,
            this.item_subno,
            this.item_name,
            this.qty,
            this.num,
            this.gift_qty,
            this.gift_num,
            this.date_start,
            this.date_end,
            this.org_prc,
            this.Operation,
            this.Column1});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExChangePosGift.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvExChangePosGift.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvExChangePosGift.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvExChangePosGift.EnableHeadersVisualStyles = false;
            this.dgvExChangePosGift.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvExChangePosGift.Location = new System.Drawing.Point(0, 231);
            this.dgvExChangePosGift.MultiSelect = false;
            this.dgvExChangePosGift.Name = "dgvExChangePosGift";
            this.dgvExChangePosGift.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExChangePosGift.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvExChangePosGift.RowHeadersVisible = false;
            this.dgvExChangePosGift.RowTemplate.Height = 52;
            this.dgvExChangePosGift.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExChangePosGift.Size = new System.Drawing.Size(1026, 486);
            this.dgvExChangePosGift.TabIndex = 28;
            this.dgvExChangePosGift.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExChangePosGift_CellClick);
            this.dgvExChangePosGift.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvExChangePosGift_EditingControlShowing);
            // 
            // Checked
            // 
            this.Checked.DataPropertyName = "Checked";
            this.Checked.FalseValue = "0";
            this.Checked.HeaderText = "";
            this.Checked.Name = "Checked";
            this.Checked.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Checked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Checked.TrueValue = "1";
            this.Checked.Width = 95;
            // 
            // gift_id
            // 
            this.gift_id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.gift_id.DataPropertyName = "gift_id";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gift_id.DefaultCellStyle = dataGridViewCellStyle4;
            this.gift_id.HeaderText = "礼品编号ID";
            this.gift_id.Name = "gift_id";
            this.gift_id.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gift_id.Visible = false;
            this.gift_id.Width = 116;
            // 
            // item_id
            // 
            this.item_id.DataPropertyName = "item_id";
            this.item_id.HeaderText = "菜品编号ID";
            this.item_id.Name = "item_id";
            this.item_id.Visible = false;
            // 
            // item_subno
            // 
            this.item_subno.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.item_subno.DataPropertyName = "item_subno";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_subno.DefaultCellStyle = dataGridViewCellStyle5;
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            this.item_subno.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.item_subno.Width = 65;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.item_name.DataPropertyName = "item_name";
            this.item_name.HeaderText = "礼品名称";
            this.item_name.Name = "item_name";
            this.item_name.Width = 97;
            // 
            // qty
            // 
            this.qty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.qty.DataPropertyName = "qty";
            dataGridViewCellStyle6.Format = "f";
            this.qty.DefaultCellStyle = dataGridViewCellStyle6;
            this.qty.HeaderText = "兑换数量（份）";
            this.qty.Name = "qty";
            this.qty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.qty.Width = 145;
            // 
            // num
            // 
            this.num.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.num.DataPropertyName = "num";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.num.DefaultCellStyle = dataGridViewCellStyle7;
            this.num.FillWeight = 80F;
            this.num.HeaderText = "需要积分";
            this.num.Name = "num";
            this.num.Width = 97;
            // 
            // gift_qty
            // 
            this.gift_qty.DataPropertyName = "gift_qty";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gift_qty.DefaultCellStyle = dataGridViewCellStyle8;
            this.gift_qty.FillWeight = 80F;
            this.gift_qty.HeaderText = "设置数量";
            this.gift_qty.Name = "gift_qty";
            this.gift_qty.Width = 80;
            // 
            // gift_num
            // 
            this.gift_num.DataPropertyName = "gift_num";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gift_num.DefaultCellStyle = dataGridViewCellStyle9;
            this.gift_num.FillWeight = 80F;
            this.gift_num.HeaderText = "设置积分";
            this.gift_num.Name = "gift_num";
            this.gift_num.Width = 80;
            // 
            // date_start
            // 
            this.date_start.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.date_start.DataPropertyName = "date_start";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "D";
            dataGridViewCellStyle10.NullValue = null;
            this.date_start.DefaultCellStyle = dataGridViewCellStyle10;
            this.date_start.FillWeight = 80F;
            this.date_start.HeaderText = "开始时间";
            this.date_start.Name = "date_start";
            this.date_start.Width = 97;
            // 
            // date_end
            // 
            this.date_end.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.date_end.DataPropertyName = "date_end";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "D";
            dataGridViewCellStyle11.NullValue = null;
            this.date_end.DefaultCellStyle = dataGridViewCellStyle11;
            this.date_end.HeaderText = "结束时间";
            this.date_end.Name = "date_end";
            this.date_end.Width = 97;
            // 
            // org_prc
            // 
            this.org_prc.DataPropertyName = "org_prc";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.org_prc.DefaultCellStyle = dataGridViewCellStyle12;
            this.org_prc.HeaderText = "原价";
            this.org_prc.Name = "org_prc";
            this.org_prc.Visible = false;
            this.org_prc.Width = 120;
            // 
            // Operation
            // 
            this.Operation.HeaderText = "操作";
            this.Operation.Name = "Operation";
            this.Operation.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Operation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.buttonForImage3);
            this.panelEx1.Controls.Add(this.txtVipPwd);
            this.panelEx1.Controls.Add(this.btnCanelConnect);
            this.panelEx1.Controls.Add(this.btnConnectSale);
            this.panelEx1.Controls.Add(this.buttonForImage2);
            this.panelEx1.Controls.Add(this.label9);
            this.panelEx1.Controls.Add(this.lblUseIntegral);
            this.panelEx1.Controls.Add(this.lblIntegralSum);
            this.panelEx1.Controls.Add(this.lblVipName);
            this.panelEx1.Controls.Add(this.lblVipIntegral);
            this.panelEx1.Controls.Add(this.label2);
            this.panelEx1.Controls.Add(this.lblname);
            this.panelEx1.Controls.Add(this.txtFilter);
            this.panelEx1.Controls.Add(this.label8);
            this.panelEx1.Controls.Add(this.buttonForImage1);
            this.panelEx1.Controls.Add(this.txtVipNo);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.btnVipQuery);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 91);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1026, 140);
            this.panelEx1.TabIndex = 3;
            // 
            // buttonForImage3
            // 
            this.buttonForImage3.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage3.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.ButtonText = "";
            this.buttonForImage3.CornerRadius = 8;
            this.buttonForImage3.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Grp = 1;
            this.buttonForImage3.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.Location = new System.Drawing.Point(639, 101);
            this.buttonForImage3.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Name = "buttonForImage3";
            this.buttonForImage3.Size = new System.Drawing.Size(46, 34);
            this.buttonForImage3.TabIndex = 226;
            this.buttonForImage3.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage3.Click += new System.EventHandler(this.buttonForImage3_Click);
            // 
            // txtVipPwd
            // 
            this.txtVipPwd.BackColor = System.Drawing.Color.White;
            this.txtVipPwd.EnterToTab = false;
            this.txtVipPwd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtVipPwd.Location = new System.Drawing.Point(148, 43);
            this.txtVipPwd.Name = "txtVipPwd";
            this.txtVipPwd.Size = new System.Drawing.Size(162, 29);
            this.txtVipPwd.StrDescription = "兑换输入密码";
            this.txtVipPwd.TabIndex = 225;
            this.txtVipPwd.TabStop = false;
            this.txtVipPwd.UseSystemPasswordChar = true;
            // 
            // btnCanelConnect
            // 
            this.btnCanelConnect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCanelConnect.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCanelConnect.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCanelConnect.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnCanelConnect.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnCanelConnect.ButtonText = "取消关联";
            this.btnCanelConnect.buttonValue = null;
            this.btnCanelConnect.CornerRadius = 8;
            this.btnCanelConnect.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCanelConnect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCanelConnect.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnCanelConnect.Grp = 2;
            this.btnCanelConnect.Location = new System.Drawing.Point(903, 66);
            this.btnCanelConnect.Name = "btnCanelConnect";
            this.btnCanelConnect.Size = new System.Drawing.Size(88, 39);
            this.btnCanelConnect.TabIndex = 224;
            this.btnCanelConnect.TabStop = false;
            this.btnCanelConnect.Text = "落单";
            this.btnCanelConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCanelConnect.UseVisualStyleBackColor = false;
            this.btnCanelConnect.Visible = false;
            this.btnCanelConnect.Click += new System.EventHandler(this.btnCanelConnect_Click);
            // 
            // btnConnectSale
            // 
            this.btnConnectSale.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnConnectSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnConnectSale.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnConnectSale.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnConnectSale.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnConnectSale.ButtonText = "关联桌台";
            this.btnConnectSale.buttonValue = null;
            this.btnConnectSale.CornerRadius = 8;
            this.btnConnectSale.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConnectSale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnConnectSale.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnConnectSale.Grp = 2;
            this.btnConnectSale.Location = new System.Drawing.Point(903, 16);
            this.btnConnectSale.Name = "btnConnectSale";
            this.btnConnectSale.Size = new System.Drawing.Size(88, 39);
            this.btnConnectSale.TabIndex = 194;
            this.btnConnectSale.TabStop = false;
            this.btnConnectSale.Text = "落单";
            this.btnConnectSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConnectSale.UseVisualStyleBackColor = false;
            this.btnConnectSale.Visible = false;
            this.btnConnectSale.Click += new System.EventHandler(this.btnConnectSale_Click);
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(314, 43);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(46, 34);
            this.buttonForImage2.TabIndex = 223;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label9.Location = new System.Drawing.Point(51, 47);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 21);
            this.label9.TabIndex = 222;
            this.label9.Text = "会员密码：";
            // 
            // lblUseIntegral
            // 
            this.lblUseIntegral.AutoSize = true;
            this.lblUseIntegral.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblUseIntegral.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblUseIntegral.Location = new System.Drawing.Point(325, 112);
            this.lblUseIntegral.Name = "lblUseIntegral";
            this.lblUseIntegral.Size = new System.Drawing.Size(37, 21);
            this.lblUseIntegral.TabIndex = 220;
            this.lblUseIntegral.Text = "500";
            // 
            // lblIntegralSum
            // 
            this.lblIntegralSum.AutoSize = true;
            this.lblIntegralSum.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblIntegralSum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblIntegralSum.Location = new System.Drawing.Point(148, 112);
            this.lblIntegralSum.Name = "lblIntegralSum";
            this.lblIntegralSum.Size = new System.Drawing.Size(37, 21);
            this.lblIntegralSum.TabIndex = 219;
            this.lblIntegralSum.Text = "500";
            // 
            // lblVipName
            // 
            this.lblVipName.AutoSize = true;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblVipName.Location = new System.Drawing.Point(148, 81);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(58, 21);
            this.lblVipName.TabIndex = 218;
            this.lblVipName.Text = "会员名";
            // 
            // lblVipIntegral
            // 
            this.lblVipIntegral.AutoSize = true;
            this.lblVipIntegral.BackColor = System.Drawing.Color.Transparent;
            this.lblVipIntegral.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.lblVipIntegral.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipIntegral.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVipIntegral.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblVipIntegral.Location = new System.Drawing.Point(51, 112);
            this.lblVipIntegral.Name = "lblVipIntegral";
            this.lblVipIntegral.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblVipIntegral.Size = new System.Drawing.Size(90, 21);
            this.lblVipIntegral.TabIndex = 11;
            this.lblVipIntegral.Text = "会员积分：";
            this.lblVipIntegral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label2.Location = new System.Drawing.Point(375, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 217;
            this.label2.Text = "列表过滤：";
            // 
            // lblname
            // 
            this.lblname.AutoSize = true;
            this.lblname.BackColor = System.Drawing.Color.Transparent;
            this.lblname.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.lblname.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblname.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblname.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblname.Location = new System.Drawing.Point(51, 81);
            this.lblname.Name = "lblname";
            this.lblname.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblname.Size = new System.Drawing.Size(90, 21);
            this.lblname.TabIndex = 9;
            this.lblname.Text = "会员名称：";
            this.lblname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFilter
            // 
            this.txtFilter.BackColor = System.Drawing.Color.White;
            this.txtFilter.EnterToTab = false;
            this.txtFilter.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtFilter.Location = new System.Drawing.Point(471, 105);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(159, 29);
            this.txtFilter.StrDescription = "输入货号/礼品名称";
            this.txtFilter.TabIndex = 216;
            this.txtFilter.TabStop = false;
            this.txtFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label8.Location = new System.Drawing.Point(235, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 21);
            this.label8.TabIndex = 205;
            this.label8.Text = "使用积分：";
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(313, 3);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(46, 37);
            this.buttonForImage1.TabIndex = 193;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // txtVipNo
            // 
            this.txtVipNo.BackColor = System.Drawing.Color.White;
            this.txtVipNo.EnterToTab = false;
            this.txtVipNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtVipNo.Location = new System.Drawing.Point(148, 7);
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.Size = new System.Drawing.Size(162, 29);
            this.txtVipNo.StrDescription = "会员卡号";
            this.txtVipNo.TabIndex = 192;
            this.txtVipNo.TabStop = false;
            this.txtVipNo.TextChanged += new System.EventHandler(this.txtVipNo_TextChanged);
            this.txtVipNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVipNo_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label1.Location = new System.Drawing.Point(51, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 190;
            this.label1.Text = "会员卡号：";
            // 
            // btnVipQuery
            // 
            this.btnVipQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnVipQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnVipQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnVipQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnVipQuery.ButtonText = "查 询";
            this.btnVipQuery.buttonValue = null;
            this.btnVipQuery.CornerRadius = 8;
            this.btnVipQuery.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVipQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnVipQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnVipQuery.Grp = 2;
            this.btnVipQuery.Location = new System.Drawing.Point(367, 5);
            this.btnVipQuery.Name = "btnVipQuery";
            this.btnVipQuery.Size = new System.Drawing.Size(81, 39);
            this.btnVipQuery.TabIndex = 191;
            this.btnVipQuery.TabStop = false;
            this.btnVipQuery.Text = "落单";
            this.btnVipQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipQuery.UseVisualStyleBackColor = false;
            this.btnVipQuery.Click += new System.EventHandler(this.btnVipQuery_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.pnlAddSettle);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(1026, 91);
            this.panelEx2.TabIndex = 2;
            // 
            // pnlAddSettle
            // 
            this.pnlAddSettle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlAddSettle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddSettle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlAddSettle.Controls.Add(this.lblSect);
            this.pnlAddSettle.Controls.Add(this.labelEx1);
            this.pnlAddSettle.Controls.Add(this.btnAdd);
            this.pnlAddSettle.Controls.Add(this.btnCloseFrm);
            this.pnlAddSettle.Controls.Add(this.btnExChange);
            this.pnlAddSettle.Controls.Add(this.lblOpenTime);
            this.pnlAddSettle.Controls.Add(this.lblDeskNo);
            this.pnlAddSettle.Controls.Add(this.lblSheetNo);
            this.pnlAddSettle.Controls.Add(this.lbldr_no);
            this.pnlAddSettle.Controls.Add(this.label5);
            this.pnlAddSettle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAddSettle.Location = new System.Drawing.Point(0, 0);
            this.pnlAddSettle.Name = "pnlAddSettle";
            this.pnlAddSettle.Size = new System.Drawing.Size(1026, 91);
            this.pnlAddSettle.TabIndex = 10;
            // 
            // lblSect
            // 
            this.lblSect.AutoSize = true;
            this.lblSect.BackColor = System.Drawing.Color.Transparent;
            this.lblSect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblSect.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSect.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.lblSect.Location = new System.Drawing.Point(155, 3);
            this.lblSect.Name = "lblSect";
            this.lblSect.Size = new System.Drawing.Size(52, 27);
            this.lblSect.TabIndex = 216;
            this.lblSect.Text = "早市";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEx1.Location = new System.Drawing.Point(50, 36);
            this.labelEx1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(90, 21);
            this.labelEx1.TabIndex = 215;
            this.labelEx1.Text = "开台时间：";
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.增加;
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnAdd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAdd.ButtonText = "重置";
            this.btnAdd.CornerRadius = 8;
            this.btnAdd.FontColor = System.Drawing.Color.Black;
            this.btnAdd.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnAdd.Grp = 1;
            this.btnAdd.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnAdd.Location = new System.Drawing.Point(902, 8);
            this.btnAdd.LostColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(86, 69);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Tag = "";
            this.btnAdd.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCloseFrm
            // 
            this.btnCloseFrm.BackColor = System.Drawing.Color.White;
            this.btnCloseFrm.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.关闭;
            this.btnCloseFrm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnCloseFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.ButtonText = "关闭";
            this.btnCloseFrm.CornerRadius = 8;
            this.btnCloseFrm.FontColor = System.Drawing.Color.Black;
            this.btnCloseFrm.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnCloseFrm.Grp = 1;
            this.btnCloseFrm.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.Location = new System.Drawing.Point(597, 11);
            this.btnCloseFrm.LostColor = System.Drawing.Color.White;
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new System.Drawing.Size(86, 69);
            this.btnCloseFrm.TabIndex = 8;
            this.btnCloseFrm.Tag = "";
            this.btnCloseFrm.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseFrm.Click += new System.EventHandler(this.btnCloseFrm_Click);
            // 
            // btnExChange
            // 
            this.btnExChange.BackColor = System.Drawing.Color.White;
            this.btnExChange.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.兑换;
            this.btnExChange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnExChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnExChange.ButtonText = "兑换";
            this.btnExChange.CornerRadius = 8;
            this.btnExChange.FontColor = System.Drawing.Color.Black;
            this.btnExChange.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnExChange.Grp = 1;
            this.btnExChange.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnExChange.Location = new System.Drawing.Point(508, 11);
            this.btnExChange.LostColor = System.Drawing.Color.White;
            this.btnExChange.Name = "btnExChange";
            this.btnExChange.Size = new System.Drawing.Size(86, 69);
            this.btnExChange.TabIndex = 3;
            this.btnExChange.Tag = "";
            this.btnExChange.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExChange.Click += new System.EventHandler(this.btnExChange_Click);
            // 
            // lblOpenTime
            // 
            this.lblOpenTime.AutoSize = true;
            this.lblOpenTime.BackColor = System.Drawing.Color.Transparent;
            this.lblOpenTime.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.lblOpenTime.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblOpenTime.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblOpenTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblOpenTime.Location = new System.Drawing.Point(142, 37);
            this.lblOpenTime.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOpenTime.Name = "lblOpenTime";
            this.lblOpenTime.Size = new System.Drawing.Size(96, 21);
            this.lblOpenTime.TabIndex = 2;
            this.lblOpenTime.Text = "2019-06-05";
            // 
            // lblDeskNo
            // 
            this.lblDeskNo.AutoSize = true;
            this.lblDeskNo.BackColor = System.Drawing.Color.Transparent;
            this.lblDeskNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblDeskNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskNo.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.lblDeskNo.Location = new System.Drawing.Point(48, 3);
            this.lblDeskNo.Name = "lblDeskNo";
            this.lblDeskNo.Size = new System.Drawing.Size(96, 27);
            this.lblDeskNo.TabIndex = 3;
            this.lblDeskNo.Text = "1(101台)";
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.AutoSize = true;
            this.lblSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lblSheetNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.lblSheetNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSheetNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblSheetNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblSheetNo.Location = new System.Drawing.Point(141, 63);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.Size = new System.Drawing.Size(163, 21);
            this.lblSheetNo.TabIndex = 1;
            this.lblSheetNo.Text = "12345678912345678";
            // 
            // lbldr_no
            // 
            this.lbldr_no.AutoSize = true;
            this.lbldr_no.BackColor = System.Drawing.Color.Transparent;
            this.lbldr_no.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbldr_no.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbldr_no.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbldr_no.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.lbldr_no.Location = new System.Drawing.Point(48, 3);
            this.lbldr_no.Name = "lbldr_no";
            this.lbldr_no.Size = new System.Drawing.Size(24, 27);
            this.lbldr_no.TabIndex = 6;
            this.lbldr_no.Text = "1";
            this.lbldr_no.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label5.Location = new System.Drawing.Point(49, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 21);
            this.label5.TabIndex = 214;
            this.label5.Text = "销售单号：";
            // 
            // FrmVipIntegralExChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 768);
            this.Controls.Add(this.pnlMain);
            this.Name = "FrmVipIntegralExChange";
            this.Text = "会员积分兑换";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmVipIntegralExChange_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExChangePosGift)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCanelConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnectSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipQuery)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.pnlAddSettle.ResumeLayout(false);
            this.pnlAddSettle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.ButtonForImage btnAdd;
        private MILELOR.Food.ControlEx.ButtonForImage btnExChange;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx pnlAddSettle;
        private MILELOR.Food.ControlEx.PanelEx pnlMain;
        private MILELOR.Food.ControlEx.ButtonForImage btnCloseFrm;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblname;
        private MILELOR.Food.ControlEx.LabelEx lblVipIntegral;
        private System.Windows.Forms.DataGridView dgvExChangePosGift;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipNo;
        private System.Windows.Forms.Label label1;
        private MILELOR.Food.ControlEx.ButtonEx btnVipQuery;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.ButtonEx btnConnectSale;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private MILELOR.Food.ControlEx.TextBoxEx txtFilter;
        private System.Windows.Forms.Label lblIntegralSum;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblUseIntegral;
        private MILELOR.Food.ControlEx.LabelEx lblOpenTime;
        private MILELOR.Food.ControlEx.LabelEx lblDeskNo;
        private MILELOR.Food.ControlEx.LabelEx lbldr_no;
        private MILELOR.Food.ControlEx.LabelEx lblSheetNo;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private System.Windows.Forms.Label label9;
        private MILELOR.Food.ControlEx.ButtonEx btnCanelConnect;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage3;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipPwd;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblSect;
        private System.Windows.Forms.CheckBox chxAllelection;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Checked;
        private System.Windows.Forms.DataGridViewTextBoxColumn gift_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn num;
        private System.Windows.Forms.DataGridViewTextBoxColumn gift_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn gift_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn date_start;
        private System.Windows.Forms.DataGridViewTextBoxColumn date_end;
        private System.Windows.Forms.DataGridViewTextBoxColumn org_prc;
        private System.Windows.Forms.DataGridViewImageColumn Operation;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    }
}
