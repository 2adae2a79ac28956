using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using MILELOR.Utility;


namespace MILELOR.Cloud.POS.Pay.TxPay
{
    /// <summary>
    /// Tencent cloud pay (WeChat/Alipay pay codes) through the payment SDK that BwTxPay binds; the
    /// Cloud counterpart of 060's MILELOR.Food.POS.Pay.CloudPayBLL, on the Cloud CloudPayParam and
    /// CloudPayResult. _isInit is static and unsynchronised, so concurrent tills in one process
    /// share a single SDK session.
    /// </summary>
    public static class CloudPayBLL
    {
        static bool _isInit=false;
        static  int payType = 1;
        /// <summary>
        /// 初始化(对应设置同一个product_id)
        /// 1)第一次调用cloud_pay_init，接口返回-5 商户未绑定或已初始化 则必须先调用cloud_pay_set_shop_info
        /// 2)再次调用cloud_pay_init，成功
        /// </summary>
        public static CloudPayResult InitCloudPay(CloudPayParam param)
        {
            // Order matters. init first, then check that the shop, device and cashier are
            // registered, then init again. Only a result that passes all three steps sets _isInit.
            CloudPayResult re = new CloudPayResult();

            //1、初始化
            re = Initialization(param);
            //2、初始化成功查询注册的门店信息
            if (re.bResult)
            {
                re = CheckShopInfo(param);
                if (re.bResult)
                    re = Initialization(param);
            }  
            // Any failed step leaves _isInit false, so the next sale or refund repeats the whole
            // sequence.
            _isInit = re.bResult;
           
            return re;
        }


        /// <summary>
        /// 初始化云平台
        /// </summary>
        /// <param name="param">初始化参数</param>
        /// <returns></returns>
        private static CloudPayResult Initialization(CloudPayParam param)
        {
            CloudPayResult result = new CloudPayResult();
            try
            {
                // Fixed SDK settings. If the SDK's internal query hits an internal error, it
                // retries up to 40 times 1 s apart, so one micro pay can block for roughly 40 s or
                // more.
                JObject jsonObj = new JObject (
                    new JProperty("common_conf", new JObject(
                     new JProperty("print_log_to_local", 1),                       //sdk日志打印到本地
                     new JProperty("micro_pay_query_order_count", 40),           //微信刷卡支付,如果查询返回SDK内部错误,尝试SDK内部查询API次数
                     new JProperty("micro_pay_query_order_interval", 1),        //微信刷卡支付,如果查询返回SDK内部错误,尝试SDK内部查询API间隔(单位秒
                     new JProperty("sub_terminal_type", 2500)                   //sub_terminal_type表示终端设备硬件型号
                     )),
                    new JProperty("trade_conf", new JObject(
                     new JProperty("out_mch_id", param.out_mch_id),               //out_mch_id是商户平台帐号，非常重要
                     new JProperty("out_sub_mch_id", param.out_sub_mch_id),        //out_sub_mch_id是商户自己生成的商户子帐号(暂时为空)
                     new JProperty("out_trad_no_key", param.out_trad_no_key),      //out_trad_no_key商户自己生成的订单号的前缀(0ABC)
                     new JProperty("out_shop_id",param.out_shop_id),        //商户自己生成的门店号
                     new JProperty("shop_name", param.shop_name),           //商户门店名称
                     new JProperty("device_id", param.device_id),            //商户自己生成的设备机号：1000001
                     new JProperty("staff_id", param.staff_id),              //商户自己生成的员工编号：1000001
                     new JProperty("authen_type",1),                 //authen_type商户注册类型,0未知1微信AppID或支付宝AppID;应该是authen_type-注册类型,为0未知，为1微信appid（移动应用/公众号)或支付宝AppID
                     new JProperty("authen_key", param.authen_key),          //authen_key注册key,可以是微信appid（移动应用/公众号)或支付宝AppID
                     new JProperty("sign_type", 1),                //sign_type加密类型，0 未知1 md5
                     new JProperty("private_key", param.private_key)        //私钥
                     ))
                    );
                string conf = jsonObj.ToString();

                // The UTF-8 round trip leaves the string unchanged. The native call still receives
                // ANSI-marshalled text.
                byte[] bytes = Encoding.UTF8.GetBytes(conf);
                string conf1 = Encoding.UTF8.GetString(bytes);

                int retNum = BwTxPay.cloud_pay_init(conf1);
                if (retNum != 0)
                {
                    result.bResult = false;
                    string s1 = BwTxPay.cloud_pay_get_errmsg();
                    byte[] bytes1 = Encoding.Default.GetBytes(s1);
                    string str1 = Encoding.GetEncoding("utf-8").GetString(bytes1);

                    result.msg = str1;
                }
                else
                {
                    result.bResult = true;
                }
                if (!result.bResult)
                {
                    Log.WriteLog(typeof(CloudPayBLL), "初始化失败！" + result.msg);
                }
                // The log copy has the private key masked. jsonObj itself, which is sent to the
                // SDK, keeps the real key.
                JObject logObj = (JObject)jsonObj.DeepClone();
                logObj["trade_conf"]["private_key"] = "***";
                PayLog.Error("腾讯云支付-初始化参数(Initialization)", logObj.ToString());
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.msg = ex.Message;
            }
          
            return result;        
        }

