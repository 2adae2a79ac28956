namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmPrintZKM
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSeach = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dtp2 = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.txtzkCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtp1 = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSheetNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboBranchJG = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPrintPreview = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDesignModel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.cboModel = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.DGV = new MILELOR.Cloud.POS.ControlEx.DataGridViewEx();
            this.Col_cbo = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Col_SheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_branch_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_zk_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_clsbrand_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_prc_zk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_prc_zkrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeach)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesignModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(164, 25);
            this.lblTitle.Text = "折扣码查询及打印";
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSeach);
            this.groupBox1.Controls.Add(this.dtp2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtzkCode);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.dtp1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtSheetNo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cboBranchJG);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(2, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(901, 110);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // btnSeach
            // 
            this.btnSeach.BorderColor = System.Drawing.Color.Transparent;
            this.btnSeach.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSeach.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Normal;
            this.btnSeach.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnSeach.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnSeach.ButtonText = "查询";
            this.btnSeach.CardNo = null;
            this.btnSeach.CornerRadius = 8;
            this.btnSeach.EnterColor = System.Drawing.Color.Green;
            this.btnSeach.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSeach.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnSeach.Grp = 2;
            this.btnSeach.HotKey = "";
            this.btnSeach.IsPay = "0";
            this.btnSeach.Location = new System.Drawing.Point(721, 32);
            this.btnSeach.Name = "btnSeach";
            this.btnSeach.Size = new System.Drawing.Size(100, 50);
            this.btnSeach.TabIndex = 10;
            this.btnSeach.TabStop = false;
            this.btnSeach.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSeach.Click += new System.EventHandler(this.btnSeach_Click);
            // 
            // dtp2
            // 
            this.dtp2.Location = new System.Drawing.Point(248, 70);
            this.dtp2.Name = "dtp2";
            this.dtp2.Size = new System.Drawing.Size(122, 23);
            this.dtp2.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.Location = new System.Drawing.Point(225, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 21);
            this.label5.TabIndex = 8;
            this.label5.Text = "-";
            // 
            // txtzkCode
            // 
            this.txtzkCode.Location = new System.Drawing.Point(515, 21);
            this.txtzkCode.Name = "txtzkCode";
            this.txtzkCode.Size = new System.Drawing.Size(160, 23);
            this.txtzkCode.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.Location = new System.Drawing.Point(452, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 21);
            this.label4.TabIndex = 6;
            this.label4.Text = "折扣码：";
            // 
            // dtp1
            // 
            this.dtp1.Location = new System.Drawing.Point(97, 71);
            this.dtp1.Name = "dtp1";
            this.dtp1.Size = new System.Drawing.Size(122, 23);
            this.dtp1.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.Location = new System.Drawing.Point(6, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 21);
            this.label3.TabIndex = 4;
            this.label3.Text = "日期范围：";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.Location = new System.Drawing.Point(266, 21);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(160, 23);
            this.txtSheetNo.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.Location = new System.Drawing.Point(219, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 21);
            this.label2.TabIndex = 2;
            this.label2.Text = "单号：";
            // 
            // cboBranchJG
            // 
            this.cboBranchJG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBranchJG.FormattingEnabled = true;
            this.cboBranchJG.Location = new System.Drawing.Point(54, 23);
            this.cboBranchJG.Name = "cboBranchJG";
            this.cboBranchJG.Size = new System.Drawing.Size(150, 25);
            this.cboBranchJG.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Location = new System.Drawing.Point(7, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "门店：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.btnPrintPreview);
            this.panel1.Controls.Add(this.btnDesignModel);
            this.panel1.Controls.Add(this.cboModel);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(2, 660);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(901, 100);
            this.panel1.TabIndex = 2;
            // 
            // btnPrint
            // 
            this.btnPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrint.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Green;
            this.btnPrint.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnPrint.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnPrint.ButtonText = "打印";
            this.btnPrint.CardNo = null;
            this.btnPrint.CornerRadius = 8;
            this.btnPrint.EnterColor = System.Drawing.Color.Green;
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPrint.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnPrint.Grp = 2;
            this.btnPrint.HotKey = "";
            this.btnPrint.IsPay = "0";
            this.btnPrint.Location = new System.Drawing.Point(567, 22);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(119, 50);
            this.btnPrint.TabIndex = 9;
            this.btnPrint.TabStop = false;
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrintPreview.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintPreview.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Blue;
            this.btnPrintPreview.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnPrintPreview.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnPrintPreview.ButtonText = "打印预览";
            this.btnPrintPreview.CardNo = null;
            this.btnPrintPreview.CornerRadius = 8;
            this.btnPrintPreview.EnterColor = System.Drawing.Color.Green;
            this.btnPrintPreview.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPrintPreview.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnPrintPreview.Grp = 2;
            this.btnPrintPreview.HotKey = "";
            this.btnPrintPreview.IsPay = "0";
            this.btnPrintPreview.Location = new System.Drawing.Point(398, 22);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(119, 50);
            this.btnPrintPreview.TabIndex = 8;
            this.btnPrintPreview.TabStop = false;
            this.btnPrintPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // btnDesignModel
            // 
            this.btnDesignModel.BorderColor = System.Drawing.Color.Transparent;
            this.btnDesignModel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDesignModel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Normal;
            this.btnDesignModel.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnDesignModel.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnDesignModel.ButtonText = "设计模板";
            this.btnDesignModel.CardNo = null;
            this.btnDesignModel.CornerRadius = 8;
            this.btnDesignModel.EnterColor = System.Drawing.Color.Green;
            this.btnDesignModel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDesignModel.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnDesignModel.Grp = 2;
            this.btnDesignModel.HotKey = "";
            this.btnDesignModel.IsPay = "0";
            this.btnDesignModel.Location = new System.Drawing.Point(229, 22);
            this.btnDesignModel.Name = "btnDesignModel";
            this.btnDesignModel.Size = new System.Drawing.Size(119, 50);
            this.btnDesignModel.TabIndex = 7;
            this.btnDesignModel.TabStop = false;
            this.btnDesignModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDesignModel.Click += new System.EventHandler(this.btnDesignModel_Click);
            // 
            // cboModel
            // 
            this.cboModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModel.FormattingEnabled = true;
            this.cboModel.Location = new System.Drawing.Point(70, 37);
            this.cboModel.Name = "cboModel";
            this.cboModel.Size = new System.Drawing.Size(134, 25);
            this.cboModel.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.Location = new System.Drawing.Point(15, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 21);
            this.label6.TabIndex = 5;
            this.label6.Text = "模板：";
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(26, 185);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 4;
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // DGV
            // 
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            this.DGV.AllowUserToOrderColumns = true;
            this.DGV.AllowUserToResizeColumns = false;
            this.DGV.AllowUserToResizeRows = false;
            this.DGV.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV.ColumnHeadersHeight = 40;
            this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_cbo,
            this.Col_SheetNo,
            this.Col_branch_no,
            this.Col_zk_barcode,
            this.Col_clsbrand_type,
            this.col_no,
            this.col_name,
            this.Col_prc_zk,
            this.Col_prc_zkrate,
            this.item});
            this.DGV.Location = new System.Drawing.Point(5, 169);
            this.DGV.Name = "DGV";
            this.DGV.RowHeadersVisible = false;
            this.DGV.RowTemplate.Height = 23;
            this.DGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV.Size = new System.Drawing.Size(895, 495);
            this.DGV.TabIndex = 5;
            // 
            // Col_cbo
            // 
            this.Col_cbo.HeaderText = "";
            this.Col_cbo.Name = "Col_cbo";
            this.Col_cbo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Col_cbo.Width = 53;
            // 
            // Col_SheetNo
            // 
            this.Col_SheetNo.HeaderText = "单号";
            this.Col_SheetNo.Name = "Col_SheetNo";
            this.Col_SheetNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_SheetNo.Width = 120;
            // 
            // Col_branch_no
            // 
            this.Col_branch_no.HeaderText = "促销机构";
            this.Col_branch_no.Name = "Col_branch_no";
            this.Col_branch_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_branch_no.Width = 99;
            // 
            // Col_zk_barcode
            // 
            this.Col_zk_barcode.HeaderText = "折扣码";
            this.Col_zk_barcode.Name = "Col_zk_barcode";
            this.Col_zk_barcode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_zk_barcode.Width = 120;
            // 
            // Col_clsbrand_type
            // 
            this.Col_clsbrand_type.HeaderText = "促销类型";
            this.Col_clsbrand_type.Name = "Col_clsbrand_type";
            this.Col_clsbrand_type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_no
            // 
            this.col_no.HeaderText = "编号";
            this.col_no.Name = "col_no";
            this.col_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_name
            // 
            this.col_name.HeaderText = "名称";
            this.col_name.Name = "col_name";
            this.col_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_prc_zk
            // 
            this.Col_prc_zk.HeaderText = "折扣类型";
            this.Col_prc_zk.Name = "Col_prc_zk";
            this.Col_prc_zk.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_prc_zkrate
            // 
            this.Col_prc_zkrate.HeaderText = "折扣值";
            this.Col_prc_zkrate.Name = "Col_prc_zkrate";
            this.Col_prc_zkrate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // item
            // 
            this.item.HeaderText = "Column1";
            this.item.Name = "item";
            this.item.Visible = false;
            // 
            // FrmPrintZKM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(905, 763);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.DGV);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmPrintZKM";
            this.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Text = "折扣码查询及打印";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPrintZKM_FormClosing);
            this.Load += new System.EventHandler(this.FrmPrintZKM_Load);
            this.Shown += new System.EventHandler(this.FrmPrintZKM_Shown);
            this.Controls.SetChildIndex(this.DGV, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.chkAll, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeach)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesignModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboBranchJG;
        private System.Windows.Forms.TextBox txtSheetNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtp1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtzkCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtp2;
        private System.Windows.Forms.Label label5;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSeach;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboModel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDesignModel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPrintPreview;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPrint;
        private MILELOR.Cloud.POS.ControlEx.DataGridViewEx DGV;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Col_cbo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_SheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_branch_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_zk_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_clsbrand_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_prc_zk;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_prc_zkrate;
        private System.Windows.Forms.DataGridViewTextBoxColumn item;
    }
}
