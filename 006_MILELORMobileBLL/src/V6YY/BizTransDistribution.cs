/*
 * Reports whether the scale-distribution tool is installed and running for a branch, lists the
 * distribution records it has produced, and submits new item JSON for distribution. Every public
 * override first rejects a null request or a softid other than EnterType.V6YY. The install check
 * looks for the database objects that SclDistJson and the listing rely on: the pr_scl_dist_json
 * procedure and the scl_t_app_info table. SclDistJson writes through pr_scl_dist_json with
 * devs_type 0 and data_source 2, and GetSclTransList filters on those same values. SQL that is
 * built as text escapes its string values with SqlText, and a branch of "*" is mapped to "00".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.V6YY
{
    /// <summary>
    ///  乐商云商品分发下载
    /// </summary>
    public class BizTransDistribution : ITransDistribution
    {
        /// <summary>
        /// 检测是否安装分发工具 并启动
        /// </summary>
        /// <returns></returns>
        public override Result CheckSclAppTrans(AppTransParam request)
        {
            // The reply starts as a failure; only the installed path sets bResult to true.
            Result Req = new Result();
            Req.bResult = false;
            try
            {
                if (request == null || request.softid != (int)EnterType.V6YY)
                {
                    Req.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return Req;
                }
                //下发工具对象
                CheckSclAppTransRespModel rquest = new CheckSclAppTransRespModel();
                // is_install becomes 1 only when the count is exactly 2, so finding just one of
                // the two objects reports the tool as not installed.
                String sql = string.Format(@"select COUNT(1) from sysobjects where name IN ('pr_scl_dist_json','scl_t_app_info')");
                Log.WriteDebug(typeof(BizTransDistribution), "判断传称工具_sql:" + sql);
                int cout = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(sql));
                rquest.is_install = cout == 2 ? 1 : 0;//是否安装   1 安装   0 未安装
                if (rquest.is_install == 1)//您已经安装SCL分发工具
                {
                    String branchNo = request.branch_no == "*" ? "00" : request.branch_no;
                    CheckSclAppTransStartRespModel appTrans = null;
                    // TOP 1 ordered by app_live_time DESC returns only the newest heartbeat for
                    // the branch, so the loop below runs at most once.
                    string appTranSql = string.Format(@"SELECT TOP 1 app_live_time as live_time FROM scl_t_app_info WHERE branch_no='{0}' ORDER BY app_live_time DESC", SqlText(branchNo));
                    DataTable dtAppTran = DbHelperSQL.QueryTable(appTranSql);
                    if (dtAppTran != null && dtAppTran.Rows != null && dtAppTran.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtAppTran.Rows)
                        {
                            appTrans = new CheckSclAppTransStartRespModel();
                            // A null or empty value leaves live_time unset, so is_start stays 0;
                            // text that DateTime.Parse cannot read throws and reaches the catch
                            // below.
                            if (dr["live_time"] != null && UtilityHandler.ToStringEx(dr["live_time"]) != "")
                            {
                                appTrans.live_time = System.DateTime.Parse(UtilityHandler.ToStringEx(dr["live_time"]));
                            }
                        }
                    }
                    if (appTrans != null && appTrans.live_time.HasValue)
                    {
                        // A heartbeat at 10:00 counts as started until just before 10:10 local
                        // time; at 10:10 or later the comparison is false and is_start stays 0.
                        if (appTrans.live_time.Value.AddMinutes(10) > DateTime.Now)//判断  连接工具时间点超出当前时间小于10分钟
                        {
                            rquest.is_start = 1;//工具是否已经启动  1 已经启动  0 未启动
                        }
                    }
                    Req.bResult = true;
                }
                else
                {
                    Req.errMsg = "请升级最新的云途商品智能下发服务";
                }
                // The model is serialized on both paths, so a not-installed reply still carries
                // is_install 0 alongside the error message.
                Req.oResult = JsonHelp.ToString(rquest);
                return Req;
            }
            catch (Exception ex)
            {
                // The exception is rethrown, so callers get an exception rather than a failed
                // Result.
                throw ex;
            }
        }

        /// <summary>
        /// 获取商品下发的消息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetSclTransList(GetSclTransListReqModel param)
        {
            // bResult is never set in this method, so the success reply carries whatever default
            // Result gives it.
            Result Req = new Result();

            try
            {
                if (param == null || param.softid != (int)EnterType.V6YY)
                {
                    Req.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return Req;
                }
                // A missing date, or the 1970-01-01 placeholder, is replaced by today, and the
                // replacement is written back onto the caller's param object.
                if (param.beginDate == null || string.IsNullOrEmpty(param.beginDate.ToString()) || param.beginDate == new DateTime(1970, 01, 01))
                {
                    param.beginDate = DateTime.Now;
                }
                if (param.endDate == null || string.IsNullOrEmpty(param.endDate.ToString()) || param.endDate == new DateTime(1970, 01, 01))
                {
                    param.endDate = DateTime.Now;
                }

                // The two formats widen the range to whole days; with both dates defaulted to
                // today, the query covers today from midnight to the last millisecond.
                string beginDate = param.beginDate.Value.ToString("yyyy-MM-dd 00:00:00:000");
                string endDate = param.endDate.Value.ToString("yyyy-MM-dd 23:59:59:999");

                StringBuilder sbSql = new StringBuilder();
                // The LEFT JOIN keeps a flow that has no detail rows as one row with null detail
                // columns. The dev_type 0 and trans_source 2 filters match the values SclDistJson
                // passes to the procedure.
                sbSql.AppendFormat(@"SELECT a.flow_no,a.[trans_source],a.[trans_state] as json_state,a.[trans_result] as json_result,b.scl_no,b.plu_count,b.trans_state,b.trans_result 
                FROM scl_t_app_trans_json a LEFT JOIN scl_t_app_trans_detail b ON a.flow_no=b.flow_no 
                WHERE a.branch_no='{0}' AND a.dev_type=0 AND a.trans_source=2 
                AND a.trans_create BETWEEN '{1}' AND '{2}' ORDER BY a.trans_create DESC", SqlText(param.branch_no), beginDate, endDate);
                string sql = sbSql.ToString();
                DataTable dt = DbHelperSQL.QueryTable(sql);
                List<GetSclTransListRespModel> list = new List<GetSclTransListRespModel>();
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
                // Rows are grouped by flow_no and plu_count is summed over a flow's detail rows;
                // for example, rows with counts 3 and 5 give 8. GroupBy keeps first-appearance
                // order, so flows stay newest first, and the other fields of each group item stay
                // unset.
                var segments = list.GroupBy(p => p.flow_no).Select(g => new GetSclTransListRespModel() { flow_no = g.Key, plu_count = g.Sum(p => p.plu_count) });
                List<GetSclTransListRespModel> segmentsList = segments.ToList();
                foreach (var segment in segmentsList)
                {
                    // Each group rescans the whole list to attach its detail rows, in their
                    // original order, under segment.list.
                    List<GetSclTransListRespModel> itemList = list.Where(p => p.flow_no == segment.flow_no).ToList();
                    segment.list = itemList;
                }
                Req.oResult = JsonHelp.ToString(segmentsList);

                return Req;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Scl_t_app_info（软件对象表）
        /// band_id  指PC机器码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SclDistJson(TransDistributionJsonReq param)
        {
            Result Req = new Result();
            Req.bResult = false;
            try
            {
                if (param == null || param.softid != (int)EnterType.V6YY)
                {
                    Req.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return Req;
                }
                // "*" stands for all branches and is sent to the procedure as "00", as in
                // CheckSclAppTrans.
                string branchNo = param.branch_no == "*" ? "00" : param.branch_no;// 下载指定店 或所有分店（所有分店时传“*”字符）
                //上传json文件转换
                string json_data = JsonHelp.ToString(param.items_json);
                DataTable Dt = new DataTable();
                // The values below are assigned by array index, so the order of this array must
                // stay aligned with indexes 0 to 6.
                SqlParameter[] parameters = {
					            new SqlParameter("@branch_no", SqlDbType.VarChar,8),
					            new SqlParameter("@oper_id", SqlDbType.VarChar,8),
					            new SqlParameter("@pos_name", SqlDbType.VarChar,20),
					            new SqlParameter("@flow_no", SqlDbType.VarChar,50),
					            new SqlParameter("@devs_type", SqlDbType.Int,6),
					            new SqlParameter("@data_source", SqlDbType.Int,6),
                                new SqlParameter("@json_data", SqlDbType.VarChar,-1)             
			                    };
                parameters[0].Value = branchNo;
                parameters[1].Value = param.oper_id;
                parameters[2].Value = param.jh;//机号
                parameters[3].Value = param.sheet_no;//单号
                // devs_type 0 and data_source 2 are the dev_type and trans_source values that
                // GetSclTransList filters on.
                parameters[4].Value = 0;//Pos类型  0 分发服务
                parameters[5].Value = 2;
                parameters[6].Value = json_data;
                Log.WriteDebug(typeof(BizTransDistribution), "  exec pr_scl_dist_json '" + json_data + "' ");
                string errMsg = string.Empty;
                DataSet ds = DbHelperSQL.RunProcedure("pr_scl_dist_json", parameters, "table1", out errMsg);
                string sErrCode = string.Empty;
                // Any error text from the procedure ends the call with bResult false and that text
                // as the message.
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    Req.errMsg = errMsg;
                    return Req;
                }

                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    Dt = ds.Tables[0];
                }
                Req.bResult = true;
                Req.errMsg = "下发成功";
                return Req;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the JSON string to xcx_dwt_pr_get_scltransitemlist and returns its first result
        /// table, or an empty table when none comes back. Unlike the overrides, it performs no
        /// softid check and throws when the procedure reports an error.
        /// </summary>
        public DataTable GetSclTransItemList(string json_parm)
        {
            DataTable Dt = new DataTable();
            SqlParameter[] parameters = {
					            new SqlParameter("@json_parm", SqlDbType.VarChar,-1)                   
			                    };
            parameters[0].Value = json_parm;

            Log.WriteDebug(GetType(), "  exec xcx_dwt_pr_get_scltransitemlist '" + json_parm + "' ");
            string errMsg = string.Empty;
            DataSet ds = DbHelperSQL.RunProcedure("xcx_dwt_pr_get_scltransitemlist", parameters, "table1", out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                throw new Exception(errMsg);
            }
            string sErrCode = string.Empty;

            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                Dt = ds.Tables[0];
            }
            return Dt;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling single quotes lets the value sit inside a '...' literal. A null value comes
            // back as null, which string.Format renders as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