        /// <summary>
        /// 销售支付
        /// </summary>
        /// <returns></returns>
        public static CloudPayResult SaleCloudPay(CloudPayParam param)
        {
            CloudPayResult re = new CloudPayResult();
            try
            {
                //1 未初始化,先初始化
                if (!_isInit)
                {
                    // A lazy init on the first sale also validates the shop registration. If it
                    // fails, no payment is attempted.
                    re = InitCloudPay(param);
                    if (!re.bResult)
                        return re;
                }

                //out_trade_no
                string out_trad_no = param.out_trad_no_key + param.orderNo + param.randNum;

                string fee_type = "CNY";//CNY: 人民币..
                string attach = "示例商户有限公司";
                string body = "示例商户";
                if (!string.IsNullOrWhiteSpace(param.shop_itemname))
                   body= param.shop_itemname;
                 #region 组装json
                 JObject json = new JObject(     
                           new JProperty("out_trade_no", out_trad_no),            //out_trade_no 商户自己生成的订单号，必须含有前缀，目前订单前缀是0ABC
	                       new JProperty("author_code", param.author_code),             //author_code微信或支付宝被扫类交易码
		                   new JProperty("total_fee", param.amount),                 //total_fee 订单交易总金额，单位为分(微信)/元(支付宝)，100  1.00元
		                   new JProperty("fee_type", fee_type),                //fee_type  货币类型ISO 4217标准，人民币CNY
		                   new JProperty("attach", attach),                 //attach 附加数据，在微信查询或支付通知中原样返回
		                   new JProperty("body", body),
		                   new JProperty("detail", new JObject(                        //detail 商品描述，商品详细列表
			                   new JProperty("goods_detail", new JArray(           //goods_detail 商品详细列表
				                   from p in param.detail                          //goods_id 商品ID
				                   select new JObject(
						                   new JProperty("goods_id", p.goods_id),           //goods_name商品名称
						                   new JProperty("goods_name", p.goods_name),       //quantity 商品数量
                                           new JProperty("quantity", p.quantity),          //price 商品单价，单位为分，100  1.00元               
						                   new JProperty("price", p.price)
					                   )
				                   )
			                   )
		                   )
	                )
             );
            #endregion
                string sData = json.ToString().Replace("?", "\\u003f");    
                byte[] bytes = Encoding.UTF8.GetBytes(sData);
                // The UTF-8 bytes are reinterpreted as GB2312 and "?" becomes a double quote. A
                // question mark in item names or other text was escaped above, so it stays one.
                string sData1 = Encoding.GetEncoding("gb2312").GetString(bytes);
                sData1 = sData1.Replace("?", "\"");
                // 80 KB buffer for the pay response. Capacity and length must match.
                StringBuilder outdata = new StringBuilder(1024 * 80);  //初始化80K的大缓存，用于存储函数运算结果，运算成功后返回outdata中存储返回值(json字符串变长大buffer)
                int length = 1024 * 80;
                int retNum = BwTxPay.cloud_pay_micro_pay(sData1, outdata, length);
                if (retNum != 0)
                {
                    string s1 = BwTxPay.cloud_pay_get_errmsg();
                    byte[] bytes1 = Encoding.Default.GetBytes(s1);
                    re.bResult = false;
                    re.msg = Encoding.GetEncoding("utf-8").GetString(bytes1);
                }
                else
                {
                    re.bResult = true;
                    JObject jsonObj = JObject.Parse(outdata.ToString());
                    re.payType =Utils.ToIntEx(jsonObj["pay_platform"].ToString());
                }
                // payType is 0 or the default after a failure, and it is copied into the static
                // field, which overwrites the last successful platform.
                payType = re.payType;
                re.payType = payType;

                re.trandNo = out_trad_no;
            }
            catch (Exception ex)
            {
                re.bResult = false;
                re.msg = ex.Message;
            }
            return re;
        }

