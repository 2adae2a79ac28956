/*
 * Serves queue-calling requests through methods that take and return JSON strings. Desk-type
 * requests (pos_sortcls) go to BizPosSortcls, and queue-entry requests (pos_sortdata_local) go to
 * BizPosSortData_Local. Each business object is created fresh per call, so no state is shared
 * between calls. Every method parses the request into the model type and starts from a failure
 * BizResult. After the try it serializes a BizResult back, with SqlException mapped to
 * ERR_READDATABASE and any other exception to ERR_OTHER. The two list methods reshape a
 * PageQueryResult into the BizResult, while the insert and update methods pass the business
 * layer's BizResult through unchanged.
 */
using MILELOR.Food.Model;
using MILELOR.Food.BLL.RowNumber;
using MILELOR.Utility;
using System;
using MILELOR.Food.Model.RowNumber;

namespace MILELOR.Food.Srv.SrvBLL
{

    /// <summary>
    /// 排队叫号 服务
    /// </summary>
    public class BLPosSortData
    {
        /// <summary>
        /// 获取排号桌台类型
        /// </summary>
        /// <param name="dejson">入参json</param>
        /// <returns>出参json</returns>
        public string GetQueueDeskType(string dejson)
        {
            // 初始化返回对象
            BizResult optRetInfo = new BizResult();
            // Failure is the default, so an exception caught below returns bResult false with this
            // message plus an error code.
            optRetInfo.bResult = false;
            optRetInfo.errMsg = "获取排号桌台类型失败";

            string strret;

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "获取排号桌台类型 第1步：jhparam = " + dejson);
                // Nothing in the parsed object is overridden before the query, so whatever the
                // caller sends reaches GetPageLst unchanged.
                pos_sortcls jhparam = JsonHelp.ToObject<pos_sortcls>(dejson);

                // 厅面获取排号类型数据
                PageQueryResult<pos_sortcls> rResult = new BizPosSortcls().GetPageLst(jhparam);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");

                // 查询失败
                if (!rResult.bResult)
                {
                    // 失败 且 失败原因不为空
                    if (!string.IsNullOrWhiteSpace(rResult.errMsg))
                    {
                        optRetInfo.bResult = false;
                        optRetInfo.errMsg = rResult.errMsg;
                    }
                    else
                    {
                        optRetInfo.bResult = true;
                        optRetInfo.errMsg = "获取成功,暂无数据";
                    }
                }
                else
                {
                    // 查询数据不为空
                    if (rResult != null && rResult.LstResult != null && rResult.LstResult.Count > 0)
                    {
                        // 序列化为Json
                        optRetInfo.oResult = JsonHelp.ToString(rResult.LstResult);
                        optRetInfo.bResult = true;
                        optRetInfo.errMsg = "获取成功";
                    }
                    else
                    {
                        optRetInfo.bResult = true;
                        optRetInfo.errMsg = "获取成功,暂无数据";
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException e)
            {
                Log.WriteLog(typeof(BLPosInfo), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_READDATABASE); // 访问数据库错误
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLPosInfo), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_OTHER); // 未知错误
            }

