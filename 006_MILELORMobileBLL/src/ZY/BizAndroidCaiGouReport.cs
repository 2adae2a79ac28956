/*
 * Builds and runs paged purchase report queries against SQL Server views and returns the results
 * as JSON inside a Result. Each public method checks the parameter object and fills missing begin
 * and end dates with today's bounds. It then builds a column list and a separate WHERE/GROUP BY
 * fragment from the optional filters, and runs the page query with an outer select that keeps 20
 * row numbers. When that page has rows and the first page was asked for, the same fragment is
 * reused in a second query that totals every matching row. Both results are then serialised
 * together. Text filter values pass through SqlText before being placed inside quoted SQL
 * literals.
 */
using System;
using System.Data;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Holds no fields, so every method works only from its parameter object and the database, and
    /// calls do not affect each other.
    /// </summary>
    public class BizAndroidCaiGouReport : IAndroidCaiGouReport
    {

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal without ending
        /// it early; for example O'Neil becomes O''Neil. Null is returned as null, which
        /// AppendFormat writes as nothing, leaving an empty literal. Every text value formatted
        /// into a query in this class goes through here first.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 采购报表
        /// <summary>
        /// Returns one page of purchase detail lines from view_cg_total, joined to supplier, item,
        /// staff and branch data, plus totals over all matching lines when the first page is asked
        /// for. oResult holds the JSON of a QianTaiSumResult whose qianTaiSelList is the page and
        /// whose qianTaiSel is the totals row.
        /// </summary>
        public override Result SelCaiGouDetailReport(CaiGouReportParam param)
        {
            var result = new Result();
            // bResult starts false but is set true at the end even when no rows match; in that
            // case oResult and errMsg stay unset, so an empty page is told apart from a rejected
            // call by oResult rather than bResult.
            result.bResult = false;

            // A null parameter object, or any softid other than exactly -7, stops the call here
            // before any query runs; the caller gets a new Result holding only the error message.
            if (param == null || param.softid != -7)
                return new Result { errMsg = "企业ID为空或不合法，请上传企业ID!" };


            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // A blank begin date becomes today's date in yyyy-MM-dd form followed by
                // 00:00:00.000. The value is written back into param, so the caller's object keeps
                // the filled date after the call.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // A blank end date becomes today at 23:59:59.900, so with both dates blank the
                // report covers only the current day. Dates supplied by the caller are used as
                // given, without parsing or range checks.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }


            StringBuilder sb_select = new StringBuilder();
            // The inner query numbers every matching row and the outer select * keeps only the
            // current page; the subquery is closed with the alias aa after the WHERE fragment is
            // appended.
            sb_select.Append(@" select * from ( ");
            // Rows are numbered by branch, operation date, sheet number and item sub-number; the
            // paging range at the end relies on this order being the same on each call for
            // consecutive pages.
            sb_select.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,a.oper_date,a.sheet_no,c.item_subno) as rowNum,");

            sb_select.Append(@"a.trans_no,a.approve_date,a.sheet_no,a.branch_no,a.sup_no,a.deal_man,a.oper_id,a.approve_man,a.item_no, ");
            // balance_money is computed per line as sale_money minus in_money, and the totals
            // query below sums this same expression.
            sb_select.Append(@"a.in_qty,a.in_price,a.sale_price,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money,a.tax, ");
            sb_select.Append(@"a.tax_amt,a.real_nprice,a.sub_namt,a.cost_price,a.pay_date,a.oper_date,a.other1,a.other2,a.other3,a.unit_no, ");
            sb_select.Append(@"a.unit_factor,a.valid_date,a.ms_other1,a.ms_other2,a.ms_other3,a.sale_no,b.sup_name,b.region_no,b.sup_type, ");
            sb_select.Append(@"b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel,b.sup_fax,c.item_barcode,c.item_subno,c.item_name, ");
            sb_select.Append(@"c.item_subname,c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_product_area, ");
            sb_select.Append(@"c.item_price,c.item_sale_price,c.item_base_price,c.item_vip_price,c.item_valid_day,d.oper_name,d.oper_status,  ");
            sb_select.Append(@"d.dept_no,d.memo,a.sheet_sort, e.price, a.voucher_no,f.branch_name  ");


            // The left join keeps lines that have no supplier-item row in bi_t_sup_item, in which
            // case e.price comes back as NULL. The other four sources are comma-joined and tied to
            // a only by the conditions at the start of Sb_whit.
            sb_select.Append(@" from view_cg_total a left join bi_t_sup_item e  on (a.sup_no = e.sup_id And a.item_no = e.item_no), ");
            sb_select.Append(@" view_sup_info b, view_item_info c, bi_t_people_info d, bi_t_branch_info f ");




            // Sb_whit holds the WHERE clause apart from the column list so the same filters can be
            // appended both to the page query and to the totals query; each optional filter below
            // adds one AND condition to it.
            StringBuilder Sb_whit = new StringBuilder();
            // These equalities are the join conditions for the comma-joined sources; a line whose
            // item, supplier, staff member or branch has no matching row is dropped from both
            // queries.
            Sb_whit.Append(@" where a.item_no = c.item_no And a.sup_no = b.supcust_no And a.deal_man = d.oper_id And a.branch_no = f.branch_no  ");

            // With item_display_flag "1" the OR '1'='1' makes the condition always true, so items
            // are not filtered on display flag. With any other value, including null, only items
            // whose item_display_flag differs from '0' stay; under SQL rules a NULL flag also
            // fails the <> test and is dropped.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                Sb_whit.Append(" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                Sb_whit.Append(" and (c.item_display_flag<>'0' or '0'='1') ");
            }

            // The same switch for del_flag: "1" keeps lines with any del_flag, while any other
            // value keeps only lines whose del_flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.del_flag) && param.del_flag == "1")
            {
                Sb_whit.Append(" and (a.del_flag = '0' Or '1' = '1') ");
            }
            else
            {
                Sb_whit.Append(" and (a.del_flag = '0' Or '0' = '1') ");
            }

            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A branch_no longer than two characters is taken as a full branch number and
                // matched exactly; '*' is accepted alongside it, so lines stored under branch '*'
                // appear whichever branch is asked for.
                if (param.branch_no.Length > 2)
                {
                    Sb_whit.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));

                }
                else
                {
                    // A value of at most two characters is treated as a branch prefix. With
                    // branch_type "1" it is a LIKE prefix match on the first two characters: "01"
                    // matches branch numbers starting 01, and a single "0" matches every prefix
                    // that begins with 0.
                    if (param.branch_type == "1")
                    {
                        Sb_whit.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlText(param.branch_no));

                    }
                    else
                    {
                        // Any other branch_type passes the value to the database function
                        // fn_branch_area and keeps lines whose two-character branch prefix appears
                        // in the branch_no column it returns.
                        Sb_whit.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }

            // The date range is always applied and includes both ends. This fragment starts
            // without a space and relies on the text before it ending in a space or a closing
            // parenthesis; keep that true when inserting filters ahead of it.
            Sb_whit.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            Sb_whit.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

            // sech_key is a substring search across item number, item barcode, sub-number and
            // barcode in view_item_subno; because it lands inside LIKE patterns, any % or _ in the
            // key acts as a wildcard.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                Sb_whit.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE "
                                        + "item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }

            // Filters written as in ('{0}') compare with one quoted value. Quotes in the input are
            // doubled, so a comma-separated list such as A,F is matched as the single text A,F
            // rather than as two values.
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                Sb_whit.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlText(param.sale_no));
            }

            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                // The item name filter is a substring match on either item_name or item_subname,
                // so a hit in either field keeps the line.
                Sb_whit.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            // flow_no keeps any sheet number that contains it, so a short fragment can match many
            // sheets.
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                Sb_whit.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlText(param.flow_no));
            }

            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // clsno_type "1" matches the class code exactly. Any other value keeps every class
                // in bi_t_item_cls whose code starts with the input and whose item_flag is '0', so
                // "01" also covers "0101" and "010203".
                if (param.clsno_type == "1")
                {
                    Sb_whit.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    Sb_whit.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }


            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                Sb_whit.AppendFormat(" And ( c.item_brand in ('{0}'))", SqlText(param.item_brand));
            }

            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                Sb_whit.AppendFormat(" And ( c.item_brandname in ('{0}')) ", SqlText(param.item_brandname));
            }

            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                Sb_whit.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlText(param.trans_no));
            }

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                // oper_id is compared with plain equality, while the fields after it use in with a
                // single literal; both forms compare against one value.
                Sb_whit.AppendFormat(" and a.oper_id = '{0}'", SqlText(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                Sb_whit.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlText(param.deal_man));
            }

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                Sb_whit.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlText(param.sup_no));
            }

            // Append copies the WHERE text as it stands now; Sb_whit is not changed after this
            // point, so the totals query below receives exactly the same filters.
            sb_select.Append(Sb_whit);

            // Pages hold 20 rows and pageIndex counts from 1: pageIndex 3 keeps row numbers 41 to
            // 60. A pageIndex of 0 or less gives a range that ends at 0 or below, which no
            // ROW_NUMBER value reaches, so the page is empty.
            sb_select.AppendFormat(@"  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            // The full SQL text is written at debug level before it runs, which shows the exact
            // statement built from a given param.
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-明细："
                + sb_select.ToString());
            // A null table or zero rows skips both the serialisation and the totals query, leaving
            // oResult unset.
            DataTable res_dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_select.ToString());
            if (res_dt != null && res_dt.Rows != null && res_dt.Rows.Count > 0)
            {
                var command_selList = JsonHelp.DataTableChangeList<CaiGouDetailReportResult>(res_dt);

                var qianTaiSelResult = new QianTaiSumResult<CaiGouDetailReportResult>();
                qianTaiSelResult.qianTaiSelList = command_selList;

                // Totals are computed only for the first page, so later pages come back with
                // qianTaiSel unset and the client has to keep the totals it got with page 1.
                if (param.pageIndex == 1)
                {
                    StringBuilder sb_sum = new StringBuilder();
                    // count(rowNum) counts every row that passes the filters across all pages and
                    // returns it under the column name page_count; ISNULL turns a sum with no
                    // non-null values into 0.
                    sb_sum.Append(" select count(rowNum) as page_count,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    sb_sum.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(balance_money),0) as balance_money,  ");
                    sb_sum.Append("ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt  from ( ");
                    // The inner query repeats the page query's FROM and numbering but selects only
                    // the summed columns, and no rowNum range is applied, so the totals cover
                    // every matching line.
                    sb_sum.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,a.oper_date,a.sheet_no,c.item_subno) as rowNum,");

                    sb_sum.Append(@"a.in_qty,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money, a.tax_amt,a.sub_namt ");
                    sb_sum.Append(@" from view_cg_total a left join bi_t_sup_item e  on (a.sup_no = e.sup_id And a.item_no = e.item_no), ");
                    sb_sum.Append(@" view_sup_info b, view_item_info c, bi_t_people_info d, bi_t_branch_info f ");

                    sb_sum.Append(Sb_whit);

                    sb_sum.AppendFormat(@"  )aa");
                    DataTable res_dt_sum = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_sum.ToString());
                    if (res_dt_sum != null && res_dt_sum.Rows != null && res_dt_sum.Rows.Count > 0)
                    {
                        // The single totals row is mapped into the same result type as the page
                        // lines, and the first element of that list becomes qianTaiSel.
                        var command_sumList = JsonHelp.DataTableChangeList<CaiGouDetailReportResult>(res_dt_sum);

                        qianTaiSelResult.qianTaiSel = command_sumList[0];
                    }

                }

                // The page list and the optional totals are serialised together into one JSON
                // string carried by oResult.
                result.oResult = JsonHelp.ToString(qianTaiSelResult);
                result.errMsg = "成功";
            }

            result.bResult = true;

            return result;
        }


        /// <summary>
        /// Follows the same steps and filters as SelCaiGouDetailReport but reads
        /// view_cg_total_notapprove. It has no del_flag switch and no bi_t_sup_item join, and
        /// returns approveed_id, barcode, credit_amt and sale_man in place of e.price.
        /// </summary>
        public override Result SelCaiGouDetailNotApproveReport(CaiGouReportParam param)
        {
            var result = new Result();
            result.bResult = false;

            // A null param or any softid other than -7 ends the call with only an error message
            // set, before dates are filled or SQL is built.
            if (param == null || param.softid != -7)
                return new Result { errMsg = "企业ID为空或不合法，请上传企业ID!" };


            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // The default dates match the detail report: today from midnight to 23:59:59.900,
                // written back into param.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }


            StringBuilder sb_select = new StringBuilder();
            sb_select.Append(@" select * from ( ");
            sb_select.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,a.oper_date,a.sheet_no,c.item_subno) as rowNum,");

            sb_select.Append(@"a.trans_no,a.approve_date,a.sheet_no,a.branch_no,a.sup_no,a.deal_man,a.oper_id,a.approve_man,a.item_no, ");
            sb_select.Append(@"a.in_qty,a.in_price,a.sale_price,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money,a.tax, ");
            sb_select.Append(@"a.tax_amt,a.real_nprice,a.sub_namt,a.cost_price,a.pay_date,a.oper_date,a.other1,a.other2,a.other3,a.unit_no, ");
            sb_select.Append(@"a.unit_factor,a.valid_date,a.ms_other1,a.ms_other2,a.ms_other3,a.sale_no,b.sup_name,b.region_no,b.sup_type, ");
            sb_select.Append(@"b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel,b.sup_fax,c.item_barcode,c.item_subno,c.item_name, ");
            sb_select.Append(@"c.item_subname,c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_product_area, ");
            sb_select.Append(@"c.item_price,c.item_sale_price,c.item_base_price,c.item_vip_price,c.item_valid_day,d.oper_name,d.oper_status,  ");
            // These columns replace e.price from the approved detail report; the first two come
            // from the not-approved view and the next two from supplier info.
            sb_select.Append(@"d.dept_no,d.memo,a.sheet_sort,a.approveed_id,a.barcode, b.credit_amt, b.sale_man, a.voucher_no,f.branch_name  ");
 

            // All five sources are comma-joined, so each line needs a match in every one of them
            // through the conditions at the start of Sb_whit.
            sb_select.Append(@" from view_cg_total_notapprove a,view_sup_info b,view_item_info c, bi_t_people_info d,bi_t_branch_info f   ");

            StringBuilder Sb_whit = new StringBuilder();
            // The gaps between the join conditions in this literal are tab characters, which SQL
            // accepts as whitespace.
            Sb_whit.Append(" where a.item_no = c.item_no and\ta.sup_no = b.supcust_no and\ta.deal_man = d.oper_id and\ta.branch_no = f.branch_no  ");

            // Display-flag handling is the same as in the approved detail report. This method has
            // no del_flag switch, so lines are not filtered on del_flag at all.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                Sb_whit.Append(" and (c.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                Sb_whit.Append(" and (c.item_display_flag<>'0' or '0'='1') ");
            }

            // Branch filtering follows the same three cases as the approved report. A value longer
            // than two characters is matched exactly, together with '*'; a shorter one becomes a
            // LIKE prefix or an fn_branch_area lookup, chosen by branch_type.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    Sb_whit.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));

                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        Sb_whit.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlText(param.branch_no));

                    }
                    else
                    {
                        Sb_whit.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }

            // The inclusive date range on oper_date is always part of the WHERE fragment,
            // whichever optional filters are set.
            Sb_whit.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            Sb_whit.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

            // The same four-column substring search as the approved report, so % and _ in the key
            // again act as wildcards.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                Sb_whit.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE "
                                        + "item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }

            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                Sb_whit.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlText(param.sale_no));
            }

            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                Sb_whit.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                Sb_whit.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlText(param.flow_no));
            }

            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // Exact class code with clsno_type "1"; otherwise every active class whose code
                // starts with the input.
                if (param.clsno_type == "1")
                {
                    Sb_whit.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    Sb_whit.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }


            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                Sb_whit.AppendFormat(" And ( c.item_brand in ('{0}'))", SqlText(param.item_brand));
            }

            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                Sb_whit.AppendFormat(" And ( c.item_brandname in ('{0}')) ", SqlText(param.item_brandname));
            }

            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                Sb_whit.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlText(param.trans_no));
            }

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                Sb_whit.AppendFormat(" and a.oper_id = '{0}'", SqlText(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                Sb_whit.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlText(param.deal_man));
            }

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                Sb_whit.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlText(param.sup_no));
            }

            // The filters are appended to the page query here, and the unchanged fragment is
            // reused by the totals query below.
            sb_select.Append(Sb_whit);

            // Row numbers 1 to 20 for pageIndex 1, 21 to 40 for pageIndex 2, and so on.
            sb_select.AppendFormat(@"  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            // This log line uses the same label as the approved detail report.
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-明细："
                + sb_select.ToString());
            DataTable res_dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_select.ToString());
            if (res_dt != null && res_dt.Rows != null && res_dt.Rows.Count > 0)
            {
                var command_selList = JsonHelp.DataTableChangeList<CaiGouDetailReportResult>(res_dt);

                var qianTaiSelResult = new QianTaiSumResult<CaiGouDetailReportResult>();
                qianTaiSelResult.qianTaiSelList = command_selList;

                // Totals are only built for page 1; later pages carry just the rows.
                if (param.pageIndex == 1)
                {
                    StringBuilder sb_sum = new StringBuilder();
                    sb_sum.Append(" select count(rowNum) as page_count,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    sb_sum.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(balance_money),0) as balance_money,  ");
                    sb_sum.Append("ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt  from ( ");
                    sb_sum.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,a.oper_date,a.sheet_no,c.item_subno) as rowNum,");

                    sb_sum.Append(@"a.in_qty,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money, a.tax_amt,a.sub_namt ");
                    // The totals query has to use the same view and join list as the page query;
                    // otherwise the aliases referred to in Sb_whit would not exist, or different
                    // rows would be totalled.
                    sb_sum.Append(@" from view_cg_total_notapprove a,view_sup_info b,view_item_info c, bi_t_people_info d,bi_t_branch_info f   ");

                    sb_sum.Append(Sb_whit);

                    sb_sum.AppendFormat(@"  )aa");
                    DataTable res_dt_sum = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_sum.ToString());
                    if (res_dt_sum != null && res_dt_sum.Rows != null && res_dt_sum.Rows.Count > 0)
                    {
                        var command_sumList = JsonHelp.DataTableChangeList<CaiGouDetailReportResult>(res_dt_sum);

                        qianTaiSelResult.qianTaiSel = command_sumList[0];
                    }

                }

                // Serialises the page and any totals into oResult; when no rows came back this is
                // skipped.
                result.oResult = JsonHelp.ToString(qianTaiSelResult);
                result.errMsg = "成功";
            }

            result.bResult = true;

            return result;
        }


        /// <summary>
        /// Totals purchase lines per two-character branch prefix, returning one row per prefix with
        /// sheet counts, quantities, amounts and per-trans_no splits, paged 20 prefixes at a time,
        /// with overall totals on the first page.
        /// </summary>
        public override Result SelCaiGouSumReport_JG(CaiGouReportParam param)
        {
            var result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -7)
                return new Result { errMsg = "企业ID为空或不合法，请上传企业ID!" };


            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }


            StringBuilder sb_select = new StringBuilder();
            sb_select.Append(@" select * from ( ");

            // select_head is kept in its own builder because the totals query reuses exactly these
            // aggregate columns in its subquery, without the branch_no output column added below.
            StringBuilder select_head = new StringBuilder();
            // Numbering by the branch prefix, the same expression used in GROUP BY, gives each
            // group one row number. minus_money is the group's total sale_money minus in_money.
            select_head.Append(@" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            // sheet_no_sum counts distinct sheet numbers, so a sheet with several lines counts
            // once within a group.
            select_head.Append("count(distinct a.sheet_no) as sheet_no_sum,\tsum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            // Each CASE yields 1 for the matching trans_no and 0 otherwise and multiplies the
            // column. a_in_qty therefore sums in_qty over trans_no 'A' lines only, and an 'E' line
            // adds nothing to it.
            select_head.Append(@"sum(a.in_money) as in_money,tax_amt = sum(a.tax_amt),sub_namt = sum(a.sub_namt),sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_qty)   as a_in_qty,");
            select_head.Append(@"sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_money) as a_in_money,sum(case when a.trans_no = 'A' then 1  else 0 End * a.sub_namt) as a_sub_namt,");
            // F lines are weighted by -1, so an F line with in_qty 5 adds -5 to f_in_qty; E lines
            // get only a quantity column and no money columns.
            select_head.Append(@"sum(case when a.trans_no = 'E' then 1  else 0 End * a.in_qty)   as e_in_qty,sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_qty)   as f_in_qty,");
            select_head.Append(@"sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(case when a.trans_no = 'F' then -1 else 0 End * a.sub_namt) as f_sub_namt ");


            sb_select.Append(select_head);

            // Only the branch prefix is returned next to the aggregates, matching the GROUP BY
            // added at the end of Sb_whit.
            sb_select.Append(@",left(a.branch_no,2) as branch_no ");
            // Only view_cg_total is read; no item, supplier or branch tables are joined, so the
            // filters below are limited to branch, date, sale_no and trans_no.
            sb_select.Append(@"From view_cg_total a");


            StringBuilder Sb_whit = new StringBuilder();
            // Unlike the detail report, lines whose del_flag is not '0' are always excluded here.
            Sb_whit.Append(@" where a.del_flag = '0'  ");

            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // branch_no is compared with the first two characters of each branch number. With
                // branch_type "1" it must equal that prefix or '*', so the caller passes a
                // two-character prefix; any other branch_type goes through fn_branch_area.
                if (param.branch_type == "1")
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2)  in ('{0}','*')", SqlText(param.branch_no));

                }
                else
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }

            // The inclusive date range is always applied before grouping.
            Sb_whit.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            Sb_whit.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                Sb_whit.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlText(param.sale_no));
            }



            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                Sb_whit.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlText(param.trans_no));
            }

            // GROUP BY is the last part of Sb_whit and goes with it into the totals query; any
            // filter appended after this line would follow GROUP BY and make the SQL invalid.
            Sb_whit.AppendFormat(" Group By left(a.branch_no,2)");

            sb_select.Append(Sb_whit);

            // The range applies to group row numbers, so page 2 holds the 21st to 40th branch
            // prefixes in prefix order.
            sb_select.AppendFormat(@"  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-按机构汇总报表："
                + sb_select.ToString());
            DataTable res_dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_select.ToString());
            if (res_dt != null && res_dt.Rows != null && res_dt.Rows.Count > 0)
            {
                var command_selList = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(res_dt);

                var qianTaiSelResult = new QianTaiSumResult<CaiGouSumReportResult>();
                qianTaiSelResult.qianTaiSelList = command_selList;

                if (param.pageIndex == 1)
                {
                    StringBuilder sb_sum = new StringBuilder();
                    // In the totals query count(rowNum) counts groups, that is branch prefixes,
                    // not purchase lines, and each summed column adds up the per-prefix sums.
                    sb_sum.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    sb_sum.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    sb_sum.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(a_sub_namt),0) as a_sub_namt,ISNULL(sum(e_in_qty),0) as e_in_qty, ");
                    sb_sum.Append("ISNULL(sum(f_in_qty),0) as f_in_qty,ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(f_sub_namt),0) as f_sub_namt,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    // Reusing select_head keeps the inner aggregates identical to the page query;
                    // the GROUP BY inside Sb_whit still splits the rows per prefix even though
                    // branch_no is not selected here.
                    sb_sum.Append(select_head);
                    sb_sum.Append(@" From view_cg_total a ");

                    sb_sum.Append(Sb_whit);

                    sb_sum.AppendFormat(@"  )aa");
                    DataTable res_dt_sum = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_sum.ToString());
                    if (res_dt_sum != null && res_dt_sum.Rows != null && res_dt_sum.Rows.Count > 0)
                    {
                        // The totals row is mapped into the same summary type as the page rows and
                        // stored as qianTaiSel.
                        var command_sumList = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(res_dt_sum);

                        qianTaiSelResult.qianTaiSel = command_sumList[0];
                    }

                }

                // The page rows and totals go out as one JSON string in oResult.
                result.oResult = JsonHelp.ToString(qianTaiSelResult);
                result.errMsg = "成功";
            }

            result.bResult = true;

            return result;
        }

        /// <summary>
        /// Totals purchase lines per branch and item, joining view_item_info for item details and
        /// item-based filters. It returns the same aggregate columns as the branch-prefix summary
        /// and totals over all groups on page 1.
        /// </summary>
        public override Result SelCaiGouSumReport_Item(CaiGouReportParam param)
        {
            var result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -7)
                return new Result { errMsg = "企业ID为空或不合法，请上传企业ID!" };


            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }


            StringBuilder sb_select = new StringBuilder();
            sb_select.Append(@" select * from ( ");

            StringBuilder select_head = new StringBuilder();
            // Rows are numbered by a.branch_no alone, so the query fixes no order for the items
            // within one branch.
            select_head.Append(@" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            select_head.Append(@" count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            select_head.Append(@" sum(a.in_money) as in_money,tax_amt=sum(a.tax_amt),sub_namt=sum(a.sub_namt),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            select_head.Append(@" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,sum(case when a.trans_no= 'A' then 1 else 0 End * a.sub_namt) as a_sub_namt,");
            select_head.Append(@" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            select_head.Append(@" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(case when a.trans_no= 'F' then -1 else 0 End * a.sub_namt) as f_sub_namt ");


            sb_select.Append(select_head);

            // branch_no is returned as its first two characters while GROUP BY uses the full
            // branch number, so two branches sharing a prefix give separate rows that show the
            // same branch_no.
            sb_select.Append(@" ,left(a.branch_no,2) as branch_no,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,");
            sb_select.Append(@" b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");


            sb_select.Append(@" From view_cg_total a,view_item_info b ");

            StringBuilder Sb_whit = new StringBuilder();
            // Joins the item view to the lines and keeps only lines whose del_flag is '0',
            // whatever the param holds.
            Sb_whit.Append(@" where  a.item_no = b.item_no And a.del_flag = '0' ");

            // item_display_flag "1" disables the display-flag filter through the always-true OR;
            // any other value keeps only items whose flag is not '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                Sb_whit.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                Sb_whit.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }

            // The same prefix handling as the branch summary: an exact two-character prefix or '*'
            // with branch_type "1", otherwise fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2)  in ('{0}','*')", SqlText(param.branch_no));

                }
                else
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }

            // Inclusive date range on oper_date, applied before grouping.
            Sb_whit.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            Sb_whit.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

            // Substring search on the item codes in view_item_subno, tied to b.item_no here.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                Sb_whit.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE "
                                        + "item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }


            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                Sb_whit.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }

            // Exact class with clsno_type "1"; otherwise any class in bi_t_item_cls whose code
            // starts with the input and whose item_flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    Sb_whit.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    Sb_whit.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }


            // This report filters on item_brand only; item_brandname, flow_no and oper_id are not
            // read.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                Sb_whit.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlText(param.item_brand));
            }

            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                Sb_whit.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlText(param.sale_no));
            }

            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                Sb_whit.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlText(param.trans_no));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                Sb_whit.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlText(param.deal_man));
            }

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                Sb_whit.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlText(param.sup_no));
            }

            // Every non-aggregate output column has to appear in GROUP BY. The list groups by the
            // full branch number and each item attribute, so one row is one item in one branch.
            Sb_whit.AppendFormat(" Group By a.branch_no,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,");
            Sb_whit.AppendFormat("b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");

            sb_select.Append(Sb_whit);

            // Paging counts branch-item groups: pageIndex 2 holds groups 21 to 40.
            sb_select.AppendFormat(@"  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-按商品总报表："
                + sb_select.ToString());
            DataTable res_dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_select.ToString());
            if (res_dt != null && res_dt.Rows != null && res_dt.Rows.Count > 0)
            {
                var command_selList = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(res_dt);

                var qianTaiSelResult = new QianTaiSumResult<CaiGouSumReportResult>();
                qianTaiSelResult.qianTaiSelList = command_selList;

                if (param.pageIndex == 1)
                {
                    StringBuilder sb_sum = new StringBuilder();
                    // count(rowNum) here counts branch-item groups across all pages, and the sums
                    // add up the per-group sums.
                    sb_sum.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    sb_sum.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    sb_sum.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(a_sub_namt),0) as a_sub_namt,ISNULL(sum(e_in_qty),0) as e_in_qty, ");
                    sb_sum.Append("ISNULL(sum(f_in_qty),0) as f_in_qty,ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(f_sub_namt),0) as f_sub_namt,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    sb_sum.Append(select_head);
                    // Same two sources as the page query, so the aliases a and b used in Sb_whit
                    // resolve.
                    sb_sum.Append(@" From  view_cg_total a,view_item_info b ");

                    sb_sum.Append(Sb_whit);

                    sb_sum.AppendFormat(@"  )aa");
                    DataTable res_dt_sum = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_sum.ToString());
                    if (res_dt_sum != null && res_dt_sum.Rows != null && res_dt_sum.Rows.Count > 0)
                    {
                        // Only the first row of the totals result is kept as qianTaiSel.
                        var command_sumList = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(res_dt_sum);

                        qianTaiSelResult.qianTaiSel = command_sumList[0];
                    }

                }

                result.oResult = JsonHelp.ToString(qianTaiSelResult);
                result.errMsg = "成功";
            }

            result.bResult = true;

            return result;
        }


        /// <summary>
        /// Totals purchase lines per branch, item and supplier, joining view_sup_info for supplier
        /// details. Its aggregates, paging and first-page totals work as in the other summaries.
        /// </summary>
        public override Result SelCaiGouSumReport_Sup(CaiGouReportParam param)
        {
            var result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -7)
                return new Result { errMsg = "企业ID为空或不合法，请上传企业ID!" };


            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }


            StringBuilder sb_select = new StringBuilder();
            sb_select.Append(@" select * from ( ");

            StringBuilder select_head = new StringBuilder();
            // Numbering follows supplier number, then item sub-number, so rows for one supplier
            // sit together across pages.
            select_head.Append(@" select  ROW_NUMBER() Over(order by c.supcust_no,b.item_subno) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            select_head.Append(@" count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            select_head.Append(@" sum(a.in_money) as in_money,tax_amt=sum(a.tax_amt),sub_namt=sum(a.sub_namt),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            select_head.Append(@" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,sum(case when a.trans_no= 'A' then 1 else 0 End * a.sub_namt) as a_sub_namt,");
            select_head.Append(@" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            select_head.Append(@" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(case when a.trans_no= 'F' then -1 else 0 End * a.sub_namt) as f_sub_namt ");
 

            sb_select.Append(select_head);

            // As in the item summary, only the first two characters of the branch number are shown
            // while grouping uses the full number.
            sb_select.Append(@" ,left(a.branch_no,2) as branch_no,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,");
            sb_select.Append(@" b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax ");
 

            sb_select.Append(@" From view_cg_total a,view_item_info b,view_sup_info c ");

            StringBuilder Sb_whit = new StringBuilder();
            // Joins items and suppliers to the lines and always excludes lines whose del_flag is
            // not '0'.
            Sb_whit.Append(@" where  a.item_no = b.item_no and a.sup_no = c.supcust_no and a.del_flag = '0' ");

            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                Sb_whit.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                Sb_whit.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }

            // With branch_type "1" this report uses a LIKE prefix on the first two characters,
            // unlike the exact prefix or '*' test of the branch and item summaries; other values
            // still go through fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlText(param.branch_no));

                }
                else
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }

            // Inclusive date range on oper_date, applied before grouping.
            Sb_whit.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            Sb_whit.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

            // Substring search over the four item codes in view_item_subno.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                Sb_whit.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE "
                                        + "item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }

            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                Sb_whit.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }

            // Exact class with clsno_type "1"; otherwise every class in bi_t_item_cls starting
            // with the input and having item_flag '0'.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    Sb_whit.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    Sb_whit.AppendFormat(" And b.item_clsno in( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }


            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                Sb_whit.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlText(param.item_brand));
            }

            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                Sb_whit.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlText(param.sale_no));
            }

            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                Sb_whit.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlText(param.trans_no));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                Sb_whit.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlText(param.deal_man));
            }

            // The supplier filter is on a.sup_no, which the join ties to c.supcust_no.
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                Sb_whit.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlText(param.sup_no));
            }

            // The GROUP BY also lists b.item_valid_day, which is not returned, so groups are split
            // by that value too. The rest of the list matches the returned item and supplier
            // columns.
            Sb_whit.AppendFormat(" Group By a.branch_no,b.item_no,b.item_subno,b.item_barcode,b.item_valid_day,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            Sb_whit.AppendFormat("b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email, c.sup_tel, c.sup_fax ");

            sb_select.Append(Sb_whit);

            // The range applies to branch-item-supplier groups, 20 per page.
            sb_select.AppendFormat(@"  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-按货商总报表："
                + sb_select.ToString());
            DataTable res_dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_select.ToString());
            if (res_dt != null && res_dt.Rows != null && res_dt.Rows.Count > 0)
            {
                var command_selList = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(res_dt);

                var qianTaiSelResult = new QianTaiSumResult<CaiGouSumReportResult>();
                qianTaiSelResult.qianTaiSelList = command_selList;

                if (param.pageIndex == 1)
                {
                    StringBuilder sb_sum = new StringBuilder();
                    // Totals count and sum the branch-item-supplier groups over all pages.
                    sb_sum.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    sb_sum.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    sb_sum.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(a_sub_namt),0) as a_sub_namt,ISNULL(sum(e_in_qty),0) as e_in_qty, ");
                    sb_sum.Append("ISNULL(sum(f_in_qty),0) as f_in_qty,ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(f_sub_namt),0) as f_sub_namt,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    sb_sum.Append(select_head);
                    // Same three sources as the page query so Sb_whit's aliases resolve.
                    sb_sum.Append(@" From view_cg_total a,view_item_info b,view_sup_info c  ");
                    sb_sum.Append(Sb_whit);

                    sb_sum.AppendFormat(@"  )aa");
                    DataTable res_dt_sum = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_sum.ToString());
                    if (res_dt_sum != null && res_dt_sum.Rows != null && res_dt_sum.Rows.Count > 0)
                    {
                        var command_sumList = JsonHelp.DataTableChangeList<CaiGouSumReportResult>(res_dt_sum);

                        qianTaiSelResult.qianTaiSel = command_sumList[0];
                    }

                }

                // Page rows and totals are serialised together into oResult.
                result.oResult = JsonHelp.ToString(qianTaiSelResult);
                result.errMsg = "成功";
            }

            result.bResult = true;

            return result;
        }


        /// <summary>
        /// Lists individual purchase lines whose trans_no is 'A', one row per line and without
        /// grouping. Quantity and purchase price are also given after conversion by unit_factor,
        /// with money totals on the first page.
        /// </summary>
        public override Result SelCaiGouReport_LiShiJinJia(CaiGouReportParam param)
        {
            var result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -7)
                return new Result { errMsg = "企业ID为空或不合法，请上传企业ID!" };


            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }


            StringBuilder sb_select = new StringBuilder();
            sb_select.Append(@" select * from ( ");
            // Numbering by branch, item sub-number, supplier and date puts each item's lines from
            // one supplier next to each other in date order.
            sb_select.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,c.item_subno,b.supcust_no,a.oper_date) as rowNum, ");
            sb_select.Append(@" a.trans_no,a.approve_date,a.sheet_no,a.branch_no,a.sup_no,a.deal_man,a.oper_id,a.approve_man,a.item_no,a.in_qty,a.in_price, ");
            // real_in_qty divides in_qty by unit_factor, using 1 when the factor is 0, and
            // real_in_price multiplies in_price by unit_factor. For example in_qty 24, in_price
            // 1.5 and unit_factor 12 give 2 and 18; with unit_factor 0 the quantity is kept and
            // the price becomes 0.
            sb_select.Append(@" a.in_qty/case when unit_factor <> 0 then unit_factor else 1 end  as real_in_qty,a.in_price*unit_factor as real_in_price, ");
            // minus_money is worked out per line as sale_money minus in_money, the same expression
            // the totals query sums.
            sb_select.Append(@" a.sale_price,a.sale_money,a.in_money,a.sale_money - a.in_money as minus_money,a.oper_date,a.unit_no, a.unit_factor,a.sale_no, ");
            sb_select.Append(@" b.supcust_no, b.sup_name, b.region_no, b.sup_man, b.sup_addr,b.zip,b.sup_email, b.sup_tel, b.sup_fax,c.item_barcode, ");
            sb_select.Append(@" c.item_subno, c.item_name,c.item_clsno, c.item_brand, c.item_brandname,c.item_size,c.item_product_area, d.dept_no  ");


            // Four comma-joined sources with no branch table, so no branch name is returned.
            sb_select.Append(@" FROM view_cg_total a, view_sup_info b, view_item_info c, bi_t_people_info d   ");

            StringBuilder Sb_whit = new StringBuilder();
            // Only trans_no 'A' lines are kept, and this report has no del_flag or display-flag
            // condition.
            Sb_whit.Append(@" where a.item_no = c.item_no and a.sup_no = b.supcust_no and a.deal_man = d.oper_id and a.trans_no = 'A' ");

            // Branch filtering uses the three detail-report cases: an exact number plus '*' when
            // longer than two characters, otherwise a LIKE prefix or fn_branch_area depending on
            // branch_type.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    Sb_whit.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));

                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        Sb_whit.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlText(param.branch_no));

                    }
                    else
                    {
                        Sb_whit.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }

            // Inclusive date range on oper_date, always applied.
            Sb_whit.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            Sb_whit.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

            // Substring search across the item codes in view_item_subno.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                Sb_whit.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE "
                                        + "item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }


            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                Sb_whit.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            // flow_no keeps any sheet number that contains it.
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                Sb_whit.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlText(param.flow_no));
            }

            // Exact class with clsno_type "1"; otherwise every active class whose code starts with
            // the input.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    Sb_whit.AppendFormat(" And ( c.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    Sb_whit.AppendFormat(" And c.item_clsno in( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }


            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                Sb_whit.AppendFormat(" And ( c.item_brand in ('{0}'))", SqlText(param.item_brand));
            }

            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                Sb_whit.AppendFormat(" And (c.item_brandname  in ('{0}')) ", SqlText(param.item_brandname));
            }

            // There is no trans_no, sale_no, deal_man or oper_id filter here, because trans_no is
            // already fixed to 'A'.
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                Sb_whit.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlText(param.sup_no));
            }

            sb_select.Append(Sb_whit);

            // 20 lines per page, numbered in the order set above.
            sb_select.AppendFormat(@"  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-历史进价查询："
                + sb_select.ToString());
            DataTable res_dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_select.ToString());
            if (res_dt != null && res_dt.Rows != null && res_dt.Rows.Count > 0)
            {
                var command_selList = JsonHelp.DataTableChangeList<CaiGouDetailReport_LiShiJinJiaResult>(res_dt);

                var qianTaiSelResult = new QianTaiSumResult<CaiGouDetailReport_LiShiJinJiaResult>();
                qianTaiSelResult.qianTaiSelList = command_selList;

                if (param.pageIndex == 1)
                {
                    StringBuilder sb_sum = new StringBuilder();
                    // Totals cover only the row count and the three money columns, since no
                    // quantity sums are returned for this report.
                    sb_sum.Append(" select count(rowNum) as page_count,ISNULL(sum(minus_money),0) as minus_money, ");
                    sb_sum.Append(" ISNULL(sum(sale_money),0) as sale_money,ISNULL(sum(in_money),0) as in_money  from ( ");
                    sb_sum.Append(@" select  ROW_NUMBER() Over(order by a.branch_no,c.item_subno,b.supcust_no,a.oper_date) as rowNum,");
                    sb_sum.Append(@" a.sale_money - a.in_money as minus_money,a.sale_money,a.in_money ");
                    sb_sum.Append(@" FROM view_cg_total a, view_sup_info b, view_item_info c, bi_t_people_info d  ");

                    sb_sum.Append(Sb_whit);

                    sb_sum.AppendFormat(@"  )aa");
                    DataTable res_dt_sum = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_sum.ToString());
                    if (res_dt_sum != null && res_dt_sum.Rows != null && res_dt_sum.Rows.Count > 0)
                    {
                        // The totals row is mapped into the same line type as the page rows.
                        var command_sumList = JsonHelp.DataTableChangeList<CaiGouDetailReport_LiShiJinJiaResult>(res_dt_sum);

                        qianTaiSelResult.qianTaiSel = command_sumList[0];
                    }

                }

                // The page and any totals are serialised together into oResult.
                result.oResult = JsonHelp.ToString(qianTaiSelResult);
                result.errMsg = "成功";
            }

            result.bResult = true;

            return result;
        }

        #endregion


        #region 采购日报表
        /// <summary>
        /// Totals purchase lines per two-character branch prefix and per day. view_item_info is
        /// joined only to supply each item's item_in_tax for a tax-excluded amount, and totals come
        /// on page 1.
        /// </summary>
        public override Result SelCaiGouRiReport_JG(CaiGouReportParam param)
        {
            var result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -7)
                return new Result { errMsg = "企业ID为空或不合法，请上传企业ID!" };


            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }


            StringBuilder sb_select = new StringBuilder();
            sb_select.Append(@" select * from ( ");

            StringBuilder select_head = new StringBuilder();

            // convert(varchar, oper_date, 112) gives an eight-digit yyyymmdd string, so grouping
            // and numbering by it gives one row per prefix per calendar day, ordered by prefix and
            // then day.
            select_head.Append(@" select  ROW_NUMBER() Over(order by left(a.branch_no,2),convert(varchar,a.oper_date,112)) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            select_head.Append(@"count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            select_head.Append(@"sum(a.in_money) as in_money,tax_amt = sum(a.tax_amt),sub_namt = sum(a.sub_namt),sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_qty)   as a_in_qty,");
            // Unlike the summary reports, the daily heads have no a_sub_namt or f_sub_namt
            // columns.
            select_head.Append(@"sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_money) as a_in_money,");
            select_head.Append(@"sum(case when a.trans_no = 'E' then 1  else 0 End * a.in_qty)   as e_in_qty,sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_qty)   as f_in_qty,");
            // notax_money divides each line's in_money by 1 plus the item's item_in_tax, treating
            // a NULL rate as 0. For example in_money 113 at rate 0.13 gives 100, and with no rate
            // the amount is unchanged.
            select_head.Append(@"sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");


            sb_select.Append(select_head);

            // oper_date is returned as the same yyyymmdd string used for grouping, not as the
            // line's date and time.
            sb_select.Append(@",left(a.branch_no,2) as branch_no,convert(varchar,a.oper_date,112) as oper_date ");
            sb_select.Append(@"From view_cg_total a, view_item_info b ");


            StringBuilder Sb_whit = new StringBuilder();
            // Only the item join condition is fixed; the daily reports have no del_flag condition,
            // so lines with any del_flag are counted.
            Sb_whit.Append( @" where a.item_no=b.item_no  ");

            // branch_type "1" needs the value to equal the two-character prefix or '*'; any other
            // value uses fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2)  in ('{0}','*')", SqlText(param.branch_no));

                }
                else
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }

            // Only branch and date filters apply to this report; the other filter fields of param
            // are not read.
            Sb_whit.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            Sb_whit.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));


            // GROUP BY ends Sb_whit and is carried into the totals query along with the filters.
            Sb_whit.AppendFormat(" Group By left(a.branch_no,2),convert(varchar,a.oper_date,112)");

            sb_select.Append(Sb_whit);

            // Paging counts prefix-day groups, 20 per page.
            sb_select.AppendFormat(@"  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购日报表-按机构查询："
                + sb_select.ToString());
            DataTable res_dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_select.ToString());
            if (res_dt != null && res_dt.Rows != null && res_dt.Rows.Count > 0)
            {
                var command_selList = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(res_dt);

                var qianTaiSelResult = new QianTaiSumResult<CaiGouRiReportResult>();
                qianTaiSelResult.qianTaiSelList = command_selList;

                if (param.pageIndex == 1)
                {
                    StringBuilder sb_sum = new StringBuilder();
                    // count(rowNum) counts prefix-day groups, and notax_money is summed with the
                    // other per-group columns.
                    sb_sum.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    sb_sum.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    sb_sum.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty,ISNULL(sum(f_in_qty),0) as f_in_qty,");
                    sb_sum.Append("ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    // Reusing select_head keeps the inner aggregates and their grouping identical
                    // to the page query.
                    sb_sum.Append(select_head);
                    sb_sum.Append(@" From view_cg_total a, view_item_info b ");


                    sb_sum.Append(Sb_whit);

                    sb_sum.AppendFormat(@"  )aa");
                    DataTable res_dt_sum = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_sum.ToString());
                    if (res_dt_sum != null && res_dt_sum.Rows != null && res_dt_sum.Rows.Count > 0)
                    {
                        // The first totals row becomes qianTaiSel.
                        var command_sumList = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(res_dt_sum);

                        qianTaiSelResult.qianTaiSel = command_sumList[0];
                    }

                }

                result.oResult = JsonHelp.ToString(qianTaiSelResult);
                result.errMsg = "成功";
            }

            result.bResult = true;

            return result;
        }

        /// <summary>
        /// Totals purchase lines per full branch number, day and item, joining view_item_info for
        /// item data, item filters and item_in_tax. Totals over all groups are returned on the
        /// first page.
        /// </summary>
        public override Result SelCaiGouRiReport_Item(CaiGouReportParam param)
        {
            var result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -7)
                return new Result { errMsg = "企业ID为空或不合法，请上传企业ID!" };


            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }


            StringBuilder sb_select = new StringBuilder();
            sb_select.Append(@" select * from ( ");

            StringBuilder select_head = new StringBuilder();
            // Rows are numbered by a.branch_no alone, so the query fixes no order for days or
            // items within one branch.
            select_head.Append(@" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,count(distinct a.sheet_no) as sheet_no_sum,");
            select_head.Append(@" sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,sum(a.in_money) as in_money,tax_amt=sum(a.tax_amt),");
            select_head.Append(@" sub_namt=sum(a.sub_namt),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            select_head.Append(@" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,sum(a.sale_money - a.in_money) as minus_money,");
            select_head.Append(@" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            // notax_money divides in_money by 1 plus item_in_tax, with NULL rates treated as 0.
            select_head.Append(@" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");



            sb_select.Append(select_head);

            // Returns the branch prefix and the yyyymmdd day, while grouping uses the full branch
            // number, so branches sharing a prefix appear as separate rows.
            sb_select.Append(@" ,left(a.branch_no,2) as branch_no,convert(varchar,a.oper_date,112) as oper_date,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,");
            sb_select.Append(@" b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");


            sb_select.Append(@" From view_cg_total a,view_item_info b ");

            StringBuilder Sb_whit = new StringBuilder();
            // Only the item join; no del_flag condition applies in this daily report.
            Sb_whit.Append(@" where  a.item_no = b.item_no ");

            // "1" turns off the display-flag filter; any other value keeps items whose flag is not
            // '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                Sb_whit.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                Sb_whit.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }

            // Exact two-character prefix or '*' with branch_type "1"; otherwise the fn_branch_area
            // lookup.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2)  in ('{0}','*')", SqlText(param.branch_no));

                }
                else
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }

            Sb_whit.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            Sb_whit.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

            // Substring search across the item codes in view_item_subno.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                Sb_whit.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE "
                                        + "item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }


            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                Sb_whit.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }

            // Exact class code with clsno_type "1"; otherwise every active class whose code starts
            // with the input.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    Sb_whit.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    Sb_whit.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }


            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                Sb_whit.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlText(param.item_brand));
            }

            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                Sb_whit.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlText(param.sale_no));
            }

            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                Sb_whit.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlText(param.trans_no));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                Sb_whit.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlText(param.deal_man));
            }

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                Sb_whit.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlText(param.sup_no));
            }

            // Grouping adds the yyyymmdd day to the branch and item columns, so one row is one
            // item in one branch on one day.
            Sb_whit.AppendFormat(" Group By a.branch_no,convert(varchar,a.oper_date,112),b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,");
            Sb_whit.AppendFormat("b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");

            sb_select.Append(Sb_whit);

            // Paging is over branch-day-item groups, 20 per page.
            sb_select.AppendFormat(@"  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购日报表-按商品查询："
                + sb_select.ToString());
            DataTable res_dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_select.ToString());
            if (res_dt != null && res_dt.Rows != null && res_dt.Rows.Count > 0)
            {
                var command_selList = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(res_dt);

                var qianTaiSelResult = new QianTaiSumResult<CaiGouRiReportResult>();
                qianTaiSelResult.qianTaiSelList = command_selList;

                if (param.pageIndex == 1)
                {
                    StringBuilder sb_sum = new StringBuilder();
                    // Totals count and sum the branch-day-item groups across every page.
                    sb_sum.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    sb_sum.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    sb_sum.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty, ");
                    sb_sum.Append("ISNULL(sum(f_in_qty),0) as f_in_qty,ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    sb_sum.Append(select_head);
                    // Same sources as the page query so the aliases a and b in Sb_whit resolve.
                    sb_sum.Append(@" From  view_cg_total a,view_item_info b ");

                    sb_sum.Append(Sb_whit);

                    sb_sum.AppendFormat(@"  )aa");
                    DataTable res_dt_sum = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_sum.ToString());
                    if (res_dt_sum != null && res_dt_sum.Rows != null && res_dt_sum.Rows.Count > 0)
                    {
                        var command_sumList = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(res_dt_sum);

                        qianTaiSelResult.qianTaiSel = command_sumList[0];
                    }

                }

                // The page and any totals are serialised together into oResult.
                result.oResult = JsonHelp.ToString(qianTaiSelResult);
                result.errMsg = "成功";
            }

            result.bResult = true;

            return result;
        }


        /// <summary>
        /// Totals purchase lines per branch, day, item and supplier, joining item and supplier
        /// views; notax_money, paging and first-page totals work as in the other daily reports.
        /// </summary>
        public override Result SelCaiGouRiReport_Sup(CaiGouReportParam param)
        {
            var result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -7)
                return new Result { errMsg = "企业ID为空或不合法，请上传企业ID!" };


            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }


            StringBuilder sb_select = new StringBuilder();
            sb_select.Append(@" select * from ( ");

            StringBuilder select_head = new StringBuilder();
            // Numbering follows supplier number, then item sub-number.
            select_head.Append(@" select  ROW_NUMBER() Over(order by c.supcust_no,b.item_subno) as rowNum,sum(a.sale_money - a.in_money) as minus_money,");
            select_head.Append(@" count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            select_head.Append(@" sum(a.in_money) as in_money,tax_amt=sum(a.tax_amt),sub_namt=sum(a.sub_namt),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            select_head.Append(@" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,");
            select_head.Append(@" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            select_head.Append(@" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");


            sb_select.Append(select_head);

            // Returns the branch prefix and yyyymmdd day with the item and supplier details;
            // grouping uses the full branch number.
            sb_select.Append(@" ,left(a.branch_no,2) as branch_no,convert(varchar,a.oper_date,112) as oper_date,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,");
            sb_select.Append(@" b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax ");


            sb_select.Append(@" From view_cg_total a,view_item_info b,view_sup_info c ");

            StringBuilder Sb_whit = new StringBuilder();
            // Joins items and suppliers with no del_flag condition, so lines with any del_flag are
            // included.
            Sb_whit.Append(@" where  a.item_no = b.item_no and a.sup_no = c.supcust_no ");

            // "1" turns off the display-flag filter; any other value keeps items whose flag is not
            // '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                Sb_whit.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                Sb_whit.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            // branch_type "1" uses a LIKE prefix on the first two characters here; other values
            // use fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlText(param.branch_no));

                }
                else
                {
                    Sb_whit.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }

            // Inclusive date range on oper_date, applied before grouping.
            Sb_whit.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            Sb_whit.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                Sb_whit.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE "
                                        + "item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }

            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                Sb_whit.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }

            // Exact class code with clsno_type "1"; otherwise every active class whose code starts
            // with the input.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    Sb_whit.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    Sb_whit.AppendFormat(" And b.item_clsno in( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }


            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                Sb_whit.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlText(param.item_brand));
            }

            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                Sb_whit.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlText(param.sale_no));
            }

            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                Sb_whit.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlText(param.trans_no));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                Sb_whit.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlText(param.deal_man));
            }

            // sup_no is compared with c.supcust_no rather than a.sup_no; the join condition
            // a.sup_no = c.supcust_no makes the two equal on every kept row.
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                Sb_whit.AppendFormat(" And ( c.supcust_no in ('{0}')) ", SqlText(param.sup_no));
            }

            // The GROUP BY includes the day string and also b.item_valid_day, which is not
            // returned, so groups are split by that value as well.
            Sb_whit.AppendFormat(" Group By a.branch_no,convert(varchar,a.oper_date,112),b.item_no,b.item_subno,b.item_barcode,b.item_valid_day,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,");
            Sb_whit.AppendFormat("b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email, c.sup_tel, c.sup_fax ");

            sb_select.Append(Sb_whit);

            // Paging is over branch-day-item-supplier groups, 20 per page.
            sb_select.AppendFormat(@"  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购日报表-按货商查询："
                + sb_select.ToString());
            DataTable res_dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_select.ToString());
            if (res_dt != null && res_dt.Rows != null && res_dt.Rows.Count > 0)
            {
                var command_selList = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(res_dt);

                var qianTaiSelResult = new QianTaiSumResult<CaiGouRiReportResult>();
                qianTaiSelResult.qianTaiSelList = command_selList;

                if (param.pageIndex == 1)
                {
                    StringBuilder sb_sum = new StringBuilder();
                    // Totals count and sum the groups over all pages, including notax_money.
                    sb_sum.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                    sb_sum.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(sub_namt),0) as sub_namt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                    sb_sum.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty,ISNULL(sum(f_in_qty),0) as f_in_qty,");
                    sb_sum.Append("ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                    sb_sum.Append(select_head);
                    sb_sum.Append(@" From view_cg_total a,view_item_info b,view_sup_info c ");
                    sb_sum.Append(Sb_whit);
                    // This closes the totals subquery as aa; with no outer WHERE, every group is
                    // summed.
                    sb_sum.AppendFormat(@" )aa");
                    DataTable res_dt_sum = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb_sum.ToString());
                    if (res_dt_sum != null && res_dt_sum.Rows != null && res_dt_sum.Rows.Count > 0)
                    {
                        var command_sumList = JsonHelp.DataTableChangeList<CaiGouRiReportResult>(res_dt_sum);

                        qianTaiSelResult.qianTaiSel = command_sumList[0];
                    }

                }

                // Page rows and totals go out together as one JSON string.
                result.oResult = JsonHelp.ToString(qianTaiSelResult);
                result.errMsg = "成功";
            }

            // Set true whether or not any rows were found; an empty page is recognised by oResult
            // being unset.
            result.bResult = true;

            return result;
        }
        #endregion


    }
}
