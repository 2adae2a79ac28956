/*
 * Builds paged chain-store distribution reports as SQL text run through DbHelperSQL: receiving and
 * shipping detail, shipping and receiving totals by item, class, supplier, branch or salesperson,
 * direct-delivery detail and totals, and store requisition detail and totals. Each report method
 * rejects a request whose softid is not -7 and fills missing dates with today's bounds. It then
 * builds one WHERE/GROUP BY fragment that both a twenty-row page query and, on page 1 only, a
 * totals query reuse. Parameter text is spliced in as literals after SafeSql doubles single
 * quotes. Rows come back as a QianTaiSumResult serialized to JSON.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 连锁报表
    /// </summary>
    public class BizAndroidLianSuoReport : IAndroidLianSuoReport
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubles every single quote so a value cannot end the surrounding SQL literal early,
            // e.g. ab'c becomes ab''c inside '...'. Null passes through as null, which
            // AppendFormat then writes as an empty string. Percent signs and underscores are left
            // as they are.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 配送入库明细报表
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoDetailReport_RuKu(LianSuoReportParam param)
        {
            // The result starts as a failure; bResult becomes true only after the queries below
            // have run. The softid check is the only path that returns it still false.
            Result oResult = new Result();
            oResult.bResult = false;
            // A null param, or any softid other than exactly -7, returns here with the error
            // message and touches no database.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Missing bounds are written back into param, so the caller's object carries today's
            // range afterwards. The text has the form yyyy-MM-dd 00:00:00.000 for the start and
            // yyyy-MM-dd 23:59:59.900 for the end. Supplied values are used as given, with no
            // parsing or range check.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            // sbModTmp holds everything after the FROM list: the join condition and every filter.
            // Both the page query and the page-1 totals query append it, so they see identical
            // rows. A new filter must go into sbModTmp, not sbMod, or the totals will disagree
            // with the pages.
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Rows are numbered by sheet, flow line and item sub-number. The outer select later
            // keeps one window of these numbers, so this order alone decides which rows fall on
            // which page.
            sbMod.Append(" select  ROW_NUMBER() Over(order by a.sheet_no ASC,a.flow_id ASC,b.item_subno ASC ) as rowNum,");
            sbMod.Append(" a.sheet_no,a.branch_no,a.d_branch_no,a.trans_no,a.flow_id,a.item_no,a.barcode,a.sheet_sort,a.inout_qty,a.sub_amount, ");
            // The per-unit price is out_price divided by unit_factor. A factor of 0 yields 0
            // instead of a division error. For example, out_price 12 with unit_factor 6 gives 2.
            sbMod.Append(" a.oper_date,a.oper_id,a.order_status,a.chest_no,a.del_flag,case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end as out_price, ");
            sbMod.Append(" b.item_subno,b.item_name,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area ");
            sbMod.Append(" FROM view_dist_inout_total a,view_item_info b ");
            // Opens the WHERE clause with the comma-join condition and keeps only approved rows of
            // transaction type MI.
            sbModTmp.Append(" where (a.item_no = b.item_no) and (a.trans_no= 'MI') AND (a.approve_flag = '1')  ");
            // Both branches keep the same subquery; only the trailing OR differs. With del_flag
            // "1", or '1'='1' makes the clause always true, so sheets that have deleted lines stay
            // in. With any other value, or '0'='1' is false, so a sheet with any del_flag '1' row
            // in the view is dropped.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag == "1")
            {
                sbModTmp.Append(" AND (a.sheet_no not in(select sheet_no from view_dist_inout_total where del_flag = '1') Or '1' = '1') ");
            }
            else
            {
                sbModTmp.Append(" AND (a.sheet_no not in(select sheet_no from view_dist_inout_total where del_flag = '1') Or '0' = '1') ");
            }
            // Works the same way for hidden items. item_display_flag "1" keeps every item. Any
            // other value keeps only items whose display flag is not '0', which also drops items
            // whose flag is null.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbModTmp.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sbModTmp.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // In this report branch_no is always matched on its first two characters, whatever its
            // length. branch_type "1" compares the prefix to the value or '*'. Any other type uses
            // the set of branch numbers returned by fn_branch_area for the value.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    sbModTmp.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    sbModTmp.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }
            }
            // A d_branch_no longer than two characters is matched whole against a.d_branch_no or
            // '*'. Shorter values use the prefix rules chosen by d_branch_type. For example,
            // '0102' gives d_branch_no in('0102','*'), while '01' with type "1" gives
            // left(d_branch_no,2) in('01','*').
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and  a.d_branch_no in('{0}','*')", SafeSql(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and  left(a.d_branch_no,2) in('{0}','*')", SafeSql(param.d_branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and  left(a.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.d_branch_no));
                    }
                }
            }
            // Both bounds are inclusive and are compared as quoted literals. A value the server
            // cannot convert to oper_date's type makes the whole query fail.
            sbModTmp.AppendFormat("And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            // The search key is matched as a substring of item number, item barcode, sub-number or
            // barcode in view_item_subno. Any % or _ in the key acts as a LIKE wildcard.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbModTmp.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            // The name filter matches the text anywhere in either the item name or its subname.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sbModTmp.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            // flow_no filters by a substring of the sheet number, not by flow_id.
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                sbModTmp.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SafeSql(param.flow_no));
            }
            // clsno_type "1" selects exactly that class. Any other type takes every class in
            // bi_t_item_cls whose code starts with the value and whose item_flag is '0'. For
            // example, '01' also brings in '0101'.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));

                }
            }
            // The brand is one quoted literal inside in (...), so it is an exact match. An input
            // such as A,B is compared as the single string A,B.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sbModTmp.AppendFormat(" And ( b.item_brand in ('{0}'))", SafeSql(param.item_brand));
            }
            // The operator must match exactly.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbModTmp.AppendFormat(" and a.oper_id = '{0}'", SafeSql(param.oper_id));
            }
            // The shared fragment closes the inner select, and the page window follows it: rows
            // (pageIndex-1)*20+1 through pageIndex*20. Page 1 is rows 1..20 and page 3 is 41..60.
            // A pageIndex of 0 asks for -19..0 and returns nothing.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // The finished statement is logged at debug level before it runs.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "配送入库明细：" + sbMod.ToStringEx());

            // If the page query returns no rows, bResult still becomes true, but errMsg and
            // oResult are not set here. An empty page therefore reads as success with no payload.
            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                // DataTableChangeList maps the columns onto LianSuoDetailReportResult. The column
                // aliases in the select above are the names that mapping sees.
                List<LianSuoDetailReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(oTable);

                QianTaiSumResult<LianSuoDetailReportResult> qsResult = new QianTaiSumResult<LianSuoDetailReportResult>();
                qsResult.qianTaiSelList = listModel;
                // Totals are computed only for the first page, and only when that page has rows.
                // Later pages return the wrapper with qianTaiSel not set.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    // count(rowNum) counts every row that matches the fragment, not just this
                    // page. ISNULL turns sums over no rows into 0. For example, 45 matching rows
                    // give page_count 45, which is three pages of twenty.
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sbSum.Append("ISNULL(sum(sub_amount),0) as sub_amount  from ( ");
                    // The inner select keeps the same ROW_NUMBER and FROM list so that
                    // count(rowNum) has a column to count and sbModTmp's aliases a and b resolve.
                    sbSum.Append(" select  ROW_NUMBER() Over(order by a.sheet_no ASC,a.flow_id ASC,b.item_subno ASC ) as rowNum,");
                    sbSum.Append(" a.inout_qty,a.sub_amount ");
                    sbSum.Append(" from view_dist_inout_total a,view_item_info b ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoDetailReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(oTableSum);
                        // The single aggregate row goes through the same model type and is stored
                        // as the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // The caller receives only the JSON text of the wrapper, in oResult.oResult.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 配送出库明细报表
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoDetailReport_ChuKu(LianSuoReportParam param)
        {
            // The failure state is replaced by success only after the queries run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Any softid other than -7, or a null param, stops here before any query.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Empty bounds default to the start and end of today and are written back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            // As in the receiving detail, sbModTmp is the shared WHERE fragment used by both the
            // page query and the totals query.
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Numbering also orders by del_flag after the item sub-number, so paging follows
            // sheet, line, item and then delete flag.
            sbMod.Append(" select  ROW_NUMBER() Over(order by a.sheet_no,a.flow_id,b.item_subno,a.del_flag) as rowNum,");
            sbMod.Append(" a.flow_id,a.sheet_no,a.branch_no,a.d_branch_no,a.oper_date,a.oper_id,a.inout_qty as inout_qty,a.real_qty, ");
            // minus_qty is the shipped quantity less the real quantity, and minus_amt values that
            // difference at the per-unit price. For example, inout_qty 10, real_qty 8, out_price
            // 12 and unit_factor 6 give minus_qty 2 and minus_amt 4. A unit_factor of 0 makes the
            // price, and so minus_amt, 0.
            sbMod.Append(" case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end as out_price, inout_qty - real_qty as minus_qty, ");
            sbMod.Append(" (inout_qty - real_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end as minus_amt, ");
            sbMod.Append(" a.sub_amount,a.barcode,a.sheet_sort,a.voucher_no,b.item_subno,b.item_name,b.item_clsno,b.item_brand, ");
            sbMod.Append(" b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,a.deal_man,a.order_status,a.chest_no,a.del_flag,a.item_no  ");
            sbMod.Append(" FROM view_dist_inout_total a,view_item_info b ");
            // Uses the same view and join as the receiving detail, limited to approved MO rows.
            sbModTmp.Append(" where (a.item_no = b.item_no) and (a.trans_no= 'MO') AND (a.approve_flag = '1')  ");
            // With del_flag "1" the OR makes the clause true and deleted sheets stay. Otherwise
            // sheets with a del_flag '1' row are excluded.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag == "1")
            {
                sbModTmp.Append(" AND (a.sheet_no not in(select sheet_no from view_dist_inout_total where del_flag = '1') Or '1' = '1') ");
            }
            else
            {
                sbModTmp.Append(" AND (a.sheet_no not in(select sheet_no from view_dist_inout_total where del_flag = '1') Or '0' = '1') ");
            }
            // Hidden items (display flag '0' or null) are excluded unless item_display_flag is
            // "1".
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbModTmp.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sbModTmp.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // Unlike the receiving detail, the length test applies to branch_no here. More than
            // two characters matches a.branch_no whole or '*'. Otherwise the first two characters
            // go through branch_type, either directly or via fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            // d_branch_no is always prefix-matched here, whatever its length. d_branch_type "1"
            // compares directly; other types use fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sbModTmp.AppendFormat(" and  left(a.d_branch_no,2) in('{0}','*')", SafeSql(param.d_branch_no));
                }
                else
                {
                    sbModTmp.AppendFormat(" and  left(a.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.d_branch_no));
                }
            }
            // Inclusive bounds on the view's oper_date, compared as literals.
            sbModTmp.AppendFormat("And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            // Substring match across the four item code columns of view_item_subno.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbModTmp.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            // Item name or subname containing the text.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sbModTmp.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            // Sheet number containing the text.
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                sbModTmp.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SafeSql(param.flow_no));
            }
            // Exact class for clsno_type "1"; otherwise every class whose code starts with the
            // value and whose item_flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));

                }
            }
            // Exact brand match against one literal.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sbModTmp.AppendFormat(" And ( b.item_brand in ('{0}'))", SafeSql(param.item_brand));
            }
            // deal_man is compared as one literal inside in (...), which makes it an exact match.
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                sbModTmp.AppendFormat(" And a.deal_man in ('{0}') ", SafeSql(param.deal_man));
            }
            // Exact operator match.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbModTmp.AppendFormat(" and a.oper_id = '{0}'", SafeSql(param.oper_id));
            }
            // The window of twenty rows is appended after this; page n covers rows 20n-19 through
            // 20n.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "配送出库明细：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // No rows gives success with no payload; otherwise the page is mapped and wrapped.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoDetailReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(oTable);

                QianTaiSumResult<LianSuoDetailReportResult> qsResult = new QianTaiSumResult<LianSuoDetailReportResult>();
                qsResult.qianTaiSelList = listModel;
                // Grand totals are added only on page 1.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    // Besides quantity and amount, the totals sum minus_qty, real_qty and
                    // minus_amt. These are recomputed per row with the same expressions as the
                    // page query, so the totals agree with the detail lines.
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(sub_amount),0) as sub_amount,");
                    sbSum.Append("ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_amt),0) as minus_amt  from ( ");
                    sbSum.Append(" select  ROW_NUMBER() Over(order by a.sheet_no,a.flow_id,b.item_subno,a.del_flag) as rowNum,");
                    sbSum.Append(" a.inout_qty,a.sub_amount,inout_qty - real_qty as minus_qty,a.real_qty, ");
                    sbSum.Append("(inout_qty - real_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end as minus_amt ");
                    sbSum.Append(" from view_dist_inout_total a,view_item_info b ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoDetailReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(oTableSum);
                        // The first and only aggregate row becomes qianTaiSel.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // The wrapper is serialized to JSON for the response.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁入库统计报表
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoRukuSumReport_Item(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Empty bounds become today's start and end and are stored back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            // sbModTmp here carries the WHERE filters and the GROUP BY, so the totals query groups
            // exactly like the page query.
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Grouping happens inside the numbered select, so each rowNum is one group, not one
            // detail line. Numbering orders only by source and destination branch.
            sbMod.Append(" select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
            // Quantity and amount are summed per item, branch pair and chest_no. The summed
            // sub_amount is returned under the name out_money.
            sbMod.Append(" sum(a.inout_qty) as inout_qty,sum(sub_amount) as out_money,b.item_subno,b.item_name,b.item_clsno, ");
            sbMod.Append(" b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_barcode,b.item_no,c.branch_no,  ");
            sbMod.Append(" c.d_branch_no,a.chest_no  ");
            // Reads the detail and master tables directly rather than the combined view, joining
            // detail to master on sheet_no.
            sbMod.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
            // Deleted masters are always excluded; this report has no del_flag switch.
            sbModTmp.Append(" where (a.item_no= b.item_no) and (a.sheet_no=c.sheet_no) AND (c.trans_no='MI') And (c.approve_flag='1') And (c.del_flag<>'1') ");
            // With item_display_flag "1" hidden items are kept; otherwise items whose flag is '0'
            // or null are left out.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbModTmp.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sbModTmp.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // branch_no is always prefix-matched on the master's branch, directly for branch_type
            // "1" and via fn_branch_area otherwise.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    sbModTmp.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    sbModTmp.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }
            }
            // A destination code longer than two characters is matched whole; shorter codes are
            // matched by prefix according to d_branch_type.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and  c.d_branch_no in('{0}','*')", SafeSql(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SafeSql(param.d_branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.d_branch_no));
                    }
                }
            }
            // Dates filter the master's oper_date, inclusive at both ends.
            sbModTmp.AppendFormat("And (c.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And (c.oper_date <= '{0}') ", SafeSql(param.endDate));
            // Search key substring across the item code columns.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbModTmp.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            // Name or subname containing the text.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sbModTmp.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            // Exact class, or every class code starting with the value whose item_flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));

                }
            }
            // The GROUP BY also lists item_subname and item_sup_no, which are not selected. Items
            // that differ only in those columns therefore appear as separate rows.
            sbModTmp.AppendFormat(" Group By b.item_subno,b.item_no,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            sbModTmp.AppendFormat(" b.item_product_area, b.item_sup_no,b.item_barcode,c.branch_no,c.d_branch_no,a.chest_no ");

            // The page window of twenty groups follows the shared fragment.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁入库报表-按商品总报表：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // An empty result returns success without a payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTable);

                QianTaiSumResult<LianSuoSumReportResult> qsResult = new QianTaiSumResult<LianSuoSumReportResult>();
                qsResult.qianTaiSelList = listModel;
                // On page 1, count(rowNum) counts groups. For example, 3 items each moved between
                // 2 branch pairs give page_count 6. The outer sums add the per-group sums back
                // into grand totals.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sbSum.Append("ISNULL(sum(out_money),0) as out_money from ( ");
                    sbSum.Append("select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
                    sbSum.Append("sum(a.inout_qty) as inout_qty,sum(sub_amount) as out_money ");
                    sbSum.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTableSum);
                        // The aggregate row is stored as the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Serializes the page and totals to JSON.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁入库统计报表(按类别)
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoRukuSumReport_Cls(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Today's bounds replace missing dates and are written back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Rows are numbered by branch pair and class after grouping.
            sbMod.Append(" select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no,d.item_clsno) as rowNum, ");
            sbMod.Append(" sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,c.branch_no,c.d_branch_no,  ");
            sbMod.Append(" d.item_clsno as item_clsno, d.item_clsname  ");
            // view_item_clsno_info d supplies the class code and name at the requested depth. It
            // has no key join; it is tied to the items only through the prefix condition added
            // below.
            sbMod.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");
            // Approved, undeleted MI masters only; this report applies no display-flag filter.
            sbModTmp.Append(" where a.item_no = b.item_no and a.sheet_no = c.sheet_no AND c.trans_no = 'MI' And c.approve_flag = '1' And c.del_flag <> '1' ");
            // Source branch matched by its two-character prefix, directly or via fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    sbModTmp.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    sbModTmp.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }
            }
            // A destination code longer than two characters is matched whole; otherwise by prefix
            // according to d_branch_type.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and c.d_branch_no in('{0}','*')", SafeSql(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and left(c.d_branch_no,2) in('{0}','*')", SafeSql(param.d_branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.d_branch_no));
                    }
                }
            }
            // Inclusive date bounds on the master.
            sbModTmp.AppendFormat("And (c.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And (c.oper_date <= '{0}') ", SafeSql(param.endDate));
            // A cls_grade of 0 is treated as 1, and the change is written back into param. Any
            // other value passes through unchanged.
            if (param.cls_grade == 0)
            {
                param.cls_grade = 1;
            }
            // Each grade is two characters of class code. The item's class is cut to cls_grade*2
            // characters and must equal d.item_clsno; shorter class codes are dropped unless the
            // code is '00'. For example, cls_grade 2 rolls class '010203' up under '0102' and
            // drops class '01'.
            sbModTmp.AppendFormat(" and left(b.item_clsno,convert(int,'{0}')) = d.item_clsno and (len(b.item_clsno) >= convert(int,'{0}') or b.item_clsno='00')", param.cls_grade * 2);
            // The class filter applies to d.item_clsno, the rolled-up code, not to the item's own
            // class.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (d.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And d.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }
            }
            // Grouping by branch pair and rolled-up class gives one row per class and branch pair,
            // with quantity and amount summed.
            sbModTmp.AppendFormat(" Group By c.branch_no,c.d_branch_no,d.item_clsno,d.item_clsname ");
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁入库报表-按类别汇总报表：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // No rows leaves success with no payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTable);

                QianTaiSumResult<LianSuoSumReportResult> qsResult = new QianTaiSumResult<LianSuoSumReportResult>();
                qsResult.qianTaiSelList = listModel;
                // On page 1, page_count is the number of class and branch-pair groups, and the
                // sums total them.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sbSum.Append("ISNULL(sum(out_money),0) as out_money from ( ");
                    sbSum.Append("select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no,d.item_clsno) as rowNum, ");
                    sbSum.Append("sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money ");
                    sbSum.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTableSum);
                        // The aggregate row becomes the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Returns the JSON of the wrapper.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁出库统计报表（按商品总报表）
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoChuKuSumReport_Item(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Defaults to today's range and writes it back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            sbMod.Append(" select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
            // Here minus_qty is real_qty less inout_qty, the opposite order from the shipping
            // detail report. minus_amt values that difference at the per-unit price. For example,
            // real_qty 8, inout_qty 10, out_price 12 and unit_factor 6 give minus_qty -2 and
            // minus_amt -4.
            sbMod.Append(" sum(a.inout_qty) as inout_qty,sum(sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty - a.inout_qty) as minus_qty, ");
            sbMod.Append(" sum((a.real_qty - a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt, b.item_subno,");
            sbMod.Append(" b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_barcode,");
            sbMod.Append(" b.item_no,c.branch_no,c.d_branch_no,a.chest_no  ");
            // Uses the detail, item view and master tables joined on item and sheet.
            sbMod.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
            // Approved, undeleted MO masters only.
            sbModTmp.Append(" where (a.item_no= b.item_no) and (a.sheet_no=c.sheet_no) AND (c.trans_no='MO') And (c.approve_flag='1') And (c.del_flag<>'1') ");
            // Hidden items are kept only when item_display_flag is "1".
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbModTmp.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sbModTmp.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // A source branch code longer than two characters is matched whole with '*'. Shorter
            // codes are prefix-matched through branch_type.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and  c.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            // The destination branch is always prefix-matched.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sbModTmp.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SafeSql(param.d_branch_no));
                }
                else
                {
                    sbModTmp.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.d_branch_no));
                }
            }
            // Inclusive bounds on the master's oper_date.
            sbModTmp.AppendFormat("And (c.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And (c.oper_date <= '{0}') ", SafeSql(param.endDate));
            // Substring search on the item code columns.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbModTmp.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            // Name or subname containing the text.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sbModTmp.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            // Exact class, or every active class with the given code prefix.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }
            }
            // Groups per item, branch pair and chest_no. item_subname and item_sup_no are grouped
            // but not selected.
            sbModTmp.AppendFormat(" Group By b.item_subno,b.item_no,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            sbModTmp.AppendFormat(" b.item_product_area, b.item_sup_no,b.item_barcode,c.branch_no,c.d_branch_no,a.chest_no ");

            // The page window of twenty groups is appended next.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁出库报表-按商品总报表：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // An empty page still returns success, with no payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTable);

                QianTaiSumResult<LianSuoSumReportResult> qsResult = new QianTaiSumResult<LianSuoSumReportResult>();
                qsResult.qianTaiSelList = listModel;
                // Totals on page 1 sum the per-group quantity, amount, real quantity and both
                // differences over all groups.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(out_money),0) as out_money,");
                    sbSum.Append("ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                    sbSum.Append("select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
                    sbSum.Append("sum(a.inout_qty) as inout_qty,sum(sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty - a.inout_qty) as minus_qty, ");
                    sbSum.Append(" sum((a.real_qty - a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt  ");
                    sbSum.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTableSum);
                        // The aggregate row is stored as the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Serializes the result for the response.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁出库统计报表（按类别汇总报表）
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoChuKuSumReport_Cls(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Defaults to today's range and stores it back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Numbered per branch pair and rolled-up class after grouping.
            sbMod.Append(" select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no,d.item_clsno) as rowNum, ");
            // Sums shipped, real and difference quantities; minus_qty is real_qty less inout_qty.
            sbMod.Append(" sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty-a.inout_qty) as minus_qty, ");
            // minus_amt prices each line's difference at out_price/unit_factor, or 0 when the
            // factor is 0, before summing.
            sbMod.Append(" sum((a.real_qty-a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt, c.branch_no,");
            sbMod.Append(" c.d_branch_no,d.item_clsno as item_clsno,d.item_clsname  ");
            // The class view d is tied in only through the prefix condition below.
            sbMod.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");
            // Approved, undeleted MO masters.
            sbModTmp.Append(" where a.item_no = b.item_no and a.sheet_no = c.sheet_no AND c.trans_no = 'MO' And c.approve_flag = '1' And c.del_flag <> '1' ");
            // A source code longer than two characters is matched whole; otherwise by prefix,
            // directly or via fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and  c.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            // The destination branch is always prefix-matched.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sbModTmp.AppendFormat(" and left(c.d_branch_no,2) in('{0}','*')", SafeSql(param.d_branch_no));
                }
                else
                {
                    sbModTmp.AppendFormat(" and left(c.d_branch_no,2) in(select branch_no from fn_branch_area ('{0}'))", SafeSql(param.d_branch_no));
                }
            }
            // Inclusive date bounds on the master.
            sbModTmp.AppendFormat("And (c.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And (c.oper_date <= '{0}') ", SafeSql(param.endDate));
            // Grade 0 becomes 1 and is written back into param.
            if (param.cls_grade == 0)
            {
                param.cls_grade = 1;
            }
            // The class is cut to cls_grade*2 characters and must equal d.item_clsno. Classes
            // shorter than that cut are dropped unless the code is '00'. For example, grade 1
            // rolls '0102' up to '01'.
            sbModTmp.AppendFormat(" and left(b.item_clsno,convert(int,'{0}')) = d.item_clsno and (len(b.item_clsno) >= convert(int,'{0}') or b.item_clsno='00')", param.cls_grade * 2);
            // Filters on the rolled-up class code.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (d.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And d.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));

                }
            }
            // One group per branch pair and rolled-up class.
            sbModTmp.AppendFormat(" Group By c.branch_no,c.d_branch_no,d.item_clsno,d.item_clsname ");
            // The page window follows the shared fragment.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-按类别汇总报表：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // No rows leaves success with no payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTable);

                QianTaiSumResult<LianSuoSumReportResult> qsResult = new QianTaiSumResult<LianSuoSumReportResult>();
                qsResult.qianTaiSelList = listModel;
                // Grand totals over all groups are computed for page 1 only.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(out_money),0) as out_money,");
                    sbSum.Append(" ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                    sbSum.Append("select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no,d.item_clsno) as rowNum, ");
                    sbSum.Append("sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty-a.inout_qty) as minus_qty, ");
                    sbSum.Append(" sum((a.real_qty-a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt ");
                    sbSum.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTableSum);
                        // The aggregate row becomes the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Returns the serialized wrapper.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁出库统计报表（按货商汇总报表）
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoChuKuSumReport_Sup(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Defaults to today's bounds, written back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Rows are numbered by supplier only.
            sbMod.Append(" select  ROW_NUMBER() Over(order by a.sup_no) as rowNum, ");
            // Grouping includes a.oper_date, so an item for a given branch and supplier appears
            // once for each distinct oper_date in the range.
            sbMod.Append(" a.item_no,a.branch_no,a.oper_date,a.sup_no,d.item_subno,d.item_name,d.item_clsno,d.item_brand,d.item_brandname,  ");
            sbMod.Append(" d.item_unit_no,d.item_size,d.item_product_area,d.item_barcode,c.sup_name,c.region_no,sum(a.qty) as inout_qty,SUM(a.amt) as out_money ");
            // Reads jxc_v_daysum, joined to jxc_t_trans by trans_key, to view_sup_info by supplier
            // number and to the item view.
            sbMod.Append(" From jxc_v_daysum a,jxc_t_trans b,view_sup_info c,view_item_info d ");
            // Only MO transactions count, and only supplier records flagged 'S'.
            sbModTmp.Append(" where a.trans_key = b.trans_key and a.sup_no = c.supcust_no and a.item_no = d.item_no and b.trans_no = 'MO' and c.supcust_flag = 'S' ");
            // Hidden items are kept only when item_display_flag is "1".
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbModTmp.Append(" and (d.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sbModTmp.Append(" and (d.item_display_flag<>'0' or '0'='1') ");
            }
            // A branch code longer than two characters is matched whole; otherwise by prefix,
            // directly or via fn_branch_area. There is no destination-branch filter in this
            // report.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            // Inclusive bounds on the day-sum oper_date.
            sbModTmp.AppendFormat("And (a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And (a.oper_date <= '{0}') ", SafeSql(param.endDate));
            // Substring search on the item code columns.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbModTmp.AppendFormat(" and d.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            // Name or subname containing the text.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sbModTmp.AppendFormat(" And ( d.item_name like '%{0}%' Or d.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            // Exact class, or every active class starting with the value.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (d.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And d.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }
            }
            // The product area is matched as a substring.
            if (!string.IsNullOrWhiteSpace(param.item_product_area))
            {
                sbModTmp.AppendFormat(" And (d.item_product_area like '%{0}%') ", SafeSql(param.item_product_area));
            }
            // Exact supplier match on the day-sum rows.
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                sbModTmp.AppendFormat(" And ( a.sup_no in ('{0}')) ", SafeSql(param.sup_no));
            }
            // Exact brand match.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sbModTmp.AppendFormat(" And (d.item_brand in ('{0}')) ", SafeSql(param.item_brand));
            }
            // sale_no filters on the supplier record c, not on the movement rows.
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                sbModTmp.AppendFormat(" And (c.sale_no in ('{0}')) ", SafeSql(param.sale_no));
            }
            // Groups by item, branch, date and supplier, plus supplier name and region.
            // item_subname and item_sup_no are grouped but not selected.
            sbModTmp.AppendFormat(" Group By a.item_no,a.branch_no,a.oper_date,a.sup_no,d.item_subno,d.item_name,d.item_subname,d.item_clsno,d.item_brand, ");
            sbModTmp.AppendFormat(" d.item_brandname,d.item_unit_no,d.item_size,d.item_product_area,d.item_sup_no,d.item_barcode,c.sup_name,c.region_no ");
            // The page window of twenty groups follows.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-按货商汇总报表：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // An empty page returns success without a payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTable);

                QianTaiSumResult<LianSuoSumReportResult> qsResult = new QianTaiSumResult<LianSuoSumReportResult>();
                qsResult.qianTaiSelList = listModel;
                // Totals sum qty and amt under the names inout_qty and out_money, so they match
                // the page columns.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sbSum.Append(" ISNULL(sum(out_money),0) as out_money from ( ");
                    sbSum.Append("select  ROW_NUMBER() Over(order by a.sup_no) as rowNum, ");
                    sbSum.Append("sum(a.qty) as inout_qty,SUM(a.amt) as out_money ");
                    sbSum.Append(" From jxc_v_daysum a,jxc_t_trans b,view_sup_info c,view_item_info d ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTableSum);
                        // The aggregate row is stored as the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Serializes the result.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁出库统计报表（按机构汇总报表）
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoChuKuSumReport_Jg(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Defaults to today's range and stores it in param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Rows are numbered by destination branch only.
            sbMod.Append(" select  ROW_NUMBER() Over(order by c.d_branch_no) as rowNum, ");
            // Only quantity is summed, per item and destination branch; no amounts are returned.
            sbMod.Append(" sum(a.inout_qty) as inout_qty,b.item_subno,b.item_name,c.d_branch_no ");
            sbMod.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c ");
            // Approved, undeleted MO masters joined to their detail lines and items.
            sbModTmp.Append(" where a.item_no = b.item_no and a.sheet_no = c.sheet_no  AND c.trans_no = 'MO' And c.approve_flag = '1' And c.del_flag <> '1' ");
            // d_branch_no is an exact match here, with no prefix or '*' handling. Besides the
            // dates it is the only parameter that filters, so search, class and display-flag
            // settings have no effect.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                sbModTmp.AppendFormat(" and c.d_branch_no ='{0}' ", SafeSql(param.d_branch_no));
            }
            // Inclusive date bounds on the master.
            sbModTmp.AppendFormat("And (c.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And (c.oper_date <= '{0}') ", SafeSql(param.endDate));
            // Groups also by item_subname, which is not selected, so an item with several subnames
            // splits into several rows.
            sbModTmp.AppendFormat(" Group By b.item_subno,b.item_name,b.item_subname,c.d_branch_no ");

            // The page window follows the fragment.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-按机构汇总报表：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // No rows gives success with no payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTable);

                QianTaiSumResult<LianSuoSumReportResult> qsResult = new QianTaiSumResult<LianSuoSumReportResult>();
                qsResult.qianTaiSelList = listModel;
                // On page 1, page_count is the number of item and destination groups, and
                // inout_qty is their total.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count, ISNULL(sum(inout_qty),0) as inout_qty from ( ");
                    sbSum.Append("select  ROW_NUMBER() Over(order by c.d_branch_no) as rowNum, sum(a.inout_qty) as inout_qty ");
                    sbSum.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTableSum);
                        // Stores the aggregate row as the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Returns the JSON wrapper.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁出库统计报表（按业务员总报表）
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoChuKuSumReport_Ywy(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Defaults to today's range and writes it back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Numbered by branch pair after grouping.
            sbMod.Append(" select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
            // Sums shipped, real and difference quantities, with minus_qty as real_qty less
            // inout_qty.
            sbMod.Append(" sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty - a.inout_qty) as minus_qty,  ");
            sbMod.Append("  sum((a.real_qty - a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt,   ");
            sbMod.Append("  b.item_subno,b.item_name,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area, ");
            // Each row also carries the master's deal_man and the joined oper_name.
            sbMod.Append("  b.item_barcode,b.item_no,c.branch_no,c.d_branch_no,a.chest_no,c.deal_man,d.oper_name  ");
            sbMod.Append(" From ic_t_dist_inout_detail a, view_item_info b , ic_t_dist_inout_master c ");
            // The left join attaches to c only, with its conditions in ON. A master whose deal_man
            // has no matching person row keeps its rows, with oper_name null; the same conditions
            // in WHERE would drop them. A null oper_status counts as '1', and a null is_yyy counts
            // as ''.
            sbMod.Append(" left outer join bi_t_people_info d on d.oper_id=c.deal_man and isnull(d.oper_status,'1')='1' and Isnull(d.is_yyy,'') in('','0','1','6','7') ");
            // Approved, undeleted MO masters only.
            sbModTmp.Append(" where a.item_no = b.item_no and a.sheet_no = c.sheet_no AND c.trans_no = 'MO'  And c.approve_flag = '1'  And c.del_flag <> '1' ");
            // Hidden items are kept only when item_display_flag is "1".
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbModTmp.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sbModTmp.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // A source code longer than two characters is matched whole; otherwise by prefix
            // through branch_type.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and  c.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            // The destination branch is always prefix-matched.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sbModTmp.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SafeSql(param.d_branch_no));
                }
                else
                {
                    sbModTmp.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.d_branch_no));
                }
            }
            // Inclusive date bounds on the master.
            sbModTmp.AppendFormat("And (c.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And (c.oper_date <= '{0}') ", SafeSql(param.endDate));
            // Substring search on the item code columns.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbModTmp.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            // Name or subname containing the text.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sbModTmp.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            // Exact class, or every active class starting with the value.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));

                }
            }
            // Exact match on the master's deal_man.
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                sbModTmp.AppendFormat(" And c.deal_man in ('{0}') ", SafeSql(param.deal_man));
            }
            // The grouping includes deal_man and oper_name, so one item splits into a row for each
            // salesperson and branch pair.
            sbModTmp.AppendFormat(" Group By b.item_subno,b.item_no,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,", param.beginDate);
            sbModTmp.AppendFormat("  b.item_size,b.item_product_area,b.item_barcode,c.branch_no,c.d_branch_no,a.chest_no,c.deal_man,d.oper_name ");

            // The page window follows the fragment.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁出库报表-按业务员总报表：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // An empty page returns success without a payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoSumReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTable);

                QianTaiSumResult<LianSuoSumReportResult> qsResult = new QianTaiSumResult<LianSuoSumReportResult>();
                qsResult.qianTaiSelList = listModel;
                // The totals query repeats the left join because sbModTmp's GROUP BY names
                // d.oper_name, which would not resolve without it.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(out_money),0) as out_money,");
                    sbSum.Append("ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                    sbSum.Append("select  ROW_NUMBER() Over(order by c.branch_no,c.d_branch_no) as rowNum, ");
                    sbSum.Append(" sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty - a.inout_qty) as minus_qty,  ");
                    sbSum.Append("  sum((a.real_qty - a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt  ");
                    sbSum.Append(" From ic_t_dist_inout_detail a, view_item_info b , ic_t_dist_inout_master c ");
                    sbSum.Append(" left outer join bi_t_people_info d on d.oper_id=c.deal_man and isnull(d.oper_status,'1')='1' and Isnull(d.is_yyy,'') in('','0','1','6','7') ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(oTableSum);
                        // The aggregate row becomes the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Serializes the result.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁要货明细报表
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoYaoHuoDetailReport(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Defaults to today's range and writes it back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Numbered by branch and then sheet. Lines within one sheet get no further ordering.
            sbMod.Append(" select  ROW_NUMBER() Over(order by a.branch_no,a.sheet_no ) as rowNum,");
            sbMod.Append(" a.sheet_no,a.sup_no,a.order_man,a.oper_id,a.valid_date,a.oper_date,a.branch_no,a.memo,a.approve_man, ");
            sbMod.Append(" c.item_barcode,c.item_subno,c.item_name,c.item_clsno,c.item_brand,c.item_brandname,c.item_size,c.item_product_area, ");

            // Quantities are divided by unit_factor, which falls back to 1 when the factor is 0 so
            // the raw quantity passes through. For example, order_qnty 24 with unit_factor 12
            // gives 2, and with 0 gives 24. The price expressions in the other reports yield 0 for
            // the same case.
            sbMod.Append(" b.unit_no,b.order_qnty/case when b.unit_factor <> 0 then b.unit_factor else 1 end as order_qnty, ");
            // other1 is returned as ms_other1. sub_amount, real_qty and in_price come back
            // unconverted.
            sbMod.Append(" b.item_no,b.sub_amount,b.real_qty,b.other1 as ms_other1,b.in_price, ");
            // The shipped quantity uses the same division with the same fallback.
            sbMod.Append(" b.out_qty/case when b.unit_factor <> 0 then b.unit_factor else 1 end as out_qty ");
            // Reads requisition lines from co_t_order_child with their header in co_t_order_main
            // and the item view.
            sbMod.Append(" FROM co_t_order_child b,view_item_info c,co_t_order_main  a ");
            // Only approved headers with trans_no 'N' are included; this report has no delete-flag
            // filter.
            sbModTmp.Append(" where b.item_no = c.item_no AND a.sheet_no = b.sheet_no AND a.trans_no = 'N' and  a.approve_flag = '1'  ");
            // Hidden items are kept only when item_display_flag is "1".
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbModTmp.Append(" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sbModTmp.Append(" and (c.item_display_flag<>'0' or '0'='1') ");
            }
            // A branch code longer than two characters is matched whole; otherwise by prefix,
            // directly or via fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            // Inclusive bounds on the header's oper_date.
            sbModTmp.AppendFormat("And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            // Substring search on the item code columns.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbModTmp.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            // Name or subname containing the text.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sbModTmp.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            // Sheet number containing the text.
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                sbModTmp.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SafeSql(param.flow_no));
            }
            // Exact class, or every active class starting with the value.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));

                }
            }
            // The page window of twenty lines follows.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "分店要货明细：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // No rows leaves success with no payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoYaoHuoDetailReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoYaoHuoDetailReportResult>(oTable);

                QianTaiSumResult<LianSuoYaoHuoDetailReportResult> qsResult = new QianTaiSumResult<LianSuoYaoHuoDetailReportResult>();
                qsResult.qianTaiSelList = listModel;
                // Totals sum the already divided order and shipped quantities, together with
                // sub_amount and the undivided real_qty.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(order_qnty),0) as order_qnty,ISNULL(sum(sub_amount),0) as sub_amount");
                    sbSum.Append(" ,ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(out_qty),0) as out_qty from ( ");
                    sbSum.Append(" select  ROW_NUMBER() Over(order by a.branch_no,a.sheet_no ) as rowNum,");
                    sbSum.Append(" b.order_qnty/case when b.unit_factor<> 0 then b.unit_factor else 1 end as order_qnty,b.sub_amount,");
                    sbSum.Append("b.real_qty,b.out_qty/case when b.unit_factor <> 0 then b.unit_factor else 1 end as out_qty ");
                    sbSum.Append(" from co_t_order_child b,view_item_info c,co_t_order_main  a ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoYaoHuoDetailReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoYaoHuoDetailReportResult>(oTableSum);
                        // The aggregate row is stored as the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Returns the serialized wrapper.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁直配明细报表
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoZPDetailReport(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Defaults to today's range and stores it back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Numbered by sheet and detail flow line.
            sbMod.Append(" select  ROW_NUMBER() Over(order by a.sheet_no,b.flow_id ) as rowNum,");
            sbMod.Append(" a.sheet_no,a.branch_no,a.d_branch_no,a.trans_no,a.voucher_no,a.oper_date,a.oper_id,a.deal_man, ");
            sbMod.Append(" a.approve_man,a.other1,a.other2,a.other3,a.del_flag,b.flow_id,b.inout_qty, ");
            // The unit price is out_price/unit_factor, or 0 when the factor is 0. The item's own
            // unit and barcode are returned as unit_no and barcode.
            sbMod.Append(" case b.unit_factor when 0 then 0 else b.out_price/b.unit_factor end as out_price,b.sub_amount,c.item_no,c.item_unit_no as unit_no, ");
            sbMod.Append(" c.item_barcode as barcode,c.item_subno,c.item_name,c.item_clsno,c.item_brand,c.item_size ");
            // Reads the master and detail tables directly, joined on sheet_no.
            sbMod.Append(" FROM ic_t_dist_inout_master a,ic_t_dist_inout_detail b,view_item_info c  ");
            // Direct-delivery sheets have trans_no 'ZP'; only approved ones are included.
            sbModTmp.Append(" where a.sheet_no=b.sheet_no and a.trans_no='ZP' AND b.item_no=c.item_no and a.approve_flag='1' ");
            // Hidden items are kept only when item_display_flag is "1".
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbModTmp.Append(" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sbModTmp.Append(" and (c.item_display_flag<>'0' or '0'='1') ");
            }
            // The delete switch uses a correlated NOT EXISTS on the sheet instead of NOT IN. With
            // del_flag "1", or '1'='1' keeps every sheet. With any other value, a sheet with any
            // del_flag '1' row in view_dist_inout_total is dropped.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag == "1")
            {
                sbModTmp.Append(" and (( not exists(select 1 from view_dist_inout_total where del_flag = '1' and sheet_no=a.sheet_no)) or '1'='1') ");
            }
            else
            {
                sbModTmp.Append(" and (( not exists(select 1 from view_dist_inout_total where del_flag = '1' and sheet_no = a.sheet_no)) or '0'='1') ");
            }
            // A source code longer than two characters is matched whole; otherwise by prefix
            // through branch_type.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            // A destination code longer than two characters is matched whole; otherwise by prefix
            // through d_branch_type.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    sbModTmp.AppendFormat(" and  a.d_branch_no in('{0}','*')", SafeSql(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        sbModTmp.AppendFormat(" and  left(a.d_branch_no,2) in('{0}','*')", SafeSql(param.d_branch_no));
                    }
                    else
                    {
                        sbModTmp.AppendFormat(" and  left(a.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.d_branch_no));
                    }
                }
            }
            // Inclusive bounds on the master's oper_date.
            sbModTmp.AppendFormat("And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            // Substring search on the item code columns.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbModTmp.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            // Name or subname containing the text.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sbModTmp.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            // Sheet number containing the text.
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                sbModTmp.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SafeSql(param.flow_no));
            }
            // Exact class, or every active class starting with the value.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));

                }
            }
            // Exact brand match.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sbModTmp.AppendFormat(" And (c.item_brand in ('{0}')) ", SafeSql(param.item_brand));
            }
            // Exact operator match, written as an in-list with a single literal.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbModTmp.AppendFormat(" and a.oper_id in ('{0}')", SafeSql(param.oper_id));
            }
            // The page window of twenty lines follows.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-直配明细：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // An empty page returns success without a payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoZPDetailReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoZPDetailReportResult>(oTable);

                QianTaiSumResult<LianSuoZPDetailReportResult> qsResult = new QianTaiSumResult<LianSuoZPDetailReportResult>();
                qsResult.qianTaiSelList = listModel;
                // On page 1, page_count counts every matching line, and quantity and amount are
                // summed over all of them.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sbSum.Append(" ISNULL(sum(sub_amount),0) as sub_amount from ( ");
                    sbSum.Append(" select  ROW_NUMBER() Over(order by a.sheet_no,b.flow_id ) as rowNum,");
                    sbSum.Append("  b.inout_qty,b.sub_amount ");
                    sbSum.Append(" from ic_t_dist_inout_master a,ic_t_dist_inout_detail b,view_item_info c ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoZPDetailReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoZPDetailReportResult>(oTableSum);
                        // The aggregate row becomes the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Serializes the result.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁直配报表（安机构商品汇总）
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoZPSumReport_JG(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Defaults to today's range and writes it back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sbModTmp = new StringBuilder();
            StringBuilder sbMod = new StringBuilder();
            sbMod.Append(" select * from ( ");
            // Numbered by item sub-number after grouping. Rows for one item across several branch
            // prefixes get no further ordering.
            sbMod.Append(" select  ROW_NUMBER() Over(order by c.item_subno ) as rowNum,");
            // Branches are reported as their two-character prefixes and grouped the same way, so
            // all branches sharing a prefix merge into one row. For example, 0101 and 0102 both
            // roll up under 01.
            sbMod.Append(" left(a.branch_no,2) as branch_no,left(a.d_branch_no,2) as d_branch_no, ");
            // The summed sub_amount is returned under the name inout_amt.
            sbMod.Append(" sum(b.inout_qty) as inout_qty,sum(b.sub_amount) as inout_amt, ");
            sbMod.Append(" c.item_subno,c.item_name,c.item_clsno,c.item_brand,c.item_brandname,  ");
            sbMod.Append(" c.item_unit_no,c.item_size,c.item_barcode,c.item_no ");
            sbMod.Append(" FROM ic_t_dist_inout_master a,ic_t_dist_inout_detail b,view_item_info c  ");
            // Approved, undeleted ZP masters only.
            sbModTmp.Append(" where b.item_no=c.item_no and a.sheet_no=b.sheet_no and a.trans_no='ZP' and a.approve_flag='1' and a.del_flag<>'1'  ");
            // Hidden items are kept only when item_display_flag is "1".
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbModTmp.Append(" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sbModTmp.Append(" and (c.item_display_flag<>'0' or '0'='1') ");
            }
            // The source branch is always prefix-matched, directly or via fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    sbModTmp.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    sbModTmp.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }
            }
            // The destination branch is always prefix-matched as well.
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sbModTmp.AppendFormat(" and  left(a.d_branch_no,2) in('{0}','*')", SafeSql(param.d_branch_no));
                }
                else
                {
                    sbModTmp.AppendFormat(" and  left(a.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.d_branch_no));
                }
            }
            // Inclusive bounds on the master's oper_date.
            sbModTmp.AppendFormat("And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            sbModTmp.AppendFormat("And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            // Substring search on the item code columns.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbModTmp.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            // Name or subname containing the text.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sbModTmp.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            // Exact class, or every active class starting with the value.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sbModTmp.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    sbModTmp.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));

                }
            }
            // Exact brand match.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sbModTmp.AppendFormat(" And (c.item_brand in ('{0}')) ", SafeSql(param.item_brand));
            }
            // Exact operator match.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbModTmp.AppendFormat(" and a.oper_id in ('{0}')", SafeSql(param.oper_id));
            }
            // other1 on the master is matched as a substring.
            if (!string.IsNullOrWhiteSpace(param.other1))
            {
                sbModTmp.AppendFormat(" And ( a.other1 like '%{0}%') ", SafeSql(param.other1));
            }
            // The GROUP BY repeats the left(...,2) expressions exactly as they are selected,
            // because SQL Server accepts a non-aggregated select expression only when it appears
            // in the grouping.
            sbModTmp.Append(" GROUP BY left(a.branch_no,2),left(a.d_branch_no,2),c.item_no,c.item_subno,c.item_name,c.item_subname, ");
            sbModTmp.Append("c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_barcode");
            // The page window follows the shared fragment.
            sbMod.Append(sbModTmp.ToStringEx());
            ///分页截取
            sbMod.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the complete page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-直配汇总-安机构商品汇总：" + sbMod.ToStringEx());

            DataTable oTable = DbHelperSQL.QueryTable(sbMod.ToString());
            // No rows leaves success with no payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoZPSumReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoZPSumReportResult>(oTable);

                QianTaiSumResult<LianSuoZPSumReportResult> qsResult = new QianTaiSumResult<LianSuoZPSumReportResult>();
                qsResult.qianTaiSelList = listModel;
                // On page 1, page_count is the number of prefix-and-item groups, and quantity and
                // amount are totalled over them.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sbSum.Append(" ISNULL(sum(inout_amt),0) as inout_amt from ( ");
                    sbSum.Append(" select  ROW_NUMBER() Over(order by c.item_subno ) as rowNum,");
                    sbSum.Append(" sum(b.inout_qty) as inout_qty, sum(b.sub_amount) as inout_amt  ");
                    sbSum.Append(" from ic_t_dist_inout_master a,ic_t_dist_inout_detail b,view_item_info c  ");
                    sbSum.Append(sbModTmp.ToStringEx());
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoZPSumReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoZPSumReportResult>(oTableSum);
                        // Stores the aggregate row as the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Returns the JSON wrapper.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }

        /// <summary>
        /// 连锁要货统计
        /// </summary>
        /// <param name="param">连锁报表参数</param>
        /// <returns></returns>
        public override Result SelLianSuoYaoHuoSumReport(LianSuoReportParam param)
        {
            // Starts as a failure until the queries have run.
            Result oResult = new Result();
            oResult.bResult = false;
            // Rejects a null param or any softid other than -7.
            if (param == null || param.softid != -7)
            {
                oResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oResult;
            }

            // Defaults to today's range and writes it back into param. These dates reach the data
            // only through the procedure arguments.
            if (string.IsNullOrWhiteSpace(param.beginDate)) { param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; }
            if (string.IsNullOrWhiteSpace(param.endDate)) { param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900"; }
            StringBuilder sbModTmp = new StringBuilder();
            // An empty branch becomes '*' for the procedure call only; param.branch_no itself is
            // not changed.
            string strBranch = param.branch_no;
            if (string.IsNullOrWhiteSpace(param.branch_no)) { strBranch = "*"; }
            //默认不查询删除数据
            if (string.IsNullOrWhiteSpace(param.del_flag)) { param.del_flag = "0"; }

            // sbMod ends up holding the procedure call text without the exec keyword. That text is
            // both what runs and the key compared with the recorded call.
            StringBuilder sbMod = new StringBuilder();
            List<string> cmdList = new List<string>();
            bool bHaveSql = false;
            sbMod = new StringBuilder();
            // Passes begin date, end date, branch and delete flag, in that order, as quoted
            // literals. With no branch and no del_flag, the last two arguments are '*' and '0'.
            sbMod.AppendFormat("pr_rpt_bn_total '{0}','{1}','{2}','{3}'", SafeSql(param.beginDate), SafeSql(param.endDate), SafeSql(strBranch), SafeSql(param.del_flag));
            Log.WriteDebug(typeof(BizAndroidCuXiao), "连锁要货汇总：" + sbMod.ToStringEx());
            //判断查询日期和机构是否能走缓存表
            bHaveSql = false;
            // The record is consulted only when is_query is "1". The exec_sql stored for
            // pr_rpt_bn_total must equal this call text character for character, so any difference
            // in dates, branch, flag or spacing reruns the procedure. Any other is_query value
            // always reruns it.
            if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" select exec_sql from sys_t_exec_prc  Where prc_name ='pr_rpt_bn_total'  ");
                // Reads the single exec_sql value recorded for this procedure and converts it to a
                // string for the comparison.
                string strSql = DbHelperSQL.GetSingle(sbSql.ToStringEx()).ToStringEx();
                if (strSql == sbMod.ToStringEx())
                {
                    bHaveSql = true;
                }
                else
                {
                    bHaveSql = false;
                }
            }
            // The procedure runs in one transaction. A second transaction then records the call
            // text, the table name and the current time, so the next identical call with is_query
            // "1" skips the run.
            if (!bHaveSql)
            {
                StringBuilder sbRptSql = new StringBuilder();
                cmdList = new List<string>();
                // exec is added only for running. The recorded text omits it, so it matches sbMod
                // at the next comparison.
                cmdList.Add("exec " + sbMod.ToStringEx());
                DbHelperSQL.ExecuteSqlTran(cmdList);
                cmdList = new List<string>();
                //记录执行的SQL语句
                string preRsult = sbMod.ToStringEx();
                sbRptSql.Append("  update sys_t_exec_prc Set   ");
                // Quotes in the call text are doubled so it fits inside the exec_sql literal. The
                // stored value then reads back exactly as the original call text.
                sbRptSql.AppendFormat(" exec_sql ='{0}',", preRsult.Replace("'", "''"));
                sbRptSql.Append(" table_name =';tmp_t_item_bn;' ,oper_date =getdate()");
                // The update changes only an existing pr_rpt_bn_total row. If none exists, nothing
                // is recorded.
                sbRptSql.Append("  Where prc_name ='pr_rpt_bn_total'  ");
                cmdList.Add(sbRptSql.ToStringEx());
                int iResult = DbHelperSQL.ExecuteSqlTran(cmdList);
            }
            // sbModTmp is reused here as the page query itself. It reads tmp_t_item_bn, the table
            // named in the recorded row, joined to the item view.
            sbModTmp = new StringBuilder();
            sbModTmp.Append(" select * from ( ");
            // Numbered by item sub-number. Rows for one item across several branches get no
            // further ordering.
            sbModTmp.Append(" select  ROW_NUMBER() Over(order by b.item_subno ) as rowNum,");
            sbModTmp.Append(" a.branch_no,a.order_qty,a.inout_qty,a.sub_amount, ");
            sbModTmp.Append(" b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_unit_no    ");
            sbModTmp.Append(" FROM tmp_t_item_bn a, view_item_info  b  ");
            // sbCndMod is appended to both the page query and the totals query, so both see the
            // same rows. Only the display flag filters here; search, class and brand settings are
            // not applied.
            StringBuilder sbCndMod = new StringBuilder();
            sbCndMod.Append(" where b.item_no= a.item_no  ");
            // Hidden items are kept only when item_display_flag is "1".
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbCndMod.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sbCndMod.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }

            // The window of twenty rows follows, computed as in the other reports: page 2 is rows
            // 21..40.
            sbModTmp.Append(sbCndMod);
            ///分页截取
            sbModTmp.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // Logs the page query.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁要货汇总：" + sbModTmp.ToStringEx());
            DataTable oTable = DbHelperSQL.QueryTable(sbModTmp.ToString());
            // An empty page returns success without a payload.
            if (oTable != null && oTable.Rows != null && oTable.Rows.Count > 0)
            {
                List<LianSuoYHSumReportResult> listModel = JsonHelp.DataTableChangeList<LianSuoYHSumReportResult>(oTable);

                QianTaiSumResult<LianSuoYHSumReportResult> qsResult = new QianTaiSumResult<LianSuoYHSumReportResult>();
                qsResult.qianTaiSelList = listModel;
                // On page 1, order_qty, inout_qty and sub_amount are summed over every matching
                // tmp_t_item_bn row, and page_count counts those rows.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(order_qty),0) as order_qty,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sbSum.Append(" ISNULL(sum(sub_amount),0) as sub_amount from ( ");
                    sbSum.Append(" select  ROW_NUMBER() Over(order by b.item_subno ) as rowNum,");
                    sbSum.Append(" a.order_qty,a.inout_qty,a.sub_amount ");
                    sbSum.Append(" from tmp_t_item_bn a, view_item_info  b  ");
                    sbSum.Append(sbCndMod);
                    sbSum.AppendFormat("  )aa");

                    DataTable oTableSum = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (oTableSum != null && oTableSum.Rows != null && oTableSum.Rows.Count > 0)
                    {
                        List<LianSuoYHSumReportResult> listModelSum = JsonHelp.DataTableChangeList<LianSuoYHSumReportResult>(oTableSum);
                        // The aggregate row becomes the totals.
                        qsResult.qianTaiSel = listModelSum[0];
                    }
                }
                // Serializes the page and totals for the response.
                oResult.oResult = JsonHelp.ToString(qsResult);
                oResult.errMsg = "成功";
            }
            oResult.bResult = true;
            return oResult;
        }
    }
}
