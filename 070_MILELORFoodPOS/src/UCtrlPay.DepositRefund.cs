/*
 * Refunds a buffet sale's deposit and then clears the table. DeskClear reads the deposit total
 * with GetDepositAmt. When that total is positive, BackDeposit first writes a negative deposit row
 * through Writedeposit and then returns the money across the sale's payment rows: RefundVpay
 * handles pay_way "106" rows, RefundVip handles "103" rows, and any remainder becomes a new
 * pay_way "100" row. Each refunded slice is stored by WritePosPay as a negative pay row. DeskClear
 * then lowers the sale totals by the deposit, saves the bill, may print or open the cash drawer on
 * worker threads, and resets the payment fields. getdeposit loads the current deposit into
 * buffetAmt, or in bar mode into the deposit text box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Vpay;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay.WPay;
using MILELOR.Food.POS.BLL.Vpay;
using MILELOR.Food.POS.Payment;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class UCtrlPay : UserControl
    {
        #region 方法
        /// <summary>
        /// 退押金
        /// </summary>
        bool BackDeposit(PosSaleParam saleParam, decimal amt)
        {
            bool Success = true;
            // A zero or negative amount needs no refund and counts as success, so a caller such as
            // DeskClear goes on to save the sale.
            if (amt <= 0) { return true; }
            // Only the BUFFET trade keeps deposits. Every other trade returns true without writing
            // anything.
            if (SysParam.Trade != PosTrade.BUFFET )
            {
                return Success;
            }
            if (saleParam == null || saleParam.master == null) { return true; }
            // The negative deposit entry is written before any money moves. If it cannot be
            // written, no refund is attempted and the method returns false.
            bool wErr = Writedeposit(saleParam.master.softid, saleParam.master.sheet_no, saleParam.master.dr_no, amt);
            if (!wErr) { return false; }
            bool resutl = false;
            try
            {
                // When posPays is null, the negative deposit row stays written and no pay rows are
                // added.
                if (saleParam.posPays != null)
                {
                    // morePay becomes true only when at least two different pay_way values appear.
                    // Two "106" rows give false, while one "106" row and one "100" row give true.
                    bool morePay = false;
                    //说明有多种支付方式
                    if (saleParam.posPays.Count > 1)
                    {
                        //要判断其他条件
                        if (saleParam.posPays.Select(p => p.pay_way).Distinct().Count() > 1)
                        {
                            morePay = true;
                        }
                    }

                    #region 一种支付方式

                    if (morePay == false)
                    {
                        //退威支付余额
                        decimal backamt = amt;
                        List<pos_pay> vLstPay = saleParam.posPays.FindAll(x => x.pay_way == "106");
                        if (vLstPay?.Count > 0)
                        {
                            //退余额
                            decimal wTotalAmt = vLstPay.Sum(p => p.pay_amt).Value;
                            // The sum check skips RefundVpay when the "106" rows total zero or
                            // less, so backamt stays at the full amt.
                            if (wTotalAmt > 0) resutl = RefundVpay(saleParam, vLstPay, amt, out backamt);
                        }
                        // This step runs only when something is still owed after the "106" step,
                        // or when that step was skipped.
                        if (backamt != 0)
                        {
                            List<pos_pay> VipLst = saleParam.posPays.FindAll(x => x.pay_way == "103");
                            if (VipLst?.Count > 0)
                            {
                                decimal vTotalAmt = VipLst.Sum(p => p.pay_amt).Value;
                                if (vTotalAmt > 0) resutl = RefundVip(VipLst, backamt, out backamt);
                            }
                        }
                        // Whatever neither refund covered is recorded as a pay_way "100" row for
                        // the remainder. This includes the full amount when the sale had no "106"
                        // or "103" rows.
                        if (backamt != 0)
                        {
                            #region ccc
                            // The template row only supplies the identity fields that WritePosPay
                            // copies. WritePosPay negates the amount and sets sheet_sort,
                            // oper_date, pay_memo and refund_flag itself.
                            pos_pay pos_Pay = new pos_pay();
                            pos_Pay.softid = saleParam.master.softid;
                            pos_Pay.sheet_no = saleParam.master.sheet_no;
                            pos_Pay.pay_type = "01";
                            pos_Pay.pay_way = "100";
                            pos_Pay.card_no = "";
                            pos_Pay.trade_no = "";
                            //写支付表                
                            WritePosPay(pos_Pay, backamt);
                            #endregion
                        }
                        #endregion
                    }
                    #region 多种支付方式
                    else
                    {
                        // The dialog receives every pay row and the deposit amount. Its Value maps
                        // each pay_way code, held as an int, to the amount to refund through that
                        // way.
                        FrmBackMorePay frm = new FrmBackMorePay(saleParam.posPays, amt, false);
                        frm.ShowDialog();
                        if (frm.DialogResult == DialogResult.OK)
                        {
                            Dictionary<int, decimal> dic = frm.Value;
                            // Each entry is refunded on its own with the amount from the dialog.
                            // Keys other than 106, 103 and 100 get no action.
                            foreach (KeyValuePair<int, decimal> _backVal in dic)
                            {
                                if (_backVal.Key == 106)
                                {
                                    List<pos_pay> list = saleParam.posPays.FindAll(x => x.pay_way == "106");
                                    decimal m_back;
                                    resutl = RefundVpay(saleParam, list, _backVal.Value, out m_back);
                                }
                                else if (_backVal.Key == 103)
                                {
                                    var list = saleParam.posPays.FindAll(x => x.pay_way == "103");

                                    decimal m_back;
                                    resutl = RefundVip(list, _backVal.Value, out m_back);
                                }
                                else if (_backVal.Key == 100)
                                {
                                    #region ccc
                                    pos_pay pos_Pay = new pos_pay();
                                    pos_Pay.softid = saleParam.master.softid;
                                    pos_Pay.sheet_no = saleParam.master.sheet_no;
                                    pos_Pay.pay_type = "01";
                                    pos_Pay.pay_way = "100";
                                    pos_Pay.card_no = "";
                                    pos_Pay.trade_no = "";
                                    //写支付表                
                                    WritePosPay(pos_Pay, _backVal.Value);
                                    #endregion
                                }
                            }
                        }
                        else
                        {
                            #region ccc
                            // If the dialog is not confirmed with OK, the whole deposit is
                            // recorded as one pay_way "100" row.
                            pos_pay pos_Pay = new pos_pay();
                            pos_Pay.softid = saleParam.master.softid;
                            pos_Pay.sheet_no = saleParam.master.sheet_no;
                            pos_Pay.pay_type = "01";
                            pos_Pay.pay_way = "100";
                            pos_Pay.card_no = "";
                            pos_Pay.trade_no = "";
                            //写支付表                
                            WritePosPay(pos_Pay, amt);
                            #endregion
                        }
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the method then returns Success, which is true
                // at this point.
                Log.WriteLog(this.GetType(), ex);
            }
            return Success;
        }

        /// <summary>
        /// 威支付退款
        /// </summary>
        bool RefundVpay(PosSaleParam posSale, List<pos_pay> LstPay, decimal amt, out decimal currAmt)
        {
            // Walks the rows in order and refunds each unrefunded, positive "106" row up to the
            // amount still owed. writeAmt tracks that amount and currAmt mirrors it for the
            // caller. For example, with amt 50 and rows of 30 and 40, the first row refunds 30 and
            // leaves 20, the second refunds 20, currAmt becomes 0 and the loop stops.
            bool bResult = false;
            BizVpay bll = new BizVpay();

            //退款的金额写回去
            decimal writeAmt = amt;
            // currAmt starts at amt, so if no row is refunded the caller sees the full amount as
            // still owed.
            currAmt = amt;
            decimal backamt;
            backamt = 0;
            try
            {
                foreach (pos_pay Pay in LstPay)
                {
                    if (Pay.pay_way != "106") continue;
                    // Rows already marked with refund_flag "1" are skipped. This is the same flag
                    // that WritePosPay puts on the rows it inserts.
                    if (Pay.refund_flag == "1") continue;
                    if (Pay.pay_amt <= 0) continue;

                    #region 退款金额取值

                    // Each row refunds the smaller of its pay_amt and what remains. A row of 30
                    // with 50 owed gives 30; a row of 40 with 20 owed gives 20.
                    if (Pay.pay_amt >= writeAmt)
                    {
                        backamt = writeAmt;
                    }
                    else
                    {
                        backamt = Pay.pay_amt.Value;
                    }

                    #endregion

                    #region 三方支付退款

                    // The sheet lookup uses softid, the row's sheet number and its trade number.
                    // Find then keeps the entry whose order_no equals the trade number exactly.
                    var list = bll.GetVpay_sheet(new pos_t_vpay_sheetParam { softid = SysParam.softId, flow_no = Pay.sheet_no, order_no = Pay.trade_no });
                    pos_t_vpay_sheetParam vpayResult = null;
                    if (list.LstResult != null && list.LstResult.Count > 0)
                    {
                        vpayResult = list.LstResult.Find(p => p.order_no == Pay.trade_no);
                    }
                    // With no matching sheet the whole loop stops, so later rows are not tried and
                    // currAmt keeps the unrefunded rest.
                    if (vpayResult == null)
                    {
                        break;
                    }
                    // str is a channel label used only in log and message text. A pay_way outside
                    // the four listed values leaves it empty.
                    string str = string.Empty;
                    if (vpayResult.pay_way == "1")
                        str = "微信";
                    else if (vpayResult.pay_way == "2")
                        str = "支付宝";
                    else if (vpayResult.pay_way == "5")
                        str = "翼支付";
                    else if (vpayResult.pay_way == "6")
                        str = "云闪付";
                    // A payment made through a third-party channel carries its channel number in
                    // other1 behind this label. Such rows are refunded through that channel alone,
                    // and a row whose refund fails is skipped.
                    if (vpayResult.other1 != null && vpayResult.other1.Contains("三方支付通道编号："))
                    {
                        if (!SFZFRefundPay(vpayResult, Pay, backamt))
                        {
                            continue;
                        }
                        else
                        {
                            // After a successful channel refund, the pay row is written and the
                            // owed amount reduced in the same way as the ordinary path below, but
                            // without a message box or operation log.
                            WritePosPay(Pay, backamt);
                            string msg = "三方支付(" + str + ")退款：" + backamt;
                            msg += "\r\n" + "三方支付退款成功！";
                            Log.WriteDebug("单号：" + Pay.sheet_no + " " + msg);
                            if (writeAmt - backamt == 0)
                            {
                                currAmt = 0;
                                break;
                            }
                            else
                            {
                                writeAmt = writeAmt - backamt;
                                currAmt = writeAmt;
                            }
                            continue;
                        }

                    }
                    #endregion

                    // A fresh request is built for each row from the stored payment setup.
                    // aVPayKey is an MD5 digest of a string that embeds bwPayPwd between fixed
                    // text.
                    VPayParam entity = new VPayParam();
                    MILELOR.Food.Model.SetupPayInfo result = MILELOR.Food.POS.BLL.BizPay.GetPayInfo();
                    entity = new VPayParam();

                    entity.aSoftId = "APP_ID_PLACEHOLDER";
                    entity.aVPayId = result.bwPayNo;
                    string md5str = string.Format("{0}{1}{2}", "MILELOR", result.bwPayPwd, "SALT_PLACEHOLDER");
                    entity.aVPayKey = MILELOR.Utility.DEncrypt.GetMD5(md5str);
                    entity.branchNo = SysParam.BranchNo;
                    entity.branchName = SysParam.branch_name;
                    //设备号
                    entity.posNo = SysParam.Jh;
                    //金额（分）
                    entity.amount = Utils.ToIntEx(backamt * 100);
                    //操作员编号
                    entity.operId = SysParam.operId;
                    //操作员姓名
                    entity.operName = SysParam.operName;
                    //操作时间
                    if (posSale != null && posSale.master != null)
                        entity.operDate = Convert.ToString(posSale.master.oper_date);
                    else
                        entity.operDate = Convert.ToString(Pay.oper_date);

                    // The refund is aimed at the original order through the sheet's pay_way,
                    // order_no and platorderno, not through the pay row's own fields.
                    entity.pay_way = vpayResult.pay_way;
                    entity.orderNo = vpayResult.order_no;
                    entity.platorderno = vpayResult.platorderno;
                    VpayBLL vpayBll =  new VpayBLL();
                    var result1 = vpayBll.VpayRefund(entity);
                    // A true bResult with status "20" or "21" counts as success. The method then
                    // adds an operation log, shows a message box, writes the negative pay row and
                    // reduces what is owed.
                    if (result1.bResult && (result1.status == "20" || result1.status == "21"))
                    {
                        BizLog.AddOperLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx((int)UserOperation.VpayRefund),
                            sheet_no = Pay.sheet_no,
                            jh_no = SysParam.Jh,
                            oper_id = SysParam.operId,
                            oper_date = DateTime.Now,
                            oper_txt = "威支付退款：交易单号" + entity.orderNo + ",退款金额：" + backamt,
                        });


                        string msg = "威支付(" + str + ")退款：" + backamt;
                        msg += "\r\n" + "威支付退款成功！";
                        Log.WriteLog(typeof(UCtrlPay), msg);
                        MessageBoxEx.Show(msg);
                        WritePosPay(Pay, backamt);
                        if (writeAmt - backamt == 0)
                        {
                            currAmt = 0;
                            break;
                        }
                        else
                        {
                            writeAmt = writeAmt - backamt;
                            currAmt = writeAmt;
                        }
                    }
                    else if (!result1.bResult && result1.status == "22" && result1.msg.Contains("余额不足"))
                    {
                        // A status "22" reply whose message contains 余额不足 is booked like a
                        // success. The pay row is written and the owed amount is reduced, with
                        // only a log line and no message box.
                        Log.WriteLog(typeof(UCtrlPay), "威支付退款余额不足，或退款成功 " + result1.msg);
                        bool cc = WritePosPay(Pay, backamt);
                        if (writeAmt - backamt == 0)
                        {
                            currAmt = 0;
                            break;
                        }
                        else
                        {
                            writeAmt = writeAmt - backamt;
                            currAmt = writeAmt;
                        }
                    }
                    else
                    {
                        // Any other reply leaves writeAmt and currAmt unchanged, records the
                        // failure in the operation log and moves on to the next row.
                        BizLog.AddOperLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx((int)UserOperation.VpayRefund),
                            sheet_no = Pay.sheet_no,
                            jh_no = SysParam.Jh,
                            oper_id = SysParam.operId,
                            oper_date = DateTime.Now,
                            oper_txt = "威支付退款，失败原因：" + result1.msg + "交易单号" + entity.orderNo + ",退款金额：" + backamt,
                        });
                        Log.WriteLog(typeof(UCtrlPay), "威支付退款失败:" + result1.msg);
                    }
                }
                // The result depends only on whether the whole amount was covered. A partial
                // refund returns false, with currAmt holding the remainder.
                if (currAmt == 0)
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }
            catch (Exception ex)
            {
                // An exception returns false, and currAmt keeps whatever was still owed when it
                // was thrown.
                Log.WriteLog(this.GetType(), "威支付退款失败：" + ex.Message);
            }
            return bResult;
        }
        bool WritePosPay(pos_pay Pay, decimal amt)
        {
            // Builds a new row from the template's identity fields with the amount negated, so
            // refunding 20 inserts pay_amt -20. sheet_sort 2 and refund_flag "1" mark it as a
            // refund row, and it is stored through RefundPay. A failed insert or an exception is
            // only logged and returns false.
            bool bResult = false;
            //插入pos_pay表
            BizPosPay RPL_Pos_Pay = new BizPosPay();
            pos_pay Pos_Pay = new pos_pay();

            Pos_Pay.softid = Pay.softid;
            Pos_Pay.sheet_no = Pay.sheet_no;
            Pos_Pay.sheet_sort = 2;
            Pos_Pay.oper_date = DateTime.Now;
            Pos_Pay.pay_type = Pay.pay_type;
            Pos_Pay.pay_way = Pay.pay_way;
            Pos_Pay.card_no = Pay.card_no;
            Pos_Pay.pay_amt = -amt;
            Pos_Pay.pay_memo = "押金退款";
            Pos_Pay.trade_no = Pay.trade_no;
            Pos_Pay.refund_flag = "1";

            try
            {
                BizResult method_result = RPL_Pos_Pay.RefundPay(Pos_Pay);
                if (method_result.bResult) //添加成功
                {
                    bResult = true;
                }
                else
                {
                    Log.WriteLog(typeof(UCtrlPay), method_result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

            return bResult;
        }
        /// <summary>
        /// 退SFZF
        /// </summary>
        bool SFZFRefundPay(pos_t_vpay_sheetParam posVPay, pos_pay pos_Pay, decimal amt)
        {
            // Writes a summary to the pay log before calling the channel, then returns true only
            // when ret_code is "1".
            try
            {
                VPayController bll = new VPayController();
                StringBuilder sMsg = new StringBuilder();
                sMsg.AppendLine("类型：\t\t退款");
                sMsg.AppendLine("单号：\t\t" + pos_Pay.sheet_no);
                sMsg.AppendLine("操作员：\t\t" + SysParam.operId);
                sMsg.AppendLine($"金额：\t\t{amt}");
                sMsg.AppendLine("支付方式：\t" + posVPay.pay_way);
                sMsg.AppendLine("备注：\t\t退押金");
                Log.WritePayLog(sMsg.ToString());
                // The channel number is the text of other1 with the label removed. refund_amt is
                // the amount asked for, amt.
                var antResult = bll.VPayFormRefund(new VPayModl { order_no = posVPay.order_no, tpc_no = posVPay.other1.Replace("三方支付通道编号：", ""), Type = 1, pay_no = posVPay.platorderno, refund_amt = amt });
                if (antResult.ret_code == "1") return true;
                // Any other code is raised as an exception that carries ret_info, so the single
                // catch below logs it and returns false.
                throw new Exception(antResult.ret_info);
            }
            catch (Exception e)
            {

                string errMsg = "三方支付原路退款失败：" + e.Message;
                Log.WriteLog(this.GetType(), errMsg);
                return false;
            }

        }
        /// <summary>
        /// 会员退款
        /// </summary>
        bool RefundVip(List<pos_pay> LstPay, decimal amt, out decimal currAmt)
        {
            // Uses the same allocation as RefundVpay but with no pay_way or refund_flag filter.
            // Each positive row gives the smaller of its pay_amt and what remains, and the method
            // returns true only when currAmt reaches 0. For example, with amt 20 and one row of
            // 30, 20 is refunded and the method returns true.
            bool bResult = false;
            currAmt = amt;
            decimal writeAmt = amt;
            decimal backamt;
            backamt = 0;

            try
            {
                foreach (pos_pay Pay in LstPay)
                {
                    if (Pay.pay_amt <= 0) continue;

                    #region 退款金额取值

                    // When writeAmt equals pay_amt, both branches give the same value.
                    if (writeAmt < Pay.pay_amt)
                    {
                        backamt = writeAmt;
                    }
                    else
                    {
                        backamt = Pay.pay_amt.Value;
                    }

                    #endregion
                    BizVipFlow bll = new BizVipFlow();
                    // The member flow request carries backamt as both spare_cash and vip_amt. It
                    // takes the card number, sheet number and pay_way from the row.
                    vip_flowParam vip_Par = new vip_flowParam();
                    vip_Par.softid = SysParam.softId;
                    vip_Par.vip_no = Pay.card_no;
                    vip_Par.branch_no = SysParam.BranchNo;
                    vip_Par.oper_id = SysParam.operId;
                    vip_Par.oper_type = "50";
                    vip_Par.sheet_type = "41";
                    vip_Par.spare_cash = backamt;
                    vip_Par.vip_amt = backamt;
                    vip_Par.jh_no = SysParam.Jh;

                    vip_Par.sheet_no = Pay.sheet_no;
                    vip_Par.pay_way = Pay.pay_way;
                    var result = bll.VipBackPay(vip_Par);
                    // A failed call skips the row only when the row has a card number. With an
                    // empty card_no, the row is written as refunded whatever the call returned.
                    if (!result.bResult && !string.IsNullOrEmpty(Pay.card_no))
                    {
                        Log.WriteLog(this.GetType(), result.errMsg);
                        continue;
                    }
                    else
                    {
                        WritePosPay(Pay, backamt);
                        // When the row covers exactly what remained, the loop ends with currAmt 0.
                        // Otherwise the rest carries on to the next row.
                        if (writeAmt - backamt == 0)
                        {
                            currAmt = 0;
                            break;
                        }
                        else
                        {
                            writeAmt = writeAmt - backamt;
                            currAmt = writeAmt;
                        }
                    }
                }
                if (currAmt == 0)
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return bResult;

        }

        /// <summary>
        /// 押金支付记录
        /// </summary>
        bool Writedeposit(int softid, string sheetNo, string drNo, decimal amt)
        {
            // Inserts one deposit row with deposit_amt negated, model "1" and sheet_sort 2.
            // GetDepositAmt sums deposit_amt over model "1" rows, so a deposit of 100 followed by
            // this call with 100 sums to 0. A failed insert shows a message box, an exception is
            // logged, and both return false.
            bool bResult = false;
            try
            {
                BizResult result;
                result = new BizPosDeposit().Insert(new pos_deposit
                {
                    softid = softid,
                    sheet_no = sheetNo,
                    dr_no = drNo,
                    sheet_sort = 2,
                    model = "1",
                    deposit_type = "20",
                    deposit_amt = -amt,
                    pay_way = "",
                    oper_id = SysParam.operId,
                    oper_date = DateTime.Now,
                    print_time = 0,
                    pay_sheet_no = "",
                    code_value = ""
                });
                if (!result.bResult)
                {
                    MessageBoxEx.Show("错误：" + result.errMsg);
                    bResult = false;
                }
                else
                { bResult = true; }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return bResult;
        }

        /// <summary>
        /// 获取现有押金
        /// </summary>
        decimal GetDepositAmt(int softid, string sheetNo)
        {
            // Sums deposit_amt over the sheet's model "1" rows, so deposits and negative refund
            // rows net out: rows of 100 and -40 give 60. A non-buffet trade, a failed query or an
            // exception all yield 0.
            decimal deposit = 0;
            if (Model.SysParam.Trade != Model.PosTrade.BUFFET)
                return 0;
            try
            {
                //算新的押金
                pos_deposit entity = new pos_deposit();
                entity.model = "1";
                entity.softid = softid;
                entity.sheet_no = sheetNo;
                var result = new BizPosDeposit().GetListPos_Deposit(entity);
                if (result.bResult)
                {
                    if (result?.LstResult?.Count > 0)
                    {
                        deposit = result.LstResult.Sum(p => p.deposit_amt);
                    }
                }
                else
                {
                    Log.WriteLog(this.GetType(), result.errMsg);
                    return 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return deposit;
        }
        #endregion

        #region 清台


        /// <summary>
        /// 清台
        /// </summary>
        void DeskClear()
        {
            try
            {
                // Clearing is refused while an amount is still owed or the change label shows a
                // negative value. Both amounts are read from the label text through ToDecimal.
                if (Utils.ToDecimal(this.lblWaitPayAmt.Text) > 0m)
                {
                    MessageBoxEx.Show("当前订单存在未结算金额，不允许清台");
                    return;
                }
                if (Utils.ToDecimal(this.lblChange_Amt.Text) < 0m)
                {
                    MessageBoxEx.Show("当前订单存在找零金额，不允许清台");
                    return;
                }

                BizResult result = new BizResult();
                SaveSaleParam();
                decimal deposit = GetDepositAmt(saleParam.master.softid, saleParam.master.sheet_no);
                if (deposit > 0)
                {
                    // BackDeposit returns false only when the negative deposit row cannot be
                    // written. In that case the clear stops before the sale is saved.
                    bool wErr = BackDeposit(saleParam, deposit);
                    if (!wErr) return;
                    //保存单据
                    SaveSaleParam();
                    // All three totals drop by the refunded deposit: an org_amt of 300 with a
                    // deposit of 100 becomes 200. A null total throws, and the catch below reports
                    // it.
                    saleParam.master.org_amt = saleParam.master.org_amt.Value - deposit;
                    saleParam.master.real_amt = saleParam.master.real_amt.Value - deposit;
                    saleParam.master.pay_amt = saleParam.master.pay_amt.Value - deposit;
                }

                // BarSavePay saves the whole sale. Only when it succeeds are buffetAmt and the
                // payment fields reset.
                result = bizSale.BarSavePay(saleParam);
                if (result.bResult)
                {
                    buffetAmt = 0;

                    bool isPrint = false;
                    string printInfo = string.Empty;
                    bool isOpenCash = false;
                    bool isPrintBarcode = false;

                    // The cash drawer opens only when it can be driven and the sale has a pay_way
                    // "100" row. No printer name with a printer-linked drawer, or port NONE with a
                    // standalone drawer, both mean no drawer.
                    if (string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.PrinterName) && PosConfig.PosInstance.MoneyBox.IsConPrinter) isOpenCash = false;//出不了钱箱
                    else if (PosConfig.PosInstance.MoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !PosConfig.PosInstance.MoneyBox.IsConPrinter) isOpenCash = false;
                    else
                    {
                        if (saleParam.posPays.Find(x => x.pay_way == "100") != null)
                        {
                            isOpenCash = true;
                            printInfo = "打开钱箱";
                        }
                    }

                    // Receipt printing is skipped in 同时打印 mode, when printing is off, or when no
                    // bill template name is set. printInfo ends up naming the last chosen action,
                    // so the print text replaces the drawer text.
                    if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.同时打印 || (!PosConfig.PosInstance.PrintSetup.IsPrint)
                        || string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.BillOfAccountsName))
                        isPrint = false;
                    else
                    {
                        isPrint = true;
                        printInfo = "打印结账小票";
                    }

                    // isPrintBarcode is always false here. With neither printing nor the drawer,
                    // the form resets and returns at once without a wait dialog.
                    if (!isPrint && !isOpenCash && !isPrintBarcode)
                    {
                        if (EventDeskClearFinishResult != null) EventDeskClearFinishResult(saleParam.master.dr_no);
                        LoadBankCard();
                        this.thisPayAmt = this.paidAmt = this.accountAmt = this.saleAmt = mlAmt = changeAmt = 0;
                        this.payWay = "100";
                        lblPaidAmt.Text = "0";
                        lblMLAmt.Text = "0.00";
                        dgvPayInfos.Rows.Clear();
                        this.cardNo = string.Empty;
                        return;
                    }

                    // finish is read by the watcher thread and set by its timeout callback. It is
                    // reset before either thread starts so that an earlier run does not close this
                    // dialog.
                    finish = false;
                    frmwait = new FrmWait("正在" + printInfo + "...");
                    // The watcher polls once a second and closes the wait dialog once finish
                    // becomes true. After 5000 ms it moves to the UI thread through Invoke to show
                    // a timeout message, abort the print thread and close the dialog; any error
                    // from Invoke is swallowed.
                    Thread thread = new Thread(new ThreadStart(delegate
                    {
                        DateTime ts1 = DateTime.Now;
                        while (true)
                        {
                            if (finish == true)
                            {
                                CloseWait(frmwait);
                                break;
                            }

                            if ((DateTime.Now - ts1).TotalMilliseconds > 5000)
                            {
                                try
                                {
                                    this.Invoke(new ThreadStart(delegate()
                                    {
                                        MessageBoxEx.Show(printInfo + "超时，请检查设置");
                                        if (thdPrint != null)
                                        {
                                            thdPrint.Abort();
                                        }
                                        finish = true;
                                        CloseWait(frmwait);
                                    }));
                                }
                                catch { }
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                    }));

                    thread.Start();

                    // Print runs on a background thread, while frmwait.ShowDialog blocks the UI
                    // thread until the dialog is closed.
                    thdPrint = new Thread(new ThreadStart(delegate { Print(isPrint, isOpenCash, isPrintBarcode); }));
                    thdPrint.IsBackground = true;
                    thdPrint.Start();
                    frmwait.ShowDialog();

                    // After the dialog closes, the same event and reset run as on the path with no
                    // printing.
                    if (EventDeskClearFinishResult != null)
                        EventDeskClearFinishResult(saleParam.master.dr_no);
                    LoadBankCard();
                    this.thisPayAmt = this.paidAmt = this.accountAmt = this.saleAmt = mlAmt = changeAmt = 0;
                    this.payWay = "100";
                    lblPaidAmt.Text = "0";
                    lblMLAmt.Text = "0.00";
                    dgvPayInfos.Rows.Clear();
                    this.cardNo = string.Empty;
                }
                else
                {
                    MessageBoxEx.Show("清台失败，失败原因：" + result.errMsg);
                    // Only this exact error text triggers _RefreshPay. Other failures just show
                    // the message.
                    if (result.errMsg == "清台桌台数据已经发生变化，系统将自动刷新数据，请重新清台！")
                    {
                        _RefreshPay(string.Empty, new EventArgs());
                    }

                }
                // SetPayStatus runs after both a successful save and a failed one, but not after
                // the early returns above.
                SetPayStatus();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("清台失败，失败原因：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 获取押金
        /// </summary>
        bool getdeposit()
        {
            // Reads the temporary deposit table first. The result is true when that query
            // succeeds, except in bar mode with no temporary rows, where it is the outcome of the
            // second query.
            bool Success = false;
            try
            {
                if (saleParam.master == null)
                {
                    MessageBoxEx.Show("初始化押金失败");
                    return Success;
                }
                //算新的押金
                pos_deposit entity = new pos_deposit();
                entity.softid = saleParam.master.softid;
                entity.sheet_no = saleParam.master.sheet_no;
                entity.model = "1";
                var result = new BizPosDepositTmp().GetListPos_Deposit(entity);
                if (!result.bResult)
                {
                    Log.WriteLog(this.GetType(), result.errMsg);
                    MessageBoxEx.Show("初始化押金失败：" + result.errMsg);
                    return Success;
                }
                Success = true;
                //没查询到押金记录
                if (result.LstResult == null || result.LstResult.Count <= 0)
                {
                    buffetAmt = 0;
                }
                // buffetAmt becomes the sum of the temporary rows, or 0 when there are none. The
                // stored deposit table is read only in bar mode and only when the temporary table
                // is empty, and its total, such as rows of 50 and 30 shown as "80.00", goes to
                // txtYSDeposit instead of buffetAmt.
                if (result.LstResult?.Count > 0)
                    buffetAmt = result.LstResult.Sum(p => p.deposit_amt);
                else if (PosConfig.PosInstance.itemSetup.isBar)
                {
                    BizPosDeposit bll = new BizPosDeposit();
                    result = bll.GetListPos_Deposit(entity);
                    if (!result.bResult)
                    {
                        Log.WriteLog(this.GetType(), result.errMsg);
                        return false;
                    }
                    txtYSDeposit.Text = result.LstResult.Sum(p => p.deposit_amt).ToString("0.00");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // An exception shows a message and returns Success as it stood, which is true if
                // the first query had already succeeded.
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show("初始化押金失败：" + ex.Message);
            }
            return Success;
        }
        #endregion

    }
}