        /// <summary>
        /// Unlike BwTxPay.CloudPayQueryOrder, an unknown result (-2) is returned to the caller
        /// without retrying. There is no try/catch, so SDK exceptions propagate.
        /// </summary>
        public static CloudPayResult QueryOrder(CloudPayParam param)
        {
            CloudPayResult result = new CloudPayResult();
            string out_trade_no = param.orderNo;
            JObject json = new JObject(
                           new JProperty("pay_platform", param.platform),      // pay_platform 1-微信 2-支付宝
                           new JProperty("trade_type", 1),          // trade_type 1-订单交易 2-退款交易(必须大于0)
                           new JProperty("out_trade_no", out_trade_no)   // out_trade_no 商户自己生成的订单号，必须含有前缀(商户后台初始化设置的前缀)
                    );
            string content = json.ToString();
            // 1 KB buffer. Capacity and length must match.
            int length = 1024;
            StringBuilder order = new StringBuilder(length);   // 申请buffer内存
            int retNum= BwTxPay.cloud_pay_query_order(content, order, length);
            result.retNum = retNum;

            string str1 = string.Empty;
            if (retNum != 0)
            {
                string s1 = BwTxPay.cloud_pay_get_errmsg();
                byte[] bytes1 = Encoding.Default.GetBytes(s1);
                str1 = Encoding.GetEncoding("utf-8").GetString(bytes1);
            }
            if (retNum == 0)
            { // 支付成功    
                result.bResult = true;
                return result;
            }
            else if (retNum == -1)
            {  // 支付失败
                result.msg = "支付失败. " + str1;
            }
            else if (retNum == -2)
            {  // 支付结果未知
                result.msg = "支付结果未知, 请确认. " + str1;
            }
            else if (retNum == -3)
            {  // SDK内部错误
                result.msg = "SDK内部错误，请继续查单或撤单. " + str1;
            }
            else if (retNum == -4)
            {  // 退款或撤单
                result.msg = "已退款或撤单或关单." + str1;
            }
            else if (retNum == -6)
            {  // 重入错误
                result.msg = "重入错误. " + str1;
            }
            else
            {
                result.msg = "未知错误";
            }
            return result;    
        }


        /// <summary>
        /// 申请退款(0:退款成功，1款失败，2:退款结果未知，3:SDK内部错误)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static CloudPayResult ApplyRefund(CloudPayParam param)
        {
            CloudPayResult re = new CloudPayResult();
            try
            {
                //1、退款之前检查初始化（退款时，机构号已经注销，没有参数，需要重新初始化）
                if (!_isInit)
                {
                    re = InitCloudPay(param);
                    if (!re.bResult)
                        return re;
                }
                string out_trade_no = param.orderNo;
                //退款Json
                JObject json = new JObject(
                               new JProperty("pay_platform", param.platform),      // pay_platform 1-微信 2-支付宝
                               new JProperty("out_trade_no", out_trade_no),   // out_trade_no 商户自己生成的订单号，必须含有前缀(商户后台初始化设置的前缀)
                               new JProperty("out_refund_no", out_trade_no),   // out_refund_no 商户自己生成的退款单号
                               new JProperty("total_fee", param.amount),            // total_fee 订单交易总金额，单位为分(微信)/元(支付宝)，100  1.00元
                               new JProperty("refund_fee", param.amount),            // refund_fee 申请退款金额，单位为分(微信)/元(支付宝)，100  1.00元
                               new JProperty("refund_fee_type", "CNY"),   // refund_fee_type 货币类型ISO 4217标准，人民币
                               new JProperty("refund_reason", "收银台退款")  // refund_reason 退款原因
                        );
                string content = json.ToString();
                re = BwTxPay.CloudPayRefund(content);
            }
            catch (Exception ex)
            {
                re.bResult = false;
                re.msg = ex.Message;
            }
            return re;
        }

