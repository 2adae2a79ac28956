/*
 * Builds the daily purchase-and-sales report for a branch and date range by running the stored
 * procedure ydkd_pr_rpt_branch_daysum. SelectJinXiaoReport checks the software series id and packs
 * the start date, end date and branch into one JSON string, sent as a single varchar(max)
 * parameter. DbHelperSQL.RunProcedure runs the procedure and returns a DataSet plus an error
 * message. Every row of every returned table is mapped column by column into a
 * JinXiaoReportResult, and the list is serialized into Result.oResult as JSON text. A non-empty
 * error message ends the call with a failed Result, while an exception during mapping is logged
 * and stops only that table.
 */
using MILELOR.Mobile.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using System.Data;
using System.Data.SqlClient;

using MILELOR.Mobile.Model.BaiDuModel;
using MILELOR.Utility;
using System.Data.Sql;

namespace MILELOR.Mobile.BLL.ZY
{
    public class BizQianTaiReport : IBizQianTaiReport
    {
        /// <summary>
        /// 进销日报
        /// </summary>
        public override Result SelectJinXiaoReport(JinXiaoReportParam param)
        {
            // The result starts as a failure with a default message. Each return below either
            // keeps bResult false with a message or sets it true with oResult filled.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取进销日报失败";

            // Only requests carrying the MILELOR software series id are served; every other id is
            // rejected before any database call.
            if (param.softid != (int)SoftSeriesUser.BW)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            ///开始日期|结束日期|机构
            string ParamJsonStr="{\"start_date\":\""+param.start_date+"\",\"end_date\":\""+param.end_date+"\",\"branch_jg\":\""+param.branch_jg+"\"}";



            // The JSON text built above travels in one parameter, so the procedure receives all
            // three filters in a single value. Fields are concatenated as they arrive, so a null
            // field becomes an empty string between the quotes.
            SqlParameter[] spParams = new SqlParameter[1];
            // Size -1 declares varchar(max), so the JSON text is not cut to a fixed length.
            spParams[0] = new SqlParameter("@json_param", SqlDbType.VarChar, -1);
            spParams[0].Value = ParamJsonStr;


            //查询
          


              MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidCuXiao), "进销日报2：exec ydkd_pr_rpt_branch_daysum  '"+ParamJsonStr+"' ");
                // RunProcedure reports errors through this out parameter, and it is checked before
                // the DataSet is used.
                string errmass = string.Empty;

                // The DataSet is filled under the table name table1. No try block surrounds this
                // call, so an exception thrown here reaches the caller instead of becoming a
                // failed Result.
                DataSet ds = DbHelperSQL.RunProcedure("ydkd_pr_rpt_branch_daysum", spParams, "table1",out errmass);
                // The list is created before the checks so that the empty-result path can
                // serialize an empty list.
                List<JinXiaoReportResult> models = new List<JinXiaoReportResult>();

