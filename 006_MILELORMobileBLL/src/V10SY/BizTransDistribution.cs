/*
 * Serves the mobile calls that push goods data to scales through a separate scale tool and report
 * on those pushes. CheckSclAppTrans checks that the tool's objects exist and whether its latest
 * heartbeat for the branch is recent. GetSclTransList reads push headers joined to per-scale
 * details over a date range and groups them by flow number. SclDistJson serializes the items and
 * hands them to a stored procedure, and GetSclTransItemList runs another procedure with raw JSON.
 * Each override rejects a request unless softid is -2, and the string values built into SQL text
 * pass through SqlText first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// v1.0 商品智能下发
    /// </summary>
    public class BizTransDistribution : ITransDistribution
    {
        /// <summary>
        /// Returns bResult true only when the tool is installed. Once the softid check passes,
        /// oResult always carries the model as JSON, even when is_install is 0.
        /// </summary>
        public override Result CheckSclAppTrans(AppTransParam request)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                // softid must be exactly -2. A null request or any other value returns bResult
                // false with an error message and no oResult.
                if (request == null || request.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                CheckSclAppTransRespModel model = new CheckSclAppTransRespModel();
                // Both names must be present, so a count of 2 means the procedure and the table
                // both exist. If only the table exists, the count is 1 and is_install becomes 0.
                string sqlExist = string.Format("select COUNT(1) from sysobjects where name IN ('pr_scl_dist_json','scl_t_app_info')");
                Log.WriteDebug(typeof(BizTransDistribution), "判断传称工具_sql:" + sqlExist);
                var count = (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(sqlExist)));
                model.is_install = (count == 2) ? 1 : 0;//是否安装称工具（商品智能下发工具）是:1,否:0,
                if (model.is_install == 1)
                {
                    // The branch "*" is stored under "00", and SclDistJson applies the same
                    // mapping.
                    var branch_no = request.branch_no == "*" ? "00" : request.branch_no;

                    //判断是否开启下发服务
                    CheckSclAppTransStartRespModel startModel = null;
                    // TOP 1 with a descending sort means the loop below sees at most the single
                    // latest heartbeat row for the branch.
                    string sqlInfo = string.Format(@"SELECT TOP 1 app_live_time as live_time FROM scl_t_app_info WHERE branch_no='{0}' ORDER BY app_live_time DESC", SqlText(branch_no));
                    DataTable dt = DbHelperSQL.QueryTable(sqlInfo);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            startModel = new CheckSclAppTransStartRespModel();
                            if (row["live_time"] != null && UtilityHandler.ToStringEx(row["live_time"]) != "")
                            {
                                // DateTime.Parse uses the current culture and throws on text it
                                // cannot read. That exception leaves the method through the catch
                                // block.
                                startModel.live_time = DateTime.Parse(UtilityHandler.ToStringEx(row["live_time"]));
                            }
                        }
                    }

                    // When the branch has no heartbeat row, startModel stays null and is_start is
                    // not set here.
                    if (startModel != null)
                    {
                        // The tool counts as running when its last heartbeat is under 10 minutes
                        // old: a live_time of 09:55 is running at 10:04 but not at 10:06. An empty
                        // live_time leaves Value null and counts as not running.
                        if (startModel.live_time.HasValue && startModel.live_time.Value.AddMinutes(10) > DateTime.Now)
                        {
                            model.is_start = 1;//称工具有运行是:1,否:0,
                        }
                    }

                    result.bResult = true;
                }
                else
                {
                    // bResult stays false, but the model is still serialized below with is_install
                    // 0.
                    result.errMsg = "请升级最新的云帆商品智能下发服务";
                }

                result.oResult = JsonHelp.ToString(model);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override Result GetSclTransList(GetSclTransListReqModel param)
        {
            Result result = new Result();
            try
            {
                if (param == null || param.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // A null date gives an empty ToString result and is replaced, and so is the epoch
                // start value. In both cases the date defaults to the current time.
                if (string.IsNullOrEmpty(param.beginDate.ToString()) || param.beginDate == new DateTime(1970, 1, 1))
                {
                    param.beginDate = DateTime.Now;
                }
                if (string.IsNullOrEmpty(param.endDate.ToString()) || param.endDate == new DateTime(1970, 1, 1))
                {
                    param.endDate = DateTime.Now;
                }

                // The range covers whole days, from midnight on beginDate to the last millisecond
                // of endDate. When both defaults apply, it covers today only.
                string beginDate = param.beginDate.Value.ToString("yyyy-MM-dd 00:00:00:000");
                string endDate = param.endDate.Value.ToString("yyyy-MM-dd 23:59:59:999");

                StringBuilder strSql = new StringBuilder();
                // The LEFT JOIN keeps headers that have no detail rows, and their scale fields
                // come back empty. The dev_type 0 and trans_source 2 filters match the devs_type
                // and data_source codes that SclDistJson passes to the procedure. The newest
                // pushes come first.
                strSql.AppendFormat(@"SELECT a.flow_no,a.[trans_source],a.[trans_state] as json_state,a.[trans_result] as json_result,b.scl_no,b.plu_count,b.trans_state,b.trans_result 
                FROM scl_t_app_trans_json a LEFT JOIN scl_t_app_trans_detail b ON a.flow_no=b.flow_no 
                WHERE a.branch_no='{0}' AND a.dev_type=0 AND a.trans_source=2  
                AND a.trans_create BETWEEN '{1}' AND '{2}' ORDER BY a.trans_create DESC", SqlText(param.branch_no), beginDate, endDate);
                string sqlInfo = strSql.ToString();
                DataTable dt = DbHelperSQL.QueryTable(sqlInfo);
                List<GetSclTransListRespModel> plist = new List<GetSclTransListRespModel>();
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    GetSclTransListRespModel model = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        model = new GetSclTransListRespModel();
                        model.flow_no = UtilityHandler.ToStringEx(row["flow_no"]);
                        model.trans_source = UtilityHandler.ToStringEx(row["trans_source"]);
                        model.json_state = UtilityHandler.ToStringEx(row["json_state"]);
                        model.json_result = UtilityHandler.ToStringEx(row["json_result"]);
                        model.scl_no = UtilityHandler.ToStringEx(row["scl_no"]);
                        model.plu_count = UtilityHandler.ToIntEx(row["plu_count"]);
                        model.trans_state = UtilityHandler.ToIntEx(row["trans_state"]);
                        model.trans_result = UtilityHandler.ToStringEx(row["trans_result"]);
                        plist.Add(model);
                    }
                }
                // Each flow_no becomes one header whose plu_count is the sum across its scales, so
                // detail rows of 30 and 20 give 50. Apart from flow_no and plu_count, the header
                // fields stay unset. GroupBy keeps first-appearance order, so the headers remain
                // newest first.
                var group = plist.GroupBy(p => p.flow_no).Select(g => new GetSclTransListRespModel { flow_no = g.Key, plu_count = g.Sum(p => p.plu_count) });
                List<GetSclTransListRespModel> listTemp = group.ToList<GetSclTransListRespModel>();
                foreach (var item in listTemp)
                {
                    // Each header's list holds every joined row with its flow_no, in query order,
                    // including that row's own state and result fields.
                    List<GetSclTransListRespModel> listItem = plist.Where(p => p.flow_no == item.flow_no).ToList<GetSclTransListRespModel>();
                    item.list = listItem;
                }

                result.oResult = JsonHelp.ToString(listTemp);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override Result SclDistJson(TransDistributionJsonReq param)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (param == null || param.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                var branch_no = param.branch_no == "*" ? "00" : param.branch_no;
                // items_json is serialized to JSON text and sent as varchar(max), which the size
                // -1 selects.
                var jsonData = JsonHelp.ToString(param.items_json);

                DataTable datassssss = new DataTable();
                SqlParameter[] parameters = {
                        new SqlParameter("@branch_no", SqlDbType.VarChar,8),
                        new SqlParameter("@oper_id", SqlDbType.VarChar,8),
                        new SqlParameter("@pos_name", SqlDbType.VarChar,20),
                        new SqlParameter("@flow_no", SqlDbType.VarChar,50),
                        new SqlParameter("@devs_type", SqlDbType.Int,6),
                        new SqlParameter("@data_source", SqlDbType.Int,6),
                        new SqlParameter("@json_data", SqlDbType.VarChar,-1)
                };
                parameters[0].Value = branch_no;
                parameters[1].Value = param.oper_id;
                // The request's jh fills @pos_name and its sheet_no fills @flow_no. That flow
                // number is the key GetSclTransList groups on.
                parameters[2].Value = param.jh;
                parameters[3].Value = param.sheet_no;
                parameters[4].Value = 0;//0- 安卓端,1--云端
                parameters[5].Value = 2;//0--正常检价,1--账价对比,2－－商品智能下发.
                parameters[6].Value = jsonData;

                Log.WriteDebug(typeof(BizTransDistribution), "  exec pr_scl_dist_json '" + jsonData + "' ");
                string strErr = string.Empty;
                // Any error text the procedure reports comes back through strErr. If it is
                // non-blank, that text becomes errMsg and bResult stays false.
                DataSet dataSet = DbHelperSQL.RunProcedure("pr_scl_dist_json", parameters, "table1", ref strErr);
                string strXmlData = string.Empty;
                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    result.errMsg = strErr;
                    return result;
                }
                if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0)
                {
                    datassssss = dataSet.Tables[0];
                }
                // Success depends only on strErr being blank. The returned table does not affect
                // bResult or errMsg, and no data goes into oResult.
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
        /// Unlike the overrides, this method checks no softid and builds no Result. It passes
        /// json_parm unchanged as varchar(max) and throws an Exception carrying the procedure's
        /// error text. When no table comes back, it returns an empty DataTable.
        /// </summary>
        public DataTable GetSclTransItemList(string json_parm)
        {
            DataTable dataTable = new DataTable();
            SqlParameter[] parameters = { new System.Data.SqlClient.SqlParameter("@json_parm", System.Data.SqlDbType.VarChar, -1) };
            parameters[0].Value = json_parm;

            Log.WriteDebug(GetType(), "  exec xcx_dwt_pr_get_scltransitemlist '" + json_parm + "' ");
            string error = string.Empty;
            System.Data.DataSet dataSet = DbHelperSQL.RunProcedure("xcx_dwt_pr_get_scltransitemlist", parameters, "table1", ref error);
            if (!string.IsNullOrWhiteSpace(error))
            {
                throw new Exception(error);
            }
            string data_xml = string.Empty;
            if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0)
            {
                dataTable = dataSet.Tables[0];
            }

            return dataTable;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal, so O'Neil
        /// becomes O''Neil. A null value becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
