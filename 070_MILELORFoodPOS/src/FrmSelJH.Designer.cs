using MILELOR.Food.POS.Base;
namespace MILELOR.Food.POS
{
    partial class FrmSelJH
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
            this.dgvJHlist = new System.Windows.Forms.DataGridView();
            this.softid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colbranchNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colJHNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colJHName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jh_address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jh_terminal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jh_terminal2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jh_state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bizType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPageIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPageSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isNew = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnFresh = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSet = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJHlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSet)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(520, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(484, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "选择机号";
            // 
            // dgvJHlist
            // 
            this.dgvJHlist.AllowUserToAddRows = false;
            this.dgvJHlist.AllowUserToDeleteRows = false;
            this.dgvJHlist.AllowUserToResizeColumns = false;
            this.dgvJHlist.AllowUserToResizeRows = false;
            this.dgvJHlist.BackgroundColor = System.Drawing.Color.White;
            this.dgvJHlist.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvJHlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvJHlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvJHlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvJHlist.ColumnHeadersHeight = 40;
            this.dgvJHlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.softid,
            this.colbranchNo,
            this.colJHNo,
            this.colJHName,
            this.jh_address,
            this.jh_terminal,
            this.jh_terminal2,
            this.jh_state,
            this.bizType,
            this.iPageIndex,
            this.iPageSize,
            this.isNew});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvJHlist.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvJHlist.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvJHlist.EnableHeadersVisualStyles = false;
            this.dgvJHlist.Location = new System.Drawing.Point(2, 49);
            this.dgvJHlist.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvJHlist.MultiSelect = false;
            this.dgvJHlist.Name = "dgvJHlist";
            this.dgvJHlist.ReadOnly = true;
            this.dgvJHlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvJHlist.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvJHlist.RowHeadersVisible = false;
            this.dgvJHlist.RowHeadersWidth = 50;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.dgvJHlist.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvJHlist.RowTemplate.Height = 35;
            this.dgvJHlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvJHlist.Size = new System.Drawing.Size(520, 430);
            this.dgvJHlist.TabIndex = 29;
            // 
            // softid
            // 
            this.softid.DataPropertyName = "softid";
            this.softid.HeaderText = "softid";
            this.softid.Name = "softid";
            this.softid.ReadOnly = true;
            this.softid.Visible = false;
            // 
            // colbranchNo
            // 
            this.colbranchNo.DataPropertyName = "branch_no";
            this.colbranchNo.HeaderText = "机构编号";
            this.colbranchNo.Name = "colbranchNo";
            this.colbranchNo.ReadOnly = true;
            this.colbranchNo.Width = 110;
            // 
            // colJHNo
            // 
            this.colJHNo.DataPropertyName = "jh_no";
            this.colJHNo.HeaderText = "机号";
            this.colJHNo.Name = "colJHNo";
            this.colJHNo.ReadOnly = true;
            this.colJHNo.Width = 170;
            // 
            // colJHName
            // 
            this.colJHName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colJHName.DataPropertyName = "jh_name";
            this.colJHName.HeaderText = "机号名称";
            this.colJHName.Name = "colJHName";
            this.colJHName.ReadOnly = true;
            // 
            // jh_address
            // 
            this.jh_address.DataPropertyName = "jh_address";
            this.jh_address.HeaderText = "jh_address";
            this.jh_address.Name = "jh_address";
            this.jh_address.ReadOnly = true;
            this.jh_address.Visible = false;
            // 
            // jh_terminal
            // 
            this.jh_terminal.DataPropertyName = "jh_terminal";
            this.jh_terminal.HeaderText = "jh_terminal";
            this.jh_terminal.Name = "jh_terminal";
            this.jh_terminal.ReadOnly = true;
            this.jh_terminal.Visible = false;
            // 
            // jh_terminal2
            // 
            this.jh_terminal2.DataPropertyName = "jh_terminal2";
            this.jh_terminal2.HeaderText = "jh_terminal2";
            this.jh_terminal2.Name = "jh_terminal2";
            this.jh_terminal2.ReadOnly = true;
            this.jh_terminal2.Visible = false;
            // 
            // jh_state
            // 
            this.jh_state.DataPropertyName = "jh_state";
            this.jh_state.HeaderText = "jh_state";
            this.jh_state.Name = "jh_state";
            this.jh_state.ReadOnly = true;
            this.jh_state.Visible = false;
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
            // btnFresh
            // 
            this.btnFresh.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnFresh.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFresh.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.BtnStyle1;
            this.btnFresh.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnFresh.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnFresh.ButtonText = "刷 新";
            this.btnFresh.buttonValue = null;
            this.btnFresh.CornerRadius = 8;
            this.btnFresh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnFresh.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFresh.Grp = 2;
            this.btnFresh.Location = new System.Drawing.Point(105, 497);
            this.btnFresh.Name = "btnFresh";
            this.btnFresh.Size = new System.Drawing.Size(119, 58);
            this.btnFresh.TabIndex = 33;
            this.btnFresh.TabStop = false;
            this.btnFresh.Text = "刷新";
            this.btnFresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFresh.UseVisualStyleBackColor = true;
            this.btnFresh.Click += new System.EventHandler(this.btnFresh_Click);
            // 
            // btnSet
            // 
            this.btnSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSet.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSet.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.BtnStyle2;
            this.btnSet.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSet.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSet.ButtonText = "选 择";
            this.btnSet.buttonValue = null;
            this.btnSet.CornerRadius = 8;
            this.btnSet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSet.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSet.Grp = 2;
            this.btnSet.Location = new System.Drawing.Point(310, 497);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(119, 58);
            this.btnSet.TabIndex = 34;
            this.btnSet.TabStop = false;
            this.btnSet.Text = "选择";
            this.btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // FrmSelJH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(524, 576);
            this.Controls.Add(this.dgvJHlist);
            this.Controls.Add(this.btnFresh);
            this.Controls.Add(this.btnSet);
            this.Name = "FrmSelJH";
            this.Text = "设置机号";
            this.Load += new System.EventHandler(this.FrmSelJH_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSelJH_KeyDown);
            this.Controls.SetChildIndex(this.btnSet, 0);
            this.Controls.SetChildIndex(this.btnFresh, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.dgvJHlist, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJHlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvJHlist;
        private MILELOR.Food.ControlEx.ButtonEx btnFresh;
        private MILELOR.Food.POS.BLL.BizSysJh biz = new MILELOR.Food.POS.BLL.BizSysJh();
        private MILELOR.Food.ControlEx.ButtonEx btnSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn softid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colbranchNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colJHNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colJHName;
        private System.Windows.Forms.DataGridViewTextBoxColumn jh_address;
        private System.Windows.Forms.DataGridViewTextBoxColumn jh_terminal;
        private System.Windows.Forms.DataGridViewTextBoxColumn jh_terminal2;
        private System.Windows.Forms.DataGridViewTextBoxColumn jh_state;
        private System.Windows.Forms.DataGridViewTextBoxColumn bizType;
        private System.Windows.Forms.DataGridViewTextBoxColumn iPageIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn iPageSize;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isNew;



    }
}
