/*
 * Reads and deletes rows of pos_t_saleflow_gj for remote front-desk callers. Both methods turn
 * away a null param or any softid other than -7, then build SQL text with every value passed
 * through SqlText, log it and run it through DbHelperSQL. The outcome comes back in a Result:
 * bResult, errMsg and sErrCode, plus the matching rows as JSON in oResult for the query.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.Model.DBModel;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZY
{
    public class BizAndroidShouYingSel : IAndroidShouYingSel
    {
        #region 前台远程 挂单销售更新 QianTaiGuaDanSale/来源于  挂单销售流水明细查询 GuaDanSaleFlowSel
        /// <summary>
        /// 前台远程挂单查询 GuaDanSaleFlowSel
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSelParam param)
        {
            // The result starts as a failure, and only the early validation return sends it out
            // unchanged.
            var result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            StringBuilder sbSql = new StringBuilder();
            // Only softid -7 passes; a null param or any other value returns bResult false with
            // the enterprise-ID message.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            sbSql = new StringBuilder();
            sbSql.Append("select  flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,cost_price,sell_way,");
            sbSql.Append("oper_id,sale_man,counter_no,other1,item_subno,special_type,jh, work_group,vip_no,deal_no,old_flowno,oper_date,");
            sbSql.Append("color_no,cm_no, memo4,spec_sheet from pos_t_saleflow_gj");
            sbSql.Append(" where  ");
            // Both date bounds are inclusive and always applied, while the flow_no, branch_no and
            // oper_id filters below are added only when they are not blank or whitespace.
            sbSql.AppendFormat(" oper_date >= '{0}' ", SqlText(param.beginDate));
            sbSql.AppendFormat("And oper_date <= '{0}' ", SqlText(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                sbSql.AppendFormat("And  flow_no='{0}' ", SqlText(param.flow_no));//（选传）单号
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                sbSql.AppendFormat("And  branch_no='{0}' ", SqlText(param.branch_no));//机构编号
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat("And  oper_id='{0}' ", SqlText(param.oper_id));//操作人
            }
            // Sorting by flow_no and then flow_id keeps each document's rows together and in id
            // order.
            sbSql.Append(" order by flow_no,flow_id  ");
            Log.WriteDebug(typeof(BizAndroidShouYing), "挂单销售流水明细查询 =" + sbSql.ToStringEx());
            DataTable dt = DbHelperSQL.QueryTable(sbSql.ToString());
            // An empty or null table still sets bResult true but leaves errMsg as "失败" with code
            // 5001, so callers must read sErrCode to tell "no rows" from "rows found".
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var lst = JsonHelp.DataTableChangeList<pos_t_saleflow_gj>(dt);
                result.oResult = JsonHelp.ToString(lst);
                result.errMsg = "成功";
                result.sErrCode = 1000.ToStringEx();
            }
            else
            {
                result.sErrCode = 5001.ToStringEx();
            }
            result.bResult = true;
            return result;
        }
        #endregion

        #region 前台远程挂单删除 QianTaiGuaDanDelete/来源于挂单销售数据更新然后删除挂单  挂单销售更新 GuaDanSaleUpdate
        /// <summary>
        /// 前台远程挂单删除  DeleteQianTaiGuaDan QianTaiGuaDanDelete/来源于  挂单销售数据更新然后删除挂单 GuaDanSaleUpdate
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DeleteQianTaiGuaDan(QianTaiGuaDanSelParam param)
        {
            var result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            StringBuilder sbSql = new StringBuilder();
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            sbSql = new StringBuilder();
            // Every row with this flow_no is removed, and the other param fields are ignored; a
            // null flow_no becomes '' through SqlText.
            sbSql.AppendFormat("delete from pos_t_saleflow_gj where flow_no='{0}'", SqlText(param.flow_no));
            Log.WriteDebug(typeof(BizAndroidShouYing), "前台远程挂单删除 =" + sbSql.ToStringEx());
            // Success is reported whatever the count is, including zero rows deleted.
            int count = DbHelperSQL.ExecuteSql(sbSql.ToString());
            result.errMsg = "成功";
            result.sErrCode = 1000.ToStringEx();
            result.bResult = true;
            return result;
        }

        #endregion

        /// <summary>
        /// 将值转为可放入单引号内的SQL文本
        /// </summary>
        private static string SqlText(object value)
        {
            // Convert.ToString gives an empty string for null, and doubling each quote lets the
            // value sit inside '...', so a'b becomes a''b.
            return Convert.ToString(value).Replace("'", "''");
        }

    }

}
