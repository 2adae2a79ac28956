namespace MILELOR.Food.POS
{
    partial class FrmVipQuery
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbIs_Datevalid = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblVipDate = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblmoney = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblIsIntegral = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblVipintegral = new System.Windows.Forms.Label();
            this.lblVipWx = new System.Windows.Forms.Label();
            this.lblVipMail = new System.Windows.Forms.Label();
            this.lblVipMobile = new System.Windows.Forms.Label();
            this.lblVipType = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.lblVipno = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnCloseFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.dgvViplist = new System.Windows.Forms.DataGridView();
            this.colVipNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVipTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtVipName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblIsSpare = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyVipName = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnKeyVipNo = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblCardState = new System.Windows.Forms.Label();
            this.lblCardTile = new System.Windows.Forms.Label();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvViplist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblCardState);
            this.pnlTitle.Controls.Add(this.lblCardTile);
            this.pnlTitle.Size = new System.Drawing.Size(782, 47);
            this.pnlTitle.Controls.SetChildIndex(this.lblCardTile, 0);
            this.pnlTitle.Controls.SetChildIndex(this.lblCardState, 0);
            this.pnlTitle.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlTitle.Controls.SetChildIndex(this.lblTitle, 0);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(746, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "会员查询";
            // 
            // lbIs_Datevalid
            // 
            this.lbIs_Datevalid.AutoSize = true;
            this.lbIs_Datevalid.BackColor = System.Drawing.Color.Transparent;
            this.lbIs_Datevalid.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbIs_Datevalid.ForeColor = System.Drawing.Color.Black;
            this.lbIs_Datevalid.Location = new System.Drawing.Point(611, 102);
            this.lbIs_Datevalid.Name = "lbIs_Datevalid";
            this.lbIs_Datevalid.Size = new System.Drawing.Size(102, 20);
            this.lbIs_Datevalid.TabIndex = 166;
            this.lbIs_Datevalid.Text = "lbIs_Datevalid";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(532, 102);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 20);
            this.label10.TabIndex = 165;
            this.label10.Text = "有 效 期：";
            // 
            // lblVipDate
            // 
            this.lblVipDate.AutoSize = true;
            this.lblVipDate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipDate.ForeColor = System.Drawing.Color.Black;
            this.lblVipDate.Location = new System.Drawing.Point(358, 102);
            this.lblVipDate.Name = "lblVipDate";
            this.lblVipDate.Size = new System.Drawing.Size(80, 20);
            this.lblVipDate.TabIndex = 164;
            this.lblVipDate.Text = "lblVipDate";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(274, 102);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(79, 20);
            this.label13.TabIndex = 163;
            this.label13.Text = "入会时间：";
            // 
            // lblmoney
            // 
            this.lblmoney.AutoSize = true;
            this.lblmoney.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblmoney.ForeColor = System.Drawing.Color.Black;
            this.lblmoney.Location = new System.Drawing.Point(358, 71);
            this.lblmoney.Name = "lblmoney";
            this.lblmoney.Size = new System.Drawing.Size(72, 20);
            this.lblmoney.TabIndex = 161;
            this.lblmoney.Text = "lblmoney";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(274, 71);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(79, 20);
            this.label12.TabIndex = 159;
            this.label12.Text = "会员余额：";
            // 
            // lblIsIntegral
            // 
            this.lblIsIntegral.AutoSize = true;
            this.lblIsIntegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIsIntegral.ForeColor = System.Drawing.Color.Black;
            this.lblIsIntegral.Location = new System.Drawing.Point(119, 41);
            this.lblIsIntegral.Name = "lblIsIntegral";
            this.lblIsIntegral.Size = new System.Drawing.Size(88, 20);
            this.lblIsIntegral.TabIndex = 162;
            this.lblIsIntegral.Text = "lblIsIntegral";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(35, 41);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 20);
            this.label11.TabIndex = 160;
            this.label11.Text = "是否积分：";
            // 
            // lblVipintegral
            // 
            this.lblVipintegral.AutoSize = true;
            this.lblVipintegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipintegral.ForeColor = System.Drawing.Color.Black;
            this.lblVipintegral.Location = new System.Drawing.Point(358, 41);
            this.lblVipintegral.Name = "lblVipintegral";
            this.lblVipintegral.Size = new System.Drawing.Size(100, 20);
            this.lblVipintegral.TabIndex = 158;
            this.lblVipintegral.Text = "lblVipintegral";
            // 
            // lblVipWx
            // 
            this.lblVipWx.AutoSize = true;
            this.lblVipWx.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipWx.ForeColor = System.Drawing.Color.Black;
            this.lblVipWx.Location = new System.Drawing.Point(610, 71);
            this.lblVipWx.Name = "lblVipWx";
            this.lblVipWx.Size = new System.Drawing.Size(69, 20);
            this.lblVipWx.TabIndex = 157;
            this.lblVipWx.Text = "lblVipWx";
            // 
            // lblVipMail
            // 
            this.lblVipMail.AutoSize = true;
            this.lblVipMail.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipMail.ForeColor = System.Drawing.Color.Black;
            this.lblVipMail.Location = new System.Drawing.Point(119, 102);
            this.lblVipMail.Name = "lblVipMail";
            this.lblVipMail.Size = new System.Drawing.Size(78, 20);
            this.lblVipMail.TabIndex = 156;
            this.lblVipMail.Text = "lblVipMail";
            // 
            // lblVipMobile
            // 
            this.lblVipMobile.AutoSize = true;
            this.lblVipMobile.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipMobile.ForeColor = System.Drawing.Color.Black;
            this.lblVipMobile.Location = new System.Drawing.Point(611, 41);
            this.lblVipMobile.Name = "lblVipMobile";
            this.lblVipMobile.Size = new System.Drawing.Size(96, 20);
            this.lblVipMobile.TabIndex = 155;
            this.lblVipMobile.Text = "lblVipMobile";
            // 
            // lblVipType
            // 
            this.lblVipType.AutoSize = true;
            this.lblVipType.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipType.ForeColor = System.Drawing.Color.Black;
            this.lblVipType.Location = new System.Drawing.Point(610, 11);
            this.lblVipType.Name = "lblVipType";
            this.lblVipType.Size = new System.Drawing.Size(80, 20);
            this.lblVipType.TabIndex = 154;
            this.lblVipType.Text = "lblVipType";
            // 
            // lblVipName
            // 
            this.lblVipName.AutoSize = true;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipName.ForeColor = System.Drawing.Color.Black;
            this.lblVipName.Location = new System.Drawing.Point(358, 11);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(88, 20);
            this.lblVipName.TabIndex = 153;
            this.lblVipName.Text = "lblVipName";
            // 
            // lblVipno
            // 
            this.lblVipno.AutoSize = true;
            this.lblVipno.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipno.ForeColor = System.Drawing.Color.Black;
            this.lblVipno.Location = new System.Drawing.Point(119, 11);
            this.lblVipno.Name = "lblVipno";
            this.lblVipno.Size = new System.Drawing.Size(66, 20);
            this.lblVipno.TabIndex = 152;
            this.lblVipno.Text = "lblVipno";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(532, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 20);
            this.label6.TabIndex = 150;
            this.label6.Text = "微 信 号：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(526, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 20);
            this.label3.TabIndex = 151;
            this.label3.Text = "会员类型：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(273, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 20);
            this.label8.TabIndex = 147;
            this.label8.Text = "会员积分：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(35, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 20);
            this.label5.TabIndex = 148;
            this.label5.Text = "会员邮箱：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(526, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 20);
            this.label4.TabIndex = 145;
            this.label4.Text = "手机号码：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(273, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 20);
            this.label7.TabIndex = 149;
            this.label7.Text = "会员名称：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(33, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 20);
            this.label9.TabIndex = 146;
            this.label9.Text = "会员卡号：";
            // 
            // btnCloseFrm
            // 
            this.btnCloseFrm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCloseFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCloseFrm.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCloseFrm.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCloseFrm.ButtonText = "取消[Esc]";
            this.btnCloseFrm.buttonValue = null;
            this.btnCloseFrm.CornerRadius = 8;
            this.btnCloseFrm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCloseFrm.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCloseFrm.Grp = 2;
            this.btnCloseFrm.Location = new System.Drawing.Point(606, 15);
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new System.Drawing.Size(99, 46);
            this.btnCloseFrm.TabIndex = 144;
            this.btnCloseFrm.TabStop = false;
            this.btnCloseFrm.Tag = "";
            this.btnCloseFrm.Text = "00";
            this.btnCloseFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseFrm.UseVisualStyleBackColor = true;
            this.btnCloseFrm.Click += new System.EventHandler(this.btnCloseFrm_Click);
            // 
            // dgvViplist
            // 
            this.dgvViplist.AllowUserToAddRows = false;
            this.dgvViplist.AllowUserToDeleteRows = false;
            this.dgvViplist.AllowUserToResizeRows = false;
            this.dgvViplist.BackgroundColor = System.Drawing.Color.White;
            this.dgvViplist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvViplist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvViplist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvViplist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvViplist.ColumnHeadersHeight = 35;
            this.dgvViplist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colVipNo,
            this.colVipName,
            this.colVipType,
            this.colVipTel});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvViplist.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvViplist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvViplist.EnableHeadersVisualStyles = false;
            this.dgvViplist.Location = new System.Drawing.Point(0, 0);
            this.dgvViplist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvViplist.MultiSelect = false;
            this.dgvViplist.Name = "dgvViplist";
            this.dgvViplist.ReadOnly = true;
            this.dgvViplist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvViplist.RowHeadersVisible = false;
            this.dgvViplist.RowHeadersWidth = 50;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dgvViplist.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvViplist.RowTemplate.Height = 30;
            this.dgvViplist.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvViplist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvViplist.Size = new System.Drawing.Size(782, 294);
            this.dgvViplist.TabIndex = 143;
            this.dgvViplist.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvViplist_RowEnter);
            // 
            // colVipNo
            // 
            this.colVipNo.HeaderText = "会员编号";
            this.colVipNo.Name = "colVipNo";
            this.colVipNo.ReadOnly = true;
            this.colVipNo.Width = 150;
            // 
            // colVipName
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colVipName.DefaultCellStyle = dataGridViewCellStyle4;
            this.colVipName.HeaderText = "会员名称";
            this.colVipName.Name = "colVipName";
            this.colVipName.ReadOnly = true;
            this.colVipName.Width = 200;
            // 
            // colVipType
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colVipType.DefaultCellStyle = dataGridViewCellStyle5;
            this.colVipType.HeaderText = "会员类型";
            this.colVipType.Name = "colVipType";
            this.colVipType.ReadOnly = true;
            this.colVipType.Width = 174;
            // 
            // colVipTel
            // 
            this.colVipTel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colVipTel.DefaultCellStyle = dataGridViewCellStyle6;
            this.colVipTel.HeaderText = "手机号";
            this.colVipTel.Name = "colVipTel";
            this.colVipTel.ReadOnly = true;
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQuery.ButtonText = "查询[F5]";
            this.btnQuery.buttonValue = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnQuery.Grp = 2;
            this.btnQuery.Location = new System.Drawing.Point(479, 15);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(99, 46);
            this.btnQuery.TabIndex = 142;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "落单";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtVipName
            // 
            this.txtVipName.EnterToTab = false;
            this.txtVipName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipName.ForeColor = System.Drawing.Color.Black;
            this.txtVipName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtVipName.Location = new System.Drawing.Point(156, 45);
            this.txtVipName.Name = "txtVipName";
            this.txtVipName.Size = new System.Drawing.Size(214, 29);
            this.txtVipName.StrDescription = "请输入会员名称";
            this.txtVipName.TabIndex = 141;
            // 
            // txtVipNo
            // 
            this.txtVipNo.EnterToTab = false;
            this.txtVipNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipNo.ForeColor = System.Drawing.Color.Black;
            this.txtVipNo.Location = new System.Drawing.Point(155, 8);
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.Size = new System.Drawing.Size(215, 29);
            this.txtVipNo.StrDescription = "请输入会员号或手机号";
            this.txtVipNo.TabIndex = 140;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.Location = new System.Drawing.Point(23, 12);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(129, 21);
            this.labelEx1.TabIndex = 167;
            this.labelEx1.Text = "会员号/手机号：";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.Location = new System.Drawing.Point(78, 48);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(74, 21);
            this.labelEx2.TabIndex = 168;
            this.labelEx2.Text = "会员名：";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Controls.Add(this.lblIsSpare);
            this.panelEx1.Controls.Add(this.label2);
            this.panelEx1.Controls.Add(this.label9);
            this.panelEx1.Controls.Add(this.label7);
            this.panelEx1.Controls.Add(this.label4);
            this.panelEx1.Controls.Add(this.lbIs_Datevalid);
            this.panelEx1.Controls.Add(this.label5);
            this.panelEx1.Controls.Add(this.label10);
            this.panelEx1.Controls.Add(this.label8);
            this.panelEx1.Controls.Add(this.lblVipDate);
            this.panelEx1.Controls.Add(this.label3);
            this.panelEx1.Controls.Add(this.label13);
            this.panelEx1.Controls.Add(this.label6);
            this.panelEx1.Controls.Add(this.lblmoney);
            this.panelEx1.Controls.Add(this.lblVipno);
            this.panelEx1.Controls.Add(this.label12);
            this.panelEx1.Controls.Add(this.lblVipName);
            this.panelEx1.Controls.Add(this.lblIsIntegral);
            this.panelEx1.Controls.Add(this.lblVipType);
            this.panelEx1.Controls.Add(this.label11);
            this.panelEx1.Controls.Add(this.lblVipMobile);
            this.panelEx1.Controls.Add(this.lblVipintegral);
            this.panelEx1.Controls.Add(this.lblVipMail);
            this.panelEx1.Controls.Add(this.lblVipWx);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(2, 423);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(782, 141);
            this.panelEx1.TabIndex = 169;
            // 
            // lblIsSpare
            // 
            this.lblIsSpare.AutoSize = true;
            this.lblIsSpare.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIsSpare.ForeColor = System.Drawing.Color.Black;
            this.lblIsSpare.Location = new System.Drawing.Point(119, 71);
            this.lblIsSpare.Name = "lblIsSpare";
            this.lblIsSpare.Size = new System.Drawing.Size(74, 20);
            this.lblIsSpare.TabIndex = 168;
            this.lblIsSpare.Text = "lblIsSpare";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(35, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 167;
            this.label2.Text = "是否储值：";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.dgvViplist);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(2, 129);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(782, 294);
            this.panelEx2.TabIndex = 170;
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Controls.Add(this.btnKeyVipName);
            this.panelEx3.Controls.Add(this.btnKeyVipNo);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Controls.Add(this.txtVipNo);
            this.panelEx3.Controls.Add(this.txtVipName);
            this.panelEx3.Controls.Add(this.labelEx2);
            this.panelEx3.Controls.Add(this.btnQuery);
            this.panelEx3.Controls.Add(this.btnCloseFrm);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(2, 49);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(782, 80);
            this.panelEx3.TabIndex = 171;
            // 
            // btnKeyVipName
            // 
            this.btnKeyVipName.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipName.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipName.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipName.ButtonText = "";
            this.btnKeyVipName.CornerRadius = 8;
            this.btnKeyVipName.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipName.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipName.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipName.Grp = 1;
            this.btnKeyVipName.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipName.Location = new System.Drawing.Point(376, 40);
            this.btnKeyVipName.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipName.Name = "btnKeyVipName";
            this.btnKeyVipName.Size = new System.Drawing.Size(48, 38);
            this.btnKeyVipName.TabIndex = 170;
            this.btnKeyVipName.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipName.Click += new System.EventHandler(this.btnKeyVipName_Click);
            // 
            // btnKeyVipNo
            // 
            this.btnKeyVipNo.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipNo.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipNo.ButtonText = "";
            this.btnKeyVipNo.CornerRadius = 8;
            this.btnKeyVipNo.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipNo.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipNo.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipNo.Grp = 1;
            this.btnKeyVipNo.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipNo.Location = new System.Drawing.Point(376, 3);
            this.btnKeyVipNo.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipNo.Name = "btnKeyVipNo";
            this.btnKeyVipNo.Size = new System.Drawing.Size(48, 38);
            this.btnKeyVipNo.TabIndex = 169;
            this.btnKeyVipNo.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipNo.Click += new System.EventHandler(this.btnKeyVipNo_Click);
            // 
            // lblCardState
            // 
            this.lblCardState.AutoSize = true;
            this.lblCardState.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardState.ForeColor = System.Drawing.Color.White;
            this.lblCardState.Location = new System.Drawing.Point(580, 15);
            this.lblCardState.Name = "lblCardState";
            this.lblCardState.Size = new System.Drawing.Size(51, 20);
            this.lblCardState.TabIndex = 173;
            this.lblCardState.Text = "未连接";
            this.lblCardState.Visible = false;
            // 
            // lblCardTile
            // 
            this.lblCardTile.AutoSize = true;
            this.lblCardTile.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardTile.ForeColor = System.Drawing.Color.White;
            this.lblCardTile.Location = new System.Drawing.Point(481, 15);
            this.lblCardTile.Name = "lblCardTile";
            this.lblCardTile.Size = new System.Drawing.Size(93, 20);
            this.lblCardTile.TabIndex = 172;
            this.lblCardTile.Text = "读卡器状态：";
            this.lblCardTile.Visible = false;
            // 
            // FrmVipQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(786, 566);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmVipQuery";
            this.Text = "会员查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipQuery_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipQuery_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvViplist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbIs_Datevalid;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblVipDate;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblmoney;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblIsIntegral;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblVipintegral;
        private System.Windows.Forms.Label lblVipWx;
        private System.Windows.Forms.Label lblVipMail;
        private System.Windows.Forms.Label lblVipMobile;
        private System.Windows.Forms.Label lblVipType;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblVipno;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseFrm;
        private System.Windows.Forms.DataGridView dgvViplist;
        private MILELOR.Food.ControlEx.ButtonEx btnQuery;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipName;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipNo;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipName;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipNo;
        private System.Windows.Forms.Label lblIsSpare;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVipTel;
        private System.Windows.Forms.Label lblCardState;
        private System.Windows.Forms.Label lblCardTile;
    }
}
