namespace MILELOR.Food.POS
{
    partial class FrmSaleMan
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSaleMan));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.dgvDetail = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.ColSheet_sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSaleMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSoftid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItemcs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIsNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtSaleMan = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.grpLst = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.panelOper = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnEsc = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnEnter = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSaleMan = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.grpLst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(729, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(693, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(69, 25);
            this.lblTitle.Text = "营业员";
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.buttonEx1.ButtonText = "全 选";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(34, 513);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(100, 50);
            this.buttonEx1.TabIndex = 1;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.buttonEx2.ButtonText = "反选";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx2.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(152, 513);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(100, 50);
            this.buttonEx2.TabIndex = 2;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = false;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // dgvDetail
            // 
            this.dgvDetail.AddToolMenuStript = false;
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeColumns = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetail.ColumnHeadersHeight = 38;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSheet_sort,
            this.ColItemName,
            this.ColItemId,
            this.ColSaleMan,
            this.ColSheet_no,
            this.ColSoftid,
            this.ColItemcs,
            this.ColIsNew});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(252, 225, 210);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetail.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.EnterNextRowColumn = null;
            this.dgvDetail.JumpColumns = null;
            this.dgvDetail.Location = new System.Drawing.Point(12, 55);
            this.dgvDetail.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvDetail.MergeRowNames")));
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDetail.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.dgvDetail.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDetail.RowTemplate.Height = 35;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.ShowButtonColumns = null;
            this.dgvDetail.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvDetail.Size = new System.Drawing.Size(260, 452);
            this.dgvDetail.SummaryColumns = null;
            this.dgvDetail.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvDetail.SummaryHeaderBold = false;
            this.dgvDetail.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDetail.SummaryHeaderText = null;
            this.dgvDetail.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvDetail.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDetail.SummaryRowVisible = false;
            this.dgvDetail.TabIndex = 3;
            // 
            // ColSheet_sort
            // 
            this.ColSheet_sort.HeaderText = "序";
            this.ColSheet_sort.Name = "ColSheet_sort";
            this.ColSheet_sort.ReadOnly = true;
            this.ColSheet_sort.Width = 40;
            // 
            // ColItemName
            // 
            this.ColItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColItemName.HeaderText = "菜品";
            this.ColItemName.Name = "ColItemName";
            this.ColItemName.ReadOnly = true;
            // 
            // ColItemId
            // 
            this.ColItemId.HeaderText = "菜品id";
            this.ColItemId.Name = "ColItemId";
            this.ColItemId.ReadOnly = true;
            this.ColItemId.Visible = false;
            // 
            // ColSaleMan
            // 
            this.ColSaleMan.HeaderText = "服务员";
            this.ColSaleMan.Name = "ColSaleMan";
            this.ColSaleMan.ReadOnly = true;
            this.ColSaleMan.Width = 96;
            // 
            // ColSheet_no
            // 
            this.ColSheet_no.HeaderText = "单号";
            this.ColSheet_no.Name = "ColSheet_no";
            this.ColSheet_no.ReadOnly = true;
            this.ColSheet_no.Visible = false;
            // 
            // ColSoftid
            // 
            this.ColSoftid.HeaderText = "企业id";
            this.ColSoftid.Name = "ColSoftid";
            this.ColSoftid.ReadOnly = true;
            this.ColSoftid.Visible = false;
            // 
            // ColItemcs
            // 
            this.ColItemcs.HeaderText = "套菜多吃标志";
            this.ColItemcs.Name = "ColItemcs";
            this.ColItemcs.ReadOnly = true;
            this.ColItemcs.Visible = false;
            // 
            // ColIsNew
            // 
            this.ColIsNew.HeaderText = "落单标志";
            this.ColIsNew.Name = "ColIsNew";
            this.ColIsNew.ReadOnly = true;
            this.ColIsNew.Visible = false;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(297, 63);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(88, 25);
            this.labelEx1.TabIndex = 4;
            this.labelEx1.Text = "营业员：";
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.EnterToTab = false;
            this.txtSaleMan.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSaleMan.Location = new System.Drawing.Point(391, 60);
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.Size = new System.Drawing.Size(251, 33);
            this.txtSaleMan.TabIndex = 5;
            this.txtSaleMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSaleMan_KeyDown);
            // 
            // grpLst
            // 
            this.grpLst.BackColor = System.Drawing.Color.White;
            this.grpLst.Controls.Add(this.panelOper);
            this.grpLst.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpLst.Location = new System.Drawing.Point(288, 93);
            this.grpLst.Name = "grpLst";
            this.grpLst.Size = new System.Drawing.Size(423, 414);
            this.grpLst.TabIndex = 6;
            this.grpLst.TabStop = false;
            // 
            // panelOper
            // 
            this.panelOper.AutoScroll = true;
            this.panelOper.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelOper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOper.Location = new System.Drawing.Point(3, 19);
            this.panelOper.Name = "panelOper";
            this.panelOper.Size = new System.Drawing.Size(417, 392);
            this.panelOper.TabIndex = 0;
            // 
            // btnEsc
            // 
            this.btnEsc.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnEsc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEsc.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnEsc.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnEsc.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnEsc.ButtonText = "取 消";
            this.btnEsc.buttonValue = null;
            this.btnEsc.CornerRadius = 8;
            this.btnEsc.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnEsc.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEsc.Grp = 2;
            this.btnEsc.Location = new System.Drawing.Point(589, 513);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(100, 50);
            this.btnEsc.TabIndex = 8;
            this.btnEsc.TabStop = false;
            this.btnEsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEsc.UseVisualStyleBackColor = false;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnEnter.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEnter.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnEnter.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnEnter.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnEnter.ButtonText = "确 定";
            this.btnEnter.buttonValue = null;
            this.btnEnter.CornerRadius = 8;
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnEnter.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnter.Grp = 2;
            this.btnEnter.Location = new System.Drawing.Point(468, 513);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(100, 50);
            this.btnEnter.TabIndex = 7;
            this.btnEnter.TabStop = false;
            this.btnEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnter.UseVisualStyleBackColor = false;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSaleMan.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnSaleMan.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.ButtonText = "";
            this.btnSaleMan.CornerRadius = 8;
            this.btnSaleMan.FontColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.ForeColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.GotColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.Grp = 1;
            this.btnSaleMan.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.Location = new System.Drawing.Point(649, 60);
            this.btnSaleMan.LostColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(40, 33);
            this.btnSaleMan.TabIndex = 176;
            this.btnSaleMan.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click_1);
            // 
            // FrmSaleMan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(733, 578);
            this.Controls.Add(this.btnSaleMan);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.txtSaleMan);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.grpLst);
            this.Controls.Add(this.dgvDetail);
            this.Controls.Add(this.buttonEx1);
            this.Controls.Add(this.buttonEx2);
            this.Name = "FrmSaleMan";
            this.Text = "服务员";
            this.Load += new System.EventHandler(this.FrmSaleMan_Load);
            this.Controls.SetChildIndex(this.buttonEx2, 0);
            this.Controls.SetChildIndex(this.buttonEx1, 0);
            this.Controls.SetChildIndex(this.dgvDetail, 0);
            this.Controls.SetChildIndex(this.grpLst, 0);
            this.Controls.SetChildIndex(this.labelEx1, 0);
            this.Controls.SetChildIndex(this.btnEnter, 0);
            this.Controls.SetChildIndex(this.txtSaleMan, 0);
            this.Controls.SetChildIndex(this.btnEsc, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.btnSaleMan, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.grpLst.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.DataGridViewEx dgvDetail;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.TextBoxEx txtSaleMan;
        private MILELOR.Food.ControlEx.GroupBoxEx grpLst;
        private MILELOR.Food.ControlEx.ButtonEx btnEsc;
        private MILELOR.Food.ControlEx.ButtonEx btnEnter;
        private MILELOR.Food.ControlEx.ButtonForImage btnSaleMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSheet_sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSaleMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSoftid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIsNew;
        private MILELOR.Food.ControlEx.PanelEx panelOper;
    }
}
