/*
 * Backs a scale data distribution feature. It checks whether the database has the distribution
 * procedure and app table and whether a scale app has reported a recent heartbeat, lists
 * distribution records grouped by flow number, submits selected items as JSON to a stored
 * procedure, and fetches item details through another procedure. Each override first checks
 * softid, then builds a query or parameter set, runs it through DbHelperSQL and returns a Result
 * whose oResult holds serialized JSON or whose errMsg holds the failure text. The methods share no
 * state and can be called in any order.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// 数据下发-BizTransDistribution
    /// </summary>
    public class BizTransDistribution : ITransDistribution
    {

        /// <summary>
        /// 检查辅助打秤下发服务是否已安装及是否在运行
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override Result CheckSclAppTrans(AppTransParam request)
        {
            Result res = new Result();
            res.bResult = false;
            try
            {
                // A null request or any softid other than -31 returns early with bResult still
                // false and nothing queried.
                if (request == null || request.softid != -31)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                #region 逻辑代码
                CheckSclAppTransRespModel cbmodel = new CheckSclAppTransRespModel();
                // COUNT(1) counts how many of the two named objects exist, so it reaches 2 only
                // when the procedure and the table are both present.
                string sql = $@"select COUNT(1) from sysobjects where name IN ('pr_scl_dist_json','scl_t_app_info')";
                Log.WriteDebug(typeof(BizTransDistribution), "判断传称工具_sql:" + sql);
                int isinstall = MILELOR.Utility.UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(sql));
                // If only one object exists the count is 1, is_install becomes 0, and oResult
                // still carries the model with is_start 0 next to the upgrade message.
                cbmodel.is_install = isinstall == 2 ? 1 : 0;
                if (cbmodel.is_install == 1)
                {
                    // A branch of "*" is mapped to "00"; a null branch falls through to the ??
                    // below and queries an empty branch number.
                    string branch_no = request.branch_no == "*" ? "00" : request.branch_no;
                    CheckSclAppTransStartRespModel lmodel = null;
                    // Single quotes are doubled so the value stays inside the SQL literal; TOP 1
                    // with DESC picks the latest heartbeat for the branch.
                    sql = string.Format(@"SELECT TOP 1 app_live_time as live_time FROM scl_t_app_info WHERE branch_no='{0}' ORDER BY app_live_time DESC", (branch_no ?? string.Empty).Replace("'", "''"));
                    DataTable lDtAccListResult = DbHelperSQL.QueryTable(sql);
                    if (lDtAccListResult != null && lDtAccListResult.Rows != null && lDtAccListResult.Rows.Count > 0)
                    {
                        // TOP 1 means at most one pass, but lmodel is created even when live_time
                        // is null or blank, leaving live_time empty so is_start stays 0.
                        foreach (DataRow dr in lDtAccListResult.Rows)
                        {
                            lmodel = new CheckSclAppTransStartRespModel();
                            if (dr["live_time"] != null && dr["live_time"].ToStringEx() != "")
                            {
                                lmodel.live_time = DateTime.Parse(dr["live_time"].ToStringEx());
                            }
                        }
                    }
                    if (lmodel != null && lmodel.live_time.HasValue)
                    {
                        // The app counts as started if its last heartbeat is under ten minutes
                        // old: a heartbeat at 09:55 gives 10:05, so at 10:04 is_start is 1 and at
                        // 10:06 it stays 0.
                        if (lmodel.live_time.Value.AddMinutes(10) > DateTime.Now)
                        {
                            cbmodel.is_start = 1;
                        }
                    }
                    // bResult is true whenever both objects are installed, whether or not the app
                    // is running; callers must read is_start for the latter.
                    res.bResult = true;
                }
                else
                {
                    res.errMsg = "请升级最新的商品智能下发服务";
                }

                res.oResult = JsonHelp.ToString(cbmodel);
                return res;
                #endregion



            }
            catch (Exception ex)
            {
                // Any database or parse failure is rethrown to the caller rather than turned into
                // errMsg.
                throw ex;
            }
        }


        /// <summary>
        /// 获取下发流水列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetSclTransList(GetSclTransListReqModel param)
        {
            Result res = new Result();
            try
            {
                if (param == null || param.softid != -31)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                #region 逻辑代码


                // A missing value, an empty string form, or 1970-01-01 counts as not given and
                // becomes today, so omitting both dates lists only today's records.
                if (param.beginDate == null || string.IsNullOrEmpty(param.beginDate.ToString()) || param.beginDate == new DateTime(1970, 1, 1))
                {
                    param.beginDate = DateTime.Now;
                }
                if (param.endDate == null || string.IsNullOrEmpty(param.endDate.ToString()) || param.endDate == new DateTime(1970, 1, 1))
                {
                    param.endDate = DateTime.Now;
                }

                // The two strings widen the range to whole days, from midnight of the begin date
                // to the last millisecond of the end date, for the BETWEEN below.
                string begindate = param.beginDate.Value.ToString("yyyy-MM-dd 00:00:00:000");
                string enddate = param.endDate.Value.ToString("yyyy-MM-dd 23:59:59:999");
                StringBuilder sb = new StringBuilder();
                // LEFT JOIN keeps a flow with no detail rows; the filters dev_type 0 and
                // trans_source 2 match the 0 and 2 that SclDistJson passes as devs_type and
                // data_source.
                sb.AppendFormat(@"SELECT a.flow_no,a.[trans_source],a.[trans_state] as json_state,a.[trans_result] as json_result,b.scl_no,b.plu_count,b.trans_state,b.trans_result 
                FROM scl_t_app_trans_json a LEFT JOIN scl_t_app_trans_detail b ON a.flow_no=b.flow_no 
                WHERE a.branch_no='{0}' AND a.dev_type=0 AND a.trans_source=2 
                AND a.trans_create BETWEEN '{1}' AND '{2}' ORDER BY a.trans_create DESC", (param.branch_no ?? string.Empty).Replace("'", "''"), begindate, enddate);
                string sql = sb.ToString();
                DataTable lDtAccListResult = DbHelperSQL.QueryTable(sql);
                List<GetSclTransListRespModel> lgetPrintRespList = new List<GetSclTransListRespModel>();
                if (lDtAccListResult != null && lDtAccListResult.Rows != null && lDtAccListResult.Rows.Count > 0)
                {
                    GetSclTransListRespModel reModel = null;
                    foreach (DataRow dr in lDtAccListResult.Rows)
                    {
                        reModel = new GetSclTransListRespModel();
                        reModel.flow_no = dr["flow_no"].ToStringEx();
                        reModel.trans_source = dr["trans_source"].ToStringEx();
                        reModel.json_state = dr["json_state"].ToStringEx();
                        reModel.json_result = dr["json_result"].ToStringEx();
                        reModel.scl_no = dr["scl_no"].ToStringEx();
                        reModel.plu_count = dr["plu_count"].ToIntEx();
                        reModel.trans_state = dr["trans_state"].ToIntEx();
                        reModel.trans_result = dr["trans_result"].ToStringEx();
                        lgetPrintRespList.Add(reModel);
                    }
                }

                // Rows are grouped per flow_no and the parent gets only the flow number and the
                // summed plu_count, for example detail rows of 30 and 20 items give 50; its other
                // fields keep their defaults.
                var list2 = from p in lgetPrintRespList
                            group p by p.flow_no into g
                            select new GetSclTransListRespModel() { flow_no = g.Key, plu_count = g.Sum(p => p.plu_count) };

                List<GetSclTransListRespModel> rstr2 = list2.ToList();
                foreach (var item in rstr2)
                {
                    // Each parent's list holds every flat row with its flow_no, so json_state,
                    // scl_no and the per-scale results appear only in the children, still in
                    // newest-first query order.
                    var list3 = lgetPrintRespList.Where(p => p.flow_no == item.flow_no).ToList();
                    item.list = list3;
                }
                res.oResult = JsonHelp.ToString(rstr2);

                return res;
                #endregion



            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 商品下发
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SclDistJson(TransDistributionJsonReq param)
        {
            Result res = new Result();
            res.bResult = false;
            try
            {
                if (param == null || param.softid != -31)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // An empty or missing item list is rejected before any database call.
                if (param.items_json == null || param.items_json.items == null || param.items_json.items.Count == 0)
                {
                    res.errMsg = "请选择下发数据";
                    return res;
                }
                // Uses the same "*" to "00" branch mapping as CheckSclAppTrans.
                string strworknum = param.branch_no == "*" ? "00" : param.branch_no;
                string json_data = JsonHelp.ToString<SclDistJsonReqModel>(param.items_json);
                // VarChar with size -1 maps json_data to varchar(max), so a large item list is not
                // cut off.
                SqlParameter[] spars = new SqlParameter[]{
                                   new SqlParameter("@branch_no", SqlDbType.VarChar, 8),
                                    new SqlParameter("@oper_id",SqlDbType.VarChar, 8),
                                    new SqlParameter("@pos_name",SqlDbType.VarChar, 20),
                                    new SqlParameter("@flow_no",SqlDbType.VarChar, 50),
                                    new SqlParameter("@devs_type",SqlDbType.Int, 6),
                                    new SqlParameter("@data_source",SqlDbType.Int, 6),
                                    new SqlParameter("@json_data",SqlDbType.VarChar, -1)
                                };
                spars[0].Value = strworknum;
                spars[1].Value = param.oper_id;
                spars[2].Value = param.jh;
                spars[3].Value = param.sheet_no;
                // Fixed device type 0 and data source 2 mark these records as the ones
                // GetSclTransList later filters on.
                spars[4].Value = 0;
                spars[5].Value = 2;
                spars[6].Value = json_data;

                Log.WriteDebug(typeof(BizTransDistribution), "  exec pr_scl_dist_json '" + json_data + "' ");
                string error = string.Empty;
                // Success depends only on the procedure leaving the error string empty; any error
                // text is returned as errMsg with bResult false.
                var ds = DbHelperSQL.RunProcedure("pr_scl_dist_json", spars, "table1", ref error);
                if (!string.IsNullOrWhiteSpace(error))
                {
                    res.errMsg = error;
                    return res;
                }
                res.bResult = true;
                res.errMsg = "下发成功";
                return res;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取下发明细列表（辅助打秤功能）
        /// </summary>
        /// <param name="json_parm"></param>
        /// <returns></returns>
        public DataTable GetSclTransItemList(string json_parm)
        {
            // Starts with an empty table so callers get an empty DataTable instead of null when
            // the procedure returns no result set.
            DataTable lRetDt = new DataTable();
            SqlParameter[] spars = new SqlParameter[]{
                                    new SqlParameter("@json_parm",SqlDbType.VarChar, -1)
                                };
            spars[0].Value = json_parm;
            // Unlike the overrides above, this method checks no softid and passes json_parm to the
            // procedure as given.
            Log.WriteDebug(this.GetType(), "  exec xcx_dwt_pr_get_scltransitemlist '" + json_parm + "' ");
            string error = string.Empty;
            var ds = DbHelperSQL.RunProcedure("xcx_dwt_pr_get_scltransitemlist", spars, "table1", ref error);
            if (!string.IsNullOrWhiteSpace(error))
            {
                // A procedure error is thrown as an exception here, whereas SclDistJson reports it
                // through errMsg.
                throw new Exception(error);
            }
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                // Only the first result set is returned; any further tables in the DataSet are
                // ignored.
                lRetDt = ds.Tables[0];
            }
            return lRetDt;
        }
    }
}
