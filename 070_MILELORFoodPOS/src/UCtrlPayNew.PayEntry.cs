/*
 * Runs the payment step of a sales checkout control. Pay is the entry point. It first makes sure
 * the current operator has an open shift (deal). While the bill is not yet covered (isOk false),
 * it checks the amount just entered with validate, splits it into payment rows with statistics and
 * adds them to the payment grid with AddGridView. Once the bill is covered it saves the sale, logs
 * it, shows the result, updates the customer display and clears all amounts for the next bill. The
 * amount fields, payWay, cardNo, isOk, the count field and the grid rows are shared by these
 * methods, and the isOk value set by statistics decides which branch the next Pay call takes.
 */
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.Pay;


namespace MILELOR.Food.POS
{
    public partial class UCtrlPayNew : UserControl
    {
        #region 功能函数
        /// <summary>
        /// Tags the four quick-amount buttons and sets their value and caption from the first four
        /// amounts GetQuickKeyLst returns for the amount due. If fewer than four come back, the
        /// indexer throws and the error is only logged, so buttons set before the failure keep
        /// their new values and the rest keep their old ones.
        /// </summary>
        private void SetQuickKey(decimal payAmt)
        {
            try
            {
                List<decimal> baseStep = bizSale.GetQuickKeyLst(payAmt);
                btn100.Tag = btn50.Tag = btn20.Tag = btn10.Tag = "quickkey";
                btn100.buttonValue = btn100.ButtonText = baseStep[0].ToString();
                btn50.buttonValue = btn50.ButtonText = baseStep[1].ToString();
                btn20.buttonValue = btn20.ButtonText = baseStep[2].ToString();
                btn10.buttonValue = btn10.ButtonText = baseStep[3].ToString();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 支付
        /// </summary>
        private void Pay()
        {
            string methodName = string.Empty;
            List<PayInfo> lstPay = null;
            try
            {
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    List<pos_deal> lstDeal = bizDeal.GetDealNow().LstResult;
                    if (lstDeal != null && lstDeal.Count > 0)
                    {
                        // Only the first open deal is ever examined, because both paths through
                        // the loop body leave it after one item.
                        foreach (pos_deal item in lstDeal)
                        {
                            if (item.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", item.oper_id));
                                return;
                            }
                            SysParam.DealNo = item.deal_no;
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
                    // Even with a cached deal number, an open deal of another operator still
                    // blocks payment; the cached number is kept unchanged.
                    List<pos_deal> lstDeal = bizDeal.GetDealNow().LstResult;
                    if (lstDeal != null && lstDeal.Count > 0)
                    {
                        foreach (pos_deal item in lstDeal)
                        {
                            if (item.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", item.oper_id));
                                return;
                            }
                            break;
                        }
                    }
                }

                // This catches both a FrmDealNow dialog closed without starting a shift and a
                // cached number that was blank from the start.
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    MessageBoxEx.Show(string.Format("操作员[{0}]还未当班，必须当班以后才允许结账", SysParam.operId));
                    return;
                }

                if (!this.isOk)
                {//点击【微信】按钮，isOk的值为false。
                    // validate can fail (the message is shown and nothing is recorded), or pass
                    // with a question text, where Cancel also stops before any amount is recorded.
                    Result result = this.validate();
                    if (!result.bResult)
                    {
                        MessageBoxEx.Show(result.oResult.ToStringEx());
                        return;
                    }
                    if (!string.IsNullOrEmpty(result.oResult.ToStringEx()))
                    {
                        DialogResult r = MessageBoxEx.ShowQuestion(result.oResult.ToStringEx());
                        if (r == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    // statistics adds the entered amount to paidAmt and sets isOk true when the
                    // bill is now covered, so the recursive Pay call below goes straight into the
                    // save branch and one click both records and settles the payment.
                    lstPay = this.statistics();
                    AddGridView(lstPay);
                    OperAddLog(lstPay);
                    if (this.isOk)
                    {
                        this.Pay();
                    }
                }
                else
                {//点击【确定支付】按钮，isOk的值为true。
                    // Disabled so the sale cannot be saved twice while SaveSale runs; the finally
                    // block enables it again on every exit, including the early returns.
                    btnAccount.Enabled = false;

                    BizResult bizResult = SaveSale();
                    if (bizResult.bResult)
                    {//订单已经结算完成
                        FrmPayDisplay frmPayDisplay = new FrmPayDisplay();
                        frmPayDisplay.pay = this.lblPaidAmt.Text;
                        // changeAmt comes from statistics as accountAmt minus paidAmt, so for a
                        // bill of 80 paid with 100 it holds -20 and is shown as "-20.00".
                        frmPayDisplay.zhaol = changeAmt.ToString("0.00");
                        string ad = string.Empty;


                        //写入当前日志
                        pos_log log = new pos_log();
                        log.oper_type = 30.ToStringEx();
                        log.sheet_no = this.sheetNo;
                        log.oper_txt = string.Format("结算完成，应收：{0}，实收：{1}，找零：{2}{3}", this.lblAccountAmt.Text, frmPayDisplay.pay, frmPayDisplay.zhaol, ad);
                      
                        BizLog.AddOperLog(log);

                        frmPayDisplay.ShowDialog();

                        // Subscribers get the table number of the settled sale only after the
                        // result dialog has been closed.
                        if (EventPayFinishResult != null)
                        {
                            EventPayFinishResult(saleParam.master.dr_no);
                        }

                        // The change is sent to the customer display only when a display device is
                        // configured and its name, trimmed and lower-cased, is not "none".
                        string showDeviceSet = string.IsNullOrEmpty(PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : PosConfig.PosInstance.MoneyBox.SeledShowDevice;

                        if (showDeviceSet.Trim() != "" && showDeviceSet.ToLower().Trim() != "none")
                        {
                            display_info disinfo = new display_info();
                            disinfo.disCmd = DisCmd.上屏;
                            disinfo.disText = new string[] { changeAmt.ToString("0.00") };
                            Display.SendDis(disinfo);
                        }

                        // Pay types and bank cards are reloaded and every amount, label, card
                        // number and grid row is cleared so the control starts the next bill
                        // empty, with payWay set back to "100".
                        this.LoadSystemPayType();
                        this.LoadBankCard();

                        this.mlAmt = this.thisPayAmt = this.paidAmt = this.accountAmt = this.saleAmt = this.changeAmt = 0.00M;

                        this.payWay = "100";

                        this.lblPaidAmt.Text = "0";
                        this.lblMLAmt.Text = "0.00";
                        this.lblChange_Amt.Text = "0";

                        this.dgvPayInfos.Rows.Clear();

                        this.cardNo = string.Empty;

                        // When related tables are recorded, the first one is offered; choosing
                        // Cancel returns here, so SetPayStatus below is not called on that path.
                        if (sourceDrNo?.Count>0)
                        {
                            bi_deskroom_statusParam bi = new bi_deskroom_statusParam();

                            bi = sourceDrNo.FirstOrDefault();

                            DialogResult result = MessageBoxEx.ShowQuestion("发现相关联桌台：【"+ bi?.dr_name+ "】,是否调出桌台？");
                            if (result == System.Windows.Forms.DialogResult.Cancel)
                            {
                                return;
                            }
                            if (EventResultDeskInfo != null)
                            {
                                EventResultDeskInfo(bi);
                            }
                        }
                    }
                    else
                    {       
                        // This one error text is not shown as a payment failure, because the text
                        // itself tells the user the data will be refreshed; any other error is
                        // shown with a failure prefix.
                        if (bizResult.errMsg != "结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！")
                        {
                            MessageBoxEx.Show("支付失败，原因：" + bizResult.errMsg);
                        }
                    }
                    // The status label is refreshed after either outcome of SaveSale.
                    SetPayStatus();
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                btnAccount.Enabled = true;
            }
        }

        private void SetPayStatus()
        {
            // The label is shown only when a sale master exists and its pay_status is "01"; with
            // no sale parameters or no master it is hidden.
            if (saleParam != null
                && saleParam.master != null
                && saleParam.master.pay_status == "01"
               )
            {
                this.lblPayStatus.Visible = true;
            }
            else
            {
                this.lblPayStatus.Visible = false;
            }
        }

        /// <summary>
        /// 增加数据(已存在付款方式改为增加金额)
        /// </summary>
        /// <param name="payInfos"></param>
        private void AddGridView(List<PayInfo> payInfos)
        {
            // A row with a blank PayType stops the whole loop, so entries earlier in the same list
            // stay in the grid and later ones are dropped.
            foreach (PayInfo payInfo in payInfos)
            {
                if (string.IsNullOrWhiteSpace(payInfo.PayType))
                {
                    MessageBoxEx.Show("付款方式错误，请重试！");
                    return;
                }

                // Existing rows are matched on the payWay and cardNo fields, not on the values in
                // payInfo. Amounts are added to the first matching row not yet saved.
                if (this.isExists(payWay, payInfo.CardNo))
                {
                    foreach (DataGridViewRow dr in this.dgvPayInfos.Rows)
                    {
                        if (payWay == dr.Cells["colPayWay"].Value.ToStringEx() && cardNo == dr.Cells["colCardNo"].Value.ToStringEx() && dr.Cells["colIsNew"].Value.ToStringEx() == "1")
                        {
                            dr.Cells["colPayAmt"].Value = dr.Cells["colPayAmt"].Value.ToDecimal() + payInfo.Paid;
                            break;
                        }
                    }
                }
                else
                {
                    // The new row is added before GetFlowId runs, so the grid is never empty
                    // during that call.
                    int index = this.dgvPayInfos.Rows.Add();
                    this.dgvPayInfos.Rows[index].Cells["colFlow"].Value = this.GetFlowId();
                    this.dgvPayInfos.Rows[index].Cells["colPayWay"].Value = payWay;
                    if (payWay == "111")
                    {

                        this.dgvPayInfos.Rows[index].Cells["colPayWayName"].Value = "智鼎会员";
                    }
                    else if (payWay == "112")
                    {

                        this.dgvPayInfos.Rows[index].Cells["colPayWayName"].Value = "威云会员";
                    }
                    else if (payWay == "113")
                    {

                        this.dgvPayInfos.Rows[index].Cells["colPayWayName"].Value = "抖音券";
                    }
                    else
                    {
                        this.dgvPayInfos.Rows[index].Cells["colPayWayName"].Value = BizCommon.GetPos_PayWayName(payWay);
                    }

                    this.dgvPayInfos.Rows[index].Cells["oper_id"].Value = payInfo.oper_id;
                    this.dgvPayInfos.Rows[index].Cells["colPayAmt"].Value = payInfo.Paid.ToString("0.00");
                    // For method "102" the card column holds Cmpy_no and pay_memo holds Cus_Man
                    // instead of the card number and an empty memo.
                    this.dgvPayInfos.Rows[index].Cells["colCardNo"].Value = payWay == "102" ? Cmpy_no : payInfo.CardNo;
                    this.dgvPayInfos.Rows[index].Cells["colTransNo"].Value = transNo;
                    this.dgvPayInfos.Rows[index].Cells["colPayType"].Value = payInfo.PayType;
                    // The "1" in colIsNew marks a row as not yet saved; only such rows can be
                    // merged by the branch above.
                    this.dgvPayInfos.Rows[index].Cells["colIsNew"].Value = "1";
                    this.dgvPayInfos.Rows[index].Cells["pay_memo"].Value = payWay == "102" ? Cus_Man : "";
                    this.dgvPayInfos.CurrentCell = this.dgvPayInfos.Rows[index].Cells["colPayAmt"];
                }
            }
        }

        /// <summary>
        /// 判断付款方式是否已经存在
        /// </summary>
        /// <param name="payWay">付款方式</param>
        private bool isExists(string payWay, string cardNo)
        {
            bool bresult = false;
            // A blank card number always gives false, so rows without a card are never merged and
            // each such payment gets its own row.
            if (string.IsNullOrWhiteSpace(cardNo)) return bresult;
            foreach (DataGridViewRow dr in this.dgvPayInfos.Rows)
            {

                // Only unsaved method "103" rows with the same card are reported as existing. Every
                // other method adds a new row.
                if (payWay == "103")
                {
                    if (payWay == dr.Cells["colPayWay"].Value.ToStringEx() && cardNo == dr.Cells["colCardNo"].Value.ToStringEx() && dr.Cells["colIsNew"].Value.ToStringEx() == "1")
                    {
                        bresult = true;
                    }
                }
            }
            return bresult;
        }

        /// <summary>
        /// 获取支付流水号
        /// </summary>
        /// <returns></returns>
        private int GetFlowId()
        {
            // The next flow number is one above the largest of the count field and the colFlow
            // values, and count then keeps that number. For example, with count 0 and rows
            // numbered 1 and 2, it returns 3 and stores 3. On the next call with rows 1, 2 and 3,
            // count wins and 4 is returned.
            int flowId = 1;
            int temp = 0;

            // An empty grid returns 1 without touching count, so count keeps its last value after
            // the grid is cleared.
            if (this.dgvPayInfos.Rows.Count == 0) return flowId;

            foreach (DataGridViewRow dr in this.dgvPayInfos.Rows)
            {
                if (count != 0 && count > temp)
                {
                    temp = count;
                }
                else if (dr.Cells["colFlow"].Value.ToIntEx() > temp)
                {
                    temp = dr.Cells["colFlow"].Value.ToIntEx();
                }
            }

            flowId = temp + 1;
            count = flowId;

            return flowId;
        }

        /// <summary>
        /// 写入操作日志
        /// </summary>
        private void OperAddLog(List<PayInfo> payInfos)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 校验
        /// </summary>
        /// <returns></returns>
        private Result validate()
        {
            // The result starts as success with no message. Callers read a non-empty message on
            // success as a question to confirm.
            Result result = new Result();
            result.bResult = true;
            string refundMoeny = BizSystem.GetValue("refundMoeny", false);
            string posReceiptTimes = BizSystem.GetValue("posReceiptTimes", false);
            // An unset posReceiptTimes counts as "0", which rejects any underpayment.
            if (string.IsNullOrEmpty(posReceiptTimes))
            {
                posReceiptTimes = "0";
            }
            // Nothing entered and nothing paid is rejected on a non-zero bill unless the bar
            // setting is on; a zero bill passes with nothing entered.
            if (this.thisPayAmt == 0 && this.accountAmt != 0 && this.paidAmt == 0 && !PosConfig.PosInstance.itemSetup.isBar)
            {//账单金额为0时，允许不填写结算金额
                result.oResult = "请输入支付金额!";
                result.bResult = false;
                return result;
            }
            if (this.accountAmt - (this.thisPayAmt + this.paidAmt) > 0)
            {
                // For the non-cash trade only "0" rejects an underpayment, and any other setting
                // lets it through with no message. For cash trade, "2" turns the rejection into a
                // question and other values pass silently.
                if (SysParam.Trade == PosTrade.非现结)
                {
                    if (posReceiptTimes == "0")
                    {
                        result.oResult = "付款金额不能小于应付金额";
                        result.bResult = false;
                    }
                }
                else
                {
                    if (posReceiptTimes == "0")
                    {
                        result.oResult = "付款金额不能小于应付金额";
                        result.bResult = false;
                    }
                    else if (posReceiptTimes == "2")
                    {
                        result.oResult = "多次收款,是否继续？";
                        result.bResult = true;
                    }
                }
            }
            else if ((this.paidAmt + this.thisPayAmt) - this.accountAmt >= 100)
            {
                if (refundMoeny == "0")
                {
                    result.oResult = "找零不能大于等于100";
                    result.bResult = false;
                }
                else if (refundMoeny == "1")
                {
                    result.oResult = null;
                    result.bResult = true;
                }
                else if (refundMoeny == "2")
                {
                    result.oResult = "找零大于等于100,是否继续？";
                    result.bResult = true;
                }
            }

            return result;

        }

        /// <summary>
        /// 总额统计(这里使用直接修改GridView的值实现,简单快捷)
        /// </summary>
        private List<PayInfo> statistics()
        {
            List<PayInfo> lstPayInfo = new List<PayInfo>();
            // Exact payment adds one row of type "01" and sets isOk true. For example, a bill of
            // 100 with 40 already paid and 60 entered ends with paidAmt 100 and 0 still due.
            if (this.accountAmt - (this.thisPayAmt + this.paidAmt) == 0)
            {
                this.paidAmt += thisPayAmt;
                lstPayInfo.Add(new PayInfo { Change = 0, Obligation = 0, Payable = thisPayAmt, Paid = thisPayAmt, PayType = "01", CardNo = this.cardNo, oper_id = SysParam.operId });
                this.lblPaidAmt.Text = Utils.TryMath(this.paidAmt);
                this.lblWaitPayAmt.Text = Utils.TryMath((this.accountAmt - this.paidAmt));
                this.isOk = true;
            }
            else if (this.accountAmt - (this.thisPayAmt + this.paidAmt) > 0)
            {
                // Underpayment sets Payable to accountAmt minus only this entry. For example, a
                // bill of 100 with 30 paid and 50 entered gives Payable 50, paidAmt 80 and 20
                // still due, and isOk stays false.
                lstPayInfo.Add(new PayInfo { Change = 0, Obligation = 0, Payable = accountAmt - thisPayAmt, Paid = thisPayAmt, PayType = "01", CardNo = this.cardNo, oper_id = SysParam.operId });
                this.paidAmt += thisPayAmt;
                this.lblPaidAmt.Text = Utils.TryMath(this.paidAmt);
                this.lblWaitPayAmt.Text = Utils.TryMath((this.accountAmt - this.paidAmt));
                this.isOk = false;
            }
            else if (this.thisPayAmt > 0 || this.paidAmt > 0)
            {//如果大于0
                // Overpayment adds the entry as type "01" and a second row of type "00" holding
                // the negative change. For example, a bill of 80 with 100 entered gives rows of
                // 100 and -20, changeAmt -20 and isOk true.
                this.paidAmt += this.thisPayAmt;
                this.changeAmt = this.accountAmt - this.paidAmt;
                if (this.thisPayAmt != 0)
                {
                    lstPayInfo.Add(new PayInfo { Change = 0, Obligation = 0, Payable = this.thisPayAmt, Paid = this.thisPayAmt, PayType = "01", CardNo = this.cardNo, oper_id = SysParam.operId });
                }
                lstPayInfo.Add(new PayInfo { Change = 0, Obligation = 0, Payable = this.changeAmt, Paid = this.changeAmt, PayType = "00", CardNo = "", oper_id = SysParam.operId });
                this.lblPaidAmt.Text = Utils.TryMath(this.paidAmt);
                this.lblWaitPayAmt.Text = Utils.TryMath(0);
                this.lblChange_Amt.Text = Utils.TryMath(this.changeAmt);
                this.isOk = true;
            }

            // When none of the three cases applies, the list comes back empty and isOk is left as
            // it was. The input box always gets the amount still due, selected so that the next
            // typing replaces it.
            this.lblChange_Amt.Text = Utils.TryMath(this.changeAmt);
            this.txtPay.Text = this.lblWaitPayAmt.Text;
            this.txtPay.SelectAll();
            return lstPayInfo;
        }
        #endregion

        #region 广告播放

        private void AdDisplay(bool isShow,string yinsamt,string yishousamt,string daishou,string zhaol)
        {
        }

        #endregion

        /// <summary>
        /// 获取数量跟单价
        /// </summary>
        /// <param name="qty">数量</param>
        /// <param name="price">价格</param>
        /// <returns>是否存在赠送商品</returns>
        private bool GetQtyPrice(out decimal qty, out decimal price)
        {
            // Sums Actual_Qty and real_prc over all sale details and returns the price sum divided
            // by the total quantity. For example, quantities 2 and 1 with prices 10 and 20 give
            // qty 3 and price 10. If the total quantity is 0, price is the plain sum of real_prc.
            bool isFree = false;
            qty = 0;
            price = 0;

            try
            {
                decimal tempQty = 0;
                decimal tempPrice = 0;

                if (saleParam.details?.Count>0)
                {
                    foreach (pos_detail posDetail in saleParam.details)
                    {
                        tempQty += posDetail.Actual_Qty();
                        // A detail with no real_prc makes Value throw. The error is caught and
                        // logged before qty and price are assigned, so both stay 0.
                        tempPrice += posDetail.real_prc.Value;
                    }

                    qty = tempQty;
                    price = tempPrice;
                    if (tempQty != 0)
                    {
                        price = tempPrice / qty;
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return isFree;
        }
    }
}
