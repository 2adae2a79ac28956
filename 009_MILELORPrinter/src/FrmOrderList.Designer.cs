namespace MILELOR.Printer
{
    partial class FrmOrderList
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label11 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvPrintFinish = new System.Windows.Forms.DataGridView();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtSheetNo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.btnSearch = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPrintAgain = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblPageIndex = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPageSize = new System.Windows.Forms.TextBox();
            this.bntNextPage = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnUpPage = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.cCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.c_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSoftId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cOperDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintFinish)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintAgain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpPage)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::MILELOR.Printer.Properties.Resources.背景;
            this.panel1.Controls.Add(this.panelLine1);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(650, 50);
            this.panel1.TabIndex = 16;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolMain_MouseDown);
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.btnClose);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(603, 0);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(47, 50);
            this.panelLine1.TabIndex = 19;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackgroundImage = global::MILELOR.Printer.Properties.Resources.Close;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BorderColor = System.Drawing.Color.White;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRectangle;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnClose.Grp = 2;
            this.btnClose.Image = global::MILELOR.Printer.Properties.Resources.bntClose;
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(11, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(30, 30);
            this.btnClose.TabIndex = 15;
            this.btnClose.TabStop = false;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(12, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(132, 30);
            this.label11.TabIndex = 18;
            this.label11.Text = "打印记录查询";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(208, 217, 208);
            this.panel2.Controls.Add(this.dgvPrintFinish);
            this.panel2.Controls.Add(this.chkAll);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 50);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(650, 435);
            this.panel2.TabIndex = 17;
            // 
            // dgvPrintFinish
            // 
            this.dgvPrintFinish.AllowUserToAddRows = false;
            this.dgvPrintFinish.AllowUserToDeleteRows = false;
            this.dgvPrintFinish.AllowUserToOrderColumns = true;
            this.dgvPrintFinish.AllowUserToResizeColumns = false;
            this.dgvPrintFinish.AllowUserToResizeRows = false;
            this.dgvPrintFinish.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrintFinish.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintFinish.ColumnHeadersHeight = 35;
            this.dgvPrintFinish.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cCheck,
            this.c_no,
            this.cSoftId,
            this.cSheetNo,
            this.cOperDate,
            this.cState});
            this.dgvPrintFinish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPrintFinish.Location = new System.Drawing.Point(0, 0);
            this.dgvPrintFinish.MultiSelect = false;
            this.dgvPrintFinish.Name = "dgvPrintFinish";
            this.dgvPrintFinish.RowHeadersVisible = false;
            this.dgvPrintFinish.RowHeadersWidth = 50;
            this.dgvPrintFinish.RowTemplate.Height = 30;
            this.dgvPrintFinish.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintFinish.Size = new System.Drawing.Size(650, 435);
            this.dgvPrintFinish.TabIndex = 1;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(15, 7);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 2;
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(208, 217, 208);
            this.panel3.Controls.Add(this.txtSheetNo);
            this.panel3.Controls.Add(this.btnSearch);
            this.panel3.Controls.Add(this.btnPrintAgain);
            this.panel3.Controls.Add(this.lblPageIndex);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.txtPageSize);
            this.panel3.Controls.Add(this.bntNextPage);
            this.panel3.Controls.Add(this.btnUpPage);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 485);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(650, 55);
            this.panel3.TabIndex = 18;
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSheetNo.HintText = "输入单号查找";
            this.txtSheetNo.Location = new System.Drawing.Point(12, 11);
            this.txtSheetNo.MaxLength = 30;
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(144, 35);
            this.txtSheetNo.TabIndex = 4;
            this.txtSheetNo.TextHeight = 35;
            this.txtSheetNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSheetNo_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.BorderColor = System.Drawing.Color.Transparent;
            this.btnSearch.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSearch.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRectangle;
            this.btnSearch.ButtonGotColor = System.Drawing.Color.FromArgb(255, 122, 122);
            this.btnSearch.ButtonLostColor = System.Drawing.Color.FromArgb(249, 79, 79);
            this.btnSearch.ButtonText = "查    找";
            this.btnSearch.CornerRadius = 8;
            this.btnSearch.EnterColor = System.Drawing.Color.Green;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSearch.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.Grp = 2;
            this.btnSearch.IsPay = "0";
            this.btnSearch.Location = new System.Drawing.Point(167, 16);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(70, 30);
            this.btnSearch.TabIndex = 48;
            this.btnSearch.TabStop = false;
            this.btnSearch.Text = "查询(F5)";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearch.Click += new System.EventHandler(this.btnSech_Click);
            // 
            // btnPrintAgain
            // 
            this.btnPrintAgain.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrintAgain.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintAgain.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRectangle;
            this.btnPrintAgain.ButtonGotColor = System.Drawing.Color.FromArgb(255, 122, 122);
            this.btnPrintAgain.ButtonLostColor = System.Drawing.Color.FromArgb(249, 79, 79);
            this.btnPrintAgain.ButtonText = "重    打";
            this.btnPrintAgain.CornerRadius = 8;
            this.btnPrintAgain.EnterColor = System.Drawing.Color.Green;
            this.btnPrintAgain.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintAgain.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPrintAgain.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintAgain.Grp = 2;
            this.btnPrintAgain.IsPay = "0";
            this.btnPrintAgain.Location = new System.Drawing.Point(255, 16);
            this.btnPrintAgain.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.btnPrintAgain.Name = "btnPrintAgain";
            this.btnPrintAgain.Size = new System.Drawing.Size(70, 30);
            this.btnPrintAgain.TabIndex = 46;
            this.btnPrintAgain.TabStop = false;
            this.btnPrintAgain.Text = "查询(F5)";
            this.btnPrintAgain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintAgain.Click += new System.EventHandler(this.btnPrintAgain_Click);
            // 
            // lblPageIndex
            // 
            this.lblPageIndex.AutoSize = true;
            this.lblPageIndex.ForeColor = System.Drawing.Color.Black;
            this.lblPageIndex.Location = new System.Drawing.Point(508, 27);
            this.lblPageIndex.Name = "lblPageIndex";
            this.lblPageIndex.Size = new System.Drawing.Size(39, 17);
            this.lblPageIndex.TabIndex = 45;
            this.lblPageIndex.Text = "第1页";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(473, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 17);
            this.label1.TabIndex = 44;
            this.label1.Text = "条/页";
            // 
            // txtPageSize
            // 
            this.txtPageSize.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtPageSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPageSize.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPageSize.ForeColor = System.Drawing.Color.Gray;
            this.txtPageSize.Location = new System.Drawing.Point(433, 21);
            this.txtPageSize.MaxLength = 4;
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.Size = new System.Drawing.Size(34, 23);
            this.txtPageSize.TabIndex = 43;
            this.txtPageSize.Text = "20";
            this.txtPageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bntNextPage
            // 
            this.bntNextPage.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.bntNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntNextPage.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRectangle;
            this.bntNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(255, 122, 122);
            this.bntNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(249, 79, 79);
            this.bntNextPage.ButtonText = "下一页";
            this.bntNextPage.CornerRadius = 8;
            this.bntNextPage.EnterColor = System.Drawing.Color.Green;
            this.bntNextPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.bntNextPage.Grp = 0;
            this.bntNextPage.IsPay = "0";
            this.bntNextPage.Location = new System.Drawing.Point(553, 16);
            this.bntNextPage.Margin = new System.Windows.Forms.Padding(0);
            this.bntNextPage.Name = "bntNextPage";
            this.bntNextPage.Size = new System.Drawing.Size(70, 30);
            this.bntNextPage.TabIndex = 42;
            this.bntNextPage.TabStop = false;
            this.bntNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntNextPage.Click += new System.EventHandler(this.bntNextPage_Click);
            // 
            // btnUpPage
            // 
            this.btnUpPage.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnUpPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpPage.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRectangle;
            this.btnUpPage.ButtonGotColor = System.Drawing.Color.FromArgb(255, 122, 122);
            this.btnUpPage.ButtonLostColor = System.Drawing.Color.FromArgb(249, 79, 79);
            this.btnUpPage.ButtonText = "上一页";
            this.btnUpPage.CornerRadius = 8;
            this.btnUpPage.EnterColor = System.Drawing.Color.Green;
            this.btnUpPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUpPage.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnUpPage.Grp = 0;
            this.btnUpPage.IsPay = "0";
            this.btnUpPage.Location = new System.Drawing.Point(342, 16);
            this.btnUpPage.Margin = new System.Windows.Forms.Padding(0);
            this.btnUpPage.Name = "btnUpPage";
            this.btnUpPage.Size = new System.Drawing.Size(70, 30);
            this.btnUpPage.TabIndex = 41;
            this.btnUpPage.TabStop = false;
            this.btnUpPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpPage.Click += new System.EventHandler(this.btnUpPage_Click);
            // 
            // cCheck
            // 
            this.cCheck.HeaderText = "";
            this.cCheck.Name = "cCheck";
            this.cCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cCheck.Width = 40;
            // 
            // c_no
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.c_no.DefaultCellStyle = dataGridViewCellStyle1;
            this.c_no.HeaderText = "序号";
            this.c_no.Name = "c_no";
            this.c_no.ReadOnly = true;
            this.c_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.c_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.c_no.Width = 60;
            // 
            // cSoftId
            // 
            this.cSoftId.DataPropertyName = "softid";
            this.cSoftId.HeaderText = "企业ID";
            this.cSoftId.Name = "cSoftId";
            this.cSoftId.ReadOnly = true;
            this.cSoftId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cSoftId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cSheetNo
            // 
            this.cSheetNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cSheetNo.DataPropertyName = "sheet_no";
            this.cSheetNo.HeaderText = "单号";
            this.cSheetNo.Name = "cSheetNo";
            this.cSheetNo.ReadOnly = true;
            this.cSheetNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cSheetNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cOperDate
            // 
            this.cOperDate.DataPropertyName = "oper_date";
            this.cOperDate.HeaderText = "落单时间";
            this.cOperDate.Name = "cOperDate";
            this.cOperDate.ReadOnly = true;
            this.cOperDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cOperDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cOperDate.Width = 195;
            // 
            // cState
            // 
            this.cState.DataPropertyName = "order_state";
            this.cState.HeaderText = "状态";
            this.cState.Name = "cState";
            this.cState.ReadOnly = true;
            this.cState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FrmOrderList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::MILELOR.Printer.Properties.Resources.背景;
            this.ClientSize = new System.Drawing.Size(650, 540);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FrmOrderList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "订单列表";
            this.Load += new System.EventHandler(this.FrmOrderList_Load);
            this.panel1.ResumeLayout(false);
            this.panelLine1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintFinish)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintAgain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpPage)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.DataGridView dgvPrintFinish;
        private System.Windows.Forms.Label lblPageIndex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPageSize;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntNextPage;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnUpPage;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPrintAgain;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSearch;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtSheetNo;
        private System.Windows.Forms.Label label11;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn c_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSoftId;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn cOperDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn cState;
    }
}
