namespace MILELOR.Tools
{
    partial class FrmPrintIpBarCode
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
            this.openFileDia = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvDaoRuLie = new System.Windows.Forms.DataGridView();
            this.ColNumer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColFiledValues = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkSelAll2 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDown = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnUp = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dgvDuiYingLie = new System.Windows.Forms.DataGridView();
            this.ColNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColFiledValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkSelAll = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbxPrice = new System.Windows.Forms.CheckBox();
            this.cbxTitle = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.btnOpen = new System.Windows.Forms.Button();
            this.txtSplicChar = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbdivision = new System.Windows.Forms.ComboBox();
            this.bntex2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnIm = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDaoRuLie)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDuiYingLie)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIm)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvDaoRuLie);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(15, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(212, 206);
            this.groupBox1.TabIndex = 51;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "导入列";
            // 
            // dgvDaoRuLie
            // 
            this.dgvDaoRuLie.AllowUserToAddRows = false;
            this.dgvDaoRuLie.BackgroundColor = System.Drawing.Color.White;
            this.dgvDaoRuLie.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDaoRuLie.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDaoRuLie.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDaoRuLie.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumer,
            this.ColSelect,
            this.ColFiledValues});
            this.dgvDaoRuLie.EnableHeadersVisualStyles = false;
            this.dgvDaoRuLie.Location = new System.Drawing.Point(8, 20);
            this.dgvDaoRuLie.MultiSelect = false;
            this.dgvDaoRuLie.Name = "dgvDaoRuLie";
            this.dgvDaoRuLie.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvDaoRuLie.RowHeadersVisible = false;
            this.dgvDaoRuLie.RowTemplate.Height = 23;
            this.dgvDaoRuLie.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDaoRuLie.Size = new System.Drawing.Size(196, 180);
            this.dgvDaoRuLie.TabIndex = 20;
            this.dgvDaoRuLie.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDaoRuLie_CellContentClick);
            // 
            // ColNumer
            // 
            this.ColNumer.HeaderText = "序号";
            this.ColNumer.Name = "ColNumer";
            this.ColNumer.Visible = false;
            this.ColNumer.Width = 60;
            // 
            // ColSelect
            // 
            this.ColSelect.HeaderText = "选择";
            this.ColSelect.Name = "ColSelect";
            this.ColSelect.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSelect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSelect.Width = 40;
            // 
            // ColFiledValues
            // 
            this.ColFiledValues.HeaderText = "列名";
            this.ColFiledValues.Name = "ColFiledValues";
            this.ColFiledValues.ReadOnly = true;
            this.ColFiledValues.Width = 135;
            // 
            // chkSelAll2
            // 
            this.chkSelAll2.AutoSize = true;
            this.chkSelAll2.Checked = true;
            this.chkSelAll2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelAll2.ForeColor = System.Drawing.Color.Black;
            this.chkSelAll2.Location = new System.Drawing.Point(176, 8);
            this.chkSelAll2.Name = "chkSelAll2";
            this.chkSelAll2.Size = new System.Drawing.Size(48, 16);
            this.chkSelAll2.TabIndex = 22;
            this.chkSelAll2.Text = "全选";
            this.chkSelAll2.UseVisualStyleBackColor = true;
            this.chkSelAll2.CheckedChanged += new System.EventHandler(this.chkSelAll2_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnDown);
            this.groupBox2.Controls.Add(this.btnUp);
            this.groupBox2.Controls.Add(this.dgvDuiYingLie);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(233, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(255, 206);
            this.groupBox2.TabIndex = 52;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "对应列";
            // 
            // btnDown
            // 
            this.btnDown.BorderColor = System.Drawing.Color.Transparent;
            this.btnDown.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDown.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle._Themes3Gray;
            this.btnDown.ButtonGotColor = System.Drawing.SystemColors.Highlight;
            this.btnDown.ButtonLostColor = System.Drawing.SystemColors.Highlight;
            this.btnDown.ButtonText = "↓";
            this.btnDown.CornerRadius = 8;
            this.btnDown.EnterColor = System.Drawing.Color.Green;
            this.btnDown.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDown.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDown.Grp = 2;
            this.btnDown.HotKey = "";
            this.btnDown.IsPay = "0";
            this.btnDown.Location = new System.Drawing.Point(208, 59);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(42, 33);
            this.btnDown.TabIndex = 55;
            this.btnDown.TabStop = false;
            this.btnDown.Text = "取消(Esc)";
            this.btnDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.BorderColor = System.Drawing.Color.Transparent;
            this.btnUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUp.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle._Themes3Gray;
            this.btnUp.ButtonGotColor = System.Drawing.SystemColors.Highlight;
            this.btnUp.ButtonLostColor = System.Drawing.SystemColors.Highlight;
            this.btnUp.ButtonText = "↑";
            this.btnUp.CornerRadius = 8;
            this.btnUp.EnterColor = System.Drawing.Color.Green;
            this.btnUp.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUp.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.Grp = 2;
            this.btnUp.HotKey = "";
            this.btnUp.IsPay = "0";
            this.btnUp.Location = new System.Drawing.Point(208, 20);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(42, 33);
            this.btnUp.TabIndex = 54;
            this.btnUp.TabStop = false;
            this.btnUp.Text = "取消(Esc)";
            this.btnUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // dgvDuiYingLie
            // 
            this.dgvDuiYingLie.AllowUserToAddRows = false;
            this.dgvDuiYingLie.BackgroundColor = System.Drawing.Color.White;
            this.dgvDuiYingLie.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDuiYingLie.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDuiYingLie.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDuiYingLie.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNum,
            this.ColSel,
            this.ColFiledValue,
            this.ColLen});
            this.dgvDuiYingLie.EnableHeadersVisualStyles = false;
            this.dgvDuiYingLie.Location = new System.Drawing.Point(7, 20);
            this.dgvDuiYingLie.MultiSelect = false;
            this.dgvDuiYingLie.Name = "dgvDuiYingLie";
            this.dgvDuiYingLie.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvDuiYingLie.RowHeadersVisible = false;
            this.dgvDuiYingLie.RowTemplate.Height = 23;
            this.dgvDuiYingLie.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDuiYingLie.Size = new System.Drawing.Size(196, 180);
            this.dgvDuiYingLie.TabIndex = 53;
            this.dgvDuiYingLie.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDuiYingLie_CellContentClick);
            // 
            // ColNum
            // 
            this.ColNum.HeaderText = "序号";
            this.ColNum.Name = "ColNum";
            this.ColNum.Visible = false;
            this.ColNum.Width = 60;
            // 
            // ColSel
            // 
            this.ColSel.HeaderText = "选择";
            this.ColSel.Name = "ColSel";
            this.ColSel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSel.Width = 40;
            // 
            // ColFiledValue
            // 
            this.ColFiledValue.HeaderText = "列名";
            this.ColFiledValue.Name = "ColFiledValue";
            this.ColFiledValue.ReadOnly = true;
            this.ColFiledValue.Width = 135;
            // 
            // ColLen
            // 
            this.ColLen.HeaderText = "数据长度";
            this.ColLen.Name = "ColLen";
            this.ColLen.Visible = false;
            // 
            // chkSelAll
            // 
            this.chkSelAll.AutoSize = true;
            this.chkSelAll.Checked = true;
            this.chkSelAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelAll.ForeColor = System.Drawing.Color.Black;
            this.chkSelAll.Location = new System.Drawing.Point(436, 8);
            this.chkSelAll.Name = "chkSelAll";
            this.chkSelAll.Size = new System.Drawing.Size(48, 16);
            this.chkSelAll.TabIndex = 20;
            this.chkSelAll.Text = "全选";
            this.chkSelAll.UseVisualStyleBackColor = true;
            this.chkSelAll.CheckedChanged += new System.EventHandler(this.chkSelAll_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbxPrice);
            this.groupBox3.Controls.Add(this.cbxTitle);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtFile);
            this.groupBox3.Controls.Add(this.dgvList);
            this.groupBox3.Controls.Add(this.btnOpen);
            this.groupBox3.Controls.Add(this.txtSplicChar);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cmbdivision);
            this.groupBox3.ForeColor = System.Drawing.Color.Black;
            this.groupBox3.Location = new System.Drawing.Point(15, 230);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(473, 245);
            this.groupBox3.TabIndex = 53;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "选择导入";
            // 
            // cbxPrice
            // 
            this.cbxPrice.AutoSize = true;
            this.cbxPrice.Checked = true;
            this.cbxPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxPrice.Location = new System.Drawing.Point(242, 17);
            this.cbxPrice.Name = "cbxPrice";
            this.cbxPrice.Size = new System.Drawing.Size(120, 16);
            this.cbxPrice.TabIndex = 24;
            this.cbxPrice.Text = "是否替换档案价格";
            this.cbxPrice.UseVisualStyleBackColor = true;
            // 
            // cbxTitle
            // 
            this.cbxTitle.AutoSize = true;
            this.cbxTitle.Checked = true;
            this.cbxTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTitle.Location = new System.Drawing.Point(372, 17);
            this.cbxTitle.Name = "cbxTitle";
            this.cbxTitle.Size = new System.Drawing.Size(96, 16);
            this.cbxTitle.TabIndex = 23;
            this.cbxTitle.Text = "是否含有标题";
            this.cbxTitle.UseVisualStyleBackColor = true;
            this.cbxTitle.CheckedChanged += new System.EventHandler(this.cbxTitle_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(24, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 22;
            this.label2.Text = "文件:";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(63, 42);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(268, 21);
            this.txtFile.TabIndex = 21;
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.Location = new System.Drawing.Point(0, 70);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(473, 175);
            this.dgvList.TabIndex = 20;
            // 
            // btnOpen
            // 
            this.btnOpen.ForeColor = System.Drawing.Color.Black;
            this.btnOpen.Location = new System.Drawing.Point(343, 39);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(96, 27);
            this.btnOpen.TabIndex = 19;
            this.btnOpen.Text = "浏览";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // txtSplicChar
            // 
            this.txtSplicChar.Location = new System.Drawing.Point(171, 15);
            this.txtSplicChar.Name = "txtSplicChar";
            this.txtSplicChar.Size = new System.Drawing.Size(38, 21);
            this.txtSplicChar.TabIndex = 18;
            this.txtSplicChar.Text = ",";
            this.txtSplicChar.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "分隔符:";
            // 
            // cmbdivision
            // 
            this.cmbdivision.FormattingEnabled = true;
            this.cmbdivision.Location = new System.Drawing.Point(63, 15);
            this.cmbdivision.Name = "cmbdivision";
            this.cmbdivision.Size = new System.Drawing.Size(96, 20);
            this.cmbdivision.TabIndex = 16;
            this.cmbdivision.SelectedIndexChanged += new System.EventHandler(this.cmbdivision_SelectedIndexChanged);
            // 
            // bntex2
            // 
            this.bntex2.BorderColor = System.Drawing.Color.Transparent;
            this.bntex2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle._Themes3Gray;
            this.bntex2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bntex2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bntex2.ButtonText = "取消";
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = System.Drawing.Color.Green;
            this.bntex2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.bntex2.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntex2.Grp = 2;
            this.bntex2.HotKey = "";
            this.bntex2.IsPay = "0";
            this.bntex2.Location = new System.Drawing.Point(404, 481);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new System.Drawing.Size(84, 40);
            this.bntex2.TabIndex = 21;
            this.bntex2.TabStop = false;
            this.bntex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex2.Click += new System.EventHandler(this.bntex2_Click);
            // 
            // btnIm
            // 
            this.btnIm.BorderColor = System.Drawing.Color.Transparent;
            this.btnIm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnIm.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle._Themes3Gray;
            this.btnIm.ButtonGotColor = System.Drawing.SystemColors.Highlight;
            this.btnIm.ButtonLostColor = System.Drawing.SystemColors.Highlight;
            this.btnIm.ButtonText = "导入";
            this.btnIm.CornerRadius = 8;
            this.btnIm.EnterColor = System.Drawing.Color.Green;
            this.btnIm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnIm.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnIm.Grp = 2;
            this.btnIm.HotKey = "";
            this.btnIm.IsPay = "0";
            this.btnIm.Location = new System.Drawing.Point(309, 481);
            this.btnIm.Name = "btnIm";
            this.btnIm.Size = new System.Drawing.Size(84, 40);
            this.btnIm.TabIndex = 20;
            this.btnIm.TabStop = false;
            this.btnIm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIm.Click += new System.EventHandler(this.btnIm_Click);
            // 
            // FrmPrintIpBarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(510, 532);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chkSelAll);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkSelAll2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bntex2);
            this.Controls.Add(this.btnIm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "FrmPrintIpBarCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择导入";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPrintIpBarCode_FormClosing);
            this.Load += new System.EventHandler(this.FrmPrintIpBarCode_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPrintIpBarCode_KeyDown);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDaoRuLie)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDuiYingLie)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDia;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex2;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnIm;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvDaoRuLie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFiledValues;
        private System.Windows.Forms.CheckBox chkSelAll2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkSelAll;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.TextBox txtSplicChar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbdivision;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDown;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnUp;
        private System.Windows.Forms.DataGridView dgvDuiYingLie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNum;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFiledValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbxTitle;
        private System.Windows.Forms.CheckBox cbxPrice;
    }
}
