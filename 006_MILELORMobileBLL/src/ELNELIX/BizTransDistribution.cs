/*
 * Manages the sending of item data to scales from a store, in four steps. It checks whether the
 * distribution tool's database objects exist and whether the tool has reported recently. It lists
 * past distributions, grouped by flow number. It hands the item JSON to the pr_scl_dist_json
 * procedure, and it runs an item-list procedure. The three override methods reject a request
 * unless softid is -5. Two of them map branch "*" to "00". They return a Result whose oResult,
 * where set, is JSON, and they rethrow any exception to the caller.
 */
using System;
using MILELOR.Mobile.Model;
using System.Data;
using MILELOR.DBUtility;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 校验安卓传称工具
    /// </summary>
    public class BizTransDistribution : ITransDistribution
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b. A null value passes through as null.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 商品智能下发
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override Result CheckSclAppTrans(AppTransParam request)
        {
            Result r = new Result();
            // bResult becomes true only after both tool objects are found.
            r.bResult = false;
            try
            {
                if (request == null || request.softid != -5)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                CheckSclAppTransRespModel m = new CheckSclAppTransRespModel();
                //判断是否安装了 拉取下发命令的工具了
                string strSql0 = string.Format("select COUNT(1) from sysobjects where name IN ('pr_scl_dist_json','scl_t_app_info')");
                Log.WriteDebug(this.GetType(), "判断传称工具_sql:" + strSql0);
                int count0 = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(strSql0));
                // COUNT(1) is 2 only when both names are found in sysobjects. With either name
                // missing, is_install is 0 and the method reports an upgrade message.
                m.is_install = count0 == 2 ? 1 : 0;

                if (m.is_install == 1)
                {
                    // "*" is stored as branch "00", so a request for all branches reads the "00"
                    // heartbeat rows.
                    string tt_branch_no = request.branch_no == "*" ? "00" : request.branch_no;
                    CheckSclAppTransStartRespModel m2 = null;
                    // TOP 1 with descending order yields at most one row: the most recent report.
                    // With no row, m2 stays null and is_start is never set here.
                    string strSql = string.Format("SELECT TOP 1 app_live_time as live_time FROM scl_t_app_info WHERE branch_no='{0}' ORDER BY app_live_time DESC", SqlSafe(tt_branch_no));
                    DataTable dt = DbHelperSQL.QueryTable(strSql);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            m2 = new CheckSclAppTransStartRespModel();
                            // An empty or null live_time leaves m2.live_time without a value,
                            // which counts as not started.
                            if (dr["live_time"] != null && UtilityHandler.ToStringEx(dr["live_time"]) != "")
                            {
                                m2.live_time = DateTime.Parse(UtilityHandler.ToStringEx(dr["live_time"]));
                            }
                        }
                    }
                    // Worked case: with a last report at 10:00, the tool counts as started until
                    // 10:10. At 10:09 the check passes and sets is_start; at 10:11 it does not.
                    if (m2 != null && m2.live_time.HasValue)
                    {
                        //判断最近一次传称器 上报的时间 是否超过10分钟 
                        if (m2.live_time.Value.AddMinutes(10) > System.DateTime.Now)
                        {
                            m.is_start = 1;
                        }
                    }
                    // Success only means the tool is installed. Whether it is running is carried
                    // separately in is_start.
                    r.bResult = true;
                }
                else
                {
                    r.errMsg = "请升级最新的Contoso商品智能下发服务";
                }
                // m is serialized on both paths, so a caller still receives is_install = 0
                // together with the error message.
                r.oResult = JsonHelp.ToString(m);
                return r;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 下发列表 分组返回
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetSclTransList(GetSclTransListReqModel param)
        {
            Result r = new Result();
            try
            {
                if (param == null || param.softid != -5)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // A missing date, or the Unix epoch date, falls back to today.
                if (param.beginDate == null || string.IsNullOrEmpty(param.beginDate.ToString()) || param.beginDate == new DateTime(1970, 1, 1))
                    param.beginDate = DateTime.Now;
                if (param.endDate == null || string.IsNullOrEmpty(param.endDate.ToString()) || param.endDate == new DateTime(1970, 1, 1))
                    param.endDate = DateTime.Now;

                DateTime date11 = param.beginDate.Value;
                // Begin and end are widened to whole days, so equal dates cover that day from
                // midnight to 23:59:59.999.
                string start_date = date11.ToString("yyyy-MM-dd 00:00:00:000");
                DateTime date12 = param.endDate.Value;
                string end_date = date12.ToString("yyyy-MM-dd 23:59:59:999");

                StringBuilder sb = new StringBuilder();
                // The LEFT JOIN keeps a distribution row even when it has no scale detail rows;
                // the detail columns are then empty. Only dev_type 0 and trans_source 2 rows are
                // listed, newest first.
                sb.AppendFormat(@"SELECT a.flow_no,a.[trans_source],a.[trans_state] as json_state,a.[trans_result] as json_result,b.scl_no,b.plu_count,b.trans_state,b.trans_result 
                FROM scl_t_app_trans_json a LEFT JOIN scl_t_app_trans_detail b ON a.flow_no=b.flow_no 
                WHERE a.branch_no='{0}' AND a.dev_type=0 AND a.trans_source=2 
                AND a.trans_create BETWEEN '{1}' AND '{2}' ORDER BY a.trans_create DESC", SqlSafe(param.branch_no), start_date, end_date);
                string strSql = sb.ToString();

                DataTable dt = DbHelperSQL.QueryTable(strSql);

                List<GetSclTransListRespModel> model_list = new List<GetSclTransListRespModel>();
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    GetSclTransListRespModel model = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        model = new GetSclTransListRespModel();
                        model.flow_no = UtilityHandler.ToStringEx(dr["flow_no"]);
                        model.trans_source = UtilityHandler.ToStringEx(dr["trans_source"]);
                        model.json_state = UtilityHandler.ToStringEx(dr["json_state"]);
                        model.json_result = UtilityHandler.ToStringEx(dr["json_result"]);
                        model.scl_no = UtilityHandler.ToStringEx(dr["scl_no"]);
                        model.plu_count = UtilityHandler.ToIntEx(dr["plu_count"]);
                        model.trans_state = UtilityHandler.ToIntEx(dr["trans_state"]);
                        model.trans_result = UtilityHandler.ToStringEx(dr["trans_result"]);
                        model_list.Add(model);
                    }
                }
                // Builds one header per flow_no whose plu_count is the sum over its scale rows.
                // For example, scales with 30 and 20 items give a header of 50. GroupBy keeps
                // first-appearance order, so headers stay newest first. Only flow_no and plu_count
                // are filled on a header.
                IEnumerable<GetSclTransListRespModel> result = model_list.GroupBy(p => p.flow_no)
                                                    .Select(g => new GetSclTransListRespModel()
                                                    {
                                                        flow_no = g.Key,
                                                        plu_count = g.Sum(p => p.plu_count)//求和
                                                    });
                List<GetSclTransListRespModel> list = result.ToList();
                // Attaches every flat row with the same flow_no to its header as item.list. This
                // carries the per-scale state and result under the summed total.
                foreach (var item in list)
                {
                    var arr = model_list.Where(p => p.flow_no == item.flow_no).ToList();
                    item.list = arr;
                }

                r.oResult = JsonHelp.ToString(list);
                return r;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 门店下发处理 
        /// 保存 下发的数据 至 数据库表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SclDistJson(TransDistributionJsonReq param)
        {
            Result r = new Result();
            r.bResult = false;
            try
            {
                if (param == null || param.softid != -5)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }

                // Same "*" to "00" branch mapping as in CheckSclAppTrans.
                string tt_branch_no = param.branch_no == "*" ? "00" : param.branch_no;
                // The whole items collection is serialized into one JSON string, passed as
                // varchar(max) (size -1) so it is not truncated.
                string tt_items_string = JsonHelp.ToString(param.items_json);
                DataTable dt = new DataTable();
                SqlParameter[] parameters = {
                                             new SqlParameter("@branch_no", SqlDbType.VarChar,8),  
                                             new SqlParameter("@oper_id",SqlDbType.VarChar,8),
                                             new SqlParameter("@pos_name",SqlDbType.VarChar,20),
                                             new SqlParameter("@flow_no",SqlDbType.VarChar,50),
                                             new SqlParameter("@devs_type",SqlDbType.Int,6),
                                             new SqlParameter("@data_source",SqlDbType.Int,6),
                                             new SqlParameter("@json_data",SqlDbType.VarChar,-1)
					                };

                parameters[0].Value = tt_branch_no;
                parameters[1].Value = param.oper_id;
                parameters[2].Value = param.jh;
                parameters[3].Value = param.sheet_no;
                // Every submission from this method is recorded as the Window device type and the
                // manual load type.
                parameters[4].Value = (int)scl_transfer_dev_type.Window; //0-Window 1-Android设备
                parameters[5].Value = (int)sys_load_type.Manual;//1-自动生成，2-手工生成
                parameters[6].Value = tt_items_string;
                Log.WriteDebug(this.GetType(), $"  exec pr_scl_dist_json '{tt_items_string}' ");

                string errmsg = string.Empty;
                DataSet ds = DbHelperSQL.RunProcedure("pr_scl_dist_json", parameters, "table1", out errmsg);
                string exec_errmsg = string.Empty;
                // A non-empty procedure error returns that message with bResult still false.
                if (!string.IsNullOrWhiteSpace(errmsg))
                {
                    r.errMsg = errmsg;
                    return r;
                }
                else if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                }

                // Success is reported whether or not the procedure returned any table.
                r.bResult = true;
                r.errMsg = "下发成功";
                return r;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 非接口方法
        /// <summary>
        /// Passes json_parm unchanged to xcx_dwt_pr_get_scltransitemlist and returns its first
        /// result table. If none comes back, it returns an empty table. A procedure error message
        /// is thrown as an Exception. Unlike the override methods, it makes no softid check.
        /// </summary>
        public DataTable GetSclTransItemList(string json_parm)
        {
            DataTable dt = new DataTable();
            SqlParameter[] parameters = {
                                            //输入参数(网页传过来的参数)
                                             new SqlParameter("@json_parm", SqlDbType.VarChar,-1)
   					                    };
            parameters[0].Value = json_parm;
            Log.WriteDebug(this.GetType(), $"  exec xcx_dwt_pr_get_scltransitemlist '{json_parm}' ");

            string errmsg = string.Empty;
            DataSet ds = DbHelperSQL.RunProcedure("xcx_dwt_pr_get_scltransitemlist", parameters, "table1", out errmsg);
            string exec_errmsg = string.Empty;
            if (!string.IsNullOrWhiteSpace(errmsg))
            {
                throw new Exception(errmsg);
            }
            else if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }

            return dt;
        }
        #endregion

    }
}
