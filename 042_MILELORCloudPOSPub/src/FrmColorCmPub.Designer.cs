namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmColorCmPub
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvColorCmList = new System.Windows.Forms.DataGridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.bntSure = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntCancle = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlBottom = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlTop = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ColSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColColorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColColorCmBar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColColorNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCmNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColColorId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCmID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkSelAll = new System.Windows.Forms.CheckBox();
            this.pnlMain.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColorCmList)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancle)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.pnlInfo);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(637, 619);
            this.pnlMain.TabIndex = 1;
            // 
            // pnlInfo
            // 
            this.pnlInfo.BorderColor = System.Drawing.Color.White;
            this.pnlInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlInfo.Controls.Add(this.chkSelAll);
            this.pnlInfo.Controls.Add(this.dgvColorCmList);
            this.pnlInfo.Controls.Add(this.panel4);
            this.pnlInfo.Controls.Add(this.panel3);
            this.pnlInfo.Controls.Add(this.panel2);
            this.pnlInfo.Controls.Add(this.panel1);
            this.pnlInfo.CornerRadius = 8;
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.GotColor = System.Drawing.Color.White;
            this.pnlInfo.Grp = 1;
            this.pnlInfo.Location = new System.Drawing.Point(0, 52);
            this.pnlInfo.LostColor = System.Drawing.Color.White;
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(635, 512);
            this.pnlInfo.TabIndex = 2;
            // 
            // dgvColorCmList
            // 
            this.dgvColorCmList.AllowUserToAddRows = false;
            this.dgvColorCmList.AllowUserToDeleteRows = false;
            this.dgvColorCmList.AllowUserToResizeColumns = false;
            this.dgvColorCmList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(244)))), ((int)(((byte)(245)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvColorCmList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvColorCmList.BackgroundColor = System.Drawing.Color.White;
            this.dgvColorCmList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvColorCmList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(244)))), ((int)(((byte)(245)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvColorCmList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvColorCmList.ColumnHeadersHeight = 35;
            this.dgvColorCmList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvColorCmList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSelect,
            this.ColColorName,
            this.ColCmName,
            this.ColColorCmBar,
            this.ColQty,
            this.ColColorNo,
            this.ColCmNo,
            this.ColColorId,
            this.ColCmID});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvColorCmList.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvColorCmList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvColorCmList.EnableHeadersVisualStyles = false;
            this.dgvColorCmList.Location = new System.Drawing.Point(15, 15);
            this.dgvColorCmList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvColorCmList.MultiSelect = false;
            this.dgvColorCmList.Name = "dgvColorCmList";
            this.dgvColorCmList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvColorCmList.RowHeadersVisible = false;
            this.dgvColorCmList.RowHeadersWidth = 50;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.dgvColorCmList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvColorCmList.RowTemplate.Height = 30;
            this.dgvColorCmList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvColorCmList.Size = new System.Drawing.Size(605, 432);
            this.dgvColorCmList.TabIndex = 15;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.bntSure);
            this.panel4.Controls.Add(this.bntCancle);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(15, 447);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(605, 65);
            this.panel4.TabIndex = 19;
            // 
            // bntSure
            // 
            this.bntSure.BorderColor = System.Drawing.Color.Transparent;
            this.bntSure.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntSure.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Control_Button_Type2;
            this.bntSure.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(36)))), ((int)(((byte)(188)))));
            this.bntSure.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(107)))), ((int)(((byte)(214)))));
            this.bntSure.ButtonText = "确定(Enter)";
            this.bntSure.CornerRadius = 8;
            this.bntSure.EnterColor = System.Drawing.Color.Green;
            this.bntSure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntSure.ForeFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntSure.Grp = 2;
            this.bntSure.HotKey = "";
            this.bntSure.IsPay = "0";
            this.bntSure.Location = new System.Drawing.Point(109, 2);
            this.bntSure.Name = "bntSure";
            this.bntSure.Size = new System.Drawing.Size(141, 59);
            this.bntSure.TabIndex = 3;
            this.bntSure.TabStop = false;
            this.bntSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntSure.Click += new System.EventHandler(this.bntSure_Click);
            // 
            // bntCancle
            // 
            this.bntCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntCancle.BorderColor = System.Drawing.Color.Transparent;
            this.bntCancle.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntCancle.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Control_Button_Type2;
            this.bntCancle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(118)))), ((int)(((byte)(15)))));
            this.bntCancle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(148)))), ((int)(((byte)(2)))));
            this.bntCancle.ButtonText = "取消(Esc)";
            this.bntCancle.CornerRadius = 8;
            this.bntCancle.EnterColor = System.Drawing.Color.Green;
            this.bntCancle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntCancle.ForeFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancle.Grp = 2;
            this.bntCancle.HotKey = "";
            this.bntCancle.IsPay = "0";
            this.bntCancle.Location = new System.Drawing.Point(342, 2);
            this.bntCancle.Name = "bntCancle";
            this.bntCancle.Size = new System.Drawing.Size(122, 59);
            this.bntCancle.TabIndex = 2;
            this.bntCancle.TabStop = false;
            this.bntCancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntCancle.Click += new System.EventHandler(this.bntCancle_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(15, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(605, 15);
            this.panel3.TabIndex = 18;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(620, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(15, 512);
            this.panel2.TabIndex = 17;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(15, 512);
            this.panel1.TabIndex = 16;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderColor = System.Drawing.Color.White;
            this.pnlBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBottom.Controls.Add(this.label4);
            this.pnlBottom.Controls.Add(this.label3);
            this.pnlBottom.CornerRadius = 8;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlBottom.GotColor = System.Drawing.Color.White;
            this.pnlBottom.Grp = 1;
            this.pnlBottom.Location = new System.Drawing.Point(0, 564);
            this.pnlBottom.LostColor = System.Drawing.Color.White;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(635, 53);
            this.pnlBottom.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(51, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(584, 53);
            this.label4.TabIndex = 1;
            this.label4.Text = "（↑ 键：向上一条记录   ↓ 键：向下一条记录   按空格键选中当前行数据\r\n PageUp键：向上翻一页 PageDown键：向下翻一页）";
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Left;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 53);
            this.label3.TabIndex = 0;
            this.label3.Text = "备注";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(107)))), ((int)(((byte)(212)))));
            this.pnlTop.BorderColor = System.Drawing.Color.White;
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.CornerRadius = 8;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.GotColor = System.Drawing.Color.White;
            this.pnlTop.Grp = 1;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.LostColor = System.Drawing.Color.White;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(635, 52);
            this.pnlTop.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(84, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(551, 52);
            this.label2.TabIndex = 1;
            this.label2.Text = "（修改数量F2、颜色排序F5、尺码排序F6、色码排序F7）";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 52);
            this.label1.TabIndex = 0;
            this.label1.Text = "属性";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ColSelect
            // 
            this.ColSelect.CellTemplate = new MILELOR.Cloud.POS.ControlEx.CheckBoxCellEx();
            this.ColSelect.FalseValue = "0";
            this.ColSelect.HeaderText = "";
            this.ColSelect.Name = "ColSelect";
            this.ColSelect.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSelect.TrueValue = "1";
            this.ColSelect.Width = 40;
            // 
            // ColColorName
            // 
            this.ColColorName.HeaderText = "颜色";
            this.ColColorName.Name = "ColColorName";
            this.ColColorName.ReadOnly = true;
            this.ColColorName.Width = 80;
            // 
            // ColCmName
            // 
            this.ColCmName.HeaderText = "尺码";
            this.ColCmName.Name = "ColCmName";
            this.ColCmName.ReadOnly = true;
            this.ColCmName.Width = 80;
            // 
            // ColColorCmBar
            // 
            this.ColColorCmBar.HeaderText = "色码";
            this.ColColorCmBar.Name = "ColColorCmBar";
            this.ColColorCmBar.ReadOnly = true;
            this.ColColorCmBar.Width = 152;
            // 
            // ColQty
            // 
            this.ColQty.HeaderText = "数量";
            this.ColQty.Name = "ColQty";
            this.ColQty.Width = 50;
            // 
            // ColColorNo
            // 
            this.ColColorNo.HeaderText = "颜色编码";
            this.ColColorNo.Name = "ColColorNo";
            this.ColColorNo.ReadOnly = true;
            // 
            // ColCmNo
            // 
            this.ColCmNo.HeaderText = "尺码编码";
            this.ColCmNo.Name = "ColCmNo";
            this.ColCmNo.ReadOnly = true;
            // 
            // ColColorId
            // 
            this.ColColorId.HeaderText = "颜色ID";
            this.ColColorId.Name = "ColColorId";
            this.ColColorId.ReadOnly = true;
            this.ColColorId.Visible = false;
            // 
            // ColCmID
            // 
            this.ColCmID.HeaderText = "尺码ID";
            this.ColCmID.Name = "ColCmID";
            this.ColCmID.ReadOnly = true;
            this.ColCmID.Visible = false;
            // 
            // chkSelAll
            // 
            this.chkSelAll.AutoSize = true;
            this.chkSelAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelAll.Location = new System.Drawing.Point(30, 26);
            this.chkSelAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkSelAll.Name = "chkSelAll";
            this.chkSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkSelAll.TabIndex = 31;
            this.chkSelAll.UseVisualStyleBackColor = false;
            this.chkSelAll.CheckedChanged += new System.EventHandler(this.chkSelAll_CheckedChanged);
            // 
            // FrmColorCmPub
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 619);
            this.Controls.Add(this.pnlMain);
            this.Name = "FrmColorCmPub";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "颜色尺码选择";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmColorCmPub_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmColorCmPub_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColorCmList)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancle)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlMain;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlInfo;
        private System.Windows.Forms.DataGridView dgvColorCmList;
        private System.Windows.Forms.Panel panel4;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntSure;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntCancle;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBottom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlTop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkSelAll;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColColorName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColColorCmBar;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColColorNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCmNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColColorId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCmID;
    }
}
