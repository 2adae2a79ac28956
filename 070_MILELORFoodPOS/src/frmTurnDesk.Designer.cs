namespace MILELOR.Food.POS
{
    partial class FrmTurnDesk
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTurnDesk));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlDesk = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCance = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.dgvSelList = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.dgvAllList = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.ColId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOrgSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOldQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSaleDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sign_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDelLst = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAddLst = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAddAllLst = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lbldr_no = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblmaindr_no = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ColItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItemSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItemOrgSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItemPrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItemQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItemOldQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSaleDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.newsign_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            this.pnlDesk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelLst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAllLst)).BeginInit();
            this.panelEx4.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(667, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(631, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // pnlDesk
            // 
            this.pnlDesk.AutoSize = true;
            this.pnlDesk.BackColor = System.Drawing.Color.White;
            this.pnlDesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDesk.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesk.Controls.Add(this.btnCance);
            this.pnlDesk.Controls.Add(this.btnOk);
            this.pnlDesk.Controls.Add(this.dgvSelList);
            this.pnlDesk.Controls.Add(this.dgvAllList);
            this.pnlDesk.Controls.Add(this.btnDelLst);
            this.pnlDesk.Controls.Add(this.btnAddLst);
            this.pnlDesk.Controls.Add(this.btnAddAllLst);
            this.pnlDesk.Controls.Add(this.panelEx4);
            this.pnlDesk.Controls.Add(this.panelEx5);
            this.pnlDesk.Controls.Add(this.panelEx6);
            this.pnlDesk.Controls.Add(this.panelEx3);
            this.pnlDesk.Controls.Add(this.panelEx2);
            this.pnlDesk.Controls.Add(this.panelEx1);
            this.pnlDesk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesk.Location = new System.Drawing.Point(2, 2);
            this.pnlDesk.Name = "pnlDesk";
            this.pnlDesk.Size = new System.Drawing.Size(667, 448);
            this.pnlDesk.TabIndex = 12;
            // 
            // btnCance
            // 
            this.btnCance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCance.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCance.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Yellow;
            this.btnCance.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCance.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCance.ButtonText = "取 消";
            this.btnCance.buttonValue = null;
            this.btnCance.CornerRadius = 8;
            this.btnCance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCance.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCance.Grp = 2;
            this.btnCance.Location = new System.Drawing.Point(567, 391);
            this.btnCance.Name = "btnCance";
            this.btnCance.Size = new System.Drawing.Size(87, 49);
            this.btnCance.TabIndex = 18;
            this.btnCance.TabStop = false;
            this.btnCance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCance.UseVisualStyleBackColor = false;
            this.btnCance.Click += new System.EventHandler(this.btnCance_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOk.ButtonText = "确 定";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(445, 391);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(87, 49);
            this.btnOk.TabIndex = 17;
            this.btnOk.TabStop = false;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dgvSelList
            // 
            this.dgvSelList.AddToolMenuStript = false;
            this.dgvSelList.AllowUserToAddRows = false;
            this.dgvSelList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSelList.BackgroundColor = System.Drawing.Color.White;
            this.dgvSelList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSelList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSelList.ColumnHeadersVisible = false;
            this.dgvSelList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColItemId,
            this.ColItemSort,
            this.ColItemOrgSort,
            this.ColItemName,
            this.ColItemPrc,
            this.ColItemQty,
            this.colIsNew,
            this.ColItemOldQty,
            this.colSaleDetail,
            this.newsign_time});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSelList.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSelList.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvSelList.EnterNextRowColumn = null;
            this.dgvSelList.JumpColumns = null;
            this.dgvSelList.Location = new System.Drawing.Point(397, 133);
            this.dgvSelList.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvSelList.MergeRowNames")));
            this.dgvSelList.Name = "dgvSelList";
            this.dgvSelList.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.dgvSelList.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSelList.RowTemplate.Height = 30;
            this.dgvSelList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSelList.ShowButtonColumns = null;
            this.dgvSelList.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvSelList.Size = new System.Drawing.Size(258, 250);
            this.dgvSelList.SummaryColumns = null;
            this.dgvSelList.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvSelList.SummaryHeaderBold = false;
            this.dgvSelList.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSelList.SummaryHeaderText = null;
            this.dgvSelList.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvSelList.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSelList.SummaryRowVisible = true;
            this.dgvSelList.TabIndex = 16;
            this.dgvSelList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSelList_CellEndEdit);
            this.dgvSelList.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSelList_RowEnter);
            // 
            // dgvAllList
            // 
            this.dgvAllList.AddToolMenuStript = false;
            this.dgvAllList.AllowUserToAddRows = false;
            this.dgvAllList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAllList.BackgroundColor = System.Drawing.Color.White;
            this.dgvAllList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvAllList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvAllList.ColumnHeadersVisible = false;
            this.dgvAllList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColId,
            this.ColSort,
            this.ColOrgSort,
            this.ColName,
            this.ColPrc,
            this.ColQty,
            this.ColOldQty,
            this.cSaleDetail,
            this.sign_time});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAllList.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAllList.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvAllList.EnterNextRowColumn = null;
            this.dgvAllList.JumpColumns = null;
            this.dgvAllList.Location = new System.Drawing.Point(13, 133);
            this.dgvAllList.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvAllList.MergeRowNames")));
            this.dgvAllList.Name = "dgvAllList";
            this.dgvAllList.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            this.dgvAllList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvAllList.RowTemplate.Height = 30;
            this.dgvAllList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAllList.ShowButtonColumns = null;
            this.dgvAllList.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvAllList.Size = new System.Drawing.Size(258, 250);
            this.dgvAllList.SummaryColumns = null;
            this.dgvAllList.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvAllList.SummaryHeaderBold = false;
            this.dgvAllList.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvAllList.SummaryHeaderText = null;
            this.dgvAllList.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvAllList.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvAllList.SummaryRowVisible = true;
            this.dgvAllList.TabIndex = 15;
            this.dgvAllList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllList_CellEndEdit);
            this.dgvAllList.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllList_RowEnter);
            // 
            // ColId
            // 
            this.ColId.HeaderText = "商品id";
            this.ColId.Name = "ColId";
            this.ColId.Visible = false;
            // 
            // ColSort
            // 
            this.ColSort.HeaderText = "销售序号";
            this.ColSort.Name = "ColSort";
            this.ColSort.Visible = false;
            // 
            // ColOrgSort
            // 
            this.ColOrgSort.DataPropertyName = "org_sort";
            this.ColOrgSort.HeaderText = "原序号";
            this.ColOrgSort.Name = "ColOrgSort";
            this.ColOrgSort.Visible = false;
            // 
            // ColName
            // 
            this.ColName.FillWeight = 167.5127F;
            this.ColName.HeaderText = "菜品名称";
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            // 
            // ColPrc
            // 
            this.ColPrc.FillWeight = 85.61057F;
            this.ColPrc.HeaderText = "单价";
            this.ColPrc.Name = "ColPrc";
            this.ColPrc.ReadOnly = true;
            // 
            // ColQty
            // 
            this.ColQty.FillWeight = 46.87672F;
            this.ColQty.HeaderText = "数量";
            this.ColQty.Name = "ColQty";
            this.ColQty.ReadOnly = true;
            // 
            // ColOldQty
            // 
            this.ColOldQty.HeaderText = "原数量";
            this.ColOldQty.Name = "ColOldQty";
            this.ColOldQty.Visible = false;
            // 
            // cSaleDetail
            // 
            this.cSaleDetail.HeaderText = "销售明细";
            this.cSaleDetail.Name = "cSaleDetail";
            this.cSaleDetail.Visible = false;
            // 
            // sign_time
            // 
            this.sign_time.HeaderText = "时间戳";
            this.sign_time.Name = "sign_time";
            this.sign_time.Visible = false;
            // 
            // btnDelLst
            // 
            this.btnDelLst.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDelLst.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelLst.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDelLst.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnDelLst.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnDelLst.ButtonText = "<";
            this.btnDelLst.buttonValue = null;
            this.btnDelLst.CornerRadius = 8;
            this.btnDelLst.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelLst.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelLst.Grp = 2;
            this.btnDelLst.Location = new System.Drawing.Point(290, 303);
            this.btnDelLst.Name = "btnDelLst";
            this.btnDelLst.Size = new System.Drawing.Size(87, 49);
            this.btnDelLst.TabIndex = 13;
            this.btnDelLst.TabStop = false;
            this.btnDelLst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelLst.UseVisualStyleBackColor = false;
            this.btnDelLst.Click += new System.EventHandler(this.btnDelLst_Click);
            // 
            // btnAddLst
            // 
            this.btnAddLst.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnAddLst.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddLst.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnAddLst.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnAddLst.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnAddLst.ButtonText = ">";
            this.btnAddLst.buttonValue = null;
            this.btnAddLst.CornerRadius = 8;
            this.btnAddLst.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddLst.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddLst.Grp = 2;
            this.btnAddLst.Location = new System.Drawing.Point(290, 141);
            this.btnAddLst.Name = "btnAddLst";
            this.btnAddLst.Size = new System.Drawing.Size(87, 49);
            this.btnAddLst.TabIndex = 11;
            this.btnAddLst.TabStop = false;
            this.btnAddLst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddLst.UseVisualStyleBackColor = false;
            this.btnAddLst.Click += new System.EventHandler(this.btnAddLst_Click);
            // 
            // btnAddAllLst
            // 
            this.btnAddAllLst.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnAddAllLst.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddAllLst.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnAddAllLst.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnAddAllLst.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnAddAllLst.ButtonText = ">>";
            this.btnAddAllLst.buttonValue = null;
            this.btnAddAllLst.CornerRadius = 8;
            this.btnAddAllLst.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddAllLst.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddAllLst.Grp = 2;
            this.btnAddAllLst.Location = new System.Drawing.Point(290, 196);
            this.btnAddAllLst.Name = "btnAddAllLst";
            this.btnAddAllLst.Size = new System.Drawing.Size(87, 49);
            this.btnAddAllLst.TabIndex = 9;
            this.btnAddAllLst.TabStop = false;
            this.btnAddAllLst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddAllLst.UseVisualStyleBackColor = false;
            this.btnAddAllLst.Click += new System.EventHandler(this.btnAddAllLst_Click);
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.labelEx4);
            this.panelEx4.Location = new System.Drawing.Point(398, 98);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(257, 29);
            this.panelEx4.TabIndex = 6;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx4.Location = new System.Drawing.Point(2, 2);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(249, 20);
            this.labelEx4.TabIndex = 9;
            this.labelEx4.Text = "菜品名称                     单价           数量";
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.lbldr_no);
            this.panelEx5.Location = new System.Drawing.Point(536, 63);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(119, 29);
            this.panelEx5.TabIndex = 5;
            // 
            // lbldr_no
            // 
            this.lbldr_no.AutoSize = true;
            this.lbldr_no.BackColor = System.Drawing.Color.Transparent;
            this.lbldr_no.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbldr_no.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbldr_no.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbldr_no.Location = new System.Drawing.Point(3, 2);
            this.lbldr_no.Name = "lbldr_no";
            this.lbldr_no.Size = new System.Drawing.Size(35, 20);
            this.lbldr_no.TabIndex = 7;
            this.lbldr_no.Text = "2(2)";
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Controls.Add(this.labelEx3);
            this.panelEx6.Location = new System.Drawing.Point(398, 63);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(119, 29);
            this.panelEx6.TabIndex = 4;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx3.Location = new System.Drawing.Point(3, 2);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(65, 20);
            this.labelEx3.TabIndex = 7;
            this.labelEx3.Text = "目标桌台";
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.labelEx2);
            this.panelEx3.Location = new System.Drawing.Point(13, 98);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(258, 29);
            this.panelEx3.TabIndex = 3;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(3, 2);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(249, 20);
            this.labelEx2.TabIndex = 8;
            this.labelEx2.Text = "菜品名称                     单价           数量";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.lblmaindr_no);
            this.panelEx2.Location = new System.Drawing.Point(151, 63);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(119, 29);
            this.panelEx2.TabIndex = 2;
            // 
            // lblmaindr_no
            // 
            this.lblmaindr_no.AutoSize = true;
            this.lblmaindr_no.BackColor = System.Drawing.Color.Transparent;
            this.lblmaindr_no.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblmaindr_no.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblmaindr_no.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblmaindr_no.Location = new System.Drawing.Point(3, 2);
            this.lblmaindr_no.Name = "lblmaindr_no";
            this.lblmaindr_no.Size = new System.Drawing.Size(35, 20);
            this.lblmaindr_no.TabIndex = 7;
            this.lblmaindr_no.Text = "1(1)";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Location = new System.Drawing.Point(13, 63);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(119, 29);
            this.panelEx1.TabIndex = 1;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(3, 2);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(65, 20);
            this.labelEx1.TabIndex = 7;
            this.labelEx1.Text = "原始桌台";
            // 
            // ColItemId
            // 
            this.ColItemId.HeaderText = "商品id";
            this.ColItemId.Name = "ColItemId";
            this.ColItemId.Visible = false;
            // 
            // ColItemSort
            // 
            this.ColItemSort.HeaderText = "销售序号";
            this.ColItemSort.Name = "ColItemSort";
            this.ColItemSort.Visible = false;
            // 
            // ColItemOrgSort
            // 
            this.ColItemOrgSort.HeaderText = "原序号";
            this.ColItemOrgSort.Name = "ColItemOrgSort";
            this.ColItemOrgSort.Visible = false;
            // 
            // ColItemName
            // 
            this.ColItemName.FillWeight = 166.7772F;
            this.ColItemName.HeaderText = "菜品名称";
            this.ColItemName.Name = "ColItemName";
            this.ColItemName.ReadOnly = true;
            // 
            // ColItemPrc
            // 
            this.ColItemPrc.FillWeight = 90.5832F;
            this.ColItemPrc.HeaderText = "单价";
            this.ColItemPrc.Name = "ColItemPrc";
            this.ColItemPrc.ReadOnly = true;
            // 
            // ColItemQty
            // 
            this.ColItemQty.FillWeight = 42.6396F;
            this.ColItemQty.HeaderText = "数量";
            this.ColItemQty.Name = "ColItemQty";
            this.ColItemQty.ReadOnly = true;
            // 
            // colIsNew
            // 
            this.colIsNew.HeaderText = "colIsNew";
            this.colIsNew.Name = "colIsNew";
            this.colIsNew.Visible = false;
            // 
            // ColItemOldQty
            // 
            this.ColItemOldQty.HeaderText = "原数量";
            this.ColItemOldQty.Name = "ColItemOldQty";
            this.ColItemOldQty.Visible = false;
            // 
            // colSaleDetail
            // 
            this.colSaleDetail.HeaderText = "销售信息";
            this.colSaleDetail.Name = "colSaleDetail";
            this.colSaleDetail.Visible = false;
            // 
            // newsign_time
            // 
            this.newsign_time.HeaderText = "时间戳";
            this.newsign_time.Name = "newsign_time";
            this.newsign_time.Visible = false;
            // 
            // FrmTurnDesk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(671, 452);
            this.Controls.Add(this.pnlDesk);
            this.Name = "FrmTurnDesk";
            this.Text = "移菜";
            this.Load += new System.EventHandler(this.FrmTurnDesk_Load);
            this.Controls.SetChildIndex(this.pnlDesk, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlDesk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelLst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAllLst)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panelEx5.ResumeLayout(false);
            this.panelEx5.PerformLayout();
            this.panelEx6.ResumeLayout(false);
            this.panelEx6.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlDesk;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblmaindr_no;
        private MILELOR.Food.ControlEx.LabelEx lbldr_no;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.ButtonEx btnDelLst;
        private MILELOR.Food.ControlEx.ButtonEx btnAddLst;
        private MILELOR.Food.ControlEx.ButtonEx btnAddAllLst;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.DataGridViewEx dgvAllList;
        private MILELOR.Food.ControlEx.DataGridViewEx dgvSelList;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnCance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOrgSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOldQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSaleDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn sign_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemOrgSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemPrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIsNew;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemOldQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSaleDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn newsign_time;
    }
}
