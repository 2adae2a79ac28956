/*
 * Reverses a settled sale from the bill inquiry form, reprints its kitchen tickets, and prints
 * labels for it. Reversal runs a chain of guards against the sale held in possale, asks for
 * confirmation, then calls bizsale.BackAccount. Only after BackAccount succeeds does it walk the
 * payments to return money, debt, points and vouchers through the matching services. Failures in
 * those returns are logged and do not undo the reversal. Kitchen reprint resets print flags on the
 * sheet's print master and detail records, and label printing hands the sale to a background
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.VipDebt;
using MILELOR.Food.Model.Vpay;
using MILELOR.Food.Model.GiftVoucher;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.Vpay;
using MILELOR.Food.POS.Payment;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.BWCloud;

namespace MILELOR.Food.POS.SalesBusiness {
    /// <summary>
    /// 账单查询--反结账等相关操作
    /// </summary>
    public partial class FrmBillingInquiries : Form {

        #region 反结账相关

        /// <summary>
        /// 反结账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReverPay_Click(object sender, EventArgs e) {
            // Any exception anywhere in the flow is caught by the outer handler and only logged.
            // This includes exceptions from the service calls made after BackAccount has already
            // succeeded, so the operator may see no message at all.
            try {
                // Only the wording of the prompts changes between trade modes. When SysParam.Trade
                // is 快餐挂单 every message uses the alternative label, and the checks and steps stay
                // the same.
                string reverName = "反结账";
                if (SysParam.Trade == PosTrade.快餐挂单) {
                    reverName = "退单";
                }
                string errmsg = string.Empty;
                // The button's Tag is the permission code. On denial the method returns without
                // showing anything itself, and the errmsg filled by Authorized is not displayed
                // here.
                bool auth = AuthOper.Authorized(btnReverPay.Tag.ToStringEx(), ref errmsg);
                if (!auth) {
                    return;
                }

                if (possale == null) {
                    MessageBoxEx.Show("请先选中需要操作的单据!");
                    return;
                }
                // The FJZdate system value extends the allowed window, giving a deadline of
                // oper_date plus num days. For example, a sale at 10:00 on day 1 with num 2 has a
                // deadline of 10:00 on day 3, and an attempt at 10:01 on day 3 is refused. With
                // num zero or negative no days are added, so any sale dated before now is refused.
                int num = BizSystem.GetValue("FJZdate", false).ToIntEx();
                DateTime dt = Convert.ToDateTime(possale.master.oper_date);
                if (num > 0) {
                    dt = dt.AddDays(num);
                }
                if (dt < DateTime.Now) {
                    MessageBoxEx.Show("当前订单已经超过了" + reverName + "的时间，不允许" + reverName + "!");
                    return;
                }
                // The sheet type and pay status guards stop the flow, as their messages say, for a
                // sheet already reversed ("41"), for a refund sheet ("21"), and for any sale whose
                // pay_status is not "02".
                if (possale.master.sheet_type == "41") {
                    MessageBoxEx.Show("当前交易已" + reverName + "！");
                    return;
                }
                if (possale.master.sheet_type == "21") {
                    MessageBoxEx.Show("当前交易为退款单，无法进行" + reverName + "！");
                    return;
                }
                if (possale.master.pay_status != "02") {
                    MessageBoxEx.Show("当前交易未结账，无需进行" + reverName + "！");
                    return;
                }
                List<pos_detail> details = possale.details;
                // Any detail line with spec_type "40" blocks reversal. calcIntegral also excludes
                // these lines when it computes points to take back.
                if (details.Exists(x => x.spec_type == "40")) {
                    MessageBoxEx.Show("当前订单存在积分兑换商品，不允许" + reverName + "！");
                    return;
                }
                // The storage lookup blocks only when it succeeds and its oResult converts to
                // true. A failed lookup lets the reversal continue.
                BizResult result = bizStorage.IsFind(possale.master.sheet_no);
                if (result.bResult && Convert.ToBoolean(result.oResult)) {
                    MessageBoxEx.Show("当前订单存在寄存业务，不允许" + reverName + "！");
                    return;
                }
                // The deposit check runs only for non-snack sales. A deposit row with a negative
                // deposit_amt blocks the reversal, and a failed query is ignored.
                if (!possale.IsSnack) {
                    pos_deposit param = new pos_deposit();
                    param.model = "1";
                    param.softid = possale.master.softid;
                    param.sheet_no = possale.master.sheet_no;
                    PageQueryResult<pos_deposit> resut = new BizPosDeposit().GetListPos_Deposit(param);
                    if (resut.bResult) {
                        List<pos_deposit> deposit = resut.LstResult;
                        if (deposit != null && deposit.Where(p => p.deposit_amt < 0).Count() > 0) {
                            MessageBoxEx.Show("当前订单存在退押金业务，不允许" + reverName + "！");
                            return;
                        }
                    }
                }

                // integral is used twice: first for the member points check below, and later to
                // decide whether points reversal runs at all after BackAccount.
                decimal integral = 0;
                // The flow stops when StaticModel.IsWMVip is set and the sheet has either a member
                // number or any payment with pay_way "103".
                if ((!string.IsNullOrWhiteSpace(this.possale.master.vip_no) || possale.posPays.Find(x => x.pay_way == "103") != null) && StaticModel.IsWMVip) {
                    MessageBoxEx.Show("微盟会员未实现此功能！");
                    return;
                }
                if (!string.IsNullOrWhiteSpace(possale.master.vip_no)) {
                    // This sums the raw vip_integral of every detail line. Unlike calcIntegral it
                    // takes no absolute value. Lines with code "40" cannot be present here because
                    // they were already rejected above.
                    foreach (pos_detail posDetail in possale.details) {
                        integral += Utils.ToDecimal(posDetail.vip_integral);
                    }
                    // A member number without a colon is looked up through BizVipInfo. A
                    // colon-form number is checked only when it starts with the tested prefix, and
                    // other colon forms skip the points check. Example: a points balance of 80
                    // against 100 points on the sale is refused, and a member with no record found
                    // passes.
                    if (possale.master.vip_no.IndexOf(":")== -1) {
                        BizVipInfo bizvip = new BizVipInfo();
                        MILELOR.Food.Model.vip_infoParam param = new MILELOR.Food.Model.vip_infoParam();
                        param.querType = "vip_no";
                        param.querValue = possale.master.vip_no;
                        List<MILELOR.Food.Model.vip_infoParam> resultVips = bizvip.Select(param).LstResult;
                        if (resultVips != null && resultVips.Count > 0) {
                            decimal vipintergal = Utils.ToDecimal(resultVips[0].vip_integral);
                            if (vipintergal < integral) {
                                MessageBoxEx.Show("当前会员积分不够扣减，不允许" + reverName + "！");
                                return;
                            }
                        }
                    } else if (possale.master.vip_no.StartsWith("智鼎")) {
                        // Errors from the external member lookup are logged and the points check
                        // is skipped, so the reversal continues.
                        try {
                            string nvipno = possale.master.vip_no.Split(':').LastOrDefault();
                            var vipinfo= ZDUnitiy.GetVipInfoForVipNo(nvipno);
                            if (vipinfo != null) {
                                decimal vipintergal = Utils.ToDecimal(vipinfo.vip_integral);
                                if (vipintergal < integral) {
                                    MessageBoxEx.Show("当前会员积分不够扣减，不允许" + reverName + "！");
                                    return;
                                }
                            }
                        } catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
                    }
                }
                //挂账额度判断：有结算记录不允许反结账
                if (!string.IsNullOrWhiteSpace(possale.master.sheet_no)) {
                    // The debt record for this sheet is checked next. A settle_flag other than "0"
                    // blocks the reversal. When the flag is "0", settle detail rows whose
                    // voucher_no equals this sheet number are looked up, and any such row also
                    // blocks it.
                    BLL.BizVip_Dept.BizVipDebt bizVipDebt = new BLL.BizVip_Dept.BizVipDebt();
                    rp_vipdebtParam vipDebt = new rp_vipdebtParam();
                    vipDebt.sheet_no = possale.master.sheet_no;
                    vipDebt.softid = SysParam.softId;
                    PageQueryResult<rp_vipdebtParam> result4 = bizVipDebt.GetVipDebtBySheetNo(vipDebt);
                    if (result4.LstResult != null && result4.LstResult.Count > 0 && result4.bResult) {
                        rp_vipdebtParam info = result4.LstResult[0];
                        if (info.settle_flag != "0") {
                            MessageBoxEx.Show("当前账单欠款已结算或部分结算，不允许" + reverName + "！");
                            return;
                        }
                        else {//V3.5.3.28增加逻辑，防止未审核账单支付欠款导致结账失败
                            BLL.BizVip_Dept.BizVipSettle bizVipSettle = new BLL.BizVip_Dept.BizVipSettle();
                            rp_vip_settle_masterParam rvsmp = new rp_vip_settle_masterParam();
                            rvsmp.voucher_no = info.sheet_no;
                            PageQueryResult<rp_vip_settle_detailParam> detailResult = bizVipSettle.GetListvip_settle_Detail(rvsmp);
                            if(detailResult.LstResult != null && detailResult.LstResult.Count > 0 && detailResult.bResult) {
                                MessageBoxEx.Show("当前账单存在未审核欠款结算记录，\r\rn不允许"+ reverName + "！\r\n请先处理未审核欠款记录");
                                return;
                            }
                        }
                    }
                }

                // A positive retMoenyToSheet value changes the confirmation wording. It also
                // enables the online payment dialog further down.
                int num2 = BizSystem.GetValue("retMoenyToSheet", false).ToIntEx();
                string display = "确定要对当前交易进行" + reverName + "？\r\n会员余额支付会返还至原账户，\r\n其他在线付款以现金方式返还";
                if (num2 > 0)
                    display = "确定要对当前交易进行" + reverName + "？\r\n会员余额支付会返还至原账户，\r\n非威支付在线付款以现金方式返还";
                // Nothing after this point runs unless the operator confirms with OK.
                DialogResult retSult = MessageBoxEx.ShowQuestion(display);
                if (retSult == DialogResult.OK) {
                    if (SysParam.Trade != PosTrade.快餐挂单) {
                        // Outside 快餐挂单 mode, the desk id is the part of dr_no before the first
                        // '_'. An existing status record for that id plus "_A" blocks the
                        // reversal. Example: dr_no "12_3" looks up "12_A", and a dr_no without '_'
                        // is used whole.
                        string deskid = possale.master.dr_no.Split('_')[0];
                        string deskinfo = deskid + "_A";//V2.4.2支付中心，判断扫码支付，如果有反结账需要提示
                        bi_deskroom_statusParam deskstatus = bizDesk.GetDeskInfo(deskinfo);
                        if (deskstatus != null) {
                            MessageBoxEx.Show("当前桌台已经存在反结账");
                            return;
                        }
                    }

                    //反结账支持线上支付款以现金方式返还，如果启用参数，需要在退款前确认
                    if (num2 > 0) {
                        // Collects pay_type "01" payments with pay_way "106" and "110". Payments
                        // with "104" are added only when master.order_no is set. If any are found,
                        // FrmOnLinePay must close with OK; otherwise the reversal is abandoned
                        // before BackAccount changes anything.
                        if (possale.posPays != null && possale.posPays.Count > 0) {
                            List<pos_pay> pays = possale.posPays.FindAll(x => x.pay_way == "106" && x.pay_type == "01");

                            if (possale.master != null && !string.IsNullOrWhiteSpace(possale.master.order_no))
                                pays.AddRange(possale.posPays.FindAll(x => x.pay_way == "104" && x.pay_type == "01"));
                            pays.AddRange(possale.posPays.FindAll(x => x.pay_way == "110" && x.pay_type == "01"));

                            if (pays != null && pays.Count > 0) {
                                FrmOnLinePay onLinePay = new FrmOnLinePay(pays, possale);
                                onLinePay.ShowDialog();

                                if (!(onLinePay.DialogResult == DialogResult.OK))
                                    return;
                            }
                        }
                    }
                    // deskInfo is filled by BackAccount through ref. It is passed on to
                    // _EventResultDeskInfo only in 快餐 mode.
                    bi_deskroom_statusParam deskInfo = new bi_deskroom_statusParam();
                    // BackAccount is the step that reverses the sale itself. Every refund below
                    // runs only when it succeeds, and a refund failure is logged without rolling
                    // it back.
                    BizResult result2 = bizsale.BackAccount(possale, ref deskInfo);
                    if (result2.bResult) {
                        BizVpay bizVpay = new BizVpay();
                        //退会员余额
                        foreach (pos_pay pay in this.possale.posPays) {
                            // For pay_way "103", the paid amount is returned to card_no's balance
                            // through VipBackPay, with spare_cash and vip_amt both set to that
                            // amount. A failure is logged only when card_no is not empty.
                            if (pay.pay_way == "103") {
                                decimal amt = Utils.ToDecimal(pay.pay_amt);
                                BizVipFlow bizVipFlow = new BizVipFlow();
                                vip_flowParam vip_flowParam = new vip_flowParam();
                                vip_flowParam.softid = SysParam.softId;
                                vip_flowParam.vip_no = pay.card_no;
                                vip_flowParam.branch_no = SysParam.BranchNo;
                                vip_flowParam.oper_id = SysParam.operId;
                                vip_flowParam.oper_type = "50";//反结账=50
                                vip_flowParam.sheet_type = "41";
                                vip_flowParam.spare_cash = amt; //余额
                                vip_flowParam.vip_amt = amt; //本次余额变动
                                vip_flowParam.jh_no = SysParam.Jh;
                                vip_flowParam.sheet_no = pay.sheet_no;
                                vip_flowParam.pay_way = pay.pay_way;
                                BizResult wmVipPay = bizVipFlow.VipBackPay(vip_flowParam);
                                if (!wmVipPay.bResult && !string.IsNullOrEmpty(pay.card_no)) {
                                    Log.WriteLog(this.GetType(), wmVipPay.errMsg);
                                }
                            }
                            if (pay.pay_way == "111") {
                                try {
                                    // amts starts as this payment's amount but is replaced by the
                                    // whole sheet's pay_amt whenever a master exists. The service
                                    // therefore gets the sheet total and the payment amount as
                                    // separate arguments. card_no "x:123" becomes "123". The
                                    // negated payment is recorded by VipSaleSheet only after the
                                    // refund succeeds.
                                    decimal amts = pay.pay_amt.Value;
                                    if (this.possale.master != null) amts = this.possale.master.pay_amt.Value;
                                    string nvipno = pay.card_no;
                                    if (nvipno.IndexOf(":") != -1) {
                                        nvipno = pay.card_no.Split(':').LastOrDefault();
                                    }
                                    BizResult res= ZDUnitiy.GetVipRetSheet(nvipno, pay.sheet_no, amts, pay.pay_amt.Value, 0, "");
                                    if (!res.bResult) {
                                        Log.WriteLog(this.GetType(), "智鼎会员：" + nvipno + "退款失败，原因：" + res.errMsg);
                                    }else {
                                        ZDUnitiy.VipSaleSheet(nvipno, pay.sheet_no, -1 * pay.pay_amt.Value, 0, pay.oper_date.Value, "");
                                    }
                                } catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
                            }
                            if (pay.pay_way == "112") {
                                try {
                                    // amts is chosen the same way as in the previous branch, but
                                    // here it is passed as both amount arguments. Example: a 30
                                    // payment on a 100 sheet with a master calls VipRefund with
                                    // 100 and 100.
                                    decimal amts = pay.pay_amt.Value;
                                    if (this.possale.master != null) amts = this.possale.master.pay_amt.Value;
                                    string nvipno = pay.card_no;
                                    if (nvipno.IndexOf(":") != -1) {
                                        nvipno = pay.card_no.Split(':').LastOrDefault();
                                    }
                                    Result res = BWCloudUnitiy.VipRefund(nvipno, amts, amts, pay.sheet_no);
                                    if (!res.bResult) {
                                        Log.WriteLog(this.GetType(), "威云会员：" + nvipno + "退款失败，原因：" + res.errMsg);
                                    }
                                } catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
                            }
                            if (pay.pay_way == "113") {
                                // The vpay sheet is found by flow_no equal to the payment's
                                // sheet_no and order_no equal to its trade_no. Only the first row
                                // is cancelled through VCouponCancel, and the returned result is
                                // not checked.
                                pos_t_vpay_sheetParam param = new pos_t_vpay_sheetParam();
                                param.flow_no = pay.sheet_no;
                                param.order_no = pay.trade_no;
                                PageQueryResult<pos_t_vpay_sheetParam> sheetResult = bizVpay.GetVpay_sheet(param);
                                if (sheetResult != null && sheetResult.bResult) {
                                    if (sheetResult.LstResult?.Count > 0) {
                                        pos_t_vpay_sheetParam posVPay = sheetResult.LstResult.FirstOrDefault();
                                        VCouponCancel(posVPay);
                                    }
                                }
                            }
                            if (pay.pay_way == "107") {
                                // For pay_way "107" with a card, the debt record for this sheet
                                // and card is deleted with the paid amount. A success message
                                // appears once for each such payment, and a failure is only
                                // logged.
                                if (!string.IsNullOrEmpty(pay.card_no)) {
                                    decimal amt = pay.pay_amt.ToDecimal();
                                    rp_vipdebtParam param = new rp_vipdebtParam();
                                    param.sheet_no = possale.master.sheet_no;
                                    param.vip_no = pay.card_no;
                                    param.softid = SysParam.softId;
                                    param.debt_amt = amt;
                                    BLL.BizVip_Dept.BizVipDebt bizVipDebt = new BLL.BizVip_Dept.BizVipDebt();
                                    BizResult deleteResult = bizVipDebt.Delete(param);
                                    if (!deleteResult.bResult) {
                                        Log.WriteLog(this.GetType(), deleteResult.errMsg);
                                    }else MessageBoxEx.Show("返还挂账额度成功！");
                                }
                            }
                            if (pay.pay_way == "102") {
                                // For pay_way "102" with a sheet number, the company flow is
                                // updated through UpdateReverFlow. pay_memo goes to cmpy_man and
                                // card_no to cmpy_no, and a failure is logged.
                                if (!string.IsNullOrWhiteSpace(pay.sheet_no)) {
                                    pos_cmpy_flowParam cmpyFlow = new pos_cmpy_flowParam();
                                    cmpyFlow.bizType = BizType.执行失败;
                                    cmpyFlow.cmpy_man = pay.pay_memo;
                                    cmpyFlow.cmpy_no = pay.card_no;
                                    cmpyFlow.deal_no = SysParam.DealNo;
                                    cmpyFlow.oper_id = SysParam.operId;
                                    cmpyFlow.sheet_amt = pay.pay_amt;
                                    cmpyFlow.sheet_no = pay.sheet_no;
                                    cmpyFlow.softid = SysParam.softId;
                                    BizCmpyFlow bize = new BizCmpyFlow();
                                    BizResult result3 = bize.UpdateReverFlow(cmpyFlow);
                                    if (!result3.bResult)
                                        Log.WriteLog(this.GetType(), result3.errMsg);
                                }
                            }
                        }

                        // Points reversal runs only for a member sheet with positive integral. For
                        // a local member the zero-amount VipBackPay with pay_way "100" is skipped
                        // when the same card already paid by pay_way "103". In that case the
                        // balance branch above already called VipBackPay for that card.
                        if (!string.IsNullOrEmpty(possale.master.vip_no) && integral > 0) {
                            if (possale.master.vip_no.IndexOf(":") == -1) {
                                pos_pay vippay = possale.posPays.Find(x => x.card_no == possale.master.vip_no && x.pay_way == "103");
                                if (vippay == null) {
                                    decimal amt = 0;
                                    BizVipFlow bizVipFlow = new BizVipFlow();
                                    vip_flowParam vip_flowParam = new vip_flowParam();
                                    vip_flowParam.softid = SysParam.softId;
                                    vip_flowParam.vip_no = possale.master.vip_no;
                                    vip_flowParam.branch_no = SysParam.BranchNo;
                                    vip_flowParam.oper_id = SysParam.operId;
                                    vip_flowParam.oper_type = "50";//反结账=50
                                    vip_flowParam.sheet_type = "41";
                                    vip_flowParam.spare_cash = amt; //余额
                                    vip_flowParam.vip_amt = amt; //本次余额变动
                                    vip_flowParam.jh_no = SysParam.Jh;
                                    vip_flowParam.sheet_no = possale.master.sheet_no;
                                    vip_flowParam.pay_way = "100";
                                    BizResult wmVipPay = bizVipFlow.VipBackPay(vip_flowParam);
                                    if (!wmVipPay.bResult && !string.IsNullOrEmpty(possale.master.vip_no)) {
                                        Log.WriteLog(this.GetType(), wmVipPay.errMsg);
                                    }
                                }
                            } else if (possale.master.vip_no.StartsWith("智鼎")) {
                                try {
                                    string nvipno = possale.master.vip_no.Split(':').LastOrDefault();
                                    var vipinfo = ZDUnitiy.GetVipInfoForVipNo(nvipno);
                                    if (vipinfo != null) {
                                        // For a colon-form member, points are taken back only when
                                        // is_integral is "1". The amount comes from calcIntegral
                                        // and is negated, and it is recorded on the sale sheet
                                        // only if the deduction succeeds. The negated sheet total
                                        // is then recorded regardless of the points result.
                                        if (vipinfo.is_integral == "1") {
                                            decimal intefrals = calcIntegral(possale);
                                            BizResult res = ZDUnitiy.VipIntegralAddDec(possale.master.sheet_no, nvipno, 0, intefrals * -1, $"{reverName}退积分", "");
                                            if (res.bResult) {
                                                ZDUnitiy.VipSaleSheet(nvipno, possale.master.sheet_no, 0, -1 * intefrals, DateTime.Now, "");
                                            }
                                        }
                                        ZDUnitiy.VipSaleSheet(nvipno, possale.master.sheet_no, -1 * possale.master.pay_amt.Value, 0, DateTime.Now, "");
                                    }
                                } catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
                            }
                        }

                        // pay_type "06" payments are split by card_no form. Numbers without a
                        // colon are joined into a quoted list, so "A1" and "B2" become "'A1','B2'"
                        // once the trailing comma is cut below. Colon-form numbers keep their last
                        // segment for one-by-one cancellation.
                        string vouchers = string.Empty;
                        List<string> gcIdNos = new List<string>();
                        for (int j = 0; j < possale.posPays.Count; j++) {
                            if (possale.posPays[j].pay_type == "06") {
                                if (possale.posPays[j].card_no.IndexOf(':') == -1)
                                    vouchers += "'" + possale.posPays[j].card_no + "',";
                                else {
                                        gcIdNos.Add(possale.posPays[j].card_no.Split(':').LastOrDefault());
                                    }
                            }
                        }
                        if (!string.IsNullOrEmpty(vouchers)) {
                            vouchers = vouchers.Substring(0, vouchers.Length - 1);
                            vip_trading_stampParam vip_param = new vip_trading_stampParam();
                            vip_param.card_id = vouchers;
                            vip_param.sheet_no = possale.master.sheet_no;
                            BizResult result3 = new BizGiftVoucher().ReverTradingPay(vip_param);
                            if (!result3.bResult) {
                                Log.WriteLog(this.GetType(), result3.errMsg);
                            }
                        }
                        if (gcIdNos.Count > 0) {
                            foreach (var gcIdNo in gcIdNos) {
                                try {
                                    // Each colon-form voucher is cancelled on its own with action
                                    // "4" and the current time. A failure or exception on one is
                                    // logged and does not stop the rest.
                                    BizResult resG =ZDUnitiy.StampApplyOrCancel(gcIdNo, "4", possale.master.sheet_no, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "反结账退礼券", "");
                                    if (!resG.bResult) {
                                        Log.WriteLog(this.GetType(), resG.errMsg);
                                    }
                                }catch(Exception ex) { Log.WriteLog(this.GetType(), ex); }
                            }
                        }

                        // After the refunds, 快餐 mode pushes the desk info to listeners. 快餐挂单 mode
                        // prints a return slip on a background task, and only when printing is
                        // enabled.
                        if (deskInfo != null && SysParam.Trade == PosTrade.快餐) StaticDelegate._EventResultDeskInfo(deskInfo);
                        if (SysParam.Trade == PosTrade.快餐挂单 && PosConfig.PosInstance.PrintSetup.IsPrint) {//快餐挂单打印退货单
                            Task.Factory.StartNew(() => {
                                Print(possale);
                            });
                        }
                        // The grid is refreshed before the optional refresh delegates. The success
                        // message is shown even if some refunds above only logged failures.
                        lblRefresh_Click(null, null);
                        if (StaticDelegate._StaRefreshData != null) {
                            StaticDelegate._StaRefreshData();
                        }
                        if (StaticDelegate._StaRefreshDataYJ != null)
                        {
                            StaticDelegate._StaRefreshDataYJ();
                        }
                        MessageBoxEx.Show(reverName + "成功");
                    }
                    else {
                        // The failure message is suppressed when dr_no is "kczt", so such a sheet
                        // fails silently.
                        if(possale.master.dr_no != "kczt")
                            MessageBoxEx.Show(reverName + "失败，原因:" + result2.errMsg);
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(FrmBillingInquiries), ex);
            }
        }
        /// <summary>
        /// Builds a VPayModl from the vpay sheet row with Type 1 and calls VCouponVerifyORCancel.
        /// Success needs ret_code "1" together with either pay_status 21, or pay_status 31 with
        /// bank_type "others". The result starts as a failure, so an exception returns false
        /// carrying the exception text.
        /// </summary>
        private BizResult VCouponCancel(pos_t_vpay_sheetParam posVPay) {
            BizResult result = new BizResult();
            result.errMsg = "抖音券反核销失败";
            result.bResult = false;
            try {
                
                VPayModl payModel = new VPayModl();
                SetupPayInfo info = BizPay.GetPayInfo();
                payModel.pay_type = posVPay.pay_way.ToIntEx();
                payModel.refund_amt = posVPay.pay_amt.Value;
                payModel.pay_way = posVPay.pay_way;
                payModel.order_no = posVPay.order_no;
                payModel.pay_no = posVPay.platorderno;
                payModel.tpc_no = posVPay.other1;
                payModel.Type = 1;

                PayResultNew result2 = vPayController.VCouponVerifyORCancel(payModel);
                if (result2 != null && result2.ret_code =="1" && (result2.pay_status == 21 || (result2.pay_status == 31 && result2.bank_type == "others"))) {
                    result.bResult = true;
                    result.errMsg = "抖音券反核销成功";
                }
                else {
                    result.errMsg = result2.ret_info;
                    Log.WriteLog(this.GetType(), result2.ret_info);
                }
            }
            catch (Exception ex) {
                Log.WriteLog(this.GetType(), ex);
                result.errMsg = ex.Message;
            }
            return result;
        }
        
        //计算需退回的积分（不含积分兑换菜品）
        private decimal calcIntegral(PosSaleParam condition) {
            // Sums absolute point values and skips spec_type "40" lines. Example: lines of 10, -5
            // and a "40" line of 20 give 15.
            decimal intergrals = 0;
            foreach (pos_detail posDetail in condition.details) {
                if(posDetail.spec_type != "40")
                    intergrals += Math.Abs(Utils.ToDecimal(posDetail.vip_integral));
            }
            return intergrals;
        }
        /// <summary>
        /// 反结账后打印账单
        /// </summary>
        /// <param name="possale"></param>
        /// <returns></returns>
        private void Print(PosSaleParam possale) {
            try {
                string printMSG = string.Empty;//打印返回信息 
                // Prints only when the configured print type's name equals the 客户联打印机 mode. Every
                // other mode does nothing, and a print failure is logged with its message.
                if (PosConfig.PosInstance.PrintSetup.PrintType.ToString().Equals(PrintMode.客户联打印机.ToString())) {
                    bool isPrint = new BizPrint().PrintBackBillData(possale, ref printMSG);
                    if (!isPrint) {
                        Log.WriteLog(typeof(FrmBillingInquiries), printMSG);
                    }
                }
            }
            catch (Exception ex) {
                Log.WriteLog(typeof(FrmBillingInquiries), ex);
            }
        }
        /// <summary>
        /// Closes the wait form on the form's UI thread through Invoke. A null frmwait does
        /// nothing, and any exception is swallowed.
        /// </summary>
        public void CloseWait(FrmWait frmwait) {
            try {
                this.Invoke(new ThreadStart(() => {
                    if (frmwait != null)
                        frmwait.Close();
                }));
            }
            catch { }
        }
        #endregion
        #region 厨打相关
        private void btnPrintCook_Click(object sender, EventArgs e) {
            if (dataGridViewEx.SelectedRows.Count > 0) {
                // The sheet number comes from the current row, not the selection list. The total
                // row, whose sheet_no reads "合计", is rejected.
                string docSheetNo = dataGridViewEx.Rows[dataGridViewEx.CurrentRow.Index].Cells["sheet_no"].Value.ToString();
                if (docSheetNo == "合计") {
                    MessageBoxEx.Show("请先选择要操作的单据!");
                    return;
                }
                BizKitchen bizKit = new BizKitchen();
                pos_printmasterParam masterParam = new pos_printmasterParam();
                masterParam.sheet_no = docSheetNo;
                masterParam.print_flag = "0";
                pos_printdetailParam detailParam = new pos_printdetailParam();
                detailParam.sheet_no = masterParam.sheet_no;
                detailParam.print_memo = "重打";
                detailParam.print_flag = "0";
                //按单据补打厨打，打印区域里面包含的菜品都会全部打印 
                BizResult result = bizKit.UpdateKitchenPrintMaster(masterParam);
                if (!result.bResult) {
                    MessageBoxEx.Show("补打厨打单失败，原因：" + result.errMsg);
                    return;
                }
                BizResult result2 = bizKit.UpdateKitchenPrintDetail(detailParam);
                if (!result2.bResult) {
                    MessageBoxEx.Show("补打厨打单失败，原因：" + result2.errMsg);
                    return;
                }
                // The operation is logged only after both updates succeed. The success message
                // follows, and then _ReCookPrint is called when set.
                BizLog.AddOperLog(new pos_log() { oper_txt = "重打厨打单", sheet_no = masterParam.sheet_no, oper_id = SysParam.operId, power_id = SysParam.operId, oper_type = Utils.ToStringEx((int)LogType.RePrint) });
                MessageBoxEx.Show("补打厨打单成功");
                //Delegate厨打重打
                if (StaticDelegate._ReCookPrint != null) {
                    StaticDelegate._ReCookPrint();
                }
            }
            else {
                MessageBoxEx.Show("请先选择要操作的单据!");
            }
        }
        #endregion

        #region 标签打印

        /// <summary>
        /// 按订单打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLabelPrint_Click(object sender, EventArgs e) {
            if (possale != null) {
                string msg = string.Empty;
                // The current possale is handed to RunIpLabelPrint on a background thread. The
                // form stays responsive, and the thread does not keep the process alive on exit.
                Thread thread = new Thread(new ParameterizedThreadStart(new BizPrintBarcode().RunIpLabelPrint));
                thread.IsBackground = true;
                thread.Start(possale);
            }
            else {
                MessageBoxEx.Show("请先选中需要操作的单据!");
            }
        }

        #endregion
    }
}
