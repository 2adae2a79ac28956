/*
 * Wraps a remote member and 潮豆 points HTTP API for the till. Each endpoint method builds a JSON
 * body, signs it, sends it through PosProxy and deserializes the reply into a typed response.
 * Every call creates a VerifyDTO with the app id, the secret, a millisecond timestamp and a new
 * GUID. It passes that VerifyDTO and the exact body string to GetSign and stores the result in
 * Sign before sending, because the header is serialized from the VerifyDTO only at send time.
 * Member, order and payment-code calls go under URL and refund or return calls under Re_URL. In
 * each endpoint method an empty reply or any exception becomes a response with success false and a
 * message.
 */
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;


namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// The methods only read the fields below and build a fresh VerifyDTO per call, so nothing
    /// carries over from one request to the next.
    /// </summary>
    public class BizDalneNiaApi
    {
        /// <summary>
        /// Prefix for the member, points, order and payment-code endpoints. Each method appends its
        /// endpoint name, so GetRate posts to URL + "rate".
        /// </summary>
        private string URL = @"https://api.loyalty-partner.example/V2/ma/chiobeansOrder/";
        /// <summary>
        /// Used only by RefundFee, ReturnOrder, RefundFeeItem and ReturnOrderItem.
        /// </summary>
        private string Re_URL = @"https://api.loyalty-partner.example/V2/ma/reOrder/";
        /// <summary>
        /// The id and the secret both go into every VerifyDTO, and the secret is also one of the
        /// five parameters hashed by GetSign.
        /// </summary>
        private string APP_ID =  "YOUR_APP_ID";
        private string APP_SECRET = "YOUR_APP_SECRET";
        /// <summary>
        /// Evaluated once per instance at construction from the current SysPara.BranchNo, so a
        /// later change to BranchNo is not seen by an existing instance. Substring(0, 4) throws if
        /// BranchNo is null or shorter than four characters, and in that case constructing the
        /// class fails before any method runs.
        /// </summary>
        private string Shop_ID =  SysPara.BranchNo.Substring(0, 4);
        /// <summary>
        /// Looks a member up by mobile number with a GET request. There is no body, so the sign
        /// covers only the header fields plus an empty body.
        /// </summary>
        public GetVipMemoResponse GetVipMemo(string userMobile)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;
                // A new timestamp and GUID on each call mean that two identical requests still
                // carry different signs.
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                // Passing null makes GetSign hash an empty string as the body, which matches a GET
                // request that sends no body.
                sign = GetSign(null, verifyDTO);
                verifyDTO.Sign = sign;
                // The mobile number is percent-encoded before being appended to the query.
                url = URL + "getMember?userMobile=" + Uri.EscapeDataString(userMobile ?? string.Empty);
                Log.WriteDebug($"获取会员信息请求信息：{url}");
                result = SendHttpGet(url, verifyDTO);
                Log.WriteDebug($"获取会员信息返回值：{result}");
                // PosProxy's reply is treated as a network failure when it is null, empty or only
                // whitespace, so the caller gets a response object instead of null.
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new GetVipMemoResponse { success = false, msg = "网络异常" };
                }
                // A reply that is not valid JSON for this type throws here and ends up in the
                // catch below.
                return JsonHelp.ToObject<GetVipMemoResponse>(result);
            }
            catch (Exception e)
            {
                // Any exception, including one from signing, sending or parsing, is logged and
                // turned into a failed response carrying the exception message, so the caller
                // always gets an object back.
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new GetVipMemoResponse { success = false, msg = e.Message };
            }
        }

        public DalneNiaApiResponse SendRegisterCodeSms(string userMobile)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;
                // The JSON is built by hand, and this exact string is both hashed and posted. A
                // null userMobile yields an empty value between the quotes.
                var body = "{\"userMobile\":\"" + userMobile + "\"}";
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = URL + "sendRegisterCodeSms";
                Log.WriteDebug($"发送短信验证码请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"发送短信验证码返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new DalneNiaApiResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<DalneNiaApiResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new DalneNiaApiResponse { success = false, msg = e.Message };
            }
        }

        /// <summary>
        /// Posts the registration data after stamping it with the shop id. The passed object is
        /// modified in place, so the caller sees shopId changed afterwards.
        /// </summary>
        public DalneNiaApiResponse Register(RegisterVipRequest registerVipRequest)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;

                // shopId must be set before serialization. Otherwise the body and its sign would
                // carry the caller's value instead of the branch prefix.
                registerVipRequest.shopId = Shop_ID;

                // The signature covers this serialized string, so the body must not be rebuilt or
                // reformatted between GetSign and SendHttpPost.
                string body = JsonHelp.ToString<RegisterVipRequest>(registerVipRequest);
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = URL + "register";
                Log.WriteDebug($"注册会员请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"注册会员返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new DalneNiaApiResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<DalneNiaApiResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new DalneNiaApiResponse { success = false, msg = e.Message };
            }
        }

        /// <summary>
        /// Asks for the 潮豆 exchange rate of this shop. The body holds only the four-character shop
        /// id.
        /// </summary>
        public GetRateResponse GetRate()
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;
                var body = "{\"shopId\":\"" + Shop_ID + "\"}";
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = URL + "rate";
                Log.WriteDebug($"查询潮豆兑换率接口请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"查询潮豆兑换率接口返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new GetRateResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<GetRateResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new GetRateResponse { success = false, msg = e.Message };
            }
        }

        /// <summary>
        /// Freezes points for the request after overwriting its shopId. The signing and failure
        /// handling follow the same pattern as Register.
        /// </summary>
        public DalneNiaApiResponse ChioFreeze(ChioFreezeRequest chioFreezeRequest)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;

                chioFreezeRequest.shopId = Shop_ID;

                string body = JsonHelp.ToString<ChioFreezeRequest>(chioFreezeRequest);
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = URL + "chioFreeze";
                Log.WriteDebug($"潮豆冻结接口请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"潮豆冻结接口返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new DalneNiaApiResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<DalneNiaApiResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new DalneNiaApiResponse { success = false, msg = e.Message };
            }
        }
        /// <summary>
        /// Sends the payment verification SMS for a user id. The body is built by hand, like in
        /// SendRegisterCodeSms, and null becomes an empty value.
        /// </summary>
        public DalneNiaApiResponse SendPayCodeSms(string userId)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;
                var body = "{\"userId\":\"" + userId + "\"}";
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = URL + "sendPayCodeSms";
                Log.WriteDebug($"发送验证码接口请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"发送验证码接口返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new DalneNiaApiResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<DalneNiaApiResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new DalneNiaApiResponse { success = false, msg = e.Message };
            }
        }
        /// <summary>
        /// Unlike most endpoint methods here, this one does not touch shopId, so the request is
        /// signed and posted exactly as the caller filled it.
        /// </summary>
        public DalneNiaApiResponse CheckPayCode(CheckPayCodeRequest checkPayCodeRequest)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;

                string body = JsonHelp.ToString<CheckPayCodeRequest>(checkPayCodeRequest);
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = URL + "checkPayCode";
                Log.WriteDebug($"校验验证码接口请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"校验验证码接口返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new DalneNiaApiResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<DalneNiaApiResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new DalneNiaApiResponse { success = false, msg = e.Message };
            }
        }
        /// <summary>
        /// Releases frozen points, which 潮豆解冻 in the log refers to. shopId is overwritten before
        /// signing, as in ChioFreeze.
        /// </summary>
        public DalneNiaApiResponse Revoke(RevokeRequest revokeRequest)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;

                revokeRequest.shopId = Shop_ID;

                string body = JsonHelp.ToString<RevokeRequest>(revokeRequest);
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = URL + "revoke";
                Log.WriteDebug($"潮豆解冻接口请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"潮豆解冻接口返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new DalneNiaApiResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<DalneNiaApiResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new DalneNiaApiResponse { success = false, msg = e.Message };
            }
        }
        /// <summary>
        /// Sends order data for synchronization. The request's shopId is replaced by the branch
        /// prefix before it is serialized and signed.
        /// </summary>
        public SendOrderInfoResponse OrderInfo(SendOrderInfoRequest sendOrderInfoRequest)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;

                sendOrderInfoRequest.shopId = Shop_ID;

                string body = JsonHelp.ToString<SendOrderInfoRequest>(sendOrderInfoRequest);
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = URL + "orderInfo";
                Log.WriteDebug($"订单同步接口请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"订单同步接口返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new SendOrderInfoResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<SendOrderInfoResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new SendOrderInfoResponse { success = false, msg = e.Message };
            }
        }

        /// <summary>
        /// Asks the refund service to compute fees for a returned order. This is the first of the
        /// four methods that post under Re_URL instead of URL.
        /// </summary>
        public RefundFeeResponse RefundFee(RefundFeeRequest refundFeeRequest)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;

                refundFeeRequest.shopId = Shop_ID;

                string body = JsonHelp.ToString<RefundFeeRequest>(refundFeeRequest);
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = Re_URL + "refundFee";
                Log.WriteDebug($"退货订单费用计算接口请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"退货订单费用计算接口返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new RefundFeeResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<RefundFeeResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new RefundFeeResponse { success = false, msg = e.Message };
            }
        }
        /// <summary>
        /// 全部退货
        /// </summary>
        /// <param name="refundFeeRequest"></param>
        /// <returns></returns>
        public ReturnOrderResponse ReturnOrder(ReturnOrderRequest refundFeeRequest)
        {
            // Same flow as RefundFee, but it posts to returnOrder and parses a
            // ReturnOrderResponse.
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;

                refundFeeRequest.shopId = Shop_ID;

                string body = JsonHelp.ToString<ReturnOrderRequest>(refundFeeRequest);
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = Re_URL + "returnOrder";
                Log.WriteDebug($"同步退货订单信息接口请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"同步退货订单信息接口返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new ReturnOrderResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<ReturnOrderResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new ReturnOrderResponse { success = false, msg = e.Message };
            }
        }

        /// <summary>
        /// 部分退货
        /// </summary>
        /// <param name="refundFeeItemRequest"></param>
        /// <returns></returns>
        public RefundFeeItemResponse RefundFeeItem(RefundFeeItemRequest refundFeeItemRequest)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;

                ((RefundFeeRequest)refundFeeItemRequest).shopId = Shop_ID;

                // shopId was set just above through the RefundFeeRequest type. Serializing the
                // object as RefundFeeItemRequest afterwards puts that value into both the body and
                // the sign.
                string body = JsonHelp.ToString<RefundFeeItemRequest>(refundFeeItemRequest);
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = Re_URL + "refundFeeItem";
                Log.WriteDebug($"退货订单费用计算接口（部分退款）请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"退货订单费用计算接口（部分退款）返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new RefundFeeItemResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<RefundFeeItemResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new RefundFeeItemResponse { success = false, msg = e.Message };
            }
        }

        /// <summary>
        /// 部分退货
        /// </summary>
        /// <param name="returnOrderItemRequest"></param>
        /// <returns></returns>
        public ReturnOrderItemResponse ReturnOrderItem(ReturnOrderItemRequest returnOrderItemRequest)
        {
            try
            {
                var url = "";
                var result = "";
                String sign = string.Empty;

                ((ReturnOrderRequest)returnOrderItemRequest).shopId = Shop_ID;

                // shopId was assigned above through the ReturnOrderRequest type before this
                // serialization, so the posted and signed body already includes it.
                string body = JsonHelp.ToString<ReturnOrderItemRequest>(returnOrderItemRequest);
                VerifyDTO verifyDTO = new VerifyDTO(APP_ID, APP_SECRET, DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), Guid.NewGuid().ToString());
                sign = GetSign(body, verifyDTO);
                verifyDTO.Sign = sign;
                url = Re_URL + "returnOrderItem";
                Log.WriteDebug($"同步退货订单信息接口（部分退款）请求信息：{body}");
                result = SendHttpPost(url, verifyDTO, body);
                Log.WriteDebug($"同步退货订单信息接口（部分退款）返回值：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return new ReturnOrderItemResponse { success = false, msg = "网络异常" };
                }
                return JsonHelp.ToObject<ReturnOrderItemResponse>(result);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizDalneNiaApi), e);
                return new ReturnOrderItemResponse { success = false, msg = e.Message };
            }
        }

        #region 外部方法
        #region 工具方法

        /// <summary>
        /// generate sign
        /// </summary>
        /// <param name="jsonContent">post request body json, get request pass null</param>
        /// <param name="verifyDTO">verification request header</param>
        /// <returns></returns>
        public static string GetSign(string jsonContent, VerifyDTO verifyDTO)
        {
            // Without a VerifyDTO there is nothing to sign, so null is returned and no exception
            // is raised.
            if (verifyDTO == null)
            {
                return null;
            }

            // Treating a null body as empty gives GET requests and bodiless calls a stable "body="
            // entry in the signed string.
            if (jsonContent == null)
            {
                jsonContent = string.Empty;
            }

            // SortedDictionary keeps the keys in comparer order, so the signed string does not
            // depend on the order of the Add calls. Every key is added once, so Add never meets a
            // duplicate.
            SortedDictionary<string, string> paraMap = new SortedDictionary<string, string>();
            paraMap.Add("appId", verifyDTO.Appid);
            paraMap.Add("timestamp", verifyDTO.Timestamp);
            paraMap.Add("randNum", verifyDTO.Randnum);
            paraMap.Add("appSecret", verifyDTO.Appsecret);
            paraMap.Add("body", jsonContent);
            // The result depends on all five values. Changing the timestamp, the GUID, the secret
            // or a single character of the body produces a different sign.
            string sign = GetParamsSign(paraMap);
            return sign;
        }

        /// <param name="parameters">parameters from Sorted Dictionary</param>
        private static string GetParamsSign(SortedDictionary<string, string> parameters)
        {
            // Builds key=value pairs from the sorted map without escaping either side. An
            // ampersand or equals sign inside the body becomes part of the hashed text as it
            // stands.
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                // An ampersand goes only between pairs. For example:
                // "appId=A&appSecret=S&body={...}&randNum=R&timestamp=T".
                if (query.Length > 0)
                {
                    query.Append("&");
                }
                query.AppendFormat("{0}={1}", kv.Key, kv.Value);
            }
            String unSign = query.ToString();
            // GetMD5Hash returns 32 lowercase hex characters, and ToUpper turns them into the
            // uppercase form that is sent as the sign.
            return GetMD5Hash(unSign).ToUpper();
        }

        /// <summary>
        /// get MD5
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static String GetMD5Hash(string input)
        {
            using (MD5 md5Hasher = MD5.Create())
            {
                // The string is hashed as UTF-8 bytes, so non-ASCII characters in the body affect
                // the digest through their multi-byte encoding.
                byte[] inputBytes = Encoding.UTF8.GetBytes(input);
                byte[] hashedBytes = md5Hasher.ComputeHash(inputBytes);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashedBytes.Length; i++)
                {
                    // The "x2" format writes each of the 16 hash bytes as exactly two hex digits.
                    // For example, byte 10 becomes "0a", which keeps the result at a fixed 32
                    // characters.
                    sb.Append(hashedBytes[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }
        #endregion
        #region HttpHelp

        /// <summary>
        /// http post 请求方法
        /// </summary>
        /// <param name="httpUrl"></param>
        /// <param name="verifyDTO"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public static string SendHttpPost(string httpUrl, VerifyDTO verifyDTO, String body)
        {
            // The VerifyDTO is turned into JSON only at this point, so its Sign must already be
            // set when this is called. PosProxy receives that JSON as the header value, along with
            // the raw body.
            string Result = PosProxy.SendHttpPost(httpUrl, JsonHelp.ToString<VerifyDTO>(verifyDTO), body);
            return Result;
        }
        public static string SendHttpGet(string httpUrl, VerifyDTO verifyDTO)
        {
            // Same as SendHttpPost but without a body. The header is serialized from the VerifyDTO
            // at call time.
            string Result = PosProxy.SendHttpGet(httpUrl, JsonHelp.ToString<VerifyDTO>(verifyDTO));
            return Result;
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Adds a conversion from DateTimeOffset to milliseconds since the Unix epoch.
    /// </summary>
    public static class DateTimeOffsetExtensions
    {
        /// <summary>
        /// Midnight on 1 January 1970 at offset zero. Subtracting it from a DateTimeOffset compares
        /// UTC instants, so the offset of the input does not change the result.
        /// </summary>
        private static readonly DateTimeOffset UnixEpoch = new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero);

        public static long ToUnixTimeMilliseconds(this DateTimeOffset dateTimeOffset)
        {
            // The cast drops any fractional millisecond. For example, 1.5 seconds after the epoch
            // gives 1500 and 0.9 milliseconds gives 0, while instants before 1970 give negative
            // values.
            return (long)(dateTimeOffset - UnixEpoch).TotalMilliseconds;
        }
    }



}
