/*
 * Reads and saves stock-count sheets, both pi_master headers and pi_detail lines, through the
 * POS_ORDER_MASTER service. All three methods write bizType, softid and, for the queries, page
 * size straight into the caller's pi_masterParam. They then send it through AliSrvProxy or
 * PosProxy as SysParam.IsCloudModel dictates. The header and detail queries use the same request
 * type; only bizType (SELECT_BY_ID versus SELECT_BY_SHEET) and the row type differ. Exceptions are
 * caught, written to both logs, and returned as bResult false.
 */
#region

using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

#endregion

namespace MILELOR.Food.POS.BLL.StockManager
{
    /// <summary>
    /// Holds no state. Each call takes softId and the cloud flag from SysParam at that moment.
    /// </summary>
    public class BizStockSheet
    {
        #region 库存盘点单________procedure[p_pos_q_pi_master]

        /// <summary>
        /// 库存盘点
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public PageQueryResult<pi_masterParam> GetListpi_master(pi_masterParam param)
        {
            PageQueryResult<pi_masterParam> QueryResult = new PageQueryResult<pi_masterParam>();
            var procedureName = string.Empty;
            string errorMsg = string.Empty;
            try
            {
                param.iPageSize = -1;//分页
                param.bizType = BizType.SELECT_BY_ID;//业务类型
                param.softid = SysParam.softId;//触发调用云上的软件ID
                if (SysParam.IsCloudModel)
                {
                    QueryResult = AliSrvProxy.WebRequestQuery<pi_masterParam>(pubQueryModel.POS_ORDER_MASTER, param);
                }
                else
                {
                    QueryResult = PosProxy.WebRequestQuery<pi_masterParam>(pubQueryModel.POS_ORDER_MASTER, param);
                }
            }
            catch (Exception ex)
            {
                QueryResult.bResult = false;
                QueryResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizStockSheet), ex);
                BizLog.WriteLog(typeof(BizStockSheet), ex);
            }

            return QueryResult;
        }
        #endregion

        #region 库存盘点单明细________procedure[p_pos_q_pi_detail]

        /// <summary>
        /// 库存盘点明细
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public PageQueryResult<pi_detailParam> GetListDetail(pi_masterParam param)
        {
            PageQueryResult<pi_detailParam> QueryResult = new PageQueryResult<pi_detailParam>();
            var procedureName = string.Empty;
            string errorMsg = string.Empty;
            try
            {
                param.iPageSize = -1;//分页
                // The caller's param is reused as it stands. Passing one object to
                // GetListpi_master and then GetListDetail sends the same filters, with only
                // bizType switched from SELECT_BY_ID to SELECT_BY_SHEET.
                param.bizType = BizType.SELECT_BY_SHEET;//业务类型
                param.softid = SysParam.softId;//触发调用云上的软件ID
                if (SysParam.IsCloudModel)
                {
                    QueryResult = AliSrvProxy.WebRequestQuery<pi_detailParam>(pubQueryModel.POS_ORDER_MASTER, param);
                }
                else
                {
                    QueryResult = PosProxy.WebRequestQuery<pi_detailParam>(pubQueryModel.POS_ORDER_MASTER, param);
                }

            }
            catch (Exception ex)
            {
                QueryResult.bResult = false;
                QueryResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizStockSheet), ex);
                BizLog.WriteLog(typeof(BizStockSheet), ex);
            }
            return QueryResult;
        }

        #endregion

        /// <summary>
        /// 新增/修改
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Save(pi_masterParam param)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = true;
                // INSERT is sent whether the sheet is new or being edited, so here the two cases
                // differ only in the fields the caller filled into param.
                param.bizType = BizType.INSERT;//业务类型
                param.softid = SysParam.softId;//触发调用云上的软件ID
                if(SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_ORDER_MASTER, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_ORDER_MASTER, param);
                }
            }

            catch (Exception ex)
            {

                result.bResult = false;
                result.errMsg = ex.Message;
                // The save result carries errMsg, and the failure is also written to both logs for
                // later tracing.
                Log.WriteLog(typeof(BizStockSheet), ex);
                BizLog.WriteLog(typeof(BizStockSheet), ex);
            }
            return result;
        }
    }
}
