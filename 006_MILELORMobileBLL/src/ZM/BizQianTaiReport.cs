/*
 * Builds a branch's daily purchase-and-sales report by packing the date range and branch into a
 * JSON string, handing it to a stored procedure and turning the returned rows into a serialized
 * list in the Result. Requests whose softid is not -4 are rejected before the database is touched.
 * A non-blank message written back through RunProcedure's ref argument is returned as the error
 * instead of data. Rows from every returned table go into one list, and a failure while mapping
 * one table is logged and skips the rest of that table while the other tables still contribute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 前台报表
    /// </summary>
    public class BizQianTaiReport : IBizQianTaiReport
    {
        /// <summary>
        /// 进销日报
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectJinXiaoReport(JinXiaoReportParam param)
        {
            // Starts as a failure so that every early return carries bResult false and a message.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取进销日报失败";
            // Only softid -4 passes. Any other value returns the ID error with bResult still
            // false.
            if (param.softid != -4)//企业ID验证
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The three request values are spliced in as given. For example, branch_jg "01" yields
            // {"start_date":"…","end_date":"…","branch_jg":"01"}.
            string strjson_param = "{\"start_date\":\"" + param.start_date
                                + "\",\"end_date\":\"" + param.end_date
                                + "\",\"branch_jg\":\"" + param.branch_jg
                                + "\"}";

            // Size -1 makes the parameter varchar(max), so the JSON length is not capped.
            SqlParameter[] dpc ={
                                    new SqlParameter("@json_param", SqlDbType.VarChar,-1),
                                };
            dpc[0].Value = strjson_param;

            Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "进销日报2：exec ydkd_pr_rpt_branch_daysum  '" + strjson_param + "' ");

            string currenttimes = string.Empty;
            // RunProcedure reports a failure as text in the ref string rather than by returning
            // null, so that string is checked first.
            DataSet ds = DbHelperSQL.RunProcedure("ydkd_pr_rpt_branch_daysum", dpc, "table1", ref currenttimes);
            string strErr = string.Empty;
            List<JinXiaoReportResult> resultlist = new List<JinXiaoReportResult>();
            // Any non-blank text from the procedure becomes errMsg, and no rows are read.
            if (!string.IsNullOrWhiteSpace(currenttimes))
            {
                result.bResult = false;
                result.errMsg = currenttimes;
                return result;
            }
            else
            {
                Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "进销日报1:" + ds.Tables.Count);


                // With no tables, the call still succeeds and returns the serialized empty list.
                if (ds == null || ds.Tables == null || ds.Tables.Count <= 0)
                {
                    result.oResult = JsonHelp.ToString(resultlist); ;
                    result.bResult = true;
                    result.errMsg = "获取完成,无促销";
                    return result;
                }

                // Every table is mapped with the same column names, so all tables must share the
                // report's shape. Their rows are appended one after another.
                foreach (DataTable dt in ds.Tables)
                {
                    // The first cell is kept only for the debug log and for the catch message
                    // below.
                    string str = dt.Rows[0][0].ToStringEx();
                    Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "进销日报2:" + str);

                    JinXiaoReportResult item = null;
                    try
                    {
                        // Each row becomes one record. If a named column is missing, the DataRow
                        // indexer throws ArgumentException and the catch below takes over.
                        foreach (DataRow dr in dt.Rows)
                        {
                            item = new JinXiaoReportResult();
                            item.exg_integral = dr["exg_integral"].ToDecimalEx();//兑换积分
                            item.exg_nums = dr["exg_nums"].ToIntEx();//兑换单数
                            item.fill_amt = dr["fill_amt"].ToDecimalEx();
                            item.fill_nums = dr["fill_nums"].ToIntEx();//代充散码单数
                            item.gift_getamt = dr["gift_getamt"].ToDecimalEx();//赠送小票金额
                            item.gift_getnums = dr["gift_getnums"].ToIntEx();//赠送小票单数
                            item.gift_outamt = dr["gift_outamt"].ToDecimalEx();//商品赠出金额
                            item.gift_outcost = dr["gift_outcost"].ToDecimalEx();//商品赠出成本
                            item.gift_outnum = dr["gift_outnum"].ToIntEx();//商品赠出数量
                            item.give_use = dr["give_use"].ToDecimalEx();//赠出积分
                            item.in_amt = dr["in_amt"].ToDecimalEx();
                            item.in_nums = dr["in_nums"].ToIntEx();
                            item.in_qty = dr["in_qty"].ToDecimalEx();
                            item.new_vip = dr["new_vip"].ToIntEx();
                            item.pf_amt = dr["pf_amt"].ToDecimalEx();
                            item.pf_nums = dr["pf_nums"].ToIntEx();
                            item.pf_qty = dr["pf_qty"].ToDecimalEx();
                            item.pfgive_qty = dr["pfgive_qty"].ToDecimalEx();
                            item.pfret_amt = dr["pfret_amt"].ToDecimalEx();
                            item.pfret_nums = dr["pfret_nums"].ToIntEx();
                            item.pfret_qty = dr["pfret_qty"].ToDecimalEx();
                            item.pftot_amt = dr["pftot_amt"].ToDecimalEx();
                            item.pftot_nums = dr["pftot_nums"].ToIntEx();
                            item.pi_amt = dr["pi_amt"].ToDecimalEx();
                            item.pi_nums = dr["pi_nums"].ToIntEx();
                            item.pi_qty = dr["pi_qty"].ToDecimalEx();
                            item.pos_amt = dr["pos_amt"].ToDecimalEx();
                            item.pos_nums = dr["pos_nums"].ToIntEx();
                            item.pos_qty = dr["pos_qty"].ToDecimalEx();
                            item.posgive_amt = dr["posgive_amt"].ToDecimalEx();
                            item.posgive_nums = dr["posgive_nums"].ToIntEx();
                            item.posgive_qty = dr["posgive_qty"].ToDecimalEx();
                            item.posret_amt = dr["posret_amt"].ToDecimalEx();
                            item.posret_nums = dr["posret_nums"].ToIntEx();
                            item.posret_qty = dr["posret_qty"].ToDecimalEx();
                            item.possale_amt = dr["possale_amt"].ToDecimalEx();
                            item.possale_nums = dr["possale_nums"].ToIntEx();
                            item.possale_qty = dr["possale_qty"].ToDecimalEx();
                            item.posvip_amt = dr["posvip_amt"].ToDecimalEx();
                            item.posvip_nums = dr["posvip_nums"].ToIntEx();
                            item.posvipret_amt = dr["posvipret_amt"].ToDecimalEx();
                            item.ret_nums = dr["ret_nums"].ToIntEx();
                            item.ro_amt = dr["ro_amt"].ToDecimalEx();
                            item.ro_qty = dr["ro_qty"].ToDecimalEx();
                            item.spare_amt = dr["spare_amt"].ToDecimalEx();
                            item.spare_use = dr["spare_use"].ToDecimalEx();
                            item.sparegive_amt = dr["sparegive_amt"].ToDecimalEx();
                            item.use_vip = dr["use_vip"].ToIntEx();
                            item.vip_integral = dr["vip_integral"].ToDecimalEx();
                            item.vipgive_amt = dr["vipgive_amt"].ToDecimalEx();
                            item.vippay_amt = dr["vippay_amt"].ToDecimalEx();
                            item.vippay_nums = dr["vippay_nums"].ToIntEx();
                            resultlist.Add(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Records added from this table before the failing row stay in the list,
                        // and the loop moves on to the next table.
                        Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "进销日报-第一个参数错误：" + str + " " + ex.Message);
                        Log.WriteLog(typeof(ZD.BizAndroidCuXiao), ex);
                    }
                }
                // Reports success even when some tables failed to map. Those failures show only in
                // the log.
                result.oResult = JsonHelp.ToString(resultlist);
                result.bResult = true;
                result.errMsg = "获取完成";
                return result;
            }
        }

    }
}
