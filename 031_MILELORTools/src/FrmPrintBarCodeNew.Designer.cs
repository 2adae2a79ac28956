using System;   
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools.BLL;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using MILELOR.Tools.Model;
using System.Drawing.Imaging;
using ZXing;
using MILELOR.Tools.Device;
using MILELOR.Tools.UControlEx;

namespace MILELOR.Tools
{
    //条码打印主窗体
    public partial class FrmPrintBarCodeNew : FrmBase
    {
        #region init FrmPrintbarCode

        /// <summary>
        /// Designer-generated layout for the barcode print window. Event handlers wired here must
        /// exist by these names in the form's other partial files, and DGItem column order fixes
        /// each column's index.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrintBarCodeNew));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            this.conMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine10 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkSelAll = new System.Windows.Forms.CheckBox();
            this.DGItem = new MILELOR.Tools.HelperClass.GridView();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlWeight = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx10 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx9 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx8 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.rdbGram = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.rdbJin = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.rdbNoHandle = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.labelEx7 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx6 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.chkWeightV = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.chkWeightS = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlRight = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblMsg = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlSearch = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx5 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.rdQueryType = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.txtSechkey = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnSech = new System.Windows.Forms.Button();
            this.pnlLeft = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx4 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.rdbNo = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.rdbYes = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnCloseNew = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine11 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNewPrintUp = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNewPrintDown = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblTotalPrint = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnMax = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnMin = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkIsBarPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxExNew();
            this.label28 = new System.Windows.Forms.Label();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolMain = new System.Windows.Forms.ToolStrip();
            this.toolSelItem = new System.Windows.Forms.ToolStripButton();
            this.tsbImportInstore = new System.Windows.Forms.ToolStripButton();
            this.toolStoreRequst = new System.Windows.Forms.ToolStripButton();
            this.toolDStore = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolDInStore = new System.Windows.Forms.ToolStripTextBox();
            this.toolDOutStore = new System.Windows.Forms.ToolStripTextBox();
            this.toolpfxs = new System.Windows.Forms.ToolStripButton();
            this.toolAdjust = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolAdjustPrice = new System.Windows.Forms.ToolStripTextBox();
            this.toolAdjustPriceNew = new System.Windows.Forms.ToolStripTextBox();
            this.toolZPOrder = new System.Windows.Forms.ToolStripButton();
            this.toolSpecSheet = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolItemSpecSheet = new System.Windows.Forms.ToolStripTextBox();
            this.toolVipSpecSheet = new System.Windows.Forms.ToolStripTextBox();
            this.toolLS = new System.Windows.Forms.ToolStripButton();
            this.toolDel = new System.Windows.Forms.ToolStripButton();
            this.toolOldPrint = new System.Windows.Forms.ToolStripDropDownButton();
            this.tooltxtPrint = new System.Windows.Forms.ToolStripTextBox();
            this.tooltxtpreView = new System.Windows.Forms.ToolStripTextBox();
            this.tooltxtDesign = new System.Windows.Forms.ToolStripTextBox();
            this.toolNewPrint = new System.Windows.Forms.ToolStripDropDownButton();
            this.tooltxtNewPrint = new System.Windows.Forms.ToolStripTextBox();
            this.tooltxtNewpreView = new System.Windows.Forms.ToolStripTextBox();
            this.toolNewDesign = new System.Windows.Forms.ToolStripTextBox();
            this.toolimportBarCode = new System.Windows.Forms.ToolStripButton();
            this.toolexportBarCode = new System.Windows.Forms.ToolStripButton();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolMoldTile = new System.Windows.Forms.ToolStripLabel();
            this.toolMoldName = new System.Windows.Forms.ToolStripLabel();
            this.toolDeMold = new System.Windows.Forms.ToolStripButton();
            this.Col_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sup_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSeled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColprintNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_alias = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.barAssist = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.brand_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cls_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_no = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.sale_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vip_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vip_prc2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vip_prc3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fabric = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.base_fabric = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valid_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valid_days = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.brand_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sup_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_area = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQtys = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgSalePrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orgUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bigUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_vipprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_saleprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_orgprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_orgprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_vipprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_saleprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_vipprc2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.small_vipprc3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_vipprc2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_vipprc3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bar_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.big_barqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_itemyear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_itemsex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_itemseason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.str_memo1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.str_memo2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.str_memo3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num_memo1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num_memo2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num_memo3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_prcOld = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vip_prcOld = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.start_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.end_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.in_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.spec_vipprc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.spec_vipprcOld = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sheet_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine4.SuspendLayout();
            this.panelLine10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGItem)).BeginInit();
            this.panelLine2.SuspendLayout();
            this.panelLine9.SuspendLayout();
            this.pnlWeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdbGram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdbJin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdbNoHandle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWeightV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWeightS)).BeginInit();
            this.pnlRight.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdQueryType)).BeginInit();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdbNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdbYes)).BeginInit();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseNew)).BeginInit();
            this.panelLine11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewPrintUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewPrintDown)).BeginInit();
            this.panelLine1.SuspendLayout();
            this.panelLine8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.panelLine7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMax)).BeginInit();
            this.panelLine6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMin)).BeginInit();
            this.panelLine5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsBarPrint)).BeginInit();
            this.toolMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // conMenu
            // 
            this.conMenu.Name = "conMenu";
            this.conMenu.Size = new System.Drawing.Size(61, 4);
            this.conMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.conMenu_ItemClicked);
            // 
            // panelLine4
            // 
            this.panelLine4.BackColor = System.Drawing.Color.White;
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.panelLine10);
            this.panelLine4.Controls.Add(this.panelLine2);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine4.GotColor = System.Drawing.Color.White;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 100);
            this.panelLine4.LostColor = System.Drawing.Color.White;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(1044, 588);
            this.panelLine4.TabIndex = 3;
            // 
            // panelLine10
            // 
            this.panelLine10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine10.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine10.Controls.Add(this.chkSelAll);
            this.panelLine10.Controls.Add(this.DGItem);
            this.panelLine10.CornerRadius = 8;
            this.panelLine10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine10.GotColor = System.Drawing.Color.White;
            this.panelLine10.Grp = 1;
            this.panelLine10.Location = new System.Drawing.Point(0, 59);
            this.panelLine10.LostColor = System.Drawing.Color.White;
            this.panelLine10.Name = "panelLine10";
            this.panelLine10.Size = new System.Drawing.Size(1044, 529);
            this.panelLine10.TabIndex = 32;
            // 
            // chkSelAll
            // 
            this.chkSelAll.AutoSize = true;
            this.chkSelAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelAll.Checked = true;
            this.chkSelAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelAll.Location = new System.Drawing.Point(60, 12);
            this.chkSelAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkSelAll.Name = "chkSelAll";
            this.chkSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkSelAll.TabIndex = 31;
            this.chkSelAll.UseVisualStyleBackColor = false;
            this.chkSelAll.CheckedChanged += new System.EventHandler(this.chkSelAll_CheckedChanged);
            // 
            // DGItem
            // 
            this.DGItem.AllowUserToAddRows = false;
            this.DGItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DGItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DGItem.BackgroundColor = System.Drawing.Color.White;
            this.DGItem.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DGItem.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DGItem.ColumnHeadersHeight = 35;
            this.DGItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_No,
            this.sup_no,
            this.ColSeled,
            this.ColprintNum,
            this.item_id,
            this.item_name,
            this.item_alias,
            this.item_barcode,
            this.barAssist,
            this.item_subno,
            this.stock,
            this.brand_no,
            this.cls_no,
            this.unit_no,
            this.sale_prc,
            this.vip_prc,
            this.vip_prc2,
            this.vip_prc3,
            this.fabric,
            this.base_fabric,
            this.item_size,
            this.valid_flag,
            this.valid_days,
            this.brand_name,
            this.sup_name,
            this.cust_no,
            this.cust_name,
            this.item_area,
            this.ColQtys,
            this.orgSalePrc,
            this.orgUnit,
            this.small_barcode,
            this.bigUnit,
            this.small_vipprc,
            this.small_saleprc,
            this.small_orgprc,
            this.big_orgprc,
            this.big_barcode,
            this.big_vipprc,
            this.big_saleprc,
            this.small_vipprc2,
            this.small_vipprc3,
            this.big_vipprc2,
            this.big_vipprc3,
            this.bar_qty,
            this.big_barqty,
            this.col_itemyear,
            this.col_itemsex,
            this.col_itemseason,
            this.item_memo,
            this.str_memo1,
            this.str_memo2,
            this.str_memo3,
            this.num_memo1,
            this.num_memo2,
            this.num_memo3,
            this.sale_prcOld,
            this.vip_prcOld,
            this.start_date,
            this.end_date,
            this.in_prc,
            this.spec_vipprc,
            this.spec_vipprcOld,
            this.col_sheet_memo});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGItem.DefaultCellStyle = dataGridViewCellStyle3;
            this.DGItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DGItem.EnableHeadersVisualStyles = false;
            this.DGItem.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.DGItem.Location = new System.Drawing.Point(0, 0);
            this.DGItem.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.DGItem.MultiSelect = false;
            this.DGItem.Name = "DGItem";
            this.DGItem.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGItem.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.DGItem.RowHeadersVisible = false;
            this.DGItem.RowHeadersWidth = 50;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            this.DGItem.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.DGItem.RowTemplate.Height = 25;
            this.DGItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGItem.Size = new System.Drawing.Size(1044, 529);
            this.DGItem.TabIndex = 30;
            this.DGItem.TabStop = false;
            this.DGItem.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGItem_CellContentClick);
            this.DGItem.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGItem_CellEndEdit);
            this.DGItem.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DGItem_EditingControlShowing);
            // 
            // panelLine2
            // 
            this.panelLine2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.panelLine9);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 0);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(1044, 59);
            this.panelLine2.TabIndex = 31;
            // 
            // panelLine9
            // 
            this.panelLine9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.panelLine9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine9.Controls.Add(this.pnlWeight);
            this.panelLine9.Controls.Add(this.pnlRight);
            this.panelLine9.Controls.Add(this.pnlSearch);
            this.panelLine9.Controls.Add(this.pnlLeft);
            this.panelLine9.CornerRadius = 8;
            this.panelLine9.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.panelLine9.Grp = 1;
            this.panelLine9.Location = new System.Drawing.Point(3, 4);
            this.panelLine9.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(1015, 50);
            this.panelLine9.TabIndex = 33;
            // 
            // pnlWeight
            // 
            this.pnlWeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlWeight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlWeight.Controls.Add(this.labelEx10);
            this.pnlWeight.Controls.Add(this.labelEx9);
            this.pnlWeight.Controls.Add(this.labelEx8);
            this.pnlWeight.Controls.Add(this.rdbGram);
            this.pnlWeight.Controls.Add(this.rdbJin);
            this.pnlWeight.Controls.Add(this.rdbNoHandle);
            this.pnlWeight.Controls.Add(this.labelEx7);
            this.pnlWeight.Controls.Add(this.labelEx6);
            this.pnlWeight.Controls.Add(this.chkWeightV);
            this.pnlWeight.Controls.Add(this.chkWeightS);
            this.pnlWeight.Controls.Add(this.labelEx2);
            this.pnlWeight.CornerRadius = 8;
            this.pnlWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWeight.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlWeight.Grp = 1;
            this.pnlWeight.Location = new System.Drawing.Point(624, 0);
            this.pnlWeight.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlWeight.Name = "pnlWeight";
            this.pnlWeight.Size = new System.Drawing.Size(391, 50);
            this.pnlWeight.TabIndex = 49;
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.labelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx10.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx10.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx10.BorderWidth = 1;
            this.labelEx10.FunckeyHeight = 15;
            this.labelEx10.FuncKeyText = "";
            this.labelEx10.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx10.Location = new System.Drawing.Point(357, 16);
            this.labelEx10.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(37, 17);
            this.labelEx10.TabIndex = 44;
            this.labelEx10.Text = "500g";
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.labelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx9.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx9.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx9.BorderWidth = 1;
            this.labelEx9.FunckeyHeight = 15;
            this.labelEx9.FuncKeyText = "";
            this.labelEx9.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx9.Location = new System.Drawing.Point(307, 16);
            this.labelEx9.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(20, 17);
            this.labelEx9.TabIndex = 43;
            this.labelEx9.Text = "斤";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.labelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx8.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx8.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx8.BorderWidth = 1;
            this.labelEx8.FunckeyHeight = 15;
            this.labelEx8.FuncKeyText = "";
            this.labelEx8.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx8.Location = new System.Drawing.Point(237, 16);
            this.labelEx8.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(44, 17);
            this.labelEx8.TabIndex = 42;
            this.labelEx8.Text = "不处理";
            // 
            // rdbGram
            // 
            this.rdbGram.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdbGram.BackgroundImage")));
            this.rdbGram.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdbGram.Checked = false;
            this.rdbGram.Location = new System.Drawing.Point(337, 16);
            this.rdbGram.Name = "rdbGram";
            this.rdbGram.Size = new System.Drawing.Size(15, 15);
            this.rdbGram.TabIndex = 41;
            this.rdbGram.TabStop = false;
            this.rdbGram.Click += new System.EventHandler(this.rdbGram_Click);
            // 
            // rdbJin
            // 
            this.rdbJin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdbJin.BackgroundImage")));
            this.rdbJin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdbJin.Checked = false;
            this.rdbJin.Location = new System.Drawing.Point(287, 16);
            this.rdbJin.Name = "rdbJin";
            this.rdbJin.Size = new System.Drawing.Size(15, 15);
            this.rdbJin.TabIndex = 40;
            this.rdbJin.TabStop = false;
            this.rdbJin.Click += new System.EventHandler(this.rdbJin_Click);
            // 
            // rdbNoHandle
            // 
            this.rdbNoHandle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdbNoHandle.BackgroundImage")));
            this.rdbNoHandle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdbNoHandle.Checked = false;
            this.rdbNoHandle.Location = new System.Drawing.Point(217, 16);
            this.rdbNoHandle.Name = "rdbNoHandle";
            this.rdbNoHandle.Size = new System.Drawing.Size(15, 15);
            this.rdbNoHandle.TabIndex = 39;
            this.rdbNoHandle.TabStop = false;
            this.rdbNoHandle.Click += new System.EventHandler(this.rdbNoHandle_Click);
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx7.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx7.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.BorderWidth = 1;
            this.labelEx7.FunckeyHeight = 15;
            this.labelEx7.FuncKeyText = "";
            this.labelEx7.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx7.Location = new System.Drawing.Point(27, 30);
            this.labelEx7.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(123, 17);
            this.labelEx7.TabIndex = 38;
            this.labelEx7.Text = "称重商品会员价除以2";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx6.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.BorderWidth = 1;
            this.labelEx6.FunckeyHeight = 15;
            this.labelEx6.FuncKeyText = "";
            this.labelEx6.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx6.Location = new System.Drawing.Point(27, 1);
            this.labelEx6.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(111, 17);
            this.labelEx6.TabIndex = 30;
            this.labelEx6.Text = "称重商品售价除以2";
            // 
            // chkWeightV
            // 
            this.chkWeightV.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkWeightV.BackgroundImage")));
            this.chkWeightV.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkWeightV.Checked = false;
            this.chkWeightV.Location = new System.Drawing.Point(6, 30);
            this.chkWeightV.Name = "chkWeightV";
            this.chkWeightV.Size = new System.Drawing.Size(15, 15);
            this.chkWeightV.TabIndex = 31;
            this.chkWeightV.TabStop = false;
            this.chkWeightV.Click += new System.EventHandler(this.chkWeightV_Click);
            // 
            // chkWeightS
            // 
            this.chkWeightS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkWeightS.BackgroundImage")));
            this.chkWeightS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkWeightS.Checked = false;
            this.chkWeightS.Location = new System.Drawing.Point(6, 3);
            this.chkWeightS.Name = "chkWeightS";
            this.chkWeightS.Size = new System.Drawing.Size(15, 15);
            this.chkWeightS.TabIndex = 30;
            this.chkWeightS.TabStop = false;
            this.chkWeightS.Click += new System.EventHandler(this.chkWeight_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(150, 16);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(68, 17);
            this.labelEx2.TabIndex = 34;
            this.labelEx2.Text = "单位处理：";
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlRight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlRight.Controls.Add(this.lblMsg);
            this.pnlRight.CornerRadius = 8;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlRight.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlRight.Grp = 1;
            this.pnlRight.Location = new System.Drawing.Point(576, 0);
            this.pnlRight.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(48, 50);
            this.pnlRight.TabIndex = 34;
            this.pnlRight.Visible = false;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMsg.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblMsg.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.BorderWidth = 1;
            this.lblMsg.FunckeyHeight = 15;
            this.lblMsg.FuncKeyText = "";
            this.lblMsg.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsg.Location = new System.Drawing.Point(7, 16);
            this.lblMsg.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(176, 17);
            this.lblMsg.TabIndex = 33;
            this.lblMsg.Text = "备注：点击打印份数列选择色码";
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlSearch.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSearch.Controls.Add(this.labelEx5);
            this.pnlSearch.Controls.Add(this.rdQueryType);
            this.pnlSearch.Controls.Add(this.txtSechkey);
            this.pnlSearch.Controls.Add(this.btnSech);
            this.pnlSearch.CornerRadius = 8;
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSearch.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlSearch.Grp = 1;
            this.pnlSearch.Location = new System.Drawing.Point(167, 0);
            this.pnlSearch.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(409, 50);
            this.pnlSearch.TabIndex = 46;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx5.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.BorderWidth = 1;
            this.labelEx5.FunckeyHeight = 15;
            this.labelEx5.FuncKeyText = "";
            this.labelEx5.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx5.Location = new System.Drawing.Point(28, 14);
            this.labelEx5.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(56, 17);
            this.labelEx5.TabIndex = 29;
            this.labelEx5.Text = "精确查询";
            // 
            // rdQueryType
            // 
            this.rdQueryType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdQueryType.BackgroundImage")));
            this.rdQueryType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdQueryType.Checked = true;
            this.rdQueryType.Location = new System.Drawing.Point(6, 14);
            this.rdQueryType.Name = "rdQueryType";
            this.rdQueryType.Size = new System.Drawing.Size(15, 15);
            this.rdQueryType.TabIndex = 28;
            this.rdQueryType.TabStop = false;
            this.rdQueryType.Click += new System.EventHandler(this.rdQueryType_Click);
            // 
            // txtSechkey
            // 
            this.txtSechkey.EnterToTab = false;
            this.txtSechkey.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSechkey.HintText = "按条码、货号、拼音码、辅助码、品名";
            this.txtSechkey.Location = new System.Drawing.Point(90, 8);
            this.txtSechkey.Name = "txtSechkey";
            this.txtSechkey.Size = new System.Drawing.Size(248, 26);
            this.txtSechkey.TabIndex = 9;
            this.txtSechkey.TextHeight = 0;
            this.txtSechkey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSechkey_KeyDown);
            // 
            // btnSech
            // 
            this.btnSech.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.btnSech.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSech.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSech.ForeColor = System.Drawing.Color.White;
            this.btnSech.Location = new System.Drawing.Point(344, 5);
            this.btnSech.Name = "btnSech";
            this.btnSech.Size = new System.Drawing.Size(64, 35);
            this.btnSech.TabIndex = 6;
            this.btnSech.Text = "检 索";
            this.btnSech.UseVisualStyleBackColor = false;
            this.btnSech.Click += new System.EventHandler(this.btnSech_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLeft.Controls.Add(this.labelEx4);
            this.pnlLeft.Controls.Add(this.labelEx3);
            this.pnlLeft.Controls.Add(this.rdbNo);
            this.pnlLeft.Controls.Add(this.rdbYes);
            this.pnlLeft.Controls.Add(this.label2);
            this.pnlLeft.CornerRadius = 8;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlLeft.Grp = 1;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(167, 50);
            this.pnlLeft.TabIndex = 47;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx4.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.BorderWidth = 1;
            this.labelEx4.FunckeyHeight = 15;
            this.labelEx4.FuncKeyText = "";
            this.labelEx4.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx4.Location = new System.Drawing.Point(141, 14);
            this.labelEx4.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(20, 17);
            this.labelEx4.TabIndex = 27;
            this.labelEx4.Text = "否";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx3.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.BorderWidth = 1;
            this.labelEx3.FunckeyHeight = 15;
            this.labelEx3.FuncKeyText = "";
            this.labelEx3.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx3.Location = new System.Drawing.Point(94, 14);
            this.labelEx3.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(20, 17);
            this.labelEx3.TabIndex = 26;
            this.labelEx3.Text = "是";
            // 
            // rdbNo
            // 
            this.rdbNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdbNo.BackgroundImage")));
            this.rdbNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdbNo.Checked = true;
            this.rdbNo.Location = new System.Drawing.Point(123, 14);
            this.rdbNo.Name = "rdbNo";
            this.rdbNo.Size = new System.Drawing.Size(15, 15);
            this.rdbNo.TabIndex = 25;
            this.rdbNo.TabStop = false;
            this.rdbNo.Click += new System.EventHandler(this.rdbNo_Click);
            // 
            // rdbYes
            // 
            this.rdbYes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdbYes.BackgroundImage")));
            this.rdbYes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rdbYes.Checked = false;
            this.rdbYes.Location = new System.Drawing.Point(76, 14);
            this.rdbYes.Name = "rdbYes";
            this.rdbYes.Size = new System.Drawing.Size(15, 15);
            this.rdbYes.TabIndex = 24;
            this.rdbYes.TabStop = false;
            this.rdbYes.Click += new System.EventHandler(this.rdbYes_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 17);
            this.label2.TabIndex = 23;
            this.label2.Text = "库存大于0：";
            // 
            // panelLine3
            // 
            this.panelLine3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.btnCloseNew);
            this.panelLine3.Controls.Add(this.panelLine11);
            this.panelLine3.Controls.Add(this.lblTotalPrint);
            this.panelLine3.Controls.Add(this.labelEx1);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 688);
            this.panelLine3.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(1044, 80);
            this.panelLine3.TabIndex = 2;
            // 
            // btnCloseNew
            // 
            this.btnCloseNew.BorderColor = System.Drawing.Color.Transparent;
            this.btnCloseNew.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseNew.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterText;
            this.btnCloseNew.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(109)))), ((int)(((byte)(9)))));
            this.btnCloseNew.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(129)))), ((int)(((byte)(9)))));
            this.btnCloseNew.ButtonText = "关闭";
            this.btnCloseNew.CardNo = null;
            this.btnCloseNew.CornerRadius = 8;
            this.btnCloseNew.EnterColor = System.Drawing.Color.Green;
            this.btnCloseNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCloseNew.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseNew.Grp = 2;
            this.btnCloseNew.HotKey = "";
            this.btnCloseNew.IsPay = "0";
            this.btnCloseNew.Location = new System.Drawing.Point(542, 13);
            this.btnCloseNew.Name = "btnCloseNew";
            this.btnCloseNew.Size = new System.Drawing.Size(100, 52);
            this.btnCloseNew.TabIndex = 51;
            this.btnCloseNew.TabStop = false;
            this.btnCloseNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseNew.Visible = false;
            this.btnCloseNew.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelLine11
            // 
            this.panelLine11.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine11.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine11.Controls.Add(this.btnPrint);
            this.panelLine11.Controls.Add(this.btnNewPrintUp);
            this.panelLine11.Controls.Add(this.btnNewPrintDown);
            this.panelLine11.CornerRadius = 8;
            this.panelLine11.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine11.GotColor = System.Drawing.Color.Transparent;
            this.panelLine11.Grp = 1;
            this.panelLine11.Location = new System.Drawing.Point(648, 0);
            this.panelLine11.LostColor = System.Drawing.Color.Transparent;
            this.panelLine11.Name = "panelLine11";
            this.panelLine11.Size = new System.Drawing.Size(396, 80);
            this.panelLine11.TabIndex = 31;
            // 
            // btnPrint
            // 
            this.btnPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrint.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterText;
            this.btnPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnPrint.ButtonText = "专业版条码打印";
            this.btnPrint.CardNo = null;
            this.btnPrint.CornerRadius = 8;
            this.btnPrint.EnterColor = System.Drawing.Color.Green;
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrint.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Grp = 2;
            this.btnPrint.HotKey = "";
            this.btnPrint.IsPay = "0";
            this.btnPrint.Location = new System.Drawing.Point(37, 13);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(100, 52);
            this.btnPrint.TabIndex = 38;
            this.btnPrint.TabStop = false;
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnNewPrintUp
            // 
            this.btnNewPrintUp.BorderColor = System.Drawing.Color.Transparent;
            this.btnNewPrintUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNewPrintUp.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterText;
            this.btnNewPrintUp.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnNewPrintUp.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnNewPrintUp.ButtonText = "上传新打印模板";
            this.btnNewPrintUp.CardNo = null;
            this.btnNewPrintUp.CornerRadius = 8;
            this.btnNewPrintUp.EnterColor = System.Drawing.Color.Green;
            this.btnNewPrintUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNewPrintUp.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNewPrintUp.Grp = 2;
            this.btnNewPrintUp.HotKey = "";
            this.btnNewPrintUp.IsPay = "0";
            this.btnNewPrintUp.Location = new System.Drawing.Point(154, 13);
            this.btnNewPrintUp.Name = "btnNewPrintUp";
            this.btnNewPrintUp.Size = new System.Drawing.Size(100, 52);
            this.btnNewPrintUp.TabIndex = 28;
            this.btnNewPrintUp.TabStop = false;
            this.btnNewPrintUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewPrintUp.Click += new System.EventHandler(this.btnNewPrintUp_Click);
            // 
            // btnNewPrintDown
            // 
            this.btnNewPrintDown.BorderColor = System.Drawing.Color.Transparent;
            this.btnNewPrintDown.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNewPrintDown.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterText;
            this.btnNewPrintDown.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(109)))), ((int)(((byte)(9)))));
            this.btnNewPrintDown.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(129)))), ((int)(((byte)(9)))));
            this.btnNewPrintDown.ButtonText = "删除新打印模板";
            this.btnNewPrintDown.CardNo = null;
            this.btnNewPrintDown.CornerRadius = 8;
            this.btnNewPrintDown.EnterColor = System.Drawing.Color.Green;
            this.btnNewPrintDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNewPrintDown.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNewPrintDown.Grp = 2;
            this.btnNewPrintDown.HotKey = "";
            this.btnNewPrintDown.IsPay = "0";
            this.btnNewPrintDown.Location = new System.Drawing.Point(270, 13);
            this.btnNewPrintDown.Name = "btnNewPrintDown";
            this.btnNewPrintDown.Size = new System.Drawing.Size(100, 52);
            this.btnNewPrintDown.TabIndex = 29;
            this.btnNewPrintDown.TabStop = false;
            this.btnNewPrintDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewPrintDown.Click += new System.EventHandler(this.btnNewPrintDown_Click);
            // 
            // lblTotalPrint
            // 
            this.lblTotalPrint.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblTotalPrint.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblTotalPrint.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblTotalPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblTotalPrint.BorderWidth = 1;
            this.lblTotalPrint.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalPrint.ForeColor = System.Drawing.Color.Red;
            this.lblTotalPrint.FunckeyHeight = 15;
            this.lblTotalPrint.FuncKeyText = "";
            this.lblTotalPrint.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTotalPrint.Location = new System.Drawing.Point(98, 32);
            this.lblTotalPrint.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblTotalPrint.Name = "lblTotalPrint";
            this.lblTotalPrint.Size = new System.Drawing.Size(65, 23);
            this.lblTotalPrint.TabIndex = 3;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.ForeColor = System.Drawing.Color.Red;
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(22, 32);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(81, 23);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.Text = "打印总数：";
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.panelLine8);
            this.panelLine1.Controls.Add(this.panelLine7);
            this.panelLine1.Controls.Add(this.panelLine6);
            this.panelLine1.Controls.Add(this.panelLine5);
            this.panelLine1.Controls.Add(this.toolMain);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(1044, 100);
            this.panelLine1.TabIndex = 0;
            // 
            // panelLine8
            // 
            this.panelLine8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine8.Controls.Add(this.btnClose);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.panelLine8.Grp = 1;
            this.panelLine8.Location = new System.Drawing.Point(1002, 22);
            this.panelLine8.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(33, 30);
            this.panelLine8.TabIndex = 30;
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterText;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnClose.ButtonText = "";
            this.btnClose.CardNo = null;
            this.btnClose.CornerRadius = 8;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelLine7
            // 
            this.panelLine7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLine7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine7.Controls.Add(this.btnMax);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.panelLine7.Grp = 1;
            this.panelLine7.Location = new System.Drawing.Point(960, 22);
            this.panelLine7.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(36, 34);
            this.panelLine7.TabIndex = 29;
            // 
            // btnMax
            // 
            this.btnMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMax.BackgroundImage")));
            this.btnMax.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnMax.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMax.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterText;
            this.btnMax.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.btnMax.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnMax.ButtonText = "";
            this.btnMax.CardNo = null;
            this.btnMax.CornerRadius = 8;
            this.btnMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMax.EnterColor = System.Drawing.Color.Green;
            this.btnMax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMax.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnMax.Grp = 2;
            this.btnMax.HotKey = "";
            this.btnMax.IsPay = "0";
            this.btnMax.Location = new System.Drawing.Point(4, 3);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(30, 24);
            this.btnMax.TabIndex = 3;
            this.btnMax.TabStop = false;
            this.btnMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // panelLine6
            // 
            this.panelLine6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLine6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine6.Controls.Add(this.btnMin);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(928, 28);
            this.panelLine6.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(26, 18);
            this.panelLine6.TabIndex = 28;
            this.panelLine6.Visible = false;
            this.panelLine6.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnMin
            // 
            this.btnMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMin.BackgroundImage")));
            this.btnMin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnMin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMin.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CenterText;
            this.btnMin.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(205)))));
            this.btnMin.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnMin.ButtonText = "";
            this.btnMin.CardNo = null;
            this.btnMin.CornerRadius = 8;
            this.btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMin.EnterColor = System.Drawing.Color.Green;
            this.btnMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMin.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnMin.Grp = 2;
            this.btnMin.HotKey = "";
            this.btnMin.IsPay = "0";
            this.btnMin.Location = new System.Drawing.Point(3, 3);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(20, 4);
            this.btnMin.TabIndex = 2;
            this.btnMin.TabStop = false;
            this.btnMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMin.Visible = false;
            // 
            // panelLine5
            // 
            this.panelLine5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.chkIsBarPrint);
            this.panelLine5.Controls.Add(this.label28);
            this.panelLine5.Controls.Add(this.cmbModel);
            this.panelLine5.Controls.Add(this.label1);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(921, 3);
            this.panelLine5.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(226, 82);
            this.panelLine5.TabIndex = 15;
            // 
            // chkIsBarPrint
            // 
            this.chkIsBarPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsBarPrint.BackgroundImage")));
            this.chkIsBarPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsBarPrint.Checked = true;
            this.chkIsBarPrint.Location = new System.Drawing.Point(105, 3);
            this.chkIsBarPrint.Name = "chkIsBarPrint";
            this.chkIsBarPrint.sGotText = "是";
            this.chkIsBarPrint.Size = new System.Drawing.Size(72, 31);
            this.chkIsBarPrint.sLostText = "否";
            this.chkIsBarPrint.TabIndex = 19;
            this.chkIsBarPrint.TabStop = false;
            this.chkIsBarPrint.Click += new System.EventHandler(this.chkIsBarPrint_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label28.ForeColor = System.Drawing.Color.White;
            this.label28.Location = new System.Drawing.Point(4, 11);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(95, 17);
            this.label28.TabIndex = 18;
            this.label28.Text = "是否开启新打印:";
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Location = new System.Drawing.Point(49, 42);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(167, 25);
            this.cmbModel.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(4, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "模板：";
            // 
            // toolMain
            // 
            this.toolMain.AutoSize = false;
            this.toolMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.toolMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSelItem,
            this.tsbImportInstore,
            this.toolStoreRequst,
            this.toolDStore,
            this.toolpfxs,
            this.toolAdjust,
            this.toolZPOrder,
            this.toolSpecSheet,
            this.toolLS,
            this.toolDel,
            this.toolOldPrint,
            this.toolNewPrint,
            this.toolimportBarCode,
            this.toolexportBarCode,
            this.toolModify,
            this.toolMoldTile,
            this.toolMoldName,
            this.toolDeMold});
            this.toolMain.Location = new System.Drawing.Point(0, 0);
            this.toolMain.Name = "toolMain";
            this.toolMain.Size = new System.Drawing.Size(1044, 100);
            this.toolMain.TabIndex = 1;
            this.toolMain.Text = "toolStrip1";
            this.toolMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolMain_MouseDown);
            // 
            // toolSelItem
            // 
            this.toolSelItem.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.toolSelItem.ForeColor = System.Drawing.Color.White;
            this.toolSelItem.Image = ((System.Drawing.Image)(resources.GetObject("toolSelItem.Image")));
            this.toolSelItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolSelItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSelItem.Name = "toolSelItem";
            this.toolSelItem.Size = new System.Drawing.Size(60, 97);
            this.toolSelItem.Text = "选择商品";
            this.toolSelItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSelItem.Click += new System.EventHandler(this.toolSelItem_Click);
            // 
            // tsbImportInstore
            // 
            this.tsbImportInstore.ForeColor = System.Drawing.Color.White;
            this.tsbImportInstore.Image = ((System.Drawing.Image)(resources.GetObject("tsbImportInstore.Image")));
            this.tsbImportInstore.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbImportInstore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImportInstore.Name = "tsbImportInstore";
            this.tsbImportInstore.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsbImportInstore.Size = new System.Drawing.Size(60, 97);
            this.tsbImportInstore.Text = "引用入库";
            this.tsbImportInstore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbImportInstore.Click += new System.EventHandler(this.tsbImportInstore_Click);
            // 
            // toolStoreRequst
            // 
            this.toolStoreRequst.ForeColor = System.Drawing.Color.White;
            this.toolStoreRequst.Image = ((System.Drawing.Image)(resources.GetObject("toolStoreRequst.Image")));
            this.toolStoreRequst.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStoreRequst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStoreRequst.Name = "toolStoreRequst";
            this.toolStoreRequst.Size = new System.Drawing.Size(60, 97);
            this.toolStoreRequst.Text = "库存调拨";
            this.toolStoreRequst.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStoreRequst.Click += new System.EventHandler(this.toolStoreRequst_Click);
            // 
            // toolDStore
            // 
            this.toolDStore.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDInStore,
            this.toolDOutStore});
            this.toolDStore.ForeColor = System.Drawing.Color.White;
            this.toolDStore.Image = ((System.Drawing.Image)(resources.GetObject("toolDStore.Image")));
            this.toolDStore.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDStore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDStore.Name = "toolDStore";
            this.toolDStore.Size = new System.Drawing.Size(63, 97);
            this.toolDStore.Text = "配送单";
            this.toolDStore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolDInStore
            // 
            this.toolDInStore.BackColor = System.Drawing.Color.White;
            this.toolDInStore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.toolDInStore.Name = "toolDInStore";
            this.toolDInStore.ReadOnly = true;
            this.toolDInStore.Size = new System.Drawing.Size(100, 21);
            this.toolDInStore.Text = "配送入库单";
            this.toolDInStore.Click += new System.EventHandler(this.toolDInStore_Click);
            // 
            // toolDOutStore
            // 
            this.toolDOutStore.BackColor = System.Drawing.Color.White;
            this.toolDOutStore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.toolDOutStore.Name = "toolDOutStore";
            this.toolDOutStore.ReadOnly = true;
            this.toolDOutStore.Size = new System.Drawing.Size(100, 21);
            this.toolDOutStore.Text = "配送出库单";
            this.toolDOutStore.Click += new System.EventHandler(this.toolDOutStore_Click);
            // 
            // toolpfxs
            // 
            this.toolpfxs.ForeColor = System.Drawing.Color.White;
            this.toolpfxs.Image = ((System.Drawing.Image)(resources.GetObject("toolpfxs.Image")));
            this.toolpfxs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolpfxs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolpfxs.Name = "toolpfxs";
            this.toolpfxs.Size = new System.Drawing.Size(60, 97);
            this.toolpfxs.Text = "批发销售";
            this.toolpfxs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolpfxs.Click += new System.EventHandler(this.toolpfxs_Click);
            // 
            // toolAdjust
            // 
            this.toolAdjust.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolAdjustPrice,
            this.toolAdjustPriceNew});
            this.toolAdjust.ForeColor = System.Drawing.Color.White;
            this.toolAdjust.Image = ((System.Drawing.Image)(resources.GetObject("toolAdjust.Image")));
            this.toolAdjust.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolAdjust.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAdjust.Name = "toolAdjust";
            this.toolAdjust.Size = new System.Drawing.Size(63, 97);
            this.toolAdjust.Text = "调价单";
            this.toolAdjust.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolAdjustPrice
            // 
            this.toolAdjustPrice.BackColor = System.Drawing.Color.White;
            this.toolAdjustPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.toolAdjustPrice.Name = "toolAdjustPrice";
            this.toolAdjustPrice.ReadOnly = true;
            this.toolAdjustPrice.Size = new System.Drawing.Size(100, 21);
            this.toolAdjustPrice.Text = "综合调价单";
            this.toolAdjustPrice.Click += new System.EventHandler(this.toolAdjustPrice_Click);
            // 
            // toolAdjustPriceNew
            // 
            this.toolAdjustPriceNew.BackColor = System.Drawing.Color.White;
            this.toolAdjustPriceNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.toolAdjustPriceNew.Name = "toolAdjustPriceNew";
            this.toolAdjustPriceNew.ReadOnly = true;
            this.toolAdjustPriceNew.Size = new System.Drawing.Size(100, 21);
            this.toolAdjustPriceNew.Text = "新综合调价单";
            this.toolAdjustPriceNew.Click += new System.EventHandler(this.toolAdjustPriceNew_Click);
            // 
            // toolZPOrder
            // 
            this.toolZPOrder.ForeColor = System.Drawing.Color.White;
            this.toolZPOrder.Image = ((System.Drawing.Image)(resources.GetObject("toolZPOrder.Image")));
            this.toolZPOrder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolZPOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolZPOrder.Name = "toolZPOrder";
            this.toolZPOrder.Size = new System.Drawing.Size(54, 97);
            this.toolZPOrder.Text = "直配单";
            this.toolZPOrder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolZPOrder.Click += new System.EventHandler(this.toolZPOrder_Click);
            // 
            // toolSpecSheet
            // 
            this.toolSpecSheet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolItemSpecSheet,
            this.toolVipSpecSheet});
            this.toolSpecSheet.ForeColor = System.Drawing.Color.White;
            this.toolSpecSheet.Image = ((System.Drawing.Image)(resources.GetObject("toolSpecSheet.Image")));
            this.toolSpecSheet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolSpecSheet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSpecSheet.Name = "toolSpecSheet";
            this.toolSpecSheet.Size = new System.Drawing.Size(63, 97);
            this.toolSpecSheet.Text = "特价单";
            this.toolSpecSheet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolItemSpecSheet
            // 
            this.toolItemSpecSheet.BackColor = System.Drawing.Color.White;
            this.toolItemSpecSheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.toolItemSpecSheet.Name = "toolItemSpecSheet";
            this.toolItemSpecSheet.ReadOnly = true;
            this.toolItemSpecSheet.Size = new System.Drawing.Size(100, 21);
            this.toolItemSpecSheet.Text = "零售特价单";
            this.toolItemSpecSheet.Click += new System.EventHandler(this.toolItemSpecSheet_Click);
            // 
            // toolVipSpecSheet
            // 
            this.toolVipSpecSheet.BackColor = System.Drawing.Color.White;
            this.toolVipSpecSheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.toolVipSpecSheet.Name = "toolVipSpecSheet";
            this.toolVipSpecSheet.ReadOnly = true;
            this.toolVipSpecSheet.Size = new System.Drawing.Size(100, 21);
            this.toolVipSpecSheet.Text = "会员特价单";
            this.toolVipSpecSheet.Click += new System.EventHandler(this.toolVipSpecSheet_Click);
            // 
            // toolLS
            // 
            this.toolLS.ForeColor = System.Drawing.Color.White;
            this.toolLS.Image = ((System.Drawing.Image)(resources.GetObject("toolLS.Image")));
            this.toolLS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolLS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLS.Name = "toolLS";
            this.toolLS.Size = new System.Drawing.Size(60, 97);
            this.toolLS.Text = "历史记录";
            this.toolLS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolLS.Click += new System.EventHandler(this.toolLS_Click);
            // 
            // toolDel
            // 
            this.toolDel.AutoSize = false;
            this.toolDel.ForeColor = System.Drawing.Color.White;
            this.toolDel.Image = ((System.Drawing.Image)(resources.GetObject("toolDel.Image")));
            this.toolDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDel.Name = "toolDel";
            this.toolDel.Size = new System.Drawing.Size(60, 97);
            this.toolDel.Text = " 删 除 ";
            this.toolDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolDel.Click += new System.EventHandler(this.toolDel_Click);
            // 
            // toolOldPrint
            // 
            this.toolOldPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooltxtPrint,
            this.tooltxtpreView,
            this.tooltxtDesign});
            this.toolOldPrint.ForeColor = System.Drawing.Color.White;
            this.toolOldPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolOldPrint.Image")));
            this.toolOldPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolOldPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOldPrint.Name = "toolOldPrint";
            this.toolOldPrint.Size = new System.Drawing.Size(63, 97);
            this.toolOldPrint.Text = "旧打印";
            this.toolOldPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tooltxtPrint
            // 
            this.tooltxtPrint.BackColor = System.Drawing.Color.White;
            this.tooltxtPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tooltxtPrint.Name = "tooltxtPrint";
            this.tooltxtPrint.ReadOnly = true;
            this.tooltxtPrint.Size = new System.Drawing.Size(100, 21);
            this.tooltxtPrint.Text = " 打 印";
            this.tooltxtPrint.Click += new System.EventHandler(this.toolPrint_Click);
            // 
            // tooltxtpreView
            // 
            this.tooltxtpreView.BackColor = System.Drawing.Color.White;
            this.tooltxtpreView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tooltxtpreView.Name = "tooltxtpreView";
            this.tooltxtpreView.ReadOnly = true;
            this.tooltxtpreView.Size = new System.Drawing.Size(100, 21);
            this.tooltxtpreView.Text = "打印预览";
            this.tooltxtpreView.Click += new System.EventHandler(this.toolpreview1_Click);
            // 
            // tooltxtDesign
            // 
            this.tooltxtDesign.BackColor = System.Drawing.Color.White;
            this.tooltxtDesign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tooltxtDesign.Name = "tooltxtDesign";
            this.tooltxtDesign.ReadOnly = true;
            this.tooltxtDesign.Size = new System.Drawing.Size(100, 21);
            this.tooltxtDesign.Text = " 设 计";
            this.tooltxtDesign.Click += new System.EventHandler(this.toolDeMold_Click);
            // 
            // toolNewPrint
            // 
            this.toolNewPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooltxtNewPrint,
            this.tooltxtNewpreView,
            this.toolNewDesign});
            this.toolNewPrint.ForeColor = System.Drawing.Color.White;
            this.toolNewPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolNewPrint.Image")));
            this.toolNewPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolNewPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNewPrint.Name = "toolNewPrint";
            this.toolNewPrint.Size = new System.Drawing.Size(63, 97);
            this.toolNewPrint.Text = "新打印";
            this.toolNewPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tooltxtNewPrint
            // 
            this.tooltxtNewPrint.BackColor = System.Drawing.Color.White;
            this.tooltxtNewPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tooltxtNewPrint.Name = "tooltxtNewPrint";
            this.tooltxtNewPrint.ReadOnly = true;
            this.tooltxtNewPrint.Size = new System.Drawing.Size(100, 21);
            this.tooltxtNewPrint.Text = " 打 印";
            // 
            // tooltxtNewpreView
            // 
            this.tooltxtNewpreView.BackColor = System.Drawing.Color.White;
            this.tooltxtNewpreView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tooltxtNewpreView.Name = "tooltxtNewpreView";
            this.tooltxtNewpreView.ReadOnly = true;
            this.tooltxtNewpreView.Size = new System.Drawing.Size(100, 21);
            this.tooltxtNewpreView.Text = "打印预览";
            // 
            // toolNewDesign
            // 
            this.toolNewDesign.BackColor = System.Drawing.Color.White;
            this.toolNewDesign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.toolNewDesign.Name = "toolNewDesign";
            this.toolNewDesign.ReadOnly = true;
            this.toolNewDesign.Size = new System.Drawing.Size(100, 21);
            this.toolNewDesign.Text = "设计模板";
            this.toolNewDesign.Click += new System.EventHandler(this.toolDesign_Click);
            // 
            // toolimportBarCode
            // 
            this.toolimportBarCode.ForeColor = System.Drawing.Color.White;
            this.toolimportBarCode.Image = ((System.Drawing.Image)(resources.GetObject("toolimportBarCode.Image")));
            this.toolimportBarCode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolimportBarCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolimportBarCode.Name = "toolimportBarCode";
            this.toolimportBarCode.Size = new System.Drawing.Size(54, 97);
            this.toolimportBarCode.Text = " 导 入 ";
            this.toolimportBarCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolimportBarCode.Click += new System.EventHandler(this.toolimportBarCode_Click);
            // 
            // toolexportBarCode
            // 
            this.toolexportBarCode.ForeColor = System.Drawing.Color.White;
            this.toolexportBarCode.Image = ((System.Drawing.Image)(resources.GetObject("toolexportBarCode.Image")));
            this.toolexportBarCode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolexportBarCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolexportBarCode.Name = "toolexportBarCode";
            this.toolexportBarCode.Size = new System.Drawing.Size(54, 97);
            this.toolexportBarCode.Text = " 导 出 ";
            this.toolexportBarCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolexportBarCode.Click += new System.EventHandler(this.toolcustomPrint_Click);
            // 
            // toolModify
            // 
            this.toolModify.ForeColor = System.Drawing.Color.White;
            this.toolModify.Image = ((System.Drawing.Image)(resources.GetObject("toolModify.Image")));
            this.toolModify.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new System.Drawing.Size(60, 97);
            this.toolModify.Text = "批量修改";
            this.toolModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolModify.Click += new System.EventHandler(this.toolModify_Click);
            // 
            // toolMoldTile
            // 
            this.toolMoldTile.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolMoldTile.ForeColor = System.Drawing.Color.White;
            this.toolMoldTile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMoldTile.Name = "toolMoldTile";
            this.toolMoldTile.Size = new System.Drawing.Size(46, 97);
            this.toolMoldTile.Text = "模版:";
            this.toolMoldTile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolMoldTile.Visible = false;
            // 
            // toolMoldName
            // 
            this.toolMoldName.AutoSize = false;
            this.toolMoldName.ForeColor = System.Drawing.Color.White;
            this.toolMoldName.Name = "toolMoldName";
            this.toolMoldName.Size = new System.Drawing.Size(80, 37);
            this.toolMoldName.Text = "32x19Default";
            this.toolMoldName.Visible = false;
            this.toolMoldName.Click += new System.EventHandler(this.toolMoldName_Click);
            // 
            // toolDeMold
            // 
            this.toolDeMold.ForeColor = System.Drawing.Color.White;
            this.toolDeMold.Image = ((System.Drawing.Image)(resources.GetObject("toolDeMold.Image")));
            this.toolDeMold.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDeMold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDeMold.Name = "toolDeMold";
            this.toolDeMold.Size = new System.Drawing.Size(54, 97);
            this.toolDeMold.Text = " 设 计 ";
            this.toolDeMold.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolDeMold.Visible = false;
            this.toolDeMold.Click += new System.EventHandler(this.toolDeMold_Click);
            // 
            // Col_No
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Col_No.DefaultCellStyle = dataGridViewCellStyle6;
            this.Col_No.Frozen = true;
            this.Col_No.HeaderText = "序号";
            this.Col_No.Name = "Col_No";
            this.Col_No.ReadOnly = true;
            this.Col_No.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_No.Width = 40;
            // 
            // sup_no
            // 
            this.sup_no.HeaderText = "货商编号";
            this.sup_no.Name = "sup_no";
            this.sup_no.Visible = false;
            // 
            // ColSeled
            // 
            this.ColSeled.Frozen = true;
            this.ColSeled.HeaderText = "";
            this.ColSeled.Name = "ColSeled";
            this.ColSeled.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColSeled.Width = 50;
            // 
            // ColprintNum
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColprintNum.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColprintNum.HeaderText = "打印份数";
            this.ColprintNum.Name = "ColprintNum";
            this.ColprintNum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColprintNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColprintNum.Width = 70;
            // 
            // item_id
            // 
            this.item_id.HeaderText = "商品ID";
            this.item_id.Name = "item_id";
            this.item_id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.item_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_id.Visible = false;
            // 
            // item_name
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle8;
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Width = 200;
            // 
            // item_alias
            // 
            this.item_alias.HeaderText = "商品别名";
            this.item_alias.Name = "item_alias";
            this.item_alias.ReadOnly = true;
            // 
            // item_barcode
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_barcode.DefaultCellStyle = dataGridViewCellStyle9;
            this.item_barcode.HeaderText = "条码";
            this.item_barcode.Name = "item_barcode";
            this.item_barcode.ReadOnly = true;
            // 
            // barAssist
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.barAssist.DefaultCellStyle = dataGridViewCellStyle10;
            this.barAssist.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.barAssist.HeaderText = "辅助条码";
            this.barAssist.Name = "barAssist";
            this.barAssist.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.barAssist.Sorted = true;
            // 
            // item_subno
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_subno.DefaultCellStyle = dataGridViewCellStyle11;
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            this.item_subno.ReadOnly = true;
            this.item_subno.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.item_subno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // stock
            // 
            this.stock.HeaderText = "库存数";
            this.stock.Name = "stock";
            this.stock.ReadOnly = true;
            this.stock.Visible = false;
            this.stock.Width = 70;
            // 
            // brand_no
            // 
            this.brand_no.HeaderText = "品牌编号";
            this.brand_no.Name = "brand_no";
            this.brand_no.Visible = false;
            // 
            // cls_no
            // 
            this.cls_no.HeaderText = "类别";
            this.cls_no.Name = "cls_no";
            this.cls_no.ReadOnly = true;
            // 
            // unit_no
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.unit_no.DefaultCellStyle = dataGridViewCellStyle12;
            this.unit_no.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.unit_no.HeaderText = "单位";
            this.unit_no.Name = "unit_no";
            this.unit_no.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.unit_no.Sorted = true;
            this.unit_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // sale_prc
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sale_prc.DefaultCellStyle = dataGridViewCellStyle13;
            this.sale_prc.HeaderText = "售价";
            this.sale_prc.Name = "sale_prc";
            this.sale_prc.ReadOnly = true;
            this.sale_prc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sale_prc.Width = 70;
            // 
            // vip_prc
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.vip_prc.DefaultCellStyle = dataGridViewCellStyle14;
            this.vip_prc.HeaderText = "会员价";
            this.vip_prc.Name = "vip_prc";
            this.vip_prc.ReadOnly = true;
            this.vip_prc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // vip_prc2
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.vip_prc2.DefaultCellStyle = dataGridViewCellStyle15;
            this.vip_prc2.HeaderText = "二级会员价";
            this.vip_prc2.Name = "vip_prc2";
            this.vip_prc2.ReadOnly = true;
            this.vip_prc2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // vip_prc3
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.vip_prc3.DefaultCellStyle = dataGridViewCellStyle16;
            this.vip_prc3.HeaderText = "三级会员价";
            this.vip_prc3.Name = "vip_prc3";
            this.vip_prc3.ReadOnly = true;
            this.vip_prc3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // fabric
            // 
            this.fabric.HeaderText = "面料";
            this.fabric.Name = "fabric";
            this.fabric.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.fabric.Visible = false;
            // 
            // base_fabric
            // 
            this.base_fabric.HeaderText = "底料";
            this.base_fabric.Name = "base_fabric";
            this.base_fabric.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.base_fabric.Visible = false;
            // 
            // item_size
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_size.DefaultCellStyle = dataGridViewCellStyle17;
            this.item_size.HeaderText = "规格";
            this.item_size.Name = "item_size";
            this.item_size.ReadOnly = true;
            // 
            // valid_flag
            // 
            this.valid_flag.HeaderText = "管理有效期";
            this.valid_flag.Name = "valid_flag";
            this.valid_flag.ReadOnly = true;
            this.valid_flag.Visible = false;
            // 
            // valid_days
            // 
            this.valid_days.HeaderText = "保质期(天)";
            this.valid_days.Name = "valid_days";
            this.valid_days.ReadOnly = true;
            // 
            // brand_name
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.brand_name.DefaultCellStyle = dataGridViewCellStyle18;
            this.brand_name.HeaderText = "品牌名称";
            this.brand_name.Name = "brand_name";
            this.brand_name.ReadOnly = true;
            // 
            // sup_name
            // 
            this.sup_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.sup_name.DataPropertyName = "sup_name";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.sup_name.DefaultCellStyle = dataGridViewCellStyle19;
            this.sup_name.HeaderText = "供应商";
            this.sup_name.Name = "sup_name";
            this.sup_name.ReadOnly = true;
            this.sup_name.Width = 200;
            // 
            // cust_no
            // 
            this.cust_no.DataPropertyName = "cust_no";
            this.cust_no.HeaderText = "客户编号";
            this.cust_no.Name = "cust_no";
            this.cust_no.ReadOnly = true;
            this.cust_no.Visible = false;
            // 
            // cust_name
            // 
            this.cust_name.DataPropertyName = "cust_name";
            this.cust_name.HeaderText = "客户";
            this.cust_name.Name = "cust_name";
            this.cust_name.ReadOnly = true;
            this.cust_name.Width = 72;
            // 
            // item_area
            // 
            this.item_area.HeaderText = "产地";
            this.item_area.Name = "item_area";
            this.item_area.ReadOnly = true;
            // 
            // ColQtys
            // 
            this.ColQtys.HeaderText = "颜色尺码集合";
            this.ColQtys.Name = "ColQtys";
            this.ColQtys.Visible = false;
            // 
            // orgSalePrc
            // 
            this.orgSalePrc.HeaderText = "原销售价";
            this.orgSalePrc.Name = "orgSalePrc";
            this.orgSalePrc.Visible = false;
            // 
            // orgUnit
            // 
            this.orgUnit.HeaderText = "原单位";
            this.orgUnit.Name = "orgUnit";
            this.orgUnit.Visible = false;
            // 
            // small_barcode
            // 
            this.small_barcode.HeaderText = "small_barcode";
            this.small_barcode.Name = "small_barcode";
            this.small_barcode.Visible = false;
            // 
            // bigUnit
            // 
            this.bigUnit.HeaderText = "bigUnit";
            this.bigUnit.Name = "bigUnit";
            this.bigUnit.Visible = false;
            // 
            // small_vipprc
            // 
            this.small_vipprc.HeaderText = "small_vipprc";
            this.small_vipprc.Name = "small_vipprc";
            this.small_vipprc.Visible = false;
            // 
            // small_saleprc
            // 
            this.small_saleprc.HeaderText = "small_saleprc";
            this.small_saleprc.Name = "small_saleprc";
            this.small_saleprc.Visible = false;
            // 
            // small_orgprc
            // 
            this.small_orgprc.HeaderText = "small_orgprc";
            this.small_orgprc.Name = "small_orgprc";
            this.small_orgprc.Visible = false;
            // 
            // big_orgprc
            // 
            this.big_orgprc.HeaderText = "big_orgprc";
            this.big_orgprc.Name = "big_orgprc";
            this.big_orgprc.Visible = false;
            // 
            // big_barcode
            // 
            this.big_barcode.HeaderText = "big_barcode";
            this.big_barcode.Name = "big_barcode";
            this.big_barcode.Visible = false;
            // 
            // big_vipprc
            // 
            this.big_vipprc.HeaderText = "big_vipprc";
            this.big_vipprc.Name = "big_vipprc";
            this.big_vipprc.Visible = false;
            // 
            // big_saleprc
            // 
            this.big_saleprc.HeaderText = "big_saleprc";
            this.big_saleprc.Name = "big_saleprc";
            this.big_saleprc.Visible = false;
            // 
            // small_vipprc2
            // 
            this.small_vipprc2.HeaderText = "small_vipprc2";
            this.small_vipprc2.Name = "small_vipprc2";
            this.small_vipprc2.Visible = false;
            // 
            // small_vipprc3
            // 
            this.small_vipprc3.HeaderText = "small_vipprc3";
            this.small_vipprc3.Name = "small_vipprc3";
            this.small_vipprc3.Visible = false;
            // 
            // big_vipprc2
            // 
            this.big_vipprc2.HeaderText = "big_vipprc2";
            this.big_vipprc2.Name = "big_vipprc2";
            this.big_vipprc2.Visible = false;
            // 
            // big_vipprc3
            // 
            this.big_vipprc3.HeaderText = "big_vipprc3";
            this.big_vipprc3.Name = "big_vipprc3";
            this.big_vipprc3.Visible = false;
            // 
            // bar_qty
            // 
            this.bar_qty.HeaderText = "bar_qty";
            this.bar_qty.Name = "bar_qty";
            this.bar_qty.ToolTipText = "辅助条码数量";
            this.bar_qty.Visible = false;
            // 
            // big_barqty
            // 
            this.big_barqty.HeaderText = "big_barqty";
            this.big_barqty.Name = "big_barqty";
            this.big_barqty.ToolTipText = "辅助条码数量";
            this.big_barqty.Visible = false;
            // 
            // col_itemyear
            // 
            this.col_itemyear.HeaderText = "年份";
            this.col_itemyear.Name = "col_itemyear";
            this.col_itemyear.Visible = false;
            // 
            // col_itemsex
            // 
            this.col_itemsex.HeaderText = "性别";
            this.col_itemsex.Name = "col_itemsex";
            this.col_itemsex.Visible = false;
            // 
            // col_itemseason
            // 
            this.col_itemseason.HeaderText = "季节";
            this.col_itemseason.Name = "col_itemseason";
            this.col_itemseason.Visible = false;
            // 
            // item_memo
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_memo.DefaultCellStyle = dataGridViewCellStyle20;
            this.item_memo.HeaderText = "备注";
            this.item_memo.Name = "item_memo";
            this.item_memo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_memo.Width = 150;
            // 
            // str_memo1
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.str_memo1.DefaultCellStyle = dataGridViewCellStyle21;
            this.str_memo1.HeaderText = "备注1";
            this.str_memo1.Name = "str_memo1";
            this.str_memo1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.str_memo1.Width = 150;
            // 
            // str_memo2
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.str_memo2.DefaultCellStyle = dataGridViewCellStyle22;
            this.str_memo2.HeaderText = "备注2";
            this.str_memo2.Name = "str_memo2";
            this.str_memo2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.str_memo2.Width = 150;
            // 
            // str_memo3
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.str_memo3.DefaultCellStyle = dataGridViewCellStyle23;
            this.str_memo3.HeaderText = "备注3";
            this.str_memo3.Name = "str_memo3";
            this.str_memo3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.str_memo3.Width = 150;
            // 
            // num_memo1
            // 
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.num_memo1.DefaultCellStyle = dataGridViewCellStyle24;
            this.num_memo1.HeaderText = "数字备注1";
            this.num_memo1.Name = "num_memo1";
            this.num_memo1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // num_memo2
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.num_memo2.DefaultCellStyle = dataGridViewCellStyle25;
            this.num_memo2.HeaderText = "数字备注2";
            this.num_memo2.Name = "num_memo2";
            this.num_memo2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // num_memo3
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.num_memo3.DefaultCellStyle = dataGridViewCellStyle26;
            this.num_memo3.HeaderText = "数字备注3";
            this.num_memo3.Name = "num_memo3";
            this.num_memo3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sale_prcOld
            // 
            this.sale_prcOld.HeaderText = "sale_prcOld";
            this.sale_prcOld.Name = "sale_prcOld";
            this.sale_prcOld.Visible = false;
            // 
            // vip_prcOld
            // 
            this.vip_prcOld.HeaderText = "vip_prcOld";
            this.vip_prcOld.Name = "vip_prcOld";
            this.vip_prcOld.Visible = false;
            // 
            // start_date
            // 
            this.start_date.HeaderText = "开始时间";
            this.start_date.Name = "start_date";
            // 
            // end_date
            // 
            this.end_date.HeaderText = "结束时间";
            this.end_date.Name = "end_date";
            // 
            // in_prc
            // 
            this.in_prc.HeaderText = "in_prc";
            this.in_prc.Name = "in_prc";
            this.in_prc.Visible = false;
            // 
            // spec_vipprc
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.spec_vipprc.DefaultCellStyle = dataGridViewCellStyle27;
            this.spec_vipprc.HeaderText = "会员特价";
            this.spec_vipprc.Name = "spec_vipprc";
            // 
            // spec_vipprcOld
            // 
            this.spec_vipprcOld.HeaderText = "spec_vipprcOld";
            this.spec_vipprcOld.Name = "spec_vipprcOld";
            this.spec_vipprcOld.Visible = false;
            // 
            // col_sheet_memo
            // 
            this.col_sheet_memo.HeaderText = "单据备注";
            this.col_sheet_memo.Name = "col_sheet_memo";
            this.col_sheet_memo.Visible = false;
            // 
            // FrmPrintBarCodeNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1044, 768);
            this.Controls.Add(this.panelLine4);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.panelLine1);
            this.Name = "FrmPrintBarCodeNew";
            this.Text = "FrmPrintBarCodeNew";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPrintbarCode_FormClosing);
            this.Load += new System.EventHandler(this.FrmPrintbarCode_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPrintbarCode_KeyDown);
            this.Resize += new System.EventHandler(this.FrmPrintbarCode_Resize);
            this.panelLine4.ResumeLayout(false);
            this.panelLine10.ResumeLayout(false);
            this.panelLine10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGItem)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine9.ResumeLayout(false);
            this.pnlWeight.ResumeLayout(false);
            this.pnlWeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdbGram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdbJin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdbNoHandle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWeightV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWeightS)).EndInit();
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdQueryType)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdbNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdbYes)).EndInit();
            this.panelLine3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseNew)).EndInit();
            this.panelLine11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewPrintUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewPrintDown)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.panelLine7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMax)).EndInit();
            this.panelLine6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMin)).EndInit();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsBarPrint)).EndInit();
            this.toolMain.ResumeLayout(false);
            this.toolMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion init FrmPrinbarCode



    }

}
