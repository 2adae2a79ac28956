/*
 * Serves two wholesale report queries for the mobile client, each taking a PiFaReportParam,
 * rejecting any softid other than -4, defaulting a missing date range to the current day and
 * returning JSON in Result.oResult. SQL text is assembled by concatenation, with each string
 * filter passed through SqlSafe first. SelPiFaSumReport returns one count-and-amount row for each
 * of three document sources combined with UNION ALL. SelPiFaSumReport_Item returns a 20-row page
 * of sales grouped by branch prefix, item and customer, and on the first page also runs a totals
 * query built from the same select and where fragments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using System.Data;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    public class BizAndroidPiFaReport : IAndroidPiFaReport
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; null passes
        /// through as null.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 批发汇总报表-单据和 金额汇总
        /// <summary>
        /// 批发汇总报表-单据和 金额汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelPiFaSumReport(PiFaReportParam param)
        {
            Result rs = new Result();
            rs.bResult = false;
            // A null param or any other softid fails with bResult false; every other path ends
            // with bResult true, even when the query returns nothing.
            if (param == null || param.softid == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }
            else
            {
                // Defaults are written back into the caller's param object; the end bound
                // 23:59:59.900 still falls inside the same day.
                if (string.IsNullOrWhiteSpace(param.beginDate))
                    param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";

                if (string.IsNullOrWhiteSpace(param.endDate))
                    param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";

                #region sql
                // Each of the three unioned selects aggregates without GROUP BY, so each yields
                // exactly one row even when no documents match (count 0, amount NULL); tp tells
                // the client which source a row comes from.
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT '2' as tp,count(T1.sheet_no) as shNum,sum( T1.real_amount) as amount ");
                // WHERE 1=1 lets every optional filter below begin with AND.
                sb.Append(" FROM sm_t_salesheet T1 WHERE  1=1 ");

                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    // ISNULL maps a missing approve_flag to '0', so filtering on '0' also picks up
                    // rows whose flag was never set.
                    sb.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
                }

                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    string ssss = SqlSafe(param.branch_no);
                    // Prefix match: branch_no 01 also selects 0101, 0102 and any other branch
                    // starting with 01.
                    sb.AppendFormat(" and T1.branch_no like '{0}%'", ssss);
                }

                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    // deal_man maps to a different column in each source: sale_man here, order_man
                    // for orders, deal_man for the inout table.
                    sb.AppendFormat(" and T1.sale_man='{0}'", SqlSafe(param.deal_man));
                }


                // Dates are compared as string literals that SQL Server converts; both bounds are
                // inclusive.
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));

                sb.Append("  union all  ");
                sb.Append(" SELECT '1' as tp,count(T2.sheet_no) as shNum,sum( T2.total_amount) as amount  ");
                // Only orders with trans_no 'S' count, and their total_amount is summed rather
                // than real_amount.
                sb.Append(" FROM co_t_order_main  T2  WHERE  T2.trans_no = 'S'  ");


                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    sb.AppendFormat(" AND ISNULL(T2.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
                }

                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    string ssss = SqlSafe(param.branch_no);
                    sb.AppendFormat(" and T2.branch_no like '{0}%'", ssss);
                }

                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    sb.AppendFormat(" and T2.order_man='{0}'", SqlSafe(param.deal_man));
                }


                sb.AppendFormat(" and T2.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                sb.AppendFormat(" and T2.[oper_date] <= '{0}'", SqlSafe(param.endDate));

                sb.Append("  union all  ");
                sb.Append(" SELECT '3' as tp,count(T3.sheet_no) as shNum,sum( T3.total_amount) as amount  ");
                // Only inout documents with trans_no 'D' form the third row.
                sb.Append(" FROM ic_t_inout_store_master  T3  WHERE T3.trans_no = 'D'  ");


                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    sb.AppendFormat(" AND ISNULL(T3.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
                }

                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    string ssss = SqlSafe(param.branch_no);
                    sb.AppendFormat(" and T3.branch_no like '{0}%'", ssss);
                }

                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    sb.AppendFormat(" and T3.deal_man='{0}'", SqlSafe(param.deal_man));
                }


                sb.AppendFormat(" and T3.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                sb.AppendFormat(" and T3.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                #endregion

                Log.WriteDebug(typeof(BizAndroidPiFaReport), "批发汇总报表-单据和 金额汇总：" + UtilityHandler.ToStringEx(sb));

                DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                // When rows come back they are mapped to PiFaReportResult and serialised;
                // otherwise oResult stays unset while bResult is still set true.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<PiFaReportResult> list = JsonHelp.DataTableChangeList<PiFaReportResult>(dt);
                    rs.oResult = JsonHelp.ToString(list);
                    rs.errMsg = "成功";
                }
                rs.bResult = true;
                return rs;
            }

        }
        #endregion

        #region 批发汇总报表-按客户商品总报表
        /// <summary>
        /// Results go into a QianTaiSumResult whose list holds the requested page and whose summary
        /// row is filled only for page 1.
        /// </summary>
        public override Result SelPiFaSumReport_Item(PiFaReportParam param)
        {
            Result rs = new Result();
            rs.bResult = false;
            if (param == null || param.softid == null || param.softid != -4)
            {
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rs;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(param.beginDate))
                    param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";

                if (string.IsNullOrWhiteSpace(param.endDate))
                    param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";

                if (string.IsNullOrWhiteSpace(param.beginDate))
                    param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";

                if (string.IsNullOrWhiteSpace(param.endDate))
                    param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";


                #region SQL
                StringBuilder sb = new StringBuilder();
                sb.Append(" select  * from ( ");
                // The outer ROW_NUMBER orders groups by branch, then by sale quantity descending,
                // with the inner rowNum as tiebreak; rowNum1 drives the paging at the end.
                sb.Append(" select ROW_NUMBER() Over(order by aa.branch_no,aa.sale_qnty desc,aa.rowNum) as rowNum1,* from ( ");

                // sb_select is kept separate so the totals query can reuse the same aggregates
                // without the descriptive columns.
                StringBuilder sb_select = new StringBuilder();
                sb_select.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,count(distinct a.sheet_no) as sheet_qty, sum(a.sale_qnty) as sale_qnty,  ");
                sb_select.Append("sum(a.sale_money) as sale_money,tax_amt = sum(a.tax * a.sale_money),  ");
                // Sales and returns are split by trans_no: an 'S' row adds to the s_ columns, a
                // 'T' row adds its values negated to the t_ columns, e.g. a 'T' row with sale_qnty
                // 4 gives t_sale_qnty -4 and leaves s_sale_qnty unchanged; sale_qnty and
                // sale_money sum every row.
                sb_select.Append("sum(case when a.trans_no = 'S' then 1 else 0 end * a.sale_qnty) as s_sale_qnty, ");
                sb_select.Append("sum(case when a.trans_no = 'S' then 1 else 0 end * a.sale_money) as s_sale_money, ");
                sb_select.Append("sum(case when a.trans_no = 'T' then -1 else 0 end * a.sale_qnty) as t_sale_qnty, ");
                sb_select.Append("sum(case when a.trans_no = 'T' then -1 else 0 end * a.sale_money) as t_sale_money ");
                sb.Append(UtilityHandler.ToStringEx(sb_select));

                // Only the first two characters of branch_no are kept, so rows from branches
                // sharing that prefix fall into one group.
                sb.Append(" ,left(a.branch_no,2) as branch_no,a.item_no,b.item_subno, b.item_barcode, b.item_name, b.item_clsno, b.item_brand, b.item_brandname,  ");
                sb.Append(" b.item_unit_no, b.item_size, b.item_product_area, b.item_price, b.item_sale_price, b.item_base_price,  ");
                sb.Append(" b.item_base_price2, b.item_base_price3, b.item_base_price4, b.item_base_price5, b.item_vip_price, b.item_vip_price2,  ");
                sb.Append(" b.item_vip_price3, b.item_counter_code, a.cust_no,c.sup_name, c.region_no, c.sup_type,  ");
                sb.Append(" c.sup_man, c.sup_addr, c.zip, c.sup_email, c.sup_tel, c.sup_fax, c.sup_acct_back, c.sup_acct_no, c.sup_tax_no  ");
                sb.Append(" From view_pf_total a,view_item_info b,view_cust_info c,bi_t_company_type d ");

                StringBuilder sb_where = new StringBuilder();

                // The joins between the four sources live in this WHERE clause, so sb_where must
                // keep them at its start for both queries that reuse it.
                sb_where.Append(" where  a.item_no = b.item_no and a.cust_no = c.supcust_no and c.sup_type= d.type_no ");


                if (!string.IsNullOrWhiteSpace(param.type_no))  //客户类别
                {
                    // The type key is the type number, a ';', then its parent, or the type itself
                    // when the parent is blank, e.g. 'A02;A' for A02 under A, so searching 'A'
                    // matches the parent and its children.
                    sb_where.AppendFormat(" and  (d.type_no+';'+ CASE LTRIM(RTRIM(ISNULL(d.type_parent,''))) WHEN '' THEN d.type_no ELSE d.type_parent END) like '%{0}%' ", SqlSafe(param.type_no));
                }
                else
                {
                    // '%%%' matches any non-null key, keeping the same clause shape when no type
                    // filter is given.
                    sb_where.Append(" and  (d.type_no+';'+ CASE LTRIM(RTRIM(ISNULL(d.type_parent,''))) WHEN '' THEN d.type_no ELSE d.type_parent END) like '%%%' ");
                }

                if (!string.IsNullOrWhiteSpace(param.branch_no)) //发生门店
                {
                    // branch_type '1' treats branch_no as an area and expands it through
                    // fn_branch_area; otherwise the two-character prefix must equal the value or
                    // the literal '*'.
                    if (param.branch_type != "1")
                    {
                        sb_where.AppendFormat(" and  left(a.branch_no,2)  in ('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {

                        sb_where.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
                sb_where.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
                sb_where.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));

                if (!string.IsNullOrWhiteSpace(param.sech_key))  //条码
                {
                    // The search key is matched as a substring against item number, barcode,
                    // subcode and the barcode column of view_item_subno.
                    sb_where.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
                }

                if (!string.IsNullOrWhiteSpace(param.item_name)) //商品名称
                {
                    sb_where.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
                }


                if (!string.IsNullOrWhiteSpace(param.item_clsno)) //商品类别
                {
                    // clsno_type '1' matches the class exactly; any other value matches every
                    // class whose number starts with it and whose item_flag is '0'.
                    if (param.clsno_type == "1")
                    {
                        sb_where.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                    }
                    else
                    {
                        sb_where.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                    }
                }

                if (!string.IsNullOrWhiteSpace(param.item_brand))  //品牌
                {
                    // Though written as IN, each of these takes a single quoted value and acts as
                    // an equality test.
                    sb_where.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlSafe(param.item_brand));
                }

                if (!string.IsNullOrWhiteSpace(param.item_brandname))
                {
                    sb_where.AppendFormat(" And ( b.item_brandname in ('{0}')) ", SqlSafe(param.item_brandname));
                }

                if (!string.IsNullOrWhiteSpace(param.cust_no))
                {
                    sb_where.AppendFormat(" And ( a.cust_no in ('{0}')) ", SqlSafe(param.cust_no));
                }

                // The GROUP BY must list every non-aggregated column in the select, so a
                // descriptive column added above must be added here too.
                sb_where.Append(" Group By left(a.branch_no,2),a.item_no,b.item_barcode, b.item_subno, b.item_name, b.item_clsno, b.item_brand, b.item_brandname,  ");
                sb_where.Append("b.item_unit_no, b.item_size, b.item_product_area, b.item_price, b.item_sale_price, b.item_base_price, b.item_base_price2,  ");
                sb_where.Append("b.item_base_price3, b.item_base_price4, b.item_base_price5, b.item_vip_price, b.item_vip_price2, b.item_vip_price3,  ");
                sb_where.Append("b.item_counter_code, a.cust_no,c.sup_name, c.region_no, c.sup_type, c.sup_man, c.sup_addr, c.zip, c.sup_email,  ");
                sb_where.Append("c.sup_tel, c.sup_fax, c.sup_acct_back, c.sup_acct_no, c.sup_tax_no  ");
                sb.Append(UtilityHandler.ToStringEx(sb_where));

                // Fixed page size of 20: pageIndex 3 selects rowNum1 41 to 60; a pageIndex of 0 or
                // less selects nothing.
                sb.AppendFormat("  )aa)bb where rowNum1 between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                #endregion

                Log.WriteDebug(typeof(BizAndroidPiFaReport), "批发报表-按客户商品总报表：" + UtilityHandler.ToStringEx(sb));

                DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<PiFaItemSumReportResult> list = JsonHelp.DataTableChangeList<PiFaItemSumReportResult>(dt);
                    QianTaiSumResult<PiFaItemSumReportResult> result = new QianTaiSumResult<PiFaItemSumReportResult>();
                    result.qianTaiSelList = list;

                    #region result
                    // Totals run only for the first page and only when it returned rows; later
                    // pages leave qianTaiSel unset.
                    if (param.pageIndex == 1)
                    {
                        StringBuilder sb1 = new StringBuilder();
                        // page_count counts grouped rows across all pages, not pages; ISNULL turns
                        // empty sums into 0.
                        sb1.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_qnty),0) as sale_qnty,");
                        sb1.Append("ISNULL(sum(sale_money),0) as sale_money,ISNULL(sum(tax_amt),0) as tax_amt,  ");
                        sb1.Append("ISNULL(sum(s_sale_qnty),0) as s_sale_qnty,ISNULL(sum(s_sale_money),0) as s_sale_money, ");
                        sb1.Append("ISNULL(sum(t_sale_qnty),0) as t_sale_qnty,ISNULL(sum(t_sale_money),0) as t_sale_money from ( ");
                        sb1.Append(UtilityHandler.ToStringEx(sb_select));

                        sb1.Append(" From  view_pf_total a,view_item_info b,view_cust_info c,bi_t_company_type d ");
                        sb1.Append(UtilityHandler.ToStringEx(sb_where));
                        sb1.AppendFormat("  )aa");

                        DataTable dt1 = DbHelperSQL.QueryTable(sb1.ToString());
                        if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                        {
                            List<PiFaItemSumReportResult> list1 = JsonHelp.DataTableChangeList<PiFaItemSumReportResult>(dt1);
                            // The single totals row is mapped with the same result type as the
                            // detail rows and stored as the summary.
                            result.qianTaiSel = list1[0];
                        }
                    }
                    #endregion

                    rs.oResult = JsonHelp.ToString(result);
                    rs.errMsg = "成功";
                }
                // Reached for any valid request, so bResult is true also when the page is empty
                // and oResult was never set.
                rs.bResult = true;
                return rs;
            }

        }
        #endregion
    }
}
