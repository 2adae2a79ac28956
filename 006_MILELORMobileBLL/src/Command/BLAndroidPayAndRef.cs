/*
 * Turns a JSON refund request into a signed WeChat Pay refund call and answers with a
 * JSON-serialized Result. AndroidPayAndRefund parses and validates the request, then hands it to
 * WXRefund, which builds an XML request signed with the caller's key, posts it and reads the XML
 * reply. After the reply arrives, WXRefund passes the reply and the call's elapsed time to
 * ReportCostTime. Depending on the configured report level, ReportCostTime builds a speed report
 * and sends it through Report, catching and logging any exception so reporting never changes the
 * refund outcome. On success the reply fields are copied into a WXRefundInf whose JSON goes into
 * Result.oResult.
 */
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Security.Cryptography;
using MILELOR.Mobile.BLL.WeiXin;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// Android支付退款接口
    /// </summary>
    public class BLAndroidPayAndRef
    {
        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="paramStr">退款包含的参数</param>
        /// <returns> Result </returns>
        public string AndroidPayAndRefund(string paramStr)
        {
            MILELOR.Utility.Log.WriteDebug(typeof(BLAndroidPayAndRef), "申请退款");
            // result starts as a failure. Every early return below sends it back with only the
            // error code and message changed, so a success can only come from the Result that
            // WXRefund returns.
            Result result = new Result() { bResult = false };

            try
            {
                // Any exception from here on ends in the catch below and becomes a SYS_ERROR
                // result instead of reaching the caller. That includes one thrown by ToObject, or
                // by int.Parse or the HTTP post inside WXRefund.
                WXRefundParam param = MILELOR.Utility.JsonHelp.ToObject<WXRefundParam>(paramStr);
                // Only type "1" is handled. Any other value skips all checks and gets the "payment
                // type does not exist" reply.
                if (param.type == "1")
                {
                    // Checks run in order and the first failure is returned, so a request lacking
                    // both order numbers and the refund number reports only the order-number
                    // message. Blank or whitespace-only values count as missing. appid and
                    // sub_mch_id are not checked; sub_mch_id is optional in WXRefund.
                    if (string.IsNullOrWhiteSpace(param.out_trade_no) && string.IsNullOrWhiteSpace(param.transaction_id))
                    {
                        result.sErrCode = ((int)ErrorCode.UNKNOWN).ToString();
                        result.errMsg = "退款申请接口中，商户订单号、微信订单号至少填一个！";
                        return MILELOR.Utility.JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(param.refund_no))
                    {
                        result.sErrCode = ((int)ErrorCode.UNKNOWN).ToString();
                        result.errMsg = "退款申请接口中，缺少必填参数 商户退款单号！";
                        return MILELOR.Utility.JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(param.total_fee))
                    {
                        result.sErrCode = ((int)ErrorCode.UNKNOWN).ToString();
                        result.errMsg = "退款申请接口中，缺少必填参数 总金额！";
                        return MILELOR.Utility.JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(param.refund_fee))
                    {
                        result.sErrCode = ((int)ErrorCode.UNKNOWN).ToString();
                        result.errMsg = "退款申请接口中，缺少必填参数 退款金额！";
                        return MILELOR.Utility.JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(param.mch_id))
                    {
                        result.sErrCode = ((int)ErrorCode.UNKNOWN).ToString();
                        result.errMsg = "退款申请接口中，缺少必填参数 商户号！";
                        return MILELOR.Utility.JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(param.wx_key))
                    {
                        result.sErrCode = ((int)ErrorCode.UNKNOWN).ToString();
                        result.errMsg = "退款申请接口中，缺少必填参数 key！";
                        return MILELOR.Utility.JsonHelp.ToString(result);
                    }
                    // user_ip is not part of the refund request itself; ReportCostTime and Report
                    // need it for the speed report.
                    if (string.IsNullOrWhiteSpace(param.user_ip))
                    {
                        result.sErrCode = ((int)ErrorCode.UNKNOWN).ToString();
                        result.errMsg = "访问接口IP，缺少必填参数user_ip！";
                        return MILELOR.Utility.JsonHelp.ToString(result);
                    }
                    // WXRefund's own Result replaces the one built here, so its code, message and
                    // oResult reach the caller unchanged.
                    Result result2 = WXRefund(param);
                    MILELOR.Utility.Log.WriteDebug(typeof(BLAndroidPayAndRef), "退款流程完成, result : " + JsonHelp.ToString(result2));
                    return JsonHelp.ToString(result2);
                }
                result.sErrCode = ((int)ErrorCode.UNKNOWN).ToString();
                result.errMsg = "此支付类型不存在";
                return JsonHelp.ToString(result);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(SiteAuthBLL), ex);
                // The numeric code goes in sErrCode, the enum name in errMsg and the exception
                // text in sErrCodeMsg.
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.SYS_ERROR);
                result.errMsg = ErrorCode.SYS_ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
                return JsonHelp.ToString(result);
            }
        }


        #region 内部方法

        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="param">退款包含的参数信息</param>
        /// <returns>Result</returns>
        public static Result WXRefund(WXRefundParam param, int timeOut = 6)
        {

            // Builds, signs and posts the refund XML, then judges the reply. A missing return_code
            // or result_code, or either one equal to "FAIL", is a failure; any other value counts
            // as success.
            Result result = new Result() { bResult = false };
            ErrorCode errorCode;
            string url = "https://api.mch.weixin.qq.com/secapi/pay/refund";
            //数据转换
            WxPayData data = new WxPayData();
            // When both order numbers are given, transaction_id is used and out_trade_no is not
            // sent.
            if (!string.IsNullOrEmpty(param.transaction_id))//微信订单号退款
            {
                data.SetValue("transaction_id", param.transaction_id);
            }
            else//商户订单号退款
            {
                data.SetValue("out_trade_no", param.out_trade_no);
            }
            // Amounts must be whole integers: "100" becomes 100, while "1.00" throws
            // FormatException, which lands in AndroidPayAndRefund's catch.
            data.SetValue("total_fee", int.Parse(param.total_fee));//订单总金额
            data.SetValue("refund_fee", int.Parse(param.refund_fee));//退款金额
            data.SetValue("out_refund_no", param.refund_no);//商户退款单号
            // The merchant number doubles as the operator id.
            data.SetValue("op_user_id", param.mch_id);//操作员
            data.SetValue("appid", param.appid);//公众账号ID
            data.SetValue("mch_id", param.mch_id);//商户号
            if (!string.IsNullOrWhiteSpace(param.sub_mch_id))
            {
                data.SetValue("sub_mch_id", param.sub_mch_id);//子商户号
            }
            // A new Guid with its four dashes removed gives a 32-character hex nonce for each
            // request.
            data.SetValue("nonce_str", Guid.NewGuid().ToString().Replace("-", ""));//随机字符串

            // sign_type is added before MakeSign runs, and sign after every other field, so all
            // request fields are already in data when the signature is computed from wx_key.
            data.SetValue("sign_type", "HMAC-SHA256");//签名方式

            data.SetValue("sign", data.MakeSign(param.wx_key));//签名

            string xml = data.ToXml();

            var start = DateTime.Now;

            MILELOR.Utility.Log.WriteDebug(typeof(BLAndroidPayAndRef), "退款申请 : " + xml);

            // The flag true and the merchant number here differ from Report's post, which passes
            // false and an empty string.
            string response = HttpService.Post(xml, url, true, timeOut, param.mch_id);

            MILELOR.Utility.Log.WriteDebug(typeof(BLAndroidPayAndRef), "退款响应 : " + response);

            var end = DateTime.Now;
            // Elapsed time in whole milliseconds, truncated: a start at 10:00:00.000 and an end at
            // 10:00:01.250 give 1250. The debug log write after the post is included.
            int timeCost = (int)(end - start).TotalMilliseconds;

            //将xml格式的数据转化为对象以返回
            WxPayData result_data = new WxPayData();
            result_data.FromXml(response);

            // Reporting happens before the reply is judged, so failed refunds are reported too.
            ReportCostTime(url, timeCost, result_data, param);

            // A reply without return_code is a failure. A return_code of "FAIL" sends WeChat's
            // return_msg back as errMsg.
            if (result_data.IsSet("return_code"))
            {
                string return_code = UtilityHandler.ToStringEx(result_data.GetValue("return_code"));
                if (return_code == "FAIL")
                {
                    //微信返回状态码
                    errorCode = ErrorCode.WXREFUND_FAIL_CODE;
                    result.sErrCode = ((int)errorCode).ToString();
                    result.errMsg = UtilityHandler.ToStringEx(result_data.GetValue("return_msg"));
                    return result;
                }
            }
            else
            {
                errorCode = ErrorCode.WXREFUND_FAIL_CODE;
                result.sErrCode = ((int)errorCode).ToString();
                result.errMsg = "远程访问:微信退款 远程访问返回未获取到相关参数信息，访问失败";
                return result;
            }

            // Reached only when return_code was present and not "FAIL".
            if (result_data.IsSet("result_code"))
            {
                string result_code = UtilityHandler.ToStringEx(result_data.GetValue("result_code"));
                if (result_code == "FAIL")
                {
                    //返回码
                    errorCode = ErrorCode.WXREFUND_FAIL_CODE;
                    result.sErrCode = ((int)errorCode).ToString();
                    // Joins code and description: err_code "ABC" with err_code_des "text" gives
                    // "[ABC]text".
                    result.errMsg = "[" + UtilityHandler.ToStringEx(result_data.GetValue("err_code")) + "]" + UtilityHandler.ToStringEx(result_data.GetValue("err_code_des"));
                    return result;
                }
            }
            else
            {
                errorCode = ErrorCode.WXREFUND_FAIL_CODE;
                result.sErrCode = ((int)errorCode).ToString();
                result.errMsg = "远程访问:微信退款 远程访问返回未获取到相关参数信息，访问失败";
                return result;
            }

            // From here the call counts as accepted. Fields read without an IsSet check get
            // whatever ToStringEx makes of GetValue for an absent key. The IsSet-guarded fields
            // keep WXRefundInf's defaults when absent.
            WXRefundInf wXRefundInf = new WXRefundInf();
            if (result_data.IsSet("out_trade_no"))
            {
                data.SetValue("out_trade_no", result_data.GetValue("out_trade_no"));
            }

            wXRefundInf.appid = UtilityHandler.ToStringEx(result_data.GetValue("appid"));//公众账号ID
            wXRefundInf.mch_id = UtilityHandler.ToStringEx(result_data.GetValue("mch_id"));//商户号
            wXRefundInf.nonce_str = UtilityHandler.ToStringEx(result_data.GetValue("nonce_str"));//随机字符串
            wXRefundInf.sign = UtilityHandler.ToStringEx(result_data.GetValue("sign"));//签名
            wXRefundInf.transaction_id = UtilityHandler.ToStringEx(result_data.GetValue("transaction_id"));//微信交易单号
            wXRefundInf.out_refund_no = UtilityHandler.ToStringEx(result_data.GetValue("out_refund_no"));//商户退款单号
            wXRefundInf.refund_id = UtilityHandler.ToStringEx(result_data.GetValue("refund_id"));//微信退款单号
            wXRefundInf.refund_fee = UtilityHandler.ToStringEx(result_data.GetValue("refund_fee"));//退款金额
            wXRefundInf.settlement_refund_fee = UtilityHandler.ToStringEx(result_data.GetValue("settlement_refund_fee"));//应结退款金额
            wXRefundInf.refund_fee = UtilityHandler.ToStringEx(result_data.GetValue("refund_fee"));//退款总金额
            wXRefundInf.total_fee = UtilityHandler.ToStringEx(result_data.GetValue("total_fee"));//订单金额


            if (result_data.IsSet("settlement_refund_fee"))
            {
                wXRefundInf.settlement_refund_fee = UtilityHandler.ToStringEx(result_data.GetValue("settlement_refund_fee"));//应结退款金额
            }
            if (result_data.IsSet("settlement_total_fee"))
            {
                wXRefundInf.settlement_total_fee = UtilityHandler.ToStringEx(result_data.GetValue("settlement_total_fee"));//应结订单金额
            }
            if (result_data.IsSet("fee_type"))
            {
                wXRefundInf.fee_type = UtilityHandler.ToStringEx(result_data.GetValue("fee_type"));//货币种类
            }
            wXRefundInf.cash_fee = UtilityHandler.ToStringEx(result_data.GetValue("cash_fee"));//现金金额
            if (result_data.IsSet("cash_fee_type"))
            {
                wXRefundInf.cash_fee_type = UtilityHandler.ToStringEx(result_data.GetValue("cash_fee_type"));//货币种类
            }
            if (result_data.IsSet("cash_refund_fee"))
            {
                wXRefundInf.cash_refund_fee = UtilityHandler.ToStringEx(result_data.GetValue("cash_refund_fee"));//现金支付金额
            }
            if (result_data.IsSet("coupon_type_0"))
            {
                wXRefundInf.coupon_type_0 = UtilityHandler.ToStringEx(result_data.GetValue("coupon_type_0"));//代金券
            }
            if (result_data.IsSet("coupon_refund_fee"))
            {
                wXRefundInf.coupon_refund_fee = UtilityHandler.ToStringEx(result_data.GetValue("coupon_refund_fee"));//代金券金额(单位为分)
            }
            if (result_data.IsSet("coupon_refund_fee_0"))
            {
                wXRefundInf.coupon_refund_fee_0 = UtilityHandler.ToStringEx(result_data.GetValue("coupon_refund_fee_0"));//单个代金券支付金额
            }
            if (result_data.IsSet("coupon_refund_count"))
            {
                wXRefundInf.coupon_refund_count = UtilityHandler.ToStringEx(result_data.GetValue("coupon_refund_count"));//退款代金券使用数量
            }
            if (result_data.IsSet("coupon_refund_id_0"))
            {
                wXRefundInf.coupon_refund_id_0 = UtilityHandler.ToStringEx(result_data.GetValue("coupon_refund_id_0"));//退款代金券ID
            }

            // The refund details are stored as JSON text inside oResult, which is then serialized
            // again with the whole Result.
            result.oResult = MILELOR.Utility.JsonHelp.ToString(wXRefundInf);
            errorCode = ErrorCode.OK;
            result.sErrCode = ((int)errorCode).ToString();
            result.bResult = true;
            // bResult true means WeChat accepted the refund request, not that the refund finished.
            // The message tells the caller to query for the final state.
            result.errMsg = "申请退款业务受理情成功，请调用查询获取结果";
            return result;
        }


        /// <summary>
        /// 上报数据， 上报的时候将屏蔽所有异常流程
        /// </summary>
        /// <param name="interface_url">上报对应的接口的完整URL，类似：https://api.mch.weixin.qq.com/pay/unifiedorder </param>
        /// <param name="timeCost">接口耗时</param>
        /// <param name="inputObj">接口返回数据</param>
        /// <param name="param">退款包含的参数信息</param>
        private static void ReportCostTime(string interface_url, int timeCost, WxPayData inputObj, WXRefundParam param)
        {
            //如果不需要上报数据
            if (WxPayConfig.GetConfig().GetReportLevel() == 0)
            {
                // Report level 0 turns reporting off entirely. The level is read from
                // WxPayConfig.GetConfig() on every call.
                return;
            }

            //如果仅失败上报
            if ((WxPayConfig.GetConfig().GetReportLevel() == 1) && inputObj.IsSet("return_code")
                && inputObj.GetValue("return_code").ToString() == "SUCCESS"
                && inputObj.IsSet("result_code") && inputObj.GetValue("result_code").ToString() == "SUCCESS")
            {
                // At level 1 only fully successful calls are skipped, so a reply with return_code
                // "SUCCESS" and result_code "FAIL" is still reported. Any level other than 0 or 1
                // reports every call.
                return;
            }

            //上报逻辑
            WxPayData data = new WxPayData();
            data.SetValue("interface_url", interface_url);
            // Report checks for this exact key, trailing underscore included, so the two names
            // must change together.
            data.SetValue("execute_time_", timeCost);
            // user_ip comes from the request, not from the reply.
            data.SetValue("user_ip", param.user_ip);
            //返回状态码
            if (inputObj.IsSet("return_code"))
            {
                data.SetValue("return_code", inputObj.GetValue("return_code"));
            }
            //返回信息
            if (inputObj.IsSet("return_msg"))
            {
                data.SetValue("return_msg", inputObj.GetValue("return_msg"));
            }
            //业务结果
            if (inputObj.IsSet("result_code"))
            {
                data.SetValue("result_code", inputObj.GetValue("result_code"));
            }
            //错误代码
            if (inputObj.IsSet("err_code"))
            {
                data.SetValue("err_code", inputObj.GetValue("err_code"));
            }
            //错误代码描述
            if (inputObj.IsSet("err_code_des"))
            {
                data.SetValue("err_code_des", inputObj.GetValue("err_code_des"));
            }
            //商户订单号
            if (inputObj.IsSet("out_trade_no"))
            {
                data.SetValue("out_trade_no", inputObj.GetValue("out_trade_no"));
            }
            //设备号
            if (inputObj.IsSet("device_info"))
            {
                data.SetValue("device_info", inputObj.GetValue("device_info"));
            }

            // Report throws when return_code or result_code is absent, as with an empty reply.
            // This catch logs that and any network error, so the refund result is never affected.
            try
            {
                Report(data, param);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLAndroidPayAndRef), ex);
                MILELOR.Utility.Log.WriteLog(typeof(BLAndroidPayAndRef), "报告请求 : " + ex.Message);
            }
        }

        /// <summary>
        /// 测速上报
        /// </summary>
        /// <param name="inputObj">提交给测速上报接口的参数</param>
        /// <param name="timeOut">测速上报接口超时时间</param>
        /// <returns>测速上报接口返回的XML数据包，返回空则表示出错</returns>
        public static WxPayData Report(WxPayData inputObj, WXRefundParam param, int timeOut = 1)
        {
            // Fails with a plain Exception before anything is sent if a required field is missing.
            // Otherwise it adds caller identity, time, nonce and signature, posts the XML and
            // parses the reply.
            string url = "https://api.mch.weixin.qq.com/payitil/report";
            //检测必填参数
            if (!inputObj.IsSet("interface_url"))
            {
                throw new Exception("接口URL，缺少必填参数interface_url！");
            }
            if (!inputObj.IsSet("return_code"))
            {
                throw new Exception("返回状态码，缺少必填参数return_code！");
            }
            if (!inputObj.IsSet("result_code"))
            {
                throw new Exception("业务结果，缺少必填参数result_code！");
            }
            if (!inputObj.IsSet("user_ip"))
            {
                throw new Exception("访问接口IP，缺少必填参数user_ip！");
            }
            if (!inputObj.IsSet("execute_time_"))
            {
                throw new Exception("接口耗时，缺少必填参数execute_time_！");
            }

            // These calls overwrite any entries of the same name already in inputObj, user_ip
            // included.
            inputObj.SetValue("appid", param.appid);//公众账号ID
            inputObj.SetValue("mch_id", param.mch_id);//商户号
            inputObj.SetValue("user_ip", param.user_ip);//终端ip
            // Local time as 14 digits, from year down to second.
            inputObj.SetValue("time", DateTime.Now.ToString("yyyyMMddHHmmss"));//商户上报时间
            // Uses the numeric nonce from GenerateNonceStr, unlike the Guid-based nonce used for
            // refunds.
            inputObj.SetValue("nonce_str", GenerateNonceStr());//随机字符串
            inputObj.SetValue("sign_type", "HMAC-SHA256");//签名方式
            // Signed last, after every other field is in inputObj, with the same key used for the
            // refund.
            inputObj.SetValue("sign", inputObj.MakeSign(param.wx_key));//签名
            string xml = inputObj.ToXml();

            MILELOR.Utility.Log.WriteDebug(typeof(BLAndroidPayAndRef), "报告请求 : " + xml);

            // Uses Report's own timeout, which defaults to 1 against WXRefund's default of 6.
            string response = HttpService.Post(xml, url, false, timeOut, "");

            MILELOR.Utility.Log.WriteDebug(typeof(BLAndroidPayAndRef), "报告响应 : " + response);

            WxPayData result = new WxPayData();
            // The parsed reply is returned, but ReportCostTime does not look at it.
            result.FromXml(response);
            return result;
        }

        /**
        * 生成时间戳，标准北京时间，时区为东八区，自1970年1月1日 0点0分0秒以来的秒数
        * @return 时间戳
        */
        public static string GenerateTimeStamp()
        {
            // Seconds since the Unix epoch, taken from the UTC clock, so the server's time zone
            // does not change the result.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Convert.ToInt64 rounds instead of truncating: 90.6 seconds gives "91", and an exact
            // .5 rounds to the even neighbour.
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        /**
        * 生成随机串，随机串为数字
        * @return 随机串
        */
        public static string GenerateNonceStr()
        {

            // The nonce is the decimal text of GetRandomUInt's value, so its length varies with
            // the number drawn.
            RandomGenerator randomGenerator = new RandomGenerator();
            return randomGenerator.GetRandomUInt().ToString();
        }
        #endregion
    }
}
