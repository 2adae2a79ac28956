namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipGift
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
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
            this.dgvDetail = new System.Windows.Forms.DataGridView();
            this.colChoice = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tokenInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vipno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.create_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.start_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.end_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_jg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkSelAll = new System.Windows.Forms.CheckBox();
            this.btnDeactivated = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPublish = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtVipNo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.lblVipNo = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.panelLine4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeactivated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPublish)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeColumns = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetail.ColumnHeadersHeight = 35;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChoice,
            this.tokenInfo,
            this.vipno,
            this.card_id,
            this.cp_name,
            this.cp_barcode,
            this.cp_value,
            this.create_time,
            this.start_date,
            this.end_date,
            this.branch_jg,
            this.itemid,
            this.cp_type});
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(38)))), ((int)(((byte)(29)))));
            this.dgvDetail.Location = new System.Drawing.Point(2, 108);
            this.dgvDetail.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowHeadersWidth = 50;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(241)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDetail.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetail.RowTemplate.Height = 30;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.Size = new System.Drawing.Size(1056, 590);
            this.dgvDetail.TabIndex = 35;
            this.dgvDetail.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellContentClick);
            // 
            // colChoice
            // 
            this.colChoice.HeaderText = "选择";
            this.colChoice.Name = "colChoice";
            this.colChoice.ReadOnly = true;
            this.colChoice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colChoice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colChoice.Width = 50;
            // 
            // tokenInfo
            // 
            this.tokenInfo.HeaderText = "tokenInfo";
            this.tokenInfo.Name = "tokenInfo";
            this.tokenInfo.ReadOnly = true;
            this.tokenInfo.Visible = false;
            // 
            // vipno
            // 
            this.vipno.HeaderText = "会员卡号";
            this.vipno.Name = "vipno";
            this.vipno.ReadOnly = true;
            this.vipno.Width = 90;
            // 
            // card_id
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.card_id.DefaultCellStyle = dataGridViewCellStyle3;
            this.card_id.HeaderText = "礼券券号";
            this.card_id.Name = "card_id";
            this.card_id.ReadOnly = true;
            this.card_id.Width = 180;
            // 
            // cp_name
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cp_name.DefaultCellStyle = dataGridViewCellStyle4;
            this.cp_name.HeaderText = "礼券类型";
            this.cp_name.Name = "cp_name";
            this.cp_name.ReadOnly = true;
            // 
            // cp_barcode
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cp_barcode.DefaultCellStyle = dataGridViewCellStyle5;
            this.cp_barcode.HeaderText = "礼券条码";
            this.cp_barcode.Name = "cp_barcode";
            this.cp_barcode.ReadOnly = true;
            // 
            // cp_value
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cp_value.DefaultCellStyle = dataGridViewCellStyle6;
            this.cp_value.HeaderText = "面值";
            this.cp_value.Name = "cp_value";
            this.cp_value.ReadOnly = true;
            this.cp_value.Width = 50;
            // 
            // create_time
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.create_time.DefaultCellStyle = dataGridViewCellStyle7;
            this.create_time.HeaderText = "制作时间";
            this.create_time.Name = "create_time";
            this.create_time.ReadOnly = true;
            this.create_time.Width = 90;
            // 
            // start_date
            // 
            this.start_date.HeaderText = "开始有效期";
            this.start_date.Name = "start_date";
            this.start_date.ReadOnly = true;
            // 
            // end_date
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.end_date.DefaultCellStyle = dataGridViewCellStyle8;
            this.end_date.HeaderText = "结束有效期";
            this.end_date.Name = "end_date";
            this.end_date.ReadOnly = true;
            // 
            // branch_jg
            // 
            this.branch_jg.HeaderText = "使用机构";
            this.branch_jg.Name = "branch_jg";
            this.branch_jg.ReadOnly = true;
            this.branch_jg.Width = 180;
            // 
            // itemid
            // 
            this.itemid.HeaderText = "itemid";
            this.itemid.Name = "itemid";
            this.itemid.ReadOnly = true;
            this.itemid.Visible = false;
            // 
            // cp_type
            // 
            this.cp_type.HeaderText = "cp_type";
            this.cp_type.Name = "cp_type";
            this.cp_type.ReadOnly = true;
            this.cp_type.Visible = false;
            // 
            // panelLine4
            // 
            this.panelLine4.BackColor = System.Drawing.Color.Transparent;
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.chkSelAll);
            this.panelLine4.Controls.Add(this.btnDeactivated);
            this.panelLine4.Controls.Add(this.btnPublish);
            this.panelLine4.Controls.Add(this.txtVipNo);
            this.panelLine4.Controls.Add(this.lblVipNo);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine4.GotColor = System.Drawing.Color.Transparent;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(2, 52);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(1056, 56);
            this.panelLine4.TabIndex = 34;
            // 
            // chkSelAll
            // 
            this.chkSelAll.AutoSize = true;
            this.chkSelAll.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkSelAll.ForeColor = System.Drawing.Color.Black;
            this.chkSelAll.Location = new System.Drawing.Point(19, 18);
            this.chkSelAll.Margin = new System.Windows.Forms.Padding(2);
            this.chkSelAll.Name = "chkSelAll";
            this.chkSelAll.Size = new System.Drawing.Size(61, 25);
            this.chkSelAll.TabIndex = 60;
            this.chkSelAll.Text = "全选";
            this.chkSelAll.UseVisualStyleBackColor = true;
            this.chkSelAll.CheckedChanged += new System.EventHandler(this.chkSelAll_CheckedChanged);
            // 
            // btnDeactivated
            // 
            this.btnDeactivated.BorderColor = System.Drawing.Color.Transparent;
            this.btnDeactivated.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDeactivated.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Green;
            this.btnDeactivated.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(148)))), ((int)(((byte)(254)))));
            this.btnDeactivated.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(148)))), ((int)(((byte)(254)))));
            this.btnDeactivated.ButtonText = "停用";
            this.btnDeactivated.CornerRadius = 8;
            this.btnDeactivated.EnterColor = System.Drawing.Color.Green;
            this.btnDeactivated.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeactivated.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDeactivated.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDeactivated.Grp = 2;
            this.btnDeactivated.HotKey = "";
            this.btnDeactivated.IsPay = "0";
            this.btnDeactivated.Location = new System.Drawing.Point(470, 12);
            this.btnDeactivated.Name = "btnDeactivated";
            this.btnDeactivated.Size = new System.Drawing.Size(98, 37);
            this.btnDeactivated.TabIndex = 59;
            this.btnDeactivated.TabStop = false;
            this.btnDeactivated.Tag = "";
            this.btnDeactivated.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeactivated.Click += new System.EventHandler(this.btnDeactivated_Click);
            // 
            // btnPublish
            // 
            this.btnPublish.BorderColor = System.Drawing.Color.Transparent;
            this.btnPublish.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPublish.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Green;
            this.btnPublish.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(148)))), ((int)(((byte)(254)))));
            this.btnPublish.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(148)))), ((int)(((byte)(254)))));
            this.btnPublish.ButtonText = "查询(Enter)";
            this.btnPublish.CornerRadius = 8;
            this.btnPublish.EnterColor = System.Drawing.Color.Green;
            this.btnPublish.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPublish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPublish.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPublish.Grp = 2;
            this.btnPublish.HotKey = "";
            this.btnPublish.IsPay = "0";
            this.btnPublish.Location = new System.Drawing.Point(366, 12);
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.Size = new System.Drawing.Size(98, 37);
            this.btnPublish.TabIndex = 58;
            this.btnPublish.TabStop = false;
            this.btnPublish.Tag = "";
            this.btnPublish.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPublish.Click += new System.EventHandler(this.btnPublish_Click);
            // 
            // txtVipNo
            // 
            this.txtVipNo.EnterToTab = false;
            this.txtVipNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipNo.HintText = null;
            this.txtVipNo.Location = new System.Drawing.Point(191, 17);
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.Size = new System.Drawing.Size(153, 26);
            this.txtVipNo.TabIndex = 1;
            this.txtVipNo.TextHeight = 0;
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.BackColor = System.Drawing.Color.Transparent;
            this.lblVipNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipNo.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVipNo.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipNo.BorderWidth = 1;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNo.ForeColor = System.Drawing.Color.Black;
            this.lblVipNo.FunckeyHeight = 15;
            this.lblVipNo.FuncKeyText = "";
            this.lblVipNo.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipNo.Location = new System.Drawing.Point(117, 21);
            this.lblVipNo.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(68, 20);
            this.lblVipNo.TabIndex = 0;
            this.lblVipNo.Text = "会员卡号:";
            // 
            // FrmVipGift
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1060, 700);
            this.Controls.Add(this.dgvDetail);
            this.Controls.Add(this.panelLine4);
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "FrmVipGift";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "礼券查询";
            this.Load += new System.EventHandler(this.FrmVipGift_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipGift_KeyDown);
            this.Controls.SetChildIndex(this.panelLine4, 0);
            this.Controls.SetChildIndex(this.dgvDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeactivated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPublish)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private ControlEx.PanelLine panelLine4;
        private ControlEx.Bntex btnPublish;
        private ControlEx.TextBoxEx txtVipNo;
        private ControlEx.LabelEx lblVipNo;
        private System.Windows.Forms.DataGridView dgvDetail;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colChoice;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDeactivated;
        private System.Windows.Forms.DataGridViewTextBoxColumn tokenInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn vipno;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn cp_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cp_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn cp_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn create_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn start_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn end_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_jg;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemid;
        private System.Windows.Forms.DataGridViewTextBoxColumn cp_type;
        private System.Windows.Forms.CheckBox chkSelAll;
    }
}
