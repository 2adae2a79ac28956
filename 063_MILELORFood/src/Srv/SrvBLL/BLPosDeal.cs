/*
 * Exposes point-of-sale shift handling (opening a shift, fetching its number, listing shift and
 * handover data, closing a shift), client operation-log upload, sales lookups and order-note
 * lookup as string-in, string-out service calls. Each method parses the request JSON into a
 * parameter entity, stamps a server-chosen BizType, in most cases forces iPageSize to -1, and
 * delegates to a business object created for that call. The reply is pre-filled as a failure, so
 * any exception leaves that failure in place with sErrCode 2001 for SqlException or 4004 for any
 * other exception. Methods share no state, so calls need no order.
 */
using System;
using System.Data.SqlClient;


using MILELOR.Food.BLL;
using MILELOR.Food.BLL.PosSale;
using MILELOR.Food.BLL.System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.BLL.SrvBLL;

namespace MILELOR.Food.Srv.SrvBLL
{
    /// <summary>
    /// 营业处理服务端业务处理代理
    /// </summary>
    public class BLPosDeal
    {
        /// <summary>
        /// 当班处理
        /// </summary>
        /// <param name="dejson">当班处理实体的JSON字符串</param>
        /// <returns></returns>
        public string Deal(string dejson)
        {
            // Starting from bResult false and a default message means a throw during parsing or
            // delegation still returns a well-formed failure reply, not an unhandled exception.
            BizResult dealResult = new BizResult();
            dealResult.bResult = false;
            dealResult.errMsg = "当班失败";
            try
            {
                // The raw JSON is logged before parsing, so even input that fails to deserialize
                // shows up in the debug log; every method here logs under the BLDesk type.
                Log.WriteDebug(typeof(BLDesk), "1.当班 第1步：jhparam = " + dejson);
                pos_deal jhparam = JsonHelp.ToObject<pos_deal>(dejson);

                // Overwrites whatever page size the client sent, so the business layer sees -1 no
                // matter what the request contains.
                jhparam.iPageSize = -1;
                // The operation code is set on the server, replacing any bizType in the request
                // JSON, so the client cannot steer which business branch runs.
                jhparam.bizType = BizType.POS_DEAL;
                // The business layer's BizResult replaces the pre-filled one, so its bResult,
                // errMsg and oResult go back to the client unchanged.
                dealResult = new BizPosDeal().Insert(jhparam);

            }

            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                // SqlException must be caught before Exception, because C# rejects a catch for a
                // derived type after its base; only sErrCode changes, so bResult stays false and
                // errMsg keeps the default text.
                dealResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                dealResult.sErrCode = Utils.ToStringEx(4004);

            }
            // Reached on success and after either catch, so the caller always gets JSON text back.
            return JsonHelp.ToString(dealResult);
        }

