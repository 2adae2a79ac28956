/*
 * Drives the checkout part of the point-of-sale screen. It loads the payment methods and binds
 * them to the PaymentMethodControl buttons in a panel, then changes the current method held on
 * budgetInfo when a button or function key is used. Settlement and the rounding-off (抹零) methods
 * add PaymentDetails rows to paymentDetails, update each button's shown total through
 * CountPaymentMethodControl and pass the amount to the BudgetInfoCalculation callback.
 * CancelPayment and MLPriceRemove undo such rows, and SaveOrder turns the cart lines and the
 * collected rows into an OrderModel. The caller must assign budgetInfo, BudgetInfoCalculation and
 * a SetQuickKeyLst handler, and BandPaymentMethod must run first so that payments and
 * BandCountpayment are filled.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Model.Vip;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.Controller
{
    public class SettleAccountsController
    {
        /// <summary>
        /// 绑定的支付方式数量
        /// </summary>
        private int BandCountpayment = 0;
        /// <summary>
        /// 所有的付款方式
        /// </summary>
        public List<PayTypeSetUpEx> payment_Infos;
        /// <summary>
        /// 付款明细
        /// </summary>
        public List<MILELOR.Cloud.POS.Model.SettleAccount.PaymentDetails> paymentDetails = new List<MILELOR.Cloud.POS.Model.SettleAccount.PaymentDetails>();
        /// <summary>
        /// 付款按钮
        /// </summary>
        public List<PaymentMethodControl> payments = new List<PaymentMethodControl>();
        /// <summary>
        /// 预算结算控件
        /// </summary>
        public MILELOR.Cloud.POS.Pub.DrawControl.BudgetInfoControl budgetInfo;
        /// <summary>
        /// 运算预算
        /// </summary>
        public Action<decimal, bool> BudgetInfoCalculation;
        /// <summary>
        /// 会员信息
        /// </summary>
        public VipInfoModel _VipInfoModel;
        /// <summary>
        /// 订单商品
        /// </summary>
        public List<OrderItemControl> itemControls;

        #region 事件
        /// <summary>
        /// Raised at the end of each accepted Settlement with the amount still to be collected. It
        /// is invoked without a null check, so a handler must be attached first.
        /// </summary>
        public event Action<decimal> SetQuickKeyLst;
        #endregion

        /// <summary>
        /// 绑定支付方式
        /// </summary>
        /// <param name="panel"></param>
        public void BandPaymentMethod(Panel panel)
        {
            // Cash, with CardNo "100", is put at the front only when GetPayCardNew returns at
            // least one method.
            payment_Infos = MILELOR.Cloud.POS.BLL.BizPay.GetPayCardNew(false, false);
            if (payment_Infos?.Count > 0)
            {
                payment_Infos = payment_Infos.OrderBy(k => k.Sort).ToList();
                payment_Infos.Insert(0, new PayTypeSetUpEx()
                {
                    CardName = "现金",
                    CardNo = "100"
                });
            }
            var payCardInfo = MILELOR.Cloud.POS.BLL.BizPay.GetPayCard();
            if (payCardInfo?.Count > 0)
            {
                // If the first call returned nothing, payment_Infos is null here and starts empty.
                if (payment_Infos == null) payment_Infos = new List<PayTypeSetUpEx>();
                // Methods from GetPayCard are appended after those, keeping only their CardNo and
                // CardName.
                payment_Infos.AddRange(payCardInfo.Select(x => new PayTypeSetUpEx { CardNo = x.CardNo, CardName = x.CardName }));
                // Entries named 自助售货卡 are removed unless SysPara.softid equals 129713.
                if (SysPara.softid != 129713)
                {
                    payment_Infos.RemoveAll(x => x.CardName == "自助售货卡");
                }
            }

            // When there is no method at all, no button is bound and payments stays empty.
            if (payment_Infos == null || payment_Infos?.Count == 0)
            {
                return;
            }
            int i = 0;
            int j = 0;
            // Button properties are changed through panel.Invoke so the work runs on the panel's
            // thread. i counts the methods bound so far and is also the next index into
            // payment_Infos.
            panel.Invoke(new ThreadStart(() =>
            {
                foreach (Control control in panel.Controls)
                {
                    PaymentMethodControl paymentMethod = control as PaymentMethodControl; //找到这个Panel下面的每一个空间

                    if (paymentMethod != null)
                    {
                        payments.Add(paymentMethod);
                        // Every payment button is added to payments and labelled F(i+1), whether
                        // or not it is bound below.
                        paymentMethod.FuncKeyText = "F" + (i + 1);
                        // With more than 8 methods, the button reached while i equals the control
                        // count minus 2 becomes the "other methods" button (Tag QTFS), and
                        // BandCountpayment records i. For example, with 10 controls, 12 methods
                        // and the first nine controls hidden payment buttons, methods 0 to 7 get
                        // buttons and the ninth button becomes QTFS with BandCountpayment 8.
                        if (i == panel.Controls.Count - 2 && payment_Infos.Count > 8)
                        {
                            BandCountpayment = i;
                            paymentMethod.TitleText = "其他方式";
                            paymentMethod.Tag = "QTFS";
                            paymentMethod.Visible = true;
                            i++;
                        }
                        else if (!paymentMethod.Visible && i < payment_Infos.Count)
                        {
                            // A name that carries its hot key in brackets, such as name(K) with
                            // HotKey K, has that part removed. This edits the entry in
                            // payment_Infos itself.
                            if (payment_Infos[i].CardName.Contains("(") && !string.IsNullOrEmpty(payment_Infos[i].HotKey))
                            {
                                payment_Infos[i].CardName = payment_Infos[i].CardName.Replace($"({payment_Infos[i].HotKey})", "");
                            }
                            // Titles are cut to their first 4 characters. The Tag keeps the
                            // CardNo, which PaymentMethodHandle and CountPaymentMethodControl
                            // later match on.
                            if (payment_Infos[i].CardName.Length > 4) paymentMethod.TitleText = payment_Infos[i].CardName.Substring(0, 4);
                            else paymentMethod.TitleText = payment_Infos[i].CardName;
                            paymentMethod.Tag = payment_Infos[i].CardNo;
                            paymentMethod.Visible = true;
                            i++;
                            j++;
                        }

                    }
                    else
                    {
                        // Any control in the panel that is not a payment button sets the currency
                        // on budgetInfo to RMB with rate 1. Settlement copies these values into
                        // each row.
                        budgetInfo.Currency = "人民币";
                        budgetInfo.CurrencyNo = "RMB";
                        budgetInfo.ExchangeRate = 1.0M;
                    }
                }
            }));
        }

        /// <summary>
        /// 点击功能键的支付方式
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="funcKey"></param>
        public void ClickPayment(Panel panel, string funcKey)
        {
            // F10 and F11 take the first and second methods from BandCountpayment onward, the same
            // ones the QTFS list marks (F10) and (F11). For example, with 12 methods and
            // BandCountpayment 8, F10 takes index 8 and F11 takes index 9.
            if (funcKey == "F10")
            {
                if (payment_Infos.Count >= BandCountpayment + 1)
                {
                    var pays = payment_Infos.Skip(BandCountpayment).FirstOrDefault();
                    if (pays != null) PaymentMethodHandle(null, pays.CardNo, pays.CardName);
                }

            }
            else if (funcKey == "F11")
            {
                if (payment_Infos.Count >= BandCountpayment + 2)
                {
                    var pays = payment_Infos.Skip(BandCountpayment + 1).FirstOrDefault();
                    if (pays != null) PaymentMethodHandle(null, pays.CardNo, pays.CardName);
                }
            }
            else
            {
                // Any other key looks up and clicks, on the panel's thread, the button whose label
                // matches. A key that no button carries does nothing.
                panel.Invoke(new ThreadStart(() =>
                {
                    PaymentMethodControl pays = panel.Controls.OfType<PaymentMethodControl>().FirstOrDefault(x => x.FuncKeyText == funcKey);
                    if (pays != null)
                    {
                        pays.PerformClick();
                    }
                }));
            }
        }

        /// <summary>
        /// 付款方式
        /// </summary>
        /// <param name="methodControl"></param>
        /// <param name="payWay"></param>
        /// <param name="payName"></param>
        /// <param name="flowNo"></param>
        public void PaymentMethodHandle(PaymentMethodControl methodControl, string payWay, string payName, string flowNo = "")
        {
            // IsPay becomes false only where a choice is refused without returning. The cash reset
            // at the end is then skipped.
            bool IsPay = true;
            switch (payWay)
            {
                // QTFS lists the methods from BandCountpayment onward in a picker. The chosen one
                // goes through PaymentAuthCheck with the (F10) and (F11) marks removed.
                case "QTFS":
                    if (budgetInfo.ReturnGoods)
                    {
                        MessageBoxEx.Show("退货不能使用此功能");
                        return;
                    }
                    else
                    {
                        if (payment_Infos?.Count > 0 && payment_Infos.Skip(BandCountpayment).ToList().Count > 0)
                        {
                            FrmComboBox frmCombox = new FrmComboBox("其他支付方式选择");
                            var data = payment_Infos.Skip(BandCountpayment).ToList();
                            var value = Utils.CopyList(data);
                            if (value.Count >= 1)
                            {
                                // These marks match the two keys that ClickPayment handles for the
                                // first two entries of this list.
                                value[0].CardName = value[0].CardName + "(F10)";
                            }
                            if (value.Count >= 2)
                            {
                                value[1].CardName = value[1].CardName + "(F11)";
                            }
                            frmCombox.BandDataSource(value, "CardName", -1);
                            frmCombox.ShowDialog();
                            if (Utils.DialogResultIsOK(frmCombox.DialogResult))
                            {
                                var val = (PayTypeSetUpEx)frmCombox.obj;
                                PaymentAuthCheck(val.CardNo, val.CardName.Replace("(F10)", "").Replace("(F11)", ""));
                            }
                            return;
                        }
                        IsPay = false;
                        MessageBoxEx.Show("当前无更多其他方式！");
                        break;
                    }
                // BQFS and Y reach the cash reset below. Y is refused in return mode.
                case "BQFS":
                    break;
                case "Y":
                    if (budgetInfo.ReturnGoods)
                    {
                        MessageBoxEx.Show("退货不能使用此功能");
                        return;
                    }
                    break;
                case "100"://现金
                    SetPaymentMethod(payWay, payName);
                    break;
                case "600":
                    if (PayCheck() == false) return;
                    SetPaymentMethod(payWay, payName);
                    break;
                case "200"://信用卡
                    if (PayCheck() == false) return;
                    SetPaymentMethod(payWay, payName);
                    break;
                case "101"://代金券
                    if (PayCheck() == false) return;
                    SetPaymentMethod(payWay, payName);
                    break;
                // Cases M, 202 and 102 require a member in _VipInfoModel before the return-mode
                // check runs.
                case "M"://积分
                    if (_VipInfoModel == null)
                    {
                        MessageBoxEx.Show("请刷会员卡！");
                        return;
                    }
                    if (PayCheck() == false) return;
                    SetPaymentMethod(payWay, payName);
                    break;
                case "202"://储值卡
                    if (_VipInfoModel == null)
                    {
                        MessageBoxEx.Show("请刷会员卡！");
                        return;
                    }
                    if (PayCheck() == false) return;
                    SetPaymentMethod(payWay, payName);
                    break;
                case "502"://微信
                    if (PayCheck() == false) return;
                    SetPaymentMethod(payWay, payName);
                    // For 502 and 503, the button's PayCode is cleared after the method is set.
                    if (methodControl != null) methodControl.PayCode = string.Empty;
                    break;
                case "503"://支付宝
                    if (PayCheck() == false) return;
                    SetPaymentMethod(payWay, payName);
                    if (methodControl != null) methodControl.PayCode = string.Empty;
                    break;
                case "102"://福卡
                    if (_VipInfoModel == null)
                    {
                        MessageBoxEx.Show("请刷会员卡！");
                        return;
                    }
                    if (PayCheck() == false) return;
                    SetPaymentMethod(payWay, payName);
                    break;
                // An unknown code is refused in return mode and otherwise leaves the current
                // method unchanged.
                default:
                    if (budgetInfo.ReturnGoods)
                    {
                        MessageBoxEx.Show("退货不能使用此功能");
                        return;
                    }
                    IsPay = false;
                    break;
            }
            // Only "BQFS" and "Y" end by resetting the method to cash; the other cases keep the
            // method they set.
            if (IsPay && (payWay == "BQFS" || payWay == "Y"))
            {
                SetPaymentMethod("100", "现金");
            }
        }

        /// <summary>
        /// 设置当前付款方式
        /// </summary>
        /// <param name="payWay"></param>
        /// <param name="payName"></param>
        private void SetPaymentMethod(string payWay, string payName)
        {
            budgetInfo.PaymentMethodNo = payWay; budgetInfo.PaymentMethod = payName;
        }

        /// <summary>
        /// 付款校验
        /// </summary>
        /// <returns></returns>
        private bool PayCheck()
        {
            // Shows a message and returns false while budgetInfo is in return mode.
            if (budgetInfo.ReturnGoods)
            {
                MessageBoxEx.Show("退货不能使用此功能");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 编辑支付方式
        /// </summary>
        /// <param name="payWay"></param>
        /// <param name="payName"></param>
        public void PaymentAuthCheck(string payWay, string payName)
        {
            // Y and V go through PaymentMethodHandle for its checks. V lands in its default case,
            // so it never becomes the current method. Any other code is set directly, with no
            // member or return-mode check.
            if (payWay == "Y" || payWay == "V")
            {
                PaymentMethodHandle(null, payWay, payName);
            }
            else
            {
                SetPaymentMethod(payWay, payName);
            }
        }

        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="settlementModel">结算信息</param>
        public void Settlement(SettlementModel settlementModel)
        {
            // A non-empty Type skips IsPayCheck. Otherwise the amount is validated, and it counts
            // as an exchange when Memo is 退换货金额.
            if (!string.IsNullOrEmpty(settlementModel.Type) || IsPayCheck(settlementModel.Accepted, settlementModel.Memo == "退换货金额"))
            {
                MILELOR.Cloud.POS.Model.SettleAccount.PaymentDetails pays = new MILELOR.Cloud.POS.Model.SettleAccount.PaymentDetails();
                pays.PayAccepted = settlementModel.Accepted;
                // Memo 买M抵N records the row under pay way MN instead of the current method.
                if (settlementModel.Memo == "买M抵N")
                {
                    pays.pay_name = "买M抵N付款";
                    pays.pay_way = "MN";
                }
                else
                {
                    pays.pay_name = budgetInfo.PaymentMethod;
                    pays.pay_way = budgetInfo.PaymentMethodNo;
                }
                pays.CardNo = settlementModel.CardNo;
                pays.CoinNo = budgetInfo.CurrencyNo;
                pays.Coinrate = budgetInfo.ExchangeRate;
                pays.Memo = settlementModel.Memo;
                pays.Sort = paymentDetails.Count + 1;
                pays.GivePay = settlementModel.GivePay;
                pays.visa_no = settlementModel.visa_no;
                // The branch depends on whether this amount, added to what was already accepted,
                // goes past the receivable.
                if (budgetInfo.Accepted + settlementModel.Accepted - budgetInfo.Receivable > decimal.Zero)
                {
                    // For method N, an amount above what is still to be collected is cut to
                    // Receivable minus Accepted, and no change row is made.
                    if (pays.pay_way == "N" && settlementModel.Accepted > budgetInfo.TobeCollected)
                    {
                        settlementModel.Accepted = budgetInfo.Receivable - budgetInfo.Accepted;
                        pays.PayAccepted = settlementModel.Accepted;
                        pays.PayAmount = settlementModel.Accepted;
                        paymentDetails.Add(pays);
                    }
                    else
                    {
                        // Otherwise the excess becomes change. With Receivable 50, Accepted 0 and
                        // a payment of 100, changeAmount is 50 and this row's PayAmount is 50. A
                        // cash row with PayAccepted and PayAmount of -50 is added, and
                        // GiveChangePrice becomes -50.
                        decimal changeAmount = budgetInfo.Accepted + settlementModel.Accepted - budgetInfo.Receivable;
                        budgetInfo.ZCAmt = decimal.Zero;
                        pays.PayAmount = budgetInfo.Receivable - budgetInfo.Accepted;
                        // ZCAmt was just zeroed, so the change row is made whenever changeAmount
                        // is not zero, which in this branch is every time.
                        if (budgetInfo.ZCAmt != changeAmount)
                        {
                            MILELOR.Cloud.POS.Model.SettleAccount.PaymentDetails changePays = new MILELOR.Cloud.POS.Model.SettleAccount.PaymentDetails();
                            changePays.pay_name = "现金";
                            changePays.pay_way = "100";
                            changePays.PayAccepted = changePays.PayAmount = budgetInfo.Receivable - budgetInfo.Accepted - settlementModel.Accepted + budgetInfo.ZCAmt;
                            changePays.CoinNo = budgetInfo.CurrencyNo;
                            changePays.Coinrate = budgetInfo.ExchangeRate;
                            budgetInfo.GiveChangePrice = changePays.PayAccepted;
                            // The change row gets Sort Count+2 but is added before the payment
                            // row, whose Sort is Count+1.
                            changePays.Sort = paymentDetails.Count + 2;
                            paymentDetails.Add(changePays);
                        }
                        // When the amount is zero, only the change row is added.
                        if (settlementModel.Accepted != decimal.Zero) paymentDetails.Add(pays);
                    }
                }
                else
                {
                    // An amount that does not go past the receivable is recorded in full as paid.
                    pays.PayAmount = settlementModel.Accepted;
                    paymentDetails.Add(pays);
                }
                // The callback gets the accepted amount, which for method N is the cut amount.
                BudgetInfoCalculation(settlementModel.Accepted, false);
                // The button total updated is QTFS for 买M抵N, WZF or SFZF for Type 0 or 1, and
                // otherwise the current method's button. Any other non-empty Type updates no
                // button.
                if (settlementModel.Memo == "买M抵N")
                {
                    CountPaymentMethodControl(settlementModel.Accepted, "QTFS");
                }
                else if (!string.IsNullOrEmpty(settlementModel.Type))
                {
                    if (settlementModel.Type == "0") CountPaymentMethodControl(settlementModel.Accepted, "WZF");
                    else if (settlementModel.Type == "1") CountPaymentMethodControl(settlementModel.Accepted, "SFZF");
                }
                else
                {
                    CountPaymentMethodControl(settlementModel.Accepted, budgetInfo.PaymentMethodNo);
                }
                // After each settlement, the current method becomes code A named 现金, and the
                // handler receives the amount still to be collected.
                SetPaymentMethod("A", "现金");
                SetQuickKeyLst(budgetInfo.TobeCollected);
            }
        }

        /// <summary>
        /// 结算验证
        /// </summary>
        /// <param name="Accepted">实收</param>
        /// <param name="IsExchange">是否退换货</param>
        public bool IsPayCheck(decimal Accepted, bool IsExchange)
        {
            bool result = false;
            // Method N passes without any check.
            if (budgetInfo.PaymentMethodNo == "N")
            {
                return true;
            }
            // In return mode, the amount may not exceed what is to be collected.
            if (budgetInfo.ReturnGoods && budgetInfo.TobeCollected < Accepted)
            {
                MessageBoxEx.Show("当前为退货模式，不允许输入金额大于退货总金额！");
                return result;
            }
            if (Accepted > 10000000)
            {
                MessageBoxEx.Show("收款金额超过一千万，不允许结算！");
                return result;
            }
            // A partial payment depends on the cached setting posReceiptTimes. Blank or 0 refuses
            // it, and 2 asks for confirmation when paymentDetails already holds a row other than X
            // or Y. Any other value allows it.
            if (budgetInfo.TobeCollected > Accepted)
            {
                string receiptTimes = StaticDelegate._GetCacheService("posReceiptTimes");
                if (string.IsNullOrWhiteSpace(receiptTimes) || receiptTimes == "0")
                {
                    MessageBoxEx.Show("当前设置不允许多次付款，请一次付清！");
                    return result;
                }
                else if (receiptTimes == "2" && paymentDetails?.FindAll(x => x.pay_way != "X" && x.pay_way != "Y")?.Count > 0)
                {
                    result = Utils.DialogResultIsOK(MessageBoxEx.ShowQuestion(CommonStatic._MainForm, "此单多次收款,是否继续？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2));
                    return result;
                }
                else
                {
                    result = true;
                }
            }
            else if (budgetInfo.TobeCollected <= Accepted)
            {
                // When the payment covers the total and is not an exchange, change of 100 or more
                // depends on the cached refundMoeny. 0 refuses it, 2 asks, and any other value
                // allows it. For example, 200 paid against 95 gives change of 105.
                if (!IsExchange && Accepted - budgetInfo.TobeCollected >= 100)
                {
                    string refundMoeny = StaticDelegate._GetCacheService("refundMoeny");
                    if (refundMoeny == "0")
                    {
                        MessageBoxEx.Show("找零不能大于等于100");
                        return result;
                    }
                    else if (refundMoeny == "2")
                    {
                        result = Utils.DialogResultIsOK(MessageBoxEx.ShowQuestion(CommonStatic._MainForm, "找零大于等于100,是否继续？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2));
                        return result;
                    }
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="parmeter">结算参数</param>
        /// <param name="itemControls">订单集合</param>
        /// <returns>false:保存失败 true:保存成功</returns>
        public bool SaveOrder(List<OrderItemControl> itemControls, SettleAccountsParmeter parmeter, ref OrderModel orderInfo, bool bPrint = false)
        {
            // orderInfo is left null when saving fails; success is also reported by the return value.
            orderInfo = null;
            // Sale lines are built before pay lines because CombinationPayFlow reads sheet_no and
            // oper_date from the first sale line. Any exception, including an empty
            // paymentDetails, is shown and makes the method return false.
            try
            {
                OrderModel orderModel = new OrderModel();
                CombinationSaleFlow(itemControls, orderModel);
                CombinationPayFlow(itemControls, orderModel);
                orderInfo = orderModel;
                return true;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("结账失败，可以再次尝试结账，或者开新单，错误原因：" + ex.Message + "！");
                return false;
            }
        }

        /// <summary>
        /// 组合销售单
        /// </summary>
        /// <param name="itemControls">订单条目集合</param>
        /// <param name="orderModel">订单</param>
        /// <returns></returns>
        public void CombinationSaleFlow(List<OrderItemControl> itemControls, OrderModel orderModel)
        {
            // When there are no cart lines, ListSaleFlow is not set.
            if (itemControls == null || itemControls?.Count <= 0)
                return;
            orderModel.ListSaleFlow = ShoppingCatController.GetSaleDetail(itemControls, "");
        }

        /// <summary>
        /// 组合付款单
        /// </summary>
        /// <param name="itemControls">订单条目集合</param>
        /// <param name="orderModel">订单</param>
        /// <returns></returns>
        public void CombinationPayFlow(List<OrderItemControl> itemControls, OrderModel orderModel)
        {
            // An empty paymentDetails throws, and SaveOrder reports that as a failed save.
            if (paymentDetails == null || paymentDetails?.Count <= 0)
                throw new Exception("不存在任何付款信息！");
            if (orderModel.ListPayFlow == null) orderModel.ListPayFlow = new List<pos_pay>();
            foreach (var item in paymentDetails)
            {
                pos_pay payinfo = item.GetPayFlow();
                // pay_type is 06 for pay way 06. Otherwise it is 01 for a positive pay_amt and 00
                // for a zero or negative one.
                if (payinfo.pay_way == "06")
                {
                    payinfo.pay_type = "06";
                }
                else
                {
                    payinfo.pay_type = payinfo.pay_amt > 0 ? "01" : "00";
                }
                payinfo.sheet_no = orderModel.ListSaleFlow[0].sheet_no;
                // sheet_sort numbers the rows from 1 in the order of paymentDetails.
                payinfo.sheet_sort = orderModel.ListPayFlow.Count + 1;
                payinfo.oper_date = orderModel.ListSaleFlow[0].oper_date;
                if (payinfo.pay_way == "200" || payinfo.pay_way == "101")
                    payinfo.trade_no = payinfo.card_no;
                else
                    payinfo.trade_no = payinfo.card_no;
                orderModel.ListPayFlow.Add(payinfo);
            }
        }

        /// <summary>
        /// 取消支付方式
        /// </summary>
        /// <param name="payWay"></param>
        public void CancelPayment(string payWay)
        {
            // Only the first row with that pay way is removed. Except for automatic rounding-off
            // (X), its amount is taken off the button total and passed negated to
            // BudgetInfoCalculation.
            MILELOR.Cloud.POS.Model.SettleAccount.PaymentDetails pays = paymentDetails.Find(x => x.pay_way == payWay);
            if (pays != null)
            {
                paymentDetails.Remove(pays);
                if (payWay != "X")
                {
                    CountPaymentMethodControl(-pays.PayAmount, pays.pay_way);
                    BudgetInfoCalculation(-pays.PayAmount, false);
                }
            }
            // For X, the receivable is reset to YPriceTotal and MLPrice is cleared, even when no X
            // row existed.
            if (payWay == "X")
            {
                budgetInfo.Receivable = budgetInfo.YPriceTotal;
                budgetInfo.MLPrice = 0.0M;
            }
        }

        /// <summary>
        /// 增加抹零金额
        /// </summary>
        public void MLPriceAdd(decimal MLPrice, bool IsAutomatic = true)
        {
            // Pay way X marks an automatic rounding-off and Y a manual one.
            MILELOR.Cloud.POS.Model.SettleAccount.PaymentDetails pays = new MILELOR.Cloud.POS.Model.SettleAccount.PaymentDetails();
            pays.PayAccepted = MLPrice;
            if (IsAutomatic) pays.pay_name = "自动抹零";
            else pays.pay_name = "手动抹零";
            if (IsAutomatic) pays.pay_way = "X";
            else pays.pay_way = "Y";
            pays.CoinNo = budgetInfo.CurrencyNo;
            pays.Coinrate = budgetInfo.ExchangeRate;
            pays.Sort = paymentDetails.Count + 1;
            pays.PayAmount = MLPrice;
            // A manual rounding-off replaces any earlier Y row, first taking that row's amount off
            // the QTFS button.
            var ywsrPaymentDetail = paymentDetails.Find(x => x.pay_way == "Y");
            if (!IsAutomatic && ywsrPaymentDetail != null)
            {
                CountPaymentMethodControl(-ywsrPaymentDetail.PayAmount, "QTFS");
                paymentDetails.Remove(ywsrPaymentDetail);
            }
            // A zero amount adds no row.
            if (MLPrice != decimal.Zero) paymentDetails.Add(pays);
            // Only the automatic amount is kept in MLPrice. SDMLPrice stores the manual one in
            // budgetInfo.SDMLPrice.
            if (IsAutomatic) budgetInfo.MLPrice = MLPrice;
        }

        /// <summary>
        /// 移除抹零金额
        /// </summary>
        public void MLPriceRemove()
        {
            MILELOR.Cloud.POS.Model.SettleAccount.PaymentDetails pays = null;
            if (paymentDetails != null) pays = paymentDetails.Find(x => x.pay_way == "X");
            // Only when an X row is found is the receivable raised back by MLPrice and MLPrice
            // cleared.
            if (pays != null)
            {
                paymentDetails.Remove(pays);
                budgetInfo.Receivable = budgetInfo.Receivable + budgetInfo.MLPrice;
                budgetInfo.MLPrice = decimal.Zero;
            }
        }

        /// <summary>
        /// 手动抹零
        /// </summary>
        public void SDMLPrice()
        {
            FrmNumKeys frmNumKeys = new FrmNumKeys("4");
            // The keypad starts at the fractional part of the receivable, for example 0.80 for
            // 12.80.
            frmNumKeys.NumValue = budgetInfo.Receivable - Math.Truncate(budgetInfo.Receivable);
            frmNumKeys.ShowDialog();
            if (frmNumKeys.DialogResult == DialogResult.Yes)
            {
                // The entry goes through ToStringAmtEx with 2 and is then turned back into a
                // decimal.
                decimal num = Utils.ToDecimal(Utils.ToStringAmtEx(frmNumKeys.NumValue, 2));
                // The limit is what is still to be collected plus the earlier manual amount in
                // SDMLPrice. For example, 10 plus 0.50 allows up to 10.50.
                if (num <= budgetInfo.TobeCollected + budgetInfo.SDMLPrice)
                {
                    MLPriceAdd(num, false);
                    // The new amount is added to the QTFS button, which MLPriceAdd has just
                    // reduced by the old Y amount.
                    CountPaymentMethodControl(num, "QTFS");
                    budgetInfo.SDMLPrice = num;
                    BudgetInfoCalculation(num, true);
                }
                else
                {
                    MessageBoxEx.Show("手动抹零金额超过应付金额！");
                }
            }
        }

        /// <summary>
        /// 获取付款方式金额
        /// </summary>
        public void CountPaymentMethodControl(decimal Price, string pay_way)
        {
            // Tags are compared as strings. An unmatched pay way is credited to the QTFS button,
            // and nothing happens if that button is missing too.
            PaymentMethodControl controls = payments.Find(x => Utils.ToStringEx(x.Tag) == pay_way);
            if (controls != null) controls.CalculationPriceText(Price);
            else
            {
                controls = payments.Find(x => Utils.ToStringEx(x.Tag) == "QTFS");
                controls?.CalculationPriceText(Price);
            }
        }
    }
}
