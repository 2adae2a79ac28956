using MILELOR.Cloud.POS.ControlEx;
namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSelPCNo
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkIsShowStock = new System.Windows.Forms.CheckBox();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSure = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dgvPCNo = new System.Windows.Forms.DataGridView();
            this.cFlowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cPCNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cStockQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cValidDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cBirthDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPCNo)).BeginInit();
            this.panelLine2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 22);
            this.lblTitle.Text = "批次号选择";
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.White;
            this.panelLine1.BorderColor = System.Drawing.Color.DarkGray;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.Controls.Add(this.chkIsShowStock);
            this.panelLine1.Controls.Add(this.btnCancel);
            this.panelLine1.Controls.Add(this.btnSure);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.ForeColor = System.Drawing.Color.Black;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(1, 331);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(498, 68);
            this.panelLine1.TabIndex = 114;
            // 
            // chkIsShowStock
            // 
            this.chkIsShowStock.AutoSize = true;
            this.chkIsShowStock.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkIsShowStock.Location = new System.Drawing.Point(12, 22);
            this.chkIsShowStock.Name = "chkIsShowStock";
            this.chkIsShowStock.Size = new System.Drawing.Size(233, 25);
            this.chkIsShowStock.TabIndex = 103;
            this.chkIsShowStock.Text = "是否显示没有库存的数据(F3)";
            this.chkIsShowStock.UseVisualStyleBackColor = true;
            this.chkIsShowStock.CheckedChanged += new System.EventHandler(this.chkIsShowStock_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Five;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(388, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 50);
            this.btnCancel.TabIndex = 100;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSure
            // 
            this.btnSure.BorderColor = System.Drawing.Color.Transparent;
            this.btnSure.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSure.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Five;
            this.btnSure.ButtonGotColor = System.Drawing.Color.FromArgb(91, 182, 149);
            this.btnSure.ButtonLostColor = System.Drawing.Color.FromArgb(75, 162, 130);
            this.btnSure.ButtonText = "确定(Enter)";
            this.btnSure.CornerRadius = 8;
            this.btnSure.EnterColor = System.Drawing.Color.Green;
            this.btnSure.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSure.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.Grp = 2;
            this.btnSure.HotKey = "";
            this.btnSure.IsPay = "0";
            this.btnSure.Location = new System.Drawing.Point(261, 9);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(112, 50);
            this.btnSure.TabIndex = 99;
            this.btnSure.TabStop = false;
            this.btnSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // dgvPCNo
            // 
            this.dgvPCNo.AllowUserToAddRows = false;
            this.dgvPCNo.AllowUserToDeleteRows = false;
            this.dgvPCNo.AllowUserToResizeColumns = false;
            this.dgvPCNo.AllowUserToResizeRows = false;
            this.dgvPCNo.BackgroundColor = System.Drawing.Color.White;
            this.dgvPCNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPCNo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPCNo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(242, 238, 239);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(222, 101, 132);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPCNo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPCNo.ColumnHeadersHeight = 35;
            this.dgvPCNo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cFlowId,
            this.cPCNo,
            this.cStockQty,
            this.cValidDate,
            this.cBirthDate});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPCNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPCNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPCNo.EnableHeadersVisualStyles = false;
            this.dgvPCNo.GridColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.dgvPCNo.Location = new System.Drawing.Point(0, 0);
            this.dgvPCNo.MultiSelect = false;
            this.dgvPCNo.Name = "dgvPCNo";
            this.dgvPCNo.ReadOnly = true;
            this.dgvPCNo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(242, 238, 239);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPCNo.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPCNo.RowHeadersWidth = 10;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvPCNo.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPCNo.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvPCNo.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvPCNo.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvPCNo.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            this.dgvPCNo.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvPCNo.RowTemplate.Height = 23;
            this.dgvPCNo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvPCNo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPCNo.Size = new System.Drawing.Size(498, 287);
            this.dgvPCNo.TabIndex = 115;
            // 
            // cFlowId
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cFlowId.DefaultCellStyle = dataGridViewCellStyle5;
            this.cFlowId.HeaderText = "序号";
            this.cFlowId.Name = "cFlowId";
            this.cFlowId.ReadOnly = true;
            this.cFlowId.Width = 50;
            // 
            // cPCNo
            // 
            this.cPCNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cPCNo.DefaultCellStyle = dataGridViewCellStyle6;
            this.cPCNo.HeaderText = "批次号";
            this.cPCNo.Name = "cPCNo";
            this.cPCNo.ReadOnly = true;
            // 
            // cStockQty
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cStockQty.DefaultCellStyle = dataGridViewCellStyle7;
            this.cStockQty.HeaderText = "库存数量";
            this.cStockQty.Name = "cStockQty";
            this.cStockQty.ReadOnly = true;
            this.cStockQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cStockQty.Width = 80;
            // 
            // cValidDate
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cValidDate.DefaultCellStyle = dataGridViewCellStyle8;
            this.cValidDate.HeaderText = "有效期";
            this.cValidDate.Name = "cValidDate";
            this.cValidDate.ReadOnly = true;
            this.cValidDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cValidDate.Width = 150;
            // 
            // cBirthDate
            // 
            this.cBirthDate.HeaderText = "生产日期";
            this.cBirthDate.Name = "cBirthDate";
            this.cBirthDate.ReadOnly = true;
            this.cBirthDate.Visible = false;
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.DarkGray;
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.dgvPCNo);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine2.ForeColor = System.Drawing.Color.Black;
            this.panelLine2.GotColor = System.Drawing.Color.White;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(1, 44);
            this.panelLine2.LostColor = System.Drawing.Color.White;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(498, 287);
            this.panelLine2.TabIndex = 115;
            // 
            // FrmSelPCNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine1);
            this.Name = "FrmSelPCNo";
            this.Text = "批次号选择";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSelPCNo_FormClosing);
            this.Load += new System.EventHandler(this.FrmSelPCNo_Load);
            this.Shown += new System.EventHandler(this.FrmSelPCNo_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSelPCNo_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.panelLine2, 0);
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPCNo)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PanelLine panelLine1;
        private Bntex btnCancel;
        private Bntex btnSure;
        private System.Windows.Forms.CheckBox chkIsShowStock;
        private System.Windows.Forms.DataGridView dgvPCNo;
        private PanelLine panelLine2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFlowId;
        private System.Windows.Forms.DataGridViewTextBoxColumn cPCNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn cStockQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn cValidDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn cBirthDate;

    }
}
