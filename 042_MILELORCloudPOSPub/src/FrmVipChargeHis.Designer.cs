namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipChargeHis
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvSaved = new System.Windows.Forms.DataGridView();
            this.rowId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtKey = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.lblVipInfo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.bntex3 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaved)).BeginInit();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 22);
            this.lblTitle.Text = "";
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.panel1);
            this.panelLine1.Controls.Add(this.panelLine3);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(1, 44);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(748, 755);
            this.panelLine1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvSaved);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 111);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(748, 644);
            this.panel1.TabIndex = 69;
            // 
            // dgvSaved
            // 
            this.dgvSaved.AllowUserToAddRows = false;
            this.dgvSaved.AllowUserToDeleteRows = false;
            this.dgvSaved.AllowUserToResizeRows = false;
            this.dgvSaved.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaved.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSaved.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSaved.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(242, 238, 239);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(222, 101, 132);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaved.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSaved.ColumnHeadersHeight = 35;
            this.dgvSaved.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowId,
            this.item_id,
            this.oper_date,
            this.oper_desc,
            this.item_name,
            this.item_qty,
            this.item_subno,
            this.item_barcode,
            this.memo});
            this.dgvSaved.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaved.EnableHeadersVisualStyles = false;
            this.dgvSaved.GridColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.dgvSaved.Location = new System.Drawing.Point(0, 0);
            this.dgvSaved.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvSaved.MultiSelect = false;
            this.dgvSaved.Name = "dgvSaved";
            this.dgvSaved.ReadOnly = true;
            this.dgvSaved.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaved.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSaved.RowHeadersVisible = false;
            this.dgvSaved.RowHeadersWidth = 50;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSaved.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSaved.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvSaved.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvSaved.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvSaved.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            this.dgvSaved.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvSaved.RowTemplate.Height = 30;
            this.dgvSaved.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaved.Size = new System.Drawing.Size(748, 644);
            this.dgvSaved.TabIndex = 1;
            // 
            // rowId
            // 
            this.rowId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rowId.DefaultCellStyle = dataGridViewCellStyle4;
            this.rowId.FillWeight = 206.1856F;
            this.rowId.HeaderText = "行号";
            this.rowId.Name = "rowId";
            this.rowId.ReadOnly = true;
            this.rowId.Width = 50;
            // 
            // item_id
            // 
            this.item_id.HeaderText = "item_id";
            this.item_id.Name = "item_id";
            this.item_id.ReadOnly = true;
            this.item_id.Visible = false;
            // 
            // oper_date
            // 
            this.oper_date.HeaderText = "时间";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            this.oper_date.Width = 130;
            // 
            // oper_desc
            // 
            this.oper_desc.HeaderText = "操作";
            this.oper_desc.Name = "oper_desc";
            this.oper_desc.ReadOnly = true;
            this.oper_desc.Width = 55;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle5;
            this.item_name.FillWeight = 64.60481F;
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            // 
            // item_qty
            // 
            this.item_qty.HeaderText = "数量";
            this.item_qty.Name = "item_qty";
            this.item_qty.ReadOnly = true;
            this.item_qty.Width = 55;
            // 
            // item_subno
            // 
            this.item_subno.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_subno.DefaultCellStyle = dataGridViewCellStyle6;
            this.item_subno.FillWeight = 64.60481F;
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            this.item_subno.ReadOnly = true;
            // 
            // item_barcode
            // 
            this.item_barcode.HeaderText = "条码";
            this.item_barcode.Name = "item_barcode";
            this.item_barcode.ReadOnly = true;
            // 
            // memo
            // 
            this.memo.HeaderText = "备注";
            this.memo.Name = "memo";
            this.memo.ReadOnly = true;
            this.memo.Width = 150;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine3.Controls.Add(this.label4);
            this.panelLine3.Controls.Add(this.txtKey);
            this.panelLine3.Controls.Add(this.lblVipInfo);
            this.panelLine3.Controls.Add(this.label1);
            this.panelLine3.Controls.Add(this.label12);
            this.panelLine3.Controls.Add(this.bntex3);
            this.panelLine3.Controls.Add(this.dtEndTime);
            this.panelLine3.Controls.Add(this.dtStartTime);
            this.panelLine3.Controls.Add(this.btnClose);
            this.panelLine3.Controls.Add(this.btnOk);
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.ForeColor = System.Drawing.Color.Transparent;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 0);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(748, 111);
            this.panelLine3.TabIndex = 68;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label4.Location = new System.Drawing.Point(14, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 20);
            this.label4.TabIndex = 88;
            this.label4.Text = "搜索关键字:";
            // 
            // txtKey
            // 
            this.txtKey.BackColor = System.Drawing.Color.White;
            this.txtKey.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtKey.HintText = "请输入货号、条码或备注";
            this.txtKey.Location = new System.Drawing.Point(98, 74);
            this.txtKey.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(244, 25);
            this.txtKey.TabIndex = 87;
            this.txtKey.Tag = "2";
            this.txtKey.TextHeight = 0;
            // 
            // lblVipInfo
            // 
            this.lblVipInfo.AutoSize = true;
            this.lblVipInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblVipInfo.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipInfo.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipInfo.Location = new System.Drawing.Point(94, 13);
            this.lblVipInfo.Name = "lblVipInfo";
            this.lblVipInfo.Size = new System.Drawing.Size(0, 20);
            this.lblVipInfo.TabIndex = 85;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label1.Location = new System.Drawing.Point(28, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 20);
            this.label1.TabIndex = 84;
            this.label1.Text = "会员信息:";
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.label12.Location = new System.Drawing.Point(28, 45);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(68, 20);
            this.label12.TabIndex = 67;
            this.label12.Text = "查询日期:";
            // 
            // bntex3
            // 
            this.bntex3.BorderColor = System.Drawing.Color.Transparent;
            this.bntex3.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex3.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.bntex3.ButtonGotColor = System.Drawing.Color.FromArgb(250, 201, 214);
            this.bntex3.ButtonLostColor = System.Drawing.Color.FromArgb(231, 229, 230);
            this.bntex3.ButtonText = "——";
            this.bntex3.CornerRadius = 8;
            this.bntex3.EnterColor = System.Drawing.Color.Green;
            this.bntex3.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.bntex3.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex3.Grp = 2;
            this.bntex3.HotKey = "";
            this.bntex3.IsPay = "0";
            this.bntex3.Location = new System.Drawing.Point(205, 38);
            this.bntex3.Name = "bntex3";
            this.bntex3.Size = new System.Drawing.Size(30, 29);
            this.bntex3.TabIndex = 66;
            this.bntex3.TabStop = false;
            this.bntex3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "yyyy-MM-dd";
            this.dtEndTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(241, 39);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.Size = new System.Drawing.Size(101, 26);
            this.dtEndTime.TabIndex = 65;
            this.dtEndTime.Value = new System.DateTime(2018, 9, 10, 0, 0, 0, 0);
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "yyyy-MM-dd";
            this.dtStartTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(98, 39);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.Size = new System.Drawing.Size(101, 26);
            this.dtStartTime.TabIndex = 64;
            this.dtStartTime.Value = new System.DateTime(2018, 9, 10, 0, 0, 0, 0);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnClose.ButtonText = "关闭(Esc)";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(464, 34);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 46);
            this.btnClose.TabIndex = 63;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "新增(F4)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(91, 182, 149);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(75, 162, 130);
            this.btnOk.ButtonText = "查询(F3)";
            this.btnOk.CornerRadius = 8;
            this.btnOk.EnterColor = System.Drawing.Color.Green;
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new System.Drawing.Point(360, 34);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(84, 46);
            this.btnOk.TabIndex = 62;
            this.btnOk.TabStop = false;
            this.btnOk.Tag = "";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmVipChargeHis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(750, 800);
            this.Controls.Add(this.panelLine1);
            this.Margin = new System.Windows.Forms.Padding(41, 23, 41, 23);
            this.Name = "FrmVipChargeHis";
            this.Text = "会员充值记录";
            this.Load += new System.EventHandler(this.FrmVipGoodsIn_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipStorIns_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.panelLine1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaved)).EndInit();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgvSaved;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex3;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblVipInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowId;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_desc;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;
    }
}
