/*
 * Exposes service records through methods that take and return JSON strings. Each method parses
 * the request into a pos_serviceParam and hands it to a new BizPosService for a paged query,
 * update, insert or delete. It then returns a serialized BizResult. Each method starts from a
 * failure result with a default message, so a caught exception leaves bResult false and only adds
 * an error code. The query method also reshapes the paged result by serializing the row list into
 * oResult. No state is kept between calls.
 */
using MILELOR.Food.Model;
using MILELOR.Food.BLL.Service;
using MILELOR.Utility;
using System;


namespace MILELOR.Food.Srv.SrvBLL
{

    /// <summary>
    /// 呼叫服务 服务
    /// </summary>
    public class BLPosService
    {
        /// <summary>
        /// 呼叫服务  查询
        /// </summary>
        /// <param name="dejson">入参json</param>
        /// <returns>出参json</returns>
        public string GetServiceLst(string dejson)
        {
            // 初始化返回对象
            BizResult optRetInfo = new BizResult();
            // Starts as a failure so that any exception caught below returns bResult false with
            // this message, and only sErrCode is added.
            optRetInfo.bResult = false;
            optRetInfo.errMsg = "查询呼叫服务表数据失败";

            string strret;

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "查询呼叫服务表数据 第1步：jhparam = " + dejson);
                pos_serviceParam jhparam = JsonHelp.ToObject<pos_serviceParam>(dejson);
                // Overrides whatever page size and business type the caller sent, so the request
                // JSON cannot change these two fields before the paged query.
                jhparam.iPageSize = -1;
                jhparam.bizType = BizType.bizGetPosService;

                // 查询结果
                PageQueryResult<pos_serviceParam> rResult = new BizPosService().GetPageLst(jhparam);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");

                // 查询成功
                if (rResult.bResult)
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
                else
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

            // Runs outside the try, so a response is serialized and logged even after a caught
            // exception.
            strret = JsonHelp.ToString(optRetInfo);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + strret);
            return strret;
        }

        /// <summary>
        /// 保存呼叫服务数据
        /// </summary>
        /// <param name="dejson">入参json</param>
        /// <returns>出参json</returns>
        public string SaveService(string dejson)
        {
            BizResult optRetInfo = new BizResult();
            optRetInfo.bResult = false;
            optRetInfo.errMsg = "保存失败";
            try
            {
                Log.WriteDebug(typeof(BLSysJh), "第1步：jhparam = " + dejson);

                pos_serviceParam jhparam = JsonHelp.ToObject<pos_serviceParam>(dejson);
                // The returned BizResult replaces the default one, so on failure the business
                // layer's own errMsg stands. Only success gets the fixed message.
                optRetInfo = new BizPosService().Update(jhparam);
                if (optRetInfo.bResult)
                {
                    optRetInfo.errMsg = "保存成功";
                }
            }
            catch (Exception e)
            {
                // This method has no SqlException clause, so database errors also land here as
                // ERR_OTHER.
                Log.WriteLog(typeof(BLSysJh), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_OTHER); // 未知错误
            }

            return JsonHelp.ToString(optRetInfo);
        }

        /// <summary>
        /// 新增呼叫服务数据
        /// </summary>
        public string InsertService(string dejson)
        {
            BizResult optRetInfo = new BizResult();
            optRetInfo.bResult = false;
            optRetInfo.errMsg = "新增呼叫服务数据失败";
            try
            {
                Log.WriteDebug(typeof(BLSysJh), "第1步：jhparam = " + dejson);
                pos_serviceParam jhparam = JsonHelp.ToObject<pos_serviceParam>(dejson);
                // As in SaveService, Insert's result replaces the default, and only a successful
                // result has its message overwritten.
                optRetInfo = new BizPosService().Insert(jhparam);
                Log.WriteDebug(typeof(BLSysJh), "第4步：Insert 返回 rRet");
                if (optRetInfo.bResult)
                {
                    optRetInfo.errMsg = "新增呼叫服务数据成功";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(MILELOR.Food.BLL.BLUitil), e);
                optRetInfo.sErrCode = Utils.ToStringEx((int)ErrorCode.ERR_OTHER); // 未知错误
            }

            return JsonHelp.ToString(optRetInfo);
        }

        /// <summary>
        /// 删除呼叫服务测试数据（清除3天前数据）
        /// </summary>
        public string DeleteService(string dejson)
        {
            BizResult optRetInfo = new BizResult();
            optRetInfo.bResult = false;
            optRetInfo.errMsg = "删除3天前的呼叫服务数据失败";
            try
            {
                // The dejson argument is never read: Delete always receives a fresh parameter
                // object with default values, whatever the caller sent.
                pos_serviceParam jhparam = new pos_serviceParam();
                optRetInfo = new BizPosService().Delete(jhparam);
                Log.WriteDebug(typeof(BLSysJh), "第4步：Delete 返回 rRet");
                if (optRetInfo.bResult)
                {
                    optRetInfo.errMsg = "删除3天前的呼叫服务数据成功";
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

            return JsonHelp.ToString(optRetInfo);
        }
    }
}
