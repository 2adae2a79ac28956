/*
 * Screen for settling what a credit-account company owes: the first tab builds a repayment
 * settlement from that company's outstanding charge records in a date range, and the second tab
 * lists saved settlements with their detail lines. The bookkeeping property is the shared state.
 * Null means new mode; a loaded or just-saved settlement means update mode, and every assignment
 * runs UpdateRefresh, which locks the company and date inputs and redraws the entry grid. Save
 * builds a master from the header controls and one detail per grid row, then inserts or updates
 * through BizBookkeeping and can approve at once. An approve flag of "1" blocks further save,
 * edit, delete and approval.
 */
namespace MILELOR.Food.POS.Bookkeeping
{
    using MILELOR.Food.Model;
    using MILELOR.Food.Model.Bookkeeping;
    using MILELOR.Food.POS.BLL;
    using MILELOR.Food.POS.BLL.Bookkeeping;
    using MILELOR.Food.POS.Base;
    using MILELOR.Food.POS.ResourcesEx.Properties;
    using MILELOR.Food.POS.SalesBusiness;
    using MILELOR.Food.ControlEx;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public class FrmRepaymentSettlement : FormBase
    {
        private BizCmpy bizCmpy = new BizCmpy();
        /// <summary>
        /// Backing field for the bookkeeping property; btnSave_Click reads it directly so that its
        /// check does not go through the setter.
        /// </summary>
        private BookkeepingParam _bookkeeping;
        private BizBookkeeping bizBookkeeping = new BizBookkeeping();
        private ButtonForImage btnAdd;
        private ButtonForImage btnAddSettle;
        private ButtonForImage btnCheck;
        private ButtonForImage btnDelSettle;
        private ButtonForImage btnEdit;
        private ButtonForImage btnSave;
        private ButtonForImage btnView;
        private ButtonForImage butApprove;
        private ButtonForImage buttonForImage2;
        private ButtonEx btnQuerySettle;
        private ComboBox cmbCompany;
        private ComboBox cmbPayWay;
        private IContainer components = null;
        private DataGridView dgvCmpyList;
        private DataGridView dgvSettleDetail;
        private DataGridView dgvSettleMaster;
        private DateTimePicker dtEnd;
        private DateTimePicker dtStart;
        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private LabelEx labelEx4;
        private LabelEx labelEx6;
        private LabelEx labelEx7;
        private LabelEx lblAmt;
        private LabelEx lblRepaymentAmt;
        /// <summary>
        /// Payment methods after filtering in InitControlDate. It is bound to cmbPayWay, OrderBand
        /// uses it to turn pay_type codes into names, and UpdateRefresh uses it to find an index.
        /// It stays empty until the background load finishes.
        /// </summary>
        private List<bi_payinfoParam> LstBind = new List<bi_payinfoParam>();
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label14;
        private Label label2;
        private Label label9;
        private Label lblmsg;
        private Panel panel1;
        private PanelEx panelEx4;
        private PanelEx PanFill;
        private PanelEx panTop;
        private PanelEx pnlAddSettle;
        private PanelEx pnlCheckSettle;
        private TabControl tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TextBoxEx txtMemo;
        private TextBoxEx txtQuerySheetNo;
        public ComboBox cmbStatus;
        private DateTimePicker DateTimeEnd;
        private DateTimePicker DateTimeStart;
        private ButtonForImage butPrint;
        /// <summary>
        /// Last result of QueryOrder. GetSelectMaster, btnEdit_Click and the master selection
        /// handler look up masters and details here, so it is null before the first query.
        /// </summary>
        private CmpyaccOrder order;

        private DataGridViewTextBoxColumn pay_amt;
        private DataGridViewTextBoxColumn pay_amtsettle;
        private DataGridViewTextBoxColumn Settlepay_amtDetail;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn approve_date;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn cmpy_man;
        private DataGridViewTextBoxColumn debt_amtDetail;
        private DataGridViewTextBoxColumn free_amtsettle;
        private DataGridViewTextBoxColumn m_memo;
        private DataGridViewTextBoxColumn oper_date;
        private DataGridViewTextBoxColumn oper_datesettle;
        private DataGridViewTextBoxColumn oper_id;
        private DataGridViewTextBoxColumn oper_name;
        private DataGridViewTextBoxColumn pay_name;
        private DataGridViewTextBoxColumn sheet_amt;
        private DataGridViewTextBoxColumn sheet_no;
        private DataGridViewTextBoxColumn sheet_noSettle;
        private DataGridViewTextBoxColumn stettlesheet_nodetail;
        private DataGridViewTextBoxColumn voucher_no;

        public FrmRepaymentSettlement()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Resets the entry tab to new mode. Setting the company index and the dates raises
        /// cmbCompany_SelectedIndexChanged. While an edited settlement is still loaded, that
        /// handler skips reloading, so the grid and totals are cleared by hand here.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            cmbPayWay.SelectedIndex = 0;
            cmbCompany.SelectedIndex = -1;
            txtMemo.Text = string.Empty;
            dgvCmpyList.Rows.Clear();
            dtStart.Value = DateTime.Now.AddDays(-31.0);
            dtEnd.Value = DateTime.Now;
            lblAmt.Text = "0";
            lblRepaymentAmt.Text = "0";
            // Done last, so the control changes above still see update mode. The setter then runs
            // UpdateRefresh, which only re-enables the company and date inputs.
            bookkeeping = null;
        }

        /// <summary>
        /// Behind the "return" button: shows the entry panel and tab again without touching the
        /// current settlement.
        /// </summary>
        private void btnAddSettle_Click(object sender, EventArgs e)
        {
            pnlAddSettle.Visible = true;
            pnlCheckSettle.Visible = false;
            tabControl.SelectedTab = tabPage1;
        }

