namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSoreExchange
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSoreExchange));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblBarcode = new System.Windows.Forms.Label();
            this.txtBarcode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.cmbPayType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.bntkeyQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label8 = new System.Windows.Forms.Label();
            this.txtVipState = new System.Windows.Forms.TextBox();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtVipNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtVipScore = new System.Windows.Forms.TextBox();
            this.txtTotalScore = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtApplyScore = new System.Windows.Forms.TextBox();
            this.dgvGiftlist = new System.Windows.Forms.DataGridView();
            this.label11 = new System.Windows.Forms.Label();
            this.txtaddAmt = new System.Windows.Forms.TextBox();
            this.lblCardState = new System.Windows.Forms.Label();
            this.lblCardTile = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnDW = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtSeach = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.btnOrderVerify = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.chkPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnExchange = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colsoftid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiftId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiftName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coladd_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiftNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBegin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiftNum_2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_qty3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQtys = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.space = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntkeyQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGiftlist)).BeginInit();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOrderVerify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExchange)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.lblBarcode);
            this.panelLine1.Controls.Add(this.txtBarcode);
            this.panelLine1.Controls.Add(this.cmbPayType);
            this.panelLine1.Controls.Add(this.label10);
            this.panelLine1.Controls.Add(this.txtQuery);
            this.panelLine1.Controls.Add(this.bntkeyQuery);
            this.panelLine1.Controls.Add(this.label8);
            this.panelLine1.Controls.Add(this.txtVipState);
            this.panelLine1.Controls.Add(this.btnQuery);
            this.panelLine1.Controls.Add(this.txtVipName);
            this.panelLine1.Controls.Add(this.label9);
            this.panelLine1.Controls.Add(this.txtVipNo);
            this.panelLine1.Controls.Add(this.label3);
            this.panelLine1.Controls.Add(this.label4);
            this.panelLine1.Controls.Add(this.label5);
            this.panelLine1.Controls.Add(this.txtVipScore);
            this.panelLine1.Controls.Add(this.txtTotalScore);
            this.panelLine1.Controls.Add(this.label6);
            this.panelLine1.Controls.Add(this.label2);
            this.panelLine1.Controls.Add(this.label7);
            this.panelLine1.Controls.Add(this.txtApplyScore);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 52);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(656, 199);
            this.panelLine1.TabIndex = 52;
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBarcode.ForeColor = System.Drawing.Color.Black;
            this.lblBarcode.Location = new System.Drawing.Point(372, 168);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(44, 17);
            this.lblBarcode.TabIndex = 69;
            this.lblBarcode.Text = "支付码";
            // 
            // txtBarcode
            // 
            this.txtBarcode.EnterToTab = false;
            this.txtBarcode.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarcode.HintText = null;
            this.txtBarcode.Location = new System.Drawing.Point(422, 162);
            this.txtBarcode.MaxLength = 30;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(195, 26);
            this.txtBarcode.TabIndex = 68;
            this.txtBarcode.TextHeight = 0;
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            // 
            // cmbPayType
            // 
            this.cmbPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayType.FormattingEnabled = true;
            this.cmbPayType.Location = new System.Drawing.Point(98, 165);
            this.cmbPayType.Name = "cmbPayType";
            this.cmbPayType.Size = new System.Drawing.Size(196, 25);
            this.cmbPayType.TabIndex = 66;
            this.cmbPayType.SelectedIndexChanged += new System.EventHandler(this.cmbPayType_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(36, 168);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 17);
            this.label10.TabIndex = 67;
            this.label10.Text = "付款方式";
            // 
            // txtQuery
            // 
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "请输入会员号或手机号";
            this.txtQuery.Location = new System.Drawing.Point(98, 16);
            this.txtQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(196, 29);
            this.txtQuery.TabIndex = 0;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // bntkeyQuery
            // 
            this.bntkeyQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bntkeyQuery.BackgroundImage")));
            this.bntkeyQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bntkeyQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.bntkeyQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntkeyQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.按下在凹陷外图片;
            this.bntkeyQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.bntkeyQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.bntkeyQuery.ButtonText = "";
            this.bntkeyQuery.CardNo = null;
            this.bntkeyQuery.CornerRadius = 8;
            this.bntkeyQuery.EnterColor = System.Drawing.Color.Green;
            this.bntkeyQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntkeyQuery.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntkeyQuery.Grp = 2;
            this.bntkeyQuery.HotKey = "";
            this.bntkeyQuery.IsPay = "0";
            this.bntkeyQuery.Location = new System.Drawing.Point(304, 14);
            this.bntkeyQuery.Name = "bntkeyQuery";
            this.bntkeyQuery.Size = new System.Drawing.Size(62, 33);
            this.bntkeyQuery.TabIndex = 55;
            this.bntkeyQuery.TabStop = false;
            this.bntkeyQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntkeyQuery.Click += new System.EventHandler(this.bntkeyQuery_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(384, 130);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 17);
            this.label8.TabIndex = 52;
            this.label8.Text = "状态";
            // 
            // txtVipState
            // 
            this.txtVipState.Location = new System.Drawing.Point(421, 127);
            this.txtVipState.Name = "txtVipState";
            this.txtVipState.ReadOnly = true;
            this.txtVipState.Size = new System.Drawing.Size(196, 23);
            this.txtVipState.TabIndex = 53;
            this.txtVipState.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.按下在凹陷外图片;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnQuery.ButtonText = "查询[F10]";
            this.btnQuery.CardNo = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(422, 12);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(110, 37);
            this.btnQuery.TabIndex = 49;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "取消(Esc)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtVipName
            // 
            this.txtVipName.Location = new System.Drawing.Point(421, 59);
            this.txtVipName.Name = "txtVipName";
            this.txtVipName.ReadOnly = true;
            this.txtVipName.Size = new System.Drawing.Size(196, 23);
            this.txtVipName.TabIndex = 51;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(542, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(81, 21);
            this.label9.TabIndex = 54;
            this.label9.Text = "F2：编辑 ";
            this.label9.Visible = false;
            // 
            // txtVipNo
            // 
            this.txtVipNo.Location = new System.Drawing.Point(98, 59);
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.ReadOnly = true;
            this.txtVipNo.Size = new System.Drawing.Size(196, 23);
            this.txtVipNo.TabIndex = 51;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(51, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 17);
            this.label3.TabIndex = 50;
            this.label3.Text = "会员号";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(384, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 17);
            this.label4.TabIndex = 50;
            this.label4.Text = "姓名";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(3, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 17);
            this.label5.TabIndex = 50;
            this.label5.Text = "会员累计消费额";
            // 
            // txtVipScore
            // 
            this.txtVipScore.Location = new System.Drawing.Point(421, 93);
            this.txtVipScore.Name = "txtVipScore";
            this.txtVipScore.ReadOnly = true;
            this.txtVipScore.Size = new System.Drawing.Size(196, 23);
            this.txtVipScore.TabIndex = 51;
            this.txtVipScore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalScore
            // 
            this.txtTotalScore.Location = new System.Drawing.Point(98, 93);
            this.txtTotalScore.Name = "txtTotalScore";
            this.txtTotalScore.ReadOnly = true;
            this.txtTotalScore.Size = new System.Drawing.Size(196, 23);
            this.txtTotalScore.TabIndex = 51;
            this.txtTotalScore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(360, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 17);
            this.label6.TabIndex = 50;
            this.label6.Text = "可用积分";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(44, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 20);
            this.label2.TabIndex = 9;
            this.label2.Text = "会员号";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(15, 130);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 17);
            this.label7.TabIndex = 50;
            this.label7.Text = "本次使用积分";
            // 
            // txtApplyScore
            // 
            this.txtApplyScore.Location = new System.Drawing.Point(98, 127);
            this.txtApplyScore.Name = "txtApplyScore";
            this.txtApplyScore.ReadOnly = true;
            this.txtApplyScore.Size = new System.Drawing.Size(196, 23);
            this.txtApplyScore.TabIndex = 51;
            this.txtApplyScore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dgvGiftlist
            // 
            this.dgvGiftlist.AllowUserToAddRows = false;
            this.dgvGiftlist.AllowUserToDeleteRows = false;
            this.dgvGiftlist.AllowUserToResizeColumns = false;
            this.dgvGiftlist.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.dgvGiftlist.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGiftlist.BackgroundColor = System.Drawing.Color.White;
            this.dgvGiftlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGiftlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGiftlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGiftlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvGiftlist.ColumnHeadersHeight = 35;
            this.dgvGiftlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colsoftid,
            this.colGiftId,
            this.colGiftName,
            this.coladd_amt,
            this.colGiftNum,
            this.colVipScore,
            this.colBegin,
            this.colEnd,
            this.colGiftNum_2,
            this.col_qty3,
            this.ColQtys,
            this.space});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGiftlist.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvGiftlist.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.dgvGiftlist.EnableHeadersVisualStyles = false;
            this.dgvGiftlist.Location = new System.Drawing.Point(3, 318);
            this.dgvGiftlist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvGiftlist.MultiSelect = false;
            this.dgvGiftlist.Name = "dgvGiftlist";
            this.dgvGiftlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvGiftlist.RowHeadersVisible = false;
            this.dgvGiftlist.RowHeadersWidth = 50;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            this.dgvGiftlist.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvGiftlist.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvGiftlist.RowTemplate.Height = 30;
            this.dgvGiftlist.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvGiftlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGiftlist.Size = new System.Drawing.Size(650, 260);
            this.dgvGiftlist.TabIndex = 51;
            this.dgvGiftlist.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGiftlist_CellContentClick);
            this.dgvGiftlist.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGiftlist_CellEndEdit);
            this.dgvGiftlist.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGiftlist_CellValueChanged);
            this.dgvGiftlist.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvGiftlist_DataError);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(15, 281);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 17);
            this.label11.TabIndex = 59;
            this.label11.Text = "本次另加金额";
            // 
            // txtaddAmt
            // 
            this.txtaddAmt.Location = new System.Drawing.Point(98, 278);
            this.txtaddAmt.Name = "txtaddAmt";
            this.txtaddAmt.ReadOnly = true;
            this.txtaddAmt.Size = new System.Drawing.Size(67, 23);
            this.txtaddAmt.TabIndex = 60;
            this.txtaddAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCardState
            // 
            this.lblCardState.AutoSize = true;
            this.lblCardState.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardState.ForeColor = System.Drawing.Color.Black;
            this.lblCardState.Location = new System.Drawing.Point(587, 9);
            this.lblCardState.Name = "lblCardState";
            this.lblCardState.Size = new System.Drawing.Size(38, 16);
            this.lblCardState.TabIndex = 58;
            this.lblCardState.Text = "未连接";
            this.lblCardState.Visible = false;
            // 
            // lblCardTile
            // 
            this.lblCardTile.AutoSize = true;
            this.lblCardTile.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardTile.ForeColor = System.Drawing.Color.Black;
            this.lblCardTile.Location = new System.Drawing.Point(522, 9);
            this.lblCardTile.Name = "lblCardTile";
            this.lblCardTile.Size = new System.Drawing.Size(68, 16);
            this.lblCardTile.TabIndex = 57;
            this.lblCardTile.Text = "读卡器状态：";
            this.lblCardTile.Visible = false;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(171, 278);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(93, 20);
            this.label24.TabIndex = 56;
            this.label24.Text = "是否打印小票";
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(656, 52);
            this.label1.TabIndex = 8;
            this.label1.Text = "积分兑换";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLine2
            // 
            this.panelLine2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.btnDW);
            this.panelLine2.Controls.Add(this.txtSeach);
            this.panelLine2.Controls.Add(this.label12);
            this.panelLine2.Controls.Add(this.btnOrderVerify);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 248);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(656, 394);
            this.panelLine2.TabIndex = 61;
            // 
            // btnDW
            // 
            this.btnDW.BorderColor = System.Drawing.Color.Transparent;
            this.btnDW.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDW.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.按下在凹陷外图片;
            this.btnDW.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnDW.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnDW.ButtonText = "定位[F11]";
            this.btnDW.CardNo = null;
            this.btnDW.CornerRadius = 8;
            this.btnDW.EnterColor = System.Drawing.Color.Green;
            this.btnDW.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDW.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDW.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDW.Grp = 2;
            this.btnDW.HotKey = "";
            this.btnDW.IsPay = "0";
            this.btnDW.Location = new System.Drawing.Point(283, 346);
            this.btnDW.Name = "btnDW";
            this.btnDW.Size = new System.Drawing.Size(110, 37);
            this.btnDW.TabIndex = 63;
            this.btnDW.TabStop = false;
            this.btnDW.Text = "取消(Esc)";
            this.btnDW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDW.Click += new System.EventHandler(this.btnDW_Click);
            // 
            // txtSeach
            // 
            this.txtSeach.EnterToTab = false;
            this.txtSeach.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSeach.HintText = "请输入名称/条码/货号";
            this.txtSeach.Location = new System.Drawing.Point(73, 350);
            this.txtSeach.Name = "txtSeach";
            this.txtSeach.Size = new System.Drawing.Size(201, 26);
            this.txtSeach.TabIndex = 62;
            this.txtSeach.TextHeight = 0;
            this.txtSeach.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSeach_KeyDown);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(23, 355);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(44, 17);
            this.label12.TabIndex = 61;
            this.label12.Text = "搜索：";
            // 
            // btnOrderVerify
            // 
            this.btnOrderVerify.BorderColor = System.Drawing.Color.Transparent;
            this.btnOrderVerify.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOrderVerify.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.按下在凹陷外图片;
            this.btnOrderVerify.ButtonGotColor = System.Drawing.Color.Green;
            this.btnOrderVerify.ButtonLostColor = System.Drawing.Color.Green;
            this.btnOrderVerify.ButtonText = "订单核销[F6]";
            this.btnOrderVerify.CardNo = null;
            this.btnOrderVerify.CornerRadius = 8;
            this.btnOrderVerify.EnterColor = System.Drawing.Color.Green;
            this.btnOrderVerify.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderVerify.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOrderVerify.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderVerify.Grp = 2;
            this.btnOrderVerify.HotKey = "";
            this.btnOrderVerify.IsPay = "0";
            this.btnOrderVerify.Location = new System.Drawing.Point(450, 15);
            this.btnOrderVerify.Name = "btnOrderVerify";
            this.btnOrderVerify.Size = new System.Drawing.Size(87, 48);
            this.btnOrderVerify.TabIndex = 54;
            this.btnOrderVerify.TabStop = false;
            this.btnOrderVerify.Text = "保存(F10)";
            this.btnOrderVerify.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOrderVerify.Click += new System.EventHandler(this.btnOrderVerify_Click);
            // 
            // chkPrint
            // 
            this.chkPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPrint.BackgroundImage")));
            this.chkPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPrint.Checked = true;
            this.chkPrint.Location = new System.Drawing.Point(270, 272);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.sGotText = "是";
            this.chkPrint.Size = new System.Drawing.Size(72, 31);
            this.chkPrint.sLostText = "     否";
            this.chkPrint.TabIndex = 55;
            this.chkPrint.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.按下在凹陷外图片;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnCancel.ButtonText = "取消[Esc]";
            this.btnCancel.CardNo = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(546, 263);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 48);
            this.btnCancel.TabIndex = 53;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "保存(F10)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExchange
            // 
            this.btnExchange.BorderColor = System.Drawing.Color.Transparent;
            this.btnExchange.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnExchange.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.按下在凹陷外图片;
            this.btnExchange.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnExchange.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnExchange.ButtonText = "兑换[F5]";
            this.btnExchange.CardNo = null;
            this.btnExchange.CornerRadius = 8;
            this.btnExchange.Enabled = false;
            this.btnExchange.EnterColor = System.Drawing.Color.Green;
            this.btnExchange.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExchange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnExchange.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExchange.Grp = 2;
            this.btnExchange.HotKey = "";
            this.btnExchange.IsPay = "0";
            this.btnExchange.Location = new System.Drawing.Point(354, 263);
            this.btnExchange.Name = "btnExchange";
            this.btnExchange.Size = new System.Drawing.Size(87, 48);
            this.btnExchange.TabIndex = 50;
            this.btnExchange.TabStop = false;
            this.btnExchange.Text = "取消(Esc)";
            this.btnExchange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExchange.Click += new System.EventHandler(this.btnExchange_Click);
            // 
            // colCheck
            // 
            this.colCheck.CellTemplate = new MILELOR.Cloud.POS.ControlEx.CheckBoxCellEx();
            this.colCheck.DataPropertyName = "check";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.NullValue = false;
            this.colCheck.DefaultCellStyle = dataGridViewCellStyle1;
            this.colCheck.FalseValue = "0";
            this.colCheck.HeaderText = "选择";
            this.colCheck.Name = "colCheck";
            this.colCheck.TrueValue = "1";
            this.colCheck.Width = 50;
            // 
            // colsoftid
            // 
            this.colsoftid.DataPropertyName = "softid";
            this.colsoftid.HeaderText = "softid";
            this.colsoftid.Name = "colsoftid";
            this.colsoftid.Visible = false;
            // 
            // colGiftId
            // 
            this.colGiftId.DataPropertyName = "item_id";
            this.colGiftId.HeaderText = "礼品编码";
            this.colGiftId.Name = "colGiftId";
            this.colGiftId.ReadOnly = true;
            this.colGiftId.Visible = false;
            // 
            // colGiftName
            // 
            this.colGiftName.DataPropertyName = "item_name";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colGiftName.DefaultCellStyle = dataGridViewCellStyle15;
            this.colGiftName.HeaderText = "礼品名称";
            this.colGiftName.Name = "colGiftName";
            this.colGiftName.ReadOnly = true;
            this.colGiftName.Width = 150;
            // 
            // coladd_amt
            // 
            this.coladd_amt.DataPropertyName = "add_amt";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.coladd_amt.DefaultCellStyle = dataGridViewCellStyle16;
            this.coladd_amt.HeaderText = "另加金额";
            this.coladd_amt.Name = "coladd_amt";
            this.coladd_amt.ReadOnly = true;
            this.coladd_amt.Width = 80;
            // 
            // colGiftNum
            // 
            this.colGiftNum.DataPropertyName = "qty";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colGiftNum.DefaultCellStyle = dataGridViewCellStyle17;
            this.colGiftNum.HeaderText = "兑换数量";
            this.colGiftNum.Name = "colGiftNum";
            this.colGiftNum.ToolTipText = "双击修改数量";
            this.colGiftNum.Width = 80;
            // 
            // colVipScore
            // 
            this.colVipScore.DataPropertyName = "num";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colVipScore.DefaultCellStyle = dataGridViewCellStyle10;
            this.colVipScore.HeaderText = "需要积分";
            this.colVipScore.Name = "colVipScore";
            this.colVipScore.ReadOnly = true;
            this.colVipScore.Width = 80;
            // 
            // colBegin
            // 
            this.colBegin.DataPropertyName = "date_start";
            this.colBegin.HeaderText = "开始时间";
            this.colBegin.Name = "colBegin";
            this.colBegin.ReadOnly = true;
            this.colBegin.Width = 90;
            // 
            // colEnd
            // 
            this.colEnd.DataPropertyName = "date_end";
            this.colEnd.HeaderText = "结束时间";
            this.colEnd.Name = "colEnd";
            this.colEnd.ReadOnly = true;
            this.colEnd.Width = 90;
            // 
            // colGiftNum_2
            // 
            this.colGiftNum_2.DataPropertyName = "qty2";
            this.colGiftNum_2.HeaderText = "兑换数量_冻结";
            this.colGiftNum_2.Name = "colGiftNum_2";
            this.colGiftNum_2.ReadOnly = true;
            this.colGiftNum_2.Visible = false;
            // 
            // col_qty3
            // 
            this.col_qty3.HeaderText = "qty3";
            this.col_qty3.Name = "col_qty3";
            this.col_qty3.Visible = false;
            // 
            // ColQtys
            // 
            this.ColQtys.HeaderText = "颜色尺码集合";
            this.ColQtys.Name = "ColQtys";
            this.ColQtys.Visible = false;
            // 
            // space
            // 
            this.space.HeaderText = " ";
            this.space.Name = "space";
            // 
            // FrmSoreExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(656, 642);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.dgvGiftlist);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtaddAmt);
            this.Controls.Add(this.lblCardState);
            this.Controls.Add(this.lblCardTile);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.chkPrint);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExchange);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelLine2);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "FrmSoreExchange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSoreExchange";
            this.TopMost = false;
            this.Load += new System.EventHandler(this.FrmSoreExchange_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSoreExchange_KeyDown);
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntkeyQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGiftlist)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOrderVerify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExchange)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        private ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ControlEx.Bntex btnQuery;
        private ControlEx.Bntex btnExchange;
        private System.Windows.Forms.TextBox txtVipName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtVipNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtVipScore;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtApplyScore;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtTotalScore;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dgvGiftlist;
        private ControlEx.Bntex btnCancel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtVipState;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label24;
        private ControlEx.CheckBoxEx chkPrint;
        private System.Windows.Forms.Label lblCardState;
        private System.Windows.Forms.Label lblCardTile;
        private System.Windows.Forms.Timer timer1;
        private ControlEx.Bntex bntkeyQuery;
        private ControlEx.TextBoxEx txtQuery;
        private System.Windows.Forms.ComboBox cmbPayType;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblBarcode;
        private ControlEx.TextBoxEx txtBarcode;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtaddAmt;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colsoftid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGiftId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGiftName;
        private System.Windows.Forms.DataGridViewTextBoxColumn coladd_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGiftNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipScore;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBegin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGiftNum_2;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_qty3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQtys;
        private System.Windows.Forms.DataGridViewTextBoxColumn space;
        private ControlEx.PanelLine panelLine2;
        private ControlEx.Bntex btnOrderVerify;
        private ControlEx.TextBoxEx txtSeach;
        private System.Windows.Forms.Label label12;
        private ControlEx.Bntex btnDW;
    }
}