        /// <summary>
        /// 获取当班号
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string GetDealNo(string dejson)
        {
            // Same pattern as Deal, with its own default failure message for a failed shift-number
            // request.
            BizResult dealInfoResult = new BizResult();
            dealInfoResult.bResult = false;
            dealInfoResult.errMsg = "获取当班号失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "12.获取当班号 第1步：jhparam = " + dejson);
                pos_deal jhparam = JsonHelp.ToObject<pos_deal>(dejson);

                jhparam.iPageSize = -1;
                jhparam.bizType = BizType.POS_DEAL_NO;
                // Delegates to GetDealNo with BizType.POS_DEAL_NO; the returned BizResult is
                // passed through whole.
                dealInfoResult = new BizPosDeal().GetDealNo(jhparam);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                dealInfoResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                dealInfoResult.sErrCode = Utils.ToStringEx(4004);

            }
            return JsonHelp.ToString(dealInfoResult);
        }

        /// <summary>
        /// 交班查询 bizType = POS_DEAL_OFF(5);
        /// </summary>
        /// <param name="dejson">dejson 里含了:查询条件设置的当前页索引，这一页显示xx条记录</param>
        /// <returns>返回当前页xx条记录列表 JSON格式。</returns>
        public string GetDealInfo(string dejson)
        {
            // Unlike Deal, this method builds the success reply itself from a page query instead
            // of passing a BizResult through.
            BizResult dealInfoResult = new BizResult();
            dealInfoResult.bResult = false;
            dealInfoResult.errMsg = "获取当班信息失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "3.获取当班信息 第1步：jhparam = " + dejson);
                pos_deal jhparam = JsonHelp.ToObject<pos_deal>(dejson);

                jhparam.iPageSize = -1;
                jhparam.bizType = BizType.POS_DEAL_OFF;
                PageQueryResult<pos_deal> result = new BizPosDeal().GetPageLst(jhparam);
                // A null page result or a null list counts as success with a "no data" message;
                // oResult is left unset, so clients must handle an empty oResult on success.
                if (result == null || result.LstResult == null)
                {
                    dealInfoResult.bResult = true;
                    dealInfoResult.errMsg = "获取当班信息成功,暂无数据";
                }
                else
                {
                    // oResult holds the list already serialized to JSON, and the whole reply is
                    // serialized again at the end, so clients decode the outer reply and then the
                    // oResult string.
                    dealInfoResult.oResult = JsonHelp.ToString(result.LstResult);
                    dealInfoResult.bResult = true;
                    dealInfoResult.errMsg = "获取当班信息成功";
                }
            }

            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                dealInfoResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                dealInfoResult.sErrCode = Utils.ToStringEx(4004);

            }
            return JsonHelp.ToString(dealInfoResult);
        }

        /// <summary>
        /// 交班
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string GetDealOff(string dejson)
        {
            BizResult dealOffResult = new BizResult();
            dealOffResult.bResult = false;
            dealOffResult.errMsg = "交班失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "4.交班 第1步：jhparam = " + dejson);
                // Shift closing uses the pos_dealStaticParam entity and BizPosDealStatic, not the
                // pos_deal types used when opening a shift.
                pos_dealStaticParam jhparam = JsonHelp.ToObject<pos_dealStaticParam>(dejson);

                jhparam.iPageSize = -1;
                // POS_DEAL_OFF_RUN separates the closing insert from the POS_DEAL_OFF queries that
                // the methods below use.
                jhparam.bizType = BizType.POS_DEAL_OFF_RUN;
                dealOffResult = new BizPosDealStatic().Insert(jhparam);

            }

            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                dealOffResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                dealOffResult.sErrCode = Utils.ToStringEx(4004);

            }
            return JsonHelp.ToString(dealOffResult);
        }

        /// <summary>
        /// 线下交班查询 bizType = POS_DEAL_OFF(5);
        /// </summary>
        /// <param name="dejson">dejson 里含了:查询条件设置的当前页索引，这一页显示xx条记录</param>
        /// <returns>返回当前页xx条记录列表 JSON格式。</returns>
        public string GetBeDealOffInfoByXianXia(string dejson)
        {
            BizResult bNResult = new BizResult();
            bNResult.bResult = false;
            bNResult.errMsg = "获取交班明细失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "5.获取交班明细(交班前查询) 第1步：jhparam = " + dejson);
                pos_dealStaticParam jhparam = JsonHelp.ToObject<pos_dealStaticParam>(dejson);

                // Page size and bizType are forced the same way as in GetDealInfo, but the
                // static-entity business class handles the query.
                jhparam.iPageSize = -1;
                jhparam.bizType =BizType.POS_DEAL_OFF;
                PageQueryResult<pos_dealStaticParam> result = new BizPosDealStatic().GetPageLst(jhparam);
                // Only the page result itself is null-checked here; unlike GetDealInfo, the Result
                // property is serialized, not LstResult, and a missing Result is not treated as
                // "no data".
                if (result == null)
                {
                    bNResult.bResult = true;
                    bNResult.errMsg = "获取交班明细成功,暂无数据";
                }
                else
                {
                    // As in GetDealInfo, the payload is nested JSON text inside the outer reply.
                    bNResult.oResult = JsonHelp.ToString(result.Result);
                    bNResult.bResult = true;
                    bNResult.errMsg = "获取交班明细成功";
                }
            }

            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bNResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bNResult.sErrCode = Utils.ToStringEx(4004);

            }
            return JsonHelp.ToString(bNResult);
        }

        /// <summary>
        /// 交班查询 bizType = POS_DEAL_OFF(5);
        /// </summary>
        /// <param name="dejson">dejson 里含了:查询条件设置的当前页索引，这一页显示xx条记录</param>
        /// <returns>返回当前页xx条记录列表 JSON格式。</returns>
        public string GetBeDealOffInfoByAL(string dejson)
        {
            // Same request shape as GetBeDealOffInfoByXianXia, but the work and the reply come
            // from BizSettleAccounts instead of a page query built here.
            BizResult bNResult = new BizResult();
            bNResult.bResult = false;
            bNResult.errMsg = "获取交班明细失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "5.获取交班明细(交班前查询) 第1步：jhparam = " + dejson);
                pos_dealStaticParam jhparam = JsonHelp.ToObject<pos_dealStaticParam>(dejson);
                jhparam.iPageSize = -1;
                // Find is forced to false, overriding any value in the request, before the
                // settlement layer sees the parameter.
                jhparam.Find = false;
                jhparam.bizType = BizType.POS_DEAL_OFF;
                // The settlement layer's BizResult is returned whole, so its message and payload
                // format decide what the client gets.
                bNResult = new BizSettleAccounts().GetBeDealOffInfoByAL(jhparam);
            }

            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bNResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bNResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bNResult);
        }

        /// <summary>
        /// 交班查询 bizType = POS_DEAL_OFF_INFO_OFF(26);
        /// </summary>
        /// <param name="dejson">dejson 里含了:查询条件设置的当前页索引，这一页显示xx条记录</param>
        /// <returns>返回当前页xx条记录列表 JSON格式。</returns>
        public string GetDealOffListByAL(string dejson)
        {
            // Reads pos_deal, not the static entity, and hands it to the settlement layer's list
            // query under POS_DEAL_OFF_INFO_OFF.
            BizResult DOResult = new BizResult();
            DOResult.bResult = false;
            DOResult.errMsg = "获取交班列表失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "5.获取交班列表 第1步：jhparam = " + dejson);
                pos_deal jhparam = JsonHelp.ToObject<pos_deal>(dejson);

                jhparam.iPageSize = -1;
                jhparam.bizType = BizType.POS_DEAL_OFF_INFO_OFF;
                // Result passed through unchanged; on exception the pre-filled "获取交班列表失败" reply is
                // returned with the error code.
                DOResult = new BizSettleAccounts().GetDealOffListByAL(jhparam);

            }

            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                DOResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                DOResult.sErrCode = Utils.ToStringEx(4004);

            }
            return JsonHelp.ToString(DOResult);
        }

        /// <summary>
        /// 交接班查询 bizType = POS_SHIFT_PAGE_SELECT(20);
        /// </summary>
        /// <param name="dejson">dejson 里含了:查询条件设置的当前页索引，这一页显示xx条记录</param>
        /// <returns>返回当前页xx条记录列表 JSON格式。</returns>
        public string GetAfferShiftingByAL(string dejson)
        {
            // Shares its default failure text and debug message with GetDealOffListByAL, so the
            // bizType below is what tells the two apart in the business layer.
            BizResult getResult = new BizResult();
            getResult.bResult = false;
            getResult.errMsg = "获取交班列表失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "5.获取交班列表 第1步：jhparam = " + dejson);
                pos_deal jhparam = JsonHelp.ToObject<pos_deal>(dejson);
                jhparam.iPageSize = -1;
                jhparam.bizType = BizType.POS_SHIFT_PAGE_SELECT;
                // Delegates the handover page query to BizSettleAccounts and returns its BizResult
                // as-is.
                getResult = new BizSettleAccounts().GetAfferShiftingByAL(jhparam);

            }

            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                getResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                getResult.sErrCode = Utils.ToStringEx(4004);

            }
            return JsonHelp.ToString(getResult);
        }

        /// <summary>
        /// 上传日志--客户端记录操作日志
        /// </summary>
        /// <param name="dejson">日志记录列表的JSON字符串</param>
        /// <returns></returns>
        public string InsertPosLog(string dejson)
        {
            BizResult dealResult = new BizResult();
            dealResult.bResult = false;
            dealResult.errMsg = "提交操作日志失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "提交操作日志 第1步：jhparam = " + dejson);
                // The body is parsed as one pos_log entity before it is stamped and handed to
                // BizOperateLog.
                pos_log jhparam = JsonHelp.ToObject<pos_log>(dejson);

                jhparam.iPageSize = -1;
                jhparam.bizType = BizType.POS_POS_LOG;
                // Insert's BizResult replaces the default failure reply, so success and failure
                // text come from the log business layer.
                dealResult = new BizOperateLog().Insert(jhparam);

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                dealResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                dealResult.sErrCode = Utils.ToStringEx(4004);

            }
            return JsonHelp.ToString(dealResult);
        }

        /// <summary>
        /// 线下销售-//查询前台已经结账和挂单的某一天的销售数据
        /// </summary>
        /// <param name="dejson">销售查询实体的JSON字符串</param>
        /// <returns></returns>
        public string SelPosSaleAll(string dejson)
        {
            BizResult SelResult = new BizResult();
            SelResult.bResult = false;
            SelResult.errMsg = "查询失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "1.查询前台已经结账的某一天的销售数据 第1步：jhparam = " + dejson);
                PosSaleParam jhparam = JsonHelp.ToObject<PosSaleParam>(dejson);

                jhparam.iPageSize = -1;
                jhparam.bizType = BizType.SEL_POS_SALE_ALL;
                // The as-cast gives null if Comand returns any other type; pResult.bResult would
                // then throw a NullReferenceException, which the general catch turns into error
                // code 4004.
                PageQueryResult<PosSaleAll> pResult = new BizPosSale().Comand(jhparam) as PageQueryResult<PosSaleAll>;
                if (pResult.bResult)//查询 成功
                {
                    // Filtering runs only when a non-empty master list exists; null or empty lists
                    // pass through untouched.
                    if (pResult.Result != null && pResult.Result.Listmaster != null && pResult.Result.Listmaster.Count > 0)
                    {
                        // Keeps masters whose pay_status is "02" and whose sheet_type is "11" or
                        // "51"; for example, masters with (02,11), (01,11) and (02,51) leave the
                        // first and third, and the list is replaced in place on the result.
                        pResult.Result.Listmaster = pResult.Result.Listmaster.FindAll(delegate(pos_master x) { return x.pay_status == "02" && (x.sheet_type == "11" || x.sheet_type == "51"); });
                    }
                    //5.5.8先根据SHEET_TYPE查询销售表的11 零售单  51自动叫号 收银员菜单（云端）来单；再根据PAY_STATUS支付状态为02已支付的
                    SelResult.bResult = true;
                    // The whole Result, with its filtered Listmaster, is serialized, so any other
                    // parts of PosSaleAll reach the client unfiltered.
                    SelResult.oResult = JsonHelp.ToString(pResult.Result);
                }
                else
                {
                    // The business layer's message is passed on but no sErrCode is set, so clients
                    // tell business failures from exceptions by the missing code.
                    SelResult.errMsg = pResult.errMsg;
                    SelResult.bResult = false;
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                SelResult.sErrCode = Utils.ToStringEx(2001);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                SelResult.sErrCode = Utils.ToStringEx(4004);

            }
            return JsonHelp.ToString(SelResult);//给json字符串,客户端要经过反序列化才能得到BN
        }

        /// <summary>
        /// 线下销售单根据SHEET_NO查询线下一笔销售信息-//根据销售单号SHEET_NO，查询此销售单的单头信息；
        /// </summary>
        /// <param name="dejson">销售查询实体的JSON字符串</param>
        /// <returns></returns>
        public string SelPosSaleBySheetNo(string dejson)
        {
            BizResult SelResult = new BizResult();
            SelResult.bResult = false;
            SelResult.errMsg = "查询失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "1.根据销售单号SHEET_NO，查询此销售单的所有信息 第1步：jhparam = " + dejson);
                PosSaleParam jhparam = JsonHelp.ToObject<PosSaleParam>(dejson);
                jhparam.iPageSize = -1;
                // This lookup by sheet number runs under BizType.POS_DEAL_OFF through GetPageLst,
                // and the business layer branches on that value.
                jhparam.bizType = BizType.POS_DEAL_OFF;
                PageQueryResult<PosSaleParam> pResult = new BizPosSale().GetPageLst(jhparam);
                if (pResult.bResult)//查询 成功
                {
                    SelResult.bResult = true;
                    // Serializes Result, not a list, mirroring GetBeDealOffInfoByXianXia; a
                    // missing Result is not turned into a "no data" message here.
                    SelResult.oResult = JsonHelp.ToString(pResult.Result);
                }
                else
                {
                    SelResult.errMsg = pResult.errMsg;
                    SelResult.bResult = false;
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                SelResult.sErrCode = Utils.ToStringEx(2001);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                SelResult.sErrCode = Utils.ToStringEx(4004);

            }
            return JsonHelp.ToString(SelResult);
        }

        /// <summary>
        /// O2O订单烹饪菜式打印
        /// </summary>
        /// <param name="dejson">销售查询实体的JSON字符串</param>
        /// <returns></returns>
        public string O2O_CookPrintBySheetNo(string dejson)
        {
            BizResult SelResult = new BizResult();
            SelResult.bResult = false;
            SelResult.errMsg = "查询失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "1.根据销售单号SHEET_NO，查询此销售单的所有信息 第1步：jhparam = " + dejson);
                PosSaleParam jhparam = JsonHelp.ToObject<PosSaleParam>(dejson);
                // This method does not override iPageSize, so the client's value reaches
                // O2O_CookPrintData.
                jhparam.bizType = BizType.SEL_POS_ORDER_COOK_PRINT_DATA;
                BizResult BN = new BizPosSale().O2O_CookPrintData(jhparam);//-------------------service加工的时候,就返回BizResult
                if (BN.bResult)//查询 成功
                {
                    SelResult.bResult = true;
                    // The entire inner BizResult, not just its payload, is serialized into
                    // oResult, so clients find the print data one level deeper: outer reply, then
                    // inner BizResult, then its oResult.
                    SelResult.oResult = JsonHelp.ToString(BN);
                }
                else
                {
                    // On failure only the inner message is copied; the inner sErrCode and payload
                    // are dropped.
                    SelResult.errMsg = BN.errMsg;
                    SelResult.bResult = false;
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                SelResult.sErrCode = Utils.ToStringEx(2001);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                SelResult.sErrCode = Utils.ToStringEx(4004);

            }
            return JsonHelp.ToString(SelResult);
        }

        /// <summary>
        /// 查询整单备注
        /// </summary>
        /// <param name="dejson">销售查询实体的JSON字符串</param>
        /// <returns></returns>
        public string SelPosCodeMemo(string dejson)
        {
            // Unlike every other method here, the reply is a PageQueryResult of sys_codeParam
            // returned directly, not wrapped in a BizResult.
            PageQueryResult<sys_codeParam> BNResult = new PageQueryResult<sys_codeParam>();
            BNResult.bResult = false;
            BNResult.errMsg = "查询失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "1.查询前台整单备注的 第1步：jhparam = " + dejson);
                sys_codeParam jhparam = JsonHelp.ToObject<sys_codeParam>(dejson);

                // Page size is not forced here, so paging values sent by the client reach
                // BizSysCode as given.
                jhparam.bizType = BizType.POS_DEAL_OFF;
                // The business layer's page result replaces the pre-filled failure; if it throws,
                // the default reply carries only the error code.
                BNResult = new BizSysCode().GetPageLst(jhparam);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                BNResult.sErrCode = Utils.ToStringEx(2001);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                BNResult.sErrCode = Utils.ToStringEx(4004);

            }
            // Serializing the PageQueryResult itself means clients of this call decode a
            // page-result shape, not the BizResult shape the other methods return.
            return JsonHelp.ToString(BNResult);
        }
    }
}