                // Any non-whitespace error text fails the whole report, and that text becomes
                // errMsg.
                if (!string.IsNullOrWhiteSpace(errmass))
                {
                    result.bResult = false;
                    result.errMsg = errmass;
                    return result;
                }
                else
                {
                    MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidCuXiao), "进销日报1:" + ds.Tables.Count);
                    // No DataSet or no tables counts as success: oResult holds the JSON of an
                    // empty list, and the message says the lookup finished with nothing found.
                    if (ds == null || ds.Tables == null || ds.Tables.Count <= 0)
                    {
                        result.oResult = JsonHelp.ToString(models);
                        result.bResult = true;
                        result.errMsg = "获取完成,无促销";
                        return result;
                    }
                    else
                    {
                        // Rows of all returned tables go into the same list, so a procedure that
                        // returns two tables yields the rows of both, in table order, in one
                        // array.
                        foreach (DataTable dt2 in ds.Tables)
                        {

                            // The first cell of the first row is read only for the debug log and
                            // the error log line, and an empty table gives an empty string.
                            string doresult_obj = dt2.Rows.Count > 0 ? Utility.UtilityHandler.ToStringEx(dt2.Rows[0][0]) : string.Empty;
                            MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidCuXiao), "进销日报2:" + doresult_obj);
                            JinXiaoReportResult model = null;

                            // The try covers one table at a time. A failure while mapping any row
                            // stops that table only, keeps the rows already added, and lets the
                            // loop move on to the next table.
                            try
                            {
                                // Each row becomes one JinXiaoReportResult. Column names must
                                // match exactly, because reading a missing column from a DataRow
                                // throws and ends this table's loop.
                                foreach (DataRow dr in dt2.Rows)
                                {
                                    //exg_integral	兑换金额
                                    //exg_nums	兑换笔数
                                    //fill_amt	充值金额
                                    //fill_nums	充值笔数
                                    //gift_getamt	赠品进货金额
                                    //gift_getnums	赠品进货笔数
                                    //gift_outamt	外借赠品金额
                                    //gift_outcost	外借赠品差额
                                    //gift_outnum	外借赠品笔数
                                    //give_use	赠送金额使用
                                    //in_amt	进货金额
                                    //in_nums	进货笔数
                                    //in_qty	进货数量
                                    //new_vip	新增会员
                                    //pf_amt	批发金额
                                    //pf_nums	批发笔数
                                    //pf_qty	批发数量
                                    //pfgive_qty	批发赠送数量(罚单)
                                    //pfret_amt	批发退货金额
                                    //pfret_nums	批发退货笔数
                                    //pfret_qty	批发退货数量
                                    //pftot_amt	批发合计金额
                                    //pftot_nums	批发合计笔数
                                    //pi_amt	其他入库金额
                                    //pi_nums	其他入库笔数
                                    //pi_qty	其他入库数量
                                    //pos_amt	调出金额
                                    //pos_nums	调出笔数
                                    //pos_qty	调出数量
                                    //posgive_amt	赠送退回金额
                                    //posgive_nums	赠送退回笔数
                                    //posgive_qty	赠送退回数量
                                    //posret_amt	调出退回金额
                                    //posret_nums	调出退回笔数
                                    //posret_qty	调出退回数量
                                    //possale_amt	门店销售含调出后的金额
                                    //possale_nums	门店销售含调出后的笔数
                                    //possale_qty	门店销售含调出后的数量
                                    //posvip_amt	会员消费金额
                                    //posvip_nums	会员消费的笔数
                                    //posvipret_amt	会员退货金额
                                    //ret_nums	单据退货笔数
                                    //ro_amt	其他出库金额
                                    //ro_qty	其他出库数量
                                    //spare_amt	备用金金额
                                    //spare_use	备用金使用
                                    //sparegive_amt	赠送备用金
                                    //use_vip	会员使用账户金额
                                    //vip_integral	会员积分
                                    //vipgive_amt	会员赠送金额
                                    //vippay_amt	支付会员消费金额(买钱) posvip_amt+pos_amt+pf_amt
                                    //vippay_nums	支付会员消费笔数
                                    model = new JinXiaoReportResult
                                     {
                                         exg_integral = UtilityHandler.ToDecimalEx(dr["exg_integral"]),
                                         exg_nums = UtilityHandler.ToIntEx(dr["exg_nums"]),
                                         fill_amt = UtilityHandler.ToDecimalEx(dr["fill_amt"]),
                                         fill_nums = UtilityHandler.ToIntEx(dr["fill_nums"]),
                                         gift_getamt = UtilityHandler.ToDecimalEx(dr["gift_getamt"]),
                                         gift_getnums = UtilityHandler.ToIntEx(dr["gift_getnums"]),
                                         gift_outamt = UtilityHandler.ToDecimalEx(dr["gift_outamt"]),
                                         gift_outcost = UtilityHandler.ToDecimalEx(dr["gift_outcost"]),
                                         gift_outnum = UtilityHandler.ToIntEx(dr["gift_outnum"]),
                                         give_use = UtilityHandler.ToDecimalEx(dr["give_use"]),
                                         in_amt = UtilityHandler.ToDecimalEx(dr["in_amt"]),
                                         in_nums = UtilityHandler.ToIntEx(dr["in_nums"]),
                                         in_qty = UtilityHandler.ToDecimalEx(dr["in_qty"]),
                                         new_vip = UtilityHandler.ToIntEx(dr["new_vip"]),
                                         pf_amt = UtilityHandler.ToDecimalEx(dr["pf_amt"]),
                                         pf_nums = UtilityHandler.ToIntEx(dr["pf_nums"]),
                                         pf_qty = UtilityHandler.ToDecimalEx(dr["pf_qty"]),
                                         pfgive_qty = UtilityHandler.ToDecimalEx(dr["pfgive_qty"]),
                                         pfret_amt = UtilityHandler.ToDecimalEx(dr["pfret_amt"]),
                                         pfret_nums = UtilityHandler.ToIntEx(dr["pfret_nums"]),
                                         pfret_qty = UtilityHandler.ToDecimalEx(dr["pfret_qty"]),
                                         pftot_amt = UtilityHandler.ToDecimalEx(dr["pftot_amt"]),
                                         pftot_nums = UtilityHandler.ToIntEx(dr["pftot_nums"]),
                                         pi_amt = UtilityHandler.ToDecimalEx(dr["pi_amt"]),
                                         pi_nums = UtilityHandler.ToIntEx(dr["pi_nums"]),
                                         pi_qty = UtilityHandler.ToDecimalEx(dr["pi_qty"]),
                                         pos_amt = UtilityHandler.ToDecimalEx(dr["pos_amt"]),
                                         pos_nums = UtilityHandler.ToIntEx(dr["pos_nums"]),
                                         pos_qty = UtilityHandler.ToDecimalEx(dr["pos_qty"]),
                                         posgive_amt = UtilityHandler.ToDecimalEx(dr["posgive_amt"]),
                                         posgive_nums = UtilityHandler.ToIntEx(dr["posgive_nums"]),
                                         posgive_qty = UtilityHandler.ToDecimalEx(dr["posgive_qty"]),
                                         posret_amt = UtilityHandler.ToDecimalEx(dr["posret_amt"]),
                                         posret_nums = UtilityHandler.ToIntEx(dr["posret_nums"]),
                                         posret_qty = UtilityHandler.ToDecimalEx(dr["posret_qty"]),
                                         possale_amt = UtilityHandler.ToDecimalEx(dr["possale_amt"]),
                                         possale_nums = UtilityHandler.ToIntEx(dr["possale_nums"]),
                                         possale_qty = UtilityHandler.ToDecimalEx(dr["possale_qty"]),
                                         posvip_amt = UtilityHandler.ToDecimalEx(dr["posvip_amt"]),
                                         posvip_nums = UtilityHandler.ToIntEx(dr["posvip_nums"]),
                                         posvipret_amt = UtilityHandler.ToDecimalEx(dr["posvipret_amt"]),
                                         ret_nums = UtilityHandler.ToIntEx(dr["ret_nums"]),
                                         ro_amt = UtilityHandler.ToDecimalEx(dr["ro_amt"]),
                                         ro_qty = UtilityHandler.ToDecimalEx(dr["ro_qty"]),
                                         spare_amt = UtilityHandler.ToDecimalEx(dr["spare_amt"]),
                                         spare_use = UtilityHandler.ToDecimalEx(dr["spare_use"]),
                                         sparegive_amt = UtilityHandler.ToDecimalEx(dr["sparegive_amt"]),
                                         use_vip = UtilityHandler.ToIntEx(dr["use_vip"]),
                                          vip_integral = UtilityHandler.ToDecimalEx(dr["vip_integral"]),
                                         vipgive_amt  = UtilityHandler.ToDecimalEx(dr["vipgive_amt"]),
                                         vippay_amt = UtilityHandler.ToDecimalEx(dr["vippay_amt"]),
                                         vippay_nums = UtilityHandler.ToIntEx(dr["vippay_nums"]),
                                         
                                    };
                                    // The model is added inside the loop, so rows mapped before a
                                    // failing row stay in the result.
                                    models.Add(model);
                                    


                                }
                            }
                            catch (Exception ex)
                            {
                                // This line logs the first-cell value together with the exception
                                // text, and the next line logs the full exception separately.
                                MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidCuXiao), "进销日报-第一个参数错误：" + doresult_obj +" "+ ex.Message);
                                MILELOR.Utility.Log.WriteLog(typeof(BizAndroidCuXiao), ex);
                            }
                            finally
                            {

                            }
                        }

                        // This is reached after all tables are processed, so the report is marked
                        // successful even when some table failed to map, and the caller gets the
                        // rows that did map. oResult carries JSON text, not the list itself, so
                        // callers must deserialize it.
                        result.oResult = JsonHelp.ToString(models);
                        result.bResult = true;
                        result.errMsg = "获取完成";
                        return result;
                    }
                }
        }

    }
}
