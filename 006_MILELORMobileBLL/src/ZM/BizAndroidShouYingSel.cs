/*
 * Serves requests whose softid is -4 against table pos_t_saleflow_gj, either listing rows or
 * deleting them. QianTaiGuaDanSaleUpdate always bounds oper_date by beginDate and endDate, both
 * inclusive. It adds flow_no, branch_no and oper_id conditions only when they hold text, and
 * serializes the matches to JSON. DeleteQianTaiGuaDan removes all rows of one flow_no. Every value
 * goes through SqlText before being placed in the statement text.
 */
namespace MILELOR.Mobile.BLL.ZM
{
    using MILELOR.DBUtility;
    using MILELOR.Mobile.Model;
    using MILELOR.Mobile.Model.DBModel;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    public class BizAndroidShouYingSel : IAndroidShouYingSel
    {
        /// <summary>
        /// Convert.ToString turns a null value into an empty string, and the Replace call doubles
        /// each apostrophe so it cannot end the literal early.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSelParam param)
        {
            // The result starts as a failure so that the early return below carries bResult false.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            StringBuilder builder = new StringBuilder();
            // Any softid other than -4, or a missing param, stops the method here.
            if ((param == null) || (param.softid != -4))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            builder = new StringBuilder();
            builder.Append("select ");
            builder.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price, sale_qnty,sale_money,cost_price,sell_way,oper_id,");
            builder.Append("sale_man,counter_no, other1,item_subno,special_type,jh, work_group,vip_no,deal_no,old_flowno,oper_date,");
            builder.Append("color_no,cm_no, memo4,spec_sheet from pos_t_saleflow_gj");
            builder.Append(" where ");
            builder.AppendFormat("  oper_date >= '{0}' ", SqlText(param.beginDate));
            builder.AppendFormat("And oper_date <= '{0}' ", SqlText(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                builder.AppendFormat("And  flow_no='{0}' ", SqlText(param.flow_no));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                builder.AppendFormat("And  branch_no='{0}' ", SqlText(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                builder.AppendFormat("And  oper_id='{0}' ", SqlText(param.oper_id));
            }
            // Rows sharing a flow_no come back together, ordered by flow_id.
            builder.Append(" order by flow_no,flow_id  ");
            Log.WriteDebug(typeof(BizAndroidShouYing), "挂单销售流水明细查询 =" + builder.ToStringEx());
            DataTable data = DbHelperSQL.QueryTable(builder.ToString());
            // An empty table gives sErrCode 5001 with bResult true, while a match gives 1000, "成功"
            // and the JSON text.
            if ((data != null) && ((data.Rows != null) && (data.Rows.Count > 0)))
            {
                List<pos_t_saleflow_gj> list = JsonHelp.DataTableChangeList<pos_t_saleflow_gj>(data);
                result.oResult = JsonHelp.ToString<List<pos_t_saleflow_gj>>(list);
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

        public override Result DeleteQianTaiGuaDan(QianTaiGuaDanSelParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            StringBuilder builder = new StringBuilder();
            if ((param == null) || (param.softid != -4))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            builder = new StringBuilder();
            // Deletes every row with this flow_no; a blank flow_no matches rows whose flow_no is
            // empty.
            builder.AppendFormat("delete from pos_t_saleflow_gj where flow_no='{0}'", SqlText(param.flow_no));
            Log.WriteDebug(typeof(BizAndroidShouYing), "前台远程挂单删除 =" + builder.ToStringEx());
            DbHelperSQL.ExecuteSql(builder.ToString());
            result.errMsg = "成功";
            // Reported as success even if no row was deleted.
            result.sErrCode = 1000.ToStringEx();
            result.bResult = true;
            return result;
        }
    }
}
