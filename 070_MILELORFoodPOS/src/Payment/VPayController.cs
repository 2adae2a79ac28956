/*
 * Builds and sends payment-service requests for payment, refund, coupon verification and
 * cancellation, user-id lookup, and environment start-up and shutdown. Thin wrappers forward calls
 * to one PayService instance. The higher-level methods fill each request from SysParam, BizSystem
 * and a VPayModl before calling those wrappers. Every payment, refund, coupon or id call first
 * runs VPayInit, which sends the terminal's credentials. A failed VPayInit, and any caught
 * exception, yields a PayResultNew with ret_code "-1". Money values are multiplied by 100 before
 * integer conversion, and VPayFormRefund also records each request and result in the pay log.
 */
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using MILELOR.Pay;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS.Payment
{
    public class VPayController
    {
        /// <summary>
        /// Single service instance used by every wrapper method below.
        /// </summary>
        private PayService payService = new PayService();
        /// <summary>
        /// 药房e付初始化盾支付环境初始化
        /// </summary>
        /// <returns></returns>
        public pRespond ShieldInitialize(string item_id, InitializeData initializeData)
        {
            // Direct pass-through. The IntPtr overload further down builds the InitializeData and
            // reports failure.
            return payService.ShieldInitialize(item_id, initializeData);
        }
        /// <summary>
        /// 药房E付初始化场外付款功能
        /// </summary>
        /// <returns></returns>
        public pRespond VPayInit(IntPtr app_hand, VPayInitRequest vPayInitRequest)
        {
            // Direct pass-through. The parameterless VPayInit builds the request and checks the
            // response code.
            return payService.VPayInit(app_hand, vPayInitRequest);
        }

        public PayResultNew VPayForm(IntPtr app_hand, string item_id, MILELOR.Pay.Model.VPayRequest vPayRequest)
        {
            // Sends a payment; VPayFormRefund calls it when Type is 0.
            return payService.VPayForm(app_hand, item_id, vPayRequest);
        }

        public PayResultNew GetVWXOpenId(IntPtr app_hand, string item_id, MILELOR.Pay.Model.VPayRequest vPayRequest)
        {
            // Used by GetVWXOpenId(VPayModl) with a request whose fields are fixed except pay_code
            // and face_flag.
            return payService.GetVWXOpenId(app_hand, item_id, vPayRequest);
        }

        /// <summary>
        /// 药房E付优惠券核销交易 
        /// </summary> 
        /// <returns></returns>
        public PayResultNew VCouponVerify(IntPtr app_hand, string item_id, MILELOR.Pay.Model.VPayRequest vPayRequest)
        {
            // Used by VCouponVerifyORCancel when Type is 0.
            return payService.VCouponVerify(app_hand, item_id, vPayRequest);
        }

        /// <summary>
        /// 药房E付优惠券核销冲正 
        /// </summary> 
        /// <returns></returns>
        public PayResultNew VCouponCancel(IntPtr app_hand, string item_id, MILELOR.Pay.Model.VPayRequest vPayRequest)
        {
            // Used by VCouponVerifyORCancel for any Type other than 0.
            return payService.VCouponCancel(app_hand, item_id, vPayRequest);
        }
        /// <summary>
        /// 药房E付退款
        /// </summary>  
        /// <returns></returns>
        public PayResultNew VRefund(IntPtr app_hand, string item_id, MILELOR.Pay.Model.VPayRequest vPayRequest)
        {
            // Used by VPayFormRefund for any Type other than 0.
            return payService.VRefund(app_hand, item_id, vPayRequest);
        }

        public pRespond CloseInitialize(string item_id, AppInfo appInfo)
        {
            // Used by CloseInitialize(IntPtr), which discards the response.
            return payService.CloseInitialize(item_id, appInfo);
        }

        /// <summary>
        /// 初始化盾支付环境
        /// </summary>
        /// <returns></returns>
        public void ShieldInitialize(IntPtr MainintPtr)
        {
            // AppInfo and LibInfo both get the current process handle, while form_hand carries the
            // window handle passed in. Failure is shown and logged but not returned, so callers
            // cannot act on it.
            try
            {
                MILELOR.Pay.Model.InitializeData initializeData = new MILELOR.Pay.Model.InitializeData();
                initializeData.app = new MILELOR.Pay.Model.AppInfo();
                initializeData.app.soft_id = SysParam.softId.ToString();
                initializeData.app.form_hand = MainintPtr;
                initializeData.app.app_hand = Process.GetCurrentProcess().Handle;
                initializeData.lib_list = new LibInfo();
                initializeData.lib_list.app_hand = Process.GetCurrentProcess().Handle;
                initializeData.lib_list.lib_id = "VPayCore.dll";
                initializeData.ui_skin = "VPayBlueSkin";
                MILELOR.Pay.pRespond pRespond = ShieldInitialize(StaticModel.GetPayItemId(), initializeData);
                // A null response also counts as failure, because null is not equal to 1. In that
                // case the message shows nothing after the colon.
                if (pRespond?.code != 1)
                {
                    MessageBoxEx.Show("线上支付环境初始化失败：" + pRespond?.data);
                    Log.WriteLog(typeof(VPayController), "线上支付环境初始化失败：" + pRespond?.data);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("线上支付环境初始化失败：" + ex.Message);
                Log.WriteLog(typeof(VPayController), "线上支付环境初始化失败：" + ex.Message);
            }
        }
        /// <summary>
        /// 关闭支付环境
        /// </summary>
        /// <param name="MainintPtr"></param>
        public void CloseInitialize(IntPtr MainintPtr)
        {
            // Both exceptions and the response are ignored, so this shutdown call never throws.
            try
            {
                MILELOR.Pay.Model.AppInfo appInfo = new MILELOR.Pay.Model.AppInfo();
                appInfo.soft_id = SysParam.softId.ToString();
                appInfo.form_hand = MainintPtr;
                appInfo.app_hand = Process.GetCurrentProcess().Handle;
                MILELOR.Pay.pRespond pRespond = CloseInitialize(StaticModel.GetPayItemId(), appInfo);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 药房E付初始化场外付款功能
        /// </summary> 
        /// <returns></returns>
        public bool VPayInit()
        {
            try
            {
                bool isPayHq = false;
                // Only the setting value "1" selects head-office credentials; any other value
                // reads the branch's own values.
                if (BizSystem.GetValue("IsPayHq", false) == "1")
                    isPayHq = true;
                MILELOR.Pay.Model.VPayInitRequest vPayInitRequest = new MILELOR.Pay.Model.VPayInitRequest();
                vPayInitRequest.item_id = StaticModel.GetPayItemId();
                if (isPayHq)
                {
                    vPayInitRequest.vpay_id = BizSystem.GetValue("bwPayNo", isPayHq);
                    vPayInitRequest.vpay_key = BizSystem.GetValue("bwPayPwd", isPayHq);
                }
                else
                {
                    vPayInitRequest.vpay_id = BizSystem.GetBranchValue("bwPayNo");
                    vPayInitRequest.vpay_key = BizSystem.GetBranchValue("bwPayPwd");
                }
                // The configured key is not sent as stored. It is wrapped between a fixed prefix
                // and a fixed suffix, and the MD5 hash of that string is sent instead.
                string strSource = string.Format("{0}{1}{2}", "MILELOR", vPayInitRequest.vpay_key, "8848");
                vPayInitRequest.vpay_key = DEncrypt.GetMD5(strSource);
                vPayInitRequest.branch_no = SysParam.BranchNo;//门店号
                vPayInitRequest.branch_name = SysParam.branch_name;
                vPayInitRequest.jh_no = SysParam.Jh;//机号
                vPayInitRequest.soft_id = SysParam.softId.ToString();//收银软件
                vPayInitRequest.oper_id = SysParam.operId;//操作员号
                vPayInitRequest.access_key = "";//访问密钥
                vPayInitRequest.ui_style = "1";//付款界面样式 0：经典样式 1：简洁样式
                vPayInitRequest.oper_name = SysParam.operName;//操作员名称
                // This runs on every payment, refund, coupon and id call, because those methods
                // call VPayInit first.
                MILELOR.Pay.pRespond pRespond = VPayInit(Process.GetCurrentProcess().Handle, vPayInitRequest);
                // A null response or any code other than 1 is a failure. The user sees a message,
                // both the general log and the pay log get an entry, and false is returned.
                if (pRespond?.code != 1)
                {
                    MessageBoxEx.Show("支付接口初始化失败：" + pRespond?.data);
                    Log.WriteLog(typeof(VPayController), "支付接口初始化失败：" + pRespond?.data);
                    Log.WritePayLog("支付接口初始化失败：" + pRespond?.data);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("支付接口初始化失败：" + ex.Message);
                Log.WriteLog(typeof(VPayController), "支付接口初始化失败：" + ex.Message);
                Log.WritePayLog("支付接口初始化失败：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 取消支付、退款
        /// </summary>
        /// <param name="vPayModl"></param>
        /// <returns></returns>
        public PayResultNew VPayFormRefund(VPayModl vPayModl)
        {
            // Factor that converts decimal money to integer minor units. For example, 12.50
            // becomes 1250 before Utils.ToIntEx converts it.
            int decimalQTY = 100;
            PayResultNew result;
            // Collects a readable trace of the request and the result, written once in the finally
            // block.
            StringBuilder payLog = new StringBuilder();
            // Any Type other than 0 is labelled, and later sent, as a refund.
            string payOp = vPayModl.Type == 0 ? "支付" : "退款";
            try
            {
                if (!VPayInit())
                {
                    result = new PayResultNew();
                    result.ret_code = "-1";
                    return result;
                }
                string sheet_no = string.Empty;
                List<GoodsDetail> goodsDetails = null;
                // Goods lines are built only when the sale has details. sheet_no comes from the
                // first detail and is sent as business_no; otherwise business_no is empty.
                if (vPayModl.posSaleParam?.details?.Count > 0)
                {
                    goodsDetails = new List<GoodsDetail>();
                    sheet_no = vPayModl.posSaleParam?.details[0].sheet_no;
                    payLog.AppendLine("销售订单：\n" + sheet_no);
                    foreach (pos_detail pos_Detail in vPayModl.posSaleParam?.details)
                    {
                        GoodsDetail goodsDetail = new GoodsDetail();
                        goodsDetail.goods_id = Utils.ToStringEx(pos_Detail.item_id);
                        goodsDetail.goods_name = pos_Detail.item_name;
                        goodsDetail.quantity = Utils.ToIntEx(pos_Detail.sub_qty);
                        // The unit price is scaled by 100, so real_prc 3.5 gives 350. The quantity
                        // is converted without scaling.
                        goodsDetail.price = Utils.ToIntEx(pos_Detail.real_prc * decimalQTY);
                        goodsDetails.Add(goodsDetail);
                    }
                }
                VPayRequest vPayRequest = new VPayRequest();
                // For a refund the channel comes from the original tpc_no. A case-insensitive "vp"
                // prefix gives 0 and anything else gives 1, so "VP123" gives 0 and "AB123" gives
                // 1. A null tpc_no throws and ends in the catch block's -1 result.
                if (vPayModl.Type == 1)
                {
                    if (vPayModl.tpc_no.ToLower().StartsWith("vp"))
                        vPayRequest.intf_type = 0;
                    else
                        vPayRequest.intf_type = 1;
                }
                else
                    vPayRequest.intf_type = vPayModl.intf_type;
                payLog.AppendLine("类型：\n\n" + payOp);
                if (!string.IsNullOrEmpty(vPayModl.pay_code))
                    payLog.AppendLine("支付码：\n" + vPayModl.pay_code);
                vPayRequest.order_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                vPayRequest.pay_amt = Utils.ToIntEx(vPayModl.PayPrice * decimalQTY);
                vPayRequest.pay_code = vPayModl.pay_code;
                if (goodsDetails?.Count > 0)
                    vPayRequest.goods_detail = "{\"goods_detail\": " + JsonHelp.ToString(goodsDetails) + "}";
                vPayRequest.business_no = sheet_no;
                // A payment sends only PayPrice ×100 as pay_amt. A refund also sends refund_amt
                // ×100 with the pay type and the original order, channel and third-party numbers,
                // and goes to VRefund.
                if (vPayModl.Type == 0)
                {
                    payLog.AppendLine("金额：\n\n" + Utils.ToStringAmtEx(vPayModl.PayPrice));
                    payLog.AppendLine("请求数据：\n" + JsonHelp.ToString(vPayRequest));
                    result = VPayForm(Process.GetCurrentProcess().Handle, StaticModel.GetPayItemId(), vPayRequest);
                }
                else
                {
                    vPayRequest.pay_type = Utils.ToIntEx(vPayModl.pay_way);
                    vPayRequest.refund_amt = Utils.ToIntEx(vPayModl.refund_amt * decimalQTY);
                    vPayRequest.order_no = vPayModl.order_no;
                    vPayRequest.tpc_no = vPayModl.tpc_no;
                    vPayRequest.pay_no = vPayModl.pay_no;
                    payLog.AppendLine("付款类型：\n" + vPayModl.pay_way);
                    payLog.AppendLine("金额：\n\n" + Utils.ToStringAmtEx(vPayModl.refund_amt));
                    payLog.AppendLine("支付订单号：\n" + vPayModl.order_no);
                    payLog.AppendLine("支付通道号：\n" + vPayModl.tpc_no);
                    payLog.AppendLine("第三方单号：\n" + vPayModl.pay_no);

                    payLog.AppendLine("请求数据：\n" + JsonHelp.ToString(vPayRequest));
                    result = VRefund(Process.GetCurrentProcess().Handle, StaticModel.GetPayItemId(), vPayRequest);
                }
                payLog.AppendLine("----------------------结果-----------------------");
                // A ret_code of "-1" is logged as failure with ret_info. Any other code logs the
                // status, order numbers, channel and payment type name taken from the result.
                if (result.ret_code == "-1")
                {
                    payLog.AppendLine(payOp + "状态：\n失败");
                    payLog.AppendLine("失败原因：\n" + result.ret_info);
                }
                else
                {
                    payLog.AppendLine(string.Format("{0}状态：\n{1}", payOp, result.pay_status));
                    payLog.AppendLine("支付订单号：\n" + result.order_no);
                    payLog.AppendLine("支付通道号：\n" + result.GetTpcNo(0));
                    payLog.AppendLine("第三方单号：\n" + result.pay_no);
                    payLog.AppendLine("支付方式：\n" + result.GetPayTypeName(false));
                }
                payLog.AppendLine("返回数据：\n" + JsonHelp.ToString(result));
                payLog.AppendLine("====================================================");
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions show a message box and add the failure to the trace. They then return
                // a -1 result carrying the exception message, and the general log gets the full
                // exception text.
                MessageBoxEx.Show(payOp + "失败：" + ex.Message);
                payLog.AppendLine(payOp + "状态：\n失败");
                payLog.AppendLine("失败原因：\n" + ex.Message);
                result = new PayResultNew();
                result.ret_code = "-1";
                result.ret_info = ex.Message;
                Log.WriteLog(typeof(VPayController), payOp + "失败：" + ex.ToString());
                return result;
            }
            finally
            {
                // The trace is empty only when VPayInit failed before anything was appended, and
                // VPayInit has already written its own pay-log entry in that case.
                if (payLog.Length > 0)
                    Log.WritePayLog(payLog.ToString());
            }
        }

        /// <summary>
        /// 获取微信用户信息 此方式获取的公众号OpenID和自有小程序的OpenId是不同的
        /// </summary>
        /// <param name="vPayModl"></param>
        /// <returns></returns>
        public PayResultNew GetVWXOpenId(VPayModl vPayModl)
        {
            PayResultNew result;
            try
            {
                if (!VPayInit())
                {
                    result = new PayResultNew();
                    result.ret_code = "-1";
                    return result;
                }
                VPayRequest vPayRequest = new VPayRequest();
                // Every field is fixed except pay_code and face_flag, so only the scanned code or
                // face data changes from call to call.
                vPayRequest.intf_type = 0; //支付通道类型 0：微信 1：支付宝 2：云闪付  4：翼支付 5：好慷在
                vPayRequest.pay_type = 0; //支付方式 0：主扫（微信/支付宝付款码支付） 1：刷脸 2：Q码通（微信/支付宝）3：刷卡支付（ 5：好慷在） 
                vPayRequest.pay_amt = 0;  //商品总金额 单位：分 只有Q码通支付/支付宝手机网站下单支持且为必填 传入数字格式（微信支付传1或者不传微信用户到小程序界面下输入金额 支付宝随便输因为会由支付宝界面强制改变成0）
                vPayRequest.pay_code = vPayModl.pay_code; //支付条码 付款码支付只需传入付款码
                vPayRequest.pay_status = 0; //支付完成状态 0：支付处理中/支付失败 1：支付成功
                vPayRequest.face_flag = vPayModl.face_flag; // 是否为刷脸支付 传0或不传（pay_code 传付款码或传刷脸返回的face_code） 传1：刷脸支付(pay_code 传刷脸返回的face_token) 默认为0
                vPayRequest.refund_amt = 0; //退款金额 单位：分 退款用的参数，以前的版本默认是处理退款操作 根据支付结果判断 （目前只有好慷在需要退款时使用）
                return GetVWXOpenId(Process.GetCurrentProcess().Handle, StaticModel.GetPayItemId(), vPayRequest);
            }
            catch (Exception ex)
            {
                // This failure path writes only the general log, with the pay code; no message box
                // is shown, so the caller must report ret_info.
                result = new PayResultNew();
                result.ret_code = "-1";
                result.ret_info = ex.Message;
                Log.WriteLog(typeof(VPayController), "支付码：" + vPayModl.pay_code + ",获取微信OpenId失败：" + ex.ToString());
                return result;
            }
        }

        /// <summary>
        /// 优惠券核销或者冲正
        /// </summary>
        /// <param name="vPayModl"></param>
        /// <returns></returns>
        public PayResultNew VCouponVerifyORCancel(VPayModl vPayModl)
        {
            int decimalQTY = 100;
            PayResultNew result;
            StringBuilder payLog = new StringBuilder();
            // payOp only labels the general-log entry written on failure.
            string payOp = vPayModl.Type == 0 ? "支付" : "退款";
            try
            {
                if (!VPayInit())
                {
                    result = new PayResultNew();
                    result.ret_code = "-1";
                    return result;
                }
                string sheet_no = string.Empty;
                List<GoodsDetail> goodsDetails = null;
                if (vPayModl.posSaleParam?.details?.Count > 0)
                {
                    goodsDetails = new List<GoodsDetail>();
                    sheet_no = vPayModl.posSaleParam?.details[0].sheet_no;
                    payLog.AppendLine("销售订单：\n" + sheet_no);
                    foreach (pos_detail pos_Detail in vPayModl.posSaleParam?.details)
                    {
                        GoodsDetail goodsDetail = new GoodsDetail();
                        goodsDetail.goods_id = Utils.ToStringEx(pos_Detail.item_id);
                        goodsDetail.goods_name = pos_Detail.item_name;
                        goodsDetail.quantity = Utils.ToIntEx(pos_Detail.sub_qty);
                        goodsDetail.price = Utils.ToIntEx(pos_Detail.real_prc * decimalQTY);
                        goodsDetails.Add(goodsDetail);
                    }
                }
                VPayRequest vPayRequest = new VPayRequest();
                if (vPayModl.Type == 1)
                {
                    if (vPayModl.tpc_no.ToLower().StartsWith("vp"))
                        vPayRequest.intf_type = 0;
                    else
                        vPayRequest.intf_type = 1;
                }
                else
                    vPayRequest.intf_type = vPayModl.intf_type;
                vPayRequest.order_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // For verification, pay_amt carries the sale total PayPrice ×100.
                vPayRequest.pay_amt = Utils.ToIntEx(vPayModl.PayPrice * decimalQTY);//PayPrice裡面是 pos_total_amt
                vPayRequest.pay_code = vPayModl.pay_code;//优惠券条码
                if (goodsDetails?.Count > 0)
                    vPayRequest.goods_detail = "{\"goods_detail\": " + JsonHelp.ToString(goodsDetails) + "}";
                vPayRequest.business_no = sheet_no;
                if (vPayModl.Type == 0)
                {
                    // Verification adds the order number and calls VCouponVerify. Cancellation
                    // instead overwrites pay_amt and adds the pay type and the original numbers.
                    vPayRequest.order_no = vPayModl.order_no;
                    result = VCouponVerify(Process.GetCurrentProcess().Handle, StaticModel.GetPayItemId(), vPayRequest);
                }
                else
                {
                    vPayRequest.pay_type = Utils.ToIntEx(vPayModl.pay_way);
                    // Replaces the PayPrice amount set above, so refund_amt 5 gives 500.
                    vPayRequest.pay_amt = Utils.ToIntEx(vPayModl.refund_amt * decimalQTY);//退款金额refund_amt
                    vPayRequest.order_no = vPayModl.order_no;
                    vPayRequest.tpc_no = vPayModl.tpc_no;
                    vPayRequest.pay_no = vPayModl.pay_no;
                    result = VCouponCancel(Process.GetCurrentProcess().Handle, StaticModel.GetPayItemId(), vPayRequest);
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions return a -1 result with the message and write only the general log;
                // no message box is shown and no pay log is written.
                result = new PayResultNew();
                result.ret_code = "-1";
                result.ret_info = ex.Message;
                Log.WriteLog(typeof(VPayController), payOp + "失败：" + ex.Message);
                return result;
            }
        }

        /// <summary>
        /// 是否可以使用第三方支付
        /// </summary>
        /// <returns></returns>
        public void IsSFZFVisible()
        {
            try
            {
                // Sets the flag to true on every call; no condition is checked first.
                StaticModel.IsSFZFVisible = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(VPayController), "是否显示第三方支付调用失败：" + ex.ToString());
            }
        }
    }

    /// <summary>
    /// Input for the controller's payment, refund, coupon and id methods. Type 0 selects the
    /// payment or verification path, and any other value selects refund or cancellation. PayPrice
    /// and refund_amt are decimal currency amounts that the controller multiplies by 100. For
    /// refunds, tpc_no also decides intf_type.
    /// </summary>
    public class VPayModl
    {
        /// <summary>
        /// Its details supply the goods lines, and the first detail also supplies the sheet number
        /// sent as business_no.
        /// </summary>
        public PosSaleParam posSaleParam { get; set; }
        /// <summary>
        /// 支付条码
        /// </summary>
        public string pay_code { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public Decimal PayPrice { get; set; }
        /// <summary>
        /// 接口类型 0：微信 1：支付宝 2：云闪付条码  4：翼支付 5：好慷在
        /// </summary>
        public int intf_type { get; set; }
        /// <summary>
        /// 类型  0：支付 1：退款
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public Decimal refund_amt { get;set; }
        /// <summary>
        /// 支付订单号
        /// </summary>
        public string order_no { get; set; }
        /// <summary>
        /// 支付通道号
        /// </summary> 
        public string tpc_no { get; set; }
        /// <summary>
        /// 第三方单号
        /// </summary> 
        public string pay_no { get; set; }
        /// <summary>
        /// 付款类型
        /// </summary> 
        public string pay_way { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public string order_date { get; set; }
        /// <summary>
        ///支付方式 0：主扫（微信/支付宝付款码支付/翼支付） 1：刷脸 2：Q码通（微信/支付宝）3：刷卡支付（ 5：好慷在）
        /// </summary>                                     
        public int pay_type { get; set; }
        /// <summary>
        /// 商品总金额  单位：分
        /// </summary>
        public int pay_amt { get; set; }
        /// <summary>
        /// 本次实付金额
        /// </summary>
        public int pay_amt2 { get; set; }
        /// <summary>
        /// 支付完成状态  0：支付处理中/支付失败 1：支付成功
        /// </summary>
        public int pay_status { get; set; }
        /// <summary>
        /// 小程序或公众号的appid或者子商户的appid用于多个appid对应一个商户支付宝用主商户id（预留）
        /// </summary>
        public string sub_appid { get; set; }
        /// <summary>
        /// 商品标记， 用于优惠券或折扣
        /// </summary>
        public string goods_tag { get; set; }
        /// <summary>
        /// 商品详情。（微信和支付宝的格式不一样所以使用用传入JSON对象，请参考微信或支付宝的开放文档）
        /// </summary>
        public string goods_detail { get; set; }
        /// <summary>
        /// 原交易号 撤销时传入原交易订单号
        /// </summary>
        public string business_no { get; set; }
        /// <summary>
        /// 业务类型 传order
        /// </summary>
        public string bus_type { get; set; }
        /// <summary>
        /// 会员手机 如果平台有会员这个用、没的话可以空着不用)
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 人脸原始数据（支持12位以下的kpi码）用于三方FSP平台识别
        /// </summary>
        public string face_rawdata { get; set; }
        /// <summary>
        /// 当前液晶屏序号（用于人脸屏控）
        /// </summary>
        public string face_screen_index { get; set; }
        /// <summary>
        /// 商户退款单号，医保退款时需要传（写一个随机数即可）
        /// </summary>
        public string refund_no { get; set; }
        /// <summary>
        /// 退款时，用于区分是哪个应用发起的退款
        /// </summary>
        public string app_type { get; set; }

        /// <summary>
        /// 额外信息1----服务周期标识 用小票单号 
        /// </summary>
        public string extra_data1 { get; set; }
        /// <summary>
        /// 额外信息2
        /// </summary>
        public string extra_data2 { get; set; }
        /// <summary>
        /// 额外信息3
        /// </summary>
        public string extra_data3 { get; set; }
        /// <summary>
        /// 是否为刷脸支付 传0或不传（pay_code 传付款码或传刷脸返回的face_code） 传1：刷脸支付(pay_code 传刷脸返回的face_token) 默认为0
        /// </summary>
        public string face_flag { get; set; } = "0";
    }
}
