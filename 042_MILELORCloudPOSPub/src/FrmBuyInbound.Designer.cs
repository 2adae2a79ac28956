namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmBuyInbound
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnSellRowChgNum = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDelSelRow = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOK = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDelRow = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNewRow = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNew = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnSaleMan = new System.Windows.Forms.Button();
            this.txtSaleMan = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnGetOrder = new System.Windows.Forms.Button();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dptOperDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cboBranchNo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboSup = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.DGV = new MILELOR.Cloud.POS.ControlEx.DataGridViewEx();
            this.col_itemSubNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_item_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_item_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_max_pack = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_InQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_give_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_unit_no = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.col_org_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_SalePri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_real_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_real_prc1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_org_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_zk_rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sub_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_birth_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_valid_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_validDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_m_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_iteminfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_voucher_sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_input_bar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSellRowChgNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelSelRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "采购入库";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnSellRowChgNum);
            this.pnlBottom.Controls.Add(this.btnDelSelRow);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnDelRow);
            this.pnlBottom.Controls.Add(this.btnNewRow);
            this.pnlBottom.Controls.Add(this.btnNew);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(2, 666);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1020, 100);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnSellRowChgNum
            // 
            this.btnSellRowChgNum.BorderColor = System.Drawing.Color.Transparent;
            this.btnSellRowChgNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSellRowChgNum.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSellRowChgNum.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnSellRowChgNum.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnSellRowChgNum.ButtonText = "批量改数量(F7)";
            this.btnSellRowChgNum.CardNo = null;
            this.btnSellRowChgNum.CornerRadius = 8;
            this.btnSellRowChgNum.EnterColor = System.Drawing.Color.Green;
            this.btnSellRowChgNum.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSellRowChgNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSellRowChgNum.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSellRowChgNum.Grp = 2;
            this.btnSellRowChgNum.HotKey = "";
            this.btnSellRowChgNum.IsPay = "0";
            this.btnSellRowChgNum.Location = new System.Drawing.Point(506, 23);
            this.btnSellRowChgNum.Name = "btnSellRowChgNum";
            this.btnSellRowChgNum.Size = new System.Drawing.Size(101, 47);
            this.btnSellRowChgNum.TabIndex = 77;
            this.btnSellRowChgNum.TabStop = false;
            this.btnSellRowChgNum.Tag = "";
            this.btnSellRowChgNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSellRowChgNum.Click += new System.EventHandler(this.btnSellRowChgNum_Click);
            // 
            // btnDelSelRow
            // 
            this.btnDelSelRow.BorderColor = System.Drawing.Color.Transparent;
            this.btnDelSelRow.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelSelRow.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnDelSelRow.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnDelSelRow.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnDelSelRow.ButtonText = "删除选中行(F6)";
            this.btnDelSelRow.CardNo = null;
            this.btnDelSelRow.CornerRadius = 8;
            this.btnDelSelRow.EnterColor = System.Drawing.Color.Green;
            this.btnDelSelRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelSelRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelSelRow.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelSelRow.Grp = 2;
            this.btnDelSelRow.HotKey = "";
            this.btnDelSelRow.IsPay = "0";
            this.btnDelSelRow.Location = new System.Drawing.Point(399, 23);
            this.btnDelSelRow.Name = "btnDelSelRow";
            this.btnDelSelRow.Size = new System.Drawing.Size(101, 47);
            this.btnDelSelRow.TabIndex = 76;
            this.btnDelSelRow.TabStop = false;
            this.btnDelSelRow.Tag = "";
            this.btnDelSelRow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelSelRow.Click += new System.EventHandler(this.btnDelSelRow_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.ButtonText = "关闭(Esc)";
            this.btnCancel.CardNo = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(873, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 47);
            this.btnCancel.TabIndex = 75;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.Transparent;
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnOK.ButtonText = "确定入库(F5)";
            this.btnOK.CardNo = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.EnterColor = System.Drawing.Color.Green;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Grp = 2;
            this.btnOK.HotKey = "";
            this.btnOK.IsPay = "0";
            this.btnOK.Location = new System.Drawing.Point(766, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(101, 47);
            this.btnOK.TabIndex = 74;
            this.btnOK.TabStop = false;
            this.btnOK.Tag = "";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDelRow
            // 
            this.btnDelRow.BorderColor = System.Drawing.Color.Transparent;
            this.btnDelRow.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelRow.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnDelRow.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnDelRow.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnDelRow.ButtonText = "删除一行(F4)";
            this.btnDelRow.CardNo = null;
            this.btnDelRow.CornerRadius = 8;
            this.btnDelRow.EnterColor = System.Drawing.Color.Green;
            this.btnDelRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelRow.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelRow.Grp = 2;
            this.btnDelRow.HotKey = "";
            this.btnDelRow.IsPay = "0";
            this.btnDelRow.Location = new System.Drawing.Point(233, 23);
            this.btnDelRow.Name = "btnDelRow";
            this.btnDelRow.Size = new System.Drawing.Size(101, 47);
            this.btnDelRow.TabIndex = 73;
            this.btnDelRow.TabStop = false;
            this.btnDelRow.Tag = "";
            this.btnDelRow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelRow.Click += new System.EventHandler(this.btnDelRow_Click);
            // 
            // btnNewRow
            // 
            this.btnNewRow.BorderColor = System.Drawing.Color.Transparent;
            this.btnNewRow.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNewRow.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnNewRow.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnNewRow.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnNewRow.ButtonText = "新增一行(F3)";
            this.btnNewRow.CardNo = null;
            this.btnNewRow.CornerRadius = 8;
            this.btnNewRow.EnterColor = System.Drawing.Color.Green;
            this.btnNewRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNewRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNewRow.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNewRow.Grp = 2;
            this.btnNewRow.HotKey = "";
            this.btnNewRow.IsPay = "0";
            this.btnNewRow.Location = new System.Drawing.Point(126, 23);
            this.btnNewRow.Name = "btnNewRow";
            this.btnNewRow.Size = new System.Drawing.Size(101, 47);
            this.btnNewRow.TabIndex = 72;
            this.btnNewRow.TabStop = false;
            this.btnNewRow.Tag = "";
            this.btnNewRow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewRow.Click += new System.EventHandler(this.btnNewRow_Click);
            // 
            // btnNew
            // 
            this.btnNew.BorderColor = System.Drawing.Color.Transparent;
            this.btnNew.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNew.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnNew.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnNew.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnNew.ButtonText = "新建(F2)";
            this.btnNew.CardNo = null;
            this.btnNew.CornerRadius = 8;
            this.btnNew.EnterColor = System.Drawing.Color.Green;
            this.btnNew.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNew.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNew.Grp = 2;
            this.btnNew.HotKey = "";
            this.btnNew.IsPay = "0";
            this.btnNew.Location = new System.Drawing.Point(19, 23);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(101, 47);
            this.btnNew.TabIndex = 71;
            this.btnNew.TabStop = false;
            this.btnNew.Tag = "";
            this.btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnSaleMan);
            this.pnlTop.Controls.Add(this.txtSaleMan);
            this.pnlTop.Controls.Add(this.label7);
            this.pnlTop.Controls.Add(this.btnGetOrder);
            this.pnlTop.Controls.Add(this.txtRemark);
            this.pnlTop.Controls.Add(this.label5);
            this.pnlTop.Controls.Add(this.txtOrderNo);
            this.pnlTop.Controls.Add(this.label6);
            this.pnlTop.Controls.Add(this.dateTimePicker1);
            this.pnlTop.Controls.Add(this.label4);
            this.pnlTop.Controls.Add(this.dptOperDate);
            this.pnlTop.Controls.Add(this.label3);
            this.pnlTop.Controls.Add(this.cboBranchNo);
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.cboSup);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(2, 52);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1020, 87);
            this.pnlTop.TabIndex = 2;
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.Location = new System.Drawing.Point(873, 55);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(70, 23);
            this.btnSaleMan.TabIndex = 17;
            this.btnSaleMan.Text = "浏览(F9)";
            this.btnSaleMan.UseVisualStyleBackColor = true;
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.Location = new System.Drawing.Point(780, 55);
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.ReadOnly = true;
            this.txtSaleMan.Size = new System.Drawing.Size(87, 23);
            this.txtSaleMan.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label7.Location = new System.Drawing.Point(716, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 20);
            this.label7.TabIndex = 15;
            this.label7.Text = "经手人：";
            // 
            // btnGetOrder
            // 
            this.btnGetOrder.Location = new System.Drawing.Point(700, 21);
            this.btnGetOrder.Name = "btnGetOrder";
            this.btnGetOrder.Size = new System.Drawing.Size(70, 23);
            this.btnGetOrder.TabIndex = 14;
            this.btnGetOrder.Text = "浏览(F8)";
            this.btnGetOrder.UseVisualStyleBackColor = true;
            this.btnGetOrder.Click += new System.EventHandler(this.btnGetOrder_Click);
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(550, 52);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(144, 23);
            this.txtRemark.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label5.Location = new System.Drawing.Point(502, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 20);
            this.label5.TabIndex = 12;
            this.label5.Text = "备注：";
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Location = new System.Drawing.Point(550, 21);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(144, 23);
            this.txtOrderNo.TabIndex = 11;
            this.txtOrderNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOrderNo_KeyDown);
            this.txtOrderNo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtOrderNo_MouseDoubleClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label6.Location = new System.Drawing.Point(472, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 20);
            this.label6.TabIndex = 10;
            this.label6.Text = "订货单号：";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(350, 50);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(105, 23);
            this.dateTimePicker1.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label4.Location = new System.Drawing.Point(266, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "限付日期：";
            // 
            // dptOperDate
            // 
            this.dptOperDate.Location = new System.Drawing.Point(350, 19);
            this.dptOperDate.Name = "dptOperDate";
            this.dptOperDate.Size = new System.Drawing.Size(105, 23);
            this.dptOperDate.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label3.Location = new System.Drawing.Point(266, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "操作日期：";
            // 
            // cboBranchNo
            // 
            this.cboBranchNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBranchNo.FormattingEnabled = true;
            this.cboBranchNo.Location = new System.Drawing.Point(79, 50);
            this.cboBranchNo.Name = "cboBranchNo";
            this.cboBranchNo.Size = new System.Drawing.Size(169, 25);
            this.cboBranchNo.TabIndex = 3;
            this.cboBranchNo.SelectionChangeCommitted += new System.EventHandler(this.cboBranchNo_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label2.Location = new System.Drawing.Point(32, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "仓库：";
            // 
            // cboSup
            // 
            this.cboSup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSup.FormattingEnabled = true;
            this.cboSup.Location = new System.Drawing.Point(79, 19);
            this.cboSup.Name = "cboSup";
            this.cboSup.Size = new System.Drawing.Size(169, 25);
            this.cboSup.TabIndex = 1;
            this.cboSup.SelectionChangeCommitted += new System.EventHandler(this.cboSup_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label1.Location = new System.Drawing.Point(17, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "供应商：";
            // 
            // DGV
            // 
            this.DGV.AllowUserToDeleteRows = false;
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
            this.col_itemSubNo,
            this.col_item_barcode,
            this.col_itemName,
            this.col_item_size,
            this.col_max_pack,
            this.col_InQty,
            this.col_give_qty,
            this.col_unit_no,
            this.col_org_prc,
            this.col_SalePri,
            this.col_real_prc,
            this.col_real_prc1,
            this.col_org_amt,
            this.col_zk_rate,
            this.col_sub_amt,
            this.col_birth_date,
            this.col_valid_date,
            this.col_validDays,
            this.col_m_memo,
            this.item,
            this.col_itemId,
            this.col_iteminfo,
            this.col_voucher_sort,
            this.col_input_bar});
            this.DGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV.Location = new System.Drawing.Point(2, 139);
            this.DGV.Name = "DGV";
            this.DGV.RowHeadersVisible = false;
            this.DGV.RowTemplate.Height = 23;
            this.DGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV.Size = new System.Drawing.Size(1020, 527);
            this.DGV.TabIndex = 3;
            this.DGV.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DGV_CellBeginEdit);
            this.DGV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellEndEdit);
            this.DGV.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DGV_EditingControlShowing);
            // 
            // col_itemSubNo
            // 
            this.col_itemSubNo.HeaderText = "货号";
            this.col_itemSubNo.Name = "col_itemSubNo";
            this.col_itemSubNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_itemSubNo.Width = 80;
            // 
            // col_item_barcode
            // 
            this.col_item_barcode.HeaderText = "条码";
            this.col_item_barcode.Name = "col_item_barcode";
            this.col_item_barcode.ReadOnly = true;
            this.col_item_barcode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_itemName
            // 
            this.col_itemName.HeaderText = "名称";
            this.col_itemName.Name = "col_itemName";
            this.col_itemName.ReadOnly = true;
            this.col_itemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_itemName.Width = 120;
            // 
            // col_item_size
            // 
            this.col_item_size.HeaderText = "规格";
            this.col_item_size.Name = "col_item_size";
            this.col_item_size.ReadOnly = true;
            this.col_item_size.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_item_size.Width = 80;
            // 
            // col_max_pack
            // 
            this.col_max_pack.HeaderText = "内装数";
            this.col_max_pack.Name = "col_max_pack";
            this.col_max_pack.ReadOnly = true;
            this.col_max_pack.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_max_pack.Width = 60;
            // 
            // col_InQty
            // 
            this.col_InQty.HeaderText = "数量";
            this.col_InQty.Name = "col_InQty";
            this.col_InQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_InQty.Width = 60;
            // 
            // col_give_qty
            // 
            this.col_give_qty.HeaderText = "赠散数";
            this.col_give_qty.Name = "col_give_qty";
            this.col_give_qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_give_qty.Width = 60;
            // 
            // col_unit_no
            // 
            this.col_unit_no.HeaderText = "单位";
            this.col_unit_no.Name = "col_unit_no";
            // 
            // col_org_prc
            // 
            this.col_org_prc.HeaderText = "原价";
            this.col_org_prc.Name = "col_org_prc";
            this.col_org_prc.ReadOnly = true;
            this.col_org_prc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_org_prc.Width = 60;
            // 
            // col_SalePri
            // 
            this.col_SalePri.HeaderText = "零售价";
            this.col_SalePri.Name = "col_SalePri";
            this.col_SalePri.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_SalePri.Width = 60;
            // 
            // col_real_prc
            // 
            this.col_real_prc.HeaderText = "实价";
            this.col_real_prc.Name = "col_real_prc";
            this.col_real_prc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_real_prc.Width = 60;
            // 
            // col_real_prc1
            // 
            this.col_real_prc1.HeaderText = "原实价";
            this.col_real_prc1.Name = "col_real_prc1";
            this.col_real_prc1.ReadOnly = true;
            this.col_real_prc1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_real_prc1.Visible = false;
            // 
            // col_org_amt
            // 
            this.col_org_amt.HeaderText = "原金额";
            this.col_org_amt.Name = "col_org_amt";
            this.col_org_amt.ReadOnly = true;
            this.col_org_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_org_amt.Width = 60;
            // 
            // col_zk_rate
            // 
            this.col_zk_rate.HeaderText = "折扣";
            this.col_zk_rate.Name = "col_zk_rate";
            this.col_zk_rate.ReadOnly = true;
            this.col_zk_rate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_zk_rate.Width = 60;
            // 
            // col_sub_amt
            // 
            this.col_sub_amt.HeaderText = "金额";
            this.col_sub_amt.Name = "col_sub_amt";
            this.col_sub_amt.ReadOnly = true;
            this.col_sub_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_birth_date
            // 
            this.col_birth_date.HeaderText = "生产日期";
            this.col_birth_date.Name = "col_birth_date";
            this.col_birth_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_valid_date
            // 
            this.col_valid_date.HeaderText = "有效日期";
            this.col_valid_date.Name = "col_valid_date";
            this.col_valid_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_validDays
            // 
            this.col_validDays.HeaderText = "保质期（天）";
            this.col_validDays.Name = "col_validDays";
            this.col_validDays.ReadOnly = true;
            // 
            // col_m_memo
            // 
            this.col_m_memo.HeaderText = "备注";
            this.col_m_memo.Name = "col_m_memo";
            this.col_m_memo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // item
            // 
            this.item.HeaderText = "item";
            this.item.Name = "item";
            this.item.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item.Visible = false;
            // 
            // col_itemId
            // 
            this.col_itemId.HeaderText = "col_itemId";
            this.col_itemId.Name = "col_itemId";
            this.col_itemId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_itemId.Visible = false;
            // 
            // col_iteminfo
            // 
            this.col_iteminfo.HeaderText = "col_iteminfo";
            this.col_iteminfo.Name = "col_iteminfo";
            this.col_iteminfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_iteminfo.Visible = false;
            // 
            // col_voucher_sort
            // 
            this.col_voucher_sort.HeaderText = "col_voucher_sort";
            this.col_voucher_sort.Name = "col_voucher_sort";
            this.col_voucher_sort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_voucher_sort.Visible = false;
            // 
            // col_input_bar
            // 
            this.col_input_bar.HeaderText = "输入码";
            this.col_input_bar.Name = "col_input_bar";
            this.col_input_bar.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FrmBuyInbound
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.DGV);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "FrmBuyInbound";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "采购入库";
            this.Load += new System.EventHandler(this.FrmBuyInbound_Load);
            this.Shown += new System.EventHandler(this.FrmBuyInbound_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBuyInbound_KeyDown);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.pnlTop, 0);
            this.Controls.SetChildIndex(this.DGV, 0);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSellRowChgNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelSelRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboSup;
        private System.Windows.Forms.ComboBox cboBranchNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dptOperDate;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.Label label5;
        private MILELOR.Cloud.POS.ControlEx.DataGridViewEx DGV;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnNew;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnNewRow;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDelRow;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOK;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private System.Windows.Forms.Button btnGetOrder;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDelSelRow;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSellRowChgNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_itemSubNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_item_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_item_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_max_pack;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_InQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_give_qty;
        private System.Windows.Forms.DataGridViewComboBoxColumn col_unit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_org_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_SalePri;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_real_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_real_prc1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_org_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_zk_rate;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sub_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_birth_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_valid_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_validDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_m_memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn item;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_itemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_iteminfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_voucher_sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_input_bar;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSaleMan;
        private System.Windows.Forms.Button btnSaleMan;
    }
}
