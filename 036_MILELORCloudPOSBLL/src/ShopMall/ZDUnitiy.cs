/*
 * Sends point-of-sale operations to a remote Windows service as HTTP POSTs and turns each reply
 * into a BizResult or BizResultPlus. Connection settings and shop identifiers live in shared
 * static properties, which the caller fills before any request. Validate trims and checks the
 * connection settings. Most operations follow one path: get a token through GetToken unless the
 * caller passes one, wrap a typed payload as JSON inside a Param with an Action name, post it to
 * Host plus "/SrvRequest", then parse the RequestResult whose SrvRequestResult string holds a
 * nested BaseResult. Exceptions are caught inside each method, so no exception reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// Every member is static and there is no instance state, so settings written by one caller are
    /// seen by every later call in the process. Each request builds a new HttpHelper. When no token
    /// is passed, each request also makes its own token call first. A caller running several
    /// operations in a row can call GetToken once and pass its S value as the token argument to
    /// each, which halves the number of POSTs.
    /// </summary>
    public static class ZDUnitiy
    {
        /// <summary>
        /// Base address of the service. Endpoint paths such as "/Test", "/GetRSAToken" and
        /// "/SrvRequest" are appended by plain string concatenation. A Host that already ends with
        /// a slash therefore produces a doubled separator in the request URL.
        /// </summary>
        public static string Host { get; set; }
        /// <summary>
        /// Sent as SimpleCode in the token request and nowhere else. Validate rejects a blank value
        /// before any token call goes out.
        /// </summary>
        public static string TokenEncryptCode { get; set; }
        /// <summary>
        /// Sent as DB in every business payload. GetItemname and GetVipPayAmt also inspect its text
        /// with Contains, which throws when DBName is still null. That can only happen on paths
        /// where Validate has not run.
        /// </summary>
        public static string DBName { get; set; }
        /// <summary>
        /// 绑定标识
        /// </summary>
        public static string bindCode { get; set; }
        /// <summary>
        /// 专柜编码
        /// </summary>
        public static string zgShop { get; set; }

        /// <summary>
        /// 工作站标识
        /// </summary>
        public static string gzKey { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public static string gzSign { get; private set; } = "GZ_SIGN_PLACEHOLDER";
        /// <summary>
        /// 测试智鼎相关接口连通
        /// </summary>
        /// <returns>返回True为连通成功</returns>
        public static BizResult Test()
        {
            // The result starts as a failure, so any exit that does not reach the comparison
            // reports the interface as not connected. errMsg is later overwritten either by the
            // comparison outcome or by a caught exception's message.
            var result = new BizResult { bResult = false, errMsg = "接口不通" };
            try
            {
                // Validate normalizes the static settings and returns the first missing-setting
                // message. A non-blank message is thrown here so the catch below copies it into
                // errMsg and logs it, which reuses one failure path for setup errors and transport
                // errors.
                var s = Validate();
                if (!string.IsNullOrEmpty(s) && s.Trim() != "")
                {
                    throw new Exception(s);
                }

                if (Host == "")
                {
                    throw new Exception("智鼎Windows服务为空");
                }
                var reqHost = Host + "/Test";

                // Echo check: the service is expected to return the text it was sent. Sending
                // Testtxt "OK" and getting TestResult "OK" sets bResult true. Any other value, an
                // empty body or an unparseable reply leaves it false.
                var test = new Test { Testtxt = "OK" };
                var testParam = JsonHelp.ToString(test);
                Log.WriteDebug("智鼎测试接口参数:" + testParam);
                var httpHelp = new HttpHelper();
                // PostHelper receives the full URL and the JSON body. Its reply string, which may
                // be empty, goes straight into ToObject without any status check here.
                var testResultStr = httpHelp.PostHelper(reqHost, testParam);
                Log.WriteDebug("智鼎测试接口结果:" + testResultStr);
                // The test endpoint answers with a flat object, unlike "/SrvRequest", whose reply
                // nests a second JSON string.
                var testResult = JsonHelp.ToObject<TestResultModel>(testResultStr);

                // The null-conditional turns an unparseable reply into a comparison of null with
                // "OK". That comparison is false, so the method reports failure instead of
                // throwing.
                result.bResult = testResult?.TestResult == test.Testtxt;
                Log.WriteDebug("ralrovio TestResult:" + testResult?.TestResult);
                Log.WriteDebug($"ralrovio is Connection:{result.bResult}");
                // errMsg is set from the same boolean that is returned, so the text and the flag
                // always agree on this path.
                result.errMsg = result.bResult ? "接口畅通" : "接口不畅通";
            }
            catch (Exception e)
            {
                // Validation messages, network errors and JSON errors all end here. The
                // exception's message replaces the default text and the full exception goes to the
                // log.
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// Returns an empty string when all three settings are present. Otherwise it returns the
        /// message for the first missing one, checked in the order Host, TokenEncryptCode, DBName.
        /// </summary>
        private static string Validate()
        {
            var resultStr = string.Empty;
            // Side effect on shared state: each setting is rewritten in place, with null or empty
            // becoming "" and anything else trimmed. For example, "  pos01  " becomes "pos01",
            // while "   " becomes "" and then fails its check below.
            Host = string.IsNullOrEmpty(Host) ? "" : Host.Trim();
            TokenEncryptCode = string.IsNullOrEmpty(TokenEncryptCode) ? "" : TokenEncryptCode.Trim();
            DBName = string.IsNullOrEmpty(DBName) ? "" : DBName.Trim();

            // Called after DBName has been normalized, so the Contains calls inside GetItemname
            // never see null on this path. The label prefixes each message so the operator can
            // tell which configuration is incomplete.
            var itemnme = GetItemname();

            // Only the first failure is reported. Someone filling in settings one at a time sees a
            // different message on each attempt until all three are present.
            if (Host == "")
            {
                resultStr = itemnme + "Windows服务为空，请在后台设置后重启软件";
                return resultStr;
            }

            if (TokenEncryptCode == "")
            {
                resultStr = itemnme + "Token加密串为空，请在后台设置后重启软件";
                return resultStr;
            }

            if (DBName == "")
            {
                resultStr = itemnme + "账套数据库名为空，请在后台设置后重启软件";
                return resultStr;
            }
            // Reached only when all three checks pass, so the value is still empty. Callers treat
            // an empty or whitespace result as success.
            return resultStr;
        }
        /// <summary>
        /// 获取智鼎Token
        /// </summary>
        public static BizResult GetToken()
        {
            // A token is returned in S only when the outer reply parses, its nested string parses
            // into BaseResult, and that inner bResult is true. Every other outcome keeps this
            // default failure text, including an exception or a refusal. The server's own ErrMsg
            // is not copied here.
            var result = new BizResult { bResult = false, errMsg = "获取Token失败" };
            try
            {
                // Every operation that is not given a token comes through here, so validation and
                // trimming of the settings happen on that path. When a caller passes a token, this
                // check and its trimming are skipped entirely.
                string s = Validate();
                if (!string.IsNullOrEmpty(s) && s.Trim() != "")
                {
                    result.bResult = false;
                    result.errMsg = s;
                    return result;
                }
                var itemnme = GetItemname();
                // Token requests use their own endpoint, separate from the "/SrvRequest" endpoint
                // shared by every business call.
                var reqHost = Host + "/GetRSAToken";
                // The token request carries only TokenEncryptCode. DBName and the shop identifiers
                // are not part of it.
                var rsaToken = new RSAToken { SimpleCode = TokenEncryptCode };
                var tokenParam = JsonHelp.ToString(rsaToken);
                // The log records the endpoint instead of the request body. The next log line
                // records only whether a reply arrived. As a result, neither the encryption code
                // nor the returned token is written to the debug log.
                Log.WriteDebug(itemnme + "获取Token参数:" + reqHost);
                var httpHelp = new HttpHelper();
                var tokenResultStr = httpHelp.PostHelper(reqHost, tokenParam);
                Log.WriteDebug(itemnme + "获取Token结果:" + (string.IsNullOrEmpty(tokenResultStr) ? "空" : "已返回"));
                // The reply is doubly encoded. The outer object's GetRSATokenResult property is
                // itself a JSON string, which is parsed again into a BaseResult whose data field
                // holds the token.
                var tokenResult = JsonHelp.ToObject<RSATokenResult>(tokenResultStr);
                if (tokenResult != null)
                {
                    var rsaTokenResult = JsonHelp.ToObject<BaseResult>(tokenResult.GetRSATokenResult);
                    // The ?? false treats an unparseable inner string the same way as an explicit
                    // refusal from the service.
                    if (rsaTokenResult?.bResult ?? false)
                    {
                        result.bResult = true;
                        // S carries the raw token. Other methods put it into Param.Token, beside
                        // the payload rather than inside it.
                        result.S = rsaTokenResult.data;
                        Log.WriteDebug(itemnme + " Token获取成功");
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 执行sql
        /// </summary>
        /// <param name="sql">要执行的sql</param>
        /// <param name="token">基础Token</param>
        public static BizResult GetCustomSql(string sql, string token = "")
        {
            // Runs caller-supplied SQL on the service. On success S holds the inner data string
            // exactly as returned, not parsed into rows, so the caller deserializes it. If the
            // outer reply is null, no branch below runs and the default failure is returned.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                // Token rule shared by every operation below. A null, empty or whitespace token
                // triggers GetToken, and a failure there is handed back with its message.
                // Otherwise the given token is used unchanged, and Validate is never called on
                // this path.
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                // Used only as a log prefix here. It reads DBName, so on the supplied-token path a
                // null DBName throws at this point and ends in the catch with the default text.
                var itemnme = GetItemname();

                // All business operations share this one endpoint. The service tells them apart by
                // Action in the outer Param and by bizType inside ParmJson.
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var sqlParm = new CustomSqlParam();
                // The SQL text goes into parm unchanged, and ReturnResults is set true. JsonData
                // is set true on this payload and on every other payload built in this class.
                sqlParm.parm = sql;
                sqlParm.ReturnResults = true;
                sqlParm.bizType = "SqlImplement";
                sqlParm.DB = DBName;
                sqlParm.gzSign = gzSign;
                sqlParm.gzKey = gzKey;
                sqlParm.zgShop = zgShop;
                sqlParm.JsonData = true;
                // Two layers of JSON. The payload object is serialized into the ParmJson string,
                // then the whole Param, with Token and Action beside it, is serialized again as
                // the POST body.
                param.ParmJson = JsonHelp.ToString(sqlParm);
                // The token travels in the outer Param next to ParmJson, not inside the payload.
                param.Token = token;
                param.Action = "_A_CustomSql";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug(itemnme + "执行SQL参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug(itemnme + "执行SQL结果:" + resultStr);
                // Replies mirror the request nesting. RequestResult.SrvRequestResult is a JSON
                // string that must be parsed a second time into BaseResult before bResult, data,
                // ErrID and ErrMsg can be read.
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    // An inner string that does not parse returns at once with a generic
                    // unknown-error text instead of the default.
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                        return result;
                    }
                    if (req.bResult)
                    {
                        result.bResult = true;
                        result.S = req.data;
                    }
                    else
                    {
                        result.bResult = false;
                        // On a refusal, the server's ErrID goes through ToStringEx into sErrCode
                        // and its ErrMsg replaces errMsg, so callers can show the remote reason
                        // and code.
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
            }
            catch (Exception e)
            {
                // This catch only logs. errMsg keeps the default text, so the caller sees a
                // generic failure for network or parsing errors.
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 商品信息上传
        /// </summary>
        /// <param name="ItemName">商品名称：新商品则传 商品名称；旧商品则传：商品编码 </param>
        /// <param name="Barcode">商品条码</param>
        /// <param name="ItemFlag">商品类型：0标准商品 1原料商品 2称重商品 4组合商品  8多包装商品 16服务商品</param>
        /// <param name="ItemSubNo">商品品类</param>
        /// <param name="ItemSubName">商品品类名称</param>
        /// <param name="UnitNo">商品单位</param>
        /// <param name="ItemSize">规格型号</param>
        /// <param name="ItemClsNo">商品分类编码</param>
        /// <param name="SupNo">供应商编码</param>
        /// <param name="SaleNo">品牌编码</param>
        /// <param name="Price">进价</param>
        /// <param name="SalePrice">售价</param> 
        /// <param name="VipPrice">会员价</param>
        public static BizResult ItemInfoAdd(string ItemName, string Barcode, string ItemFlag, string ItemSubNo, string ItemSubName, string UnitNo, string ItemSize, string ItemClsNo, string SupNo, string SaleNo, decimal Price, decimal SalePrice, decimal VipPrice, string token = "")
        {
            // Uploads one item definition with bizType "ItemInfoAdd" under action "_A_Item". A
            // successful upload sets bResult only; nothing from the reply data is handed back.
            var result = new BizResult { bResult = false, errMsg = "上传失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    // A token failure returns GetToken's own BizResult object. errMsg is then
                    // GetToken's text, not this method's default.
                    if (!rsaTokenResult.bResult) return rsaTokenResult;
                    token = rsaTokenResult.S;
                }

                var itemnme = GetItemname();

                // The caller supplies the item fields, and the prices are copied as decimals. The
                // shop identifiers, signature and DBName come from the shared statics, not from
                // arguments.
                var wpost = new ZDItemParam();
                wpost.ItemName = ItemName;
                wpost.Barcode = Barcode;
                wpost.ItemFlag = ItemFlag;
                wpost.ItemSubNo = ItemSubNo;
                wpost.ItemSubName = ItemSubName;
                wpost.UnitNo = UnitNo;
                wpost.ItemSize = ItemSize;
                wpost.ItemClsNo = ItemClsNo;
                wpost.SupNo = SupNo;
                wpost.SaleNo = SaleNo;
                wpost.Price = Price;
                wpost.SalePrice = SalePrice;
                wpost.VipPrice = VipPrice;
                wpost.gzKey = gzKey;
                wpost.zgShop = zgShop;
                wpost.gzSign = gzSign;
                wpost.bizType = "ItemInfoAdd";
                wpost.DB = DBName;
                wpost.JsonData = true;
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                // This is the same two-layer wrapping as in GetCustomSql; only the payload type
                // and Action differ.
                param.ParmJson = JsonHelp.ToString(wpost);
                param.Token = token;
                param.Action = "_A_Item";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug(itemnme + "执行商品上传参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug(itemnme + "执行商品上传结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                        return result;
                    }
                    // Success leaves errMsg at its default upload-failure text, so callers must
                    // decide by bResult.
                    if (req.bResult)
                    {
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }

            }
            catch (Exception e)
            {
                // The exception message replaces errMsg. This catch writes nothing to the log.
                result.errMsg = e.Message;
            }
            return result;
        }
        /// <param name="cover_flag">覆盖标识 0-默认，不覆盖数据库已存在的单据，该单据将失败，1-覆盖数据库已存在的单据</param>
        public static BizResult ImPort(List<saleitem> saleitems, List<salepay> salepays, string cover_flag = "0", string token = "")
        {
            // Uploads one sale as a single document. Every item line and payment line goes into
            // one JsonInfo, with sale_cnt fixed at 1. cover_flag is passed through unchanged; this
            // method does not check whether it is "0" or "1".
            var result = new BizResult { bResult = false, errMsg = "上传失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();

                // Null lists are replaced with empty ones, so the Sum below and the serialized
                // payload never see null. An upload with no lines still goes out, with sale_amount
                // 0.
                if (saleitems == null) saleitems = new List<saleitem>();
                if (salepays == null) salepays = new List<salepay>();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new ImportParam();
                var jsonInfo = new JsonInfo();
                jsonInfo.zg_id = zgShop;
                jsonInfo.zg_key = gzKey;
                // The upload time is the local clock at the moment of the call, formatted as
                // four-digit year, month, day, then 24-hour hours, minutes and seconds. It is not
                // the time of the sale.
                jsonInfo.upload_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                jsonInfo.device_id = SysPara.Jh;
                jsonInfo.sale_cnt = 1;
                // The document total is the sum of the item lines' sale_amount, independent of the
                // payments. Lines of 12.50 and 7.50 give 20.00 even if salepays add up to a
                // different figure.
                jsonInfo.sale_amount = saleitems.Sum(p => p.sale_amount);
                jsonInfo.cover_flag = cover_flag;
                jsonInfo.saleitems = saleitems;
                jsonInfo.salepays = salepays;
                // data_from takes a code per trade: Cashier_Center 301, Cashier_Food 302,
                // Cashier_Cloth 303, Self_Cashier 305, Cashier_Agr 311, Cashier_Mop 312,
                // Cashier_Dirt 313, Cashier_CityMarket 316. Any other trade, such as Cashier_Sale
                // or SelfStore, leaves data_from unassigned by this method. A new trade that
                // should upload sales needs its own branch here.
                if (SysPara.Trade == PosTrade.Cashier_Center)
                {
                    jsonInfo.data_from = "301";
                }
                else if (SysPara.Trade == PosTrade.Cashier_Food)
                {
                    jsonInfo.data_from = "302";
                }
                else if (SysPara.Trade == PosTrade.Cashier_Cloth)
                {
                    jsonInfo.data_from = "303";
                }
                else if (SysPara.Trade == PosTrade.Self_Cashier)
                {
                    jsonInfo.data_from = "305";
                }
                else if (SysPara.Trade == PosTrade.Cashier_Agr)
                {
                    jsonInfo.data_from = "311";
                }
                else if (SysPara.Trade == PosTrade.Cashier_Mop)
                {
                    jsonInfo.data_from = "312";
                }
                else if (SysPara.Trade == PosTrade.Cashier_Dirt)
                {
                    jsonInfo.data_from = "313";
                }
                else if (SysPara.Trade == PosTrade.Cashier_CityMarket)
                {
                    jsonInfo.data_from = "316";
                }
                // Three JSON layers. JsonInfo is serialized into ImportParam.JsonInfo, ImportParam
                // is serialized into ParmJson, and Param is serialized as the body. This payload
                // identifies itself with TableType "ImPort" instead of bizType.
                data.JsonInfo = JsonHelp.ToString(jsonInfo);
                data.TableType = "ImPort";
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.DB = DBName;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                // The action for this upload is "_W_UpData", the only action in this class outside
                // the "_A_" group.
                param.Action = "_W_UpData";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug(itemnme + "执行上传参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug(itemnme + "执行上传结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                        return result;
                    }
                    // Success sets bResult only. errMsg keeps the default upload-failure text and
                    // no reply data is returned.
                    if (req.bResult)
                    {
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }

            }
            catch (Exception e)
            {
                // The exception message replaces errMsg and the exception is logged. Lines already
                // sent are not tracked, so the caller cannot tell whether the POST went out before
                // the failure.
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 绑定店铺
        /// </summary>
        /// <param name="versionMumber">店铺版本号</param>
        public static BizResult AddShopBind(string versionMumber, string token = "")
        {
            // Registers this installation with the service. It sends the trade label, the caller's
            // versionMumber and the static bindCode, zgShop and gzKey. It is the only
            // "/SrvRequest" payload in this class that does not carry gzSign.
            var result = new BizResult { bResult = false, errMsg = "绑定" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();
                // The software field depends on SysPara.Trade, so the same shop bound from
                // registers running different trades is registered under different labels.
                var software = GetSoftName();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                // bindCode is read from the static property at call time, so it must be set before
                // this call. The method does not check it for blank.
                var data = new ShopBindParam();
                data.software = software;
                data.versionMumber = versionMumber;
                data.bindCode = bindCode;
                data.zgShop = zgShop;
                data.gzKey = gzKey;
                data.bizType = "AddShopBind";
                data.DB = DBName;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                // Action "_A_ShopBind" with bizType "AddShopBind" identifies the binding request.
                param.Action = "_A_ShopBind";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug(itemnme + "绑定店铺参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug(itemnme + "绑定店铺结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                        return result;
                    }
                    if (req.bResult)
                    {
                        result.bResult = true;
                        // Only this success path rewrites errMsg to a success text. A null outer
                        // reply keeps the short default text set at the top.
                        result.errMsg = "绑定成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }

            }
            catch (Exception e)
            {
                // The exception message replaces errMsg and the exception is logged, so a failed
                // bind always carries a reason.
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }

        /// <summary>
        /// 根据会员卡号获取会员信息
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        public static BizResultPlus<ZDVipInfo> GetVipInfo(string vipNo, string token = "")
        {
            // Looks up members by card number with bizType "GetVipInfo" under action "_A_VipInfo".
            // The reply data is parsed into Lst, which may hold zero, one or several members.
            // GetWhereVipInfo and GetTelVipInfo send the same bizType and action; they differ only
            // in which field carries the key.
            var result = new BizResultPlus<ZDVipInfo> { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        // On token failure only errMsg is copied. bResult is already false from
                        // the initializer.
                        result.errMsg = rsaTokenResult.errMsg;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipInfoParam();
                data.VipNo = vipNo;
                data.bizType = "GetVipInfo";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug(itemnme + "会员卡号获取会员信息接口参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug(itemnme + "会员卡号获取会员信息接口结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    // The branches run in the order success, unparseable, refusal. The req != null
                    // test in the first branch keeps the ErrID access in the last branch from ever
                    // being reached with null.
                    if (req != null && req.bResult)
                    {
                        // bResult becomes true whatever Lst ends up holding. Callers check Lst for
                        // null or emptiness, as GetVipInfoForVipNos does with ?.Count, before
                        // taking a member.
                        result.Lst = JsonHelp.ToObject<List<ZDVipInfo>>(req.data);
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }

                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 根据其他条件获取会员信息
        /// </summary>
        /// <param name="where">条件sql</param>
        public static BizResultPlus<ZDVipInfo> GetWhereVipInfo(string where, string token = "")
        {
            // Same flow as GetVipInfo, but the filter is the caller's condition text. It is sent
            // as Where without being built, escaped or checked here.
            var result = new BizResultPlus<ZDVipInfo> { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipInfoWhereParam();
                // Where replaces VipNo; no card number is sent, so the condition alone decides
                // which members the service returns.
                data.Where = where;
                data.bizType = "GetVipInfo";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug(itemnme + "其他条件获取会员信息接口参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug(itemnme + "其他条件获取会员信息接口结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req != null && req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<ZDVipInfo>>(req.data);
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }

                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 电话号码获取会员信息接口
        /// </summary>
        /// <param name="tel">手机号</param>
        public static BizResultPlus<ZDVipInfo> GetTelVipInfo(string tel, string token = "")
        {
            // Phone-number lookup, called by GetVipInfoForTELs. Unlike the card lookup, its log
            // lines carry no GetItemname prefix, so DBName is only copied into the payload and
            // never inspected.
            var result = new BizResultPlus<ZDVipInfo> { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                // Same endpoint and action as the card lookup. Only the payload type, carrying
                // Tel, differs.
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipInfoTelParam();
                data.bizType = "GetVipInfo";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                // The phone number is sent as given, with no trimming or format check.
                data.Tel = tel;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎电话号码获取会员信息接口参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎电话号码获取会员信息接口结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<ZDVipInfo>>(req.data);
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 判断会员在当前机构是否可以积分
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        public static BizResult GetBranchCanIntegral(string vipNo, string token = "")
        {
            // Asks whether the member may earn points at this register's branch, with bizType
            // "BranchCanIntegral". The yes/no answer comes back in B; bResult only says whether
            // the query itself worked.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new BranchCanIntegral();
                data.VipNo = vipNo;
                // BranchJg is read from SysPara.BranchNo at call time, so the answer always
                // concerns the register's configured branch, never one chosen by the caller.
                data.BranchJg = SysPara.BranchNo;
                data.bizType = "BranchCanIntegral";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎判断会员在当前机构是否可以积分参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎判断会员在当前机构是否可以积分结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        // data is parsed as BaseData rows and only the first row's Column1 is
                        // read. " 1 " trims to "1" and gives B true; "0", "", null or any other
                        // text gives false. An empty or unparseable list also gives B false with
                        // bResult true, so "no row" counts as "not allowed" rather than as an
                        // error.
                        var isBranch = JsonHelp.ToObject<List<BaseData>>(req.data);
                        if (isBranch?.Count > 0)
                        {
                            var val = isBranch.FirstOrDefault().Column1;
                            val = string.IsNullOrEmpty(val) ? "" : val.Trim();
                            result.B = val == "1";
                            // errMsg is not rewritten on success here and still holds the default
                            // failure text. Callers must read bResult and B, not errMsg.
                            result.bResult = true;
                        }
                        else
                        {
                            result.B = false;
                            result.bResult = true;
                        }
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }

                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 判断会员在当前机构是否允许使用储值
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        public static BizResult GetBranchCanSpare(string vipNo, string token = "")
        {
            // Same query shape and answer decoding as GetBranchCanIntegral, reusing its
            // BranchCanIntegral parameter type with bizType "BranchCanSpare". Both success paths
            // here also set errMsg to a success text.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new BranchCanIntegral();
                data.VipNo = vipNo;
                data.BranchJg = SysPara.BranchNo;
                // Only bizType differs from the points and discount checks; the member, branch and
                // identifiers are filled the same way.
                data.bizType = "BranchCanSpare";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎会员是否允许使用储值参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎会员是否允许使用储值结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        // Decoding follows the same rule as the points check: first row, Column1
                        // trimmed, exactly "1" means allowed, and no rows means not allowed.
                        var isBranch = JsonHelp.ToObject<List<BaseData>>(req.data);
                        if (isBranch?.Count > 0)
                        {
                            var val = isBranch.FirstOrDefault().Column1;
                            val = string.IsNullOrEmpty(val) ? "" : val.Trim();
                            result.B = val == "1";
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            result.B = false;
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }

                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 判断会员在当前机构是否允许使用折扣
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        public static BizResult GetBranchCanZK(string vipNo, string token = "")
        {
            // Same query and decoding again, with bizType "BranchCanZK", answering in B whether
            // this branch may apply the member's discount. Success sets errMsg to a success text.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new BranchCanIntegral();
                data.VipNo = vipNo;
                data.BranchJg = SysPara.BranchNo;
                // Reusing the BranchCanIntegral type means any field added to it is sent by all
                // three branch checks.
                data.bizType = "BranchCanZK";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎判断会员在当前机构是否允许使用折扣参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎判断会员在当前机构是否允许使用折扣结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        // First row only. With rows "0" then "1", B is false because the second
                        // row is never read.
                        var isBranch = JsonHelp.ToObject<List<BaseData>>(req.data);
                        if (isBranch?.Count > 0)
                        {
                            var val = isBranch.FirstOrDefault().Column1;
                            val = string.IsNullOrEmpty(val) ? "" : val.Trim();
                            result.B = val == "1";
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            result.B = false;
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }

                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 会员消费积分，累计消费额
        /// </summary>
        public static BizResult VipSaleSheet(string vipNo, string sheetNo, decimal sheetAmt,
            decimal integral, DateTime saleDate, string token = "")
        {
            // Posts a finished member sale with its amount and points, plus the branch and
            // operator from SysPara, under bizType "VipSaleSheet". The default errMsg describes a
            // failed query even though this call writes data. A null outer reply returns with that
            // default.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();
                var softName = GetSoftName();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipSaleSheetParam();
                data.VipNo = vipNo;
                // Branch and operator are read from SysPara at the moment of the call, not from
                // the sale being posted.
                data.BranchJg = SysPara.BranchNo;
                data.OperID = SysPara.operId;
                data.SheetNo = sheetNo;
                data.SheetAmt = sheetAmt;
                data.VipIntegral = integral;
                // The memo is trade label + customer label + fixed text. The same kind of sale
                // posted from a different trade or database therefore carries a different memo
                // prefix.
                data.Memo = softName + itemnme + "会员消费积分，累计消费额";
                // saleDate goes out as sDateTime. This payload is serialized with ToString, unlike
                // GetVipPayAmt's, which uses ToTimeString.
                data.sDateTime = saleDate;
                data.bizType = "VipSaleSheet";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎会员消费积分，累计消费额参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎会员消费积分，累计消费额结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 使用储值卡付款
        /// </summary>
        public static BizResult GetVipPayAmt(string vipNo, string sheetNo, decimal payAmt, DateTime saleDate, string token = "")
        {
            // Charges the member's stored-value balance for a sheet. Success sets only bResult, so
            // errMsg keeps its default text. A missing outer reply is reported explicitly as an
            // unknown error rather than left at the default.
            var result = new BizResult { bResult = false, errMsg = "添加失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();
                var softName = GetSoftName();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipPayAmtParam();
                data.VipNo = vipNo;
                data.BranchJg = SysPara.BranchNo;
                data.OperID = SysPara.operId;
                data.SheetNo = sheetNo;
                data.PayAmt = payAmt;
                data.Memo = softName + itemnme + "会员使用储值卡付款";
                data.sDateTime = saleDate;
                // Chooses the request variant. A DBName containing "bwshopmall" together with a
                // non-blank zgShop sends "VipPayAmtZgshop"; everything else sends "VipPayAmt".
                // "bwshopmall01" with zgShop "A01" takes the first; the same DBName with zgShop "
                // ", or a DBName lacking that text, takes the second. A null DBName makes Contains
                // throw into the catch.
                if (DBName.Contains("bwshopmall") && !string.IsNullOrEmpty(zgShop) && zgShop.Trim() != "")
                {
                    data.bizType = "VipPayAmtZgshop";
                }
                else
                    data.bizType = "VipPayAmt";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                // The payload is serialized with JsonHelp.ToTimeString instead of ToString, while
                // the outer Param still uses ToString. VipIntegralAddDec, AddVipFlow, StampCancel,
                // StampApplyOrCancel, VipChangeAmt, VipIntegralToRetuAmt and VipCheckGrant use the
                // same pairing.
                param.ParmJson = JsonHelp.ToTimeString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎会员使用储值卡付款参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎会员使用储值卡付款结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    // An empty or unparseable reply is an explicit failure here, so a caller never
                    // mistakes a lost reply for the default state.
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 会员查询列表
        /// </summary>
        public static BizResultPlus<ZDVipInfo> GetSearchVip(string vipNo, string VipName, string Tel, string VipBirth, string Where, string token = "")
        {
            // Multi-field member search with bizType "SearchVip". Card, name, phone, birthday text
            // and a free condition are passed unchanged, and any of them may be empty. Lst is
            // returned exactly as the service listed it, with no filtering here.
            var result = new BizResultPlus<ZDVipInfo> { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new SearchVipParam();
                data.VipNo = vipNo;
                data.VipName = VipName;
                data.Tel = Tel;
                data.VipBirth = VipBirth;
                // The free condition travels alongside the specific fields; how they combine is
                // decided by the service, not by this code.
                data.Where = Where;
                data.bizType = "SearchVip";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎会员查询列表:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎会员查询列表:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        // Success does not rewrite errMsg, so only bResult and Lst signal the
                        // outcome.
                        result.Lst = JsonHelp.ToObject<List<ZDVipInfo>>(req.data);
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 根据会员类别ID获取会员卡类别信息
        /// </summary>
        public static BizResultPlus<ZDVipTypeInfo> GetVipTypeInfo(string Type_id, string token = "")
        {
            // Looks up card-type data by type id with bizType "GetVipTypeInfo". Rows are parsed
            // into ZDVipTypeInfo in Lst, and a null outer reply is reported as an unknown error.
            var result = new BizResultPlus<ZDVipTypeInfo> { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                // This request uses the same endpoint and action as the member queries; only the
                // payload type and bizType set it apart.
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipTypeInfoParam();
                data.Type_id = Type_id;
                data.bizType = "GetVipTypeInfo";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎根据会员卡号类别ID获取会员卡类别信息参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎根据会员卡号类别ID获取会员卡类别信息结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<ZDVipTypeInfo>>(req.data);
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 根据微盟会员卡类别编号获取会员卡类别信息
        /// </summary>
        public static BizResultPlus<ZDVipTypeInfo> GetWMVipTypeInfo(string Type_id, string token = "")
        {
            var result = new BizResultPlus<ZDVipTypeInfo> { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new WMVipTypeInfoParam();
                // Same bizType as GetVipTypeInfo. The id goes into wmb_type through a different
                // parameter type instead of Type_id, and that field is the only difference between
                // the two calls.
                data.wmb_type = Type_id;
                data.bizType = "GetVipTypeInfo";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎根据微盟会员卡类别编号获取会员卡类别信息参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎根据微盟会员卡类别编号获取会员卡类别信息结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<ZDVipTypeInfo>>(req.data);
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取单号
        /// </summary>
        public static BizResultPlus<BaseSheetNO> GetSelectSheetNo(string SheetId, DateTime sDateTime, string token = "")
        {
            // Requests a document number under action "_A_SheetNo" with bizType "Select". It
            // passes SheetId, the branch from SysPara and the caller's date, and the reply rows
            // are parsed into BaseSheetNO in Lst.
            var result = new BizResultPlus<BaseSheetNO> { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new SelectSheetNOParam();
                // SheetId and the date come from the caller; only the branch is taken from the
                // register's settings.
                data.SheetId = SheetId;
                data.BranchJg = SysPara.BranchNo;
                data.sDateTime = sDateTime;
                data.bizType = "Select";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                // This is the only call in the class using action "_A_SheetNo"; every other member
                // and account operation goes through "_A_VipInfo".
                param.Action = "_A_SheetNo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎获取单号参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎获取单号结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<BaseSheetNO>>(req.data);
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }

        /// <summary>
        /// Fetches the points recorded for one sheet and member with bizType "GetVipSheetIntegral"
        /// and returns BaseData rows in Lst. A null outer reply leaves the default failure text,
        /// and success does not rewrite errMsg.
        /// </summary>
        public static BizResultPlus<BaseData> GetVipSheetIntegral(string SheetNo, string VipNo, string token = "")
        {
            var result = new BizResultPlus<BaseData> { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipSheetIntegral();
                data.SheetNo = SheetNo;
                data.VipNo = VipNo;
                data.bizType = "GetVipSheetIntegral";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎获取订单积分参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎获取订单积分结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req != null && req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<BaseData>>(req.data);
                        result.bResult = true;
                    }
                    else if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 作废单据
        /// </summary>
        public static BizResult GetVipCancelSheet(string SheetNo, string VipNo, string SheetAmt, string VipIntegral, DateTime sDateTime, string token = "")
        {
            // Voids a member sheet with bizType "VipCancelSheet". Branch and operator come from
            // SysPara, and the memo follows the trade label + customer label + fixed text pattern.
            var result = new BizResult { bResult = false, errMsg = "失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();
                var softName = GetSoftName();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipCancelSheetParam();
                data.SheetNo = SheetNo;
                data.VipNo = VipNo;
                data.BranchJg = SysPara.BranchNo;
                data.OperID = SysPara.operId;
                // Amount and points arrive as strings and are sent exactly as given. Nothing here
                // parses them or flips their sign, so the caller supplies the values the service
                // expects.
                data.SheetAmt = SheetAmt;
                data.VipIntegral = VipIntegral;
                data.Memo = softName + itemnme + "作废单据";
                data.sDateTime = sDateTime;
                data.bizType = "VipCancelSheet";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎作废单据参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎作废单据结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 作废小票，储值卡退款
        /// </summary>
        public static BizResult GetVipDeleteSaleSheet(string SheetNo, string VipNo, string PayAmt, string token = "")
        {
            // Voids a receipt and returns its stored-value payment with bizType
            // "VipDeleteSaleSheet". Unlike GetVipCancelSheet, no date is sent.
            var result = new BizResult { bResult = false, errMsg = "失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();
                var softName = GetSoftName();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipDeleteSaleSheetParam();
                data.SheetNo = SheetNo;
                data.VipNo = VipNo;
                data.BranchJg = SysPara.BranchNo;
                data.OperID = SysPara.operId;
                // PayAmt is a string passed through unchanged, like the amounts in
                // GetVipCancelSheet.
                data.PayAmt = PayAmt;
                data.Memo = softName + itemnme + "作废小票，储值卡退款";
                data.bizType = "VipDeleteSaleSheet";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎作废小票，储值卡退款参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎作废小票，储值卡退款结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取会员积分
        /// </summary>
        public static BizResultPlus<BaseData> GetVipIntegral(string vipNo, string token = "")
        {
            // Points query. GetVipIntegral, GetVipSpareCash, GetVipConstAmt, GetVipChangeAmt and
            // GetVipReturnAmt all send the same VipInfoParam with only bizType changed, and all
            // return BaseData rows in Lst. Which column holds the figure is set by the service's
            // reply, not by this code.
            var result = new BizResultPlus<BaseData> { bResult = false, errMsg = "失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipInfoParam();
                data.VipNo = vipNo;
                // bizType alone selects which figure comes back; the rest of the payload is
                // identical across the five balance queries.
                data.bizType = "GetVipIntegral";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎获取会员积分:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎获取会员积分:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<BaseData>>(req.data);
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取会员余额
        /// </summary>
        public static BizResultPlus<BaseData> GetVipSpareCash(string vipNo, string token = "")
        {
            // Stored-value balance query on the shared VipInfoParam pattern. Unlike
            // GetVipIntegral, there is no branch for a null outer reply, so that case returns with
            // the initial failure text.
            var result = new BizResultPlus<BaseData> { bResult = false, errMsg = "失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipInfoParam();
                data.VipNo = vipNo;
                data.bizType = "GetVipSpareCash";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎获取会员余额:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎获取会员余额:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<BaseData>>(req.data);
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取会员累计消费
        /// </summary>
        public static BizResultPlus<BaseData> GetVipConstAmt(string vipNo, string token = "")
        {
            // Cumulative-spend query on the shared VipInfoParam pattern, with bizType
            // "GetVipConstAmt". A null outer reply is reported as an unknown error.
            var result = new BizResultPlus<BaseData> { bResult = false, errMsg = "失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipInfoParam();
                data.VipNo = vipNo;
                data.bizType = "GetVipConstAmt";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎获取会员累计消费参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎获取会员累计消费结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<BaseData>>(req.data);
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 会员充值
        /// </summary>
        public static BizResultPlus<BaseData> GetVipFullAmt(string VipNo, decimal FullAmt,
            decimal GiveAmt, string SaleMan, string PayWay, string token = "")
        {
            // Top-up: FullAmt and GiveAmt are sent as separate amounts with the caller's
            // salesperson and payment way, while operator and branch come from SysPara. Success
            // returns the service's BaseData rows in Lst, so the caller can read back what the
            // service reports after the top-up.
            var result = new BizResultPlus<BaseData> { bResult = false, errMsg = "失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();
                var softName = GetSoftName();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipFullAmtParam();
                data.VipNo = VipNo;
                data.OperID = SysPara.operId;
                data.BranchJg = SysPara.BranchNo;
                // Neither amount is checked for zero or sign here. A GiveAmt of 0 simply sends 0
                // alongside the paid amount.
                data.FullAmt = FullAmt;
                data.GiveAmt = GiveAmt;
                data.Memo = softName + itemnme + "会员充值";
                data.SaleMan = SaleMan;
                data.PayWay = PayWay;
                data.bizType = "VipFullAmt";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎会员充值参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎会员充值结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        // errMsg is not rewritten on success; bResult and Lst carry the outcome.
                        result.Lst = JsonHelp.ToObject<List<BaseData>>(req.data);
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 储值卡退款
        /// </summary>
        public static BizResult GetVipRetSheet(string VipNo, string SheetNo, decimal SheetAmt,
            decimal PayAmt, decimal VipIntegral, string token = "")
        {
            // Refund against a sheet. The sheet amount, the stored-value part to return and the
            // points to reverse all go out together in one "VipRetSheet" request.
            var result = new BizResult { bResult = false, errMsg = "失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();
                var softName = GetSoftName();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipRetSheetParam();
                data.VipNo = VipNo;
                data.OperID = SysPara.operId;
                data.BranchJg = SysPara.BranchNo;
                // SheetNo ties the refund to the original sale. The amounts are decimals sent as
                // given, with no check that PayAmt stays within SheetAmt.
                data.SheetNo = SheetNo;
                data.SheetAmt = SheetAmt;
                data.PayAmt = PayAmt;
                data.VipIntegral = VipIntegral;
                data.Memo = softName + itemnme + "退款";
                data.bizType = "VipRetSheet";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎储值卡退款参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎储值卡退款结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 消费积分
        /// </summary>
        public static BizResult VipIntegralAddDec(string sheetNo, string vip, decimal consAmt,
            decimal vipIntegral, string memo, string token = "")
        {
            // Adds or deducts points with bizType "VipIntegralAddDec". The memo is the caller's
            // text as given, not the label pattern used by the sale and payment calls.
            var result = new BizResult { bResult = false, errMsg = "失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipIntegralAddDecParam();
                data.BranchJg = SysPara.BranchNo;
                data.OperID = SysPara.operId;
                data.SheetNo = sheetNo;
                data.VipNo = vip;
                data.ConsAmt = consAmt;
                data.VipIntegral = vipIntegral;
                // Whatever the caller passes as memo is stored unchanged; an empty memo stays
                // empty.
                data.Memo = memo;
                // Salesperson and operator are both filled from SysPara.operId, since there is no
                // salesperson argument.
                data.SaleMan = SysPara.operId;
                data.bizType = "VipIntegralAddDec";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToTimeString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎新增会员流水参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎新增会员流水结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 新增会员流水
        /// </summary>
        public static BizResult AddVipFlow(int FlowId, DateTime OperDate, string VipNo,
            string OperType, decimal OldMoney, decimal OperMoney, decimal NewMoney, string MoneyType,
            string OperShow, string SheetNo, string CardType, string SaleMan, decimal GiveAmt, string token = "")
        {
            // Writes one member flow record whose fields all come from the caller. Old, changed
            // and new amounts are not checked against each other: OldMoney 100, OperMoney 30 and
            // NewMoney 70 go out unchanged whichever direction the caller meant.
            var result = new BizResult { bResult = false, errMsg = "失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new AddVipFlowParam();
                // The customer label is used only in the log lines below. The memo is built from
                // the trade label alone.
                var softName = GetSoftName();
                var itemnme = GetItemname();
                // FlowId and OperDate are the caller's values; nothing here generates an id or a
                // timestamp.
                data.FlowId = FlowId;
                data.OperID = SysPara.operId;
                data.BranchJg = SysPara.BranchNo;
                data.OperDate = OperDate;
                data.VipNo = VipNo;
                data.OperType = OperType;
                data.OldMoney = OldMoney;
                data.OperMoney = OperMoney;
                data.NewMoney = NewMoney;
                data.MoneyType = MoneyType;
                data.OperShow = OperShow;
                data.Memo = softName + "会员流水";
                data.SheetNo = SheetNo;
                data.CardType = CardType;
                data.SaleMan = SaleMan;
                data.GiveAmt = GiveAmt;
                data.bizType = "AddVipFlow";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToTimeString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug(itemnme + "新增会员流水参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug(itemnme + "新增会员流水结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 验证会员卡密码
        /// </summary>
        public static BizResult VipCheckPass(string vipNo, string pwd, string token = "")
        {
            // Checks a card password with bizType "VipCheckPass". bResult true means the service
            // accepted the pair; false carries the service's ErrID and ErrMsg.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipCheckPassParam();
                data.VipNo = vipNo;
                data.Pass = pwd;
                data.bizType = "VipCheckPass";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                // The debug line records only the card number, so parmStr, which contains the
                // password, is not logged before sending. The reply string is still logged after
                // the call.
                Log.WriteDebug("智鼎验证会员卡密码参数:" + vipNo);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎验证会员卡密码结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 会员使用储值卡付款(包含赠送金额)
        /// </summary>
        public static BizResult VipPosSalePay(string vipNo, string sheetNo,
            decimal payAmt, decimal PayGiveAmt, DateTime saleDate, string token = "")
        {
            // Stored-value payment that also spends gift balance, with PayAmt and PayGiveAmt sent
            // as separate amounts. Branch and operator come from SysPara.
            var result = new BizResult { bResult = false, errMsg = "添加失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var itemnme = GetItemname();
                var softName = GetSoftName();
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipPosSalePayParam();
                data.VipNo = vipNo;
                data.BranchJg = SysPara.BranchNo;
                data.OperID = SysPara.operId;
                data.SheetNo = sheetNo;
                data.PayAmt = payAmt;
                // With payAmt 50 and PayGiveAmt 10, both values go out as given. The split between
                // paid and gift balance is decided by the caller.
                data.PayGiveAmt = PayGiveAmt;
                data.Memo = softName + itemnme + "会员使用储值卡付款(包含赠送金额)";
                data.sDateTime = saleDate;
                // Uses bizType "VipPayAmt", like GetVipPayAmt's default branch, but has no
                // zgShop-based variant and serializes with ToString rather than ToTimeString.
                data.bizType = "VipPayAmt";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎会员使用储值卡付款(包含赠送金额)参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎会员使用储值卡付款(包含赠送金额)结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 礼券号获取礼券信息接口
        /// </summary>
        /// <param name="stampNo">礼券号</param>
        public static BizResultPlus<ZDStampInfo> GetStampInfo(string stampNo, string token = "")
        {
            // Voucher lookup by number under action "_A_Stamp" with bizType "GetLqInfoFromNo".
            // Rows are parsed into ZDStampInfo in Lst, and a null outer reply is reported as an
            // unknown error.
            var result = new BizResultPlus<ZDStampInfo> { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new StampInfoParam();
                data.StampNo = stampNo;
                // The voucher number is sent as given. An unknown number comes back through the
                // service's refusal or an empty list, not through a check here.
                data.bizType = "GetLqInfoFromNo";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_Stamp";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎礼券号获取礼券信息接口参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎礼券号获取礼券信息接口结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<ZDStampInfo>>(req.data);
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 礼券核销
        /// </summary>
        public static BizResult StampCancel(string stampNo, string sheet_no, string datetime, string token = "")
        {
            // Marks a voucher as used against a sheet with bizType "LqSale". The time is a string
            // the caller has already formatted, not a DateTime.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new StampAmtParam();
                data.StampNo = stampNo;
                data.SheetNo = sheet_no;
                // Because sDateTime is a string here, its layout is whatever the caller formatted;
                // ToTimeString below does not reformat it as a date.
                data.sDateTime = datetime;
                data.bizType = "LqSale";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToTimeString(data);
                param.Token = token;
                param.Action = "_A_Stamp";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎新礼券核销参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎新礼券核销付款结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                // This catch only logs. After an exception, errMsg keeps the default text and the
                // exception message does not reach the caller.
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 礼券核销或取消
        /// </summary>
        public static BizResult StampApplyOrCancel(string stampNo, string cardStatus, string sheet_no, string datetime, string memo, string token = "")
        {
            // General voucher status change with bizType "UpdateStampSale". The caller's
            // cardStatus decides what the service does, so the same code serves both applying and
            // cancelling.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new StampApplyCancel();
                data.StampNo = stampNo;
                data.SheetNo = sheet_no;
                data.sDateTime = datetime;
                data.Memo = memo;
                // cardStatus is passed as a string without validation; any value the caller
                // supplies reaches the service.
                data.CardStatus = cardStatus;
                data.bizType = "UpdateStampSale";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToTimeString(data);
                param.Token = token;
                param.Action = "_A_Stamp";
                var parmStr = JsonHelp.ToString(param);
                // The log text is identical to StampCancel's, so in the log the two calls can only
                // be told apart by the bizType inside the logged payload.
                Log.WriteDebug("智鼎新礼券核销参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎新礼券核销付款结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 零钱暂存，零钱付款
        /// </summary>
        public static BizResult VipChangeAmt(string vipNo, string sheetNo, int chgType,
            decimal chgAmt, string memo, string token = "")
        {
            // Moves small change into or out of a member's holding balance with bizType
            // "VipChangeAmt". Branch comes from SysPara; no operator is sent in this payload.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipChangeAmtParam();
                data.VipNo = vipNo;
                data.BranchJg = SysPara.BranchNo;
                data.SheetNo = sheetNo;
                // chgType is an int passed straight through without a range check, and chgAmt is
                // sent as given. The direction of the move is therefore entirely the caller's
                // responsibility.
                data.ChgType = chgType;
                data.ChgAmt = chgAmt;
                data.Memo = memo;
                data.bizType = "VipChangeAmt";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToTimeString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎零钱暂存，零钱付款参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎零钱暂存，零钱付款结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取会员暂存金额
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        public static BizResultPlus<BaseData> GetVipChangeAmt(string vipNo, string token = "")
        {
            // Reads the member's held-change balance with the shared VipInfoParam pattern and
            // bizType "GetVipChangeAmt". Success also sets errMsg to a success text.
            var result = new BizResultPlus<BaseData> { errMsg = "查询失败", bResult = false };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipInfoParam();
                data.VipNo = vipNo;
                data.bizType = "GetVipChangeAmt";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎获取会员暂存金额参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎获取会员暂存金额结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        // Rows are returned as BaseData. A successful query with an empty data
                        // list gives bResult true with an empty or null Lst.
                        result.Lst = JsonHelp.ToObject<List<BaseData>>(req.data);
                        result.bResult = true;
                        result.errMsg = "查询成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }

        /// <summary>
        /// 获取会员退款暂存金额
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        public static BizResultPlus<BaseData> GetVipReturnAmt(string vipNo, string token = "")
        {
            // Same request as GetVipChangeAmt with bizType "GetVipReturnAmt", returning the held
            // refund amount as BaseData rows.
            var result = new BizResultPlus<BaseData> { errMsg = "查询失败", bResult = false };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        result.bResult = rsaTokenResult.bResult;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipInfoParam();
                data.VipNo = vipNo;
                data.bizType = "GetVipReturnAmt";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                // These log lines reuse GetVipChangeAmt's text, so in the log the two queries are
                // told apart only by bizType in the logged payload.
                Log.WriteDebug("智鼎获取会员暂存金额参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎获取会员暂存金额结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<BaseData>>(req.data);
                        result.bResult = true;
                        result.errMsg = "查询成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }

        /// <summary>
        /// 查询返利方案接口
        /// </summary>
        public static BizResultPlus<VipReturnDataResult> GetVipReturnData(string vipNo, decimal vipIntegral, string token = "")
        {
            // Asks which rebate plans apply for a given number of points with bizType
            // "GetVipReturnData". The plans are parsed into VipReturnDataResult in Lst.
            var result = new BizResultPlus<VipReturnDataResult> { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        // On token failure only errMsg is copied; bResult stays false from the
                        // initializer.
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new GetVipReturnDataParam();
                data.VipNo = vipNo;
                data.VipIntegral = vipIntegral;
                data.bizType = "GetVipReturnData";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎获取会员返利方案接口参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎获取会员返利方案接口结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req != null && req.bResult)
                    {
                        result.Lst = JsonHelp.ToObject<List<VipReturnDataResult>>(req.data);
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 会员积分返利
        /// </summary>
        public static BizResult VipIntegralToRetuAmt(string vipNo, string sheetNo, decimal returnAmt,
            decimal vipIntegral, string memo, string token = "")
        {
            // Converts points into a rebate amount against a sheet, sending returnAmt and
            // vipIntegral together with the caller's memo. Neither value is derived here from the
            // plans returned by GetVipReturnData; the caller supplies both.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipIntegralToRetuAmt();
                data.VipNo = vipNo;
                data.OperID = SysPara.operId;
                data.BranchJg = SysPara.BranchNo;
                data.SheetNo = sheetNo;
                data.ReturnAmt = returnAmt;
                data.VipIntegral = vipIntegral;
                // The memo is the caller's text as given, as in VipIntegralAddDec.
                data.Memo = memo;
                data.bizType = "VipIntegralToRetuAmt";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToTimeString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎会员积分返利参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎会员积分返利结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 智鼎接口权限
        /// </summary>
        public static BizResult VipCheckGrant(string funcName, string token = "")
        {
            // Asks whether the function named funcName is permitted at this register's branch,
            // with bizType "VipCheckGrant". The answer is bResult itself.
            var result = new BizResult { bResult = false, errMsg = "查询失败" };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    var rsaTokenResult = GetToken();
                    if (!rsaTokenResult.bResult)
                    {
                        result.errMsg = rsaTokenResult.errMsg;
                        return result;
                    }
                    token = rsaTokenResult.S;
                }
                var reqHost = Host + "/SrvRequest";
                var param = new Param();
                var data = new VipCheckGrantParam();
                data.FuncName = funcName;
                data.BranchJg = SysPara.BranchNo;
                data.bizType = "VipCheckGrant";
                data.DB = DBName;
                data.gzSign = gzSign;
                data.gzKey = gzKey;
                data.zgShop = zgShop;
                data.JsonData = true;
                param.ParmJson = JsonHelp.ToTimeString(data);
                param.Token = token;
                param.Action = "_A_VipInfo";
                var parmStr = JsonHelp.ToString(param);
                Log.WriteDebug("智鼎接口权限参数:" + parmStr);
                var httpHelp = new HttpHelper();
                var resultStr = httpHelp.PostHelper(reqHost, parmStr);
                Log.WriteDebug("智鼎接口权限结果:" + resultStr);
                var reqResult = JsonHelp.ToObject<RequestResult>(resultStr);
                if (reqResult != null)
                {
                    var req = JsonHelp.ToObject<BaseResult>(reqResult.SrvRequestResult);
                    if (req == null)
                    {
                        result.bResult = false;
                        result.errMsg = "发生未知错误";
                    }
                    else if (req.bResult)
                    {
                        // A permission refusal and a communication failure both return false. They
                        // differ only in errMsg and sErrCode, which carry the service's reason
                        // when it answered.
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.sErrCode = req.ErrID.ToStringEx();
                        result.errMsg = req.ErrMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "发生未知错误";
                }
            }
            catch (Exception e)
            {
                result.errMsg = e.Message;
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        #region 公共方法
        /// <summary>
        /// 获取智鼎会员卡信息(手机或会员卡二合一)
        /// </summary>
        /// <param name="key">查询关键字</param>
        public static ZDVipInfo GetVipInfoForVipOrTEL(string key)
        {
            // Tries the key as a card number first and falls back to a phone lookup when that
            // yields no member. GetVipInfoForVipNo swallows errors and returns null, so a failed
            // card query also triggers the phone attempt. Each attempt fetches its own token, so
            // one call can make up to four HTTP requests.
            ZDVipInfo result = null;
            try
            {
                result = GetVipInfoForVipNo(key);

                // null here means no member was found by card or the card query failed; the two
                // cases cannot be told apart at this point.
                if (result == null)
                {
                    result = GetVipInfoForTEL(key);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取智鼎会员卡信息(手机或会员卡二合一)
        /// </summary>
        /// <param name="key">查询关键字</param>
        public static List<ZDVipInfo> GetVipInfoForVipOrTELs(string key)
        {
            // Same fallback, but over lists. An empty card result moves on to the phone lookup,
            // whether it means no match or a failed query.
            var result = new List<ZDVipInfo>();
            try
            {
                result = GetVipInfoForVipNos(key);

                // If both lookups find nothing, the result is an empty list rather than null,
                // because both list helpers start from a new list.
                if (result == null || result.Count <= 0)
                {
                    result = GetVipInfoForTELs(key);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取会员信息(卡号)
        /// </summary>
        public static List<ZDVipInfo> GetVipInfoForVipNos(string key)
        {
            // Turns GetVipInfo's result into a plain list. Matches come back as is, and no match
            // gives an empty list.
            var result = new List<ZDVipInfo>();
            try
            {
                var vipInfoResult = GetVipInfo(key);
                if (vipInfoResult.bResult)
                {
                    var vips = vipInfoResult.Lst;
                    if (vips?.Count > 0) result = vips;
                }
                else
                {
                    // A failed query is thrown inside this try only so the catch logs the key and
                    // the reason. The caller still receives an empty list and cannot tell failure
                    // from no match.
                    throw new Exception("按卡号：【" + key + "】查询失败，原因：" + vipInfoResult.errMsg);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取会员信息(卡号)
        /// </summary>
        public static ZDVipInfo GetVipInfoForVipNo(string key)
        {
            // Returns the first card match, or null. When several members share the key, the first
            // entry in the service's order wins.
            ZDVipInfo result = null;
            try
            {
                var vips = GetVipInfoForVipNos(key);
                if (vips?.Count > 0) result = vips.FirstOrDefault();
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取会员信息(手机号)
        /// </summary>
        public static List<ZDVipInfo> GetVipInfoForTELs(string key)
        {
            // Phone counterpart of GetVipInfoForVipNos, with the same swallow-and-log handling: a
            // failed query and no match both return an empty list.
            var result = new List<ZDVipInfo>();
            try
            {
                var vipInfoResult = GetTelVipInfo(key);
                if (vipInfoResult.bResult)
                {
                    var vips = vipInfoResult.Lst;
                    if (vips?.Count > 0) result = vips;
                }
                else
                    throw new Exception("按手机号：【" + key + "】查询失败，原因：" + vipInfoResult.errMsg);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取会员信息（手机号）
        /// </summary>
        public static ZDVipInfo GetVipInfoForTEL(string key)
        {
            // Returns the first phone match, or null. A number shared by several members yields
            // whichever the service listed first.
            ZDVipInfo result = null;
            try
            {
                var vips = GetVipInfoForTELs(key);
                if (vips?.Count > 0) result = vips.FirstOrDefault();
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(ZDUnitiy), e);
            }
            return result;
        }
        /// <summary>
        /// 获取软件名称
        /// </summary>
        public static string GetSoftName()
        {
            // Maps SysPara.Trade to the product label used in memos and in AddShopBind's software
            // field. Trades without a case, such as Cashier_Center, keep this default label.
            string software = "威云POS商业版";

            // This switch and ImPort's data_from table cover different sets of trades. SelfStore
            // and Cashier_Sale have labels here but no data_from code there.
            switch (SysPara.Trade)
            {
                case PosTrade.Cashier_Food:
                    software = "威云POS快餐版";
                    break;
                case PosTrade.Cashier_Cloth:
                    software = "威云POS服装版";
                    break;
                case PosTrade.Cashier_Agr:
                    software = "威云POS农资版";
                    break;
                case PosTrade.SelfStore:
                    software = "自助服务";
                    break;
                case PosTrade.Cashier_Sale:
                    software = "威云POS地摊版";
                    break;
                case PosTrade.Cashier_CityMarket:
                    software = "威云POS街市版";
                    break;
                case PosTrade.Cashier_Mop:
                    software = "威云POS母婴版";
                    break;
                case PosTrade.Self_Cashier:
                    software = "威云POS自助收银";
                    break;
                case PosTrade.Cashier_Dirt:
                    software = "威云POS秤重版";
                    break;
                case PosTrade.店宝贝:
                    software = "店宝贝";
                    break;
                case PosTrade.云POS:
                    software = "威云POS智慧云";
                    break;
            }
            return software;
        }
        /// <summary>
        /// 获取客户项目名称
        /// </summary>
        public static string GetItemname()
        {
            // Chooses a customer label from substrings of DBName, tested in order, with the first
            // match winning. A DBName containing "poswit" but not "shopmall" gets the second
            // label, while one containing both gets the first. Names matching none keep the
            // default.
            var itemnme = "ralrovio";
            // DBName must be non-null here. Validate guarantees that, but calls that skip Validate
            // by passing a token rely on DBName having been set beforehand.
            if (DBName.Contains("shopmall"))
            {
                itemnme = "ralrovio";
            }
            else if (DBName.Contains("poswit"))
            {
                itemnme = "智云";
            }
            else if (DBName.Contains("shopsy"))
            {
                itemnme = "专卖";
            }
            return itemnme;
        }
        #endregion
    }



}
