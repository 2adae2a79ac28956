namespace MILELOR.Food.POS.FrmDelivery
{
    partial class FrmDeliveryAdministration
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
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonEx4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonEx5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtPhone = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtOrder = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvDetail = new System.Windows.Forms.DataGridView();
            this.ColRadio = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColOrderNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReceivable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(876, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(840, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "外送管理";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(2, 503);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(876, 75);
            this.panelEx1.TabIndex = 1;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.buttonEx4);
            this.panelEx2.Controls.Add(this.buttonEx3);
            this.panelEx2.Controls.Add(this.buttonEx2);
            this.panelEx2.Controls.Add(this.buttonEx1);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(0, 1);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(876, 74);
            this.panelEx2.TabIndex = 2;
            // 
            // buttonEx4
            // 
            this.buttonEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx4.ButtonText = "退单";
            this.buttonEx4.buttonValue = null;
            this.buttonEx4.CornerRadius = 8;
            this.buttonEx4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx4.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx4.Grp = 2;
            this.buttonEx4.Location = new System.Drawing.Point(756, 12);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(100, 50);
            this.buttonEx4.TabIndex = 12;
            this.buttonEx4.TabStop = false;
            this.buttonEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx4.UseVisualStyleBackColor = false;
            this.buttonEx4.Click += new System.EventHandler(this.buttonEx4_Click);
            // 
            // buttonEx3
            // 
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx3.ButtonText = "结单";
            this.buttonEx3.buttonValue = null;
            this.buttonEx3.CornerRadius = 8;
            this.buttonEx3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx3.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(637, 12);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(100, 50);
            this.buttonEx3.TabIndex = 11;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = false;
            this.buttonEx3.Click += new System.EventHandler(this.buttonEx3_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx2.ButtonText = "反选";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx2.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(133, 12);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(100, 50);
            this.buttonEx2.TabIndex = 10;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = false;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx1.ButtonText = "全选";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx1.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(17, 12);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(100, 50);
            this.buttonEx1.TabIndex = 9;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.buttonEx5);
            this.panelEx3.Controls.Add(this.txtPhone);
            this.panelEx3.Controls.Add(this.txtName);
            this.panelEx3.Controls.Add(this.txtOrder);
            this.panelEx3.Controls.Add(this.labelEx3);
            this.panelEx3.Controls.Add(this.labelEx2);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(2, 49);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(876, 73);
            this.panelEx3.TabIndex = 5;
            // 
            // buttonEx5
            // 
            this.buttonEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx5.ButtonText = "查询";
            this.buttonEx5.buttonValue = null;
            this.buttonEx5.CornerRadius = 8;
            this.buttonEx5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx5.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx5.Grp = 2;
            this.buttonEx5.Location = new System.Drawing.Point(734, 10);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(100, 50);
            this.buttonEx5.TabIndex = 13;
            this.buttonEx5.TabStop = false;
            this.buttonEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx5.UseVisualStyleBackColor = false;
            this.buttonEx5.Click += new System.EventHandler(this.buttonEx5_Click);
            // 
            // txtPhone
            // 
            this.txtPhone.EnterToTab = false;
            this.txtPhone.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtPhone.Location = new System.Drawing.Point(540, 21);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(148, 29);
            this.txtPhone.TabIndex = 5;
            // 
            // txtName
            // 
            this.txtName.EnterToTab = false;
            this.txtName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtName.Location = new System.Drawing.Point(300, 21);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(148, 29);
            this.txtName.TabIndex = 4;
            // 
            // txtOrder
            // 
            this.txtOrder.EnterToTab = false;
            this.txtOrder.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtOrder.Location = new System.Drawing.Point(78, 21);
            this.txtOrder.Name = "txtOrder";
            this.txtOrder.Size = new System.Drawing.Size(148, 29);
            this.txtOrder.TabIndex = 3;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.Location = new System.Drawing.Point(465, 24);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "订餐电话:";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.Location = new System.Drawing.Point(242, 24);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(62, 21);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "订餐人:";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.Location = new System.Drawing.Point(17, 24);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(62, 21);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "订单号:";
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.dgvDetail);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(2, 122);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(876, 381);
            this.panelEx4.TabIndex = 4;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeColumns = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetail.ColumnHeadersHeight = 35;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRadio,
            this.ColOrderNum,
            this.ColReceivable,
            this.ColName,
            this.ColPhone,
            this.ColAddr});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.GridColor = System.Drawing.SystemColors.Control;
            this.dgvDetail.Location = new System.Drawing.Point(0, 0);
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowHeadersWidth = 50;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            this.dgvDetail.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.Size = new System.Drawing.Size(876, 381);
            this.dgvDetail.TabIndex = 14;
            // 
            // ColRadio
            // 
            this.ColRadio.HeaderText = "选择";
            this.ColRadio.Name = "ColRadio";
            this.ColRadio.Width = 80;
            // 
            // ColOrderNum
            // 
            this.ColOrderNum.HeaderText = "订单号";
            this.ColOrderNum.Name = "ColOrderNum";
            this.ColOrderNum.ReadOnly = true;
            this.ColOrderNum.Width = 200;
            // 
            // ColReceivable
            // 
            this.ColReceivable.HeaderText = "应收";
            this.ColReceivable.Name = "ColReceivable";
            this.ColReceivable.ReadOnly = true;
            this.ColReceivable.Width = 80;
            // 
            // ColName
            // 
            this.ColName.HeaderText = "订餐人";
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.Width = 120;
            // 
            // ColPhone
            // 
            this.ColPhone.HeaderText = "订餐电话";
            this.ColPhone.Name = "ColPhone";
            this.ColPhone.ReadOnly = true;
            this.ColPhone.Width = 150;
            // 
            // ColAddr
            // 
            this.ColAddr.HeaderText = "订餐地址";
            this.ColAddr.Name = "ColAddr";
            this.ColAddr.ReadOnly = true;
            this.ColAddr.Width = 245;
            // 
            // FrmDeliveryAdministration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 580);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmDeliveryAdministration";
            this.Text = "外送管理";
            this.Load += new System.EventHandler(this.FrmDeliveryAdministration_Load);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.Controls.SetChildIndex(this.panelEx4, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).EndInit();
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx4;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private System.Windows.Forms.DataGridView dgvDetail;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.TextBoxEx txtOrder;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx5;
        private MILELOR.Food.ControlEx.TextBoxEx txtPhone;
        private MILELOR.Food.ControlEx.TextBoxEx txtName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColRadio;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOrderNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReceivable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAddr;
    }
}
