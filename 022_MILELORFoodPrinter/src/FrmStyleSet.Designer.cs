using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.Printer
{
    public partial class FrmStyleSet : FrmBase
    {
        /// <summary>
        /// Designer-built layout; tab headers hidden by placing tabStyle at y=-21.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.openFileDia = new System.Windows.Forms.OpenFileDialog();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.tabStyle = new System.Windows.Forms.TabControl();
            this.tpagDetailPrint = new System.Windows.Forms.TabPage();
            this.pnlDetailPrint = new System.Windows.Forms.Panel();
            this.grpPrintControl = new System.Windows.Forms.GroupBox();
            this.panePrintControll5 = new System.Windows.Forms.Panel();
            this.panePrintControll3 = new System.Windows.Forms.Panel();
            this.chkKCOrderPrintRealdrName = new System.Windows.Forms.CheckBox();
            this.chkprintBeAloneOper = new System.Windows.Forms.CheckBox();
            this.chkKCOrderPrinttablet_no = new System.Windows.Forms.CheckBox();
            this.grpbottom = new System.Windows.Forms.GroupBox();
            this.cmbAmt = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbBottom = new System.Windows.Forms.ComboBox();
            this.cbxDate = new System.Windows.Forms.CheckBox();
            this.cbxSumPrice = new System.Windows.Forms.CheckBox();
            this.cbxSumCount = new System.Windows.Forms.CheckBox();
            this.cmbQntyAmt = new System.Windows.Forms.ComboBox();
            this.grpDetail = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.cbxSaleMemoTxt = new System.Windows.Forms.CheckBox();
            this.txtSaleMemo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panel13 = new System.Windows.Forms.Panel();
            this.txthc_no = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxhc_no = new System.Windows.Forms.CheckBox();
            this.cmbhc_no = new System.Windows.Forms.ComboBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.cmbhcflow_id = new System.Windows.Forms.ComboBox();
            this.cbxhcflow_id = new System.Windows.Forms.CheckBox();
            this.txthcflow_id = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panel11 = new System.Windows.Forms.Panel();
            this.cbxReturnTxt = new System.Windows.Forms.CheckBox();
            this.cbxFoodUnit = new System.Windows.Forms.CheckBox();
            this.cbxTaste = new System.Windows.Forms.CheckBox();
            this.cbxTastePrint = new System.Windows.Forms.CheckBox();
            this.pnlItemTaseFontSize = new System.Windows.Forms.Panel();
            this.cboTaseFontSize = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.cmbOrgPrice = new System.Windows.Forms.ComboBox();
            this.cbxFoodOrgPrice = new System.Windows.Forms.CheckBox();
            this.chkitemNameNoLinefeed = new System.Windows.Forms.CheckBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.cmbPrice = new System.Windows.Forms.ComboBox();
            this.cbxFoodPrice = new System.Windows.Forms.CheckBox();
            this.pnlQty = new System.Windows.Forms.Panel();
            this.cmbQnty = new System.Windows.Forms.ComboBox();
            this.cbxFoodNum = new System.Windows.Forms.CheckBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.chkprintdetail = new System.Windows.Forms.CheckBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cmbDetail = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox11 = new System.Windows.Forms.ComboBox();
            this.grpTitle = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbxpeople_nums = new System.Windows.Forms.CheckBox();
            this.cmbpeople_nums = new System.Windows.Forms.ComboBox();
            this.txtpeople_nums = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxTitle = new System.Windows.Forms.CheckBox();
            this.txtOperId = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxflowId = new System.Windows.Forms.CheckBox();
            this.txtOperTxt = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxsheetNo = new System.Windows.Forms.CheckBox();
            this.cmbOperId = new System.Windows.Forms.ComboBox();
            this.cbxOrderTime = new System.Windows.Forms.CheckBox();
            this.cmbOperTxt = new System.Windows.Forms.ComboBox();
            this.cbxOrderMark = new System.Windows.Forms.CheckBox();
            this.cbxOperTxt = new System.Windows.Forms.CheckBox();
            this.cmbTitle = new System.Windows.Forms.ComboBox();
            this.cbxOperId = new System.Windows.Forms.CheckBox();
            this.cbxBrandNum = new System.Windows.Forms.CheckBox();
            this.txtSectName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbRemark = new System.Windows.Forms.ComboBox();
            this.txtServer = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbBrandNum = new System.Windows.Forms.ComboBox();
            this.cmbSect = new System.Windows.Forms.ComboBox();
            this.cmbTitleName = new System.Windows.Forms.ComboBox();
            this.cmbServer = new System.Windows.Forms.ComboBox();
            this.cmbFlow = new System.Windows.Forms.ComboBox();
            this.cbxServer = new System.Windows.Forms.CheckBox();
            this.txtTitleName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxSectName = new System.Windows.Forms.CheckBox();
            this.txtBrandNum = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtSheetNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbOrderDate = new System.Windows.Forms.ComboBox();
            this.txtFlowNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtOrderMark = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtOrderDate = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.grpHead = new System.Windows.Forms.GroupBox();
            this.cmbPrintRule = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkItemGroup = new System.Windows.Forms.CheckBox();
            this.cbxIsUse = new System.Windows.Forms.CheckBox();
            this.cmbSheetType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPrintName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtPrintNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.upLineCount = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbPaperSize = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpagTotalPrint = new System.Windows.Forms.TabPage();
            this.tpagReturnPrint = new System.Windows.Forms.TabPage();
            this.tpagUnionPrint = new System.Windows.Forms.TabPage();
            this.tpagTurnPrint = new System.Windows.Forms.TabPage();
            this.tpagChagPrint = new System.Windows.Forms.TabPage();
            this.tpagMsgPrint = new System.Windows.Forms.TabPage();
            this.tpagDeskPrint = new System.Windows.Forms.TabPage();
            this.grpShow = new System.Windows.Forms.GroupBox();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNew = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnInport = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnReset = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.pnlShow = new System.Windows.Forms.Panel();
            this.pnlLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.ColPrintID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintStyle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintStyleNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintContent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintLen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butDownload = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butUpload = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabStyle.SuspendLayout();
            this.tpagDetailPrint.SuspendLayout();
            this.pnlDetailPrint.SuspendLayout();
            this.grpPrintControl.SuspendLayout();
            this.panePrintControll5.SuspendLayout();
            this.panePrintControll3.SuspendLayout();
            this.grpbottom.SuspendLayout();
            this.grpDetail.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel11.SuspendLayout();
            this.pnlItemTaseFontSize.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.pnlQty.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.grpTitle.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpHead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLineCount)).BeginInit();
            this.grpShow.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butUpload)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.pnlTitle.Controls.Add(this.panelEx1);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.ForeColor = System.Drawing.Color.White;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1024, 50);
            this.pnlTitle.TabIndex = 5;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnClose);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Location = new System.Drawing.Point(980, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(44, 50);
            this.panelEx1.TabIndex = 17;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::MILELOR.Food.Printer.Properties.Resources.关闭;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.GotColor = System.Drawing.Color.Transparent;
            this.btnClose.Grp = 1;
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.LostColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(6, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(34, 31);
            this.btnClose.TabIndex = 15;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(157, 30);
            this.lblTitle.TabIndex = 16;
            this.lblTitle.Text = "厨打格式设置";
            // 
            // pnlMain
            // 
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.panel4);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(303, 50);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(721, 849);
            this.pnlMain.TabIndex = 8;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.tabStyle);
            this.panel4.Controls.Add(this.grpShow);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(721, 849);
            this.panel4.TabIndex = 7;
            // 
            // tabStyle
            // 
            this.tabStyle.Controls.Add(this.tpagDetailPrint);
            this.tabStyle.Controls.Add(this.tpagTotalPrint);
            this.tabStyle.Controls.Add(this.tpagReturnPrint);
            this.tabStyle.Controls.Add(this.tpagUnionPrint);
            this.tabStyle.Controls.Add(this.tpagTurnPrint);
            this.tabStyle.Controls.Add(this.tpagChagPrint);
            this.tabStyle.Controls.Add(this.tpagMsgPrint);
            this.tabStyle.Controls.Add(this.tpagDeskPrint);
            this.tabStyle.Location = new System.Drawing.Point(5, -21);
            this.tabStyle.Name = "tabStyle";
            this.tabStyle.SelectedIndex = 0;
            this.tabStyle.Size = new System.Drawing.Size(427, 909);
            this.tabStyle.TabIndex = 18;
            // 
            // tpagDetailPrint
            // 
            this.tpagDetailPrint.Controls.Add(this.pnlDetailPrint);
            this.tpagDetailPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagDetailPrint.Name = "tpagDetailPrint";
            this.tpagDetailPrint.Padding = new System.Windows.Forms.Padding(3);
            this.tpagDetailPrint.Size = new System.Drawing.Size(419, 883);
            this.tpagDetailPrint.TabIndex = 0;
            this.tpagDetailPrint.Text = "厨打单";
            this.tpagDetailPrint.UseVisualStyleBackColor = true;
            // 
            // pnlDetailPrint
            // 
            this.pnlDetailPrint.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlDetailPrint.Controls.Add(this.grpPrintControl);
            this.pnlDetailPrint.Controls.Add(this.grpbottom);
            this.pnlDetailPrint.Controls.Add(this.grpDetail);
            this.pnlDetailPrint.Controls.Add(this.grpTitle);
            this.pnlDetailPrint.Controls.Add(this.grpHead);
            this.pnlDetailPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailPrint.Location = new System.Drawing.Point(3, 3);
            this.pnlDetailPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlDetailPrint.Name = "pnlDetailPrint";
            this.pnlDetailPrint.Size = new System.Drawing.Size(413, 877);
            this.pnlDetailPrint.TabIndex = 0;
            // 
            // grpPrintControl
            // 
            this.grpPrintControl.Controls.Add(this.panePrintControll5);
            this.grpPrintControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpPrintControl.ForeColor = System.Drawing.Color.Blue;
            this.grpPrintControl.Location = new System.Drawing.Point(0, 644);
            this.grpPrintControl.Name = "grpPrintControl";
            this.grpPrintControl.Size = new System.Drawing.Size(413, 90);
            this.grpPrintControl.TabIndex = 162;
            this.grpPrintControl.TabStop = false;
            this.grpPrintControl.Text = "打印控制";
            // 
            // panePrintControll5
            // 
            this.panePrintControll5.AutoScroll = true;
            this.panePrintControll5.Controls.Add(this.panePrintControll3);
            this.panePrintControll5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panePrintControll5.Location = new System.Drawing.Point(3, 17);
            this.panePrintControll5.Name = "panePrintControll5";
            this.panePrintControll5.Size = new System.Drawing.Size(407, 70);
            this.panePrintControll5.TabIndex = 35;
            // 
            // panePrintControll3
            // 
            this.panePrintControll3.Controls.Add(this.chkKCOrderPrintRealdrName);
            this.panePrintControll3.Controls.Add(this.chkprintBeAloneOper);
            this.panePrintControll3.Controls.Add(this.chkKCOrderPrinttablet_no);
            this.panePrintControll3.Location = new System.Drawing.Point(1, 0);
            this.panePrintControll3.Name = "panePrintControll3";
            this.panePrintControll3.Size = new System.Drawing.Size(385, 350);
            this.panePrintControll3.TabIndex = 35;
            // 
            // chkKCOrderPrintRealdrName
            // 
            this.chkKCOrderPrintRealdrName.AutoSize = true;
            this.chkKCOrderPrintRealdrName.ForeColor = System.Drawing.Color.Black;
            this.chkKCOrderPrintRealdrName.Location = new System.Drawing.Point(208, 24);
            this.chkKCOrderPrintRealdrName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkKCOrderPrintRealdrName.Name = "chkKCOrderPrintRealdrName";
            this.chkKCOrderPrintRealdrName.Size = new System.Drawing.Size(180, 16);
            this.chkKCOrderPrintRealdrName.TabIndex = 9;
            this.chkKCOrderPrintRealdrName.Tag = "date";
            this.chkKCOrderPrintRealdrName.Text = "快餐扫码点餐打印真实桌台号";
            this.chkKCOrderPrintRealdrName.UseVisualStyleBackColor = true;
            // 
            // chkprintBeAloneOper
            // 
            this.chkprintBeAloneOper.AutoSize = true;
            this.chkprintBeAloneOper.ForeColor = System.Drawing.Color.Black;
            this.chkprintBeAloneOper.Location = new System.Drawing.Point(29, 54);
            this.chkprintBeAloneOper.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkprintBeAloneOper.Name = "chkprintBeAloneOper";
            this.chkprintBeAloneOper.Size = new System.Drawing.Size(144, 16);
            this.chkprintBeAloneOper.TabIndex = 10;
            this.chkprintBeAloneOper.Tag = "date";
            this.chkprintBeAloneOper.Text = "服务员打印落单操作人";
            this.chkprintBeAloneOper.UseVisualStyleBackColor = true;
            // 
            // chkKCOrderPrinttablet_no
            // 
            this.chkKCOrderPrinttablet_no.AutoSize = true;
            this.chkKCOrderPrinttablet_no.ForeColor = System.Drawing.Color.Black;
            this.chkKCOrderPrinttablet_no.Location = new System.Drawing.Point(29, 24);
            this.chkKCOrderPrinttablet_no.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkKCOrderPrinttablet_no.Name = "chkKCOrderPrinttablet_no";
            this.chkKCOrderPrinttablet_no.Size = new System.Drawing.Size(168, 16);
            this.chkKCOrderPrinttablet_no.TabIndex = 8;
            this.chkKCOrderPrinttablet_no.Tag = "date";
            this.chkKCOrderPrinttablet_no.Text = "快餐版扫码点餐打印餐牌号";
            this.chkKCOrderPrinttablet_no.UseVisualStyleBackColor = true;
            // 
            // grpbottom
            // 
            this.grpbottom.BackColor = System.Drawing.Color.White;
            this.grpbottom.Controls.Add(this.cmbAmt);
            this.grpbottom.Controls.Add(this.label7);
            this.grpbottom.Controls.Add(this.cmbBottom);
            this.grpbottom.Controls.Add(this.cbxDate);
            this.grpbottom.Controls.Add(this.cbxSumPrice);
            this.grpbottom.Controls.Add(this.cbxSumCount);
            this.grpbottom.Controls.Add(this.cmbQntyAmt);
            this.grpbottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbottom.ForeColor = System.Drawing.Color.Blue;
            this.grpbottom.Location = new System.Drawing.Point(0, 542);
            this.grpbottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpbottom.Name = "grpbottom";
            this.grpbottom.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpbottom.Size = new System.Drawing.Size(413, 102);
            this.grpbottom.TabIndex = 1;
            this.grpbottom.TabStop = false;
            this.grpbottom.Text = "尾行设置";
            // 
            // cmbAmt
            // 
            this.cmbAmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAmt.ForeColor = System.Drawing.Color.Black;
            this.cmbAmt.FormattingEnabled = true;
            this.cmbAmt.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbAmt.Location = new System.Drawing.Point(309, 44);
            this.cmbAmt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbAmt.Name = "cmbAmt";
            this.cmbAmt.Size = new System.Drawing.Size(94, 20);
            this.cmbAmt.TabIndex = 4;
            this.cmbAmt.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(32, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "尾行字体设置";
            // 
            // cmbBottom
            // 
            this.cmbBottom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBottom.ForeColor = System.Drawing.Color.Black;
            this.cmbBottom.FormattingEnabled = true;
            this.cmbBottom.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbBottom.Location = new System.Drawing.Point(251, 16);
            this.cmbBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBottom.Name = "cmbBottom";
            this.cmbBottom.Size = new System.Drawing.Size(152, 20);
            this.cmbBottom.TabIndex = 3;
            this.cmbBottom.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cbxDate
            // 
            this.cbxDate.AutoSize = true;
            this.cbxDate.Checked = true;
            this.cbxDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxDate.ForeColor = System.Drawing.Color.Black;
            this.cbxDate.Location = new System.Drawing.Point(30, 72);
            this.cbxDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxDate.Name = "cbxDate";
            this.cbxDate.Size = new System.Drawing.Size(72, 16);
            this.cbxDate.TabIndex = 2;
            this.cbxDate.Tag = "date";
            this.cbxDate.Text = "打印时间";
            this.cbxDate.UseVisualStyleBackColor = true;
            this.cbxDate.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cbxSumPrice
            // 
            this.cbxSumPrice.AutoSize = true;
            this.cbxSumPrice.Checked = true;
            this.cbxSumPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSumPrice.ForeColor = System.Drawing.Color.Black;
            this.cbxSumPrice.Location = new System.Drawing.Point(251, 46);
            this.cbxSumPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSumPrice.Name = "cbxSumPrice";
            this.cbxSumPrice.Size = new System.Drawing.Size(48, 16);
            this.cbxSumPrice.TabIndex = 2;
            this.cbxSumPrice.Tag = "priceAmt";
            this.cbxSumPrice.Text = "金额";
            this.cbxSumPrice.UseVisualStyleBackColor = true;
            this.cbxSumPrice.CheckedChanged += new System.EventHandler(this.cbxSumPrice_CheckedChanged);
            // 
            // cbxSumCount
            // 
            this.cbxSumCount.AutoSize = true;
            this.cbxSumCount.Checked = true;
            this.cbxSumCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSumCount.ForeColor = System.Drawing.Color.Black;
            this.cbxSumCount.Location = new System.Drawing.Point(30, 46);
            this.cbxSumCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSumCount.Name = "cbxSumCount";
            this.cbxSumCount.Size = new System.Drawing.Size(48, 16);
            this.cbxSumCount.TabIndex = 2;
            this.cbxSumCount.Tag = "qntyAmt";
            this.cbxSumCount.Text = "数量";
            this.cbxSumCount.UseVisualStyleBackColor = true;
            this.cbxSumCount.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cmbQntyAmt
            // 
            this.cmbQntyAmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQntyAmt.ForeColor = System.Drawing.Color.Black;
            this.cmbQntyAmt.FormattingEnabled = true;
            this.cmbQntyAmt.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbQntyAmt.Location = new System.Drawing.Point(115, 44);
            this.cmbQntyAmt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbQntyAmt.Name = "cmbQntyAmt";
            this.cmbQntyAmt.Size = new System.Drawing.Size(94, 20);
            this.cmbQntyAmt.TabIndex = 3;
            this.cmbQntyAmt.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // grpDetail
            // 
            this.grpDetail.BackColor = System.Drawing.Color.White;
            this.grpDetail.Controls.Add(this.panel5);
            this.grpDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDetail.ForeColor = System.Drawing.Color.Blue;
            this.grpDetail.Location = new System.Drawing.Point(0, 341);
            this.grpDetail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpDetail.Name = "grpDetail";
            this.grpDetail.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpDetail.Size = new System.Drawing.Size(413, 201);
            this.grpDetail.TabIndex = 1;
            this.grpDetail.TabStop = false;
            this.grpDetail.Text = "明细设置";
            this.grpDetail.Enter += new System.EventHandler(this.grpDetail_Enter);
            // 
            // panel5
            // 
            this.panel5.AutoScroll = true;
            this.panel5.Controls.Add(this.panel3);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 18);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(407, 179);
            this.panel5.TabIndex = 35;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel14);
            this.panel3.Controls.Add(this.panel13);
            this.panel3.Controls.Add(this.panel12);
            this.panel3.Controls.Add(this.panel11);
            this.panel3.Controls.Add(this.pnlItemTaseFontSize);
            this.panel3.Controls.Add(this.panel10);
            this.panel3.Controls.Add(this.panel8);
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Controls.Add(this.comboBox11);
            this.panel3.Location = new System.Drawing.Point(1, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(385, 350);
            this.panel3.TabIndex = 35;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.cbxSaleMemoTxt);
            this.panel14.Controls.Add(this.txtSaleMemo);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 287);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(385, 35);
            this.panel14.TabIndex = 44;
            // 
            // cbxSaleMemoTxt
            // 
            this.cbxSaleMemoTxt.AutoSize = true;
            this.cbxSaleMemoTxt.ForeColor = System.Drawing.Color.Black;
            this.cbxSaleMemoTxt.Location = new System.Drawing.Point(10, 10);
            this.cbxSaleMemoTxt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSaleMemoTxt.Name = "cbxSaleMemoTxt";
            this.cbxSaleMemoTxt.Size = new System.Drawing.Size(48, 16);
            this.cbxSaleMemoTxt.TabIndex = 12;
            this.cbxSaleMemoTxt.Tag = "salememo";
            this.cbxSaleMemoTxt.Text = "备注";
            this.cbxSaleMemoTxt.UseVisualStyleBackColor = true;
            this.cbxSaleMemoTxt.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // txtSaleMemo
            // 
            this.txtSaleMemo.EnterToTab = false;
            this.txtSaleMemo.Location = new System.Drawing.Point(91, 8);
            this.txtSaleMemo.Name = "txtSaleMemo";
            this.txtSaleMemo.Size = new System.Drawing.Size(97, 21);
            this.txtSaleMemo.TabIndex = 13;
            this.txtSaleMemo.Text = "备注";
            this.txtSaleMemo.TextChanged += new System.EventHandler(this.txtSaleMemo_TextChanged);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.txthc_no);
            this.panel13.Controls.Add(this.cbxhc_no);
            this.panel13.Controls.Add(this.cmbhc_no);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 252);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(385, 35);
            this.panel13.TabIndex = 43;
            // 
            // txthc_no
            // 
            this.txthc_no.EnterToTab = false;
            this.txthc_no.Location = new System.Drawing.Point(91, 8);
            this.txthc_no.Name = "txthc_no";
            this.txthc_no.Size = new System.Drawing.Size(97, 21);
            this.txthc_no.TabIndex = 28;
            this.txthc_no.Text = "划菜条码";
            this.txthc_no.TextChanged += new System.EventHandler(this.txthc_no_TextChanged);
            // 
            // cbxhc_no
            // 
            this.cbxhc_no.AutoSize = true;
            this.cbxhc_no.ForeColor = System.Drawing.Color.Black;
            this.cbxhc_no.Location = new System.Drawing.Point(10, 10);
            this.cbxhc_no.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxhc_no.Name = "cbxhc_no";
            this.cbxhc_no.Size = new System.Drawing.Size(72, 16);
            this.cbxhc_no.TabIndex = 25;
            this.cbxhc_no.Tag = "hc_no";
            this.cbxhc_no.Text = "划菜条码";
            this.cbxhc_no.UseVisualStyleBackColor = true;
            this.cbxhc_no.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cmbhc_no
            // 
            this.cmbhc_no.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbhc_no.ForeColor = System.Drawing.Color.Black;
            this.cmbhc_no.FormattingEnabled = true;
            this.cmbhc_no.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbhc_no.Location = new System.Drawing.Point(213, 8);
            this.cmbhc_no.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbhc_no.Name = "cmbhc_no";
            this.cmbhc_no.Size = new System.Drawing.Size(153, 20);
            this.cmbhc_no.TabIndex = 27;
            this.cmbhc_no.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.cmbhcflow_id);
            this.panel12.Controls.Add(this.cbxhcflow_id);
            this.panel12.Controls.Add(this.txthcflow_id);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(0, 217);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(385, 35);
            this.panel12.TabIndex = 42;
            // 
            // cmbhcflow_id
            // 
            this.cmbhcflow_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbhcflow_id.ForeColor = System.Drawing.Color.Black;
            this.cmbhcflow_id.FormattingEnabled = true;
            this.cmbhcflow_id.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbhcflow_id.Location = new System.Drawing.Point(213, 8);
            this.cmbhcflow_id.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbhcflow_id.Name = "cmbhcflow_id";
            this.cmbhcflow_id.Size = new System.Drawing.Size(153, 20);
            this.cmbhcflow_id.TabIndex = 26;
            this.cmbhcflow_id.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cbxhcflow_id
            // 
            this.cbxhcflow_id.AutoSize = true;
            this.cbxhcflow_id.ForeColor = System.Drawing.Color.Black;
            this.cbxhcflow_id.Location = new System.Drawing.Point(10, 10);
            this.cbxhcflow_id.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxhcflow_id.Name = "cbxhcflow_id";
            this.cbxhcflow_id.Size = new System.Drawing.Size(72, 16);
            this.cbxhcflow_id.TabIndex = 24;
            this.cbxhcflow_id.Tag = "hcflow_id";
            this.cbxhcflow_id.Text = "划菜序号";
            this.cbxhcflow_id.UseVisualStyleBackColor = true;
            this.cbxhcflow_id.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // txthcflow_id
            // 
            this.txthcflow_id.EnterToTab = false;
            this.txthcflow_id.Location = new System.Drawing.Point(91, 8);
            this.txthcflow_id.Name = "txthcflow_id";
            this.txthcflow_id.Size = new System.Drawing.Size(97, 21);
            this.txthcflow_id.TabIndex = 29;
            this.txthcflow_id.Text = "划菜序号";
            this.txthcflow_id.TextChanged += new System.EventHandler(this.txthcflow_id_TextChanged);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.cbxReturnTxt);
            this.panel11.Controls.Add(this.cbxFoodUnit);
            this.panel11.Controls.Add(this.cbxTaste);
            this.panel11.Controls.Add(this.cbxTastePrint);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 182);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(385, 35);
            this.panel11.TabIndex = 41;
            // 
            // cbxReturnTxt
            // 
            this.cbxReturnTxt.AutoSize = true;
            this.cbxReturnTxt.ForeColor = System.Drawing.Color.Black;
            this.cbxReturnTxt.Location = new System.Drawing.Point(95, 10);
            this.cbxReturnTxt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxReturnTxt.Name = "cbxReturnTxt";
            this.cbxReturnTxt.Size = new System.Drawing.Size(72, 16);
            this.cbxReturnTxt.TabIndex = 5;
            this.cbxReturnTxt.Tag = "returntxt";
            this.cbxReturnTxt.Text = "退品原因";
            this.cbxReturnTxt.UseVisualStyleBackColor = true;
            this.cbxReturnTxt.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cbxFoodUnit
            // 
            this.cbxFoodUnit.AutoSize = true;
            this.cbxFoodUnit.Checked = true;
            this.cbxFoodUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFoodUnit.ForeColor = System.Drawing.Color.Black;
            this.cbxFoodUnit.Location = new System.Drawing.Point(10, 10);
            this.cbxFoodUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxFoodUnit.Name = "cbxFoodUnit";
            this.cbxFoodUnit.Size = new System.Drawing.Size(78, 16);
            this.cbxFoodUnit.TabIndex = 2;
            this.cbxFoodUnit.Tag = "unit";
            this.cbxFoodUnit.Text = "单位/规格";
            this.cbxFoodUnit.UseVisualStyleBackColor = true;
            this.cbxFoodUnit.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cbxTaste
            // 
            this.cbxTaste.AutoSize = true;
            this.cbxTaste.Checked = true;
            this.cbxTaste.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTaste.ForeColor = System.Drawing.Color.Black;
            this.cbxTaste.Location = new System.Drawing.Point(320, 10);
            this.cbxTaste.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTaste.Name = "cbxTaste";
            this.cbxTaste.Size = new System.Drawing.Size(48, 16);
            this.cbxTaste.TabIndex = 2;
            this.cbxTaste.Tag = "taste";
            this.cbxTaste.Text = "换行";
            this.cbxTaste.UseVisualStyleBackColor = true;
            this.cbxTaste.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cbxTastePrint
            // 
            this.cbxTastePrint.AutoSize = true;
            this.cbxTastePrint.Checked = true;
            this.cbxTastePrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTastePrint.ForeColor = System.Drawing.Color.Black;
            this.cbxTastePrint.Location = new System.Drawing.Point(214, 10);
            this.cbxTastePrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTastePrint.Name = "cbxTastePrint";
            this.cbxTastePrint.Size = new System.Drawing.Size(96, 16);
            this.cbxTastePrint.TabIndex = 30;
            this.cbxTastePrint.Tag = "tasteprint";
            this.cbxTastePrint.Text = "口味做法打印";
            this.cbxTastePrint.UseVisualStyleBackColor = true;
            this.cbxTastePrint.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // pnlItemTaseFontSize
            // 
            this.pnlItemTaseFontSize.Controls.Add(this.cboTaseFontSize);
            this.pnlItemTaseFontSize.Controls.Add(this.label10);
            this.pnlItemTaseFontSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlItemTaseFontSize.Location = new System.Drawing.Point(0, 147);
            this.pnlItemTaseFontSize.Name = "pnlItemTaseFontSize";
            this.pnlItemTaseFontSize.Size = new System.Drawing.Size(385, 35);
            this.pnlItemTaseFontSize.TabIndex = 36;
            this.pnlItemTaseFontSize.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlItemTaseFontSize_Paint);
            // 
            // cboTaseFontSize
            // 
            this.cboTaseFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTaseFontSize.ForeColor = System.Drawing.Color.Black;
            this.cboTaseFontSize.FormattingEnabled = true;
            this.cboTaseFontSize.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cboTaseFontSize.Location = new System.Drawing.Point(240, 8);
            this.cboTaseFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cboTaseFontSize.Name = "cboTaseFontSize";
            this.cboTaseFontSize.Size = new System.Drawing.Size(140, 20);
            this.cboTaseFontSize.TabIndex = 37;
            this.cboTaseFontSize.SelectedIndexChanged += new System.EventHandler(this.cboTaseFontSize_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(15, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 36;
            this.label10.Text = "口味做法字号";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.cmbOrgPrice);
            this.panel10.Controls.Add(this.cbxFoodOrgPrice);
            this.panel10.Controls.Add(this.chkitemNameNoLinefeed);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 112);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(385, 35);
            this.panel10.TabIndex = 40;
            // 
            // cmbOrgPrice
            // 
            this.cmbOrgPrice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrgPrice.ForeColor = System.Drawing.Color.Black;
            this.cmbOrgPrice.FormattingEnabled = true;
            this.cmbOrgPrice.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbOrgPrice.Location = new System.Drawing.Point(271, 8);
            this.cmbOrgPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbOrgPrice.Name = "cmbOrgPrice";
            this.cmbOrgPrice.Size = new System.Drawing.Size(94, 20);
            this.cmbOrgPrice.TabIndex = 32;
            this.cmbOrgPrice.SelectedIndexChanged += new System.EventHandler(this.cmbOrgPrice_SelectedIndexChanged);
            // 
            // cbxFoodOrgPrice
            // 
            this.cbxFoodOrgPrice.AutoSize = true;
            this.cbxFoodOrgPrice.ForeColor = System.Drawing.Color.Black;
            this.cbxFoodOrgPrice.Location = new System.Drawing.Point(213, 10);
            this.cbxFoodOrgPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxFoodOrgPrice.Name = "cbxFoodOrgPrice";
            this.cbxFoodOrgPrice.Size = new System.Drawing.Size(48, 16);
            this.cbxFoodOrgPrice.TabIndex = 31;
            this.cbxFoodOrgPrice.Tag = "orgprice";
            this.cbxFoodOrgPrice.Text = "原价";
            this.cbxFoodOrgPrice.UseVisualStyleBackColor = true;
            this.cbxFoodOrgPrice.CheckedChanged += new System.EventHandler(this.cbxFoodOrgPrice_CheckedChanged);
            // 
            // chkitemNameNoLinefeed
            // 
            this.chkitemNameNoLinefeed.AutoSize = true;
            this.chkitemNameNoLinefeed.ForeColor = System.Drawing.Color.Black;
            this.chkitemNameNoLinefeed.Location = new System.Drawing.Point(13, 10);
            this.chkitemNameNoLinefeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkitemNameNoLinefeed.Name = "chkitemNameNoLinefeed";
            this.chkitemNameNoLinefeed.Size = new System.Drawing.Size(72, 16);
            this.chkitemNameNoLinefeed.TabIndex = 33;
            this.chkitemNameNoLinefeed.Tag = "itemNameNoLinefeed";
            this.chkitemNameNoLinefeed.Text = "品名换行";
            this.chkitemNameNoLinefeed.UseVisualStyleBackColor = true;
            this.chkitemNameNoLinefeed.CheckedChanged += new System.EventHandler(this.chkitemNameNoLinefeed_CheckedChanged);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.panel9);
            this.panel8.Controls.Add(this.pnlQty);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(0, 77);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(385, 35);
            this.panel8.TabIndex = 39;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.cmbPrice);
            this.panel9.Controls.Add(this.cbxFoodPrice);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(202, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(183, 35);
            this.panel9.TabIndex = 1;
            // 
            // cmbPrice
            // 
            this.cmbPrice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrice.ForeColor = System.Drawing.Color.Black;
            this.cmbPrice.FormattingEnabled = true;
            this.cmbPrice.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbPrice.Location = new System.Drawing.Point(69, 8);
            this.cmbPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbPrice.Name = "cmbPrice";
            this.cmbPrice.Size = new System.Drawing.Size(94, 20);
            this.cmbPrice.TabIndex = 3;
            this.cmbPrice.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cbxFoodPrice
            // 
            this.cbxFoodPrice.AutoSize = true;
            this.cbxFoodPrice.Checked = true;
            this.cbxFoodPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFoodPrice.ForeColor = System.Drawing.Color.Black;
            this.cbxFoodPrice.Location = new System.Drawing.Point(11, 10);
            this.cbxFoodPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxFoodPrice.Name = "cbxFoodPrice";
            this.cbxFoodPrice.Size = new System.Drawing.Size(48, 16);
            this.cbxFoodPrice.TabIndex = 2;
            this.cbxFoodPrice.Tag = "price";
            this.cbxFoodPrice.Text = "价格";
            this.cbxFoodPrice.UseVisualStyleBackColor = true;
            this.cbxFoodPrice.CheckedChanged += new System.EventHandler(this.cbxFoodPrice_CheckedChanged);
            // 
            // pnlQty
            // 
            this.pnlQty.Controls.Add(this.cmbQnty);
            this.pnlQty.Controls.Add(this.cbxFoodNum);
            this.pnlQty.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlQty.Location = new System.Drawing.Point(0, 0);
            this.pnlQty.Name = "pnlQty";
            this.pnlQty.Size = new System.Drawing.Size(202, 35);
            this.pnlQty.TabIndex = 0;
            // 
            // cmbQnty
            // 
            this.cmbQnty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQnty.ForeColor = System.Drawing.Color.Black;
            this.cmbQnty.FormattingEnabled = true;
            this.cmbQnty.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbQnty.Location = new System.Drawing.Point(96, 8);
            this.cmbQnty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbQnty.Name = "cmbQnty";
            this.cmbQnty.Size = new System.Drawing.Size(94, 20);
            this.cmbQnty.TabIndex = 3;
            this.cmbQnty.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cbxFoodNum
            // 
            this.cbxFoodNum.AutoSize = true;
            this.cbxFoodNum.Checked = true;
            this.cbxFoodNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFoodNum.Enabled = false;
            this.cbxFoodNum.ForeColor = System.Drawing.Color.Black;
            this.cbxFoodNum.Location = new System.Drawing.Point(13, 10);
            this.cbxFoodNum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxFoodNum.Name = "cbxFoodNum";
            this.cbxFoodNum.Size = new System.Drawing.Size(72, 16);
            this.cbxFoodNum.TabIndex = 2;
            this.cbxFoodNum.Tag = "qnty";
            this.cbxFoodNum.Text = "菜品数量";
            this.cbxFoodNum.UseVisualStyleBackColor = true;
            this.cbxFoodNum.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.chkprintdetail);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 43);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(385, 34);
            this.panel7.TabIndex = 38;
            // 
            // chkprintdetail
            // 
            this.chkprintdetail.AutoSize = true;
            this.chkprintdetail.Checked = true;
            this.chkprintdetail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkprintdetail.ForeColor = System.Drawing.Color.Black;
            this.chkprintdetail.Location = new System.Drawing.Point(15, 10);
            this.chkprintdetail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkprintdetail.Name = "chkprintdetail";
            this.chkprintdetail.Size = new System.Drawing.Size(96, 16);
            this.chkprintdetail.TabIndex = 34;
            this.chkprintdetail.Tag = "printdetail";
            this.chkprintdetail.Text = "是否打印明细";
            this.chkprintdetail.UseVisualStyleBackColor = true;
            this.chkprintdetail.CheckedChanged += new System.EventHandler(this.chkprintdetail_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.cmbDetail);
            this.panel6.Controls.Add(this.label6);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(385, 43);
            this.panel6.TabIndex = 37;
            // 
            // cmbDetail
            // 
            this.cmbDetail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDetail.ForeColor = System.Drawing.Color.Black;
            this.cmbDetail.FormattingEnabled = true;
            this.cmbDetail.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbDetail.Location = new System.Drawing.Point(224, 12);
            this.cmbDetail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbDetail.Name = "cmbDetail";
            this.cmbDetail.Size = new System.Drawing.Size(140, 20);
            this.cmbDetail.TabIndex = 3;
            this.cmbDetail.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(13, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "明细字体设置";
            // 
            // comboBox11
            // 
            this.comboBox11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox11.ForeColor = System.Drawing.Color.Black;
            this.comboBox11.FormattingEnabled = true;
            this.comboBox11.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.comboBox11.Location = new System.Drawing.Point(205, 429);
            this.comboBox11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox11.Name = "comboBox11";
            this.comboBox11.Size = new System.Drawing.Size(140, 20);
            this.comboBox11.TabIndex = 3;
            // 
            // grpTitle
            // 
            this.grpTitle.BackColor = System.Drawing.Color.White;
            this.grpTitle.Controls.Add(this.panel2);
            this.grpTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpTitle.ForeColor = System.Drawing.Color.Blue;
            this.grpTitle.Location = new System.Drawing.Point(0, 141);
            this.grpTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpTitle.Name = "grpTitle";
            this.grpTitle.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpTitle.Size = new System.Drawing.Size(413, 200);
            this.grpTitle.TabIndex = 1;
            this.grpTitle.TabStop = false;
            this.grpTitle.Text = "单头设置";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 18);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(407, 178);
            this.panel2.TabIndex = 25;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbxpeople_nums);
            this.panel1.Controls.Add(this.cmbpeople_nums);
            this.panel1.Controls.Add(this.txtpeople_nums);
            this.panel1.Controls.Add(this.cbxTitle);
            this.panel1.Controls.Add(this.txtOperId);
            this.panel1.Controls.Add(this.cbxflowId);
            this.panel1.Controls.Add(this.txtOperTxt);
            this.panel1.Controls.Add(this.cbxsheetNo);
            this.panel1.Controls.Add(this.cmbOperId);
            this.panel1.Controls.Add(this.cbxOrderTime);
            this.panel1.Controls.Add(this.cmbOperTxt);
            this.panel1.Controls.Add(this.cbxOrderMark);
            this.panel1.Controls.Add(this.cbxOperTxt);
            this.panel1.Controls.Add(this.cmbTitle);
            this.panel1.Controls.Add(this.cbxOperId);
            this.panel1.Controls.Add(this.cbxBrandNum);
            this.panel1.Controls.Add(this.txtSectName);
            this.panel1.Controls.Add(this.cmbRemark);
            this.panel1.Controls.Add(this.txtServer);
            this.panel1.Controls.Add(this.cmbBrandNum);
            this.panel1.Controls.Add(this.cmbSect);
            this.panel1.Controls.Add(this.cmbTitleName);
            this.panel1.Controls.Add(this.cmbServer);
            this.panel1.Controls.Add(this.cmbFlow);
            this.panel1.Controls.Add(this.cbxServer);
            this.panel1.Controls.Add(this.txtTitleName);
            this.panel1.Controls.Add(this.cbxSectName);
            this.panel1.Controls.Add(this.txtBrandNum);
            this.panel1.Controls.Add(this.txtSheetNo);
            this.panel1.Controls.Add(this.cmbOrderDate);
            this.panel1.Controls.Add(this.txtFlowNo);
            this.panel1.Controls.Add(this.txtOrderMark);
            this.panel1.Controls.Add(this.txtOrderDate);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(389, 355);
            this.panel1.TabIndex = 24;
            // 
            // cbxpeople_nums
            // 
            this.cbxpeople_nums.AutoSize = true;
            this.cbxpeople_nums.ForeColor = System.Drawing.Color.Black;
            this.cbxpeople_nums.Location = new System.Drawing.Point(26, 266);
            this.cbxpeople_nums.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxpeople_nums.Name = "cbxpeople_nums";
            this.cbxpeople_nums.Size = new System.Drawing.Size(48, 16);
            this.cbxpeople_nums.TabIndex = 24;
            this.cbxpeople_nums.Tag = "people_nums";
            this.cbxpeople_nums.Text = "人数";
            this.cbxpeople_nums.UseVisualStyleBackColor = true;
            this.cbxpeople_nums.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cmbpeople_nums
            // 
            this.cmbpeople_nums.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbpeople_nums.ForeColor = System.Drawing.Color.Black;
            this.cmbpeople_nums.FormattingEnabled = true;
            this.cmbpeople_nums.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbpeople_nums.Location = new System.Drawing.Point(246, 264);
            this.cmbpeople_nums.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbpeople_nums.Name = "cmbpeople_nums";
            this.cmbpeople_nums.Size = new System.Drawing.Size(135, 20);
            this.cmbpeople_nums.TabIndex = 25;
            this.cmbpeople_nums.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // txtpeople_nums
            // 
            this.txtpeople_nums.EnterToTab = false;
            this.txtpeople_nums.Location = new System.Drawing.Point(107, 264);
            this.txtpeople_nums.Name = "txtpeople_nums";
            this.txtpeople_nums.Size = new System.Drawing.Size(116, 21);
            this.txtpeople_nums.TabIndex = 26;
            this.txtpeople_nums.Text = "人数";
            // 
            // cbxTitle
            // 
            this.cbxTitle.AutoSize = true;
            this.cbxTitle.Checked = true;
            this.cbxTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTitle.ForeColor = System.Drawing.Color.Black;
            this.cbxTitle.Location = new System.Drawing.Point(27, 12);
            this.cbxTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTitle.Name = "cbxTitle";
            this.cbxTitle.Size = new System.Drawing.Size(72, 16);
            this.cbxTitle.TabIndex = 1;
            this.cbxTitle.Tag = "title";
            this.cbxTitle.Text = "单头名称";
            this.cbxTitle.UseVisualStyleBackColor = true;
            this.cbxTitle.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // txtOperId
            // 
            this.txtOperId.EnterToTab = false;
            this.txtOperId.Location = new System.Drawing.Point(108, 294);
            this.txtOperId.Name = "txtOperId";
            this.txtOperId.Size = new System.Drawing.Size(116, 21);
            this.txtOperId.TabIndex = 22;
            this.txtOperId.Text = "操作员";
            // 
            // cbxflowId
            // 
            this.cbxflowId.AutoSize = true;
            this.cbxflowId.Checked = true;
            this.cbxflowId.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxflowId.ForeColor = System.Drawing.Color.Black;
            this.cbxflowId.Location = new System.Drawing.Point(27, 108);
            this.cbxflowId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxflowId.Name = "cbxflowId";
            this.cbxflowId.Size = new System.Drawing.Size(60, 16);
            this.cbxflowId.TabIndex = 2;
            this.cbxflowId.Tag = "flowId";
            this.cbxflowId.Text = "流水号";
            this.cbxflowId.UseVisualStyleBackColor = true;
            this.cbxflowId.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // txtOperTxt
            // 
            this.txtOperTxt.EnterToTab = false;
            this.txtOperTxt.Location = new System.Drawing.Point(108, 326);
            this.txtOperTxt.Name = "txtOperTxt";
            this.txtOperTxt.Size = new System.Drawing.Size(116, 21);
            this.txtOperTxt.TabIndex = 23;
            this.txtOperTxt.Text = "操作内容";
            // 
            // cbxsheetNo
            // 
            this.cbxsheetNo.AutoSize = true;
            this.cbxsheetNo.Checked = true;
            this.cbxsheetNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxsheetNo.ForeColor = System.Drawing.Color.Black;
            this.cbxsheetNo.Location = new System.Drawing.Point(27, 76);
            this.cbxsheetNo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxsheetNo.Name = "cbxsheetNo";
            this.cbxsheetNo.Size = new System.Drawing.Size(48, 16);
            this.cbxsheetNo.TabIndex = 2;
            this.cbxsheetNo.Tag = "sheetNo";
            this.cbxsheetNo.Text = "单号";
            this.cbxsheetNo.UseVisualStyleBackColor = true;
            this.cbxsheetNo.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cmbOperId
            // 
            this.cmbOperId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperId.ForeColor = System.Drawing.Color.Black;
            this.cmbOperId.FormattingEnabled = true;
            this.cmbOperId.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbOperId.Location = new System.Drawing.Point(247, 294);
            this.cmbOperId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbOperId.Name = "cmbOperId";
            this.cmbOperId.Size = new System.Drawing.Size(135, 20);
            this.cmbOperId.TabIndex = 21;
            this.cmbOperId.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cbxOrderTime
            // 
            this.cbxOrderTime.AutoSize = true;
            this.cbxOrderTime.Checked = true;
            this.cbxOrderTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOrderTime.ForeColor = System.Drawing.Color.Black;
            this.cbxOrderTime.Location = new System.Drawing.Point(27, 204);
            this.cbxOrderTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOrderTime.Name = "cbxOrderTime";
            this.cbxOrderTime.Size = new System.Drawing.Size(48, 16);
            this.cbxOrderTime.TabIndex = 2;
            this.cbxOrderTime.Tag = "orderDate";
            this.cbxOrderTime.Text = "时间";
            this.cbxOrderTime.UseVisualStyleBackColor = true;
            this.cbxOrderTime.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cmbOperTxt
            // 
            this.cmbOperTxt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperTxt.ForeColor = System.Drawing.Color.Black;
            this.cmbOperTxt.FormattingEnabled = true;
            this.cmbOperTxt.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbOperTxt.Location = new System.Drawing.Point(247, 326);
            this.cmbOperTxt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbOperTxt.Name = "cmbOperTxt";
            this.cmbOperTxt.Size = new System.Drawing.Size(135, 20);
            this.cmbOperTxt.TabIndex = 20;
            this.cmbOperTxt.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cbxOrderMark
            // 
            this.cbxOrderMark.AutoSize = true;
            this.cbxOrderMark.Checked = true;
            this.cbxOrderMark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOrderMark.ForeColor = System.Drawing.Color.Black;
            this.cbxOrderMark.Location = new System.Drawing.Point(27, 236);
            this.cbxOrderMark.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOrderMark.Name = "cbxOrderMark";
            this.cbxOrderMark.Size = new System.Drawing.Size(48, 16);
            this.cbxOrderMark.TabIndex = 2;
            this.cbxOrderMark.Tag = "remark";
            this.cbxOrderMark.Text = "单注";
            this.cbxOrderMark.UseVisualStyleBackColor = true;
            this.cbxOrderMark.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cbxOperTxt
            // 
            this.cbxOperTxt.AutoSize = true;
            this.cbxOperTxt.Checked = true;
            this.cbxOperTxt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOperTxt.ForeColor = System.Drawing.Color.Black;
            this.cbxOperTxt.Location = new System.Drawing.Point(27, 328);
            this.cbxOperTxt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOperTxt.Name = "cbxOperTxt";
            this.cbxOperTxt.Size = new System.Drawing.Size(72, 16);
            this.cbxOperTxt.TabIndex = 18;
            this.cbxOperTxt.Tag = "opertxt";
            this.cbxOperTxt.Text = "操作内容";
            this.cbxOperTxt.UseVisualStyleBackColor = true;
            this.cbxOperTxt.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cmbTitle
            // 
            this.cmbTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTitle.ForeColor = System.Drawing.Color.Black;
            this.cmbTitle.FormattingEnabled = true;
            this.cmbTitle.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbTitle.Location = new System.Drawing.Point(247, 74);
            this.cmbTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbTitle.Name = "cmbTitle";
            this.cmbTitle.Size = new System.Drawing.Size(135, 20);
            this.cmbTitle.TabIndex = 3;
            this.cmbTitle.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cbxOperId
            // 
            this.cbxOperId.AutoSize = true;
            this.cbxOperId.Checked = true;
            this.cbxOperId.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOperId.ForeColor = System.Drawing.Color.Black;
            this.cbxOperId.Location = new System.Drawing.Point(27, 296);
            this.cbxOperId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOperId.Name = "cbxOperId";
            this.cbxOperId.Size = new System.Drawing.Size(60, 16);
            this.cbxOperId.TabIndex = 19;
            this.cbxOperId.Tag = "operid";
            this.cbxOperId.Text = "操作员";
            this.cbxOperId.UseVisualStyleBackColor = true;
            this.cbxOperId.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // cbxBrandNum
            // 
            this.cbxBrandNum.AutoSize = true;
            this.cbxBrandNum.Checked = true;
            this.cbxBrandNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxBrandNum.ForeColor = System.Drawing.Color.Black;
            this.cbxBrandNum.Location = new System.Drawing.Point(27, 44);
            this.cbxBrandNum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxBrandNum.Name = "cbxBrandNum";
            this.cbxBrandNum.Size = new System.Drawing.Size(48, 16);
            this.cbxBrandNum.TabIndex = 1;
            this.cbxBrandNum.Tag = "brandNum";
            this.cbxBrandNum.Text = "台位";
            this.cbxBrandNum.UseVisualStyleBackColor = true;
            this.cbxBrandNum.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // txtSectName
            // 
            this.txtSectName.EnterToTab = false;
            this.txtSectName.Location = new System.Drawing.Point(108, 138);
            this.txtSectName.Name = "txtSectName";
            this.txtSectName.Size = new System.Drawing.Size(116, 21);
            this.txtSectName.TabIndex = 16;
            this.txtSectName.Text = "市别";
            // 
            // cmbRemark
            // 
            this.cmbRemark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRemark.ForeColor = System.Drawing.Color.Black;
            this.cmbRemark.FormattingEnabled = true;
            this.cmbRemark.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbRemark.Location = new System.Drawing.Point(247, 234);
            this.cmbRemark.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbRemark.Name = "cmbRemark";
            this.cmbRemark.Size = new System.Drawing.Size(135, 20);
            this.cmbRemark.TabIndex = 3;
            this.cmbRemark.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // txtServer
            // 
            this.txtServer.EnterToTab = false;
            this.txtServer.Location = new System.Drawing.Point(108, 170);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(116, 21);
            this.txtServer.TabIndex = 17;
            this.txtServer.Text = "服务员";
            // 
            // cmbBrandNum
            // 
            this.cmbBrandNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBrandNum.ForeColor = System.Drawing.Color.Black;
            this.cmbBrandNum.FormattingEnabled = true;
            this.cmbBrandNum.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbBrandNum.Location = new System.Drawing.Point(247, 42);
            this.cmbBrandNum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBrandNum.Name = "cmbBrandNum";
            this.cmbBrandNum.Size = new System.Drawing.Size(135, 20);
            this.cmbBrandNum.TabIndex = 2;
            this.cmbBrandNum.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbSect
            // 
            this.cmbSect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSect.ForeColor = System.Drawing.Color.Black;
            this.cmbSect.FormattingEnabled = true;
            this.cmbSect.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbSect.Location = new System.Drawing.Point(247, 138);
            this.cmbSect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbSect.Name = "cmbSect";
            this.cmbSect.Size = new System.Drawing.Size(135, 20);
            this.cmbSect.TabIndex = 15;
            this.cmbSect.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbTitleName
            // 
            this.cmbTitleName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTitleName.ForeColor = System.Drawing.Color.Black;
            this.cmbTitleName.FormattingEnabled = true;
            this.cmbTitleName.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbTitleName.Location = new System.Drawing.Point(247, 10);
            this.cmbTitleName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbTitleName.Name = "cmbTitleName";
            this.cmbTitleName.Size = new System.Drawing.Size(135, 20);
            this.cmbTitleName.TabIndex = 2;
            this.cmbTitleName.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbServer
            // 
            this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServer.ForeColor = System.Drawing.Color.Black;
            this.cmbServer.FormattingEnabled = true;
            this.cmbServer.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbServer.Location = new System.Drawing.Point(247, 170);
            this.cmbServer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(135, 20);
            this.cmbServer.TabIndex = 14;
            this.cmbServer.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbFlow
            // 
            this.cmbFlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlow.ForeColor = System.Drawing.Color.Black;
            this.cmbFlow.FormattingEnabled = true;
            this.cmbFlow.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbFlow.Location = new System.Drawing.Point(247, 106);
            this.cmbFlow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbFlow.Name = "cmbFlow";
            this.cmbFlow.Size = new System.Drawing.Size(135, 20);
            this.cmbFlow.TabIndex = 6;
            this.cmbFlow.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cbxServer
            // 
            this.cbxServer.AutoSize = true;
            this.cbxServer.Checked = true;
            this.cbxServer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxServer.ForeColor = System.Drawing.Color.Black;
            this.cbxServer.Location = new System.Drawing.Point(27, 172);
            this.cbxServer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxServer.Name = "cbxServer";
            this.cbxServer.Size = new System.Drawing.Size(60, 16);
            this.cbxServer.TabIndex = 12;
            this.cbxServer.Tag = "server";
            this.cbxServer.Text = "服务员";
            this.cbxServer.UseVisualStyleBackColor = true;
            this.cbxServer.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // txtTitleName
            // 
            this.txtTitleName.EnterToTab = false;
            this.txtTitleName.Location = new System.Drawing.Point(108, 10);
            this.txtTitleName.Name = "txtTitleName";
            this.txtTitleName.Size = new System.Drawing.Size(116, 21);
            this.txtTitleName.TabIndex = 8;
            this.txtTitleName.Text = "厨打单";
            // 
            // cbxSectName
            // 
            this.cbxSectName.AutoSize = true;
            this.cbxSectName.Checked = true;
            this.cbxSectName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSectName.ForeColor = System.Drawing.Color.Black;
            this.cbxSectName.Location = new System.Drawing.Point(27, 140);
            this.cbxSectName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSectName.Name = "cbxSectName";
            this.cbxSectName.Size = new System.Drawing.Size(48, 16);
            this.cbxSectName.TabIndex = 13;
            this.cbxSectName.Tag = "sectName";
            this.cbxSectName.Text = "市别";
            this.cbxSectName.UseVisualStyleBackColor = true;
            this.cbxSectName.CheckedChanged += new System.EventHandler(this.cbx_CheckedChanged);
            // 
            // txtBrandNum
            // 
            this.txtBrandNum.EnterToTab = false;
            this.txtBrandNum.Location = new System.Drawing.Point(108, 42);
            this.txtBrandNum.Name = "txtBrandNum";
            this.txtBrandNum.Size = new System.Drawing.Size(116, 21);
            this.txtBrandNum.TabIndex = 9;
            this.txtBrandNum.Text = "台位";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.EnterToTab = false;
            this.txtSheetNo.Location = new System.Drawing.Point(108, 74);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(116, 21);
            this.txtSheetNo.TabIndex = 11;
            this.txtSheetNo.Text = "单号";
            // 
            // cmbOrderDate
            // 
            this.cmbOrderDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderDate.ForeColor = System.Drawing.Color.Black;
            this.cmbOrderDate.FormattingEnabled = true;
            this.cmbOrderDate.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbOrderDate.Location = new System.Drawing.Point(247, 202);
            this.cmbOrderDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbOrderDate.Name = "cmbOrderDate";
            this.cmbOrderDate.Size = new System.Drawing.Size(135, 20);
            this.cmbOrderDate.TabIndex = 10;
            this.cmbOrderDate.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // txtFlowNo
            // 
            this.txtFlowNo.EnterToTab = false;
            this.txtFlowNo.Location = new System.Drawing.Point(108, 106);
            this.txtFlowNo.Name = "txtFlowNo";
            this.txtFlowNo.Size = new System.Drawing.Size(116, 21);
            this.txtFlowNo.TabIndex = 11;
            this.txtFlowNo.Text = "流水号";
            // 
            // txtOrderMark
            // 
            this.txtOrderMark.EnterToTab = false;
            this.txtOrderMark.Location = new System.Drawing.Point(108, 234);
            this.txtOrderMark.Name = "txtOrderMark";
            this.txtOrderMark.Size = new System.Drawing.Size(116, 21);
            this.txtOrderMark.TabIndex = 11;
            this.txtOrderMark.Text = "单注";
            // 
            // txtOrderDate
            // 
            this.txtOrderDate.EnterToTab = false;
            this.txtOrderDate.Location = new System.Drawing.Point(108, 202);
            this.txtOrderDate.Name = "txtOrderDate";
            this.txtOrderDate.Size = new System.Drawing.Size(116, 21);
            this.txtOrderDate.TabIndex = 11;
            this.txtOrderDate.Text = "落单时间";
            // 
            // grpHead
            // 
            this.grpHead.BackColor = System.Drawing.Color.White;
            this.grpHead.Controls.Add(this.cmbPrintRule);
            this.grpHead.Controls.Add(this.label8);
            this.grpHead.Controls.Add(this.chkItemGroup);
            this.grpHead.Controls.Add(this.cbxIsUse);
            this.grpHead.Controls.Add(this.cmbSheetType);
            this.grpHead.Controls.Add(this.label5);
            this.grpHead.Controls.Add(this.txtPrintName);
            this.grpHead.Controls.Add(this.label4);
            this.grpHead.Controls.Add(this.txtPrintNo);
            this.grpHead.Controls.Add(this.label3);
            this.grpHead.Controls.Add(this.upLineCount);
            this.grpHead.Controls.Add(this.label2);
            this.grpHead.Controls.Add(this.cmbPaperSize);
            this.grpHead.Controls.Add(this.label1);
            this.grpHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpHead.ForeColor = System.Drawing.Color.Blue;
            this.grpHead.Location = new System.Drawing.Point(0, 0);
            this.grpHead.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpHead.Name = "grpHead";
            this.grpHead.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpHead.Size = new System.Drawing.Size(413, 141);
            this.grpHead.TabIndex = 1;
            this.grpHead.TabStop = false;
            this.grpHead.Text = "厨打格式";
            // 
            // cmbPrintRule
            // 
            this.cmbPrintRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintRule.FormattingEnabled = true;
            this.cmbPrintRule.Items.AddRange(new object[] {
            "无",
            "一单一打"});
            this.cmbPrintRule.Location = new System.Drawing.Point(88, 107);
            this.cmbPrintRule.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbPrintRule.Name = "cmbPrintRule";
            this.cmbPrintRule.Size = new System.Drawing.Size(121, 20);
            this.cmbPrintRule.TabIndex = 133;
            this.cmbPrintRule.Visible = false;
            this.cmbPrintRule.SelectedIndexChanged += new System.EventHandler(this.cmbPrintRule_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(29, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 132;
            this.label8.Text = "厨打规则";
            this.label8.Visible = false;
            // 
            // chkItemGroup
            // 
            this.chkItemGroup.AutoSize = true;
            this.chkItemGroup.ForeColor = System.Drawing.Color.Black;
            this.chkItemGroup.Location = new System.Drawing.Point(305, 18);
            this.chkItemGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkItemGroup.Name = "chkItemGroup";
            this.chkItemGroup.Size = new System.Drawing.Size(96, 16);
            this.chkItemGroup.TabIndex = 131;
            this.chkItemGroup.Tag = "ItemcsPrice";
            this.chkItemGroup.Text = "菜品分类打印";
            this.chkItemGroup.UseVisualStyleBackColor = true;
            // 
            // cbxIsUse
            // 
            this.cbxIsUse.AutoSize = true;
            this.cbxIsUse.Checked = true;
            this.cbxIsUse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxIsUse.ForeColor = System.Drawing.Color.Black;
            this.cbxIsUse.Location = new System.Drawing.Point(224, 18);
            this.cbxIsUse.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxIsUse.Name = "cbxIsUse";
            this.cbxIsUse.Size = new System.Drawing.Size(72, 16);
            this.cbxIsUse.TabIndex = 14;
            this.cbxIsUse.Tag = "priceAmt";
            this.cbxIsUse.Text = "是否启用";
            this.cbxIsUse.UseVisualStyleBackColor = true;
            // 
            // cmbSheetType
            // 
            this.cmbSheetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSheetType.Enabled = false;
            this.cmbSheetType.FormattingEnabled = true;
            this.cmbSheetType.Items.AddRange(new object[] {
            "厨打单",
            "催菜单",
            "退品单",
            "换台单",
            "叫起单",
            "起叫单",
            "划菜单",
            "总单",
            "备菜单",
            "传菜单"});
            this.cmbSheetType.Location = new System.Drawing.Point(283, 49);
            this.cmbSheetType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbSheetType.Name = "cmbSheetType";
            this.cmbSheetType.Size = new System.Drawing.Size(121, 20);
            this.cmbSheetType.TabIndex = 13;
            this.cmbSheetType.SelectedIndexChanged += new System.EventHandler(this.cmbSheetType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(222, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "单据类型";
            // 
            // txtPrintName
            // 
            this.txtPrintName.EnterToTab = false;
            this.txtPrintName.Location = new System.Drawing.Point(88, 48);
            this.txtPrintName.Name = "txtPrintName";
            this.txtPrintName.Size = new System.Drawing.Size(122, 21);
            this.txtPrintName.TabIndex = 11;
            this.txtPrintName.TextChanged += new System.EventHandler(this.txtPrintName_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(29, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "格式名称";
            // 
            // txtPrintNo
            // 
            this.txtPrintNo.Enabled = false;
            this.txtPrintNo.EnterToTab = false;
            this.txtPrintNo.Location = new System.Drawing.Point(88, 18);
            this.txtPrintNo.Name = "txtPrintNo";
            this.txtPrintNo.Size = new System.Drawing.Size(122, 21);
            this.txtPrintNo.TabIndex = 9;
            this.txtPrintNo.Text = "001";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(29, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "格式编号";
            // 
            // upLineCount
            // 
            this.upLineCount.Location = new System.Drawing.Point(283, 81);
            this.upLineCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upLineCount.Name = "upLineCount";
            this.upLineCount.Size = new System.Drawing.Size(120, 21);
            this.upLineCount.TabIndex = 4;
            this.upLineCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upLineCount.ValueChanged += new System.EventHandler(this.upLineCount_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(222, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "字符个数";
            // 
            // cmbPaperSize
            // 
            this.cmbPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperSize.FormattingEnabled = true;
            this.cmbPaperSize.Items.AddRange(new object[] {
            "58mm",
            "76mm",
            "80mm"});
            this.cmbPaperSize.Location = new System.Drawing.Point(88, 78);
            this.cmbPaperSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbPaperSize.Name = "cmbPaperSize";
            this.cmbPaperSize.Size = new System.Drawing.Size(121, 20);
            this.cmbPaperSize.TabIndex = 1;
            this.cmbPaperSize.SelectedIndexChanged += new System.EventHandler(this.cmbPaperSize_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(29, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "纸张大小";
            // 
            // tpagTotalPrint
            // 
            this.tpagTotalPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagTotalPrint.Name = "tpagTotalPrint";
            this.tpagTotalPrint.Padding = new System.Windows.Forms.Padding(3);
            this.tpagTotalPrint.Size = new System.Drawing.Size(419, 883);
            this.tpagTotalPrint.TabIndex = 1;
            this.tpagTotalPrint.Text = "总单";
            this.tpagTotalPrint.UseVisualStyleBackColor = true;
            // 
            // tpagReturnPrint
            // 
            this.tpagReturnPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagReturnPrint.Name = "tpagReturnPrint";
            this.tpagReturnPrint.Size = new System.Drawing.Size(419, 883);
            this.tpagReturnPrint.TabIndex = 2;
            this.tpagReturnPrint.Text = "退品单";
            this.tpagReturnPrint.UseVisualStyleBackColor = true;
            // 
            // tpagUnionPrint
            // 
            this.tpagUnionPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagUnionPrint.Name = "tpagUnionPrint";
            this.tpagUnionPrint.Size = new System.Drawing.Size(419, 883);
            this.tpagUnionPrint.TabIndex = 3;
            this.tpagUnionPrint.Text = "并台单";
            this.tpagUnionPrint.UseVisualStyleBackColor = true;
            // 
            // tpagTurnPrint
            // 
            this.tpagTurnPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagTurnPrint.Name = "tpagTurnPrint";
            this.tpagTurnPrint.Size = new System.Drawing.Size(419, 883);
            this.tpagTurnPrint.TabIndex = 4;
            this.tpagTurnPrint.Text = "移菜单";
            this.tpagTurnPrint.UseVisualStyleBackColor = true;
            // 
            // tpagChagPrint
            // 
            this.tpagChagPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagChagPrint.Name = "tpagChagPrint";
            this.tpagChagPrint.Size = new System.Drawing.Size(419, 883);
            this.tpagChagPrint.TabIndex = 5;
            this.tpagChagPrint.Text = "换台单";
            this.tpagChagPrint.UseVisualStyleBackColor = true;
            // 
            // tpagMsgPrint
            // 
            this.tpagMsgPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagMsgPrint.Name = "tpagMsgPrint";
            this.tpagMsgPrint.Size = new System.Drawing.Size(419, 883);
            this.tpagMsgPrint.TabIndex = 6;
            this.tpagMsgPrint.Text = "知会单";
            this.tpagMsgPrint.UseVisualStyleBackColor = true;
            // 
            // tpagDeskPrint
            // 
            this.tpagDeskPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagDeskPrint.Name = "tpagDeskPrint";
            this.tpagDeskPrint.Size = new System.Drawing.Size(419, 883);
            this.tpagDeskPrint.TabIndex = 7;
            this.tpagDeskPrint.Text = "台单";
            this.tpagDeskPrint.UseVisualStyleBackColor = true;
            // 
            // grpShow
            // 
            this.grpShow.Controls.Add(this.panelEx2);
            this.grpShow.Controls.Add(this.label12);
            this.grpShow.Controls.Add(this.pnlShow);
            this.grpShow.ForeColor = System.Drawing.Color.Blue;
            this.grpShow.Location = new System.Drawing.Point(435, 2);
            this.grpShow.Name = "grpShow";
            this.grpShow.Size = new System.Drawing.Size(280, 835);
            this.grpShow.TabIndex = 5;
            this.grpShow.TabStop = false;
            this.grpShow.Text = "打印预览";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Controls.Add(this.btnDle);
            this.panelEx2.Controls.Add(this.btnNew);
            this.panelEx2.Controls.Add(this.btnInport);
            this.panelEx2.Controls.Add(this.btnSave);
            this.panelEx2.Controls.Add(this.btnReset);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(3, 697);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(274, 135);
            this.panelEx2.TabIndex = 33;
            // 
            // btnDle
            // 
            this.btnDle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.YesBtn;
            this.btnDle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnDle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnDle.ButtonText = "删 除";
            this.btnDle.buttonValue = null;
            this.btnDle.CornerRadius = 8;
            this.btnDle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDle.Grp = 2;
            this.btnDle.Location = new System.Drawing.Point(186, 76);
            this.btnDle.Name = "btnDle";
            this.btnDle.Size = new System.Drawing.Size(80, 50);
            this.btnDle.TabIndex = 2;
            this.btnDle.TabStop = false;
            this.btnDle.Text = "保  存";
            this.btnDle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDle.UseVisualStyleBackColor = true;
            this.btnDle.Click += new System.EventHandler(this.btnDle_Click);
            // 
            // btnNew
            // 
            this.btnNew.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnNew.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNew.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.NoBtn;
            this.btnNew.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnNew.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnNew.ButtonText = "新 建";
            this.btnNew.buttonValue = null;
            this.btnNew.CornerRadius = 8;
            this.btnNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNew.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNew.Grp = 2;
            this.btnNew.Location = new System.Drawing.Point(11, 76);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 50);
            this.btnNew.TabIndex = 1;
            this.btnNew.TabStop = false;
            this.btnNew.Text = "重  置";
            this.btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnInport
            // 
            this.btnInport.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnInport.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnInport.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.NoBtn;
            this.btnInport.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnInport.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnInport.ButtonText = "引用格式";
            this.btnInport.buttonValue = null;
            this.btnInport.CornerRadius = 8;
            this.btnInport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnInport.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnInport.Grp = 2;
            this.btnInport.Location = new System.Drawing.Point(11, 6);
            this.btnInport.Name = "btnInport";
            this.btnInport.Size = new System.Drawing.Size(121, 50);
            this.btnInport.TabIndex = 2;
            this.btnInport.TabStop = false;
            this.btnInport.Text = "重  置";
            this.btnInport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInport.UseVisualStyleBackColor = true;
            this.btnInport.Click += new System.EventHandler(this.btnInport_Click);
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.YesBtn;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSave.ButtonText = "保 存";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSave.Grp = 2;
            this.btnSave.Location = new System.Drawing.Point(98, 76);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 50);
            this.btnSave.TabIndex = 1;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保  存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReset
            // 
            this.btnReset.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnReset.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReset.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.NoBtn;
            this.btnReset.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnReset.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnReset.ButtonText = "重 置";
            this.btnReset.buttonValue = null;
            this.btnReset.CornerRadius = 8;
            this.btnReset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReset.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnReset.Grp = 2;
            this.btnReset.Location = new System.Drawing.Point(145, 6);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(121, 50);
            this.btnReset.TabIndex = 0;
            this.btnReset.TabStop = false;
            this.btnReset.Text = "重  置";
            this.btnReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.Blue;
            this.label12.Location = new System.Drawing.Point(6, 631);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(263, 60);
            this.label12.TabIndex = 32;
            this.label12.Text = "说明：打印预览字体大小为驱动打印模式\r\n           字体大小，其它模式打印字体大小\r\n           " +
                "以实际打印大小为准！";
            // 
            // pnlShow
            // 
            this.pnlShow.BackColor = System.Drawing.Color.White;
            this.pnlShow.ForeColor = System.Drawing.Color.Black;
            this.pnlShow.Location = new System.Drawing.Point(5, 26);
            this.pnlShow.Margin = new System.Windows.Forms.Padding(3, 14, 3, 4);
            this.pnlShow.Name = "pnlShow";
            this.pnlShow.Size = new System.Drawing.Size(270, 596);
            this.pnlShow.TabIndex = 0;
            this.pnlShow.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlShow_Paint);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(217)))), ((int)(((byte)(208)))));
            this.pnlLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLeft.Controls.Add(this.dgvList);
            this.pnlLeft.Controls.Add(this.panelEx3);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 50);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(303, 849);
            this.pnlLeft.TabIndex = 7;
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToOrderColumns = true;
            this.dgvList.AllowUserToResizeRows = false;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(58)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.ColumnHeadersHeight = 40;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPrintID,
            this.ColPrintName,
            this.ColPrintStyle,
            this.ColPrintStyleNo,
            this.ColPrintContent,
            this.ColPrintType,
            this.ColPrintLen,
            this.ColStatus});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.Location = new System.Drawing.Point(0, 0);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(217)))), ((int)(((byte)(208)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowHeadersWidth = 40;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            this.dgvList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvList.RowTemplate.Height = 30;
            this.dgvList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(301, 707);
            this.dgvList.TabIndex = 1;
            this.dgvList.SelectionChanged += new System.EventHandler(this.dgvList_SelectionChanged);
            // 
            // ColPrintID
            // 
            this.ColPrintID.DataPropertyName = "print_no";
            this.ColPrintID.HeaderText = "编号";
            this.ColPrintID.Name = "ColPrintID";
            this.ColPrintID.ReadOnly = true;
            this.ColPrintID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColPrintID.Width = 60;
            // 
            // ColPrintName
            // 
            this.ColPrintName.DataPropertyName = "print_name";
            this.ColPrintName.HeaderText = "格式名称";
            this.ColPrintName.Name = "ColPrintName";
            this.ColPrintName.ReadOnly = true;
            this.ColPrintName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColPrintName.Width = 130;
            // 
            // ColPrintStyle
            // 
            this.ColPrintStyle.DataPropertyName = "print_style";
            this.ColPrintStyle.HeaderText = "单据类型";
            this.ColPrintStyle.Name = "ColPrintStyle";
            this.ColPrintStyle.ReadOnly = true;
            this.ColPrintStyle.Width = 110;
            // 
            // ColPrintStyleNo
            // 
            this.ColPrintStyleNo.HeaderText = "单据类型编号";
            this.ColPrintStyleNo.Name = "ColPrintStyleNo";
            this.ColPrintStyleNo.ReadOnly = true;
            this.ColPrintStyleNo.Visible = false;
            // 
            // ColPrintContent
            // 
            this.ColPrintContent.HeaderText = "格式内容";
            this.ColPrintContent.Name = "ColPrintContent";
            this.ColPrintContent.ReadOnly = true;
            this.ColPrintContent.Visible = false;
            // 
            // ColPrintType
            // 
            this.ColPrintType.HeaderText = "纸张大小";
            this.ColPrintType.Name = "ColPrintType";
            this.ColPrintType.ReadOnly = true;
            this.ColPrintType.Visible = false;
            // 
            // ColPrintLen
            // 
            this.ColPrintLen.HeaderText = "字符个数";
            this.ColPrintLen.Name = "ColPrintLen";
            this.ColPrintLen.ReadOnly = true;
            this.ColPrintLen.Visible = false;
            // 
            // ColStatus
            // 
            this.ColStatus.HeaderText = "状态";
            this.ColStatus.Name = "ColStatus";
            this.ColStatus.ReadOnly = true;
            this.ColStatus.Visible = false;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.butDownload);
            this.panelEx3.Controls.Add(this.butUpload);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Location = new System.Drawing.Point(0, 707);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(301, 140);
            this.panelEx3.TabIndex = 2;
            // 
            // butDownload
            // 
            this.butDownload.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butDownload.BorderType = System.Windows.Forms.DockStyle.None;
            this.butDownload.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.YesBtn;
            this.butDownload.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.butDownload.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.butDownload.ButtonText = "下载小票格式";
            this.butDownload.buttonValue = null;
            this.butDownload.CornerRadius = 8;
            this.butDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butDownload.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butDownload.Grp = 2;
            this.butDownload.Location = new System.Drawing.Point(159, 3);
            this.butDownload.Name = "butDownload";
            this.butDownload.Size = new System.Drawing.Size(125, 50);
            this.butDownload.TabIndex = 39;
            this.butDownload.TabStop = false;
            this.butDownload.Text = "取  消";
            this.butDownload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butDownload.UseVisualStyleBackColor = true;
            this.butDownload.Click += new System.EventHandler(this.butDownload_Click);
            // 
            // butUpload
            // 
            this.butUpload.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butUpload.BorderType = System.Windows.Forms.DockStyle.None;
            this.butUpload.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.YesBtn;
            this.butUpload.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.butUpload.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.butUpload.ButtonText = "上传小票格式";
            this.butUpload.buttonValue = null;
            this.butUpload.CornerRadius = 8;
            this.butUpload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butUpload.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butUpload.Grp = 2;
            this.butUpload.Location = new System.Drawing.Point(16, 3);
            this.butUpload.Name = "butUpload";
            this.butUpload.Size = new System.Drawing.Size(125, 50);
            this.butUpload.TabIndex = 38;
            this.butUpload.TabStop = false;
            this.butUpload.Text = "保  存";
            this.butUpload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butUpload.UseVisualStyleBackColor = true;
            this.butUpload.Click += new System.EventHandler(this.butUpload_Click);
            // 
            // FrmStyleSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1024, 899);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTitle);
            this.Name = "FrmStyleSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmStyleSet";
            this.Load += new System.EventHandler(this.FrmStyleSet_Load);
            this.SizeChanged += new System.EventHandler(this.FrmStyleSet_SizeChanged);
            this.pnlTitle.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabStyle.ResumeLayout(false);
            this.tpagDetailPrint.ResumeLayout(false);
            this.pnlDetailPrint.ResumeLayout(false);
            this.grpPrintControl.ResumeLayout(false);
            this.panePrintControll5.ResumeLayout(false);
            this.panePrintControll3.ResumeLayout(false);
            this.panePrintControll3.PerformLayout();
            this.grpbottom.ResumeLayout(false);
            this.grpbottom.PerformLayout();
            this.grpDetail.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.pnlItemTaseFontSize.ResumeLayout(false);
            this.pnlItemTaseFontSize.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.pnlQty.ResumeLayout(false);
            this.pnlQty.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.grpTitle.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpHead.ResumeLayout(false);
            this.grpHead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLineCount)).EndInit();
            this.grpShow.ResumeLayout(false);
            this.grpShow.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butUpload)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
