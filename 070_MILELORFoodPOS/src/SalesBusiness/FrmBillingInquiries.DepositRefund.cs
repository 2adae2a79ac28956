/*
 * Handles the bill inquiry form's grid selection, paging, forced completion of orders and deposit
 * refunds. Selecting a row loads that sale into the shared possale field, from the online or the
 * local source depending on OnLine, and the deposit refund button then works on that field. The
 * refund handler reads the sale's earlier deposit records to find the next sheet_sort and to apply
 * a 24-hour limit. It then builds a list of payments and takes the amount per channel either from
 * FrmBackMorePay or as one entry keyed 100, and passes it to MoreBack. MoreBack sends each channel
 * to a More* routine, which refunds through a Refund* call and writes a negative deposit record
 * through BackDeposit, adding one to deposits_sort for each record.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.POS.SalesBusiness
{
    /// <summary>
    /// 账单查询
    /// </summary>
    public partial class FrmBillingInquiries : Form
    {
        #region 关闭
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The FindClose flag is set before the worker thread is stopped and before the base
            // closing logic runs.
            FindClose = true;
            // The worker thread is aborted only if it exists and is still running, so closing the
            // form before any thread was started does nothing extra here.
            if (this.th != null)
            {
                if (this.th.IsAlive)
                {
                    // Thread.Abort raises a ThreadAbortException inside the worker rather than
                    // waiting for it to finish.
                    this.th.Abort();
                }
            }
            base.OnClosing(e);
        }
        #endregion

        #region datagridview事

        /// <summary>
        /// Loads the sale behind the current row into possale and works out zs_amt for it. It then
        /// repaints panPrints so the print panel shows the new sale, or nothing when possale ends
        /// up null.
        /// </summary>
        private void dataGridViewEx_SelectionChanged(object sender, EventArgs e)
        {
            Log.WriteDebug("账单查询选中行发生变化1");
            // Ends any edit in progress first, so the sheet number read below comes from the
            // committed cell value.
            this.dataGridViewEx.EndEdit();
            Log.WriteDebug("账单查询选中行发生变化2");
            // With no selected row, the handler returns before the repaint, so possale and the
            // panel keep whatever they held before.
            if (this.dataGridViewEx.SelectedRows.Count <= 0)
            {
                Log.WriteDebug("账单查询选中行发生变化3");
                return;
            }
            // The sheet number is taken from CurrentRow, not from SelectedRows, so it follows the
            // grid's current cell.
            string sheet_no = this.dataGridViewEx.Rows[this.dataGridViewEx.CurrentRow.Index].Cells["sheet_no"].Value.ToString();

            Log.WriteDebug("账单查询选中行发生变化：" + sheet_no);

            // The summary row, whose sheet_no cell reads 合计, and an empty sheet number both clear
            // possale instead of querying.
            if (!string.IsNullOrEmpty(sheet_no) && sheet_no != "合计")
            {
                Log.WriteDebug("账单查询选中行发生变化4");
                PageQueryResult<PosSaleParam> result = null;
                // OnLine is set from chkOnLine and chooses GetAliSale or GetSale as the source of
                // the sale.
                if (OnLine)
                {
                    Log.WriteDebug("账单查询选中行发生变化5");
                    result = bizsale.GetAliSale(SysParam.softId, sheet_no);
                    Log.WriteDebug("账单查询选中行发生变化6");
                }
                else
                {
                    Log.WriteDebug("账单查询选中行发生变化7");
                    result = bizsale.GetSale(SysParam.softId, sheet_no);
                    Log.WriteDebug("账单查询选中行发生变化8");
                }
                // The sale is accepted only when the result exists, reports success and carries a
                // payload. Any other outcome shows an error and clears possale.
                if (result != null && result.bResult && result.Result != null)
                {
                    Log.WriteDebug("账单查询选中行发生变化9");
                    possale = result.Result;
                    // zs_amt is reset for every loaded sale, so a sale with no details, or none
                    // with sell_way C, ends with zs_amt at 0.
                    zs_amt = 0;
                    List<pos_detail> listzs = null;
                    if (possale.details != null && possale.details.Exists(x => x.sell_way == "C"))
                    {
                        listzs = possale.details.FindAll(x => x.sell_way == "C");
                        if (listzs != null && listzs.Count > 0)
                        {
                            // For example, two C lines with org_amt 5 and 3 give zs_amt = 8.
                            zs_amt = Convert.ToDecimal(listzs.Sum(x => x.org_amt));
                        }
                    }
                    Log.WriteDebug("账单查询选中行发生变化10");
                }
                else
                {
                    MessageBoxEx.Show("获取数据失败!");
                    possale = null;
                }
            }
            else
            {
                possale = null;
            }
            // The repaint runs on every path that gets past the selection check, including those
            // that set possale to null.
            this.panPrints.Refresh();
        }
        #endregion

        /// <summary>
        /// Copies a row's sheet number to the clipboard on double-click.
        /// </summary>
        private void dataGridViewEx_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.dataGridViewEx.EndEdit();
            // A RowIndex below zero means the header row was double-clicked, so nothing is copied.
            if (e.RowIndex < 0)
            {
                return;
            }

            // Utils.ToStringEx is used here instead of ToString on the value, as the cell value
            // may be empty.
            string sheet_no = Utils.ToStringEx(this.dataGridViewEx.Rows[e.RowIndex].Cells["sheet_no"].Value);
            // The summary row and empty cells are skipped, so only real sheet numbers reach the
            // clipboard.
            if (!string.IsNullOrEmpty(sheet_no) && sheet_no != "合计")
            {
                Clipboard.SetDataObject(sheet_no);
                MessageBoxEx.Show("复制单号成功！");
            }


        }


        /// <summary>
        /// Opens the numeric on-screen keyboard for the page number box after a 300 ms pause. If
        /// FrmNumKeyBoardClose returns true, the method returns before showing the keyboard.
        /// </summary>
        private void butNUM_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(300);
            if (FrmNumKeyBoardClose()) return;
            // The keyboard is tied to txtPageIndex with offsets 0 and -10.
            ShowKeyBorard.ShowNum(this, txtPageIndex, 0, -10);

        }

        /// <summary>
        /// Jumps to the page typed in txtPageIndex. Only values from 1 to PageCount are accepted.
        /// </summary>
        private void butGo_Click(object sender, EventArgs e)
        {
            int page = Utils.ToIntEx(txtPageIndex.Text.Trim());
            // With PageCount 5, an input of 5 loads page 5, while 0 or 6 shows the warning and
            // leaves PageIndex unchanged.
            if (page <= PageCount && page > 0)
            {
                PageIndex = page;
                Band(PageIndex);
            }
            else
            {
                MessageBoxEx.Show("请输入正确的数字页码！");
                return;
            }
            // The box is cleared only after a successful jump. After invalid input the text stays
            // so it can be corrected.
            txtPageIndex.Text = string.Empty;
        }

        /// <summary>
        /// Pressing Enter in the page box does the same as clicking Go. The null arguments are fine
        /// because butGo_Click does not read sender or e.
        /// </summary>
        private void txtPageIndex_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                butGo_Click(null, null);
            }
        }

        //强制完成 O2O订单
        private void button1_Click(object sender, EventArgs e)
        {
            // Like the selection handler, this reads the sheet number from CurrentRow and skips
            // the summary row and empty values.
            if (this.dataGridViewEx.SelectedRows.Count <= 0)
            {
                return;
            }
            string sheet_no = this.dataGridViewEx.Rows[this.dataGridViewEx.CurrentRow.Index].Cells["sheet_no"].Value.ToString();
            if (!string.IsNullOrEmpty(sheet_no) && sheet_no != "合计")
            {
                // O2O_Cook is called with the terminal's softId and the row's sheet number. Its
                // BizResult decides which message is shown.
                BizResult result = bizsale.O2O_Cook(SysParam.softId, sheet_no);
                // A message is shown on success, with its text from errMsg, and also on failure.
                if (result != null && result.bResult)
                {
                    MessageBoxEx.Show(result.errMsg);
                }
                else
                {
                    // The failure message adds the service's errMsg when a result object was
                    // returned, and nothing when the result was null.
                    MessageBoxEx.Show("强制完成失败！" + (result != null ? result.errMsg : ""));
                }
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switching the online checkbox changes the data source used by the selection handler and
        /// reloads the sale list at once.
        /// </summary>
        private void chkOnLine_CheckedChanged(object sender, EventArgs e)
        {
            OnLine = chkOnLine.Checked;
            GetSaleList();
        }

        /// <summary>
        /// Writes one negative deposit record of type 20 for the current possale, using the given
        /// sort number, channel, amount and model. Any failed insert becomes an exception, so when
        /// the method returns, it always returns true.
        /// </summary>
        private bool BackDeposit(string pay_sheet_no, int sheet_sort, string pay_way, decimal amt, string model)
        {
            bool result = false;
            BizPosDeposit biz = new BizPosDeposit();
            try
            {
                // deposit_amt is stored as the negative of amt, so a refund of 20 is written as
                // -20 against the sale's softid, sheet_no and dr_no.
                pos_deposit newmodel = new pos_deposit()
                {
                    softid = possale.master.softid,
                    sheet_no = possale.master.sheet_no,
                    dr_no = possale.master.dr_no,
                    sheet_sort = sheet_sort,
                    model = model,
                    deposit_type = "20",
                    deposit_amt = -amt,
                    pay_way = pay_way,
                    oper_id = SysParam.operId,
                    oper_date = DateTime.Now,
                    print_time = 0,
                    pay_sheet_no = pay_sheet_no,
                    code_value = ""
                };
                BizResult br = biz.Insert(newmodel);
                result = br != null && br.bResult;
                if (!result)
                {
                    // The exception text carries errMsg when the insert returned a result, and is
                    // empty after the prefix when it returned null.
                    throw new Exception("错误：" + (br != null ? br.errMsg : ""));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }


        /// <summary>
        /// 写退押金记录
        /// </summary>
        private bool Writedeposit()
        {
            bool result = false;
            try
            {
                BizPosDeposit biz = new BizPosDeposit();

                // The local amt is read but not used below. The records use possale.master values
                // directly.
                decimal amt = possale.master.depositamt;
                BizResult br = null;
                if (possale.master.depositamt != 0)
                {
                    br = biz.Insert(new pos_deposit()
                    {
                        softid = possale.master.softid,
                        sheet_no = possale.master.sheet_no,
                        dr_no = possale.master.dr_no,
                        sheet_sort = 2,
                        model = "1",
                        deposit_type = "20",
                        deposit_amt = -possale.master.depositamt,
                        pay_way = "",
                        oper_id = SysParam.operId,
                        oper_date = DateTime.Now,
                        print_time = 0,
                        pay_sheet_no = "",
                        code_value = ""
                    });
                }
                else
                {
                    result = true;
                }
                // When the first insert fails, its error is shown and the method returns false
                // before the earlier-deposit record is tried.
                if (br != null && !br.bResult)
                {
                    MessageBoxEx.Show("错误：" + br.errMsg);
                    return false;
                }
                if (possale.master.olddepositamt != 0)
                {
                    br = biz.Insert(new pos_deposit()
                    {
                        softid = possale.master.softid,
                        sheet_no = possale.master.sheet_no,
                        dr_no = possale.master.dr_no,
                        sheet_sort = 2,
                        deposit_type = "20",
                        deposit_amt = -possale.master.olddepositamt,
                        pay_way = "",
                        oper_id = SysParam.operId,
                        oper_date = DateTime.Now,
                        print_time = 0,
                        pay_sheet_no = "",
                        code_value = ""
                    });
                }
                else
                {
                    result = true;
                }
                // br still holds the first insert's result when olddepositamt is zero. So the
                // outcome is decided by the last insert actually made, and it is true when neither
                // amount was set.
                if (br != null && !br.bResult)
                {
                    MessageBoxEx.Show("错误：" + br.errMsg);
                    result = false;
                }
                else
                {
                    result = true;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;

        }


        #region 退押金

        /// <summary>
        /// Refunds the deposit of the selected sale. It handles the two restaurant trade modes and
        /// ignores every other trade mode. The restaurant mode refunds only depositamt, while the
        /// pickup mode also refunds olddepositamt through an extra payment entry built from the
        /// earlier deposit records.
        /// </summary>
        private void btnReDepositAmt_Click(object sender, EventArgs e)
        {
            if (SysParam.Trade == PosTrade.Sales_Restaurant)
            {
                if (possale == null) return;
                // A sheet number starting with T is treated as an already-reversed sale, so its
                // deposit cannot be refunded again.
                if (possale.master.sheet_no.StartsWith("T"))
                {
                    MessageBoxEx.Show("单号：" + possale.master.sheet_no + "已经退单，无法再退押金");
                    return;
                }
                else
                {
                    try
                    {
                        decimal amt = possale.master.depositamt;
                        // A zero depositamt ends the refund here. Unlike the pickup branch,
                        // olddepositamt is not counted in this mode.
                        if (amt == 0)
                        {
                            MessageBoxEx.Show("单号：" + possale.master.sheet_no + "没有押金");
                            return;
                        }
                        string msg = "确定要对当前交易退押金吗？\r\n会员余额支付或威支付支付会返还至原账户，\r\n其他在线付款以现金方式返还";
                        if (MessageBoxEx.ShowQuestion(msg) == DialogResult.OK)
                        {
                            List<pos_pay> LstPos_Pays = new List<pos_pay>();
                            List<pos_deposit> listModel = new List<pos_deposit>();
                            int deposits_sort = 1;
                            BizPosDeposit biz = new BizPosDeposit();
                            try
                            {
                                // All deposit records of the sale are fetched with isall set. They
                                // give the next sort number and the original deposit's time.
                                PageQueryResult<pos_deposit> pagerposdeposit = biz.GetListPos_Deposit(new pos_deposit() { softid = possale.master.softid, sheet_no = possale.master.sheet_no, isall = true });
                                if (pagerposdeposit.bResult)
                                {
                                    listModel = pagerposdeposit.LstResult;
                                    if (listModel == null)
                                    {
                                        listModel = new List<pos_deposit>();
                                    }
                                    // The next sort is one past the highest existing sheet_sort:
                                    // records sorted 1 and 2 give 3. On an empty list Max throws,
                                    // the catch logs it, and deposits_sort keeps 1.
                                    deposits_sort = listModel.Max(p => p.sheet_sort) + 1;

                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(this.GetType(), ex);
                            }
                            if (possale.master.depositamt > 0)
                            {
                                // The time limit is measured from the first record with model "1"
                                // and deposit_type 10. If there is none, no limit is applied.
                                List<pos_deposit> LstOldDeposit = listModel.FindAll(p => !string.IsNullOrEmpty(p.model) && p.model == "1");
                                pos_deposit model = LstOldDeposit.Find(p => p.deposit_type == "10");
                                if (model != null)
                                {
                                    TimeSpan ts = DateTime.Now - model.oper_date.Value;
                                    // For example, a deposit taken 25 hours ago gives TotalHours
                                    // 25, and the refund is refused.
                                    if (ts.TotalHours >= 24)
                                    {
                                        MessageBoxEx.Show("超过24小时不能退押金");
                                        return;
                                    }
                                }
                            }
                            
                            // Only the sale's own payments are considered in this mode. With none,
                            // the method ends without refunding or showing a message.
                            if (possale.posPays?.Count>0) LstPos_Pays.AddRange(possale.posPays);
                            decimal newAmt = possale.master.depositamt;
                            string paycode = "100";

                            bool iscashandother = false;
                            if (LstPos_Pays.Count > 0)
                            {
                                bool isMorePayway = false;
                                if (LstPos_Pays.Count > 1)
                                {
                                    // isMorePayway is true only when the payments use at least two
                                    // different pay_way codes. Several payments with the same code
                                    // still count as one channel.
                                    var td = LstPos_Pays.Select(p => p.pay_way).Distinct();
                                    if (td.Count() > 1)
                                    {
                                        isMorePayway = true;
                                    }
                                }
                                if (!isMorePayway)
                                {
                                    // When any payment uses one of the codes 103, 106, 110, 111 or
                                    // 112, FrmBackMorePay returns the amount per channel key.
                                    // Otherwise the whole amount is put under key 100 and goes to
                                    // MoreCashPay.
                                    if (LstPos_Pays.Find(p => p.pay_way == "103"|| p.pay_way == "110" || p.pay_way == "106" || p.pay_way == "111" || p.pay_way == "112") != null)
                                    {
                                        FrmBackMorePay frm = new FrmBackMorePay(LstPos_Pays, newAmt, true);
                                        frm.ShowDialog();
                                        if (frm.DialogResult == DialogResult.OK)
                                        {
                                            // oldamt is passed as 0 here, because this mode does
                                            // not refund any earlier deposit.
                                            MoreBack(LstPos_Pays, frm.Value, ref deposits_sort, 0);
                                            MessageBoxEx.Show("退押金成功");
                                            // The list is refreshed after each successful refund
                                            // so the grid and possale show the new deposit state.
                                            lblRefresh_Click(null, null);
                                        }
                                    }
                                    else
                                    {
                                        Dictionary<int, decimal> param = new Dictionary<int, decimal>();
                                        param.Add(100, newAmt);
                                        MoreBack(LstPos_Pays, param, ref deposits_sort, 0);
                                        MessageBoxEx.Show("退押金成功");
                                        lblRefresh_Click(null, null);
                                    }
                                }
                                else if (isMorePayway)
                                {
                                    if (LstPos_Pays.Find(p => p.pay_way == "103" || p.pay_way == "110" || p.pay_way == "106" || p.pay_way == "111" || p.pay_way == "112") != null)
                                    {
                                        // This branch differs from the single-channel one only in
                                        // passing false to FrmBackMorePay.
                                        FrmBackMorePay frm = new FrmBackMorePay(LstPos_Pays, newAmt, false);
                                        frm.ShowDialog();
                                        if (frm.DialogResult == DialogResult.OK)
                                        {
                                            MoreBack(LstPos_Pays, frm.Value, ref deposits_sort, 0);
                                            MessageBoxEx.Show("退押金成功");
                                            lblRefresh_Click(null, null);
                                        }
                                    }
                                    else
                                    {
                                        Dictionary<int, decimal> param = new Dictionary<int, decimal>();
                                        param.Add(100, newAmt);
                                        MoreBack(LstPos_Pays, param, ref deposits_sort, 0);
                                        MessageBoxEx.Show("退押金成功");
                                        lblRefresh_Click(null, null);
                                    }
                                }
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        MessageBoxEx.Show(ex.Message);
                    }
                }
            }
            else if(SysParam.Trade == PosTrade.Sales_Restaurant_Pickup)
            {
                if (possale == null) return;
                // Inside this branch the trade mode is always pickup, so this check always holds
                // and the T-prefix rule applies as in the restaurant mode.
                if (SysParam.Trade != PosTrade.Sales_Restaurant)
                {
                    if (possale.master.sheet_no.StartsWith("T"))
                    {
                        MessageBoxEx.Show("单号：" + possale.master.sheet_no + "已经反结账，无法再退押金");
                        return;
                    }
                }
                // Both the current and the earlier deposit count here. For example, depositamt 0
                // and olddepositamt 15 still allow a refund of 15.
                decimal amt = possale.master.depositamt + possale.master.olddepositamt;
                if (amt == 0)
                {
                    MessageBoxEx.Show("单号：" + possale.master.sheet_no + "没有设置付款界面的押金或已退押金");
                    return;
                }
                else
                {
                    try
                    {
                        string msg = "确定要对当前交易退押金吗？\r\n会员余额支付或威支付支付会返还至原账户，\r\n其他在线付款以现金方式返还";
                        if (MessageBoxEx.ShowQuestion(msg) == DialogResult.OK)
                        {
                            List<pos_pay> LstPos_Pays = new List<pos_pay>();
                            BizPosDeposit biz = new BizPosDeposit();
                            List<pos_deposit> listModel = new List<pos_deposit>();
                            int deposits_sort = 1;
                            try
                            {
                                // As in the restaurant branch, this fetches every deposit record
                                // of the sale to get the next sort number and the original deposit
                                // time. An empty list leaves deposits_sort at 1.
                                PageQueryResult<pos_deposit> pagerposdeposit = biz.GetListPos_Deposit(new pos_deposit() { softid = possale.master.softid, sheet_no = possale.master.sheet_no, isall = true });
                                if (pagerposdeposit.bResult)
                                {
                                    listModel = pagerposdeposit.LstResult;
                                    if (listModel == null)
                                    {
                                        listModel = new List<pos_deposit>();
                                    }
                                    deposits_sort = listModel.Max(p => p.sheet_sort) + 1;

                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(this.GetType(), ex);
                            }

                            if (possale.master.depositamt > 0)
                            {
                                List<pos_deposit> LstOldDeposit = listModel.FindAll(p => !string.IsNullOrEmpty(p.model) && p.model == "1");
                                pos_deposit model = LstOldDeposit.Find(p => p.deposit_type == "10");
                                if (model != null)
                                {
                                    TimeSpan ts = DateTime.Now - model.oper_date.Value;
                                    if (ts.TotalHours >= 24)
                                    {
                                        MessageBoxEx.Show("超过24小时不能退押金");
                                        return;
                                    }
                                }

                            }
                            // The earlier deposit is checked against records with no model. Their
                            // sum must stay positive, meaning earlier refund records have not
                            // cancelled it out.
                            if (possale.master.olddepositamt > 0)
                            {

                                List<pos_deposit> LstOldDeposit = listModel.FindAll(p => string.IsNullOrEmpty(p.model) || p.model == "");
                                // For example, a record of 15 and an earlier refund of -15 sum to
                                // 0, so no extra payment entry is added.
                                decimal olddeposit = LstOldDeposit.Sum(p => p.deposit_amt);
                                if (olddeposit > 0)
                                {
                                    // The first no-model record of type 10 supplies the channel
                                    // and the payment sheet number, which are copied into card_no
                                    // and trade_no for the refund.
                                    pos_deposit model = LstOldDeposit.Find(p => p.deposit_type == "10");
                                    if (model != null)
                                    {
                                        int softid = model.softid;
                                        string sheet_no = model.sheet_no;
                                        string way = model.pay_way;
                                        string is_no = model.pay_sheet_no;
                                        // This synthetic payment, marked backmenudeposit and worth
                                        // the remaining earlier deposit, is put ahead of the
                                        // sale's own payments. So the refund routines meet it
                                        // first when they pay back oldamt.
                                        LstPos_Pays.Add(new pos_pay() { softid = softid, sheet_no = sheet_no, pay_amt = olddeposit, card_no = is_no, pay_way = way, trade_no = is_no, pay_memo = "backmenudeposit" });
                                    }

                                }
                            }
                            decimal newAmt = possale.master.depositamt;
                            decimal oldamt = possale.master.olddepositamt;
                            string paycode = "100";

                            bool iscashandother = false;
                            if (possale.posPays != null)
                            {
                                LstPos_Pays.AddRange(possale.posPays);
                            }
                            if (LstPos_Pays.Count > 0)
                            {
                                bool isMorePayway = false;
                                if (LstPos_Pays.Count > 1)
                                {
                                    var td = LstPos_Pays.Select(p => p.pay_way).Distinct();
                                    if (td.Count() > 1)
                                    {
                                        isMorePayway = true;
                                    }
                                }
                                if (!isMorePayway)
                                {
                                    if (LstPos_Pays.Find(p => p.pay_way == "103" || p.pay_way == "110" || p.pay_way == "106" || p.pay_way == "111" || p.pay_way == "112") != null)
                                    {
                                        // The dialog and the default cash entry both use the
                                        // combined amount, while oldamt is passed separately so
                                        // each More* routine can pay the earlier part first.
                                        FrmBackMorePay frm = new FrmBackMorePay(LstPos_Pays, newAmt + oldamt, true);
                                        frm.ShowDialog();
                                        if (frm.DialogResult == DialogResult.OK)
                                        {
                                            MoreBack(LstPos_Pays, frm.Value, ref deposits_sort, oldamt);
                                            MessageBoxEx.Show("退押金成功");
                                            lblRefresh_Click(null, null);
                                        }
                                    }
                                    else
                                    {
                                        Dictionary<int, decimal> param = new Dictionary<int, decimal>();
                                        param.Add(100, newAmt + oldamt);
                                        // With depositamt 20 and olddepositamt 15, key 100 gets 35
                                        // and MoreCashPay receives oldamt 15.
                                        MoreBack(LstPos_Pays, param, ref deposits_sort, oldamt);
                                        MessageBoxEx.Show("退押金成功");
                                        lblRefresh_Click(null, null);
                                    }
                                }
                                else if (isMorePayway)
                                {
                                    if (LstPos_Pays.Find(p => p.pay_way == "103" || p.pay_way == "110" || p.pay_way == "106" || p.pay_way == "111" || p.pay_way == "112") != null)
                                    {
                                        FrmBackMorePay frm = new FrmBackMorePay(LstPos_Pays, newAmt + oldamt, false);
                                        frm.ShowDialog();
                                        if (frm.DialogResult == DialogResult.OK)
                                        {
                                            MoreBack(LstPos_Pays, frm.Value, ref deposits_sort, oldamt);
                                            MessageBoxEx.Show("退押金成功");
                                            lblRefresh_Click(null, null);
                                        }
                                    }
                                    else
                                    {
                                        Dictionary<int, decimal> param = new Dictionary<int, decimal>();
                                        param.Add(100, newAmt + oldamt);
                                        MoreBack(LstPos_Pays, param, ref deposits_sort, oldamt);
                                        MessageBoxEx.Show("退押金成功");
                                        lblRefresh_Click(null, null);
                                    }
                                }
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        MessageBoxEx.Show(ex.Message);
                    }
                }

            }
            else
            {
                return;
            }



        }

        /// <summary>
        /// 混合付款退款
        /// </summary>
        /// <param name="LstPay"></param>
        /// <param name="param"></param>
        private bool MoreBack(List<pos_pay> LstPay, Dictionary<int, decimal> param, ref int deposits_sort, decimal oldamt)
        {
            bool result = false;
            try
            {
                // Dispatches each chosen channel key to its refund routine. Keys 107, 108 and 109
                // are accepted but do nothing. oldamt is a local passed by ref, so whatever one
                // channel uses of the earlier deposit is no longer owed by the channels handled
                // after it. Exceptions are logged and rethrown.
                foreach (KeyValuePair<int, decimal> r in param)
                {
                    switch (r.Key)
                    {
                        case 106:
                            MoreVpay(ref LstPay, ref deposits_sort, r.Value, ref oldamt);
                            break;
                        case 110:
                            MoreYDpay(ref LstPay, ref deposits_sort, r.Value, ref oldamt);
                            break;
                        case 103:
                            MoreVippay(ref LstPay, ref deposits_sort, r.Value, ref oldamt);
                            break;
                        case 111:
                            MoreZDVippay(ref LstPay, ref deposits_sort, r.Value, ref oldamt);
                            break;
                        case 112:
                            MoreWYVippay(ref LstPay, ref deposits_sort, r.Value, ref oldamt);
                            break;
                        case 100:
                            MoreCashPay(ref LstPay, ref deposits_sort, r.Value, ref oldamt);
                            break;
                        case 107:
                            break;
                        case 108:
                            break;
                        case 109:
                            break;
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Refunds the channel-106 part of a deposit refund. First it pays back oldamt against the
        /// 106 payments in list order, one record per payment. Then it refunds the rest in one call
        /// that covers the whole list. Each successful refund lowers the payment's pay_amt, so the
        /// final call sees only what is left.
        /// </summary>
        private void MoreVpay(ref List<pos_pay> LstPay, ref int deposits_sort, decimal amt, ref decimal oldamt)
        {
            try
            {
                List<pos_pay> LstPay106 = LstPay.FindAll(x => x.pay_way == "106");
                // The remainder is fixed from the incoming oldamt before the loop. With amt 50 and
                // oldamt 30, payamt106 is 20, whatever the loop manages to refund.
                decimal payamt106 = amt - oldamt;
                decimal tempamt = 0;
                foreach (pos_pay model in LstPay106)
                {
                    // The loop stops at the first payment once oldamt has been fully paid back.
                    if (oldamt > 0)
                    {
                        // Each payment covers as much of oldamt as it can. For payments of 20 and
                        // 40 with oldamt 30, the first refunds 20 and leaves 10, and the second
                        // refunds 10 and keeps 30.
                        if (model.pay_amt.Value - oldamt >= 0)
                        {
                            tempamt = oldamt;
                        }
                        else
                        {
                            tempamt = model.pay_amt.Value;
                        }
                        bool ret = RefundVpay(model, tempamt);
                        if (ret)
                        {
                            // oldamt and pay_amt are reduced only when the refund succeeds. After
                            // a failed refund, the next payment is tried for the same amount.
                            oldamt = oldamt - tempamt;
                            model.pay_amt = model.pay_amt - tempamt;
                            // Earlier-deposit refunds are written with an empty model, matching
                            // the no-model records that the pickup branch sums.
                            BackDeposit("", deposits_sort, "106", tempamt, "");
                            deposits_sort = deposits_sort + 1;
                        }
                    }
                    else
                    {
                        break;
                    }

                }
                // A remainder of zero still calls the list refund. A negative remainder, which
                // happens when oldamt exceeds amt, skips it.
                if (payamt106 >= 0)
                {
                    bool ret = RefundVpay(LstPay106, payamt106, out tempamt);
                    if (ret)
                    {
                        // The remainder is recorded with model "1", the model the 24-hour check
                        // looks for. The amount written is payamt106, not the tempamt returned by
                        // the refund.
                        BackDeposit("", deposits_sort, "106", payamt106, "1");
                        deposits_sort = deposits_sort + 1;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw;
            }

        }
        /// <summary>
        /// Works like MoreVpay for pay_way 110. It uses the same RefundVpay calls and writes its
        /// records under channel 110.
        /// </summary>
        private void MoreYDpay(ref List<pos_pay> LstPay, ref int deposits_sort, decimal amt, ref decimal oldamt)
        {
            try
            {
                List<pos_pay> LstPay106 = LstPay.FindAll(x => x.pay_way == "110");
                // With amt 35 and oldamt 15, 15 goes to the earlier-deposit refunds and 20 to the
                // final list refund.
                decimal payamt106 = amt - oldamt;
                decimal tempamt = 0;
                foreach (pos_pay model in LstPay106)
                {
                    if (oldamt > 0)
                    {
                        if (model.pay_amt.Value - oldamt >= 0)
                        {
                            tempamt = oldamt;
                        }
                        else
                        {
                            tempamt = model.pay_amt.Value;
                        }
                        // The refund is routed through RefundVpay, the same call MoreVpay uses.
                        bool ret = RefundVpay(model, tempamt);
                        if (ret)
                        {
                            oldamt = oldamt - tempamt;
                            model.pay_amt = model.pay_amt - tempamt;
                            BackDeposit("", deposits_sort, "110", tempamt, "");
                            deposits_sort = deposits_sort + 1;
                        }
                    }
                    else
                    {
                        break;
                    }

                }
                // The final list refund runs for a remainder of zero or more, and a negative
                // remainder skips it.
                if (payamt106 >= 0)
                {
                    bool ret = RefundVpay(LstPay106, payamt106, out tempamt);
                    if (ret)
                    {
                        // The remainder record gets model "1" and the next sort number, after any
                        // earlier-deposit records written in the loop.
                        BackDeposit("", deposits_sort, "110", payamt106, "1");
                        deposits_sort = deposits_sort + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
        }
        /// <summary>
        /// Works like MoreVpay for pay_way 103, but refunds through RefundVip and writes its
        /// records under channel 103.
        /// </summary>
        private void MoreVippay(ref List<pos_pay> LstPay, ref int deposits_sort, decimal amt, ref decimal oldamt)
        {
            try
            {
                List<pos_pay> LstPay106 = LstPay.FindAll(x => x.pay_way == "103");
                // The remainder is fixed before the loop from the incoming oldamt. With amt 40 and
                // oldamt 10, it is 30.
                decimal payamt106 = amt - oldamt;
                decimal tempamt = 0;
                foreach (pos_pay model in LstPay106)
                {
                    if (oldamt > 0)
                    {
                        // If a payment holds at least oldamt, the whole of oldamt is refunded from
                        // it. Otherwise only that payment's amount is refunded, and the rest is
                        // carried to the next 103 payment.
                        if (model.pay_amt.Value - oldamt >= 0)
                        {
                            tempamt = oldamt;
                        }
                        else
                        {
                            tempamt = model.pay_amt.Value;
                        }
                        bool ret = RefundVip(model, tempamt);
                        if (ret)
                        {
                            // The running oldamt goes back to MoreBack by ref, so a later channel
                            // in the same call owes only what this one did not refund.
                            oldamt = oldamt - tempamt;
                            model.pay_amt = model.pay_amt - tempamt;
                            BackDeposit("", deposits_sort, "103", tempamt, "");
                            deposits_sort = deposits_sort + 1;
                        }
                    }
                    else
                    {
                        break;
                    }

                }
                if (payamt106 >= 0)
                {
                    // The list refund sees pay_amt already lowered by the loop above.
                    bool ret = RefundVip(LstPay106, payamt106, out tempamt);
                    if (ret)
                    {
                        BackDeposit("", deposits_sort, "103", payamt106, "1");
                        deposits_sort = deposits_sort + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
        }

        /// <summary>
        /// Works like MoreVpay for pay_way 111, refunding through RefundZDVip. Records are written
        /// under channel 111, with an empty model for the earlier deposit and model "1" for the
        /// remainder.
        /// </summary>
        private void MoreZDVippay(ref List<pos_pay> LstPay, ref int deposits_sort, decimal amt, ref decimal oldamt)
        {
            try
            {
                List<pos_pay> LstPay106 = LstPay.FindAll(x => x.pay_way == "111");
                // With amt 25 and oldamt 25, the remainder is 0, so the list refund still runs for
                // zero after the earlier deposit is paid back.
                decimal payamt106 = amt - oldamt;
                decimal tempamt = 0;
                foreach (pos_pay model in LstPay106)
                {
                    if (oldamt > 0)
                    {
                        if (model.pay_amt.Value - oldamt >= 0)
                        {
                            tempamt = oldamt;
                        }
                        else
                        {
                            tempamt = model.pay_amt.Value;
                        }
                        // A failed RefundZDVip leaves oldamt as it was, so the next 111 payment is
                        // asked for the same amount.
                        bool ret = RefundZDVip(model, tempamt);
                        if (ret)
                        {
                            oldamt = oldamt - tempamt;
                            model.pay_amt = model.pay_amt - tempamt;
                            BackDeposit("", deposits_sort, "111", tempamt, "");
                            deposits_sort = deposits_sort + 1;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                // The remainder step is skipped only when oldamt was larger than amt on entry.
                if (payamt106 >= 0)
                {
                    bool ret = RefundZDVip(LstPay106, payamt106, out tempamt);
                    if (ret)
                    {
                        BackDeposit("", deposits_sort, "111", payamt106, "1");
                        deposits_sort = deposits_sort + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
        }
        #endregion

    }
}
