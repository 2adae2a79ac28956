/*
 * Builds wholesale report queries as SQL text from a PiFaReportParam, runs them through
 * DbHelperSQL.QueryTable, and returns the rows as JSON in Model.Result.oResult. SelPiFaSumReport
 * joins three single-row aggregates with UNION ALL to give a count and an amount for each document
 * source. SelPiFaSumReport_Item groups sales by branch prefix, item and customer and returns one
 * 20-row page; on page 1 it also returns a totals row. Filter values go straight into the SQL text
 * after SafeSql doubles their single quotes. Both methods accept only softid -5, fill in today's
 * date range when no dates are given, and set bResult true once the query has run, even if it
 * finds no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    public class BizAndroidPiFaReport : IAndroidPiFaReport
    {
        #region 实现
        /// <summary>
        /// 批发汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Model.Result SelPiFaSumReport(Model.PiFaReportParam param)
        {
            Model.Result BResult = new Model.Result();
            BResult.bResult = false;
            // A null param, or any softid other than -5, ends the call with bResult false before
            // any SQL is built.
            if (param == null || param.softid != -5)

            {
                BResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return BResult;
            }

            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // An empty begin or end date is replaced by today's date in yyyy-MM-dd form, with
                // the time set to 00:00:00.000 for the start and 23:59:59.900 for the end.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            StringBuilder strSql = new StringBuilder();

            // Rows with tp '2' come from sm_t_salesheet and sum real_amount. "WHERE 1=1" lets
            // every optional filter below start with AND.
            strSql.Append(" SELECT '2' as tp,count(T1.sheet_no) as shNum,sum( T1.real_amount) as amount ");
            strSql.Append(" FROM sm_t_salesheet T1 WHERE  1=1 ");
            if (!string.IsNullOrWhiteSpace(param.del_flag))
            {
                // ISNULL makes a NULL del_flag or approve_flag compare as '0', so a filter value
                // of '0' also matches rows where the flag is NULL.
                strSql.AppendFormat(" AND ISNULL(T1.del_flag,'0')='{0}' ", SafeSql(param.del_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SafeSql(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                string upBranch = param.branch_no;
                // The branch filter is a prefix match: a branch_no of "01" also matches branches
                // "0101" and "0102".
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SafeSql(upBranch));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // The same deal_man value is compared with a different column in each part:
                // sale_man here, order_man in the orders part, and deal_man in the in/out part.
                strSql.AppendFormat(" and T1.sale_man='{0}'", SafeSql(param.deal_man));
            }
            strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));
            strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
            // Each part is an aggregate with no GROUP BY, so it always yields exactly one row. A
            // part that matches nothing still gives count 0 and a NULL sum, so the query normally
            // returns three rows.
            strSql.Append("  union all  ");

            strSql.Append(" SELECT '1' as tp,count(T2.sheet_no) as shNum,sum( T2.total_amount) as amount  ");
            // Rows with tp '1' come from co_t_order_main, limited to trans_no 'S', and sum
            // total_amount.
            strSql.Append(" FROM co_t_order_main  T2  WHERE  T2.trans_no = 'S'  ");
            if (!string.IsNullOrWhiteSpace(param.del_flag))
            {
                strSql.AppendFormat(" AND ISNULL(T2.del_flag,'0')='{0}' ", SafeSql(param.del_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strSql.AppendFormat(" AND ISNULL(T2.approve_flag,'0')='{0}' ", SafeSql(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                string upBranch = param.branch_no;
                strSql.AppendFormat(" and T2.branch_no like '{0}%'", SafeSql(upBranch));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T2.order_man='{0}'", SafeSql(param.deal_man));
            }
            strSql.AppendFormat(" and T2.[oper_date] >= '{0}'", SafeSql(param.beginDate));
            strSql.AppendFormat(" and T2.[oper_date] <= '{0}'", SafeSql(param.endDate));
            strSql.Append("  union all  ");
            strSql.Append(" SELECT '3' as tp,count(T3.sheet_no) as shNum,sum( T3.total_amount) as amount  ");
            // Rows with tp '3' come from ic_t_inout_store_master, limited to trans_no 'D', and sum
            // total_amount.
            strSql.Append(" FROM ic_t_inout_store_master  T3  WHERE T3.trans_no = 'D'  ");
            if (!string.IsNullOrWhiteSpace(param.del_flag))
            {
                strSql.AppendFormat(" AND ISNULL(T3.del_flag,'0')='{0}' ", SafeSql(param.del_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strSql.AppendFormat(" AND ISNULL(T3.approve_flag,'0')='{0}' ", SafeSql(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                string upBranch = param.branch_no;
                strSql.AppendFormat(" and T3.branch_no like '{0}%'", SafeSql(upBranch));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T3.deal_man='{0}'", SafeSql(param.deal_man));
            }
            strSql.AppendFormat(" and T3.[oper_date] >= '{0}'", SafeSql(param.beginDate));
            strSql.AppendFormat(" and T3.[oper_date] <= '{0}'", SafeSql(param.endDate));
            Utility.Log.WriteDebug(typeof(BizAndroidPiFaReport), "批发汇总报表-单据和 金额汇总：" + Utility.UtilityHandler.ToStringEx(strSql));
            DataTable dt = DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            // When no rows come back, oResult and errMsg stay unset, but bResult is still set to
            // true below.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<Model.PiFaReportResult> drList = Utility.JsonHelp.DataTableChangeList<Model.PiFaReportResult>(dt);
                BResult.oResult = Utility.JsonHelp.ToString(drList);
                BResult.errMsg = "成功";
            }
            BResult.bResult = true;
            return BResult;
        }


        /// <summary>
        /// 批发商品汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Model.Result SelPiFaSumReport_Item(Model.PiFaReportParam param)
        {
            Model.Result BResult = new Model.Result();
            BResult.bResult = false;
            // The same softid rule applies here: only -5 is accepted.
            if (param == null || param.softid != -5)
            {
                BResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return BResult;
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

            // The query is built from three pieces. strSql1 holds the outer paging wrappers,
            // rateSql holds the aggregate select list, and strSql2 holds the WHERE and GROUP BY.
            // rateSql and strSql2 are reused in the page-1 totals query, so the totals cover
            // exactly the same rows as the pages.
            StringBuilder strSql1 = new StringBuilder();

            strSql1.Append(" select  * from ( ");
            // The outer numbering, rowNum1, orders rows by branch, then by quantity sold from
            // highest to lowest, then by the inner rowNum. This is the order used for paging.
            strSql1.Append(" select  ROW_NUMBER() Over(order by aa.branch_no,aa.sale_qnty desc,aa.rowNum) as rowNum1,* from ( ");
            StringBuilder rateSql = new StringBuilder();
            rateSql.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,count(distinct a.sheet_no) as sheet_qty, sum(a.sale_qnty) as sale_qnty,  ");
            rateSql.Append("sum(a.sale_money) as sale_money,tax_amt = sum(a.tax * a.sale_money),  ");
            // Rows with trans_no 'S' add to the s_ columns. Rows with trans_no 'T' are multiplied
            // by -1, so a return quantity of 5 adds -5 to t_sale_qnty. sale_qnty and sale_money
            // add up both kinds without a sign change.
            rateSql.Append("sum(case when a.trans_no = 'S' then 1 else 0 end * a.sale_qnty) as s_sale_qnty, ");
            rateSql.Append("sum(case when a.trans_no = 'S' then 1 else 0 end * a.sale_money) as s_sale_money, ");
            rateSql.Append("sum(case when a.trans_no = 'T' then -1 else 0 end * a.sale_qnty) as t_sale_qnty, ");
            rateSql.Append("sum(case when a.trans_no = 'T' then -1 else 0 end * a.sale_money) as t_sale_money ");
            strSql1.Append(Utility.UtilityHandler.ToStringEx(rateSql));
            strSql1.Append(" ,left(a.branch_no,2) as branch_no,a.item_no,b.item_subno, b.item_barcode, b.item_name, b.item_clsno, b.item_brand, b.item_brandname,  ");
            strSql1.Append(" b.item_unit_no, b.item_size, b.item_product_area, b.item_price, b.item_sale_price, b.item_base_price,  ");
            strSql1.Append(" b.item_base_price2, b.item_base_price3, b.item_base_price4, b.item_base_price5, b.item_vip_price, b.item_vip_price2,  ");
            strSql1.Append(" b.item_vip_price3, b.item_counter_code, a.cust_no,c.sup_name, c.region_no, c.sup_type,  ");
            strSql1.Append(" c.sup_man, c.sup_addr, c.zip, c.sup_email, c.sup_tel, c.sup_fax, c.sup_acct_back, c.sup_acct_no, c.sup_tax_no  ");
            strSql1.Append(" From view_pf_total a,view_item_info b,view_cust_info c,bi_t_company_type d ");
            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append(" where  a.item_no = b.item_no and a.cust_no = c.supcust_no and c.sup_type= d.type_no ");
            if (!string.IsNullOrWhiteSpace(param.type_no))
            {
                // The filter matches the type code or its parent. For example, type_no "0102" with
                // parent "01" gives "0102;01", which a filter value of "01" matches. A blank
                // parent is replaced by the type code itself.
                strSql2.AppendFormat(" and (d.type_no+';'+ CASE LTRIM(RTRIM(ISNULL(d.type_parent,''))) WHEN '' THEN d.type_no ELSE d.type_parent END) like '%{0}%' ", SafeSql(param.type_no));
            }
            else
            {
                // With no type filter, LIKE '%%%' still requires the joined type string to be
                // non-NULL.
                strSql2.Append(" and (d.type_no+';'+ CASE LTRIM(RTRIM(ISNULL(d.type_parent,''))) WHEN '' THEN d.type_no ELSE d.type_parent END) like '%%%' ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // When branch_type is "1", the filter matches the exact two-character branch
                // prefix or '*'. For any other value, the allowed branches come from
                // fn_branch_area.
                if (param.branch_type == "1")
                {
                    strSql2.AppendFormat(" and  left(a.branch_no,2)  in ('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    strSql2.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }
            }
            strSql2.AppendFormat("And ( a.oper_date >= '{0}') ", SafeSql(param.beginDate));
            strSql2.AppendFormat("And ( a.oper_date <= '{0}') ", SafeSql(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // The search key is matched as a substring against item_no, item_barcode,
                // item_subno and barcode in view_item_subno.
                strSql2.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strSql2.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SafeSql(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    // When clsno_type is "1", the filter needs an exact class match. For any other
                    // value, it takes every class in bi_t_item_cls whose code starts with the
                    // value and whose item_flag is '0'.
                    strSql2.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SafeSql(param.item_clsno));
                }
                else
                {
                    strSql2.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
                }

            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strSql2.AppendFormat(" And ( b.item_brand in ('{0}'))", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strSql2.AppendFormat(" And ( b.item_brandname in ('{0}')) ", SafeSql(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.cust_no))
            {
                strSql2.AppendFormat(" And ( a.cust_no in ('{0}')) ", SafeSql(param.cust_no));
            }
            // There is one output row for each two-character branch prefix, item and customer. The
            // descriptive item and customer columns are listed in the grouping so they can be
            // selected.
            strSql2.Append(" Group By left(a.branch_no,2),a.item_no,b.item_barcode, b.item_subno, b.item_name, b.item_clsno, b.item_brand, b.item_brandname,  ");
            strSql2.Append("b.item_unit_no, b.item_size, b.item_product_area, b.item_price, b.item_sale_price, b.item_base_price, b.item_base_price2,  ");
            strSql2.Append("b.item_base_price3, b.item_base_price4, b.item_base_price5, b.item_vip_price, b.item_vip_price2, b.item_vip_price3,  ");
            strSql2.Append("b.item_counter_code, a.cust_no,c.sup_name, c.region_no, c.sup_type, c.sup_man, c.sup_addr, c.zip, c.sup_email,  ");
            strSql2.Append("c.sup_tel, c.sup_fax, c.sup_acct_back, c.sup_acct_no, c.sup_tax_no  ");
            strSql1.Append(Utility.UtilityHandler.ToStringEx(strSql2));
            // Pages are fixed at 20 rows: pageIndex 3 selects rowNum1 41 to 60. pageIndex 0 gives
            // the range -19 to 0, which matches no rows because ROW_NUMBER starts at 1.
            strSql1.AppendFormat("  )aa)bb where rowNum1 between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Utility.Log.WriteDebug(typeof(BizAndroidPiFaReport), "批发报表-按客户商品总报表：" + Utility.UtilityHandler.ToStringEx(strSql1));
            DataTable dt = DBUtility.DbHelperSQL.QueryTable(strSql1.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<Model.PiFaItemSumReportResult> drList = Utility.JsonHelp.DataTableChangeList<Model.PiFaItemSumReportResult>(dt);
                Model.QianTaiSumResult<Model.PiFaItemSumReportResult> jsonType = new Model.QianTaiSumResult<Model.PiFaItemSumReportResult>();
                jsonType.qianTaiSelList = drList;
                // The totals query runs only on page 1, and only when that page returned rows.
                // Later pages carry the list without qianTaiSel.
                if (param.pageIndex == 1)
                {
                    StringBuilder pageStr = new StringBuilder();
                    // page_count counts the grouped rows, not pages. ISNULL turns the sums into 0
                    // when no groups match.
                    pageStr.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_qnty),0) as sale_qnty,");
                    pageStr.Append("ISNULL(sum(sale_money),0) as sale_money,ISNULL(sum(tax_amt),0) as tax_amt,  ");
                    pageStr.Append("ISNULL(sum(s_sale_qnty),0) as s_sale_qnty,ISNULL(sum(s_sale_money),0) as s_sale_money, ");
                    pageStr.Append("ISNULL(sum(t_sale_qnty),0) as t_sale_qnty,ISNULL(sum(t_sale_money),0) as t_sale_money from ( ");
                    pageStr.Append(Utility.UtilityHandler.ToStringEx(rateSql));
                    pageStr.Append(" From  view_pf_total a,view_item_info b,view_cust_info c,bi_t_company_type d ");
                    pageStr.Append(Utility.UtilityHandler.ToStringEx(strSql2));
                    pageStr.AppendFormat("  )aa");
                    DataTable pageTable = DBUtility.DbHelperSQL.QueryTable(pageStr.ToString());
                    if (pageTable != null && pageTable.Rows != null && pageTable.Rows.Count > 0)
                    {
                        List<Model.PiFaItemSumReportResult> drList1 = Utility.JsonHelp.DataTableChangeList<Model.PiFaItemSumReportResult>(pageTable);
                        // The totals query has no GROUP BY, so it gives a single row, which
                        // becomes qianTaiSel.
                        jsonType.qianTaiSel = drList1[0];
                    }
                }
                BResult.oResult = Utility.JsonHelp.ToString(jsonType);
                BResult.errMsg = "成功";
            }

            // bResult is true whenever the queries ran, even if there were no rows, in which case
            // oResult is left unset.
            BResult.bResult = true;
            return BResult;
        }

        #endregion 

        private static string SafeSql(string value)
        {
            // Doubles every single quote so the value stays inside its quoted SQL literal: a'b
            // becomes a''b. A null input returns null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
