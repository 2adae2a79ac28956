/*
 * Builds paged SQL Server queries for front-till reports and returns each page as a JSON string in
 * a Result. The reports cover sales lines, payment flows, daily item summaries, shift records and
 * the tmp_t_pos_pay_total work table. Every public method follows one path: reject a null request
 * or a softid other than -4, default empty dates to today, collect optional filters into a WHERE
 * string with quotes doubled by SqlText, number the rows with ROW_NUMBER and keep 20 per page,
 * then on page 1 reuse the same WHERE to total the whole set. The pay-total reports first run a
 * stored procedure that refills tmp_t_pos_pay_total, record that call in sys_t_exec_prc, and hold
 * _payTotalLock across the rebuild and the read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Holds no instance state apart from the static lock below, so every instance shares that lock
    /// and one instance behaves the same as many. Each public method is self-contained: it builds
    /// its own SQL strings, runs them through DbHelperSQL and serialises the rows with JsonHelp.
    /// </summary>
    public class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {
        // Guards tmp_t_pos_pay_total, which each daily and summary pay report rebuilds and then reads.
        private static readonly object _payTotalLock = new object();

        #region 前台销售报表
        #region 前台销售查询
        /// <summary>
        /// 前台销售查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns>
        /// 日期：2015-11-23
        /// </returns>
        public override Result SelQianTaiSale(QianTaiSelParam param)
       {
           // bResult starts false so the early validation return reports failure. It becomes true
           // only after the queries have run, whether or not they returned rows.
           Result result = new Result();
           result.bResult = false;

           #region 服务端企业ID验证
           // The null check comes first so no other field of param is read on a null request.
           // softid must equal -4 exactly; any other value returns the error text with bResult
           // false and no query is run.
           if (param == null || param.softid != -4)
           {
               result.errMsg = "企业ID为空或不合法，请上传企业ID!";
               return result;
           }
           #endregion

           #region 日期为空时
           // Begin and end default independently and are written back into param, so the caller's
           // object keeps the defaults. A request carrying only beginDate gets a range that ends
           // today at 23:59:59.900.
           if (string.IsNullOrWhiteSpace(param.beginDate))
           {
               param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
           }
           if (string.IsNullOrWhiteSpace(param.endDate))
           {
               param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
           }
           #endregion

           #region SQL
           // The inner SELECT computes rowNum and the outer "select * from (...)aa" filters on it,
           // because SQL Server does not let a ROW_NUMBER alias be filtered in the WHERE of the
           // same SELECT.
           StringBuilder strSql = new StringBuilder();
           strSql.Append(" select * from ( ");
           // Rows are numbered by flow_no then flow_id; pages stay disjoint from call to call only
           // while that pair identifies one sale line.
           strSql.Append(" select  ROW_NUMBER() Over(order by a.flow_no,a.flow_id) as rowNum,a.flow_no,a.branch_no,a.source_price,a.sell_way,a.oper_id,a.sale_man,a.oper_date,a.approve_flag,a.other1,");
           // Sign rules by sell_way: rsale_price is zero for 'C' lines and the sale price
           // otherwise; rsale_qnty is negated for 'B' lines. For example, a 'B' line with
           // sale_qnty 3 yields rsale_qnty -3.
           strSql.Append("a.item_subno as scan_barcode,case a.sell_way when 'C' then 0 else 1 end * a.sale_price as rsale_price,case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty as rsale_qnty,");
           strSql.Append("a.special_type,a.jh,a.work_group,a.deal_no,a.memo4,a.num2,b.item_no,b.item_name,b.item_barcode,b.item_subno,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,");
           // sum_sale counts sale_money positive for 'A', negative for 'B' and zero for every
           // other sell_way, so a 'C' line of 50 contributes 0.
           strSql.Append("b.item_size,b.item_product_area,b.item_price,b.item_sup_no,case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * a.sale_money as sum_sale,");
           // sum_discount = (source_price - rsale_price) * signed quantity. A 'B' line with
           // source_price 10, sale_price 8 and qty 2 gives (10-8)*-2 = -4; a 'C' line with
           // source_price 10 and qty 2 gives (10-0)*2 = 20, since its price counts as 0.
           strSql.Append("(a.source_price - case a.sell_way when 'C' then 0 else 1 end * a.sale_price) * case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty as sum_discount,");
           strSql.Append("a.vip_no,b.item_integral_rate, b.item_subname, b.item_sale_price, b.item_base_price, b.item_vip_price,b.item_counter_code, ");
           strSql.Append("a.sale_price,a.sale_qnty,a.sale_money,c.storage_no,c.storage_name,a.counter_no,b.item_valid_day   ");
           // The left join keeps sale lines that have no ic_t_branch_stock_target row; storage_no
           // and storage_name are then null. view_item_info b is a comma join, so the
           // a.item_no=b.item_no condition in the WHERE turns it into an inner join and drops
           // lines whose item is absent from the view.
           strSql.Append(" from pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no, ");
           strSql.Append(" view_item_info b ");
           #endregion

           #region Where
           // The filters are kept in their own builder so the totals query further down appends
           // exactly the same text. Any filter added here changes both the page and the totals.
           StringBuilder whereStrSql = new StringBuilder();
           whereStrSql.Append(" where a.item_no=b.item_no ");

           //审核状态
           if (!string.IsNullOrWhiteSpace(param.approve_flag) && param.approve_flag == "1") //未审核
           {
               // The literal comparisons reduce this clause to approve_flag='0', so approve_flag
               // "1" in the request keeps only rows whose stored flag is '0'.
               whereStrSql.Append(" and (('1'='1' and approve_flag='0') or '1'='0') ");
           }
           else // 已审核 
           {
               // Here the literal comparisons reduce to '0'='0', a condition every row satisfies,
               // so any approve_flag other than "1" applies no approval filter.
               whereStrSql.Append(" and (('0'='1' and approve_flag='0') or '0'='0' ) ");
           }

           // An empty branch_no adds no branch condition, so every branch is included.
           if (!string.IsNullOrWhiteSpace(param.branch_no))
           {
               // A code longer than two characters is matched exactly, together with rows stored
               // under the branch '*'. A code of one or two characters is treated as a prefix of
               // the first two characters of a.branch_no and is resolved by branch_type.
               if (param.branch_no.Length > 2)
               {
                   whereStrSql.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
               }
               else
               {

                   if (param.branch_type == "1")
                   {
                       // With branch_type "1" the first two characters of a.branch_no must start
                       // with the given code. Code "0" therefore matches "01" through "09" and
                       // "0X".
                       whereStrSql.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlText(param.branch_no));
                   }
                   else
                   {
                       // Any other branch_type expands the code through the fn_branch_area table
                       // function and keeps rows whose two-character prefix appears in the list it
                       // returns.
                       whereStrSql.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                   }
               }
           }

           // The dates go to SQL Server as string literals compared with oper_date, so they must
           // be in a form SQL Server can convert. Both bounds are inclusive.
           whereStrSql.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
           whereStrSql.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

           //搜素关键词（商品编码或 条码或 货号)

           if (!string.IsNullOrWhiteSpace(param.sech_key))//商品编码或 条码或 货号
           {
               // The key is matched as a substring against item_no, item_barcode, item_subno,
               // item_name and barcode of view_item_subno. Of the methods here, only this one also
               // searches item_name through the key.
               whereStrSql.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
           }

           if (!string.IsNullOrWhiteSpace(param.sell_way))  //销售方式
           {
               // The value is quoted as one literal, so a list such as "A,B" becomes 'A,B' and
               // matches only a stored value of exactly that text. In practice one sell_way code
               // is sent per request.
               whereStrSql.AppendFormat(" And (a.sell_way in ('{0}')) ", SqlText(param.sell_way));
           }

           //商品名称
           if (!string.IsNullOrWhiteSpace(param.item_name))
           {
               // The name is matched as a substring of either the item name or the sub-name.
               whereStrSql.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
           }
           if (!string.IsNullOrWhiteSpace(param.flow_no))//小票号
           {
               // The receipt number is matched as a substring, so "12" also matches "0123" and
               // "9912".
               whereStrSql.AppendFormat(" And ( a.flow_no like '%{0}%') ", SqlText(param.flow_no));
           }
           if (!string.IsNullOrWhiteSpace(param.jh))//机号
           {
               whereStrSql.AppendFormat(" And ( a.jh like '%{0}%')  ", SqlText(param.jh));
           }
           if (!string.IsNullOrWhiteSpace(param.item_clsno))  //商品
           {
               // The class code is a prefix: "01" keeps every class starting with 01, but only
               // classes whose bi_t_item_cls row has item_flag '0'.
               whereStrSql.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
           }

           if (!string.IsNullOrWhiteSpace(param.item_brand))
           {
               // The brand code is matched as a prefix here. QianTaiPayDailyReport_Item and
               // SelQianTaiSaleSumReport match brand exactly.
               whereStrSql.AppendFormat(" and b.item_brand LIKE '{0}%'", SqlText(param.item_brand));
           }

           if (!string.IsNullOrWhiteSpace(param.oper_id))
           {
               // The operator id is matched exactly, while sale_man on the next filter is matched
               // as a prefix.
               whereStrSql.AppendFormat(" and a.oper_id = '{0}'", SqlText(param.oper_id));
           }

           if (!string.IsNullOrWhiteSpace(param.sale_man)) //营业员
           {
               whereStrSql.AppendFormat(" and a.sale_man LIKE '{0}%'", SqlText(param.sale_man));
           }

           if (!string.IsNullOrWhiteSpace(param.sup_no)) //供应商编号
           {
               // The supplier number is compared with the item's own item_sup_no from
               // view_item_info, not with a sale-line column.
               whereStrSql.AppendFormat(" and b.item_sup_no = '{0}'", SqlText(param.sup_no));
           }
           #endregion

           // The WHERE text is appended before the closing ")aa" so that the filters apply inside
           // the numbered set and rowNum counts only matching rows.
           strSql.Append(whereStrSql);
           // Pages are fixed at 20 rows. pageIndex 1 gives rows 1-20 and pageIndex 3 gives rows
           // 41-60. pageIndex 0 or less gives a range that ends at 0 or below, so no row can match
           // and the empty-result path is taken.
           strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

           //写日志
           Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售报表：" + strSql.ToStringEx());

           // The page query and the totals query run as two separate statements. Rows written
           // between them can make the totals differ from the pages.
           DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

           // With no rows, oResult is never set and errMsg keeps its initial value, yet bResult
           // still ends true. A caller has to treat an unset oResult as "no data", not as failure.
           if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
           {
               // The rows are converted into QianTaiSelResult objects and placed in the page list.
               // qianTaiSel stays unset unless the page-1 totals query fills it.
               List<QianTaiSelResult> QianTaiSelList = JsonHelp.DataTableChangeList<QianTaiSelResult>(dt);
               QianTaiSumResult<QianTaiSelResult> qianTaiSum = new QianTaiSumResult<QianTaiSelResult>();
               qianTaiSum.qianTaiSelList = QianTaiSelList;
               #region 第一页时，需要统计条数
               // Totals are computed only on page 1, and only when page 1 has rows. Requests for
               // later pages return the list without qianTaiSel, so a client keeps the totals from
               // its first call.
               if (param.pageIndex == 1)
               {
                   #region  统计SQL语句
                   StringBuilder strSumSql = new StringBuilder();
                   // count(rowNum) counts every filtered row, so page_count holds the total row
                   // count, not the number of pages. For example, 45 matching rows give 45, which
                   // a client turns into 3 pages of 20. ISNULL turns the sum of an empty set into
                   // 0.
                   strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(rsale_qnty),0) as rsale_qnty,ISNULL(sum(sum_sale),0) as sum_sale,ISNULL(sum(sum_discount),0) as sum_discount from ( ");
                   // The inner SELECT repeats only the expressions the outer aggregates need.
                   // rowNum is kept so that count(rowNum) has a column to count.
                   strSumSql.Append(" select ROW_NUMBER() Over(order by a.flow_no,a.flow_id) as rowNum,");
                   strSumSql.Append("case a.sell_way when 'C' then 0 else 1 end * a.sale_price as rsale_price,case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty as rsale_qnty,");
                   strSumSql.Append("b.item_size,b.item_product_area,b.item_price,b.item_sup_no,case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * a.sale_money as sum_sale,");
                   strSumSql.Append("(a.source_price - case a.sell_way when 'C' then 0 else 1 end * a.sale_price) * case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty as sum_discount ");
                   // The FROM and joins must stay identical to the page query. A different join
                   // would change which rows are summed and make the totals disagree with the
                   // pages.
                   strSumSql.Append(" from pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no, ");
                   strSumSql.Append(" view_item_info b ");
                   // The shared WHERE carries every filter; no paging clause is added, so the
                   // whole filtered set is summed.
                   strSumSql.Append(whereStrSql);
                   strSumSql.AppendFormat("  )aa");
                   #endregion

                   DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                   if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                   {
                       List<QianTaiSelResult> QianTaiSelSumList = JsonHelp.DataTableChangeList<QianTaiSelResult>(dtcount);
                       // The totals query returns a single row, which is converted with the same
                       // result type so that the summed columns land in the same property names as
                       // the page rows.
                       qianTaiSum.qianTaiSel = QianTaiSelSumList[0];
                   }

               }
               #endregion

               // Both the page list and the totals row are serialised together into one JSON
               // string.
               result.oResult = JsonHelp.ToString(qianTaiSum);

               result.errMsg = "成功";
           }
           result.bResult = true;
           return result;
       }

        #endregion

        #region 前台销售查询(汇总)
        /// <summary>
        /// 前台销售查询(汇总)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-11-26
        public override Result SelQianTaiSaleSum(QianTaiSelParam param)
        {
            // Follows the same validate, default, filter, page and total path as SelQianTaiSale,
            // but groups sale lines into one row per branch and item.
            Result result = new Result();
            result.bResult = false;

            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion

            #region SQL
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Each output row is one (branch, item) group, numbered by branch then item_subno for
            // paging.
            strSql.Append(" select  ROW_NUMBER() Over(order by a.branch_no,b.item_subno) as rowNum,a.branch_no, b.item_no,b.item_name,b.item_barcode,b.item_subno,b.item_brand,b.item_brandname,");
            // sale_qty and sale_amt count only 'A' lines; ret_qty and ret_amt count only 'B'
            // lines, unsigned, so returns appear as positive numbers in their own columns.
            strSql.Append("sum(case a.sell_way when 'A' then 1 else 0 end * a.sale_qnty) as sale_qty,sum(case a.sell_way when 'A' then 1 else 0 end * a.sale_money) as sale_amt,");
            strSql.Append("sum(case a.sell_way when 'B' then 1 else 0 end * a.sale_qnty) as ret_qty,sum(case a.sell_way when 'B' then 1 else 0 end * a.sale_money) as ret_amt,");
            // give_qty counts only 'C' lines. fact_qty nets every line, with 'B' negative and 'C'
            // positive: 5 sold, 2 returned and 1 given gives 5 - 2 + 1 = 4.
            strSql.Append("sum(case a.sell_way when 'C' then 1 else 0 end * a.sale_qnty) as give_qty,sum(case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty) as fact_qty,");
            // fact_amt nets money with 'A' positive and 'B' negative and leaves 'C' money out, so
            // with 100 sold and 30 returned it is 70.
            strSql.Append("sum(case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * a.sale_money) as fact_amt, ");
            // The tax portion of each line is sale_money minus its tax-exclusive value rounded to
            // 2 places. A line of 113 with item_out_tax 0.13 gives 113 - round(113/1.13, 2) = 113
            // - 100 = 13, signed like fact_amt.
            strSql.Append("sum(case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * (a.sale_money - round(a.sale_money/(1+b.item_out_tax),2))) as tax_amt, ");
            // A price from view_item_price for the branch's two-character prefix overrides the
            // item's base price when present. MAX is needed because these columns are not in the
            // GROUP BY.
            strSql.Append("max(isnull(e.price, b.item_price)) as item_price, max(isnull(e.sale_price, b.item_sale_price)) as item_sale_price,");
            strSql.Append("max(isnull(e.base_price, b.item_base_price)) as item_base_price, max(isnull(e.vip_price, b.item_vip_price)) as item_vip_price,");

            //新增字段
            strSql.Append("b.item_clsno, left(b.item_clsno,2) as item_cls1, left(b.item_clsno,4) as item_cls2,left(b.item_clsno,6) as item_cls3,   ");
            strSql.Append("b.item_unit_no,b.item_size,b.item_product_area,b.item_sup_no,b.item_integral_rate,b.item_subname,b.item_counter_code   ");

            strSql.Append(" from pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no ");
            // The price view is joined on the item and the first two characters of the sale's
            // branch, so all branches sharing a prefix share one price row.
            strSql.Append(" left join view_item_price e on a.item_no = e.item_no AND left(a.branch_no,2) = e.branch_no,view_item_info b ");
            #endregion

            #region Where
            StringBuilder whereStrSql = new StringBuilder();
            whereStrSql.Append(" where a.item_no=b.item_no ");

            //审核状态
            if (!string.IsNullOrWhiteSpace(param.approve_flag) && param.approve_flag == "1") //未审核
            {
                whereStrSql.Append(" and (('1'='1' and approve_flag='0') or '1'='0') ");
            }
            else // 已审核 
            {
                whereStrSql.Append(" and (('0'='1' and approve_flag='0') or '0'='0' ) ");
            }

            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    whereStrSql.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {

                    if (param.branch_type == "1")
                    {
                        // Unlike SelQianTaiSale, branch_type "1" here needs the two-character
                        // prefix to equal the code exactly, or to be '*'.
                        whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        whereStrSql.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }

            whereStrSql.AppendFormat("And ( a.oper_date >= '{0}') ", SqlText(param.beginDate));
            whereStrSql.AppendFormat("And ( a.oper_date <= '{0}') ", SqlText(param.endDate));

            //搜素关键词（商品编码或 条码或 货号)

            if (!string.IsNullOrWhiteSpace(param.sech_key))//商品编码或 条码或 货号
            {
                // This key search does not include item_name; a name is filtered only through
                // param.item_name.
                whereStrSql.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%'  or barcode like '%{0}%' )", SqlText(param.sech_key));
            }

            if (!string.IsNullOrWhiteSpace(param.sell_way))  //销售方式
            {
                whereStrSql.AppendFormat(" And (a.sell_way in ('{0}')) ", SqlText(param.sell_way));
            }

            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                whereStrSql.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))//小票号
            {
                whereStrSql.AppendFormat(" And ( a.flow_no like '%{0}%') ", SqlText(param.flow_no));
            }
            if (!string.IsNullOrWhiteSpace(param.jh))//机号
            {
                whereStrSql.AppendFormat(" And ( a.jh like '%{0}%')  ", SqlText(param.jh));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))  //商品
            {
                whereStrSql.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
            }

            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                whereStrSql.AppendFormat(" and b.item_brand LIKE '{0}%'", SqlText(param.item_brand));
            }

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                whereStrSql.AppendFormat(" and a.oper_id = '{0}'", SqlText(param.oper_id));
            }

            if (!string.IsNullOrWhiteSpace(param.sale_man)) //营业员
            {
                whereStrSql.AppendFormat(" and a.sale_man LIKE '{0}%'", SqlText(param.sale_man));
            }

            if (!string.IsNullOrWhiteSpace(param.sup_no)) //供应商编号
            {
                whereStrSql.AppendFormat(" and b.item_sup_no = '{0}'", SqlText(param.sup_no));
            }
            #endregion

            strSql.Append(whereStrSql);
            // Every non-aggregated column of the SELECT must appear here or SQL Server rejects the
            // query. The list also holds item columns that are not selected; those still split
            // groups wherever they differ for one item.
            strSql.Append(" Group by a.branch_no,b.item_no, b.item_name, b.item_barcode, b.item_subno, b.item_abc,b.item_valid_day,  ");
            strSql.Append("b.item_clsno, left(b.item_clsno,2), left(b.item_clsno,4), left(b.item_clsno,6), b.item_brand,b.item_brandname,   ");
            strSql.Append("b.item_unit_no, b.item_size,b.item_product_area, b.item_sup_no, b.item_integral_rate,b.item_num1,   ");
            strSql.Append("b.item_num2, b.item_num3,b.item_other1,b.item_other2, b.item_other3, b.item_subname,   ");
            strSql.Append("b.item_counter_code, b.item_ly_kl,b.item_in_tax,b.item_out_tax");
            // Paging counts groups, not sale lines, so 20 rows here means 20 branch-item pairs.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiSelSumResult> QianTaiSelList = JsonHelp.DataTableChangeList<QianTaiSelSumResult>(dt);
                QianTaiSumResult<QianTaiSelSumResult> qianTaiSum = new QianTaiSumResult<QianTaiSelSumResult>();
                qianTaiSum.qianTaiSelList = QianTaiSelList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    // The outer query adds up the per-group values; count(rowNum) gives the number
                    // of branch-item groups.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(ret_qty),0) as ret_qty, ");
                    strSumSql.Append(" ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(fact_qty),0) as fact_qty,ISNULL(sum(fact_amt),0) as fact_amt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");
                    // The grouped aggregates are recomputed in the inner query so that the outer
                    // sums see the same per-group values as the page rows.
                    strSumSql.Append(" select  ROW_NUMBER() Over(order by a.branch_no,b.item_subno) as rowNum,");
                    strSumSql.Append("sum(case a.sell_way when 'A' then 1 else 0 end * a.sale_qnty) as sale_qty,sum(case a.sell_way when 'A' then 1 else 0 end * a.sale_money) as sale_amt,");
                    strSumSql.Append("sum(case a.sell_way when 'B' then 1 else 0 end * a.sale_qnty) as ret_qty,sum(case a.sell_way when 'B' then 1 else 0 end * a.sale_money) as ret_amt,");
                    strSumSql.Append("sum(case a.sell_way when 'C' then 1 else 0 end * a.sale_qnty) as give_qty,sum(case a.sell_way when 'B' then -1 else 1 end * a.sale_qnty) as fact_qty,");
                    strSumSql.Append("sum(case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * a.sale_money) as fact_amt, ");
                    strSumSql.Append("sum(case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end * (a.sale_money - round(a.sale_money/(1+b.item_out_tax),2))) as tax_amt ");
                    strSumSql.Append(" from pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no ");
                   // The price view join is kept even though no price column is summed, so the row
                   // set matches the page query.
                   strSumSql.Append(" left join view_item_price e on a.item_no = e.item_no AND left(a.branch_no,2) = e.branch_no,view_item_info b ");
                   strSumSql.Append(whereStrSql);
                   // This GROUP BY must produce the same groups as the page query, or page_count
                   // differs from the rows actually paged. It leaves out the left(item_clsno, n)
                   // expressions, which cannot split groups because item_clsno is already a
                   // grouping column.
                   strSumSql.AppendFormat(" group by a.branch_no,b.item_no, b.item_name, b.item_barcode, b.item_subno, b.item_abc,b.item_valid_day, b.item_clsno, b.item_brand,b.item_brandname, b.item_unit_no, b.item_size,b.item_product_area, b.item_sup_no, b.item_integral_rate,b.item_num1, b.item_num2, b.item_num3,b.item_other1,b.item_other2, b.item_other3, b.item_subname, b.item_counter_code, b.item_ly_kl,b.item_in_tax,b.item_out_tax )aa");
                   #endregion

                   DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                   if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                   {
                       List<QianTaiSelSumResult> QianTaiSelSumList = JsonHelp.DataTableChangeList<QianTaiSelSumResult>(dtcount);
                       qianTaiSum.qianTaiSel = QianTaiSelSumList[0];
                   }

               }
               #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        #endregion

        #region 前台销售查询(收银明细)
        /// <summary>
        /// 前台销售查询(收银明细)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-11-24
        public override Result SelQianTaiPay(QianTaiSelParam param)
        {
            // Pages individual payment lines from pos_v_payflow with signed amounts and, on page
            // 1, their totals. It applies no approval filter.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion

            #region SQL
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Numbering by branch, operator, receipt and flow id keeps the lines of one receipt
            // together across pages.
            strSql.Append("select ROW_NUMBER() Over(order by a.branch_no ASC,a.oper_id ASC,a.flow_no ASC,a.flow_id ASC ) as rowNum,");
            strSql.Append("a.flow_id,a.flow_no,a.branch_no,a.pay_way,a.sell_way,a.card_no,a.vip_no,a.coin_no,a.coin_rate,");
            // sale_amount and old_amt are negated for 'B', zeroed for 'C' and kept for every other
            // sell_way.
            strSql.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.sale_amount as sale_amount,");
            strSql.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.old_amount as old_amt,");
            // old_rmb_amt converts the original amount at the line's coin_rate: old_amount 10 at
            // rate 6.5 on a 'B' line gives -65.
            strSql.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.old_amount * a.coin_rate as old_rmb_amt,");
            strSql.Append("a.oper_date, a.oper_id, a.memo, a.voucher_no, a.jh, a.work_group, a.approve_flag, a.deal_no, a.visa_no,");
            // pay_amount is kept only for 'A' (positive) and 'B' (negative) and is converted by
            // coin_rate. A sell_way other than A, B or C therefore counts in sale_amount but adds
            // 0 to pay_amount.
            strSql.Append("pay_amount = (case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end) * a.pay_amount * a.coin_rate ");
            strSql.Append(" from pos_v_payflow a ");
            #endregion

            #region Where
            StringBuilder whereStrSql = new StringBuilder();
            // The date range comes first here because there are no join conditions, so each later
            // filter can start with "and".
            whereStrSql.AppendFormat(" where  (a.oper_date >= '{0}') ", SqlText(param.beginDate));
            whereStrSql.AppendFormat("And (a.oper_date <= '{0}') ", SqlText(param.endDate));

            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    whereStrSql.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {

                    if (param.branch_type == "1")
                    {
                        whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        whereStrSql.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            // The shift number is matched as a substring.
            if (!string.IsNullOrWhiteSpace(param.deal_no))//交班号
            {
                whereStrSql.AppendFormat(" And (a.deal_no like '%{0}%') ", SqlText(param.deal_no));
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))//小票号
            {
                whereStrSql.AppendFormat(" And ( a.flow_no like '%{0}%') ", SqlText(param.flow_no));
            }
            if (!string.IsNullOrWhiteSpace(param.jh))//机号
            {
                whereStrSql.AppendFormat(" And ( a.jh like '%{0}%')  ", SqlText(param.jh));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                whereStrSql.AppendFormat(" and a.oper_id = '{0}'", SqlText(param.oper_id));
            }
            // sell_way, pay_way and work_group are matched exactly here, unlike the IN form used
            // for sell_way in the sales queries.
            if (!string.IsNullOrWhiteSpace(param.sell_way))
            {
                whereStrSql.AppendFormat(" and a.sell_way = '{0}'", SqlText(param.sell_way));
            }
            if (!string.IsNullOrWhiteSpace(param.pay_way))
            {
                whereStrSql.AppendFormat(" and a.pay_way = '{0}'", SqlText(param.pay_way));
            }
            if (!string.IsNullOrWhiteSpace(param.work_group))
            {
                whereStrSql.AppendFormat(" and a.work_group = '{0}'", SqlText(param.work_group));
            }
            #endregion

            strSql.Append(whereStrSql);
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售查询-收银付款明细:" + strSql.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiPayResult> QianTaiSelList = JsonHelp.DataTableChangeList<QianTaiPayResult>(dt);
                QianTaiSumResult<QianTaiPayResult> qianTaiSum = new QianTaiSumResult<QianTaiPayResult>();
                qianTaiSum.qianTaiSelList = QianTaiSelList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    // The totals sum the same signed expressions, so returns reduce the totals and
                    // 'C' lines add nothing.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_amount),0) as sale_amount,ISNULL(sum(old_amt),0) as old_amt, ");
                    strSumSql.Append(" ISNULL(sum(old_rmb_amt),0) as old_rmb_amt,ISNULL(sum(pay_amount),0) as pay_amount  from (  ");
                    strSumSql.Append("select ROW_NUMBER() Over(order by a.branch_no ASC,a.oper_id ASC,a.flow_no ASC,a.flow_id ASC ) as rowNum,");
                    strSumSql.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.sale_amount as sale_amount,");
                    strSumSql.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.old_amount as old_amt,");
                    strSumSql.Append("case a.sell_way when 'B' then -1 when 'C' then 0 else 1 end * a.old_amount * a.coin_rate as old_rmb_amt,");
                    strSumSql.Append("pay_amount = (case a.sell_way when 'A' then 1 when 'B' then -1 else 0 end) * a.pay_amount * a.coin_rate ");
                    strSumSql.Append(" from pos_v_payflow a ");
                    strSumSql.Append(whereStrSql);
                    strSumSql.AppendFormat(" )aa");
                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiPayResult> QianTaiSelSumList = JsonHelp.DataTableChangeList<QianTaiPayResult>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiSelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        #endregion
        #endregion

        #region 前台收银日报
        #region 前台收银日报-按机构汇总
        /// <summary>
        /// 前台收银日报-按机构汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-11-25
        public override Result QianTaiPayDailyReport(QianTaiSelParam param)
        {
            // Pages daily rows from pos_t_daysum_item grouped by the two-character branch prefix
            // and sale date, with page-1 totals.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion

            #region SQL
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // selctSql holds only rowNum and the aggregates, so the totals query can reuse it
            // without the branch and date columns that the page query adds.
            StringBuilder selctSql = new StringBuilder();
            selctSql.Append("select ROW_NUMBER() Over(order by a.sale_date ) as rowNum,");
            // pos_t_daysum_item already holds day-level amounts; this query only adds them up
            // across branches sharing a prefix.
            selctSql.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amt) as sale_amt,");
            selctSql.Append("sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.sour_amt) as sour_amt,");
            selctSql.Append("sum(a.sour_namt) as sour_namt,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,   ");
            // sale_rqty adds the sold, returned and given quantities, and sale_ramt adds sold and
            // returned amounts. For example, sale_qty 10, ret_qty -2 and give_qty 1 give 9.
            selctSql.Append("sum(a.ret_namt) as ret_namt,sum(a.sale_qty + a.ret_qty+a.give_qty) as sale_rqty, ");
            selctSql.Append("sum(a.sale_amt + a.ret_amt) as sale_ramt,sum(a.sale_namt + a.ret_namt ) as sale_rnamt ");
            strSql.Append(selctSql);
            // branch_no is cut to two characters so that it matches the GROUP BY expression. flag
            // is a constant '0' in every row.
            strSql.Append(",left(a.branch_no,2) as branch_no,a.sale_date,flag = '0' ");
            strSql.Append(" FROM pos_t_daysum_item a ");
            #endregion

            #region Where
            StringBuilder whereStrSql = new StringBuilder();
            // sale_date is compared with the full timestamp strings from the defaults, so a
            // default range covers today only.
            whereStrSql.AppendFormat(" where (a.sale_date >= '{0}') ", SqlText(param.beginDate));
            whereStrSql.AppendFormat(" And (a.sale_date <= '{0}') ", SqlText(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    whereStrSql.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {

                    if (param.branch_type == "1")
                    {
                        whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        whereStrSql.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            #endregion

            // The GROUP BY is appended to the WHERE builder, so from here on it is no longer pure
            // WHERE text. Any condition appended after this point would land after GROUP BY and
            // break the SQL; filters must be added before it.
            whereStrSql.Append(" GROUP by left(a.branch_no,2),a.sale_date");
            strSql.Append(whereStrSql);
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售日报-按机构汇总:" + strSql.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> QianTaiDailySelList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dt);
                QianTaiSumResult<QianTaiPayDailyReportResult> qianTaiSum = new QianTaiSumResult<QianTaiPayDailyReportResult>();
                qianTaiSum.qianTaiSelList = QianTaiDailySelList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                    strSumSql.Append(" ISNULL(sum(sale_namt),0) as sale_namt,ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(sour_amt),0) as sour_amt, ");
                    strSumSql.Append(" ISNULL(sum(sour_namt),0) as sour_namt,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt, ");
                    strSumSql.Append(" ISNULL(sum(ret_namt),0) as ret_namt,ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt, ");
                    strSumSql.Append(" ISNULL(sum(sale_rnamt),0) as sale_rnamt  from (  ");
                    // The totals query runs the same grouped select, and the outer level sums its
                    // groups; count(rowNum) gives the number of branch-date groups.
                    strSumSql.Append(selctSql);
                    strSumSql.Append(" FROM pos_t_daysum_item a ");
                    strSumSql.Append(whereStrSql);
                    strSumSql.AppendFormat(" )aa");
                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiPayDailyReportResult> QianTaiDailySelSumList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiDailySelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
           #endregion

            #region 前台收银日报-按商品汇总
       /// <summary>
       ///  前台收银日报-按商品汇总
       /// </summary>
       /// <param name="param"></param>
       /// <returns></returns>
       /// 日期：2015-11-26
        public override Result QianTaiPayDailyReport_Item(QianTaiSelParam param)
        {
            // Pages daily item rows from pos_t_daysum_item per branch prefix, date and item, with
            // supplier type and branch-specific prices, and totals on page 1.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion

            #region SQL
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            StringBuilder selctSql = new StringBuilder();
            // Rows are numbered by date then item_subno, so one day's items are paged together.
            selctSql.Append("select ROW_NUMBER() Over(order by a.sale_date,b.item_subno ) as rowNum,");
            selctSql.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amt) as sale_amt, ");
            selctSql.Append("sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.sour_amt) as sour_amt,sum(a.sour_namt) as sour_namt,");
            selctSql.Append("sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,sum(a.sale_qty + a.ret_qty+a.give_qty) as sale_rqty, ");
            selctSql.Append("sum(a.sale_amt + a.ret_amt) as sale_ramt,sum(a.sale_namt + a.ret_namt) as sale_rnamt,sum(a.tax_amt) as tax_amt,");
            // Prices from view_item_price override the item's own prices when a row exists for the
            // branch prefix. The d and b price columns are in the GROUP BY, so they need no
            // aggregate.
            selctSql.Append("isnull(d.price,b.item_price) as item_price,isnull(d.sale_price,b.item_sale_price) as item_sale_price,");
            selctSql.Append("isnull(d.base_price,b.item_base_price) as item_base_price,isnull(d.vip_price,b.item_vip_price) as item_vip_price ");
            strSql.Append(selctSql);
            strSql.Append(",left(a.branch_no,2) as branch_no,a.sale_date, ");
            strSql.Append("b.item_subno,b.item_barcode,b.item_name,b.item_subname,b.item_unit_no,b.item_size,b.item_product_area, ");
            strSql.Append("b.item_clsno,b.item_brand,b.item_brandname,b.item_sup_no,b.item_counter_code,b.item_out_tax, b.item_in_tax, b.item_no,c.sup_type ");
            // d is a left join, but b and c are comma joins made inner by the WHERE. A daily row
            // drops out when its item is absent from view_item_info or its supplier is absent from
            // view_sup_info.
            strSql.Append(" FROM pos_t_daysum_item a left join view_item_price d on (d.branch_no = left(a.branch_no,2) and d.item_no = a.item_no ), ");
            strSql.Append("view_item_info b, view_sup_info c");
            #endregion

            #region Where
            StringBuilder whereStrSql = new StringBuilder();
            // The join conditions open the WHERE so that every optional filter below can start
            // with "And".
            whereStrSql.AppendFormat(" where  a.item_no = b.item_no and b.item_sup_no=c.supcust_no And (a.sale_date >= '{0}') ", SqlText(param.beginDate));
            whereStrSql.AppendFormat("And (a.sale_date <= '{0}') ", SqlText(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    whereStrSql.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {

                    if (param.branch_type == "1")
                    {
                        whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        whereStrSql.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            //搜素关键词（商品编码或 条码或 货号)

            if (!string.IsNullOrWhiteSpace(param.sech_key))//商品编码或 条码或 货号
            {
                whereStrSql.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%'  or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                whereStrSql.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))  //商品
            {
                whereStrSql.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
            }

            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // The brand is matched exactly here, not as a prefix.
                whereStrSql.AppendFormat(" and b.item_brand in('{0}')", SqlText(param.item_brand));
            }
            #endregion

            // The GROUP BY sits inside whereStrSql, so the totals query gets it too; filters must
            // be added above this line.
            whereStrSql.Append(" GROUP by left(a.branch_no,2), a.sale_date, b.item_no, b.item_subno, b.item_barcode,b.item_name,b.item_subname,");
            whereStrSql.Append(" b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_price,b.item_base_price,");
            whereStrSql.Append(" b.item_sale_price,b.item_vip_price,b.item_sup_no,b.item_counter_code,b.item_out_tax, b.item_in_tax,");
            whereStrSql.Append(" c.sup_type,d.price,d.base_price,d.sale_price,d.vip_price ");
            strSql.Append(whereStrSql);
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售日报-按商品汇总:" + strSql.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> QianTaiDailySelList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dt);
                QianTaiSumResult<QianTaiPayDailyReportResult> qianTaiSum = new QianTaiSumResult<QianTaiPayDailyReportResult>();
                qianTaiSum.qianTaiSelList = QianTaiDailySelList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                    strSumSql.Append(" ISNULL(sum(sale_namt),0) as sale_namt,ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(sour_amt),0) as sour_amt, ");
                    strSumSql.Append(" ISNULL(sum(sour_namt),0) as sour_namt,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt, ");
                    strSumSql.Append(" ISNULL(sum(ret_namt),0) as ret_namt,ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,  ");
                    // Besides the amounts, the totals also add up the four price columns across
                    // all groups.
                    strSumSql.Append(" ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(item_price),0) as item_price,  ");
                    strSumSql.Append(" ISNULL(sum(item_sale_price),0) as item_sale_price,ISNULL(sum(item_base_price),0) as item_base_price,ISNULL(sum(item_vip_price),0) as item_vip_price  from (  ");
                    strSumSql.Append(selctSql);
                    // The FROM and joins repeat the page query, with the WHERE and GROUP BY from
                    // whereStrSql, so both count the same groups.
                    strSumSql.Append("FROM pos_t_daysum_item a left join view_item_price d on (d.branch_no = left(a.branch_no,2) and d.item_no = a.item_no ), ");
                    strSumSql.Append("view_item_info b, view_sup_info c");
                    strSumSql.Append(whereStrSql);
                    strSumSql.AppendFormat(" )aa");
                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiPayDailyReportResult> QianTaiDailySelSumList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiDailySelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        #endregion
        #endregion

        #region 前台收银查询
        #region 前台收银查询-按商品查询
        /// <summary>
        ///  前台收银查询-按商品查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinReport_Item(QianTaiShouYingParam param)
        {
            // Refreshes tmp_t_pos_pay_total through pr_pos_payflow_daysum_item unless the last
            // recorded run had identical arguments. It then pages payment totals per branch, date,
            // currency and counter, split by pay_way into columns, under _payTotalLock.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Only the date is given here, with no time, so SQL Server reads it as midnight;
                // the end default has a .990 time part.
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
            }
            #endregion

            //数据统计SQL
            StringBuilder sqlStr = new StringBuilder();
            // An empty branch is passed to the procedure as "*"; the query filter below still uses
            // the original param.branch_no.
            string branch_no = param.branch_no;
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                branch_no = "*";
            }
            sqlStr = new StringBuilder();
            // The call text is built once and used three ways: with "exec " prefixed to run it,
            // compared with the stored text, and stored after a run. Any change in spacing or
            // argument order makes every later comparison miss until the next run stores the new
            // text.
            sqlStr.AppendFormat("pr_pos_payflow_daysum_item '{0}','{1}','{2}'", SqlText(param.beginDate), SqlText(param.endDate), SqlText(branch_no));
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按商品汇总： " + sqlStr.ToStringEx());
            // The lock spans the rebuild, the record update and both reads. Otherwise a second
            // request in the same process could refill the shared work table between this
            // request's rebuild and its query. It serialises threads of this process only.
            lock (_payTotalLock)
            {
            #region  判断数据是否是最新的，
            bool isLatest = false;
            // Only is_query "1" may skip the rebuild; every other value, including empty, always
            // reruns the procedure.
            if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")  //刷新时，需要判断
            {
                StringBuilder strdate = new StringBuilder();
                // The latest row carrying this table marker, by oper_date, describes whichever
                // call last filled the work table, whether the item or the cashier procedure.
                strdate.Append(" select top 1 exec_sql from sys_t_exec_prc  Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                string strdatesql = DbHelperSQL.GetSingle(strdate.ToStringEx()).ToStringEx();
                // The comparison is exact on the whole call text. Repeating the same dates and
                // branch finds equal text and skips the rebuild; a different branch, or a cashier
                // report having run in between, gives different text and forces a rebuild.
                isLatest = strdatesql == sqlStr.ToStringEx();
            }
            if (!isLatest)
            {
                #region  先执行 数据处理 
                List<string> sqlList = new List<string>();
                StringBuilder strupdate = new StringBuilder();
                // "exec " is added only for execution; the stored text omits it so that it equals
                // sqlStr for the comparison above.
                sqlList.Add("exec " + sqlStr.ToString());
                // The procedure and the record update run as two separate transactions, with the
                // procedure first.
                DbHelperSQL.ExecuteSqlTran(sqlList);
                sqlList = new List<string>();     //更新 exec_sql,更新table_name，更新oper_date                   
                string ssqls = sqlStr.ToStringEx();
                strupdate.Append("  update sys_t_exec_prc Set   ");
                // Quotes are doubled only to embed the text in a SQL literal; the stored value
                // equals sqlStr exactly.
                strupdate.AppendFormat(" exec_sql ='{0}',", ssqls.Replace("'", "''"));
                strupdate.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                // The update touches the rows whose prc_name is this procedure. The cashier
                // reports update their own procedure's row with the same table marker, which is
                // why the latest oper_date decides which call is current.
                strupdate.Append("  Where prc_name ='pr_pos_payflow_daysum_item'  ");
                sqlList.Add(strupdate.ToString());
                int ret = DbHelperSQL.ExecuteSqlTran(sqlList);
                #endregion
            }
            #endregion

            #region 查询数据
            // sqlStr is reused for the report query; the call text is no longer needed after the
            // lock block's check and update.
            sqlStr = new StringBuilder();
            sqlStr.Append(" select * from ( ");
            StringBuilder selctSql = new StringBuilder();
            // Numbering by branch, counter, date and currency keeps each counter's rows together
            // across pages.
            selctSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.counter_no,a.oper_date,a.coin_no ) as rowNum,");
            // Each pay_way gets its own column by conditional SUM, so one group row carries every
            // payment type side by side.
            selctSql.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt, sum(case pay_way when 'A' then a.sheet_qty else 0 end) as xj_qty,");
            // Card payments ('C') are split by jh: jh '0' goes to visa_amt/visa_qty and every
            // other jh to visa1_amt/visa1_qty.
            selctSql.Append("sum(case when pay_way= 'C' and jh = '0' then a.pay_amt else 0 end) as visa_amt, sum(case when pay_way = 'C' and jh = '0' then a.sheet_qty else 0 end) as visa_qty,");
            selctSql.Append("sum(case when pay_way= 'C' and jh <> '0' then a.pay_amt else 0 end) as visa1_amt, sum(case when pay_way = 'C' and jh <> '0' then a.sheet_qty else 0 end) as visa1_qty,");
            // udefine_amt collects every pay_way outside this list. A pay_way that gets its own
            // column must also be added to this list, otherwise its amount is counted in both
            // columns. For example, a 'WX' payment of 50 gives wx_amt 50 and udefine_amt 0.
            selctSql.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt,");
            selctSql.Append("sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
            selctSql.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
            selctSql.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
            selctSql.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
            selctSql.Append("sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
            selctSql.Append("sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
            selctSql.Append("sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
            // VC amounts are negated, so a stored 30 reports as -30. wx_amt keeps WX as stored.
            selctSql.Append("sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt");
            sqlStr.Append(selctSql);
            sqlStr.Append(",a.branch_no,a.oper_date,a.coin_no,a.coin_rate,a.counter_no,b.item_subno,b.item_name ");
            // tmp_t_pos_pay_total's counter_no is joined to bi_t_item_info.item_no, so item name
            // filters apply through the counter's item record.
            sqlStr.Append(" FROM tmp_t_pos_pay_total a,bi_t_item_info b");
            StringBuilder whereStrSql = new StringBuilder();
            whereStrSql.Append(" where  a.counter_no=b.item_no  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {

                // The same three-way branch rule as the sales queries applies here to the work
                // table's branch_no.
                if (param.branch_no.Length > 2)
                {
                    whereStrSql.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {

                    if (param.branch_type == "1")
                    {
                        whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        whereStrSql.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }


            #region Where
            if (!string.IsNullOrWhiteSpace(param.item_name)) //商品名称
            {
                whereStrSql.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }

            //搜素关键词（商品编码或 条码或 货号)

            if (!string.IsNullOrWhiteSpace(param.sech_key))//商品编码或 条码或 货号
            {
                whereStrSql.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%'   or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            #endregion
            // Every non-aggregated selected column must be in this GROUP BY. Because it is
            // appended to whereStrSql, the totals query inherits the same grouping.
            whereStrSql.Append(" GROUP by a.branch_no,a.oper_date,a.coin_no,a.coin_rate, a.counter_no, b.item_subno, b.item_name ");
            sqlStr.Append(whereStrSql);
            sqlStr.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按商品汇总:" + sqlStr.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(sqlStr.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiShouYinReportResult> QianTaiShouYinReportResultList = JsonHelp.DataTableChangeList<QianTaiShouYinReportResult>(dt);
                QianTaiSumResult<QianTaiShouYinReportResult> qianTaiSum = new QianTaiSumResult<QianTaiShouYinReportResult>();
                // The rows are converted into QianTaiShouYinReportResult; the page-1 totals below
                // reuse this type.
                qianTaiSum.qianTaiSelList = QianTaiShouYinReportResultList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(xj_amt),0) as xj_amt,ISNULL(sum(xj_qty),0) as xj_qty, ");
                    strSumSql.Append(" ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(visa_qty),0) as visa_qty,ISNULL(sum(visa1_amt),0) as visa1_amt, ");
                    strSumSql.Append(" ISNULL(sum(visa1_qty),0) as visa1_qty,ISNULL(sum(udefine_amt),0) as udefine_amt,ISNULL(sum(zp_amt),0) as zp_amt, ");
                    strSumSql.Append(" ISNULL(sum(vip_amt),0) as vip_amt,ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt, ");
                    strSumSql.Append(" ISNULL(sum(ml_amt),0) as ml_amt,ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt, ");
                    strSumSql.Append(" ISNULL(sum(order_amt),0) as order_amt,ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt, ");
                    strSumSql.Append(" ISNULL(sum(ub_amt),0) as ub_amt,ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,");
                    strSumSql.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt from ( ");
                    // The totals reuse selctSql with the same FROM and grouping, then sum each
                    // pay-type column over all groups.
                    strSumSql.Append(selctSql);
                    strSumSql.Append(" FROM tmp_t_pos_pay_total a,bi_t_item_info b");
                    strSumSql.Append(whereStrSql);
                    strSumSql.AppendFormat(" )aa");
                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiShouYinReportResult> QianTaiDailySelSumList = JsonHelp.DataTableChangeList<QianTaiShouYinReportResult>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiDailySelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            #endregion
            result.bResult = true;
            return result;
            }
            
        }
        #endregion

        #region 前台收银查询-按营业员查询
        /// <summary>
        /// 前台收银查询-按营业员查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-11-27
        public override Result QianTaiShouYinReport_SYY(QianTaiShouYingParam param)
        {
            // Refreshes tmp_t_pos_pay_total through pr_pos_payflow_daysum_cashier for a branch and
            // operator, then pages per-cashier payment totals per date and currency, with receipt
            // counts and sales from a de-duplicated subquery.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
            }
            #endregion


            //数据统计SQL
            StringBuilder sqlStr = new StringBuilder();
            string branch_no = param.branch_no;
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                branch_no = "*";
            }
            // An empty operator is sent to the procedure as "*", like the branch.
            string oper_id = param.oper_id;
            if (string.IsNullOrWhiteSpace(param.oper_id))
            {
                oper_id = "*";
            }
            sqlStr = new StringBuilder();
            // This four-argument call text is what gets compared and stored; the same arguments
            // from this method or QianTaiShouYinSumReport_SYY give identical text, so either can
            // skip a rebuild made by the other.
            sqlStr.AppendFormat("pr_pos_payflow_daysum_cashier '{0}','{1}','{2}','{3}'", SqlText(param.beginDate), SqlText(param.endDate), SqlText(branch_no), SqlText(oper_id));
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按收营员查询： " + sqlStr.ToStringEx());

            // This is the same static lock as the item reports, because all of them refill and
            // read the one work table.
            lock (_payTotalLock)
            {
            #region  判断数据是否是最新的，
            bool isLatest = false;
            if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")  //刷新时，需要判断
            {
                StringBuilder strdate = new StringBuilder();
                strdate.Append(" select top 1 exec_sql from sys_t_exec_prc Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                string strdatesql = DbHelperSQL.GetSingle(strdate.ToStringEx()).ToStringEx();
                isLatest = strdatesql == sqlStr.ToStringEx();
            }
            if (!isLatest)
            {
                #region  先执行 数据处理 
                List<string> sqlList = new List<string>();
                StringBuilder strupdate = new StringBuilder();
                sqlList.Add("exec " + sqlStr.ToString());
                DbHelperSQL.ExecuteSqlTran(sqlList);
                sqlList = new List<string>();     //更新 exec_sql,更新table_name，更新oper_date                   
                string ssqls = sqlStr.ToStringEx();
                strupdate.Append(" update sys_t_exec_prc Set   ");
                strupdate.AppendFormat(" exec_sql ='{0}',", ssqls.Replace("'", "''"));
                strupdate.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                // Records the run under the cashier procedure's name; the item reports record
                // under pr_pos_payflow_daysum_item.
                strupdate.Append(" Where prc_name ='pr_pos_payflow_daysum_cashier' ");
                sqlList.Add(strupdate.ToString());
                int ret = DbHelperSQL.ExecuteSqlTran(sqlList);
                #endregion
            }
            #endregion

            #region  查询数据
            sqlStr = new StringBuilder();
            sqlStr.Append(" select * from ( ");
            sqlStr.Append("select ROW_NUMBER() Over(order by a.branch_no,a.oper_id) as rowNum,");
            // rsale_amt is net sales, sale_amt minus sale_ret_amt: 500 sold and 40 returned give
            // 460. These c columns are constant within a group, so they are listed in the GROUP BY
            // instead of being summed.
            sqlStr.Append("a.branch_no,a.oper_id,a.oper_date,b.oper_name,c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt - c.sale_ret_amt as rsale_amt,a.coin_no,a.coin_rate, ");
            sqlStr.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
            sqlStr.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
            sqlStr.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
            sqlStr.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
            sqlStr.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
            // order_yiamt ('OY') is reported only by the cashier queries; the item and till
            // reports leave 'OY' among the undefined codes.
            sqlStr.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
            sqlStr.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
            sqlStr.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
            sqlStr.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
            sqlStr.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,");
            // This exclusion list includes 'OY' because OY has its own column in this query.
            sqlStr.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt ");
            // The comma joins are inner. A cashier appears only if bi_t_people_info has the
            // oper_id and sa_t_operator_group has that person's oper_type.
            sqlStr.Append(" FROM tmp_t_pos_pay_total a,bi_t_people_info b,sa_t_operator_group d,");
            sqlStr.Append("(select branch_no,oper_id,oper_Date,sum(sheet_qty) as sheet_qty,sum(sale_amt) as sale_amt,sum(sale_ret_amt) as sale_ret_amt ");
            // The work table repeats sheet_qty, sale_amt and sale_ret_amt on each pay_way row of a
            // cashier and date. DISTINCT collapses those repeats before summing: cash and card
            // rows that both carry sheet_qty 5 give 5, not 10.
            sqlStr.Append("from (select distinct branch_no,oper_date,oper_id,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
            sqlStr.Append("\tgroup by branch_no,oper_id,oper_Date) as c");
            StringBuilder whereStrSql = new StringBuilder();
            // a is joined to c on branch, operator and date, so each payment row picks up its
            // cashier's day-level counts.
            whereStrSql.Append(" where a.branch_no=c.branch_no and a.oper_id=c.oper_id and a.oper_id=b.oper_id and a.oper_Date=c.oper_Date and  b.oper_type=d.oper_type ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // This filter always compares the first two characters of branch_no with the code;
                // it has no exact or area-function variant.
                whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id)) //营业员
            {
                // The operator is quoted as one value inside IN, so a single operator id is
                // expected.
                whereStrSql.AppendFormat(" And ( a.oper_id in ('{0}')) ", SqlText(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.coin_no)) //币种
            {
                // The currency filter applies only to this query; the procedure call does not
                // receive coin_no.
                whereStrSql.AppendFormat(" And ( a.coin_no in ('{0}')) ", SqlText(param.coin_no));
            }
            whereStrSql.Append(" GROUP by a.branch_no,a.oper_id,a.oper_date,b.oper_name,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt ");
            sqlStr.Append(whereStrSql);
            sqlStr.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按商品汇总:" + sqlStr.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(sqlStr.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiShouYinReport_Syy_Result> QianTaiShouYinReportResultList = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dt);
                QianTaiSumResult<QianTaiShouYinReport_Syy_Result> qianTaiSum = new QianTaiSumResult<QianTaiShouYinReport_Syy_Result>();
                qianTaiSum.qianTaiSelList = QianTaiShouYinReportResultList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    // The totals add up per-group values, including c's sales columns, across
                    // every cashier, date and currency row.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                    strSumSql.Append(" ISNULL(sum(sale_ret_amt),0) as sale_ret_amt,ISNULL(sum(rsale_amt),0) as rsale_amt,ISNULL(sum(xj_amt),0) as xj_amt, ");
                    strSumSql.Append(" ISNULL(sum(zp_amt),0) as zp_amt,ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(vip_amt),0) as vip_amt, ");
                    strSumSql.Append(" ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt,ISNULL(sum(ml_amt),0) as ml_amt, ");
                    strSumSql.Append(" ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt,ISNULL(sum(order_amt),0) as order_amt, ");
                    strSumSql.Append(" ISNULL(sum(order_yiamt),0) as order_yiamt,ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt, ");
                    strSumSql.Append(" ISNULL(sum(ub_amt),0) as ub_amt,ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,");
                    strSumSql.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt,ISNULL(sum(udefine_amt),0) as udefine_amt  from ( ");
                    // The inner select keeps only the summed columns, but keeps the joins and
                    // grouping unchanged so the totals cover the same groups as the pages.
                    strSumSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.oper_id) as rowNum,");
                    strSumSql.Append("c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt - c.sale_ret_amt as rsale_amt, ");
                    strSumSql.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                    strSumSql.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
                    strSumSql.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                    strSumSql.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                    strSumSql.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                    strSumSql.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
                    strSumSql.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
                    strSumSql.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
                    strSumSql.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
                    strSumSql.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,");
                    strSumSql.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt ");
                    strSumSql.Append(" FROM tmp_t_pos_pay_total a,bi_t_people_info b,sa_t_operator_group d,");
                    strSumSql.Append("(select branch_no,oper_id,oper_Date,sum(sheet_qty) as sheet_qty,sum(sale_amt) as sale_amt,sum(sale_ret_amt) as sale_ret_amt ");
                    strSumSql.Append("from (select distinct branch_no,oper_date,oper_id,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
                    strSumSql.Append("\tgroup by branch_no,oper_id,oper_Date) as c");
                    strSumSql.Append(whereStrSql);
                    strSumSql.AppendFormat(" )aa");

                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiShouYinReport_Syy_Result> QianTaiDailySelSumList = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiDailySelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            #endregion
            result.bResult = true;
            return result;
            }
        }
        #endregion

        #region 前台收银查询-按机号查询
        /// <summary>
        /// 前台收银查询-按机号查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-11-27
        public override Result QianTaiShouYinReport_JH(QianTaiShouYingParam param)
        {
            // Refreshes tmp_t_pos_pay_total through the cashier procedure filtered by till number,
            // then pages payment totals per branch, date, till and currency.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
            }
            #endregion

            //数据统计SQL
            StringBuilder sqlStr = new StringBuilder();
            string branch_no = param.branch_no;
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                branch_no = "*";
            }
            sqlStr = new StringBuilder();
            // The operator argument is fixed at "*" and the till goes fifth. A null param.jh
            // formats as an empty literal, since AppendFormat writes a null argument as empty
            // text.
            sqlStr.AppendFormat("pr_pos_payflow_daysum_cashier '{0}','{1}','{2}','*','{3}'", SqlText(param.beginDate), SqlText(param.endDate), SqlText(branch_no), SqlText(param.jh));
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按机号查询： " + sqlStr.ToStringEx());

            // The same lock and freshness check as the other pay-total reports. This five-argument
            // text never equals a four-argument one, so switching between till and cashier reports
            // always rebuilds.
            lock (_payTotalLock)
            {
            #region  判断数据是否是最新的，
            bool isLatest = false;
            if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")  //刷新时，需要判断
            {
                StringBuilder strdate = new StringBuilder();
                strdate.Append(" select top 1 exec_sql from sys_t_exec_prc Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                string strdatesql = DbHelperSQL.GetSingle(strdate.ToStringEx()).ToStringEx();
                isLatest = strdatesql == sqlStr.ToStringEx();
            }
            if (!isLatest)
            {
                #region  先执行 数据处理 
                List<string> sqlList = new List<string>();
                StringBuilder strupdate = new StringBuilder();
                sqlList.Add("exec " + sqlStr.ToString());
                DbHelperSQL.ExecuteSqlTran(sqlList);
                sqlList = new List<string>();     //更新 exec_sql,更新table_name，更新oper_date                   
                string ssqls = sqlStr.ToStringEx();
                strupdate.Append(" update sys_t_exec_prc Set   ");
                strupdate.AppendFormat(" exec_sql ='{0}',", ssqls.Replace("'", "''"));
                strupdate.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                strupdate.Append(" Where prc_name ='pr_pos_payflow_daysum_cashier' ");
                sqlList.Add(strupdate.ToString());
                int ret = DbHelperSQL.ExecuteSqlTran(sqlList);
                #endregion
            }
            #endregion

            #region  查询数据
            sqlStr = new StringBuilder();
            sqlStr.Append(" select * from ( ");
            // Rows are numbered by branch and till.
            sqlStr.Append("select ROW_NUMBER() Over(order by a.branch_no,a.jh) as rowNum,");
            sqlStr.Append(" a.branch_no,a.oper_date,a.jh,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt-c.sale_ret_amt as rsale_amt,");
            sqlStr.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
            sqlStr.Append(" sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
            sqlStr.Append(" sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
            sqlStr.Append(" sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
            sqlStr.Append(" sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
            sqlStr.Append(" sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
            sqlStr.Append(" sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
            sqlStr.Append(" sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
            sqlStr.Append(" sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt  else 0 end) as wx_amt,");
            sqlStr.Append(" sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt");
            sqlStr.Append(" FROM tmp_t_pos_pay_total a,");
            sqlStr.Append(" (select branch_no, jh, oper_Date, sum(sheet_qty) as sheet_qty, sum(sale_amt) as sale_amt, sum(sale_ret_amt) as sale_ret_amt ");
            // DISTINCT here includes oper_id and jh, so two cashiers on one till keep their own
            // day figures before c adds them per till.
            sqlStr.Append(" from (select distinct branch_no,oper_date,oper_id,jh,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
            sqlStr.Append(" group by branch_no,jh, oper_Date) as c");
            StringBuilder whereStrSql = new StringBuilder();
            // Payment rows are matched to c on branch, till and date, so each row gets its till's
            // daily counts.
            whereStrSql.Append(" where a.branch_no=c.branch_no and a.jh=c.jh and c.oper_Date=a.oper_date ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.jh))
            {
                // The till is matched as a substring here, although the procedure received it as
                // an argument.
                whereStrSql.AppendFormat(" And ( a.jh like '%{0}%') ", SqlText(param.jh));
            }
            whereStrSql.Append(" GROUP by a.branch_no,a.oper_Date,a.jh,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt ");
            sqlStr.Append(whereStrSql);
            sqlStr.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按机号查询:" + sqlStr.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(sqlStr.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The rows are converted into QianTaiShouYinReport_JH_Result, and the page-1
                // totals below use the same type.
                List<QianTaiShouYinReport_JH_Result> QianTaiShouYinReportResultList = JsonHelp.DataTableChangeList<QianTaiShouYinReport_JH_Result>(dt);
                QianTaiSumResult<QianTaiShouYinReport_JH_Result> qianTaiSum = new QianTaiSumResult<QianTaiShouYinReport_JH_Result>();
                qianTaiSum.qianTaiSelList = QianTaiShouYinReportResultList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                    strSumSql.Append(" ISNULL(sum(sale_ret_amt),0) as sale_ret_amt,ISNULL(sum(rsale_amt),0) as rsale_amt,ISNULL(sum(xj_amt),0) as xj_amt, ");
                    strSumSql.Append(" ISNULL(sum(zp_amt),0) as zp_amt,ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(vip_amt),0) as vip_amt, ");
                    strSumSql.Append(" ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt,ISNULL(sum(ml_amt),0) as ml_amt, ");
                    strSumSql.Append(" ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt,ISNULL(sum(order_amt),0) as order_amt, ");
                    strSumSql.Append(" ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt,ISNULL(sum(ub_amt),0) as ub_amt, ");
                    strSumSql.Append(" ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,ISNULL(sum(vd_amt),0) as vd_amt,");
                    strSumSql.Append(" ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt,ISNULL(sum(udefine_amt),0) as udefine_amt  from ( ");
                    // The inner select for the totals keeps the page query's joins and grouping
                    // but drops the identifying columns.
                    strSumSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.jh) as rowNum,");
                    strSumSql.Append(" c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt-c.sale_ret_amt as rsale_amt,");
                    strSumSql.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                    strSumSql.Append(" sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
                    strSumSql.Append(" sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                    strSumSql.Append(" sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                    strSumSql.Append(" sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                    strSumSql.Append(" sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
                    strSumSql.Append(" sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
                    strSumSql.Append(" sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
                    strSumSql.Append(" sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt  else 0 end) as wx_amt,");
                    strSumSql.Append(" sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt");
                    strSumSql.Append(" FROM tmp_t_pos_pay_total a,");
                    strSumSql.Append(" (select branch_no, jh, oper_Date, sum(sheet_qty) as sheet_qty, sum(sale_amt) as sale_amt, sum(sale_ret_amt) as sale_ret_amt ");
                    strSumSql.Append(" from (select distinct branch_no,oper_date,oper_id,jh,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
                    strSumSql.Append(" group by branch_no,jh, oper_Date) as c ");

                    strSumSql.Append(whereStrSql);
                    strSumSql.AppendFormat(" )aa");

                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiShouYinReport_JH_Result> QianTaiDailySelSumList = JsonHelp.DataTableChangeList<QianTaiShouYinReport_JH_Result>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiDailySelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            #endregion
            result.bResult = true;
            return result;
            }
        }
        #endregion
        #endregion

        #region 前台收银交班报表
        #region 前台交班报表1
        /// <summary>
        /// 前台交班报表1
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-11-27
        public override Result QianTaiShouYinJiaoBanReport1(QianTaiSelParam param)
        {
            // Pages shift records from view_pos_deal_flow with per-shift amounts from correlated
            // subqueries on pos_t_deal_flow. It computes no totals.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
            }
            #endregion

            #region SQL
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Rows are numbered by branch, operator, shift start, pay way and currency.
            strSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.oper_id,a.start_time,a.pay_way,a.coin_no) as rowNum,a.deal_no,a.branch_no,a.app_type,");
            strSql.Append("a.coin_no,a.jh,a.work_group,a.oper_id,a.start_time,a.end_time,a.coin_rate,a.up_amt,a.pay_way,");
            // drawamt_flag is a constant '1' in every row.
            strSql.Append("a.flow_num, a.approve_flag, a.coin_amt,'1' as drawamt_flag,c.oper_name,");
            // Each amount below is a subquery run for every row and keyed by a.deal_no, so the
            // cost grows with the rows matched before paging.
            strSql.Append("rsale_amt = (select top 1 coin_amt from pos_t_deal_flow where deal_no=a.deal_no and app_type='1'),");
            // Only ret_amt is wrapped in isnull; the other subqueries give NULL when no flow row
            // matches their condition.
            strSql.Append("ret_amt = isnull((select  sum(coin_amt) from pos_t_deal_flow where deal_no=a.deal_no and app_type='5'),0),");
            // fact_amt sums approved master/detail amounts for the same shift, pay_way and coin_no
            // as the row.
            strSql.Append("fact_amt=(select sum(fact_amt) from pos_t_deal_master c,pos_t_deal_detail d where c.sheet_no=d.sheet_no and deal_no=a.deal_no and pay_way=a.pay_way and coin_no=a.coin_no and approve_flag='1'),");
            // ml_amt subtracts app_type 'A' and adds app_type '9' for pay_way X/Y, at coin_rate.
            // 100 of type 9 and 30 of type A at rate 1 give 70.
            strSql.Append("ml_amt = (select sum((case app_type when 'A' THEN -1 ELSE 1 END)*coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and pay_way in ('X','Y') and app_type in('9','A')),");
            strSql.Append("yl_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and pay_way in ('TP')),");
            strSql.Append("sr_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='3'),");
            strSql.Append("zc_amt = (select sum(coin_amt*coin_rate)from pos_t_deal_flow where deal_no=a.deal_no and app_type='4'),");
            strSql.Append("db_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='0'),");
            strSql.Append("vip_owe_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='7' and pay_way='V'),");
            strSql.Append("return_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='7' and pay_way='R'),");
            strSql.Append("dj_sale_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='C' ),");
            strSql.Append("dj_this_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='D' ),");
            strSql.Append("dj_this_th_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='E' )");
            // c is a comma join made inner by the WHERE, so a shift whose oper_id is absent from
            // bi_t_people_info is not listed.
            strSql.Append("FROM view_pos_deal_flow a, bi_t_people_info c ");
            #endregion
            #region Where
            StringBuilder whereStrSql = new StringBuilder();
            whereStrSql.Append(" where  a.oper_id=c.oper_id ");
            // A shift matches when its start falls in the range or its end does. A shift that
            // starts before the range and ends after it matches neither test.
            whereStrSql.AppendFormat("And (( a.start_time >= '{0}' ", SqlText(param.beginDate));
            whereStrSql.AppendFormat("And  a.start_time <= '{0}') ", SqlText(param.endDate));
            whereStrSql.AppendFormat("or ( a.end_time >= '{0}'  ", SqlText(param.beginDate));
            whereStrSql.AppendFormat("And   a.end_time <= '{0}'))", SqlText(param.endDate));



            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
            }

            if (!string.IsNullOrWhiteSpace(param.jh)) //机号
            {
                whereStrSql.AppendFormat(" And a.jh like '%{0}%' ", SqlText(param.jh));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id)) //收银员
            {
                // The operator and work group are each quoted as one value inside IN.
                whereStrSql.AppendFormat(" And a.oper_id  in('{0}')  ", SqlText(param.oper_id));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_no))
            {
                whereStrSql.AppendFormat(" And a.deal_no like '%{0}%' ", SqlText(param.deal_no));
            }
            if (!string.IsNullOrWhiteSpace(param.work_group)) //柜组
            {
                whereStrSql.AppendFormat(" And a.work_group  in('{0}')  ", SqlText(param.work_group));
            }
            #endregion
            strSql.Append(whereStrSql);
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银交班报表2:" + strSql.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // Only the page list is returned; there is no page-1 totals query, so qianTaiSel is
            // unset on every page.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiShouYinJiaoBanReportResult> QianTaiSelList = JsonHelp.DataTableChangeList<QianTaiShouYinJiaoBanReportResult>(dt);
                QianTaiSumResult<QianTaiShouYinJiaoBanReportResult> qianTaiSum = new QianTaiSumResult<QianTaiShouYinJiaoBanReportResult>();
                qianTaiSum.qianTaiSelList = QianTaiSelList;

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        #endregion

        #region 前台交班报表2
        /// <summary>
        /// 前台交班报表2
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-11-27
        public override Result QianTaiShouYinJiaoBanReport2(QianTaiSelParam param)
        {
            // Pages shift rows from view_pos_deal_flow2 grouped per shift, branch and currency,
            // with pay-type sums and page-1 totals.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
            }
            #endregion

            #region SQL
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Rows are numbered by branch, shift and currency.
            strSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.deal_no,a.coin_no) as rowNum,a.deal_no,a.branch_no,a.app_type,");
            strSql.Append("a.coin_no,a.jh,a.work_group,a.oper_id,c.oper_name,a.start_time,a.end_time,a.coin_rate,a.up_amt,a.flow_num,a.approve_flag,");
            // sale_amt adds rsale_amt and ret_amt, with NULL read as 0: 200 and NULL give 200.
            strSql.Append("a.rsale_amt,a.ret_amt,(isnull(a.rsale_amt,0)+isnull(a.ret_amt,0)) as sale_amt,a.ml_amt,a.sr_amt,a.zc_amt,a.db_amt,a.vip_owe_amt,a.return_amt,a.yl_amt,");
            // coin_amt adds vc_amt and subtracts vd_amt from each row before summing: coin 100, vc
            // 5 and vd 20 give 85.
            strSql.Append("SUM(isnull(a.coin_amt,0)+isnull(a.vc_amt,0)-isnull(a.vd_amt,0)) AS coin_amt,sum(a.a_amt) as a_amt,sum(a.b_amt) as b_amt,");
            strSql.Append("sum(a.d_amt) as d_amt,sum(a.n_amt) as n_amt,sum(a.xy_amt) as xy_amt,sum(a.fact_amt) as fact_amt,sum(a.ua_amt) as ua_amt ,");
            strSql.Append("sum(a.c_amt) as c_amt,sum(a.ub_amt) as ub_amt,sum(a.uc_amt) as uc_amt,sum(a.vd_amt) as vd_amt,sum(a.vc_amt) as vc_amt,");
            strSql.Append("a.dj_sale_amt,a.dj_this_amt, a.dj_this_th_amt,sum(a.wx_amt) as wx_amt,'1' as drawamt_flag ");
            strSql.Append(" FROM view_pos_deal_flow2 a,bi_t_people_info c ");
            #endregion
            #region Where
            StringBuilder whereStrSql = new StringBuilder();
            whereStrSql.Append(" where  a.oper_id=c.oper_id ");
            whereStrSql.AppendFormat("And (( a.start_time >= '{0}' ", SqlText(param.beginDate));
            whereStrSql.AppendFormat("And  a.start_time <= '{0}') ", SqlText(param.endDate));
            whereStrSql.AppendFormat("or ( a.end_time >= '{0}'  ", SqlText(param.beginDate));
            whereStrSql.AppendFormat("And   a.end_time <= '{0}'))", SqlText(param.endDate));

            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
            }

            if (!string.IsNullOrWhiteSpace(param.jh)) //机号
            {
                whereStrSql.AppendFormat(" And a.jh like '%{0}%' ", SqlText(param.jh));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id)) //收银员
            {
                whereStrSql.AppendFormat(" And a.oper_id  in('{0}')  ", SqlText(param.oper_id));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_no))
            {
                whereStrSql.AppendFormat(" And a.deal_no like '%{0}%' ", SqlText(param.deal_no));
            }
            if (!string.IsNullOrWhiteSpace(param.work_group)) //柜组
            {
                whereStrSql.AppendFormat(" And a.work_group  in('{0}')  ", SqlText(param.work_group));
            }
            #endregion
            // The GROUP BY is appended to whereStrSql, so the totals query groups the same way. It
            // includes cm_branch, which is not selected but still splits groups where it differs.
            whereStrSql.Append(" GROUP by a.deal_no,a.branch_no,a.app_type,a.coin_no,a.jh,a.work_group,a.oper_id,a.start_time,a.end_time,a.coin_rate, ");
            whereStrSql.Append("a.up_amt,a.flow_num,a.approve_flag,a.cm_branch,a.rsale_amt,a.ret_amt,a.ml_amt,a.yl_amt,a.sr_amt,a.zc_amt,a.db_amt, ");
            whereStrSql.Append("a.vip_owe_amt,a.return_amt,a.dj_sale_amt,a.dj_this_amt,a.dj_this_th_amt,c.oper_name ");
            strSql.Append(whereStrSql);
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银交班报表2:" + strSql.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiShouYinJiaoBanReportResult> QianTaiSelList = JsonHelp.DataTableChangeList<QianTaiShouYinJiaoBanReportResult>(dt);
                QianTaiSumResult<QianTaiShouYinJiaoBanReportResult> qianTaiSum = new QianTaiSumResult<QianTaiShouYinJiaoBanReportResult>();
                qianTaiSum.qianTaiSelList = QianTaiSelList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    // The totals add up every per-shift group, count(rowNum) gives the group
                    // count, and ISNULL returns 0 when nothing matches.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(rsale_amt),0) as rsale_amt,ISNULL(sum(ret_amt),0) as ret_amt,  ");
                    strSumSql.Append(" ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(sr_amt),0) as sr_amt,ISNULL(sum(zc_amt),0) as zc_amt, ");
                    strSumSql.Append(" ISNULL(sum(db_amt),0) as db_amt,ISNULL(sum(ml_amt),0) as ml_amt,ISNULL(sum(vip_owe_amt),0) as vip_owe_amt, ");
                    strSumSql.Append(" ISNULL(sum(return_amt),0) as return_amt,ISNULL(sum(yl_amt),0) as yl_amt,ISNULL(sum(coin_amt),0) as coin_amt, ");
                    strSumSql.Append(" ISNULL(sum(a_amt),0) as a_amt,ISNULL(sum(b_amt),0) as b_amt,ISNULL(sum(c_amt),0) as c_amt, ");
                    strSumSql.Append("ISNULL(sum(d_amt),0) as d_amt,ISNULL(sum(n_amt),0) as n_amt,ISNULL(sum(xy_amt),0) as xy_amt,");
                    strSumSql.Append("ISNULL(sum(fact_amt),0) as fact_amt,ISNULL(sum(ua_amt),0) as ua_amt,ISNULL(sum(ub_amt),0) as ub_amt,");
                    strSumSql.Append("ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(dj_sale_amt),0) as dj_sale_amt,");
                    strSumSql.Append("ISNULL(sum(dj_this_amt),0) as dj_this_amt,ISNULL(sum(dj_this_th_amt),0) as dj_this_th_amt,");
                    strSumSql.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt   from ( ");
                    // The inner query keeps the grouped shift-level columns so that the outer sums
                    // match what the pages show.
                    strSumSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.deal_no,a.coin_no) as rowNum,");
                    strSumSql.Append("(isnull(a.rsale_amt,0)+isnull(a.ret_amt,0)) as sale_amt,");
                    strSumSql.Append("a.rsale_amt,a.ret_amt,a.ml_amt,a.sr_amt,a.zc_amt,a.db_amt,a.vip_owe_amt,a.return_amt,a.yl_amt,");
                    strSumSql.Append("SUM(isnull(a.coin_amt,0)+isnull(a.vc_amt,0)-isnull(a.vd_amt,0)) AS coin_amt,sum(a.a_amt) as a_amt,sum(a.b_amt) as b_amt,");
                    strSumSql.Append("sum(a.c_amt) as c_amt,sum(a.d_amt) as d_amt,sum(a.n_amt) as n_amt,sum(a.xy_amt) as xy_amt,sum(a.fact_amt) as fact_amt,");
                    strSumSql.Append("sum(a.ua_amt) as ua_amt,sum(a.ub_amt) as ub_amt,sum(a.uc_amt) as uc_amt,sum(a.vd_amt) as vd_amt,sum(a.vc_amt) as vc_amt,");
                    strSumSql.Append("a.dj_sale_amt,a.dj_this_amt, a.dj_this_th_amt,sum(a.wx_amt) as wx_amt ");
                    strSumSql.Append(" FROM view_pos_deal_flow2 a,bi_t_people_info c ");
                    strSumSql.Append(whereStrSql);
                    strSumSql.AppendFormat(" )aa");
                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiShouYinJiaoBanReportResult> QianTaiDailySelSumList = JsonHelp.DataTableChangeList<QianTaiShouYinJiaoBanReportResult>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiDailySelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        #endregion
        #endregion

        #region 前台收银汇总报表
        #region 前台收银汇总报表-按收营员查询
        /// <summary>
        ///  前台收银汇总报表-按收营员查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-11-27
        public override Result QianTaiShouYinSumReport_SYY(QianTaiShouYingParam param)
        {
            // Same rebuild and freshness path as QianTaiShouYinReport_SYY, and the same call text,
            // so either report can reuse a table the other filled. The result is paged per cashier
            // and currency.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
            }
            #endregion


            //数据统计SQL
            StringBuilder sqlStr = new StringBuilder();
            string branch_no = param.branch_no;
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                branch_no = "*";
            }
            string oper_id = param.oper_id;
            if (string.IsNullOrWhiteSpace(param.oper_id))
            {
                oper_id = "*";
            }
            sqlStr = new StringBuilder();
            sqlStr.AppendFormat("pr_pos_payflow_daysum_cashier '{0}','{1}','{2}','{3}'", SqlText(param.beginDate), SqlText(param.endDate), SqlText(branch_no), SqlText(oper_id));
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银汇总报表-按收营员查询： " + sqlStr.ToStringEx());

            // The lock and the shared work table make this report wait for, and reuse, rebuilds
            // done by the other pay-total reports.
            lock (_payTotalLock)
            {
            #region  判断数据是否是最新的，
            bool isLatest = false;
            if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")  //刷新时，需要判断
            {
                StringBuilder strdate = new StringBuilder();
                strdate.Append(" select top 1 exec_sql from sys_t_exec_prc Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                string strdatesql = DbHelperSQL.GetSingle(strdate.ToStringEx()).ToStringEx();
                isLatest = strdatesql == sqlStr.ToStringEx();
            }
            if (!isLatest)
            {
                #region  先执行 数据处理 
                List<string> sqlList = new List<string>();
                StringBuilder strupdate = new StringBuilder();
                sqlList.Add("exec " + sqlStr.ToString());
                DbHelperSQL.ExecuteSqlTran(sqlList);
                sqlList = new List<string>();     //更新 exec_sql,更新table_name，更新oper_date                   
                string ssqls = sqlStr.ToStringEx();
                strupdate.Append(" update sys_t_exec_prc Set   ");
                strupdate.AppendFormat(" exec_sql ='{0}',", ssqls.Replace("'", "''"));
                strupdate.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                strupdate.Append(" Where prc_name ='pr_pos_payflow_daysum_cashier' ");
                sqlList.Add(strupdate.ToString());
                int ret = DbHelperSQL.ExecuteSqlTran(sqlList);
                #endregion
            }
            #endregion

            #region  查询数据
            sqlStr = new StringBuilder();
            sqlStr.Append(" select * from ( ");
            sqlStr.Append("select ROW_NUMBER() Over(order by a.branch_no,a.oper_id) as rowNum,");
            // oper_date is not selected, but it stays in the GROUP BY further down, so a cashier
            // still gets one row per date and currency.
            sqlStr.Append("a.branch_no,a.oper_id,b.oper_name,c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt - c.sale_ret_amt as rsale_amt,a.coin_no,a.coin_rate, ");
            sqlStr.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
            sqlStr.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
            sqlStr.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
            sqlStr.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
            sqlStr.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
            sqlStr.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
            sqlStr.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
            sqlStr.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
            sqlStr.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
            sqlStr.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,");
            sqlStr.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt ");
            sqlStr.Append(" FROM tmp_t_pos_pay_total a,bi_t_people_info b,sa_t_operator_group d,");
            sqlStr.Append("(select branch_no,oper_id,oper_Date,sum(sheet_qty) as sheet_qty,sum(sale_amt) as sale_amt,sum(sale_ret_amt) as sale_ret_amt ");
            sqlStr.Append("from (select distinct branch_no,oper_date,oper_id,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
            sqlStr.Append("\tgroup by branch_no,oper_id,oper_Date) as c");
            StringBuilder whereStrSql = new StringBuilder();
            // The same inner joins as the daily cashier report: a cashier without a people record
            // or an operator group row does not appear.
            whereStrSql.Append(" where a.branch_no=c.branch_no and a.oper_id=c.oper_id and a.oper_id=b.oper_id and a.oper_Date=c.oper_Date and  b.oper_type=d.oper_type ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id)) //营业员
            {
                whereStrSql.AppendFormat(" And ( a.oper_id in ('{0}')) ", SqlText(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.coin_no)) //币种
            {
                whereStrSql.AppendFormat(" And ( a.coin_no in ('{0}')) ", SqlText(param.coin_no));
            }
            // The GROUP BY keeps a.oper_date, so the c join on date and the per-date split both
            // hold here.
            whereStrSql.Append(" GROUP by a.branch_no,a.oper_id,a.oper_date,b.oper_name,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt ");
            sqlStr.Append(whereStrSql);
            sqlStr.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按商品汇总:" + sqlStr.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(sqlStr.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiShouYinReport_Syy_Result> QianTaiShouYinReportResultList = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dt);
                QianTaiSumResult<QianTaiShouYinReport_Syy_Result> qianTaiSum = new QianTaiSumResult<QianTaiShouYinReport_Syy_Result>();
                qianTaiSum.qianTaiSelList = QianTaiShouYinReportResultList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    // The totals cover every cashier, date and currency group across all pages.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                    strSumSql.Append(" ISNULL(sum(sale_ret_amt),0) as sale_ret_amt,ISNULL(sum(rsale_amt),0) as rsale_amt,ISNULL(sum(xj_amt),0) as xj_amt, ");
                    strSumSql.Append(" ISNULL(sum(zp_amt),0) as zp_amt,ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(vip_amt),0) as vip_amt, ");
                    strSumSql.Append(" ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt,ISNULL(sum(ml_amt),0) as ml_amt, ");
                    strSumSql.Append(" ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt,ISNULL(sum(order_amt),0) as order_amt, ");
                    strSumSql.Append(" ISNULL(sum(order_yiamt),0) as order_yiamt,ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt, ");
                    strSumSql.Append(" ISNULL(sum(ub_amt),0) as ub_amt,ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,");
                    strSumSql.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt,ISNULL(sum(udefine_amt),0) as udefine_amt  from ( ");
                    strSumSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.oper_id) as rowNum,");
                    strSumSql.Append("c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt - c.sale_ret_amt as rsale_amt, ");
                    strSumSql.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                    strSumSql.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
                    strSumSql.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                    strSumSql.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                    strSumSql.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                    strSumSql.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
                    strSumSql.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
                    strSumSql.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
                    strSumSql.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
                    strSumSql.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,");
                    strSumSql.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt ");
                    strSumSql.Append(" FROM tmp_t_pos_pay_total a,bi_t_people_info b,sa_t_operator_group d,");
                    strSumSql.Append("(select branch_no,oper_id,oper_Date,sum(sheet_qty) as sheet_qty,sum(sale_amt) as sale_amt,sum(sale_ret_amt) as sale_ret_amt ");
                    strSumSql.Append("from (select distinct branch_no,oper_date,oper_id,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
                    strSumSql.Append("\tgroup by branch_no,oper_id,oper_Date) as c");

                    strSumSql.Append(whereStrSql);
                    strSumSql.AppendFormat(" )aa");
                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiShouYinReport_Syy_Result> QianTaiDailySelSumList = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiDailySelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            #endregion
            result.bResult = true;
            return result;
            }
        }
        #endregion

        #region 前台收银汇总报表-按商品汇总
        /// <summary>
        ///  前台收银汇总报表-按商品汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinSumReport_Item(QianTaiShouYingParam param)
        {
            // Refreshes the work table with pr_pos_payflow_daysum_item, then pages payment totals
            // per branch, counter and currency across the whole range, with card and cash counts
            // taken per branch.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
            }
            #endregion

            //数据统计SQL
            StringBuilder sqlStr = new StringBuilder();
            string branch_no = param.branch_no;
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                branch_no = "*";
            }
            sqlStr = new StringBuilder();
            sqlStr.AppendFormat("pr_pos_payflow_daysum_item '{0}','{1}','{2}'", SqlText(param.beginDate), SqlText(param.endDate), SqlText(branch_no));
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银汇总报表-按商品汇总： " + sqlStr.ToStringEx());

            lock (_payTotalLock)
            {
            #region  判断数据是否是最新的，
            bool isLatest = false;
            if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")  //刷新时，需要判断
            {
                StringBuilder strdate = new StringBuilder();
                strdate.Append(" select top 1 exec_sql from sys_t_exec_prc  Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                string strdatesql = DbHelperSQL.GetSingle(strdate.ToStringEx()).ToStringEx();
                isLatest = strdatesql == sqlStr.ToStringEx();
            }
            if (!isLatest)
            {
                #region  先执行 数据处理 
                List<string> sqlList = new List<string>();
                StringBuilder strupdate = new StringBuilder();
                sqlList.Add("exec " + sqlStr.ToString());
                DbHelperSQL.ExecuteSqlTran(sqlList);
                sqlList = new List<string>();     //更新 exec_sql,更新table_name，更新oper_date                   
                string ssqls = sqlStr.ToStringEx();
                strupdate.Append("  update sys_t_exec_prc Set   ");
                strupdate.AppendFormat(" exec_sql ='{0}',", ssqls.Replace("'", "''"));
                strupdate.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                strupdate.Append("  Where prc_name ='pr_pos_payflow_daysum_item'  ");
                sqlList.Add(strupdate.ToString());
                int ret = DbHelperSQL.ExecuteSqlTran(sqlList);
                #endregion
            }
            #endregion

            #region 查询数据
            sqlStr = new StringBuilder();
            sqlStr.Append(" select * from ( ");
            StringBuilder selctSql = new StringBuilder();
            // There is no date in the numbering or grouping, so each counter and currency gets one
            // row for the whole period.
            selctSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.counter_no,a.coin_no ) as rowNum,");
            // The quantities come from d, a per-branch figure, not from a SUM, so every counter
            // row of one branch carries the same count.
            selctSql.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt, isnull(d.xj_qty,0) as xj_qty,");
            selctSql.Append("sum(case when pay_way= 'C' and jh = '0' then a.pay_amt else 0 end) as visa_amt, isnull(d.visa_qty,0) as visa_qty,");
            selctSql.Append("sum(case when pay_way= 'C' and jh <> '0' then a.pay_amt else 0 end) as visa1_amt, isnull(d.visa1_qty,0) as visa1_qty,");
            selctSql.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt,");
            selctSql.Append("sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
            selctSql.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
            selctSql.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
            selctSql.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
            selctSql.Append("sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
            selctSql.Append("sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
            selctSql.Append("sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
            selctSql.Append("sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt");
            sqlStr.Append(selctSql);
            sqlStr.Append(",a.branch_no,a.coin_no,a.coin_rate,a.counter_no,b.item_subno,b.item_name ");
            sqlStr.Append(" FROM tmp_t_pos_pay_total a,bi_t_item_info b,");
            // d adds up, per branch, the distinct (branch, date, per-pay-way quantity) rows of the
            // work table, so repeated rows for one date count once.
            sqlStr.Append(" (select branch_no,sum(xj_qty) as xj_qty,sum(visa_qty) as visa_qty ,sum(visa1_qty) as visa1_qty  from ");
            // Each CASE keeps sheet_qty only for its pay_way: 'A' for cash, and 'C' split by jh
            // '0' versus any other jh. Other rows give 0 in all three columns.
            sqlStr.Append(" (select distinct branch_no,oper_date,case when pay_way = 'A' then  sheet_qty else 0 end as xj_qty, case when pay_way = 'C' and jh = '0' then sheet_qty else 0 end as visa_qty ,");
            sqlStr.Append("  case when pay_way = 'C' and jh <> '0' then sheet_qty else 0 end as visa1_qty  from tmp_t_pos_pay_total) c  ");
            sqlStr.Append(" group by branch_no ) as d ");
            StringBuilder whereStrSql = new StringBuilder();
            // The inner join to d needs every work-table branch to have a d row; d is built from
            // the same table, so each branch has one.
            whereStrSql.Append(" where  a.counter_no=b.item_no and a.branch_no = d.branch_no  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
            }

            #region Where
            if (!string.IsNullOrWhiteSpace(param.item_name)) //商品名称
            {
                whereStrSql.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }

            //搜素关键词（商品编码或 条码或 货号)

            if (!string.IsNullOrWhiteSpace(param.sech_key))//商品编码或 条码或 货号
            {
                whereStrSql.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%'   or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            #endregion
            // d's quantities are in the GROUP BY because they are single per-branch values
            // selected without aggregation.
            whereStrSql.Append(" GROUP by a.branch_no,a.coin_no,a.coin_rate,a.counter_no,b.item_subno,b.item_name,d.xj_qty,d.visa_qty,d.visa1_qty ");
            sqlStr.Append(whereStrSql);
            sqlStr.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按商品汇总:" + sqlStr.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(sqlStr.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiShouYinReportResult> QianTaiShouYinReportResultList = JsonHelp.DataTableChangeList<QianTaiShouYinReportResult>(dt);
                QianTaiSumResult<QianTaiShouYinReportResult> qianTaiSum = new QianTaiSumResult<QianTaiShouYinReportResult>();
                qianTaiSum.qianTaiSelList = QianTaiShouYinReportResultList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    // Because each counter row repeats its branch's quantities, xj_qty and the
                    // visa counts in the totals grow with the number of counter rows per branch.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(xj_amt),0) as xj_amt,ISNULL(sum(xj_qty),0) as xj_qty, ");
                    strSumSql.Append(" ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(visa_qty),0) as visa_qty,ISNULL(sum(visa1_amt),0) as visa1_amt, ");
                    strSumSql.Append(" ISNULL(sum(visa1_qty),0) as visa1_qty,ISNULL(sum(udefine_amt),0) as udefine_amt,ISNULL(sum(zp_amt),0) as zp_amt, ");
                    strSumSql.Append(" ISNULL(sum(vip_amt),0) as vip_amt,ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt, ");
                    strSumSql.Append(" ISNULL(sum(ml_amt),0) as ml_amt,ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt, ");
                    strSumSql.Append(" ISNULL(sum(order_amt),0) as order_amt,ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt, ");
                    strSumSql.Append(" ISNULL(sum(ub_amt),0) as ub_amt,ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,");
                    strSumSql.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt from ( ");
                    strSumSql.Append(selctSql);
                    strSumSql.Append(" FROM tmp_t_pos_pay_total a,bi_t_item_info b,");
                    strSumSql.Append(" (select branch_no,sum(xj_qty) as xj_qty,sum(visa_qty) as visa_qty ,sum(visa1_qty) as visa1_qty  from ");
                    strSumSql.Append(" (select distinct branch_no,oper_date,case when pay_way = 'A' then  sheet_qty else 0 end as xj_qty, case when pay_way = 'C' and jh = '0' then sheet_qty else 0 end as visa_qty ,");
                    strSumSql.Append("  case when pay_way = 'C' and jh <> '0' then sheet_qty else 0 end as visa1_qty  from tmp_t_pos_pay_total) c  ");
                    strSumSql.Append(" group by branch_no ) as d ");
                    strSumSql.Append(whereStrSql);
                    strSumSql.AppendFormat(" )aa");
                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiShouYinReportResult> QianTaiDailySelSumList = JsonHelp.DataTableChangeList<QianTaiShouYinReportResult>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiDailySelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            #endregion
            result.bResult = true;
            return result;
            }

        }
        #endregion

        #region 前台收银查询-按机号查询
        /// <summary>
        /// 前台收银查询-按机号查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-11-27
        public override Result QianTaiShouYinSumReport_JH(QianTaiShouYingParam param)
        {
            // Refreshes the work table through the cashier procedure by till, then pages payment
            // totals per branch, till and currency over the whole range.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
            }
            #endregion

            //数据统计SQL
            StringBuilder sqlStr = new StringBuilder();
            string branch_no = param.branch_no;
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                branch_no = "*";
            }
            sqlStr = new StringBuilder();
            // This text equals the one built by QianTaiShouYinReport_JH for the same arguments, so
            // the two till reports share rebuilds.
            sqlStr.AppendFormat("pr_pos_payflow_daysum_cashier '{0}','{1}','{2}','*','{3}'", SqlText(param.beginDate), SqlText(param.endDate), SqlText(branch_no), SqlText(param.jh));
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银汇总报表-按机号查询： " + sqlStr.ToStringEx());

            lock (_payTotalLock)
            {
            #region  判断数据是否是最新的，
            bool isLatest = false;
            if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")  //刷新时，需要判断
            {
                StringBuilder strdate = new StringBuilder();
                strdate.Append(" select top 1 exec_sql from sys_t_exec_prc Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                string strdatesql = DbHelperSQL.GetSingle(strdate.ToStringEx()).ToStringEx();
                isLatest = strdatesql == sqlStr.ToStringEx();
            }
            if (!isLatest)
            {
                #region  先执行 数据处理 
                List<string> sqlList = new List<string>();
                StringBuilder strupdate = new StringBuilder();
                sqlList.Add("exec " + sqlStr.ToString());
                DbHelperSQL.ExecuteSqlTran(sqlList);
                sqlList = new List<string>();     //更新 exec_sql,更新table_name，更新oper_date                   
                string ssqls = sqlStr.ToStringEx();
                strupdate.Append(" update sys_t_exec_prc Set   ");
                strupdate.AppendFormat(" exec_sql ='{0}',", ssqls.Replace("'", "''"));
                strupdate.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                strupdate.Append(" Where prc_name ='pr_pos_payflow_daysum_cashier' ");
                sqlList.Add(strupdate.ToString());
                int ret = DbHelperSQL.ExecuteSqlTran(sqlList);
                #endregion
            }
            #endregion

            #region  查询数据
            sqlStr = new StringBuilder();
            sqlStr.Append(" select * from ( ");
            // Rows are numbered by branch and till, with no date, so the whole range collapses per
            // till and currency.
            sqlStr.Append("select ROW_NUMBER() Over(order by a.branch_no,a.jh) as rowNum,");
            sqlStr.Append(" a.branch_no,a.jh,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt-c.sale_ret_amt as rsale_amt,");
            sqlStr.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
            sqlStr.Append(" sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
            sqlStr.Append(" sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
            sqlStr.Append(" sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
            sqlStr.Append(" sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
            sqlStr.Append(" sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
            sqlStr.Append(" sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
            sqlStr.Append(" sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
            sqlStr.Append(" sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt  else 0 end) as wx_amt,");
            sqlStr.Append(" sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt");
            sqlStr.Append(" FROM tmp_t_pos_pay_total a,");
            // c sums day figures per branch and till without a date, and the join below matches on
            // branch and till only.
            sqlStr.Append(" (select branch_no,jh,sum(sheet_qty) as sheet_qty,sum(sale_amt) as sale_amt,sum(sale_ret_amt) as sale_ret_amt ");
            sqlStr.Append(" from (select distinct branch_no,oper_date,oper_id,jh,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
            sqlStr.Append(" group by branch_no,jh) as c");
            StringBuilder whereStrSql = new StringBuilder();
            whereStrSql.Append(" where a.branch_no=c.branch_no and a.jh=c.jh  ");

            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
            }

            if (!string.IsNullOrWhiteSpace(param.jh))
            {
                whereStrSql.AppendFormat(" And ( a.jh like '%{0}%') ", SqlText(param.jh));
            }
            // The GROUP BY has no date, unlike QianTaiShouYinReport_JH, which splits per date.
            whereStrSql.Append(" GROUP by a.branch_no,a.jh,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt ");
            sqlStr.Append(whereStrSql);
            sqlStr.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银汇总报表-按机号查询:" + sqlStr.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(sqlStr.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The rows are converted into QianTaiShouYinReport_Syy_Result, and the page-1
                // totals below use the same type.
                List<QianTaiShouYinReport_Syy_Result> QianTaiShouYinReportResultList = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dt);
                QianTaiSumResult<QianTaiShouYinReport_Syy_Result> qianTaiSum = new QianTaiSumResult<QianTaiShouYinReport_Syy_Result>();
                qianTaiSum.qianTaiSelList = QianTaiShouYinReportResultList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                    strSumSql.Append(" ISNULL(sum(sale_ret_amt),0) as sale_ret_amt,ISNULL(sum(rsale_amt),0) as rsale_amt,ISNULL(sum(xj_amt),0) as xj_amt, ");
                    strSumSql.Append(" ISNULL(sum(zp_amt),0) as zp_amt,ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(vip_amt),0) as vip_amt, ");
                    strSumSql.Append(" ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt,ISNULL(sum(ml_amt),0) as ml_amt, ");
                    strSumSql.Append(" ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt,ISNULL(sum(order_amt),0) as order_amt, ");
                    strSumSql.Append(" ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt,ISNULL(sum(ub_amt),0) as ub_amt, ");
                    strSumSql.Append(" ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,ISNULL(sum(vd_amt),0) as vd_amt,");
                    strSumSql.Append(" ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt,ISNULL(sum(udefine_amt),0) as udefine_amt  from ( ");
                    strSumSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.jh) as rowNum,");
                    strSumSql.Append(" c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt-c.sale_ret_amt as rsale_amt,");
                    strSumSql.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                    strSumSql.Append(" sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
                    strSumSql.Append(" sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                    strSumSql.Append(" sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                    strSumSql.Append(" sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                    strSumSql.Append(" sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
                    strSumSql.Append(" sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
                    strSumSql.Append(" sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
                    strSumSql.Append(" sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt  else 0 end) as wx_amt,");
                    strSumSql.Append(" sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt");
                    strSumSql.Append(" FROM tmp_t_pos_pay_total a,");
                    strSumSql.Append(" (select branch_no,jh,sum(sheet_qty) as sheet_qty,sum(sale_amt) as sale_amt,sum(sale_ret_amt) as sale_ret_amt ");
                    strSumSql.Append(" from (select distinct branch_no,oper_date,oper_id,jh,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
                    strSumSql.Append(" group by branch_no,jh) as c");

                    strSumSql.Append(whereStrSql);
                    strSumSql.AppendFormat(" )aa");

                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiShouYinReport_Syy_Result> QianTaiDailySelSumList = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiDailySelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            #endregion
            result.bResult = true;
            return result;
            }
        }
        #endregion
        #endregion

        #region 销售汇总查询
        #region 按商品销售汇总查询
        /// <summary>
        /// 按商品销售汇总查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-11-28
        public override Result SelQianTaiSaleSumReport(QianTaiSelReportParam param)
        {
            // Pages item sales from pos_t_daysum_item grouped per branch prefix and item, with
            // class, brand and supplier filters, and a partial set of totals on page 1.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion

            #region SQL
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // Rows are numbered by item_subno alone; the branch prefix is part of each group but
            // not of the numbering order.
            strSql.Append(" select  ROW_NUMBER() Over(order by b.item_subno) as rowNum,left(a.branch_no,2) as branch_no,b.item_subno, b.item_barcode,b.item_name,b.item_subname,b.item_clsno, ");
            strSql.Append(" left(b.item_clsno,2) as item_cls1,left(b.item_clsno,4) as item_cls2,left(b.item_clsno,6) as item_cls3,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_no, ");
            // sale_amount is the sum of sour_amt, and sale_amt is the sum of sale_amt; the two
            // columns come from different source fields.
            strSql.Append(" sum(a.sale_qty) as sale_qty,SUM(a.sour_amt) as sale_amount,SUM(a.sour_namt) as sour_namt,sum(a.sale_amt)  as sale_amt,sum(a.sale_namt)  as sale_namt, ");
            strSql.Append(" sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt, sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,  ");
            strSql.Append(" sum(a.sale_amt+a.ret_amt) as sale_ramt ,SUM(a.sale_namt+a.ret_namt) as sale_rnamt, SUM(a.tax_amt) as tax_amt,max(isnull(e.price, b.item_price)) as item_price, ");
            strSql.Append(" max(isnull(e.sale_price, b.item_sale_price)) as item_sale_price,max(isnull(e.base_price, b.item_base_price)) as item_base_price, ");
            strSql.Append(" max(isnull(e.vip_price, b.item_vip_price)) as item_vip_price,b.item_sup_no as sup_no    ");
            // e is a left join; b and c are comma joins made inner by the WHERE, so items without
            // a supplier row in view_sup_info are left out.
            strSql.Append(" from pos_t_daysum_item a  left join view_item_price e on (e.branch_no = left(a.branch_no,2) and e.item_no = a.item_no ),   view_item_info b,view_sup_info c ");
            #endregion

            #region Where
            StringBuilder whereStrSql = new StringBuilder();
            // The joins open the WHERE, so the branch rule below starts with "and".
            whereStrSql.Append(" where  a.item_no = b.item_no and b.item_sup_no=c.supcust_no ");

            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    whereStrSql.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {

                    if (param.branch_type == "1")
                    {
                        whereStrSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        whereStrSql.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }

            whereStrSql.AppendFormat("And ( a.sale_date >= '{0}') ", SqlText(param.beginDate));
            whereStrSql.AppendFormat("And ( a.sale_date <= '{0}') ", SqlText(param.endDate));

            //搜素关键词（商品编码或 条码或 货号)

            if (!string.IsNullOrWhiteSpace(param.sech_key))//商品编码或 条码或 货号
            {
                whereStrSql.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%'  or barcode like '%{0}%' )", SqlText(param.sech_key));
            }

            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                whereStrSql.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.item_no)) //商品
            {
                // A comma list becomes quoted IN items: "001,002" gives "'001','002'". The result
                // is written back into param.item_no, so the caller's object is changed too.
                param.item_no = "'" + SqlText(param.item_no).Replace(",", "','") + "'";
                whereStrSql.AppendFormat(" And  b.item_no in({0}) ", param.item_no);
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno)) //商品
            {
                // clsno_type "1" matches the class code exactly. Any other value treats it as a
                // prefix over classes with item_flag '0'.
                if (param.clsno_type == "1")
                {
                    whereStrSql.AppendFormat(" And b.item_clsno in ('{0}') ", SqlText(param.item_clsno));
                }
                else
                {
                    whereStrSql.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
            }

            if (!string.IsNullOrWhiteSpace(param.item_brand)) //品牌
            {
                // Brand code and brand name are each matched exactly as one quoted value.
                whereStrSql.AppendFormat(" and b.item_brand in('{0}')", SqlText(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname)) //品牌名称
            {
                whereStrSql.AppendFormat(" and b.item_brandname  in('{0}')", SqlText(param.item_brandname));
            }


            if (!string.IsNullOrWhiteSpace(param.sup_no)) //供应商编号
            {
                whereStrSql.AppendFormat(" and b.item_sup_no = '{0}'", SqlText(param.sup_no));
            }
            #endregion

            strSql.Append(whereStrSql);
            // The grouping lists many item columns that are not selected. Where any of them
            // differs for one item, that item appears in more than one row.
            strSql.Append(" Group by left(a.branch_no,2),b.item_no,b.item_subno,b.item_barcode,b.item_base_price2,b.item_base_price3, ");
            strSql.Append(" b.item_base_price4,b.item_base_price5,b.item_vip_price2,b.item_vip_price3,b.item_abc,b.item_valid_day, ");
            strSql.Append(" b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            strSql.Append(" b.item_product_area,b.item_price,b.item_base_price,b.item_sale_price,b.item_vip_price,b.item_other1, ");
            strSql.Append(" b.item_other2,b.item_other3,b.item_sup_no,b.item_counter_code,b.item_num1,b.item_num2,b.item_num3, ");
            strSql.Append(" b.item_ly_kl,b.item_sale_no,b.item_sn_flag,b.item_integral_rate,b.item_flag,b.item_allow_discount, ");
            strSql.Append(" b.item_have_stock,b.item_combine_sta,b.item_display_flag,b.item_in_tax, b.item_out_tax,c.sup_type ");
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            //写日志
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售汇总报表-按商品汇总:" + strSql.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiSelReportResult> QianTaiSelList = JsonHelp.DataTableChangeList<QianTaiSelReportResult>(dt);
                QianTaiSumResult<QianTaiSelReportResult> qianTaiSum = new QianTaiSumResult<QianTaiSelReportResult>();
                qianTaiSum.qianTaiSelList = QianTaiSelList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    // These totals cover only give, return, net and tax columns; the query returns
                    // no sale_qty or sale_amt, so those fields of qianTaiSel are not filled from
                    // it.
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(ret_namt),0) as ret_namt, ");
                    strSumSql.Append(" ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");
                    strSumSql.Append(" select  ROW_NUMBER() Over(order by b.item_subno) as rowNum,");
                    strSumSql.Append(" sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt, sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,  ");
                    strSumSql.Append(" sum(a.sale_amt+a.ret_amt) as sale_ramt ,SUM(a.sale_namt+a.ret_namt) as sale_rnamt,SUM(a.tax_amt) as tax_amt ");
                    strSumSql.Append(" from pos_t_daysum_item a  left join view_item_price e on (e.branch_no = left(a.branch_no,2) and e.item_no = a.item_no ) ");
                    // The totals add a left join to view_item_sup_branch that the page query does
                    // not have.
                    strSumSql.Append(" left join view_item_sup_branch d on d.item_no = a.item_no and d.branch_no = left(a.branch_no,2),  view_item_info b,view_sup_info c ");
                    strSumSql.Append(whereStrSql);
                    // Groups are counted per branch prefix, item and supplier type, a shorter
                    // grouping than the page query's list.
                    strSumSql.AppendFormat(" group by left(a.branch_no,2),b.item_no,b.item_subno,c.sup_type )aa");
                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiSelReportResult> QianTaiSelSumList = JsonHelp.DataTableChangeList<QianTaiSelReportResult>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiSelSumList[0];
                    }

                }
                #endregion

                result.oResult = JsonHelp.ToString(qianTaiSum);

                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        #endregion
        #endregion

        #region 门店销售汇总
        /// <summary>
        /// 门店销售汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// 日期：2015-12-1
        public override Result SelQianTaiSaleSum_Branch(QianTaiSelParam param)
        {
            // Totals per branch either from a stored procedure's output table, when
            // pr_pos_dwr_total_branch exists, or from pos_t_daysum_item grouped by branch prefix,
            // then pages the rows and adds totals on page 1.
            Result result = new Result();
            result.bResult = false;
            #region 服务端企业ID验证
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 日期为空时
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000"; ;
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion

            #region SQL
            StringBuilder strSql = new StringBuilder();

            // The helper below fills strError through its ref parameter; a non-empty value means
            // the procedure failed.
            string strError = string.Empty;  //生成临时表中生成的错误提示信息

            // flag records which source the rows come from and decides both the page query and the
            // totals query below.
            string flag = "0";
            // The procedure path is taken only when sysobjects has an object of that name.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_pos_dwr_total_branch'") > 0)
            {
                // The arguments are joined into the call text. A null branch_type or branch_no
                // gives an empty literal, because string concatenation treats null as empty.
                string prSql = "exec pr_pos_dwr_total_branch '" + SqlText(param.beginDate) + "','" + SqlText(param.endDate) + "','" + SqlText(param.branch_type) + "','" + SqlText(param.branch_no) + "'";

                Log.WriteDebug("前台销售查询-按门店销售汇总:" + prSql);

                List<string> prlist = new List<string>();
                prlist.Add(prSql);

                // The procedure runs through ExecuteSqlTranUnCommit. On any error text the method
                // returns at once with bResult false and that text in errMsg.
                int ret = DbHelperSQL.ExecuteSqlTranUnCommit(prlist, ref strError);
                if (!string.IsNullOrEmpty(strError))
                {
                    result.errMsg = strError;
                    return result;
                }
                flag = "1";
            }

            StringBuilder sqlWhere = new StringBuilder();
            strSql.Append(" select * from ( ");
            if (flag == "1")
            {
                // On the procedure path the rows are read from tmp_pos_dwr_total_branch with no
                // WHERE of their own; the dates and branch reach only the procedure.
                strSql.Append(" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,a.branch_no,b.branch_name as branch_name,a.sale_qty,a.sale_amount,a.sour_namt, ");
                strSql.Append("a.sale_amt,a.sale_namt,a.give_qty,a.ret_qty,a.ret_amt,a.ret_namt,a.sale_rqty,a.sale_ramt,a.sale_rnamt,a.tax_amt,a.v_sale_rqty,a.v_sale_ramt,'1' as flag   ");
                // Branch names are joined on the first two characters of branch_no; a branch with
                // no match keeps a null branch_name.
                strSql.Append(" from tmp_pos_dwr_total_branch a  left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            }
            else
            {
                // The fallback groups daily rows by branch prefix and name; sale_amount again
                // comes from sour_amt.
                strSql.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,left(a.branch_no,2) as branch_no,b.branch_name as branch_name,sum(a.sale_qty) as sale_qty,sum(a.sour_amt) as sale_amount, ");
                strSql.Append("sum(a.sour_namt) as sour_namt,sum(a.sale_amt) as sale_amt,sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,  ");
                // v_sale_rqty and v_sale_ramt are constant 0 on this path, and flag '0' tells the
                // client which source was used.
                strSql.Append("sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,sum(a.sale_amt+a.ret_amt) as sale_ramt ,sum(a.sale_namt+a.ret_namt) as sale_rnamt ,sum(a.tax_amt) as tax_amt,0 as v_sale_rqty,0 as v_sale_ramt,'0' as flag   ");
                strSql.Append(" from pos_t_daysum_item a left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
                sqlWhere.AppendFormat(" where (a.sale_date  >= '{0}') ", SqlText(param.beginDate));
                sqlWhere.AppendFormat("And ( a.sale_date  <= '{0}') ", SqlText(param.endDate));
                // This path has no length check: every code is compared as a two-character prefix
                // or expanded through fn_branch_area.
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    if (param.branch_type == "1")
                    {
                        sqlWhere.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        sqlWhere.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
                strSql.Append(sqlWhere.ToString());
                strSql.AppendFormat("  GROUP by left(a.branch_no,2),b.branch_name )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            }
            #endregion

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiSaleTotReportResult> QianTaiSelList = JsonHelp.DataTableChangeList<QianTaiSaleTotReportResult>(dt);
                QianTaiSumResult<QianTaiSaleTotReportResult> qianTaiSum = new QianTaiSumResult<QianTaiSaleTotReportResult>();
                qianTaiSum.qianTaiSelList = QianTaiSelList;
                #region 第一页时，需要统计条数
                if (param.pageIndex == 1)
                {
                    #region  统计SQL语句
                    StringBuilder strSumSql = new StringBuilder();
                    strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(v_sale_rqty),0) as v_sale_rqty,ISNULL(sum(v_sale_ramt),0) as v_sale_ramt,ISNULL(sum(sale_qty),0) as sale_qty, ");
                    strSumSql.Append(" ISNULL(sum(sale_amount),0) as sale_amount,ISNULL(sum(sour_namt),0) as sour_namt,ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(sale_namt),0) as sale_namt, ");
                    strSumSql.Append(" ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(ret_namt),0) as ret_namt,  ");
                    strSumSql.Append(" ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");

                    if (flag == "1")
                    {
                        // The totals on the procedure path sum the whole output table, the same
                        // unfiltered rows the pages come from.
                        strSumSql.Append(" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,a.v_sale_rqty,a.v_sale_ramt,a.sale_qty,a.sale_amount,a.sour_namt,a.sale_amt,");
                        strSumSql.Append(" a.sale_namt,a.give_qty,a.ret_qty,a.ret_amt,a.ret_namt,a.sale_rqty,a.sale_ramt,a.sale_rnamt,a.tax_amt ");
                        strSumSql.Append(" from tmp_pos_dwr_total_branch a   )aa ");
                    }
                    else
                    {
                        // The fallback totals group daily rows by branch prefix with the same
                        // WHERE text, so the count matches the paged groups.
                        strSumSql.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,sum(a.sale_qty) as sale_qty,sum(a.sour_amt) as sale_amount, ");
                        strSumSql.Append("sum(a.sour_namt) as sour_namt,sum(a.sale_amt) as sale_amt,sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,  ");
                        // sum(0) keeps the v_ columns in the result shape with the value 0.
                        strSumSql.Append("sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,sum(a.sale_amt+a.ret_amt) as sale_ramt ,sum(a.sale_namt+a.ret_namt) as sale_rnamt ,sum(a.tax_amt) as tax_amt,sum(0) as v_sale_rqty,sum(0) as v_sale_ramt   ");
                        strSumSql.Append(" from pos_t_daysum_item a   ");
                        strSumSql.Append(sqlWhere.ToString());
                        strSumSql.Append("  GROUP by left(a.branch_no,2) )aa ");
                    }
                    #endregion

                    DataTable dtcount = DbHelperSQL.QueryTable(strSumSql.ToString());
                    if (dtcount != null && dtcount.Rows != null && dtcount.Rows.Count > 0)
                    {
                        List<QianTaiSaleTotReportResult> QianTaiSelSumList = JsonHelp.DataTableChangeList<QianTaiSaleTotReportResult>(dtcount);
                        qianTaiSum.qianTaiSel = QianTaiSelSumList[0];
                    }

                }
                #endregion
                result.oResult = JsonHelp.ToString(qianTaiSum);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote so that a value can sit inside a SQL string literal;
            // O'Brien becomes O''Brien. Null stays null, and AppendFormat then writes it as empty
            // text. LIKE wildcards such as % and _ pass through unchanged and keep their wildcard
            // meaning.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
