/*
 * Produces paged purchase-report data from SQL Server views such as view_cg_total and
 * view_cg_total_notapprove. Each public method checks the parameter object and defaults the date
 * range to today. It then builds SQL text in two parts: a select list with its FROM clause, and a
 * separate WHERE builder that also carries the GROUP BY in grouped reports. The page query wraps
 * both in a derived table filtered on ROW_NUMBER to return 20 rows. On page 1 a second query
 * reuses the same WHERE builder for the record count and column totals. Rows and totals go into a
 * QianTaiSumResult, which is serialized into Result.oResult.
 */
using System;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Holds nine public report methods and no fields. Each method builds and runs its own queries
    /// from the CaiGouReportParam it receives, so calls do not depend on each other or on call
    /// order. All of them follow the same sequence: validate, default the dates, build WHERE, run
    /// the page query, run the optional totals query, and wrap the output in a Result.
    /// </summary>
    public class BizAndroidCaiGouReport : IAndroidCaiGouReport
    {
        /// <summary>
        /// 将单引号转义，防止拼接到SQL中的值改变语句
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubles every single quote, so a value such as O'Neil is written into a literal as
            // O''Neil, and SQL Server reads it back as one quote inside the string rather than the
            // end of the literal. Only single quotes are changed; every other character passes
            // through as typed. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        ///采购报表-明细查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelCaiGouDetailReport(CaiGouReportParam param)
        {
            // bResult starts false so that the early return below reports failure; it becomes true
            // only at the end of the method, after the query has run.
            Result result = new Result();
            result.bResult = false;
            // A null param, or any param whose softid is not -4, stops here with an error message
            // and no database access. The test is an int equality, so 0 and every other number are
            // rejected the same way.
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 参数初始化
            // A blank or whitespace-only beginDate is replaced by today's date in yyyy-MM-dd form
            // plus 00:00:00.000. The assignment writes into the caller's param object, so after
            // the call that object holds the defaulted text.
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            // The default end is today at 23:59:59.900 because the filter below compares with <=,
            // which makes the bound inclusive and covers nearly the whole day.
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion
            // Holds the page query. The detail select is nested inside "select * from ( ... )aa"
            // because ROW_NUMBER cannot be referenced in the WHERE of the same select that
            // computes it, so the outer level filters on rowNum instead.
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@" select * from ( ");
            // The ORDER BY inside OVER decides which rows fall on which page: branch, then
            // operation date, then sheet number, then item sub number. The totals query repeats
            // the same ordering.
            strSql.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,a.oper_date,a.sheet_no,c.item_subno) as rowNum,");
            strSql.Append(@"a.trans_no,a.approve_date,a.sheet_no,a.branch_no,a.sup_no,a.deal_man,a.oper_id,a.approve_man,a.item_no, ");
            // balance_money is computed per row as sale_money minus in_money; a row with
            // sale_money 150 and in_money 120 gives 30. The totals query sums the same expression.
            strSql.Append(@"a.in_qty,a.in_price,a.sale_price,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money,a.tax, ");
            strSql.Append(@"a.tax_amt,a.real_nprice,a.sub_namt,a.cost_price,a.pay_date,a.oper_date,a.other1,a.other2,a.other3,a.unit_no, ");
            strSql.Append(@"a.unit_factor,a.valid_date,a.ms_other1,a.ms_other2,a.ms_other3,a.sale_no,b.sup_name,b.region_no,b.sup_type, ");
            strSql.Append(@"b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel,b.sup_fax,c.item_barcode,c.item_subno,c.item_name, ");
            strSql.Append(@"c.item_subname,c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_product_area, ");
            strSql.Append(@"c.item_price,c.item_sale_price,c.item_base_price,c.item_vip_price,c.item_valid_day,d.oper_name,d.oper_status,  ");
            strSql.Append(@"d.dept_no,d.memo,a.sheet_sort, e.price  ");
            // Only e is an explicit LEFT JOIN, on supplier and item, so a purchase line with no
            // matching bi_t_sup_item row is kept with e.price null. The comma-listed views b, c, d
            // and f become inner joins through the equality conditions placed in strWhere.
            strSql.Append(@" from view_cg_total a left join bi_t_sup_item e  on (a.sup_no = e.sup_id And a.item_no = e.item_no), ");
            strSql.Append(@" view_sup_info b, view_item_info c, bi_t_people_info d, bi_t_branch_info f ");

            // The WHERE text lives in its own builder because it is appended twice: to the page
            // query and to the page-1 totals query. It must therefore hold only conditions, never
            // paging, and may use only aliases that both FROM clauses define.
            StringBuilder strWhere = new StringBuilder();
            // These equalities join a to c, b, d and f. A purchase line with no matching item,
            // supplier, operator or branch row drops out of both the page rows and the totals.
            strWhere.Append(@" where a.item_no = c.item_no And a.sup_no = b.supcust_no And a.deal_man = d.oper_id And a.branch_no = f.branch_no  ");
            // With item_display_flag "1", the appended condition ends in or '1'='1', which is
            // always true, so items with any display flag are returned, including rows whose flag
            // is NULL. Any other value, including null or blank, yields or '0'='1', which keeps
            // only rows whose flag is non-null and not '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag.Equals("1"))
            {
                strWhere.Append(@" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(@" and (c.item_display_flag<>'0' or '0'='1') ");
            }
            // del_flag follows the same pattern. "1" appends a condition that is always true, so
            // rows with every del_flag value are included; anything else keeps only rows with
            // a.del_flag = '0'.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag.Equals("1"))
            {
                strWhere.Append(@" and (a.del_flag = '0' Or '1' = '1') ");
            }
            else
            {
                strWhere.Append(@" and (a.del_flag = '0' Or '0' = '1') ");
            }
            #region 请求条件
            // Branch filtering takes one of three forms, chosen by length and branch_type. A value
            // longer than two characters, such as 0102, matches a.branch_no equal to 0102 or to *.
            // A value of two characters or fewer with branch_type "1" becomes a LIKE pattern on
            // the first two characters of a.branch_no, so 0 matches every prefix that starts with
            // 0. Otherwise the value is passed to fn_branch_area, and the two-character prefix
            // must be in the set that function returns.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(@" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) like'{0}%'", SafeSql(param.branch_no));

                    }
                    else
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }

            // Both date bounds are always applied, because both fields were defaulted above if
            // blank. They are inlined as quoted text, which SQL Server converts when comparing
            // with a.oper_date; both ends are inclusive.
            strWhere.AppendFormat(@"And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            strWhere.AppendFormat(@"And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // sech_key keeps items where any of four code columns in view_item_subno contains
                // the key anywhere; a key of 690 matches codes such as 6901234 and 1690. The
                // subquery yields item numbers through IN, so a purchase line is kept once however
                // many of its codes match.
                strWhere.AppendFormat(@" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                // Because SafeSql doubles quotes, this IN list always holds a single literal,
                // which makes it an exact match on one sale_no. A comma in the value stays part of
                // that literal. The same holds for every in ('{0}') filter below.
                strWhere.AppendFormat(@" And (a.sale_no in ('{0}')) ", SafeSql(param.sale_no));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                // Matches when the text occurs anywhere in either the item name or its sub name.
                strWhere.AppendFormat(@" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                // flow_no is matched as a substring of sheet_no, so a partial sheet number finds
                // every sheet that contains it.
                strWhere.AppendFormat(@" And ( a.sheet_no like '%{0}%') ", SafeSql(param.flow_no));
            }
            // clsno_type "1" keeps only the exact class. Any other clsno_type takes every class in
            // bi_t_item_cls whose code starts with the value and whose item_flag is '0'. For
            // example, 01 picks 01, 0101 and 010203, provided those rows exist with that flag.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(@" And (c.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(@" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(@" And ( c.item_brand in ('{0}'))", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strWhere.AppendFormat(@" And ( c.item_brandname in ('{0}')) ", SafeSql(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strWhere.AppendFormat(@" And ( a.trans_no in ('{0}')) ", SafeSql(param.trans_no));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strWhere.AppendFormat(@" and a.oper_id = '{0}'", SafeSql(param.oper_id));//制单人
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strWhere.AppendFormat(@" And ( a.deal_man in ('{0}')) ", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strWhere.AppendFormat(@" And ( a.sup_no in ('{0}')) ", SafeSql(param.sup_no));
            }
            #endregion
            // strWhere is appended after the FROM list, and only then is the derived table closed
            // and the rowNum range chosen. This order is required, because any text placed after
            // the paging clause would apply to the outer select.
            strSql.Append(strWhere);
            // Page size is fixed at 20. pageIndex 1 gives rows 1 to 20, and pageIndex 3 gives
            // (3-1)*20+1 = 41 to 60. rowNum starts at 1, so a pageIndex of 0 or less produces an
            // upper bound of 0 or below and returns no rows.
            strSql.AppendFormat(@"  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            // The whole statement, with every inlined filter value, is written to the debug log.
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-明细：" + strSql);
            // There is no try/catch here, so any exception thrown by QueryTable passes to the
            // caller instead of becoming a Result.
            var resultAll = DbHelperSQL.QueryTable(strSql.ToString());
            // When the page is empty, oResult and errMsg stay unset, but bResult still becomes
            // true, so callers see success with no data. It also means a page past the last one
            // never runs the totals query.
            if (resultAll != null && resultAll.Rows != null && resultAll.Rows.Count > 0)
            {
                // The table is converted to a list of CaiGouDetailReportResult, which becomes the
                // page's rows.
                var list = JsonHelp.DataTableChangeList<CaiGouDetailReportResult>(resultAll);
                QianTaiSumResult<CaiGouDetailReportResult> resultQianTai = new QianTaiSumResult<CaiGouDetailReportResult>();
                resultQianTai.qianTaiSelList = list;
                // The totals and the record count are computed only for the first page. Later
                // pages carry rows only, so the client has to keep the figures it received with
                // page 1.
                if (param.pageIndex == 1)//第一页
                {
                    StringBuilder strSql2 = new StringBuilder();
                    // page_count is the number of matching rows, not of pages: 45 matching rows
                    // give 45, which at 20 per page means 3 pages. ISNULL turns a null sum into 0.
                    strSql2.Append(@" select count(rowNum) as page_count,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    strSql2.Append(@"ISNULL(sum(in_money),0) as in_money,ISNULL(sum(balance_money),0) as balance_money,  ");
                    strSql2.Append(@"ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt  from ( ");

                    // The inner select still computes rowNum only so that count(rowNum) has a
                    // column to count. Its FROM list must match the page query's aliases a, b, c,
                    // d, e and f, because the shared strWhere refers to them.
                    strSql2.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,a.oper_date,a.sheet_no,c.item_subno) as rowNum,");
                    strSql2.Append(@"a.in_qty,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money, a.tax_amt,a.sub_namt ");
                    strSql2.Append(@" from view_cg_total a left join bi_t_sup_item e  on (a.sup_no = e.sup_id And a.item_no = e.item_no), ");
                    strSql2.Append(@" view_sup_info b, view_item_info c, bi_t_people_info d, bi_t_branch_info f ");
                    // Reusing strWhere gives the totals exactly the same filters as the page rows.
                    strSql2.Append(strWhere);
                    strSql2.AppendFormat(@"  )aa");
                    var resultSum = DbHelperSQL.QueryTable(strSql2.ToString());
                    if (resultSum != null && resultSum.Rows != null && resultSum.Rows.Count > 0)
                    {
                        var sumList = JsonHelp.DataTableChangeList<CaiGouDetailReportResult>(resultSum);
                        // An aggregate without GROUP BY returns exactly one row, so index 0 holds
                        // the totals. Mapping that row to the detail type places each sum in the
                        // property of the same name.
                        resultQianTai.qianTaiSel = sumList[0];
                    }
                }
                // The rows and the optional totals are serialized together; errMsg is set to the
                // success text only on this path.
                result.oResult = JsonHelp.ToString(resultQianTai);
                result.errMsg = "成功";

            }
            // Reached for both empty and non-empty results; only the parameter check above returns
            // false.
            result.bResult = true;
            return result;
        }




        /// <summary>
        /// 采购报表-未审核明细查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelCaiGouDetailNotApproveReport(CaiGouReportParam param)
        {
            // Follows the same flow as SelCaiGouDetailReport, but reads rows from
            // view_cg_total_notapprove and has no del_flag condition and no bi_t_sup_item join.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 参数初始化
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@" select * from ( ");
            strSql.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,a.oper_date,a.sheet_no,c.item_subno) as rowNum,");
            strSql.Append(@"a.trans_no,a.approve_date,a.sheet_no,a.branch_no,a.sup_no,a.deal_man,a.oper_id,a.approve_man,a.item_no, ");
            strSql.Append(@"a.in_qty,a.in_price,a.sale_price,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money,a.tax, ");
            strSql.Append(@"a.tax_amt,a.real_nprice,a.sub_namt,a.cost_price,a.pay_date,a.oper_date,a.other1,a.other2,a.other3,a.unit_no, ");
            strSql.Append(@"a.unit_factor,a.valid_date,a.ms_other1,a.ms_other2,a.ms_other3,a.sale_no,b.sup_name,b.region_no,b.sup_type, ");
            strSql.Append(@"b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel,b.sup_fax,c.item_barcode,c.item_subno,c.item_name, ");
            strSql.Append(@"c.item_subname,c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_product_area, ");
            strSql.Append(@"c.item_price,c.item_sale_price,c.item_base_price,c.item_vip_price,c.item_valid_day,d.oper_name,d.oper_status,  ");
            // Compared with the detail report, this list adds approveed_id and barcode from a and
            // credit_amt and sale_man from b, and has no e.price.
            strSql.Append(@"d.dept_no,d.memo,a.sheet_sort,a.approveed_id,a.barcode, b.credit_amt, b.sale_man ");
            // All five sources are comma-joined, so each one becomes an inner join through the
            // equalities in strWhere.
            strSql.Append(" from view_cg_total_notapprove a,view_sup_info b,view_item_info c, bi_t_people_info d,bi_t_branch_info f   ");


            StringBuilder strWhere = new StringBuilder();
            // Nothing here or below tests a.del_flag, so every row the view returns within the
            // filters is listed regardless of that column.
            strWhere.Append(@" where a.item_no = c.item_no and	a.sup_no = b.supcust_no and	a.deal_man = d.oper_id and	a.branch_no = f.branch_no  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag.Equals("1"))
            {
                strWhere.Append(@" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(@" and (c.item_display_flag<>'0' or '0'='1') ");
            }
            #region 请求条件
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(@" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) like'{0}%'", SafeSql(param.branch_no));

                    }
                    else
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }

            strWhere.AppendFormat(@"And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            strWhere.AppendFormat(@"And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(@" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strWhere.AppendFormat(@" And (a.sale_no in ('{0}')) ", SafeSql(param.sale_no));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(@" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strWhere.AppendFormat(@" And ( a.sheet_no like '%{0}%') ", SafeSql(param.flow_no));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(@" And (c.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(@" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(@" And ( c.item_brand in ('{0}'))", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strWhere.AppendFormat(@" And ( c.item_brandname in ('{0}')) ", SafeSql(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strWhere.AppendFormat(@" And ( a.trans_no in ('{0}')) ", SafeSql(param.trans_no));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strWhere.AppendFormat(@" and a.oper_id = '{0}'", SafeSql(param.oper_id));//制单人
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strWhere.AppendFormat(@" And ( a.deal_man in ('{0}')) ", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strWhere.AppendFormat(@" And ( a.sup_no in ('{0}')) ", SafeSql(param.sup_no));
            }
            #endregion
            strSql.Append(strWhere);
            // Uses the same 20-row window as the detail report; pageIndex 2 returns rows 21 to 40.
            strSql.AppendFormat(@"  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            // The log label is the same as the detail report's, so the view name inside the logged
            // SQL is what tells the two apart.
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-明细：" + strSql);
            var resultAll = DbHelperSQL.QueryTable(strSql.ToString());
            if (resultAll != null && resultAll.Rows != null && resultAll.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<CaiGouDetailReportResult>(resultAll);
                QianTaiSumResult<CaiGouDetailReportResult> resultQianTai = new QianTaiSumResult<CaiGouDetailReportResult>();
                resultQianTai.qianTaiSelList = list;
                // As in the detail report, the totals query runs only for the first page.
                if (param.pageIndex == 1)//第一页
                {
                    StringBuilder strSql2 = new StringBuilder();
                    strSql2.Append(@" select count(rowNum) as page_count,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    strSql2.Append(@"ISNULL(sum(in_money),0) as in_money,ISNULL(sum(balance_money),0) as balance_money,  ");
                    strSql2.Append(@"ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt  from ( ");


                    strSql2.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,a.oper_date,a.sheet_no,c.item_subno) as rowNum,");
                    strSql2.Append(@"a.in_qty,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money, a.tax_amt,a.sub_namt ");
                    // This FROM list must keep the page query's aliases, since strWhere is shared.
                    // The page query here has no alias e, so no condition added to strWhere may
                    // use it.
                    strSql2.Append(@" from view_cg_total_notapprove a,view_sup_info b,view_item_info c, bi_t_people_info d,bi_t_branch_info f ");
                    strSql2.Append(strWhere);
                    strSql2.AppendFormat(@"  )aa");
                    var resultSum = DbHelperSQL.QueryTable(strSql2.ToString());
                    if (resultSum != null && resultSum.Rows != null && resultSum.Rows.Count > 0)
                    {
                        var sumList = JsonHelp.DataTableChangeList<CaiGouDetailReportResult>(resultSum);
                        // The single aggregate row supplies qianTaiSel.
                        resultQianTai.qianTaiSel = sumList[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultQianTai);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        ///采购报表-按机构汇总查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelCaiGouSumReport_JG(CaiGouReportParam param)
        {
            // Groups purchase lines by the first two characters of branch_no and returns one row
            // per prefix, with quantities, amounts and totals split by trans_no. Only rows with
            // del_flag '0' are counted.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 参数初始化
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@" select * from ( ");
            // strField is the aggregate select list shared by the page query and the totals query.
            // It excludes the branch_no column, which the page query appends right after; the
            // totals query uses the list unchanged.
            StringBuilder strField = new StringBuilder();
            // Each rowNum numbers a group rather than a purchase line, because ROW_NUMBER is
            // evaluated after GROUP BY. Ordering by the two-character prefix numbers the groups in
            // prefix order. minus_money is the group's sale_money minus its in_money.
            strField.Append(@" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            // sheet_no_sum counts distinct sheets within the group, so a sheet with five lines
            // counts once.
            strField.Append(@"count(distinct a.sheet_no) as sheet_no_sum,	sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            // Each CASE turns the row's trans_no into a weight of 1 or 0, and multiplying by the
            // column sums only the A rows. For example, A rows with in_qty 10 and 5 plus an F row
            // with in_qty 3 in one group give in_qty 18 and a_in_qty 15.
            strField.Append(@"sum(a.in_money) as in_money,tax_amt = sum(a.tax_amt),sub_namt = sum(a.sub_namt),sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_qty)   as a_in_qty,");
            strField.Append(@"sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_money) as a_in_money,sum(case when a.trans_no = 'A' then 1  else 0 End * a.sub_namt) as a_sub_namt,");
            // F rows get a weight of -1, so the F row with in_qty 3 yields f_in_qty -3. E rows add
            // only to e_in_qty, and rows with any other trans_no count in the overall sums only.
            strField.Append(@"sum(case when a.trans_no = 'E' then 1  else 0 End * a.in_qty)   as e_in_qty,sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_qty)   as f_in_qty,");
            strField.Append(@"sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(case when a.trans_no = 'F' then -1 else 0 End * a.sub_namt) as f_sub_namt ");
            strSql.Append(strField);
            // The group key is returned under the name branch_no and holds only the two-character
            // prefix.
            strSql.Append(@",left(a.branch_no,2) as branch_no ");
            strSql.Append(@"From view_cg_total a");
            StringBuilder strWhere = new StringBuilder();
            // This report always keeps only del_flag '0' and has no item join, so
            // item_display_flag and the item filters in param have no effect here.
            strWhere.Append(@" where a.del_flag = '0'  ");
            #region 请求条件
            // Uses the same three-way branch rule as the detail report.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(@" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) like'{0}%'", SafeSql(param.branch_no));

                    }
                    else
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }

            strWhere.AppendFormat(@"And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            strWhere.AppendFormat(@"And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strWhere.AppendFormat(@" And (a.sale_no in ('{0}')) ", SafeSql(param.sale_no));
            }
            // A trans_no filter narrows every row to one type, which leaves the split columns of
            // the other types at 0. With trans_no A, for instance, e_in_qty and f_in_qty are 0.
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strWhere.AppendFormat(@" And ( a.trans_no in ('{0}')) ", SafeSql(param.trans_no));
            }
            // GROUP BY is appended last in strWhere, after every filter, so both queries group the
            // same filtered rows. A new filter has to be added above this line, or the generated
            // SQL puts a condition after GROUP BY.
            strWhere.AppendFormat(@" Group By left(a.branch_no,2)");
            #endregion
            strSql.Append(strWhere);
            // Paging runs over groups, so page 1 holds the first 20 branch prefixes.
            strSql.AppendFormat(@"  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-按机构汇总报表：" + strSql);
            var resultAll = DbHelperSQL.QueryTable(strSql.ToString());
            if (resultAll != null && resultAll.Rows != null && resultAll.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(resultAll);
                QianTaiSumResult<CaiGouSumReportResult> resultQianTai = new QianTaiSumResult<CaiGouSumReportResult>();
                resultQianTai.qianTaiSelList = list;
                if (param.pageIndex == 1)//第一页
                {
                    StringBuilder strSql2 = new StringBuilder();
                    // Summing the per-group sums gives the grand totals, and page_count here is
                    // the number of groups. sheet_no_sum adds up each group's distinct count, so a
                    // sheet that appears in two groups counts twice.
                    strSql2.Append(@" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    strSql2.Append(@"ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    strSql2.Append(@"ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(a_sub_namt),0) as a_sub_namt,ISNULL(sum(e_in_qty),0) as e_in_qty, ");
                    strSql2.Append(@"ISNULL(sum(f_in_qty),0) as f_in_qty,ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(f_sub_namt),0) as f_sub_namt,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    // strField plus the same FROM and strWhere reproduces the grouped rows inside
                    // the derived table; the GROUP BY column need not be selected.
                    strSql2.Append(strField);
                    strSql2.Append(" From view_cg_total a ");
                    strSql2.Append(strWhere);
                    strSql2.AppendFormat(@"  )aa");
                    var resultSum = DbHelperSQL.QueryTable(strSql2.ToString());
                    if (resultSum != null && resultSum.Rows != null && resultSum.Rows.Count > 0)
                    {
                        var sumList = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(resultSum);
                        // The one aggregate row becomes qianTaiSel, mapped to
                        // CaiGouSumReportResult.
                        resultQianTai.qianTaiSel = sumList[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultQianTai);
                result.errMsg = "成功";

            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        ///采购报表-按商品汇总查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelCaiGouSumReport_Item(CaiGouReportParam param)
        {
            // Groups purchase lines per branch and item, with the same aggregate columns as
            // SelCaiGouSumReport_JG and a wider set of item and party filters. Only rows with
            // del_flag '0' are counted.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 参数初始化
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@" select * from ( ");
            StringBuilder strField = new StringBuilder();
            // ROW_NUMBER can order by a.branch_no because that column is in the GROUP BY. Groups
            // within the same branch have no further ordering key.
            strField.Append(@" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            strField.Append(@" count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            strField.Append(@" sum(a.in_money) as in_money,tax_amt=sum(a.tax_amt),sub_namt=sum(a.sub_namt),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            strField.Append(@" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,sum(case when a.trans_no= 'A' then 1 else 0 End * a.sub_namt) as a_sub_namt,");
            strField.Append(@" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            strField.Append(@" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(case when a.trans_no= 'F' then -1 else 0 End * a.sub_namt) as f_sub_namt ");
            strSql.Append(strField);
            // branch_no is shown as its two-character prefix, while grouping uses the full
            // a.branch_no. Two branches that share a prefix therefore produce separate rows
            // showing the same branch_no.
            strSql.Append(@" ,left(a.branch_no,2) as branch_no,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,");
            strSql.Append(@" b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");
            // a and b are comma-joined; the item equality at the start of strWhere makes this an
            // inner join.
            strSql.Append(@" From view_cg_total a,view_item_info b ");
            StringBuilder strWhere = new StringBuilder();
            // del_flag '0' is fixed here; the param.del_flag switch used by the detail report is
            // not read.
            strWhere.Append(@" where  a.item_no = b.item_no And a.del_flag = '0' ");
            // Applies the same display-flag switch as the detail report, here on alias b.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag.Equals("1"))
            {
                strWhere.Append(@" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(@" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            #region 请求条件
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(@" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) like'{0}%'", SafeSql(param.branch_no));

                    }
                    else
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }

            strWhere.AppendFormat(@"And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            strWhere.AppendFormat(@"And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(@" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(@" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(@" And (b.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(@" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(@" And ( b.item_brand in ('{0}'))", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strWhere.AppendFormat(@" And (a.sale_no in ('{0}')) ", SafeSql(param.sale_no));
            }
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strWhere.AppendFormat(@" And ( a.trans_no in ('{0}')) ", SafeSql(param.trans_no));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strWhere.AppendFormat(@" And ( a.deal_man in ('{0}')) ", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strWhere.AppendFormat(@" And ( a.sup_no in ('{0}')) ", SafeSql(param.sup_no));
            }
            // Every non-aggregated b column in the select list must appear in this GROUP BY. It is
            // appended after all filters, so the totals query inherits identical grouping.
            strWhere.AppendFormat(@" Group By a.branch_no,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,");
            strWhere.AppendFormat(@"b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");
            #endregion
            strSql.Append(strWhere);
            // Each page holds 20 branch-and-item groups.
            strSql.AppendFormat(@"  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-按商品总报表：" + strSql);
            var resultAll = DbHelperSQL.QueryTable(strSql.ToString());
            if (resultAll != null && resultAll.Rows != null && resultAll.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(resultAll);
                QianTaiSumResult<CaiGouSumReportResult> resultQianTai = new QianTaiSumResult<CaiGouSumReportResult>();
                resultQianTai.qianTaiSelList = list;
                if (param.pageIndex == 1)//第一页
                {
                    StringBuilder strSql2 = new StringBuilder();
                    // The totals sum the per-group values; page_count is the number of
                    // branch-and-item groups.
                    strSql2.Append(@" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    strSql2.Append(@"ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    strSql2.Append(@"ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(a_sub_namt),0) as a_sub_namt,ISNULL(sum(e_in_qty),0) as e_in_qty, ");
                    strSql2.Append(@"ISNULL(sum(f_in_qty),0) as f_in_qty,ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(f_sub_namt),0) as f_sub_namt,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    strSql2.Append(strField);
                    // The FROM text must match the page query's aliases a and b for the shared
                    // strWhere to apply.
                    strSql2.Append(" From view_cg_total a,view_item_info b  ");
                    strSql2.Append(strWhere);
                    strSql2.AppendFormat(@"  )aa");
                    var resultSum = DbHelperSQL.QueryTable(strSql2.ToString());
                    if (resultSum != null && resultSum.Rows != null && resultSum.Rows.Count > 0)
                    {
                        var sumList = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(resultSum);
                        resultQianTai.qianTaiSel = sumList[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultQianTai);
                result.errMsg = "成功";

            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        ///采购报表-按货商汇总查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelCaiGouSumReport_Sup(CaiGouReportParam param)
        {
            // Groups purchase lines per branch, item and supplier, joining view_sup_info as c.
            // Unlike the other summary methods, the page query writes its select list inline, and
            // the totals query carries its own copy of the aggregate columns.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 参数初始化
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@" select * from ( ");
            // Groups are numbered by supplier, then item sub number. Both are GROUP BY columns,
            // which is what allows them in the OVER clause.
            strSql.Append(@" select  ROW_NUMBER() Over(order by c.supcust_no,b.item_subno) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            // left(a.branch_no,2) is selected while the full a.branch_no is grouped, so the shown
            // prefix can repeat across different branches.
            strSql.Append(@" left(a.branch_no,2) as branch_no,count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            strSql.Append(@" sum(a.in_money) as in_money,tax_amt=sum(a.tax_amt),sub_namt=sum(a.sub_namt),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            strSql.Append(@" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,sum(case when a.trans_no= 'A' then 1 else 0 End * a.sub_namt) as a_sub_namt,");
            strSql.Append(@" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            strSql.Append(@" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(case when a.trans_no= 'F' then -1 else 0 End * a.sub_namt) as f_sub_namt,");
            strSql.Append(@" b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,");
            strSql.Append(@" b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax ");
            strSql.Append(@" From view_cg_total a,view_item_info b,view_sup_info c ");
            StringBuilder strWhere = new StringBuilder();
            // Adds the item and supplier join conditions and a fixed del_flag '0' condition.
            strWhere.Append(@" where  a.item_no = b.item_no and a.sup_no = c.supcust_no And a.del_flag = '0' ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag.Equals("1"))
            {
                strWhere.Append(@" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(@" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            #region 请求条件
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(@" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) like'{0}%'", SafeSql(param.branch_no));

                    }
                    else
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }

            strWhere.AppendFormat(@"And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            strWhere.AppendFormat(@"And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(@" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(@" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(@" And (b.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(@" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(@" And ( b.item_brand in ('{0}'))", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strWhere.AppendFormat(@" And (a.sale_no in ('{0}')) ", SafeSql(param.sale_no));
            }
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strWhere.AppendFormat(@" And ( a.trans_no in ('{0}')) ", SafeSql(param.trans_no));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strWhere.AppendFormat(@" And ( a.deal_man in ('{0}')) ", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The supplier filter tests c.supcust_no, which equals a.sup_no through the join.
                strWhere.AppendFormat(@" And ( c.supcust_no in ('{0}')) ", SafeSql(param.sup_no));
            }
            // The GROUP BY includes b.item_valid_day, which is not selected, so items that differ
            // only in that column still form separate groups. This clause closes strWhere, so the
            // totals query groups the same way.
            strWhere.AppendFormat(@" Group By a.branch_no,b.item_no,b.item_subno,b.item_barcode,b.item_valid_day,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            strWhere.AppendFormat(@"b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email, c.sup_tel, c.sup_fax ");
            #endregion
            strSql.Append(strWhere);
            // Each page holds 20 supplier-and-item groups.
            strSql.AppendFormat(@"  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-按货商总报表：" + strSql);
            var resultAll = DbHelperSQL.QueryTable(strSql.ToString());
            if (resultAll != null && resultAll.Rows != null && resultAll.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(resultAll);
                QianTaiSumResult<CaiGouSumReportResult> resultQianTai = new QianTaiSumResult<CaiGouSumReportResult>();
                resultQianTai.qianTaiSelList = list;
                if (param.pageIndex == 1)//第一页
                {

                    StringBuilder strSql2 = new StringBuilder();
                    strSql2.Append(@" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    strSql2.Append(@"ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    strSql2.Append(@"ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(a_sub_namt),0) as a_sub_namt,ISNULL(sum(e_in_qty),0) as e_in_qty, ");
                    strSql2.Append(@"ISNULL(sum(f_in_qty),0) as f_in_qty,ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(f_sub_namt),0) as f_sub_namt,ISNULL(sum(minus_money),0) as minus_money from ( ");


                    // This aggregate list is written separately from the page query's. Its ORDER
                    // BY differs, which does not change the count or the sums. Any aggregate added
                    // to the page query needs a matching column here to be totalled.
                    strSql2.Append(@" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
                    strSql2.Append(@" count(distinct a.sheet_no) as sheet_no_sum,	sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
                    strSql2.Append(@"sum(a.in_money) as in_money,tax_amt = sum(a.tax_amt),sub_namt = sum(a.sub_namt),sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_qty)   as a_in_qty,");
                    strSql2.Append(@"sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_money) as a_in_money,sum(case when a.trans_no = 'A' then 1  else 0 End * a.sub_namt) as a_sub_namt,");
                    strSql2.Append(@"sum(case when a.trans_no = 'E' then 1  else 0 End * a.in_qty)   as e_in_qty,sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_qty)   as f_in_qty,");
                    strSql2.Append(@"sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(case when a.trans_no = 'F' then -1 else 0 End * a.sub_namt) as f_sub_namt ");

                    // Uses the same aliases a, b and c as the page query, as the shared strWhere
                    // requires.
                    strSql2.Append("  From view_cg_total a,view_item_info b,view_sup_info c  ");
                    strSql2.Append(strWhere);
                    strSql2.AppendFormat(@"  )aa");
                    var resultSum = DbHelperSQL.QueryTable(strSql2.ToString());
                    if (resultSum != null && resultSum.Rows != null && resultSum.Rows.Count > 0)
                    {
                        var sumList = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(resultSum);
                        resultQianTai.qianTaiSel = sumList[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultQianTai);
                result.errMsg = "成功";

            }
            // Success is reported whether or not any group was found.
            result.bResult = true;
            return result;
        }

        /// <summary>
        ///采购报表-历史进价查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelCaiGouReport_LiShiJinJia(CaiGouReportParam param)
        {
            // Lists individual purchase lines ordered so that all purchases of one item from one
            // supplier in one branch appear together by date. Prices are also expressed per
            // unit_factor, and the totals cover only amounts.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 参数初始化
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@" select * from ( ");
            // Orders by branch, item sub number, supplier, then operation date, so consecutive
            // rows show one item's purchase price history from one supplier within a branch.
            strSql.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,c.item_subno,b.supcust_no,a.oper_date) as rowNum, ");
            strSql.Append(@" a.trans_no,a.approve_date,a.sheet_no,a.branch_no,a.sup_no,a.deal_man,a.oper_id,a.approve_man,a.item_no,a.in_qty,a.in_price, ");
            // real_in_qty divides in_qty by unit_factor, falling back to 1 when the factor is 0;
            // real_in_price multiplies in_price by unit_factor. With in_qty 24, in_price 1.5 and
            // unit_factor 12 these give 2 and 18. With a factor of 0, the quantity stays 24 and
            // the price becomes 0.
            strSql.Append(@" a.in_qty/case when unit_factor <> 0 then unit_factor else 1 end  as real_in_qty,a.in_price*unit_factor as real_in_price, ");
            strSql.Append(@" a.sale_price,a.sale_money,a.in_money,a.sale_money - a.in_money as minus_money,a.oper_date,a.unit_no, a.unit_factor,a.sale_no, ");
            strSql.Append(@" b.supcust_no, b.sup_name, b.region_no, b.sup_man, b.sup_addr,b.zip,b.sup_email, b.sup_tel, b.sup_fax,c.item_barcode, ");
            strSql.Append(@" c.item_subno, c.item_name,c.item_clsno, c.item_brand, c.item_brandname,c.item_size,c.item_product_area, d.dept_no  ");
            // Unlike the detail report, there is no bi_t_branch_info join and no bi_t_sup_item
            // join, so a line's branch need not exist in bi_t_branch_info.
            strSql.Append(@" FROM view_cg_total a, view_sup_info b, view_item_info c, bi_t_people_info d   ");

            StringBuilder strWhere = new StringBuilder();
            // Inner-join conditions for the four comma-listed sources.
            strWhere.Append(@" where a.item_no = c.item_no and a.sup_no = b.supcust_no and a.deal_man = d.oper_id ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag.Equals("1"))
            {
                strWhere.Append(@" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(@" and (c.item_display_flag<>'0' or '0'='1') ");
            }
            // Uses the same del_flag switch as the detail report.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag.Equals("1"))
            {
                strWhere.Append(@" and (a.del_flag = '0' Or '1' = '1') ");
            }
            else
            {
                strWhere.Append(@" and (a.del_flag = '0' Or '0' = '1') ");
            }
            #region 请求条件
            // Uses the same three-way branch rule as the detail report.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(@" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) like'{0}%'", SafeSql(param.branch_no));

                    }
                    else
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }

            strWhere.AppendFormat(@"And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            strWhere.AppendFormat(@"And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(@" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(@" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strWhere.AppendFormat(@" And ( a.sheet_no like '%{0}%') ", SafeSql(param.flow_no));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(@" And ( c.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(@" And c.item_clsno in( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(@" And ( c.item_brand in ('{0}'))", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strWhere.AppendFormat(@" And (a.sale_no in ('{0}')) ", SafeSql(param.sale_no));
            }
            // An exact brand-name match. This report has no trans_no, oper_id or deal_man filter.
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strWhere.AppendFormat(@" And (c.item_brandname  in ('{0}')) ", SafeSql(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strWhere.AppendFormat(@" And ( a.sup_no in ('{0}')) ", SafeSql(param.sup_no));
            }
            #endregion
            strSql.Append(strWhere);
            // Uses the same 20-line page as the detail report.
            strSql.AppendFormat(@"  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-历史进价查询：" + strSql);
            var resultAll = DbHelperSQL.QueryTable(strSql.ToString());
            if (resultAll != null && resultAll.Rows != null && resultAll.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<CaiGouDetailReport_LiShiJinJiaResult>(resultAll);
                QianTaiSumResult<CaiGouDetailReport_LiShiJinJiaResult> resultQianTai = new QianTaiSumResult<CaiGouDetailReport_LiShiJinJiaResult>();
                resultQianTai.qianTaiSelList = list;
                if (param.pageIndex == 1)//第一页
                {
                    StringBuilder strSql2 = new StringBuilder();
                    // Only page_count, minus_money, sale_money and in_money are totalled; no
                    // quantity totals are produced.
                    strSql2.Append(@" select count(rowNum) as page_count,ISNULL(sum(minus_money),0) as minus_money, ");
                    strSql2.Append(@" ISNULL(sum(sale_money),0) as sale_money,ISNULL(sum(in_money),0) as in_money  from ( ");

                    // The inner select keeps the page query's FROM aliases so strWhere applies
                    // unchanged; its rowNum exists only to be counted.
                    strSql2.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,c.item_subno,b.supcust_no,a.oper_date) as rowNum,");
                    strSql2.Append(@" a.sale_money - a.in_money as minus_money,a.sale_money,a.in_money ");
                    strSql2.Append(@" FROM view_cg_total a, view_sup_info b, view_item_info c, bi_t_people_info d  ");

                    strSql2.Append(strWhere);
                    strSql2.AppendFormat(@"  )aa");
                    var resultSum = DbHelperSQL.QueryTable(strSql2.ToString());
                    if (resultSum != null && resultSum.Rows != null && resultSum.Rows.Count > 0)
                    {
                        // The totals row maps to CaiGouDetailReport_LiShiJinJiaResult.
                        var sumList = JsonHelp.DataTableChangeList<CaiGouDetailReport_LiShiJinJiaResult>(resultSum);
                        resultQianTai.qianTaiSel = sumList[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultQianTai);
                result.errMsg = "成功";

            }
            result.bResult = true;
            return result;
        }



        /// <summary>
        ///采购报表-按机构日查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelCaiGouRiReport_JG(CaiGouReportParam param)
        {
            // Groups purchase lines by two-character branch prefix and calendar day, adding a
            // tax-excluded amount. It joins view_item_info only to read item_in_tax and applies no
            // del_flag or display-flag condition.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 参数初始化
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@" select * from ( ");
            StringBuilder strField = new StringBuilder();
            // convert with style 112 turns the date into an eight-digit yyyymmdd string, so all
            // times within one day fall into the same group. Groups are numbered by prefix, then
            // day.
            strField.Append(@" select  ROW_NUMBER() Over(order by left(a.branch_no,2),convert(varchar,a.oper_date,112)) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            strField.Append(@"count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            strField.Append(@"sum(a.in_money) as in_money,tax_amt = sum(a.tax_amt),sub_namt = sum(a.sub_namt),sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_qty) as a_in_qty,");
            // This list has no a_sub_namt or f_sub_namt, unlike the summary reports.
            strField.Append(@"sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_money) as a_in_money,");
            strField.Append(@"sum(case when a.trans_no = 'E' then 1  else 0 End * a.in_qty)   as e_in_qty,sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            // notax_money divides each line's in_money by 1 plus the item's item_in_tax before
            // summing, so in_money 113 with item_in_tax 0.13 gives 100. A null item_in_tax counts
            // as 0, leaving in_money unchanged.
            strField.Append(@"sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");
            strSql.Append(strField);
            // The day key is returned as oper_date in yyyymmdd text.
            strSql.Append(@",left(a.branch_no,2) as branch_no,convert(varchar,a.oper_date,112) as oper_date ");
            strSql.Append(@"From view_cg_total a, view_item_info b");
            StringBuilder strWhere = new StringBuilder();
            // Only the item join is fixed here; no del_flag or item_display_flag test appears
            // anywhere in this method.
            strWhere.Append(@" where a.item_no=b.item_no ");
            #region 请求条件
            // The length test used by the other reports is absent here. Any non-blank branch_no
            // becomes either a LIKE prefix pattern against the two-character branch prefix
            // (branch_type "1") or the argument to fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    strWhere.AppendFormat(@" and  left(a.branch_no,2) like'{0}%'", SafeSql(param.branch_no));

                }
                else
                {
                    strWhere.AppendFormat(@" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }
            }

            // Only branch and date filters exist in this report; item, supplier and other criteria
            // in param are ignored.
            strWhere.AppendFormat(@"And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            strWhere.AppendFormat(@"And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            // GROUP BY prefix and day closes strWhere, so the totals query groups the same way.
            strWhere.AppendFormat(@" Group By left(a.branch_no,2),convert(varchar,a.oper_date,112)");
            #endregion
            strSql.Append(strWhere);
            // Each page holds 20 prefix-and-day groups.
            strSql.AppendFormat(@"  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购日报表-按机构查询：" + strSql);
            var resultAll = DbHelperSQL.QueryTable(strSql.ToString());
            if (resultAll != null && resultAll.Rows != null && resultAll.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(resultAll);
                QianTaiSumResult<CaiGouRiReportResult> resultQianTai = new QianTaiSumResult<CaiGouRiReportResult>();
                resultQianTai.qianTaiSelList = list;
                if (param.pageIndex == 1)//第一页
                {
                    StringBuilder strSql2 = new StringBuilder();
                    // page_count counts the prefix-and-day groups, and notax_money and the other
                    // columns are summed across them.
                    strSql2.Append(@" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    strSql2.Append(@"ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    strSql2.Append(@"ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty,ISNULL(sum(f_in_qty),0) as f_in_qty, ");
                    strSql2.Append(@"ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    strSql2.Append(strField);
                    strSql2.Append(" From view_cg_total a, view_item_info b ");
                    strSql2.Append(strWhere);
                    strSql2.AppendFormat(@"  )aa");
                    var resultSum = DbHelperSQL.QueryTable(strSql2.ToString());
                    if (resultSum != null && resultSum.Rows != null && resultSum.Rows.Count > 0)
                    {
                        var sumList = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(resultSum);
                        resultQianTai.qianTaiSel = sumList[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultQianTai);
                result.errMsg = "成功";

            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        ///采购报表-按商品日查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelCaiGouRiReport_Item(CaiGouReportParam param)
        {
            // Groups purchase lines per branch, day and item, with the same aggregate columns as
            // SelCaiGouRiReport_JG and the same filters as SelCaiGouSumReport_Item. No del_flag
            // condition applies.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 参数初始化
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@" select * from ( ");
            StringBuilder strField = new StringBuilder();
            // Groups are numbered by a.branch_no alone, which is a GROUP BY column.
            strField.Append(@" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            strField.Append(@" count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            strField.Append(@" sum(a.in_money) as in_money,tax_amt=sum(a.tax_amt),sub_namt=sum(a.sub_namt),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            strField.Append(@" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,");
            strField.Append(@" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            // The tax-excluded amount is computed per line, as in SelCaiGouRiReport_JG.
            strField.Append(@" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");
            strSql.Append(strField);
            // Shows the two-character branch prefix and the yyyymmdd day alongside the item
            // columns, while grouping uses the full branch_no.
            strSql.Append(@" ,left(a.branch_no,2) as branch_no,convert(varchar,a.oper_date,112) as oper_date,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,");
            strSql.Append(@" b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");
            strSql.Append(@" From view_cg_total a,view_item_info b ");
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(@" where  a.item_no = b.item_no  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag.Equals("1"))
            {
                strWhere.Append(@" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(@" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            #region 请求条件
            // Unlike SelCaiGouRiReport_JG, this method keeps the length test: a value over two
            // characters means an exact branch or *.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(@" and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) like'{0}%'", SafeSql(param.branch_no));

                    }
                    else
                    {
                        strWhere.AppendFormat(@" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }

            strWhere.AppendFormat(@"And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            strWhere.AppendFormat(@"And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(@" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(@" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(@" And (b.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(@" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(@" And ( b.item_brand in ('{0}'))", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strWhere.AppendFormat(@" And (a.sale_no in ('{0}')) ", SafeSql(param.sale_no));
            }
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strWhere.AppendFormat(@" And ( a.trans_no in ('{0}')) ", SafeSql(param.trans_no));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strWhere.AppendFormat(@" And ( a.deal_man in ('{0}')) ", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strWhere.AppendFormat(@" And ( a.sup_no in ('{0}')) ", SafeSql(param.sup_no));
            }
            // Groups by branch, day and every selected item column. The clause comes last in
            // strWhere, so the totals query sees the same groups.
            strWhere.AppendFormat(@" Group By a.branch_no,convert(varchar,a.oper_date,112),b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,");
            strWhere.AppendFormat(@"b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");
            #endregion
            strSql.Append(strWhere);
            strSql.AppendFormat(@"  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购日报表-按商品查询：" + strSql);
            var resultAll = DbHelperSQL.QueryTable(strSql.ToString());
            if (resultAll != null && resultAll.Rows != null && resultAll.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(resultAll);
                QianTaiSumResult<CaiGouRiReportResult> resultQianTai = new QianTaiSumResult<CaiGouRiReportResult>();
                resultQianTai.qianTaiSelList = list;
                if (param.pageIndex == 1)//第一页
                {
                    StringBuilder strSql2 = new StringBuilder();
                    // The totals cover all branch-day-item groups, and page_count is their number.
                    strSql2.Append(@" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    strSql2.Append(@"ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    strSql2.Append(@"ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty, ");
                    strSql2.Append(@"ISNULL(sum(f_in_qty),0) as f_in_qty,ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    strSql2.Append(strField);
                    strSql2.Append(" From view_cg_total a,view_item_info b  ");
                    strSql2.Append(strWhere);
                    strSql2.AppendFormat(@"  )aa");
                    var resultSum = DbHelperSQL.QueryTable(strSql2.ToString());
                    if (resultSum != null && resultSum.Rows != null && resultSum.Rows.Count > 0)
                    {
                        var sumList = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(resultSum);
                        resultQianTai.qianTaiSel = sumList[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultQianTai);
                result.errMsg = "成功";

            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        ///采购报表-按货商日查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelCaiGouRiReport_Sup(CaiGouReportParam param)
        {
            // Groups purchase lines per branch, day, item and supplier, joining view_sup_info as
            // c. The shared aggregate list serves both queries.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 参数初始化
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@" select * from ( ");
            StringBuilder strField = new StringBuilder();
            // Groups are numbered by supplier, then item sub number.
            strField.Append(@" select  ROW_NUMBER() Over(order by c.supcust_no,b.item_subno) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            strField.Append(@" count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            strField.Append(@" sum(a.in_money) as in_money,tax_amt=sum(a.tax_amt),sub_namt=sum(a.sub_namt),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            strField.Append(@" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,");
            strField.Append(@" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            strField.Append(@" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");
            strSql.Append(strField);
            strSql.Append(@" ,left(a.branch_no,2) as branch_no,convert(varchar,a.oper_date,112) as oper_date,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,");
            strSql.Append(@" b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax ");
            strSql.Append(@" From view_cg_total a,view_item_info b,view_sup_info c ");
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(@" where  a.item_no = b.item_no and a.sup_no = c.supcust_no ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag.Equals("1"))
            {
                strWhere.Append(@" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                strWhere.Append(@" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            #region 请求条件
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // With branch_type "1", the two-character prefix must equal the value or *, an
                // exact test rather than the LIKE prefix used in the other daily reports.
                // Otherwise fn_branch_area supplies the allowed prefixes. There is no length test.
                if (param.branch_type == "1")
                {
                    strWhere.AppendFormat(@" and  left(a.branch_no,2) in('{0}','*') ", SafeSql(param.branch_no));
                }
                else
                {
                    strWhere.AppendFormat(@" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }
            }

            strWhere.AppendFormat(@"And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            strWhere.AppendFormat(@"And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strWhere.AppendFormat(@" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(@" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(@" And (b.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(@" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(@" And ( b.item_brand in ('{0}'))", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strWhere.AppendFormat(@" And (a.sale_no in ('{0}')) ", SafeSql(param.sale_no));
            }
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strWhere.AppendFormat(@" And ( a.trans_no in ('{0}')) ", SafeSql(param.trans_no));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strWhere.AppendFormat(@" And ( a.deal_man in ('{0}')) ", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The supplier filter tests c.supcust_no, which is tied to a.sup_no by the join.
                strWhere.AppendFormat(@" And (c.supcust_no in ('{0}')) ", SafeSql(param.sup_no));
            }
            // The GROUP BY includes the day and b.item_valid_day; the latter is not selected but
            // still splits groups.
            strWhere.AppendFormat(@" Group By a.branch_no,convert(varchar,a.oper_date,112),b.item_no,b.item_subno,b.item_barcode,b.item_valid_day,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname, ");
            strWhere.AppendFormat(@"b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax ");
            #endregion
            strSql.Append(strWhere);
            strSql.AppendFormat(@"  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购日报表-按货商查询：" + strSql);
            var resultAll = DbHelperSQL.QueryTable(strSql.ToString());
            if (resultAll != null && resultAll.Rows != null && resultAll.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(resultAll);
                QianTaiSumResult<CaiGouRiReportResult> resultQianTai = new QianTaiSumResult<CaiGouRiReportResult>();
                resultQianTai.qianTaiSelList = list;
                if (param.pageIndex == 1)//第一页
                {
                    StringBuilder strSql2 = new StringBuilder();
                    strSql2.Append(@" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    strSql2.Append(@"ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    strSql2.Append(@"ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty,ISNULL(sum(f_in_qty),0) as f_in_qty,");
                    strSql2.Append(@"ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    // strField is reused, so the totals query aggregates the same columns as the
                    // page rows.
                    strSql2.Append(strField);
                    strSql2.Append("  From view_cg_total a,view_item_info b,view_sup_info c  ");
                    strSql2.Append(strWhere);
                    strSql2.AppendFormat(@"  )aa");
                    var resultSum = DbHelperSQL.QueryTable(strSql2.ToString());
                    if (resultSum != null && resultSum.Rows != null && resultSum.Rows.Count > 0)
                    {
                        var sumList = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(resultSum);
                        // The single aggregate row fills qianTaiSel.
                        resultQianTai.qianTaiSel = sumList[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultQianTai);
                result.errMsg = "成功";

            }
            // Success is reported even when the page is empty.
            result.bResult = true;
            return result;
        }
    }
}
