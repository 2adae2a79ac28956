/*
 * Wraps a remote Windows service reached by HTTP POST at Host. It offers a connection test, token
 * retrieval and many item, member, sheet, coupon and import calls, and those calls all go through
 * one /SrvRequest endpoint. The settings are static properties shared by every call, so Host,
 * TokenEncryptCode and DBName must be set before use; Validate trims them and reports the first
 * one that is empty. Each business method takes an optional token and fetches one through GetToken
 * when it is blank. It then builds a type-specific parameter object, serializes it into
 * Param.ParmJson next to the token and an Action name, and posts the outer JSON. The reply is
 * decoded twice, first as RequestResult and then its SrvRequestResult string as BaseResult, and
 * each public method catches its own exceptions, so callers read bResult and errMsg instead of
 * catching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;


namespace MILELOR.Food.Model.ShopMall
{
    /// <summary>
    /// 智鼎
    /// </summary>
    public static class ZDUnitiy
    {
        /// <summary>
        /// 智鼎Windows服务
        /// </summary>
        public static string Host { get; set; }
        /// <summary>
        /// Sent to the token endpoint as SimpleCode by GetToken and checked by Validate, which
        /// trims it in place; it never appears in /SrvRequest calls.
        /// </summary>
        public static string TokenEncryptCode { get; set; }
        /// <summary>
        /// 智鼎账套数据库名
        /// </summary>
        public static string DBName { get; set; }

        /// <summary>
        /// 智鼎签名
        /// </summary>
        public static string gzSign { get;private set; } = "YOUR_GZ_SIGN";


        /// <summary>
        /// 绑定代码
        /// </summary>
        public static string bindCode { get; set; }

        /// <summary>
        /// Copied into nearly every request parameter as zgShop, and into JsonInfo.zg_id by ImPort.
        /// </summary>
        public static string zgShop { get; set; }

        /// <summary>
        /// Copied into nearly every request parameter as gzKey, and into JsonInfo.zg_key by ImPort.
        /// </summary>
        public static string gzKey { get; set; }

        /// <summary>
        /// 测试智鼎连接是否可用接口
        /// </summary>
        /// <returns></returns>
        public static BizResult Test()
        {
            // The result starts as a failure, and only a reply that echoes the sent test text sets
            // bResult to true.
            BizResult res = new BizResult();
            res.bResult = false;
            try
            {

                // Validate both trims the static settings and returns the message for the first
                // missing one. A non-empty message is thrown here so that the catch below stores
                // it in errMsg and logs it, which is the one path by which a configuration gap
                // reaches the caller of Test.
                string msg = Validate();
                if (!string.IsNullOrEmpty(msg) && msg.Trim() != "")
                {
                    throw new Exception(msg);
                }

            

                if (Host == "")
                {
                    throw new Exception("智鼎Windows服务为空");

                }
                // The test endpoint sits directly under Host, unlike the business calls: with Host
                // "H" the url becomes "H/Test".
                string url = Host + "/Test";
                Test parm = new Test
                {
                    Testtxt = "OK"
                };

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎测试接口参数:" + inJson);
                // The returned string is logged before it is parsed, so the debug log still holds
                // the raw reply if the parse below yields nothing usable.
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎测试接口结果:" + retresult);
                TestResultModel rs = JsonHelp.ToObject<TestResultModel>(retresult);
                // The echoed TestResult is compared with the sent Testtxt, "OK". If parsing yields
                // null, rs?.TestResult is null and never equals "OK", so the result reports no
                // connection without an exception.
                res.bResult = rs?.TestResult == parm.Testtxt;
                Log.WriteDebug("智鼎 TestResult:" + rs?.TestResult);

                Log.WriteDebug(string.Format("智鼎 is Connection:{0}", res.bResult));
            }
            catch (Exception ex)
            {
                // errMsg holds either the Validate text or the transport or parse error; bResult
                // is still false from the initial assignment.
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return res;
        }


        /// <summary>
        /// 验证传入参数
        /// </summary>
        /// <returns></returns>
        private static string Validate()
        {

            // Returns an empty string when all three required settings are present. Otherwise it
            // returns the message for the first empty one, checked in the order Host,
            // TokenEncryptCode, DBName.
            string msg = string.Empty;
            // Each setting is normalized in place, so after this call none of the three is null.
            // For example " H " becomes "H" and null becomes "". A value made only of spaces also
            // becomes "", because Trim removes all of it, and it then fails the check below.
            Host = string.IsNullOrEmpty(Host) ? "" : Host.Trim();
            TokenEncryptCode = string.IsNullOrEmpty(TokenEncryptCode) ? "" : TokenEncryptCode.Trim();
            DBName = string.IsNullOrEmpty(DBName) ? "" : DBName.Trim();

            // Checks stop at the first failure. With Host set and both TokenEncryptCode and DBName
            // empty, only the TokenEncryptCode message comes back, so a caller fixing settings one
            // message at a time may see several in turn.
            if (Host == "")
            {
                msg = "智鼎Windows服务为空，请在后台设置后重启软件";
                return msg;
            }
            if (TokenEncryptCode == "")
            {
                msg = "智鼎Token加密串为空，请在后台设置后重启软件";
                return msg;
            }
            if (DBName == "")
            {
                msg = "智鼎账套数据库名为空，请在后台设置后重启软件";
                return msg;
            }

            // Reached only when all three checks passed, so msg is still the empty string set at
            // the start.
            return msg;

        }

        /// <summary>
        /// 获取智鼎token
        /// </summary>
        /// <returns></returns>
        public static BizResult GetToken()
        {
            // Defaults to a generic failure text. That text is what callers see on every path
            // other than an accepted token or a Validate failure, including exceptions, because
            // the catch below only logs.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "获取Token失败";
            try
            {
                // Unlike Test, a validation failure returns at once with the Validate message in
                // errMsg instead of throwing.
                string msg = Validate();
                if (!string.IsNullOrEmpty(msg) && msg.Trim() != "")
                {
                    res.bResult = false;
                    res.errMsg = msg;
                    return res;
                }
                // The token comes from its own endpoint rather than /SrvRequest and needs only
                // TokenEncryptCode, sent as SimpleCode. Every business method without a token
                // makes this extra request first, so passing a token obtained once saves one round
                // trip per call.
                string url = Host + "/GetRSAToken";
                RSAToken parm = new RSAToken { SimpleCode = TokenEncryptCode };
                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎获取Token参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎获取Token结果:" + retresult);
                // The reply is double encoded: the outer object carries GetRSATokenResult as a
                // JSON string, which is parsed a second time as BaseResult.
                RSATokenResult rs = JsonHelp.ToObject<RSATokenResult>(retresult);
                if (rs != null)
                {

                    var br = JsonHelp.ToObject<BaseResult>(rs.GetRSATokenResult);
                    // A null inner result counts as false through the null-conditional and
                    // null-coalescing operators, so a missing or unparseable inner string leaves
                    // the failure defaults in place.
                    if (br?.bResult ?? false)
                    {
                        res.bResult = true;
                        // The token goes back in S. Every business method below that fetches its
                        // own token reads it from resToken.S and sends it as Param.Token.
                        res.S = br.data;
                        // The token value itself is written to the debug log.
                        Log.WriteDebug("智鼎 Token:" + br.data);

                    }

                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }

        /// <summary>
        /// 自定义查询SQL接口
        /// </summary>
        /// <param name="sql">执行SQL</param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult GetCustomSql(string sql, string token = "")
        {
            // Runs the given SQL text remotely and returns the raw data string of the reply in S.
            // Parsing that string into rows is left to the caller, unlike the member lookups that
            // fill Lst.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                // A null, empty or all-space token triggers GetToken, which also runs Validate. A
                // supplied token skips both, so Host and DBName are then used exactly as they are
                // currently set, untrimmed if Validate has not run yet. The same check opens every
                // business method below.
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    // On token failure, errMsg and bResult are copied into this method's own
                    // result rather than returning resToken, so the return object is always the
                    // one created here.
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;

                }
                string url = Host + "/SrvRequest";
                // The request has two layers. Param is the envelope posted to /SrvRequest, and
                // pPram is serialized to a string and stored in Param.ParmJson, so the posted body
                // holds JSON inside a JSON string. Every /SrvRequest call in this class follows
                // this shape.
                Param parm = new Param();

                CustomSqlParam pPram = new CustomSqlParam();
                // parm carries the SQL text as given, ReturnResults and JsonData are fixed to
                // true, bizType names the operation, and DB, gzSign, gzKey and zgShop come from
                // the static settings.
                pPram.parm = sql;
                pPram.ReturnResults = true;
                pPram.bizType = "SqlImplement";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                // Action picks the remote handler. This call uses _A_CustomSql, while most member
                // calls share _A_VipInfo and differ only by bizType and the parameter type.
                parm.Action = "_A_CustomSql";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎执行SQL参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎执行SQL结果:" + retresult);
                // As with the token reply, RequestResult wraps a JSON string, SrvRequestResult,
                // which is parsed a second time as BaseResult.
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    // There are three outcomes. No inner result gives a generic unknown-error
                    // text, success copies data into S, and a remote failure copies ErrID as text
                    // into sErrCode and ErrMsg into errMsg. A null rs skips all three and keeps
                    // the initial failure values.
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.S = br.data;

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;


                    }
                }


            }
            catch (Exception ex)
            {

                // The exception is only logged; errMsg keeps the initial query-failure text, so
                // the cause shows only in the log.
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 上传商品的信息到智鼎系统接口
        /// </summary>
        public static BizResult ItemInfoAdd(
     string ItemName
   , string Barcode
   , string ItemFlag
   , string ItemSubNo
   , string ItemSubName
   , string UnitNo
   , string ItemSize
   , string ItemClsNo
   , string SupNo
   , string SaleNo
   , decimal Price
   , decimal SalePrice
   , decimal VipPrice, string token = "")
        {

            // Sends one item record with its three prices under bizType ItemInfoAdd and Action
            // _A_Item. On success only bResult is set, and no data from the reply is returned.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "上传失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    // Here the token failure result itself is returned, so the caller gets
                    // GetToken's object and errMsg rather than this method's upload-failure text.
                    if (!resToken.bResult)
                        return resToken;
                    token = resToken.S;
                }

                // Every argument is copied one to one into ZDItemParam. The prices keep their
                // decimal values, with no rounding or range check here, so 12.345 goes out as
                // 12.345.
                ZDItemParam pPram = new ZDItemParam();
                pPram.ItemName = ItemName;
                pPram.Barcode = Barcode;
                pPram.ItemFlag = ItemFlag;
                pPram.ItemSubNo = ItemSubNo;
                pPram.ItemSubName = ItemSubName;
                pPram.UnitNo = UnitNo;
                pPram.ItemSize = ItemSize;
                pPram.ItemClsNo = ItemClsNo;
                pPram.SupNo = SupNo;
                pPram.SaleNo = SaleNo;
                pPram.Price = Price;
                pPram.SalePrice = SalePrice;
                pPram.VipPrice = VipPrice;
                // The three static settings are appended after the item fields, and bizType, DB
                // and JsonData complete the inner object before it is serialized.
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.bizType = "ItemInfoAdd";
                pPram.DB = DBName;
                pPram.JsonData = true;

                string url = Host + "/SrvRequest";

                Param parm = new Param();
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_Item";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎执行商品上传参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎执行商品上传结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                // If rs is null, bResult stays false and errMsg keeps the initial upload-failure
                // text.
                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {

                // Only errMsg records the exception; this catch does not call Log.WriteLog, so the
                // exception does not appear in the log from here.
                res.errMsg = ex.Message;
            }
            return res;
        }



        /// <summary>
        /// 数据导入传入类型为：ImPort
        /// </summary>
        public static BizResult ImPort(List<saleitem> saleitems
 , List<salepay> salepays, string cover_flag = "0", string token = "")
        {

            // Uploads a batch of sale lines and payments as one ImPort record through Action
            // _W_UpData. The rows are wrapped in JsonInfo, which is serialized into ImportParam,
            // which is serialized into Param, so the posted body nests JSON strings three levels
            // deep.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "上传失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }
                // Null lists are replaced by empty ones so that the Sum below works and the
                // serialized arrays are present. With both lists null, a record with no lines, a
                // zero amount and sale_cnt 1 is still sent.
                if (saleitems == null)
                    saleitems = new List<saleitem>();
                if (salepays == null)
                    salepays = new List<salepay>();

                string url = Host + "/SrvRequest";

                Param parm = new Param();
                ImportParam pPram = new ImportParam();

                JsonInfo jInfo = new JsonInfo();


                // JsonInfo uses its own names, zg_id and zg_key, for the same zgShop and gzKey
                // values that ImportParam also carries in its own fields.
                jInfo.zg_id = zgShop;
                jInfo.zg_key = gzKey;
                // upload_date is the local time at the moment of the call, formatted yyyy-MM-dd
                // HH:mm:ss with a 24-hour hour field, so an afternoon upload shows an hour from 12
                // to 23.
                jInfo.upload_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // device_id is taken from SysParam.Jh as is.
                jInfo.device_id = SysParam.Jh;
                // sale_cnt is fixed at 1 whatever the number of saleitems passed in.
                jInfo.sale_cnt = 1;
                // sale_amount is the sum of the line amounts only, and salepays do not enter it.
                // Lines of 12.50 and 7.50 give 20.00, whatever the payments total; an empty list
                // gives 0.
                jInfo.sale_amount = saleitems.Sum(p => p.sale_amount);
                // cover_flag goes out unchanged; its default is "0".
                jInfo.cover_flag = cover_flag;
                jInfo.saleitems = saleitems;
                jInfo.salepays = salepays;


                pPram.JsonInfo = JsonHelp.ToString(jInfo);

                // Unlike the other requests, this one names the operation in TableType rather than
                // bizType.
                pPram.TableType = "ImPort";
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = gzKey;
                pPram.zgShop = zgShop;
                pPram.DB = DBName;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_W_UpData";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎执行上传参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎执行上传结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {

                // The exception message replaces errMsg and is also logged.
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return res;
        }


        /// <summary>
        /// 绑定店铺
        /// </summary>
        public static BizResult AddShopBind(string versionMumber, string token = "")
        {
            // Binds the shop given by the static bindCode, zgShop and gzKey, and sends the
            // caller's version string. The initial errMsg is a short label, and callers see it
            // when the reply is null.
            BizResult res = new BizResult
            {
                bResult = false,
                errMsg = "绑定"
            };
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";

                Param parm = new Param();
                ShopBindParam pPram = new ShopBindParam();
                // software is a fixed literal and versionMumber comes from the caller. gzSign is
                // not set on this request, although the other /SrvRequest calls set it.
                pPram.software = "餐天下";
                pPram.versionMumber = versionMumber;
                // bindCode is read from the static property at call time, so it must be assigned
                // before this call.
                pPram.bindCode = bindCode;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.bizType = "AddShopBind";
                pPram.DB = DBName;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_ShopBind";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎绑定店铺参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎绑定店铺结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        // Success replaces errMsg with a success text, so a caller can show errMsg
                        // in both the success and the failure case.
                        res.errMsg = "绑定成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {

                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return res;
        }


        /// <summary>
        /// 根据会员卡号获取会员信息
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        /// <returns>[{"Name":"姓名","phone":"手机号","birthday":"生日","sex":"性别" ,"VipType":"VIP类别","SpareCash":"余额","ConstAmt":"累计消费","ValidDate":"有效期"}]</returns>
        public static BizResultPlus<ZDVipInfo> GetVipInfo(string vipNo, string token = "")
        {
            // Looks up members by card number and returns the parsed rows in Lst.
            // GetVipInfoForVipNos builds on this and checks Lst?.Count before using it, since a
            // successful query may bring back no rows.
            BizResultPlus<ZDVipInfo> res = new BizResultPlus<ZDVipInfo>();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    // On token failure only errMsg is copied; bResult is already false, so the
                    // result still reads as a failure.
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipInfoParam pPram = new VipInfoParam();
                pPram.VipNo = vipNo;
                pPram.bizType = "GetVipInfo";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎会员卡号获取会员信息接口参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎会员卡号获取会员信息接口结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    // Success is tested before null here, while other methods test null first; for
                    // each reply the branch taken is the same either way.
                    if (br != null && br.bResult)
                    {
                        // br.data is parsed as a list of ZDVipInfo, and errMsg becomes a success
                        // text alongside bResult.
                        res.Lst = JsonHelp.ToObject<List<ZDVipInfo>>(br.data);
                        res.bResult = true;
                        res.errMsg = "成功";

                    }
                    else if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 按其他条件获取会员信息
        /// </summary>
        /// <param name="where">用SQL语句返回的列作为条件替换@SqlWhere$</param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<ZDVipInfo> GetWhereVipInfo(string where, string token = "")
        {
            // Sends the same GetVipInfo bizType and _A_VipInfo Action as the card lookup. The
            // difference on the wire is the parameter object, VipInfoWhereParam, whose Where text
            // replaces VipNo.
            BizResultPlus<ZDVipInfo> res = new BizResultPlus<ZDVipInfo>();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipInfoWhereParam pPram = new VipInfoWhereParam();
                // The where text goes out unchanged.
                pPram.Where = where;
                pPram.bizType = "GetVipInfo";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎其他条件获取会员信息接口参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎其他条件获取会员信息接口结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);


                    // Same success-first order as GetVipInfo; the parsed rows fill Lst and errMsg
                    // becomes a success text.
                    if (br != null && br.bResult)
                    {
                        res.Lst = JsonHelp.ToObject<List<ZDVipInfo>>(br.data);
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {

                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 按手机号获取会员信息
        /// </summary>
        /// <param name="tel"></param>
        /// <returns></returns>
        public static BizResultPlus<ZDVipInfo> GetTelVipInfo(string tel, string token = "")
        {
            // Phone-number variant of the member lookup, sending Tel in VipInfoTelParam with the
            // same bizType and Action. GetVipInfoForTELs builds on it.
            BizResultPlus<ZDVipInfo> res = new BizResultPlus<ZDVipInfo>();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipInfoTelParam pPram = new VipInfoTelParam();

                pPram.bizType = "GetVipInfo";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                pPram.Tel = tel;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎电话号码获取会员信息接口参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎电话号码获取会员信息接口结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        // The parsed rows fill Lst on success, exactly as in the card lookup.
                        res.Lst = JsonHelp.ToObject<List<ZDVipInfo>>(br.data);
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;


                    }
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 判断会员在当前机构是否允许积分接口
        /// </summary>
        /// <returns></returns>
        public static BizResult GetBranchCanIntegral(string vipNo, string token = "")
        {
            // Asks whether the member may earn points at the current branch and returns the answer
            // in B. bResult here means only that the question was answered, not that the answer
            // was yes.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {


                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                BranchCanIntegral pPram = new BranchCanIntegral();
                pPram.VipNo = vipNo;
                // The branch is SysParam.BranchNo rather than a parameter, so the answer always
                // concerns the branch this program is set up for.
                pPram.BranchJg = SysParam.BranchNo;
                pPram.bizType = "BranchCanIntegral";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎判断会员在当前机构是否可以积分参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎判断会员在当前机构是否可以积分结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        // The reply data is parsed as a list of BaseData rows, and only Column1 of
                        // the first row is read.
                        var dt = JsonHelp.ToObject<List<BaseData>>(br.data);
                        if (dt?.Count > 0)
                        {
                            var cl = dt.FirstOrDefault().Column1;
                            // Column1 is trimmed and compared with "1": " 1 " gives true, while
                            // "0", "Y", an empty value or null give false.
                            cl = string.IsNullOrEmpty(cl) ? "" : cl.Trim();
                            res.B = cl == "1";
                            res.bResult = true;
                        }
                        else
                        {
                            // No rows still counts as an answered query, and the answer is no:
                            // bResult true with B false.
                            res.B = false;
                            res.bResult = true;
                        }

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;


                    }
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 判断会员在当前机构是否允许使用储值
        /// </summary>
        /// <param name="vipNo"></param>
        /// <returns></returns>
        public static BizResult GetBranchCanSpare(string vipNo, string token = "")
        {
            // Stored-value variant of GetBranchCanIntegral. It uses the same BranchCanIntegral
            // parameter type with bizType BranchCanSpare and the same first-row Column1 rule, and
            // it also sets errMsg to a success text on both answered paths.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                BranchCanIntegral pPram = new BranchCanIntegral();
                pPram.VipNo = vipNo;
                pPram.BranchJg = SysParam.BranchNo;
                // Only bizType differs from the points check; VipNo and BranchJg are filled the
                // same way.
                pPram.bizType = "BranchCanSpare";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";



                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎会员是否允许使用储值参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎会员是否允许使用储值结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        var dt = JsonHelp.ToObject<List<BaseData>>(br.data);
                        if (dt?.Count > 0)
                        {
                            var cl = dt.FirstOrDefault().Column1;
                            cl = string.IsNullOrEmpty(cl) ? "" : cl.Trim();
                            // B is true only for a trimmed "1", as in the points check.
                            res.B = cl == "1";
                            res.bResult = true;
                            res.errMsg = "成功";
                        }
                        else
                        {
                            res.B = false;
                            res.bResult = true;
                            res.errMsg = "成功";
                        }

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;


                    }
                }
            }
            catch (Exception ex)
            {

                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }

        /// <summary>
        /// 判断会员在当前机构是否允许使用折扣
        /// </summary>
        /// <param name="vipNo"></param>
        /// <returns></returns>
        public static BizResult GetBranchCanZK(string vipNo, string token = "")
        {
            // Discount variant with bizType BranchCanZK. Request fields and the decoding of B
            // match GetBranchCanSpare.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                BranchCanIntegral pPram = new BranchCanIntegral();
                pPram.VipNo = vipNo;
                pPram.BranchJg = SysParam.BranchNo;
                pPram.bizType = "BranchCanZK";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";


                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎判断会员在当前机构是否允许使用折扣参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎判断会员在当前机构是否允许使用折扣结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        var dt = JsonHelp.ToObject<List<BaseData>>(br.data);
                        if (dt?.Count > 0)
                        {
                            var cl = dt.FirstOrDefault().Column1;
                            cl = string.IsNullOrEmpty(cl) ? "" : cl.Trim();
                            // B is true only for a trimmed "1"; an empty row list on the branch
                            // below gives false with bResult true.
                            res.B = cl == "1";
                            res.bResult = true;
                            res.errMsg = "成功";
                        }
                        else
                        {
                            res.B = false;
                            res.bResult = true;
                            res.errMsg = "成功";
                        }

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;


                    }
                }
            }
            catch (Exception ex)
            {

                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 会员消费积分，累计消费额
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="sheetAmt"></param>
        /// <param name="integral"></param>
        /// <returns></returns>
        public static BizResult VipSaleSheet(string vipNo, string sheetNo, decimal sheetAmt, decimal integral, DateTime saleDate, string token = "")
        {
            // Records a member sale with its sheet amount and points, together with the branch,
            // operator and sale time, under bizType VipSaleSheet. The initial errMsg is a
            // query-failure text, which callers see when rs is null.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipSaleSheetParam pPram = new VipSaleSheetParam();
                pPram.VipNo = vipNo;
                pPram.BranchJg = SysParam.BranchNo;
                // Operator and branch come from SysParam rather than from parameters, so a record
                // is always tagged with the logged-in settings.
                pPram.OperID = SysParam.operId;
                pPram.SheetNo = sheetNo;
                pPram.SheetAmt = sheetAmt;
                pPram.VipIntegral = integral;
                // Memo is a fixed literal, so every record written here carries the same note.
                pPram.Memo = "餐天下会员消费积分，累计消费额";
                // sDateTime is the caller's saleDate, not the current time, so a sale posted late
                // keeps its original time.
                pPram.sDateTime = saleDate;
                pPram.bizType = "VipSaleSheet";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;

                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎会员消费积分，累计消费额参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎会员消费积分，累计消费额结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;


                    }
                }
            }
            catch (Exception ex)
            {

                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }

        /// <summary>
        /// 会员使用储值卡付款
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="payAmt"></param>
        /// <returns></returns>
        public static BizResult GetVipPayAmt(string vipNo, string sheetNo, decimal payAmt, DateTime saleDate, string token = "")
        {
            // Deducts payAmt from the member's stored value for one sheet under bizType VipPayAmt.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "添加失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipPayAmtParam pPram = new VipPayAmtParam();
                pPram.VipNo = vipNo;
                pPram.BranchJg = SysParam.BranchNo;
                pPram.OperID = SysParam.operId;
                pPram.SheetNo = sheetNo;
                pPram.PayAmt = payAmt;
                pPram.Memo = "餐天下会员使用储值卡付款";
                pPram.sDateTime = saleDate;
                pPram.bizType = "VipPayAmt";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;

                // The inner object is serialized with JsonHelp.ToTimeString rather than ToString,
                // while the outer Param still uses ToString. VipIntegralAddDec, AddVipFlow,
                // StampCancel, StampApplyOrCancel, VipChangeAmt, VipIntegralToRetuAmt and
                // VipCheckGrant do the same; the remaining requests do not.
                parm.ParmJson = JsonHelp.ToTimeString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎会员使用储值卡付款参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎会员使用储值卡付款结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;


                    }
                }
                else
                {
                    // A null outer reply is reported here with an explicit unknown-error text
                    // instead of keeping the initial message.
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {

                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 按会员 卡号/姓名/手机号/生日获取会员信息
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="VipName"></param>
        /// <param name="Tel"></param>
        /// <param name="VipBirth"></param>
        /// <param name="Where"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<ZDVipInfo> GetSearchVip(string vipNo, string VipName, string Tel, string VipBirth,string Where, string token = "")
        {
            // Combined member search: card number, name, phone, birthday and a Where text are all
            // sent together under bizType SearchVip, and how they are combined is left to the
            // remote side.
            BizResultPlus<ZDVipInfo> res = new BizResultPlus<ZDVipInfo>();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                SearchVipParam pPram = new SearchVipParam();
                pPram.VipNo = vipNo;
                pPram.VipName = VipName;
                pPram.Tel = Tel;
                pPram.VipBirth = VipBirth;
                pPram.Where = Where;
                pPram.bizType = "SearchVip";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                // The parameter and result log lines share one label, so only their order in the
                // log tells them apart.
                Log.WriteDebug("智鼎会员查询列表:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎会员查询列表:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        // The parsed rows fill Lst; errMsg keeps its initial text even on success,
                        // so callers should read bResult, not errMsg.
                        res.Lst = JsonHelp.ToObject<List<ZDVipInfo>>(br.data);
                        res.bResult = true;
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }



        /// <summary>
        /// 根据会员卡号类别ID获取会员卡类别信息
        /// </summary>
        /// <param name="Type_id"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<ZDVipTypeInfo> GetVipTypeInfo(string Type_id, string token = "")
        {
            // Fetches card-type records for one Type_id into Lst as ZDVipTypeInfo rows.
            BizResultPlus<ZDVipTypeInfo> res = new BizResultPlus<ZDVipTypeInfo>();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipTypeInfoParam pPram = new VipTypeInfoParam();
                pPram.Type_id = Type_id;
                pPram.bizType = "GetVipTypeInfo";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎根据会员卡号类别ID获取会员卡类别信息参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎根据会员卡号类别ID获取会员卡类别信息结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        // On success errMsg is left at its initial text; bResult alone signals
                        // success.
                        res.Lst = JsonHelp.ToObject<List<ZDVipTypeInfo>>(br.data);
                        res.bResult = true;
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }

        /// <summary>
        /// 根据微盟会员卡类别编号获取会员卡类别信息
        /// </summary>
        /// <param name="Type_id"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<ZDVipTypeInfo> GetWMVipTypeInfo(string Type_id, string token = "")
        {
            // Uses the same GetVipTypeInfo bizType as the method above, but the code goes in
            // wmb_type of WMVipTypeInfoParam, so the two lookups differ only in which field
            // carries the key.
            BizResultPlus<ZDVipTypeInfo> res = new BizResultPlus<ZDVipTypeInfo>();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                WMVipTypeInfoParam pPram = new WMVipTypeInfoParam();
                pPram.wmb_type = Type_id;
                pPram.bizType = "GetVipTypeInfo";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎根据微盟会员卡类别编号获取会员卡类别信息参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎根据微盟会员卡类别编号获取会员卡类别信息结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        // Rows are parsed into the same ZDVipTypeInfo type as the Type_id lookup,
                        // so callers can handle both results alike.
                        res.Lst = JsonHelp.ToObject<List<ZDVipTypeInfo>>(br.data);
                        res.bResult = true;
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 获取单号
        /// </summary>
        /// <param name="SheetId"></param>
        /// <param name="sDateTime"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<BaseSheetNO> GetSelectSheetNo(string SheetId, DateTime sDateTime, string token = "")
        {
            // Requests sheet numbers for SheetId at the current branch and the given date through
            // Action _A_SheetNo with bizType Select; rows come back in Lst as BaseSheetNO.
            BizResultPlus<BaseSheetNO> res = new BizResultPlus<BaseSheetNO>();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                SelectSheetNOParam pPram = new SelectSheetNOParam();
                pPram.SheetId = SheetId;
                pPram.BranchJg = SysParam.BranchNo;
                // sDateTime is the caller's value, with no current-time default.
                pPram.sDateTime = sDateTime;
                pPram.bizType = "Select";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_SheetNo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎获取单号参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎获取单号结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.Lst = JsonHelp.ToObject<List<BaseSheetNO>>(br.data);
                        res.bResult = true;
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }





        /// <summary>
        /// 获取会员关联的小票积分
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <param name="VipNo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<BaseData> GetVipSheetIntegral(string SheetNo, string VipNo, string token = "")
        {
            // Reads the points linked to one sheet for one member and returns the raw BaseData
            // rows without interpreting them.
            BizResultPlus<BaseData> res = new BizResultPlus<BaseData>();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipSheetIntegral pPram = new VipSheetIntegral();
                pPram.SheetNo = SheetNo;
                pPram.VipNo = VipNo;
                pPram.bizType = "GetVipSheetIntegral";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎获取订单积分参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎获取订单积分结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    // Success is tested first; a null rs skips this block and keeps the initial
                    // failure values.
                    if (br != null && br.bResult)
                    {
                        res.Lst = JsonHelp.ToObject<List<BaseData>>(br.data);
                        res.bResult = true;

                    }
                    else if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }


            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }





        /// <summary>
        /// 作废单据
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <param name="VipNo"></param>
        /// <param name="SheetAmt"></param>
        /// <param name="VipIntegral"></param>
        /// <param name="sDateTime"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult GetVipCancelSheet(string SheetNo, string VipNo, string SheetAmt, string VipIntegral, DateTime sDateTime, string token = "")
        {
            // Voids a member sheet. Amount and points arrive as strings and are sent as strings,
            // whereas VipSaleSheet takes decimals, so formatting them is the caller's job.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipCancelSheetParam pPram = new VipCancelSheetParam();
                pPram.SheetNo = SheetNo;
                pPram.VipNo = VipNo;
                pPram.BranchJg = SysParam.BranchNo;
                pPram.OperID = SysParam.operId;
                pPram.SheetAmt = SheetAmt;
                pPram.VipIntegral = VipIntegral;
                // Memo is fixed; operator and branch come from SysParam, and sDateTime from the
                // caller.
                pPram.Memo = "餐天下作废单据";
                pPram.sDateTime = sDateTime;
                pPram.bizType = "VipCancelSheet";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎作废单据参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎作废单据结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }

        /// <summary>
        /// 作废小票,储值卡退款
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <param name="VipNo"></param>
        /// <param name="PayAmt"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult GetVipDeleteSaleSheet(string SheetNo, string VipNo, string PayAmt, string token = "")
        {
            // Voids a sale and refunds stored value. PayAmt is a string, and no time field is
            // sent, unlike GetVipCancelSheet.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipDeleteSaleSheetParam pPram = new VipDeleteSaleSheetParam();
                pPram.SheetNo = SheetNo;
                pPram.VipNo = VipNo;
                pPram.BranchJg = SysParam.BranchNo;
                pPram.OperID = SysParam.operId;
                pPram.PayAmt = PayAmt;
                pPram.Memo = "餐天下作废小票，储值卡退款";
                pPram.bizType = "VipDeleteSaleSheet";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎作废小票，储值卡退款参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎作废小票，储值卡退款结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        // Success sets only bResult; errMsg keeps the initial failure text.
                        res.bResult = true;
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;


                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {

                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }





        /// <summary>
        /// 获取会员积分
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<BaseData> GetVipIntegral(string vipNo, string token = "")
        {
            // Points balance query. It shares VipInfoParam with the other per-member reads, and
            // only bizType changes; the BaseData rows come back unreduced, so the caller picks out
            // the value.
            BizResultPlus<BaseData> res = new BizResultPlus<BaseData>();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipInfoParam pPram = new VipInfoParam();
                pPram.VipNo = vipNo;
                pPram.bizType = "GetVipIntegral";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎获取会员积分:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎获取会员积分:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        // The rows are parsed from br.data as BaseData; errMsg keeps its initial
                        // text on success.
                        res.Lst = JsonHelp.ToObject<List<BaseData>>(br.data);
                        res.bResult = true;

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 获取会员余额
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<BaseData> GetVipSpareCash(string vipNo, string token = "")
        {
            // Balance query with bizType GetVipSpareCash, built like the points query.
            BizResultPlus<BaseData> res = new BizResultPlus<BaseData>();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipInfoParam pPram = new VipInfoParam();
                pPram.VipNo = vipNo;
                pPram.bizType = "GetVipSpareCash";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎获取会员余额:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎获取会员余额:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                // A null rs skips this block here, so bResult stays false with the initial failure
                // text instead of the explicit unknown-error text used by the points query.
                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.Lst = JsonHelp.ToObject<List<BaseData>>(br.data);
                        res.bResult = true;

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;


                    }
                }
            }
            catch (Exception ex)
            {

                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 获取会员累计消费
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<BaseData> GetVipConstAmt(string vipNo, string token = "")
        {
            // Cumulative spending query with bizType GetVipConstAmt, built like the points query,
            // including the explicit handling of a null reply.
            BizResultPlus<BaseData> res = new BizResultPlus<BaseData>();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipInfoParam pPram = new VipInfoParam();
                pPram.VipNo = vipNo;
                pPram.bizType = "GetVipConstAmt";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎获取会员累计消费参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎获取会员累计消费结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.Lst = JsonHelp.ToObject<List<BaseData>>(br.data);
                        res.bResult = true;

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }




        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="VipNo"></param>
        /// <param name="FullAmt"></param>
        /// <param name="GiveAmt"></param>
        /// <param name="SaleMan"></param>
        /// <param name="PayWay"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<BaseData> GetVipFullAmt(string VipNo, decimal FullAmt, decimal GiveAmt, string SaleMan, string PayWay, string token = "")
        {
            // Tops up stored value with the paid FullAmt plus the GiveAmt bonus. SaleMan and
            // PayWay come from the caller, and operator and branch from SysParam; on success the
            // reply rows are returned in Lst.
            BizResultPlus<BaseData> res = new BizResultPlus<BaseData>();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {


                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipFullAmtParam pPram = new VipFullAmtParam();
                pPram.VipNo = VipNo;
                pPram.OperID = SysParam.operId;
                pPram.BranchJg = SysParam.BranchNo;
                // Both amounts are sent separately as given, so a top-up of 100 with a bonus of 20
                // sends FullAmt 100 and GiveAmt 20, not 120.
                pPram.FullAmt = FullAmt;
                pPram.GiveAmt = GiveAmt;
                pPram.Memo = "餐天下会员充值";
                pPram.SaleMan = SaleMan;
                pPram.PayWay = PayWay;
                pPram.bizType = "VipFullAmt";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎会员充值参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎会员充值结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.Lst = JsonHelp.ToObject<List<BaseData>>(br.data);
                        res.bResult = true;
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }


            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }




        /// <summary>
        /// 储值卡退款
        /// </summary>
        /// <param name="VipNo"></param>
        /// <param name="SheetNo"></param>
        /// <param name="SheetAmt"></param>
        /// <param name="PayAmt"></param>
        /// <param name="VipIntegral"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult GetVipRetSheet(string VipNo, string SheetNo, decimal SheetAmt, decimal PayAmt, decimal VipIntegral, string token = "")
        {
            // Refund against a sheet. Sheet amount, paid amount and points go out as decimals
            // under bizType VipRetSheet with a fixed Memo.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {


                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipRetSheetParam pPram = new VipRetSheetParam();
                pPram.VipNo = VipNo;
                pPram.OperID = SysParam.operId;
                pPram.BranchJg = SysParam.BranchNo;
                pPram.SheetNo = SheetNo;
                pPram.SheetAmt = SheetAmt;
                pPram.PayAmt = PayAmt;
                pPram.VipIntegral = VipIntegral;
                pPram.Memo = "餐天下退款";
                pPram.bizType = "VipRetSheet";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎储值卡退款参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎储值卡退款结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        // Success sets a success text as well as bResult.
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }



        /// <summary>
        /// 多方式积分添加
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="vip"></param>
        /// <param name="consAmt"></param>
        /// <param name="vipIntegral"></param>
        /// <param name="memo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult VipIntegralAddDec(string sheetNo, string vip, decimal consAmt, decimal vipIntegral, string memo, string token = "")
        {
            // Adds or deducts points together with a consumption amount under bizType
            // VipIntegralAddDec. The caller's memo is used instead of a fixed one.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {


                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipIntegralAddDecParam pPram = new VipIntegralAddDecParam();
                pPram.BranchJg = SysParam.BranchNo;
                pPram.OperID = SysParam.operId;
                pPram.SheetNo = sheetNo;
                pPram.VipNo = vip;
                pPram.ConsAmt = consAmt;
                pPram.VipIntegral = vipIntegral;
                pPram.Memo = memo;
                // SaleMan is set to SysParam.operId, the same value as OperID, rather than taken
                // from a parameter.
                pPram.SaleMan = SysParam.operId;
                pPram.bizType = "VipIntegralAddDec";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToTimeString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                // This log label is the same as the one in AddVipFlow, so only the logged
                // parameters tell the two calls apart.
                Log.WriteDebug("智鼎新增会员流水参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎新增会员流水结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }

        /// <summary>
        /// 新增会员流水
        /// </summary>
        /// <param name="FlowId"></param>
        /// <param name="OperDate"></param>
        /// <param name="VipNo"></param>
        /// <param name="OperType"></param>
        /// <param name="OldMoney"></param>
        /// <param name="OperMoney"></param>
        /// <param name="NewMoney"></param>
        /// <param name="MoneyType"></param>
        /// <param name="OperShow"></param>
        /// <param name="SheetNo"></param>
        /// <param name="CardType"></param>
        /// <param name="SaleMan"></param>
        /// <param name="GiveAmt"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult AddVipFlow(int FlowId, DateTime OperDate, string VipNo, string OperType, decimal OldMoney,
            decimal OperMoney, decimal NewMoney, string MoneyType, string OperShow, string SheetNo, string CardType,
            string SaleMan, decimal GiveAmt, string token = "")
        {
            // Writes a stored-value flow record under bizType AddVipFlow, with FlowId, time, type
            // and amounts all supplied by the caller.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {


                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                AddVipFlowParam pPram = new AddVipFlowParam();
                pPram.FlowId = FlowId;
                pPram.OperID = SysParam.operId;
                pPram.BranchJg = SysParam.BranchNo;
                pPram.OperDate = OperDate;
                pPram.VipNo = VipNo;
                pPram.OperType = OperType;
                // The three amounts are sent as given; for example 100, 20 and 120 go out
                // unchanged, and no relation between them is computed here.
                pPram.OldMoney = OldMoney;
                pPram.OperMoney = OperMoney;
                pPram.NewMoney = NewMoney;
                pPram.MoneyType = MoneyType;
                pPram.OperShow = OperShow;
                // Memo is fixed, while SaleMan here comes from the caller, unlike
                // VipIntegralAddDec.
                pPram.Memo = "餐天下会员流水";
                pPram.SheetNo = SheetNo;
                pPram.CardType = CardType;
                pPram.SaleMan = SaleMan;
                pPram.GiveAmt = GiveAmt;
                pPram.bizType = "AddVipFlow";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToTimeString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎新增会员流水参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎新增会员流水结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }



        /// <summary>
        /// 验证会员卡密码
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="pwd"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult VipCheckPass(string vipNo, string pwd, string token = "")
        {
            // Checks a card password remotely; bResult true means the remote side accepted it, and
            // a rejection arrives as ErrID and ErrMsg.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipCheckPassParam pPram = new VipCheckPassParam();
                pPram.VipNo = vipNo;
                pPram.Pass = pwd;
                pPram.bizType = "VipCheckPass";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                // Only vipNo is logged for the request, so the password inside inJson is not
                // written to the debug log; the reply is still logged in full.
                Log.WriteDebug("智鼎验证会员卡密码参数:" + vipNo);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎验证会员卡密码结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";
                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception ex)
            {

                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }



        /// <summary>
        ///  付款（包含赠送）
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="payAmt"></param>
        /// <param name="PayGiveAmt"></param>
        /// <param name="saleDate"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult VipPosSalePay(string vipNo, string sheetNo, decimal payAmt, decimal PayGiveAmt, DateTime saleDate, string token = "")
        {
            // Sends the same bizType VipPayAmt as GetVipPayAmt but adds PayGiveAmt. Its inner
            // object is serialized with ToString rather than ToTimeString, so the two payment
            // calls are encoded differently.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "添加失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipPosSalePayParam pPram = new VipPosSalePayParam();
                pPram.VipNo = vipNo;
                pPram.BranchJg = SysParam.BranchNo;
                pPram.OperID = SysParam.operId;
                pPram.SheetNo = sheetNo;
                pPram.PayAmt = payAmt;
                // The paid and bonus amounts are sent as separate fields, and the total is not
                // computed here.
                pPram.PayGiveAmt = PayGiveAmt;
                pPram.Memo = "餐天下会员使用储值卡付款(包含赠送金额)";
                pPram.sDateTime = saleDate;
                pPram.bizType = "VipPayAmt";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎会员使用储值卡付款(包含赠送金额)参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎会员使用储值卡付款(包含赠送金额)结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;


                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {

                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 获取礼券信息
        /// </summary>
        /// <param name="stampNo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<ZDStampInfo> GetStampInfo(string stampNo, string token = "")
        {
            // Coupon lookup by number through Action _A_Stamp and bizType GetLqInfoFromNo; rows
            // are parsed into ZDStampInfo.
            BizResultPlus<ZDStampInfo> res = new BizResultPlus<ZDStampInfo>();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                StampInfoParam pPram = new StampInfoParam();
                pPram.StampNo = stampNo;
                pPram.bizType = "GetLqInfoFromNo";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_Stamp";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎礼券号获取礼券信息接口参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎礼券号获取礼券信息接口结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        // On success errMsg keeps its initial text; bResult and Lst carry the
                        // outcome.
                        res.Lst = JsonHelp.ToObject<List<ZDStampInfo>>(br.data);
                        res.bResult = true;
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "查询发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 礼券作废
        /// </summary>
        /// <param name="stampNo"></param>
        /// <param name="sheet_no"></param>
        /// <param name="datetime"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult StampCancel(string stampNo, string sheet_no, string datetime, string token = "")
        {
            // Sends bizType LqSale for one coupon with a sheet number and a time string the caller
            // has already formatted, since sDateTime here is a string rather than a DateTime.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                StampAmtParam pPram = new StampAmtParam();
                pPram.StampNo = stampNo;
                pPram.SheetNo = sheet_no;
                pPram.sDateTime = datetime;
                pPram.bizType = "LqSale";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToTimeString(pPram);
                parm.Token = token;
                parm.Action = "_A_Stamp";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎新礼券核销参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎新礼券核销付款结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";
                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, and errMsg keeps its initial query-failure text.
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 礼券申领（1）、核销（2）接口
        /// 2017-09-28新增
        /// </summary>
        /// <param name="stampNo"></param>
        /// <param name="cardStatus"></param>
        /// <param name="sheet_no"></param>
        /// <param name="datetime"></param>
        /// <param name="memo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult StampApplyOrCancel(string stampNo, string cardStatus, string sheet_no, string datetime, string memo, string token = "")
        {
            // Sends bizType UpdateStampSale with the caller's cardStatus, sheet, time string and
            // memo. cardStatus goes out unchanged, so any value other than those the summary lists
            // is left to the remote side.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                StampApplyCancel pPram = new StampApplyCancel();
                pPram.StampNo = stampNo;
                pPram.SheetNo = sheet_no;
                pPram.sDateTime = datetime;
                pPram.Memo = memo;
                pPram.CardStatus = cardStatus;
                pPram.bizType = "UpdateStampSale";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToTimeString(pPram);
                parm.Token = token;
                parm.Action = "_A_Stamp";

                string inJson = JsonHelp.ToString(parm);
                // Uses the same log labels as StampCancel, so only the logged bizType tells them
                // apart.
                Log.WriteDebug("智鼎新礼券核销参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎新礼券核销付款结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";
                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        /// 零钱暂存，零钱付款
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="chgType"></param>
        /// <param name="chgAmt"></param>
        /// <param name="memo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult VipChangeAmt(string vipNo, string sheetNo, int chgType, decimal chgAmt, string memo, string token = "")
        {
            // Sends a change amount for a member and sheet under bizType VipChangeAmt. The integer
            // chgType chooses between the two operations named in the summary and is sent as
            // given.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipChangeAmtParam pPram = new VipChangeAmtParam();

                pPram.VipNo = vipNo;
                // The branch comes from SysParam; unlike the payment calls, no operator or time
                // field is set.
                pPram.BranchJg = SysParam.BranchNo;
                pPram.SheetNo = sheetNo;
                pPram.ChgType = chgType;
                pPram.ChgAmt = chgAmt;
                pPram.Memo = memo;
                pPram.bizType = "VipChangeAmt";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;

                parm.ParmJson = JsonHelp.ToTimeString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎零钱暂存，零钱付款参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎零钱暂存，零钱付款结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";
                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return res;
        }


        /// <summary>
        /// 获取会员暂存金额（零钱扫码）
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<BaseData> GetVipChangeAmt(string vipNo, string token = "")
        {
            // Reads a member's held change amount under bizType GetVipChangeAmt and sets a success
            // text when the reply is accepted.
            BizResultPlus<BaseData> res = new BizResultPlus<BaseData>();
            res.errMsg = "查询失败";
            res.bResult = false;
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipInfoParam pPram = new VipInfoParam();
                pPram.VipNo = vipNo;
                pPram.bizType = "GetVipChangeAmt";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎获取会员暂存金额参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎获取会员暂存金额结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.Lst = JsonHelp.ToObject<List<BaseData>>(br.data);
                        res.bResult = true;
                        res.errMsg = "查询成功";

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }








        /// <summary>
        /// 获取会员暂存金额（零钱扫码）
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<BaseData> GetVipReturnAmt(string vipNo, string token = "")
        {
            // Built like GetVipChangeAmt, including the log labels, but sends bizType
            // GetVipReturnAmt, so only the logged parameters tell the two calls apart.
            BizResultPlus<BaseData> res = new BizResultPlus<BaseData>();
            res.errMsg = "查询失败";
            res.bResult = false;
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        res.bResult = resToken.bResult;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipInfoParam pPram = new VipInfoParam();
                pPram.VipNo = vipNo;
                pPram.bizType = "GetVipReturnAmt";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎获取会员暂存金额参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎获取会员暂存金额结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";

                    }
                    else if (br.bResult)
                    {
                        res.Lst = JsonHelp.ToObject<List<BaseData>>(br.data);
                        res.bResult = true;
                        res.errMsg = "查询成功";

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }





        /// <summary>
        /// 获取会员返利方案
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="vipIntegral"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResultPlus<VipReturnDataResult> GetVipReturnData(string vipNo, decimal vipIntegral, string token = "")
        {
            // Fetches rebate plans for a member and a given number of points, and parses the rows
            // into VipReturnDataResult.
            BizResultPlus<VipReturnDataResult> res = new BizResultPlus<VipReturnDataResult>();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {

                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        // On token failure only errMsg is copied, as in the card lookup.
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                GetVipReturnDataParam pPram = new GetVipReturnDataParam();
                pPram.VipNo = vipNo;
                pPram.VipIntegral = vipIntegral;
                pPram.bizType = "GetVipReturnData";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎获取会员返利方案接口参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎获取会员返利方案接口结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);


                    if (br != null && br.bResult)
                    {
                        res.Lst = JsonHelp.ToObject<List<VipReturnDataResult>>(br.data);
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "查询发生未知错误";

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }



        /// <summary>
        /// VIP积分返利
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="returnAmt"></param>
        /// <param name="vipIntegral"></param>
        /// <param name="memo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult VipIntegralToRetuAmt(string vipNo, string sheetNo, decimal returnAmt, decimal vipIntegral, string memo, string token = "")
        {
            // Converts points into a return amount on a sheet, with both values taken from the
            // caller, under bizType VipIntegralToRetuAmt.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipIntegralToRetuAmt pPram = new VipIntegralToRetuAmt();

                pPram.VipNo = vipNo;
                pPram.OperID = SysParam.operId;
                pPram.BranchJg = SysParam.BranchNo;
                pPram.SheetNo = sheetNo;
                pPram.ReturnAmt = returnAmt;
                pPram.VipIntegral = vipIntegral;
                pPram.Memo = memo;
                pPram.bizType = "VipIntegralToRetuAmt";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;

                // ToTimeString is used for the inner object, as in the other writes that send no
                // DateTime field of their own.
                parm.ParmJson = JsonHelp.ToTimeString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎会员积分返利参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎会员积分返利结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";
                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return res;
        }


        /// <summary>
        /// 验证接口权限
        /// </summary>
        /// <param name="funcName"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static BizResult VipCheckGrant(string funcName, string token = "")
        {
            // Asks whether the function named funcName is permitted for the current branch;
            // bResult true means the remote side granted it.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";
            try
            {
                if (string.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult resToken = ZDUnitiy.GetToken();
                    if (!resToken.bResult)
                    {
                        res.errMsg = resToken.errMsg;
                        return res;
                    }
                    token = resToken.S;
                }

                string url = Host + "/SrvRequest";
                Param parm = new Param();

                VipCheckGrantParam pPram = new VipCheckGrantParam();
                pPram.FuncName = funcName;
                pPram.BranchJg = SysParam.BranchNo;
                pPram.bizType = "VipCheckGrant";
                pPram.DB = DBName;
                pPram.gzSign = ZDUnitiy.gzSign;
                pPram.gzKey = ZDUnitiy.gzKey;
                pPram.zgShop = ZDUnitiy.zgShop;
                pPram.JsonData = true;
                parm.ParmJson = JsonHelp.ToTimeString(pPram);
                parm.Token = token;
                parm.Action = "_A_VipInfo";

                string inJson = JsonHelp.ToString(parm);
                Log.WriteDebug("智鼎接口权限参数:" + inJson);
                string retresult = new HttpHelper().PostHelper(url, inJson);
                Log.WriteDebug("智鼎接口权限结果:" + retresult);
                RequestResult rs = JsonHelp.ToObject<RequestResult>(retresult);

                if (rs != null)
                {
                    BaseResult br = JsonHelp.ToObject<BaseResult>(rs.SrvRequestResult);
                    if (br == null)
                    {
                        res.bResult = false;
                        res.errMsg = "发生未知错误";
                    }
                    else if (br.bResult)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";

                    }
                    else
                    {
                        res.bResult = false;
                        res.sErrCode = br.ErrID.ToStringEx();
                        res.errMsg = br.ErrMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "发生未知错误";
                }
            }
            catch (Exception ex)
            {
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return res;
        }


        /// <summary>
        /// 当一张会员照片上有两个条码，如果第一个条码识别不到，可以读取第二个条码来获取会员卡号
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static ZDVipInfo GetVipInfoForVipOrTEL(string key)
        {
            // Tries the card lookup first and falls back to the phone lookup only when that yields
            // no member. A key that matches both therefore returns the card match, and a failed
            // card query also falls through to the phone query, since GetVipInfoForVipNo reports
            // failure as null.
            ZDVipInfo res = null;

            try
            {

                res = ZDUnitiy.GetVipInfoForVipNo(key);

                if (res == null)
                {
                    res = ZDUnitiy.GetVipInfoForTEL(key);
                }

            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }


        /// <summary>
        ///  按会员卡/手机号获取VIP信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<ZDVipInfo> GetVipInfoForVipOrTELs(string key)
        {
            // List form of the fallback above: an empty or null card result leads to the phone
            // query. The inner methods return an empty list rather than null, so the phone result
            // is returned even when it is empty.
            List<ZDVipInfo> res = new List<ZDVipInfo>();

            try
            {

                res = ZDUnitiy.GetVipInfoForVipNos(key);

                if (res == null || !(res.Count > 0))
                {
                    res = ZDUnitiy.GetVipInfoForTELs(key);
                }

            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }

        /// <summary>
        ///按会员卡获取VIP信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<ZDVipInfo> GetVipInfoForVipNos(string key)
        {
            // Returns the lookup list, or an empty list both when nothing matched and when the
            // query failed. A failure is thrown only to be logged by the catch below, so the
            // returned value is the same for both cases.
            List<ZDVipInfo> res = new List<ZDVipInfo>();


            try
            {
                var br = ZDUnitiy.GetVipInfo(key);
                if (br.bResult)
                {
                    var lst = br.Lst;
                    if (lst?.Count > 0)
                        res = lst;
                }
                else
                    throw new Exception("按卡号：【" + key + "】查询失败，原因：" + br.errMsg);




            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }

        /// <summary>
        ///按会员卡获取VIP信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static ZDVipInfo GetVipInfoForVipNo(string key)
        {
            // Returns the first member from the card lookup, or null when the list is empty.
            // Exceptions stop here and never reach the caller.
            ZDVipInfo res = null;

            try
            {

                List<ZDVipInfo> lst = ZDUnitiy.GetVipInfoForVipNos(key);

                if (lst?.Count > 0)
                    res = lst.FirstOrDefault();



            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }

        /// <summary>
        /// 按手机号获取VIP信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<ZDVipInfo> GetVipInfoForTELs(string key)
        {
            // Phone-number counterpart of GetVipInfoForVipNos: the same empty list is returned for
            // no match and for a failed query, and the failure is only logged.
            List<ZDVipInfo> res = new List<ZDVipInfo>();

            try
            {
                var br = ZDUnitiy.GetTelVipInfo(key);
                if (br.bResult)
                {
                    var lst = br.Lst;
                    if (lst?.Count > 0)
                        res = lst;
                }
                else
                    throw new Exception("按手机号：【" + key + "】查询失败，原因：" + br.errMsg);
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }

        /// <summary>
        /// 按手机号获取VIP信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static ZDVipInfo GetVipInfoForTEL(string key)
        {
            // Returns the first member from the phone lookup, or null when none came back.
            ZDVipInfo res = null;

            try
            {

                List<ZDVipInfo> lst = ZDUnitiy.GetVipInfoForTELs(key);

                if (lst?.Count > 0)
                    res = lst.FirstOrDefault();


            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return res;
        }
    }
}
