/*
 * Builds and runs the salesperson commission summary report against SQL Server. It joins personnel
 * records with monthly commission totals, groups them by salesperson, and returns one 20-row page
 * ordered by oper_id. For the first page only, a second query sums every grouped row to give
 * report-wide totals and a row count. The page list and the totals are packed into one object,
 * serialized as JSON, and stored in Result.oResult.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Concrete implementation of IAndroidCaiWuReport; SelYYYRoyaltySumReport is its only member.
    /// </summary>
    public class BizAndroidCaiWuReport : IAndroidCaiWuReport
    {
        /// <summary>
        /// 业务员提成报表-汇总报表
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelYYYRoyaltySumReport(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            // The request fails at once unless param is non-null and softid is exactly -7; no SQL
            // runs in that case.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Missing bounds default to the current month as yyyyMM and the current day as
            // yyyyMMdd. The filter compares six-character month prefixes as strings, so an
            // eight-character endDate that starts with the current month still includes that
            // month.
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyyMM");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyyMMdd");
            }
            #region 第一块
            StringBuilder sqlText1 = new StringBuilder();
            // The grouped query is wrapped in an outer select so that the rowNum computed inside
            // can be filtered for paging.
            sqlText1.Append(" select * from ( ");
            StringBuilder strTemp = new StringBuilder();
            // strTemp holds the row number and all the summed columns; it is reused unchanged by
            // the totals query below, so a column added here reaches both queries.
            strTemp.Append(" select  ROW_NUMBER() Over(order by b.oper_id) as rowNum,sum(a.cg_qty) as cg_qty,");
            strTemp.Append("sum(a.cg_amt) as cg_amt,sum(a.cg2_qty) as cg2_qty,sum(a.cg2_amt) as cg2_amt,sum(a.cg_tc_amt) as cg_tc_amt,");
            strTemp.Append(" sum(a.pf_qty) as pf_qty,sum(a.pf_amt) as pf_amt,sum(a.pf_gross_amt) as pf_gross_amt,sum(a.pf2_qty) as pf2_qty,");
            strTemp.Append(" sum(a.pf2_amt) as pf2_amt,sum(a.pf2_gross_amt) as pf2_gross_amt,sum(a.pf_tc_amt) as pf_tc_amt,");
            strTemp.Append(" sum(a.pos_qty) as pos_qty,sum(a.pos_amt) as pos_amt,sum(a.pos_gross_amt) as pos_gross_amt,");
            strTemp.Append(" sum(a.pos2_qty) as pos2_qty,sum(a.pos2_amt) as pos2_amt,sum(a.pos2_gross_amt) as pos2_gross_amt, ");
            // The sale_ columns are totals of the pf_ and pos_ columns, summed row by row within
            // each group.
            strTemp.Append(" sum(a.pos_tc_amt) as pos_tc_amt,sum(a.pf_qty+a.pos_qty) as sale_qty, sum(a.pf_amt+a.pos_amt) as sale_amt, ");
            strTemp.Append(" sum(a.pf_gross_amt+a.pos_gross_amt) as sale_gross_amt, sum(a.pay_n_amt) as pay_n_amt,sum(a.pay_r_amt) as pay_r_amt, ");
            strTemp.Append(" sum(a.pay_tp_amt) as pay_tp_amt, sum(a.pay_xy_amt) as pay_xy_amt,sum(a.fact_tc_amt) as fact_tc_amt  ");

            sqlText1.Append(UtilityHandler.ToStringEx(strTemp));
            // The person columns appear only in the page query; the totals query uses strTemp
            // without them.
            sqlText1.Append(",b.oper_id, b.oper_name, b.class_no,b.sex,b.birthday,b.tel,b.address_no,b.dept_no, ");
            sqlText1.Append("b.id_no,b.E_mail,b.in_date,b.tel_home,b.study,b.post_no,b.memo,b.is_yyy ");
            sqlText1.Append("From bi_t_people_info b,tc_t_monthsum_man a ");
            StringBuilder strTemp2 = new StringBuilder();
            // strTemp2 holds the join, the filters and the GROUP BY, and is shared by both queries
            // so that the page rows and the totals cover the same records; rows with oper_month
            // equal to 'tmp' are excluded.
            strTemp2.Append(" where b.oper_id = a.oper_id and a.oper_month <> 'tmp'  ");
            // Single quotes in the bounds are doubled before they are placed inside the quoted SQL
            // literals.
            strTemp2.AppendFormat("And (substring(a.oper_month,1,6) >= '{0}') ", param.beginDate.Replace("'", "''"));
            strTemp2.AppendFormat("And (substring(a.oper_month,1,6) <= '{0}') ", param.endDate.Replace("'", "''"));
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                // oper_id goes in as one quoted literal with its quotes doubled, so the IN list
                // has exactly one value.
                strTemp2.AppendFormat(" And (a.oper_id in ('{0}')) ", param.oper_id.Replace("'", "''"));
            }
            // The GROUP BY lists more person columns than the select does; each distinct
            // combination forms its own group and its own rowNum.
            strTemp2.Append(" GROUP BY b.oper_id, b.oper_name,b.oper_status,b.class_no,b.sex,b.birthday,b.tel,b.province,b.address_no,b.dept_no,b.id_no,");
            strTemp2.Append("b.E_mail,b.in_date,b.duty,b.tel_home,b.study,b.post_no,b.memo,b.memo1,b.memo2,b.memo3,b.num1,b.num2,b.num3,b.is_yyy ");
            #endregion

            sqlText1.Append(UtilityHandler.ToStringEx(strTemp2));
            // Pages are 20 rows long: pageIndex 3 selects rowNum 41 to 60, and pageIndex 1 selects
            // 1 to 20. A pageIndex of 0 or below gives a range that matches no rowNum.
            sqlText1.AppendFormat("  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidCaiWuReport), "业务员提成报表-汇总报表：" + UtilityHandler.ToStringEx(sqlText1));
            // The full SQL text is written to the debug log just before it runs.
            DataTable dt = DbHelperSQL.QueryTable(sqlText1.ToString());
            // With no rows on the requested page, oResult and errMsg stay unset, and the totals
            // query is skipped as well.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Each DataTable row is mapped to a CaiWuSumReportResult, which becomes the page
                // list.
                List<CaiWuSumReportResult> ListCaiWu = JsonHelp.DataTableChangeList<CaiWuSumReportResult>(dt);
                QianTaiSumResult<CaiWuSumReportResult> QianTaiSumResult = new QianTaiSumResult<CaiWuSumReportResult>();
                QianTaiSumResult.qianTaiSelList = ListCaiWu;
                // Totals are computed only for the first page, so later pages return qianTaiSel
                // unset.
                if (param.pageIndex == 1)
                {
                    #region 第二第范围
                    StringBuilder sqlText2 = new StringBuilder();
                    // page_count counts the grouped rows, one per group, across all pages; ISNULL
                    // turns the sum of an empty set into 0.
                    sqlText2.Append(" select count(rowNum) as page_count,ISNULL(sum(cg_qty),0) as cg_qty,ISNULL(sum(cg_amt),0) as cg_amt,ISNULL(sum(cg2_qty),0) as cg2_qty,");
                    sqlText2.Append("ISNULL(sum(cg2_amt),0) as cg2_amt,ISNULL(sum(cg_tc_amt),0) as cg_tc_amt,ISNULL(sum(pf_qty),0) as pf_qty,ISNULL(sum(pf_amt),0) as pf_amt,");
                    sqlText2.Append("ISNULL(sum(pf_gross_amt),0) as pf_gross_amt,ISNULL(sum(pf2_qty),0) as pf2_qty,ISNULL(sum(pf2_amt),0) as pf2_amt, ");
                    sqlText2.Append("ISNULL(sum(pf2_gross_amt),0) as pf2_gross_amt,ISNULL(sum(pf_tc_amt),0) as pf_tc_amt,ISNULL(sum(pos_qty),0) as pos_qty,");
                    sqlText2.Append(" ISNULL(sum(pos_amt),0) as pos_amt,ISNULL(sum(pos_gross_amt),0) as pos_gross_amt,ISNULL(sum(pos2_qty),0) as pos2_qty,");
                    sqlText2.Append(" ISNULL(sum(pos2_amt),0) as pos2_amt,ISNULL(sum(pos2_gross_amt),0) as pos2_gross_amt,ISNULL(sum(pos_tc_amt),0) as pos_tc_amt,");
                    sqlText2.Append(" ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(sale_gross_amt),0) as sale_gross_amt,");
                    sqlText2.Append(" ISNULL(sum(pay_n_amt),0) as pay_n_amt,ISNULL(sum(pay_r_amt),0) as pay_r_amt,ISNULL(sum(pay_tp_amt),0) as pay_tp_amt,");
                    sqlText2.Append(" ISNULL(sum(pay_xy_amt),0) as pay_xy_amt,ISNULL(sum(fact_tc_amt),0) as fact_tc_amt from ( ");

                    // The same select list and filters, without the page window, so the outer sums
                    // cover every group.
                    sqlText2.Append(UtilityHandler.ToStringEx(strTemp));
                    sqlText2.Append(" From bi_t_people_info b,tc_t_monthsum_man a ");
                    sqlText2.Append(UtilityHandler.ToStringEx(strTemp2));
                    sqlText2.AppendFormat("  )aa");
                    // This second query runs without the debug log line used for the page query.
                    DataTable dt1 = DbHelperSQL.QueryTable(sqlText2.ToString());
                    if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                    {
                        List<CaiWuSumReportResult> ListCaiWu2 = JsonHelp.DataTableChangeList<CaiWuSumReportResult>(dt1);
                        // An aggregate query without GROUP BY returns one row, so the first mapped
                        // row holds the totals.
                        QianTaiSumResult.qianTaiSel = ListCaiWu2[0];
                    }
                    #endregion
                }
                // The page list and any totals are serialized together into oResult as a JSON
                // string.
                result.oResult = JsonHelp.ToString(QianTaiSumResult);
                result.errMsg = "成功";
            }
            // bResult is true for every request that passes the softid check, including an empty
            // page.
            result.bResult = true;
            return result;
        }
    }
}
