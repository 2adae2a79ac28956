namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipStorInsNew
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
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dgvDetail = new System.Windows.Forms.DataGridView();
            this.is_checked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colRowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGoodsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_pack = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblWarning = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.ndExprintset_pagenum = new MILELOR.Cloud.POS.ControlEx.NumerDownEx();
            this.label9 = new System.Windows.Forms.Label();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.rowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsubno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.insQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.barCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.cbkIsOnlineQuery = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtSaleOrder = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnIns = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipNo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnSearch = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnGetMaxNo = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1.SuspendLayout();
            this.panelLine4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.panelLine5.SuspendLayout();
            this.panelLine6.SuspendLayout();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGetMaxNo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.panelLine4);
            this.panelLine1.Controls.Add(this.panelLine5);
            this.panelLine1.Controls.Add(this.panelLine2);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(1, 51);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(696, 723);
            this.panelLine1.TabIndex = 0;
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine4.Controls.Add(this.chkAll);
            this.panelLine4.Controls.Add(this.dgvDetail);
            this.panelLine4.Controls.Add(this.label5);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine4.GotColor = System.Drawing.Color.Transparent;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 257);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Padding = new System.Windows.Forms.Padding(1);
            this.panelLine4.Size = new System.Drawing.Size(696, 396);
            this.panelLine4.TabIndex = 1;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(19, 44);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 30;
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeColumns = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetail.ColumnHeadersHeight = 35;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.is_checked,
            this.colRowNo,
            this.colBarCode,
            this.colItemName,
            this.colItemQty,
            this.colGoodsNo,
            this.itemId,
            this.oper_date,
            this.unit_type,
            this.unit_pack,
            this.org_qty});
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.GridColor = System.Drawing.Color.DodgerBlue;
            this.dgvDetail.Location = new System.Drawing.Point(1, 35);
            this.dgvDetail.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowHeadersWidth = 50;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.dgvDetail.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetail.RowTemplate.Height = 30;
            this.dgvDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.Size = new System.Drawing.Size(694, 360);
            this.dgvDetail.TabIndex = 0;
            this.dgvDetail.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellEndEdit);
            // 
            // is_checked
            // 
            this.is_checked.HeaderText = "";
            this.is_checked.Name = "is_checked";
            this.is_checked.Width = 50;
            // 
            // colRowNo
            // 
            this.colRowNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colRowNo.DefaultCellStyle = dataGridViewCellStyle3;
            this.colRowNo.HeaderText = "行号";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.ReadOnly = true;
            this.colRowNo.Width = 50;
            // 
            // colBarCode
            // 
            this.colBarCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colBarCode.DefaultCellStyle = dataGridViewCellStyle4;
            this.colBarCode.HeaderText = "条码";
            this.colBarCode.Name = "colBarCode";
            this.colBarCode.ReadOnly = true;
            // 
            // colItemName
            // 
            this.colItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colItemName.DefaultCellStyle = dataGridViewCellStyle5;
            this.colItemName.HeaderText = "商品名称";
            this.colItemName.Name = "colItemName";
            this.colItemName.ReadOnly = true;
            // 
            // colItemQty
            // 
            this.colItemQty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colItemQty.DefaultCellStyle = dataGridViewCellStyle6;
            this.colItemQty.HeaderText = "数量";
            this.colItemQty.Name = "colItemQty";
            // 
            // colGoodsNo
            // 
            this.colGoodsNo.HeaderText = "货号";
            this.colGoodsNo.Name = "colGoodsNo";
            this.colGoodsNo.ReadOnly = true;
            // 
            // itemId
            // 
            this.itemId.HeaderText = "itemId";
            this.itemId.Name = "itemId";
            this.itemId.Visible = false;
            // 
            // oper_date
            // 
            this.oper_date.HeaderText = "oper_date";
            this.oper_date.Name = "oper_date";
            this.oper_date.Visible = false;
            // 
            // unit_type
            // 
            this.unit_type.HeaderText = "unit_type";
            this.unit_type.Name = "unit_type";
            this.unit_type.Visible = false;
            // 
            // unit_pack
            // 
            this.unit_pack.HeaderText = "unit_pack";
            this.unit_pack.Name = "unit_pack";
            this.unit_pack.Visible = false;
            // 
            // org_qty
            // 
            this.org_qty.HeaderText = "org_qty";
            this.org_qty.Name = "org_qty";
            this.org_qty.Visible = false;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Location = new System.Drawing.Point(1, 1);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(694, 34);
            this.label5.TabIndex = 29;
            this.label5.Text = "当前需要存货(基本单位):";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.labelEx2);
            this.panelLine5.Controls.Add(this.labelEx1);
            this.panelLine5.Controls.Add(this.lblWarning);
            this.panelLine5.Controls.Add(this.panelLine6);
            this.panelLine5.Controls.Add(this.label9);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine5.GotColor = System.Drawing.Color.Transparent;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(0, 653);
            this.panelLine5.LostColor = System.Drawing.Color.Transparent;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(696, 70);
            this.panelLine5.TabIndex = 67;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.ForeColor = System.Drawing.Color.Black;
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(16, 37);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(139, 19);
            this.labelEx2.TabIndex = 72;
            this.labelEx2.Text = "双击数量列可修改数量";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(16, 12);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(191, 19);
            this.labelEx1.TabIndex = 71;
            this.labelEx1.Text = "本单已存入的商品请勿重复存入";
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblWarning.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblWarning.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblWarning.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblWarning.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblWarning.BorderWidth = 1;
            this.lblWarning.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.FunckeyHeight = 15;
            this.lblWarning.FuncKeyText = "";
            this.lblWarning.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWarning.Location = new System.Drawing.Point(213, 12);
            this.lblWarning.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(173, 19);
            this.lblWarning.TabIndex = 70;
            this.lblWarning.Text = "(尺码或颜色商品不支持暂存)\r\n";
            this.lblWarning.Visible = false;
            // 
            // panelLine6
            // 
            this.panelLine6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine6.Controls.Add(this.ndExprintset_pagenum);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.GotColor = System.Drawing.Color.Transparent;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(527, 12);
            this.panelLine6.LostColor = System.Drawing.Color.Transparent;
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(114, 44);
            this.panelLine6.TabIndex = 69;
            // 
            // ndExprintset_pagenum
            // 
            this.ndExprintset_pagenum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ndExprintset_pagenum.ImeMode = System.Windows.Forms.ImeMode.On;
            this.ndExprintset_pagenum.Location = new System.Drawing.Point(0, 0);
            this.ndExprintset_pagenum.Name = "ndExprintset_pagenum";
            this.ndExprintset_pagenum.OldValue = 0;
            this.ndExprintset_pagenum.Size = new System.Drawing.Size(114, 44);
            this.ndExprintset_pagenum.TabIndex = 0;
            this.ndExprintset_pagenum.Value = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(420, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 20);
            this.label9.TabIndex = 68;
            this.label9.Text = "小票打印份数：";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.Controls.Add(this.dataGridView1);
            this.panelLine2.Controls.Add(this.label2);
            this.panelLine2.Controls.Add(this.panelLine3);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 0);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Padding = new System.Windows.Forms.Padding(1);
            this.panelLine2.Size = new System.Drawing.Size(696, 257);
            this.panelLine2.TabIndex = 66;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridView1.ColumnHeadersHeight = 35;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowId,
            this.itemsubno,
            this.itemName,
            this.insQty,
            this.barCode});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.Color.DodgerBlue;
            this.dataGridView1.Location = new System.Drawing.Point(1, 122);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 50;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.Silver;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridView1.RowTemplate.Height = 30;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(694, 134);
            this.dataGridView1.TabIndex = 2;
            // 
            // rowId
            // 
            this.rowId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rowId.DefaultCellStyle = dataGridViewCellStyle9;
            this.rowId.FillWeight = 206.1856F;
            this.rowId.HeaderText = "行号";
            this.rowId.Name = "rowId";
            this.rowId.ReadOnly = true;
            this.rowId.Width = 50;
            // 
            // itemsubno
            // 
            this.itemsubno.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.itemsubno.DefaultCellStyle = dataGridViewCellStyle10;
            this.itemsubno.FillWeight = 64.60481F;
            this.itemsubno.HeaderText = "货号";
            this.itemsubno.Name = "itemsubno";
            this.itemsubno.ReadOnly = true;
            // 
            // itemName
            // 
            this.itemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.itemName.DefaultCellStyle = dataGridViewCellStyle11;
            this.itemName.FillWeight = 64.60481F;
            this.itemName.HeaderText = "品名";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            // 
            // insQty
            // 
            this.insQty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.insQty.DataPropertyName = "Qty";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.insQty.DefaultCellStyle = dataGridViewCellStyle12;
            this.insQty.FillWeight = 64.60481F;
            this.insQty.HeaderText = "数量";
            this.insQty.Name = "insQty";
            this.insQty.ReadOnly = true;
            // 
            // barCode
            // 
            this.barCode.HeaderText = "条码";
            this.barCode.Name = "barCode";
            this.barCode.ReadOnly = true;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Location = new System.Drawing.Point(1, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(694, 21);
            this.label2.TabIndex = 30;
            this.label2.Text = "已存货商品：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.cbkIsOnlineQuery);
            this.panelLine3.Controls.Add(this.label12);
            this.panelLine3.Controls.Add(this.txtSaleOrder);
            this.panelLine3.Controls.Add(this.label1);
            this.panelLine3.Controls.Add(this.btnIns);
            this.panelLine3.Controls.Add(this.txtVipNo);
            this.panelLine3.Controls.Add(this.btnSearch);
            this.panelLine3.Controls.Add(this.btnGetMaxNo);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.ForeColor = System.Drawing.Color.Transparent;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(1, 1);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Padding = new System.Windows.Forms.Padding(2);
            this.panelLine3.Size = new System.Drawing.Size(694, 100);
            this.panelLine3.TabIndex = 3;
            // 
            // cbkIsOnlineQuery
            // 
            this.cbkIsOnlineQuery.AutoSize = true;
            this.cbkIsOnlineQuery.BackColor = System.Drawing.Color.Transparent;
            this.cbkIsOnlineQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbkIsOnlineQuery.ForeColor = System.Drawing.Color.Black;
            this.cbkIsOnlineQuery.Location = new System.Drawing.Point(22, 5);
            this.cbkIsOnlineQuery.Name = "cbkIsOnlineQuery";
            this.cbkIsOnlineQuery.Size = new System.Drawing.Size(157, 25);
            this.cbkIsOnlineQuery.TabIndex = 64;
            this.cbkIsOnlineQuery.Text = "在线获取商品信息";
            this.cbkIsOnlineQuery.UseVisualStyleBackColor = false;
            this.cbkIsOnlineQuery.CheckedChanged += new System.EventHandler(this.cbkIsOnlineQuery_CheckedChanged);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(18, 36);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 20);
            this.label12.TabIndex = 59;
            this.label12.Text = "原销售小票号码:";
            // 
            // txtSaleOrder
            // 
            this.txtSaleOrder.EnterToTab = false;
            this.txtSaleOrder.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSaleOrder.HintText = "请输入单号";
            this.txtSaleOrder.Location = new System.Drawing.Point(137, 33);
            this.txtSaleOrder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSaleOrder.Name = "txtSaleOrder";
            this.txtSaleOrder.Size = new System.Drawing.Size(161, 25);
            this.txtSaleOrder.TabIndex = 0;
            this.txtSaleOrder.Tag = "1";
            this.txtSaleOrder.TextHeight = 0;
            this.txtSaleOrder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSaleOrder_KeyDown);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(60, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 20);
            this.label1.TabIndex = 60;
            this.label1.Text = "会员卡号:";
            // 
            // btnIns
            // 
            this.btnIns.BorderColor = System.Drawing.Color.Transparent;
            this.btnIns.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnIns.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnIns.ButtonGotColor = System.Drawing.Color.FromArgb(250, 93, 62);
            this.btnIns.ButtonLostColor = System.Drawing.Color.FromArgb(250, 93, 62);
            this.btnIns.ButtonText = "存货(F3)";
            this.btnIns.CornerRadius = 8;
            this.btnIns.EnterColor = System.Drawing.Color.Green;
            this.btnIns.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIns.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnIns.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnIns.Grp = 2;
            this.btnIns.HotKey = "";
            this.btnIns.IsPay = "0";
            this.btnIns.Location = new System.Drawing.Point(589, 11);
            this.btnIns.Name = "btnIns";
            this.btnIns.Size = new System.Drawing.Size(76, 46);
            this.btnIns.TabIndex = 62;
            this.btnIns.TabStop = false;
            this.btnIns.Tag = "";
            this.btnIns.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIns.Click += new System.EventHandler(this.btnIns_Click);
            // 
            // txtVipNo
            // 
            this.txtVipNo.BackColor = System.Drawing.Color.White;
            this.txtVipNo.EnterToTab = false;
            this.txtVipNo.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipNo.HintText = "请输入会员卡号";
            this.txtVipNo.Location = new System.Drawing.Point(137, 68);
            this.txtVipNo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.Size = new System.Drawing.Size(161, 25);
            this.txtVipNo.TabIndex = 1;
            this.txtVipNo.Tag = "2";
            this.txtVipNo.TextHeight = 0;
            this.txtVipNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVipNo_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.BorderColor = System.Drawing.Color.Transparent;
            this.btnSearch.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSearch.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSearch.ButtonGotColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnSearch.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnSearch.ButtonText = "查询(F1)";
            this.btnSearch.CornerRadius = 8;
            this.btnSearch.EnterColor = System.Drawing.Color.Green;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSearch.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSearch.Grp = 2;
            this.btnSearch.HotKey = "";
            this.btnSearch.IsPay = "0";
            this.btnSearch.Location = new System.Drawing.Point(373, 11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(84, 46);
            this.btnSearch.TabIndex = 63;
            this.btnSearch.TabStop = false;
            this.btnSearch.Tag = "";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnGetMaxNo
            // 
            this.btnGetMaxNo.BorderColor = System.Drawing.Color.Transparent;
            this.btnGetMaxNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnGetMaxNo.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnGetMaxNo.ButtonGotColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnGetMaxNo.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnGetMaxNo.ButtonText = "取最近单号(F2)";
            this.btnGetMaxNo.CornerRadius = 8;
            this.btnGetMaxNo.EnterColor = System.Drawing.Color.Green;
            this.btnGetMaxNo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGetMaxNo.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnGetMaxNo.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnGetMaxNo.Grp = 2;
            this.btnGetMaxNo.HotKey = "";
            this.btnGetMaxNo.IsPay = "0";
            this.btnGetMaxNo.Location = new System.Drawing.Point(462, 11);
            this.btnGetMaxNo.Name = "btnGetMaxNo";
            this.btnGetMaxNo.Size = new System.Drawing.Size(122, 46);
            this.btnGetMaxNo.TabIndex = 61;
            this.btnGetMaxNo.TabStop = false;
            this.btnGetMaxNo.Tag = "";
            this.btnGetMaxNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGetMaxNo.Click += new System.EventHandler(this.btnGetMaxNo_Click);
            // 
            // FrmVipStorInsNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(699, 775);
            this.Controls.Add(this.panelLine1);
            this.Name = "FrmVipStorInsNew";
            this.Padding = new System.Windows.Forms.Padding(1, 1, 2, 1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品暂存管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipStorIns_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipStorIns_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipStorIns_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.panelLine1.ResumeLayout(false);
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            this.panelLine6.ResumeLayout(false);
            this.panelLine2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGetMaxNo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowId;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemsubno;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn insQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn barCode;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private System.Windows.Forms.DataGridView dgvDetail;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSearch;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtSaleOrder;
        private System.Windows.Forms.Label label12;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnIns;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtVipNo;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnGetMaxNo;
        private System.Windows.Forms.Label label1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbkIsOnlineQuery;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private MILELOR.Cloud.POS.ControlEx.NumerDownEx ndExprintset_pagenum;
        private System.Windows.Forms.Label label9;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblWarning;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.DataGridViewCheckBoxColumn is_checked;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGoodsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_pack;
        private System.Windows.Forms.DataGridViewTextBoxColumn org_qty;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
    }
}
