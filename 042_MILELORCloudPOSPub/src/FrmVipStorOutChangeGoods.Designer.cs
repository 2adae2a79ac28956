namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipStorOutChangeGoods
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
        /// 设计器支持所需的方法
        /// </summary>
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
            this.pnlContent = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvChangeGoods = new System.Windows.Forms.DataGridView();
            this.pnlBottom = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnChangePty = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDelete = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSure = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSearch = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBarCode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.pnlGoddsInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblSalePrc = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblQty = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblItemName = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.lblBarCode = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.labelEx5 = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.labelEx4 = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.labelEx3 = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.colRowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colColorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_totalAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.space = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bi_item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChangeGoods)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangePty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            this.pnlGoddsInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlContent.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlContent.Controls.Add(this.dgvChangeGoods);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.GotColor = System.Drawing.Color.Transparent;
            this.pnlContent.Grp = 1;
            this.pnlContent.Location = new System.Drawing.Point(1, 123);
            this.pnlContent.LostColor = System.Drawing.Color.Transparent;
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(762, 551);
            this.pnlContent.TabIndex = 2;
            // 
            // dgvChangeGoods
            // 
            this.dgvChangeGoods.AllowUserToAddRows = false;
            this.dgvChangeGoods.AllowUserToDeleteRows = false;
            this.dgvChangeGoods.AllowUserToResizeColumns = false;
            this.dgvChangeGoods.AllowUserToResizeRows = false;
            this.dgvChangeGoods.BackgroundColor = System.Drawing.Color.White;
            this.dgvChangeGoods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvChangeGoods.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvChangeGoods.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(238)))), ((int)(((byte)(239)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(101)))), ((int)(((byte)(132)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvChangeGoods.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvChangeGoods.ColumnHeadersHeight = 35;
            this.dgvChangeGoods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRowNo,
            this.colBarCode,
            this.colItemName,
            this.colColorName,
            this.colCmName,
            this.col_price,
            this.colItemQty,
            this.col_totalAmt,
            this.space,
            this.Column1,
            this.bi_item});
            this.dgvChangeGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvChangeGoods.EnableHeadersVisualStyles = false;
            this.dgvChangeGoods.GridColor = System.Drawing.Color.Silver;
            this.dgvChangeGoods.Location = new System.Drawing.Point(0, 0);
            this.dgvChangeGoods.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvChangeGoods.MultiSelect = false;
            this.dgvChangeGoods.Name = "dgvChangeGoods";
            this.dgvChangeGoods.ReadOnly = true;
            this.dgvChangeGoods.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvChangeGoods.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvChangeGoods.RowHeadersVisible = false;
            this.dgvChangeGoods.RowHeadersWidth = 50;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvChangeGoods.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvChangeGoods.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvChangeGoods.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvChangeGoods.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvChangeGoods.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.dgvChangeGoods.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvChangeGoods.RowTemplate.Height = 30;
            this.dgvChangeGoods.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvChangeGoods.Size = new System.Drawing.Size(762, 551);
            this.dgvChangeGoods.TabIndex = 1;
            this.dgvChangeGoods.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvChangeGoods_CellValueChanged);
            this.dgvChangeGoods.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvChangeGoods_KeyDown);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBottom.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlBottom.Controls.Add(this.btnChangePty);
            this.pnlBottom.Controls.Add(this.btnDelete);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnSure);
            this.pnlBottom.Controls.Add(this.btnSearch);
            this.pnlBottom.Controls.Add(this.label3);
            this.pnlBottom.Controls.Add(this.txtBarCode);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.GotColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Grp = 1;
            this.pnlBottom.Location = new System.Drawing.Point(1, 674);
            this.pnlBottom.LostColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(762, 58);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnChangePty
            // 
            this.btnChangePty.BorderColor = System.Drawing.Color.Transparent;
            this.btnChangePty.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnChangePty.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnChangePty.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(182)))), ((int)(((byte)(149)))));
            this.btnChangePty.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(162)))), ((int)(((byte)(130)))));
            this.btnChangePty.ButtonText = "改数量(F2)";
            this.btnChangePty.CornerRadius = 8;
            this.btnChangePty.EnterColor = System.Drawing.Color.Green;
            this.btnChangePty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChangePty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnChangePty.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChangePty.Grp = 2;
            this.btnChangePty.HotKey = "";
            this.btnChangePty.IsPay = "0";
            this.btnChangePty.Location = new System.Drawing.Point(454, 11);
            this.btnChangePty.Name = "btnChangePty";
            this.btnChangePty.Size = new System.Drawing.Size(91, 37);
            this.btnChangePty.TabIndex = 71;
            this.btnChangePty.TabStop = false;
            this.btnChangePty.Tag = "";
            this.btnChangePty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChangePty.Click += new System.EventHandler(this.btnChangePty_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BorderColor = System.Drawing.Color.Transparent;
            this.btnDelete.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelete.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnDelete.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(182)))), ((int)(((byte)(149)))));
            this.btnDelete.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(162)))), ((int)(((byte)(130)))));
            this.btnDelete.ButtonText = "删除(F6)";
            this.btnDelete.CornerRadius = 8;
            this.btnDelete.EnterColor = System.Drawing.Color.Green;
            this.btnDelete.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelete.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.Grp = 2;
            this.btnDelete.HotKey = "";
            this.btnDelete.IsPay = "0";
            this.btnDelete.Location = new System.Drawing.Point(350, 11);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(91, 37);
            this.btnDelete.TabIndex = 70;
            this.btnDelete.TabStop = false;
            this.btnDelete.Tag = "";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(171)))), ((int)(((byte)(135)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(153)))), ((int)(((byte)(111)))));
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(661, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(91, 37);
            this.btnCancel.TabIndex = 69;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSure
            // 
            this.btnSure.BorderColor = System.Drawing.Color.Transparent;
            this.btnSure.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSure.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSure.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(182)))), ((int)(((byte)(149)))));
            this.btnSure.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(162)))), ((int)(((byte)(130)))));
            this.btnSure.ButtonText = "确定(F3)";
            this.btnSure.CornerRadius = 8;
            this.btnSure.EnterColor = System.Drawing.Color.Green;
            this.btnSure.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSure.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.Grp = 2;
            this.btnSure.HotKey = "";
            this.btnSure.IsPay = "0";
            this.btnSure.Location = new System.Drawing.Point(558, 11);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(91, 37);
            this.btnSure.TabIndex = 68;
            this.btnSure.TabStop = false;
            this.btnSure.Tag = "";
            this.btnSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.BorderColor = System.Drawing.Color.Transparent;
            this.btnSearch.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSearch.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSearch.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(162)))), ((int)(((byte)(130)))));
            this.btnSearch.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(162)))), ((int)(((byte)(130)))));
            this.btnSearch.ButtonText = "查找(F1)";
            this.btnSearch.CornerRadius = 8;
            this.btnSearch.EnterColor = System.Drawing.Color.Green;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSearch.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.Grp = 2;
            this.btnSearch.HotKey = "";
            this.btnSearch.IsPay = "0";
            this.btnSearch.Location = new System.Drawing.Point(244, 11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(91, 37);
            this.btnSearch.TabIndex = 64;
            this.btnSearch.TabStop = false;
            this.btnSearch.Tag = "";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.label3.Location = new System.Drawing.Point(24, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "商品：";
            // 
            // txtBarCode
            // 
            this.txtBarCode.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarCode.HintText = "";
            this.txtBarCode.Location = new System.Drawing.Point(77, 17);
            this.txtBarCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(161, 25);
            this.txtBarCode.TabIndex = 0;
            this.txtBarCode.Tag = "3";
            this.txtBarCode.TextHeight = 0;
            this.txtBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarCode_KeyDown);
            // 
            // pnlGoddsInfo
            // 
            this.pnlGoddsInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.pnlGoddsInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlGoddsInfo.Controls.Add(this.groupBox1);
            this.pnlGoddsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGoddsInfo.GotColor = System.Drawing.Color.Transparent;
            this.pnlGoddsInfo.Grp = 1;
            this.pnlGoddsInfo.Location = new System.Drawing.Point(1, 44);
            this.pnlGoddsInfo.LostColor = System.Drawing.Color.Transparent;
            this.pnlGoddsInfo.Name = "pnlGoddsInfo";
            this.pnlGoddsInfo.Size = new System.Drawing.Size(762, 79);
            this.pnlGoddsInfo.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblSalePrc);
            this.groupBox1.Controls.Add(this.lblQty);
            this.groupBox1.Controls.Add(this.lblItemName);
            this.groupBox1.Controls.Add(this.lblBarCode);
            this.groupBox1.Controls.Add(this.labelEx5);
            this.groupBox1.Controls.Add(this.labelEx4);
            this.groupBox1.Controls.Add(this.labelEx3);
            this.groupBox1.Controls.Add(this.labelEx2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(762, 79);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "待换货商品信息";
            // 
            // lblSalePrc
            // 
            this.lblSalePrc.AutoSize = true;
            this.lblSalePrc.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSalePrc.Location = new System.Drawing.Point(421, 52);
            this.lblSalePrc.Name = "lblSalePrc";
            this.lblSalePrc.Size = new System.Drawing.Size(49, 20);
            this.lblSalePrc.TabIndex = 8;
            this.lblSalePrc.Text = "13.33";
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQty.Location = new System.Drawing.Point(421, 19);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(18, 20);
            this.lblQty.TabIndex = 7;
            this.lblQty.Text = "3";
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemName.Location = new System.Drawing.Point(96, 52);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(39, 20);
            this.lblItemName.TabIndex = 6;
            this.lblItemName.Text = "苹果";
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBarCode.Location = new System.Drawing.Point(96, 24);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(54, 20);
            this.lblBarCode.TabIndex = 5;
            this.lblBarCode.Text = "00001";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx5.Location = new System.Drawing.Point(366, 52);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(54, 20);
            this.labelEx5.TabIndex = 4;
            this.labelEx5.Text = "单价：";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx4.Location = new System.Drawing.Point(366, 19);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(54, 20);
            this.labelEx4.TabIndex = 3;
            this.labelEx4.Text = "数量：";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx3.Location = new System.Drawing.Point(20, 52);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(84, 20);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "商品名称：";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(15, 24);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(90, 20);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "货号/条码：";
            // 
            // colRowNo
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colRowNo.DefaultCellStyle = dataGridViewCellStyle4;
            this.colRowNo.Frozen = true;
            this.colRowNo.HeaderText = "行号";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.ReadOnly = true;
            this.colRowNo.Width = 45;
            // 
            // colBarCode
            // 
            this.colBarCode.DataPropertyName = "item_subno";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colBarCode.DefaultCellStyle = dataGridViewCellStyle5;
            this.colBarCode.Frozen = true;
            this.colBarCode.HeaderText = "货号/条码";
            this.colBarCode.Name = "colBarCode";
            this.colBarCode.ReadOnly = true;
            this.colBarCode.Width = 120;
            // 
            // colItemName
            // 
            this.colItemName.DataPropertyName = "item_name";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colItemName.DefaultCellStyle = dataGridViewCellStyle6;
            this.colItemName.Frozen = true;
            this.colItemName.HeaderText = "商品名称";
            this.colItemName.Name = "colItemName";
            this.colItemName.ReadOnly = true;
            this.colItemName.Width = 120;
            // 
            // colColorName
            // 
            this.colColorName.Frozen = true;
            this.colColorName.HeaderText = "颜色";
            this.colColorName.Name = "colColorName";
            this.colColorName.ReadOnly = true;
            // 
            // colCmName
            // 
            this.colCmName.Frozen = true;
            this.colCmName.HeaderText = "尺码";
            this.colCmName.Name = "colCmName";
            this.colCmName.ReadOnly = true;
            // 
            // col_price
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.col_price.DefaultCellStyle = dataGridViewCellStyle7;
            this.col_price.Frozen = true;
            this.col_price.HeaderText = "单价";
            this.col_price.Name = "col_price";
            this.col_price.ReadOnly = true;
            this.col_price.Width = 80;
            // 
            // colItemQty
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colItemQty.DefaultCellStyle = dataGridViewCellStyle8;
            this.colItemQty.Frozen = true;
            this.colItemQty.HeaderText = "数量";
            this.colItemQty.Name = "colItemQty";
            this.colItemQty.ReadOnly = true;
            this.colItemQty.Width = 80;
            // 
            // col_totalAmt
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.col_totalAmt.DefaultCellStyle = dataGridViewCellStyle9;
            this.col_totalAmt.Frozen = true;
            this.col_totalAmt.HeaderText = "小计";
            this.col_totalAmt.Name = "col_totalAmt";
            this.col_totalAmt.ReadOnly = true;
            this.col_totalAmt.Width = 90;
            // 
            // space
            // 
            this.space.Frozen = true;
            this.space.HeaderText = " ";
            this.space.Name = "space";
            this.space.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // bi_item
            // 
            this.bi_item.Frozen = true;
            this.bi_item.HeaderText = "bi_item";
            this.bi_item.Name = "bi_item";
            this.bi_item.ReadOnly = true;
            this.bi_item.Visible = false;
            // 
            // FrmVipStorOutChangeGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 733);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlGoddsInfo);
            this.Controls.Add(this.pnlBottom);
            this.Name = "FrmVipStorOutChangeGoods";
            this.Text = "请输入要换购的商品(只允许换购同价位商品)";
            this.Load += new System.EventHandler(this.FrmVipStorOutChangeGoods_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipStorOutChangeGoods_KeyDown);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.pnlGoddsInfo, 0);
            this.Controls.SetChildIndex(this.pnlContent, 0);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvChangeGoods)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangePty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            this.pnlGoddsInfo.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlContent;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBottom;
        private System.Windows.Forms.Label label3;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtBarCode;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSearch;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSure;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDelete;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlGoddsInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblSalePrc;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblQty;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblItemName;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblBarCode;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx5;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx4;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx3;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        private System.Windows.Forms.DataGridView dgvChangeGoods;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnChangePty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colColorName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_totalAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn space;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn bi_item;
    }
}
