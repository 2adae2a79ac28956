/*
 * Lists shift-handover (交班) records in an upper grid and shows the payment flows of the selected
 * record in a lower grid, with a reprint of the selected record. Loading the form, pressing F5 or
 * Enter, or clicking query calls ShowDgvData. ShowDgvData fills the upper grid through
 * ShowOrderData, which then calls the selection handler by hand. The selection handler loads a
 * summary from BizDeal.GetDealOff into the shared result field and fills the detail grid from
 * QueryDealDetail. Printing reads result, so it reflects whichever row the selection handler last
 * processed.
 */
namespace MILELOR.Food.POS
{
    using MILELOR.Food.ControlEx;
    using MILELOR.Food.Model;
    using MILELOR.Food.POS;
    using MILELOR.Food.POS.BLL;
    using MILELOR.Food.POS.Base;
    using MILELOR.Food.POS.ResourcesEx.Properties;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// All data access goes through the single BizDeal instance; the form keeps only the last list
    /// and the last loaded summary.
    /// </summary>
    public class FrmDealOffList : FormBase
    {
        private ButtonForImage btnkeybroadQuery;
        private ButtonEx btnPrint;
        private ButtonEx btnQuery;
        private ButtonEx btnCloseFrm;
        private IContainer components = null;
        private DataGridView dgvDealDetail;
        private DataGridView dgvDealList;
        private BizDeal bizDeal = new BizDeal();
        /// <summary>
        /// Both flags are passed to PrintDeal.
        /// </summary>
        private bool isNotPrintAmt = false;
        private bool isUpAmt = false;
        private DataGridViewTextBoxColumn colDealNo;
        private DataGridViewTextBoxColumn colDealType;
        private DataGridViewTextBoxColumn colPayAmt;
        private DataGridViewTextBoxColumn colPayWay;
        private DataGridViewTextBoxColumn colRowNo;
        private LabelEx lblDealDetail;
        private LabelEx lblDealList;
        private Label label7;
        /// <summary>
        /// Holds the rows last returned by QueryDealList; the grid rows are built from it in the
        /// same order.
        /// </summary>
        private List<pos_deal> listDeal = null;
        private PanelEx pnlDealDetail;
        private PanelEx pnlDealList;
        private PanelEx pnlSearch;
        /// <summary>
        /// Summary of the currently selected record, replaced or set to null by the selection
        /// handler and read by the print handler.
        /// </summary>
        private pos_dealStaticParam result = null;
        private TextBoxEx txtQuery;
        private DataGridViewTextBoxColumn deal_no;
        private DataGridViewTextBoxColumn start_date;
        private DataGridViewTextBoxColumn end_date;
        private DataGridViewTextBoxColumn total_amt;
        /// <summary>
        /// Hidden column whose cells hold the whole pos_deal object, so the selection handler can
        /// copy its dates and work amount without a second query.
        /// </summary>
        private DataGridViewTextBoxColumn pos_deal;
        private DataGridViewTextBoxColumn rowNo;