        /// <summary>
        /// 查询门店信息
        /// </summary>
        /// <returns></returns>
        private static CloudPayResult CheckShopInfo(CloudPayParam param)
        {
            CloudPayResult result = new CloudPayResult();
            result.bResult = true;
            try
            {
                Log.WriteDebug(typeof(CloudPayBLL), "校验门店信息开始");
                // Without a bound out_shop_id the SDK is not queried at all.
                if (string.IsNullOrEmpty(param.out_shop_id))
                {
                    result.msg = "机构未绑定，请在机构参数设置-腾讯云支付中绑定门店！";
                    result.bResult = false;
                    return result;
                }
                JObject json = new JObject(
                    new JProperty("page_num", 1),
                    new JProperty("page_size", 10),
                    new JProperty("out_shop_id", param.out_shop_id)
                    );
                string content = json.ToString();
                // 120 KB buffer. Capacity and length must match. Only the first 10 entries of page
                // 1 are requested.
                StringBuilder buf = new StringBuilder(120000);  //120K
                int length = 120000;

                int retNum= BwTxPay.cloud_pay_query_shop_info(content, buf, length);
                if (retNum != 0)
                {
                    result.msg = "查询门店信息失败！";
                    // The SDK error text is used only for -3. Other codes give a generic message.
                    if (retNum == -3)
                    {
                        string s1 = BwTxPay.cloud_pay_get_errmsg();
                        byte[] bytes1 = Encoding.Default.GetBytes(s1);
                        result.msg = Encoding.GetEncoding("utf-8").GetString(bytes1);

                    }
                    result.bResult = false;
                    return result;
                }
                else
                {
                   byte[] bytes1 = Encoding.Default.GetBytes(buf.ToString());
                   string s1 = Encoding.GetEncoding("utf-8").GetString(bytes1);

                  string buf1 = s1.Replace("?", "\"");
                  Log.WriteDebug(typeof(CloudPayBLL), "门店查询返回的信息" + buf1);
                  JObject jsonObj = JObject.Parse(buf1);
                  // Only the first returned shop is checked. Device and cashier ids must match
                  // exactly, including case.
                  string device_infos = Utils.ToStringEx(jsonObj["shop_infos"][0]["device_infos"]);
                  List<device_infos> device_infosList = JsonHelp.ToObject<List<device_infos>>(device_infos);
                  string staff_infos = Utils.ToStringEx(jsonObj["shop_infos"][0]["staff_infos"]);
                  List<staff_infos> staff_infosList = JsonHelp.ToObject<List<staff_infos>>(staff_infos);

                  var device = device_infosList.Where(t => t.device_id == param.device_id).FirstOrDefault();
                   
                    // An empty device_id on a match counts as not registered.
                    if (device == null || string.IsNullOrEmpty(device.device_id))
                    {
                        result.msg = "设备ID[" + param.device_id+"]不存在，请在腾讯云支付商户管理后台对该店添加此设备号！";
                        result.bResult = false;
                        return result;
 
                    }
                 var staff=staff_infosList.Where(t=>t.staff_id==param.staff_id).FirstOrDefault();
                    if (staff == null || string.IsNullOrEmpty(staff.staff_id))
                    {
                        result.msg = "收银员[" + param.staff_id + "]不存在，请在腾讯云支付商户管理后台对该店添加此设备号！";
                        result.bResult = false;
                        return result;
                    }
                    Log.WriteDebug(typeof(CloudPayBLL), "校验门店信息结束");
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.msg = ex.Message;
                Log.WriteLog(typeof(CloudPayBLL), "腾讯云支付-门店校验(CheckShopInfo):" + ex.Message);

            }

            return result;    
        }
    }
}
