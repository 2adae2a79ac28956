/*
 * Builds a daily stock-in and sales summary for a branch. SelectJinXiaoReport checks softid, then
 * packs start_date, end_date and branch_jg into one JSON string, escaping each value with
 * JsonEscape. That string is the only parameter passed to a stored procedure. Every row of every
 * returned table is mapped, column by column, into a JinXiaoReportResult, and the combined list is
 * serialized into the Result's oResult. Outcomes are reported through bResult and errMsg, and an
 * exception while mapping rows is logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;


namespace MILELOR.Mobile.BLL.ELNELIX
{
    public class BizQianTaiReport : IBizQianTaiReport
    {
        #region 进销日报
        /// <summary>
        /// bResult comes back true in two cases: when rows were mapped and when the procedure
        /// returned no tables. In both cases oResult holds the serialized list, so a caller has to
        /// look at the list to tell the two apart.
        /// </summary>
        public override MILELOR.Mobile.Model.Result SelectJinXiaoReport(MILELOR.Mobile.Model.JinXiaoReportParam param)
        {
            #region 声明和检查

            // The result starts as a failure, so any return that does not set these fields again
            // reports failure.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取进销日报失败";
            // Only a softid of exactly -5 goes on to the query. Any other value, such as 0 or 12,
            // returns here with bResult false.
            if (param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion
            #region 业务主体代码
            // Each value is escaped before it is concatenated, so a quote in the input cannot end
            // the JSON string early. For example, a branch_jg of a"b is written as a\"b, and a
            // null value becomes an empty string.
            string json = "{\"start_date\":\"" + JsonEscape(param.start_date) + "\",\"end_date\":\"" + JsonEscape(param.end_date) + "\",\"branch_jg\":\"" + JsonEscape(param.branch_jg) + "\"}";
            // A size of -1 makes the parameter varchar(max), so a long JSON text is not cut to a
            // fixed length.
            SqlParameter[] parameters = { new SqlParameter("@json_param", SqlDbType.VarChar, -1) };                     

            parameters[0].Value = json;
            MILELOR.Utility.Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "进销日报2：" + "exec ydkd_pr_rpt_branch_daysum  '" + json + "' ");
            string errMsg = string.Empty;
            // errMsg is the out value from the helper. A non-empty errMsg is treated as failure
            // before ds is looked at.
            DataSet ds = DbHelperSQL.RunProcedure("xcx_dzt_pr_rpt_branch_daysum", parameters, "table1", out errMsg);

            string jsondata = string.Empty;
            List<JinXiaoReportResult> resultlist = new List<JinXiaoReportResult>();
            // When there is a procedure error, its message replaces the default failure text and
            // no list is returned.
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                result.bResult = false;
                result.errMsg = errMsg;
                return result;
            }
            MILELOR.Utility.Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "进销日报1:" + ds.Tables.Count);
            // When no tables come back, the result is a success with an empty serialized list.
            if (ds == null || ds.Tables == null || ds.Tables.Count <= 0)
            {
                result.oResult = JsonHelp.ToString(resultlist);
                result.bResult = true;
                result.errMsg = "获取完成,无促销";
                return result;
            }
            // Rows from all tables go into the same list in table order. If the procedure returns
            // several result sets, their rows are joined into one array.
            foreach (DataTable dt in ds.Tables)
            {
                // jsondata holds only the first cell of the first row, and it is used only in the
                // log lines for this table.
                jsondata = dt.Rows.Count > 0 ? UtilityHandler.ToStringEx(dt.Rows[0][0]) : string.Empty;
                MILELOR.Utility.Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "进销日报2:" + jsondata);
                JinXiaoReportResult obj = null;
                // The try covers the whole row loop for one table. Each column is read by name, so
                // a missing column or a failed conversion stops the rest of that table. Rows
                // already added stay in the list, and the loop moves on to the next table.
                try
                {                   
                    foreach (DataRow row in dt.Rows)
                    {
                        obj = new JinXiaoReportResult();
                        obj.exg_integral = UtilityHandler.ToDecimalEx(row["exg_integral"]);  //换购(积分)
                        obj.exg_nums = UtilityHandler.ToIntEx(row["exg_nums"]);              //换购(积分订单数)
                        obj.fill_amt = UtilityHandler.ToDecimalEx(row["fill_amt"]);       //充值金额
                        obj.fill_nums = UtilityHandler.ToIntEx(row["fill_nums"]);            //充值次数
                        obj.gift_getamt = UtilityHandler.ToDecimalEx(row["gift_getamt"]);//领取赠品-按金额
                        obj.gift_getnums = UtilityHandler.ToIntEx(row["gift_getnums"]);     //领取赠品-按次数
                        obj.gift_outamt = UtilityHandler.ToDecimalEx(row["gift_outamt"]); //退赠品-按金额
                        obj.gift_outcost = UtilityHandler.ToDecimalEx(row["gift_outcost"]);//退赠品-按成本
                        obj.gift_outnum = UtilityHandler.ToIntEx(row["gift_outnum"])      ;//退赠品-按次
                        obj.give_use = UtilityHandler.ToDecimalEx(row["give_use"]);        //赠送积分

                        obj.in_amt = UtilityHandler.ToDecimalEx(row["in_amt"]);            //商品收货(金额)
                        obj.in_nums = UtilityHandler.ToIntEx(row["in_nums"]);              //商品收货(次数)
                        obj.in_qty = UtilityHandler.ToDecimalEx(row["in_qty"]);            //商品收货(数量)                
                        obj.new_vip = UtilityHandler.ToIntEx(row["new_vip"]);               //新增会员
                        obj.pf_amt = UtilityHandler.ToDecimalEx(row["pf_amt"]);             //批发出货(金额)        

                        obj.pf_nums = UtilityHandler.ToIntEx(row["pf_nums"]);               //批发出货(次数)
                        obj.pf_qty = UtilityHandler.ToDecimalEx(row["pf_qty"]);            //批发出货(数量)
                        obj.pfgive_qty = UtilityHandler.ToDecimalEx(row["pfgive_qty"]);     //批发退正品－赠
                        obj.pfret_amt = UtilityHandler.ToDecimalEx(row["pfret_amt"]);        //批进退货（金额）
                        obj.pfret_nums = UtilityHandler.ToIntEx(row["pfret_nums"]);            //批进退货（次数）
                        obj.pfret_qty = UtilityHandler.ToDecimalEx(row["pfret_qty"]);       //批进退货（数量） 
                        obj.pftot_amt = UtilityHandler.ToDecimalEx(row["pftot_amt"]);      //批发总计（金额）
                        obj.pftot_nums = UtilityHandler.ToIntEx(row["pftot_nums"]);           //批发总计（次数）
                        obj.pi_amt = UtilityHandler.ToDecimalEx(row["pi_amt"]);            //采购退货（金额）

                        obj.pi_nums = UtilityHandler.ToIntEx(row["pi_nums"]);               //采购退货（次数）
                        obj.pi_qty = UtilityHandler.ToDecimalEx(row["pi_qty"]);              //采购退货（数量）
                        obj.pos_amt = UtilityHandler.ToDecimalEx(row["pos_amt"]);          //零售销售 （金额）
                        obj.pos_nums = UtilityHandler.ToIntEx(row["pos_nums"]);              //零售销售 （次数）
                        obj.pos_qty = UtilityHandler.ToDecimalEx(row["pos_qty"]);            //零售销售 （数量）
                        obj.posgive_amt = UtilityHandler.ToDecimalEx(row["posgive_amt"]);        //零售赠送（金额）
                        obj.posgive_nums = UtilityHandler.ToIntEx(row["posgive_nums"]);            //零售赠送（次数）
                        obj.posgive_qty = UtilityHandler.ToDecimalEx(row["posgive_qty"]);       //零售赠送（数量） 
                        obj.posret_amt = UtilityHandler.ToDecimalEx(row["posret_amt"]);      //零售退货（金额）
                        obj.posret_nums = UtilityHandler.ToIntEx(row["posret_nums"]);           //零售退货（次数）

                        obj.posret_qty = UtilityHandler.ToDecimalEx(row["posret_qty"]);            //零售退货(数量)
                        obj.possale_amt = UtilityHandler.ToDecimalEx(row["possale_amt"]);          //零售销售（金额）
                        obj.possale_nums = UtilityHandler.ToIntEx(row["possale_nums"]);              //零售销售（次数）
                        obj.possale_qty = UtilityHandler.ToDecimalEx(row["possale_qty"]);            //零售销售（数量）
                        obj.posvip_amt = UtilityHandler.ToDecimalEx(row["posvip_amt"]);        //零售会员(金额)
                        obj.posvip_nums = UtilityHandler.ToIntEx(row["posvip_nums"]);            //零售会员(次数)
                        obj.posvipret_amt = UtilityHandler.ToDecimalEx(row["posvipret_amt"]);       //零售会员退货(金额) 
                        obj.ret_nums = UtilityHandler.ToIntEx(row["ret_nums"]);      //采购退货（次数）
                        obj.ro_amt = UtilityHandler.ToDecimalEx(row["ro_amt"]);           //商品调出(金额)

                         obj.ro_qty = UtilityHandler.ToDecimalEx(row["ro_qty"]);            //商品调出(数量)     
                         obj.spare_amt = UtilityHandler.ToDecimalEx(row["spare_amt"]);              //奖励储值(金额)
                         obj.spare_use = UtilityHandler.ToDecimalEx(row["spare_use"]);              //积分兑换储值
                         obj.sparegive_amt = UtilityHandler.ToDecimalEx(row["sparegive_amt"]);        //储值赠送(金额)
                         obj.use_vip = UtilityHandler.ToIntEx(row["use_vip"]);            //积分使用会员
                         obj.vip_integral = UtilityHandler.ToDecimalEx(row["vip_integral"]);        //积分兑换(积分)
                         obj.vipgive_amt = UtilityHandler.ToDecimalEx(row["vipgive_amt"]);       //积分兑换(金额) 
                         obj.vippay_amt = UtilityHandler.ToDecimalEx(row["vippay_amt"]);           //会员充值(金额)  
                         obj.vippay_nums = UtilityHandler.ToIntEx(row["vippay_nums"]);            //会员充值(次数) 
                        resultlist.Add(obj);
                    }

                }
                catch (Exception ex)
                {
                    // The exception is logged twice: once as a debug line with the first-cell
                    // text, and once as a full log entry. It is then dropped, so the method still
                    // goes on to report success.
                    MILELOR.Utility.Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "进销日报-第一个参数错误：" + jsondata + " " + ex.Message);
                    MILELOR.Utility.Log.WriteLog(typeof(ZD.BizAndroidCuXiao), ex);
                }
                finally { }
            }

            // This line is reached whether or not the catch ran, so a partly mapped list is still
            // returned with bResult true.
            result.oResult = JsonHelp.ToString(resultlist);
            result.bResult = true;
            result.errMsg = "获取完成";
            return result;
            #endregion
        }
        #endregion

        /// <summary>
        /// Turns any value into text that can sit between JSON double quotes. It works by copying
        /// characters one at a time and escaping only the ones that would break the string.
        /// </summary>
        private static string JsonEscape(object value)
        {
            string s = value == null ? string.Empty : value.ToString();
            System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    default:
                        if (c < 0x20) sb.AppendFormat("\\u{0:x4}", (int)c);
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
