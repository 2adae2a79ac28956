using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.BWCloud;
using MILELOR.Food.Model.Vpay;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.Vpay;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.Pay.WPay;
using MILELOR.Food.POS.Payment;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    // The deposit-refund steps of UCtrlPayNew that the first commit holds only in the bill
    // lookup (SalesBusiness/FrmBillingInquiries.DepositRefund.cs and FrmBillingInquiries.PayRefunds.cs), which runs the same refunds:
    // one method per pay way, called from UCtrlPayNew.BarPay.cs.
    public partial class UCtrlPayNew : UserControl
    {
        /// <summary>
        /// Same steps as MoreVpay, for channel "110". It uses the RefundVpay routines and writes
        /// its records under "110".
        /// </summary>
        private void MoreYDpay(ref List<pos_pay> LstPay, ref int deposits_sort, decimal amt, ref decimal oldamt)
        {
            try
            {
                List<pos_pay> LstPay106 = LstPay.FindAll(x => x.pay_way == "110");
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
                if (payamt106 >= 0)
                {
                    bool ret = RefundVpay(LstPay106, payamt106, out tempamt);
                    if (ret)
                    {
                        BackDeposit("", deposits_sort, "110", payamt106, "1");
                        deposits_sort = deposits_sort + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Same steps as MoreVpay, for channel "103". The refund goes through RefundVip.
        /// </summary>
        private void MoreVippay(ref List<pos_pay> LstPay, ref int deposits_sort, decimal amt, ref decimal oldamt)
        {
            try
            {
                List<pos_pay> LstPay106 = LstPay.FindAll(x => x.pay_way == "103");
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
                        bool ret = RefundVip(model, tempamt);
                        if (ret)
                        {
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
            }
        }

        /// <summary>
        /// Same steps as MoreVpay, for channel "111". The refund goes through RefundZDVip.
        /// </summary>
        private void MoreZDVippay(ref List<pos_pay> LstPay, ref int deposits_sort, decimal amt, ref decimal oldamt)
        {
            try
            {
                List<pos_pay> LstPay106 = LstPay.FindAll(x => x.pay_way == "111");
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
            }
        }

        private void MoreWYVippay(ref List<pos_pay> LstPay,ref int deposits_sort, decimal amt,ref decimal oldamt)
        {
            // Two passes over this sale's "112" payments. First the oldamt portion is refunded
            // payment by payment. Then the rest (amt minus the oldamt given on entry) goes to the
            // list overload.
            try
            {
                List<pos_pay> vipmoneyPay = LstPay.FindAll(x => x.pay_way == "112");
                // Taken before the loop changes oldamt, so it uses the value the caller passed in.
                // For example, amt 100 and oldamt 30 give currAmt 70.
                decimal currAmt = amt - oldamt;

                decimal refamount = 0;
                foreach (pos_pay posPay in vipmoneyPay)
                {
                    // Once oldamt reaches zero the remaining payments are not touched in this
                    // pass.
                    if (oldamt > 0)
                    {
                        // Refund the smaller of the payment and what is still owed. With oldamt 30
                        // and payments of 20 and 50, the first gives 20, leaving 10, and the
                        // second gives 10.
                        if (posPay.pay_amt - oldamt >= 0)
                        {
                            refamount = oldamt;
                        }
                        else
                        {
                            refamount = posPay.pay_amt.Value;
                        }
                        bool bResult = RefundWYVip(posPay, refamount);
                        if (bResult)
                        {
                            // Only a confirmed refund lowers oldamt and the in-memory pay_amt. The
                            // second pass then sees only what this payment still has left.
                            oldamt -= refamount;
                            // Changes the shared pos_pay object, so the caller's LstPay shows the
                            // reduced amounts afterwards.
                            posPay.pay_amt -= refamount;
                            this.BackDeposit("", deposits_sort, "112", refamount, "");
                            // Each deposit line takes the next sort number; deposits_sort is
                            // passed by ref so numbering carries on across the payment methods.
                            deposits_sort++;
                        }
                    }
                    else
                        break;

                }

                if (currAmt >= 0)
                {
                    decimal realAmt = 0;

                    // realAmt gets the part that could not be refunded. It is not used here, and
                    // the deposit line is written only when the whole currAmt was covered.
                    bool bResult1 = RefundWYVip(vipmoneyPay, currAmt, out realAmt);

                    if (bResult1)
                    {
                        this.BackDeposit("", deposits_sort, "112", currAmt,"1");
                        deposits_sort++;
                    }
                }



            }
            catch (Exception ex)
            {
                // Any exception ends the whole method after logging. oldamt and deposits_sort keep
                // whatever they had reached, and the caller sees no error.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 退款储值卡
        /// </summary>
        /// <param name="posPay"></param>
        /// <param name="amt"></param>
        /// <returns></returns>
        private bool RefundWYVip(pos_pay posPay, decimal amt)
        {
            bool isSucess = false;
            try
            {
                // Same card-number rule as the list overload: only the text after the last colon
                // is used.
                string cardNo = posPay.card_no;
                if (cardNo.IndexOf(":") != -1)
                {
                    cardNo = posPay.card_no.Split(':').LastOrDefault();
                }
                // The amount sent and logged is the amt parameter.
                Result res = BWCloudUnitiy.VipRefund(cardNo, amt, amt, posPay.sheet_no);
                isSucess = res.bResult;
                if (res.bResult)
                {
                  
                    Log.WritePayLog(string.Format("单号：{0},威云会员【{1}】退款：{2}", posPay.sheet_no, cardNo, amt));
                }
                else
                {
                    Log.WritePayLog("单号：" + posPay.sheet_no + ",威云会员退款失败，原因：" + res.errMsg);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return isSucess;
        }

        private bool RefundZDVip(MILELOR.Food.Model.pos_pay posPay, decimal amt)
        {
            bool isSucess = false;

            try
            {
                // The refund amount (amt) and this payment's pay_amt are passed, as in the list
                // overload.
                string cardNo = posPay.card_no;
                if (cardNo.IndexOf(":") != -1)
                {
                    cardNo = posPay.card_no.Split(':').LastOrDefault();
                }
                // Only success or failure is recorded. No write-back row is made by this overload.
                BizResult bizResult = MILELOR.Food.Model.ShopMall.ZDUnitiy.GetVipRetSheet(cardNo, posPay.sheet_no, amt, posPay.pay_amt.Value, 0, "");
                if (!bizResult.bResult)
                {
                    Log.WriteLog(this.GetType(), "智鼎会员：" + cardNo + "退款失败，原因：" + bizResult.errMsg);
                }
                else
                {
                    isSucess = true;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }

            return isSucess;
        }

        /// <summary>
        /// 退智鼎会员
        /// </summary>
        /// <param name="LstPay"></param>
        /// <param name="amt"></param>
        /// <param name="currAmt"></param>
        /// <returns></returns>
        private bool RefundZDVip(List<pos_pay> LstPay, decimal amt, out decimal currAmt)
        {
            // Same spreading rule as the "112" list refund. True only when amt is fully covered,
            // and the remainder comes back in currAmt.
            bool isSucess = false;
            currAmt = amt;
            decimal lastAmt = amt;//剩余退款金额

            decimal refamount = 0;
            try
            {
                foreach (pos_pay posPay in LstPay)
                {
                 
                    if (posPay.pay_amt <= 0)
                    {
                        continue;
                    }

                    // The smaller of the amount left and the payment is refunded. For amt 25 and
                    // payments of 10 and 40: 10, then 15.
                    if (lastAmt < posPay.pay_amt)
                    {
                        refamount = lastAmt;
                    }
                    else
                    {
                        refamount = posPay.pay_amt.Value;
                    }

                    string cardNo = posPay.card_no;
                    if (cardNo.IndexOf(":") != -1)
                    {
                        cardNo = posPay.card_no.Split(':').LastOrDefault();
                    }
                    // The refund amount and the payment's original amount are both passed, so the
                    // service can tell a partial refund.
                    BizResult bizResult = MILELOR.Food.Model.ShopMall.ZDUnitiy.GetVipRetSheet(cardNo, posPay.sheet_no,refamount,posPay.pay_amt.Value, 0, "");
                    // As in the other list refunds, a failure is skipped only when card_no is not
                    // empty.
                    if (!bizResult.bResult && !string.IsNullOrEmpty(posPay.card_no))
                    {
                        Log.WriteLog(this.GetType(), bizResult.errMsg);
                        continue;
                    }

                    WritePosPay(posPay, refamount);

                    if (lastAmt - refamount == 0)
                    {
                        currAmt = 0;
                        break;
                    }
                    else
                    {
                        lastAmt = lastAmt - refamount;
                        currAmt = lastAmt;
                    }
                   
                }

                isSucess = currAmt == 0 ? true : false;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }

            return isSucess;
        }

        /// <summary>
        /// 退储值卡
        /// </summary>
        /// <param name="Pay"></param>
        /// <param name="amt"></param>
        /// <returns></returns>
        private bool RefundVip(pos_pay Pay, decimal amt)
        {
            bool isSucess = false;
            try
            {
                // Refunds the given amt in full to the stored-value card through a vip flow entry.
                // It writes no refund row itself.
                MILELOR.Food.POS.BLL.BizVipFlow bizVipFlow = new MILELOR.Food.POS.BLL.BizVipFlow();

                Food.Model.vip_flowParam vip_flow = new vip_flowParam();
                vip_flow.softid = Food.Model.SysParam.softId;
                vip_flow.vip_no = Pay.card_no;
                vip_flow.branch_no = Food.Model.SysParam.BranchNo;
                vip_flow.oper_id = Food.Model.SysParam.operId;
                // Tagged with the fixed oper_type and sheet_type codes used by both stored-value
                // refunds.
                vip_flow.oper_type = "50";//销售退卡50
                vip_flow.sheet_type = "41";//41销售
                // spare_cash and vip_amt both take the refund amount.
                vip_flow.spare_cash = amt;
                vip_flow.vip_amt = amt;
                vip_flow.jh_no = Food.Model.SysParam.Jh;
                vip_flow.sheet_no = Pay.sheet_no;
                vip_flow.pay_way = Pay.pay_way;

                BizResult bizResult = bizVipFlow.VipBackPay(vip_flow);
                isSucess = bizResult.bResult;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return isSucess;
        }

        /// <summary>
        /// 退储值卡
        /// </summary>
        /// <param name="LstPay"></param>
        /// <param name="amt"></param>
        /// <param name="currAmt"></param>
        /// <returns></returns>
        private bool RefundVip(List<pos_pay> LstPay, decimal amt, out decimal currAmt)
        {
            // Same spreading rule as the other list refunds. Here each step is a vip flow entry
            // for that payment's card.
            bool isSucess = false;
            currAmt = amt;
            decimal lastAmt = amt;//剩余退款金额

            decimal refamount = 0;
            try
            {
                foreach (pos_pay posPay in LstPay)
                {

                    if (posPay.pay_amt <= 0)
                    {
                        continue;
                    }

                    if (lastAmt < posPay.pay_amt)
                    {
                        refamount = lastAmt;
                    }
                    else
                    {
                        refamount = posPay.pay_amt.Value;
                    }
                      // A new flow object and parameter set are made for each payment.
                      MILELOR.Food.POS.BLL.BizVipFlow bizVipFlow = new MILELOR.Food.POS.BLL.BizVipFlow();

                    Food.Model.vip_flowParam vip_flow = new vip_flowParam();
                    vip_flow.softid = Food.Model.SysParam.softId;
                    vip_flow.vip_no = posPay.card_no;
                    vip_flow.branch_no = Food.Model.SysParam.BranchNo;
                    vip_flow.oper_id = Food.Model.SysParam.operId;
                    vip_flow.oper_type = "50";//销售退卡50
                    vip_flow.sheet_type = "41";//41销售
                    vip_flow.spare_cash = refamount;
                    vip_flow.vip_amt = refamount;
                    vip_flow.jh_no = Food.Model.SysParam.Jh;
                    vip_flow.sheet_no = posPay.sheet_no;
                    vip_flow.pay_way = posPay.pay_way;

                    BizResult bizResult = bizVipFlow.VipBackPay(vip_flow);
                    // A failure with a non-empty card number skips the payment. With an empty card
                    // number the payment is still written as refunded.
                    if (!bizResult.bResult && !string.IsNullOrEmpty(posPay.card_no))
                    {
                        Log.WriteLog(this.GetType(), bizResult.errMsg);
                        continue;
                    }

                    WritePosPay(posPay, refamount);

                    if (lastAmt - refamount == 0)
                    {
                        currAmt = 0;
                        break;
                    }
                    else
                    {
                        lastAmt = lastAmt - refamount;
                        currAmt = lastAmt;
                    }
                   
                }

                isSucess = currAmt == 0 ? true : false;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }

            return isSucess;
        }

        /// <summary>
        /// 退款威支付
        /// </summary>
        /// <param name="Pay"></param>
        /// <param name="amt"></param>
        /// <returns></returns>
        private bool RefundVpay(pos_pay Pay, decimal amt)
        {
            // Refunds amt for one payment through the gateway. Only "106" and "110" payments that
            // are not already refund rows qualify.
            bool isSucess = false;;
            MILELOR.Food.POS.BLL.Vpay.BizVpay bizVpay = new MILELOR.Food.POS.BLL.Vpay.BizVpay();

            try
            {
                if ((Pay.pay_way != "106" && Pay.pay_way != "110") || Pay.refund_flag == "1")
                {
                    return false;
                }

                // Zero or negative payments are treated as nothing left to refund.
                if (Pay.pay_amt <= 0)
                {
                    return false;
                }
                // The query is filtered by sheet and trade number. An exact order_no match is
                // still required, so an unrelated row in the result is never used.
                var list = bizVpay.GetVpay_sheet(new pos_t_vpay_sheetParam { softid = SysParam.softId, flow_no = Pay.sheet_no, order_no = Pay.trade_no });
                pos_t_vpay_sheetParam SheetPay = null;
                if (list.LstResult != null && list.LstResult.Count > 0)
                {
                    SheetPay = list.LstResult.Find(p => p.order_no == Pay.trade_no);
                }
                if (SheetPay == null)
                {
                    Log.WriteDebug("威支付退款失败，查询威支付信息为空");
                    return false;
                }

                string payWay = string.Empty;
                // payWay is only a label for log text. The code itself is sent as is.
                if (SheetPay.pay_way == "1") payWay = "微信";
                else if (SheetPay.pay_way == "2") payWay = "支付宝";
                else if (SheetPay.pay_way == "5") payWay = "翼支付";
                else if (SheetPay.pay_way == "6") payWay = "云闪付";

                // Payments that went through a third-party channel are refunded there alone. A
                // failure there stops this method before the gateway call.
                if (SheetPay.other1 != null && SheetPay.other1.Contains("三方支付通道编号："))
                {
                    if (!SFZFRefundPay(SheetPay, Pay, amt))
                    {
                        return false;
                    }
                    string str = "三方支付(" + payWay + ")退款：" + amt.ToString() + "\r\n三方支付退款成功！";
                    Log.WriteDebug("单号：" + Pay.sheet_no + " " + str);
                    return true;
                }
                

                MILELOR.Food.POS.Pay.WPay.VPayParam payparam = new MILELOR.Food.POS.Pay.WPay.VPayParam();
                var vpayId = BizPay.GetPayInfo();
                payparam = new MILELOR.Food.POS.Pay.WPay.VPayParam();
                payparam.aSoftId = "60";
                payparam.aVPayId = vpayId.bwPayNo;
                // The request key is a hash of a fixed prefix, the stored gateway password and a
                // fixed suffix. The gateway password is the only part that varies.
                string md5Str = string.Format("{0}{1}{2}", "MILELOR", vpayId.bwPayPwd, "8848");
                payparam.aVPayKey = MILELOR.Utility.DEncrypt.GetMD5(md5Str);
                payparam.branchNo = MILELOR.Food.Model.SysParam.BranchNo;
                payparam.branchName = MILELOR.Food.Model.SysParam.branch_name;
                payparam.posNo = MILELOR.Food.Model.SysParam.Jh;
                // The gateway takes whole cents. For example, 12.34 becomes 1234.
                payparam.amount = MILELOR.Utility.Utils.ToIntEx(amt * 100);
                payparam.operId = MILELOR.Food.Model.SysParam.operId;
                payparam.operName = MILELOR.Food.Model.SysParam.operName;
                // The original sale time is taken from the loaded sale when there is one,
                // otherwise from the payment row.
                if (saleParam != null && saleParam.master != null)
                    payparam.operDate = Convert.ToString(saleParam.master.oper_date);
                else
                    payparam.operDate = Convert.ToString(Pay.oper_date);
                payparam.pay_way = SheetPay.pay_way;
                payparam.orderNo = SheetPay.order_no;
                payparam.platorderno = SheetPay.platorderno;

                var svc = new MILELOR.Food.POS.Pay.WPay.VpayBLL();
                var refrpl = svc.VpayRefund(payparam);

                // Status "20" or "21" with bResult set counts as success and is written to the
                // operation log.
                if (refrpl.bResult && (refrpl.status == "20" || refrpl.status == "21"))//退款成功   
                {
                    //write log
                    MILELOR.Food.POS.BLL.BizLog.AddOperLog(new MILELOR.Food.Model.pos_log
                    {
                        oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.DAOZHANG),
                        sheet_no = Pay.sheet_no,
                        jh_no = MILELOR.Food.Model.SysParam.Jh,
                        oper_id = MILELOR.Food.Model.SysParam.operId,
                        oper_date = DateTime.Now,
                        oper_txt = "威支付退款：交易单号" + payparam.orderNo + ",退款金额：" + amt.ToString()
                    });
                    string str = "威支付(" + payWay + ")退款：" + amt.ToString() + "\r\n威支付退款成功！";
                    Log.WriteLog(typeof(UCtrlPayNew), str);
                    isSucess = true;

                }
                else if (!refrpl.bResult && refrpl.status == "22" && refrpl.msg.Contains("余额不足"))//退款成功   
                {
                    Log.WriteLog(typeof(UCtrlPayNew), "威支付退款余额不足，或退款成功 " + refrpl.msg); ;
                    isSucess = true;
                }
                else
                {

                    string log = "威支付(" + payWay + ")退款：" + amt.ToString() + "\r\n 威支付退款失败！";
                    //write log
                    MILELOR.Food.POS.BLL.BizLog.AddOperLog(new MILELOR.Food.Model.pos_log
                    {
                        oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.DAOZHANG),
                        sheet_no = Pay.sheet_no,
                        jh_no = MILELOR.Food.Model.SysParam.Jh,
                        oper_id = MILELOR.Food.Model.SysParam.operId,
                        oper_date = DateTime.Now,
                        oper_txt = "威支付退款，失败原因：" + refrpl.msg + "交易单号" + payparam.orderNo + ",退款金额：" + amt.ToString()
                    });
                    Log.WriteLog(typeof(UCtrlPayNew), "威支付退款失败:" + refrpl.msg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "威支付退款失败：" + ex.Message);
            }

            return isSucess;

        }

        /// <summary>
        /// List form of the gateway refund. Each qualifying payment takes the smaller of itself and
        /// the remainder. True only when the remainder reaches zero, and currAmt returns what is
        /// left.
        /// </summary>
        private bool RefundVpay(List<pos_pay> LstPay, decimal amt, out decimal currAmt)
        {
            bool isSucess = false;
            MILELOR.Food.POS.BLL.Vpay.BizVpay bizVpay = new MILELOR.Food.POS.BLL.Vpay.BizVpay();

            currAmt = amt;
            decimal lastAmt = amt;//剩余退款金额

            decimal refamount = 0;
            try
            {
                foreach (pos_pay Pay in LstPay)
                {

                    if ((Pay.pay_way != "106" && Pay.pay_way != "110") || Pay.refund_flag == "1")
                    {
                        continue;
                    }

                    if (Pay.pay_amt <= 0)
                    {
                        continue;
                    }

                    // For 80 owed and payments of 50 and 60: 50, then 30.
                    if (Pay.pay_amt >= lastAmt)
                    {
                        refamount = lastAmt;
                    }
                    else
                    {
                        refamount = Pay.pay_amt.Value;
                    }

                    var list = bizVpay.GetVpay_sheet(new pos_t_vpay_sheetParam { softid = SysParam.softId, flow_no = Pay.sheet_no, order_no = Pay.trade_no });
                    pos_t_vpay_sheetParam SheetPay = null;
                    if (list.LstResult != null && list.LstResult.Count > 0)
                    {
                        SheetPay = list.LstResult.Find(p => p.order_no == Pay.trade_no);
                    }
                    // A payment with no matching gateway record stops the whole loop, not just
                    // this payment. What is left stays in currAmt.
                    if (SheetPay == null)
                    {
                        MessageBoxEx.Show("威支付退款失败，查询威支付信息为空");
                        break;
                    }

              
                    string payWay = string.Empty;
                    if (SheetPay.pay_way == "1") payWay = "微信";
                    else if (SheetPay.pay_way == "2") payWay = "支付宝";
                    else if (SheetPay.pay_way == "5") payWay = "翼支付";
                    else if (SheetPay.pay_way == "6") payWay = "云闪付";

                    if (SheetPay.other1 != null && SheetPay.other1.Contains("三方支付通道编号："))
                    {
                        // A third-party failure moves on to the next payment. The message has
                        // already been shown inside SFZFRefundPay.
                        if (!SFZFRefundPay(SheetPay, Pay, refamount))
                        {
                            continue;  //三方支付失败继续循环 执行其他支付方式退款
                        }
                        WritePosPay(Pay, refamount);
                        string str = "三方支付(" + payWay + ")退款：" + refamount.ToString() + "\r\n三方支付退款成功！";
                        Log.WriteDebug("单号：" + Pay.sheet_no + " " + str);

                        if (lastAmt - refamount == 0)
                        {
                            currAmt = 0;
                            break;
                        }
                        else
                        {
                            lastAmt = lastAmt - refamount;
                            currAmt = lastAmt;
                        }
                        continue;
                    }
                    

                    MILELOR.Food.POS.Pay.WPay.VPayParam payparam = new MILELOR.Food.POS.Pay.WPay.VPayParam();
                    var vpayId = BizPay.GetPayInfo();
                    payparam = new MILELOR.Food.POS.Pay.WPay.VPayParam();
                    payparam.aSoftId = "60";
                    payparam.aVPayId = vpayId.bwPayNo;
                    string md5Str = string.Format("{0}{1}{2}", "MILELOR", vpayId.bwPayPwd, "8848");
                    payparam.aVPayKey = MILELOR.Utility.DEncrypt.GetMD5(md5Str);
                    payparam.branchNo = MILELOR.Food.Model.SysParam.BranchNo;
                    payparam.branchName = MILELOR.Food.Model.SysParam.branch_name;
                    payparam.posNo = MILELOR.Food.Model.SysParam.Jh;
                    payparam.amount = MILELOR.Utility.Utils.ToIntEx(refamount * 100);
                    payparam.operId = MILELOR.Food.Model.SysParam.operId;
                    payparam.operName = MILELOR.Food.Model.SysParam.operName;
                    if (saleParam != null && saleParam.master != null)
                        payparam.operDate = Convert.ToString(saleParam.master.oper_date);
                    else
                        payparam.operDate = Convert.ToString(Pay.oper_date);
                    payparam.pay_way = SheetPay.pay_way;
                    payparam.orderNo = SheetPay.order_no;
                    payparam.platorderno = SheetPay.platorderno;

                    var svc = new MILELOR.Food.POS.Pay.WPay.VpayBLL();
                    var refrpl = svc.VpayRefund(payparam);


                    // Only outcomes taken as success write the refund row and lower the remainder.
                    // Any other status leaves currAmt unchanged for this payment.
                    if (refrpl.bResult && (refrpl.status == "20" || refrpl.status == "21"))//退款成功   
                    {
                        //write log
                        MILELOR.Food.POS.BLL.BizLog.AddOperLog(new MILELOR.Food.Model.pos_log
                        {
                            oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.DAOZHANG),
                            sheet_no = Pay.sheet_no,
                            jh_no = MILELOR.Food.Model.SysParam.Jh,
                            oper_id = MILELOR.Food.Model.SysParam.operId,
                            oper_date = DateTime.Now,
                            oper_txt = "威支付退款：交易单号" + payparam.orderNo + ",退款金额：" + refamount.ToString()
                        });
                        string str = "威支付(" + payWay + ")退款：" + refamount.ToString() + "\r\n威支付退款成功！";
                        Log.WriteLog(typeof(UCtrlPayNew), str);
                        // Shown to the operator for every successful payment, so one refund can
                        // pop up several messages.
                        MessageBoxEx.Show(str);

                        WritePosPay(Pay, refamount);

                        if (lastAmt - refamount == 0)
                        {
                            currAmt = 0;
                            break;
                        }
                        else
                        {
                            lastAmt = lastAmt - refamount;
                            currAmt = lastAmt;
                        }
                    }
                    else if (!refrpl.bResult && refrpl.status == "22" && refrpl.msg.Contains("余额不足"))//退款成功   
                    {
                        Log.WriteLog(typeof(UCtrlPayNew), "威支付退款余额不足，或退款成功 " + refrpl.msg); 
                        WritePosPay(Pay, refamount);

                        if (lastAmt - refamount == 0)
                        {
                            currAmt = 0;
                            break;
                        }
                        else
                        {
                            lastAmt = lastAmt - refamount;
                            currAmt = lastAmt;
                        }
                    }
                    else
                    {
                        MILELOR.Food.Model.pos_log log = new Model.pos_log();
                         log.oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.DAOZHANG);
                         log.sheet_no = Pay.sheet_no;
                         log.jh_no = MILELOR.Food.Model.SysParam.Jh;
                         log.oper_id = MILELOR.Food.Model.SysParam.operId;
                         log.oper_date = DateTime.Now;
                         log.oper_txt = "威支付退款，失败原因：" + refrpl.msg + "交易单号" + payparam.orderNo + ",退款金额：" + refamount.ToString();
                      
                            MILELOR.Food.POS.BLL.BizLog.AddOperLog(log);
                        
                        Log.WriteLog(typeof(UCtrlPayNew), "威支付退款失败:" + refrpl.msg);

                        string str = "威支付(" + payWay + ")退款：" + refamount.ToString() + "\r\n 威支付退款失败！";
                    }
                }
                // An exception keeps the remainder reached so far and returns false. Payments
                // already refunded stay refunded.
                isSucess = currAmt == 0 ? true : false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "威支付退款失败：" + ex.Message);
            }

            return isSucess;

        }

        /// <summary>
        /// Refunds through the third-party channel. The channel number is the part of other1 after
        /// its label. Returns true only when ret_code is "1". Every failure is logged and shown,
        /// and false is returned.
        /// </summary>
        private bool SFZFRefundPay(pos_t_vpay_sheetParam posVPay, pos_pay pos_Pay, decimal amt) {
            try
            {
                VPayController vPayController = new VPayController();
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("类型：\t\t退款");
                sb.AppendLine("单号：\t\t" + pos_Pay.sheet_no);
                sb.AppendLine("操作员：\t\t" + SysParam.operId);
                sb.AppendLine(string.Format("金额：\t\t{0}", amt));
                sb.AppendLine("支付方式：\t" + posVPay.pay_way);
                sb.AppendLine("备注：\t\t退押金");
                // The refund details are written to the pay log before the call, so the attempt is
                // recorded even if the call throws.
                Log.WritePayLog(sb.ToString());
                MILELOR.Pay.Model.PayResultNew resultNew = vPayController.VPayFormRefund(new VPayModl() { order_no = posVPay.order_no, tpc_no = posVPay.other1.Replace("三方支付通道编号：", ""), Type = 1, pay_no = posVPay.platorderno, refund_amt = amt });
                if (resultNew.ret_code == "1")
                    return true;
                else
                    throw new Exception(resultNew.ret_info);
            }
            catch (Exception ex)
            {
                string msg = "三方支付原路退款失败：" + ex.Message;
                Log.WriteLog(this.GetType(), msg);
                MessageBoxEx.Show(msg);
                return false;
            }
        }
    }
}
