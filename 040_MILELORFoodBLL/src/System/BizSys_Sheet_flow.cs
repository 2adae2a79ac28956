/*
 * Keeps the per-account document-number counter: each call runs locally through
 * Manager.SysSheetFlow when StaticModel.ISaliSrv is true, or else forwards the parameter object to
 * AliSrvProxy under pubQueryModel.cSys_Sheet_flow. Update advances the counter row for a softid,
 * sheet_id and sheet_date, and GetMaxSys_sheet_flowParam reads it back for today's date.
 * GetSys_sheet_flowParam, reached through Comand, does both in that order under one static lock.
 * Errors are caught and returned as bResult false with the exception message.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.BLL;

namespace MILELOR.Food.BLL.System
{
    /// <summary>
    /// 单号管理表
    /// </summary>
    public class BizSys_Sheet_flow : IBase<sys_sheet_flowParam, BizResult>
    {
        /// <summary>
        /// Static, so one lock is shared by every instance in the process; it keeps one call's
        /// update and read in GetSys_sheet_flowParam from interleaving with another call's.
        /// </summary>
        private static readonly object sheetFlowLock = new object();
        #region override
        public override BizResult Update(sys_sheet_flowParam condition)
        {
            BizResult returnValue = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // Locally, bResult becomes true whenever GetSql_sys_sheet_flow_Updata returns
                    // without throwing, whatever it changed.
                    Manager.SysSheetFlow.GetSql_sys_sheet_flow_Updata(condition.softid, condition.sheet_id, condition.sheet_date);
                    returnValue.bResult = true;
                }
                else
                {
                    // The remote path replaces returnValue with the proxy's result, so bResult and
                    // errMsg come from the remote side.
                    returnValue = AliSrvProxy.WebRequest(pubQueryModel.cSys_Sheet_flow, condition);
                }
            }
            catch (Exception ex)
            {
                returnValue.bResult = false;
                returnValue.errMsg = ex.Message;
                Log.WriteLog(typeof(BizAliSysOper), ex);
            }
            return returnValue;
        }
        /// <summary>
        /// 获取单号表
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<sys_sheet_flowParam> GetMaxSys_sheet_flowParam(sys_sheet_flowParam QueryParam)
        {
            PageQueryResult<sys_sheet_flowParam> time = new PageQueryResult<sys_sheet_flowParam>();
            sys_sheet_flowParam param = new sys_sheet_flowParam();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    param.bizType = BizType.GetPageData;
                    param.softid = QueryParam.softid;
                    param.sheet_id = QueryParam.sheet_id;
                    // Locally the date is taken from the clock as six digits, two each for year,
                    // month and day, and the caller's sheet_date is ignored; the remote path sends
                    // QueryParam unchanged.
                    param.sheet_date = DateTime.Now.ToString("yyMMdd");
                   time = Manager.SysSheetFlow.GetMaxSys_sheet_flowParam(param);
                }
                else
                {
                    time = AliSrvProxy.WebRequestQuery<sys_sheet_flowParam>(pubQueryModel.cSys_Sheet_flow, QueryParam);
                }
            }
            catch (Exception ex)
            {
                time.bResult = false;
                time.errMsg = ex.Message;
                Log.WriteLog(typeof(sys_sheet_flowParam), ex);
            }
            return time;
        }
        #endregion
        //批处理命令
        public override object Comand(sys_sheet_flowParam condition)
        {
            // Only GetSys_sheet_flowParam is handled here; every other bizType goes to the base
            // dispatcher.
            if (condition.bizType == BizType.GetSys_sheet_flowParam)
                return GetSys_sheet_flowParam(condition);
            return base.Comand(condition);
        }
        public PageQueryResult<sys_sheet_flowParam> GetSys_sheet_flowParam(sys_sheet_flowParam QueryParam)
        {
            PageQueryResult<sys_sheet_flowParam> time = new PageQueryResult<sys_sheet_flowParam>();
            sys_sheet_flowParam param = new sys_sheet_flowParam();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    param.bizType = BizType.GetPageData;
                    param.softid = QueryParam.softid;
                    param.sheet_id = QueryParam.sheet_id;
                    param.sheet_date = DateTime.Now.ToString("yyMMdd");
                    // The caller's own object gets today's date too, because that object is what
                    // Update receives.
                    QueryParam.sheet_date = DateTime.Now.ToString("yyMMdd");
                    lock (sheetFlowLock)
                    {
                    // Returning from inside the lock releases it; null comes back when the update
                    // fails or the read yields no rows, so callers must check for null as well as
                    // bResult.
                    if (Update(QueryParam).bResult == true)
                    {//调用上面的方法
                        time = Manager.SysSheetFlow.GetMaxSys_sheet_flowParam(param);
                        if (time != null && time.bResult && time.LstResult != null && time.LstResult.Count > 0)
                        {
                            return time;
                        }
                        return null;
                    }
                    else
                    {
                        return null;
                    }
                    }
                }
                else
                {
                    time = AliSrvProxy.WebRequestQuery<sys_sheet_flowParam>(pubQueryModel.cSys_Sheet_flow, QueryParam);
                }
            }
            catch (Exception ex)
            {
                time.bResult = false;
                time.errMsg = ex.Message;
                Log.WriteLog(typeof(sys_sheet_flowParam), ex);
            }
            return time;
        }

      
    }
}
