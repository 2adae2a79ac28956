/*
 * Client-side writes and lookups for POS checkout sheets, all sent to the
 * pubQueryModel.us_pos_check endpoint, each tagged with the BizType its method stamps on the
 * parameter. Each method modifies the caller's pos_checkParam in place, then sends it through
 * AliSrvProxy in cloud mode or PosProxy otherwise. An exception from the try block becomes a
 * failed BizResult or PageQueryResult with errMsg set and is logged to Log and BizLog.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// POS结账单
    /// </summary>
    public class BizPosCheck
    {
        #region 插入
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Insert(pos_checkParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.Insert;
                param.softid = SysParam.softId;
                // Only the cloud path overwrites branch_no with SysParam.BranchNo; through
                // PosProxy whatever branch_no the caller put in param is what gets sent.
                if (SysParam.IsCloudModel)
                {
                    param.branch_no = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequest(pubQueryModel.us_pos_check, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.us_pos_check, param);
                }
            }
            catch (Exception ex)
            {
                // An exception from the proxy lands here; the caller sees bResult false with the
                // exception message and nothing is rethrown.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosCheck), ex);
                BizLog.WriteLog(typeof(BizPosCheck), ex);
            }
            return result;
        }
        #endregion
        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdatePosCheck(pos_checkParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.Update;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    param.branch_no = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequest(pubQueryModel.us_pos_check, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.us_pos_check, param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPosCheck), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
                // Update and delete also pass the sheet number to BizLog along with the exception.
                BizLog.WriteLog(typeof(BizPosCheck), ex, param.sheet_no);
            }
            return result;
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult DelPosCheck(pos_checkParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.Delete;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    param.branch_no = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequest(pubQueryModel.us_pos_check, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.us_pos_check, param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPosCheck), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
                BizLog.WriteLog(typeof(BizPosCheck), ex, param.sheet_no);
            }
            return result;
        }
        #endregion
        #region 单据-查询
        /// <summary>
        /// 单据-查询
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<pos_checkParam> GetListPosCheck(pos_checkParam QueryParam)
        {
            PageQueryResult<pos_checkParam> result = new PageQueryResult<pos_checkParam>();
            try
            {
                QueryParam.bizType = BizType.PageQuery;
                QueryParam.softid = SysParam.softId;
                // Overrides any page size the caller set with -1, and like every method here this
                // changes QueryParam itself.
                QueryParam.iPageSize = -1;
                if (SysParam.IsCloudModel)
                {
                    QueryParam.branch_no = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequestQuery<pos_checkParam>(pubQueryModel.us_pos_check, QueryParam);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<pos_checkParam>(pubQueryModel.us_pos_check, QueryParam);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosCheck), ex);
                BizLog.WriteLog(typeof(BizPosCheck), ex);
            }
            return result;
        }
        /// <summary>
        /// 结账单-查询
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<pos_checkParam> GetPosCheck(pos_checkParam QueryParam)
        {
            PageQueryResult<pos_checkParam> result = new PageQueryResult<pos_checkParam>();
            try
            {
                // Same endpoint and branch handling as GetListPosCheck but with BizType.Sum and
                // without touching iPageSize, so the caller's page size is sent as set.
                QueryParam.bizType = BizType.Sum;
                QueryParam.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    QueryParam.branch_no = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequestQuery<pos_checkParam>(pubQueryModel.us_pos_check, QueryParam);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<pos_checkParam>(pubQueryModel.us_pos_check, QueryParam);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosCheck), ex);
                BizLog.WriteLog(typeof(BizPosCheck), ex);
            }

            return result;
        }
        #endregion
    }
}
