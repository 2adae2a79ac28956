namespace MILELOR.Food.POS
{
    partial class FrmTotCash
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnPrint = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtDealNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.chkOnLine = new System.Windows.Forms.CheckBox();
            this.btnOutExcel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.dateOperTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateOperTimestart = new System.Windows.Forms.DateTimePicker();
            this.butQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.DG = new System.Windows.Forms.DataGridView();
            this.operName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cash = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOutExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(984, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "收银汇总";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnPrint);
            this.panelEx1.Controls.Add(this.txtDealNo);
            this.panelEx1.Controls.Add(this.label3);
            this.panelEx1.Controls.Add(this.chkOnLine);
            this.panelEx1.Controls.Add(this.btnOutExcel);
            this.panelEx1.Controls.Add(this.dateOperTimeEnd);
            this.panelEx1.Controls.Add(this.label2);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.dateOperTimestart);
            this.panelEx1.Controls.Add(this.butQuery);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1020, 81);
            this.panelEx1.TabIndex = 2;
            // 
            // btnPrint
            // 
            this.btnPrint.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrint.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrint.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnPrint.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnPrint.ButtonText = "打印";
            this.btnPrint.buttonValue = null;
            this.btnPrint.CornerRadius = 8;
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPrint.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Grp = 2;
            this.btnPrint.Location = new System.Drawing.Point(894, 13);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(94, 40);
            this.btnPrint.TabIndex = 194;
            this.btnPrint.TabStop = false;
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // txtDealNo
            // 
            this.txtDealNo.EnterToTab = false;
            this.txtDealNo.Location = new System.Drawing.Point(460, 20);
            this.txtDealNo.Name = "txtDealNo";
            this.txtDealNo.Size = new System.Drawing.Size(173, 21);
            this.txtDealNo.TabIndex = 193;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(411, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 192;
            this.label3.Text = "当班号：";
            // 
            // chkOnLine
            // 
            this.chkOnLine.AutoSize = true;
            this.chkOnLine.Location = new System.Drawing.Point(28, 58);
            this.chkOnLine.Name = "chkOnLine";
            this.chkOnLine.Size = new System.Drawing.Size(132, 16);
            this.chkOnLine.TabIndex = 190;
            this.chkOnLine.Text = "获取已上传付款信息";
            this.chkOnLine.UseVisualStyleBackColor = true;
            this.chkOnLine.CheckedChanged += new System.EventHandler(this.chkOnLine_CheckedChanged);
            // 
            // btnOutExcel
            // 
            this.btnOutExcel.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnOutExcel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOutExcel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnOutExcel.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnOutExcel.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnOutExcel.ButtonText = "导出";
            this.btnOutExcel.buttonValue = null;
            this.btnOutExcel.CornerRadius = 8;
            this.btnOutExcel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOutExcel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOutExcel.Grp = 2;
            this.btnOutExcel.Location = new System.Drawing.Point(784, 13);
            this.btnOutExcel.Name = "btnOutExcel";
            this.btnOutExcel.Size = new System.Drawing.Size(94, 40);
            this.btnOutExcel.TabIndex = 189;
            this.btnOutExcel.TabStop = false;
            this.btnOutExcel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOutExcel.UseVisualStyleBackColor = false;
            this.btnOutExcel.Click += new System.EventHandler(this.btnOutExcel_Click);
            // 
            // dateOperTimeEnd
            // 
            this.dateOperTimeEnd.CalendarFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateOperTimeEnd.CustomFormat = "yyyy-MM-dd";
            this.dateOperTimeEnd.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateOperTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateOperTimeEnd.Location = new System.Drawing.Point(255, 13);
            this.dateOperTimeEnd.Name = "dateOperTimeEnd";
            this.dateOperTimeEnd.Size = new System.Drawing.Size(134, 33);
            this.dateOperTimeEnd.TabIndex = 181;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(232, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 180;
            this.label2.Text = "至";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 177;
            this.label1.Text = "起始日期：";
            // 
            // dateOperTimestart
            // 
            this.dateOperTimestart.CalendarFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateOperTimestart.CustomFormat = "yyyy-MM-dd";
            this.dateOperTimestart.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateOperTimestart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateOperTimestart.Location = new System.Drawing.Point(97, 13);
            this.dateOperTimestart.Name = "dateOperTimestart";
            this.dateOperTimestart.Size = new System.Drawing.Size(129, 33);
            this.dateOperTimestart.TabIndex = 176;
            // 
            // butQuery
            // 
            this.butQuery.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.butQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.butQuery.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.butQuery.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.butQuery.ButtonText = "查 询";
            this.butQuery.buttonValue = null;
            this.butQuery.CornerRadius = 8;
            this.butQuery.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butQuery.Grp = 2;
            this.butQuery.Location = new System.Drawing.Point(674, 13);
            this.butQuery.Name = "butQuery";
            this.butQuery.Size = new System.Drawing.Size(94, 40);
            this.butQuery.TabIndex = 175;
            this.butQuery.TabStop = false;
            this.butQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butQuery.UseVisualStyleBackColor = false;
            this.butQuery.Click += new System.EventHandler(this.butQuery_Click);
            // 
            // DG
            // 
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToDeleteRows = false;
            this.DG.AllowUserToResizeColumns = false;
            this.DG.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.DG.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DG.BackgroundColor = System.Drawing.Color.White;
            this.DG.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DG.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DG.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DG.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DG.ColumnHeadersHeight = 36;
            this.DG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.operName,
            this.cash});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DG.DefaultCellStyle = dataGridViewCellStyle3;
            this.DG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DG.EnableHeadersVisualStyles = false;
            this.DG.GridColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.DG.Location = new System.Drawing.Point(2, 130);
            this.DG.MultiSelect = false;
            this.DG.Name = "DG";
            this.DG.ReadOnly = true;
            this.DG.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.DG.RowHeadersVisible = false;
            this.DG.RowTemplate.Height = 52;
            this.DG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DG.Size = new System.Drawing.Size(1020, 636);
            this.DG.TabIndex = 6;
            // 
            // operName
            // 
            this.operName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.operName.Frozen = true;
            this.operName.HeaderText = "收银员";
            this.operName.MinimumWidth = 81;
            this.operName.Name = "operName";
            this.operName.ReadOnly = true;
            this.operName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.operName.Width = 81;
            // 
            // cash
            // 
            this.cash.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.cash.HeaderText = "现金";
            this.cash.Name = "cash";
            this.cash.ReadOnly = true;
            this.cash.Width = 65;
            // 
            // FrmTotCash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.DG);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmTotCash";
            this.Text = "收银汇总";
            this.Load += new System.EventHandler(this.FrmTotCash_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.DG, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOutExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnOutExcel;
        private System.Windows.Forms.DateTimePicker dateOperTimeEnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateOperTimestart;
        private MILELOR.Food.ControlEx.ButtonEx butQuery;
        private System.Windows.Forms.DataGridView DG;
        private System.Windows.Forms.DataGridViewTextBoxColumn operName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cash;
        private System.Windows.Forms.CheckBox chkOnLine;
        private System.Windows.Forms.Label label3;
        private MILELOR.Food.ControlEx.TextBoxEx txtDealNo;
        private MILELOR.Food.ControlEx.ButtonEx btnPrint;
    }
}
