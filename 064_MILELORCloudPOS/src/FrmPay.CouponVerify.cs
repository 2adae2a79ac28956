/*
 * Handles several actions on the payment form: it computes member points for each sale line,
 * verifies a scanned coupon through the VPay gateway, and runs JT member card or scan payment
 * through a FrmJTVip dialog. The click handlers follow one sequence. Each reads the amount due
 * from lblDais, falling back to payable, then lets IsSheetRoundStart decide whether the sheet's
 * rounding is undone. It recomputes the amount with GetDaiShouAmt, sets payWay together with the
 * tmpPayable and cardNo fields, and calls Pay(false). Afterwards each handler either calls
 * IsSheetRoundEnd(false) to restore the server rounding when paid equals payedAmt, or calls
 * SetEraseZero. The form fields payable, roundAmt, paid, payedAmt, payWay, cardNo and tmpPayable
 * are shared state that these methods read and overwrite in that order.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.JTVip;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.Service;
using MILELOR.DBUtility;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WindowsInput;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// Looks up the member by exact number and makes the first match the form's vipInfo and
        /// VipNo. If CheckInetgral then allows points, it writes points to each found sale line and
        /// their total to master. A failed or empty lookup returns before vipInfo changes. Lines
        /// whose item is not found keep their previous vip_integral and add nothing to the total.
        /// </summary>
        private void SetVipIntegral(vip_infoResult vipInfoResult)
        {
            BizVipInfo bizVipInfo = new BizVipInfo();

            Result result = bizVipInfo.Select(new SechParam()
            {
                softid = SysPara.softid,
                querType = "vipNoEqual",
                querValue = vipInfoResult.vip_no
            });

            if (result == null)
            {
                return;
            }

            if (!result.bResult)
            {
                return;
            }

            string str = Utils.ToStringEx(result.oResult);

            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }

            List<vip_infoResult> list = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(result.oResult));

            if (list == null || !list.Any())
            {
                return;
            }

            vip_infoResult vipInfo = list.FirstOrDefault();
            this.vipInfo = vipInfo;

            VipNo = vipInfo.vip_no;

            if (!CheckInetgral(vipInfo))
            {
                return;
            }

            // integralRole goes to BizPrice.IsSpecIntegral for each line, and together with the
            // item's is_integral flag being "1" this decides whether the line may earn points.
            string integralRole = BizSystem.GetValue(SysIds.ItemIntegral);
            bool isSpecIntegral = false;
            decimal vip_integral = 0;
            decimal tmpIntegral;
            foreach (pos_detail pos_detail in SaleDetail)
            {
                // Reset on every line, so a line that fails isInterval or matches no rate branch
                // is written as 0 points rather than inheriting the previous line's value.
                tmpIntegral = 0;
                bi_item dr = dalItemInfo.GetItemInfoNew(SysPara.softid, Utils.ToStringEx(pos_detail.item_id));

                if (dr == null)
                {
                    continue;
                }

                isSpecIntegral = BizPrice.IsSpecIntegral(pos_detail.spec_type, integralRole);

                decimal integralRate = dr.integral_rate;
                bool isInterval = dr.is_integral == "1" &&
                    isSpecIntegral;

                // integral_rate chooses the rule: -1 asks BizVipInfo.GetVipIntegral for a per-item
                // value, 0 gives nothing, and a positive rate divides the line's real amount. Any
                // other negative rate matches no branch and leaves 0.
                if (integralRate == -1)
                {
                    //单品计分
                    if (isInterval)
                    {
                        tmpIntegral = BizVipInfo.GetVipIntegral(dr, vipInfo, pos_detail.real_amt.Value);

                        string txt = string.Format("商品名称：{2},商品货号：{0}，积分：{1}", dr.item_subno, tmpIntegral, dr.item_name);

                        // Each credited line adds a pos_log of operation type 43 naming the item
                        // code, item name and points earned.
                        this.poslog.Add(new pos_log()
                        {
                            oper_type = Utils.ToStringEx(43),
                            item_id = dr.item_id,
                            sheet_no = this.SheetNo,
                            oper_txt = txt

                        });
                    }

                }
                else if (integralRate == 0)
                {
                    //按价格计分，不累计积分
                }
                else if (integralRate > 0)
                {
                    //按价格计分
                    if (isInterval)
                    {
                        //实际销售价格/比率
                        if (integralRate > 0 && integralRate < 1)
                        {
                            integralRate = dr.integral_rate;
                            Log.WriteLog(typeof(FrmPay), "积分率为小数," + integralRate.ToString());
                        }
                        // Points are real_amt divided by the rate, rounded to two places. For
                        // example, real_amt 25.00 at rate 10 gives 2.50, and at rate 0.5 gives
                        // 50.00.
                        tmpIntegral = UtilityHandler.ToDecimalRound(pos_detail.real_amt.Value / integralRate, 2).Value;
                        if (integralRate <= 0)
                        {
                            tmpIntegral = 0;
                        }
                        // A returned line carries a negative real_amt, and taking the absolute
                        // value makes -25.00 at rate 10 count as 2.50 points as well.
                        tmpIntegral = Math.Abs(tmpIntegral);

                        string amt = string.Format("商品名称：{2},商品货号：{0}，积分：{1}", dr.item_subno, tmpIntegral, dr.item_name);

                        this.poslog.Add(new pos_log()
                        {
                            oper_type = Utils.ToStringEx(43),
                            item_id = dr.item_id,
                            sheet_no = this.SheetNo,
                            oper_txt = amt

                        });
                    }
                }

                pos_detail.vip_integral = tmpIntegral;
                vip_integral = vip_integral + tmpIntegral;
            }

            // master receives the summed points and the member number only when it exists; the
            // per-line values are written either way.
            if (master != null)
            {
                master.vip_integral = vip_integral;
                master.vip_no = vipInfo.vip_no;
            }

        }

        /// <summary>
        /// 验证支付插件是否调用
        /// </summary>
        private static void ValidateVPayLastDate()
        {
            // The whole check is skipped unless IsPayTimeout is set in the setup options.
            if (!SysPara.Instance.setupOpSet.IsPayTimeout)
            {
                return;
            }
            //检查插件超时付款,这里检查1分钟
            string fileDirectory = System.Environment.CurrentDirectory + "\\BW3PlatformSDK.ini";

            // The check runs only when the ini file exists in the current directory. Even then it
            // runs only when Next(1, 9), which returns 1 to 8, gives 5, so on about one call in
            // eight.
            if (File.Exists(fileDirectory))
            {
                Random rd = new Random();
                int curValue = 1;
                curValue = rd.Next(1, 9);
                if (curValue != 5)
                    return;

                IniFile ini = new IniFile(fileDirectory);
                // PayFormLastDate from the Main section is subtracted from the current time, and a
                // gap over one minute shows the warning. If no date is obtained (null), the lifted
                // comparison is false and nothing is shown.
                var _PayFormLastDate = Utils.ToDateTimeEx(ini.IniReadValue("Main", "PayFormLastDate", ""));
                TimeSpan? _TimeSpan = DateTime.Now - _PayFormLastDate;
                TimeSpan _CompareTimeSpan = new TimeSpan(0, 1, 0);
                if (_TimeSpan > _CompareTimeSpan)
                {
                    MessageBoxEx.Show("系统检测到支付接口调用异常（请不要使用支付插件，以免造成数据异常）", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Decides whether a member may earn points. A null member, is_integral other than "1" or
        /// vip_status other than "01" give false. A trimmed valid_flag other than "1" skips the
        /// expiry check and gives true. With valid_flag "1", an empty end_date gives false;
        /// otherwise the member qualifies while now is at or before end_date.
        /// </summary>
        private bool CheckInetgral(vip_infoResult vipinfo)
        {
            bool _Rlt = false;
            if (vipinfo == null)
            {
                return false;
            }
            try
            {
                if (vipinfo.is_integral != "1" || vipinfo.vip_status != "01")
                {
                    return false;
                }

                string _valid_flag = string.IsNullOrEmpty(vipinfo.valid_flag) ? "" : vipinfo.valid_flag.Trim();

                if (_valid_flag != "1")
                {
                    return true;
                }

                string _end_date = string.IsNullOrEmpty(vipinfo.end_date) ? "" : vipinfo.end_date.Trim();

                if (_end_date == "")
                {
                    return false;
                }

                // If ToDateTimeEx yields null, .Value throws; the catch logs the message and the
                // method returns false, since _Rlt is still false.
                DateTime? _end_data_time = Utils.ToDateTimeEx(_end_date);
                _Rlt = DateTime.Now <= _end_data_time.Value;
                return _Rlt;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmPay), e.Message);
            }

            return _Rlt;
        }

        /// <summary>
        /// Reports whether any row of dgvPayDetail already carries the given pay way id in its
        /// colpaywayid cell, comparing as strings; an empty grid gives false.
        /// </summary>
        private bool IsExitsPay(string payway)
        {
            bool isExits = false;
            if (dgvPayDetail.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvPayDetail.Rows)
                {
                    string paywayId = Utils.ToStringEx(row.Cells["colpaywayid"].Value);
                    if (paywayId == payway)
                    {
                        isExits = true;
                        break;
                    }
                }
            }
            return isExits;
        }

        /// <summary>
        /// 抖音券核销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntCouponVerify_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block knows whether rounding was undone in
            // this attempt. Early returns leave it false, so finally then calls SetEraseZero("").
            bool isPaySheetRound = false;
            try
            {
                SetBankCardsCheckState(false, true);
                // While isOnCLickXZB is set, the click does nothing beyond the bank-card state
                // change and the finally block.
                if (isOnCLickXZB)
                {
                    return;
                }
                // isListen is cleared while the coupon is processed; within this method it is set
                // back to true only on the failure and exception paths.
                isListen = false;
                decimal dais = Utils.ToDecimal(this.lblDais.Text);
                // The label amount is used when positive, otherwise payable. GetDaiShouAmt then
                // replaces it with the rounding-aware amount, which is both displayed and sent to
                // the gateway.
                if (dais <= 0) dais = payable;
                //是否订单金额四舍五入值
                isPaySheetRound = IsSheetRoundStart();
                //校验找赎金额，如果是抹零状态则获取抹零时的金额
                dais = GetDaiShouAmt(isPaySheetRound);
                lblDais.Text = Utils.ToStringEx(dais);
                // A video order is refused when BizLocalSystem.RetMoenyToSheet is "1", since the
                // message states that partial returns are not supported for this coupon.
                if (sellWay == SellWay.videoOrder && BizLocalSystem.RetMoenyToSheet == "1")
                {
                    MessageBoxEx.Show(this, "抖音券不支持部分退货");
                    return;
                }
                if (dais <= 0)
                {
                    MessageBoxEx.Show(this, "抖音券，付款金额必须大于零！");
                    ResetPayWayId();
                    return;
                }
                payWay = "105";

                // VCouponVerify fills tmpPayable and payId by reference. On success Pay(false)
                // books tmpPayable, then clears cardNo and tokenNo, which the verify step set from
                // the gateway reply.
                Result result = VCouponVerify(operDate, dais, ref tmpPayable, ref payId);
                if (result.bResult == true)
                {
                    isCoupon = true;
                    Pay(false);
                    ResetPayWayId();
                    cardNo = string.Empty;
                    tokenNo = string.Empty;
                }
                else
                {
                    // On failure the pay way becomes "100", the fallback the message announces.
                    // The 500 ms sleep runs on the UI thread after isListen is restored.
                    MessageBoxEx.Show(this, "抖音券核销失败,转为现金付款！");
                    payWay = "100";
                    SetpayWay(payWay);
                    isCheckPosReceiptTimes = false;
                    isListen = true;
                    Thread.Sleep(500);
                }
                // ScanBarcode is cleared after either result so a later attempt cannot reuse the
                // same scanned code.
                ScanBarcode = string.Empty;
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show(this, "抖音券核销失败，转为现金付款！");
                ResetPayWayId();
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                // When rounding was undone and the amount paid equals payedAmt,
                // IsSheetRoundEnd(false) puts the server rounding back on payable; every other
                // outcome calls SetEraseZero("").
                if (isPaySheetRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
                else
                {
                    SetEraseZero("");
                }
            }
        }
        /// <summary>
        /// 抖音券核销
        /// </summary>
        /// <param name="vpayAmt"></param>
        /// <param name="tmpPayable"></param>
        /// <param name="payId"></param>
        /// <returns></returns>
        private Result VCouponVerify(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            // Starts as a failure with a default message, so a null gateway reply or an exception
            // returns failure without further change to result.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "抖音券核销失败";
            try
            {
                MILELOR.Cloud.POS.Model.SetupPayInfo vPay = MILELOR.Cloud.POS.Model.SysPara.VPayInfo;
                VPayController gateway = new VPayController();
                VPayParam param = new VPayParam(0);
                // The gateway takes amounts in cents, for example 12.34 becomes 1234.
                param.amount = Utils.ToIntEx(vpayAmt * 100);
                param.qRCode = this.ScanBarcode;
                param.operDate = operDate;
                // Type 1 marks a video order; intf_type is always 0 here.
                if (sellWay == SellWay.videoOrder) param.Type = 1;
                param.intf_type = 0;//接口类型：0--手机POS,1--智能pos
                decimal total_amt = 0;
                decimal orgnl_amt = 0;
                decimal disct_amt = 0;
                List<goods_detail> gdl = new List<goods_detail>();
                // Totals are summed over all lines. disct_amt is recomputed on each pass, so after
                // the loop it equals total original minus total real amount. For example, lines of
                // 10.00/8.00 and 5.00/5.00 give orgnl_amt 15.00, total_amt 13.00 and disct_amt
                // 2.00.
                foreach (pos_detail pd in SaleDetail)
                {
                    total_amt += pd.real_amt.Value;
                    orgnl_amt += pd.org_amt.Value;
                    disct_amt = orgnl_amt - total_amt;
                    if (vPay.isItemSaleFunc == "1")
                    {
                        goods_detail gd = new goods_detail();
                        //商品编码允许自编码和商品id
                        string goods_id = string.IsNullOrEmpty(pd.input_bar) ? "" : pd.input_bar;
                        if (goods_id.Trim() == "")
                        {
                            goods_id = string.IsNullOrEmpty(pd.item_subno) ? "" : pd.item_subno;
                        }
                        if (goods_id.Trim() == "")
                        {
                            goods_id = string.IsNullOrEmpty(pd.item_id.Value.ToString()) ? "" : pd.item_id.Value.ToString();
                        }
                        gd.goods_id = goods_id;
                        gd.goods_name = pd.item_name;
                        // Price is sent in cents, and quantity is cut to two decimals by
                        // round-tripping through an "F2" string.
                        gd.price = Utils.ToIntEx(Utils.ToDecimal(pd.real_prc) * 100);
                        gd.quantity = Utils.ToDecimal(Utils.ToDecimal(pd.sub_qty).ToString("F2"));
                        gdl.Add(gd);
                    }
                }
                if (vPay.isItemSaleFunc == "1")
                {
                    // goods_detail is sent only when isItemSaleFunc is "1", as a JSON object that
                    // wraps the list under a goods_detail key.
                    param.goods_detail = "{\"goods_detail\":" + JsonHelp.ToString(gdl) + "}";
                }
                param.business_no = this.SheetNo;
                param.total_amt = total_amt;
                param.orgnl_amt = orgnl_amt;
                param.disct_amt = disct_amt;
                param.payinfo = "抖音券核销收款:" + vpayAmt.ToString() + "元";
                param.disct_memo = "";
                param.vip_no = this.vip_no;
                // vip_info is empty only when there is neither a vipInfo nor a vip_no. Otherwise
                // it holds the member name and card number, preferring vipInfo's number over
                // vip_no.
                param.vip_info = (vipInfo == null && string.IsNullOrEmpty(this.vip_no)) ? "" : "会员姓名:" + vipInfo?.vip_name + "  会员卡号:" + (vipInfo?.vip_no ?? this.vip_no);
                MILELOR.Cloud.POS.Model.pos_t_vpay_sheet vPayInfo;
                string sendContext = JsonHelp.ToString(param);

                MILELOR.Utility.Log.WriteDebug(this.GetType(), "付款参数：" + JsonHelp.ToString(param));

                // Everything below depends on this reply; when it is null nothing is assigned and
                // the default failure is returned.
                MILELOR.Pay.Model.PayResultNew lastPayRst = gateway.VCouponVerifyORCancel(param, vPay.bwPayVer);
                if (null != lastPayRst)
                {
                    // tokenNo, cardNo, isSync, checkTokenList and tmpPayable are assigned as soon
                    // as a reply arrives, before ret_code is examined. pay_amt is in cents, so
                    // 2990 becomes 29.90.
                    tokenNo = lastPayRst.pay_code;
                    tmpPayable = Convert.ToDecimal(lastPayRst.pay_amt) / (decimal)Math.Pow(10, 2);
                    cardNo = tokenNo;
                    isSync = false;
                    checkTokenList.Add(retlist.Find(t => t.card_id == tokenNo));
                    payId = "抖音券面值:" + Utils.ToStringEx(tmpPayable);
                    string pay_type_name = lastPayRst.pay_type_name;
                    string param2 = "抖音券核销";
                    if (lastPayRst.ret_code == "1")//请根据return_code确认收银员是否需要人工确认
                    {
                        // Only ret_code "1" with pay_status 11 stores a pos_t_vpay_sheet record
                        // through BizSale.AddVPayInfo. That record's pay_amt is settle_amt divided
                        // by 100, and its settle_amt field holds the pay_amt-based tmpPayable.
                        if (lastPayRst.pay_status == 11)//CP_STATUS_SUCCESS = 11
                        {
                            vPayInfo = new MILELOR.Cloud.POS.Model.pos_t_vpay_sheet();
                            vPayInfo.softid = SysPara.softid;
                            vPayInfo.flow_no = this.SheetNo;
                            vPayInfo.order_no = lastPayRst.order_no;
                            vPayInfo.platorderno = lastPayRst.pay_no;
                            vPayInfo.status_flag = Utils.ToStringEx(lastPayRst.pay_status);
                            vPayInfo.pay_amt = Convert.ToDecimal(lastPayRst.settle_amt) / 100;
                            vPayInfo.oper_date = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                            vPayInfo.pay_way = Utils.ToStringEx(lastPayRst.pay_type);
                            vPayInfo.tpc_no = lastPayRst.tpc_no + "dyq";
                            vPayInfo.transaction_id = lastPayRst.transaction_id;
                            vPayInfo.card_no = lastPayRst.pay_code;
                            vPayInfo.pay_name = lastPayRst.pay_type_name;
                            vPayInfo.settle_amt = tmpPayable;
                            BizSale bllsale = new BizSale();
                            bllsale.AddVPayInfo(vPayInfo);

                            // When system option POSDYTGQ is "1", the amount booked becomes
                            // settle_amt / 100 instead of pay_amt / 100; the record above has
                            // already been saved by then.
                            if (BizSystem.GetValue(SysIds.POSDYTGQ) == "1")
                            {
                                tmpPayable = Convert.ToDecimal(lastPayRst.settle_amt) / (decimal)Math.Pow(10, 2);
                            }
                            result.bResult = true;
                            // Every branch that handles a reply writes a pos_log of operation type
                            // 66 with the sheet, terminal, operator, payment code and order
                            // number, so each answered verification leaves a log entry.
                            MILELOR.Cloud.POS.Model.pos_log pl = new MILELOR.Cloud.POS.Model.pos_log();
                            pl.oper_type = Utils.ToStringEx(66);
                            pl.sheet_no = SheetNo;
                            pl.jh_no = SysPara.Jh;
                            pl.oper_id = SysPara.operId;
                            pl.oper_date = DateTime.Now;
                            pl.oper_txt = param2 + $" 付款码:{lastPayRst.pay_code}" + $"交易单号{ lastPayRst.order_no},支付金额：{tmpPayable.ToString()}";
                            BizLog.AddLog(pl);
                            payId = param2 + "交易单号" + lastPayRst.order_no;
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = lastPayRst.ret_info;
                            MILELOR.Cloud.POS.Model.pos_log pl = new MILELOR.Cloud.POS.Model.pos_log();
                            pl.oper_type = Utils.ToStringEx(66);
                            pl.sheet_no = SheetNo;
                            pl.jh_no = SysPara.Jh;
                            pl.oper_id = SysPara.operId;
                            pl.oper_date = DateTime.Now;
                            pl.oper_txt = param2 + $"付款失败:{lastPayRst.ret_info}" + $" 付款码:{ lastPayRst.pay_code }" + $"交易单号{ lastPayRst.order_no },支付金额：{vpayAmt.ToString()}";
                            BizLog.AddLog(pl);
                        }
                    }
                    else if (lastPayRst.ret_code == "2")//此次需要收银员人工确认成功
                    {
                        // A manually confirmed result books the requested amount vpayAmt, not the
                        // gateway's pay_amt.
                        tmpPayable = vpayAmt;
                        payId = param2 + "交易单号" + lastPayRst.order_no;
                        result.bResult = true;
                        result.errMsg = "收银员人工确认成功";
                        MILELOR.Cloud.POS.Model.pos_log pl = new MILELOR.Cloud.POS.Model.pos_log();
                        pl.oper_type = Utils.ToStringEx(66);
                        pl.sheet_no = SheetNo;
                        pl.jh_no = SysPara.Jh;
                        pl.oper_id = SysPara.operId;
                        pl.oper_date = DateTime.Now;
                        pl.oper_txt = "收银员人工确认成功：" + $"交易单号：{ lastPayRst.order_no },付款码：{lastPayRst.pay_code },支付金额：{vpayAmt.ToString()}";
                        BizLog.AddLog(pl);

                    }
                    else if (lastPayRst.ret_code == "3")//此次需要人工确认不通过
                    {
                        // A rejected manual confirmation and any unrecognised ret_code are
                        // failures. The caller then shows its own message and switches to the
                        // fallback pay way.
                        result.bResult = false;
                        result.errMsg = "收银员人工确认失败";
                        MILELOR.Cloud.POS.Model.pos_log pl = new MILELOR.Cloud.POS.Model.pos_log();
                        pl.oper_type = Utils.ToStringEx(66);
                        pl.sheet_no = SheetNo;
                        pl.jh_no = SysPara.Jh;
                        pl.oper_id = SysPara.operId;
                        pl.oper_date = DateTime.Now;
                        pl.oper_txt = "收银员人工确认失败：" + $"交易单号：{ lastPayRst.order_no },付款码：{lastPayRst.pay_code },支付金额：{vpayAmt.ToString()}";
                        BizLog.AddLog(pl);

                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = lastPayRst.ret_info;
                        MILELOR.Cloud.POS.Model.pos_log pl = new MILELOR.Cloud.POS.Model.pos_log();
                        pl.oper_type = Utils.ToStringEx(66);
                        pl.sheet_no = SheetNo;
                        pl.jh_no = SysPara.Jh;
                        pl.oper_id = SysPara.operId;
                        pl.oper_date = DateTime.Now;
                        pl.oper_txt = param2 + $"付款失败:{lastPayRst.ret_info}" + $" 付款码:{ lastPayRst.pay_code }" + $"交易单号{ lastPayRst.order_no },支付金额：{vpayAmt.ToString()}";
                        BizLog.AddLog(pl);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Steps a value from 0 upward by 0.1 every 10 ms and passes each step to frmMainShow_.
        /// Because 0.1 is inexact in binary, ten additions leave i just below 1, so an eleventh
        /// step passes about 1.1.
        /// </summary>
        private void show()
        {
            double i = 0;
            double j = 0.1;
            while (i < 1)
            {
                System.Threading.Thread.Sleep(10);//设置窗口停止时间
                i += j;
                frmMainShow_.Invoke(i);
            }
        }
        /// <summary>
        /// Sets Opacity from a double. Off the UI thread it re-dispatches through frmMainShow_ with
        /// Invoke, and any exception is only logged.
        /// </summary>
        private void del_show(object obj)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(frmMainShow_, obj);
                else
                {
                    double d = (double)obj;
                    if (d < 9.5)
                        this.Opacity = d;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        #region 佳腾会员支付
        /// <summary>
        /// Pays by JT member card through the FrmJTVip dialog with payWay "611".
        /// </summary>
        private void btnJTVip_Click(object sender, EventArgs e)
        {
            bool isPaySheetRound = false;
            bool isSuccess = false;
            try
            {
                // Unlicensed or offline use sends the form back to pay way "100" before showing
                // the message. The finally then calls SetEraseZero(""), because isSuccess is still
                // false.
                if (!MILELOR.Cloud.POS.BLL.BizSystem.IsEnableJTVip())
                {
                    payWay = "100";
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "此支付方式暂未授权！");
                    return;
                }
                if (!SysPara.Net)
                {
                    payWay = "100";
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "断网状态无法使用此支付！");
                    return;
                }
                decimal dais = Utils.ToDecimal(this.lblDais.Text);
                if (dais <= 0) dais = payable;
                // Here the positive-amount check runs before rounding, on the label value or
                // payable, not on the GetDaiShouAmt result.
                if (dais <= 0)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, "佳腾会员刷卡支付，金额必须大于零！");
                    return;
                }
                //是否订单金额四舍五入值
                isPaySheetRound = IsSheetRoundStart();
                //校验找赎金额，如果是抹零状态则获取抹零时的金额
                dais = GetDaiShouAmt(isPaySheetRound);
                lblDais.Text = Utils.ToStringEx(dais);
                
                payWay = "611";
                // The dialog receives the goods list, pay way, amount due and sheet number. Only
                // an OK result copies its tmpPayable and cardNo back and calls Pay(false).
                FrmJTVip frmJTVip = new FrmJTVip();
                frmJTVip.jTGood = GetGoodsList();
                frmJTVip.payWay = payWay;
                frmJTVip.daiShou = dais;
                frmJTVip.sheetNo = this.SheetNo;
                UIHelper.FormShowDialog(frmJTVip);                
                if (frmJTVip.DialogResult == DialogResult.OK)
                {
                    tmpPayable = frmJTVip.tmpPayable;
                    cardNo = frmJTVip.cardNo;
                    Pay(false);
                    cardNo = string.Empty;
                }
                ResetPayWayId();                
                if (isPaySheetRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
                // isSuccess is set whenever no exception occurred, including when the dialog was
                // cancelled, so the finally then passes "611" to SetEraseZero.
                isSuccess = true;
            }
            catch (Exception ex)
            {
                cardNo = string.Empty;
                ResetPayWayId();
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                if (isSuccess) SetEraseZero("611");
                else SetEraseZero("");
            }
        }
        #endregion

        #region 佳腾会员扫码支付
        /// <summary>
        /// Follows the card handler's flow with payWay "612". Afterwards it sets pay way "100"
        /// through SetpayWay instead of calling ResetPayWayId, and on no exception passes "612" to
        /// SetEraseZero.
        /// </summary>
        private void btnJTScan_Click(object sender, EventArgs e)
        {
            bool isPaySheetRound = false;
            bool isSuccess = false;

            try
            {
                if (!MILELOR.Cloud.POS.BLL.BizSystem.IsEnableJTVip())
                {
                    payWay = "100";
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "此支付方式暂未授权！");
                    return;
                }
                if (!SysPara.Net)
                {
                    payWay = "100";
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "断网状态无法使用此支付！");
                    return;
                }
                decimal dais = Utils.ToDecimal(this.lblDais.Text);
                if (dais <= 0) dais = payable;
                if (dais <= 0)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, "佳腾会员扫码支付，金额必须大于零！");
                    return;
                }
                //是否订单金额四舍五入值
                isPaySheetRound = IsSheetRoundStart();
                //校验找赎金额，如果是抹零状态则获取抹零时的金额
                dais = GetDaiShouAmt(isPaySheetRound);
                lblDais.Text = Utils.ToStringEx(dais);

                payWay = "612";
                FrmJTVip frmJTVip = new FrmJTVip();
                frmJTVip.jTGood = GetGoodsList();
                frmJTVip.payWay = payWay;
                frmJTVip.daiShou = dais;
                frmJTVip.sheetNo = this.SheetNo;
                UIHelper.FormShowDialog(frmJTVip);
                if (frmJTVip.DialogResult == DialogResult.OK)
                {
                    tmpPayable = frmJTVip.tmpPayable;
                    cardNo = frmJTVip.cardNo;
                    Pay(false);
                    cardNo = string.Empty;
                }
                payWay = "100";
                SetpayWay(payWay);
                if (isPaySheetRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
                isSuccess = true;
            }
            catch (Exception ex)
            {
                cardNo = string.Empty;
                ResetPayWayId();
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                if (isSuccess) SetEraseZero("612");
                else SetEraseZero("");
            }
        }

        /// <summary>
        /// Builds the JTGood payload for FrmJTVip from the current sale lines, with pay_way "c" and
        /// the current time.
        /// </summary>
        private JTGood GetGoodsList()
        {
            JTGood jTGood = new JTGood();
            try
            {
                jTGood.pay_memo = "";
                jTGood.pay_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                jTGood.pay_way = "c";
                // pay_money is mainPayable less roundAmt, for example 100.37 less 0.37 gives
                // 100.00. num is the sum of all line quantities.
                jTGood.pay_money = Utils.ToStringEx(this.mainPayable - this.roundAmt);
                jTGood.num = Utils.ToStringEx(SaleDetail.Sum(t => t.sub_qty));
                List<GoodsList> goodsLists = new List<GoodsList>();
                foreach (pos_detail pos_detail in SaleDetail)
                {
                    GoodsList goodsList = new GoodsList();
                    goodsList.good_no = Utils.ToStringEx(pos_detail.item_id);
                    goodsList.good_name = pos_detail.item_name;
                    goodsList.good_prc = Utils.ToStringEx(pos_detail.real_prc);
                    goodsList.good_qty = Utils.ToStringEx(pos_detail.sub_qty);
                    goodsLists.Add(goodsList);
                }
                jTGood.goodsList = goodsLists;
            }
            catch (Exception ex)
            {
                // On an exception the partly filled JTGood is still returned, possibly with no
                // goodsList set.
                Log.WriteLog(typeof(FrmPay), ex);
            }
            return jTGood;
        }
        #endregion

        #region 销售支付订单金额抹零获取找零实付金额
        /// <summary>
        /// 判断销售单是否需要抹零  返回值指示抹零是否启用，页面上显示的金额请用  信息对象.round_amt 属性来获取金额
        /// </summary>        
        private bool IsSheetRoundStart()
        {
            bool _IsPaySheetRound = false;
            try
            {
                //外卖单
                if (isPickUpOrder && !string.IsNullOrWhiteSpace(SysPara.LGCompanyId) && !string.IsNullOrWhiteSpace(pos_frm))
                {
                    if (pos_frm.Equals("LG", StringComparison.OrdinalIgnoreCase))
                    {
                        return _IsPaySheetRound;
                    }
                }

                // With cash-only rounding, when paid equals payedAmt and payable still equals the
                // rounded amount, the original amount is restored and true is returned. For
                // example, orgSheetAmt 100.37 and orgRounAmt 0.37 turn payable 100.00 back into
                // 100.37 with roundAmt 0.
                if (onlyCashRound == "1"
                    && (paid == payedAmt && payable == orgSheetAmt - orgRounAmt))//只支持现金抹零，当出现会员卡余额全抹完或者是支付方式全部是现金
                {
                    //当只支持现金抹零，支付方式不会出现退款，主单单据中的金额，只能读取销售单传入时的金额值
                    //相当于全部抹零抵扣                    
                    payable = orgSheetAmt;//销售应收金额,取得初始销售金额
                    roundAmt = 0;
                    // The total and rounding labels are updated through Invoke so the method can
                    // run from any thread.
                    base.Invoke(new ThreadStart(() =>
                    {
                        uTotalAmt.sale_amt = payable.ToString("0.00");
                        lblRoundAmt.Text = roundAmt.ToString("0.00");
                    }));
                    _IsPaySheetRound = true;
                }
                else if (onlyCashRound == "1")//只支持现金抹零，当出现大于会员卡余额时，会员不支持抹零
                {
                    // Cash-only rounding in any other state calls ReSetEraseZero and returns
                    // false; without cash-only rounding, nothing changes and false is returned.
                    ReSetEraseZero();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }

            return _IsPaySheetRound;
        }
        /// <summary>
        /// 账单抹零过后不支付返回抹零完成有小票打印后设置抹零金额
        /// </summary>
        /// <param name="isSuccessPay"></param>
        private void IsSheetRoundEnd(bool isSuccessPay)
        {
            // Re-applies the server rounding: payable becomes orgSheetAmt - orgRounAmt and
            // roundAmt becomes orgRounAmt, so 100.37 and 0.37 give 100.00 and 0.37. With
            // isSuccessPay true it does nothing.
            try
            {
                if (isSuccessPay) return;

                payable = orgSheetAmt - orgRounAmt;//销售应收金额=销售应收金额-服务器传入的抹零金额
                roundAmt = orgRounAmt;
                base.Invoke(new ThreadStart(() =>
                {
                    uTotalAmt.sale_amt = payable.ToString("0.00");
                    lblRoundAmt.Text = roundAmt.ToString("0.00");
                }));
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmPay), e);
            }
        }
        #endregion

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
