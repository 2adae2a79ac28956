/*
 * Handles the settlement form's debt-bill grid: it enables or disables inputs by mode and approval
 * state, takes per-row amount edits, and spreads a typed total paid amount and total free amount
 * across the bills in m_LstDebt. The two total boxes and the grid edit handler all change the same
 * m_LstDebt items and then rebind the current page with BindVipDebtData. Entering a free total
 * first reallocates free amounts, then reruns the paid-amount allocation so paid amounts fit what
 * is left of each bill. A timer copies each item's bChecked flag back into the grid's check
 * column, and two buttons page through the settle detail grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model.VipDebt;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.Pay;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmVipDebtSettle : FormBase
    {
        /// <summary>
        /// Sets control availability from Operchar. In 'E' mode it also looks at the loaded settle
        /// master: when approve_flag is "1", the member, date, query, image-button, memo, amount
        /// and pay-way inputs are all disabled while the toolbar buttons stay enabled. 'A' and
        /// every other value enable the same inputs.
        /// </summary>
        private void RefreshConrol()
        {
            switch (Operchar)
            {
                case 'A':
                    {
                        this.txtVipNo.Enabled = btnVipQuery.Enabled = DateTimeDebtEnd.Enabled = btnDebtQuery.Enabled = true;
                        buttonForImage2.Enabled = buttonForImage1.Enabled = buttonForImage3.Enabled = buttonForImage4.Enabled = true;
                        this.txtMemo.Enabled = txtActualPaySum.Enabled = txtfreePaySum.Enabled = true;
                        this.cmbPayWay.Enabled = true;
                        break;
                    }
                case 'E':
                    {
                        // When no master is loaded, cmbPayWay is left in whatever state it already
                        // had, because this branch does not assign it.
                        if (m_vip_settle_master == null)
                        {
                            this.btnView.Enabled = btnSave.Enabled = btnEdit.Enabled = btnDel.Enabled = btnAdd.Enabled = true;
                            this.txtVipNo.Enabled = btnVipQuery.Enabled = DateTimeDebtEnd.Enabled = btnDebtQuery.Enabled = true;
                            buttonForImage2.Enabled = buttonForImage1.Enabled = buttonForImage3.Enabled = buttonForImage4.Enabled = true;
                            this.txtMemo.Enabled = txtActualPaySum.Enabled = txtfreePaySum.Enabled = true;
                        }
                        else if (m_vip_settle_master != null && m_vip_settle_master.approve_flag == "1")
                        {
                            this.btnView.Enabled = btnSave.Enabled = btnEdit.Enabled = btnDel.Enabled = btnAdd.Enabled = true;
                            this.txtVipNo.Enabled = btnVipQuery.Enabled = DateTimeDebtEnd.Enabled = btnDebtQuery.Enabled = false;
                            buttonForImage2.Enabled = buttonForImage1.Enabled = buttonForImage3.Enabled = buttonForImage4.Enabled = false;
                            this.txtMemo.Enabled = txtActualPaySum.Enabled = txtfreePaySum.Enabled = false;
                            cmbPayWay.Enabled = false;
                        }
                        else if (m_vip_settle_master != null && m_vip_settle_master.approve_flag != "1")
                        {
                            this.btnView.Enabled = btnSave.Enabled = btnEdit.Enabled = btnDel.Enabled = btnAdd.Enabled = true;
                            this.txtVipNo.Enabled = btnVipQuery.Enabled = DateTimeDebtEnd.Enabled = btnDebtQuery.Enabled = true;
                            buttonForImage2.Enabled = buttonForImage1.Enabled = buttonForImage3.Enabled = buttonForImage4.Enabled = true;
                            this.txtMemo.Enabled = txtActualPaySum.Enabled = txtfreePaySum.Enabled = true;
                            cmbPayWay.Enabled = true;
                        }
                        break;
                    }
                default:
                    {
                        this.txtVipNo.Enabled = btnVipQuery.Enabled = DateTimeDebtEnd.Enabled = btnDebtQuery.Enabled = true;
                        buttonForImage2.Enabled = buttonForImage1.Enabled = buttonForImage3.Enabled = buttonForImage4.Enabled = true;
                        this.txtMemo.Enabled = txtActualPaySum.Enabled = txtfreePaySum.Enabled = true;
                        this.cmbPayWay.Enabled = true;
                        break;
                    }

            }

        }

        /// <summary>
        /// 编辑账单明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvVipDebtDetail_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The edit control is a TextBox only for text cells. Other cell types, such as the
            // check box column, give null here and skip the hook-up.
            TextBox tb = e.Control as TextBox;
            if (tb != null)
            {
                tb.Text = Convert.ToString(dgvVipDebtDetail.CurrentCell.Value);
                // The grid reuses its editing TextBox from one cell edit to the next, so the
                // handler is removed before it is added. This keeps one subscription per edit
                // instead of one extra per edit.
                tb.TextChanged -= new EventHandler(txtCurrentCell_TextChanged);
                tb.TextChanged += new EventHandler(txtCurrentCell_TextChanged);
            }
        }


        /// <summary>
        /// Raised on every keystroke in a grid cell. It writes the text into the cell, checks the
        /// selected row's pay and free amounts, copies them and the check flag into the matching
        /// m_LstDebt items, rebinds the page and refreshes the two total boxes.
        /// </summary>
        private void txtCurrentCell_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            dgvVipDebtDetail.CurrentCell.Value = tb.Text;
            if (dgvVipDebtDetail.SelectedRows.Count > 0)
            {
                string sheet_no = Convert.ToString(this.dgvVipDebtDetail.SelectedRows[0].Cells["sheet_no"].Value);
                bool bChecked = (Boolean)this.dgvVipDebtDetail.SelectedRows[0].Cells["Checked"].Value;
                decimal debt_amt = Convert.ToDecimal(dgvVipDebtDetail.SelectedRows[0].Cells["debt_amt"].Value);
                decimal pay_amt;
                // A text that does not parse as a decimal, such as "12a", shows the message and
                // stops before anything in m_LstDebt changes.
                if (!decimal.TryParse(Convert.ToString(dgvVipDebtDetail.SelectedRows[0].Cells["pay_amt"].Value), out pay_amt))
                {
                    MessageBoxEx.Show(this, "输入金额：" + Convert.ToString(dgvVipDebtDetail.SelectedRows[0].Cells["pay_amt"].Value) + "格式不对，请重新输入！");
                    return;
                }
                decimal freesettle_amt = Convert.ToDecimal(dgvVipDebtDetail.SelectedRows[0].Cells["settlefree_amt"].Value);
                // Both amounts must match digits, at most one dot, and at most two decimals. For
                // example, "12.5" passes and "12.345" fails.
                bool b = System.Text.RegularExpressions.Regex.IsMatch(Convert.ToString(pay_amt), @"^\d+\.{0,1}\d{0,2}$");
                bool b2 = System.Text.RegularExpressions.Regex.IsMatch(Convert.ToString(freesettle_amt), @"^\d+\.{0,1}\d{0,2}$");
                if (!b)
                {
                    MessageBoxEx.Show(this, "输入金额：" + pay_amt + "格式不对，请重新输入！");
                    return;
                }
                else if (!b2)
                {
                    MessageBoxEx.Show(this, "输入金额：" + freesettle_amt + "格式不对，请重新输入！");
                    return;
                }
                // An item matches only when both sheet_no and debt_amt are equal. Every match is
                // updated, so duplicate rows with the same pair all receive the new values.
                foreach (var item in m_LstDebt)
                {
                    if (item.sheet_no == sheet_no && item.debt_amt == debt_amt)
                    {
                        item.bChecked = bChecked;
                        item.pay_amt = pay_amt;
                        item.settlefree_amt = freesettle_amt;
                    }
                }
                // The delegate is invoked directly, so the page rebind runs synchronously on the
                // current thread.
                myInvoke inv = new myInvoke(BindVipDebtData);
                inv(PageIndex);
                // The total-box handlers are detached while the totals are written. If they were
                // attached, each write would rerun CalculatedAmout or CalculatedFreePayAmout and
                // reset every item's amount, which would overwrite the row edit just made.
                txtActualPaySum.TextChanged -= txtActualPaySum_TextChanged;
                txtfreePaySum.TextChanged -= txtfreePaySum_TextChanged;
                txtActualPaySum.Text = Convert.ToString(m_LstDebt.Sum(x => x.pay_amt));
                txtfreePaySum.Text = Convert.ToString(m_LstDebt.Sum(x => x.settlefree_amt));
                txtActualPaySum.TextChanged += txtActualPaySum_TextChanged;
                txtfreePaySum.TextChanged += txtfreePaySum_TextChanged;
            }


        }

        /// <summary>
        /// 实付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtActualPaySum_TextChanged(object sender, EventArgs e)
        {
            // An empty box leaves all allocations as they are. Any other text must pass
            // CheckPayAmt before it is converted, so the Convert.ToDecimal call below only sees
            // text that was checked first.
            string txt = txtActualPaySum.Text.Trim();
            if (string.IsNullOrWhiteSpace(txt)) return;
            bool b = RegexUtilities.CheckPayAmt(txt);
            if (!b)
            {
                MessageBoxEx.Show(this, "输入金额：" + txt + "格式不对，请重新输入！");
                return;
            }
            decimal ActualPaySum = Convert.ToDecimal(txt);
            // Clears and reallocates every pay_amt from this total, then shows the result on the
            // current page.
            CalculatedAmout(ActualPaySum);

            BindVipDebtData(PageIndex);
        }

        /// <summary>
        /// On each tick, sets every row's "Checked" cell from the bChecked of the first m_LstDebt
        /// item with the same sheet_no. Rows with no matching item are unchecked.
        /// </summary>
        private void timerAccout_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvVipDebtDetail.Rows.Count; i++)
            {
                string stettlesheet_no = Convert.ToString(dgvVipDebtDetail.Rows[i].Cells["settlesheet_no"].Value);
                string sheetNo = Convert.ToString(dgvVipDebtDetail.Rows[i].Cells["sheet_no"].Value);
                rp_vipdebtParam vipdebtParam = m_LstDebt.Find(x => x.sheet_no == sheetNo);
                if (vipdebtParam != null)
                {
                    dgvVipDebtDetail.Rows[i].Cells["Checked"].Value = vipdebtParam.bChecked;
                }
                else
                {
                    dgvVipDebtDetail.Rows[i].Cells["Checked"].Value = false;
                }
            }
        }

        /// <summary>
        /// 免单金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtfreePaySum_TextChanged(object sender, EventArgs e)
        {
            // Follows the same empty and format checks as the paid total. A valid value
            // reallocates the free amounts first.
            string txt = txtfreePaySum.Text.Trim();
            if (string.IsNullOrWhiteSpace(txt)) return;
            bool b = RegexUtilities.CheckPayAmt(txt);
            if (!b)
            {
                MessageBoxEx.Show(this, "输入金额：" + txt + "格式不对，请重新输入！");
                return;
            }
            decimal freePaySum = Convert.ToDecimal(txt);
            CalculatedFreePayAmout(freePaySum);

            BindVipDebtData(PageIndex);
            // The paid total is reallocated next, because CalculatedAmout uses needpay_amt minus
            // the new settlefree_amt as each bill's cap. The box is then set to the new sum of
            // pay_amt. Setting Text raises its TextChanged again only when the text actually
            // changes.
            txtActualPaySum_TextChanged(null, null);

            if (m_LstDebt != null && m_LstDebt.Count > 0)
                txtActualPaySum.Text = Convert.ToString(m_LstDebt.Sum(x => x.pay_amt));
        }

        /// <summary>
        /// Fills the bills in list order: first the items with Checked == 1, then those with
        /// Checked == 0. Each bill gets min(remaining, needpay_amt - settlefree_amt). For example,
        /// with a total of 120 and checked bills capped at 100 and 40, the first gets 100, leaving
        /// 20, and the second gets 20, leaving -20. Any bill after that keeps 0.
        /// </summary>
        private void CalculatedAmout(decimal ActualPaySum)
        {
            if (m_LstDebt != null && m_LstDebt.Count > 0)
            {
                // Every pay_amt is reset first so that amounts from an earlier allocation do not
                // carry over.
                foreach (var item in m_LstDebt)
                {
                    item.pay_amt = 0.00m;
                }

                if (string.IsNullOrWhiteSpace(Convert.ToString(ActualPaySum)))
                    ActualPaySum = 0.00m;

                //都为选中的情况下
                decimal amt, n;
                foreach (var item in m_LstDebt)
                {
                    if (item.Checked == 1)
                    {
                        amt = Convert.ToDecimal(item.needpay_amt - item.settlefree_amt);
                        n = ActualPaySum - Convert.ToDecimal(amt);
                        // When the remaining amount equals the cap exactly, n is 0 and the else
                        // branch assigns ActualPaySum. That value equals amt, so the bill is still
                        // paid in full.
                        if (n > decimal.Zero)
                        {
                            item.pay_amt = amt;
                        }
                        else if (ActualPaySum > decimal.Zero)
                        {
                            item.pay_amt = ActualPaySum;
                        }
                        // The remainder can go negative. After that, neither branch runs, so every
                        // later bill, including the unchecked ones, keeps a pay_amt of 0.
                        ActualPaySum = n;
                    }
                }

                foreach (var item in m_LstDebt)
                {
                    if (item.Checked == 0)
                    {
                        amt = Convert.ToDecimal(item.needpay_amt - item.settlefree_amt);
                        decimal t = ActualPaySum - Convert.ToDecimal(amt);
                        if (t > decimal.Zero)
                        {
                            item.pay_amt = amt;
                        }
                        else if (ActualPaySum > decimal.Zero)
                        {
                            item.pay_amt = ActualPaySum;
                        }
                        ActualPaySum = t;
                    }
                }
            }
        }

        /// <summary>
        /// Spreads the free total the same way, checked bills first, but caps each bill at its full
        /// needpay_amt. If a bill already has a pay_amt, the free part is subtracted from it.
        /// </summary>
        private void CalculatedFreePayAmout(decimal freePaySum)
        {
            if (m_LstDebt != null && m_LstDebt.Count > 0)
            {
                foreach (var item in m_LstDebt)
                {
                    item.settlefree_amt = 0.00m;
                }
                if (string.IsNullOrWhiteSpace(Convert.ToString(freePaySum)))
                    freePaySum = 0.00m;
                //都为选中的情况下
                decimal say;
                foreach (var item in m_LstDebt)
                {
                    if (item.Checked == 1)
                    {
                        // Example: the free amount is 30 and a bill has needpay_amt 100 and
                        // pay_amt 100. Then say is -70, so pay_amt becomes 70 and settlefree_amt
                        // becomes 30. A free amount of 150 would instead free the whole 100, zero
                        // the pay and carry 50 forward.
                        if (item.pay_amt > 0)
                        {
                            say = freePaySum - Convert.ToDecimal(item.needpay_amt);
                            if (say > decimal.Zero)
                            {    //免单金额减去待结算账单金额结果大于0
                                //等于待结算账单金额
                                item.pay_amt = 0.00m;
                                item.settlefree_amt = item.needpay_amt;
                            }
                            else if (freePaySum > decimal.Zero)
                            {   //免单金额大于0
                                item.pay_amt = item.pay_amt - freePaySum;
                                item.settlefree_amt = freePaySum;
                            }
                            // The carried remainder is free minus needpay_amt. Once it is zero or
                            // below, no later bill receives a free amount.
                            freePaySum = say;
                        }
                        else
                        {
                            say = freePaySum - Convert.ToDecimal(item.needpay_amt);
                            if (say > decimal.Zero)
                            {    //免单金额减去待结算账单金额结果大于0
                                //等于待结算账单金额
                                item.settlefree_amt = item.needpay_amt;
                            }
                            else if (freePaySum > decimal.Zero)
                            {   //免单金额大于0
                                item.settlefree_amt = freePaySum;
                            }
                            freePaySum = say;
                        }
                    }
                }
                // Unchecked bills get whatever free amount is left after the checked ones, using
                // the same steps.
                foreach (var item in m_LstDebt)
                {
                    if (item.Checked == 0)
                    {
                        if (item.pay_amt > 0)
                        {
                            say = freePaySum - Convert.ToDecimal(item.needpay_amt);
                            if (say > decimal.Zero)
                            {    //免单金额减去待结算账单金额结果大于0
                                //等于待结算账单金额
                                item.pay_amt = 0.00m;
                                item.settlefree_amt = item.needpay_amt;
                            }
                            else if (freePaySum > decimal.Zero)
                            {   //免单金额大于0
                                item.pay_amt = item.pay_amt - freePaySum;
                                item.settlefree_amt = freePaySum;
                            }
                            freePaySum = say;
                        }
                        else
                        {
                            say = freePaySum - Convert.ToDecimal(item.needpay_amt);
                            if (say > decimal.Zero)
                            {    //免单金额减去待结算账单金额结果大于0
                                //等于待结算账单金额
                                item.settlefree_amt = item.needpay_amt;
                            }
                            else if (freePaySum > decimal.Zero)
                            {   //免单金额大于0
                                item.settlefree_amt = freePaySum;
                            }
                            freePaySum = say;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// A click in column 0 whose column is named "Checked" flips the integer Checked flag of
        /// the first data-source item with the row's sheet_no. This is the flag that decides
        /// allocation order in the two calculations. The grid's DataSource must be a List of
        /// rp_vipdebtParam, or the cast throws.
        /// </summary>
        private void dgvVipDebtDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and clicks with no current cell are ignored.
            if (e.RowIndex == -1 || dgvVipDebtDetail.CurrentCell == null)
            {
                return;
            }
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                var data = (List<rp_vipdebtParam>)this.dgvVipDebtDetail.DataSource;
                if (data == null)
                {
                    return;
                }
                var dataBoundItem = dgvVipDebtDetail.Columns[e.ColumnIndex].Name;
                if (dataBoundItem == "Checked")
                {
                    var settlesheet_no = Convert.ToString(dgvVipDebtDetail.Rows[e.RowIndex].Cells["settlesheet_no"].Value);
                    var sheetNo = Convert.ToString(dgvVipDebtDetail.Rows[e.RowIndex].Cells["sheet_no"].Value);
                    var bChecked = Convert.ToString(dgvVipDebtDetail.Rows[e.RowIndex].Cells["Checked"].Value);
                    rp_vipdebtParam vipdebtParam = data.Find(x => x.sheet_no == sheetNo);
                    if (vipdebtParam != null)
                    {
                        if (vipdebtParam.Checked == 1)
                        {
                            vipdebtParam.Checked = 0;
                        }
                        else
                        {
                            vipdebtParam.Checked = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps DetailPageIndex within 1 to DetailPageCount. Going past the last page puts the
        /// index back to the last page and shows a message instead of rebinding.
        /// </summary>
        private void btnDetailNextPage_Click(object sender, EventArgs e)
        {
            DetailPageIndex++;
            if (DetailPageIndex > DetailPageCount)
            {
                DetailPageIndex = DetailPageCount;
                MessageBoxEx.Show("当前已经是最大页！");
                return;
            }
            else
            {
                BindVipSettleDetailData(DetailPageIndex);
            }

        }

        /// <summary>
        /// Moves back one detail page. Going below 1 sets the index back to 1 and shows a message
        /// without rebinding.
        /// </summary>
        private void btnDetailLastPage_Click(object sender, EventArgs e)
        {
            DetailPageIndex--;
            if (DetailPageIndex < 1)
            {
                DetailPageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
                return;
            }
            else
            {
                BindVipSettleDetailData(DetailPageIndex);
            }
        }


    }
}
