/*
 * Serves scale-distribution requests for a store branch by reading and writing the scale tables
 * and stored procedures directly through DbHelperSQL. CheckSclAppTrans reports whether the
 * distribution service is installed and whether it checked in within the last ten minutes.
 * SclDistJson pushes an item JSON payload to a stored procedure. GetSclTransList reads back the
 * resulting records over a date range, grouped by flow number. The three request methods accept
 * only a softid of -7 and return a Result with JSON in oResult or a message in errMsg. SqlLiteral
 * quotes branch numbers that are placed inside SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.ZY
{
    public class BizTransDistribution : ITransDistribution
    {
        #region 提供智百威商品智能下发服务
        /// <summary>
        /// 校验门店是否安装了智百威商品智能下发服务
        /// 操作方式  WCF服务调用
        /// </summary>
        /// <param name="request">用户请求</param>
        /// <returns></returns>
        public override Result CheckSclAppTrans(AppTransParam request)
        {
            // bResult stays false unless the service objects are found, so every early return
            // reports failure.
            Result result = new Result();
            result.bResult = false;
            try
            {
                // Only softid -7 is accepted; any other value or a null request returns the error
                // message without touching the database.
                if (request == null || request.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                
                CheckSclAppTransRespModel resultData = new CheckSclAppTransRespModel();

                // The count is 2 only when both named objects exist, which is what counts as
                // installed; a count of 0 or 1 leaves is_install at 0.
                string islexistsql = string.Format("select COUNT(1) from sysobjects where name IN ('pr_scl_dist_json','scl_t_app_info')");
                Log.WriteDebug(typeof(BizTransDistribution), "判断传称工具_sql:" + islexistsql);
                int isinstall = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(islexistsql));
                resultData.is_install = isinstall == 2 ? 1 : 0;
                if (resultData.is_install == 1)//安装了智百威商品智能下发服务
                {
                    // A branch of "*" is stored under "00", so the live-time lookup uses that
                    // code. SclDistJson applies the same mapping.
                    string branch_no = request.branch_no == "*" ? "00" : request.branch_no;
                    CheckSclAppTransStartRespModel startdata = null;
                    // TOP 1 with a descending sort picks the most recent check-in, so the loop
                    // below runs at most once. DateTime.Parse throws on an unparseable value, and
                    // the catch rethrows it.
                    string islivesql = string.Format("SELECT TOP 1 app_live_time as live_time FROM scl_t_app_info WHERE branch_no='{0}' ORDER BY app_live_time DESC", SqlLiteral(branch_no));
                    DataTable islivedt = DbHelperSQL.QueryTable(islivesql);
                    if (islivedt != null && islivedt.Rows != null && islivedt.Rows.Count > 0)
                    {
                        foreach (DataRow drw in islivedt.Rows)
                        {
                            startdata = new CheckSclAppTransStartRespModel();
                            // If the row exists but live_time is empty, startdata is non-null with
                            // live_time unset, which counts as not running.
                            if (drw["live_time"] != null && UtilityHandler.ToStringEx(drw["live_time"]) != "")
                            {
                                startdata.live_time = DateTime.Parse(UtilityHandler.ToStringEx(drw["live_time"]));
                            }
                        }
                    }
                    if(startdata !=null)
                    {
                        // For example, a check-in at 09:55 counts as running until 10:05. When no
                        // row exists, startdata stays null and is_start keeps its default.
                        if (startdata.live_time.HasValue && startdata.live_time.Value.AddMinutes(10) > DateTime.Now)//10分钟无登陆则自动判断智百威商品智能下发服务未启动
                        {
                            resultData.is_start = 1;
                        }
                    }
                    result.bResult = true;
                }else
                {
                    result.errMsg = "请升级最新的智百威商品智能下发服务";
                }
                // resultData is serialized even when the service is not installed, so callers
                // always get is_install in oResult.
                result.oResult = JsonHelp.ToString(resultData);
                return result;
            }
            catch (Exception  ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// D.3.6.	外部调用获取智百威商品智能下发列表(XAPI-SCLTL-001)              
        /// 智百威根据XAPI-SCLTL-001接口触发拉取外部电子秤JSON数据
        /// 操作方式  WCF服务调用
        /// </summary>
        /// <param name="param">用户请求</param>
        /// <returns></returns>
        public override Result GetSclTransList(GetSclTransListReqModel param)
        {
            Result result = new Result();
            try
            {
                // Same softid rule as CheckSclAppTrans. This method never sets bResult, so the
                // result reports data only through oResult.
                if (param == null || param.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //根据日期查询单据
                if (param.beginDate == null || string.IsNullOrEmpty(param.beginDate.ToString()) || param.beginDate == new DateTime(1970, 1, 1)) { param.beginDate = DateTime.Now; };
                if (param.endDate == null || string.IsNullOrEmpty(param.endDate.ToString()) || param.endDate == new DateTime(1970, 1, 1)) { param.endDate = DateTime.Now; };

                // Missing dates, or a 1970-01-01 placeholder, fall back to today. The two strings
                // then widen the range to whole days, from midnight of beginDate to the last
                // millisecond of endDate.
                string begindate = param.beginDate.Value.ToString("yyyy-MM-dd 00:00:00:000");
                string enddate = param.endDate.Value.ToString("yyyy-MM-dd 23:59:59:999");
                // The query keeps only dev_type 0 and trans_source 2 records for the branch,
                // newest first. The left join yields one row per detail record, or a single row
                // with empty detail columns when none exist.
                StringBuilder sb = new StringBuilder();
                //默认秤 传称工具 待执行吗的json数据
                sb.AppendFormat(@"SELECT a.flow_no,a.[trans_source],a.[trans_state] as json_state,a.[trans_result] as json_result,b.scl_no,b.plu_count,b.trans_state,b.trans_result 
                FROM scl_t_app_trans_json a LEFT JOIN scl_t_app_trans_detail b ON a.flow_no=b.flow_no 
                WHERE a.branch_no='{0}' AND a.dev_type=0 AND a.trans_source=2 
                AND a.trans_create BETWEEN '{1}' AND '{2}' ORDER BY a.trans_create DESC", SqlLiteral(param.branch_no), begindate, enddate);

                string checkSql = sb.ToString();

                DataTable dt = DbHelperSQL.QueryTable(checkSql);
                List<GetSclTransListRespModel> list = new List<GetSclTransListRespModel>();
                // Each joined row becomes one flat item, so a flow with three detail rows appears
                // three times in list.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    GetSclTransListRespModel item = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        item = new GetSclTransListRespModel();
                        item.flow_no = UtilityHandler.ToStringEx(dr["flow_no"]);
                        item.trans_source = UtilityHandler.ToStringEx(dr["trans_source"]);
                        item.json_state = UtilityHandler.ToStringEx(dr["json_state"]);
                        item.json_result = UtilityHandler.ToStringEx(dr["json_result"]);
                        item.scl_no = UtilityHandler.ToStringEx(dr["scl_no"]);
                        item.plu_count = UtilityHandler.ToIntEx(dr["plu_count"]);
                        item.trans_state = UtilityHandler.ToIntEx(dr["trans_state"]);
                        item.trans_result = UtilityHandler.ToStringEx(dr["trans_result"]);
                        list.Add(item);
                    }
                }
                //分组Group
                var flows = list.GroupBy(p => p.flow_no).Select(g => new GetSclTransListRespModel
               {
                   flow_no = g.Key,
                   plu_count = g.Sum(p => p.plu_count),//个数相加
               });
                
                // GroupBy keeps the order of first appearance, so the grouped flows stay newest
                // first. Each group carries only flow_no and the summed plu_count; for example,
                // detail rows with 3 and 5 give one entry with plu_count 8.
                List<GetSclTransListRespModel> gd = flows.ToList();
                foreach (var item in gd)
                {
                    // The full rows of each flow, including the per-scale state and result, are
                    // attached as the group's list.
                    var ls = list.Where(p => p.flow_no == item.flow_no).ToList();
                    item.list = ls;
                }

                result.oResult = JsonHelp.ToString(gd);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// D.3.7.	外部调用下发智百威商品订单服务(XAPI-SCLDIS-001)                
        /// 智百威根据XAPI-SCLDIS-001接口触发推送JSON数据
        /// </summary>
        ///  操作方式  WCF服务调用
        /// <param name="param">用户请求</param>
        /// <returns></returns>
        public override Result SclDistJson(TransDistributionJsonReq param)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (param == null || param.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                string branch_no = param.branch_no == "*" ? "00" : param.branch_no;
                // items_json is serialized back to a string because the procedure takes the whole
                // payload as one varchar(max) parameter.
                string strJson = JsonHelp.ToString(param.items_json);
                DataTable dt = new DataTable();
                SqlParameter[] p_parm = new SqlParameter[]{
                    new SqlParameter("@branch_no",SqlDbType.VarChar,8),   
                new SqlParameter("@oper_id",SqlDbType.VarChar,8),   
                new SqlParameter("@pos_name",SqlDbType.VarChar,20),  
                new SqlParameter("@flow_no",SqlDbType.VarChar,50),  
                new SqlParameter("@devs_type",SqlDbType.Int,6),  
                new SqlParameter("@data_source",SqlDbType.Int,6),  
                new SqlParameter("@json_data",SqlDbType.VarChar,-1)  
                };
                p_parm[0].Value = branch_no;
                p_parm[1].Value = param.oper_id;
                p_parm[2].Value = param.jh;
                p_parm[3].Value = param.sheet_no;
                // Device type 0 and source 2 are the same values that GetSclTransList filters on.
                p_parm[4].Value = 0;
                p_parm[5].Value = 2;
                p_parm[6].Value = strJson;

                Log.WriteDebug(typeof(BizTransDistribution), "  exec pr_scl_dist_json '" + strJson + "' ");
                //执行
                string errstr = string.Empty;
                // The procedure reports its failures through errstr rather than by throwing; a
                // non-empty message ends the call with bResult false.
                DataSet ds_ok = DbHelperSQL.RunProcedure("pr_scl_dist_json", p_parm, "table1", ref errstr);
                //判断
                if (!string.IsNullOrWhiteSpace(errstr))
                {
                    result.errMsg = errstr;
                    return result;
                }
                if (ds_ok != null && ds_ok.Tables != null && ds_ok.Tables.Count > 0)
                {
                    dt = ds_ok.Tables[0];
                }
                // Success depends only on errstr being empty; the returned table's contents are
                // not inspected.
                result.bResult = true;
                result.errMsg = "下发成功";
                return result;
            }
            catch (Exception ex)
            {
                // Unlike the other two request methods, exceptions here are turned into a failed
                // Result carrying the exception message instead of being rethrown.
                result.bResult = false;
                result.errMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取下发数据
        /// </summary>
        /// <param name="json_parm"></param>
        /// <returns></returns>
        public DataTable GetSclTransItemList(string json_parm)
        {
            // An empty DataTable is returned when the procedure produces no result set.
            DataTable dt = new DataTable();
            SqlParameter[] p_parm = new SqlParameter[]{
                    new SqlParameter("@json_parm",SqlDbType.VarChar,-1)
                };
            p_parm[0].Value = json_parm;
            Log.WriteDebug(this.GetType(), "  exec xcx_dwt_pr_get_scltransitemlist '" + json_parm + "' ");
            //执行
            string errstr = string.Empty;
            DataSet ds_ok = DbHelperSQL.RunProcedure("xcx_dwt_pr_get_scltransitemlist", p_parm, "table1", ref errstr);
            if (!string.IsNullOrWhiteSpace(errstr))
            {
                // Procedure errors surface to the caller as an Exception carrying the procedure's
                // message.
                throw new Exception(errstr);
            }
            //判断
            if (ds_ok != null && ds_ok.Tables != null && ds_ok.Tables.Count > 0)
            {
                // Only the first result set is returned; any further tables in the DataSet are
                // ignored.
                dt = ds_ok.Tables[0];

            }
            return dt;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string SqlLiteral(string value)
        {
            // Doubling each quote keeps a value inside a quoted SQL literal; for example, O'Neil
            // becomes O''Neil. A null stays null, and string.Format renders it as an empty
            // literal.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
