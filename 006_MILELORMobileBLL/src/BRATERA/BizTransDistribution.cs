/*
 * Checks whether the scale item transfer tool is installed and recently active, lists transfer
 * records by branch and day range, submits a distribution through a stored procedure, and reads
 * transfer item data through another stored procedure. The three override methods first reject any
 * request whose softid is not -3. They then return a Result with bResult, an errMsg and, where
 * there is data, a JSON string in oResult. A branch_no of "*" is turned into "00" in the check and
 * the distribution, but the list query uses branch_no as given. All database work goes through
 * DbHelperSQL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Linq;

namespace MILELOR.Mobile.BLL.BRATERA
{
    public class BizTransDistribution : ITransDistribution
    {
        /// <summary>
        /// 判断传秤商品智能工具是否已安装并已启动
        /// </summary>
        /// <returns></returns>
        public override Result CheckSclAppTrans(AppTransParam request)
        {
            var result = new Result();

            // bResult stays false unless both database objects are found, so every early return
            // reports failure.
            result.bResult = false;
            try
            {
                // A null request or any softid other than -3 is rejected with an error message,
                // and the database is never queried.
                if (request == null || request.softid != -3)//启用指定企业控制
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                var resp = new CheckSclAppTransRespModel();
                //先判断是否已提交新的存储过程
                var sql = string.Format("select COUNT(1) from sysobjects where name IN ('pr_scl_dist_json','scl_t_app_info')");
                Log.WriteDebug(typeof(BizTransDistribution), "判断传称工具_sql:" + sql);
                int cnt = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(sql));
                resp.is_install = (cnt == 2 ? 1 : 0);
                if (resp.is_install == 1)
                {
                    // "*" becomes "00"; a null branch_no falls through the ?? to an empty string
                    // in the query, and single quotes are doubled before the value goes into the
                    // SQL text.
                    var new_branch_no = request.branch_no == "*" ? "00" : request.branch_no;
                    CheckSclAppTransStartRespModel t = null;
                    var detail_sql = string.Format("SELECT TOP 1 app_live_time as live_time FROM scl_t_app_info WHERE branch_no='{0}' ORDER BY app_live_time DESC", (new_branch_no ?? string.Empty).Replace("'", "''"));
                    DataTable detail_dt = DbHelperSQL.QueryTable(detail_sql);
                    if (detail_dt != null && detail_dt.Rows != null && detail_dt.Rows.Count > 0)
                    {
                        // TOP 1 ... DESC returns at most the latest heartbeat row, so this loop
                        // runs at most once; t becomes non-null whenever a row exists, even if
                        // live_time is empty.
                        foreach (DataRow dr in detail_dt.Rows)
                        {
                            t = new CheckSclAppTransStartRespModel();
                            if (dr["live_time"] != null && UtilityHandler.ToStringEx(dr["live_time"]) != "")
                            {
                                t.live_time = DateTime.Parse(UtilityHandler.ToStringEx(dr["live_time"]));
                            }
                        }
                    }
                    // The tool counts as running only if its latest heartbeat is less than 10
                    // minutes old: a heartbeat at 09:55 gives 10:05, so at 10:04 is_start is 1 and
                    // at 10:06 it stays 0, as it does when no row or no time exists.
                    if (t != null)
                    {
                        //10分钟内算运行
                        if (t.live_time.HasValue && t.live_time.Value.AddMinutes(10) > DateTime.Now)
                        {
                            resp.is_start = 1;
                        }
                    }
                    // Success means only that the tool is installed; whether it is running is
                    // reported separately in is_start.
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "请升级最新的示例商品智能下发服务";
                }
                // resp is serialized on both paths, so a missing install still returns is_install
                // 0 together with the upgrade message.
                result.oResult = JsonHelp.ToString(resp);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取平台数据来源传秤商品智能工具正在下发的详细列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetSclTransList(GetSclTransListReqModel param)
        {
            var result = new Result();
            try
            {
                if ((param == null || param.softid != -3))//启用指定企业控制
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // A date that is missing or equal to 1970-01-01 is treated as unset and replaced
                // by today, so an empty request lists today's records.
                if (param.beginDate == null || string.IsNullOrEmpty(param.beginDate.ToString()) || param.beginDate == new DateTime(1970, 1, 1))
                {
                    param.beginDate = DateTime.Now;
                }
                if (param.endDate == null || string.IsNullOrEmpty(param.endDate.ToString()) || param.endDate == new DateTime(1970, 1, 1))
                {
                    param.endDate = DateTime.Now;
                }

                // Widens the range to whole days, from midnight of beginDate to 23:59:59.999 of
                // endDate, which lets BETWEEN include both end days.
                string beginDate = param.beginDate.Value.ToString("yyyy-MM-dd 00:00:00:000");
                string endDate = param.endDate.Value.ToString("yyyy-MM-dd 23:59:59:999");

                var sb = new StringBuilder();
                // The LEFT JOIN keeps a transfer that has no detail rows as one row with empty
                // scale fields; only rows with dev_type 0 and trans_source 2 are read, newest
                // first.
                sb.AppendFormat(@"SELECT a.flow_no,a.[trans_source],a.[trans_state] as json_state,a.[trans_result] as json_result,b.scl_no,b.plu_count,b.trans_state,b.trans_result 
                FROM scl_t_app_trans_json a LEFT JOIN scl_t_app_trans_detail b ON a.flow_no=b.flow_no 
                WHERE a.branch_no='{0}' AND a.dev_type=0 AND a.trans_source=2 
                AND a.trans_create BETWEEN '{1}' AND '{2}' ORDER BY a.trans_create DESC", (param.branch_no ?? string.Empty).Replace("'", "''"), beginDate, endDate);

                string sql = sb.ToString();
                DataTable dt = DbHelperSQL.QueryTable(sql);
                List<GetSclTransListRespModel> dtList = new List<GetSclTransListRespModel>();
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    GetSclTransListRespModel detailItem = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        detailItem = new GetSclTransListRespModel();
                        detailItem.flow_no = UtilityHandler.ToStringEx(row["flow_no"]);
                        detailItem.trans_source = UtilityHandler.ToStringEx(row["trans_source"]);
                        detailItem.json_state = UtilityHandler.ToStringEx(row["json_state"]);
                        detailItem.json_result = UtilityHandler.ToStringEx(row["json_result"]);
                        detailItem.scl_no = UtilityHandler.ToStringEx(row["scl_no"]);
                        detailItem.plu_count = UtilityHandler.ToIntEx(row["plu_count"]);
                        detailItem.trans_state = UtilityHandler.ToIntEx(row["trans_state"]);
                        detailItem.trans_result = UtilityHandler.ToStringEx(row["trans_result"]);
                        dtList.Add(detailItem);
                    }
                }
                //根据flow_no 分组下发商品数量统计
                var groupPluQualist = (from p in dtList
                                       group p by p.flow_no into g
                                       select new GetSclTransListRespModel
                                       {
                                           flow_no = g.Key,
                                           plu_count = g.Sum(p => p.plu_count)
                                       });

                // ToList fixes the group objects; if the query were enumerated lazily, each pass
                // would build new objects and the lists set below would not reach the serialized
                // output.
                var groups = groupPluQualist.ToList();
                //按flow_no设置明细列表
                foreach (var item in groups)
                {
                    // Each group gets all of its flat rows as its detail list, so the flow-level
                    // fields are repeated in every detail item.
                    var list = dtList.Where(p => p.flow_no == item.flow_no).ToList();
                    item.list = list;
                }
                result.bResult = true;
                // When no rows match, an empty list is serialized and bResult is still true.
                result.oResult = JsonHelp.ToString(groups);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 传秤下发
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SclDistJson(TransDistributionJsonReq param)
        {
            var result = new Result();
            result.bResult = false;
            try
            {
                if (param == null || param.softid != -3)//启用指定企业控制
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // "*" becomes "00", as in CheckSclAppTrans.
                string branch_no = param.branch_no == "*" ? "00" : param.branch_no;
                // The item payload is serialized to one JSON string and passed whole as
                // @json_data, which is varchar(max) because its size is -1.
                string json_data = JsonHelp.ToString(param.items_json);

                DataTable dt = new DataTable();
                SqlParameter[] parameters ={
                    new SqlParameter("@branch_no",SqlDbType.VarChar,8),
                    new SqlParameter("@oper_id",SqlDbType.VarChar,8),
                    new SqlParameter("@pos_name",SqlDbType.VarChar,20),
                    new SqlParameter("@flow_no",SqlDbType.VarChar,50),
                    new SqlParameter("@devs_type",SqlDbType.Int,6),
                    new SqlParameter("@data_source",SqlDbType.Int,6),
                    new SqlParameter("@json_data",SqlDbType.VarChar,-1),
                };
                parameters[0].Value = branch_no;
                parameters[1].Value = param.oper_id;
                parameters[2].Value = param.jh;
                parameters[3].Value = param.sheet_no;
                // Device type 0 and data source 2 are fixed, which are the same values
                // GetSclTransList filters on in dev_type and trans_source.
                parameters[4].Value = 0;
                parameters[5].Value = 2;
                parameters[6].Value = json_data;
                Log.WriteDebug(typeof(BizTransDistribution), @"  exec pr_scl_dist_json '" + json_data + "' ");
                string errMsg = string.Empty;
                // The procedure reports failure through errMsg; any non-blank text is returned as
                // the error with bResult false.
                DataSet ds = DbHelperSQL.RunProcedure("pr_scl_dist_json", parameters, "table1", ref errMsg);
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    result.errMsg = errMsg;
                    return result;
                }
                else
                {
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];
                    }
                }
                // Success means only that the procedure reported no error; no rows are placed in
                // oResult.
                result.bResult = true;
                result.errMsg = "下发成功";
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取商品智能下发的具体数据，只能获取可用的数据
        /// </summary>
        /// <param name="json_parm"></param>
        /// <returns></returns>
        public DataTable GetSclTransItemList(string json_parm)
        {
            // Unlike the override methods, this method makes no softid check and throws when the
            // procedure reports an error. It returns an empty DataTable when the procedure yields
            // no tables.
            DataTable dt = new DataTable();
            SqlParameter[] parameters ={
                    new SqlParameter("@json_parm",SqlDbType.VarChar,-1),
                };
            parameters[0].Value = json_parm;
            Log.WriteDebug(GetType(), @"  exec xcx_dwt_pr_get_scltransitemlist '" + json_parm + "' ");
            string errMsg = string.Empty;
            DataSet ds = DbHelperSQL.RunProcedure("xcx_dwt_pr_get_scltransitemlist", parameters, "table1", ref errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                throw new Exception(errMsg);
            }
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }
    }
}
