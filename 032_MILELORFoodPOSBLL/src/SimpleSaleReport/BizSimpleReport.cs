/*
 * Fetches simple sales report data from the POS_SIMPLEREPORT service, either as one summary object
 * or as a list of time-slot customer rows. Both queries mark the caller's parameter with
 * SELECT_BY_SHEET, the local softId and no paging. Each request then goes through AliSrvProxy or
 * PosProxy according to SysParam.IsCloudModel. The private list query feeds GetReportModelAll,
 * which reduces the result to its first row.
 */
#region

using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.Model.SimpleSaleReport;

#endregion

namespace MILELOR.Food.POS.BLL.SimpleSaleReport
{
    /// <summary>
    /// 报表统计
    /// </summary>
    public class BizSimpleReport
    {
        #region 获取简易报表数据________procedure[p_pos_q_xsgl_rp_tot_day]

        /// <summary>
        /// Modifies QueryParam in place, so after the call the caller's object keeps the bizType,
        /// softid and page size set here.
        /// </summary>
        private PageQueryResult<ReportModelAll> GetListReportModelAll(ReportModelAll QueryParam)
        {
            PageQueryResult<ReportModelAll> QueryResult = new PageQueryResult<ReportModelAll>();
            try
            {
                //业务实体类、查询参数
                QueryParam.bizType =BizType.SELECT_BY_SHEET;
                QueryParam.softid = SysParam.softId;//触发调用云上的软件ID
                QueryParam.iPageSize = -1;//不分页
                if (SysParam.IsCloudModel)
                {
                    QueryResult = AliSrvProxy.WebRequestQuery<ReportModelAll>(pubQueryModel.POS_SIMPLEREPORT, QueryParam);
                }
                else
                {
                    QueryResult = PosProxy.WebRequestQuery<ReportModelAll>(pubQueryModel.POS_SIMPLEREPORT, QueryParam);
                }

            }
            catch (Exception ex)
            {
                QueryResult.bResult = false;
                QueryResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSimpleReport), ex);
                BizLog.WriteLog(typeof(BizSimpleReport), ex);
            }
            return QueryResult;
        }
        /// <summary>
        /// 获取报表
        /// </summary>
        /// <param name="Param"></param>
        /// <returns></returns>
        public ReportModelAll GetReportModelAll(ReportModelAll Param)
        {
            PageQueryResult<ReportModelAll> QueryResult = this.GetListReportModelAll(Param);
            // A failed query, a null list and an empty list all produce a new default
            // ReportModelAll, so the caller cannot tell a failure from a period with no data. When
            // several rows come back, only LstResult[0] is used.
            if (QueryResult.bResult && QueryResult.LstResult != null && QueryResult.LstResult.Count > 0)
            {
                return QueryResult.LstResult[0];
            }
            else
            {
                return new ReportModelAll();
            }
        }
        #endregion
        #region 带有时间段大小票数据_____procedure[p_pos_q_xsgl_rp_tot_day]

        /// <summary>
        /// 带有时间段大小票数据
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<ReportTimeCustomer> GetListReportModelAll222(ReportTimeCustomer QueryParam)
        {
            // Sends the same bizType and service key as the summary query. The row type given to
            // WebRequestQuery and the string form of softid are what differ.
            PageQueryResult<ReportTimeCustomer> QueryResult = new PageQueryResult<ReportTimeCustomer>();
            try
            {
                //业务实体类、查询参数
                QueryParam.bizType = BizType.SELECT_BY_SHEET;
                // ReportTimeCustomer holds softid as a string, hence ToString on the same
                // SysParam.softId that the summary query assigns directly.
                QueryParam.softid = SysParam.softId.ToString();//触发调用云上的软件ID
                QueryParam.iPageSize = -1;//不分页
                if (SysParam.IsCloudModel)
                {
                    QueryResult = AliSrvProxy.WebRequestQuery<ReportTimeCustomer>(pubQueryModel.POS_SIMPLEREPORT, QueryParam);
                }
                else
                {
                    QueryResult = PosProxy.WebRequestQuery<ReportTimeCustomer>(pubQueryModel.POS_SIMPLEREPORT, QueryParam);
                }

            }
            catch (Exception ex)
            {
                QueryResult.bResult = false;
                QueryResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSimpleReport), ex);
                BizLog.WriteLog(typeof(BizSimpleReport), ex);
            }
            return QueryResult;
        }

        #endregion
    }
}
