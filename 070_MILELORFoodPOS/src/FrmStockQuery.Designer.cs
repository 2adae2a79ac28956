namespace MILELOR.Food.POS
{
    partial class FrmStockQuery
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStockQuery));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.cmbBranch = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.txtBarcode = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.chkIsStock = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.dgvItemStock = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.btnQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnEsc = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblStock_qty = new System.Windows.Forms.Label();
            this.lblStock_name = new System.Windows.Forms.Label();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyBarcode = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlStockQty = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.colFlowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stock_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.pnlStockQty.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(697, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(661, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "库存查询";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(43, 50);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(79, 20);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Text = "机构仓库：";
            // 
            // cmbBranch
            // 
            this.cmbBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBranch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbBranch.FormattingEnabled = true;
            this.cmbBranch.Location = new System.Drawing.Point(122, 46);
            this.cmbBranch.Name = "cmbBranch";
            this.cmbBranch.Size = new System.Drawing.Size(235, 29);
            this.cmbBranch.TabIndex = 2;
            // 
            // txtBarcode
            // 
            this.txtBarcode.EnterToTab = false;
            this.txtBarcode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarcode.Location = new System.Drawing.Point(122, 9);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(235, 29);
            this.txtBarcode.StrDescription = "请输入品名/货号/条码";
            this.txtBarcode.TabIndex = 3;
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            // 
            // chkIsStock
            // 
            this.chkIsStock.AutoSize = true;
            this.chkIsStock.BackColor = System.Drawing.Color.Transparent;
            this.chkIsStock.Location = new System.Drawing.Point(367, 54);
            this.chkIsStock.Name = "chkIsStock";
            this.chkIsStock.Size = new System.Drawing.Size(96, 16);
            this.chkIsStock.TabIndex = 4;
            this.chkIsStock.Text = "显示实时库存";
            this.chkIsStock.UseVisualStyleBackColor = false;
            this.chkIsStock.Visible = false;
            this.chkIsStock.CheckedChanged += new System.EventHandler(this.chkIsStock_CheckedChanged);
            // 
            // dgvItemStock
            // 
            this.dgvItemStock.AddToolMenuStript = false;
            this.dgvItemStock.AllowUserToAddRows = false;
            this.dgvItemStock.AllowUserToDeleteRows = false;
            this.dgvItemStock.AllowUserToResizeColumns = false;
            this.dgvItemStock.AllowUserToResizeRows = false;
            this.dgvItemStock.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemStock.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemStock.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvItemStock.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemStock.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItemStock.ColumnHeadersHeight = 36;
            this.dgvItemStock.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFlowId,
            this.item_name,
            this.item_subno,
            this.unit_no,
            this.stock_qty,
            this.item_id,
            this.branch_no});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItemStock.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItemStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemStock.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvItemStock.EnableHeadersVisualStyles = false;
            this.dgvItemStock.EnterNextRowColumn = null;
            this.dgvItemStock.JumpColumns = null;
            this.dgvItemStock.Location = new System.Drawing.Point(0, 0);
            this.dgvItemStock.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvItemStock.MergeRowNames")));
            this.dgvItemStock.MultiSelect = false;
            this.dgvItemStock.Name = "dgvItemStock";
            this.dgvItemStock.ReadOnly = true;
            this.dgvItemStock.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dgvItemStock.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItemStock.RowTemplate.Height = 30;
            this.dgvItemStock.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemStock.ShowButtonColumns = null;
            this.dgvItemStock.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvItemStock.Size = new System.Drawing.Size(697, 317);
            this.dgvItemStock.SummaryColumns = null;
            this.dgvItemStock.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvItemStock.SummaryHeaderBold = false;
            this.dgvItemStock.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvItemStock.SummaryHeaderText = null;
            this.dgvItemStock.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvItemStock.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvItemStock.SummaryRowVisible = true;
            this.dgvItemStock.TabIndex = 5;
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.MenuStyle;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQuery.ButtonText = "查询[F5]";
            this.btnQuery.buttonValue = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.Grp = 2;
            this.btnQuery.Location = new System.Drawing.Point(476, 17);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(82, 50);
            this.btnQuery.TabIndex = 6;
            this.btnQuery.TabStop = false;
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnEsc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEsc.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.BackStyle;
            this.btnEsc.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnEsc.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnEsc.ButtonText = "取消[Esc]";
            this.btnEsc.buttonValue = null;
            this.btnEsc.CornerRadius = 8;
            this.btnEsc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEsc.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEsc.Grp = 2;
            this.btnEsc.Location = new System.Drawing.Point(583, 17);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(82, 50);
            this.btnEsc.TabIndex = 7;
            this.btnEsc.TabStop = false;
            this.btnEsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEsc.UseVisualStyleBackColor = false;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(3, 13);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(119, 20);
            this.labelEx2.TabIndex = 8;
            this.labelEx2.Text = "品名/货号/条码：";
            // 
            // lblStock_qty
            // 
            this.lblStock_qty.AutoSize = true;
            this.lblStock_qty.Location = new System.Drawing.Point(81, 11);
            this.lblStock_qty.Name = "lblStock_qty";
            this.lblStock_qty.Size = new System.Drawing.Size(11, 12);
            this.lblStock_qty.TabIndex = 1;
            this.lblStock_qty.Text = "0";
            // 
            // lblStock_name
            // 
            this.lblStock_name.AutoSize = true;
            this.lblStock_name.Location = new System.Drawing.Point(12, 11);
            this.lblStock_name.Name = "lblStock_name";
            this.lblStock_name.Size = new System.Drawing.Size(65, 12);
            this.lblStock_name.TabIndex = 0;
            this.lblStock_name.Text = "实时库存：";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.dgvItemStock);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 133);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(697, 317);
            this.panelEx1.TabIndex = 2;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Controls.Add(this.btnKeyBarcode);
            this.panelEx2.Controls.Add(this.cmbBranch);
            this.panelEx2.Controls.Add(this.labelEx1);
            this.panelEx2.Controls.Add(this.txtBarcode);
            this.panelEx2.Controls.Add(this.labelEx2);
            this.panelEx2.Controls.Add(this.btnQuery);
            this.panelEx2.Controls.Add(this.btnEsc);
            this.panelEx2.Controls.Add(this.chkIsStock);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(2, 49);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(697, 84);
            this.panelEx2.TabIndex = 10;
            // 
            // btnKeyBarcode
            // 
            this.btnKeyBarcode.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyBarcode.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyBarcode.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyBarcode.ButtonText = "";
            this.btnKeyBarcode.CornerRadius = 8;
            this.btnKeyBarcode.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyBarcode.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyBarcode.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyBarcode.Grp = 1;
            this.btnKeyBarcode.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyBarcode.Location = new System.Drawing.Point(361, 4);
            this.btnKeyBarcode.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyBarcode.Name = "btnKeyBarcode";
            this.btnKeyBarcode.Size = new System.Drawing.Size(48, 38);
            this.btnKeyBarcode.TabIndex = 170;
            this.btnKeyBarcode.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyBarcode.Click += new System.EventHandler(this.btnKeyBarcode_Click);
            // 
            // pnlStockQty
            // 
            this.pnlStockQty.BackColor = System.Drawing.Color.White;
            this.pnlStockQty.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlStockQty.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlStockQty.Controls.Add(this.lblStock_qty);
            this.pnlStockQty.Controls.Add(this.lblStock_name);
            this.pnlStockQty.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStockQty.Location = new System.Drawing.Point(2, 450);
            this.pnlStockQty.Name = "pnlStockQty";
            this.pnlStockQty.Size = new System.Drawing.Size(697, 33);
            this.pnlStockQty.TabIndex = 11;
            this.pnlStockQty.Visible = false;
            // 
            // colFlowId
            // 
            this.colFlowId.HeaderText = "序号";
            this.colFlowId.Name = "colFlowId";
            this.colFlowId.ReadOnly = true;
            this.colFlowId.Width = 50;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            // 
            // item_subno
            // 
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            this.item_subno.ReadOnly = true;
            // 
            // unit_no
            // 
            this.unit_no.HeaderText = "单位";
            this.unit_no.Name = "unit_no";
            this.unit_no.ReadOnly = true;
            // 
            // stock_qty
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.stock_qty.DefaultCellStyle = dataGridViewCellStyle4;
            this.stock_qty.HeaderText = "库存数";
            this.stock_qty.Name = "stock_qty";
            this.stock_qty.ReadOnly = true;
            // 
            // item_id
            // 
            this.item_id.HeaderText = "item_id";
            this.item_id.Name = "item_id";
            this.item_id.ReadOnly = true;
            this.item_id.Visible = false;
            // 
            // branch_no
            // 
            this.branch_no.HeaderText = "branch_no";
            this.branch_no.Name = "branch_no";
            this.branch_no.ReadOnly = true;
            this.branch_no.Visible = false;
            // 
            // FrmStockQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(701, 485);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.pnlStockQty);
            this.Controls.Add(this.panelEx2);
            this.Name = "FrmStockQuery";
            this.Tag = "D3";
            this.Text = "库存查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStockQuery_FormClosing);
            this.Load += new System.EventHandler(this.FrmStockQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmStockQuery_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.pnlStockQty, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.pnlStockQty.ResumeLayout(false);
            this.pnlStockQty.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private ControlEx.LabelEx labelEx1;
        private ControlEx.ComboBoxEx cmbBranch;
        private ControlEx.TextBoxEx txtBarcode;
        private ControlEx.CheckBoxEx chkIsStock;
        private ControlEx.DataGridViewEx dgvItemStock;
        private ControlEx.ButtonEx btnQuery;
        private ControlEx.ButtonEx btnEsc;
        private ControlEx.LabelEx labelEx2;
        private System.Windows.Forms.Label lblStock_qty;
        private System.Windows.Forms.Label lblStock_name;
        private ControlEx.PanelEx panelEx1;
        private ControlEx.PanelEx panelEx2;
        private ControlEx.PanelEx pnlStockQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFlowId;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn stock_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_no;
        private ControlEx.ButtonForImage btnKeyBarcode;
    }
}
