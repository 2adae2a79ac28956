namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSetColAndCm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnDelAllLstView = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDelLstView = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAddAllLstView = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAddLstView = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkShowItem = new System.Windows.Forms.CheckBox();
            this.dgvShowItemlist = new System.Windows.Forms.DataGridView();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkAllItem = new System.Windows.Forms.CheckBox();
            this.dgvAllItemList = new System.Windows.Forms.DataGridView();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.col_flag1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_id1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_no1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_name1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_flag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelAllLstView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelLstView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAllLstView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLstView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowItemlist)).BeginInit();
            this.panelLine3.SuspendLayout();
            this.panelLine4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllItemList)).BeginInit();
            this.panelLine5.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(505, 28);
            this.lblTitle.TabIndex = 50;
            this.lblTitle.Text = "修改颜色";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            // 
            // btnDelAllLstView
            // 
            this.btnDelAllLstView.BorderColor = System.Drawing.Color.Transparent;
            this.btnDelAllLstView.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelAllLstView.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnDelAllLstView.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnDelAllLstView.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnDelAllLstView.ButtonText = "<<";
            this.btnDelAllLstView.CornerRadius = 8;
            this.btnDelAllLstView.EnterColor = System.Drawing.Color.Green;
            this.btnDelAllLstView.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelAllLstView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelAllLstView.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelAllLstView.Grp = 2;
            this.btnDelAllLstView.HotKey = "";
            this.btnDelAllLstView.IsPay = "0";
            this.btnDelAllLstView.Location = new System.Drawing.Point(8, 269);
            this.btnDelAllLstView.Name = "btnDelAllLstView";
            this.btnDelAllLstView.Size = new System.Drawing.Size(54, 48);
            this.btnDelAllLstView.TabIndex = 52;
            this.btnDelAllLstView.TabStop = false;
            this.btnDelAllLstView.Text = "取消(Esc)";
            this.btnDelAllLstView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelAllLstView.Click += new System.EventHandler(this.btnDelAllLstView_Click);
            // 
            // btnDelLstView
            // 
            this.btnDelLstView.BorderColor = System.Drawing.Color.Transparent;
            this.btnDelLstView.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelLstView.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnDelLstView.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnDelLstView.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnDelLstView.ButtonText = "<";
            this.btnDelLstView.CornerRadius = 8;
            this.btnDelLstView.EnterColor = System.Drawing.Color.Green;
            this.btnDelLstView.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelLstView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelLstView.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelLstView.Grp = 2;
            this.btnDelLstView.HotKey = "";
            this.btnDelLstView.IsPay = "0";
            this.btnDelLstView.Location = new System.Drawing.Point(8, 215);
            this.btnDelLstView.Name = "btnDelLstView";
            this.btnDelLstView.Size = new System.Drawing.Size(54, 48);
            this.btnDelLstView.TabIndex = 52;
            this.btnDelLstView.TabStop = false;
            this.btnDelLstView.Text = "取消(Esc)";
            this.btnDelLstView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelLstView.Click += new System.EventHandler(this.btnDelLstView_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonText = "取消";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(234, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(104, 48);
            this.btnClose.TabIndex = 49;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "取消(Esc)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAddAllLstView
            // 
            this.btnAddAllLstView.BorderColor = System.Drawing.Color.Transparent;
            this.btnAddAllLstView.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddAllLstView.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnAddAllLstView.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnAddAllLstView.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnAddAllLstView.ButtonText = ">>";
            this.btnAddAllLstView.CornerRadius = 8;
            this.btnAddAllLstView.EnterColor = System.Drawing.Color.Green;
            this.btnAddAllLstView.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddAllLstView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddAllLstView.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddAllLstView.Grp = 2;
            this.btnAddAllLstView.HotKey = "";
            this.btnAddAllLstView.IsPay = "0";
            this.btnAddAllLstView.Location = new System.Drawing.Point(8, 139);
            this.btnAddAllLstView.Name = "btnAddAllLstView";
            this.btnAddAllLstView.Size = new System.Drawing.Size(54, 48);
            this.btnAddAllLstView.TabIndex = 48;
            this.btnAddAllLstView.TabStop = false;
            this.btnAddAllLstView.Text = "取消(Esc)";
            this.btnAddAllLstView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddAllLstView.Click += new System.EventHandler(this.btnAddAllLstView_Click);
            // 
            // btnAddLstView
            // 
            this.btnAddLstView.BorderColor = System.Drawing.Color.Transparent;
            this.btnAddLstView.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddLstView.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnAddLstView.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnAddLstView.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnAddLstView.ButtonText = ">";
            this.btnAddLstView.CornerRadius = 8;
            this.btnAddLstView.EnterColor = System.Drawing.Color.Green;
            this.btnAddLstView.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddLstView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddLstView.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddLstView.Grp = 2;
            this.btnAddLstView.HotKey = "";
            this.btnAddLstView.IsPay = "0";
            this.btnAddLstView.Location = new System.Drawing.Point(8, 80);
            this.btnAddLstView.Name = "btnAddLstView";
            this.btnAddLstView.Size = new System.Drawing.Size(54, 48);
            this.btnAddLstView.TabIndex = 48;
            this.btnAddLstView.TabStop = false;
            this.btnAddLstView.Text = "取消(Esc)";
            this.btnAddLstView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddLstView.Click += new System.EventHandler(this.btnAddLstView_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnOk.ButtonText = "保存";
            this.btnOk.CornerRadius = 8;
            this.btnOk.EnterColor = System.Drawing.Color.Green;
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new System.Drawing.Point(95, 10);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(104, 48);
            this.btnOk.TabIndex = 48;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "取消(Esc)";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.chkShowItem);
            this.panelLine2.Controls.Add(this.dgvShowItemlist);
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 28);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(215, 418);
            this.panelLine2.TabIndex = 54;
            // 
            // chkShowItem
            // 
            this.chkShowItem.AutoSize = true;
            this.chkShowItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.chkShowItem.Checked = true;
            this.chkShowItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowItem.ForeColor = System.Drawing.Color.White;
            this.chkShowItem.Location = new System.Drawing.Point(7, 11);
            this.chkShowItem.Name = "chkShowItem";
            this.chkShowItem.Size = new System.Drawing.Size(15, 14);
            this.chkShowItem.TabIndex = 20;
            this.chkShowItem.UseVisualStyleBackColor = false;
            this.chkShowItem.CheckedChanged += new System.EventHandler(this.chkShowItem_CheckedChanged);
            // 
            // dgvShowItemlist
            // 
            this.dgvShowItemlist.AllowUserToAddRows = false;
            this.dgvShowItemlist.AllowUserToDeleteRows = false;
            this.dgvShowItemlist.AllowUserToResizeRows = false;
            this.dgvShowItemlist.BackgroundColor = System.Drawing.Color.Silver;
            this.dgvShowItemlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvShowItemlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvShowItemlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvShowItemlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvShowItemlist.ColumnHeadersHeight = 35;
            this.dgvShowItemlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_flag,
            this.col_id,
            this.col_no,
            this.col_name,
            this.ColItem});
            this.dgvShowItemlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShowItemlist.EnableHeadersVisualStyles = false;
            this.dgvShowItemlist.Location = new System.Drawing.Point(0, 0);
            this.dgvShowItemlist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvShowItemlist.MultiSelect = false;
            this.dgvShowItemlist.Name = "dgvShowItemlist";
            this.dgvShowItemlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvShowItemlist.RowHeadersVisible = false;
            this.dgvShowItemlist.RowHeadersWidth = 50;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Silver;
            this.dgvShowItemlist.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvShowItemlist.RowTemplate.Height = 30;
            this.dgvShowItemlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShowItemlist.Size = new System.Drawing.Size(215, 418);
            this.dgvShowItemlist.TabIndex = 15;
            this.dgvShowItemlist.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvShowItemlist_CurrentCellDirtyStateChanged);
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.btnOk);
            this.panelLine3.Controls.Add(this.btnClose);
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 446);
            this.panelLine3.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(505, 63);
            this.panelLine3.TabIndex = 55;
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.chkAllItem);
            this.panelLine4.Controls.Add(this.dgvAllItemList);
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine4.GotColor = System.Drawing.Color.Transparent;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(290, 28);
            this.panelLine4.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(215, 418);
            this.panelLine4.TabIndex = 56;
            // 
            // chkAllItem
            // 
            this.chkAllItem.AutoSize = true;
            this.chkAllItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.chkAllItem.Checked = true;
            this.chkAllItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllItem.ForeColor = System.Drawing.Color.White;
            this.chkAllItem.Location = new System.Drawing.Point(9, 11);
            this.chkAllItem.Name = "chkAllItem";
            this.chkAllItem.Size = new System.Drawing.Size(15, 14);
            this.chkAllItem.TabIndex = 21;
            this.chkAllItem.UseVisualStyleBackColor = false;
            this.chkAllItem.CheckedChanged += new System.EventHandler(this.chkAllItem_CheckedChanged);
            // 
            // dgvAllItemList
            // 
            this.dgvAllItemList.AllowUserToAddRows = false;
            this.dgvAllItemList.AllowUserToDeleteRows = false;
            this.dgvAllItemList.AllowUserToResizeRows = false;
            this.dgvAllItemList.BackgroundColor = System.Drawing.Color.Silver;
            this.dgvAllItemList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAllItemList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvAllItemList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAllItemList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAllItemList.ColumnHeadersHeight = 35;
            this.dgvAllItemList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_flag1,
            this.col_id1,
            this.col_no1,
            this.col_name1,
            this.ColItem1});
            this.dgvAllItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAllItemList.EnableHeadersVisualStyles = false;
            this.dgvAllItemList.Location = new System.Drawing.Point(0, 0);
            this.dgvAllItemList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvAllItemList.MultiSelect = false;
            this.dgvAllItemList.Name = "dgvAllItemList";
            this.dgvAllItemList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvAllItemList.RowHeadersVisible = false;
            this.dgvAllItemList.RowHeadersWidth = 50;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Silver;
            this.dgvAllItemList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvAllItemList.RowTemplate.Height = 30;
            this.dgvAllItemList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAllItemList.Size = new System.Drawing.Size(215, 418);
            this.dgvAllItemList.TabIndex = 16;
            this.dgvAllItemList.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvAllItemList_CurrentCellDirtyStateChanged);
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.btnAddLstView);
            this.panelLine5.Controls.Add(this.btnAddAllLstView);
            this.panelLine5.Controls.Add(this.btnDelAllLstView);
            this.panelLine5.Controls.Add(this.btnDelLstView);
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine5.GotColor = System.Drawing.Color.Transparent;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(215, 28);
            this.panelLine5.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(75, 418);
            this.panelLine5.TabIndex = 57;
            // 
            // col_flag1
            // 
            this.col_flag1.Frozen = true;
            this.col_flag1.HeaderText = "";
            this.col_flag1.Name = "col_flag1";
            this.col_flag1.Width = 30;
            // 
            // col_id1
            // 
            this.col_id1.Frozen = true;
            this.col_id1.HeaderText = "id";
            this.col_id1.Name = "col_id1";
            this.col_id1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_id1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_id1.Visible = false;
            this.col_id1.Width = 30;
            // 
            // col_no1
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.col_no1.DefaultCellStyle = dataGridViewCellStyle5;
            this.col_no1.Frozen = true;
            this.col_no1.HeaderText = "编号";
            this.col_no1.Name = "col_no1";
            this.col_no1.Width = 80;
            // 
            // col_name1
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.col_name1.DefaultCellStyle = dataGridViewCellStyle6;
            this.col_name1.Frozen = true;
            this.col_name1.HeaderText = "名称";
            this.col_name1.Name = "col_name1";
            this.col_name1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_name1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_name1.Width = 120;
            // 
            // ColItem1
            // 
            this.ColItem1.Frozen = true;
            this.ColItem1.HeaderText = "颜色/尺码";
            this.ColItem1.Name = "ColItem1";
            this.ColItem1.Visible = false;
            // 
            // col_flag
            // 
            this.col_flag.Frozen = true;
            this.col_flag.HeaderText = "";
            this.col_flag.Name = "col_flag";
            this.col_flag.Width = 30;
            // 
            // col_id
            // 
            this.col_id.Frozen = true;
            this.col_id.HeaderText = "id";
            this.col_id.Name = "col_id";
            this.col_id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_id.Visible = false;
            this.col_id.Width = 30;
            // 
            // col_no
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.col_no.DefaultCellStyle = dataGridViewCellStyle7;
            this.col_no.Frozen = true;
            this.col_no.HeaderText = "编号";
            this.col_no.Name = "col_no";
            this.col_no.Width = 80;
            // 
            // col_name
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.col_name.DefaultCellStyle = dataGridViewCellStyle8;
            this.col_name.Frozen = true;
            this.col_name.HeaderText = "名称";
            this.col_name.Name = "col_name";
            this.col_name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_name.Width = 120;
            // 
            // ColItem
            // 
            this.ColItem.Frozen = true;
            this.ColItem.HeaderText = "颜色/尺码";
            this.ColItem.Name = "ColItem";
            this.ColItem.Visible = false;
            // 
            // FrmSetColAndCm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 509);
            this.Controls.Add(this.panelLine5);
            this.Controls.Add(this.panelLine4);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmSetColAndCm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmMainColSetup";
            this.Load += new System.EventHandler(this.FrmMainColSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnDelAllLstView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelLstView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAllLstView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLstView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowItemlist)).EndInit();
            this.panelLine3.ResumeLayout(false);
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllItemList)).EndInit();
            this.panelLine5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnAddLstView;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnAddAllLstView;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDelLstView;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDelAllLstView;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private System.Windows.Forms.DataGridView dgvShowItemlist;
        private System.Windows.Forms.DataGridView dgvAllItemList;
        private System.Windows.Forms.CheckBox chkShowItem;
        private System.Windows.Forms.CheckBox chkAllItem;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_flag1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_id1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_no1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_name1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem1;
    }
}
