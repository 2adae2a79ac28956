namespace MILELOR.Food.POS.StockManager
{
    partial class FrmInStockSheet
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

        #region Windows 窗体设计器生成的代码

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCheck = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlCheckSettle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnAddSettle = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label4 = new System.Windows.Forms.Label();
            this.btnEdit = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlAddSettle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnAdd = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnSave = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnView = new MILELOR.Food.ControlEx.ButtonForImage();
            this.TabMain = new MILELOR.Food.ControlEx.TabControlEx();
            this.TabAddSettle = new System.Windows.Forms.TabPage();
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.cmbunit_no = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.txt_Memo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.lbxItemName = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.btnDelItem = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAddItem = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx15 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lbxSum_Amt = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.panelEx14 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lbxOrg_prc = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.btnQty = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtQty = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label17 = new System.Windows.Forms.Label();
            this.btnItem = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtItem_supno = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.dgvPiDetail = new System.Windows.Forms.DataGridView();
            this.Checked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sheet_sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sub_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.give_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sub_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx12 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.panelEx13 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lbx_Amt = new System.Windows.Forms.Label();
            this.panelEx11 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lxlSheet_No = new System.Windows.Forms.Label();
            this.panelEx9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lbxBranch = new System.Windows.Forms.Label();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lbxSup = new System.Windows.Forms.Label();
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOper = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnBranch = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSup = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.DateTimeDebtEnd = new System.Windows.Forms.DateTimePicker();
            this.txtOper = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtBranch = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtSup = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtMemo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label15 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.TabCheckSettle = new System.Windows.Forms.TabPage();
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.groupBoxEx1 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.dgvDetail = new System.Windows.Forms.DataGridView();
            this.d_Checked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.d_sheet_sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_item_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_item_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_sub_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_give_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_unit_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_org_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_real_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_sub_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_m_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx10 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lbxDetailPageCont = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnDetailNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDetailLastPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvMaster = new System.Windows.Forms.DataGridView();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbStatus = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.DateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.DateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtQuerySheetNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sup_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sup_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deal_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deal_man_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.approve_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.approve_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.approve_flag_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.voucher_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ret_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.pnlCheckSettle.SuspendLayout();
            this.pnlAddSettle.SuspendLayout();
            this.TabMain.SuspendLayout();
            this.TabAddSettle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddItem)).BeginInit();
            this.panelEx15.SuspendLayout();
            this.panelEx14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPiDetail)).BeginInit();
            this.panelEx8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            this.panelEx5.SuspendLayout();
            this.panelEx12.SuspendLayout();
            this.panelEx13.SuspendLayout();
            this.panelEx11.SuspendLayout();
            this.panelEx9.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSup)).BeginInit();
            this.TabCheckSettle.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.panelEx10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDetailNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDetailLastPage)).BeginInit();
            this.panelEx7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1019, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(983, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // pnlMain
            // 
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.panelEx3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(2, 49);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1019, 717);
            this.pnlMain.TabIndex = 2;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.panelEx2);
            this.panelEx3.Controls.Add(this.TabMain);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(1019, 717);
            this.panelEx3.TabIndex = 0;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Controls.Add(this.btnCheck);
            this.panelEx2.Controls.Add(this.pnlCheckSettle);
            this.panelEx2.Controls.Add(this.pnlAddSettle);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(1019, 81);
            this.panelEx2.TabIndex = 2;
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.Color.White;
            this.btnCheck.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.审核;
            this.btnCheck.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnCheck.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCheck.ButtonText = "审核";
            this.btnCheck.CornerRadius = 8;
            this.btnCheck.FontColor = System.Drawing.Color.Black;
            this.btnCheck.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnCheck.Grp = 1;
            this.btnCheck.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnCheck.Location = new System.Drawing.Point(889, 6);
            this.btnCheck.LostColor = System.Drawing.Color.White;
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(86, 69);
            this.btnCheck.TabIndex = 4;
            this.btnCheck.Tag = "";
            this.btnCheck.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCheck.Visible = false;
            // 
            // pnlCheckSettle
            // 
            this.pnlCheckSettle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCheckSettle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCheckSettle.Controls.Add(this.btnAddSettle);
            this.pnlCheckSettle.Controls.Add(this.label4);
            this.pnlCheckSettle.Controls.Add(this.btnEdit);
            this.pnlCheckSettle.Location = new System.Drawing.Point(309, 0);
            this.pnlCheckSettle.Name = "pnlCheckSettle";
            this.pnlCheckSettle.Size = new System.Drawing.Size(574, 78);
            this.pnlCheckSettle.TabIndex = 9;
            this.pnlCheckSettle.Visible = false;
            // 
            // btnAddSettle
            // 
            this.btnAddSettle.BackColor = System.Drawing.Color.White;
            this.btnAddSettle.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.上一页;
            this.btnAddSettle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnAddSettle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddSettle.ButtonText = "返回";
            this.btnAddSettle.CornerRadius = 8;
            this.btnAddSettle.FontColor = System.Drawing.Color.Black;
            this.btnAddSettle.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnAddSettle.Grp = 1;
            this.btnAddSettle.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnAddSettle.Location = new System.Drawing.Point(23, 3);
            this.btnAddSettle.LostColor = System.Drawing.Color.White;
            this.btnAddSettle.Name = "btnAddSettle";
            this.btnAddSettle.Size = new System.Drawing.Size(86, 69);
            this.btnAddSettle.TabIndex = 7;
            this.btnAddSettle.Tag = "";
            this.btnAddSettle.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddSettle.Click += new System.EventHandler(this.btnAddSettle_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label4.Location = new System.Drawing.Point(218, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(335, 50);
            this.label4.TabIndex = 171;
            this.label4.Text = "提示：\r\n单据审核，请到网页后端云端管理审核\r\n";
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.White;
            this.btnEdit.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.修改;
            this.btnEdit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnEdit.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEdit.ButtonText = "修改";
            this.btnEdit.CornerRadius = 8;
            this.btnEdit.FontColor = System.Drawing.Color.Black;
            this.btnEdit.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnEdit.Grp = 1;
            this.btnEdit.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnEdit.Location = new System.Drawing.Point(115, 2);
            this.btnEdit.LostColor = System.Drawing.Color.White;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(86, 69);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Tag = "";
            this.btnEdit.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // pnlAddSettle
            // 
            this.pnlAddSettle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlAddSettle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlAddSettle.Controls.Add(this.btnAdd);
            this.pnlAddSettle.Controls.Add(this.btnSave);
            this.pnlAddSettle.Controls.Add(this.btnView);
            this.pnlAddSettle.Location = new System.Drawing.Point(0, 0);
            this.pnlAddSettle.Name = "pnlAddSettle";
            this.pnlAddSettle.Size = new System.Drawing.Size(296, 78);
            this.pnlAddSettle.TabIndex = 10;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.增加;
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnAdd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAdd.ButtonText = "新增";
            this.btnAdd.CornerRadius = 8;
            this.btnAdd.FontColor = System.Drawing.Color.Black;
            this.btnAdd.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnAdd.Grp = 1;
            this.btnAdd.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnAdd.Location = new System.Drawing.Point(23, 3);
            this.btnAdd.LostColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(86, 69);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Tag = "";
            this.btnAdd.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.保存;
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.ButtonText = "保存";
            this.btnSave.CornerRadius = 8;
            this.btnSave.FontColor = System.Drawing.Color.Black;
            this.btnSave.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnSave.Grp = 1;
            this.btnSave.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnSave.Location = new System.Drawing.Point(117, 3);
            this.btnSave.LostColor = System.Drawing.Color.White;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 69);
            this.btnSave.TabIndex = 8;
            this.btnSave.Tag = "";
            this.btnSave.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnView
            // 
            this.btnView.BackColor = System.Drawing.Color.White;
            this.btnView.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.浏览;
            this.btnView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnView.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnView.ButtonText = "浏览";
            this.btnView.CornerRadius = 8;
            this.btnView.FontColor = System.Drawing.Color.Black;
            this.btnView.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnView.Grp = 1;
            this.btnView.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnView.Location = new System.Drawing.Point(206, 3);
            this.btnView.LostColor = System.Drawing.Color.White;
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(86, 69);
            this.btnView.TabIndex = 7;
            this.btnView.Tag = "";
            this.btnView.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // TabMain
            // 
            this.TabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabMain.Controls.Add(this.TabAddSettle);
            this.TabMain.Controls.Add(this.TabCheckSettle);
            this.TabMain.Location = new System.Drawing.Point(-6, 56);
            this.TabMain.Name = "TabMain";
            this.TabMain.SelectedIndex = 0;
            this.TabMain.Size = new System.Drawing.Size(1033, 669);
            this.TabMain.TabIndex = 3;
            this.TabMain.Tag = "";
            this.TabMain.SelectedIndexChanged += new System.EventHandler(this.TabMain_SelectedIndexChanged);
            // 
            // TabAddSettle
            // 
            this.TabAddSettle.Controls.Add(this.buttonForImage1);
            this.TabAddSettle.Controls.Add(this.cmbunit_no);
            this.TabAddSettle.Controls.Add(this.txt_Memo);
            this.TabAddSettle.Controls.Add(this.label12);
            this.TabAddSettle.Controls.Add(this.lbxItemName);
            this.TabAddSettle.Controls.Add(this.label23);
            this.TabAddSettle.Controls.Add(this.btnDelItem);
            this.TabAddSettle.Controls.Add(this.btnAddItem);
            this.TabAddSettle.Controls.Add(this.panelEx15);
            this.TabAddSettle.Controls.Add(this.label22);
            this.TabAddSettle.Controls.Add(this.panelEx14);
            this.TabAddSettle.Controls.Add(this.label20);
            this.TabAddSettle.Controls.Add(this.label18);
            this.TabAddSettle.Controls.Add(this.btnQty);
            this.TabAddSettle.Controls.Add(this.txtQty);
            this.TabAddSettle.Controls.Add(this.label17);
            this.TabAddSettle.Controls.Add(this.btnItem);
            this.TabAddSettle.Controls.Add(this.txtItem_supno);
            this.TabAddSettle.Controls.Add(this.label8);
            this.TabAddSettle.Controls.Add(this.dgvPiDetail);
            this.TabAddSettle.Controls.Add(this.panelEx8);
            this.TabAddSettle.Controls.Add(this.panelEx5);
            this.TabAddSettle.Location = new System.Drawing.Point(4, 22);
            this.TabAddSettle.Name = "TabAddSettle";
            this.TabAddSettle.Padding = new System.Windows.Forms.Padding(3);
            this.TabAddSettle.Size = new System.Drawing.Size(1025, 643);
            this.TabAddSettle.TabIndex = 0;
            this.TabAddSettle.Text = "添加结算";
            this.TabAddSettle.UseVisualStyleBackColor = true;
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(144, 242);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(49, 39);
            this.buttonForImage1.TabIndex = 230;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // cmbunit_no
            // 
            this.cmbunit_no.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cmbunit_no.FormattingEnabled = true;
            this.cmbunit_no.Location = new System.Drawing.Point(69, 286);
            this.cmbunit_no.Name = "cmbunit_no";
            this.cmbunit_no.Size = new System.Drawing.Size(72, 29);
            this.cmbunit_no.TabIndex = 229;
            this.cmbunit_no.SelectedIndexChanged += new System.EventHandler(this.cmbunit_no_SelectedIndexChanged);
            // 
            // txt_Memo
            // 
            this.txt_Memo.BackColor = System.Drawing.Color.White;
            this.txt_Memo.EnterToTab = false;
            this.txt_Memo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txt_Memo.Location = new System.Drawing.Point(69, 408);
            this.txt_Memo.Name = "txt_Memo";
            this.txt_Memo.Size = new System.Drawing.Size(158, 29);
            this.txt_Memo.TabIndex = 228;
            this.txt_Memo.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label12.Location = new System.Drawing.Point(13, 411);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 21);
            this.label12.TabIndex = 227;
            this.label12.Text = "备注：";
            // 
            // lbxItemName
            // 
            this.lbxItemName.AutoSize = true;
            this.lbxItemName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbxItemName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lbxItemName.Location = new System.Drawing.Point(65, 211);
            this.lbxItemName.Name = "lbxItemName";
            this.lbxItemName.Size = new System.Drawing.Size(74, 21);
            this.lbxItemName.TabIndex = 226;
            this.lbxItemName.Text = "商品名称";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label23.Location = new System.Drawing.Point(8, 211);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(58, 21);
            this.label23.TabIndex = 226;
            this.label23.Text = "名称：";
            // 
            // btnDelItem
            // 
            this.btnDelItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnDelItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelItem.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Red;
            this.btnDelItem.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.btnDelItem.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.btnDelItem.ButtonText = "删除入库";
            this.btnDelItem.buttonValue = null;
            this.btnDelItem.CornerRadius = 4;
            this.btnDelItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDelItem.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelItem.Grp = 2;
            this.btnDelItem.Location = new System.Drawing.Point(140, 447);
            this.btnDelItem.Name = "btnDelItem";
            this.btnDelItem.Size = new System.Drawing.Size(97, 41);
            this.btnDelItem.TabIndex = 224;
            this.btnDelItem.TabStop = false;
            this.btnDelItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelItem.UseVisualStyleBackColor = false;
            this.btnDelItem.Click += new System.EventHandler(this.btnDelItem_Click);
            // 
            // btnAddItem
            // 
            this.btnAddItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnAddItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddItem.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnAddItem.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnAddItem.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnAddItem.ButtonText = "增加入库";
            this.btnAddItem.buttonValue = null;
            this.btnAddItem.CornerRadius = 4;
            this.btnAddItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddItem.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddItem.Grp = 2;
            this.btnAddItem.Location = new System.Drawing.Point(16, 447);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(97, 41);
            this.btnAddItem.TabIndex = 223;
            this.btnAddItem.TabStop = false;
            this.btnAddItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddItem.UseVisualStyleBackColor = false;
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // panelEx15
            // 
            this.panelEx15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx15.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx15.Controls.Add(this.lbxSum_Amt);
            this.panelEx15.Location = new System.Drawing.Point(69, 367);
            this.panelEx15.Name = "panelEx15";
            this.panelEx15.Size = new System.Drawing.Size(73, 32);
            this.panelEx15.TabIndex = 222;
            // 
            // lbxSum_Amt
            // 
            this.lbxSum_Amt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbxSum_Amt.AutoSize = true;
            this.lbxSum_Amt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbxSum_Amt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lbxSum_Amt.Location = new System.Drawing.Point(4, 4);
            this.lbxSum_Amt.Name = "lbxSum_Amt";
            this.lbxSum_Amt.Size = new System.Drawing.Size(41, 21);
            this.lbxSum_Amt.TabIndex = 211;
            this.lbxSum_Amt.Text = "0.00";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label22.Location = new System.Drawing.Point(13, 371);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(58, 21);
            this.label22.TabIndex = 221;
            this.label22.Text = "金额：";
            // 
            // panelEx14
            // 
            this.panelEx14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx14.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx14.Controls.Add(this.lbxOrg_prc);
            this.panelEx14.Location = new System.Drawing.Point(70, 327);
            this.panelEx14.Name = "panelEx14";
            this.panelEx14.Size = new System.Drawing.Size(72, 32);
            this.panelEx14.TabIndex = 220;
            // 
            // lbxOrg_prc
            // 
            this.lbxOrg_prc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbxOrg_prc.AutoSize = true;
            this.lbxOrg_prc.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbxOrg_prc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lbxOrg_prc.Location = new System.Drawing.Point(4, 4);
            this.lbxOrg_prc.Name = "lbxOrg_prc";
            this.lbxOrg_prc.Size = new System.Drawing.Size(41, 21);
            this.lbxOrg_prc.TabIndex = 211;
            this.lbxOrg_prc.Text = "0.00";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label20.Location = new System.Drawing.Point(13, 330);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(58, 21);
            this.label20.TabIndex = 219;
            this.label20.Text = "原价：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label18.Location = new System.Drawing.Point(12, 289);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(58, 21);
            this.label18.TabIndex = 217;
            this.label18.Text = "单位：";
            // 
            // btnQty
            // 
            this.btnQty.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnQty.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQty.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnQty.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnQty.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQty.ButtonText = "称";
            this.btnQty.buttonValue = null;
            this.btnQty.CornerRadius = 4;
            this.btnQty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQty.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQty.Grp = 2;
            this.btnQty.Location = new System.Drawing.Point(194, 242);
            this.btnQty.Name = "btnQty";
            this.btnQty.Size = new System.Drawing.Size(45, 40);
            this.btnQty.TabIndex = 216;
            this.btnQty.TabStop = false;
            this.btnQty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQty.UseVisualStyleBackColor = false;
            this.btnQty.Click += new System.EventHandler(this.btnQty_Click);
            // 
            // txtQty
            // 
            this.txtQty.BackColor = System.Drawing.Color.White;
            this.txtQty.EnterToTab = false;
            this.txtQty.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtQty.Location = new System.Drawing.Point(69, 247);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(73, 29);
            this.txtQty.TabIndex = 215;
            this.txtQty.TabStop = false;
            this.txtQty.TextType = 7;
            this.txtQty.TextChanged += new System.EventHandler(this.txtQty_TextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label17.Location = new System.Drawing.Point(11, 250);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(58, 21);
            this.label17.TabIndex = 214;
            this.label17.Text = "数量：";
            // 
            // btnItem
            // 
            this.btnItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnItem.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnItem.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnItem.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnItem.ButtonText = "选择";
            this.btnItem.buttonValue = null;
            this.btnItem.CornerRadius = 4;
            this.btnItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnItem.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnItem.Grp = 2;
            this.btnItem.Location = new System.Drawing.Point(150, 169);
            this.btnItem.Name = "btnItem";
            this.btnItem.Size = new System.Drawing.Size(89, 41);
            this.btnItem.TabIndex = 213;
            this.btnItem.TabStop = false;
            this.btnItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnItem.UseVisualStyleBackColor = false;
            this.btnItem.Click += new System.EventHandler(this.btnItem_Click);
            // 
            // txtItem_supno
            // 
            this.txtItem_supno.BackColor = System.Drawing.Color.White;
            this.txtItem_supno.EnterToTab = false;
            this.txtItem_supno.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtItem_supno.Location = new System.Drawing.Point(66, 173);
            this.txtItem_supno.Name = "txtItem_supno";
            this.txtItem_supno.Size = new System.Drawing.Size(76, 29);
            this.txtItem_supno.TabIndex = 212;
            this.txtItem_supno.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label8.Location = new System.Drawing.Point(8, 176);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 21);
            this.label8.TabIndex = 211;
            this.label8.Text = "货号：";
            // 
            // dgvPiDetail
            // 
            this.dgvPiDetail.AllowUserToAddRows = false;
            this.dgvPiDetail.AllowUserToDeleteRows = false;
            this.dgvPiDetail.AllowUserToResizeColumns = false;
            this.dgvPiDetail.AllowUserToResizeRows = false;
            this.dgvPiDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPiDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvPiDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPiDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPiDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPiDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPiDetail.ColumnHeadersHeight = 36;
            this.dgvPiDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPiDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Checked,
            this.sheet_sort,
            this.item_id,
            this.item_subno,
            this.item_barcode,
            this.item_name,
            this.item_size,
            this.sub_qty,
            this.give_qty,
            this.unit_no,
            this.org_prc,
            this.real_prc,
            this.sub_amt,
            this.Column13});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPiDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPiDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvPiDetail.EnableHeadersVisualStyles = false;
            this.dgvPiDetail.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvPiDetail.Location = new System.Drawing.Point(243, 123);
            this.dgvPiDetail.MultiSelect = false;
            this.dgvPiDetail.Name = "dgvPiDetail";
            this.dgvPiDetail.ReadOnly = true;
            this.dgvPiDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPiDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPiDetail.RowHeadersVisible = false;
            this.dgvPiDetail.RowTemplate.Height = 52;
            this.dgvPiDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPiDetail.Size = new System.Drawing.Size(779, 460);
            this.dgvPiDetail.TabIndex = 4;
            // 
            // Checked
            // 
            this.Checked.DataPropertyName = "Checked";
            this.Checked.FalseValue = "0";
            this.Checked.HeaderText = "选择";
            this.Checked.Name = "Checked";
            this.Checked.ReadOnly = true;
            this.Checked.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Checked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Checked.TrueValue = "1";
            this.Checked.Visible = false;
            this.Checked.Width = 50;
            // 
            // sheet_sort
            // 
            this.sheet_sort.DataPropertyName = "sheet_sort";
            this.sheet_sort.HeaderText = "序号";
            this.sheet_sort.Name = "sheet_sort";
            this.sheet_sort.ReadOnly = true;
            this.sheet_sort.Visible = false;
            // 
            // item_id
            // 
            this.item_id.DataPropertyName = "item_id";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_id.DefaultCellStyle = dataGridViewCellStyle4;
            this.item_id.HeaderText = "商品编号";
            this.item_id.Name = "item_id";
            this.item_id.ReadOnly = true;
            this.item_id.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.item_id.Visible = false;
            this.item_id.Width = 85;
            // 
            // item_subno
            // 
            this.item_subno.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.item_subno.DataPropertyName = "item_subno";
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            this.item_subno.ReadOnly = true;
            // 
            // item_barcode
            // 
            this.item_barcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.item_barcode.DataPropertyName = "item_barcode";
            this.item_barcode.HeaderText = "条码";
            this.item_barcode.Name = "item_barcode";
            this.item_barcode.ReadOnly = true;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.item_name.DataPropertyName = "item_name";
            this.item_name.HeaderText = "菜品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            // 
            // item_size
            // 
            this.item_size.DataPropertyName = "item_size";
            this.item_size.HeaderText = "规格";
            this.item_size.Name = "item_size";
            this.item_size.ReadOnly = true;
            this.item_size.Visible = false;
            this.item_size.Width = 50;
            // 
            // sub_qty
            // 
            this.sub_qty.DataPropertyName = "sub_qty";
            this.sub_qty.HeaderText = "数量";
            this.sub_qty.Name = "sub_qty";
            this.sub_qty.ReadOnly = true;
            this.sub_qty.Width = 50;
            // 
            // give_qty
            // 
            this.give_qty.DataPropertyName = "give_qty";
            this.give_qty.HeaderText = "赠散数";
            this.give_qty.Name = "give_qty";
            this.give_qty.ReadOnly = true;
            this.give_qty.Width = 65;
            // 
            // unit_no
            // 
            this.unit_no.DataPropertyName = "unit_no";
            this.unit_no.HeaderText = "单位";
            this.unit_no.Name = "unit_no";
            this.unit_no.ReadOnly = true;
            this.unit_no.Width = 50;
            // 
            // org_prc
            // 
            this.org_prc.DataPropertyName = "org_prc";
            this.org_prc.HeaderText = "原价";
            this.org_prc.Name = "org_prc";
            this.org_prc.ReadOnly = true;
            this.org_prc.Visible = false;
            this.org_prc.Width = 50;
            // 
            // real_prc
            // 
            this.real_prc.DataPropertyName = "real_prc";
            this.real_prc.HeaderText = "实价";
            this.real_prc.Name = "real_prc";
            this.real_prc.ReadOnly = true;
            this.real_prc.Width = 50;
            // 
            // sub_amt
            // 
            this.sub_amt.DataPropertyName = "sub_amt";
            this.sub_amt.HeaderText = "金额";
            this.sub_amt.Name = "sub_amt";
            this.sub_amt.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column13.DataPropertyName = "m_memo";
            this.Column13.HeaderText = "备注";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.labelEx3);
            this.panelEx8.Controls.Add(this.ButNextPage);
            this.panelEx8.Controls.Add(this.butPreviousPage);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx8.Location = new System.Drawing.Point(3, 583);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(1019, 57);
            this.panelEx8.TabIndex = 2;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.Location = new System.Drawing.Point(713, 19);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 178;
            this.labelEx3.Text = "0/0";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(807, 4);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 177;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(605, 4);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 176;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx5.Controls.Add(this.panelEx12);
            this.panelEx5.Controls.Add(this.panelEx13);
            this.panelEx5.Controls.Add(this.panelEx11);
            this.panelEx5.Controls.Add(this.panelEx9);
            this.panelEx5.Controls.Add(this.panelEx1);
            this.panelEx5.Controls.Add(this.buttonEx3);
            this.panelEx5.Controls.Add(this.btnOper);
            this.panelEx5.Controls.Add(this.btnBranch);
            this.panelEx5.Controls.Add(this.btnSup);
            this.panelEx5.Controls.Add(this.DateTimeDebtEnd);
            this.panelEx5.Controls.Add(this.txtOper);
            this.panelEx5.Controls.Add(this.txtBranch);
            this.panelEx5.Controls.Add(this.txtSup);
            this.panelEx5.Controls.Add(this.label3);
            this.panelEx5.Controls.Add(this.label1);
            this.panelEx5.Controls.Add(this.label14);
            this.panelEx5.Controls.Add(this.buttonForImage2);
            this.panelEx5.Controls.Add(this.txtMemo);
            this.panelEx5.Controls.Add(this.label15);
            this.panelEx5.Controls.Add(this.label6);
            this.panelEx5.Controls.Add(this.label7);
            this.panelEx5.Controls.Add(this.label16);
            this.panelEx5.Controls.Add(this.label5);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx5.Location = new System.Drawing.Point(3, 3);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(1019, 120);
            this.panelEx5.TabIndex = 0;
            // 
            // panelEx12
            // 
            this.panelEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx12.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx12.Controls.Add(this.label13);
            this.panelEx12.Location = new System.Drawing.Point(725, 77);
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Size = new System.Drawing.Size(193, 37);
            this.panelEx12.TabIndex = 213;
            this.panelEx12.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label13.Location = new System.Drawing.Point(4, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(58, 21);
            this.label13.TabIndex = 211;
            this.label13.Text = "供应商";
            this.label13.Visible = false;
            // 
            // panelEx13
            // 
            this.panelEx13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx13.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx13.Controls.Add(this.lbx_Amt);
            this.panelEx13.Location = new System.Drawing.Point(726, 39);
            this.panelEx13.Name = "panelEx13";
            this.panelEx13.Size = new System.Drawing.Size(191, 32);
            this.panelEx13.TabIndex = 213;
            // 
            // lbx_Amt
            // 
            this.lbx_Amt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbx_Amt.AutoSize = true;
            this.lbx_Amt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbx_Amt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lbx_Amt.Location = new System.Drawing.Point(5, 6);
            this.lbx_Amt.Name = "lbx_Amt";
            this.lbx_Amt.Size = new System.Drawing.Size(41, 21);
            this.lbx_Amt.TabIndex = 211;
            this.lbx_Amt.Text = "0.00";
            // 
            // panelEx11
            // 
            this.panelEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx11.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx11.Controls.Add(this.lxlSheet_No);
            this.panelEx11.Location = new System.Drawing.Point(726, 2);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Size = new System.Drawing.Size(191, 34);
            this.panelEx11.TabIndex = 213;
            // 
            // lxlSheet_No
            // 
            this.lxlSheet_No.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lxlSheet_No.AutoSize = true;
            this.lxlSheet_No.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lxlSheet_No.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lxlSheet_No.Location = new System.Drawing.Point(6, 8);
            this.lxlSheet_No.Name = "lxlSheet_No";
            this.lxlSheet_No.Size = new System.Drawing.Size(100, 21);
            this.lxlSheet_No.TabIndex = 211;
            this.lxlSheet_No.Text = "1234567789";
            this.lxlSheet_No.DoubleClick += new System.EventHandler(this.lxlSheet_No_DoubleClick);
            // 
            // panelEx9
            // 
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx9.Controls.Add(this.lbxBranch);
            this.panelEx9.Location = new System.Drawing.Point(211, 42);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(124, 34);
            this.panelEx9.TabIndex = 212;
            // 
            // lbxBranch
            // 
            this.lbxBranch.AutoSize = true;
            this.lbxBranch.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbxBranch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lbxBranch.Location = new System.Drawing.Point(4, 9);
            this.lbxBranch.Name = "lbxBranch";
            this.lbxBranch.Size = new System.Drawing.Size(42, 21);
            this.lbxBranch.TabIndex = 211;
            this.lbxBranch.Text = "机构";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Controls.Add(this.lbxSup);
            this.panelEx1.Location = new System.Drawing.Point(211, 2);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(124, 36);
            this.panelEx1.TabIndex = 212;
            // 
            // lbxSup
            // 
            this.lbxSup.AutoSize = true;
            this.lbxSup.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbxSup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lbxSup.Location = new System.Drawing.Point(4, 9);
            this.lbxSup.Name = "lbxSup";
            this.lbxSup.Size = new System.Drawing.Size(58, 21);
            this.lbxSup.TabIndex = 211;
            this.lbxSup.Text = "供应商";
            // 
            // buttonEx3
            // 
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.buttonEx3.ButtonText = "....";
            this.buttonEx3.buttonValue = null;
            this.buttonEx3.CornerRadius = 4;
            this.buttonEx3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx3.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(924, 78);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(48, 36);
            this.buttonEx3.TabIndex = 210;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = false;
            this.buttonEx3.Visible = false;
            // 
            // btnOper
            // 
            this.btnOper.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOper.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOper.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOper.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOper.ButtonText = "....";
            this.btnOper.buttonValue = null;
            this.btnOper.CornerRadius = 4;
            this.btnOper.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOper.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnOper.Grp = 2;
            this.btnOper.Location = new System.Drawing.Point(549, 40);
            this.btnOper.Name = "btnOper";
            this.btnOper.Size = new System.Drawing.Size(48, 32);
            this.btnOper.TabIndex = 210;
            this.btnOper.TabStop = false;
            this.btnOper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOper.UseVisualStyleBackColor = false;
            this.btnOper.Click += new System.EventHandler(this.btnOper_Click);
            // 
            // btnBranch
            // 
            this.btnBranch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnBranch.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBranch.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnBranch.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnBranch.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnBranch.ButtonText = "....";
            this.btnBranch.buttonValue = null;
            this.btnBranch.CornerRadius = 4;
            this.btnBranch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBranch.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnBranch.Grp = 2;
            this.btnBranch.Location = new System.Drawing.Point(160, 43);
            this.btnBranch.Name = "btnBranch";
            this.btnBranch.Size = new System.Drawing.Size(48, 32);
            this.btnBranch.TabIndex = 210;
            this.btnBranch.TabStop = false;
            this.btnBranch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBranch.UseVisualStyleBackColor = false;
            this.btnBranch.Click += new System.EventHandler(this.btnBranch_Click);
            // 
            // btnSup
            // 
            this.btnSup.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnSup.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSup.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnSup.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSup.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSup.ButtonText = "....";
            this.btnSup.buttonValue = null;
            this.btnSup.CornerRadius = 4;
            this.btnSup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSup.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnSup.Grp = 2;
            this.btnSup.Location = new System.Drawing.Point(160, 8);
            this.btnSup.Name = "btnSup";
            this.btnSup.Size = new System.Drawing.Size(48, 32);
            this.btnSup.TabIndex = 210;
            this.btnSup.TabStop = false;
            this.btnSup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSup.UseVisualStyleBackColor = false;
            this.btnSup.Click += new System.EventHandler(this.btnSup_Click);
            // 
            // DateTimeDebtEnd
            // 
            this.DateTimeDebtEnd.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.DateTimeDebtEnd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.DateTimeDebtEnd.Location = new System.Drawing.Point(438, 6);
            this.DateTimeDebtEnd.Name = "DateTimeDebtEnd";
            this.DateTimeDebtEnd.Size = new System.Drawing.Size(159, 29);
            this.DateTimeDebtEnd.TabIndex = 206;
            // 
            // txtOper
            // 
            this.txtOper.BackColor = System.Drawing.Color.White;
            this.txtOper.EnterToTab = false;
            this.txtOper.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtOper.Location = new System.Drawing.Point(438, 41);
            this.txtOper.Name = "txtOper";
            this.txtOper.Size = new System.Drawing.Size(104, 29);
            this.txtOper.TabIndex = 189;
            this.txtOper.TabStop = false;
            // 
            // txtBranch
            // 
            this.txtBranch.BackColor = System.Drawing.Color.White;
            this.txtBranch.EnterToTab = false;
            this.txtBranch.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtBranch.Location = new System.Drawing.Point(96, 43);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new System.Drawing.Size(58, 29);
            this.txtBranch.TabIndex = 189;
            this.txtBranch.TabStop = false;
            // 
            // txtSup
            // 
            this.txtSup.BackColor = System.Drawing.Color.White;
            this.txtSup.EnterToTab = false;
            this.txtSup.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtSup.Location = new System.Drawing.Point(96, 9);
            this.txtSup.Name = "txtSup";
            this.txtSup.Size = new System.Drawing.Size(58, 29);
            this.txtSup.TabIndex = 189;
            this.txtSup.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label3.Location = new System.Drawing.Point(32, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 21);
            this.label3.TabIndex = 164;
            this.label3.Text = "仓库：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label1.Location = new System.Drawing.Point(18, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 21);
            this.label1.TabIndex = 164;
            this.label1.Text = "供应商：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label14.Location = new System.Drawing.Point(349, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(90, 21);
            this.label14.TabIndex = 181;
            this.label14.Text = "即付款日：";
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(551, 75);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(46, 39);
            this.buttonForImage2.TabIndex = 192;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // txtMemo
            // 
            this.txtMemo.EnterToTab = false;
            this.txtMemo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtMemo.Location = new System.Drawing.Point(94, 82);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(448, 29);
            this.txtMemo.TabIndex = 184;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label15.Location = new System.Drawing.Point(2, 85);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(90, 21);
            this.label15.TabIndex = 183;
            this.label15.Text = "结算备注：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label6.Location = new System.Drawing.Point(365, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 21);
            this.label6.TabIndex = 172;
            this.label6.Text = "经手人：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label7.Location = new System.Drawing.Point(628, 87);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 21);
            this.label7.TabIndex = 170;
            this.label7.Text = "结算单号：";
            this.label7.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label16.Location = new System.Drawing.Point(629, 47);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(90, 21);
            this.label16.TabIndex = 170;
            this.label16.Text = "单据金额：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label5.Location = new System.Drawing.Point(629, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 21);
            this.label5.TabIndex = 170;
            this.label5.Text = "结算单号：";
            // 
            // TabCheckSettle
            // 
            this.TabCheckSettle.Controls.Add(this.panelEx6);
            this.TabCheckSettle.Controls.Add(this.panelEx4);
            this.TabCheckSettle.Location = new System.Drawing.Point(4, 22);
            this.TabCheckSettle.Name = "TabCheckSettle";
            this.TabCheckSettle.Padding = new System.Windows.Forms.Padding(3);
            this.TabCheckSettle.Size = new System.Drawing.Size(1025, 643);
            this.TabCheckSettle.TabIndex = 1;
            this.TabCheckSettle.Text = "审核结算";
            this.TabCheckSettle.UseVisualStyleBackColor = true;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Controls.Add(this.groupBoxEx1);
            this.panelEx6.Controls.Add(this.panelEx7);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx6.Location = new System.Drawing.Point(3, 46);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(1019, 594);
            this.panelEx6.TabIndex = 1;
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.dgvDetail);
            this.groupBoxEx1.Controls.Add(this.panelEx10);
            this.groupBoxEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.groupBoxEx1.Location = new System.Drawing.Point(0, 283);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(1019, 311);
            this.groupBoxEx1.TabIndex = 1;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "入库明细";
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeColumns = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvDetail.ColumnHeadersHeight = 36;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.d_Checked,
            this.d_sheet_sort,
            this.d_item_id,
            this.d_item_subno,
            this.d_item_barcode,
            this.d_item_name,
            this.d_item_size,
            this.d_sub_qty,
            this.d_give_qty,
            this.d_unit_no,
            this.d_org_prc,
            this.d_real_prc,
            this.d_sub_amt,
            this.d_m_memo});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetail.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvDetail.Location = new System.Drawing.Point(3, 25);
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowTemplate.Height = 52;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetail.Size = new System.Drawing.Size(1013, 227);
            this.dgvDetail.TabIndex = 5;
            // 
            // d_Checked
            // 
            this.d_Checked.DataPropertyName = "Checked";
            this.d_Checked.FalseValue = "0";
            this.d_Checked.HeaderText = "选择";
            this.d_Checked.Name = "d_Checked";
            this.d_Checked.ReadOnly = true;
            this.d_Checked.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.d_Checked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.d_Checked.TrueValue = "1";
            this.d_Checked.Visible = false;
            this.d_Checked.Width = 50;
            // 
            // d_sheet_sort
            // 
            this.d_sheet_sort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.d_sheet_sort.DataPropertyName = "sheet_sort";
            this.d_sheet_sort.HeaderText = "序号";
            this.d_sheet_sort.Name = "d_sheet_sort";
            this.d_sheet_sort.ReadOnly = true;
            this.d_sheet_sort.Width = 65;
            // 
            // d_item_id
            // 
            this.d_item_id.DataPropertyName = "item_id";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.d_item_id.DefaultCellStyle = dataGridViewCellStyle7;
            this.d_item_id.HeaderText = "商品编号";
            this.d_item_id.Name = "d_item_id";
            this.d_item_id.ReadOnly = true;
            this.d_item_id.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.d_item_id.Visible = false;
            this.d_item_id.Width = 85;
            // 
            // d_item_subno
            // 
            this.d_item_subno.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.d_item_subno.DataPropertyName = "item_subno";
            this.d_item_subno.HeaderText = "货号";
            this.d_item_subno.Name = "d_item_subno";
            this.d_item_subno.ReadOnly = true;
            // 
            // d_item_barcode
            // 
            this.d_item_barcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.d_item_barcode.DataPropertyName = "item_barcode";
            this.d_item_barcode.HeaderText = "条码";
            this.d_item_barcode.Name = "d_item_barcode";
            this.d_item_barcode.ReadOnly = true;
            // 
            // d_item_name
            // 
            this.d_item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.d_item_name.DataPropertyName = "item_name";
            this.d_item_name.HeaderText = "菜品名称";
            this.d_item_name.Name = "d_item_name";
            this.d_item_name.ReadOnly = true;
            // 
            // d_item_size
            // 
            this.d_item_size.DataPropertyName = "item_size";
            this.d_item_size.HeaderText = "规格";
            this.d_item_size.Name = "d_item_size";
            this.d_item_size.ReadOnly = true;
            this.d_item_size.Visible = false;
            this.d_item_size.Width = 70;
            // 
            // d_sub_qty
            // 
            this.d_sub_qty.DataPropertyName = "sub_qty";
            this.d_sub_qty.HeaderText = "数量";
            this.d_sub_qty.Name = "d_sub_qty";
            this.d_sub_qty.ReadOnly = true;
            this.d_sub_qty.Width = 70;
            // 
            // d_give_qty
            // 
            this.d_give_qty.DataPropertyName = "give_qty";
            this.d_give_qty.HeaderText = "赠散数";
            this.d_give_qty.Name = "d_give_qty";
            this.d_give_qty.ReadOnly = true;
            this.d_give_qty.Width = 75;
            // 
            // d_unit_no
            // 
            this.d_unit_no.DataPropertyName = "unit_no";
            this.d_unit_no.HeaderText = "单位";
            this.d_unit_no.Name = "d_unit_no";
            this.d_unit_no.ReadOnly = true;
            this.d_unit_no.Width = 70;
            // 
            // d_org_prc
            // 
            this.d_org_prc.DataPropertyName = "org_prc";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.d_org_prc.DefaultCellStyle = dataGridViewCellStyle8;
            this.d_org_prc.HeaderText = "原价";
            this.d_org_prc.Name = "d_org_prc";
            this.d_org_prc.ReadOnly = true;
            this.d_org_prc.Visible = false;
            this.d_org_prc.Width = 65;
            // 
            // d_real_prc
            // 
            this.d_real_prc.DataPropertyName = "real_prc";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.d_real_prc.DefaultCellStyle = dataGridViewCellStyle9;
            this.d_real_prc.HeaderText = "实价";
            this.d_real_prc.Name = "d_real_prc";
            this.d_real_prc.ReadOnly = true;
            this.d_real_prc.Width = 65;
            // 
            // d_sub_amt
            // 
            this.d_sub_amt.DataPropertyName = "sub_amt";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.d_sub_amt.DefaultCellStyle = dataGridViewCellStyle10;
            this.d_sub_amt.HeaderText = "金额";
            this.d_sub_amt.Name = "d_sub_amt";
            this.d_sub_amt.ReadOnly = true;
            // 
            // d_m_memo
            // 
            this.d_m_memo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.d_m_memo.DataPropertyName = "m_memo";
            this.d_m_memo.HeaderText = "备注";
            this.d_m_memo.Name = "d_m_memo";
            this.d_m_memo.ReadOnly = true;
            // 
            // panelEx10
            // 
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx10.Controls.Add(this.lbxDetailPageCont);
            this.panelEx10.Controls.Add(this.btnDetailNextPage);
            this.panelEx10.Controls.Add(this.btnDetailLastPage);
            this.panelEx10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx10.Location = new System.Drawing.Point(3, 252);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(1013, 56);
            this.panelEx10.TabIndex = 0;
            // 
            // lbxDetailPageCont
            // 
            this.lbxDetailPageCont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxDetailPageCont.BackColor = System.Drawing.Color.Transparent;
            this.lbxDetailPageCont.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbxDetailPageCont.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxDetailPageCont.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbxDetailPageCont.Location = new System.Drawing.Point(712, 18);
            this.lbxDetailPageCont.Name = "lbxDetailPageCont";
            this.lbxDetailPageCont.Size = new System.Drawing.Size(78, 21);
            this.lbxDetailPageCont.TabIndex = 181;
            this.lbxDetailPageCont.Text = "0/0";
            this.lbxDetailPageCont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDetailNextPage
            // 
            this.btnDetailNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetailNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDetailNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDetailNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDetailNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnDetailNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnDetailNextPage.ButtonText = "下一页";
            this.btnDetailNextPage.buttonValue = null;
            this.btnDetailNextPage.CornerRadius = 8;
            this.btnDetailNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDetailNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDetailNextPage.Grp = 2;
            this.btnDetailNextPage.Location = new System.Drawing.Point(806, 3);
            this.btnDetailNextPage.Name = "btnDetailNextPage";
            this.btnDetailNextPage.Size = new System.Drawing.Size(94, 50);
            this.btnDetailNextPage.TabIndex = 180;
            this.btnDetailNextPage.TabStop = false;
            this.btnDetailNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDetailNextPage.UseVisualStyleBackColor = false;
            this.btnDetailNextPage.Click += new System.EventHandler(this.btnDetailNextPage_Click);
            // 
            // btnDetailLastPage
            // 
            this.btnDetailLastPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetailLastPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDetailLastPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDetailLastPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDetailLastPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnDetailLastPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnDetailLastPage.ButtonText = "上一页";
            this.btnDetailLastPage.buttonValue = null;
            this.btnDetailLastPage.CornerRadius = 8;
            this.btnDetailLastPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDetailLastPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDetailLastPage.Grp = 2;
            this.btnDetailLastPage.Location = new System.Drawing.Point(604, 3);
            this.btnDetailLastPage.Name = "btnDetailLastPage";
            this.btnDetailLastPage.Size = new System.Drawing.Size(94, 50);
            this.btnDetailLastPage.TabIndex = 179;
            this.btnDetailLastPage.TabStop = false;
            this.btnDetailLastPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDetailLastPage.UseVisualStyleBackColor = false;
            this.btnDetailLastPage.Click += new System.EventHandler(this.btnDetailLastPage_Click);
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Controls.Add(this.dgvMaster);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx7.Location = new System.Drawing.Point(0, 0);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(1019, 283);
            this.panelEx7.TabIndex = 0;
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeColumns = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMaster.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvMaster.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle11.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvMaster.ColumnHeadersHeight = 36;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sheet_no,
            this.sup_no,
            this.sup_name,
            this.branch_no,
            this.branch_name,
            this.sheet_amt,
            this.oper_id,
            this.oper_name,
            this.deal_man,
            this.deal_man_name,
            this.oper_date,
            this.approve_date,
            this.pay_date,
            this.approve_flag,
            this.approve_flag_name,
            this.voucher_no,
            this.ret_flag,
            this.Column1});
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMaster.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgvMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMaster.EnableHeadersVisualStyles = false;
            this.dgvMaster.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvMaster.Location = new System.Drawing.Point(0, 0);
            this.dgvMaster.MultiSelect = false;
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.ReadOnly = true;
            this.dgvMaster.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMaster.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowTemplate.Height = 52;
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaster.Size = new System.Drawing.Size(1019, 283);
            this.dgvMaster.TabIndex = 7;
            this.dgvMaster.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellClick);
            this.dgvMaster.DoubleClick += new System.EventHandler(this.dgvMaster_DoubleClick);
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.cmbStatus);
            this.panelEx4.Controls.Add(this.DateTimeEnd);
            this.panelEx4.Controls.Add(this.DateTimeStart);
            this.panelEx4.Controls.Add(this.btnQuery);
            this.panelEx4.Controls.Add(this.label11);
            this.panelEx4.Controls.Add(this.label10);
            this.panelEx4.Controls.Add(this.label2);
            this.panelEx4.Controls.Add(this.txtQuerySheetNo);
            this.panelEx4.Controls.Add(this.label9);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.panelEx4.Location = new System.Drawing.Point(3, 3);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(1019, 43);
            this.panelEx4.TabIndex = 0;
            // 
            // cmbStatus
            // 
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(760, 5);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(86, 29);
            this.cmbStatus.TabIndex = 208;
            // 
            // DateTimeEnd
            // 
            this.DateTimeEnd.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.DateTimeEnd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.DateTimeEnd.Location = new System.Drawing.Point(295, 5);
            this.DateTimeEnd.Name = "DateTimeEnd";
            this.DateTimeEnd.Size = new System.Drawing.Size(163, 29);
            this.DateTimeEnd.TabIndex = 206;
            // 
            // DateTimeStart
            // 
            this.DateTimeStart.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.DateTimeStart.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.DateTimeStart.Location = new System.Drawing.Point(100, 5);
            this.DateTimeStart.Name = "DateTimeStart";
            this.DateTimeStart.Size = new System.Drawing.Size(158, 29);
            this.DateTimeStart.TabIndex = 205;
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQuery.ButtonText = "查 询";
            this.btnQuery.buttonValue = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnQuery.Grp = 2;
            this.btnQuery.Location = new System.Drawing.Point(860, 1);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(89, 40);
            this.btnQuery.TabIndex = 186;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "落单";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label11.Location = new System.Drawing.Point(696, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(58, 21);
            this.label11.TabIndex = 185;
            this.label11.Text = "状态：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label10.Location = new System.Drawing.Point(6, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 21);
            this.label10.TabIndex = 183;
            this.label10.Text = "操作时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label2.Location = new System.Drawing.Point(263, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 21);
            this.label2.TabIndex = 179;
            this.label2.Text = "至";
            // 
            // txtQuerySheetNo
            // 
            this.txtQuerySheetNo.EnterToTab = false;
            this.txtQuerySheetNo.Location = new System.Drawing.Point(557, 5);
            this.txtQuerySheetNo.Name = "txtQuerySheetNo";
            this.txtQuerySheetNo.Size = new System.Drawing.Size(131, 29);
            this.txtQuerySheetNo.TabIndex = 178;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label9.Location = new System.Drawing.Point(464, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 21);
            this.label9.TabIndex = 177;
            this.label9.Text = "入库单号：";
            // 
            // sheet_no
            // 
            this.sheet_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sheet_no.DataPropertyName = "sheet_no";
            this.sheet_no.HeaderText = "单号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // sup_no
            // 
            this.sup_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.sup_no.DataPropertyName = "sup_no";
            this.sup_no.HeaderText = "供应商编号";
            this.sup_no.Name = "sup_no";
            this.sup_no.ReadOnly = true;
            this.sup_no.Visible = false;
            this.sup_no.Width = 113;
            // 
            // sup_name
            // 
            this.sup_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sup_name.DataPropertyName = "sup_name";
            this.sup_name.HeaderText = "供应商";
            this.sup_name.Name = "sup_name";
            this.sup_name.ReadOnly = true;
            // 
            // branch_no
            // 
            this.branch_no.DataPropertyName = "branch_no";
            this.branch_no.HeaderText = "机构编号";
            this.branch_no.Name = "branch_no";
            this.branch_no.ReadOnly = true;
            this.branch_no.Visible = false;
            // 
            // branch_name
            // 
            this.branch_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.branch_name.DataPropertyName = "branch_name";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.branch_name.DefaultCellStyle = dataGridViewCellStyle14;
            this.branch_name.FillWeight = 80F;
            this.branch_name.HeaderText = "机构";
            this.branch_name.Name = "branch_name";
            this.branch_name.ReadOnly = true;
            // 
            // sheet_amt
            // 
            this.sheet_amt.DataPropertyName = "sheet_amt";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sheet_amt.DefaultCellStyle = dataGridViewCellStyle15;
            this.sheet_amt.HeaderText = "单据金额";
            this.sheet_amt.Name = "sheet_amt";
            this.sheet_amt.ReadOnly = true;
            this.sheet_amt.Width = 90;
            // 
            // oper_id
            // 
            this.oper_id.DataPropertyName = "oper_id";
            this.oper_id.HeaderText = "操作员ID";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            this.oper_id.Visible = false;
            // 
            // oper_name
            // 
            this.oper_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.oper_name.DataPropertyName = "oper_name";
            this.oper_name.FillWeight = 80F;
            this.oper_name.HeaderText = "操作员";
            this.oper_name.MinimumWidth = 75;
            this.oper_name.Name = "oper_name";
            this.oper_name.ReadOnly = true;
            // 
            // deal_man
            // 
            this.deal_man.DataPropertyName = "deal_man";
            this.deal_man.HeaderText = "经手人";
            this.deal_man.Name = "deal_man";
            this.deal_man.ReadOnly = true;
            this.deal_man.Visible = false;
            // 
            // deal_man_name
            // 
            this.deal_man_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.deal_man_name.DataPropertyName = "deal_man_name";
            this.deal_man_name.FillWeight = 80F;
            this.deal_man_name.HeaderText = "经手人";
            this.deal_man_name.MinimumWidth = 75;
            this.deal_man_name.Name = "deal_man_name";
            this.deal_man_name.ReadOnly = true;
            // 
            // oper_date
            // 
            this.oper_date.DataPropertyName = "oper_date";
            dataGridViewCellStyle16.Format = "d";
            dataGridViewCellStyle16.NullValue = null;
            this.oper_date.DefaultCellStyle = dataGridViewCellStyle16;
            this.oper_date.HeaderText = "操作日期";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            // 
            // approve_date
            // 
            this.approve_date.DataPropertyName = "approve_date";
            dataGridViewCellStyle17.Format = "d";
            dataGridViewCellStyle17.NullValue = null;
            this.approve_date.DefaultCellStyle = dataGridViewCellStyle17;
            this.approve_date.HeaderText = "审核日期";
            this.approve_date.Name = "approve_date";
            this.approve_date.ReadOnly = true;
            // 
            // pay_date
            // 
            this.pay_date.DataPropertyName = "pay_date";
            dataGridViewCellStyle18.Format = "d";
            this.pay_date.DefaultCellStyle = dataGridViewCellStyle18;
            this.pay_date.HeaderText = "限付日期";
            this.pay_date.Name = "pay_date";
            this.pay_date.ReadOnly = true;
            // 
            // approve_flag
            // 
            this.approve_flag.DataPropertyName = "approve_flag";
            this.approve_flag.HeaderText = "审核标志";
            this.approve_flag.Name = "approve_flag";
            this.approve_flag.ReadOnly = true;
            this.approve_flag.Visible = false;
            // 
            // approve_flag_name
            // 
            this.approve_flag_name.DataPropertyName = "approve_flag_name";
            this.approve_flag_name.HeaderText = "审核状态";
            this.approve_flag_name.Name = "approve_flag_name";
            this.approve_flag_name.ReadOnly = true;
            this.approve_flag_name.Width = 80;
            // 
            // voucher_no
            // 
            this.voucher_no.DataPropertyName = "voucher_no";
            this.voucher_no.HeaderText = "订货单号";
            this.voucher_no.Name = "voucher_no";
            this.voucher_no.ReadOnly = true;
            this.voucher_no.Visible = false;
            // 
            // ret_flag
            // 
            this.ret_flag.DataPropertyName = "ret_flag";
            this.ret_flag.HeaderText = "退货状态";
            this.ret_flag.Name = "ret_flag";
            this.ret_flag.ReadOnly = true;
            this.ret_flag.Visible = false;
            this.ret_flag.Width = 50;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.FillWeight = 50F;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // FrmInStockSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1023, 768);
            this.Controls.Add(this.pnlMain);
            this.Name = "FrmInStockSheet";
            this.Text = "入库验收单";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmInStockSheet_FormClosing);
            this.Load += new System.EventHandler(this.FrmInStockSheet_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.pnlCheckSettle.ResumeLayout(false);
            this.pnlCheckSettle.PerformLayout();
            this.pnlAddSettle.ResumeLayout(false);
            this.TabMain.ResumeLayout(false);
            this.TabAddSettle.ResumeLayout(false);
            this.TabAddSettle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddItem)).EndInit();
            this.panelEx15.ResumeLayout(false);
            this.panelEx15.PerformLayout();
            this.panelEx14.ResumeLayout(false);
            this.panelEx14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPiDetail)).EndInit();
            this.panelEx8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            this.panelEx5.ResumeLayout(false);
            this.panelEx5.PerformLayout();
            this.panelEx12.ResumeLayout(false);
            this.panelEx12.PerformLayout();
            this.panelEx13.ResumeLayout(false);
            this.panelEx13.PerformLayout();
            this.panelEx11.ResumeLayout(false);
            this.panelEx11.PerformLayout();
            this.panelEx9.ResumeLayout(false);
            this.panelEx9.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSup)).EndInit();
            this.TabCheckSettle.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            this.groupBoxEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.panelEx10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDetailNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDetailLastPage)).EndInit();
            this.panelEx7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlMain;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx pnlCheckSettle;
        private MILELOR.Food.ControlEx.ButtonForImage btnAddSettle;
        private MILELOR.Food.ControlEx.ButtonForImage btnCheck;
        private MILELOR.Food.ControlEx.ButtonForImage btnEdit;
        private MILELOR.Food.ControlEx.PanelEx pnlAddSettle;
        private MILELOR.Food.ControlEx.ButtonForImage btnAdd;
        private MILELOR.Food.ControlEx.ButtonForImage btnSave;
        private MILELOR.Food.ControlEx.ButtonForImage btnView;
        private MILELOR.Food.ControlEx.TabControlEx TabMain;
        private System.Windows.Forms.TabPage TabAddSettle;
        private System.Windows.Forms.DataGridView dgvPiDetail;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private System.Windows.Forms.DateTimePicker DateTimeDebtEnd;
        private MILELOR.Food.ControlEx.TextBoxEx txtSup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label14;
        private MILELOR.Food.ControlEx.TextBoxEx txtMemo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage TabCheckSettle;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx10;
        private MILELOR.Food.ControlEx.LabelEx lbxDetailPageCont;
        private MILELOR.Food.ControlEx.ButtonEx btnDetailNextPage;
        private MILELOR.Food.ControlEx.ButtonEx btnDetailLastPage;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private System.Windows.Forms.DataGridView dgvMaster;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private System.Windows.Forms.DateTimePicker DateTimeEnd;
        private System.Windows.Forms.DateTimePicker DateTimeStart;
        private MILELOR.Food.ControlEx.ButtonEx btnQuery;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private MILELOR.Food.ControlEx.TextBoxEx txtQuerySheetNo;
        private System.Windows.Forms.Label label9;
        private MILELOR.Food.ControlEx.PanelEx panelEx12;
        private System.Windows.Forms.Label label13;
        private MILELOR.Food.ControlEx.PanelEx panelEx11;
        private System.Windows.Forms.Label lxlSheet_No;
        private MILELOR.Food.ControlEx.PanelEx panelEx9;
        private System.Windows.Forms.Label lbxBranch;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private System.Windows.Forms.Label lbxSup;
        private MILELOR.Food.ControlEx.ButtonEx btnBranch;
        private MILELOR.Food.ControlEx.ButtonEx btnSup;
        private MILELOR.Food.ControlEx.TextBoxEx txtBranch;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx13;
        private System.Windows.Forms.Label lbx_Amt;
        private MILELOR.Food.ControlEx.ButtonEx btnOper;
        private MILELOR.Food.ControlEx.TextBoxEx txtOper;
        private System.Windows.Forms.Label label16;
        private MILELOR.Food.ControlEx.ButtonEx btnQty;
        private MILELOR.Food.ControlEx.TextBoxEx txtQty;
        private System.Windows.Forms.Label label17;
        private MILELOR.Food.ControlEx.ButtonEx btnItem;
        private MILELOR.Food.ControlEx.TextBoxEx txtItem_supno;
        private System.Windows.Forms.Label label8;
        private MILELOR.Food.ControlEx.ButtonEx btnAddItem;
        private MILELOR.Food.ControlEx.PanelEx panelEx15;
        private System.Windows.Forms.Label lbxSum_Amt;
        private System.Windows.Forms.Label label22;
        private MILELOR.Food.ControlEx.PanelEx panelEx14;
        private System.Windows.Forms.Label lbxOrg_prc;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lbxItemName;
        private System.Windows.Forms.Label label23;
        private MILELOR.Food.ControlEx.TextBoxEx txt_Memo;
        private System.Windows.Forms.Label label12;
        private MILELOR.Food.ControlEx.ComboBoxEx cmbunit_no;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Checked;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn sub_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn give_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn org_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn sub_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridView dgvDetail;
        private MILELOR.Food.ControlEx.ComboBoxEx cmbStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn d_Checked;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_sheet_sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_item_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_item_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_sub_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_give_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_unit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_org_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_real_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_sub_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn d_m_memo;
        private MILELOR.Food.ControlEx.ButtonEx btnDelItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn sup_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn sup_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn deal_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn deal_man_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn approve_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn approve_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn approve_flag_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn voucher_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn ret_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    }
}