        /// <summary>
        /// Switches to the list tab and runs the query at once, so the list reflects the current
        /// filter values.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            tabControl.SelectedTab = tabPage2;
            pnlAddSettle.Visible = false;
            pnlCheckSettle.Visible = true;
            btnQuerySettle_Click(null, null);
        }

        /// <summary>
        /// Approves the selected settlement from the list. The param carries only softid and
        /// sheet_no (no master), so Approve marks only the loaded bookkeeping, and only if it is
        /// the same sheet. The re-query then refreshes the approval date column.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            rp_cmpyacc_tot_master master = GetSelectMaster();
            if (Check(master))
            {
                BookkeepingParam param = new BookkeepingParam
                {
                    softid = SysParam.softId,
                    sheet_no = master.sheet_no
                };
                Approve(param);
                btnQuerySettle_Click(null, null);
            }
        }

        /// <summary>
        /// Deletes the selected unapproved settlement. The entry tab is reset whether the delete
        /// worked or not, even if another settlement was loaded there, and the list is queried
        /// again.
        /// </summary>
        private void btnDelSettle_Click(object sender, EventArgs e)
        {
            rp_cmpyacc_tot_master master = GetSelectMaster();
            if (Check(master))
            {
                BookkeepingParam bookkeepingParam = new BookkeepingParam
                {
                    softid = SysParam.softId,
                    sheet_no = master.sheet_no
                };
                BizResult result = bizBookkeeping.Delete(bookkeepingParam);
                if (result.bResult)
                {
                    MessageBoxEx.Show("删除成功！");
                }
                else
                {
                    MessageBoxEx.Show(result.errMsg);
                }
                btnAdd_Click(null, null);
                btnQuerySettle_Click(null, null);
            }
        }

        /// <summary>
        /// Loads the selected unapproved settlement for editing. The details come from the last
        /// query result and are matched by settlement number. Assigning bookkeeping fills the
        /// header controls and grid through UpdateRefresh before the entry tab is shown.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            rp_cmpyacc_tot_master master = GetSelectMaster();
            if (Check(master))
            {
                bookkeeping = new BookkeepingParam
                {
                    master = master,
                    details = (from x in this.order.details where x.sheet_no == master.sheet_no select x).ToList<rp_cmpyacc_tot_detail>()
                };
                this.btnAddSettle_Click(null, null);
            }
        }

        private void btnQuerySettle_Click(object sender, EventArgs e)
        {
            QueryOrder();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            BizResult result;
            // An approved settlement cannot be saved again. Approve sets this flag to "1" on
            // success, so saving after "save and approve" stops here.
            if ((_bookkeeping != null) && (_bookkeeping.master != null) && (_bookkeeping.master.approve_flag == "1"))
            {
                MessageBoxEx.Show(this, "单据已经审核，不可保存！");
            }
            else
            {
                rp_cmpyacc_tot_master master1;
                // The header comes from the controls. In new mode sheet_no is empty and the number
                // comes back from Insert. Both amounts are parsed from the total labels, so those
                // labels must match the grid; dgvBand and dgvCmpyList_CellEndEdit keep them in
                // step.
                master1 = new rp_cmpyacc_tot_master
                {
                    softid = SysParam.softId,
                    cmpy_no = Utils.ToStringEx(cmbCompany.SelectedValue),
                    sheet_no = (bookkeeping != null) ? bookkeeping.master.sheet_no : "",
                    branch_no = SysParam.BranchNo,
                    sheet_amt = Utils.ToDecimal(lblAmt.Text),
                    pay_type = Utils.ToStringEx(cmbPayWay.SelectedValue),
                    pay_amt = Utils.ToDecimal(lblRepaymentAmt.Text),
                    begin_date = dtStart.Value,
                    end_date = dtEnd.Value,
                    oper_id = SysParam.operId,
                    deal_man = SysParam.operId,
                    oper_date = DateTime.Now,
                    approve_date = DateTime.Now,
                    pay_date = DateTime.Now,
                    approve_flag = "0",
                    m_memo = txtMemo.Text,
                    jh_no = SysParam.Jh
                };
                BookkeepingParam param = new BookkeepingParam
                {
                    master = master1,
                    details = GetDetails()
                };
                // A settlement with no grid rows is refused. Rows with a zero repayment are still
                // sent.
                if ((param.details != null) && (param.details.Count > 0))
                {
                    // IsUpdate is simply whether a settlement is loaded. A just-inserted
                    // settlement becomes loaded at the end of this method, so a second save
                    // updates it instead of inserting a copy.
                    if (IsUpdate)
                    {
                        result = bizBookkeeping.Update(param);
                    }
                    else
                    {
                        result = bizBookkeeping.Insert(param);
                    }
                    if (result.bResult)
                    {
                        if (!IsUpdate)
                        {
                            // On insert, the new settlement number comes back in oResult and is
                            // copied to the master and to each detail. Approve and later updates
                            // need it.
                            param.master.sheet_no = Utils.ToStringEx(result.oResult);
                            param.details.ForEach(x => x.sheet_no = Utils.ToStringEx(result.oResult));
                        }

                        // The approve button passes the string "butApprove" as sender and skips
                        // the question; a plain save asks first and approves only on OK.
                        if ((Utils.ToStringEx(sender) == "butApprove") || (MessageBoxEx.ShowQuestion("保存成功，是否需要直接审核！") == DialogResult.OK))
                        {
                            // Approve reads softid and sheet_no from the param itself, not from
                            // its master, so they are copied up here.
                            param.softid = param.master.softid;
                            param.sheet_no = param.master.sheet_no;
                            Approve(param);
                        }
                        // Switches the form into update mode for this settlement. UpdateRefresh
                        // redraws the grid and both totals from param.details.
                        bookkeeping = param;
                    }
                    else
                    {
                        MessageBoxEx.Show("保存失败：" + result.errMsg);
                    }
                }
                else
                {
                    MessageBoxEx.Show("当前不存在还款信息，无法保存！");
                }
            }
        }

        /// <summary>
        /// On success, the approved flag is set locally on the loaded settlement (when the sheet
        /// numbers match) and on the passed master. The save and Check guards then see it without a
        /// reload.
        /// </summary>
        private void Approve(BookkeepingParam param)
        {
            BizResult result = bizBookkeeping.Approve(param);
            if (result.bResult)
            {
                if ((bookkeeping?.master != null) && (bookkeeping.master.sheet_no == param.sheet_no))
                {
                    bookkeeping.master.approve_flag = "1";
                }
                if (param.master != null)
                {
                    param.master.approve_flag = "1";
                }
                MessageBoxEx.Show("审核成功！");
            }
            else
            {
                MessageBoxEx.Show("审核失败！" + result.errMsg);
            }
        }

        private void butApprove_Click(object sender, EventArgs e)
        {
            btnSave_Click("butApprove", null);
        }

        /// <summary>
        /// Toggles the on-screen keyboard for the memo box. If the keyboard form is already open it
        /// is closed; otherwise it is shown. The UI thread first sleeps 300 ms.
        /// </summary>
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (!FrmKeyBorad())
            {
                ShowKeyBorard.ShowKeyborad(this, txtMemo, 0, 8);
            }
        }

        /// <summary>
        /// Also wired to the ValueChanged events of dtStart and dtEnd, so changing the company or
        /// either date reloads that company's outstanding records for the range. In update mode it
        /// does nothing, which keeps the loaded settlement's lines in place.
        /// </summary>
        private void cmbCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!IsUpdate)
                {
                    string cmpyNo = Utils.ToStringEx(cmbCompany.SelectedValue);
                    if (string.IsNullOrEmpty(cmpyNo))
                    {
                        // No company selected: the grid is emptied and the due total goes to 0.
                        dgvBand(null);
                    }
                    else
                    {
                        BookkeepingParam param = new BookkeepingParam
                        {
                            softid = SysParam.softId,
                            cmpy_no = cmpyNo,
                            begin_date = dtStart.Value,
                            end_date = dtEnd.Value
                        };
                        PageQueryResult<pos_cmpy_flow> cmpyList = bizBookkeeping.GetCmpyList(param);
                        if (cmpyList.bResult)
                        {
                            dgvBand(cmpyList.LstResult);
                        }
                        else
                        {
                            MessageBoxEx.Show("获取数据失败：" + cmpyList.errMsg);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBoxEx.Show("获取数据出错：" + exception.Message);
                MILELOR.Utility.Log.WriteLog(this.GetType(), "获取数据出错：" + exception.Message);
            }
        }

        /// <summary>
        /// Guard shared by edit, delete and approve. A null master means there was no selection, or
        /// the selected number was not in the last query result.
        /// </summary>
        private bool Check(rp_cmpyacc_tot_master master)
        {
            if (master == null)
            {
                MessageBoxEx.Show("数据异常,请尝试刷新数据!");
                return false;
            }
            if (master.approve_flag == "1")
            {
                MessageBoxEx.Show(this, "单据已经审核！");
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the entry grid with fresh outstanding records. Cells follow the column order
        /// sheet_no, oper_date, cmpy_man, oper_id, sheet_amt, pay_amt, and each repayment starts at
        /// 0. lblAmt gets the sum of the amounts, e.g. 120.50 and 79.50 give 200.00.
        /// </summary>
        private void dgvBand(List<pos_cmpy_flow> flows)
        {
            decimal num = 0M;
            this.dgvCmpyList.Rows.Clear();
            this.lblAmt.Text = Utils.ToStringEx(num);
            if ((flows != null) && (flows.Count > 0))
            {
                foreach (pos_cmpy_flow flow in flows)
                {
                    num += flow.sheet_amt;
                    this.dgvCmpyList.Rows.Add(new object[] { flow.sheet_no, flow.oper_date, flow.cmpy_man, flow.oper_id, flow.sheet_amt, 0 });
                }
                this.lblAmt.Text = Utils.ToStringEx(num);
            }
        }

        /// <summary>
        /// Redraws the grid from a loaded settlement. The first column gets each detail's
        /// voucher_no, which GetDetails reads back from that column. Every row shows the master's
        /// oper_date and oper_id. Both the due total and the repayment total are rebuilt.
        /// </summary>
        private void dgvBand()
        {
            decimal num = 0M;
            decimal num2 = 0M;
            this.dgvCmpyList.Rows.Clear();
            this.lblAmt.Text = Utils.ToStringEx(num);
            this.lblRepaymentAmt.Text = Utils.ToStringEx(num2);
            if ((((this.bookkeeping != null) && (this.bookkeeping.master != null)) && (this.bookkeeping.details != null)) && (this.bookkeeping.details.Count > 0))
            {
                foreach (rp_cmpyacc_tot_detail detail in this.bookkeeping.details)
                {
                    num += detail.sheet_amt;
                    num2 += detail.pay_amt;
                    this.dgvCmpyList.Rows.Add(new object[] { detail.voucher_no, this.bookkeeping.master.oper_date, detail.cmpy_man, this.bookkeeping.master.oper_id, detail.sheet_amt, detail.pay_amt });
                }
                this.lblAmt.Text = Utils.ToStringEx(num);
                this.lblRepaymentAmt.Text = Utils.ToStringEx(num2);
            }
        }

        /// <summary>
        /// Double-clicking a data row opens the business form for the charge number in its first
        /// column as a modal dialog. Header clicks have index -1 and are ignored.
        /// </summary>
        private void dgvCmpyList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.dgvCmpyList.EndEdit();
            if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
            {
                string idSheet = Utils.ToStringEx(this.dgvCmpyList.Rows[e.RowIndex].Cells["sheet_no"].Value);
                if (!string.IsNullOrEmpty(idSheet))
                {
                    FrmSalesBusiness business = new FrmSalesBusiness();
                    business.sheet_no= idSheet;
                    business.ShowDialog();
                    business.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs after any cell edit.
        /// </summary>
        private void dgvCmpyList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.dgvCmpyList.EndEdit();
                // Column 5 is pay_amt. A typed repayment above the row's due amount is cut down to
                // it: with sheet_amt 80 and 100 typed, a message shows and the cell becomes 80.
                if (e.ColumnIndex == 5)
                {
                    decimal num = Utils.ToDecimal(Utils.ToStringAmtEx(this.dgvCmpyList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                    if (num > Utils.ToDecimal(this.dgvCmpyList.Rows[e.RowIndex].Cells["sheet_amt"].Value))
                    {
                        MessageBoxEx.Show("还款金额超过待还金额！");
                        num = Utils.ToDecimal(this.dgvCmpyList.Rows[e.RowIndex].Cells["sheet_amt"].Value);
                    }
                    this.dgvCmpyList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = num;
                }
            }
            catch (Exception exception)
            {
                // If parsing or writing fails, the edited cell is reset to 0.
                this.dgvCmpyList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                MessageBoxEx.Show("数据编辑出错：" + exception.Message);
                MILELOR.Utility.Log.WriteLog(this.GetType(), "数据编辑出错：" + exception.Message);
            }
            finally
            {
                // Always recomputes the repayment total from every row, so lblRepaymentAmt matches
                // what btnSave_Click will read.
                decimal num2 = 0M;
                for (int i = 0; i < this.dgvCmpyList.Rows.Count; i++)
                {
                    num2 += Utils.ToDecimal(this.dgvCmpyList.Rows[i].Cells["pay_amt"].Value);
                }
                this.lblRepaymentAmt.Text = Utils.ToStringAmtEx(num2);
            }
        }

        /// <summary>
        /// Shows the detail lines of the selected settlement by matching sheet_no in the last query
        /// result. It also fires while OrderBand clears and refills the master grid.
        /// </summary>
        private void dgvSettleMaster_SelectionChanged(object sender, EventArgs e)
        {
            this.dgvSettleDetail.Rows.Clear();
            if (((this.order != null) && (this.order.details != null)) && (this.order.details.Count > 0))
            {
                if (this.dgvSettleMaster.SelectedRows.Count > 0)
                {
                    string str = Utils.ToStringEx(this.dgvSettleMaster.SelectedRows[0].Cells["sheet_noSettle"].Value);
                    List<rp_cmpyacc_tot_detail> list = (from x in this.order.details
                                                        where x.sheet_no == str
                                                        select x).ToList<rp_cmpyacc_tot_detail>();
                    if ((list != null) && (list.Count > 0))
                    {
                        foreach (rp_cmpyacc_tot_detail detail in list)
                        {
                            this.dgvSettleDetail.Rows.Add(new object[] { detail.sheet_no, detail.voucher_no, detail.sheet_amt, detail.pay_amt, detail.cmpy_man });
                        }
                    }
                }
            }
        }

        private void FrmRepaymentSettlement_Load(object sender, EventArgs e)
        {
            // Payment methods and companies load on a background task, which marshals its control
            // updates through Invoke. Setting the date pickers here fires the reload handler; with
            // no company selected yet, that only clears the grid.
            new Task(() => this.InitControlDate()).Start();
            this.dtStart.Value = DateTime.Now.AddDays(-31.0);
            this.dtEnd.Value = DateTime.Now;
            this.DateTimeEnd.Value = DateTime.Now;
            this.DateTimeStart.Value = DateTime.Now.AddDays(-31.0);
            this.tabControl.SizeMode = TabSizeMode.Fixed;
            // A fixed 17-pixel tab height with flat buttons; tab pages are switched from code.
            this.tabControl.ItemSize = new Size(0, 0x11);
            this.tabControl.Appearance = TabAppearance.FlatButtons;
            this.cmbStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds one detail per grid row, with flow_id numbered from 1 in row order. In new mode
        /// sheet_no is empty until btnSave_Click fills in the number returned by Insert. voucher_no
        /// is read from the grid's sheet_no column, which holds the charge number.
        /// </summary>
        private List<rp_cmpyacc_tot_detail> GetDetails()
        {
            List<rp_cmpyacc_tot_detail> list = new List<rp_cmpyacc_tot_detail>();
            for (int i = 0; i < this.dgvCmpyList.Rows.Count; i++)
            {
                rp_cmpyacc_tot_detail item = new rp_cmpyacc_tot_detail
                {
                    softid = SysParam.softId,
                    sheet_no = (this.bookkeeping != null) ? this.bookkeeping.master.sheet_no : "",
                    voucher_no = Utils.ToStringEx(this.dgvCmpyList.Rows[i].Cells["sheet_no"].Value),
                    flow_id = i + 1,
                    sheet_amt = Utils.ToDecimal(this.dgvCmpyList.Rows[i].Cells["sheet_amt"].Value),
                    pay_amt = Utils.ToDecimal(this.dgvCmpyList.Rows[i].Cells["pay_amt"].Value),
                    cmpy_man = Utils.ToStringEx(this.dgvCmpyList.Rows[i].Cells["cmpy_man"].Value)
                };
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Returns the master from the last query whose settlement number is in the selected row,
        /// or null if there is no selection or no match.
        /// </summary>
        private rp_cmpyacc_tot_master GetSelectMaster()
        {
            if (this.dgvSettleMaster.SelectedRows.Count <= 0)
            {
                MessageBoxEx.Show("请先选中一条数据！");
                return null;
            }
            string sheet_no = Utils.ToStringEx(this.dgvSettleMaster.SelectedRows[0].Cells["sheet_noSettle"].Value);
            return (this.order.masters.Find(x => x.sheet_no == sheet_no));
        }

        /// <summary>
        /// Runs off the UI thread. Any exception, including a non-numeric pay_way in the conversion
        /// below, ends in the catch. The loading label is hidden in every case.
        /// </summary>
        private void InitControlDate()
        {
            try
            {
                bi_payinfoParam param = new bi_payinfoParam
                {
                    softid = SysParam.softId,
                    is_All = true
                };
                PageQueryResult<bi_payinfoParam> payInfoValue = BizPay.GetPayInfoValue(param);
                if (((payInfoValue != null) && (payInfoValue.LstResult != null)) && (payInfoValue.LstResult.Count > 0))
                {
                    this.LstBind = payInfoValue.LstResult;
                    // Keeps only codes up to 106 and drops 102, e.g. 101, 102, 103 and 107 leave
                    // 101 and 103.
                    this.LstBind.RemoveAll(x => Convert.ToInt32(x.pay_way) > 106);
                    this.LstBind.RemoveAll(x => x.pay_way == "102");
                }
                this.cmbPayWay.Invoke(new ThreadStart(() =>
                {
                    this.cmbPayWay.DisplayMember = "pay_name";
                    this.cmbPayWay.ValueMember = "pay_way";
                    this.cmbPayWay.DataSource = this.LstBind;
                }));

                PageQueryResult<bi_cmpy_master> queryResult = bizCmpy.GetCmpyMaster(SysParam.softId, string.Empty);
                if ((queryResult != null) && (queryResult.LstResult != null))
                {
                    // Companies without detail lists get empty ones, so nothing later finds a null
                    // list.
                    foreach (bi_cmpy_master master in
                        from p in queryResult.LstResult
                        where p.details == null
                        select p)
                    {
                        master.details = new List<bi_cmpy_detail>();
                    }
                }
                this.cmbCompany.Invoke(new ThreadStart(() =>
                {
                    this.cmbCompany.DisplayMember = "cmpy_name";
                    this.cmbCompany.ValueMember = "cmpy_no";
                    this.cmbCompany.DataSource = queryResult.LstResult;
                    // Binding a data source selects an item and raises the company handler. This
                    // assignment follows that binding.
                    this.cmbCompany.SelectedValue = -1;
                }));
            }
            catch (Exception exception)
            {
                MessageBoxEx.Show("初始化异常，请尝试重新打开此功能！错误：" + exception.Message);
                MILELOR.Utility.Log.WriteLog(this.GetType(), "初始化异常，请尝试重新打开此功能！错误：" + exception.Message);
            }
            finally
            {
                this.lblmsg.Invoke(new ThreadStart(() => this.lblmsg.Visible = false));
            }
        }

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panTop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblmsg = new System.Windows.Forms.Label();
            this.pnlCheckSettle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butPrint = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnDelSettle = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnAddSettle = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnCheck = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnEdit = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlAddSettle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butApprove = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnAdd = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnSave = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnView = new MILELOR.Food.ControlEx.ButtonForImage();
            this.PanFill = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvCmpyList = new System.Windows.Forms.DataGridView();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmpy_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbCompany = new System.Windows.Forms.ComboBox();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label14 = new System.Windows.Forms.Label();
            this.txtMemo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.dtStart = new System.Windows.Forms.DateTimePicker();
            this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblRepaymentAmt = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.dtEnd = new System.Windows.Forms.DateTimePicker();
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblAmt = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.cmbPayWay = new System.Windows.Forms.ComboBox();
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvSettleMaster = new System.Windows.Forms.DataGridView();
            this.sheet_noSettle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amtsettle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.free_amtsettle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_datesettle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.approve_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.DateTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.DateTimeStart = new System.Windows.Forms.DateTimePicker();
            this.btnQuerySettle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtQuerySheetNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.dgvSettleDetail = new System.Windows.Forms.DataGridView();
            this.stettlesheet_nodetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.voucher_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.debt_amtDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Settlepay_amtDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            this.panTop.SuspendLayout();
            this.pnlCheckSettle.SuspendLayout();
            this.pnlAddSettle.SuspendLayout();
            this.PanFill.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCmpyList)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettleMaster)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuerySettle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(984, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(202, 25);
            this.lblTitle.Text = "挂账公司还款结算管理";
            // 
            // panTop
            // 
            this.panTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panTop.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panTop.Controls.Add(this.lblmsg);
            this.panTop.Controls.Add(this.pnlCheckSettle);
            this.panTop.Controls.Add(this.pnlAddSettle);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(2, 49);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(1020, 80);
            this.panTop.TabIndex = 1;
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.lblmsg.ForeColor = System.Drawing.Color.Red;
            this.lblmsg.Location = new System.Drawing.Point(763, 33);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(250, 21);
            this.lblmsg.TabIndex = 13;
            this.lblmsg.Text = "初始化数据中，请稍后使用功能....";
            // 
            // pnlCheckSettle
            // 
            this.pnlCheckSettle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCheckSettle.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCheckSettle.Controls.Add(this.butPrint);
            this.pnlCheckSettle.Controls.Add(this.btnDelSettle);
            this.pnlCheckSettle.Controls.Add(this.btnAddSettle);
            this.pnlCheckSettle.Controls.Add(this.btnCheck);
            this.pnlCheckSettle.Controls.Add(this.btnEdit);
            this.pnlCheckSettle.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCheckSettle.Location = new System.Drawing.Point(393, 0);
            this.pnlCheckSettle.Name = "pnlCheckSettle";
            this.pnlCheckSettle.Size = new System.Drawing.Size(516, 80);
            this.pnlCheckSettle.TabIndex = 12;
            this.pnlCheckSettle.Visible = false;
            // 
            // butPrint
            // 
            this.butPrint.BackColor = System.Drawing.Color.White;
            this.butPrint.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.dayin;
            this.butPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.butPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPrint.ButtonText = "打印";
            this.butPrint.CornerRadius = 8;
            this.butPrint.FontColor = System.Drawing.Color.Black;
            this.butPrint.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.butPrint.Grp = 1;
            this.butPrint.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butPrint.Location = new System.Drawing.Point(384, 5);
            this.butPrint.LostColor = System.Drawing.Color.White;
            this.butPrint.Name = "butPrint";
            this.butPrint.Size = new System.Drawing.Size(86, 69);
            this.butPrint.TabIndex = 9;
            this.butPrint.Tag = "";
            this.butPrint.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPrint.Visible = false;
            // 
            // btnDelSettle
            // 
            this.btnDelSettle.BackColor = System.Drawing.Color.White;
            this.btnDelSettle.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.删除;
            this.btnDelSettle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnDelSettle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDelSettle.ButtonText = "删除";
            this.btnDelSettle.CornerRadius = 8;
            this.btnDelSettle.FontColor = System.Drawing.Color.Black;
            this.btnDelSettle.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnDelSettle.Grp = 1;
            this.btnDelSettle.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnDelSettle.Location = new System.Drawing.Point(206, 6);
            this.btnDelSettle.LostColor = System.Drawing.Color.White;
            this.btnDelSettle.Name = "btnDelSettle";
            this.btnDelSettle.Size = new System.Drawing.Size(86, 69);
            this.btnDelSettle.TabIndex = 8;
            this.btnDelSettle.Tag = "";
            this.btnDelSettle.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelSettle.Click += new System.EventHandler(this.btnDelSettle_Click);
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
            this.btnAddSettle.Location = new System.Drawing.Point(23, 6);
            this.btnAddSettle.LostColor = System.Drawing.Color.White;
            this.btnAddSettle.Name = "btnAddSettle";
            this.btnAddSettle.Size = new System.Drawing.Size(86, 69);
            this.btnAddSettle.TabIndex = 7;
            this.btnAddSettle.Tag = "";
            this.btnAddSettle.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddSettle.Click += new System.EventHandler(this.btnAddSettle_Click);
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
            this.btnCheck.Location = new System.Drawing.Point(295, 6);
            this.btnCheck.LostColor = System.Drawing.Color.White;
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(86, 69);
            this.btnCheck.TabIndex = 4;
            this.btnCheck.Tag = "";
            this.btnCheck.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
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
            this.btnEdit.Location = new System.Drawing.Point(117, 6);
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
            this.pnlAddSettle.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAddSettle.Controls.Add(this.butApprove);
            this.pnlAddSettle.Controls.Add(this.btnAdd);
            this.pnlAddSettle.Controls.Add(this.btnSave);
            this.pnlAddSettle.Controls.Add(this.btnView);
            this.pnlAddSettle.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlAddSettle.Location = new System.Drawing.Point(0, 0);
            this.pnlAddSettle.Name = "pnlAddSettle";
            this.pnlAddSettle.Size = new System.Drawing.Size(393, 80);
            this.pnlAddSettle.TabIndex = 11;
            // 
            // butApprove
            // 
            this.butApprove.BackColor = System.Drawing.Color.White;
            this.butApprove.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.审核;
            this.butApprove.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.butApprove.BorderType = System.Windows.Forms.DockStyle.None;
            this.butApprove.ButtonText = "审核";
            this.butApprove.CornerRadius = 8;
            this.butApprove.FontColor = System.Drawing.Color.Black;
            this.butApprove.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.butApprove.Grp = 1;
            this.butApprove.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butApprove.Location = new System.Drawing.Point(206, 6);
            this.butApprove.LostColor = System.Drawing.Color.White;
            this.butApprove.Name = "butApprove";
            this.butApprove.Size = new System.Drawing.Size(86, 69);
            this.butApprove.TabIndex = 9;
            this.butApprove.Tag = "";
            this.butApprove.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butApprove.Click += new System.EventHandler(this.butApprove_Click);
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
            this.btnAdd.Location = new System.Drawing.Point(23, 6);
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
            this.btnSave.Location = new System.Drawing.Point(117, 6);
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
            this.btnView.Location = new System.Drawing.Point(295, 6);
            this.btnView.LostColor = System.Drawing.Color.White;
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(86, 69);
            this.btnView.TabIndex = 7;
            this.btnView.Tag = "";
            this.btnView.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // PanFill
            // 
            this.PanFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.PanFill.BorderType = System.Windows.Forms.DockStyle.None;
            this.PanFill.Controls.Add(this.tabControl);
            this.PanFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanFill.Location = new System.Drawing.Point(2, 129);
            this.PanFill.Name = "PanFill";
            this.PanFill.Size = new System.Drawing.Size(1020, 637);
            this.PanFill.TabIndex = 2;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1020, 637);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvCmpyList);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 30);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1012, 603);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "公司还款";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvCmpyList
            // 
            this.dgvCmpyList.AllowUserToAddRows = false;
            this.dgvCmpyList.AllowUserToDeleteRows = false;
            this.dgvCmpyList.AllowUserToResizeColumns = false;
            this.dgvCmpyList.AllowUserToResizeRows = false;
            this.dgvCmpyList.BackgroundColor = System.Drawing.Color.White;
            this.dgvCmpyList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCmpyList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvCmpyList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCmpyList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCmpyList.ColumnHeadersHeight = 36;
            this.dgvCmpyList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCmpyList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sheet_no,
            this.oper_date,
            this.cmpy_man,
            this.oper_id,
            this.sheet_amt,
            this.pay_amt});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCmpyList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCmpyList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCmpyList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCmpyList.EnableHeadersVisualStyles = false;
            this.dgvCmpyList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvCmpyList.Location = new System.Drawing.Point(3, 157);
            this.dgvCmpyList.MultiSelect = false;
            this.dgvCmpyList.Name = "dgvCmpyList";
            this.dgvCmpyList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvCmpyList.RowHeadersVisible = false;
            this.dgvCmpyList.RowTemplate.Height = 52;
            this.dgvCmpyList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCmpyList.Size = new System.Drawing.Size(1006, 443);
            this.dgvCmpyList.TabIndex = 222;
            this.dgvCmpyList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCmpyList_CellDoubleClick);
            this.dgvCmpyList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCmpyList_CellEndEdit);
            // 
            // sheet_no
            // 
            this.sheet_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sheet_no.DataPropertyName = "sheet_no";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.sheet_no.DefaultCellStyle = dataGridViewCellStyle3;
            this.sheet_no.HeaderText = "业务单号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sheet_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // oper_date
            // 
            this.oper_date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.oper_date.DataPropertyName = "oper_date";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.NullValue = null;
            this.oper_date.DefaultCellStyle = dataGridViewCellStyle4;
            this.oper_date.HeaderText = "挂账日期";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            this.oper_date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.oper_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cmpy_man
            // 
            this.cmpy_man.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cmpy_man.DefaultCellStyle = dataGridViewCellStyle5;
            this.cmpy_man.HeaderText = "挂账人";
            this.cmpy_man.Name = "cmpy_man";
            this.cmpy_man.ReadOnly = true;
            this.cmpy_man.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cmpy_man.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // oper_id
            // 
            this.oper_id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.oper_id.DefaultCellStyle = dataGridViewCellStyle6;
            this.oper_id.HeaderText = "操作员";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            this.oper_id.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.oper_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sheet_amt
            // 
            this.sheet_amt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sheet_amt.DataPropertyName = "sheet_amt";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "f";
            dataGridViewCellStyle7.NullValue = null;
            this.sheet_amt.DefaultCellStyle = dataGridViewCellStyle7;
            this.sheet_amt.FillWeight = 80F;
            this.sheet_amt.HeaderText = "待还金额";
            this.sheet_amt.Name = "sheet_amt";
            this.sheet_amt.ReadOnly = true;
            this.sheet_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pay_amt
            // 
            this.pay_amt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.pay_amt.DataPropertyName = "pay_amt";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pay_amt.DefaultCellStyle = dataGridViewCellStyle8;
            this.pay_amt.HeaderText = "本次还款金额";
            this.pay_amt.Name = "pay_amt";
            this.pay_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbCompany);
            this.panel1.Controls.Add(this.labelEx1);
            this.panel1.Controls.Add(this.buttonForImage2);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.txtMemo);
            this.panel1.Controls.Add(this.dtStart);
            this.panel1.Controls.Add(this.labelEx7);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblRepaymentAmt);
            this.panel1.Controls.Add(this.dtEnd);
            this.panel1.Controls.Add(this.labelEx6);
            this.panel1.Controls.Add(this.labelEx2);
            this.panel1.Controls.Add(this.lblAmt);
            this.panel1.Controls.Add(this.cmbPayWay);
            this.panel1.Controls.Add(this.labelEx4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1006, 154);
            this.panel1.TabIndex = 223;
            // 
            // cmbCompany
            // 
            this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompany.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cmbCompany.ForeColor = System.Drawing.Color.Black;
            this.cmbCompany.FormattingEnabled = true;
            this.cmbCompany.Location = new System.Drawing.Point(110, 2);
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Size = new System.Drawing.Size(190, 33);
            this.cmbCompany.TabIndex = 194;
            this.cmbCompany.SelectedIndexChanged += new System.EventHandler(this.cmbCompany_SelectedIndexChanged);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Location = new System.Drawing.Point(12, 8);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(90, 21);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "挂账公司：";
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
            this.buttonForImage2.Location = new System.Drawing.Point(911, 107);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(46, 39);
            this.buttonForImage2.TabIndex = 221;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label14.Location = new System.Drawing.Point(336, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(122, 21);
            this.label14.TabIndex = 207;
            this.label14.Text = "结算开始日期：";
            // 
            // txtMemo
            // 
            this.txtMemo.EnterToTab = false;
            this.txtMemo.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.txtMemo.Location = new System.Drawing.Point(110, 113);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(792, 32);
            this.txtMemo.TabIndex = 220;
            // 
            // dtStart
            // 
            this.dtStart.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.dtStart.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.dtStart.Location = new System.Drawing.Point(464, 3);
            this.dtStart.Name = "dtStart";
            this.dtStart.Size = new System.Drawing.Size(163, 32);
            this.dtStart.TabIndex = 208;
            this.dtStart.ValueChanged += new System.EventHandler(this.cmbCompany_SelectedIndexChanged);
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.Location = new System.Drawing.Point(44, 125);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(58, 21);
            this.labelEx7.TabIndex = 219;
            this.labelEx7.Text = "备注：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label1.Location = new System.Drawing.Point(658, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 21);
            this.label1.TabIndex = 209;
            this.label1.Text = "结算结束日期：";
            // 
            // lblRepaymentAmt
            // 
            this.lblRepaymentAmt.AutoSize = true;
            this.lblRepaymentAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblRepaymentAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblRepaymentAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblRepaymentAmt.ForeColor = System.Drawing.Color.Red;
            this.lblRepaymentAmt.Location = new System.Drawing.Point(790, 69);
            this.lblRepaymentAmt.Name = "lblRepaymentAmt";
            this.lblRepaymentAmt.Size = new System.Drawing.Size(19, 21);
            this.lblRepaymentAmt.TabIndex = 218;
            this.lblRepaymentAmt.Text = "0";
            // 
            // dtEnd
            // 
            this.dtEnd.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.dtEnd.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.dtEnd.Location = new System.Drawing.Point(794, 2);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size(163, 32);
            this.dtEnd.TabIndex = 210;
            this.dtEnd.ValueChanged += new System.EventHandler(this.cmbCompany_SelectedIndexChanged);
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Location = new System.Drawing.Point(673, 69);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(106, 21);
            this.labelEx6.TabIndex = 217;
            this.labelEx6.Text = "还款总金额：";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Location = new System.Drawing.Point(12, 69);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(90, 21);
            this.labelEx2.TabIndex = 211;
            this.labelEx2.Text = "付款方式：";
            // 
            // lblAmt
            // 
            this.lblAmt.AutoSize = true;
            this.lblAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAmt.ForeColor = System.Drawing.Color.Red;
            this.lblAmt.Location = new System.Drawing.Point(464, 63);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new System.Drawing.Size(19, 21);
            this.lblAmt.TabIndex = 216;
            this.lblAmt.Text = "0";
            // 
            // cmbPayWay
            // 
            this.cmbPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayWay.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cmbPayWay.ForeColor = System.Drawing.Color.Black;
            this.cmbPayWay.FormattingEnabled = true;
            this.cmbPayWay.Location = new System.Drawing.Point(110, 63);
            this.cmbPayWay.Name = "cmbPayWay";
            this.cmbPayWay.Size = new System.Drawing.Size(190, 33);
            this.cmbPayWay.TabIndex = 212;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Location = new System.Drawing.Point(352, 63);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(106, 21);
            this.labelEx4.TabIndex = 215;
            this.labelEx4.Text = "应还总金额：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvSettleMaster);
            this.tabPage2.Controls.Add(this.panelEx4);
            this.tabPage2.Controls.Add(this.dgvSettleDetail);
            this.tabPage2.Location = new System.Drawing.Point(4, 30);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1012, 603);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "还款列表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvSettleMaster
            // 
            this.dgvSettleMaster.AllowUserToAddRows = false;
            this.dgvSettleMaster.AllowUserToDeleteRows = false;
            this.dgvSettleMaster.AllowUserToResizeColumns = false;
            this.dgvSettleMaster.AllowUserToResizeRows = false;
            this.dgvSettleMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvSettleMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSettleMaster.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSettleMaster.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSettleMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvSettleMaster.ColumnHeadersHeight = 36;
            this.dgvSettleMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSettleMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sheet_noSettle,
            this.Column1,
            this.Column3,
            this.pay_name,
            this.pay_amtsettle,
            this.free_amtsettle,
            this.Column5,
            this.Column6,
            this.oper_name,
            this.oper_datesettle,
            this.approve_date,
            this.m_memo});
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSettleMaster.DefaultCellStyle = dataGridViewCellStyle10;
            this.dgvSettleMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSettleMaster.EnableHeadersVisualStyles = false;
            this.dgvSettleMaster.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvSettleMaster.Location = new System.Drawing.Point(3, 43);
            this.dgvSettleMaster.MultiSelect = false;
            this.dgvSettleMaster.Name = "dgvSettleMaster";
            this.dgvSettleMaster.ReadOnly = true;
            this.dgvSettleMaster.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvSettleMaster.RowHeadersVisible = false;
            this.dgvSettleMaster.RowTemplate.Height = 52;
            this.dgvSettleMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSettleMaster.Size = new System.Drawing.Size(1006, 276);
            this.dgvSettleMaster.TabIndex = 10;
            this.dgvSettleMaster.SelectionChanged += new System.EventHandler(this.dgvSettleMaster_SelectionChanged);
            // 
            // sheet_noSettle
            // 
            this.sheet_noSettle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.sheet_noSettle.DataPropertyName = "sheet_no";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.sheet_noSettle.DefaultCellStyle = dataGridViewCellStyle11;
            this.sheet_noSettle.Frozen = true;
            this.sheet_noSettle.HeaderText = "单号";
            this.sheet_noSettle.Name = "sheet_noSettle";
            this.sheet_noSettle.ReadOnly = true;
            this.sheet_noSettle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sheet_noSettle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sheet_noSettle.Width = 46;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "挂账公司名称";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 110;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle13;
            this.Column3.HeaderText = "做单机构名称";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 110;
            // 
            // pay_name
            // 
            this.pay_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.pay_name.DataPropertyName = "pay_name";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.pay_name.DefaultCellStyle = dataGridViewCellStyle14;
            this.pay_name.HeaderText = "付款方式";
            this.pay_name.Name = "pay_name";
            this.pay_name.ReadOnly = true;
            this.pay_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pay_name.Width = 78;
            // 
            // pay_amtsettle
            // 
            this.pay_amtsettle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.pay_amtsettle.DataPropertyName = "pay_amt";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pay_amtsettle.DefaultCellStyle = dataGridViewCellStyle15;
            this.pay_amtsettle.FillWeight = 120F;
            this.pay_amtsettle.HeaderText = "应付总金额";
            this.pay_amtsettle.Name = "pay_amtsettle";
            this.pay_amtsettle.ReadOnly = true;
            this.pay_amtsettle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pay_amtsettle.Width = 94;
            // 
            // free_amtsettle
            // 
            this.free_amtsettle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.free_amtsettle.DataPropertyName = "free_amt";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.free_amtsettle.DefaultCellStyle = dataGridViewCellStyle16;
            this.free_amtsettle.HeaderText = "实付金额";
            this.free_amtsettle.Name = "free_amtsettle";
            this.free_amtsettle.ReadOnly = true;
            this.free_amtsettle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.free_amtsettle.Width = 78;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle17;
            this.Column5.HeaderText = "结算开始日期";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 110;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle18;
            this.Column6.HeaderText = "结算结束日期";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 110;
            // 
            // oper_name
            // 
            this.oper_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.oper_name.DataPropertyName = "oper_name";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.oper_name.DefaultCellStyle = dataGridViewCellStyle19;
            this.oper_name.HeaderText = "操作人";
            this.oper_name.Name = "oper_name";
            this.oper_name.ReadOnly = true;
            this.oper_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.oper_name.Width = 62;
            // 
            // oper_datesettle
            // 
            this.oper_datesettle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.oper_datesettle.DataPropertyName = "oper_date";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.oper_datesettle.DefaultCellStyle = dataGridViewCellStyle20;
            this.oper_datesettle.HeaderText = "操作时间";
            this.oper_datesettle.Name = "oper_datesettle";
            this.oper_datesettle.ReadOnly = true;
            this.oper_datesettle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.oper_datesettle.Width = 78;
            // 
            // approve_date
            // 
            this.approve_date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.approve_date.DataPropertyName = "approve_date";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.approve_date.DefaultCellStyle = dataGridViewCellStyle21;
            this.approve_date.HeaderText = "审核日期";
            this.approve_date.Name = "approve_date";
            this.approve_date.ReadOnly = true;
            this.approve_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.approve_date.Width = 78;
            // 
            // m_memo
            // 
            this.m_memo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.m_memo.DataPropertyName = "m_memo";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.m_memo.DefaultCellStyle = dataGridViewCellStyle22;
            this.m_memo.HeaderText = "备注";
            this.m_memo.Name = "m_memo";
            this.m_memo.ReadOnly = true;
            this.m_memo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.m_memo.Width = 46;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.cmbStatus);
            this.panelEx4.Controls.Add(this.DateTimeEnd);
            this.panelEx4.Controls.Add(this.DateTimeStart);
            this.panelEx4.Controls.Add(this.btnQuerySettle);
            this.panelEx4.Controls.Add(this.label11);
            this.panelEx4.Controls.Add(this.label10);
            this.panelEx4.Controls.Add(this.label2);
            this.panelEx4.Controls.Add(this.txtQuerySheetNo);
            this.panelEx4.Controls.Add(this.label9);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.panelEx4.Location = new System.Drawing.Point(3, 3);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(1006, 40);
            this.panelEx4.TabIndex = 9;
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Items.AddRange(new object[] {
            "全部",
            "已审核",
            "未审核"});
            this.cmbStatus.Location = new System.Drawing.Point(750, 4);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(89, 29);
            this.cmbStatus.TabIndex = 207;
            // 
            // DateTimeEnd
            // 
            this.DateTimeEnd.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.DateTimeEnd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.DateTimeEnd.Location = new System.Drawing.Point(294, 4);
            this.DateTimeEnd.Name = "DateTimeEnd";
            this.DateTimeEnd.Size = new System.Drawing.Size(163, 29);
            this.DateTimeEnd.TabIndex = 206;
            // 
            // DateTimeStart
            // 
            this.DateTimeStart.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.DateTimeStart.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.DateTimeStart.Location = new System.Drawing.Point(99, 4);
            this.DateTimeStart.Name = "DateTimeStart";
            this.DateTimeStart.Size = new System.Drawing.Size(158, 29);
            this.DateTimeStart.TabIndex = 205;
            // 
            // btnQuerySettle
            // 
            this.btnQuerySettle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQuerySettle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuerySettle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style2;
            this.btnQuerySettle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnQuerySettle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnQuerySettle.ButtonText = "查 询";
            this.btnQuerySettle.buttonValue = null;
            this.btnQuerySettle.CornerRadius = 8;
            this.btnQuerySettle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuerySettle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuerySettle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnQuerySettle.Grp = 2;
            this.btnQuerySettle.Location = new System.Drawing.Point(864, 2);
            this.btnQuerySettle.Name = "btnQuerySettle";
            this.btnQuerySettle.Size = new System.Drawing.Size(74, 35);
            this.btnQuerySettle.TabIndex = 186;
            this.btnQuerySettle.TabStop = false;
            this.btnQuerySettle.Text = "落单";
            this.btnQuerySettle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuerySettle.UseVisualStyleBackColor = false;
            this.btnQuerySettle.Click += new System.EventHandler(this.btnQuerySettle_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label11.Location = new System.Drawing.Point(696, 8);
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
            this.label10.Location = new System.Drawing.Point(8, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 21);
            this.label10.TabIndex = 183;
            this.label10.Text = "查询时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label2.Location = new System.Drawing.Point(264, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 21);
            this.label2.TabIndex = 179;
            this.label2.Text = "至";
            // 
            // txtQuerySheetNo
            // 
            this.txtQuerySheetNo.EnterToTab = false;
            this.txtQuerySheetNo.Location = new System.Drawing.Point(559, 4);
            this.txtQuerySheetNo.Name = "txtQuerySheetNo";
            this.txtQuerySheetNo.Size = new System.Drawing.Size(131, 29);
            this.txtQuerySheetNo.TabIndex = 178;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label9.Location = new System.Drawing.Point(463, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 21);
            this.label9.TabIndex = 177;
            this.label9.Text = "结算单号：";
            // 
            // dgvSettleDetail
            // 
            this.dgvSettleDetail.AllowUserToAddRows = false;
            this.dgvSettleDetail.AllowUserToDeleteRows = false;
            this.dgvSettleDetail.AllowUserToResizeColumns = false;
            this.dgvSettleDetail.AllowUserToResizeRows = false;
            this.dgvSettleDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvSettleDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSettleDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSettleDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle23.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSettleDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.dgvSettleDetail.ColumnHeadersHeight = 36;
            this.dgvSettleDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSettleDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.stettlesheet_nodetail,
            this.voucher_no,
            this.debt_amtDetail,
            this.Settlepay_amtDetail,
            this.Column2});
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSettleDetail.DefaultCellStyle = dataGridViewCellStyle24;
            this.dgvSettleDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvSettleDetail.EnableHeadersVisualStyles = false;
            this.dgvSettleDetail.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvSettleDetail.Location = new System.Drawing.Point(3, 319);
            this.dgvSettleDetail.MultiSelect = false;
            this.dgvSettleDetail.Name = "dgvSettleDetail";
            this.dgvSettleDetail.ReadOnly = true;
            this.dgvSettleDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvSettleDetail.RowHeadersVisible = false;
            this.dgvSettleDetail.RowTemplate.Height = 52;
            this.dgvSettleDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSettleDetail.Size = new System.Drawing.Size(1006, 281);
            this.dgvSettleDetail.TabIndex = 11;
            // 
            // stettlesheet_nodetail
            // 
            this.stettlesheet_nodetail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.stettlesheet_nodetail.DataPropertyName = "sheet_no";
            this.stettlesheet_nodetail.HeaderText = "单号";
            this.stettlesheet_nodetail.Name = "stettlesheet_nodetail";
            this.stettlesheet_nodetail.ReadOnly = true;
            this.stettlesheet_nodetail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // voucher_no
            // 
            this.voucher_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.voucher_no.DataPropertyName = "voucher_no";
            this.voucher_no.HeaderText = "欠款单号";
            this.voucher_no.Name = "voucher_no";
            this.voucher_no.ReadOnly = true;
            this.voucher_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.voucher_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // debt_amtDetail
            // 
            this.debt_amtDetail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.debt_amtDetail.DataPropertyName = "needpay_amt";
            this.debt_amtDetail.FillWeight = 120F;
            this.debt_amtDetail.HeaderText = "本次应付金额";
            this.debt_amtDetail.Name = "debt_amtDetail";
            this.debt_amtDetail.ReadOnly = true;
            this.debt_amtDetail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Settlepay_amtDetail
            // 
            this.Settlepay_amtDetail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Settlepay_amtDetail.DataPropertyName = "pay_amt";
            this.Settlepay_amtDetail.HeaderText = "本次付款金额";
            this.Settlepay_amtDetail.Name = "Settlepay_amtDetail";
            this.Settlepay_amtDetail.ReadOnly = true;
            this.Settlepay_amtDetail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle25;
            this.Column2.HeaderText = "挂账人";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FrmRepaymentSettlement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.PanFill);
            this.Controls.Add(this.panTop);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmRepaymentSettlement";
            this.Text = "挂账公司还款结算管理";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmRepaymentSettlement_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panTop, 0);
            this.Controls.SetChildIndex(this.PanFill, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.pnlCheckSettle.ResumeLayout(false);
            this.pnlAddSettle.ResumeLayout(false);
            this.PanFill.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCmpyList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettleMaster)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuerySettle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Rebuilds the master list and clears the detail list. The fifth and sixth cells take
        /// sheet_amt and pay_amt. The payment name is looked up in LstBind and stays empty if the
        /// code is missing or the list has not loaded.
        /// </summary>
        private void OrderBand()
        {
            this.dgvSettleMaster.Rows.Clear();
            this.dgvSettleDetail.Rows.Clear();
            if (((this.order != null) && (this.order.masters != null)) && (this.order.masters.Count > 0))
            {
                foreach (rp_cmpyacc_tot_master master in this.order.masters)
                {
                    DateTime? nullable = null;
                    // The approval date is shown only for approved settlements; other rows leave
                    // that cell null.
                    if (master.approve_flag == "1")
                    {
                        nullable = new DateTime?(master.approve_date);
                    }
                    this.dgvSettleMaster.Rows.Add(new object[] { master.sheet_no, master.cmpy_name, master.branch_name, this.LstBind.Find(x => x.pay_way == master.pay_type)?.pay_name, master.sheet_amt, master.pay_amt, master.begin_date, master.end_date, master.oper_name, master.oper_date, nullable, master.m_memo });
                }
            }
        }

        /// <summary>
        /// Finds the keyboard form by name among the open forms. Returns true if it was open and is
        /// now closed.
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }

        private void QueryOrder()
        {
            try
            {
                BookkeepingParam param = new BookkeepingParam
                {
                    sheet_no = this.txtQuerySheetNo.Text.Trim(),
                    softid = SysParam.softId,
                    begin_date = this.DateTimeStart.Value,
                    end_date = this.DateTimeEnd.Value
                };
                // The status combo maps to ApproveType: "1" approved, "0" unapproved. "全部" leaves
                // it unset.
                if (this.cmbStatus.Text == "已审核")
                {
                    param.ApproveType = "1";
                }
                else if (this.cmbStatus.Text == "未审核")
                {
                    param.ApproveType = "0";
                }
                PageQueryResult<CmpyaccOrder> cmpyaccOrder = this.bizBookkeeping.GetCmpyaccOrder(param);
                if (!cmpyaccOrder.bResult)
                {
                    MessageBoxEx.Show("查询失败：" + cmpyaccOrder.errMsg);
                }
                // The result is stored and bound even after a failure message, so a failed query
                // replaces the previous list with whatever Result holds.
                this.order = cmpyaccOrder.Result;
                this.OrderBand();
            }
            catch (Exception exception)
            {
                MessageBoxEx.Show("查询失败：" + exception.Message);
                MILELOR.Utility.Log.WriteLog(this.GetType(), "查询失败：" + exception.Message);
            }
        }

        /// <summary>
        /// Called from the bookkeeping setter. In update mode the company and date inputs are
        /// disabled and filled from the master. The change events this raises are skipped by
        /// cmbCompany_SelectedIndexChanged because IsUpdate is already true; the grid is then
        /// redrawn from the settlement's details.
        /// </summary>
        private void UpdateRefresh()
        {
            if (this.IsUpdate)
            {
                this.cmbCompany.Enabled = false;
                this.dtStart.Enabled = false;
                this.dtEnd.Enabled = false;
                // FindIndex gives -1 when there is no match, which leaves no company selected. The
                // cast assumes the company list is already bound.
                this.cmbCompany.SelectedIndex = ((List<bi_cmpy_master>)this.cmbCompany.DataSource).FindIndex(x => x.cmpy_no == this.bookkeeping.master.cmpy_no);
                this.cmbPayWay.SelectedIndex = this.LstBind.FindIndex(x => x.pay_way == this.bookkeeping.master.pay_type);
                this.dtStart.Value = this.bookkeeping.master.begin_date;
                this.dtEnd.Value = this.bookkeeping.master.end_date;
                this.txtMemo.Text = this.bookkeeping.master.m_memo;
                this.dgvBand();
            }
            else
            {
                this.cmbCompany.Enabled = true;
                this.dtStart.Enabled = true;
                this.dtEnd.Enabled = true;
            }
        }

        private bool IsUpdate
        {
            get
            {
                return (this.bookkeeping != null);
            }
        }

        private BookkeepingParam bookkeeping
        {
            get
            {
                return this._bookkeeping;
            }
            // Every assignment, even of the same object, re-runs UpdateRefresh, so assigning
            // redraws the entry tab.
            set
            {
                this._bookkeeping = value;
                this.UpdateRefresh();
            }
        }

        
    }
}
