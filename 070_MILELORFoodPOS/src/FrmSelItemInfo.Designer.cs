namespace MILELOR.Food.POS
{
    partial class FrmSelItemInfo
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
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle noStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle subNoStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle nameStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle priceStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle unitStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle flagNameStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtSechKey = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnSech = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.treeView = new System.Windows.Forms.TreeView();
            this.lblPageIndex = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPageSize = new System.Windows.Forms.TextBox();
            this.btnUpPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.bntNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.chkSelAll = new System.Windows.Forms.CheckBox();
            this.dgvItemlist = new System.Windows.Forms.DataGridView();
            this.ColSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSub_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBar_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSalePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem_flagName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSech)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(803, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(767, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "选择商品";
            // 
            // txtSechKey
            // 
            this.txtSechKey.EnterToTab = false;
            this.txtSechKey.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSechKey.Location = new System.Drawing.Point(170, 68);
            this.txtSechKey.Name = "txtSechKey";
            this.txtSechKey.Size = new System.Drawing.Size(162, 29);
            this.txtSechKey.TabIndex = 1;
            // 
            // btnSech
            // 
            this.btnSech.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSech.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSech.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Primary;
            this.btnSech.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnSech.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnSech.ButtonText = "搜索";
            this.btnSech.buttonValue = null;
            this.btnSech.CornerRadius = 8;
            this.btnSech.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSech.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSech.Grp = 2;
            this.btnSech.Location = new System.Drawing.Point(338, 65);
            this.btnSech.Name = "btnSech";
            this.btnSech.Size = new System.Drawing.Size(82, 32);
            this.btnSech.TabIndex = 2;
            this.btnSech.TabStop = false;
            this.btnSech.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSech.UseVisualStyleBackColor = false;
            this.btnSech.Click += new System.EventHandler(this.btnSech_Click);
            // 
            // treeView
            // 
            this.treeView.BackColor = System.Drawing.Color.Silver;
            this.treeView.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView.Location = new System.Drawing.Point(4, 110);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(164, 365);
            this.treeView.TabIndex = 3;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // lblPageIndex
            // 
            this.lblPageIndex.AutoSize = true;
            this.lblPageIndex.ForeColor = System.Drawing.Color.Silver;
            this.lblPageIndex.Location = new System.Drawing.Point(353, 502);
            this.lblPageIndex.Name = "lblPageIndex";
            this.lblPageIndex.Size = new System.Drawing.Size(35, 12);
            this.lblPageIndex.TabIndex = 35;
            this.lblPageIndex.Text = "第1页";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Silver;
            this.label1.Location = new System.Drawing.Point(318, 502);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 34;
            this.label1.Text = "条/页";
            // 
            // txtPageSize
            // 
            this.txtPageSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtPageSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPageSize.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPageSize.ForeColor = System.Drawing.Color.Gray;
            this.txtPageSize.Location = new System.Drawing.Point(280, 496);
            this.txtPageSize.MaxLength = 4;
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.Size = new System.Drawing.Size(34, 23);
            this.txtPageSize.TabIndex = 33;
            this.txtPageSize.Text = "20";
            // 
            // btnUpPage
            // 
            this.btnUpPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnUpPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Primary;
            this.btnUpPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnUpPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnUpPage.ButtonText = "上一页";
            this.btnUpPage.buttonValue = null;
            this.btnUpPage.CornerRadius = 8;
            this.btnUpPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUpPage.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpPage.Grp = 2;
            this.btnUpPage.Location = new System.Drawing.Point(200, 490);
            this.btnUpPage.Name = "btnUpPage";
            this.btnUpPage.Size = new System.Drawing.Size(65, 32);
            this.btnUpPage.TabIndex = 36;
            this.btnUpPage.TabStop = false;
            this.btnUpPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpPage.UseVisualStyleBackColor = false;
            this.btnUpPage.Click += new System.EventHandler(this.btnUpPage_Click);
            // 
            // bntNextPage
            // 
            this.bntNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.bntNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Primary;
            this.bntNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.bntNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.bntNextPage.ButtonText = "下一页";
            this.bntNextPage.buttonValue = null;
            this.bntNextPage.CornerRadius = 8;
            this.bntNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntNextPage.Grp = 2;
            this.bntNextPage.Location = new System.Drawing.Point(394, 490);
            this.bntNextPage.Name = "bntNextPage";
            this.bntNextPage.Size = new System.Drawing.Size(65, 32);
            this.bntNextPage.TabIndex = 37;
            this.bntNextPage.TabStop = false;
            this.bntNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntNextPage.UseVisualStyleBackColor = false;
            this.bntNextPage.Click += new System.EventHandler(this.bntNextPage_Click);
            // 
            // chkSelAll
            // 
            this.chkSelAll.AutoSize = true;
            this.chkSelAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.chkSelAll.Checked = true;
            this.chkSelAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelAll.Location = new System.Drawing.Point(181, 120);
            this.chkSelAll.Name = "chkSelAll";
            this.chkSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkSelAll.TabIndex = 38;
            this.chkSelAll.UseVisualStyleBackColor = false;
            // 
            // dgvItemlist
            // 
            this.dgvItemlist.AllowUserToAddRows = false;
            this.dgvItemlist.AllowUserToDeleteRows = false;
            this.dgvItemlist.AllowUserToResizeRows = false;
            this.dgvItemlist.BackgroundColor = System.Drawing.Color.Silver;
            this.dgvItemlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvItemlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            headerStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.Info;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvItemlist.ColumnHeadersHeight = 35;
            this.dgvItemlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSeleded,
            this.col_no,
            this.ColItem_flag,
            this.ColItem_id,
            this.ColSub_no,
            this.ColItem_Name,
            this.ColBar_code,
            this.ColSalePrice,
            this.ColUnit,
            this.ColItem_flagName});
            this.dgvItemlist.EnableHeadersVisualStyles = false;
            this.dgvItemlist.Location = new System.Drawing.Point(169, 110);
            this.dgvItemlist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvItemlist.MultiSelect = false;
            this.dgvItemlist.Name = "dgvItemlist";
            this.dgvItemlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvItemlist.RowHeadersVisible = false;
            this.dgvItemlist.RowHeadersWidth = 50;
            rowsStyle.BackColor = System.Drawing.Color.Silver;
            this.dgvItemlist.RowsDefaultCellStyle = rowsStyle;
            this.dgvItemlist.RowTemplate.Height = 30;
            this.dgvItemlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemlist.Size = new System.Drawing.Size(632, 365);
            this.dgvItemlist.TabIndex = 39;
            // 
            // ColSeleded
            // 
            this.ColSeleded.Frozen = true;
            this.ColSeleded.HeaderText = "";
            this.ColSeleded.Name = "ColSeleded";
            this.ColSeleded.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColSeleded.Width = 40;
            // 
            // col_no
            // 
            noStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.col_no.DefaultCellStyle = noStyle;
            this.col_no.HeaderText = "序列";
            this.col_no.Name = "col_no";
            this.col_no.Width = 40;
            // 
            // ColItem_flag
            // 
            this.ColItem_flag.HeaderText = "ColItem_flag";
            this.ColItem_flag.Name = "ColItem_flag";
            this.ColItem_flag.Visible = false;
            // 
            // ColItem_id
            // 
            this.ColItem_id.HeaderText = "id";
            this.ColItem_id.Name = "ColItem_id";
            this.ColItem_id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColItem_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColItem_id.Visible = false;
            // 
            // ColSub_no
            // 
            subNoStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColSub_no.DefaultCellStyle = subNoStyle;
            this.ColSub_no.HeaderText = "货号";
            this.ColSub_no.Name = "ColSub_no";
            this.ColSub_no.ReadOnly = true;
            this.ColSub_no.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSub_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColItem_Name
            // 
            nameStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColItem_Name.DefaultCellStyle = nameStyle;
            this.ColItem_Name.HeaderText = "商品名称";
            this.ColItem_Name.Name = "ColItem_Name";
            this.ColItem_Name.ReadOnly = true;
            this.ColItem_Name.Width = 150;
            // 
            // ColBar_code
            // 
            this.ColBar_code.HeaderText = "条码";
            this.ColBar_code.Name = "ColBar_code";
            this.ColBar_code.ReadOnly = true;
            this.ColBar_code.Visible = false;
            // 
            // ColSalePrice
            // 
            priceStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColSalePrice.DefaultCellStyle = priceStyle;
            this.ColSalePrice.HeaderText = "售价";
            this.ColSalePrice.Name = "ColSalePrice";
            this.ColSalePrice.ReadOnly = true;
            // 
            // ColUnit
            // 
            unitStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColUnit.DefaultCellStyle = unitStyle;
            this.ColUnit.HeaderText = "单位";
            this.ColUnit.Name = "ColUnit";
            this.ColUnit.ReadOnly = true;
            // 
            // ColItem_flagName
            // 
            flagNameStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColItem_flagName.DefaultCellStyle = flagNameStyle;
            this.ColItem_flagName.HeaderText = "商品属性";
            this.ColItem_flagName.Name = "ColItem_flagName";
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Primary;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnOK.ButtonText = "确定";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnOK.Grp = 2;
            this.btnOK.Location = new System.Drawing.Point(580, 482);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 50);
            this.btnOK.TabIndex = 40;
            this.btnOK.TabStop = false;
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(686, 482);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 50);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmSelItemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(807, 543);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkSelAll);
            this.Controls.Add(this.dgvItemlist);
            this.Controls.Add(this.bntNextPage);
            this.Controls.Add(this.btnUpPage);
            this.Controls.Add(this.lblPageIndex);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPageSize);
            this.Controls.Add(this.txtSechKey);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.btnSech);
            this.Name = "FrmSelItemInfo";
            this.Text = "选择商品";
            this.Load += new System.EventHandler(this.FrmSelItemInfo_Load);
            this.Controls.SetChildIndex(this.btnSech, 0);
            this.Controls.SetChildIndex(this.treeView, 0);
            this.Controls.SetChildIndex(this.txtSechKey, 0);
            this.Controls.SetChildIndex(this.txtPageSize, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.lblPageIndex, 0);
            this.Controls.SetChildIndex(this.btnUpPage, 0);
            this.Controls.SetChildIndex(this.bntNextPage, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.dgvItemlist, 0);
            this.Controls.SetChildIndex(this.chkSelAll, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSech)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private MILELOR.Food.ControlEx.TextBoxEx txtSechKey;
        private MILELOR.Food.ControlEx.ButtonEx btnSech;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Label lblPageIndex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPageSize;
        private MILELOR.Food.ControlEx.ButtonEx btnUpPage;
        private MILELOR.Food.ControlEx.ButtonEx bntNextPage;
        private System.Windows.Forms.CheckBox chkSelAll;
        private System.Windows.Forms.DataGridView dgvItemlist;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSub_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBar_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSalePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_flagName;
        private MILELOR.Food.ControlEx.ButtonEx btnOK;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private System.Windows.Forms.Timer timer1;
    }
}
