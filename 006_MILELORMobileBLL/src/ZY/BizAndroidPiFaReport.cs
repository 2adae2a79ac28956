/*
 * Builds SQL Server query text for two mobile wholesale reports, runs it through
 * DbHelperSQL.QueryTable and returns a Result whose oResult holds the rows serialized to JSON. The
 * summary report unions three aggregates over sales sheets, order sheets and distribution sheets,
 * all filtered by the same optional approval, branch and handler values and by a date range. The
 * item report groups wholesale totals by branch prefix, item and customer, and returns them 20
 * rows per page. On page 1 it runs a second query that reuses the same select and where fragments
 * to get grand totals. Both methods check softid first, fill in missing dates with the current
 * day, and pass every text value through SqlText before formatting it into the SQL.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ZY
{
    public class BizAndroidPiFaReport : IAndroidPiFaReport
    {
        /// <summary>
        /// 批发报表-销售汇总
        /// </summary>
        public override Result SelPiFaSumReport(PiFaReportParam param) 
        {
            Result r = new Result();
            r.bResult = false;
            // A null param or null softid is rejected, as is any softid other than -7; bResult
            // stays false and only errMsg is set.
            if (param==null || param.softid == null || param.softid != -7)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // The default is written back into param, so the caller's object sees the
                // filled-in date string afterwards.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // With the inclusive <= comparison used below, this end time makes the default
                // range cover the whole current day.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd")+ " 23:59:59.900";
            }
            StringBuilder strRisk = new StringBuilder();
            // The tp value tags each union branch: '2' for sales sheets, '1' for orders and '3'
            // for distribution sheets. Each branch aggregates without GROUP BY, so under SQL
            // semantics it yields one row even when nothing matches, with a count of 0 and a NULL
            // sum.
            strRisk.Append(" SELECT '2' as tp,count(T1.sheet_no) as shNum,sum( T1.real_amount) as amount ");
            // The 1=1 lets every optional filter below start with AND, whether or not an earlier
            // filter was added.
            strRisk.Append(" FROM sm_t_salesheet T1 WHERE  1=1 ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                //sm_t_salesheet有“订单生成的单据”
                strRisk.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                string branchNo = SqlText(param.branch_no);
                // The branch filter is a prefix match, so "01" also selects branches such as
                // "0101".
                strRisk.AppendFormat(" and T1.branch_no like '{0}%'", branchNo);
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // The handler is matched against a different column in each table: sale_man here,
                // order_man for orders and deal_man for distribution sheets.
                strRisk.AppendFormat(" and T1.sale_man='{0}'", SqlText(param.deal_man));
            }
            // Both bounds are inclusive, and the dates go in as quoted text for SQL Server to
            // compare with oper_date.
            strRisk.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
            strRisk.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
            //订货单
            strRisk.Append("  union all  ");
            strRisk.Append(" SELECT '1' as tp,count(T2.sheet_no) as shNum,sum( T2.total_amount) as amount  ");
            strRisk.Append(" FROM co_t_order_main  T2  WHERE  T2.trans_no = 'S'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strRisk.AppendFormat(" AND ISNULL(T2.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                string branchNo = SqlText(param.branch_no);
                strRisk.AppendFormat(" and T2.branch_no like '{0}%'", branchNo);
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strRisk.AppendFormat(" and T2.order_man='{0}'", SqlText(param.deal_man));
            }
            strRisk.AppendFormat(" and T2.[oper_date] >= '{0}'", SqlText(param.beginDate));
            strRisk.AppendFormat(" and T2.[oper_date] <= '{0}'", SqlText(param.endDate));
            //配货单
            strRisk.Append("  union all  ");
            strRisk.Append(" SELECT '3' as tp,count(T3.sheet_no) as shNum,sum( T3.total_amount) as amount  ");
            strRisk.Append(" FROM ic_t_inout_store_master  T3  WHERE T3.trans_no = 'D'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strRisk.AppendFormat(" AND ISNULL(T3.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                string branchNo = SqlText(param.branch_no);
                strRisk.AppendFormat(" and T3.branch_no like '{0}%'", branchNo);
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strRisk.AppendFormat(" and T3.deal_man='{0}'", SqlText(param.deal_man));
            }
            strRisk.AppendFormat(" and T3.[oper_date] >= '{0}'", SqlText(param.beginDate));
            strRisk.AppendFormat(" and T3.[oper_date] <= '{0}'", SqlText(param.endDate));
            Log.WriteDebug(typeof(BizAndroidPiFaReport), "批发汇总报表-单据和 金额汇总：" + strRisk.ToStringEx());
            DataTable dtRisk = DbHelperSQL.QueryTable(strRisk.ToString());
            if (dtRisk != null && dtRisk.Rows != null && dtRisk.Rows.Count > 0)
            {
                // Rows are mapped onto PiFaReportResult by column name and then serialized, so the
                // JSON holds one element per tp branch.
                var ls1 = JsonHelp.DataTableChangeList<PiFaReportResult>(dtRisk);
                r.oResult = JsonHelp.ToString(ls1);
                r.errMsg = "成功";
            }
            // Success is reported whenever the query returns, even with no rows; oResult is then
            // left unset.
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// 批发报表-销售商品汇总
        /// </summary>
        public override Result SelPiFaSumReport_Item(PiFaReportParam param) 
        {
            Result r = new Result();
            r.bResult = false;
            if (param == null || param.softid == null || param.softid != -7)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            StringBuilder strRisk = new StringBuilder();
            // The outer wrapper numbers the grouped rows as rowNum1, ordered by branch, then
            // quantity descending, then the inner rowNum. The closing clause then keeps only one
            // page of them.
            strRisk.Append(" select  * from ( ");
            strRisk.Append(" select ROW_NUMBER() Over(order by aa.branch_no,aa.sale_qnty desc,aa.rowNum) as rowNum1,* from ( ");
            //分页
            StringBuilder strFenYe = new StringBuilder();
            // This select list is kept in its own builder so the totals query can reuse it.
            // tax_amt weights each line's tax by its sale_money. The s_ columns count only
            // trans_no 'S' lines. The t_ columns multiply 'T' lines by -1, so a 'T' line with
            // quantity 5 adds -5 to t_sale_qnty.
            strFenYe.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,"
                + "count(distinct a.sheet_no) as sheet_qty, sum(a.sale_qnty) as sale_qnty,  "
                + "sum(a.sale_money) as sale_money,tax_amt = sum(a.tax * a.sale_money),  "
                + "sum(case when a.trans_no = 'S' then 1 else 0 end * a.sale_qnty) as s_sale_qnty, "
                + "sum(case when a.trans_no = 'S' then 1 else 0 end * a.sale_money) as s_sale_money, "
                + "sum(case when a.trans_no = 'T' then -1 else 0 end * a.sale_qnty) as t_sale_qnty, "
                + "sum(case when a.trans_no = 'T' then -1 else 0 end * a.sale_money) as t_sale_money ");
            strRisk.Append(strFenYe.ToStringEx());
            // The item and customer detail columns are added only to the paged query; the totals
            // query uses the aggregates alone.
            strRisk.Append(" ,left(a.branch_no,2) as branch_no,a.item_no,b.item_subno, b.item_barcode, b.item_name, b.item_clsno, b.item_brand, b.item_brandname,  "
                + " b.item_unit_no, b.item_size, b.item_product_area, b.item_price, b.item_sale_price, b.item_base_price,  "
                + " b.item_base_price2, b.item_base_price3, b.item_base_price4, b.item_base_price5, b.item_vip_price, b.item_vip_price2,  "
                + " b.item_vip_price3, b.item_counter_code, a.cust_no,c.sup_name, c.region_no, c.sup_type,  "
                + " c.sup_man, c.sup_addr, c.zip, c.sup_email, c.sup_tel, c.sup_fax, c.sup_acct_back, c.sup_acct_no, c.sup_tax_no  "
                + " From view_pf_total a,view_item_info b,view_cust_info c,bi_t_company_type d ");
            StringBuilder strWhere = new StringBuilder();
            // These are implicit inner joins, so a sales row is dropped if it has no matching
            // item, customer or company type.
            strWhere.Append(" where  a.item_no = b.item_no and a.cust_no = c.supcust_no and c.sup_type= d.type_no ");
            if (!string.IsNullOrWhiteSpace(param.type_no))
            {
                // Each type is matched by its own code or by its parent's code. For example,
                // type_no '0102' with parent '01' builds '0102;01', which a filter of '01'
                // matches.
                strWhere.AppendFormat(" and (d.type_no+';'+ CASE LTRIM(RTRIM(ISNULL(d.type_parent,''))) WHEN '' THEN d.type_no ELSE d.type_parent END) like '%{0}%' ", SqlText(param.type_no));
            }
            else
            {
                // The same expression is used here with a pattern that matches any non-null value,
                // so the join to d still applies.
                strWhere.Append(" and  (d.type_no+';'+ CASE LTRIM(RTRIM(ISNULL(d.type_parent,''))) WHEN '' THEN d.type_no ELSE d.type_parent END) like '%%%' ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // When branch_type is "1", the first two characters of the branch must equal the
                // given code or '*'. Otherwise the branch list comes from fn_branch_area.
                if (param.branch_type == "1")
                {
                    strWhere.AppendFormat(" and  left(a.branch_no,2)  in ('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    strWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }
            strWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            strWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // The search key matches an item if any of its codes or barcodes in
                // view_item_subno contains the key.
                strWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // When clsno_type is "1", only the exact class matches. Otherwise every class
                // whose code starts with the value and whose item_flag is '0' matches.
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlText(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // The value becomes a single quoted literal, so this IN acts as an exact match on
                // one brand.
                strWhere.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlText(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strWhere.AppendFormat(" And ( b.item_brandname in ('{0}')) ", SqlText(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.cust_no))
            {
                strWhere.AppendFormat(" And ( a.cust_no in ('{0}')) ", SqlText(param.cust_no));
            }
            // This GROUP BY repeats the non-aggregate columns of the paged select. Each result row
            // is therefore one branch prefix, item and customer combination.
            strWhere.Append(" Group By left(a.branch_no,2),a.item_no,b.item_barcode, b.item_subno, b.item_name, b.item_clsno, b.item_brand, b.item_brandname,  "
                + "b.item_unit_no, b.item_size, b.item_product_area, b.item_price, b.item_sale_price, b.item_base_price, b.item_base_price2,  "
                + "b.item_base_price3, b.item_base_price4, b.item_base_price5, b.item_vip_price, b.item_vip_price2, b.item_vip_price3,  "
                + "b.item_counter_code, a.cust_no,c.sup_name, c.region_no, c.sup_type, c.sup_man, c.sup_addr, c.zip, c.sup_email,  "
                + "c.sup_tel, c.sup_fax, c.sup_acct_back, c.sup_acct_no, c.sup_tax_no  ");
            strRisk.Append(strWhere.ToStringEx());
            // The page size is fixed at 20. pageIndex 1 selects rows 1–20 and pageIndex 3 selects
            // rows 41–60.
            strRisk.AppendFormat("  )aa)bb where rowNum1 between {0} and {1} ",(param.pageIndex - 1) * 20 + 1,(param.pageIndex) * 20);
            Log.WriteDebug(typeof(BizAndroidPiFaReport), "批发报表-按客户商品总报表：" + strRisk.ToStringEx());
            DataTable dtRisk = DbHelperSQL.QueryTable(strRisk.ToString());
            if (dtRisk != null && dtRisk.Rows != null && dtRisk.Rows.Count > 0)
            {
                var ls1 = JsonHelp.DataTableChangeList<PiFaItemSumReportResult>(dtRisk);
                QianTaiSumResult<PiFaItemSumReportResult> ls = new QianTaiSumResult<PiFaItemSumReportResult>();
                ls.qianTaiSelList = ls1;
                // Grand totals are computed only for the first page, and only when that page
                // returned rows; later pages carry just the list.
                if (param.pageIndex == 1)
                {
                    StringBuilder strPage = new StringBuilder();
                    // page_count is the number of grouped rows across all pages, not a number of
                    // pages. Each ISNULL turns an empty result into zeros.
                    strPage.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_qnty),0) as sale_qnty,");
                    strPage.Append("ISNULL(sum(sale_money),0) as sale_money,ISNULL(sum(tax_amt),0) as tax_amt,  "
                    + "ISNULL(sum(s_sale_qnty),0) as s_sale_qnty,ISNULL(sum(s_sale_money),0) as s_sale_money, "
                    + "ISNULL(sum(t_sale_qnty),0) as t_sale_qnty,ISNULL(sum(t_sale_money),0) as t_sale_money from ( ");
                    strPage.Append(strFenYe.ToStringEx());
                    // The where fragment includes the GROUP BY, so the inner query yields the same
                    // grouped rows as the paged query, without the detail columns.
                    strPage.Append(" From  view_pf_total a,view_item_info b,view_cust_info c,bi_t_company_type d ");
                    strPage.Append(strWhere.ToStringEx());
                    strPage.AppendFormat("  )aa");
                    DataTable dtPage = DbHelperSQL.QueryTable(strPage.ToString());
                    if (dtPage != null && dtPage.Rows != null && dtPage.Rows.Count > 0)
                    {
                        var ls2 = JsonHelp.DataTableChangeList<PiFaItemSumReportResult>(dtPage);
                        // The totals query aggregates without grouping, so its one row becomes
                        // qianTaiSel.
                        ls.qianTaiSel = ls2[0];
                    }
                }
                r.oResult = JsonHelp.ToString(ls);
                r.errMsg = "成功";
            }
            r.bResult = true;
            return r;
        }

        /// <summary>
        /// Each single quote is doubled so the value stays inside its quoted SQL literal; a null
        /// input returns null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