            // Runs after the try on every path, and the debug log records the full response text.
            strret = JsonHelp.ToString(optRetInfo);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + strret);
            return strret;
        }

        /// <summary>
        /// 获取排队叫号数据
        /// </summary>
        /// <param name="dejson">入参json</param>
        /// <returns>出参json</returns>
        public string GetPosQueueList(string dejson)
        {
            // 初始化返回对象
            BizResult optRetInfo = new BizResult();
            optRetInfo.bResult = false;
            optRetInfo.errMsg = "查询本地排队叫号数据失败";
            
            string strret;

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "查询本地排队叫号数据 第1步：jhparam = " + dejson);
                // Follows the same flow as GetQueueDeskType, but for queue entries through
                // BizPosSortData_Local.
                pos_sortdata_local jhparam = JsonHelp.ToObject<pos_sortdata_local>(dejson);

                // 查询结果
                PageQueryResult<pos_sortdata_local> rResult = new BizPosSortData_Local().GetPageLst(jhparam);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");

                // 查询失败
                if (!rResult.bResult)
                {
                    // 失败 且 失败原因不为空
                    if (!string.IsNullOrWhiteSpace(rResult.errMsg))
                    {
                        optRetInfo.bResult = false;
                        optRetInfo.errMsg = rResult.errMsg;
                    }
                    else
                    {
                        optRetInfo.bResult = true;
                        optRetInfo.errMsg = "获取成功,暂无数据";
                    }
                }
                else
                {
                    // 查询数据不为空
                    if (rResult != null && rResult.LstResult != null && rResult.LstResult.Count > 0)
                    {
                        // 序列化为Json
                        optRetInfo.oResult = JsonHelp.ToString(rResult.LstResult);
                        optRetInfo.bResult = true;
                        optRetInfo.errMsg = "获取成功";
                    }
                    else
                    {
                        optRetInfo.bResult = true;
                        optRetInfo.errMsg = "获取成功,暂无数据";
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException e)
            {
                Log.WriteLog(typeof(BLPosInfo), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_READDATABASE); // 访问数据库错误
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLPosInfo), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_OTHER); // 未知错误
            }
            
            strret = JsonHelp.ToString(optRetInfo);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + strret);
            return strret;
        }
        
        /// <summary>
        /// 加入排队
        /// </summary>
        /// <param name="dejson">入参json</param>
        /// <returns>出参json</returns>
        public string InsertPosQueue(string dejson)
        {
            // 初始化返回对象
            BizResult optRetInfo = new BizResult();
            optRetInfo.bResult = false;
            optRetInfo.errMsg = "查询本地排队叫号数据失败";

            string strret;

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "查询本地排队叫号数据 第1步：jhparam = " + dejson);
                pos_sortdata_local jhparam = JsonHelp.ToObject<pos_sortdata_local>(dejson);

                // Insert's BizResult replaces the default and is returned unchanged, so its
                // bResult and errMsg reach the caller as the business layer set them. The default
                // message only survives when an exception is thrown before Insert returns.
                optRetInfo = new BizPosSortData_Local().Insert(jhparam);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                Log.WriteLog(typeof(BLPosInfo), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_READDATABASE); // 访问数据库错误
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLPosInfo), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_OTHER); // 未知错误
            }

            strret = JsonHelp.ToString(optRetInfo);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + strret);
            return strret;
        }

        /// <summary>
        /// 重排号
        /// </summary>
        public string Edt(string dejson)
        {
            // 初始化返回对象
            BizResult optRetInfo = new BizResult();
            optRetInfo.bResult = false;
            optRetInfo.errMsg = "查询本地排队叫号数据失败";

            string strret;

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "查询本地排队叫号数据 第1步：jhparam = " + dejson);
                // Takes a pos_sortcls rather than a queue entry, so this update goes to desk-type
                // records through BizPosSortcls.
                pos_sortcls jhparam = JsonHelp.ToObject<pos_sortcls>(dejson);

                // The result is passed through as in InsertPosQueue, and no message is set here on
                // success.
                optRetInfo = new BizPosSortcls().Update(jhparam);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                Log.WriteLog(typeof(BLPosInfo), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_READDATABASE); // 访问数据库错误
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLPosInfo), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_OTHER); // 未知错误
            }

            strret = JsonHelp.ToString(optRetInfo);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + strret);
            return strret;
        }

        /// <summary>
        /// 过号
        /// </summary>
        public string PassNumber(string dejson)
        {
            // 初始化返回对象
            BizResult optRetInfo = new BizResult();
            optRetInfo.bResult = false;
            optRetInfo.errMsg = "查询本地排队叫号数据失败";

            string strret;

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "查询本地排队叫号数据 第1步：jhparam = " + dejson);
                // No field is set in this method, so what Update changes depends entirely on the
                // JSON sent and on BizPosSortData_Local.Update.
                pos_sortdata_local jhparam = JsonHelp.ToObject<pos_sortdata_local>(dejson);

                optRetInfo = new BizPosSortData_Local().Update(jhparam);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                Log.WriteLog(typeof(BLPosInfo), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_READDATABASE); // 访问数据库错误
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLPosInfo), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_OTHER); // 未知错误
            }

            // Serialized after the try, as in every method here, so a caught exception still
            // yields a JSON response.
            strret = JsonHelp.ToString(optRetInfo);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + strret);
            return strret;
        }
    }
}
