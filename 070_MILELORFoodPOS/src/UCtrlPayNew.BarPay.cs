/*
 * Handles gift-voucher payment, scan-pay settlement and deposit refunds for the checkout control.
 * The voucher methods add rows to dgvPayInfos against the amount still due. QTPrice then totals
 * the discount-type rows, calls statistics and sends the new total to the customer display. The
 * pay button runs lock, permission, amount and shift checks before BarPay, which saves the sale
 * when isOk is set, or else validates, adds pay rows and calls itself again. BackDeposit reads the
 * sheet's deposits and passes a per-pay-way allocation to MoreBack, whose refund handlers share a
 * running sort number and a carried amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Printing;


using MILELOR.Food.POS.ServiceModel;
using MILELOR.Food.POS.Device;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 结帐界面
    /// </summary>
    public partial class UCtrlPayNew : UserControl
    {
        #region 礼券支付
        /// <summary>
        /// 礼券支付（类型06）
        /// </summary>
        /// <param name="dic">券号与面值</param>
        private void GetdicGiftVoucherPay(Dictionary<string, decimal> dic)
        {
            // thisPayAmt is reset, so on the adding path it ends up holding only what this call's
            // vouchers deduct.
            thisPayAmt = 0;
            if (dic != null && dic.Count > 0)
            {
                bool isUsedUp = false;
                // The amount still due is read once from lblWaitPayAmt and spent down in a local
                // variable; the label itself is not changed inside this loop.
                decimal remainAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                foreach (KeyValuePair<string, decimal> voucher in dic)
                {
                    // Keys already in dicGiftVoucherPay, from this call or an earlier one, are
                    // skipped, so scanning the same voucher twice adds no second row.
                    if (dicGiftVoucherPay.ContainsKey(voucher.Key)) continue;

                    dicGiftVoucherPay.Add(voucher.Key, voucher.Value);
                    decimal deductAmt = Utils.ToDecimal(voucher.Value);
                    // The voucher that reaches or passes the remaining amount deducts only what is
                    // left, and every voucher after it deducts 0 but still gets a row. Example: 50
                    // due with vouchers of 30, 30 and 30 gives deductions of 30, 20 and 0. A
                    // voucher exactly equal to the remainder also takes this branch.
                    if (remainAmt - deductAmt <= 0)
                    {
                        deductAmt = isUsedUp ? 0 : remainAmt;
                        remainAmt = 0;
                        isUsedUp = true;
                    }
                    else
                    {
                        remainAmt -= deductAmt;
                    }
                    thisPayAmt += deductAmt;

                    // Each voucher becomes one new grid row with pay way "100" and pay type "06".
                    // The memo keeps the face value next to the amount actually deducted, since
                    // the two differ once the bill is used up.
                    int index = dgvPayInfos.Rows.Add();
                    DataGridViewRow row = dgvPayInfos.Rows[index];
                    row.Cells["colFlow"].Value = GetFlowId();
                    row.Cells["colPayWay"].Value = "100";
                    row.Cells["colPayWayName"].Value = "礼券 " + voucher.Value.ToString() + "元";
                    row.Cells["colPayAmt"].Value = deductAmt.ToString("0.00");
                    row.Cells["colCardNo"].Value = voucher.Key;
                    row.Cells["colTransNo"].Value = string.Empty;
                    row.Cells["colPayType"].Value = "06";
                    row.Cells["colIsNew"].Value = "1";
                    row.Cells["pay_memo"].Value = "礼券面值" + Utils.ToStringEx(voucher.Value) + "元，实际抵扣" + Utils.ToStringEx(deductAmt) + "元";
                    row.Cells["oper_id"].Value = SysParam.operId;
                    // Moving CurrentCell to the new row's amount cell keeps the latest voucher
                    // selected in the grid.
                    dgvPayInfos.CurrentCell = row.Cells["colPayAmt"];
                }
            }
            else
            {
                // A null or empty dictionary removes all type "06" rows. Each pass scans from the
                // top, removes the first match and starts over, because removing a row shifts the
                // indexes under the for loop. A pass that reaches the last row without a match, or
                // an empty grid, ends the loop.
                bool hasVoucherRow = true;
                while (hasVoucherRow)
                {
                    if (dgvPayInfos.Rows.Count <= 0)
                    {
                        hasVoucherRow = false;
                    }
                    for (int y = 0; y < dgvPayInfos.Rows.Count; y++)
                    {
                        DataGridViewRow row = dgvPayInfos.Rows[y];
                        if (Utils.ToStringEx(row.Cells["colPayType"].Value) == "06")
                        {
                            // The removed row's amount is taken off thisPayAmt before the row is
                            // removed from the grid.
                            thisPayAmt -= Utils.ToDecimal(row.Cells["colPayAmt"].Value);
                            dgvPayInfos.Rows.Remove(row);
                            break;
                        }
                        if (y + 1 == dgvPayInfos.Rows.Count)
                        {
                            hasVoucherRow = false;
                        }
                    }
                }
                // Clearing the dictionary lets the same voucher numbers be accepted again later.
                dicGiftVoucherPay.Clear();
            }
            // QTPrice runs on both paths, so the discount label, the statistics and the customer
            // display follow the grid.
            QTPrice();
        }

        /// <summary>
        /// 无编号礼券支付（类型07）
        /// </summary>
        /// <param name="dic">编号与面值</param>
        private void GetdicGiftVoucherPayNoNum(Dictionary<string, decimal> dic)
        {
            // Follows the same flow as GetdicGiftVoucherPay, but tracks keys in
            // dicGiftVoucherPayNoNum and writes pay type "07". The two sets of rows are added and
            // removed independently of each other.
            thisPayAmt = 0;
            if (dic != null && dic.Count > 0)
            {
                bool isUsedUp = false;
                decimal remainAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                foreach (KeyValuePair<string, decimal> voucher in dic)
                {
                    if (dicGiftVoucherPayNoNum.ContainsKey(voucher.Key)) continue;

                    dicGiftVoucherPayNoNum.Add(voucher.Key, voucher.Value);
                    decimal deductAmt = Utils.ToDecimal(voucher.Value);
                    if (remainAmt - deductAmt <= 0)
                    {
                        deductAmt = isUsedUp ? 0 : remainAmt;
                        remainAmt = 0;
                        isUsedUp = true;
                    }
                    else
                    {
                        remainAmt -= deductAmt;
                    }
                    thisPayAmt += deductAmt;

                    int index = dgvPayInfos.Rows.Add();
                    DataGridViewRow row = dgvPayInfos.Rows[index];
                    row.Cells["colFlow"].Value = GetFlowId();
                    row.Cells["colPayWay"].Value = "100";
                    row.Cells["colPayWayName"].Value = "礼券 " + voucher.Value.ToString() + "元";
                    row.Cells["colPayAmt"].Value = deductAmt.ToString("0.00");
                    // The card number cell stores the key behind a "编号:" prefix, while type "06"
                    // rows store the bare key.
                    row.Cells["colCardNo"].Value = "编号:" + voucher.Key;
                    row.Cells["colTransNo"].Value = string.Empty;
                    row.Cells["colPayType"].Value = "07";
                    row.Cells["colIsNew"].Value = "1";
                    row.Cells["pay_memo"].Value = "礼券面值" + Utils.ToStringEx(voucher.Value) + "元，实际抵扣" + Utils.ToStringEx(deductAmt) + "元";
                    row.Cells["oper_id"].Value = SysParam.operId;
                    dgvPayInfos.CurrentCell = row.Cells["colPayAmt"];
                }
            }
            else
            {
                // Only type "07" rows are removed here, using the same restart-after-each-removal
                // scan as the type "06" path.
                bool hasVoucherRow = true;
                while (hasVoucherRow)
                {
                    if (dgvPayInfos.Rows.Count <= 0)
                    {
                        hasVoucherRow = false;
                    }
                    for (int y = 0; y < dgvPayInfos.Rows.Count; y++)
                    {
                        DataGridViewRow row = dgvPayInfos.Rows[y];
                        if (Utils.ToStringEx(row.Cells["colPayType"].Value) == "07")
                        {
                            thisPayAmt -= Utils.ToDecimal(row.Cells["colPayAmt"].Value);
                            dgvPayInfos.Rows.Remove(row);
                            break;
                        }
                        if (y + 1 == dgvPayInfos.Rows.Count)
                        {
                            hasVoucherRow = false;
                        }
                    }
                }
                dicGiftVoucherPayNoNum.Clear();
            }
            QTPrice();
        }

        /// <summary>
        /// 计算优惠金额并刷新客显
        /// </summary>
        private void QTPrice()
        {
            // Sums colPayAmt over every row whose pay type is "06", "05" or "11". Example: rows of
            // type 06 for 20, type 11 for 5 and a cash row for 30 give a discount of 25.
            decimal disAmt = 0;
            for (int d = 0; d < dgvPayInfos.Rows.Count; d++)
            {
                string payType = Utils.ToStringEx(dgvPayInfos.Rows[d].Cells["colPayType"].Value);
                if (payType == "06" || payType == "05" || payType == "11")
                {
                    disAmt += Utils.ToDecimal(dgvPayInfos.Rows[d].Cells["colPayAmt"].Value);
                }
            }
            // A zero or negative sum is shown as "0.00".
            lblDisAmt.Text = disAmt > 0 ? Utils.ToStringEx(disAmt) : "0.00";

            // statistics runs after lblDisAmt has been set; its return value is not used here.
            statistics();

            // The customer display is driven only when a device is selected and its name, trimmed
            // and compared case-insensitively, is not "none".
            var cmmPort = string.IsNullOrEmpty(MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice;
            if (cmmPort.Trim() != "" && cmmPort.ToLower().Trim() != "none")
            {
                var df = new display_info();
                df.disCmd = DisCmd.Total;
                // The display shows accountAmt minus the discount just summed. For example, 120.00
                // owed with 25.00 of discount rows shows 95.00.
                df.disText = new[] { (accountAmt - disAmt).ToString("0.00") };
                Device.Display.SendDis(df);
            }
        }
        #endregion

        #region 即付款
        /// <summary>
        /// 即付款
        /// </summary>
        private void butBarPay_Click(object sender, EventArgs e)
        {
            // The checks run in this order, and any failure returns before payment: table lock,
            // the "Account" permission, IsPay, the amount due, GetSaleDetail, then a confirmation
            // for large amounts.
            if (IsOrderLock()) { return; }
            string errMsg = string.Empty;
            if (!AuthOper.Authorized("Account", ref errMsg))
            {
                MessageBoxEx.Show("当前操作员没有设置结账权限！");
                return;
            }
            if (IsPay()) return;

            decimal waitPayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
            
            string payNoMoney = BizSystem.GetValue("IsMoneyZero",false);  //支付是否允许现金为0的情况
            // When the IsMoneyZero setting is "0", a zero amount due is refused as well as a
            // negative one. With any other setting, zero is allowed and only a negative amount is
            // refused.
            if (payNoMoney == "0" && waitPayAmt <= 0)
            {
                MessageBoxEx.Show("当前结账金额为0,不允许结算！");
                return;
            }
            else if (waitPayAmt < 0)
            {
                MessageBoxEx.Show("当前结账金额小于0,不允许结算！");
                return;
            }

            // GetSaleDetail returning true stops the payment at this point.
            if (GetSaleDetail())
            {
                return;
            }
            // thisPayAmt comes from the amount typed in txtPay. Above 100000 the cashier must
            // confirm, and only a Cancel answer aborts.
            thisPayAmt = Utils.TryDecimal(this.txtPay.Text);
            if (thisPayAmt > 100000)
            {
                DialogResult dlgResult = MessageBoxEx.ShowQuestion("金额过大是否继续?");
                if (dlgResult == DialogResult.Cancel)
                {
                    return;
                }
            }

            BarPay();
        }
        #endregion

        #region 扫码支付
        /// <summary>
        /// 扫码支付
        /// </summary>
        private void BarPay()
        {
            // Makes sure the current operator owns the open shift before anything else. Only the
            // first shift record is checked, because each loop breaks after it.
            try
            {
                String value = string.Empty;
                // With no shift number stored yet, the number is taken from the first open shift
                // if it belongs to this operator. With no open shift at all, FrmDealNow is shown
                // modally and the stored number is checked again below.
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    var result = bizDeal.GetDealNow();
                    if (result.LstResult != null && result.LstResult.Count > 0)
                    {
                        foreach (var deal in result.LstResult)
                        {
                            if (deal.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", deal.oper_id));
                                return;
                            }
                            SysParam.DealNo = deal.deal_no;
                            break;
                        }

                    }
                    else
                    {
                        FrmDealNow frm = new FrmDealNow();
                        frm.ShowDialog();
                    }
                }
                else
                {
                    // With a shift number already stored, the open shift's operator is still
                    // compared, but the stored number is kept.
                    var result = bizDeal.GetDealNow();
                    if (result.LstResult != null && result.LstResult.Count > 0)
                    {
                        foreach (var deal in result.LstResult)
                        {
                            if (deal.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", deal.oper_id));
                                return;
                            }

                            break;
                        }
                    }
                }

                // If the operator still has no shift number, for example after FrmDealNow is
                // closed without opening a shift, settlement stops here.
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    MessageBoxEx.Show(string.Format("操作员[{0}]还未当班，必须当班以后才允许结账", SysParam.operId));
                    return;
                }


                // isOk chooses between saving the sale and first building the pay rows. The else
                // branch ends by calling BarPay again once isOk is set, so a single click can pass
                // through both branches.
                if (isOk)
                {
                    // The account button stays disabled while SaveSale runs. The finally block
                    // enables it again on every exit, including early returns and exceptions.
                    btnAccount.Enabled = false;
                    
                    var result = SaveSale();

                    if (result.bResult)
                    {
                        var pay = new FrmPayDisplay
                        {
                            pay = lblPaidAmt.Text,
                            zhaol = changeAmt.ToString("0.00"),
                        };
                        // strChange stays empty, so the log text ends with the change amount.
                        string strChange = "";
                        #region 写即付款操作日志

                        MILELOR.Food.Model.pos_log model = new pos_log();

                        // Each completed settlement writes one operation log with type 30 and the
                        // sheet number, carrying the receivable, paid and change amounts.
                        model.oper_type = Utils.ToStringEx(30);
                        model.sheet_no = this.sheetNo;
                        model.oper_txt = string.Format("即付款模式结算完成，应收：{0}，实收：{1}，找零：{2}{3}", lblAccountAmt.Text, pay.pay, pay.zhaol, strChange);
                        BizLog.AddOperLog(model);

                        #endregion

                        // The payment display dialog is modal, so the finish event and the display
                        // update below wait until it is closed.
                        pay.ShowDialog();

                        // Subscribers to EventPayFinishResult receive the master's dr_no.
                        if (EventPayFinishResult != null) EventPayFinishResult(saleParam.master.dr_no);

                        var cmmPort = string.IsNullOrEmpty(MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice;
                        if (cmmPort.Trim() != "" && cmmPort.ToLower().Trim() != "none")
                        {
                            var df = new display_info();
                            // After payment, the customer display switches to showing the change
                            // amount.
                            df.disCmd = DisCmd.Amt;
                            df.disText = new[] { changeAmt.ToString("0.00") };
                            Device.Display.SendDis(df);
                        }
                        //刷新支付方式
                        LoadSystemPayType();

                        LoadBankCard();

                        // After pay types and bank cards are reloaded, all running amounts, the
                        // pay way, the labels, the grid and the card number are reset for the next
                        // bill.
                        saleAmt = thisPayAmt = accountAmt = paidAmt = changeAmt = mlAmt = 0;
                        payWay = "100";
                        lblPaidAmt.Text = "0";
                        lblMLAmt.Text = "0.00";
                        dgvPayInfos.Rows.Clear();
                        cardNo = String.Empty;
                    }
                    else
                    {
                        // Every failure message is shown except the one reporting that the table
                        // data changed.
                        if (result.errMsg != "结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！")
                        {
                            MessageBoxEx.Show("支付失败，原因：" + result.errMsg);
                        }
                    }
                    // SetPayStatus runs after the save both on success and on failure.
                    SetPayStatus();
                }
                else
                {
                    // validate reports an error as false with the message in oResult. On success,
                    // a non-empty oResult is a question the cashier must accept, and Cancel
                    // aborts.
                    var result = validate();
                    if (!result.bResult)
                    {
                        MessageBoxEx.Show(Utils.ToStringEx(result.oResult));
                        return;
                    }

                    if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                    {
                        DialogResult deResult = MessageBoxEx.ShowQuestion(Utils.ToStringEx(result.oResult));
                        if (deResult == DialogResult.Cancel)
                        {
                            return;
                        }
                    }

                    // statistics builds the pay list, which is added to the grid and written to
                    // the operation log before isOk is checked again.
                    var payList = statistics();
                    AddGridView(payList);

                    OperAddLog(payList);

                    if (isOk)
                    {
                        BarPay();
                    }
                }
            }
            catch (Exception err)
            {
                // Exceptions are only logged; the cashier sees no message from this catch.
                Log.WriteLog(this.GetType(), err);
            }
            finally
            {
                btnAccount.Enabled = true;
            }
        }
        #endregion

        #region 退定金
        /// <summary>
        /// 退定金
        /// </summary>
        /// <param name="saleParam"></param>
        private bool BackDeposit(PosSaleParam saleParam)
        {
            // Returns true whenever there is nothing to refund: a different trade mode, no sale
            // master, no deposits, or a deposit total of 0 or less. It returns false only when an
            // exception reaches the outer catch, after showing its message.
            bool result = true;

            if (SysParam.Trade != PosTrade.RestaurantLJFK) return true;

            if (saleParam == null || saleParam.master == null) return true;/*本地支付调用*/
            try
            {
                List<MILELOR.Food.Model.pos_deposit> LstDeposit = new List<MILELOR.Food.Model.pos_deposit>();
                int deposit_sort = 1;
                decimal deposit_amt = 0;

                BizPosDeposit biz = new BizPosDeposit();
                try
                {
                    // All deposits of the sheet are loaded. The next refund record's sort number
                    // is one above the largest sheet_sort, and the amount to return is the sum of
                    // deposit_amt. Example: deposits with sort 1 and 2 for 100 and 50 give
                    // deposit_sort 3 and deposit_amt 150.
                    var oResult =
                        biz.GetListPos_Deposit(new pos_deposit
                        {
                            softid = saleParam.master.softid,
                            sheet_no = saleParam.master.sheet_no,
                            isall = true
                        });
                    if (oResult.bResult)
                    {
                        LstDeposit = oResult.LstResult;
                        if (LstDeposit == null) LstDeposit = new List<pos_deposit>();
                        if (LstDeposit.Count > 0)
                        {
                            deposit_sort = LstDeposit.Max(p => p.sheet_sort) + 1;
                            deposit_amt = LstDeposit.Sum(p => p.deposit_amt);
                        }
                    }
                    if (deposit_amt <= 0) return true;
                }
                catch (Exception err) { Log.WriteLog(this.GetType(), err); }

                // If loading threw, deposit_amt is still 0 here, so no refund happens and the
                // method returns true.
                if (saleParam.posPays != null && deposit_amt > 0)
                {
                    bool bFlag = false;
                    bool refunded = true;
                    // bFlag is set when the pays use more than one distinct pay_way. A single pay,
                    // or several pays with the same way, leaves it false.
                    if (saleParam.posPays.Count > 1)
                    {
                        if (saleParam.posPays.Select(p => p.pay_way).Distinct().Count() > 1) bFlag = true;
                    }
                            
                    if (!bFlag)
                    {
                        // When any pay uses way 103, 110, 106, 111 or 112, FrmBackMorePay lets the
                        // cashier split the deposit, and its Value becomes the per-way allocation.
                        // Otherwise the whole deposit goes to key 100. The dialog's third argument
                        // is true on this single-pay-way path.
                        if (saleParam.posPays.Find(p => p.pay_way == "103" || p.pay_way == "110" || p.pay_way == "106" || p.pay_way == "111" || p.pay_way == "112") != null)
                        {
                            FrmBackMorePay frm = new FrmBackMorePay(saleParam.posPays, deposit_amt, true);
                            frm.ShowDialog();
                            // refunded is false only when the dialog closes without OK, which also
                            // skips MoreBack.
                            refunded = frm.DialogResult == DialogResult.OK;
                            if (frm.DialogResult == DialogResult.OK)
                            {
                                MoreBack(saleParam.posPays, frm.Value, ref deposit_sort, 0);
                            }
                        }
                        else
                        {
                            Dictionary<int, decimal> param = new Dictionary<int, decimal>();
                            param.Add(100, deposit_amt);
                            MoreBack(saleParam.posPays, param, ref deposit_sort, 0);
                        }
                    }
                    else
                    {
                        // Makes the same choice as the single-way path, but passes false to the
                        // dialog because several pay ways were used.
                        if (saleParam.posPays.Find(p => p.pay_way == "103" || p.pay_way == "110" || p.pay_way == "106" || p.pay_way == "111" || p.pay_way == "112") != null)
                        {
                            FrmBackMorePay frm = new FrmBackMorePay(saleParam.posPays, deposit_amt, false);
                            frm.ShowDialog();
                            refunded = frm.DialogResult == DialogResult.OK;
                            if (frm.DialogResult == DialogResult.OK)
                            {
                                MoreBack(saleParam.posPays, frm.Value, ref deposit_sort, 0);
                            }
                        }
                        else
                        {
                            Dictionary<int, decimal> param = new Dictionary<int, decimal>();
                            param.Add(100, deposit_amt);
                            MoreBack(saleParam.posPays, param, ref deposit_sort, 0);
                        }
                    }

                    // The master's paid amount is reduced by the whole deposit. This happens
                    // only when the refund went ahead.
                    if (refunded) this.saleParam.master.pay_amt = this.saleParam.master.pay_amt.Value - deposit_amt;
                    result = true;
                }
            }
            catch (Exception err)
            {
                // Exceptions that MoreBack rethrows end up here: they are logged, shown to the
                // cashier, and make the method return false.
                Log.WriteLog(this.GetType(), err);
                MessageBoxEx.Show(err.Message);
                result = false;
            }
            return result;
        }
        #region 多金额退款

        /// <summary>
        /// 多金额退款
        /// </summary>
        /// <param name="LstPay"></param>
        /// <param name="param"></param>
        /// <param name="deposits_sort"></param>
        /// <param name="oldamt"></param>
        /// <returns></returns>
        private bool MoreBack(List<pos_pay> LstPay, Dictionary<int, decimal> param, ref int deposits_sort, decimal oldamt)
        {
            // Each entry of param maps a pay way code to the amount to return through it, and
            // entries are processed in dictionary order. Codes 107, 108 and 109, and any code not
            // listed, do nothing.
            bool result = false;
            try
            {
                foreach (KeyValuePair<int, decimal> kv in param)
                {
                    switch (kv.Key)
                    {
                        case 106:
                            // deposits_sort and oldamt are passed by ref, so each handler
                            // continues the sort numbering and sees what earlier handlers left of
                            // oldamt.
                            MoreVpay(ref LstPay, ref deposits_sort, kv.Value, ref oldamt);
                            break;
                        case 110:
                            MoreYDpay(ref LstPay, ref deposits_sort, kv.Value, ref oldamt);
                            break;
                        case 103:
                            MoreVippay(ref LstPay, ref deposits_sort, kv.Value, ref oldamt);
                            break;
                        case 111:
                            MoreZDVippay(ref LstPay, ref deposits_sort, kv.Value, ref oldamt);
                            break;
                        case 112:
                            MoreWYVippay(ref LstPay, ref deposits_sort, kv.Value, ref oldamt);
                            break;
                        case 100:
                            MoreCashPay(ref LstPay, ref deposits_sort, kv.Value, ref oldamt);
                            break;
                        case 107:
                            break;
                        case 108:
                            break;
                        case 109:
                            break;

                    }
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(this.GetType(), err);
                // The exception is rethrown after logging, so the caller decides how to report it.
                throw;
            }
            return result;
        }

        private void MoreVpay(ref List<pos_pay> LstPay, ref int deposits_sort, decimal amt, ref decimal oldamt)
        {
            try
            {
                // Works only on pays with way 106. oldamt is first spread over them in list order,
                // each pay taking at most its own amount. refundAmt, fixed before that loop as amt
                // minus the starting oldamt, is then refunded across the list in one call.
                List<MILELOR.Food.Model.pos_pay> LstPayNew = LstPay.FindAll(x => x.pay_way == "106");

                decimal refundAmt = amt - oldamt;
                decimal assignMaxAmt = 0;

                foreach (MILELOR.Food.Model.pos_pay pay in LstPayNew)
                {
                    // Example: an oldamt of 30 over pays of 20 and 50 refunds 20, then 10, leaving
                    // oldamt at 0. Both callers in BackDeposit pass oldamt 0, so there the loop
                    // stops at the first pay.
                    if (oldamt > 0)
                    {
                        if (pay.pay_amt.Value - oldamt >= 0)
                        {
                            assignMaxAmt = oldamt;
                        }
                        else
                        {
                            assignMaxAmt = pay.pay_amt.Value;
                        }

                        // Only a successful refund lowers oldamt and the pay's own amount, and
                        // writes a deposit-return record with the current sort number, which then
                        // moves up by one.
                        bool result = RefundVpay(pay, assignMaxAmt);
                        if (result)
                        {
                            oldamt -= assignMaxAmt;
                            pay.pay_amt -= assignMaxAmt;
                            BackDeposit("", deposits_sort, "106", assignMaxAmt, "");
                            deposits_sort++;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // A refundAmt of exactly 0 still goes through the list refund; a negative one,
                // when oldamt exceeded amt, skips it. The record for this refund is written with
                // "1" as its last argument.
                if (refundAmt >= 0)
                {
                    bool result = RefundVpay(LstPayNew, refundAmt, out assignMaxAmt);
                    if (result)
                    {
                        BackDeposit("", deposits_sort, "106", refundAmt, "1");
                        deposits_sort++;
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are logged and not rethrown, so MoreBack goes on with its next entry.
                Log.WriteLog(this.GetType(), err);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 是否手动锁桌定时锁桌
        /// </summary>
        /// <returns></returns>
        private bool IsOrderLock()
        {
            // Returns true, blocking payment, only when the lock check succeeds with a non-empty
            // message that does not contain the manual-lock text "手动锁定"; that message is shown
            // first. A null result, a false bResult or an empty message all return false.
            var resultBiz = bizSale.IsOrderLock(sheetNo);
            if (resultBiz != null && resultBiz.bResult)
            {
                string errMsg = string.IsNullOrEmpty(resultBiz.errMsg) ? "" : resultBiz.errMsg;
                if (errMsg.Trim() != "")
                {
                    if (errMsg.Contains("手动锁定"))
                    {
                        return false;
                    }
                    else
                    {
                        MessageBoxEx.Show(resultBiz.errMsg);
                        return true;
                    }
                }
                else
                    return false;
            }
            else return false;
        }

        /// <summary>
        /// 获取剩余应支付金额
        /// </summary>
        /// <returns></returns>
        public decimal GetlblWaitPayAmt()
        {
            // Parses the label text with Utils.ToDecimal, so the value is whatever the label
            // currently shows.
            return Utils.ToDecimal(this.lblWaitPayAmt.Text);
        }
    }
}
