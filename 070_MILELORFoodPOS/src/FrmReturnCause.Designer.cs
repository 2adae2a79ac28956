namespace MILELOR.Food.POS
{
    partial class FrmReturnCause
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReturnCause));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblZS = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblMsg = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.chkCancle = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.txtNum = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.dgvReturnCause = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.col_code_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.softid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.is_system = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bizType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPageIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPageSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlNumKey = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonEx15 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx12 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexEse = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.trmNum = new System.Windows.Forms.Timer(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReturnCause)).BeginInit();
            this.pnlNumKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexOk)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(498, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(462, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lblZS);
            this.panelEx1.Controls.Add(this.lblMsg);
            this.panelEx1.Controls.Add(this.chkCancle);
            this.panelEx1.Controls.Add(this.txtNum);
            this.panelEx1.Controls.Add(this.dgvReturnCause);
            this.panelEx1.Controls.Add(this.pnlNumKey);
            this.panelEx1.Controls.Add(this.btnexEse);
            this.panelEx1.Controls.Add(this.btnexOk);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(498, 413);
            this.panelEx1.TabIndex = 2;
            // 
            // lblZS
            // 
            this.lblZS.AutoSize = true;
            this.lblZS.BackColor = System.Drawing.Color.Transparent;
            this.lblZS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblZS.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblZS.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblZS.ForeColor = System.Drawing.Color.Red;
            this.lblZS.Location = new System.Drawing.Point(8, 372);
            this.lblZS.Name = "lblZS";
            this.lblZS.Size = new System.Drawing.Size(250, 21);
            this.lblZS.TabIndex = 99;
            this.lblZS.Text = "注：赠送数量不可修改，全部赠送";
            this.lblZS.Visible = false;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Location = new System.Drawing.Point(19, 378);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 20);
            this.lblMsg.TabIndex = 98;
            this.lblMsg.Visible = false;
            // 
            // chkCancle
            // 
            this.chkCancle.AutoSize = true;
            this.chkCancle.BackColor = System.Drawing.Color.Transparent;
            this.chkCancle.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkCancle.Location = new System.Drawing.Point(270, 16);
            this.chkCancle.Name = "chkCancle";
            this.chkCancle.Size = new System.Drawing.Size(93, 25);
            this.chkCancle.TabIndex = 97;
            this.chkCancle.Text = "取消赠送";
            this.chkCancle.UseVisualStyleBackColor = false;
            this.chkCancle.Visible = false;
            this.chkCancle.CheckedChanged += new System.EventHandler(this.chkCancle_CheckedChanged);
            // 
            // txtNum
            // 
            this.txtNum.EnterToTab = false;
            this.txtNum.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNum.Location = new System.Drawing.Point(370, 13);
            this.txtNum.Multiline = true;
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(115, 31);
            this.txtNum.TabIndex = 2;
            this.txtNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNum.TextChanged += new System.EventHandler(this.txtNum_TextChanged);
            // 
            // dgvReturnCause
            // 
            this.dgvReturnCause.AddToolMenuStript = false;
            this.dgvReturnCause.AllowUserToAddRows = false;
            this.dgvReturnCause.AllowUserToDeleteRows = false;
            this.dgvReturnCause.AllowUserToResizeColumns = false;
            this.dgvReturnCause.AllowUserToResizeRows = false;
            this.dgvReturnCause.BackgroundColor = System.Drawing.Color.White;
            this.dgvReturnCause.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvReturnCause.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvReturnCause.ColumnHeadersVisible = false;
            this.dgvReturnCause.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_code_value,
            this.softid,
            this.code_type,
            this.code_no,
            this.is_system,
            this.bizType,
            this.iPageIndex,
            this.iPageSize,
            this.isNew});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReturnCause.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvReturnCause.DoubleRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvReturnCause.EnableHeadersVisualStyles = false;
            this.dgvReturnCause.EnterNextRowColumn = null;
            this.dgvReturnCause.JumpColumns = null;
            this.dgvReturnCause.Location = new System.Drawing.Point(12, 10);
            this.dgvReturnCause.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvReturnCause.MergeRowNames")));
            this.dgvReturnCause.MultiSelect = false;
            this.dgvReturnCause.Name = "dgvReturnCause";
            this.dgvReturnCause.ReadOnly = true;
            this.dgvReturnCause.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.dgvReturnCause.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvReturnCause.RowTemplate.Height = 40;
            this.dgvReturnCause.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReturnCause.ShowButtonColumns = null;
            this.dgvReturnCause.SingleRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvReturnCause.Size = new System.Drawing.Size(236, 349);
            this.dgvReturnCause.SummaryColumns = null;
            this.dgvReturnCause.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvReturnCause.SummaryHeaderBold = false;
            this.dgvReturnCause.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvReturnCause.SummaryHeaderText = null;
            this.dgvReturnCause.SummaryRowBackColor = System.Drawing.SystemColors.ControlDark;
            this.dgvReturnCause.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvReturnCause.SummaryRowVisible = true;
            this.dgvReturnCause.TabIndex = 96;
            // 
            // col_code_value
            // 
            this.col_code_value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_code_value.DataPropertyName = "code_value";
            this.col_code_value.HeaderText = "退菜原因";
            this.col_code_value.Name = "col_code_value";
            this.col_code_value.ReadOnly = true;
            // 
            // softid
            // 
            this.softid.DataPropertyName = "softid";
            this.softid.HeaderText = "softid";
            this.softid.Name = "softid";
            this.softid.ReadOnly = true;
            this.softid.Visible = false;
            // 
            // code_type
            // 
            this.code_type.DataPropertyName = "code_type";
            this.code_type.HeaderText = "code_type";
            this.code_type.Name = "code_type";
            this.code_type.ReadOnly = true;
            this.code_type.Visible = false;
            // 
            // code_no
            // 
            this.code_no.DataPropertyName = "code_no";
            this.code_no.HeaderText = "code_no";
            this.code_no.Name = "code_no";
            this.code_no.ReadOnly = true;
            this.code_no.Visible = false;
            // 
            // is_system
            // 
            this.is_system.DataPropertyName = "is_system";
            this.is_system.HeaderText = "is_system";
            this.is_system.Name = "is_system";
            this.is_system.ReadOnly = true;
            this.is_system.Visible = false;
            // 
            // bizType
            // 
            this.bizType.DataPropertyName = "bizType";
            this.bizType.HeaderText = "bizType";
            this.bizType.Name = "bizType";
            this.bizType.ReadOnly = true;
            this.bizType.Visible = false;
            // 
            // iPageIndex
            // 
            this.iPageIndex.DataPropertyName = "iPageIndex";
            this.iPageIndex.HeaderText = "iPageIndex";
            this.iPageIndex.Name = "iPageIndex";
            this.iPageIndex.ReadOnly = true;
            this.iPageIndex.Visible = false;
            // 
            // iPageSize
            // 
            this.iPageSize.DataPropertyName = "iPageSize";
            this.iPageSize.HeaderText = "iPageSize";
            this.iPageSize.Name = "iPageSize";
            this.iPageSize.ReadOnly = true;
            this.iPageSize.Visible = false;
            // 
            // isNew
            // 
            this.isNew.DataPropertyName = "isNew";
            this.isNew.HeaderText = "isNew";
            this.isNew.Name = "isNew";
            this.isNew.ReadOnly = true;
            this.isNew.Visible = false;
            // 
            // pnlNumKey
            // 
            this.pnlNumKey.BackColor = System.Drawing.Color.White;
            this.pnlNumKey.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlNumKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlNumKey.Controls.Add(this.buttonEx15);
            this.pnlNumKey.Controls.Add(this.buttonEx9);
            this.pnlNumKey.Controls.Add(this.buttonEx6);
            this.pnlNumKey.Controls.Add(this.buttonEx3);
            this.pnlNumKey.Controls.Add(this.buttonEx8);
            this.pnlNumKey.Controls.Add(this.buttonEx12);
            this.pnlNumKey.Controls.Add(this.buttonEx10);
            this.pnlNumKey.Controls.Add(this.buttonEx7);
            this.pnlNumKey.Controls.Add(this.buttonEx5);
            this.pnlNumKey.Controls.Add(this.buttonEx4);
            this.pnlNumKey.Controls.Add(this.buttonEx2);
            this.pnlNumKey.Controls.Add(this.buttonEx1);
            this.pnlNumKey.Location = new System.Drawing.Point(263, 55);
            this.pnlNumKey.Name = "pnlNumKey";
            this.pnlNumKey.Size = new System.Drawing.Size(228, 294);
            this.pnlNumKey.TabIndex = 93;
            // 
            // buttonEx15
            // 
            this.buttonEx15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx15.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx15.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx15.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx15.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx15.ButtonText = ".";
            this.buttonEx15.buttonValue = null;
            this.buttonEx15.CornerRadius = 8;
            this.buttonEx15.ForeColor = System.Drawing.Color.Black;
            this.buttonEx15.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx15.Grp = 2;
            this.buttonEx15.Location = new System.Drawing.Point(155, 220);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(67, 65);
            this.buttonEx15.TabIndex = 25;
            this.buttonEx15.TabStop = false;
            this.buttonEx15.Tag = ".";
            this.buttonEx15.Text = ".";
            this.buttonEx15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx15.UseVisualStyleBackColor = true;
            // 
            // buttonEx9
            // 
            this.buttonEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx9.ButtonText = "3";
            this.buttonEx9.buttonValue = null;
            this.buttonEx9.CornerRadius = 8;
            this.buttonEx9.ForeColor = System.Drawing.Color.Black;
            this.buttonEx9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx9.Grp = 2;
            this.buttonEx9.Location = new System.Drawing.Point(155, 150);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(67, 65);
            this.buttonEx9.TabIndex = 22;
            this.buttonEx9.TabStop = false;
            this.buttonEx9.Tag = "3";
            this.buttonEx9.Text = "3";
            this.buttonEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx9.UseVisualStyleBackColor = true;
            // 
            // buttonEx6
            // 
            this.buttonEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx6.ButtonText = "6";
            this.buttonEx6.buttonValue = null;
            this.buttonEx6.CornerRadius = 8;
            this.buttonEx6.ForeColor = System.Drawing.Color.Black;
            this.buttonEx6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx6.Grp = 2;
            this.buttonEx6.Location = new System.Drawing.Point(155, 80);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(67, 65);
            this.buttonEx6.TabIndex = 19;
            this.buttonEx6.TabStop = false;
            this.buttonEx6.Tag = "6";
            this.buttonEx6.Text = "6";
            this.buttonEx6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx6.UseVisualStyleBackColor = true;
            // 
            // buttonEx3
            // 
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx3.ButtonText = "9";
            this.buttonEx3.buttonValue = null;
            this.buttonEx3.CornerRadius = 8;
            this.buttonEx3.ForeColor = System.Drawing.Color.Black;
            this.buttonEx3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(155, 10);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(67, 65);
            this.buttonEx3.TabIndex = 16;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.Tag = "9";
            this.buttonEx3.Text = "9";
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = true;
            // 
            // buttonEx8
            // 
            this.buttonEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx8.ButtonText = "2";
            this.buttonEx8.buttonValue = null;
            this.buttonEx8.CornerRadius = 8;
            this.buttonEx8.ForeColor = System.Drawing.Color.Black;
            this.buttonEx8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx8.Grp = 2;
            this.buttonEx8.Location = new System.Drawing.Point(80, 150);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(67, 65);
            this.buttonEx8.TabIndex = 21;
            this.buttonEx8.TabStop = false;
            this.buttonEx8.Tag = "2";
            this.buttonEx8.Text = "2";
            this.buttonEx8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx8.UseVisualStyleBackColor = true;
            // 
            // buttonEx12
            // 
            this.buttonEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx12.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx12.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx12.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx12.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx12.ButtonText = "<-";
            this.buttonEx12.buttonValue = null;
            this.buttonEx12.CornerRadius = 8;
            this.buttonEx12.ForeColor = System.Drawing.Color.Black;
            this.buttonEx12.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx12.Grp = 2;
            this.buttonEx12.Location = new System.Drawing.Point(80, 220);
            this.buttonEx12.Name = "buttonEx12";
            this.buttonEx12.Size = new System.Drawing.Size(67, 65);
            this.buttonEx12.TabIndex = 24;
            this.buttonEx12.TabStop = false;
            this.buttonEx12.Tag = "del";
            this.buttonEx12.Text = "←";
            this.buttonEx12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx12.UseVisualStyleBackColor = true;
            // 
            // buttonEx10
            // 
            this.buttonEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx10.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx10.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx10.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx10.ButtonText = "0";
            this.buttonEx10.buttonValue = null;
            this.buttonEx10.CornerRadius = 8;
            this.buttonEx10.ForeColor = System.Drawing.Color.Black;
            this.buttonEx10.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx10.Grp = 2;
            this.buttonEx10.Location = new System.Drawing.Point(5, 220);
            this.buttonEx10.Name = "buttonEx10";
            this.buttonEx10.Size = new System.Drawing.Size(67, 65);
            this.buttonEx10.TabIndex = 23;
            this.buttonEx10.TabStop = false;
            this.buttonEx10.Tag = "0";
            this.buttonEx10.Text = "0";
            this.buttonEx10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx10.UseVisualStyleBackColor = true;
            // 
            // buttonEx7
            // 
            this.buttonEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx7.ButtonText = "1";
            this.buttonEx7.buttonValue = null;
            this.buttonEx7.CornerRadius = 8;
            this.buttonEx7.ForeColor = System.Drawing.Color.Black;
            this.buttonEx7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx7.Grp = 2;
            this.buttonEx7.Location = new System.Drawing.Point(5, 150);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(67, 65);
            this.buttonEx7.TabIndex = 20;
            this.buttonEx7.TabStop = false;
            this.buttonEx7.Tag = "1";
            this.buttonEx7.Text = "1";
            this.buttonEx7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx7.UseVisualStyleBackColor = true;
            // 
            // buttonEx5
            // 
            this.buttonEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx5.ButtonText = "5";
            this.buttonEx5.buttonValue = null;
            this.buttonEx5.CornerRadius = 8;
            this.buttonEx5.ForeColor = System.Drawing.Color.Black;
            this.buttonEx5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx5.Grp = 2;
            this.buttonEx5.Location = new System.Drawing.Point(80, 80);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(67, 65);
            this.buttonEx5.TabIndex = 18;
            this.buttonEx5.TabStop = false;
            this.buttonEx5.Tag = "5";
            this.buttonEx5.Text = "5";
            this.buttonEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx5.UseVisualStyleBackColor = true;
            // 
            // buttonEx4
            // 
            this.buttonEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx4.ButtonText = "4";
            this.buttonEx4.buttonValue = null;
            this.buttonEx4.CornerRadius = 8;
            this.buttonEx4.ForeColor = System.Drawing.Color.Black;
            this.buttonEx4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx4.Grp = 2;
            this.buttonEx4.Location = new System.Drawing.Point(5, 80);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(67, 65);
            this.buttonEx4.TabIndex = 17;
            this.buttonEx4.TabStop = false;
            this.buttonEx4.Tag = "4";
            this.buttonEx4.Text = "4";
            this.buttonEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx4.UseVisualStyleBackColor = true;
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx2.ButtonText = "8";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.Black;
            this.buttonEx2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(80, 10);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(67, 65);
            this.buttonEx2.TabIndex = 15;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.Tag = "8";
            this.buttonEx2.Text = "8";
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = true;
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.buttonEx1.ButtonText = "7";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.Black;
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(5, 10);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(67, 65);
            this.buttonEx1.TabIndex = 14;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.Tag = "7";
            this.buttonEx1.Text = "7";
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = true;
            // 
            // btnexEse
            // 
            this.btnexEse.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnexEse.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexEse.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnexEse.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnexEse.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnexEse.ButtonText = "取 消";
            this.btnexEse.buttonValue = null;
            this.btnexEse.CornerRadius = 8;
            this.btnexEse.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexEse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnexEse.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexEse.Grp = 2;
            this.btnexEse.Location = new System.Drawing.Point(385, 357);
            this.btnexEse.Name = "btnexEse";
            this.btnexEse.Size = new System.Drawing.Size(100, 50);
            this.btnexEse.TabIndex = 91;
            this.btnexEse.TabStop = false;
            this.btnexEse.Tag = "cancel";
            this.btnexEse.Text = "取消";
            this.btnexEse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexEse.UseVisualStyleBackColor = false;
            this.btnexEse.Click += new System.EventHandler(this.btnexEse_Click);
            // 
            // btnexOk
            // 
            this.btnexOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnexOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnexOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnexOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnexOk.ButtonText = "确 定";
            this.btnexOk.buttonValue = null;
            this.btnexOk.CornerRadius = 8;
            this.btnexOk.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnexOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexOk.Grp = 2;
            this.btnexOk.Location = new System.Drawing.Point(268, 357);
            this.btnexOk.Name = "btnexOk";
            this.btnexOk.Size = new System.Drawing.Size(100, 50);
            this.btnexOk.TabIndex = 90;
            this.btnexOk.TabStop = false;
            this.btnexOk.Tag = "enter";
            this.btnexOk.Text = "确定";
            this.btnexOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexOk.UseVisualStyleBackColor = false;
            this.btnexOk.Click += new System.EventHandler(this.btnexOk_Click);
            // 
            // trmNum
            // 
            this.trmNum.Enabled = true;
            this.trmNum.Interval = 500;
            this.trmNum.Tick += new System.EventHandler(this.trmNum_Tick);
            // 
            // FrmReturnCause
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 464);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmReturnCause";
            this.Text = "退品原因";
            this.Load += new System.EventHandler(this.FrmReturnCause_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmReturnCause_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReturnCause)).EndInit();
            this.pnlNumKey.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexOk)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx pnlNumKey;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx15;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx9;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx6;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx8;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx12;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx10;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx7;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx5;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx4;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnexEse;
        private MILELOR.Food.ControlEx.ButtonEx btnexOk;
        private MILELOR.Food.ControlEx.DataGridViewEx dgvReturnCause;
        private MILELOR.Food.ControlEx.TextBoxEx txtNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_code_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn softid;
        private System.Windows.Forms.DataGridViewTextBoxColumn code_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn code_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn is_system;
        private System.Windows.Forms.DataGridViewTextBoxColumn bizType;
        private System.Windows.Forms.DataGridViewTextBoxColumn iPageIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn iPageSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn isNew;
        private System.Windows.Forms.Timer trmNum;
        private MILELOR.Food.ControlEx.CheckBoxEx chkCancle;
        private MILELOR.Food.ControlEx.LabelEx lblMsg;
        private MILELOR.Food.ControlEx.LabelEx lblZS;
    }
}