        public FrmDealOffList()
        {
            this.InitializeComponent();
        }

        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, this.txtQuery);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Printing needs a current row in the upper grid; otherwise the user is told to
                // select a record.
                if (((this.dgvDealList != null) && (this.dgvDealList.Rows.Count > 0)) && (this.dgvDealList.CurrentRow != null))
                {
                    string str = string.Empty;
                    // Both settings are read on every print and set the flags to match.
                    this.isNotPrintAmt = BizSystem.GetValue("IsNotPrintDealAmt", false) == "1";
                    this.isUpAmt = BizSystem.GetValue("ISUpAmt", false) == "1";
                    List<dealNowOfCls> dealLst = new List<dealNowOfCls>();
                    List<dealNowOfItem> dealItemLst = new List<dealNowOfItem>();
                    // When both class options are on, the small-class list wins over the big-class
                    // list; with neither, the empty list created above is passed. The item list is
                    // chosen on its own, so both kinds can be printed together.
                    bool isItemCls = PosConfig.PosInstance.setupOpSet.IsItemCls;
                    bool isItemBigCls = PosConfig.PosInstance.setupOpSet.IsItemBigCls;
                    bool isItem = PosConfig.PosInstance.setupOpSet.IsItem;
                    if (isItemCls)
                    {
                        dealLst = this.result.dealClsLst;
                    }
                    else if (isItemBigCls)
                    {
                        dealLst = this.result.dealBigClsLst;
                    }
                    if (isItem)
                    {
                        dealItemLst = this.result.dealItemLst;
                    }
                    // PrintDeal writes a failure reason into str by reference; the deal number is
                    // taken from the summary, which the selection handler set from the selected
                    // row.
                    if (!this.bizDeal.PrintDeal(this.result, this.isNotPrintAmt, this.isUpAmt, dealLst, dealItemLst, ref str, this.result.dealNo, false))
                    {
                        // With PrintMode.Other no message box is shown, whether printing failed or
                        // succeeded.
                        string str2 = PosConfig.PosInstance.PrintSetup.PrintType.ToString();
                        if (str2.Equals(PrintMode.Other.ToString()))
                        {
                            return;
                        }
                        // A blank reason gives the short failure message; otherwise the reason is
                        // appended after the colon.
                        if (string.IsNullOrWhiteSpace(str))
                        {
                            MessageBoxEx.Show(this, "交班打印失败");
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "交班打印失败，失败原因:" + str);
                        }
                    }
                    else
                    {
                        string str3 = PosConfig.PosInstance.PrintSetup.PrintType.ToString();
                        if (str3.Equals(PrintMode.Other.ToString()))
                        {
                            return;
                        }
                        MessageBoxEx.Show(this, "交班单打印成功");
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "请选择交班单");
                }
            }
            catch (Exception exception)
            {
                Log.WriteDebug(typeof(FrmDealOffList), exception);
                if (!PosConfig.PosInstance.PrintSetup.PrintType.ToString().Equals(PrintMode.Other.ToString()))
                {
                    MessageBoxEx.Show(this, "交班打印失败");
                }
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The trimmed text is the filter for QueryDealList; an empty box gives the same query
            // as the initial load.
            string trim = this.txtQuery.Text.Trim();
            this.ShowDgvData(trim);
        }

        private void dgvDealList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The detail grid is cleared before anything else, so a missing selection or a
                // failed lookup leaves it empty rather than showing the previous record's flows.
                this.dgvDealDetail.Rows.Clear();
                if (((this.dgvDealList != null) && (this.dgvDealList.Rows.Count > 0)) && (this.dgvDealList.CurrentRow != null))
                {
                    // Both cells are read by column name, so renaming the deal_no or pos_deal
                    // columns breaks this lookup.
                    string str = Utils.ToStringEx(this.dgvDealList.CurrentRow.Cells["deal_no"].Value);
                    pos_deal tag = (pos_deal) this.dgvDealList.CurrentRow.Cells["pos_deal"].Value;
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        // A failed or unsuccessful lookup sets result to null, so a print after it
                        // cannot reuse the previous record's summary.
                        PageQueryResult<pos_dealStaticParam> dealOff = this.bizDeal.GetDealOff(str);
                        if ((dealOff != null) && dealOff.bResult)
                        {
                            this.result = dealOff.Result;
                        }
                        else
                        {
                            this.result = null;
                        }
                        // Copies the number, start and end dates and work amount from the list row
                        // into the summary, because the print path reads them from result.
                        if ((tag != null) && (this.result != null))
                        {
                            this.result.dealNo = str;
                            this.result.dealBegin = tag.start_date;
                            this.result.endDate = tag.end_date;
                            this.result.workAmt = Utils.ToDecimal(tag.work_amt);
                        }
                        List<pos_dealflow> lstResult = this.bizDeal.QueryDealDetail(str).LstResult;
                        if ((lstResult != null) && (lstResult.Count > 0))
                        {
                            int num = 1;
                            foreach (pos_dealflow flow in lstResult)
                            {
                                string strA = flow.pay_way;
                                string str3 = flow.app_type;
                                this.dgvDealDetail.Rows.Add();
                                // Column indexes follow the detail grid's column order: 0 row
                                // number, 1 deal number, 2 operation type, 3 pay way, 4 formatted
                                // amount.
                                this.dgvDealDetail[0, this.dgvDealDetail.Rows.Count - 1].Value = num;
                                this.dgvDealDetail[1, this.dgvDealDetail.Rows.Count - 1].Value = str;
                                this.dgvDealDetail[4, this.dgvDealDetail.Rows.Count - 1].Value = BizCommon.FormatPrice(Utils.ToDecimal(flow.fini_amt));
                                // The app_type codes map "01" to 支付 (payment), "02" to 充值 (top-up)
                                // and "03" to 赠送 (gift); any other code, including null, is shown
                                // as payment.
                                switch (str3)
                                {
                                    case "01":
                                        this.dgvDealDetail[2, this.dgvDealDetail.Rows.Count - 1].Value = "支付";
                                        break;

                                    case "02":
                                        this.dgvDealDetail[2, this.dgvDealDetail.Rows.Count - 1].Value = "充值";
                                        break;

                                    case "03":
                                        this.dgvDealDetail[2, this.dgvDealDetail.Rows.Count - 1].Value = "赠送";
                                        break;

                                    default:
                                        this.dgvDealDetail[2, this.dgvDealDetail.Rows.Count - 1].Value = "支付";
                                        break;
                                }
                                // A flow with pay way 现金充值 and app_type "01" is shown as type 充值
                                // with pay way 现金. For example, a cash top-up recorded under code
                                // "01" appears as a top-up paid in cash instead of a payment.
                                if ((strA == "现金充值") && (str3 == "01"))
                                {
                                    this.dgvDealDetail[3, this.dgvDealDetail.Rows.Count - 1].Value = "现金";
                                    this.dgvDealDetail[2, this.dgvDealDetail.Rows.Count - 1].Value = "充值";
                                }
                                else
                                {
                                    this.dgvDealDetail[3, this.dgvDealDetail.Rows.Count - 1].Value = strA;
                                }
                                num++;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(FrmDealOffList), exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmDealOffList_KeyDown(object sender, KeyEventArgs e)
        {
            // The KeyEventArgs is passed on as the EventArgs, so the shortcuts run exactly the
            // same code as the buttons.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    base.Close();
                    break;

                case Keys.F5:
                    this.btnQuery_Click(sender, e);
                    break;

                case Keys.F2:
                    this.btnPrint_Click(sender, e);
                    break;
            }
        }

        private void FrmDealOffList_Load(object sender, EventArgs e)
        {
            // An empty filter loads the unfiltered list when the form opens.
            this.ShowDgvData("");
        }

        /// <summary>
        /// The order of each grid's columns matters: ShowOrderData and the selection handler write
        /// cells by index. The upper grid runs 0 to 5 (row number, deal number, start, end, amount,
        /// hidden pos_deal), and the detail grid runs 0 to 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            DataGridViewCellStyle style6 = new DataGridViewCellStyle();
            DataGridViewCellStyle style7 = new DataGridViewCellStyle();
            DataGridViewCellStyle style8 = new DataGridViewCellStyle();
            DataGridViewCellStyle style9 = new DataGridViewCellStyle();
            DataGridViewCellStyle style10 = new DataGridViewCellStyle();
            this.pnlSearch = new PanelEx(this.components);
            this.label7 = new Label();
            this.btnkeybroadQuery = new ButtonForImage();
            this.btnPrint = new ButtonEx(this.components);
            this.btnCloseFrm = new ButtonEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.txtQuery = new TextBoxEx(this.components);
            this.pnlDealList = new PanelEx(this.components);
            this.dgvDealList = new DataGridView();
            this.rowNo = new DataGridViewTextBoxColumn();
            this.deal_no = new DataGridViewTextBoxColumn();
            this.start_date = new DataGridViewTextBoxColumn();
            this.end_date = new DataGridViewTextBoxColumn();
            this.total_amt = new DataGridViewTextBoxColumn();
            this.pos_deal = new DataGridViewTextBoxColumn();
            this.lblDealList = new LabelEx(this.components);
            this.pnlDealDetail = new PanelEx(this.components);
            this.dgvDealDetail = new DataGridView();
            this.colRowNo = new DataGridViewTextBoxColumn();
            this.colDealNo = new DataGridViewTextBoxColumn();
            this.colDealType = new DataGridViewTextBoxColumn();
            this.colPayWay = new DataGridViewTextBoxColumn();
            this.colPayAmt = new DataGridViewTextBoxColumn();
            this.lblDealDetail = new LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.btnPrint.BeginInit();
            this.btnCloseFrm.BeginInit();
            this.btnQuery.BeginInit();
            this.pnlDealList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealList)).BeginInit();
            this.pnlDealDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealDetail)).BeginInit();
            base.SuspendLayout();
            this.pnlTitle.Size = new Size(0x2b8, 0x2f);
            this.btnClose.Location = new Point(0x294, 0);
            this.lblTitle.Size = new Size(0x58, 0x19);
            this.lblTitle.Text = "交班查询";
            this.pnlSearch.BackColor = Color.White;
            this.pnlSearch.BorderColor = Color.FromArgb(0xa5, 0xac, 0xb5);
            this.pnlSearch.BorderType = DockStyle.Bottom;
            this.pnlSearch.Controls.Add(this.label7);
            this.pnlSearch.Controls.Add(this.btnkeybroadQuery);
            this.pnlSearch.Controls.Add(this.btnPrint);
            this.pnlSearch.Controls.Add(this.btnCloseFrm);
            this.pnlSearch.Controls.Add(this.btnQuery);
            this.pnlSearch.Controls.Add(this.txtQuery);
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.Location = new Point(2, 0x31);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new Size(0x2b8, 0x3b);
            this.pnlSearch.TabIndex = 1;
            this.label7.AutoSize = true;
            this.label7.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(12, 0x12);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x4f, 20);
            this.label7.TabIndex = 0xb1;
            this.label7.Text = "交班单号：";
            this.btnkeybroadQuery.BackImage = Resources.keyword;
            this.btnkeybroadQuery.BorderColor = Color.Transparent;
            this.btnkeybroadQuery.BorderType = DockStyle.None;
            this.btnkeybroadQuery.ButtonText = "";
            this.btnkeybroadQuery.CornerRadius = 8;
            this.btnkeybroadQuery.FontColor = Color.Transparent;
            this.btnkeybroadQuery.ForeColor = Color.Transparent;
            this.btnkeybroadQuery.GotColor = Color.Transparent;
            this.btnkeybroadQuery.Grp = 1;
            this.btnkeybroadQuery.ImageDock = DockStyle.None;
            this.btnkeybroadQuery.Location = new Point(0x125, 9);
            this.btnkeybroadQuery.LostColor = Color.Transparent;
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new Size(0x30, 0x26);
            this.btnkeybroadQuery.TabIndex = 0xb0;
            this.btnkeybroadQuery.TextFont = new Font("黑体", 11f);
            this.btnkeybroadQuery.Click += new EventHandler(this.btnkeybroadQuery_Click);
            this.btnPrint.BorderColor = Color.FromArgb(0xfe, 0xb2, 0x45);
            this.btnPrint.BorderType = DockStyle.None;
            this.btnPrint.BtnStyle = ButtonEx.ButtonStyle.FilletOrange;
            this.btnPrint.ButtonGotColor = Color.FromArgb(0xfc, 0x9b, 0x65);
            this.btnPrint.ButtonLostColor = Color.FromArgb(0xf8, 0x7b, 0x36);
            this.btnPrint.ButtonText = "补打小票[F2]";
            this.btnPrint.buttonValue = null;
            this.btnPrint.CornerRadius = 8;
            this.btnPrint.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnPrint.ForeFont = new Font("微软雅黑", 10.5f);
            this.btnPrint.Grp = 2;
            this.btnPrint.Location = new Point(0x1da, 6);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(0x6d, 0x2c);
            this.btnPrint.TabIndex = 0xaf;
            this.btnPrint.TabStop = false;
            this.btnPrint.TextAlign = ContentAlignment.MiddleCenter;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.btnCloseFrm.BorderColor = Color.FromArgb(0xfe, 0xb2, 0x45);
            this.btnCloseFrm.BorderType = DockStyle.None;
            this.btnCloseFrm.BtnStyle = ButtonEx.ButtonStyle.FilletYellow;
            this.btnCloseFrm.ButtonGotColor = Color.FromArgb(0xf6, 0xbc, 0x79);
            this.btnCloseFrm.ButtonLostColor = Color.FromArgb(0xec, 0xa2, 0x51);
            this.btnCloseFrm.ButtonText = "取消[Esc]";
            this.btnCloseFrm.buttonValue = null;
            this.btnCloseFrm.CornerRadius = 8;
            this.btnCloseFrm.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnCloseFrm.ForeFont = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnCloseFrm.Grp = 2;
            this.btnCloseFrm.Location = new Point(0x254, 6);
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new Size(0x52, 0x2c);
            this.btnCloseFrm.TabIndex = 0xae;
            this.btnCloseFrm.TabStop = false;
            this.btnCloseFrm.Tag = "";
            this.btnCloseFrm.Text = "00";
            this.btnCloseFrm.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCloseFrm.UseVisualStyleBackColor = true;
            this.btnCloseFrm.Click += new EventHandler(this.btnCloseFrm_Click);
            this.btnQuery.BorderColor = Color.FromArgb(0xfe, 0xb2, 0x45);
            this.btnQuery.BorderType = DockStyle.None;
            this.btnQuery.BtnStyle = ButtonEx.ButtonStyle.FilletBlue;
            this.btnQuery.ButtonGotColor = Color.FromArgb(0x68, 0xa4, 0xf5);
            this.btnQuery.ButtonLostColor = Color.FromArgb(60, 0x7d, 0xd6);
            this.btnQuery.ButtonText = "查询[F5]";
            this.btnQuery.buttonValue = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnQuery.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.btnQuery.ForeFont = new Font("微软雅黑", 10.5f);
            this.btnQuery.Grp = 2;
            this.btnQuery.Location = new Point(0x17b, 6);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(0x52, 0x2c);
            this.btnQuery.TabIndex = 0xad;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "落单";
            this.btnQuery.TextAlign = ContentAlignment.MiddleCenter;
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtQuery.ForeColor = Color.Black;
            this.txtQuery.Location = new Point(0x60, 14);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new Size(0xbf, 0x1d);
            this.txtQuery.StrDescription = "请输入交班单号";
            this.txtQuery.TabIndex = 0x8e;
            this.txtQuery.KeyDown += new KeyEventHandler(this.txtQuery_KeyDown);
            this.pnlDealList.BackColor = Color.White;
            this.pnlDealList.BorderColor = Color.FromArgb(0xa5, 0xac, 0xb5);
            this.pnlDealList.BorderType = DockStyle.Bottom;
            this.pnlDealList.Controls.Add(this.dgvDealList);
            this.pnlDealList.Controls.Add(this.lblDealList);
            this.pnlDealList.Dock = DockStyle.Top;
            this.pnlDealList.Location = new Point(2, 0x6c);
            this.pnlDealList.Name = "pnlDealList";
            this.pnlDealList.Size = new Size(0x2b8, 0xf5);
            this.pnlDealList.TabIndex = 2;
            this.dgvDealList.AllowUserToAddRows = false;
            this.dgvDealList.AllowUserToDeleteRows = false;
            this.dgvDealList.AllowUserToResizeColumns = false;
            this.dgvDealList.AllowUserToResizeRows = false;
            this.dgvDealList.BackgroundColor = Color.White;
            this.dgvDealList.BorderStyle = BorderStyle.None;
            this.dgvDealList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvDealList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = Color.FromArgb(0x41, 0x49, 0x56);
            style.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style.ForeColor = Color.White;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.dgvDealList.ColumnHeadersDefaultCellStyle = style;
            this.dgvDealList.ColumnHeadersHeight = 0x23;
            this.dgvDealList.Columns.AddRange(new DataGridViewColumn[] { this.rowNo, this.deal_no, this.start_date, this.end_date, this.total_amt, this.pos_deal });
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = Color.White;
            style2.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = Color.FromArgb(0xfc, 0xe1, 210);
            style2.SelectionForeColor = SystemColors.ControlText;
            style2.WrapMode = DataGridViewTriState.False;
            this.dgvDealList.DefaultCellStyle = style2;
            this.dgvDealList.EnableHeadersVisualStyles = false;
            this.dgvDealList.GridColor = Color.White;
            this.dgvDealList.Location = new Point(13, 0x21);
            this.dgvDealList.Margin = new Padding(3, 4, 3, 4);
            this.dgvDealList.MultiSelect = false;
            this.dgvDealList.Name = "dgvDealList";
            this.dgvDealList.ReadOnly = true;
            this.dgvDealList.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = Color.White;
            style3.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.True;
            this.dgvDealList.RowHeadersDefaultCellStyle = style3;
            this.dgvDealList.RowHeadersVisible = false;
            this.dgvDealList.RowHeadersWidth = 50;
            style4.BackColor = Color.White;
            this.dgvDealList.RowsDefaultCellStyle = style4;
            this.dgvDealList.RowTemplate.Height = 30;
            this.dgvDealList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDealList.Size = new Size(670, 200);
            this.dgvDealList.TabIndex = 0x90;
            this.dgvDealList.SelectionChanged += new EventHandler(this.dgvDealList_SelectionChanged);
            this.rowNo.FillWeight = 37.21976f;
            this.rowNo.HeaderText = "行号";
            this.rowNo.Name = "rowNo";
            this.rowNo.ReadOnly = true;
            this.rowNo.Width = 70;
            this.deal_no.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.deal_no.FillWeight = 380.7107f;
            this.deal_no.HeaderText = "交班单号";
            this.deal_no.Name = "deal_no";
            this.deal_no.ReadOnly = true;
            this.start_date.FillWeight = 27.35652f;
            this.start_date.HeaderText = "当班时间";
            this.start_date.Name = "start_date";
            this.start_date.ReadOnly = true;
            this.start_date.Width = 150;
            this.end_date.FillWeight = 27.35652f;
            this.end_date.HeaderText = "交班时间";
            this.end_date.Name = "end_date";
            this.end_date.ReadOnly = true;
            this.end_date.Width = 150;
            style5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.total_amt.DefaultCellStyle = style5;
            this.total_amt.FillWeight = 27.35652f;
            this.total_amt.HeaderText = "交班金额";
            this.total_amt.Name = "total_amt";
            this.total_amt.ReadOnly = true;
            this.pos_deal.HeaderText = "pos_deal";
            this.pos_deal.Name = "pos_deal";
            this.pos_deal.ReadOnly = true;
            this.pos_deal.Visible = false;
            this.lblDealList.AutoSize = true;
            this.lblDealList.BackColor = Color.Transparent;
            this.lblDealList.BorderColor = Color.FromArgb(0xa5, 0xac, 0xb5);
            this.lblDealList.BorderType = DockStyle.None;
            this.lblDealList.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblDealList.Location = new Point(0x18, 8);
            this.lblDealList.Name = "lblDealList";
            this.lblDealList.Size = new Size(0x48, 0x10);
            this.lblDealList.TabIndex = 0;
            this.lblDealList.Text = "交班列表";
            this.pnlDealDetail.BackColor = Color.White;
            this.pnlDealDetail.BorderColor = Color.FromArgb(0xa5, 0xac, 0xb5);
            this.pnlDealDetail.BorderType = DockStyle.None;
            this.pnlDealDetail.Controls.Add(this.dgvDealDetail);
            this.pnlDealDetail.Controls.Add(this.lblDealDetail);
            this.pnlDealDetail.Dock = DockStyle.Fill;
            this.pnlDealDetail.Location = new Point(2, 0x161);
            this.pnlDealDetail.Name = "pnlDealDetail";
            this.pnlDealDetail.Size = new Size(0x2b8, 0xf5);
            this.pnlDealDetail.TabIndex = 3;
            this.dgvDealDetail.AllowUserToAddRows = false;
            this.dgvDealDetail.AllowUserToDeleteRows = false;
            this.dgvDealDetail.AllowUserToResizeColumns = false;
            this.dgvDealDetail.AllowUserToResizeRows = false;
            this.dgvDealDetail.BackgroundColor = Color.White;
            this.dgvDealDetail.BorderStyle = BorderStyle.None;
            this.dgvDealDetail.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvDealDetail.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            style6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style6.BackColor = Color.FromArgb(0x41, 0x49, 0x56);
            style6.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style6.ForeColor = Color.White;
            style6.SelectionBackColor = SystemColors.Highlight;
            style6.SelectionForeColor = SystemColors.HighlightText;
            style6.WrapMode = DataGridViewTriState.True;
            this.dgvDealDetail.ColumnHeadersDefaultCellStyle = style6;
            this.dgvDealDetail.ColumnHeadersHeight = 0x23;
            this.dgvDealDetail.Columns.AddRange(new DataGridViewColumn[] { this.colRowNo, this.colDealNo, this.colDealType, this.colPayWay, this.colPayAmt });
            style7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style7.BackColor = Color.White;
            style7.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style7.ForeColor = SystemColors.ControlText;
            style7.SelectionBackColor = Color.FromArgb(0xfc, 0xe1, 210);
            style7.SelectionForeColor = SystemColors.ControlText;
            style7.WrapMode = DataGridViewTriState.False;
            this.dgvDealDetail.DefaultCellStyle = style7;
            this.dgvDealDetail.EnableHeadersVisualStyles = false;
            this.dgvDealDetail.GridColor = Color.White;
            this.dgvDealDetail.Location = new Point(13, 0x22);
            this.dgvDealDetail.Margin = new Padding(3, 4, 3, 4);
            this.dgvDealDetail.MultiSelect = false;
            this.dgvDealDetail.Name = "dgvDealDetail";
            this.dgvDealDetail.ReadOnly = true;
            this.dgvDealDetail.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            style8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style8.BackColor = Color.White;
            style8.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style8.ForeColor = SystemColors.WindowText;
            style8.SelectionBackColor = SystemColors.Highlight;
            style8.SelectionForeColor = SystemColors.HighlightText;
            style8.WrapMode = DataGridViewTriState.True;
            this.dgvDealDetail.RowHeadersDefaultCellStyle = style8;
            this.dgvDealDetail.RowHeadersVisible = false;
            this.dgvDealDetail.RowHeadersWidth = 50;
            style9.BackColor = Color.White;
            this.dgvDealDetail.RowsDefaultCellStyle = style9;
            this.dgvDealDetail.RowTemplate.Height = 30;
            this.dgvDealDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDealDetail.Size = new Size(670, 200);
            this.dgvDealDetail.TabIndex = 0x91;
            this.colRowNo.FillWeight = 37.21976f;
            this.colRowNo.HeaderText = "行号";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.ReadOnly = true;
            this.colRowNo.Width = 70;
            this.colDealNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colDealNo.FillWeight = 380.7107f;
            this.colDealNo.HeaderText = "交班单号";
            this.colDealNo.Name = "colDealNo";
            this.colDealNo.ReadOnly = true;
            this.colDealType.FillWeight = 27.35652f;
            this.colDealType.HeaderText = "操作类型";
            this.colDealType.Name = "colDealType";
            this.colDealType.ReadOnly = true;
            this.colPayWay.FillWeight = 27.35652f;
            this.colPayWay.HeaderText = "付款方式";
            this.colPayWay.Name = "colPayWay";
            this.colPayWay.ReadOnly = true;
            this.colPayWay.Width = 150;
            style10.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colPayAmt.DefaultCellStyle = style10;
            this.colPayAmt.FillWeight = 27.35652f;
            this.colPayAmt.HeaderText = "付款金额";
            this.colPayAmt.Name = "colPayAmt";
            this.colPayAmt.ReadOnly = true;
            this.colPayAmt.Width = 150;
            this.lblDealDetail.AutoSize = true;
            this.lblDealDetail.BackColor = Color.Transparent;
            this.lblDealDetail.BorderColor = Color.FromArgb(0xa5, 0xac, 0xb5);
            this.lblDealDetail.BorderType = DockStyle.None;
            this.lblDealDetail.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblDealDetail.Location = new Point(0x18, 8);
            this.lblDealDetail.Name = "lblDealDetail";
            this.lblDealDetail.Size = new Size(0x48, 0x10);
            this.lblDealDetail.TabIndex = 1;
            this.lblDealDetail.Text = "交班明细";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            base.ClientSize = new Size(700, 600);
            base.Controls.Add(this.pnlDealDetail);
            base.Controls.Add(this.pnlDealList);
            base.Controls.Add(this.pnlSearch);
            base.Name = "FrmDealOffList";
            base.Tag = "D6";
            this.Text = "交班查询";
            base.Load += new EventHandler(this.FrmDealOffList_Load);
            base.KeyDown += new KeyEventHandler(this.FrmDealOffList_KeyDown);
            base.Controls.SetChildIndex(this.pnlTitle, 0);
            base.Controls.SetChildIndex(this.pnlSearch, 0);
            base.Controls.SetChildIndex(this.pnlDealList, 0);
            base.Controls.SetChildIndex(this.pnlDealDetail, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.btnPrint.EndInit();
            this.btnCloseFrm.EndInit();
            this.btnQuery.EndInit();
            this.pnlDealList.ResumeLayout(false);
            this.pnlDealList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealList)).EndInit();
            this.pnlDealDetail.ResumeLayout(false);
            this.pnlDealDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealDetail)).EndInit();
            base.ResumeLayout(false);
        }

        private void ShowDgvData(string deal_no = "")
        {
            // Old rows are removed before querying, so an empty or null result leaves the upper
            // grid blank.
            this.dgvDealList.Rows.Clear();
            // The LstResult property is read straight off the query result.
            this.listDeal = this.bizDeal.QueryDealList(deal_no).LstResult;
            this.ShowOrderData(this.listDeal);
        }

        /// <summary>
        /// Rows are numbered from 1 in list order; for a list of two records the first column shows
        /// 1 and 2.
        /// </summary>
        private void ShowOrderData(List<pos_deal> deal)
        {
            try
            {
                if ((deal != null) && (deal.Count > 0))
                {
                    int num = 1;
                    foreach (pos_deal deal2 in deal)
                    {
                        this.dgvDealList.Rows.Add();
                        // Rows.Add creates an empty row first, so each cell is set on the last row
                        // by index.
                        this.dgvDealList[0, this.dgvDealList.Rows.Count - 1].Value = num;
                        this.dgvDealList[1, this.dgvDealList.Rows.Count - 1].Value = deal2.deal_no;
                        this.dgvDealList[2, this.dgvDealList.Rows.Count - 1].Value = deal2.start_date;
                        this.dgvDealList[3, this.dgvDealList.Rows.Count - 1].Value = deal2.end_date;
                        // The amount cell shows CountPrice through FormatPrice; the work amount
                        // used for printing is read later from the hidden object.
                        this.dgvDealList[4, this.dgvDealList.Rows.Count - 1].Value = BizCommon.FormatPrice(Utils.ToDecimal(deal2.CountPrice));
                        this.dgvDealList[5, this.dgvDealList.Rows.Count - 1].Value = deal2;
                        num++;
                    }
                }
                // The handler is called explicitly once all rows are filled. Any SelectionChanged
                // raised while rows were still being added found an empty deal number and loaded
                // nothing. This call also clears the detail grid when the list is empty.
                this.dgvDealList_SelectionChanged(null, null);
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(FrmDealOffList), exception);
            }
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same query as the button.
            if (e.KeyCode == Keys.Return)
            {
                this.btnQuery_Click(sender, e);
            }
        }
    }
}
