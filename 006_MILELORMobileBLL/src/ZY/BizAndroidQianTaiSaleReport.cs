/*
 * Answers three paged front-desk sales queries for a mobile client: sale-flow line detail,
 * per-branch per-item totals, and payment-flow detail. Each public method follows the same path.
 * It validates `softid`, fills missing dates with today's bounds, and builds a shared WHERE
 * fragment (`strSql1`) from the optional filters in `QianTaiSelParam`. That fragment goes into a
 * ROW_NUMBER query that returns one 20-row page. On page 1 only, the same fragment also goes into
 * an aggregate query whose single row holds the totals. Both results are mapped through `JsonHelp`
 * into a `QianTaiSumResult` and serialized into `Result.oResult`. Text values are placed into the
 * SQL after passing through `SqlSafe` or `SqlSafeList`.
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
    public partial class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {
        /// <summary>
        /// 前台销售查询--品牌分类查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSale(QianTaiSelParam param)
        {
            // The result starts as failed, so the early return below reports `bResult = false`
            // together with the message.
            Result result = new Result() { bResult = false };
            // A request is rejected when `param` is null or `softid` is anything other than -7.
            // Nothing below runs in that case.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Missing dates default to today, running from 00:00:00.000 to 23:59:59.900. These
            // defaults are written back into the caller's `param` object, so the caller sees the
            // filled-in values afterwards.
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            // The inner select numbers every matching row, and the outer `select * from (...) aa`
            // keeps only the rows whose number falls inside the requested page.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // The order `flow_no, flow_id` fixes which rows land on which page. Changing it
            // reshuffles the pages between calls.
            strSql.Append(" select  ROW_NUMBER() Over(order by a.flow_no,a.flow_id) as rowNum,a.flow_no,a.branch_no,a.source_price,a.sell_way,a.oper_id,a.sale_man,a.oper_date,a.approve_flag,a.other1,");
            // `rsale_price` is forced to 0 for sell_way 'C', and `rsale_qnty` is negated for 'B'.
            // Every other sell_way keeps the stored values.
            strSql.Append("a.item_subno as scan_barcode,case a.sell_way when 'C' then 0 else 1 end * a.sale_price as rsale_price,case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty as rsale_qnty,");
            strSql.Append("a.special_type,a.jh,a.work_group,a.deal_no,a.memo4,a.num2,b.item_no,b.item_name,b.item_barcode,b.item_subno,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,");
            // `sum_sale` adds `sale_money` for 'A', subtracts it for 'B', and counts 0 for any
            // other sell_way, including 'C'.
            strSql.Append("b.item_size,b.item_product_area,b.item_price,b.item_sup_no,case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * a.sale_money as sum_sale,");
            // Worked example with source_price 10, sale_price 8 and qty 2. For 'A' the result is
            // (10-8)*2 = 4. For 'B' it is (10-8)*-2 = -4. For 'C' the price is treated as 0,
            // giving (10-0)*2 = 20.
            strSql.Append("(a.source_price - case a.sell_way when 'C' then 0 else 1 end * a.sale_price) * case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty as sum_discount,");
            strSql.Append("a.vip_no,b.item_integral_rate, b.item_subname, b.item_sale_price, b.item_base_price, b.item_vip_price,b.item_counter_code, ");
            strSql.Append("a.sale_price,a.sale_qnty,a.sale_money,c.storage_no,c.storage_name  ");
            // The left join to `c` leaves `storage_no`/`storage_name` null when no stock-target
            // row exists. `view_item_info b` is comma-joined, and its join condition lives in the
            // WHERE fragment.
            strSql.Append(" from pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no, ");
            strSql.Append(" view_item_info b ");
            // `strSql1` holds only the WHERE clause so that the detail query and the page-1
            // summary query filter exactly the same rows. It must be complete before either query
            // uses it.
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append(" where a.item_no=b.item_no ");
            // When `approve_flag` is "1`, the clause reduces to `approve_flag='0'`. For any other
            // value, or an empty one, it reduces to a condition that is always true, so no
            // approval filter applies.
            if (!string.IsNullOrWhiteSpace(param.approve_flag) && param.approve_flag == "1")
            {
                strSql1.Append(" and (('1'='1' and approve_flag='0') or '1'='0') ");
            }
            else
            {
                strSql1.Append(" and (('0'='1' and approve_flag='0') or '0'='0' ) ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A `branch_no` longer than two characters is matched exactly, or against the
                // literal '*'. Values of one or two characters are treated as a two-character
                // prefix code and handled below.
                if (param.branch_no.Length > 2)//门店查询
                {
                    strSql1.AppendFormat(" and  a.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        // With `branch_type` "1", the first two characters of the branch must
                        // start with the given code; for example, "0" matches "01" and "02".
                        strSql1.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        // For any other `branch_type`, the allowed prefixes come from rows
                        // returned by the `fn_branch_area` table function for the given code.
                        strSql1.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            // Both date bounds are inclusive and are passed as string literals, so the database
            // converts them when comparing them with `oper_date`.
            strSql1.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSql1.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // `sech_key` is a substring match against item number, barcodes, sub-number, name
                // and barcode in `view_item_subno`. An item matches if any one of these columns
                // contains the key.
                strSql1.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.sell_way))
            {
                // `sell_way` may carry several codes already separated by `','`, which
                // `SqlSafeList` keeps as separators. For example, "A','B" becomes `in ('A','B')`.
                strSql1.AppendFormat(" And (a.sell_way in ('{0}')) ", SqlSafeList(param.sell_way));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strSql1.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strSql1.AppendFormat(" And ( a.flow_no like '%{0}%') ", SqlSafe(param.flow_no));
            }
            if (!string.IsNullOrWhiteSpace(param.jh))
            {
                strSql1.AppendFormat(" And ( a.jh like '%{0}%')  ", SqlSafe(param.jh));
            }

            // 商品类型
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // The category filter keeps items whose class code starts with the given value,
                // restricted to class rows with `item_flag = '0'`.
                strSql1.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
            }

            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // Brand and salesperson are prefix matches (`LIKE 'x%'`), while operator and
                // supplier below must match exactly.
                strSql1.AppendFormat(" and b.item_brand LIKE '{0}%'", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql1.AppendFormat(" and a.oper_id = '{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_man))
            {
                strSql1.AppendFormat(" and a.sale_man LIKE '{0}%'", SqlSafe(param.sale_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSql1.AppendFormat(" and b.item_sup_no = '{0}'", SqlSafe(param.sup_no));
            };
            //主表
            strSql.Append(strSql1.ToStringEx());
            // Pages are fixed at 20 rows. For example, pageIndex 3 selects rows 41 to 60. A
            // pageIndex of 0 or less selects row numbers no row has, so the page comes back empty.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, (param.pageIndex) * 20); //pageIndex
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售报表：" + strSql.ToStringEx());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            // When the page has no rows, `oResult` and `errMsg` are left unset, but `bResult`
            // still becomes true. An empty page is therefore reported as a success.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiSelResult> remList = JsonHelp.DataTableChangeList<QianTaiSelResult>(dt);
                QianTaiSumResult<QianTaiSelResult> taiSumResult = new QianTaiSumResult<QianTaiSelResult>();
                taiSumResult.qianTaiSelList = remList;

                // Totals are computed only for the first page. Later pages return their rows with
                // `qianTaiSel` left unset.
                if (param.pageIndex == 1)
                {
                    StringBuilder strSqlSum = new StringBuilder();
                    // `count(rowNum)` gives the number of matching rows across all pages, and
                    // `ISNULL` turns the sums into 0 when no row matches. Without a GROUP BY, this
                    // query returns exactly one row.
                    strSqlSum.Append(" select count(rowNum) as page_count,ISNULL(sum(rsale_qnty),0) as rsale_qnty,ISNULL(sum(sum_sale),0) as sum_sale,ISNULL(sum(sum_discount),0) as sum_discount from ( ");
                    strSqlSum.Append(" select  ROW_NUMBER() Over(order by a.flow_no,a.flow_id) as rowNum,");
                    strSqlSum.Append("case a.sell_way when 'C' then 0 else 1 end * a.sale_price as rsale_price,case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty as rsale_qnty,");
                    strSqlSum.Append("b.item_size,b.item_product_area,b.item_price,b.item_sup_no,case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * a.sale_money as sum_sale,");
                    strSqlSum.Append("(a.source_price - case a.sell_way when 'C' then 0 else 1 end * a.sale_price) * case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty as sum_discount ");
                    strSqlSum.Append(" from pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no, ");
                    strSqlSum.Append(" view_item_info b ");
                    // Reusing `strSql1` keeps the totals consistent with the paged rows. Any new
                    // filter must go into `strSql1` so that it reaches both queries.
                    strSqlSum.Append(strSql1.ToStringEx());
                    strSqlSum.AppendFormat("  )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSqlSum.ToString());
                    if (dtSum != null && dtSum.Rows != null && dtSum.Rows.Count > 0)
                    {
                        List<QianTaiSelResult> qianTaiSelBranchList = JsonHelp.DataTableChangeList<QianTaiSelResult>(dtSum);
                        // The single totals row is mapped into the same result type as the detail
                        // rows and stored as `qianTaiSel`.
                        taiSumResult.qianTaiSel = qianTaiSelBranchList[0];
                    }
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<QianTaiSelResult>>(taiSumResult);
                result.errMsg = "成功";
            }
            // Reaching this point means the queries ran, so the result is marked successful
            // whether or not rows were found.
            result.bResult = true;
            return result;
        }

        /// <summary>
        ///  前台销售查询--货品分类查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleSum(QianTaiSelParam param)
        {
            Result result = new Result() { bResult = false };
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Rows are aggregated per branch and item, and pages are numbered over those groups in
            // `branch_no, item_subno` order.
            strSql.Append(" select  ROW_NUMBER() Over(order by a.branch_no,b.item_subno) as rowNum,a.branch_no, b.item_no,b.item_name,b.item_barcode,b.item_subno,b.item_brand,b.item_brandname,");
            // Each quantity and amount bucket multiplies by 1 only for its own sell_way: 'A' feeds
            // sale, 'B' feeds return and 'C' feeds give. Return amounts stay positive here.
            strSql.Append("sum(case a.sell_way when 'A' then 1 else 0 end * a.sale_qnty) as sale_qty,sum(case a.sell_way when 'A' then 1 else 0 end * a.sale_money) as sale_amt,");
            strSql.Append("sum(case a.sell_way when 'B' then 1 else 0 end * a.sale_qnty) as ret_qty,sum(case a.sell_way when 'B' then 1 else 0 end * a.sale_money) as ret_amt,");
            // `fact_qty` negates 'B' and counts every other code as positive, including 'C'.
            // `fact_amt` on the next line counts only 'A' minus 'B'.
            strSql.Append("sum(case a.sell_way when 'C' then 1 else 0 end * a.sale_qnty) as give_qty,sum(case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty) as fact_qty,");
            strSql.Append("sum(case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * a.sale_money) as fact_amt, ");
            // The tax portion is the amount minus its pre-tax value rounded to 2 places. For
            // example, 113 with `item_out_tax` 0.13 gives 113 - 100 = 13, signed the same way as
            // `fact_amt`.
            strSql.Append("sum(case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * (a.sale_money - round(a.sale_money/(1+b.item_out_tax),2))) as tax_amt, ");
            // Prices prefer the `view_item_price` row for the branch's first two characters and
            // fall back to `view_item_info` when it is null. `max` is needed because these columns
            // are not in the GROUP BY.
            strSql.Append("max(isnull(e.price, b.item_price)) as item_price, max(isnull(e.sale_price, b.item_sale_price)) as item_sale_price,");
            strSql.Append("max(isnull(e.base_price, b.item_base_price)) as item_base_price, max(isnull(e.vip_price, b.item_vip_price)) as item_vip_price,");
            // Class levels are the first 2, 4 and 6 characters of `item_clsno`; for example,
            // "010203" gives "01", "0102" and "010203".
            strSql.Append("b.item_clsno, left(b.item_clsno,2) as item_cls1, left(b.item_clsno,4) as item_cls2,left(b.item_clsno,6) as item_cls3,   ");
            strSql.Append("b.item_unit_no,b.item_size,b.item_product_area,b.item_sup_no,b.item_integral_rate,b.item_subname,b.item_counter_code   ");
            strSql.Append(" from pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no ");
            // `e` is joined on the item and the first two characters of the branch, so one price
            // row applies to every branch sharing that prefix.
            strSql.Append(" left join view_item_price e on a.item_no = e.item_no AND left(a.branch_no,2) = e.branch_no,view_item_info b ");
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append(" where a.item_no=b.item_no ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag) && param.approve_flag == "1")
            {
                strSql1.Append(" and (('1'='1' and approve_flag='0') or '1'='0') ");
            }
            else
            {
                strSql1.Append(" and (('0'='1' and approve_flag='0') or '0'='0' ) ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)//门店查询
                {
                    strSql1.AppendFormat(" and  a.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        // Unlike the detail query, `branch_type` "1" here requires the
                        // two-character prefix to equal the code exactly, or '*'.
                        strSql1.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        strSql1.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            strSql1.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSql1.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // This search covers item number, barcodes and sub-number only; item name is not
                // searched in this method.
                strSql1.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%'  or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.sell_way))
            {
                strSql1.AppendFormat(" And (a.sell_way in ('{0}')) ", SqlSafeList(param.sell_way));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strSql1.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strSql1.AppendFormat(" And ( a.flow_no like '%{0}%') ", SqlSafe(param.flow_no));
            }
            if (!string.IsNullOrWhiteSpace(param.jh))
            {
                strSql1.AppendFormat(" And ( a.jh like '%{0}%')  ", SqlSafe(param.jh));
            }

            // 商品类型
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                strSql1.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
            }

            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strSql1.AppendFormat(" and b.item_brand LIKE '{0}%'", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql1.AppendFormat(" and a.oper_id = '{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_man))
            {
                strSql1.AppendFormat(" and a.sale_man LIKE '{0}%'", SqlSafe(param.sale_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSql1.AppendFormat(" and b.item_sup_no = '{0}'", SqlSafe(param.sup_no));
            }
            strSql.Append(strSql1.ToStringEx());
            // group by
            strSql.Append(" Group by a.branch_no,b.item_no, b.item_name, b.item_barcode, b.item_subno, b.item_abc,b.item_valid_day,  ");
            strSql.Append("b.item_clsno, left(b.item_clsno,2), left(b.item_clsno,4), left(b.item_clsno,6), b.item_brand,b.item_brandname,   ");
            strSql.Append("b.item_unit_no, b.item_size,b.item_product_area, b.item_sup_no, b.item_integral_rate,b.item_num1,   ");
            strSql.Append("b.item_num2, b.item_num3,b.item_other1,b.item_other2, b.item_other3, b.item_subname,   ");
            strSql.Append("b.item_counter_code, b.item_ly_kl,b.item_in_tax,b.item_out_tax");
            // The same 20-row paging applies, counted over item groups rather than individual sale
            // lines.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, (param.pageIndex) * 20); //pageIndex
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiSelSumResult> remList = JsonHelp.DataTableChangeList<QianTaiSelSumResult>(dt);
                QianTaiSumResult<QianTaiSelSumResult> taiSumResult = new QianTaiSumResult<QianTaiSelSumResult>();
                taiSumResult.qianTaiSelList = remList;

                if (param.pageIndex == 1)
                {
                    StringBuilder strSqlSum = new StringBuilder();
                    // In this summary, `count(rowNum)` counts groups, meaning branch-item rows,
                    // and the sums add up the per-group figures.
                    strSqlSum.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(ret_qty),0) as ret_qty, ");
                    strSqlSum.Append(" ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(fact_qty),0) as fact_qty,ISNULL(sum(fact_amt),0) as fact_amt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");
                    strSqlSum.Append(" select  ROW_NUMBER() Over(order by a.branch_no,b.item_subno) as rowNum,");
                    strSqlSum.Append("sum(case a.sell_way when 'A' then 1 else 0 end * a.sale_qnty) as sale_qty,sum(case a.sell_way when 'A' then 1 else 0 end * a.sale_money) as sale_amt,");
                    strSqlSum.Append("sum(case a.sell_way when 'B' then 1 else 0 end * a.sale_qnty) as ret_qty,sum(case a.sell_way when 'B' then 1 else 0 end * a.sale_money) as ret_amt,");
                    strSqlSum.Append("sum(case a.sell_way when 'C' then 1 else 0 end * a.sale_qnty) as give_qty,sum(case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty) as fact_qty,");
                    strSqlSum.Append("sum(case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * a.sale_money) as fact_amt, ");
                    strSqlSum.Append("sum(case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * (a.sale_money - round(a.sale_money/(1+b.item_out_tax),2))) as tax_amt ");
                    strSqlSum.Append(" from pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no ");
                    strSqlSum.Append(" left join view_item_price e on a.item_no = e.item_no AND left(a.branch_no,2) = e.branch_no,view_item_info b ");
                    strSqlSum.Append(strSql1.ToStringEx());
                    // The summary groups by the same base columns as the detail query, so it
                    // yields the same number of groups and the same group totals.
                    strSqlSum.AppendFormat(" group by a.branch_no,b.item_no, b.item_name, b.item_barcode, b.item_subno, b.item_abc,b.item_valid_day, b.item_clsno, b.item_brand,b.item_brandname, b.item_unit_no, b.item_size,b.item_product_area, b.item_sup_no, b.item_integral_rate,b.item_num1, b.item_num2, b.item_num3,b.item_other1,b.item_other2, b.item_other3, b.item_subname, b.item_counter_code, b.item_ly_kl,b.item_in_tax,b.item_out_tax )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSqlSum.ToString());
                    if (dtSum != null && dtSum.Rows != null && dtSum.Rows.Count > 0)
                    {
                        List<QianTaiSelSumResult> qianTaiSelBranchList = JsonHelp.DataTableChangeList<QianTaiSelSumResult>(dtSum);
                        taiSumResult.qianTaiSel = qianTaiSelBranchList[0];
                    }
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<QianTaiSelSumResult>>(taiSumResult);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 前台销售查询--收银付款明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiPay(QianTaiSelParam param)
        {
            Result result = new Result() { bResult = false };
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Payment rows are numbered by branch, operator, flow number and flow id, and that
            // order decides the page contents.
            strSql.Append("select ROW_NUMBER() Over(order by a.branch_no ASC,a.oper_id ASC,a.flow_no ASC,a.flow_id ASC ) as rowNum,");
            strSql.Append("a.flow_id,a.flow_no,a.branch_no,a.pay_way,a.sell_way,a.card_no,a.vip_no,a.coin_no,a.coin_rate,");
            // Amount columns are negated for sell_way 'B', zeroed for 'C' and kept as stored for
            // every other code. `old_rmb_amt` additionally multiplies by `coin_rate`.
            strSql.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.sale_amount as sale_amount,");
            strSql.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.old_amount as old_amt,");
            strSql.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.old_amount * a.coin_rate as old_rmb_amt,");
            strSql.Append("a.oper_date, a.oper_id, a.memo, a.voucher_no, a.jh, a.work_group, a.approve_flag, a.deal_no, a.visa_no,");
            // `pay_amount` follows a different rule: it is kept only for 'A', negated for 'B' and
            // zero for every other code. For example, an 'A' payment of 50 at rate 1 gives 50,
            // while a 'D' row gives 0 here but a positive `sale_amount`.
            strSql.Append("pay_amount = (case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end) * a.pay_amount * a.coin_rate ");
            strSql.Append(" from pos_v_payflow a ");
            StringBuilder strSql1 = new StringBuilder();
            // This WHERE fragment starts with the date range because, unlike the other two
            // queries, there is no join condition to open it.
            strSql1.AppendFormat(" where  (a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSql1.AppendFormat("And (a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)//门店查询
                {
                    strSql1.AppendFormat(" and  a.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strSql1.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        strSql1.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            // Deal number, flow number and terminal filters are substring matches, while operator,
            // sell way, pay way and work group must match exactly.
            if (!string.IsNullOrWhiteSpace(param.deal_no))
            {
                strSql1.AppendFormat(" And (a.deal_no like '%{0}%') ", SqlSafe(param.deal_no));
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strSql1.AppendFormat(" And ( a.flow_no like '%{0}%') ", SqlSafe(param.flow_no));
            }
            if (!string.IsNullOrWhiteSpace(param.jh))
            {
                strSql1.AppendFormat(" And ( a.jh like '%{0}%')  ", SqlSafe(param.jh));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql1.AppendFormat(" and a.oper_id = '{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sell_way))
            {
                // Here `sell_way` goes through `SqlSafe` into an equality test, so only a single
                // code can be requested.
                strSql1.AppendFormat(" and a.sell_way = '{0}'", SqlSafe(param.sell_way));
            }
            if (!string.IsNullOrWhiteSpace(param.pay_way))
            {
                strSql1.AppendFormat(" and a.pay_way = '{0}'", SqlSafe(param.pay_way));
            }
            if (!string.IsNullOrWhiteSpace(param.work_group))
            {
                strSql1.AppendFormat(" and a.work_group = '{0}'", SqlSafe(param.work_group));
            };
            //主表
            strSql.Append(strSql1.ToStringEx());
            // The same 20-rows-per-page window applies as in the other two queries.
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, (param.pageIndex) * 20); //pageIndex
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售查询-收银付款明细:" + strSql.ToStringEx());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiPayResult> remList = JsonHelp.DataTableChangeList<QianTaiPayResult>(dt);
                QianTaiSumResult<QianTaiPayResult> taiSumResult = new QianTaiSumResult<QianTaiPayResult>();
                taiSumResult.qianTaiSelList = remList;

                // As in the other queries, payment totals and the matching row count are computed
                // only for page 1, using the same `strSql1` filters.
                if (param.pageIndex == 1)
                {
                    StringBuilder strSqlSum = new StringBuilder();
                    strSqlSum.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_amount),0) as sale_amount,ISNULL(sum(old_amt),0) as old_amt, ");
                    strSqlSum.Append(" ISNULL(sum(old_rmb_amt),0) as old_rmb_amt,ISNULL(sum(pay_amount),0) as pay_amount  from (  ");
                    strSqlSum.Append("select ROW_NUMBER() Over(order by a.branch_no ASC,a.oper_id ASC,a.flow_no ASC,a.flow_id ASC ) as rowNum,");
                    strSqlSum.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.sale_amount as sale_amount,");
                    strSqlSum.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.old_amount as old_amt,");
                    strSqlSum.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.old_amount * a.coin_rate as old_rmb_amt,");
                    strSqlSum.Append("pay_amount = (case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end) * a.pay_amount * a.coin_rate ");
                    strSqlSum.Append(" from pos_v_payflow a ");
                    strSqlSum.Append(strSql1.ToStringEx());
                    strSqlSum.AppendFormat(" )aa");
                    DataTable dtSum = DbHelperSQL.QueryTable(strSqlSum.ToString());
                    if (dtSum != null && dtSum.Rows != null && dtSum.Rows.Count > 0)
                    {
                        List<QianTaiPayResult> qianTaiSelBranchList = JsonHelp.DataTableChangeList<QianTaiPayResult>(dtSum);
                        taiSumResult.qianTaiSel = qianTaiSelBranchList[0];
                    }
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<QianTaiPayResult>>(taiSumResult);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Each single quote is doubled so that the value stays inside its quoted SQL literal;
            // for example, O'K becomes O''K. A null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 转义以 ',' 分隔的多值列表中的每一项
        /// </summary>
        private static string SqlSafeList(string value)
        {
            if (value == null)
            {
                return value;
            }
            // The value is split on the exact separator `','`, so the separators themselves are
            // not altered when quotes are doubled. For example, "A','B'C" splits into "A" and
            // "B'C".
            string[] parts = value.Split(new string[] { "','" }, StringSplitOptions.None);
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = SqlSafe(parts[i]);
            }
            // The escaped parts are rejoined with the same separator, so "A','B'C" becomes
            // "A','B''C" and sits correctly inside `in ('...')`.
            return string.Join("','", parts);
        }

    }
}
