/*
 * Drives a Windows Forms screen for settling member debts: one tab edits a single settlement sheet
 * built from a member's debt rows, and the other lists existing sheets for approval, editing or
 * deletion. The current sheet is held in m_vip_settle_master, its debt rows in m_LstDebt, and the
 * loaded sheet list in m_Lstvipsettlemaster; most handlers read and replace these and then call
 * RefreshConrol. Saving checks the typed totals against the row sums and builds a master with one
 * detail per debt row. It then hands the master to BizVipSettle, which updates a matching
 * unapproved sheet or inserts a new one, and reloads the saved sheet by the number returned.
 * Operchar is set to 'V' on load, to 'A' by btnAdd, and to 'E' after save, edit, approve, reload
 * and delete.
 */
using MILELOR.Food.ControlEx;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;
using System.Linq;
using MILELOR.Food.POS.BLL.BizVip_Dept;
using MILELOR.Food.Model.VipDebt;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmVipDebtSettle : FormBase
    {
        /// <summary>
        /// Mode flag read by btnDel_Click, where 'A' blocks deletion; it is set to 'V' on load, 'A'
        /// when a new sheet is started and 'E' after most other actions.
        /// </summary>
        private char Operchar = 'V';
        /// <summary>
        /// Member record used as the vip_no source when saving a sheet with no debt rows; nothing
        /// in this file assigns it.
        /// </summary>
        vip_infoParam SettleVipinfoParam = null;
        /// <summary>
        /// Debt rows of the sheet being edited; btnSave_Click sums and copies these rows, not the
        /// grid cells.
        /// </summary>
        List<rp_vipdebtParam> m_LstDebt = null;
        BizVipDebt bizVipDebt = new BizVipDebt();
        BizVipSettle bizVipSettle = new BizVipSettle();
        /// <summary>
        /// Declared but not read or written by any method in this file.
        /// </summary>
        List<rp_vip_settle_detailParam> m_LstSettleDetail = null;
        /// <summary>
        /// Settlement sheet currently open on the edit tab, or null when a new sheet is being
        /// entered; its approve_flag ("0" or "1") gates save and delete.
        /// </summary>
        rp_vip_settle_masterParam m_vip_settle_master = null;
        /// <summary>
        /// Cached sheet list behind dgvSettleMaster; btnDelSettle_Click removes deleted entries
        /// from it before rebinding the current page.
        /// </summary>
        List<rp_vip_settle_masterParam> m_Lstvipsettlemaster = null;

        /// <summary>
        /// Paging state for the debt grid (10 rows per page); RefreshEditSettleData resets
        /// PageIndex to 1 before binding.
        /// </summary>
        public int PageIndex = 1;
        private int PageCount = 1;
        private int PageSize = 10;
        /// <summary>
        /// Paging state for the settlement sheet list, which BindVipSettleMasterData pages at
        /// MasterPageIndex.
        /// </summary>
        public int MasterPageIndex = 1;
        private int MasterPageCount = 1;
        private int MasterPageSize = 10;
        /// <summary>
        /// Paging state for the settlement detail grid, which uses 6 rows per page instead of 10.
        /// </summary>
        public int DetailPageIndex = 1;
        private int DetailPageCount = 1;
        private int DetailPageSize = 6;

        private System.ComponentModel.IContainer components = null;

        private PanelEx panelEx2;
        private ButtonForImage btnAdd;
        private ButtonForImage btnCheck;
        private ButtonForImage btnDel;
        private ButtonForImage btnEdit;
        private PanelEx panelEx3;
        private TabControlEx TabMain;
        private TabPage TabAddSettle;
        private PanelEx panelEx5;
        private TabPage TabCheckSettle;
        private PanelEx panelEx4;
        private Label label1;
        private Label label4;
        private Label label3;
        private Label label6;
        private TextBoxEx txtSettleSheetNo;
        private Label label5;
        private Label label8;
        private Label label7;
        private Label label10;
        private Label label2;
        private TextBoxEx txtQuerySheetNo;
        private Label label9;
        private Label label11;
        private PanelEx panelEx6;
        private GroupBoxEx groupBoxEx1;
        private PanelEx panelEx7;
        private PanelEx pnlAddSettle;
        private ButtonForImage btnSave;
        private ButtonForImage btnView;
        private PanelEx pnlCheckSettle;
        private ButtonForImage btnDelSettle;
        private ButtonForImage btnAddSettle;
        private ButtonEx btnVipQuery;
        private Label lbxOper_name;
        private TextBoxEx txtMemo;
        private Label label15;
        private Label label14;
        private Label label13;
        private ButtonEx btnQuerySettle;
        private PanelEx pnlMain;
        private ButtonEx btnDebtQuery;
        private PanelEx panelEx1;
        private TextBoxEx txtVipNo;
        private ButtonForImage buttonForImage1;
        private ButtonForImage buttonForImage2;
        private ComboBox cmbPayWay;
        private PanelEx panelEx8;
        private LabelEx labelEx3;
        private ButtonEx ButNextPage;
        private ButtonEx butPreviousPage;
        private TextBoxEx txtfreePaySum;
        private TextBoxEx txtActualPaySum;
        private DataGridView dgvSettleMaster;
        private ButtonForImage buttonForImage4;
        private ButtonForImage buttonForImage3;
        private DateTimePicker DateTimeDebtEnd;
        private DateTimePicker DateTimePay;
        private DateTimePicker DateTimeDebtStart;
        private DateTimePicker DateTimeEnd;
        private DateTimePicker DateTimeStart;
        private DataGridView dgvSettleDetail;
        private PanelEx panelEx10;
        private LabelEx lbxDetailPageCont;
        private ButtonEx btnDetailNextPage;
        private ButtonEx btnDetailLastPage;
        private DataGridView dgvVipDebtDetail;
        public ComboBox cmbStatus;
        private Label lbxNeedPaySum;
        private Label label16;
        private Label lbxVipName;
        private Label lbxVip;
        private DataGridViewTextBoxColumn sheet_noSettle;
        private DataGridViewTextBoxColumn vip_no;
        private DataGridViewTextBoxColumn start_date;
        private DataGridViewTextBoxColumn end_date;
        private DataGridViewTextBoxColumn pay_way;
        private DataGridViewTextBoxColumn pay_name;
        private DataGridViewTextBoxColumn pay_amtsettle;
        private DataGridViewTextBoxColumn free_amtsettle;
        private DataGridViewTextBoxColumn oper_id;
        private DataGridViewTextBoxColumn oper_name;
        private DataGridViewTextBoxColumn oper_datesettle;
        private DataGridViewTextBoxColumn approve_man;
        private DataGridViewTextBoxColumn approve_date;
        private DataGridViewTextBoxColumn approve_flag;
        private DataGridViewTextBoxColumn approve_flagname;
        private DataGridViewTextBoxColumn m_memo;
        private DataGridViewCheckBoxColumn CheckedDetail;
        private DataGridViewTextBoxColumn stettlesheet_nodetail;
        private DataGridViewTextBoxColumn voucher_no;
        private DataGridViewTextBoxColumn debt_dateDetail;
        private DataGridViewTextBoxColumn debt_amtDetail;
        private DataGridViewTextBoxColumn needpay_amtDetail;
        private DataGridViewTextBoxColumn Settlepay_amtDetail;
        private DataGridViewTextBoxColumn Settlefree_amtDetail;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewCheckBoxColumn Checked;
        private DataGridViewTextBoxColumn settlesheet_no;
        private DataGridViewTextBoxColumn sheet_no;
        private DataGridViewTextBoxColumn oper_date;
        private DataGridViewTextBoxColumn debt_amt;
        private DataGridViewTextBoxColumn settle_amt;
        private DataGridViewTextBoxColumn free_amt;
        private DataGridViewTextBoxColumn needpay_amt;
        private DataGridViewTextBoxColumn pay_amt;
        private DataGridViewTextBoxColumn settlefree_amt;
        private DataGridViewTextBoxColumn overAmt;
        private DataGridViewTextBoxColumn Column1;

        public FrmVipDebtSettle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the combo boxes and date pickers first, then locks the debt grid columns, and
        /// finally enters the 'V' mode.
        /// </summary>
        private void FrmVipDebtSettle_Load(object sender, EventArgs e)
        {
            InitControlDate();
            SetdgvItemEditStatus();
            Operchar = 'V';
        }

        private void InitControlDate()
        {
            bi_payinfoParam PayParam = new bi_payinfoParam();
            PayParam.softid = SysParam.softId;
            PayParam.is_All = true;
            List<bi_payinfoParam> LstPayInfo = new List<bi_payinfoParam>();
            PageQueryResult<bi_payinfoParam> Pages = BizPay.GetPayInfoValue(PayParam);
            if (Pages != null && Pages.LstResult != null && Pages.LstResult.Count > 0)
            {
                LstPayInfo = Pages.LstResult;
                // Convert.ToInt32 throws a FormatException if any pay_way is not numeric, so every
                // code returned must be an integer string; codes above 106 and the code "102" are
                // removed from the list.
                LstPayInfo.RemoveAll(x => Convert.ToInt32(x.pay_way) > 106);
                LstPayInfo.RemoveAll(x => x.pay_way == "102");
            }

            // When the query returns nothing, the combo is bound to an empty list, and
            // btnSave_Click then finds no SelectedValue and refuses to save.
            cmbPayWay.DisplayMember = "pay_name";
            cmbPayWay.ValueMember = "pay_way";
            cmbPayWay.DataSource = LstPayInfo;
            // Clears the initial selection so the user has to pick a pay way before saving.
            cmbPayWay.SelectedValue = -1;

            lbxOper_name.Text = SysParam.operName;

            // Debt range starts one month back; the sheet query range runs from 15 days back to
            // tomorrow, so today's sheets fall inside it.
            DateTimeDebtStart.Value = System.DateTime.Now.AddMonths(-1);
            DateTimeStart.Value = System.DateTime.Now.AddDays(-15);
            DateTimeEnd.Value = System.DateTime.Now.AddDays(1);
            // With auto-generation off, only the designer columns are shown, and they bind by
            // their DataPropertyName.
            dgvVipDebtDetail.AutoGenerateColumns = false;
            dgvSettleMaster.AutoGenerateColumns = false;
            dgvSettleDetail.AutoGenerateColumns = false;

            #region 加载审核状态
            // Items must be empty before DataSource is set, because a ComboBox with a DataSource
            // cannot also hold manual items.
            cmbStatus.Items.Clear();

            // Key "99" is the all-statuses choice; "0" and "1" match the approve_flag values that
            // the rest of the form compares against.
            Dictionary<string, string> keyValues = new Dictionary<string, string>();
            keyValues.Add("99", "全部");
            keyValues.Add("0", "未审核");
            keyValues.Add("1", "已审核");

            BindingSource bs = new BindingSource();
            bs.DataSource = keyValues;

            // Binding a Dictionary through a BindingSource exposes its KeyValuePair entries, so
            // DisplayMember "Value" shows the label and ValueMember "Key" yields the status code.
            cmbStatus.DataSource = bs;
            cmbStatus.DisplayMember = "Value";
            cmbStatus.ValueMember = "Key";
            // Setting Text selects the entry whose display text matches, here the all-statuses
            // entry with key "99".
            cmbStatus.Text = "全部";

            #endregion
        }

        /// <summary>
        /// Makes only the column named "Checked" editable in the debt grid; every other column,
        /// including the amounts, becomes read-only.
        /// </summary>
        private void SetdgvItemEditStatus()
        {
            List<string> lstCanEditflag = new List<string>();
            lstCanEditflag.Add("Checked");

            foreach (DataGridViewColumn dd in dgvVipDebtDetail.Columns)
            {
                if (lstCanEditflag.Contains(dd.Name))
                {
                    dd.ReadOnly = false;
                }
                else
                {
                    dd.ReadOnly = true;
                }
            }
        }

        private void pnlMainPaint()
        {
            Label lblzd = new Label();
            this.pnlMain.Controls.Add(lblzd);
            Point point0;
            point0 = default(Point);
            point0.X = TabMain.Location.X;
            point0.Y = TabMain.Location.Y;
            lblzd.Location = point0;
            lblzd.Name = "lblzd";
            // BackColor and ForeColor are the same, so the strip shows as a solid block with no
            // visible text.
            lblzd.BackColor = Color.FromArgb(253, 254, 255);
            lblzd.ForeColor = Color.FromArgb(253, 254, 255);
            Size s;
            s = this.TabMain.Size;
            s.Height = 20;
            lblzd.Size = s;
            lblzd.Text = string.Empty;
            // BringToFront keeps the label above TabMain in pnlMain's z-order; otherwise the tab
            // control could draw over it.
            lblzd.BringToFront();

            Label lblline = new Label();
            this.pnlMain.Controls.Add(lblline);
            Point point1;
            point1 = default(Point);
            point1.X = TabMain.Location.X;
            point1.Y = TabMain.Location.Y + 20;
            lblline.Location = point1;
            lblline.Name = "lblBlack";
            lblline.ForeColor = Color.FromArgb(165, 172, 181);
            lblline.BackColor = Color.FromArgb(165, 172, 181);
            lblline.Size = new Size(500, 1);
            lblline.Text = string.Empty;
            lblline.BringToFront();
        }

        /// <summary>
        /// Starts a new sheet: it clears the current master and debt rows so that a later save
        /// inserts instead of updating, and resets the totals to 0.00.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            txtVipNo.Text = string.Empty;

            m_vip_settle_master = null;
            m_LstDebt = null;
            dgvVipDebtDetail.DataSource = null;

            txtMemo.Text = string.Empty;
            txtSettleSheetNo.Text = string.Empty;
            lbxVipName.Text = string.Empty;
            lbxOper_name.Text = string.Empty;
            txtfreePaySum.Text = "0.00";
            txtActualPaySum.Text = "0.00";
            DateTimeDebtEnd.Value = DateTime.Now;

            // 'A' is the only mode in which btnDel_Click refuses to delete.
            Operchar = 'A';
            RefreshConrol();
        }

        /// <summary>
        /// Deletes the sheet open on the edit tab, but only when not in 'A' mode, a sheet is loaded
        /// and its approve_flag is "0"; the checks run in that order, so the null check guards the
        /// flag read.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (Operchar == 'A')
            {
                MessageBoxEx.Show(this, "删除不生效，新增编辑中！");
            }
            else if (m_vip_settle_master == null)
            {
                MessageBoxEx.Show(this, "没有结算单可删除！先进行新增保存操作！");
            }
            else if (m_vip_settle_master.approve_flag != "0")
            {
                MessageBoxEx.Show(this, "删除失败！ 该结算单已经审核！");
            }
            else
            {
                // Proceeds only on DialogResult.OK from the confirmation dialog; any other answer
                // leaves the sheet untouched.
                DialogResult dr = MessageBoxEx.ShowQuestion("是否删除此结算单：" + m_vip_settle_master.sheet_no);
                if (dr == DialogResult.OK)
                {
                    rp_vip_settle_masterParam DelMaster = new rp_vip_settle_masterParam();
                    DelMaster.softid = SysParam.softId;
                    DelMaster.sheet_no = m_vip_settle_master.sheet_no;

                    // The form is cleared only when the business delete succeeds; on failure
                    // Deleterp_SettleMaster has already shown the error and the sheet stays
                    // loaded.
                    if (Deleterp_SettleMaster(DelMaster))
                    {
                        m_vip_settle_master = null;
                        dgvVipDebtDetail.DataSource = null;
                        txtVipNo.Text = string.Empty;

                        m_LstDebt = null;
                        txtMemo.Text = string.Empty;
                        txtSettleSheetNo.Text = string.Empty;

                        lbxOper_name.Text = string.Empty;
                        txtfreePaySum.Text = "0.00";
                        txtActualPaySum.Text = "0.00";
                        DateTimeDebtEnd.Value = DateTime.Now;
                        // After a successful delete the form is empty but left in 'E' mode instead
                        // of 'A'.
                        Operchar = 'E';
                        RefreshConrol();
                    }
                }
            }
        }

        /// <summary>
        /// Saves only when the debt grid has rows; with an empty grid the click does nothing and no
        /// message is shown.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvVipDebtDetail.RowCount > 0)
            {
                // A sheet already approved (flag "1") cannot be saved again; a new sheet (null
                // master) skips this check.
                if (m_vip_settle_master != null && m_vip_settle_master.approve_flag == "1")
                {
                    MessageBoxEx.Show(this, "单据已经审核，不可保存！");
                    return;
                }

                // Totals come from m_LstDebt, so any row edits must already be written into that
                // list before saving.
                List<rp_vipdebtParam> LstDebt = m_LstDebt;
                decimal VipDebtfreePaySum, VipDebtActualPaySum;
                // Both typed totals must parse as decimals; text such as "1,2a" stops the save
                // before any sums are compared.
                if (!decimal.TryParse(txtfreePaySum.Text.Trim(), out VipDebtfreePaySum) || !decimal.TryParse(txtActualPaySum.Text.Trim(), out VipDebtActualPaySum))
                {
                    MessageBoxEx.Show(this, "保存失败！金额格式不正确！");
                    return;
                }

                // Sums of the per-row settlefree_amt and pay_amt; these must equal the typed
                // totals exactly.
                decimal freePaySum = Convert.ToDecimal(LstDebt.Sum(x => x.settlefree_amt));
                decimal ActualPaySum = Convert.ToDecimal(LstDebt.Sum(x => x.pay_amt));

                // Decimal equality ignores scale, so a typed "5.00" matches a row sum of 5. A
                // typed 5.00 against rows paying 3 and 1.5 (sum 4.5) fails this check.
                if (VipDebtfreePaySum != freePaySum || VipDebtActualPaySum != ActualPaySum)
                {
                    MessageBoxEx.Show(this, "保存失败！总付款金额或免付总金额不相等！");
                    return;
                }

                // Rejects a zero or negative paid total, even when both totals agree.
                if (VipDebtActualPaySum <= 0 || ActualPaySum <= 0)
                {
                    MessageBoxEx.Show(this, "保存失败！总付款金额为 0.00！");
                    return;
                }

                // Convert.ToString turns a null SelectedValue into an empty string, which the
                // whitespace check then rejects.
                string PayWay = Convert.ToString(cmbPayWay.SelectedValue);
                if (string.IsNullOrWhiteSpace(PayWay))
                {
                    MessageBoxEx.Show(this, "请选择付款方式！");
                    return;
                }

                // Maps each debt row to one detail line: the debt's own sheet_no becomes
                // voucher_no, and its settlesheet_no becomes the detail's sheet_no.
                List<rp_vip_settle_detailParam> item_settle_detail = new List<rp_vip_settle_detailParam>();
                foreach (var it in LstDebt)
                {
                    rp_vip_settle_detailParam model = new rp_vip_settle_detailParam();
                    model.softid = it.softid;
                    model.vip_no = it.vip_no;
                    model.voucher_no = it.sheet_no;
                    model.sheet_no = it.settlesheet_no;
                    model.debt_date = it.oper_date;
                    model.needpay_amt = it.needpay_amt;
                    model.pay_amt = it.pay_amt;
                    model.free_amt = it.settlefree_amt;
                    item_settle_detail.Add(model);
                }

                rp_vip_settle_masterParam item_settle_master = new rp_vip_settle_masterParam();
                item_settle_master.softid = SysParam.softId;
                item_settle_master.BranchNo = SysParam.BranchNo;
                // The member number comes from the first debt row; the SettleVipinfoParam fallback
                // is only used when the list is empty.
                item_settle_master.vip_no = LstDebt.Count > 0 ? LstDebt[0].vip_no : SettleVipinfoParam.vip_no;
                item_settle_master.end_date = DateTimeDebtEnd.Value;
                item_settle_master.pay_way = Convert.ToString(cmbPayWay.SelectedValue);
                item_settle_master.pay_amt = LstDebt.Sum(x => x.pay_amt);
                item_settle_master.free_amt = LstDebt.Sum(x => x.settlefree_amt);
                item_settle_master.oper_id = SysParam.operId;
                item_settle_master.approve_flag = "0";
                item_settle_master.m_memo = txtMemo.Text;
                item_settle_master.Listsettle_detail = item_settle_detail;
                // A null master means a new sheet, sent with an empty sheet_no; otherwise the
                // loaded sheet's number is kept so the existing sheet can be matched for update.
                if (m_vip_settle_master == null)
                    item_settle_master.sheet_no = "";
                else
                    item_settle_master.sheet_no = m_vip_settle_master.sheet_no;

                // Saverp_SettleMaster shows its own success or failure message; here only the
                // result object is inspected.
                BizResult rs = Saverp_SettleMaster(item_settle_master);
                if (rs.bResult && rs.oResult != null)
                {
                    // oResult is taken as the saved sheet number and used to re-read the
                    // unapproved sheet, so the form then shows the stored master, including its
                    // oper_name, instead of the values just built.
                    string getsheetno = Convert.ToString(rs.oResult);
                    rp_vip_settle_masterParam modelsele = new rp_vip_settle_masterParam();
                    modelsele.vip_no = item_settle_master.vip_no;
                    modelsele.approve_flag = "0";
                    modelsele.sheet_no = getsheetno;
                    var LstSettleMaster = GetListVipSettleMaster(modelsele);
                    if (LstSettleMaster != null && LstSettleMaster.Count > 0)
                    {
                        m_vip_settle_master = LstSettleMaster[0];
                        RefreshEditSettleData(m_vip_settle_master);
                    }
                }
                // Mode becomes 'E' and the controls refresh whether or not the save succeeded.
                Operchar = 'E';
                RefreshConrol();
            }
        }

        /// <summary>
        /// Chooses between update and insert by looking up an unapproved sheet with the same vip_no
        /// and sheet_no: any match leads to Update, no match leads to Insert. It also shows the
        /// outcome to the user and logs errMsg in both cases.
        /// </summary>
        private BizResult Saverp_SettleMaster(rp_vip_settle_masterParam SaveModel)
        {
            BizResult rs = new BizResult();
            // approve_flag "0" in the lookup means an approved sheet with the same number is never
            // matched, so that case falls through to Insert.
            rp_vip_settle_masterParam modelselect = new rp_vip_settle_masterParam();
            modelselect.vip_no = SaveModel.vip_no;
            modelselect.approve_flag = "0";
            modelselect.sheet_no = SaveModel.sheet_no;
            List<rp_vip_settle_masterParam> LstSettleMaster = GetListVipSettleMaster(modelselect);
            if (LstSettleMaster != null && LstSettleMaster.Count > 0)
            {
                rs = bizVipSettle.Update(SaveModel);
            }
            else
            {
                rs = bizVipSettle.Insert(SaveModel);
            }

            // Failure shows errMsg in the dialog; success shows a fixed message, and errMsg is
            // logged either way.
            if (!rs.bResult)
            {
                MessageBoxEx.Show(this, "保存失败！\n\t" + rs.errMsg);
                Log.WriteLog(this.GetType(), rs.errMsg);
            }
            else
            {
                MessageBoxEx.Show(this, "保存成功！");
                Log.WriteLog(this.GetType(), rs.errMsg);
            }
            return rs;
        }

        /// <summary>
        /// Runs the business delete for the given softid and sheet_no, reports the result in a
        /// dialog and the log, and returns whether it succeeded so callers can clear their state.
        /// </summary>
        private bool Deleterp_SettleMaster(rp_vip_settle_masterParam Model)
        {
            BizResult rs = new BizResult();
            rs = bizVipSettle.Delete(Model);
            if (!rs.bResult)
            {
                MessageBoxEx.Show(this, "删除失败！\n\t" + rs.errMsg);
                Log.WriteLog(this.GetType(), rs.errMsg);
            }
            else
            {
                MessageBoxEx.Show(this, "删除成功！");
                Log.WriteLog(this.GetType(), rs.errMsg);
            }
            return rs.bResult;
        }

        /// <summary>
        /// Switches to the list tab and runs the same query as the query button, passing null
        /// sender and event arguments.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            TabMain.SelectedTab = TabCheckSettle;
            btnQuerySettle_Click(null, null);
        }

        /// <summary>
        /// Opens the sheet selected in dgvSettleMaster on the edit tab and does nothing when no row
        /// is selected. Cells are read by column name, so renaming the approve_flag, sheet_noSettle
        /// or vip_no columns breaks this lookup.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvSettleMaster.SelectedRows.Count > 0)
            {
                string approve_flag = Convert.ToString(dgvSettleMaster.SelectedRows[0].Cells["approve_flag"].Value);
                string sheet_no = Convert.ToString(dgvSettleMaster.SelectedRows[0].Cells["sheet_noSettle"].Value);
                string vip_no = Convert.ToString(dgvSettleMaster.SelectedRows[0].Cells["vip_no"].Value);

                // Approved sheets are re-read through GetListVipSettleMaster filtered by flag "1".
                // If that lookup returns nothing, the tab does not switch, no message is shown and
                // the previous master stays loaded.
                if (approve_flag == "1")
                {
                    rp_vip_settle_masterParam model = new rp_vip_settle_masterParam();
                    model.sheet_no = sheet_no;
                    model.vip_no = vip_no;
                    model.approve_flag = approve_flag;

                    var x = GetListVipSettleMaster(model);
                    if (x != null && x.Count > 0)
                    {
                        m_vip_settle_master = x[0];
                        RefreshEditSettleData(m_vip_settle_master);
                        TabMain.SelectedTab = TabAddSettle;
                    }

                }
                else
                {
                    // Unapproved sheets go through GetUnCheckedSettle_master; a null result stops
                    // the method before the mode changes.
                    m_vip_settle_master = GetUnCheckedSettle_master(vip_no, sheet_no);

                    if (m_vip_settle_master == null)
                    {
                        MessageBoxEx.Show(this, "查询结算信息失败！");
                        return;
                    }

                    RefreshEditSettleData(m_vip_settle_master);
                    TabMain.SelectedTab = TabAddSettle;
                }
                // Reached after either branch, including an approved-sheet lookup that found
                // nothing.
                Operchar = 'E';
                RefreshConrol();
            }
        }

        /// <summary>
        /// Copies the master's fields into the edit controls, reloads its debt rows by settlement
        /// sheet number and member number into m_LstDebt, and binds the first page. It assumes
        /// settlemasterparam is not null, since every field is read without a check.
        /// </summary>
        private void RefreshEditSettleData(rp_vip_settle_masterParam settlemasterparam)
        {
            txtVipNo.Text = settlemasterparam.vip_no;
            // Setting SelectedValue to a pay_way missing from the filtered combo list leaves no
            // valid selection, and a later save then asks for a pay way.
            cmbPayWay.SelectedValue = settlemasterparam.pay_way;
            txtSettleSheetNo.Text = settlemasterparam.sheet_no;
            txtMemo.Text = settlemasterparam.m_memo;
            lbxOper_name.Text = settlemasterparam.oper_name;
            txtfreePaySum.Text = Convert.ToString(settlemasterparam.free_amt);
            txtActualPaySum.Text = Convert.ToString(settlemasterparam.pay_amt);
            rp_vipdebtParam modeldebt = new rp_vipdebtParam();
            modeldebt.settlesheet_no = settlemasterparam.sheet_no;
            modeldebt.vip_no = settlemasterparam.vip_no;
            m_LstDebt = GetEditListVipDebt(modeldebt);
            // Resets paging to 1 because the new debt list may have fewer pages than the one shown
            // before.
            PageIndex = 1;
            BindVipDebtData(PageIndex);
        }

        /// <summary>
        /// Approves the selected sheet as the current operator. It returns quietly when the sheet
        /// number is blank and warns when the flag is anything other than "0".
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            if (dgvSettleMaster.SelectedRows.Count > 0)
            {
                string approve_flag = Convert.ToString(dgvSettleMaster.SelectedRows[0].Cells["approve_flag"].Value);
                string sheet_no = Convert.ToString(dgvSettleMaster.SelectedRows[0].Cells["sheet_noSettle"].Value);

                if (string.IsNullOrWhiteSpace(sheet_no))
                    return;

                if (approve_flag != "0")
                {
                    MessageBoxEx.Show(this, " 该结算单已经审核！");
                    return;
                }

                // Only softid, sheet_no and approve_man are sent; the approval itself is done by
                // BizVipSettle.ApproveSettleMaster.
                rp_vip_settle_masterParam modelapprove = new rp_vip_settle_masterParam();
                modelapprove.softid = SysParam.softId;
                modelapprove.sheet_no = sheet_no;
                modelapprove.approve_man = SysParam.operId;

                BizResult rs = new BizResult();
                rs = bizVipSettle.ApproveSettleMaster(modelapprove);
                if (!rs.bResult)
                {
                    MessageBoxEx.Show(this, "审核失败！\n\t" + rs.errMsg);
                    Log.WriteLog(this.GetType(), rs.errMsg);
                }
                else
                {
                    MessageBoxEx.Show(this, "审核成功！");
                    // On success the list is re-queried so the row shows its new approval flag; on
                    // failure the grid keeps its old data.
                    btnQuerySettle_Click(null, null);
                    Log.WriteLog(this.GetType(), rs.errMsg);
                }
                Operchar = 'E';
                RefreshConrol();
            }
        }

        /// <summary>
        /// Switches to the edit tab and, if a sheet is open, re-reads it by vip_no and sheet_no
        /// with no flag filter, so approved and unapproved sheets both reload.
        /// </summary>
        private void btnAddSettle_Click(object sender, EventArgs e)
        {
            TabMain.SelectedTab = TabAddSettle;
            if (m_vip_settle_master != null)
            {
                rp_vip_settle_masterParam model = new rp_vip_settle_masterParam();
                model.vip_no = m_vip_settle_master.vip_no;
                model.sheet_no = m_vip_settle_master.sheet_no;
                var LstSettleMaster = GetListVipSettleMaster(model);
                if (LstSettleMaster != null && LstSettleMaster.Count > 0)
                {
                    m_vip_settle_master = LstSettleMaster[0];
                    RefreshEditSettleData(m_vip_settle_master);
                }

            }
            // Mode becomes 'E' even when no sheet was open, leaving the edit tab as it was.
            Operchar = 'E';
            RefreshConrol();
        }

        /// <summary>
        /// Deletes the sheet selected in the list grid. The same blank-number and unapproved-only
        /// checks as approval apply, followed by a confirmation dialog.
        /// </summary>
        private void btnDelSettle_Click(object sender, EventArgs e)
        {
            if (dgvSettleMaster.SelectedRows.Count > 0)
            {
                string approve_flag = Convert.ToString(dgvSettleMaster.SelectedRows[0].Cells["approve_flag"].Value);
                string sheet_no = Convert.ToString(dgvSettleMaster.SelectedRows[0].Cells["sheet_noSettle"].Value);

                if (string.IsNullOrWhiteSpace(sheet_no))
                    return;

                if (approve_flag != "0")
                {
                    MessageBoxEx.Show(this, "删除失败！ 该结算单已经审核！");
                    return;
                }

                DialogResult dr = MessageBoxEx.ShowQuestion("是否删除此结算单：" + sheet_no);
                if (dr == DialogResult.OK)
                {
                    rp_vip_settle_masterParam mode = new rp_vip_settle_masterParam();
                    mode.softid = SysParam.softId;
                    mode.sheet_no = sheet_no;
                    if (Deleterp_SettleMaster(mode))
                    {
                        // The cached list is updated in memory, so the grid drops the row without
                        // a new query; a match needs both the sheet number and the current softid.
                        var x = m_Lstvipsettlemaster.Find(y => y.sheet_no == sheet_no && y.softid == SysParam.softId);
                        if (x != null)
                        {
                            m_Lstvipsettlemaster.Remove(x);
                        }
                        // Rebinds the same master page; if the deleted row was the last on that
                        // page, the page index is not moved back here.
                        BindVipSettleMasterData(MasterPageIndex);
                        // Calls the selection handler directly with null arguments so the detail
                        // grid follows the new selection after the rebind.
                        dgvSettleMaster_SelectionChanged(null, null);
                    }
                }
            }
        }
    }
}
