/*
 * Handles the payment panel's buttons, keypad and amount box for a POS sale, and turns the payment
 * grid into pos_pay records. Each payment handler first checks the order lock, then the operator's
 * permission through AuthOper, then whether the sheet is already settled or returned (IsPay). It
 * then opens a dialog and copies the dialog's amount, card and pay way into the shared fields
 * thisPayAmt, cardNo and payWay, and calls BarPay or Pay depending on itemSetup.isBar. After that,
 * or on cancel or error, payWay goes back to "100" and cardNo and transNo are cleared, so the next
 * payment starts from that default. The retail path stores its amounts in fields through
 * SnackOnPay and settles through SnackPay; GetPos_Pay later reads those fields to add rounding,
 * free-order and voucher rows after the grid's rows.
 */
#region 引入程序集
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model.Static;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using MILELOR.Food.Model.ShopMall;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;
using ThoughtWorks.QRCode.Codec;
using MILELOR.SrvProxy;
using MILELOR.Food.POS.Pay;
using MILELOR.Utility;

#endregion

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 支付界面
    /// </summary>
    public partial class UCtrlPayNew : UserControl
    {
        /// <summary>
        /// 挂账付款
        /// </summary>
        public void btnCmpyPay_Click(object sender, EventArgs e)
        {
            // Any exception in the checks, the dialog or the payment call is caught below, which
            // shows a message and restores the default payment state.
            try
            {
                // The order lock is checked before anything else, so a locked order ends the click
                // without the permission prompt or the paid-status query.
                if (IsOrderLock())
                {
                    return;
                }
                string resultMsg = string.Empty;
                // The button's Tag holds the permission key given to AuthOper. When it is refused,
                // this handler returns without a message of its own, unlike btnAccount_Click.
                bool rzlt = AuthOper.Authorized(Utils.ToStringEx(btnCmpyPay.Tag), ref resultMsg);
                if (!rzlt)
                {
                    return;
                }

                //判断是否重复付款
                if (IsPay()) return;

                if (GetSaleDetail())
                {
                    return;
                }

                // A blank box, or an amount of zero or less, stops here before any dialog opens;
                // for example "0" is refused and "50.5" goes on.
                if (string.IsNullOrEmpty(txtPay.Text.Trim()) || Utils.ToDecimal(txtPay.Text.Trim()) <= 0)
                {
                    MessageBoxEx.Show("请先输入挂账金额！");
                    return;
                }

                // Payable is the waiting amount shown on the label. When the label parses to zero
                // or less, the full account amount accountAmt is used instead, so the payment is
                // refused only when both are zero or less.
                decimal Payable = Utils.ToDecimal(this.lblWaitPayAmt.Text);
                if (Payable <= 0) Payable = accountAmt;

                if (Payable <= 0)
                {
                    MessageBoxEx.Show("会员支付，付款金额必须大于零！");
                    return;
                }

                // The dialog receives the typed amount, the sheet, the payable amount and the
                // current payment list. It can report a company debt through
                // EventResultCmpyVipDebtInfo, and frm_EventResultCmpyInfo then settles that debt
                // on its own with way "102".
                using (FrmCmpyVipDebt frm = new FrmCmpyVipDebt(vipInfo, null))
                {

                frm.payAmt = Utils.ToDecimal(txtPay.Text);
                frm.sheetNo = sheetNo;
                frm.Payable = Payable;
                frm.Lstpos_pay = GetListPos_Pay();
                frm.EventResultCmpyVipDebtInfo += new Action<bool, string, string, string, bool>(frm_EventResultCmpyInfo);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // On OK the dialog's amount, member info, card number and pay way replace the
                    // control's fields. In this branch only way "107" leads to a payment, so any
                    // other way returned by the dialog settles nothing here.
                    thisPayAmt = frm.payAmt;
                    isSync = false;
                    vipInfo = frm.m_vipInfo;
                    cardNo = frm.vip_no;
                    payWay = frm.payWay;

                    // Bar setups settle through BarPay and all others through Pay; each payment
                    // handler in this control makes the same split.
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        if (payWay == "107")
                        {
                            BarPay();
                        }
                    }
                    else
                    {
                        if (payWay == "107") Pay();
                    }
                    
                    // Both the OK and cancel branches reset the state, so neither a card number
                    // nor a non-default way carries over into the next payment.
                    payWay = "100"; cardNo = transNo = string.Empty;
                }
                else
                {
                    payWay = "100"; cardNo = transNo = string.Empty;
                }
                }
            }
            catch (Exception ex)
            {
                // The error path leaves the same state as a cancelled dialog (way "100", no card
                // or transaction number) and writes the exception to the log.
                MessageBoxEx.Show("单位挂账付款出现异常，转为现金付款！");
                cardNo = transNo = string.Empty;
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #region 事件处理
        /// <summary>
        /// 银行卡付款
        /// </summary>
        public void btnBankPay_Click(object sender, EventArgs e)
        {
            // Follows the same guard order as the company-debt handler: lock, permission from the
            // button Tag, paid status, then amount.
            try
            {
                if (IsOrderLock())
                {
                    return;
                }
                string resultMsg = string.Empty;
                bool rzlt = AuthOper.Authorized(Utils.ToStringEx(btnBankPay.Tag), ref resultMsg);
                if (!rzlt)
                {
                    return;
                }

                //判断是否重复付款
                if (IsPay()) return;

                if (GetSaleDetail())
                {
                    return;
                }

                // Uses the same fallback as the company-debt handler: the label amount, or
                // accountAmt when the label shows zero or less.
                decimal Payable = Utils.ToDecimal(this.lblWaitPayAmt.Text);
                if (Payable <= 0) Payable = accountAmt;

                if (Payable <= 0)
                {
                    MessageBoxEx.Show("银行卡，付款金额必须大于零！");
                    return;
                }

                payWay = "101";
                // The scan dialog receives the current card number, the sheet number and pay way
                // "101"; payWay is set to "101" on this control as well, so Pay or BarPay sees it.
                using (FrmPayScan frmPayBank = new FrmPayScan(cardNo, "") { sheetNo = sheetNo, Payable = accountAmt, payAmt = Payable, payWay = payWay = "101" })
                {
                if (frmPayBank.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's returned amount and payment id become thisPayAmt and cardNo,
                    // which the payment call that follows reads.
                    thisPayAmt = frmPayBank.payAmt;
                    cardNo = frmPayBank.payId;
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    payWay = "100"; cardNo = transNo = string.Empty;
                }
                else
                {
                    payWay = "100"; cardNo = transNo = string.Empty;
                }
                }
            }
            catch (Exception ex)
            {
                // On failure the state is reset to way "100" with no card or transaction number,
                // and the log entry is written under the FrmPay type.
                MessageBoxEx.Show("银行卡付款出现异常，转为现金付款！");
                cardNo = transNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        #region 支付宝付款


        /// <summary>
        /// 手机支付
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// 检测会员是否做折扣
        /// </summary>
        /// <returns></returns>
        private bool GetSaleDetail()
        {

            return false;
        }

        /// <summary>
        /// 付款
        /// </summary>
        private void btnAccount_Click(object sender, EventArgs e)
        {
            try
            {
                // The trade checks run before the lock, permission and paid-status checks. A bar
                // in the 东莞BAR trade clears the desk and retail goes to SnackPay, so neither route
                // passes through those checks here.
                if (SysParam.Trade == PosTrade.东莞BAR && PosConfig.PosInstance.itemSetup.isBar)
                {
                    DeskClear();
                    return;
                }
                if (SysParam.Trade == PosTrade.零售)
                {
                    SnackPay();
                    return;
                }

                if (IsOrderLock())
                {
                    return;
                }

                string resultMsg = string.Empty;
                // Unlike the card handlers, this uses the fixed permission key "Account" and tells
                // the operator when it is refused.
                bool rzlt = AuthOper.Authorized("Account", ref resultMsg);
                if (!rzlt)
                {
                    MessageBoxEx.Show("当前操作员没有设置结账权限！");
                    return;
                }

                //订单是否已经支付
                if (IsPay()) return;

                decimal Payable = Utils.ToDecimal(this.lblWaitPayAmt.Text);
                // The IsMoneyZero setting "0" forbids settling a zero amount; any other value lets
                // zero through. A negative amount is refused by the next check either way: Payable
                // 0 with "0" stops, with "1" continues, and -5 always stops.
                string sShow = BizSystem.GetValue("IsMoneyZero", false);
                if (sShow == "0")
                {
                    if (Payable <= 0)
                    {
                        MessageBoxEx.Show("当前结账金额为0,不允许结算！");
                        return;
                    }
                }
                if (Payable < 0)
                {
                    MessageBoxEx.Show("当前结账金额小于0,不允许结算！");
                    return;
                }

                if (GetSaleDetail())
                {
                    return;
                }
                // thisPayAmt comes from the typed text. Above 100000 the operator must confirm and
                // Cancel aborts; for example 150000 asks, while 99999 goes straight to Pay.
                thisPayAmt = Utils.TryDecimal(txtPay.Text);
                if (thisPayAmt > 100000)
                {
                    DialogResult dtRes = MessageBoxEx.ShowQuestion("金额过大是否继续?");
                    if (dtRes == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                Pay();
            }
            catch (Exception ex)
            {
                // Errors show the exception text and are logged. Unlike the card handlers, no
                // payment fields are reset here.
                MessageBoxEx.Show("结账失败，失败原因：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }
        
        /// <summary>
        /// 挂账付款
        /// </summary>
        /// <param name="isCancel"></param>
        /// <param name="cmpy_no"></param>
        /// <param name="custMan"></param>
        /// <param name="cmpy_name"></param>
        private void frm_EventResultCmpyInfo(bool isCancel, string cmpy_no, string custMan, string cmpy_name, bool IsCmpy)
        {
            // Sets way "102", takes the typed amount and stores the company number, contact and
            // company name in fields for BarPay or Pay to read. Afterwards it resets the way and
            // card data just as the button handlers do.
            payWay = "102";
            thisPayAmt = Utils.ToDecimal(txtPay.Text);
            Cmpy_no = cmpy_no;
            Cus_Man = custMan;
            Cmpy_Name = cmpy_name;
            if (PosConfig.PosInstance.itemSetup.isBar)
            {
                if (payWay == "102")
                {
                    BarPay();
                }
            }
            else
            {
                if (payWay == "102") Pay();
            }
            payWay = "100";
            cardNo = transNo = string.Empty;
        }
        #region 鼠标或键盘左键单击事件
        /// <summary>
        /// Hooks every control on the keypad panel except btnCancel to NumKeyboard_Click. Calling
        /// this a second time would attach the handler again, and each press would then be typed
        /// twice.
        /// </summary>
        private void RegNumKeyboard()
        {
            foreach (Control ctrol in pnlKeyBoard.Controls)
            {
                if (ctrol.Name != "btnCancel")
                    ctrol.Click += new EventHandler(NumKeyboard_Click);
            }
        }

        /// <summary>
        /// txtPay gets focus first because SendKeys types into whichever control has focus; the
        /// button's Tag then chooses the action.
        /// </summary>
        private void NumKeyboard_Click(object sender, EventArgs e)
        {
            txtPay.Focus();
            string tag = Utils.ToStringEx(((ButtonEx)sender).Tag);
            try
            {
                if (tag == "del")
                {
                    // The "del" tag sends a backspace, which removes the character before the
                    // caret in txtPay.
                    SendKeys.Send("{BACKSPACE}");
                }
                else if (tag == "quickkey")
                {
                    // For a quick key the box is cleared before the button's buttonValue is typed,
                    // so the preset amount replaces the text instead of being appended to it.
                    string stxtPay = Utils.ToStringEx(((ButtonEx)sender).buttonValue);
                    txtPay.Text = "";
                    SendKeys.Send(stxtPay);
                }
                else
                {
                    // Any other tag is typed as-is; for example tag "7" appends a 7. Because these
                    // are keystrokes, they pass through the txtPay_KeyPress filter like real
                    // typing.
                    SendKeys.Send(tag);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 取消现金支付
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Retail cancels by raising EventResult with an empty string and skips the paid check.
            // In other trades, an already-paid sheet has raised EventPayFinishResult inside IsPay
            // and cancel stops there; otherwise EventResult gets the master's dr_no when the
            // event, saleParam and its master are all set.
            if (SysParam.Trade == PosTrade.零售)
            {
                EventResult(string.Empty);
                return;
            }
            //判断是否重复付款
            if (IsPay()) { return; }
            if (EventResult != null && saleParam != null && saleParam.master != null) EventResult(saleParam.master.dr_no);
            return;
        }

        private void txtPay_KeyPress(object sender, KeyPressEventArgs e)
        {
            //只在文本框中允许输入数字以及退格键
            if (((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 45) && (e.KeyChar != 46))
                && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            if (e.KeyChar == 46 && txtPay.Text.IndexOf(".") > -1)
                e.Handled = true;
            if (e.KeyChar == 45 && !string.IsNullOrWhiteSpace(txtPay.Text)) //作为allowsign的判断
                e.Handled = true;

            // Raises this user control's own KeyPress with the same arguments, including the
            // Handled flag set above.
            base.OnKeyPress(e);
        }
        #endregion

        #region PRIVATE方法
        /// <summary>
        /// Returns true, which makes every caller stop, when the sheet's master record is already
        /// settled or its table has been returned. In both cases it also raises
        /// EventPayFinishResult with the master's dr_no.
        /// </summary>
        private bool IsPay()
        {
            bool rzlt = false;
            //订单是否已经支付
            PosSaleParam param = new PosSaleParam() { sheetNo = sheetNo, operDate = DateTime.Now.ToString("yyyyMMdd") + "' or oper_txt = '" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd") };
            // Only the first page of up to 50 masters is read, and the status checks apply only
            // when exactly one master matches; zero or several matches return false.
            param.iPageIndex = 1;
            param.iPageSize = 50;
            PageQueryResult<pos_master> masterResult = bizSale.GetMasterLst(param);
            if (masterResult.LstResult != null)
            {
                if (masterResult.LstResult.Count == 1)
                {
                    // Per the messages shown, pay_status "02" means the order is already settled
                    // and ret_flag "1" means the table was returned.
                    if (masterResult.LstResult[0].pay_status == "02")
                    {
                        MessageBoxEx.Show("当前订单已经结算，不需要重复结算！");
                        if (EventPayFinishResult != null) EventPayFinishResult(saleParam.master.dr_no);
                        return true;
                    }
                    if (masterResult.LstResult[0].ret_flag == "1")
                    {
                        MessageBoxEx.Show("当前桌台已经退台！");
                        if (EventPayFinishResult != null) EventPayFinishResult(saleParam.master.dr_no);
                        return true;
                    }
                }
            }
            return rzlt;
        }


        /// <summary>
        /// 打印开关
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Flips both IsPrint and IsNormalPrint to the opposite of the current IsNormalPrint
            // and saves Config.xml. The button's checked state changes only when the save
            // succeeds.
            PosConfig posConfig = PosConfig.PosInstance;
            bool _isPrint = !posConfig.PrintSetup.IsNormalPrint;
            string txt1 = string.Empty;
            posConfig.PrintSetup.IsPrint = posConfig.PrintSetup.IsNormalPrint = _isPrint;
            if (Xml.SaveConfig<PosConfig>(posConfig, "", "Config.xml"))
            {
                if (_isPrint)
                {
                    btnPrint.Checked = true;
                    MessageBoxEx.Show("开启打印！");
                }
                else
                {
                    btnPrint.Checked = false;
                    MessageBoxEx.Show("关闭打印！");
                }
            }
            else
            {
                // When saving fails, both flags return to their earlier value, so the settings in
                // memory still match the file.
                posConfig.PrintSetup.IsPrint = posConfig.PrintSetup.IsNormalPrint = !_isPrint;
            }
        }

        /// <summary>
        /// 线上支付
        /// </summary>
        /// <returns></returns>
        public bool IsOnLinePay()
        {
            // Scans the payment grid, skipping coupon rows (type "03") and deposit rows (memo 押金).
            // It returns true at the first row with way "104", "105" or "106", but only outside a
            // bar setup; on a bar it always returns false.
            foreach (DataGridViewRow dr in dgvPayInfos.Rows)
            {
                string payWay = Utils.ToStringEx(dr.Cells["colPayWay"].Value);
                string payType = Utils.ToStringEx(dr.Cells["colPayType"].Value);
                string pay_memo = Convert.ToString(dr.Cells["pay_memo"].Value);
                if (payType == "03")//优惠券抵款
                {
                    continue;
                }
                if (pay_memo == "押金")//押金付款排除
                {
                    continue;
                }
                if (payWay == "104" || payWay == "105" || payWay == "106")
                {
                    if (!PosConfig.PosInstance.itemSetup.isBar)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 会员支付
        /// </summary>
        /// <returns></returns>
        public bool IsVipPay()
        {
            // Returns true as soon as any grid row carries way "103", whatever its pay type or
            // memo.
            foreach (DataGridViewRow dr in dgvPayInfos.Rows)
            {
                string payWay = Utils.ToStringEx(dr.Cells["colPayWay"].Value);
                if (payWay == "103")//会员付款
                {
                    return true;
                }
            }
            return false;
        }
        #endregion 

        /// <summary>
        /// 结账方式
        /// </summary>
        public void RefreshPayPic(string service_amt, string cover_amt, bool mlAmt)
        {
            // Only stores the three values in the DZ fields; nothing else happens here.
            DZcover_amt = cover_amt;
            DZservice_amt = service_amt;
            DZmlAmt = mlAmt;
        }

        private void CombinationPosSaleParam()
        {

            // The shared discount flag and list are reset before the delegate builds saleParam
            // from the member info and the sheet, so entries from an earlier build are not left in
            // the list.
            StaticModel.FindDiscount = false;
            StaticModel.ListDiscount.Clear();
            StaticDelegate._CombinationPosSaleParam(saleParam, vipInfo, zdvipInfo, sheetNo);
        }
        #endregion
        #region 事件处理
        private void txtPay_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter works like the account button. In a bar setup the operator must first confirm
            // clearing the table, and only OK goes on.
            if (e.KeyCode == Keys.Return)
            {
                if (PosConfig.PosInstance.itemSetup.isBar)
                {
                    string message = string.Format("是否进行清台？");
                    DialogResult dr = MessageBoxEx.ShowQuestion(message);
                    if (dr == DialogResult.OK)
                    {
                        btnAccount_Click(sender, e);
                    }
                }
                else
                    btnAccount_Click(sender, e);
            }
        }

        private void lblWaitPayAmt_TextChanged(object sender, EventArgs e)
        {
            // In the 东莞BAR trade, every change to the waiting amount passes saleParam and the new
            // text to the display delegate, when one is set.
            if (SysParam.Trade == PosTrade.东莞BAR)
            {
                if (StaticDelegate._StaRefreshDisplay != null) StaticDelegate._StaRefreshDisplay(saleParam, lblWaitPayAmt.Text);
            }

        }

        private void UCtrlPay_VisibleChanged(object sender, EventArgs e)
        {
            // sheetNo is refreshed from GetPayAmtEvent on every visibility change, before any lock
            // call, so those calls use the current sheet.
            if (GetPayAmtEvent != null)
            {
                PayInfo pi = GetPayAmtEvent();
                sheetNo = pi.sheetNo;
            }
            if (SysParam.Trade == PosTrade.东莞BAR)
            {
                // When the panel hides, the lock is removed only if IsOrderLock reports one and
                // its oResult equals SysParam.Jh; the display is then cleared.
                if (!Visible)
                {
                    BizResult brIsOrderLock = bizSale.IsOrderLock(sheetNo);
                    if (brIsOrderLock != null && brIsOrderLock.bResult && Utils.ToStringEx(brIsOrderLock.oResult) == SysParam.Jh)
                    {
                        bizSale.OrderLock_Del(sheetNo, false);
                    }

                    if (StaticDelegate._StaClearDisplay != null) StaticDelegate._StaClearDisplay();
                }
                else
                {
                    // When the panel shows, the order is locked only if IsOrderLock answers that
                    // no lock exists (a null answer leaves it as is); the display is then
                    // refreshed.
                    BizResult brIsOrderLock = bizSale.IsOrderLock(sheetNo);
                    if (brIsOrderLock != null && !brIsOrderLock.bResult)
                    {
                        //更新订单为锁定状态
                        bizSale.OrderLock(sheetNo, false);
                    }
                    if (StaticDelegate._StaRefreshDisplay != null) StaticDelegate._StaRefreshDisplay(saleParam, lblWaitPayAmt.Text);
                }
            }
        }


        #region 零售
        /// <summary>
        /// 零售付款
        /// </summary>
        public void SnackOnPay(decimal Amt, string sheet_no, decimal ml_amt, decimal freeamt, decimal spec_amtfree, decimal GiftPay, Dictionary<string, decimal> dicGiftVoucherPay, Dictionary<string, decimal> dicGiftNoNum)
        {
            // Stores the retail amounts for SnackPay and GetPos_Pay. The account label shows
            // accountAmt + GiftPay + spec_amtfree and the waiting label shows accountAmt; for
            // example 80, 20 and 0 show 100 and 80.
            accountAmt = Amt;
            mlAmt = ml_amt;

            sheetNo = sheet_no;
            freeAmt = freeamt;
            this.spec_amtfree = spec_amtfree;
            this.GiftPay = GiftPay;

            this.dicGiftVoucherPay = dicGiftVoucherPay;
            this.dicGiftVoucherPayNoNum = dicGiftNoNum;

            lblAccountAmt.Text = Utils.TryMath(accountAmt + GiftPay + spec_amtfree);
            lblWaitPayAmt.Text = txtPay.Text = Utils.TryMath(accountAmt);
            lblMLAmt.Text = Utils.TryMath(mlAmt);

            // The receiptMoenySet setting "0" leaves the box empty and selected for the operator
            // to type the received amount; any other value fills it with the account amount.
            string sShow = BizSystem.GetValue("receiptMoenySet", false);
            if (sShow == "0")
            {
                txtPay.Text = "";
                txtPay.Select();
                lblAccountAmt.Text = Utils.TryMath(accountAmt + GiftPay + spec_amtfree);
            }
            else
            {
                txtPay.Text = Utils.TryMath(accountAmt);
            }
            // isOk is cleared for each new sale, so SnackPay closes the panel only if isOk becomes
            // true while this sale is being paid.
            isOk = false;

            // The quick-amount keys are built from the account amount, without GiftPay or
            // spec_amtfree.
            this.SetQuickKey(accountAmt);
            txtPay.Focus();
        }
        /// <summary>
        /// 零售结账
        /// </summary>
        private void SnackPay()
        {
            // validate decides the flow: a false result shows its text and stops, and a true
            // result with text asks a question that Cancel aborts. Only an empty text, or an OK
            // answer, goes on to build, show and log the payment list.
            thisPayAmt = Utils.TryDecimal(txtPay.Text);
            Result rs = validate();
            if (!rs.bResult)
            {
                MessageBoxEx.Show(Utils.ToStringEx(rs.oResult));
                return;
            }

            if (!string.IsNullOrEmpty(Utils.ToStringEx(rs.oResult)))
            {
                DialogResult msgResult = MessageBoxEx.ShowQuestion(Utils.ToStringEx(rs.oResult));
                if (msgResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            List<PayInfo> lstInfo = null;
            //统计付款记录
            lstInfo = statistics();

            AddGridView(lstInfo);

            //操作日志
            OperAddLog(lstInfo);



            if (isOk)
            {
                //确认成功退出
                EventResult("True");
            }
        }

        /// <summary>
        /// 付款信息转换实体
        /// </summary>
        /// <returns>返回付款信息泛型集合</returns>
        public List<pos_pay> GetPos_Pay()
        {
            // Makes one record per grid row, copying the flow, card, amount, type, way,
            // transaction number and operator; isNew is true only when the cell holds "1". Extra
            // records for rounding, free orders and vouchers are then appended, each with a new
            // flow id from GetFlowId, way "100" and the current operator.
            List<pos_pay> list = new List<pos_pay>();
            pos_pay model = new pos_pay();
            //转换已支付项
            foreach (DataGridViewRow dr in dgvPayInfos.Rows)
            {
                model = new pos_pay();
                model.sheet_no = this.sheetNo;
                model.sheet_sort = Utils.ToIntEx(dr.Cells["colFlow"].Value);
                model.card_no = Utils.ToStringEx(dr.Cells["colCardNo"].Value);
                model.isNew = Utils.ToStringEx(dr.Cells["colIsNew"].Value) == "1" ? true : false;
                model.oper_date = DateTime.Now;
                model.pay_amt = Utils.ToDecimal(dr.Cells["colPayAmt"].Value);
                model.pay_type = Utils.ToStringEx(dr.Cells["colPayType"].Value);
                model.pay_way = Utils.ToStringEx(dr.Cells["colPayWay"].Value);
                model.softid = SysParam.softId;
                model.trade_no = Utils.ToStringEx(dr.Cells["colTransNo"].Value);
                model.oper_id = Utils.ToStringEx(dr.Cells["oper_id"].Value);
                list.Add(model);
            }
            //添加抹零记录
            if (Math.Abs(mlAmt) > 0)
            {
                model = new pos_pay();
                model.sheet_no = this.sheetNo;
                model.sheet_sort = GetFlowId();
                model.card_no = string.Empty;
                model.isNew = true;
                model.oper_date = DateTime.Now;
                model.pay_amt = mlAmt;
                model.pay_type = "04";
                model.pay_way = "100";
                model.softid = SysParam.softId;
                model.trade_no = string.Empty;
                model.oper_id = SysParam.operId;
                list.Add(model);
            }

            //添加免单记录
            if (freeAmt > 0)
            {
                model = new pos_pay();
                model.sheet_no = this.sheetNo;
                model.sheet_sort = GetFlowId();
                model.card_no = string.Empty;
                model.isNew = true;
                model.oper_date = DateTime.Now;
                model.pay_amt = freeAmt;
                model.pay_type = "02";
                model.pay_way = "100";
                model.softid = SysParam.softId;
                model.trade_no = string.Empty;
                model.oper_id = SysParam.operId;
                list.Add(model);
            }
            //添加自动免单记录
            if (spec_amtfree > 0)
            {
                model = new pos_pay();
                model.sheet_no = this.sheetNo;
                model.sheet_sort = GetFlowId();
                model.card_no = string.Empty;
                model.isNew = true;
                model.oper_date = DateTime.Now;
                model.pay_amt = spec_amtfree;
                model.pay_type = "05";
                model.pay_way = "100";
                model.softid = SysParam.softId;
                model.trade_no = string.Empty;
                model.oper_id = SysParam.operId;
                list.Add(model);
            }
            //添加礼券抵现记录
            if (GiftPay > 0)
            {
                // Vouchers deduct from accountAmt + GiftPay, and once that remainder runs out each
                // later voucher records 0. Example: 30 + 50 = 80 with vouchers of 50, 50 and 50
                // records 50, then 30, then 0.
                decimal dAmt = accountAmt + GiftPay;
                foreach (KeyValuePair<string, decimal> kvp in dicGiftVoucherPay)
                {
                    decimal payAmt = Utils.ToDecimal(kvp.Value);
                    if (dAmt - payAmt <= 0)
                    {
                        payAmt = dAmt;
                        dAmt = 0;
                    }
                    else
                    {
                        dAmt -= payAmt;
                    }
                    model = new pos_pay();
                    model.sheet_no = this.sheetNo;
                    model.sheet_sort = GetFlowId();
                    model.card_no = kvp.Key;
                    model.isNew = true;
                    model.oper_date = DateTime.Now;
                    model.pay_amt = payAmt;
                    model.pay_type = "06";
                    model.pay_way = "100";
                    model.softid = SysParam.softId;
                    model.trade_no = string.Empty;
                    // The memo keeps the voucher's face value next to the amount actually
                    // deducted, since the two differ once the cap is reached.
                    model.pay_memo = "礼券面值" + Utils.ToStringEx(kvp.Value) + "元，实际抵扣" + Utils.ToStringEx(payAmt) + "元";
                    model.oper_id = SysParam.operId;
                    list.Add(model);
                }
                // Vouchers without numbers go on from the same remainder, so they are capped after
                // the numbered ones; they get an empty card number and type "07".
                foreach (KeyValuePair<string, decimal> kvp in dicGiftVoucherPayNoNum)
                {
                    decimal payAmt = Utils.ToDecimal(kvp.Value);
                    if (dAmt - payAmt <= 0)
                    {
                        payAmt = dAmt;
                        dAmt = 0;
                    }
                    else
                    {
                        dAmt -= payAmt;
                    }
                    model = new pos_pay();
                    model.sheet_no = this.sheetNo;
                    model.sheet_sort = GetFlowId();
                    model.card_no = "";
                    model.isNew = true;
                    model.oper_date = DateTime.Now;
                    model.pay_amt = payAmt;
                    model.pay_type = "07";
                    model.pay_way = "100";
                    model.softid = SysParam.softId;
                    model.trade_no = string.Empty;
                    model.pay_memo = "礼券面值" + Utils.ToStringEx(kvp.Value) + "元，实际抵扣" + Utils.ToStringEx(payAmt) + "元";
                    model.oper_id = SysParam.operId;
                    list.Add(model);
                }
            }
            return list;
        }

        private void GetZDStampPay(Dictionary<string, decimal> dic)
        {
            // thisPayAmt and dicZDStampPay start from zero for each call. A non-empty dictionary
            // adds voucher rows and a null or empty one removes them, and QTPrice runs after
            // either branch.
            thisPayAmt = 0;
            dicZDStampPay.Clear();
            if (dic?.Count > 0)
            {
                bool isQT = false;
                decimal dAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                foreach (KeyValuePair<string, decimal> kvp in dic)
                {
                    if (dicZDStampPay.ContainsKey(kvp.Key))
                    {
                        continue;
                    }
                    else
                    {
                        dicZDStampPay.Add(kvp.Key, kvp.Value);
                        decimal payAmt = Utils.ToDecimal(kvp.Value);
                        // Each voucher deducts from the waiting amount. The first voucher that
                        // reaches the remainder takes only the remainder, and isQT makes every
                        // later one 0; for example waiting 70 with three 50 vouchers gives 50, 20
                        // and 0, so thisPayAmt is 70.
                        if (dAmt - payAmt <= 0)
                        {
                            if (isQT)
                            {
                                payAmt = 0;
                            }
                            else
                            {
                                payAmt = dAmt;
                            }
                            isQT = true;
                            dAmt = 0;
                        }
                        else
                        {
                            dAmt -= payAmt;
                        }
                        thisPayAmt += payAmt;

                        // Each voucher becomes a new grid row with type "06", way "100" and the
                        // key prefixed in the card column. The current cell moves to that row's
                        // amount.
                        int index = dgvPayInfos.Rows.Add();
                        dgvPayInfos.Rows[index].Cells["colFlow"].Value = GetFlowId();
                        dgvPayInfos.Rows[index].Cells["colPayWay"].Value = "100";
                        dgvPayInfos.Rows[index].Cells["colPayWayName"].Value = "礼券 " + kvp.Value.ToString() + "元";
                        dgvPayInfos.Rows[index].Cells["colPayAmt"].Value = payAmt.ToString("0.00");
                        dgvPayInfos.Rows[index].Cells["colCardNo"].Value = "智鼎:" + kvp.Key;
                        dgvPayInfos.Rows[index].Cells["colTransNo"].Value = string.Empty;
                        dgvPayInfos.Rows[index].Cells["colPayType"].Value = "06";
                        dgvPayInfos.Rows[index].Cells["colIsNew"].Value = "1";
                        dgvPayInfos.Rows[index].Cells["pay_memo"].Value = "礼券面值" + Utils.ToStringEx(kvp.Value) + "元，实际抵扣" + Utils.ToStringEx(payAmt) + "元";
                        dgvPayInfos.Rows[index].Cells["oper_id"].Value = SysParam.operId;
                        dgvPayInfos.CurrentCell = dgvPayInfos.Rows[index].Cells["colPayAmt"];
                    }
                }
            }
            else
            {
                // Removes type "06" rows one at a time, subtracting each removed amount from
                // thisPayAmt. The scan restarts after each removal because the row indexes shift,
                // and it ends when the grid is empty or a full pass finds no such row.
                bool isok = true;
                while (isok)
                {
                    if (!(dgvPayInfos.Rows.Count > 0))
                    {
                        isok = false;
                    }
                    for (int i = 0; i < dgvPayInfos.Rows.Count; i++)
                    {
                        if (Utils.ToStringEx(dgvPayInfos.Rows[i].Cells["colPayType"].Value) == "06")
                        {
                            thisPayAmt -= Utils.ToDecimal(dgvPayInfos.Rows[i].Cells["colPayAmt"].Value);
                            dgvPayInfos.Rows.Remove(dgvPayInfos.Rows[i]);
                            break;
                        }
                        else
                        {
                            if (i + 1 == dgvPayInfos.Rows.Count)
                            {
                                isok = false;
                            }
                        }
                    }
                }
                dicZDStampPay.Clear();
            }
            QTPrice();
        }
        #endregion
        #endregion
    }
}
