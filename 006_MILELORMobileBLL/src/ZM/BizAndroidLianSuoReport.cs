/*
 * Builds and runs the SQL for the mobile chain-store reports: receipt (MI) and shipment (MO)
 * detail and summaries, branch order (N) detail and summary, and direct-delivery (ZP) detail and
 * summary. Every public method follows the same path. It rejects a null param or a softid other
 * than -4, fills in missing dates and assembles a shared WHERE clause from the optional filters.
 * It then cuts one 20-row page with ROW_NUMBER, logs and runs the query, and maps the rows into a
 * QianTaiSumResult. On page 1 only, it runs a second aggregate query over the same WHERE text for
 * the grand totals. The class keeps no state between calls; the only writes go to the caller's
 * param object (default dates and cls_grade), and every user string passes through SqlText before
 * it is spliced into a literal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Data;
using System.Text.RegularExpressions;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Android--连锁报表
    /// </summary>
    public class BizAndroidLianSuoReport : IAndroidLianSuoReport
    {
        /// <summary>
        /// 转义拼入SQL字符串常量的值
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside the surrounding '...' literal,
            // e.g. ab'c becomes ab''c, which SQL Server reads back as ab'c. A null input comes
            // back as null, which AppendFormat renders as empty text. LIKE wildcards such as % and
            // _ are left untouched, so inside a LIKE pattern they still act as wildcards.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 入库明细 点击入库明细查询
        /// <summary>
        /// 入库明细 点击入库明细查询---根据传入参数查询指定条件的入库明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoDetailReport_RuKu(LianSuoReportParam param)
        {
            // The result starts out as a failure; bResult is only set to true at the very end, so
            // the early return below leaves it false with only errMsg filled.
            Result result = new Result();
            result.bResult = false;
            // The null check comes first, so softid is never read on a null param. Any softid
            // other than -4 is rejected with the same message, whatever the other fields hold.
            // Every report method in this class uses this same gate.
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // A missing begin date becomes midnight of the server's local date in yyyy-MM-dd
                // 00:00:00.000 form. The value is written back into the caller's param object, so
                // a caller that reuses the object for the next page sends the same defaulted date.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            // A missing end date defaults to 23:59:59.997 today. The bound below is inclusive
            // (<=), so the whole day is covered at the precision SQL Server keeps for datetime.
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }

            // The inner query numbers each row with ROW_NUMBER, and the outer select filters on
            // rowNum. That split is needed because a window function's alias can't be used in the
            // WHERE of the same SELECT that defines it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Rows are paged in sheet_no, then flow_id, then item_subno order, so page N holds the
            // Nth block of 20 rows in that order.
            strSql.Append(" select  ROW_NUMBER() Over(order by a.sheet_no ASC,a.flow_id ASC,b.item_subno ASC ) as rowNum,");
            strSql.Append(" a.sheet_no,a.branch_no,a.d_branch_no,a.trans_no,a.flow_id,a.item_no,a.barcode,a.sheet_sort,a.inout_qty,a.sub_amount, ");
            // Gives the per-unit price. For example, out_price 24 with unit_factor 12 gives 2. A
            // unit_factor of 0 yields 0 instead of a division-by-zero error.
            strSql.Append(" a.oper_date,a.oper_id,a.order_status,a.chest_no,a.del_flag,case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end as out_price, ");
            strSql.Append(" b.item_subno,b.item_name,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area ");
            strSql.Append(" FROM view_dist_inout_total a,view_item_info b ");

            // The WHERE text is kept in its own builder because it is appended to both the page
            // query and the totals query. It has to be complete before it is copied into strSql,
            // or the two queries would filter differently.
            StringBuilder strWhere = new StringBuilder();
            // The fixed part joins the two views on item_no by a comma join, keeps only receipt
            // rows (trans_no 'MI') and keeps only approved rows. The optional filters that follow
            // all start with AND, so they chain onto this base.
            strWhere.Append(" where (a.item_no = b.item_no) and (a.trans_no= 'MI') AND (a.approve_flag = '1')  ");
            // With del_flag "1", the OR '1'='1' makes this clause always true, so sheets that
            // contain deleted rows are kept. With any other value, including null or empty, the OR
            // '0'='1' is always false. Only the NOT IN test then remains, and it drops every row
            // of a sheet that has any row with del_flag '1' in view_dist_inout_total.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag == "1")
            {
                strWhere.Append(" AND (a.sheet_no not in(select sheet_no from view_dist_inout_total where del_flag = '1') Or '1' = '1') ");
            }
            else
            {
                strWhere.Append(" AND (a.sheet_no not in(select sheet_no from view_dist_inout_total where del_flag = '1') Or '0' = '1') ");
            }
            // The same switch pattern applies to the display flag. With "1", items whose flag is
            // '0' are included too. Otherwise only items whose item_display_flag differs from '0'
            // pass, and a NULL flag also fails that test because NULL <> '0' is not true in SQL.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // The source branch is tested on its first two characters only. With branch_type "1",
            // the prefix must equal the given code, or the column must be exactly '*'. With any
            // other branch_type, the allowed two-character codes come from the table function
            // fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    strWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }
            // The destination branch has a full-code case. A value longer than two characters,
            // e.g. "0101", must match d_branch_no exactly, or the column must be '*'. A value such
            // as "01" switches to prefix matching, either directly with d_branch_type "1" or
            // through fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  a.d_branch_no in('{0}','*')", SqlText(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(a.d_branch_no,2) in('{0}','*')", SqlText(param.d_branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and  left(a.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.d_branch_no));
                    }
                }
            }
            // Both dates go into the SQL as quoted text, and SQL Server converts them to datetime
            // for the comparison. Nothing here checks their format, so a text that SQL Server
            // can't convert makes the query fail in the database.
            strWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));
            // The search key is matched as a substring against four code columns of
            // view_item_subno. An item passes if any of its codes contains the key, e.g. "123"
            // matches a barcode ending in 123.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                // The name filter passes an item if either its name or its subname contains the
                // given text.
                strWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                // flow_no is matched as a substring of the sheet number, not as an exact sheet
                // number.
                strWhere.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlText(param.flow_no));
            }
            // With clsno_type "1", the class must match exactly. Otherwise every class in
            // bi_t_item_cls whose code starts with the value and whose item_flag is '0' is
            // allowed. For example, "01" admits 01, 0101 and 010203 when their flags are '0'.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }
            // The brand goes into IN ('...') as one literal. A value such as "A,B" is therefore
            // compared as that single string, not as two brands.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlText(param.item_brand));
            }
            // oper_id must match exactly.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strWhere.AppendFormat(" and a.oper_id = '{0}'", SqlText(param.oper_id));
            }
            strSql.Append(strWhere);
            // The page size is fixed at 20. For example, pageIndex 3 selects rows 41 to 60 and
            // pageIndex 1 selects rows 1 to 20. A pageIndex of 0 or below gives an upper bound of
            // 0 or less, so no row qualifies and the method returns success without an oResult.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete SQL text, with every filter value already spliced in, before it is
            // executed.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "配送入库明细：" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // An empty page skips the mapping and the totals. The method still reports bResult
            // true, but errMsg and oResult stay unset, so callers can't tell an empty page from a
            // page with data by bResult alone.
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoDetailReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(dt);
                QianTaiSumResult<LianSuoDetailReportResult> resultSum = new QianTaiSumResult<LianSuoDetailReportResult>();
                resultSum.qianTaiSelList = listResult;
                // Totals are computed only when the first page is requested and that page has
                // rows. On later pages qianTaiSel is left unset, so the totals from the first
                // response are the only ones the caller receives.
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // count(rowNum) counts every row that matches the filter across all pages, not
                    // a number of pages. For example, 45 matching rows give page_count 45, which
                    // spans three pages of 20. ISNULL turns a SUM over only NULL values into 0.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    strSumSql.Append("ISNULL(sum(sub_amount),0) as sub_amount  from ( ");
                    // ROW_NUMBER is computed here only so that the outer count has a rowNum column
                    // to count. Its ordering has no effect on the totals.
                    strSumSql.Append(" select  ROW_NUMBER() Over(order by a.sheet_no ASC,a.flow_id ASC,b.item_subno ASC ) as rowNum,");
                    strSumSql.Append(" a.inout_qty,a.sub_amount ");
                    strSumSql.Append(" from view_dist_inout_total a,view_item_info b ");
                    // Reusing the exact WHERE text of the page query keeps the totals in step with
                    // the listed rows. Any filter added above therefore changes both queries
                    // alike.
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoDetailReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(dtSum);
                        // The aggregate query returns a single row, so the first mapped element
                        // carries all the totals.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                // The list and the totals are stored together in oResult as the string
                // JsonHelp.ToString produces, and errMsg is set to the success text.
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // This line is reached whether or not rows were found. bResult true only means the
            // query path completed.
            result.bResult = true;
            return result;
        }
        #endregion
        #region 出库明细 点击出库明细查询
        /// <summary>
        /// 出库明细 点击出库明细查询---根据传入参数查询指定条件的出库明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoDetailReport_ChuKu(LianSuoReportParam param)
        {
            // Same flow as the receipt detail, with a result that starts as a failure until the
            // final assignment.
            Result result = new Result();
            result.bResult = false;
            // A null param or a softid other than -4 is rejected before any SQL is built.
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // A missing begin date defaults to today's midnight, written back into param.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // A missing end date defaults to 23:59:59.997 today, written back into param.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }

            // The outer select filters the numbered inner rows down to one page.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Besides sheet, flow and item code, del_flag is the last sort key, so rows of the
            // same item with different delete flags sit next to each other in a fixed order.
            strSql.Append(" select  ROW_NUMBER() Over(order by a.sheet_no,a.flow_id,b.item_subno,a.del_flag ) as rowNum,");
            strSql.Append(" a.flow_id,a.sheet_no,a.branch_no,a.d_branch_no,a.oper_date,a.oper_id,a.inout_qty as inout_qty,a.real_qty, ");
            // minus_qty is inout_qty - real_qty, computed per row. For example, 10 shipped and 8
            // actually received give 2. minus_amt multiplies that by the per-unit price, so with
            // out_price 24 and unit_factor 12 it is 2 × 2 = 4. A zero unit_factor makes both the
            // price and the amount 0.
            strSql.Append(" case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end as out_price, inout_qty - real_qty as minus_qty, ");
            strSql.Append(" (inout_qty - real_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end as minus_amt, ");
            strSql.Append(" a.sub_amount,a.barcode,a.sheet_sort,a.voucher_no,b.item_subno,b.item_name,b.item_clsno,b.item_brand, ");
            strSql.Append(" b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,a.deal_man,a.order_status,a.chest_no,a.del_flag,a.item_no  ");
            strSql.Append(" FROM view_dist_inout_total a,view_item_info b ");

            // The WHERE clause is built once and shared by the page query and the totals query
            // below.
            StringBuilder strWhere = new StringBuilder();
            // Only approved shipment rows (trans_no 'MO') are selected. Everything else matches
            // the receipt detail's base join.
            strWhere.Append(" where (a.item_no = b.item_no) and (a.trans_no= 'MO') AND (a.approve_flag = '1')  ");
            // del_flag "1" makes this clause always true and keeps sheets that have deleted rows.
            // Any other value keeps only sheets with no row flagged '1'.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag == "1")
            {
                strWhere.Append(" AND (a.sheet_no not in(select sheet_no from view_dist_inout_total where del_flag = '1') Or '1' = '1') ");
            }
            else
            {
                strWhere.Append(" AND (a.sheet_no not in(select sheet_no from view_dist_inout_total where del_flag = '1') Or '0' = '1') ");
            }
            // With "1", hidden items (flag '0') are included. Otherwise only items whose flag is
            // not '0' and not NULL pass.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // Here the source branch has the full-code case. Longer than two characters means an
            // exact match or '*'. Otherwise prefix matching applies, directly with branch_type "1"
            // or through fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            // The destination branch is always matched on its two-character prefix here, with no
            // full-code case.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    strWhere.AppendFormat(" and  left(a.d_branch_no,2) in('{0}','*')", SqlText(param.d_branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and  left(a.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.d_branch_no));
                }
            }
            // Both date strings are spliced in as literals and converted by SQL Server. The bounds
            // are inclusive at both ends.
            strWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));
            // The search key is a substring match over the item code, both barcodes and the
            // sub-code.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            // Matches the item name or subname as a substring.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            // Matches the sheet number as a substring.
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strWhere.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlText(param.flow_no));
            }
            // With clsno_type "1", the class must match exactly. Otherwise every active class
            // (item_flag '0') whose code starts with the value is allowed.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }
            // Matches one brand exactly.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlText(param.item_brand));
            }
            // Limits the rows to the one deal_man value given, matched exactly.
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strWhere.AppendFormat(" And a.deal_man in ('{0}') ", SqlText(param.deal_man));
            }
            // Limits the rows to the one operator given, matched exactly.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strWhere.AppendFormat(" and a.oper_id = '{0}'", SqlText(param.oper_id));
            }
            strSql.Append(strWhere);
            // Twenty rows per page: page 2 gives rows 21 to 40. Page 0 or below returns nothing.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "配送出库明细：" + strSql.ToString());
            // Runs the page query and maps each row into the detail result type.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoDetailReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(dt);
                QianTaiSumResult<LianSuoDetailReportResult> resultSum = new QianTaiSumResult<LianSuoDetailReportResult>();
                resultSum.qianTaiSelList = listResult;
                // Only the first page also carries the totals.
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // The totals add real_qty, minus_qty and minus_amt to the receipt totals. Each
                    // is summed over the same per-row expressions the page query uses, so they
                    // equal the column sums across all pages. page_count is again the count of
                    // matching rows.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(sub_amount),0) as sub_amount,");
                    strSumSql.Append("ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_amt),0) as minus_amt  from ( ");
                    // ROW_NUMBER is kept only so the outer query has a rowNum column to count.
                    strSumSql.Append(" select  ROW_NUMBER() Over(order by a.sheet_no,a.flow_id,b.item_subno,a.del_flag) as rowNum,");
                    strSumSql.Append(" a.inout_qty,a.sub_amount,inout_qty - real_qty as minus_qty,a.real_qty, ");
                    strSumSql.Append("(inout_qty - real_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end as minus_amt ");
                    strSumSql.Append(" from view_dist_inout_total a,view_item_info b ");
                    // The same filter text as the page query is reused here.
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoDetailReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(dtSum);
                        // The single aggregate row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Reached for empty and non-empty pages alike.
            result.bResult = true;
            return result;
        }
        #endregion
        //入库报表----------------------start
        #region 按商品汇总-查询
        /// <summary>
        /// 按商品汇总-查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoRukuSumReport_Item(LianSuoReportParam param)
        {
            // Result stays a failure until the end of the method.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults to today's midnight when no begin date is given, written back into
                // param.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults to the last datetime tick of today when no end date is given, written
                // back into param.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            // This summary reads the detail and master tables directly, not view_dist_inout_total,
            // and groups the detail rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Rows are numbered by branch and destination only. Groups that share both values tie
            // in this ordering, and SQL Server does not fix the order of ties, so the query
            // doesn't pin down which of them falls on a given page.
            strSql.Append(" select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
            // Each output row is one group. inout_qty, out_money (from sub_amount) and tax_amt are
            // summed over the group's detail rows. tax itself is a GROUP BY column, so lines of
            // one item at different tax rates come out as separate rows.
            strSql.Append(" sum(a.inout_qty) as inout_qty,sum(sub_amount) as out_money,a.tax,sum(a.tax_amt) as tax_amt,b.item_subno,b.item_name,");
            strSql.Append(" b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_barcode,");
            strSql.Append(" b.item_no,c.branch_no,c.d_branch_no,a.chest_no  ");
            strSql.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");

            // The GROUP BY is appended to this same builder below, so both the page query and the
            // totals query group identically.
            StringBuilder strWhere = new StringBuilder();
            // The base filter keeps approved receipt sheets (trans_no 'MI') whose master row is
            // not flagged deleted. Unlike the detail reports, this report has no del_flag option,
            // so deleted sheets are always left out.
            strWhere.Append(" where a.item_no= b.item_no and a.sheet_no=c.sheet_no AND c.trans_no='MI' And c.approve_flag='1' And c.del_flag<>'1' ");
            // The display-flag switch works as in the detail reports: "1" includes items flagged
            // '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // The source branch is always matched on its first two characters.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    strWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }
            // The destination has a full-code case for values longer than two characters.
            // Otherwise prefix matching applies.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  c.d_branch_no in('{0}','*')", SqlText(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SqlText(param.d_branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.d_branch_no));
                    }
                }
            }
            // The date range is applied to the master's oper_date, so every line of a sheet falls
            // in or out together.
            strWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlText(param.endDate));
            // A substring search over the item codes.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            // A substring match on the item name or subname.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            // Exact class when clsno_type is "1". Otherwise all active subclasses by code prefix.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }

            // The GROUP BY also lists item_subname and item_sup_no, which are not selected. Two
            // groups can therefore differ only in those columns and show identical visible fields.
            // This text must end strWhere, because the shared builder is appended as the tail of
            // both queries.
            strWhere.AppendFormat(" Group By b.item_subno,b.item_no,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            strWhere.AppendFormat(" b.item_product_area, b.item_sup_no,b.item_barcode,c.branch_no,c.d_branch_no,a.chest_no,a.tax ");
            strSql.Append(strWhere);
            // A 20-row page is cut over the grouped rows, so pageIndex 2 gives groups 21 to 40.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the full grouped SQL before running it.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁入库报表-按商品总报表：" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // With no groups on this page, the result stays successful but empty.
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dt);
                QianTaiSumResult<LianSuoSumReportResult> resultSum = new QianTaiSumResult<LianSuoSumReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // In this query count(rowNum) counts groups, not detail lines. For example, 3
                    // items each received at 2 branch pairs give page_count 6. Each SUM adds up
                    // the per-group sums.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    strSumSql.Append("ISNULL(sum(out_money),0) as out_money,ISNULL(sum(tax_amt),0) as tax_amt from ( ");
                    // The inner query repeats the grouping through the shared WHERE text, yielding
                    // one row per group to count and sum.
                    strSumSql.Append("select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
                    strSumSql.Append("sum(a.inout_qty) as inout_qty,sum(sub_amount) as out_money,sum(a.tax_amt) as tax_amt ");
                    strSumSql.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dtSum);
                        // The single total row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success is reported even when no group matched.
            result.bResult = true;
            return result;
        }
        #endregion
        #region 按类别汇总-查询
        /// <summary>
        /// 按类别汇总-查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoRukuSumReport_Cls(LianSuoReportParam param)
        {
            // Result begins as a failure.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults the start of the range to today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults the end of the range to 23:59:59.997 today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // The row order and the item_clsno output use the category code of the cls_grade level
            // that the class join picks.
            strSql.Append(" select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no,d.item_clsno) as rowNum, ");
            // Quantity and amount are summed per branch, destination and category row of d. No
            // item-level columns appear.
            strSql.Append(" sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,c.branch_no,c.d_branch_no,  ");
            strSql.Append(" d.item_clsno as item_clsno, d.item_clsname  ");
            // view_item_clsno_info d has no join condition in the FROM. It is tied to each item
            // only by the prefix test that is added to the WHERE below.
            strSql.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");

            StringBuilder strWhere = new StringBuilder();
            // Approved, non-deleted receipt sheets only. There is no display-flag filter in this
            // report, so hidden items are counted too.
            strWhere.Append(" where a.item_no = b.item_no and a.sheet_no = c.sheet_no AND c.trans_no = 'MI' And c.approve_flag = '1' And c.del_flag <> '1' ");
            // The source branch uses prefix matching only.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    strWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }
            // The destination uses an exact match above two characters and a prefix match
            // otherwise.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and c.d_branch_no in('{0}','*')", SqlText(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        strWhere.AppendFormat(" and left(c.d_branch_no,2) in('{0}','*')", SqlText(param.d_branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.d_branch_no));
                    }
                }
            }
            // The dates are applied to the master's oper_date.
            strWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlText(param.endDate));
            // A cls_grade of 0 is treated as level 1, and the changed value is written back into
            // the caller's param. Each level adds two characters to the category code.
            param.cls_grade = param.cls_grade == 0 ? 1 : param.cls_grade;
            // Takes the first cls_grade × 2 characters of the item's class and matches them to a
            // category code. For example, grade 2 gives length 4, so item class 010203 maps to
            // category 0102. An item whose class is shorter than that length is dropped, unless
            // its class is '00', which still maps to a category '00'.
            strWhere.AppendFormat(" and left(b.item_clsno,convert(int,'{0}')) = d.item_clsno and (len(b.item_clsno) >= convert(int,'{0}') or b.item_clsno='00')", param.cls_grade * 2);
            // This class filter tests the category column d.item_clsno, not the item's own class.
            // With a prefix such as "01" at grade 2, categories 0101 and 0102 both pass.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (d.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And d.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }

            // The grouping is by branch, destination and category only, and it must be the last
            // part of the shared WHERE text.
            strWhere.AppendFormat(" Group By c.branch_no,c.d_branch_no,d.item_clsno,d.item_clsname ");
            strSql.Append(strWhere);
            // A 20-row page is cut over the category groups.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the grouped SQL.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁入库报表-按类别汇总报表：" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // An empty result skips the totals.
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dt);
                QianTaiSumResult<LianSuoSumReportResult> resultSum = new QianTaiSumResult<LianSuoSumReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // count(rowNum) gives the number of branch/destination/category groups. The
                    // sums add up the group totals.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    strSumSql.Append("ISNULL(sum(out_money),0) as out_money from ( ");
                    // The inner query mirrors the page query's grouping through the shared WHERE
                    // text.
                    strSumSql.Append("select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no,d.item_clsno) as rowNum, ");
                    strSumSql.Append("sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money ");
                    strSumSql.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dtSum);
                        // The single total row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success is reported regardless of row count.
            result.bResult = true;
            return result;
        }
        #endregion
        //入库报表----------------------end

        //出库报表-----------------------start
        #region 按商品汇总-查询
        /// <summary>
        /// 按商品汇总-查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoChuKuSumReport_Item(LianSuoReportParam param)
        {
            // Result begins as a failure.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults the begin date to today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults the end date to the last tick of today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Only branch and destination order the rows, so groups that tie on both have no order
            // fixed by the query.
            strSql.Append(" select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
            // Here minus_qty is summed as real_qty - inout_qty per line. For example, 10 shipped
            // and 8 real gives -2, the opposite sign of the shipment detail's inout_qty -
            // real_qty.
            strSql.Append(" sum(a.inout_qty) as inout_qty,sum(sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty - a.inout_qty) as minus_qty, ");
            // minus_amt sums each line's quantity difference times its per-unit price. For
            // example, -2 × (24 / 12) = -4. A zero unit_factor contributes 0.
            strSql.Append(" sum((a.real_qty - a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt,");
            strSql.Append(" a.tax,sum(a.tax_amt) as tax_amt,b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,");
            strSql.Append(" b.item_unit_no,b.item_size,b.item_product_area,b.item_barcode,b.item_no,c.branch_no,c.d_branch_no,a.chest_no  ");
            strSql.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");

            // The WHERE clause and the GROUP BY are shared by the page query and the totals query.
            StringBuilder strWhere = new StringBuilder();
            // Approved shipment sheets (trans_no 'MO') that are not flagged deleted at master
            // level.
            strWhere.Append(" where a.item_no= b.item_no and a.sheet_no=c.sheet_no AND c.trans_no='MO' And c.approve_flag='1' And c.del_flag<>'1' ");
            // "1" includes items whose display flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // The source branch has an exact-code case for values longer than two characters.
            // Otherwise prefix matching applies.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  c.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            // The destination is matched on its prefix only.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    strWhere.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SqlText(param.d_branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.d_branch_no));
                }
            }
            // The dates are applied to the master's oper_date, inclusive at both ends.
            strWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlText(param.endDate));
            // A substring search over the item codes.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            // A substring match on the item name or subname.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            // Exact class or active subclass prefix, depending on clsno_type.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }
            // The grouping includes chest_no and tax, so one item can produce several rows per
            // branch pair. The grouping must close the shared WHERE text.
            strWhere.AppendFormat(" Group By b.item_subno,b.item_no,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            strWhere.AppendFormat(" b.item_product_area, b.item_sup_no,b.item_barcode,c.branch_no,c.d_branch_no,a.chest_no,a.tax ");
            strSql.Append(strWhere);
            // A 20-row page over the groups.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the SQL.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁出库报表-按商品总报表：" + strSql.ToString());
            
            // Runs the grouped page query.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dt);
                QianTaiSumResult<LianSuoSumReportResult> resultSum = new QianTaiSumResult<LianSuoSumReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // The totals repeat every summed column, including tax_amt. page_count is the
                    // number of groups matched, not a page count.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(out_money),0) as out_money,");
                    strSumSql.Append("ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(minus_amt),0) as minus_amt,ISNULL(sum(tax_amt),0) as tax_amt from ( ");
                    strSumSql.Append("select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
                    // The per-group sums here use the same real - inout sign as the page query, so
                    // the signs of the totals agree with the listed rows.
                    strSumSql.Append("sum(a.inout_qty) as inout_qty,sum(sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty - a.inout_qty) as minus_qty, ");
                    strSumSql.Append(" sum((a.real_qty-a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt,sum(a.tax_amt) as tax_amt  ");
                    strSumSql.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dtSum);
                        // The single aggregate row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success holds even with zero groups.
            result.bResult = true;
            return result;
        }
        #endregion
        #region 按类别汇总-查询
        /// <summary>
        /// 按类别汇总-查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoChuKuSumReport_Cls(LianSuoReportParam param)
        {
            // Result begins as a failure.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults the begin date to today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults the end date to the end of today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Rows are numbered by branch, destination and category code.
            strSql.Append(" select ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no,d.item_clsno) as rowNum, ");
            // Sums quantity, amount, real quantity and real - inout per category group. For
            // example, with 10 sent and 9 real, minus_qty contributes -1.
            strSql.Append(" sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty-a.inout_qty) as minus_qty, ");
            strSql.Append(" sum((a.real_qty-a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end) as minus_amt, c.branch_no,");
            strSql.Append(" c.d_branch_no,d.item_clsno as item_clsno,d.item_clsname ");
            // The category view d is tied to the items only through the prefix condition added
            // below.
            strSql.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");

            StringBuilder strWhere = new StringBuilder();
            // Approved, non-deleted shipment sheets. This report has no display-flag filter.
            strWhere.Append(" where a.item_no=b.item_no and a.sheet_no=c.sheet_no AND c.trans_no='MO' And c.approve_flag='1' And c.del_flag<>'1' ");
            // The source branch uses an exact match above two characters and a prefix match
            // otherwise.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  c.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            // The destination uses prefix matching only.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    strWhere.AppendFormat(" and left(c.d_branch_no,2) in('{0}','*')", SqlText(param.d_branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and left(c.d_branch_no,2) in(select branch_no from fn_branch_area ('{0}'))", SqlText(param.d_branch_no));
                }
            }
            // The master's oper_date bounds the range.
            strWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlText(param.endDate));
            // A cls_grade of 0 becomes 1 and is stored back in param.
            param.cls_grade = param.cls_grade == 0 ? 1 : param.cls_grade;
            // The category length is cls_grade × 2. For example, grade 3 takes six characters, so
            // item class 01020304 maps to category 010203, and an item class of length 4 is
            // excluded unless it is '00'.
            strWhere.AppendFormat(" and left(b.item_clsno,convert(int,'{0}')) = d.item_clsno and (len(b.item_clsno) >= convert(int,'{0}') or b.item_clsno='00')", param.cls_grade * 2);
            // The class filter applies to the derived category d.item_clsno.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (d.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And d.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }

            // Groups by branch, destination and category. This GROUP BY ends the shared WHERE
            // text.
            strWhere.AppendFormat(" Group By c.branch_no,c.d_branch_no,d.item_clsno,d.item_clsname ");
            strSql.Append(strWhere);
            // A 20-row page over the category groups.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the SQL.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-按类别汇总报表：" + strSql.ToString());

            // Runs the grouped query.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dt);
                QianTaiSumResult<LianSuoSumReportResult> resultSum = new QianTaiSumResult<LianSuoSumReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // The totals over all groups, with page_count holding the group count.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(out_money),0) as out_money,");
                    strSumSql.Append(" ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                    // The inner query repeats the page query's per-group sums for the outer SUMs.
                    strSumSql.Append("select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no,d.item_clsno) as rowNum, ");
                    strSumSql.Append("sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty-a.inout_qty) as minus_qty, ");
                    strSumSql.Append(" sum((a.real_qty-a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt ");
                    strSumSql.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dtSum);
                        // The totals row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success holds even with zero groups.
            result.bResult = true;
            return result;
        }
        #endregion
        #region 按厂家汇总-查询
        /// <summary>
        /// 按厂家汇总-查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoChuKuSumReport_Sup(LianSuoReportParam param)
        {
            // Result begins as a failure.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults the begin date to today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults the end date to the end of today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Rows are ordered by source branch, destination, supplier code and item code.
            strSql.Append(" select  ROW_NUMBER() Over(order by a.branch_no,d.d_branch_no,c.supcust_no,b.item_subno) as rowNum, ");
            // Quantity and amount come from the qty and amt columns of jxc_v_flowdata_addly_yx.
            // They are renamed inout_qty and out_money so they line up with the other summary
            // reports.
            strSql.Append(" sum(a.qty) as inout_qty,sum(a.amt) as out_money,a.branch_no,d.d_branch_no,b.item_subno,b.item_name, ");
            strSql.Append(" b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_sup_no, ");
            strSql.Append(" b.item_counter_code,b.item_barcode,b.item_no,c.supcust_no as sup_no,c.sup_name,c.sup_man,c.sup_addr,c.region_no, ");
            strSql.Append(" c.zip,c.sup_tel,c.sup_fax,c.sup_email ");
            // Four sources are used: the flow view a, items b, suppliers c and the distribution
            // master d. d supplies only the destination branch and the delete flag.
            strSql.Append(" From jxc_v_flowdata_addly_yx a,view_item_info b ,view_sup_info c,ic_t_dist_inout_master d  ");

            StringBuilder strWhere = new StringBuilder();
            // Keeps flow rows with inoutflag '-' and trans_no 'MO', and joins them to the supplier
            // on sup_no. A flow row whose sup_no has no supplier in view_sup_info drops out of
            // this report.
            strWhere.Append(" where a.item_no=b.item_no and a.inoutflag='-' and a.sup_no=c.supcust_no and a.trans_no = 'MO' ");
            // Matching the flow row to its sheet's master drops sheets flagged deleted. This
            // source has no approve_flag test.
            strWhere.Append(" and a.sheet_no = d.sheet_no and (d.del_flag <> '1') ");
            // "1" includes items with display flag '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // Filters on the flow row's own branch_no: an exact match above two characters, a
            // prefix match otherwise.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            // The destination comes from the master's d_branch_no and is matched on its prefix
            // only.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    strWhere.AppendFormat(" and left(d.d_branch_no,2) in('{0}','*')", SqlText(param.d_branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and left(d.d_branch_no,2) in(select branch_no from fn_branch_area ('{0}'))", SqlText(param.d_branch_no));
                }
            }
            // The dates apply to the flow view's oper_date, not the master's.
            strWhere.AppendFormat("And (a.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And (a.oper_date <= '{0}') ", SqlText(param.endDate));
            // A substring search over the item codes.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            // A substring match on the name or subname.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            // Exact class or active subclass prefix.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }
            // The product area is matched as a substring.
            if (!string.IsNullOrWhiteSpace(param.item_product_area))
            {
                strWhere.AppendFormat(" And (b.item_product_area like '%{0}%') ", SqlText(param.item_product_area));
            }
            // The supplier code must match exactly.
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strWhere.AppendFormat(" And ( c.supcust_no in('{0}')) ", SqlText(param.sup_no));
            }
            // The brand must match exactly.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(" And (b.item_brand in('{0}')) ", SqlText(param.item_brand));
            }
            // sale_no is tested on the supplier view c, so it keeps only the suppliers whose
            // sale_no equals the value.
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strWhere.AppendFormat(" And (c.sale_no in('{0}')) ", SqlText(param.sale_no));
            }
            // Groups per branch, destination, item and supplier. Every selected supplier contact
            // column must also be listed here, because SQL Server rejects non-aggregated columns
            // missing from the GROUP BY.
            strWhere.Append(" Group By a.branch_no,d.d_branch_no,b.item_no,b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand, ");
            strWhere.Append("b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_sup_no,b.item_counter_code,b.item_barcode, ");
            strWhere.Append("c.supcust_no,c.sup_name,c.sup_man,c.sup_addr,c.region_no,c.zip,c.sup_tel,c.sup_fax,c.sup_email  ");

            strSql.Append(strWhere);
            // A 20-row page over the supplier/item groups.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the SQL.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-按货商汇总报表：" + strSql.ToString());

            // Runs the grouped query.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dt);
                QianTaiSumResult<LianSuoSumReportResult> resultSum = new QianTaiSumResult<LianSuoSumReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // Totals the quantity and amount across all groups, with page_count as the
                    // group count.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    strSumSql.Append(" ISNULL(sum(out_money),0) as out_money from ( ");
                    // The inner query reuses the page query's grouping through the shared WHERE
                    // text.
                    strSumSql.Append("select  ROW_NUMBER() Over(order by a.branch_no,d.d_branch_no,c.supcust_no,b.item_subno) as rowNum, ");
                    strSumSql.Append("sum(a.qty) as inout_qty,sum(a.amt) as out_money ");
                    // The FROM list must name the same four sources with the same aliases, because
                    // the shared WHERE text refers to a, b, c and d.
                    strSumSql.Append(" From jxc_v_flowdata_addly_yx a, view_item_info b , view_sup_info c, ic_t_dist_inout_master d  ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dtSum);
                        // The totals row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success holds even when nothing matched.
            result.bResult = true;
            return result;
        }
        #endregion
        #region 按机构汇总-查询
        /// <summary>
        /// 按机构汇总-查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoChuKuSumReport_Jg(LianSuoReportParam param)
        {
            // Result begins as a failure.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults the begin date to today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults the end date to the end of today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Numbered only by destination, so item rows within one destination tie, and their
            // order is not fixed by the query.
            strSql.Append(" select  ROW_NUMBER() Over(order by c.d_branch_no) as rowNum, ");
            // Only the shipped quantity is summed. Each row is one item per destination branch.
            strSql.Append(" sum(a.inout_qty) as inout_qty,b.item_subno,b.item_name,c.d_branch_no ");
            strSql.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c ");

            StringBuilder strWhere = new StringBuilder();
            // Approved, non-deleted shipment sheets.
            strWhere.Append(" where a.item_no = b.item_no and a.sheet_no = c.sheet_no  AND c.trans_no = 'MO' And c.approve_flag = '1' And c.del_flag <> '1' ");
            // "1" includes items whose display flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // Unlike the other reports, the destination here must equal the given code in full,
            // with no prefix or '*' case. This report has no source-branch filter.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                strWhere.AppendFormat(" and c.d_branch_no ='{0}' ", SqlText(param.d_branch_no));
            }
            // The master's oper_date bounds the range.
            strWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlText(param.endDate));
            // The grouping includes item_subname, which is not selected. It ends the shared WHERE
            // text.
            strWhere.AppendFormat(" Group By b.item_subno,b.item_name,b.item_subname,c.d_branch_no ");
            strSql.Append(strWhere);
            // A 20-row page over the item/destination groups.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the SQL.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-按机构汇总报表：" + strSql.ToString());

            // Runs the grouped page query.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dt);
                QianTaiSumResult<LianSuoSumReportResult> resultSum = new QianTaiSumResult<LianSuoSumReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // Only the quantity total and the group count are computed.
                    strSumSql.Append(" select count(rowNum) as page_count, ISNULL(sum(inout_qty),0) as inout_qty from ( ");
                    // The inner query gives one summed row per group for the outer count and sum.
                    strSumSql.Append("select  ROW_NUMBER() Over(order by c.d_branch_no) as rowNum, sum(a.inout_qty) as inout_qty ");
                    strSumSql.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dtSum);
                        // The totals row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success holds even with no groups.
            result.bResult = true;
            return result;
        }
        #endregion
        #region 按业务员汇总-查询
        /// <summary>
        /// 按业务员汇总-查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoChuKuSumReport_Ywy(LianSuoReportParam param)
        {
            // Result begins as a failure.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults the begin date to today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults the end date to the end of today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Groups that share branch and destination tie in this ordering.
            strSql.Append(" select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
            // Sums quantity, amount and real quantity, and real - inout per line. For example, 5
            // shipped and 5 real gives 0.
            strSql.Append(" sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty - a.inout_qty) as minus_qty,");
            strSql.Append(" sum((a.real_qty - a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt, ");
            strSql.Append(" b.item_subno,b.item_name,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,");
            // oper_name comes from the outer-joined people table. It is NULL when no matching
            // person row exists, and such rows are still listed.
            strSql.Append(" b.item_barcode,b.item_no,c.branch_no,c.d_branch_no,a.chest_no,c.deal_man,d.oper_name  ");
            strSql.Append(" From ic_t_dist_inout_detail a, view_item_info b,ic_t_dist_inout_master c ");
            // In SQL Server this LEFT OUTER JOIN binds to the master c, which sits right before
            // it. It keeps only people whose status is '1' or NULL and whose is_yyy is empty, NULL
            // or one of the listed codes. Any other person leaves oper_name NULL for that sheet,
            // without removing the sheet.
            strSql.Append(" left outer join bi_t_people_info d on d.oper_id=c.deal_man and isnull(d.oper_status,'1')='1' and Isnull(d.is_yyy,'') in('','0','1','6','7') ");

            StringBuilder strWhere = new StringBuilder();
            // Approved, non-deleted shipment sheets.
            strWhere.Append(" where a.item_no = b.item_no and a.sheet_no = c.sheet_no AND c.trans_no = 'MO'  And c.approve_flag = '1'  And c.del_flag <> '1' ");
            // "1" includes items whose display flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // The source branch uses an exact match above two characters and a prefix match
            // otherwise.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  c.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            // The destination uses prefix matching only.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    strWhere.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SqlText(param.d_branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.d_branch_no));
                }
            }
            // The master's oper_date bounds the range.
            strWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlText(param.endDate));
            // A substring search over the item codes.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            // A substring match on the name or subname.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            // Exact class or active subclass prefix.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }
            // Limits the rows to the one deal_man given, matched exactly against the master.
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strWhere.AppendFormat(" And c.deal_man in ('{0}') ", SqlText(param.deal_man));
            }

            // deal_man and oper_name are grouping columns, so each item is split per deal_man, and
            // an unmatched deal_man forms its own group with a NULL name.
            strWhere.AppendFormat(" Group By b.item_subno,b.item_no,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,");
            strWhere.AppendFormat("  b.item_size,b.item_product_area,b.item_barcode,c.branch_no,c.d_branch_no,a.chest_no,c.deal_man,d.oper_name ");
            strSql.Append(strWhere);
            // A 20-row page over the groups.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the SQL.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁出库报表-按业务员总报表：" + strSql.ToString());

            // Runs the grouped page query.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dt);
                QianTaiSumResult<LianSuoSumReportResult> resultSum = new QianTaiSumResult<LianSuoSumReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // The totals cover quantity, amount, real quantity and both difference
                    // columns, and page_count is the group count.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(out_money),0) as out_money,");
                    strSumSql.Append("ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                    strSumSql.Append("select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
                    strSumSql.Append(" sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty - a.inout_qty) as minus_qty,  ");
                    strSumSql.Append("  sum((a.real_qty - a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt  ");
                    strSumSql.Append(" From ic_t_dist_inout_detail a, view_item_info b , ic_t_dist_inout_master c ");
                    // The same outer join must appear here, because the shared GROUP BY names
                    // d.oper_name.
                    strSumSql.Append(" left outer join bi_t_people_info d on d.oper_id=c.deal_man and isnull(d.oper_status,'1')='1' and Isnull(d.is_yyy,'') in('','0','1','6','7') ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(dtSum);
                        // The totals row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success holds even with no groups.
            result.bResult = true;
            return result;
        }
        #endregion
        //出库报表-----------------------end

        #region 要货明细表
        /// <summary>
        /// 要货明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoYaoHuoDetailReport(LianSuoReportParam param)
        {
            // Result begins as a failure.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults the begin date to today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults the end date to the end of today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Order lines are paged in branch, then sheet number order.
            strSql.Append(" select  ROW_NUMBER() Over(order by a.branch_no,a.sheet_no ) as rowNum,");
            strSql.Append(" a.sheet_no,a.sup_no,a.order_man,a.oper_id,a.valid_date,a.oper_date,a.branch_no,a.memo,a.approve_man, ");
            strSql.Append(" c.item_barcode,c.item_subno,c.item_name,c.item_clsno,c.item_brand,c.item_brandname,c.item_size,c.item_product_area, ");
            // The ordered quantity is divided by unit_factor, or by 1 when the factor is 0. For
            // example, 24 with factor 12 gives 2.
            strSql.Append(" b.unit_no,b.order_qnty/case when b.unit_factor <> 0 then b.unit_factor else 1 end as order_qnty, ");
            // real_qty and sub_amount are passed through without the unit_factor division that
            // order_qnty and out_qty get.
            strSql.Append(" b.item_no,b.sub_amount,b.real_qty,b.other1 as ms_other1,b.in_price, ");
            // The shipped quantity out_qty is scaled the same way as order_qnty. For example, 36
            // with factor 12 gives 3.
            strSql.Append(" b.out_qty/case when b.unit_factor <> 0 then b.unit_factor else 1 end as out_qty ");
            // Reads the order child lines b, the items c and the order headers a.
            strSql.Append(" FROM co_t_order_child b,view_item_info c,co_t_order_main  a ");

            StringBuilder strWhere = new StringBuilder();
            // Approved order sheets with trans_no 'N', joined line to header and line to item.
            strWhere.Append(" where b.item_no = c.item_no AND a.sheet_no = b.sheet_no AND a.trans_no = 'N' and  a.approve_flag = '1'  ");
            // "1" includes items whose display flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (c.item_display_flag<>'0' or '0'='1') ");
            }

            // "1" makes this clause always true, so deleted orders are included. Any other value
            // keeps only headers whose del_flag is exactly '0', which excludes NULL and any other
            // flag value.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag == "1")
            {
                strWhere.Append(" and (a.del_flag = '0' Or '1' = '1') ");
            }
            else
            {
                strWhere.Append(" and (a.del_flag = '0' Or '0' = '1') ");
            }
            // The ordering branch uses an exact match above two characters and a prefix match
            // otherwise. There is no destination filter here.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            // The dates apply to the order header's oper_date.
            strWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));
            // A substring search over the item codes.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            // A substring match on the name or subname.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            // A substring match on the order sheet number.
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strWhere.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlText(param.flow_no));
            }
            // Exact class or active subclass prefix.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }
            strSql.Append(strWhere);
            // Twenty order lines per page.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the SQL.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "分店要货明细：" + strSql.ToString());

            // Runs the page query and maps each line into the order detail type.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoYaoHuoDetailReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoYaoHuoDetailReportResult>(dt);
                QianTaiSumResult<LianSuoYaoHuoDetailReportResult> resultSum = new QianTaiSumResult<LianSuoYaoHuoDetailReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // Totals order_qnty, sub_amount, real_qty and out_qty over every matching
                    // line, and page_count counts those lines.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(order_qnty),0) as order_qnty,ISNULL(sum(sub_amount),0) as sub_amount");
                    strSumSql.Append(" ,ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(out_qty),0) as out_qty from ( ");
                    strSumSql.Append(" select  ROW_NUMBER() Over(order by a.branch_no,a.sheet_no ) as rowNum,");
                    // The same unit_factor scaling as in the page query, so the totals equal the
                    // sum of the listed columns.
                    strSumSql.Append(" b.order_qnty/case when b.unit_factor<> 0 then b.unit_factor else 1 end as order_qnty,b.sub_amount,");
                    strSumSql.Append("b.real_qty,b.out_qty/case when b.unit_factor <> 0 then b.unit_factor else 1 end as out_qty ");
                    strSumSql.Append(" from co_t_order_child b,view_item_info c,co_t_order_main  a ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoYaoHuoDetailReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoYaoHuoDetailReportResult>(dtSum);
                        // The single totals row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success holds even with no lines.
            result.bResult = true;
            return result;
        }
        #endregion
        #region 直配明细表
        /// <summary>
        /// 直配明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoZPDetailReport(LianSuoReportParam param)
        {
            // Result begins as a failure.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults the begin date to today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults the end date to the end of today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Rows are paged by sheet, then flow line.
            strSql.Append(" select  ROW_NUMBER() Over(order by a.sheet_no,a.flow_id ) as rowNum,");
            strSql.Append(" a.sheet_no, a.branch_no,a.d_branch_no,a.trans_no,a.ms_voucher_no as voucher_no,a.oper_date,a.oper_id,a.deal_man, ");
            // ms_other1, ms_other2 and ms_other3 are all selected from a.ms_other1, so the three
            // output columns always carry the same value. voucher_no comes from ms_voucher_no,
            // while the line's own voucher_no is exposed as d_voucher_no.
            strSql.Append(" a.approve_man,a.ms_other1 as ms_other1,a.ms_other1 as ms_other2,a.ms_other1 as ms_other3,a.flow_id,a.item_no,a.unit_no, ");
            // The quantity is divided by unit_factor, or by 1 when the factor is 0. For example,
            // 30 with factor 6 gives 5.
            strSql.Append(" a.inout_qty /case when a.unit_factor <> 0 then a.unit_factor else 1 end as inout_qty,a.out_price,a.sub_amount,a.barcode, ");
            strSql.Append(" a.other1,a.voucher_no as d_voucher_no,c.item_subno,c.item_name,c.item_clsno,c.item_brand,c.item_size,a.del_flag, ");
            // max_price is the highest in_prc recorded for the item in jxc_v_indata_yx, or the
            // item's own price when no row exists, because MAX over no rows is NULL. The result is
            // multiplied by the unit_factor, so in_prc 3 with factor 6 gives 18.
            strSql.Append(" max_price = (select Isnull(max(in_prc),c.item_price) * a.unit_factor from jxc_v_indata_yx where item_no = a.item_no) ");
            strSql.Append(" FROM view_dist_inout_total a, view_item_info c  ");

            StringBuilder strWhere = new StringBuilder();
            // Approved direct-delivery rows (trans_no 'ZP').
            strWhere.Append(" where a.item_no = c.item_no and  a.trans_no = 'ZP' and  a.approve_flag = '1'  ");
            // "1" includes items whose display flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (c.item_display_flag<>'0' or '0'='1') ");
            }
            // This uses NOT EXISTS against the same view. "1" makes the clause always true.
            // Otherwise any sheet with a row flagged '1' is dropped entirely.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag == "1")
            {
                strWhere.Append(" and (( not exists(select 1 from view_dist_inout_total where del_flag = '1' and sheet_no=a.sheet_no)) or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (( not exists(select 1 from view_dist_inout_total where del_flag = '1' and sheet_no = a.sheet_no)) or '0'='1') ");
            }
            // The source branch uses an exact match above two characters and a prefix match
            // otherwise.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            // The destination uses the same rules: exact above two characters, prefix otherwise.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  a.d_branch_no in('{0}','*')", SqlText(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(a.d_branch_no,2) in('{0}','*')", SqlText(param.d_branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(" and  left(a.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.d_branch_no));
                    }
                }
            }
            // The dates bound the row's oper_date, inclusive at both ends.
            strWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));
            // A substring search over the item codes.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            // A substring match on the name or subname.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            // A substring match on the sheet number.
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strWhere.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlText(param.flow_no));
            }
            // Exact class or active subclass prefix.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }
            // The brand must match exactly.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(" And (c.item_brand in ('{0}')) ", SqlText(param.item_brand));
            }
            // The operator must match exactly.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strWhere.AppendFormat(" and a.oper_id in ('{0}')", SqlText(param.oper_id));
            }
            strSql.Append(strWhere);
            // Twenty rows per page.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the SQL.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-直配明细：" + strSql.ToString());

            // Runs the page query.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoZPDetailReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoZPDetailReportResult>(dt);
                QianTaiSumResult<LianSuoZPDetailReportResult> resultSum = new QianTaiSumResult<LianSuoZPDetailReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // page_count counts the matching lines, and the sums cover every page.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    strSumSql.Append(" ISNULL(sum(sub_amount),0) as sub_amount from ( ");
                    strSumSql.Append(" select  ROW_NUMBER() Over(order by a.sheet_no,a.flow_id ) as rowNum,");
                    // The quantity is scaled by unit_factor as in the page query, so the totals
                    // match the listed values.
                    strSumSql.Append(" a.inout_qty /case when a.unit_factor <> 0 then a.unit_factor else 1 end as inout_qty,a.sub_amount ");
                    strSumSql.Append(" from view_dist_inout_total a, view_item_info c ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoZPDetailReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoZPDetailReportResult>(dtSum);
                        // The single totals row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success holds even with no rows.
            result.bResult = true;
            return result;
        }
        #endregion
        #region 直配汇总表--按机构
        /// <summary>
        /// 直配汇总表--按机构
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoZPSumReport_JG(LianSuoReportParam param)
        {
            // Result begins as a failure.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults the begin date to today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults the end date to the end of today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Groups are numbered by item code only, so one item's rows for different branch pairs
            // tie, and their order is not fixed by the query.
            strSql.Append(" select  ROW_NUMBER() Over(order by c.item_subno ) as rowNum,");
            // Both branch columns are cut to their two-character prefixes, so all sub-branches
            // under one code are added together. The quantity is summed without dividing by
            // unit_factor.
            strSql.Append(" left(a.branch_no,2) as branch_no,left(a.d_branch_no,2) as d_branch_no,sum(b.inout_qty) as inout_qty,   ");
            // The amount divides each line's quantity × price by unit_factor, or by 1 when the
            // factor is 0. For example, 12 × 5 / 6 = 10.
            strSql.Append(" sum(b.inout_qty*b.out_price/ (case when b.unit_factor <> 0 then b.unit_factor else 1 end)) as inout_amt, ");
            strSql.Append(" c.item_subno,c.item_name,c.item_clsno,c.item_brand,c.item_brandname,  ");
            strSql.Append(" c.item_unit_no,c.item_size,c.item_barcode,c.item_no ");
            strSql.Append(" FROM ic_t_dist_inout_master a,ic_t_dist_inout_detail b,view_item_info c  ");

            StringBuilder strWhere = new StringBuilder();
            // Approved, non-deleted direct-delivery sheets, joining master, detail and item.
            strWhere.Append(" where b.item_no=c.item_no and a.sheet_no=b.sheet_no and a.trans_no='ZP' and a.approve_flag='1' and a.del_flag<>'1'  ");
            // "1" includes items whose display flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (c.item_display_flag<>'0' or '0'='1') ");
            }
            // The source branch is always matched on its two-character prefix.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    strWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }
            // The destination is always matched on its two-character prefix.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    strWhere.AppendFormat(" and  left(a.d_branch_no,2) in('{0}','*')", SqlText(param.d_branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and  left(a.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.d_branch_no));
                }
            }
            // The master's oper_date bounds the range.
            strWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));
            // A substring search over the item codes.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            // A substring match on the name or subname.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            // A substring match on the sheet number.
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strWhere.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlText(param.flow_no));
            }
            // Exact class or active subclass prefix.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }
            // The brand must match exactly.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(" And (c.item_brand in ('{0}')) ", SqlText(param.item_brand));
            }
            // The operator must match exactly.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strWhere.AppendFormat(" and a.oper_id in ('{0}')", SqlText(param.oper_id));
            }
            // other1 on the master is matched as a substring.
            if (!string.IsNullOrWhiteSpace(param.other1))
            {
                strWhere.AppendFormat(" And ( a.other1 like '%{0}%') ", SqlText(param.other1));
            }
            // The grouping uses the same left(...,2) expressions as the select list, which SQL
            // Server requires for grouped expressions. item_subname is grouped but not shown.
            strWhere.Append(" GROUP BY left(a.branch_no,2),left(a.d_branch_no,2),c.item_no,c.item_subno,c.item_name,c.item_subname, ");
            strWhere.Append("c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_barcode");

            strSql.Append(strWhere);
            // A 20-row page over the groups.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the SQL.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-直配汇总-安机构商品汇总：" + strSql.ToString());

            // Runs the grouped page query.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoZPSumReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoZPSumReportResult>(dt);
                QianTaiSumResult<LianSuoZPSumReportResult> resultSum = new QianTaiSumResult<LianSuoZPSumReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // Totals the quantity and amount over all groups, with page_count as the group
                    // count.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    strSumSql.Append(" ISNULL(sum(inout_amt),0) as inout_amt from ( ");
                    strSumSql.Append(" select  ROW_NUMBER() Over(order by c.item_subno ) as rowNum,");
                    strSumSql.Append(" sum(b.inout_qty) as inout_qty, ");
                    // Per-group sums that match the page query's expressions.
                    strSumSql.Append(" sum(b.inout_qty*b.out_price/ case when b.unit_factor <> 0 then b.unit_factor else 1 end) as inout_amt  ");
                    strSumSql.Append(" from ic_t_dist_inout_master a,ic_t_dist_inout_detail b,view_item_info c  ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoZPSumReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoZPSumReportResult>(dtSum);
                        // The totals row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success holds even with no groups.
            result.bResult = true;
            return result;
        }
        #endregion
        #region 要货汇总表
        /// <summary>
        /// 要货汇总表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelLianSuoYaoHuoSumReport(LianSuoReportParam param)
        {
            // Result begins as a failure.
            Result result = new Result();
            result.bResult = false;
            //softid=-4时，表示员工正在使用app
            if (null == param || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Defaults the begin date to today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // Defaults the end date to the end of today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.997";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // One row per item and ordering-branch prefix, paged by item code.
            strSql.Append(" select  ROW_NUMBER() Over(order by c.item_subno ) as rowNum,");
            // order_qty sums the raw order_qnty, with no unit_factor division, across the approved
            // orders in the date range.
            strSql.Append(" c.item_subno, c.item_no,c.item_name, substring(a.branch_no,1,2) as branch_no,sum(b.order_qnty) as order_qty, ");
            // This correlated subquery sums the shipped quantity of approved MO sheets for the
            // same item whose destination equals the order branch's two-character prefix. It has
            // no date or delete-flag filter, so it covers all such sheets, whatever their date.
            strSql.Append("(select sum(d.inout_qty) from ic_t_dist_inout_detail d,ic_t_dist_inout_master e where d.sheet_no = e.sheet_no and e.d_branch_no =substring(a.branch_no,1,2)  ");
            strSql.Append("  and d.item_no = c.item_no and e.trans_no = 'MO' and e.approve_flag = '1') as inout_qty, ");
            // The amount subquery uses the same matching rules as the quantity subquery, summing
            // sub_amount. Either value is NULL when no shipment matches.
            strSql.Append("(select sum(d.sub_amount) from ic_t_dist_inout_detail d,ic_t_dist_inout_master e where d.sheet_no = e.sheet_no and e.d_branch_no =substring(a.branch_no,1,2)  ");
            strSql.Append("  and d.item_no = c.item_no and e.trans_no = 'MO' and e.approve_flag = '1') as sub_amount  ");
            strSql.Append(" FROM co_t_order_child b,co_t_order_main a,view_item_info c  ");

            StringBuilder strWhere = new StringBuilder();
            // Approved order sheets with trans_no 'N', joined header, line and item.
            strWhere.Append(" where  a.sheet_no= b.sheet_no and b.item_no= c.item_no and a.trans_no = 'N' and a.approve_flag = '1'  ");
            // "1" includes items whose display flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(" and (c.item_display_flag<>'0' or '0'='1') ");
            }
            // "1" includes deleted orders. Otherwise only headers with del_flag '0' are kept.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag == "1")
            {
                strWhere.Append(" and (a.del_flag = '0' Or '1' = '1') ");
            }
            else
            {
                strWhere.Append(" and (a.del_flag = '0' Or '0' = '1') ");
            }
            // The branch must equal the two-character prefix exactly, so a longer code such as
            // "0101" matches no row here.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                strWhere.AppendFormat(" and (substring(a.branch_no,1,2) = '{0}') ", SqlText(param.branch_no));
            }
            // The dates restrict only the orders, not the shipment subqueries.
            strWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

            // The grouping uses substring(a.branch_no,1,2), the same expression the subqueries
            // correlate on.
            strWhere.Append(" GROUP BY c.item_subno,c.item_no,c.item_name,substring(a.branch_no,1,2) ");

            strSql.Append(strWhere);
            // A 20-row page over the item/branch groups.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the SQL.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁要货汇总：" + strSql.ToString());

            // Runs the grouped page query.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                List<LianSuoYHSumReportResult> listResult = JsonHelp.DataTableChangeList<LianSuoYHSumReportResult>(dt);
                QianTaiSumResult<LianSuoYHSumReportResult> resultSum = new QianTaiSumResult<LianSuoYHSumReportResult>();
                resultSum.qianTaiSelList = listResult;

                //当在第一页时，再查询总计
                if (param.pageIndex == 1)
                {
                    StringBuilder strSumSql = new StringBuilder();
                    // The inner column is named order_qnty here, but the outer alias order_qty
                    // keeps the same field name as the page rows. page_count is the group count.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(order_qnty),0) as order_qty,ISNULL(sum(inout_qty),0) as inout_qty,");
                    strSumSql.Append(" ISNULL(sum(sub_amount),0) as sub_amount from ( ");
                    strSumSql.Append(" select  ROW_NUMBER() Over(order by c.item_subno ) as rowNum,");
                    strSumSql.Append(" sum(b.order_qnty) as order_qnty, ");
                    // Repeats the correlated shipment subqueries per group, so the totals add up
                    // the same per-row values the pages show. ISNULL turns groups with no
                    // shipments into 0 in the grand total.
                    strSumSql.Append("(select sum(d.inout_qty) from ic_t_dist_inout_detail d,ic_t_dist_inout_master e where d.sheet_no = e.sheet_no and e.d_branch_no =substring(a.branch_no,1,2)  ");
                    strSumSql.Append("  and d.item_no = c.item_no and e.trans_no = 'MO' and e.approve_flag = '1') as inout_qty, ");
                    strSumSql.Append("(select sum(d.sub_amount) from ic_t_dist_inout_detail d,ic_t_dist_inout_master e where d.sheet_no = e.sheet_no and e.d_branch_no =substring(a.branch_no,1,2)  ");
                    strSumSql.Append("  and d.item_no = c.item_no and e.trans_no = 'MO' and e.approve_flag = '1') as sub_amount  ");
                    strSumSql.Append(" from co_t_order_child b,co_t_order_main a,view_item_info c  ");
                    strSumSql.Append(strWhere);
                    strSumSql.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (null != dtSum && null != dtSum.Rows && dtSum.Rows.Count > 0)
                    {
                        List<LianSuoYHSumReportResult> listSum = JsonHelp.DataTableChangeList<LianSuoYHSumReportResult>(dtSum);
                        // The totals row becomes qianTaiSel.
                        resultSum.qianTaiSel = listSum[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultSum);
                result.errMsg = "成功";
            }
            // Success holds even with no groups.
            result.bResult = true;
            return result;
        }
        #endregion
    }
}
