namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmTKAdd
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTKAdd));
            this.cmbVipTK = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dgvPayDetail = new System.Windows.Forms.DataGridView();
            this.colFlowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colpaywayname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colpaywayid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colpaymemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTKDetail = new System.Windows.Forms.DataGridView();
            this.cFlowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCKName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCKNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cGiveNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCKType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtTKNum = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.btnKeyNum = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnKeyPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label11 = new System.Windows.Forms.Label();
            this.txtPay = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtPaidAmt = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.cmbPayType = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtTotalAmt = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.btnKeyRemark = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label12 = new System.Windows.Forms.Label();
            this.txtRemark = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.pnlVipInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.lblIntegral = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSpareAmt = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMobile = new System.Windows.Forms.Label();
            this.lblVipNo = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblVipType = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.btnCKTypeMore = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtGiveIntegral = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlPay = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlBarcode = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblBarcode = new System.Windows.Forms.Label();
            this.txtBarcode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnPayTypeMore = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.tbxOper = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnOper = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblOper = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTKDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKeyNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKeyPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKeyRemark)).BeginInit();
            this.pnlVipInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCKTypeMore)).BeginInit();
            this.panelLine1.SuspendLayout();
            this.pnlPay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).BeginInit();
            this.pnlBarcode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPayTypeMore)).BeginInit();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOper)).BeginInit();
            this.SuspendLayout();
            // 
            // jg
            // 
            this.jg.Size = new System.Drawing.Size(0, 22);
            this.jg.Text = "";
            // 
            // cmbVipTK
            // 
            this.cmbVipTK.FormattingEnabled = true;
            this.cmbVipTK.Location = new System.Drawing.Point(111, 136);
            this.cmbVipTK.Name = "cmbVipTK";
            this.cmbVipTK.Size = new System.Drawing.Size(155, 25);
            this.cmbVipTK.TabIndex = 0;
            this.cmbVipTK.SelectedIndexChanged += new System.EventHandler(this.cmbVipTK_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label3.Location = new System.Drawing.Point(47, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 21);
            this.label3.TabIndex = 13;
            this.label3.Text = "套卡：";
            // 
            // dgvPayDetail
            // 
            this.dgvPayDetail.AllowUserToAddRows = false;
            this.dgvPayDetail.AllowUserToDeleteRows = false;
            this.dgvPayDetail.AllowUserToResizeColumns = false;
            this.dgvPayDetail.AllowUserToResizeRows = false;
            this.dgvPayDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvPayDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPayDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPayDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(238)))), ((int)(((byte)(239)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(101)))), ((int)(((byte)(132)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPayDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPayDetail.ColumnHeadersHeight = 35;
            this.dgvPayDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFlowId,
            this.colpaywayname,
            this.colPayAmt,
            this.colpaywayid,
            this.colpaymemo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPayDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPayDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvPayDetail.EnableHeadersVisualStyles = false;
            this.dgvPayDetail.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.dgvPayDetail.Location = new System.Drawing.Point(0, 1);
            this.dgvPayDetail.MultiSelect = false;
            this.dgvPayDetail.Name = "dgvPayDetail";
            this.dgvPayDetail.ReadOnly = true;
            this.dgvPayDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPayDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPayDetail.RowHeadersWidth = 10;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvPayDetail.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPayDetail.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.dgvPayDetail.RowTemplate.Height = 23;
            this.dgvPayDetail.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvPayDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPayDetail.Size = new System.Drawing.Size(698, 140);
            this.dgvPayDetail.TabIndex = 15;
            // 
            // colFlowId
            // 
            this.colFlowId.DataPropertyName = "flowId";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colFlowId.DefaultCellStyle = dataGridViewCellStyle5;
            this.colFlowId.HeaderText = "序号";
            this.colFlowId.Name = "colFlowId";
            this.colFlowId.ReadOnly = true;
            // 
            // colpaywayname
            // 
            this.colpaywayname.DataPropertyName = "colpaywayname";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colpaywayname.DefaultCellStyle = dataGridViewCellStyle6;
            this.colpaywayname.HeaderText = "付款方式";
            this.colpaywayname.Name = "colpaywayname";
            this.colpaywayname.ReadOnly = true;
            this.colpaywayname.Width = 150;
            // 
            // colPayAmt
            // 
            this.colPayAmt.DataPropertyName = "payAmt";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colPayAmt.DefaultCellStyle = dataGridViewCellStyle7;
            this.colPayAmt.HeaderText = "付款金额";
            this.colPayAmt.Name = "colPayAmt";
            this.colPayAmt.ReadOnly = true;
            this.colPayAmt.Width = 150;
            // 
            // colpaywayid
            // 
            this.colpaywayid.DataPropertyName = "colpaywayid";
            this.colpaywayid.HeaderText = "colpaywayid";
            this.colpaywayid.Name = "colpaywayid";
            this.colpaywayid.ReadOnly = true;
            this.colpaywayid.Visible = false;
            // 
            // colpaymemo
            // 
            this.colpaymemo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colpaymemo.HeaderText = "备注";
            this.colpaymemo.Name = "colpaymemo";
            this.colpaymemo.ReadOnly = true;
            // 
            // dgvTKDetail
            // 
            this.dgvTKDetail.AllowUserToAddRows = false;
            this.dgvTKDetail.AllowUserToDeleteRows = false;
            this.dgvTKDetail.AllowUserToResizeColumns = false;
            this.dgvTKDetail.AllowUserToResizeRows = false;
            this.dgvTKDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvTKDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvTKDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvTKDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(238)))), ((int)(((byte)(239)))));
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(101)))), ((int)(((byte)(132)))));
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTKDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvTKDetail.ColumnHeadersHeight = 35;
            this.dgvTKDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cFlowId,
            this.cCKName,
            this.cCKNum,
            this.cGiveNum,
            this.cCKType});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTKDetail.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvTKDetail.EnableHeadersVisualStyles = false;
            this.dgvTKDetail.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.dgvTKDetail.Location = new System.Drawing.Point(4, 218);
            this.dgvTKDetail.MultiSelect = false;
            this.dgvTKDetail.Name = "dgvTKDetail";
            this.dgvTKDetail.ReadOnly = true;
            this.dgvTKDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTKDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvTKDetail.RowHeadersWidth = 10;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvTKDetail.RowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvTKDetail.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvTKDetail.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.dgvTKDetail.RowTemplate.Height = 23;
            this.dgvTKDetail.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvTKDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTKDetail.Size = new System.Drawing.Size(323, 142);
            this.dgvTKDetail.TabIndex = 16;
            // 
            // cFlowId
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cFlowId.DefaultCellStyle = dataGridViewCellStyle12;
            this.cFlowId.HeaderText = "序号";
            this.cFlowId.Name = "cFlowId";
            this.cFlowId.ReadOnly = true;
            this.cFlowId.Width = 50;
            // 
            // cCKName
            // 
            this.cCKName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cCKName.DefaultCellStyle = dataGridViewCellStyle13;
            this.cCKName.HeaderText = "次卡类型名称";
            this.cCKName.Name = "cCKName";
            this.cCKName.ReadOnly = true;
            // 
            // cCKNum
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cCKNum.DefaultCellStyle = dataGridViewCellStyle14;
            this.cCKNum.HeaderText = "次数";
            this.cCKNum.Name = "cCKNum";
            this.cCKNum.ReadOnly = true;
            this.cCKNum.Width = 80;
            // 
            // cGiveNum
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cGiveNum.DefaultCellStyle = dataGridViewCellStyle15;
            this.cGiveNum.HeaderText = "赠送次数";
            this.cGiveNum.Name = "cGiveNum";
            this.cGiveNum.ReadOnly = true;
            this.cGiveNum.Width = 80;
            // 
            // cCKType
            // 
            this.cCKType.HeaderText = "次卡类型编号";
            this.cCKType.Name = "cCKType";
            this.cCKType.ReadOnly = true;
            this.cCKType.Visible = false;
            this.cCKType.Width = 55;
            // 
            // txtTKNum
            // 
            this.txtTKNum.EnterToTab = false;
            this.txtTKNum.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTKNum.HintText = null;
            this.txtTKNum.Location = new System.Drawing.Point(467, 133);
            this.txtTKNum.MaxLength = 10;
            this.txtTKNum.Name = "txtTKNum";
            this.txtTKNum.Size = new System.Drawing.Size(155, 26);
            this.txtTKNum.TabIndex = 1;
            this.txtTKNum.Text = "1";
            this.txtTKNum.TextHeight = 0;
            this.txtTKNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTKNum_KeyDown);
            this.txtTKNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTKNum_KeyPress);
            this.txtTKNum.MouseLeave += new System.EventHandler(this.txtTKNum_MouseLeave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label6.Location = new System.Drawing.Point(372, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 21);
            this.label6.TabIndex = 17;
            this.label6.Text = "购买套数：";
            // 
            // btnKeyNum
            // 
            this.btnKeyNum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKeyNum.BackgroundImage")));
            this.btnKeyNum.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnKeyNum.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyNum.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnKeyNum.ButtonGotColor = System.Drawing.Color.White;
            this.btnKeyNum.ButtonLostColor = System.Drawing.Color.White;
            this.btnKeyNum.ButtonText = null;
            this.btnKeyNum.CornerRadius = 8;
            this.btnKeyNum.EnterColor = System.Drawing.Color.Green;
            this.btnKeyNum.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKeyNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnKeyNum.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnKeyNum.Grp = 2;
            this.btnKeyNum.HotKey = "";
            this.btnKeyNum.IsPay = "0";
            this.btnKeyNum.Location = new System.Drawing.Point(633, 128);
            this.btnKeyNum.Name = "btnKeyNum";
            this.btnKeyNum.Size = new System.Drawing.Size(47, 36);
            this.btnKeyNum.TabIndex = 94;
            this.btnKeyNum.TabStop = false;
            this.btnKeyNum.Text = "键盘";
            this.btnKeyNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKeyNum.Click += new System.EventHandler(this.btnKeyNum_Click);
            // 
            // btnKeyPay
            // 
            this.btnKeyPay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKeyPay.BackgroundImage")));
            this.btnKeyPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnKeyPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyPay.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnKeyPay.ButtonGotColor = System.Drawing.Color.White;
            this.btnKeyPay.ButtonLostColor = System.Drawing.Color.White;
            this.btnKeyPay.ButtonText = null;
            this.btnKeyPay.CornerRadius = 8;
            this.btnKeyPay.EnterColor = System.Drawing.Color.Green;
            this.btnKeyPay.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKeyPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnKeyPay.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnKeyPay.Grp = 2;
            this.btnKeyPay.HotKey = "";
            this.btnKeyPay.IsPay = "0";
            this.btnKeyPay.Location = new System.Drawing.Point(633, 253);
            this.btnKeyPay.Name = "btnKeyPay";
            this.btnKeyPay.Size = new System.Drawing.Size(47, 36);
            this.btnKeyPay.TabIndex = 104;
            this.btnKeyPay.TabStop = false;
            this.btnKeyPay.Text = "键盘";
            this.btnKeyPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKeyPay.Click += new System.EventHandler(this.btnKeyPay_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label11.Location = new System.Drawing.Point(372, 261);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 21);
            this.label11.TabIndex = 99;
            this.label11.Text = "待付金额：";
            // 
            // txtPay
            // 
            this.txtPay.EnterToTab = false;
            this.txtPay.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPay.HintText = null;
            this.txtPay.Location = new System.Drawing.Point(467, 258);
            this.txtPay.MaxLength = 10;
            this.txtPay.Name = "txtPay";
            this.txtPay.Size = new System.Drawing.Size(155, 26);
            this.txtPay.TabIndex = 4;
            this.txtPay.TextHeight = 0;
            this.txtPay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPay_KeyPress);
            // 
            // txtPaidAmt
            // 
            this.txtPaidAmt.Enabled = false;
            this.txtPaidAmt.EnterToTab = false;
            this.txtPaidAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPaidAmt.HintText = null;
            this.txtPaidAmt.Location = new System.Drawing.Point(467, 215);
            this.txtPaidAmt.MaxLength = 10;
            this.txtPaidAmt.Name = "txtPaidAmt";
            this.txtPaidAmt.ReadOnly = true;
            this.txtPaidAmt.Size = new System.Drawing.Size(155, 26);
            this.txtPaidAmt.TabIndex = 3;
            this.txtPaidAmt.Text = "0.00";
            this.txtPaidAmt.TextHeight = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label10.Location = new System.Drawing.Point(372, 218);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 21);
            this.label10.TabIndex = 98;
            this.label10.Text = "已付金额：";
            // 
            // cmbPayType
            // 
            this.cmbPayType.FormattingEnabled = true;
            this.cmbPayType.Location = new System.Drawing.Point(467, 304);
            this.cmbPayType.Name = "cmbPayType";
            this.cmbPayType.Size = new System.Drawing.Size(155, 25);
            this.cmbPayType.TabIndex = 5;
            this.cmbPayType.SelectedIndexChanged += new System.EventHandler(this.cmbPayType_SelectedIndexChanged);
            this.cmbPayType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbPayType_KeyDown);
            this.cmbPayType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbPayType_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label9.Location = new System.Drawing.Point(372, 306);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 21);
            this.label9.TabIndex = 101;
            this.label9.Text = "付款方式：";
            // 
            // txtTotalAmt
            // 
            this.txtTotalAmt.Enabled = false;
            this.txtTotalAmt.EnterToTab = false;
            this.txtTotalAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTotalAmt.HintText = null;
            this.txtTotalAmt.Location = new System.Drawing.Point(467, 172);
            this.txtTotalAmt.MaxLength = 10;
            this.txtTotalAmt.Name = "txtTotalAmt";
            this.txtTotalAmt.ReadOnly = true;
            this.txtTotalAmt.Size = new System.Drawing.Size(155, 26);
            this.txtTotalAmt.TabIndex = 2;
            this.txtTotalAmt.TextHeight = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label8.Location = new System.Drawing.Point(372, 175);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 21);
            this.label8.TabIndex = 96;
            this.label8.Text = "应付金额：";
            // 
            // btnKeyRemark
            // 
            this.btnKeyRemark.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKeyRemark.BackgroundImage")));
            this.btnKeyRemark.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnKeyRemark.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyRemark.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyRemark.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnKeyRemark.ButtonGotColor = System.Drawing.Color.White;
            this.btnKeyRemark.ButtonLostColor = System.Drawing.Color.White;
            this.btnKeyRemark.ButtonText = null;
            this.btnKeyRemark.CornerRadius = 8;
            this.btnKeyRemark.EnterColor = System.Drawing.Color.Green;
            this.btnKeyRemark.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKeyRemark.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnKeyRemark.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnKeyRemark.Grp = 2;
            this.btnKeyRemark.HotKey = "";
            this.btnKeyRemark.IsPay = "0";
            this.btnKeyRemark.Location = new System.Drawing.Point(280, 413);
            this.btnKeyRemark.Name = "btnKeyRemark";
            this.btnKeyRemark.Size = new System.Drawing.Size(47, 36);
            this.btnKeyRemark.TabIndex = 108;
            this.btnKeyRemark.TabStop = false;
            this.btnKeyRemark.Text = "键盘";
            this.btnKeyRemark.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKeyRemark.Click += new System.EventHandler(this.btnKeyRemark_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label12.Location = new System.Drawing.Point(47, 413);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 21);
            this.label12.TabIndex = 107;
            this.label12.Text = "备注：";
            // 
            // txtRemark
            // 
            this.txtRemark.EnterToTab = false;
            this.txtRemark.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRemark.HintText = null;
            this.txtRemark.Location = new System.Drawing.Point(111, 411);
            this.txtRemark.MaxLength = 100;
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(155, 65);
            this.txtRemark.TabIndex = 7;
            this.txtRemark.TextHeight = 0;
            // 
            // pnlVipInfo
            // 
            this.pnlVipInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.pnlVipInfo.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlVipInfo.Controls.Add(this.label2);
            this.pnlVipInfo.Controls.Add(this.lblIntegral);
            this.pnlVipInfo.Controls.Add(this.label5);
            this.pnlVipInfo.Controls.Add(this.lblSpareAmt);
            this.pnlVipInfo.Controls.Add(this.label1);
            this.pnlVipInfo.Controls.Add(this.lblMobile);
            this.pnlVipInfo.Controls.Add(this.lblVipNo);
            this.pnlVipInfo.Controls.Add(this.label16);
            this.pnlVipInfo.Controls.Add(this.lblVipName);
            this.pnlVipInfo.Controls.Add(this.label17);
            this.pnlVipInfo.Controls.Add(this.lblVipType);
            this.pnlVipInfo.Controls.Add(this.label18);
            this.pnlVipInfo.CornerRadius = 8;
            this.pnlVipInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVipInfo.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlVipInfo.GotColor = System.Drawing.Color.White;
            this.pnlVipInfo.Grp = 1;
            this.pnlVipInfo.Location = new System.Drawing.Point(1, 44);
            this.pnlVipInfo.LostColor = System.Drawing.Color.White;
            this.pnlVipInfo.Name = "pnlVipInfo";
            this.pnlVipInfo.Size = new System.Drawing.Size(698, 76);
            this.pnlVipInfo.TabIndex = 109;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label2.Location = new System.Drawing.Point(14, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "会员编号：";
            // 
            // lblIntegral
            // 
            this.lblIntegral.AutoSize = true;
            this.lblIntegral.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblIntegral.Location = new System.Drawing.Point(632, 43);
            this.lblIntegral.Name = "lblIntegral";
            this.lblIntegral.Size = new System.Drawing.Size(57, 20);
            this.lblIntegral.TabIndex = 104;
            this.lblIntegral.Text = "999999";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label5.Location = new System.Drawing.Point(221, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "会员类型：";
            // 
            // lblSpareAmt
            // 
            this.lblSpareAmt.AutoSize = true;
            this.lblSpareAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblSpareAmt.Location = new System.Drawing.Point(632, 12);
            this.lblSpareAmt.Name = "lblSpareAmt";
            this.lblSpareAmt.Size = new System.Drawing.Size(17, 20);
            this.lblSpareAmt.TabIndex = 102;
            this.lblSpareAmt.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label1.Location = new System.Drawing.Point(221, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "会员姓名：";
            // 
            // lblMobile
            // 
            this.lblMobile.AutoSize = true;
            this.lblMobile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblMobile.Location = new System.Drawing.Point(99, 43);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(97, 20);
            this.lblMobile.TabIndex = 100;
            this.lblMobile.Text = "13800000000";
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblVipNo.Location = new System.Drawing.Point(99, 12);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(49, 20);
            this.lblVipNo.TabIndex = 1;
            this.lblVipNo.Text = "00001";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label16.Location = new System.Drawing.Point(542, 12);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(79, 20);
            this.label16.TabIndex = 101;
            this.label16.Text = "储值余额：";
            // 
            // lblVipName
            // 
            this.lblVipName.AutoSize = true;
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblVipName.Location = new System.Drawing.Point(306, 12);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(149, 20);
            this.lblVipName.TabIndex = 3;
            this.lblVipName.Text = "一折会员有效期一个月";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label17.Location = new System.Drawing.Point(542, 43);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(79, 20);
            this.label17.TabIndex = 103;
            this.label17.Text = "积分余额：";
            // 
            // lblVipType
            // 
            this.lblVipType.AutoSize = true;
            this.lblVipType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblVipType.Location = new System.Drawing.Point(306, 43);
            this.lblVipType.Name = "lblVipType";
            this.lblVipType.Size = new System.Drawing.Size(251, 20);
            this.lblVipType.TabIndex = 5;
            this.lblVipType.Text = "黄金折扣积分卡（9999积白金大王卡）";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label18.Location = new System.Drawing.Point(14, 43);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(79, 20);
            this.label18.TabIndex = 99;
            this.label18.Text = "会员手机：";
            // 
            // btnCKTypeMore
            // 
            this.btnCKTypeMore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCKTypeMore.BorderColor = System.Drawing.Color.Transparent;
            this.btnCKTypeMore.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCKTypeMore.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnCKTypeMore.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(171)))), ((int)(((byte)(135)))));
            this.btnCKTypeMore.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(153)))), ((int)(((byte)(111)))));
            this.btnCKTypeMore.ButtonText = "...";
            this.btnCKTypeMore.CornerRadius = 8;
            this.btnCKTypeMore.EnterColor = System.Drawing.Color.Green;
            this.btnCKTypeMore.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCKTypeMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCKTypeMore.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCKTypeMore.Grp = 2;
            this.btnCKTypeMore.HotKey = "";
            this.btnCKTypeMore.IsPay = "0";
            this.btnCKTypeMore.Location = new System.Drawing.Point(280, 128);
            this.btnCKTypeMore.Name = "btnCKTypeMore";
            this.btnCKTypeMore.Size = new System.Drawing.Size(47, 36);
            this.btnCKTypeMore.TabIndex = 110;
            this.btnCKTypeMore.TabStop = false;
            this.btnCKTypeMore.Text = "键盘";
            this.btnCKTypeMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCKTypeMore.Click += new System.EventHandler(this.btnCKTypeMore_Click);
            // 
            // txtGiveIntegral
            // 
            this.txtGiveIntegral.Enabled = false;
            this.txtGiveIntegral.EnterToTab = false;
            this.txtGiveIntegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiveIntegral.HintText = null;
            this.txtGiveIntegral.Location = new System.Drawing.Point(111, 369);
            this.txtGiveIntegral.MaxLength = 10;
            this.txtGiveIntegral.Name = "txtGiveIntegral";
            this.txtGiveIntegral.ReadOnly = true;
            this.txtGiveIntegral.Size = new System.Drawing.Size(155, 26);
            this.txtGiveIntegral.TabIndex = 6;
            this.txtGiveIntegral.TextHeight = 0;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.label13.Location = new System.Drawing.Point(15, 374);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 21);
            this.label13.TabIndex = 111;
            this.label13.Text = "赠送积分：";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.pnlPay);
            this.panelLine1.Controls.Add(this.pnlBarcode);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(376, 342);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(304, 90);
            this.panelLine1.TabIndex = 113;
            // 
            // pnlPay
            // 
            this.pnlPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPay.Controls.Add(this.btnPay);
            this.pnlPay.CornerRadius = 8;
            this.pnlPay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPay.GotColor = System.Drawing.Color.White;
            this.pnlPay.Grp = 1;
            this.pnlPay.Location = new System.Drawing.Point(0, 44);
            this.pnlPay.LostColor = System.Drawing.Color.White;
            this.pnlPay.Name = "pnlPay";
            this.pnlPay.Size = new System.Drawing.Size(304, 43);
            this.pnlPay.TabIndex = 111;
            // 
            // btnPay
            // 
            this.btnPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(171)))), ((int)(((byte)(135)))));
            this.btnPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(153)))), ((int)(((byte)(111)))));
            this.btnPay.ButtonText = "支付[F5]";
            this.btnPay.CornerRadius = 8;
            this.btnPay.EnterColor = System.Drawing.Color.Green;
            this.btnPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPay.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.Grp = 2;
            this.btnPay.HotKey = "";
            this.btnPay.IsPay = "0";
            this.btnPay.Location = new System.Drawing.Point(91, 5);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(155, 35);
            this.btnPay.TabIndex = 89;
            this.btnPay.TabStop = false;
            this.btnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // pnlBarcode
            // 
            this.pnlBarcode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBarcode.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBarcode.Controls.Add(this.lblBarcode);
            this.pnlBarcode.Controls.Add(this.txtBarcode);
            this.pnlBarcode.CornerRadius = 8;
            this.pnlBarcode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBarcode.GotColor = System.Drawing.Color.White;
            this.pnlBarcode.Grp = 1;
            this.pnlBarcode.Location = new System.Drawing.Point(0, 0);
            this.pnlBarcode.LostColor = System.Drawing.Color.White;
            this.pnlBarcode.Name = "pnlBarcode";
            this.pnlBarcode.Size = new System.Drawing.Size(304, 44);
            this.pnlBarcode.TabIndex = 9;
            this.pnlBarcode.Visible = false;
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBarcode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.lblBarcode.Location = new System.Drawing.Point(11, 12);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(74, 21);
            this.lblBarcode.TabIndex = 0;
            this.lblBarcode.Text = "支付码：";
            // 
            // txtBarcode
            // 
            this.txtBarcode.EnterToTab = false;
            this.txtBarcode.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarcode.HintText = null;
            this.txtBarcode.Location = new System.Drawing.Point(91, 9);
            this.txtBarcode.MaxLength = 20;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(155, 26);
            this.txtBarcode.TabIndex = 0;
            this.txtBarcode.TextHeight = 0;
            // 
            // btnPayTypeMore
            // 
            this.btnPayTypeMore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPayTypeMore.BorderColor = System.Drawing.Color.Transparent;
            this.btnPayTypeMore.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPayTypeMore.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnPayTypeMore.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(171)))), ((int)(((byte)(135)))));
            this.btnPayTypeMore.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(153)))), ((int)(((byte)(111)))));
            this.btnPayTypeMore.ButtonText = "...";
            this.btnPayTypeMore.CornerRadius = 8;
            this.btnPayTypeMore.EnterColor = System.Drawing.Color.Green;
            this.btnPayTypeMore.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPayTypeMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPayTypeMore.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPayTypeMore.Grp = 2;
            this.btnPayTypeMore.HotKey = "";
            this.btnPayTypeMore.IsPay = "0";
            this.btnPayTypeMore.Location = new System.Drawing.Point(633, 298);
            this.btnPayTypeMore.Name = "btnPayTypeMore";
            this.btnPayTypeMore.Size = new System.Drawing.Size(47, 36);
            this.btnPayTypeMore.TabIndex = 114;
            this.btnPayTypeMore.TabStop = false;
            this.btnPayTypeMore.Text = "键盘";
            this.btnPayTypeMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPayTypeMore.Click += new System.EventHandler(this.btnPayTypeMore_Click);
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.Controls.Add(this.dgvPayDetail);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(1, 486);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(698, 141);
            this.panelLine2.TabIndex = 115;
            // 
            // tbxOper
            // 
            this.tbxOper.Enabled = false;
            this.tbxOper.EnterToTab = false;
            this.tbxOper.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxOper.HintText = null;
            this.tbxOper.Location = new System.Drawing.Point(111, 180);
            this.tbxOper.MaxLength = 10;
            this.tbxOper.Name = "tbxOper";
            this.tbxOper.ReadOnly = true;
            this.tbxOper.Size = new System.Drawing.Size(155, 26);
            this.tbxOper.TabIndex = 118;
            this.tbxOper.TextHeight = 0;
            // 
            // btnOper
            // 
            this.btnOper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnOper.BorderColor = System.Drawing.Color.Transparent;
            this.btnOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOper.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)(5));
            this.btnOper.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(171)))), ((int)(((byte)(135)))));
            this.btnOper.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(153)))), ((int)(((byte)(111)))));
            this.btnOper.ButtonText = "...";
            this.btnOper.CornerRadius = 8;
            this.btnOper.EnterColor = System.Drawing.Color.Green;
            this.btnOper.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOper.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOper.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOper.Grp = 2;
            this.btnOper.HotKey = "";
            this.btnOper.IsPay = "0";
            this.btnOper.Location = new System.Drawing.Point(280, 175);
            this.btnOper.Name = "btnOper";
            this.btnOper.Size = new System.Drawing.Size(46, 36);
            this.btnOper.TabIndex = 117;
            this.btnOper.TabStop = false;
            this.btnOper.Text = "键盘";
            this.btnOper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOper.Click += new System.EventHandler(this.btnOper_Click);
            // 
            // lblOper
            // 
            this.lblOper.AutoSize = true;
            this.lblOper.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOper.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.lblOper.Location = new System.Drawing.Point(15, 183);
            this.lblOper.Name = "lblOper";
            this.lblOper.Size = new System.Drawing.Size(90, 21);
            this.lblOper.TabIndex = 116;
            this.lblOper.Text = "销售人员：";
            // 
            // FrmTKAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 628);
            this.Controls.Add(this.tbxOper);
            this.Controls.Add(this.btnOper);
            this.Controls.Add(this.lblOper);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.btnPayTypeMore);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.txtGiveIntegral);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btnCKTypeMore);
            this.Controls.Add(this.pnlVipInfo);
            this.Controls.Add(this.btnKeyRemark);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.btnKeyPay);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtPay);
            this.Controls.Add(this.txtPaidAmt);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmbPayType);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtTotalAmt);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnKeyNum);
            this.Controls.Add(this.txtTKNum);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgvTKDetail);
            this.Controls.Add(this.cmbVipTK);
            this.Controls.Add(this.label3);
            this.Name = "FrmTKAdd";
            this.Text = "套卡购买";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTKAdd_FormClosing);
            this.Load += new System.EventHandler(this.FrmTKAdd_Load);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.cmbVipTK, 0);
            this.Controls.SetChildIndex(this.dgvTKDetail, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.txtTKNum, 0);
            this.Controls.SetChildIndex(this.btnKeyNum, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.txtTotalAmt, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.cmbPayType, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.txtPaidAmt, 0);
            this.Controls.SetChildIndex(this.txtPay, 0);
            this.Controls.SetChildIndex(this.label11, 0);
            this.Controls.SetChildIndex(this.btnKeyPay, 0);
            this.Controls.SetChildIndex(this.txtRemark, 0);
            this.Controls.SetChildIndex(this.label12, 0);
            this.Controls.SetChildIndex(this.btnKeyRemark, 0);
            this.Controls.SetChildIndex(this.pnlVipInfo, 0);
            this.Controls.SetChildIndex(this.btnCKTypeMore, 0);
            this.Controls.SetChildIndex(this.label13, 0);
            this.Controls.SetChildIndex(this.txtGiveIntegral, 0);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.btnPayTypeMore, 0);
            this.Controls.SetChildIndex(this.panelLine2, 0);
            this.Controls.SetChildIndex(this.lblOper, 0);
            this.Controls.SetChildIndex(this.btnOper, 0);
            this.Controls.SetChildIndex(this.tbxOper, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTKDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKeyNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKeyPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKeyRemark)).EndInit();
            this.pnlVipInfo.ResumeLayout(false);
            this.pnlVipInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCKTypeMore)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.pnlPay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).EndInit();
            this.pnlBarcode.ResumeLayout(false);
            this.pnlBarcode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPayTypeMore)).EndInit();
            this.panelLine2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOper)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbVipTK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dgvPayDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFlowId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpaywayname;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpaywayid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpaymemo;
        private System.Windows.Forms.DataGridView dgvTKDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFlowId;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCKName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCKNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn cGiveNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCKType;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtTKNum;
        private System.Windows.Forms.Label label6;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnKeyNum;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnKeyPay;
        private System.Windows.Forms.Label label11;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtPay;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtPaidAmt;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbPayType;
        private System.Windows.Forms.Label label9;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtTotalAmt;
        private System.Windows.Forms.Label label8;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnKeyRemark;
        private System.Windows.Forms.Label label12;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRemark;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlVipInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblIntegral;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblSpareAmt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblVipType;
        private System.Windows.Forms.Label label18;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCKTypeMore;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtGiveIntegral;
        private System.Windows.Forms.Label label13;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlPay;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPay;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBarcode;
        private System.Windows.Forms.Label lblBarcode;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtBarcode;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPayTypeMore;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx tbxOper;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOper;
        private System.Windows.Forms.Label lblOper;
    }
}
