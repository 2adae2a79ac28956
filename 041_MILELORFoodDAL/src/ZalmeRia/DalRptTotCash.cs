/*
 * Runs one report query that lists a branch's payments within a date range, each with its deal
 * number, operator name and payment name, and passes the table to ToCash to build the result list.
 * An inner derived table joins pos_pay to pos_master so that the rows can be filtered by branch
 * and date. sys_oper and a deduplicated bi_payinfo list are then left-joined to supply display
 * names. An optional deal number narrows the rows, and the output is ordered by operator id.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据访问类:销售统计表
    /// </summary>
    public class DalRptTotCash : TotCashCommon, IDalRptTotCash
    {
        /// <summary>
        /// 按日销售统计报表:营业额一下
        /// </summary>
        public List<RptTotCashResult> GetPosPay(RptTotCashParam condition)
        {
            List<RptTotCashResult> results = new List<RptTotCashResult>();
            try
            {
                #region  SQL
                StringBuilder strSql = new StringBuilder();
                //SQL
                strSql.Append(" SELECT ");
                strSql.Append("   pay.deal_no,");
                strSql.Append("   pay.sheet_no,");
                strSql.Append("   pay.oper_id,");
                strSql.Append("   oper.oper_name,");
                strSql.Append("   pay.pay_type,");
                strSql.Append("   pay.pay_way,");
                strSql.Append("   payinfo.pay_name,");
                strSql.Append("   pay.pay_amt ");
                strSql.Append(" FROM ( ");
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
                strSql.Append("   where ");
                // The filter tests columns of m, so pay rows with no matching master fail it; only
                // payments that have a master in this softid and branch remain.
                strSql.Append("     m.softid=@softid ");
                strSql.Append("     AND m.branch_jg=@branch_jg ");
                // Both date bounds are inclusive: if enddate is midnight, payments later on that
                // same day are left out.
                strSql.Append("     AND p.oper_date>=@startdate ");
                strSql.Append("     AND p.oper_date<=@enddate ");
                strSql.Append("   ) pay ");
                strSql.Append("   LEFT JOIN sys_oper oper ");
                strSql.Append("   ON ");
                strSql.Append("     pay.softid=oper.softid ");
                strSql.Append("     AND pay.oper_id=oper.oper_id ");
                strSql.Append("   LEFT JOIN ( ");
                strSql.Append("     SELECT ");
                // Payment names are shared by tenant softid and the common softid 0. One row is
                // kept per pay_way, preferring the tenant name over the common one.
                strSql.Append("       pay_way,pay_name FROM ( SELECT pay_way,pay_name,ROW_NUMBER() OVER(PARTITION BY pay_way ORDER BY CASE WHEN softid=0 THEN 1 ELSE 0 END) rn ");
                strSql.Append("     FROM bi_payinfo ");
                strSql.Append("   where ");
                strSql.Append("     softid=@softid ");
                strSql.Append("     or softid=0 ");
                strSql.Append("     ) pinfo where pinfo.rn=1 ");
                strSql.Append("   ) payinfo ");
                strSql.Append("   ON ");
                strSql.Append("  pay.pay_way=payinfo.pay_way ");

                // The deal_no filter is added only for a non-blank value, so null, empty or
                // all-space input lists every deal; the @deal_no parameter is supplied either way.
                if (!string.IsNullOrEmpty(condition.deal_no) && condition.deal_no.Trim() != "")
                {
                    strSql.Append(" where pay.deal_no=@deal_no ");
                }

                // Rows are sorted only by operator id, so this query sets no fixed order within
                // one operator's payments.
                strSql.Append(" order by oper.oper_id ");
                //参数
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@startdate", SqlDbType.DateTime),
                    new SqlParameter("@enddate", SqlDbType.DateTime),
                    new SqlParameter("@deal_no", SqlDbType.VarChar,20)};
                parameters[0].Value = condition.softid;
                parameters[1].Value = condition.branch_jg;
                parameters[2].Value = condition.startdate;
                parameters[3].Value = condition.enddate;
                parameters[4].Value = condition.deal_no;
                DataTable dt = new DbHelper(condition.softid).QueryTable( MILELOR.Utility.Utils.ToStringEx(strSql), parameters);
                #endregion
                results = ToCash(dt);
            }
            catch (Exception ex)
            {
                // Errors are passed on to the caller rather than logged here.
                throw ex;
            }
            return results;
        }
    }
}
