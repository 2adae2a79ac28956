/*
 * Wraps the settlement calls a cashier makes: member lookup and the payment check before a member
 * deduction, the deduction itself, shift (交班) detail and list queries, and gift voucher query and
 * settlement. Each method logs a debug line and sends its parameter object through AliSrvProxy
 * with a pubQueryModel constant that names the operation. The reply is folded into a BizResult,
 * usually with the returned list serialized to JSON in oResult. QueryVipInfo alone can use the
 * local BizVipInfo instead, chosen by StaticModel.ISaliSrv. A SqlException and any other exception
 * are caught separately, logged, and mapped to different ErrorCode values in sErrCode, or to the
 * exception text in errMsg.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.GiftVoucher;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
namespace MILELOR.Food.BLL.SrvBLL
{
    /// <summary>
    /// Has no fields, so each call depends only on its argument and on the service or local query
    /// that answers it.
    /// </summary>
    public class BizSettleAccounts
    {
        /// <summary>
        /// 1.会员查询接口（模糊查询可能有多条会员记录）:100127
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult QueryVipInfo(vip_infoParam param)
        {
            // A catch block fills its failure fields into this instance, since the method never
            // reassigns it.
            BizResult result = new BizResult();
            try
            {
                Log.WriteDebug(typeof(BizSettleAccounts), "1.会员查询接口（模糊查询可能有多条会员记录）");
                PageQueryResult<vip_infoParam> res = null;
                // When ISaliSrv is true the query runs through the local BizVipInfo paging call;
                // otherwise the same parameter goes to the remote member query.
                if (Food.Model.Static.StaticModel.ISaliSrv)
                {
                    res = new VipInfo.BizVipInfo().GetPageLst(param);
                }
                else
                {
                    res = AliSrvProxy.WebRequestQuery<vip_infoParam>(pubQueryModel.会员查询, param);
                }
                // A missing reply or a missing list counts as success with a no-data message and
                // leaves oResult unset; a non-null but empty list goes to the else branch and is
                // still serialized.
                if (res == null || res.LstResult == null)
                {
                    result.bResult = true;
                    result.errMsg = "会员查询成功,暂无数据";
                }
                else
                {
                    result.oResult = JsonHelp.ToString(res.LstResult);
                    result.bResult = true;
                    result.errMsg = "会员查询成功";
                }
            }
            catch (global::System.Data.SqlClient.SqlException sqlEx)
            {
                // This catch must stay ahead of the Exception catch, because C# rejects a general
                // catch placed before a derived one; only the code is set, and errMsg keeps its
                // default.
                result.bResult = false;
                Log.WriteLog(typeof(BizSettleAccounts), sqlEx);
                result.sErrCode = Utils.ToStringEx(ErrorCode.sql执行异常);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BizSettleAccounts), ex);
                result.sErrCode = Utils.ToStringEx(ErrorCode.未知异常);
            }
            return result;
        }


        /// <summary>
        /// 10.会员扣款接口:100172
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult MemberDeduction(PosSaleParam param)
        {
            BizResult result = new BizResult();
            try
            {
                Log.WriteDebug(typeof(BizSettleAccounts), "10. 会员扣款接口");
                // The proxy's BizResult replaces the local one; if the call throws, the assignment
                // never happens and the catch blocks fill in the original empty instance.
                result = AliSrvProxy.WebRequest(pubQueryModel.会员扣款, param);
            }
            catch (global::System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BizSettleAccounts), sqlEx);
                result.bResult = false;
                result.sErrCode = Utils.ToStringEx(ErrorCode.sql执行异常);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSettleAccounts), ex);
                result.bResult = false;
                result.sErrCode = Utils.ToStringEx(ErrorCode.未知异常);
            }
            return result;
        }



        /// <summary>
        /// 5.获取交班明细(交班前查询)：100165
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult GetBeDealOffInfoByAL(pos_dealStaticParam jhparam)
        {
            BizResult result = new BizResult();
            try
            {
                Log.WriteDebug(typeof(BizSettleAccounts), "5.获取交班明细(交班前查询) ");
                // The caller's parameter is sent as is, with no paging or flags adjusted, unlike
                // the string overload below.
                PageQueryResult<pos_dealStaticParam> res = AliSrvProxy.WebRequestQuery<pos_dealStaticParam>(pubQueryModel.pos_dealStatic查询, jhparam);
                // Only a null reply is treated as no data; otherwise the Result property, not
                // LstResult, is serialized into oResult.
                if (res == null)
                {
                    result.bResult = true;
                    result.errMsg = "获取交班明细成功,暂无数据";
                }
                else
                {
                    result.oResult = JsonHelp.ToString(res.Result);
                    result.bResult = true;
                    result.errMsg = "获取交班明细成功";
                }
            }
            catch (global::System.Data.SqlClient.SqlException sqlEx)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BizSettleAccounts), sqlEx);
                result.sErrCode = Utils.ToStringEx(ErrorCode.sql执行异常);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BizSettleAccounts), ex);
                result.sErrCode = Utils.ToStringEx(ErrorCode.未知异常);
            }
            return result;
        }

        /// <summary>
        /// JSON-in, JSON-out variant of the shift detail query: the pos_dealStaticParam arrives as
        /// a string and the whole BizResult goes back serialized.
        /// </summary>
        public string GetBeDealOffInfoByAL(string dejson)
        {
            BizResult result = new BizResult();
            // Starting as a failure with a failure message means an exception path returns bResult
            // false and this text alongside the error code, since the catches set neither.
            result.bResult = false;
            result.errMsg = "获取交班明细失败";
            try
            {
                Log.WriteDebug(typeof(BizSettleAccounts), "5.获取交班明细(交班前查询) 第1步：jhparam = " + dejson);
                // If deserialization yields null, the next assignment throws
                // NullReferenceException, which the general catch turns into the unknown-error
                // code.
                pos_dealStaticParam jhparam = JsonHelp.ToObject<pos_dealStaticParam>(dejson);
                // Any paging, Find and bizType values the JSON carried are overwritten, so the
                // remote query always runs with iPageSize -1, Find false and bizType 总部请求收银机.
                jhparam.iPageSize = -1;
                jhparam.Find = false;
                jhparam.bizType = BizType.总部请求收银机;
                PageQueryResult<pos_dealStaticParam> res = AliSrvProxy.WebRequestQuery<pos_dealStaticParam>(pubQueryModel.pos_dealStatic查询, jhparam);
                // Unlike the typed overload, a null LstResult also counts as no data, and it is
                // LstResult that gets serialized.
                if (res == null || res.LstResult == null)
                {
                    result.bResult = true;
                    result.errMsg = "获取交班明细成功,暂无数据";
                }
                else
                {
                    result.oResult = JsonHelp.ToString(res.LstResult);
                    result.bResult = true;
                    result.errMsg = "获取交班明细成功";
                }
            }
            catch (global::System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BizSettleAccounts), sqlEx);
                result.sErrCode = Utils.ToStringEx(ErrorCode.sql执行异常);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSettleAccounts), ex);
                result.sErrCode = Utils.ToStringEx(ErrorCode.未知异常);
            }
            return JsonHelp.ToString(result);
        }

        /// <summary>
        /// 6.获取交班列表:100166
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult GetDealOffListByAL(pos_deal jhparam)
        {
            BizResult result = new BizResult();
            // Callers see this preset failure state when either catch runs, because the catches
            // only add sErrCode.
            result.bResult = false;
            result.errMsg = "获取交班列表失败";
            try
            {
                Log.WriteDebug(typeof(BizSettleAccounts), "5.获取交班列表 ");
                PageQueryResult<pos_deal> res = AliSrvProxy.WebRequestQuery<pos_deal>(pubQueryModel.交班列表查询, jhparam);
                // A null reply or a null list is success with no data; only a present list is
                // serialized.
                if (res == null || res.LstResult == null)
                {
                    result.bResult = true;
                    result.errMsg = "获取交班列表成功,暂无数据";
                }
                else
                {
                    result.oResult = JsonHelp.ToString(res.LstResult);
                    result.bResult = true;
                    result.errMsg = "获取交班列表成功";
                }
            }
            catch (global::System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BizSettleAccounts), sqlEx);
                result.sErrCode = Utils.ToStringEx(ErrorCode.sql执行异常);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSettleAccounts), ex);
                result.sErrCode = Utils.ToStringEx(ErrorCode.未知异常);
            }
            return result;
        }

        /// <summary>
        ///23.获取升级交班列表:100152
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult GetAfferShiftingByAL(pos_deal jhparam)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "获取交班列表失败";
            try
            {
                Log.WriteDebug(typeof(BizSettleAccounts), "5.获取交班列表");
                // Differs from GetDealOffListByAL only in the operation constant 升级交班列表查询; the
                // debug text and messages are the same as that method's.
                PageQueryResult<pos_deal> res = AliSrvProxy.WebRequestQuery<pos_deal>(pubQueryModel.升级交班列表查询, jhparam);
                if (res == null || res.LstResult == null)
                {
                    result.bResult = true;
                    result.errMsg = "获取交班列表成功,暂无数据";
                }
                else
                {
                    result.oResult = JsonHelp.ToString(res.LstResult);
                    result.bResult = true;
                    result.errMsg = "获取交班列表成功";
                }
            }
            catch (global::System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BizSettleAccounts), sqlEx);
                result.sErrCode = Utils.ToStringEx(ErrorCode.sql执行异常);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSettleAccounts), ex);
                result.sErrCode = Utils.ToStringEx(ErrorCode.未知异常);
            }
            return result;
        }




        /// <summary>
        /// 会员扣款时先验证会员号和密码，是否正确验证接口:100127
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult MemberDeductionVer(vip_infoParam param)
        {
            BizResult result = new BizResult();
            // Defaults to failure; only the path that passes every check sets bResult true.
            result.bResult = false;
            try
            {
                Log.WriteDebug(typeof(BizSettleAccounts), "15. 会员扣款时先验证密码，会员号是否正确验证接口");
                // Uses the same member query operation as the remote branch of QueryVipInfo, but
                // always remotely, whatever ISaliSrv says.
                PageQueryResult<vip_infoParam> res = AliSrvProxy.WebRequestQuery<vip_infoParam>(pubQueryModel.会员查询, param);
                // Checks run in order: a reply flagged as failed passes its own errMsg through,
                // then a missing or empty list gives not found, then the first member is checked
                // for validity and stored-value status.
                if (res != null && !res.bResult)
                {
                    result.bResult = false;
                    result.errMsg = res.errMsg;
                    return result;
                }
                else if (res == null || res.LstResult == null || res.LstResult.Count <= 0)
                {
                    result.bResult = false;
                    result.errMsg = "没有查找到此会员";
                    return result;
                }
                else
                {
                    // Only the first matching member is examined and returned; any further matches
                    // from a fuzzy query are ignored.
                    var membersLst = res.LstResult;
                    if (!membersLst[0].is_valid)
                    {
                        result.bResult = false;
                        result.errMsg = "会员已过期";
                        return result;
                    }
                    // The stored-value flag must be exactly the string "1"; null, "0" or any other
                    // text rejects payment.
                    if (membersLst[0].is_spare != "1")
                    {
                        result.bResult = false;
                        result.errMsg = "非储值卡，不允许使用付款！";
                        return result;
                    }
                    result.bResult = true;
                    // Success returns that single member serialized as an object, not a list,
                    // unlike QueryVipInfo.
                    result.oResult = JsonHelp.ToString(membersLst[0]);
                }
            }
            catch (global::System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BizSettleAccounts), sqlEx);
                result.bResult = false;
                result.sErrCode = Utils.ToStringEx(ErrorCode.sql执行异常);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSettleAccounts), ex);
                result.bResult = false;
                result.sErrCode = Utils.ToStringEx(ErrorCode.未知异常);
            }
            return result;
        }


        /// <summary>
        /// 18.礼券查询接口(如果订单有会员，传入会员默认加载关于会员可用的所有礼券)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<vip_trading_stampParam> GiftVoucherQuery(vip_trading_stampParam param)
        {
            // If the proxy call throws, the assignment does not happen and this instance carries
            // the failure back.
            PageQueryResult<vip_trading_stampParam> result = new PageQueryResult<vip_trading_stampParam>();
            try
            {
                Log.WriteDebug(typeof(BizSettleAccounts), "18.礼券查询接口(如果订单有会员，传入会员默认加载关于会员可用的所有礼券)接口");
                // Uses the 礼券结算 operation, the same constant TradingPay sends, but through the
                // query call that returns a paged list.
                result = AliSrvProxy.WebRequestQuery<vip_trading_stampParam>(pubQueryModel.礼券结算, param);
                return result;
            }
            catch (global::System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BizSettleAccounts), sqlEx);
                // Exceptions are reported as the raw message in errMsg; this result gets no error
                // code.
                result.bResult = false;
                result.errMsg = sqlEx.Message;
                return result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSettleAccounts), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
                return result;
            }
        }


        /// <summary>
        ///19.礼券结算接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult TradingPay(vip_trading_stampParam param)
        {
            BizResult result = new BizResult();
            // Returned only when the proxy call throws; otherwise the proxy's result replaces it.
            result.bResult = false;
            try
            {
                Log.WriteDebug(typeof(BizSettleAccounts), "19.礼券结算接口");
                result = AliSrvProxy.WebRequest(pubQueryModel.礼券结算, param);
            }
            catch (global::System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BizSettleAccounts), sqlEx);
                result.bResult = false;
                // Both the code and the exception text are set here, whereas most other methods
                // here set only the code.
                result.sErrCode = Utils.ToStringEx(ErrorCode.sql执行异常);
                result.errMsg = sqlEx.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSettleAccounts), ex);
                result.bResult = false;
                result.sErrCode = Utils.ToStringEx(ErrorCode.未知异常);
                result.errMsg = ex.Message;
            }
            return result;
        }
    }
}
