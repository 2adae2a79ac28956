/*
 * Builds the salesperson commission report for the mobile side: it pages per-person commission
 * totals from tc_t_monthsum_man joined to bi_t_people_info, 20 rows at a time. It sends them back
 * as JSON in a Result. The aggregate column list and the WHERE/GROUP BY text are built once and
 * shared by two queries. One query returns the requested page. The other is run only for page 1
 * and returns grand totals over every matching person.
 */
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Implements IAndroidCaiWuReport; the one report method keeps no state between calls.
    /// </summary>
    public class BizAndroidCaiWuReport : IAndroidCaiWuReport
    {
        #region 提成报表
        /// <summary>
        /// 业务员提成报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelYYYRoyaltySumReport(LianSuoReportParam param)
        {
            // bResult starts false so the early return below reports failure; the query path sets
            // it true.
            Result ret = new Result() { bResult = false };
            // Only a softid of exactly -4 passes; a null param or any other value returns the
            // error message.
            if (param == null || param.softid != -4)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // The default begin is the current month ("yyyyMM"), while the default end is
                // today ("yyyyMMdd").
                param.beginDate = DateTime.Now.Date.ToString("yyyyMM");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyyMMdd");
            }
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(" select * from ( ");
            // sbStr holds only the ROW_NUMBER and SUM columns, so the totals query can reuse it
            // without the person detail columns.
            StringBuilder sbStr = new StringBuilder();

            sbStr.Append(" select  ROW_NUMBER() Over(order by b.oper_id) as rowNum,sum(a.cg_qty) as cg_qty,");
            sbStr.Append("sum(a.cg_amt) as cg_amt,sum(a.cg2_qty) as cg2_qty,sum(a.cg2_amt) as cg2_amt,sum(a.cg_tc_amt) as cg_tc_amt,");
            sbStr.Append(" sum(a.pf_qty) as pf_qty,sum(a.pf_amt) as pf_amt,sum(a.pf_gross_amt) as pf_gross_amt,sum(a.pf2_qty) as pf2_qty,");
            sbStr.Append(" sum(a.pf2_amt) as pf2_amt,sum(a.pf2_gross_amt) as pf2_gross_amt,sum(a.pf_tc_amt) as pf_tc_amt,");
            sbStr.Append(" sum(a.pos_qty) as pos_qty,sum(a.pos_amt) as pos_amt,sum(a.pos_gross_amt) as pos_gross_amt,");
            sbStr.Append(" sum(a.pos2_qty) as pos2_qty,sum(a.pos2_amt) as pos2_amt,sum(a.pos2_gross_amt) as pos2_gross_amt, ");
            sbStr.Append(" sum(a.pos_tc_amt) as pos_tc_amt,sum(a.pf_qty+a.pos_qty) as sale_qty, sum(a.pf_amt+a.pos_amt) as sale_amt, ");
            sbStr.Append(" sum(a.pf_gross_amt+a.pos_gross_amt) as sale_gross_amt, sum(a.pay_n_amt) as pay_n_amt,sum(a.pay_r_amt) as pay_r_amt, ");
            sbStr.Append(" sum(a.pay_tp_amt) as pay_tp_amt, sum(a.pay_xy_amt) as pay_xy_amt,sum(a.fact_tc_amt) as fact_tc_amt  ");
            sbSql.Append(sbStr.ToStringEx());

            sbSql.Append(",b.oper_id, b.oper_name, b.class_no,b.sex,b.birthday,b.tel,b.address_no,b.dept_no, ");
            sbSql.Append("b.id_no,b.E_mail,b.in_date,b.tel_home,b.study,b.post_no,b.memo,b.is_yyy ");
            sbSql.Append("From bi_t_people_info b,tc_t_monthsum_man a ");
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where b.oper_id = a.oper_id and a.oper_month <> 'tmp'  ");
            // These are string comparisons on the first six characters of oper_month; for example,
            // '202405' is >= '202405' and <= '20240517', because a prefix sorts first. Doubling
            // each quote keeps the value inside the SQL literal.
            sbWhere.AppendFormat("And (substring(a.oper_month,1,6) >= '{0}') ", param.beginDate.Replace("'", "''"));
            sbWhere.AppendFormat("And (substring(a.oper_month,1,6) <= '{0}') ", param.endDate.Replace("'", "''"));
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                // The caller may pass several ids joined by "','"; for example, "001','002" is
                // split, each piece has its quotes doubled, and the pieces are rejoined into in
                // ('001','002').
                string operIds = string.Join("','", param.oper_id.Split(new[] { "','" }, StringSplitOptions.None).Select(s => s.Replace("'", "''")));
                sbWhere.AppendFormat(" And (b.oper_id in ('{0}')) ", operIds);
            }
            // Grouping on every person column, including some that are not selected, yields one
            // summed row per person.
            sbWhere.Append(" GROUP BY b.oper_id, b.oper_name,b.oper_status,b.class_no,b.sex,b.birthday,b.tel,b.province,b.address_no,b.dept_no,b.id_no,");
            sbWhere.Append("b.E_mail,b.in_date,b.duty,b.tel_home,b.study,b.post_no,b.memo,b.memo1,b.memo2,b.memo3,b.num1,b.num2,b.num3,b.is_yyy ");
            sbSql.Append(sbWhere.ToStringEx());

            // There are 20 rows per page, numbered in oper_id order; for example, pageIndex 3
            // keeps rowNum 41 to 60.
            sbSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidCaiWuReport), "业务员提成报表-汇总报表：" + sbSql.ToStringEx());
            DataTable dtSelSum = DbHelperSQL.QueryTable(sbSql.ToString());
            // When no rows come back, oResult and errMsg stay unset, yet bResult is still set to
            // true below.
            if (dtSelSum != null && dtSelSum.Rows != null && dtSelSum.Rows.Count > 0)
            {
                List<CaiWuSumReportResult> sumReportReList = JsonHelp.DataTableChangeList<CaiWuSumReportResult>(dtSelSum);
                QianTaiSumResult<CaiWuSumReportResult> qianTaiSumReportResult = new QianTaiSumResult<CaiWuSumReportResult>();
                qianTaiSumReportResult.qianTaiSelList = sumReportReList;
                // Grand totals are computed only with the first page, so later pages return the
                // list without qianTaiSel.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSelSum = new StringBuilder();
                    // page_count is the number of grouped person rows, not a page count. ISNULL
                    // turns the SUM over an empty set into 0.
                    sbSelSum.Append(" select count(rowNum) as page_count,ISNULL(sum(cg_qty),0) as cg_qty,ISNULL(sum(cg_amt),0) as cg_amt,ISNULL(sum(cg2_qty),0) as cg2_qty,");
                    sbSelSum.Append("ISNULL(sum(cg2_amt),0) as cg2_amt,ISNULL(sum(cg_tc_amt),0) as cg_tc_amt,ISNULL(sum(pf_qty),0) as pf_qty,ISNULL(sum(pf_amt),0) as pf_amt,");
                    sbSelSum.Append("ISNULL(sum(pf_gross_amt),0) as pf_gross_amt,ISNULL(sum(pf2_qty),0) as pf2_qty,ISNULL(sum(pf2_amt),0) as pf2_amt, ");
                    sbSelSum.Append("ISNULL(sum(pf2_gross_amt),0) as pf2_gross_amt,ISNULL(sum(pf_tc_amt),0) as pf_tc_amt,ISNULL(sum(pos_qty),0) as pos_qty,");
                    sbSelSum.Append(" ISNULL(sum(pos_amt),0) as pos_amt,ISNULL(sum(pos_gross_amt),0) as pos_gross_amt,ISNULL(sum(pos2_qty),0) as pos2_qty,");
                    sbSelSum.Append(" ISNULL(sum(pos2_amt),0) as pos2_amt,ISNULL(sum(pos2_gross_amt),0) as pos2_gross_amt,ISNULL(sum(pos_tc_amt),0) as pos_tc_amt,");
                    sbSelSum.Append(" ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(sale_gross_amt),0) as sale_gross_amt,");
                    sbSelSum.Append(" ISNULL(sum(pay_n_amt),0) as pay_n_amt,ISNULL(sum(pay_r_amt),0) as pay_r_amt,ISNULL(sum(pay_tp_amt),0) as pay_tp_amt,");
                    sbSelSum.Append(" ISNULL(sum(pay_xy_amt),0) as pay_xy_amt,ISNULL(sum(fact_tc_amt),0) as fact_tc_amt from ( ");
                    // The inner query is the same as the page query minus the person columns and
                    // the rowNum filter, so the totals cover every page.
                    sbSelSum.Append(sbStr.ToStringEx());
                    sbSelSum.Append(" From bi_t_people_info b,tc_t_monthsum_man a ");
                    sbSelSum.Append(sbWhere.ToStringEx());
                    sbSelSum.AppendFormat("  )aa");

                    DataTable dtSelSumAll = DbHelperSQL.QueryTable(sbSelSum.ToString());
                    if (dtSelSumAll != null && dtSelSumAll.Rows != null && dtSelSumAll.Rows.Count > 0)
                    {
                        List<CaiWuSumReportResult> sumReportAllReList = JsonHelp.DataTableChangeList<CaiWuSumReportResult>(dtSelSumAll);
                        // The totals query always yields a single row, and its values become the
                        // summary object.
                        qianTaiSumReportResult.qianTaiSel = sumReportAllReList[0];


                    }
                   
                }
                ret.oResult = JsonHelp.ToString(qianTaiSumReportResult);
                ret.errMsg = "成功";
                
            }
            // Success is reported even when the page was empty; the caller must tell "no data"
            // apart by the missing oResult.
            ret.bResult = true;
            return ret;
        }
        #endregion
    }
}
