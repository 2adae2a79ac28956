/*
 * Builds the payment-detail query behind a payment-method report for one tenant (softid), one
 * branch and an inclusive operation-time range. It can optionally narrow the report to a single
 * deal_no, runs the query and hands the table to ToCash. The caller's DataState chooses the
 * tables: views for Current, backup tables for History, and base tables for Total. The SQL shape
 * is the same in all three. Payments with and without their own operator are gathered in two union
 * halves, then named through sys_oper and bi_payinfo. Errors are rethrown to the caller rather
 * than logged.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
using MILELOR.DBUtility;

using MILELOR.Utility;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 数据访问类:查询销售台账
    /// </summary>
    public class DalRptTotCash : TotCashCommon, IDalRptTotCash
    {
        /// <summary>
        ///  按经营方式，显示支付方式统计表信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<RptTotCashResult> GetPosPay(RptTotCashParam condition)
        {
            List<RptTotCashResult> list = new List<RptTotCashResult>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                #region
                // The three branches differ only in their table names, so any change to joins,
                // filters or columns has to be made the same way in all three, or the states will
                // report differently.
                if (condition.State == DataState.Current)
                {
                    strSql.Append(" SELECT ");
                    strSql.Append("   pay.deal_no,");    //单号
                    strSql.Append("   pay.sheet_no,");   //销售单id
                    strSql.Append("   pay.oper_id,");   //操作人id
                    strSql.Append("   oper.oper_name,");//------操作人
                    strSql.Append("   pay.pay_type,");//支付类型
                    strSql.Append("   pay.pay_way,");//------支付方式ID
                    strSql.Append("   payinfo.pay_name,");//-------支付名称
                    strSql.Append("   pay.pay_amt ");   //支付金额
                    strSql.Append(" FROM ( ");
                    // This first half of the union takes payments that carry their own operator id
                    // and adds the sale's deal_no from the matched sale row.
                    strSql.Append("   SELECT ");
                    strSql.Append("     p.* ");
                    strSql.Append("     ,m.deal_no ");
                    strSql.Append("   FROM pos_v_pay p");
                    strSql.Append("   INNER JOIN pos_v_master m ");
                    strSql.Append("   ON ");
                    strSql.Append("     p.sheet_no=m.sheet_no ");
                    strSql.Append("     AND p.softid=m.softid ");
                    // The branch condition sits in the ON clause of an inner join, so payments
                    // whose sale is not in the branch are removed here.
                    strSql.Append("     AND m.branch_jg=@branch_jg ");
                    strSql.Append("   where ");
                    strSql.Append("     p.softid=@softid ");
                    // Both ends of the time range are inclusive; an enddate at midnight with no
                    // time part leaves out any payment made later that day.
                    strSql.Append("     AND p.oper_date>=@startdate ");
                    strSql.Append("     AND p.oper_date<=@enddate ");
                    // A null and an empty string both count as having no operator, and the second
                    // half tests the exact opposite, so each payment can qualify for only one
                    // half.
                    strSql.Append("     AND (p.oper_id is not NULL ");
                    strSql.Append("     AND p.oper_id<>'') ");
                    // UNION pairs columns by position and drops rows that are equal in every
                    // column. The explicit list below must therefore keep the same count and order
                    // as p.* plus deal_no in the first half.
                    strSql.Append("   UNION ");
                    // This second half takes payments with no operator of their own and puts the
                    // sale's m.oper_id in the operator slot, so these payments can still be
                    // matched to a name in sys_oper.
                    strSql.Append("   SELECT ");
                    strSql.Append("     p.softid,");
                    strSql.Append("     p.sheet_no,");
                    strSql.Append("     p.sheet_sort,");
                    strSql.Append("     p.oper_date,");
                    strSql.Append("     p.pay_type,");
                    strSql.Append("     p.pay_way,");
                    strSql.Append("     p.card_no,");
                    strSql.Append("     p.pay_amt,");
                    strSql.Append("     p.pay_memo,");
                    strSql.Append("     p.trade_no,");
                    strSql.Append("     m.oper_id, ");
                    strSql.Append("     m.deal_no ");
                    strSql.Append("   FROM pos_v_pay p ");
                    // This is written as a LEFT JOIN, but the WHERE test on m.softid throws away
                    // payments with no matching sale in the branch. The half therefore keeps the
                    // same branch rule as the inner join above.
                    strSql.Append("   LEFT JOIN pos_v_master m ");
                    strSql.Append("   ON ");
                    strSql.Append("     p.softid=m.softid ");
                    strSql.Append("     AND p.sheet_no=m.sheet_no ");
                    strSql.Append("     AND m.branch_jg=@branch_jg ");
                    strSql.Append("   where ");
                    // The tenant test is on m.softid rather than p.softid, and the ON clause makes
                    // them equal, so the rows come from the same tenant as in the first half.
                    strSql.Append("     m.softid=@softid ");
                    strSql.Append("     AND (p.oper_id IS NULL ");
                    strSql.Append("     OR p.oper_id='') ");
                    strSql.Append("     AND p.oper_date>=@startdate ");
                    strSql.Append("     AND p.oper_date<=@enddate ");
                    strSql.Append("   ) pay ");
                    // The LEFT JOIN keeps payments whose operator has no sys_oper row; those rows
                    // carry a null oper_name instead of being dropped.
                    strSql.Append("   LEFT JOIN sys_oper oper ");
                    strSql.Append("   ON ");
                    strSql.Append("     pay.softid=oper.softid ");
                    strSql.Append("     AND pay.oper_id=oper.oper_id ");
                    strSql.Append("   LEFT JOIN ( ");
                    strSql.Append("     SELECT ");
                    // DISTINCT works on the pay_way and name pair, so a pay_way that has two
                    // different names among the chosen rows makes each payment of that way appear
                    // once per name.
                    strSql.Append("       DISTINCT pay_way,pay_name ");
                    strSql.Append("     FROM bi_payinfo ");
                    strSql.Append("   where ");
                    // Payment names come from this tenant's rows and from the shared rows with
                    // softid 0. A shared row is used only when the tenant has no row for that
                    // pay_way.
                    strSql.Append("     softid=@softid ");
                    strSql.Append("     or (softid=0 ");
                    strSql.Append("     AND NOT EXISTS (SELECT 1 FROM bi_payinfo t WHERE t.softid=@softid AND t.pay_way=bi_payinfo.pay_way)) ");
                    strSql.Append("   ) payinfo ");
                    strSql.Append("   ON ");
                    // Payments whose pay_way has no name row still appear, with a null pay_name.
                    strSql.Append("  pay.pay_way=payinfo.pay_way ");
                }
                else if (condition.State == DataState.History)
                {
                    strSql.Append(" SELECT ");
                    strSql.Append("   pay.deal_no,");    //单号
                    strSql.Append("   pay.sheet_no,");   //销售单id
                    strSql.Append("   pay.oper_id,");   //操作人id
                    strSql.Append("   oper.oper_name,");//------操作人
                    strSql.Append("   pay.pay_type,");//支付类型
                    strSql.Append("   pay.pay_way,");//------支付方式ID
                    strSql.Append("   payinfo.pay_name,");//-------支付名称
                    strSql.Append("   pay.pay_amt ");   //支付金额
                    strSql.Append(" FROM ( ");
                    strSql.Append("   SELECT ");
                    strSql.Append("     p.* ");
                    strSql.Append("     ,m.deal_no ");
                    // The History branch reads backup tables with the same structure that the
                    // Current branch reads from views; the joins and filters match line for line.
                    strSql.Append("   FROM pos_pay_bak p");
                    strSql.Append("   INNER JOIN pos_master_bak m ");
                    strSql.Append("   ON ");
                    strSql.Append("     p.sheet_no=m.sheet_no ");
                    strSql.Append("     AND p.softid=m.softid ");
                    strSql.Append("     AND m.branch_jg=@branch_jg ");
                    strSql.Append("   where ");
                    strSql.Append("     p.softid=@softid ");
                    strSql.Append("     AND p.oper_date>=@startdate ");
                    strSql.Append("     AND p.oper_date<=@enddate ");
                    strSql.Append("     AND (p.oper_id is not NULL ");
                    strSql.Append("     AND p.oper_id<>'') ");
                    strSql.Append("   UNION ");
                    strSql.Append("   SELECT ");
                    strSql.Append("     p.softid,");
                    strSql.Append("     p.sheet_no,");
                    strSql.Append("     p.sheet_sort,");
                    strSql.Append("     p.oper_date,");
                    strSql.Append("     p.pay_type,");
                    strSql.Append("     p.pay_way,");
                    strSql.Append("     p.card_no,");
                    strSql.Append("     p.pay_amt,");
                    strSql.Append("     p.pay_memo,");
                    strSql.Append("     p.trade_no,");
                    strSql.Append("     m.oper_id, ");
                    strSql.Append("     m.deal_no ");
                    strSql.Append("   FROM pos_pay_bak p ");
                    strSql.Append("   LEFT JOIN pos_master_bak m ");
                    strSql.Append("   ON ");
                    strSql.Append("     p.softid=m.softid ");
                    strSql.Append("     AND p.sheet_no=m.sheet_no ");
                    strSql.Append("     AND m.branch_jg=@branch_jg ");
                    strSql.Append("   where ");
                    // As in the Current branch, the test on the master's softid turns the left
                    // join into a required match in the branch.
                    strSql.Append("     m.softid=@softid ");
                    strSql.Append("     AND (p.oper_id IS NULL ");
                    strSql.Append("     OR p.oper_id='') ");
                    strSql.Append("     AND p.oper_date>=@startdate ");
                    strSql.Append("     AND p.oper_date<=@enddate ");
                    strSql.Append("   ) pay ");
                    strSql.Append("   LEFT JOIN sys_oper oper ");
                    strSql.Append("   ON ");
                    strSql.Append("     pay.softid=oper.softid ");
                    strSql.Append("     AND pay.oper_id=oper.oper_id ");
                    strSql.Append("   LEFT JOIN ( ");
                    strSql.Append("     SELECT ");
                    strSql.Append("       DISTINCT pay_way,pay_name ");
                    strSql.Append("     FROM bi_payinfo ");
                    strSql.Append("   where ");
                    strSql.Append("     softid=@softid ");
                    strSql.Append("     or (softid=0 ");
                    strSql.Append("     AND NOT EXISTS (SELECT 1 FROM bi_payinfo t WHERE t.softid=@softid AND t.pay_way=bi_payinfo.pay_way)) ");
                    strSql.Append("   ) payinfo ");
                    strSql.Append("   ON ");
                    strSql.Append("  pay.pay_way=payinfo.pay_way ");
                }
                else if (condition.State == DataState.Total)
                {
                    strSql.Append(" SELECT ");
                    strSql.Append("   pay.deal_no,");    //单号
                    strSql.Append("   pay.sheet_no,");   //销售单id
                    strSql.Append("   pay.oper_id,");   //操作人id
                    strSql.Append("   oper.oper_name,");//------操作人
                    strSql.Append("   pay.pay_type,");//支付类型
                    strSql.Append("   pay.pay_way,");//------支付方式ID
                    strSql.Append("   payinfo.pay_name,");//-------支付名称
                    strSql.Append("   pay.pay_amt ");   //支付金额
                    strSql.Append(" FROM ( ");
                    strSql.Append("   SELECT ");
                    strSql.Append("     p.* ");
                    strSql.Append("     ,m.deal_no ");
                    // The Total branch runs the same query against the base pos_pay and pos_master
                    // tables.
                    strSql.Append("   FROM pos_pay p");
                    strSql.Append("   INNER JOIN pos_master m ");
                    strSql.Append("   ON ");
                    strSql.Append("     p.sheet_no=m.sheet_no ");
                    strSql.Append("     AND p.softid=m.softid ");
                    strSql.Append("     AND m.branch_jg=@branch_jg ");
                    strSql.Append("   where ");
                    strSql.Append("     p.softid=@softid ");
                    strSql.Append("     AND p.oper_date>=@startdate ");
                    strSql.Append("     AND p.oper_date<=@enddate ");
                    strSql.Append("     AND (p.oper_id is not NULL ");
                    strSql.Append("     AND p.oper_id<>'') ");
                    strSql.Append("   UNION ");
                    strSql.Append("   SELECT ");
                    strSql.Append("     p.softid,");
                    strSql.Append("     p.sheet_no,");
                    strSql.Append("     p.sheet_sort,");
                    strSql.Append("     p.oper_date,");
                    strSql.Append("     p.pay_type,");
                    strSql.Append("     p.pay_way,");
                    strSql.Append("     p.card_no,");
                    strSql.Append("     p.pay_amt,");
                    strSql.Append("     p.pay_memo,");
                    strSql.Append("     p.trade_no,");
                    strSql.Append("     m.oper_id, ");
                    strSql.Append("     m.deal_no ");
                    strSql.Append("   FROM pos_pay p ");
                    strSql.Append("   LEFT JOIN pos_master m ");
                    strSql.Append("   ON ");
                    strSql.Append("     p.softid=m.softid ");
                    strSql.Append("     AND p.sheet_no=m.sheet_no ");
                    strSql.Append("     AND m.branch_jg=@branch_jg ");
                    strSql.Append("   where ");
                    strSql.Append("     m.softid=@softid ");
                    strSql.Append("     AND (p.oper_id IS NULL ");
                    strSql.Append("     OR p.oper_id='') ");
                    strSql.Append("     AND p.oper_date>=@startdate ");
                    strSql.Append("     AND p.oper_date<=@enddate ");
                    strSql.Append("   ) pay ");
                    strSql.Append("   LEFT JOIN sys_oper oper ");
                    strSql.Append("   ON ");
                    strSql.Append("     pay.softid=oper.softid ");
                    strSql.Append("     AND pay.oper_id=oper.oper_id ");
                    strSql.Append("   LEFT JOIN ( ");
                    strSql.Append("     SELECT ");
                    strSql.Append("       DISTINCT pay_way,pay_name ");
                    strSql.Append("     FROM bi_payinfo ");
                    strSql.Append("   where ");
                    strSql.Append("     softid=@softid ");
                    strSql.Append("     or (softid=0 ");
                    strSql.Append("     AND NOT EXISTS (SELECT 1 FROM bi_payinfo t WHERE t.softid=@softid AND t.pay_way=bi_payinfo.pay_way)) ");
                    strSql.Append("   ) payinfo ");
                    strSql.Append("   ON ");
                    strSql.Append("  pay.pay_way=payinfo.pay_way ");
                }
                #endregion
                // The deal filter is added only when deal_no holds text other than spaces. The
                // value is then compared without trimming, so leading or trailing spaces must
                // match the stored deal_no.
                if (!string.IsNullOrEmpty(condition.deal_no) && condition.deal_no.Trim() != "")
                {
                    // The filter is appended after all the joins, so it applies to the outer
                    // result and uses the deal_no taken from the sale master in either union half.
                    strSql.Append(" where pay.deal_no=@deal_no ");
                }
                // Rows are sorted by the id on the joined sys_oper row. Payments without a
                // matching operator have a null there, and MySQL places nulls first in ascending
                // order. Rows of the same operator have no further order.
                strSql.Append(" order by oper.oper_id ");
                // The same five parameters are sent for every state, and @deal_no is bound even
                // when the statement does not reference it.
                MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),                  
					new MySqlParameter("@startdate", MySqlDbType.DateTime),                  
					new MySqlParameter("@enddate", MySqlDbType.DateTime),
                    new MySqlParameter("@deal_no", MySqlDbType.VarChar,20)
            };
                // @softid is used in both union halves and in the bi_payinfo subquery, so one
                // value ties the payments, sales and payment names to the same tenant.
                parameters[0].Value = condition.softid;
                parameters[1].Value = condition.branch_jg;
                parameters[2].Value = condition.startdate;
                parameters[3].Value = condition.enddate;
                parameters[4].Value = condition.deal_no;

                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);
                list = ToCash(dt);
            }
            catch (Exception ex)
            {
                // Unlike the log-and-return pattern of the payment-line class, failures here reach
                // the caller, which must handle database errors itself.
                throw ex;
            }
            return list;
        }

    }
}
