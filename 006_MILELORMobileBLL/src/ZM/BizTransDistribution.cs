/*
 * Lets a mobile client check and drive a distribution tool whose data lives in scl_ tables and
 * stored procedures. CheckSclAppTrans tests whether two named database objects exist and whether
 * the branch's newest app_live_time lies within the last ten minutes. GetSclTransList reads a
 * branch's records over a day range and groups them by flow_no. SclDistJson sends an item list to
 * pr_scl_dist_json. The three override methods reject requests unless softid is -4, and database
 * exceptions reach the caller. GetSclTransItemList runs a separate procedure and returns its first
 * table.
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

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 商品智能下发
    /// </summary>
    public class BizTransDistribution : ITransDistribution
    {
        /// <summary>
        /// 检测商品智能下发工具运行
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override Result CheckSclAppTrans(AppTransParam request)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (request == null || request.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                CheckSclAppTransRespModel m_response = new CheckSclAppTransRespModel();
                #region 判断
                //判断智百威商品智能下发在不在
                string HasOneSql = string.Format("select COUNT(1) from sysobjects where name IN ('pr_scl_dist_json','scl_t_app_info')");
                // The query counts rows in sysobjects whose name is one of the two listed objects.
                Log.WriteDebug(typeof(BizTransDistribution), "判断传称工具_sql:" + HasOneSql);
                // A count of 2 means both objects were found. With only one found, the count is 1,
                // so is_install is 0 and the status check is skipped.
                int HasOne = DbHelperSQL.GetSingle(HasOneSql).ToIntEx();
                m_response.is_install = HasOne == 2 ? 1 : 0;
                if (m_response.is_install == 1)
                {
                    // "*" is mapped to branch "00". A null branch becomes an empty string in the
                    // query through the ?? below.
                    string branch_no = request.branch_no == "*" ? "00" : request.branch_no;
                    CheckSclAppTransStartRespModel m_item = null;
                    // Single quotes are doubled so the branch stays one SQL literal. TOP 1 with
                    // DESC picks the newest live time.
                    string sStartSql = string.Format("SELECT TOP 1 app_live_time as live_time FROM scl_t_app_info WHERE branch_no='{0}' ORDER BY app_live_time DESC", (branch_no ?? string.Empty).Replace("'", "''"));
                    DataTable dt = DbHelperSQL.QueryTable(sStartSql);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        // TOP 1 allows at most one row. With no row, m_item stays null and
                        // is_start keeps its default.
                        foreach (DataRow dr in dt.Rows)
                        {
                            m_item = new CheckSclAppTransStartRespModel();
                            // When the value's text is empty, live_time is left unset, so the
                            // branch counts as not started.
                            if (dr["live_time"] != null && dr["live_time"].ToStringEx() != "")
                            {
                                // DateTime.Parse uses the current culture and throws on text it
                                // cannot read. That exception propagates to the caller.
                                m_item.live_time = DateTime.Parse(dr["live_time"].ToStringEx());
                            }
                        }
                    }
                    // The app counts as running if its last live time plus ten minutes is later
                    // than now. For a live time of 10:05, a check at 10:12 compares 10:15 > 10:12
                    // and sets is_start to 1, while a check at 10:16 leaves it unset.
                    if (m_item != null)
                    {
                        ///10分钟启动时间
                        if (m_item.live_time.HasValue && m_item.live_time.Value.AddMinutes(10) > DateTime.Now)
                        {
                            m_response.is_start = 1;
                        }
                    }
                    // bResult is true only when both objects exist. Otherwise the upgrade message
                    // is set.
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "请升级最新的智百威商品智能下发服务";
                }
                #endregion
                // The status object is serialized in both cases, so a caller gets is_install 0
                // along with the error text.
                result.oResult = JsonHelp.ToString(m_response);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取商品智能下发
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetSclTransList(GetSclTransListReqModel param)
        {
            Result result = new Result();
            try
            {
                if (param == null || param.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // A null beginDate or the 1970 epoch value is replaced by the current time. The
                // same rule applies to endDate below.
                if (param.beginDate == null || string.IsNullOrEmpty(param.beginDate.ToString()) || param.beginDate == new DateTime(1970, 1, 1))
                {
                    param.beginDate = DateTime.Now;
                }
                if (param.endDate == null || string.IsNullOrEmpty(param.endDate.ToString()) || param.endDate == new DateTime(1970, 1, 1))
                {
                    param.endDate = DateTime.Now;
                }
                // The range is widened to whole days, from midnight of the begin day to the last
                // millisecond of the end day. Equal begin and end dates therefore cover that one
                // full day.
                var b_date = param.beginDate.Value.ToString("yyyy-MM-dd 00:00:00:000");
                var e_date = param.endDate.Value.ToString("yyyy-MM-dd 23:59:59:999");
                StringBuilder strDetail = new StringBuilder();
                // The LEFT JOIN keeps a flow row with no detail rows, giving one row with empty
                // detail columns. The filters dev_type 0 and trans_source 2 match the values
                // SclDistJson passes. Rows come back newest first.
                strDetail.AppendFormat(@"SELECT a.flow_no,a.[trans_source],a.[trans_state] as json_state,a.[trans_result] as json_result,b.scl_no,b.plu_count,b.trans_state,b.trans_result 
                FROM scl_t_app_trans_json a LEFT JOIN scl_t_app_trans_detail b ON a.flow_no=b.flow_no 
                WHERE a.branch_no='{0}' AND a.dev_type=0 AND a.trans_source=2 
                AND a.trans_create BETWEEN '{1}' AND '{2}' ORDER BY a.trans_create DESC", (param.branch_no ?? string.Empty).Replace("'", "''"), b_date, e_date);
                var sqlDetail = strDetail.ToString();
                DataTable dtDetail = DbHelperSQL.QueryTable(sqlDetail);
                List<GetSclTransListRespModel> list = new List<GetSclTransListRespModel>();
                if (dtDetail != null && dtDetail.Rows != null && dtDetail.Rows.Count > 0)
                {
                    GetSclTransListRespModel item = null;
                    foreach (DataRow dr in dtDetail.Rows)
                    {
                        item = new GetSclTransListRespModel();
                        item.flow_no = dr["flow_no"].ToStringEx();
                        item.trans_source = dr["trans_source"].ToStringEx();
                        item.json_state = dr["json_state"].ToStringEx();
                        item.json_result = dr["json_result"].ToStringEx();
                        item.scl_no = dr["scl_no"].ToStringEx();
                        item.plu_count = dr["plu_count"].ToIntEx();
                        item.trans_state = dr["trans_state"].ToIntEx();
                        item.trans_result = dr["trans_result"].ToStringEx();
                        list.Add(item);
                    }
                }
                //title
                var items = list.GroupBy(p => p.flow_no).Select(g => new GetSclTransListRespModel
                {
                    flow_no = g.Key,
                    plu_count = g.Sum(p => p.plu_count),
                });
                // GroupBy keeps the order in which each flow_no first appears, so groups stay
                // newest first. plu_count is the sum over the flow's rows, for example 30 and 20
                // give 50. The group headers' other fields keep their defaults.
                var titleList = items.ToList();
                // Each header gets all flat rows with its flow_no as its child list. The lookup
                // scans the whole list once per header.
                foreach (var item in titleList)
                {
                    var c = list.Where(p => p.flow_no == item.flow_no).ToList();
                    item.list = c;
                }
                result.oResult = JsonHelp.ToString(titleList);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 智能下发商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SclDistJson(TransDistributionJsonReq param)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (param == null || param.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // "*" becomes branch "00", the same mapping CheckSclAppTrans uses.
                var branch_no = param.branch_no == "*" ? "00" : param.branch_no;
                // The item list is serialized to JSON text and passed as a single varchar(max)
                // value.
                var json_data = JsonHelp.ToString(param.items_json);
                DataTable dtDetail = new DataTable();
                SqlParameter[] dpc ={
                                    new SqlParameter("@branch_no", SqlDbType.VarChar,8),
                                    new SqlParameter("@oper_id", SqlDbType.VarChar,8),
                                    new SqlParameter("@pos_name", SqlDbType.VarChar,20),
                                    new SqlParameter("@flow_no", SqlDbType.VarChar,50),
                                    new SqlParameter("@devs_type", SqlDbType.Int,6),
                                    new SqlParameter("@data_source", SqlDbType.Int,6),
                                    new SqlParameter("@json_data", SqlDbType.VarChar,-1),
                                    };
                dpc[0].Value = branch_no;
                dpc[1].Value = param.oper_id;
                dpc[2].Value = param.jh;
                dpc[3].Value = param.sheet_no;
                // devs_type is fixed at 0 and data_source at 2. These are the same values
                // GetSclTransList filters on.
                dpc[4].Value = 0;
                dpc[5].Value = 2;
                dpc[6].Value = json_data;
                Log.WriteDebug(typeof(BizTransDistribution), "  exec pr_scl_dist_json '" + json_data + "' ");
                string strReturnMsg = string.Empty;
                DataSet ds = DbHelperSQL.RunProcedure("pr_scl_dist_json", dpc, "table1", ref strReturnMsg);
                string currenttimes = string.Empty;
                // A non-blank ref message from the procedure means failure, and it is returned as
                // errMsg with bResult false.
                if (!string.IsNullOrWhiteSpace(strReturnMsg))
                {
                    result.errMsg = strReturnMsg;
                    return result;
                }
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    dtDetail = ds.Tables[0];
                }
                result.bResult = true;
                result.errMsg = "下发成功";
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //商品智能下发产品列表
        //商品智能下发列表
        public DataTable GetSclTransItemList(string json_parm)
        {
            // Passes a caller-built JSON string to xcx_dwt_pr_get_scltransitemlist and returns the
            // first table of the result.
            DataTable dtDetail = new DataTable();
            SqlParameter[] dpc ={
                              new SqlParameter("@json_parm", SqlDbType.VarChar,-1),
                           };
            dpc[0].Value = json_parm;
            Log.WriteDebug(GetType(), "  exec xcx_dwt_pr_get_scltransitemlist '" + json_parm + "' ");

            string strErr = string.Empty;
            DataSet ds = DbHelperSQL.RunProcedure("xcx_dwt_pr_get_scltransitemlist", dpc, "table1", ref strErr);
            // Unlike the other methods, which put the procedure's message into a Result, this one
            // turns it into an exception.
            if (!string.IsNullOrWhiteSpace(strErr))
            {
                throw new Exception(strErr);
            }
            // currenttimes is not used here.
            string currenttimes = string.Empty;
            // When the procedure returns no tables, the empty DataTable created above is returned
            // instead of null.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                dtDetail = ds.Tables[0];
            }
            return dtDetail;
        }
    }
}
