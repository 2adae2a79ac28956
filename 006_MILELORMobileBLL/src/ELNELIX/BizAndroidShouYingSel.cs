/*
 * Serves remote hold-order requests from the front desk against pos_t_saleflow_gj. One method
 * reads held sale-flow rows within a date range, with optional flow, branch and operator filters,
 * and returns them as a JSON list; the other deletes all rows of one flow number. Both reject a
 * null param, or any softid other than -5, before building SQL. Each supplied value is placed into
 * the SQL text through SqlEscape, which doubles single quotes. Neither method catches exceptions,
 * so database errors propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data.SqlClient;
using MILELOR.Mobile.Model.DBModel;

namespace MILELOR.Mobile.BLL.ELNELIX
{
   public class BizAndroidShouYingSel  : IAndroidShouYingSel
    {
        /// <summary>
        /// 前台远程挂单查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSelParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            StringBuilder strSql = new StringBuilder();
            // Checked first so that no SQL is built for a rejected request; the result then
            // carries bResult false and this message.
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            #region 查询销售流水
            strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,cost_price,sell_way,oper_id,sale_man,");
            strSql.Append("counter_no,other1,item_subno,special_type,jh,work_group,vip_no,deal_no,old_flowno,oper_date,color_no,cm_no,");
            strSql.Append("memo4,spec_sheet from pos_t_saleflow_gj");
            strSql.Append(" where ");
            // beginDate and endDate are always applied, as an inclusive range of quoted literals,
            // while the three filters below are added only when non-blank.
            strSql.AppendFormat("  oper_date >= '{0}' ", SqlEscape(param.beginDate));
            strSql.AppendFormat("And oper_date <= '{0}' ", SqlEscape(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strSql.AppendFormat("And  flow_no='{0}' ", SqlEscape(param.flow_no));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                strSql.AppendFormat("And  branch_no='{0}' ", SqlEscape(param.branch_no));                 
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat("And  oper_id='{0}' ", SqlEscape(param.oper_id));
            }
                  // Sorting by flow_no and then flow_id keeps the rows of each flow number
                  // together, ordered by flow_id.
                  strSql.Append(" order by flow_no,flow_id  ");

            Log.WriteDebug(typeof(BizAndroidShouYing), "挂单销售流水明细查询 =" + strSql);
            DataTable dtSaleflow = DbHelperSQL.QueryTable(strSql.ToString());
            #endregion
            // An empty table still counts as a completed query: bResult becomes true with code
            // 5001 and errMsg left as 失败, while found rows give code 1000 and the serialized list
            // in oResult.
            if (dtSaleflow != null && dtSaleflow.Rows != null && dtSaleflow.Rows.Count > 0)
            {
                List<pos_t_saleflow_gj> listSaleflow = JsonHelp.DataTableChangeList<pos_t_saleflow_gj>(dtSaleflow);
                result.oResult = JsonHelp.ToString(listSaleflow);
                result.errMsg = "成功";
                result.sErrCode = UtilityHandler.ToStringEx(1000);

            }
            else
            {
                result.sErrCode = UtilityHandler.ToStringEx(5001);
            }

            result.bResult = true;

            return result;
        }

        /// <summary>
        /// 删除挂单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DeleteQianTaiGuaDan(QianTaiGuaDanSelParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            StringBuilder strSql = new StringBuilder();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            #region 删除销售流水数据
            strSql = new StringBuilder();
            // Removes every row with that flow_no; flow_no is not checked for blank here, so the
            // statement runs with whatever value was supplied.
            strSql.AppendFormat("delete from pos_t_saleflow_gj where flow_no='{0}'", SqlEscape(param.flow_no));
            Log.WriteDebug(typeof(BizAndroidShouYing), "前台远程挂单删除 =" + strSql);
            // num is not inspected, so success is reported whenever the statement runs without
            // throwing, including when no row matched.
            int num= DbHelperSQL.ExecuteSql(strSql.ToString());
            #endregion

           
           result.errMsg= "成功";
           result.sErrCode = UtilityHandler.ToStringEx(1000);
            
            result.bResult = true;

            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(object value)
        {
            // Convert.ToString turns null into an empty string and any other object into its
            // string form; doubling each quote, so that a'b becomes a''b, keeps the value inside
            // its quoted SQL literal.
            return Convert.ToString(value).Replace("'", "''");
        }

    }
}
