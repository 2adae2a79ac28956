/*
 * Drives NFC tap-to-pay for a sale total. SetAmt pushes each total and its sale lines onto a
 * stack, and a background loop started by DoSetAmt pops the newest one every 200 ms and calls Pay.
 * Pay sends the total through payService.BKFunc with function id "VZFBNFCPay". While isEnabled is
 * still empty, Pay first asks GetParam, which initialises the interface once per vpay id and
 * queries "VZFBNFCParam"; the reply's pay_status becomes isEnabled, and only "1" lets payments go
 * out. Every payment starts from a new VPayParam, so nothing order-specific is carried between
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pay.WPayNew
{
    /// <summary>
    /// 支付宝NFC碰一碰支付
    /// </summary>
    public class NFCPay_bak
    {
        public NFCPay_bak()
        {
        }
        /// <summary>
        /// Becomes true after a successful initialisation so later GetParam calls skip DoVPayInit;
        /// it is cleared when the shared OrgBWVPayNo no longer matches aVPayId.
        /// </summary>
        bool _isInit;

        MILELOR.Pay.PayService payService;

        #region NFCPay碰一碰支付
        /// <summary>
        /// Compared with "2.0" to choose intf_type 2 or 0, and printed in the request logs.
        /// </summary>
        private string vpayVer { get; set; }

        /// <summary>
        /// Passed as app_hand to BKFunc; the only constructor here never sets it, so it stays
        /// IntPtr.Zero.
        /// </summary>
        IntPtr EditHandle { get; set; }
        /// <summary>
        /// Copies identity fields into the init request. vpay_key is set the same way in both
        /// branches, and only a configured bwPayVer of "2.0" adds vpay_ver "2". access_key is fixed
        /// empty and ui_style is fixed at "1".
        /// </summary>
        private MILELOR.Pay.Model.VPayInitRequest BuildPayInitRequest(WPay.VPayParam param)
        {
            MILELOR.Pay.Model.VPayInitRequest payInitRequest = new MILELOR.Pay.Model.VPayInitRequest();
            payInitRequest.item_id = param.item_id;
            payInitRequest.vpay_id = param.aVPayId;
            if (MILELOR.Cloud.POS.Model.SysPara.VPayInfo.bwPayVer == "2.0")
            {
                payInitRequest.vpay_key = param.aVPayKey;
                payInitRequest.vpay_ver = "2";
            }
            else
            {
                payInitRequest.vpay_key = param.aVPayKey;
            }
            payInitRequest.branch_no = param.branchNo;
            payInitRequest.branch_name = param.branchName;
            payInitRequest.jh_no = param.posNo;
            payInitRequest.soft_id = param.aSoftId;
            payInitRequest.oper_id = param.operId;
            payInitRequest.access_key = "";
            payInitRequest.ui_style = "1";
            payInitRequest.oper_name = param.operName;
            return payInitRequest;
        }

        /// <summary>
        /// Maps param onto a payment request. pay_amt is whatever amount the caller set, 0 for the
        /// switch query or cents for a payment.
        /// </summary>
        private MILELOR.Pay.Model.VPayRequest BuildPayRequest(WPay.VPayParam param)
        {
            MILELOR.Pay.Model.VPayRequest vPayRequest = new MILELOR.Pay.Model.VPayRequest();
            vPayRequest.intf_type = param.intf_type;
            vPayRequest.tpc_no = param.tpc_no;
            vPayRequest.order_no = param.orderNo;
            vPayRequest.order_date = param.operDate;

            vPayRequest.pay_type = param.pay_way.ToIntEx();
            vPayRequest.goods_detail = param.goods_detail;
            vPayRequest.pay_amt = param.amount;
            vPayRequest.total_amt = param.total_amt;
            vPayRequest.orgnl_amt = param.orgnl_amt;
            return vPayRequest;
        }

        private MILELOR.Pay.pRespond VPayInit(IntPtr app_hand, MILELOR.Pay.Model.VPayInitRequest payInitRequest)
        {
            return payService.VPayInit(app_hand, payInitRequest);
        }

        /// <summary>
        /// 初始化威支付。
        /// </summary>
        private bool VPayInit(MILELOR.Pay.Model.VPayInitRequest payInitRequest, ref string errmsg)
        {
            // Uses CurProc.Handle as the app handle. A null response is treated as success; a code
            // other than 1 fails with the response data as errmsg, and an exception fails with its
            // message.
            try
            {
                errmsg = string.Empty;
                MILELOR.Pay.pRespond rsp = VPayInit(CurProc.Handle, payInitRequest);
                if (rsp != null && rsp.code != 1)
                {
                    errmsg = rsp.data;
                    Log.WriteLog(typeof(VPayController), "支付接口初始化失败：" + rsp.data);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                Log.WriteLog(typeof(VPayController), "支付接口初始化异常：" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// BWPay的通用方法。
        /// </summary>
        private MILELOR.Pay.Model.PayResultNew BKFunc(IntPtr app_hand, string item_id, MILELOR.Pay.Model.VPayRequest vPayRequest, string funid)
        {
            return payService.BKFunc(app_hand, item_id, vPayRequest, funid);
        }
        /// <summary>
        /// 初始化支付接口。
        /// </summary>
        private MILELOR.Pay.Model.PayResultNew DoVPayInit(WPay.VPayParam param)
        {
            // ret_code is "1" on success, "-1" when initialisation reports failure and "-2" when
            // it throws; only "1" lets GetParam go on to the query.
            MILELOR.Pay.Model.PayResultNew pr = new MILELOR.Pay.Model.PayResultNew();
            pr.ret_code = "1";
            pr.ret_info = "威支付初始化成功。";
            try
            {
                string errmsg = string.Empty;
                //初始化
                MILELOR.Pay.Model.VPayInitRequest payInitRequest = BuildPayInitRequest(param);
                if (!VPayInit(payInitRequest, ref errmsg))
                {
                    pr.ret_code = "-1";
                    pr.ret_info = "威支付初始化失败。" + errmsg;
                    return pr;
                }
                return pr;
            }
            catch (Exception ex)
            {
                pr.ret_code = "-2";
                pr.ret_info = "威支付初始化异常。" + ex.Message;
                return pr;
            }
        }

        /// <summary>
        /// 查询NFC碰一碰支付参数。
        /// </summary>
        private MILELOR.Pay.Model.PayResultNew GetParam(WPay.VPayParam param, MILELOR.Pay.Model.VPayRequest vPayRequest)
        {
            // A blank stored OrgBWVPayNo, or one that differs from aVPayId, forces
            // re-initialisation and stores the new id in the shared setting.
            if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo) || MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo.ToStringEx(false) != param.aVPayId)
            {
                _isInit = false;
                MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo = param.aVPayId;
            }
            // When initialisation fails, its result is returned without querying; _isInit stays
            // false, so the next call retries.
            if (!_isInit)
            {
                //初始化一次即可，不重复做初始化。
                MILELOR.Pay.Model.PayResultNew rsult = DoVPayInit(param);
                _isInit = (rsult.ret_code == "1");
                Log.Debug(rsult.ret_code + "," + rsult.ret_info);
                if (!_isInit)
                {
                    return rsult;
                }
            }
            try
            {
                Log.Debug($"VZFBNFCParam req\nhandle:{EditHandle} item_id:{param.item_id} ver:{vpayVer}\nreq:{JsonHelp.ToString(vPayRequest)}");
                // The pay_status of this reply is read by Pay as the on/off switch.
                MILELOR.Pay.Model.PayResultNew pr = BKFunc(EditHandle, param.item_id, vPayRequest, "VZFBNFCParam");
                return pr;
            }
            catch (Exception ex)
            {
                MILELOR.Pay.Model.PayResultNew pr = new MILELOR.Pay.Model.PayResultNew();
                pr.ret_code = "-1";
                pr.ret_info = ex.Message;
                Log.Error("查询碰一碰支付参数异常。", ex);
                return pr;
            }
        }

        /// <summary>
        /// NFC碰一碰支付开关状态
        /// </summary>
        string isEnabled { get; set; }
        /// <summary>
        /// NFC碰一碰支付
        /// </summary>
        /// <param name="amtItem">支付金额。</param>
        private MILELOR.Pay.Model.PayResultNew Pay(NfcAmtItem amtItem)
        {
            try
            {
                // A fresh VPayParam per call, so each payment carries whatever order number its
                // constructor assigns.
                MILELOR.Cloud.POS.Pay.WPay.VPayParam param = new WPay.VPayParam(0);
                param.tpc_no = "vpay";
                if (vpayVer == "2.0")
                {
                    param.intf_type = 2;
                }
                else
                {
                    param.intf_type = 0;
                }
                // Empty isEnabled means the switch is unknown: query it with amount 0 and return
                // that result unless pay_status is "1". Any other value than "1", null included,
                // returns null without a request.
                if (isEnabled == "")
                {
                    param.amount = 0;
                    SetGoodsDetail(param, amtItem.SaleDetail);
                    MILELOR.Pay.Model.VPayRequest vPayReq = BuildPayRequest(param);
                    MILELOR.Pay.Model.PayResultNew rsult = GetParam(param, vPayReq);
                    string rsultStr = rsult.ret_code + "," + rsult.ret_info;
                    isEnabled = rsult.pay_status.ToStringEx(false);
                    if (isEnabled != "1")
                    {
                        MILELOR.Utility.Log.Debug("未开启支付宝碰一碰支付。" + rsultStr);
                        return rsult;
                    }
                    MILELOR.Utility.Log.Debug("已开启支付宝碰一碰支付。" + rsultStr);
                }
                else if (isEnabled != "1")
                {
                    MILELOR.Utility.Log.Debug("未开启支付宝碰一碰支付");
                    return null;
                }
                // Converts to cents by truncation; for example, 9.999 becomes 999.9 and then 999.
                param.amount = (int)(amtItem.TotalAmt * 100);

                SetGoodsDetail(param, amtItem.SaleDetail);
                MILELOR.Pay.Model.VPayRequest vPayRequest = BuildPayRequest(param);
                Log.Debug($"VZFBNFCPay req\nhandle:{EditHandle} item_id:{param.item_id} ver:{vpayVer}\nreq:{JsonHelp.ToString(vPayRequest)}");
                // The result goes back unchanged. A ret_code other than "1" is only logged, and
                // DoSetAmt discards the return value.
                MILELOR.Pay.Model.PayResultNew pr = BKFunc(EditHandle, param.item_id, vPayRequest, "VZFBNFCPay");
                if (pr.ret_code != "1")
                {
                    Log.Debug("碰一碰唤起失败。" + pr.ret_code + "," + pr.ret_info);
                }
                return pr;
            }
            catch (Exception ex)
            {
                MILELOR.Pay.Model.PayResultNew pr = new MILELOR.Pay.Model.PayResultNew();
                pr.ret_code = "-1";
                pr.ret_info = ex.Message;
                Log.Error("碰一碰支付异常。", ex);
                return pr;
            }
        }
        #endregion

        #region NFCPay碰一碰支付，金额推送
        /// <summary>
        /// A stack, so TryPop always returns the newest total pushed.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentStack<NfcAmtItem> listAmt;

        /// <summary>
        /// Lazily created; CompareExchange lets racing first reads settle on one instance.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentStack<NfcAmtItem> ListAmt
        {
            get
            {
                if (listAmt == null)
                    System.Threading.Interlocked.CompareExchange(ref listAmt, new System.Collections.Concurrent.ConcurrentStack<NfcAmtItem>(), null);
                return listAmt;
            }
            set
            {
                listAmt = value;
            }
        }

        /// <summary>
        /// 设置NFC支付要推送的金额
        /// </summary>
        /// <param name="aTotalAmt"></param>
        public void SetAmt(decimal aTotalAmt, List<Model.pos_detail> saleDetail)
        {
            // Pushing runs on the calling thread so totals land on the stack in the order they
            // were set. A null item list becomes an empty list.
            try
            {
                // Pushes every total regardless of isEnabled; the switch is checked only later,
                // inside Pay.
                NfcAmtItem model = new NfcAmtItem();
                model.TotalAmt = aTotalAmt;
                model.SaleDetail = saleDetail == null ? new List<Model.pos_detail>() : saleDetail;
                ListAmt.Push(model);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 商品明细。
        /// </summary>
        private List<MILELOR.Cloud.POS.Model.pos_detail> SaleDetail { get; set; }

        /// <summary>
        /// 从指定的商品明细中格式化出支付宝的goods_detail
        /// </summary>
        /// <param name="vpay"></param>
        /// <param name="saleDetail"></param>
        private void SetGoodsDetail(WPay.VPayParam vpay, List<MILELOR.Cloud.POS.Model.pos_detail> saleDetail)
        {
            try
            {
                // Totals come from real_amt and org_amt summed over the lines, with disct_amt
                // ending as their difference; lines (real 20, org 25) and (real 3, org 3) give 23,
                // 28 and 5. A null or empty list gives zeros and an empty JSON goods list.
                decimal aTotal_amt = 0;
                decimal aOrgnl_amt = 0;
                decimal aDisct_amt = 0;
                List<MILELOR.Cloud.POS.Model.nfc_goods_item> glist = new List<MILELOR.Cloud.POS.Model.nfc_goods_item>();
                if (saleDetail != null && saleDetail.Any())
                {
                    foreach (MILELOR.Cloud.POS.Model.pos_detail detail in saleDetail)
                    {
                        // A null real_amt, org_amt or item_id makes .Value throw. The catch only
                        // logs it, and vpay's totals and goods_detail stay unchanged because they
                        // are written after the loop.
                        aTotal_amt = aTotal_amt + detail.real_amt.Value;
                        aOrgnl_amt = aOrgnl_amt + detail.org_amt.Value;
                        aDisct_amt = aOrgnl_amt - aTotal_amt;

                        MILELOR.Cloud.POS.Model.nfc_goods_item gm = new MILELOR.Cloud.POS.Model.nfc_goods_item();
                        // The id prefers input_bar, then item_subno, then item_id, passing over
                        // blank or whitespace values.
                        string outGoodsId = string.IsNullOrEmpty(detail.input_bar) ? "" : detail.input_bar;
                        if (outGoodsId.Trim() == "")
                        {
                            outGoodsId = string.IsNullOrEmpty(detail.item_subno) ? "" : detail.item_subno;
                        }
                        if (outGoodsId.Trim() == "")
                        {
                            outGoodsId = string.IsNullOrEmpty(detail.item_id.Value.ToString()) ? "" : detail.item_id.Value.ToString();
                        }
                        gm.title = detail.item_name;
                        gm.outGoodsId = outGoodsId;
                        // Quantity is formatted with two decimals, so 2 becomes "2.00"; price uses
                        // default decimal formatting.
                        gm.price = string.Format("{0}", detail.real_prc.ToDecimal());
                        gm.quantity = detail.sub_qty.ToDecimal().ToString("F2");
                        glist.Add(gm);
                    }
                }
                vpay.total_amt = aTotal_amt;
                vpay.orgnl_amt = aOrgnl_amt;
                vpay.disct_amt = aDisct_amt;
                vpay.goods_detail = JsonHelp.ToString(glist);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        private void DoSetAmt()
        {
            // The task runs for the life of the process and has no exit path. Each pass takes the
            // newest total, hands it to Pay and sleeps 200 ms. Calling DoSetAmt again starts
            // another such task.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    try
                    {
                        if (!ListAmt.IsEmpty)
                        {
                            NfcAmtItem model;
                            bool isPoped = ListAmt.TryPop(out model);
                            if (isPoped)
                            {
                                // Clear drops the older amounts still queued. An amount pushed
                                // while Pay is running stays queued and is sent on the next pass.
                                ListAmt.Clear();
                                if (model != null)
                                {
                                    Pay(model);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                    System.Threading.Thread.Sleep(200);
                }
            });
        }

        #endregion
    }
}
