/*
 * Builds SQL text for stock inquiries, runs it through DbHelperSQL and returns each answer as a
 * Result whose oResult holds a JSON string. Each of the three paged reports (branch detail, branch
 * summary and supplier summary) works the same way. AddSQL turns pageIndex and page_count into a
 * leading fragment and a tail. The method then adds a column list, joins, and a WHERE clause kept
 * in its own builder, and on page 1 reuses that builder in an aggregate query that fills the
 * totals record. The two list methods resolve each requested item through
 * BizGoods.GetInfoPKIDList, run one stock query per resolved item number, and map rows through
 * GetItemStockList. Every public method does its work only when softid is -3.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.BLL;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Collections.Generic;

namespace MILELOR.Mobile.BLL.BRATERA
{
    public partial class BizStock : IStock
    {
        #region  库存查询明细表查询
        /// <summary>
        ///  库存查询明细表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectStock(selStockParam param)
        {
            // bResult starts false and is set true only on the early "no data" return or after the
            // queries have run.
            Result result = new Result();
            result.bResult = false;
            // Only softid -3 goes ahead; a null param or any other value falls to the else branch,
            // which returns bResult false with a message asking for the enterprise ID.
            if (param != null && param.softid == -3)
            {
                //是否直接返回标志
                string butSQL = "";
                bool isSQLFlag = false;

                StringBuilder strsql = new StringBuilder();
                // Ordering column lists handed to AddSQL: the first of each pair uses the g/a
                // table aliases of this query and the second uses bare column names.
                string ascSql1 = " g.branch_no,a.item_subno ";
                string descSql1 = " branch_no,item_subno  ";
                string ascSql2 = " g.branch_no,a.item_subno desc ";
                string descSql2 = " branch_no desc,item_subno desc ";
                // The fragment AddSQL returns sits in front of the column list, and its out value
                // butSQL is appended after the WHERE clause. The finished statement is that
                // fragment, the columns, the FROM and joins, the filters and then butSQL.
                strsql.Append(AddSQL(param.pageIndex, param.page_count, ascSql1, descSql1, ascSql2, descSql2, out butSQL, out isSQLFlag));
                // When AddSQL raises isSQLFlag, the method returns success with a "no data"
                // message and runs no query.
                if (isSQLFlag)
                {
                    result.bResult = true;
                    result.errMsg = "成功，无数据";
                    return result;
                }
                strsql.Append(" a.item_no,a.item_subno,a.item_name,a.item_subname,a.item_barcode,a.item_clsno,a.item_brand,a.item_brandname,a.item_unit_no,a.item_size,a.item_product_area,a.item_price, a.item_base_price,a.item_vip_price, ");
                // The sale price per row: if the system variable g_branch_no is '00' and the row's
                // branch does not start with '00', the S1 price for the branch's two-character
                // prefix is used, falling back to the item's own sale price. For example, with the
                // system at '00' and branch '0203', the S1 price of '02' is used if one exists.
                strsql.Append(" item_sale_price = case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(g.branch_no,2) <> '00'  then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(g.branch_no,2)),a.item_sale_price)  else  a.item_sale_price end ,");
                // stock_qty comes from the dynamic view c, while stock_amt multiplies quantity and
                // cost from ic_t_branch_stock d, so the two columns draw on different tables.
                strsql.Append(" a.item_sup_no,a.item_counter_code,a.item_combine_sta,a.item_in_tax,a.item_out_tax,g.branch_no,c.stock_qty,d.cost_price, d.stock_qty*d.cost_price as stock_amt,c.pf_order_qty,c.pf_out_qty,c.cg_out_qty,c.oo_out_qty,c.db_out_qty,");
                strsql.Append(" c.split_out_qty,c.pos_out_qty,c.stock_qty - c.pos_out_qty as r_pos_stock_qty,c.ps_online_qty,c.zp_out_qty,c.mo_out_qty,c.pi_in_qty,c.cs_out_qty,f.storage_no,f.storage_name,");
                // Available quantity is on-hand stock minus all the outgoing and ordered
                // quantities, plus pi_in_qty. For example, stock 100, pf_order 10, pos_out 5,
                // pi_in 3 and the rest 0 gives 88. Any NULL term makes the whole value NULL.
                strsql.Append("  c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty ");
                // Every item is paired with every branch, and the left joins leave stock columns
                // NULL where a branch has no row for the item.
                strsql.Append(" from view_item_info a cross join bi_t_branch_info g ");
                strsql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no ");
                strsql.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no ");
                strsql.Append(" left join ic_t_branch_stock_target f on f.item_no=a.item_no and f.branch_no=g.branch_no ");
                // Item-space settings are matched on the branch's first two characters, not on the
                // full branch number.
                strsql.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(g.branch_no,2) = s.branch_no ");
                // The WHERE clause is built separately so that the page-1 totals query below can
                // reuse exactly the same filters; a new filter has to go into sbw to affect both.
                StringBuilder sbw = new StringBuilder();
                // Only four-character branch numbers, stock-keeping items and the listed combine
                // statuses are kept.
                sbw.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8')  ");
                // Both branches keep the display test but switch it with a constant: "or '1'='1'"
                // makes it always true, so all items show, while "or '0'='1'" leaves only items
                // whose effective flag is not '0'. The effective flag comes from the item-space
                // row; it falls back to the item's own flag when that row is missing or holds '9'.
                if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
                {
                    //显示全部
                    sbw.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '1'='1' )  ");
                }
                else
                {
                    //表示仅显示可用商品
                    sbw.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '0'='1' )  ");
                }
                // With item_stock "1" every row passes. Otherwise only rows whose available
                // quantity is non-zero are kept, and a missing dynamic-stock row gives NULL, which
                // also drops the pair.
                if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
                {
                    //显示全部
                    sbw.Append(" and ( '1'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                }
                else
                {
                    //不显示0库存
                    sbw.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                }
                // A branch number longer than two characters selects that one branch. For example,
                // "0101" gives in('0101','*'), which matches any branch_no equal to '*' as well.
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    if (param.branch_no.Length > 2)
                    {
                        sbw.AppendFormat(" and  g.branch_no in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        // A two-character number is treated as a branch prefix: type "1" matches
                        // the prefix directly, and other types take the set returned by
                        // fn_branch_area.
                        if (param.branch_type == "1")
                        {
                            //一级管理员
                            sbw.AppendFormat(" and  left(g.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                        }
                        else
                        {
                            // The prefix of each branch must appear in the rows that
                            // fn_branch_area returns for the given number.
                            sbw.AppendFormat(" and  left(g.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                        }
                    }

                }
                if (!string.IsNullOrWhiteSpace(param.sech_key))
                {
                    // The same search text is matched as a substring against item number,
                    // barcodes, sub-number and name in view_item_subno, so a hit on any one column
                    // keeps the item.
                    sbw.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
                }
                if (!string.IsNullOrWhiteSpace(param.item_clsno))
                {
                    // The class number is matched as a prefix, so "01" keeps every class starting
                    // with 01.
                    sbw.AppendFormat(" and a.item_clsno LIKE '{0}%'", SqlText(param.item_clsno));
                }
                if (!string.IsNullOrWhiteSpace(param.item_brand))
                {
                    // The brand must match the given value exactly.
                    sbw.AppendFormat(" and a.item_brand in ('{0}') ", SqlText(param.item_brand));
                }
                strsql.Append(sbw);
                // butSQL comes after the filters, completing what AddSQL opened.
                strsql.Append(butSQL);
                // The full SQL is written to the debug log before it runs.
                Log.WriteDebug(typeof(BizStock), "查询商品库存-实时库存查询：" + strsql);
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                // When no rows come back, the method still reports success below, but oResult and
                // errMsg stay unset.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<selStockResult> Clist = JsonHelp.DataTableChangeList<selStockResult>(dt);
                    QianTaiSumResult<selStockResult> model1 = new QianTaiSumResult<selStockResult>();
                    model1.qianTaiSelList = Clist;
                    // Totals are computed only for page 1, and only when that page returned rows.
                    if (param.pageIndex == 1)
                    {
                        StringBuilder sb = new StringBuilder();
                        // Each inner row carries rowNum 1, so count(rowNum) is the total number of
                        // matching rows across all pages and is returned as page_count. ISNULL
                        // turns the sum of an empty or all-NULL column into 0.
                        sb.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                        sb.Append(" ISNULL(sum(pf_order_qty),0) as pf_order_qty,ISNULL(sum(pf_out_qty),0) as pf_out_qty,ISNULL(sum(cg_out_qty),0) as cg_out_qty,ISNULL(sum(oo_out_qty),0) as oo_out_qty, ");
                        sb.Append(" ISNULL(sum(db_out_qty),0) as db_out_qty,ISNULL(sum(split_out_qty),0) as split_out_qty,ISNULL(sum(pos_out_qty),0) as pos_out_qty,ISNULL(sum(r_pos_stock_qty),0) as r_pos_stock_qty, ");
                        sb.Append(" ISNULL(sum(ps_online_qty),0) as ps_online_qty,ISNULL(sum(zp_out_qty),0) as zp_out_qty,ISNULL(sum(mo_out_qty),0) as mo_out_qty,ISNULL(sum(pi_in_qty),0) as pi_in_qty, ");
                        sb.Append(" ISNULL(sum(cs_out_qty),0) as cs_out_qty,ISNULL(sum(r_stock_qty),0) as r_stock_qty  from ( ");
                        sb.Append(" select  1  as rowNum,c.stock_qty,d.stock_qty*d.cost_price as stock_amt,c.pf_order_qty,c.pf_out_qty,c.cg_out_qty,c.oo_out_qty,c.db_out_qty, ");
                        sb.Append(" c.split_out_qty,c.pos_out_qty,c.stock_qty - c.pos_out_qty as r_pos_stock_qty,c.ps_online_qty,c.zp_out_qty,c.mo_out_qty, c.pi_in_qty,c.cs_out_qty, ");
                        sb.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty ");
                        sb.Append(" from view_item_info a cross join bi_t_branch_info g ");
                        sb.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no ");
                        sb.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no ");
                        sb.Append(" left join ic_t_branch_stock_target f on f.item_no=a.item_no and f.branch_no=g.branch_no ");
                        sb.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(g.branch_no,2) = s.branch_no ");
                        // The inner query repeats the main joins and reuses sbw but adds no
                        // butSQL, so it covers the whole filtered set rather than one page.
                        sb.Append(sbw);
                        // SQL Server requires an alias on a derived table, hence "aa".
                        sb.AppendFormat("  )aa");
                        DataTable dt1 = DbHelperSQL.QueryTable(sb.ToString());
                        if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                        {
                            //查询企业库存销售等信息
                            List<selStockResult> ClistSum = JsonHelp.DataTableChangeList<selStockResult>(dt1);
                            // The aggregate returns one row, and its first mapped record becomes
                            // the totals record alongside the page list.
                            model1.qianTaiSel = ClistSum[0];
                        }
                    }
                    // The page list and the optional totals are serialized together into oResult.
                    result.oResult = JsonHelp.ToString(model1);
                    result.errMsg = "成功";
                }
                // bResult is true here whether or not rows were found.
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        } 
        #endregion

        #region  库存查询明细表查询_库存汇总
        /// <summary>
        /// 库存查询明细表查询_库存汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectStockSum(selStockParam param)
        {
            // Same flow as SelectStock, but stock comes only from ic_t_branch_stock and the rows
            // carry sale and margin amounts.
            Result result = new Result();
            result.bResult = false;
            if (param != null && param.softid == -3)
            {
                //是否直接返回标志
                string butSQL = "";
                bool isSQLFlag = false;

                StringBuilder strsql = new StringBuilder();
                // Ordering lists for AddSQL, using alias d for the branch table in this query.
                string ascSql1 = " d.branch_no,a.item_subno ";
                string descSql1 = " branch_no,item_subno  ";
                string ascSql2 = " d.branch_no desc,a.item_subno desc ";
                string descSql2 = " branch_no desc,item_subno desc ";
                // As in SelectStock, the fragment goes before the columns, butSQL after the
                // filters, and isSQLFlag means an early "no data" return.
                strsql.Append(AddSQL(param.pageIndex, param.page_count, ascSql1, descSql1, ascSql2, descSql2, out butSQL, out isSQLFlag));
                if (isSQLFlag)
                {
                    result.bResult = true;
                    result.errMsg = "成功，无数据";
                    return result;
                }
                // DISTINCT collapses duplicate item/branch rows that carry identical values.
                strsql.Append("  distinct a.item_no,a.item_subno,a.item_barcode,a.item_name,a.item_subname,a.item_clsno,a.item_brand,a.item_brandname,a.item_unit_no, ");
                strsql.Append(" a.item_size,a.item_product_area,a.item_price,a.item_base_price,a.item_vip_price, ");
                // The price rule is the same as in SelectStock, based here on d.branch_no: with
                // the system at '00', a branch outside prefix '00' takes its prefix's S1 price
                // when present.
                strsql.Append("  item_sale_price = case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(d.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(d.branch_no,2)),a.item_sale_price) else  a.item_sale_price end ,  ");
                strsql.Append(" a.item_sup_no,a.item_counter_code,a.item_in_tax,a.item_out_tax,d.branch_no,b.stock_qty,b.cost_price,b.stock_qty * b.cost_price as stock_amt , ");
                // Sale value of the stock is quantity times that price; for example, 10 units at 5
                // gives 50.
                strsql.Append(" b.stock_qty * case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(d.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(d.branch_no,2)),a.item_sale_price) else  a.item_sale_price end as item_sale_amt,");
                // Margin is quantity times (price minus cost); 10 units at price 5 and cost 3
                // gives 20. A NULL stock row makes both amounts NULL.
                strsql.Append(" b.stock_qty * (case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and " +
                    "left(d.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and " +
                    "branch_no = left(d.branch_no,2)),a.item_sale_price) else  a.item_sale_price end - b.cost_price) as minus_amt,");
                // Stock value with input tax removed, treating a NULL tax as 0; for example, 10
                // units at cost 3 with item_in_tax 0.13 gives 30/1.13 ≈ 26.55.
                strsql.Append(" (b.stock_qty * b.cost_price)/(1+isnull(a.item_in_tax,0)) as notax_money,c.storage_no,c.storage_name,c.max_qty,c.min_qty ");
                // The cross join pairs every item with every branch, and the left-joined stock and
                // target rows may be missing.
                strsql.Append(" from view_item_info a cross join bi_t_branch_info d  ");
                strsql.Append(" left join ic_t_branch_stock b on a.item_no=b.item_no and b.branch_no=d.branch_no  ");
                strsql.Append(" left join ic_t_branch_stock_target c on c.item_no=a.item_no and c.branch_no=d.branch_no  ");
                strsql.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(d.branch_no,2) = s.branch_no  ");
                StringBuilder sbw = new StringBuilder();
                // Base filters match SelectStock: four-character branches, stock-keeping items and
                // the listed combine statuses.
                sbw.Append(" where len(d.branch_no)=4  and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8')  ");
                if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
                {
                    //显示全部
                    sbw.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '1'='1' )  ");
                }
                else
                {
                    //表示仅显示可用商品
                    sbw.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '0'='1' )  ");
                }
                // Unlike SelectStock, the test uses on-hand stock with NULL taken as 0, so with
                // item_stock not "1" an item with no stock row at a branch is dropped as zero.
                if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
                {
                    //显示全部
                    sbw.Append(" and (isnull(b.stock_qty,0) <> 0 or '1'='1' )  ");
                }
                else
                {
                    //不显示0库存
                    sbw.Append(" and (isnull(b.stock_qty,0) <> 0 or '0'='1' )  ");
                }
                // Branch selection follows the same three cases as SelectStock: a full number, a
                // direct prefix for type "1", or the fn_branch_area set.
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    if (param.branch_no.Length > 2)
                    {
                        sbw.AppendFormat(" and  d.branch_no in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        if (param.branch_type == "1")
                        {
                            //一级管理员
                            sbw.AppendFormat(" and  left(d.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                        }
                        else
                        {
                            sbw.AppendFormat(" and  left(d.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                        }
                    }

                }
                if (!string.IsNullOrWhiteSpace(param.sech_key))
                {
                    sbw.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
                }
                if (!string.IsNullOrWhiteSpace(param.item_clsno))
                {
                    // The class filter goes through bi_t_item_cls and keeps only classes starting
                    // with the given text whose item_flag is '0'.
                    sbw.AppendFormat(" and a.item_clsno  in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
                if (!string.IsNullOrWhiteSpace(param.item_brand))
                {
                    // Here the brand is matched as a prefix rather than exactly.
                    sbw.AppendFormat(" and a.item_brand LIKE '{0}%'", SqlText(param.item_brand));
                }
                // The filters come before butSQL so the tail closes the statement that AddSQL
                // began.
                strsql.Append(sbw);
                strsql.Append(butSQL);
                Log.WriteDebug(typeof(BizStock), "查询商品库存-商品库存汇总：" + strsql);
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                // An empty result still leads to bResult true with no oResult.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<selStockNumResult> Clist = JsonHelp.DataTableChangeList<selStockNumResult>(dt);
                    QianTaiSumResult<selStockNumResult> model1 = new QianTaiSumResult<selStockNumResult>();
                    model1.qianTaiSelList = Clist;
                    // Totals are gathered only for the first page, using the same sbw filters.
                    if (param.pageIndex == 1)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                        sb.Append(" ISNULL(sum(item_sale_amt),0) as item_sale_amt,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                        // The inner DISTINCT includes item and branch so that identical duplicate
                        // rows are counted and summed once, matching the DISTINCT in the page
                        // query.
                        sb.Append(" select distinct 1 as rowNum,a.item_no,d.branch_no,");
                        sb.Append(" b.stock_qty,b.stock_qty * b.cost_price as stock_amt,");
                        sb.Append("  b.stock_qty * case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(d.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(d.branch_no,2)),a.item_sale_price) else  a.item_sale_price end as item_sale_amt,");
                        sb.Append(" b.stock_qty * (case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(d.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(d.branch_no,2)),a.item_sale_price) else  a.item_sale_price end - b.cost_price) as minus_amt ");
                        sb.Append(" from view_item_info a cross join bi_t_branch_info d  ");
                        sb.Append(" left join ic_t_branch_stock b on a.item_no=b.item_no and b.branch_no=d.branch_no ");
                        sb.Append(" left join ic_t_branch_stock_target c on c.item_no=a.item_no and c.branch_no=d.branch_no ");
                        sb.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(d.branch_no,2) = s.branch_no   ");
                        sb.Append(sbw);
                        // Summing covers all filtered rows, since no butSQL is appended.
                        sb.AppendFormat("  )aa");
                        DataTable dt1 = DbHelperSQL.QueryTable(sb.ToString());
                        if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                        {
                            //查询企业库存销售等信息
                            List<selStockNumResult> ClistSum = JsonHelp.DataTableChangeList<selStockNumResult>(dt1);
                            // The single aggregate row supplies page_count and the stock, sale and
                            // margin totals.
                            model1.qianTaiSel = ClistSum[0];
                        }
                    }
                    result.oResult = JsonHelp.ToString(model1);
                    result.errMsg = "成功";
                }
                // Success is reported even when the page query found nothing.
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        #endregion

        #region  实时库存查询
        /// <summary>
        ///  实时库存查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelShiShiStockList(ssStockParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // The list is built only when softid is -3; otherwise the else branch returns a
            // failure message.
            if (param != null && param.softid == -3)
            {
                StringBuilder strsql = new StringBuilder();
                // The outer query adds up both quantities per item over every matching branch, so
                // one item yields at most one row.
                strsql.Append(" select item_no,sum(r_pos_stock_qty) as r_pos_stock_qty,sum(r_stock_qty) as r_stock_qty  from (select a.item_no, ");
                // Stock left after POS outflow; for example, stock 100 with pos_out 5 gives 95.
                strsql.Append(" (c.stock_qty - c.pos_out_qty ) as r_pos_stock_qty, ");
                strsql.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
                strsql.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
                strsql.Append(" from view_item_info a   ");
                // The view is joined on item only, so each branch row for the item becomes a
                // separate inner row.
                strsql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no   ");
                StringBuilder sbw = new StringBuilder();
                // Because the WHERE tests c.branch_no, items with no dynamic-stock row are
                // removed, just as an inner join would remove them. Statuses '9' and 'A' are
                // allowed here too.
                sbw.Append(" where len(c.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
                // The display and non-zero tests are fixed to their narrow form: items hidden with
                // flag '0' and rows with zero available stock are left out.
                sbw.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
                sbw.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    // The branch value is used as a LIKE prefix, so "01" covers every branch
                    // starting with 01.
                    sbw.AppendFormat(" and  c.branch_no like'{0}%'", SqlText(param.branch_no));
                }
                List<itemStock> list = new List<itemStock>();
                // itemList has to be non-null; foreach over null throws.
                foreach (var item in param.itemList)
                {
                    // Each requested ID is expanded into one or more entries that carry an item_no
                    // and an optional item_pk_no.
                    List<itemStock> listItemStock = new BizGoods().GetInfoPKIDList(item);
                    // If any ID resolves to nothing, the whole call fails with that ID in the
                    // message, and entries already gathered are discarded.
                    if (listItemStock == null || listItemStock.Count <= 0)
                    {
                        result.errMsg = "未获取到商品ID[" + item + "]的信息!";
                        return result;
                    }
                    StringBuilder sb = null;
                    foreach (var item_PKidList in listItemStock)
                    {
                        sb = new StringBuilder();
                        // Appending a StringBuilder copies its current text, so strsql and sbw
                        // remain unchanged for the next item.
                        sb.Append(strsql);
                        sb.Append(sbw);
                        sb.AppendFormat(" and a.item_no in( '{0}')", SqlText(item_PKidList.item_no));
                        // The item filter must come before this text, which closes the derived
                        // table and groups the sums by item.
                        sb.Append(") as aa group by item_no");
                        Log.WriteDebug(typeof(BizStock), "实时库存查询：" + sb.ToString());
                        // One query runs per resolved item number, so the number of round trips
                        // grows with the number of resolved entries.
                        DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                        List<itemStock> itemstocklist = new List<itemStock>();
                        if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                        {
                            // Only r_stock_qty is carried into the result; the POS quantity read
                            // by GetItemStockList is not copied across.
                            itemstocklist = GetItemStockList(dt);
                            foreach (var item_pk in itemstocklist)
                            {
                                // The output key is item_pk_no when it is present, otherwise
                                // item_no, so callers get back the identifier they resolved
                                // through.
                                if (string.IsNullOrWhiteSpace(item_PKidList.item_pk_no))
                                {
                                    list.Add(new itemStock()
                                    {
                                        item_no = item_PKidList.item_no,
                                        stock_qty = item_pk.stock_qty
                                    });
                                }
                                else
                                {
                                    list.Add(new itemStock()
                                    {
                                        item_no = item_PKidList.item_pk_no,
                                        stock_qty = item_pk.stock_qty,
                                    });
                                }
                            }
                        }
                        else
                        {
                            // An item with no stock rows is still listed, with quantity 0, so
                            // every resolved entry produces at least one element.
                            if (string.IsNullOrWhiteSpace(item_PKidList.item_pk_no))
                            {
                                list.Add(new itemStock()
                                {
                                    item_no = item_PKidList.item_no,
                                    stock_qty = 0
                                });
                            }
                            else
                            {
                                list.Add(new itemStock()
                                {
                                    item_no = item_PKidList.item_pk_no,
                                    stock_qty = 0,
                                });
                            }
                        }
                    }
                }
                // The gathered entries are serialized in the order they were resolved.
                result.oResult = JsonHelp.ToString(list);
                result.errMsg = "成功";
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// Maps each row to an itemStock, reading the item_no, r_stock_qty and r_pos_stock_qty
        /// columns through UtilityHandler conversions; the DataRow indexer throws if any of these
        /// columns is missing.
        /// </summary>
        private List<itemStock> GetItemStockList(DataTable dt)
        {
            List<itemStock> list = new List<itemStock>();
            DataRow dr;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dr = dt.Rows[i];
                itemStock model = new itemStock();
                model.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                model.stock_qty = UtilityHandler.ToDecimalEx(dr["r_stock_qty"]);
                model.pos_stock_qty = UtilityHandler.ToDecimalEx(dr["r_pos_stock_qty"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        ///  库存查询集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelStockList(ssStockParam param)
        {
            // Works like SelShiShiStockList, except that rows are not grouped, so each matching
            // branch adds its own entry.
            Result result = new Result();
            result.bResult = false;
            if (param != null && param.softid == -3)
            {
                StringBuilder strsql = new StringBuilder();
                // Here r_pos_stock_qty is raw stock_qty, with no POS outflow deducted.
                strsql.Append(" select a.item_no, c.stock_qty as r_pos_stock_qty, ");
                strsql.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
                strsql.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
                strsql.Append(" from view_item_info a   ");
                // The view is joined on item only, and the branch is limited by the WHERE clause
                // below.
                strsql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no   ");
                StringBuilder sbw = new StringBuilder();
                // The filters are the same fixed ones used by SelShiShiStockList: four-character
                // branches, statuses '0'–'8', '9' and 'A', visible items and non-zero available
                // stock.
                sbw.Append(" where len(c.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
                sbw.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
                sbw.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    // The branch value acts as a LIKE prefix.
                    sbw.AppendFormat(" and  c.branch_no like'{0}%'", SqlText(param.branch_no));
                }
                List<itemStock> list = new List<itemStock>();
                // itemList must not be null, since the loop dereferences it directly.
                foreach (var item in param.itemList)
                {
                    // A failed lookup for any ID ends the call with bResult false and no list.
                    List<itemStock> listItemStock = new BizGoods().GetInfoPKIDList(item);
                    if (listItemStock == null || listItemStock.Count <= 0)
                    {
                        result.errMsg = "未获取到商品ID[" + item + "]的信息!";
                        return result;
                    }
                    StringBuilder sb = null;
                    foreach (var item_PKidList in listItemStock)
                    {
                        sb = new StringBuilder();
                        sb.Append(strsql);
                        sb.Append(sbw);
                        // Without GROUP BY, one item stocked in branches 0101 and 0102 returns two
                        // rows, and so two entries with the same key, each holding its branch's
                        // available quantity.
                        sb.AppendFormat(" and a.item_no in( '{0}')", SqlText(item_PKidList.item_no));
                        Log.WriteDebug(typeof(BizStock), "查询商品库存集合-非实时库存：" + sb.ToString());
                        DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                        List<itemStock> itemstocklist = new List<itemStock>();
                        if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                        {
                            // Each branch row is mapped separately, and its r_stock_qty becomes
                            // the stock quantity.
                            itemstocklist = GetItemStockList(dt);
                            foreach (var item_pk in itemstocklist)
                            {
                                // As in the grouped variant, the key is item_pk_no when present,
                                // otherwise item_no.
                                if (string.IsNullOrWhiteSpace(item_PKidList.item_pk_no))
                                {
                                    list.Add(new itemStock()
                                    {
                                        item_no = item_PKidList.item_no,
                                        stock_qty = item_pk.stock_qty
                                    });
                                }
                                else
                                {
                                    list.Add(new itemStock()
                                    {
                                        item_no = item_PKidList.item_pk_no,
                                        stock_qty = item_pk.stock_qty,
                                    });
                                }
                            }
                        }
                        else
                        {
                            // If no branch qualifies, a single entry with quantity 0 is added.
                            if (string.IsNullOrWhiteSpace(item_PKidList.item_pk_no))
                            {
                                list.Add(new itemStock()
                                {
                                    item_no = item_PKidList.item_no,
                                    stock_qty = 0
                                });
                            }
                            else
                            {
                                list.Add(new itemStock()
                                {
                                    item_no = item_PKidList.item_pk_no,
                                    stock_qty = 0,
                                });
                            }
                        }
                    }
                }
                // Entries for the same key are not merged, so callers have to add up per-branch
                // rows themselves.
                result.oResult = JsonHelp.ToString(list);
                result.errMsg = "成功";
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        #endregion

        #region  库存查询明细表查询_库存汇总_供应商
        /// <summary>
        /// 库存查询明细表查询_库存汇总_供应商
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSupStockSum(selStockParam param)
        {
            // Same paged pattern as SelectStock, but rows come from ic_v_sup_stock and carry
            // supplier details.
            Result result = new Result();
            result.bResult = false;
            if (param != null && param.softid == -3)
            {
                //是否直接返回标志
                string butSQL = "";
                bool isSQLFlag = false;

                StringBuilder strsql = new StringBuilder();
                // Supplier number sits between branch and sub-number in these ordering lists for
                // AddSQL.
                string ascSql1 = " b.branch_no,c.supcust_no,a.item_subno ";
                string descSql1 = " branch_no,supcust_no,item_subno  ";
                string ascSql2 = " b.branch_no,c.supcust_no,a.item_subno desc ";
                string descSql2 = " branch_no desc,supcust_no desc,item_subno desc ";
                // The fragment comes first and butSQL follows the filters; isSQLFlag returns
                // success with no data.
                strsql.Append(AddSQL(param.pageIndex, param.page_count, ascSql1, descSql1, ascSql2, descSql2, out butSQL, out isSQLFlag));
                if (isSQLFlag)
                {
                    result.bResult = true;
                    result.errMsg = "成功，无数据";
                    return result;
                }
                // The class number is cut into three levels; for example, '010203' gives '01',
                // '0102' and '010203'.
                strsql.Append("a.item_subno, a.item_barcode, a.item_name, a.item_subname, left(a.item_clsno,2) as item_cls1,left(a.item_clsno,4) as item_cls2,left(a.item_clsno,6) as item_cls3, a.item_brand,   a.item_brandname, a.item_unit_no, a.item_size, a.item_product_area, a.item_price, a.item_base_price,   ");
                strsql.Append(" item_sale_price = case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(b.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(b.branch_no,2)),a.item_sale_price) else a.item_sale_price end , ");
                // The stock value without tax divides quantity × cost by (1 + in-tax), with NULL
                // tax taken as 0.
                strsql.Append(" a.item_vip_price,a.create_date, a.item_counter_code, c.sale_no, a.item_in_tax, a.item_out_tax,  a.item_no, b.branch_no, b.stock_qty as stock_qty, b.cost_price, b.stock_qty * b.cost_price as stock_amt,  (b.stock_qty * b.cost_price)/(1+isnull(a.item_in_tax,0)) as notax_money, ");
                // Sale value uses the same branch-prefix S1 price rule as the other reports, here
                // keyed on b.branch_no.
                strsql.Append(" b.stock_qty* case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(b.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(b.branch_no,2)),a.item_sale_price) else a.item_sale_price end as stock_sale_amt, ");
                // Margin per row is quantity times (price minus cost).
                strsql.Append(" b.stock_qty*(case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(b.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(b.branch_no,2)),a.item_sale_price) else a.item_sale_price end - b.cost_price) as minus_amt, ");
                // real_qty subtracts wcx_qty from stock with NULLs taken as 0; for example, stock
                // 20 and wcx 5 gives 15.
                strsql.Append(" b.wcx_qty, isnull(b.stock_qty,0) - isnull(b.wcx_qty,0) as real_qty, ");
                strsql.Append("  c.supcust_no, c.sup_name, c.region_no, c.sup_man, c.sup_addr, c.zip, c.sup_email, c.sup_tel, c.sup_fax,    c.fp, d.storage_no, d.storage_name ");
                // Tables are joined in the old comma style: the two left joins attach to b, and
                // the links to a and c are made in the WHERE clause.
                strsql.Append(" from  view_item_info a, ic_v_sup_stock b  ");
                strsql.Append(" left join ic_t_branch_stock_target d on b.item_no=d.item_no and b.branch_no=d.branch_no ");
                strsql.Append(" left join bi_t_item_space s on b.item_no = s.item_no and left(b.branch_no,2) = s.branch_no , ");
                strsql.Append(" view_sup_info c  ");
                StringBuilder sbw = new StringBuilder();
                // These two equalities supply the join conditions for the comma-separated tables;
                // without them every row would pair with every item and supplier.
                sbw.Append(" where  ( a.item_no = b.item_no ) and ( b.sup_no = c.supcust_no )  ");
                // The display test works as in the other reports: '1' shows all items, and
                // otherwise an effective flag of '0' hides the item.
                if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
                {
                    //显示全部
                    sbw.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '1'='1' )  ");
                }
                else
                {
                    //表示仅显示可用商品
                    sbw.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '0'='1' )  ");
                }
                // Zero-stock rows are dropped unless item_stock is "1", with NULL stock counted as
                // 0.
                if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
                {
                    //显示全部
                    sbw.Append(" and ( isnull(b.stock_qty,0) <> 0 or '1'='1'  )  ");
                }
                else
                {
                    //不显示0库存
                    sbw.Append(" and ( isnull(b.stock_qty,0) <> 0 or '0'='1'  )  ");
                }
                // The branch filter applies to b, with the same three cases; unlike the other
                // reports, no four-character branch limit is set here.
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    if (param.branch_no.Length > 2)
                    {
                        sbw.AppendFormat(" and  b.branch_no in('{0}','*')", SqlText(param.branch_no));
                    }
                    else
                    {
                        if (param.branch_type == "1")
                        {
                            //一级管理员
                            sbw.AppendFormat(" and  left(b.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                        }
                        else
                        {
                            sbw.AppendFormat(" and  left(b.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                        }
                    }

                }
                if (!string.IsNullOrWhiteSpace(param.sech_key))
                {
                    sbw.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
                }
                if (!string.IsNullOrWhiteSpace(param.item_clsno))
                {
                    // Classes are chosen through bi_t_item_cls by prefix, keeping only item_flag
                    // '0'.
                    sbw.AppendFormat(" and a.item_clsno  in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
                }
                if (!string.IsNullOrWhiteSpace(param.item_brand))
                {
                    // The brand must match exactly.
                    sbw.AppendFormat(" and a.item_brand in ('{0}')", SqlText(param.item_brand));
                }
                // Narrows the report to a single supplier number.
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    sbw.AppendFormat(" and  c.supcust_no in ('{0}')", SqlText(param.sup_no));
                }
                // sale_no is compared with the item's item_sale_no column.
                if (!string.IsNullOrWhiteSpace(param.sale_no))
                {
                    sbw.AppendFormat(" and a.item_sale_no in ('{0}')", SqlText(param.sale_no));
                }
                strsql.Append(sbw);
                // butSQL closes the statement that AddSQL began.
                strsql.Append(butSQL);
                Log.WriteDebug(typeof(BizStock), "查询商品库存-库存查询：" + strsql);
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                // When no rows come back, success is still reported, with oResult left unset.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<selSupStockNumResult> Clist = JsonHelp.DataTableChangeList<selSupStockNumResult>(dt);
                    QianTaiSumResult<selSupStockNumResult> model1 = new QianTaiSumResult<selSupStockNumResult>();
                    model1.qianTaiSelList = Clist;
                    // Only page 1 gets totals, and they use the same sbw filters.
                    if (param.pageIndex == 1)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                        // The totals add wcx and real quantities to stock quantity and value.
                        sb.Append(" ISNULL(sum(wcx_qty),0) as wcx_qty,ISNULL(sum(real_qty),0) as real_qty, ");
                        sb.Append(" ISNULL(sum(stock_sale_amt),0) as stock_sale_amt,ISNULL(sum(minus_amt),0) as minus_amt   from ( ");
                        sb.Append(" select  1  as rowNum, b.stock_qty as stock_qty, b.stock_qty * b.cost_price as stock_amt,");
                        sb.Append(" b.wcx_qty, isnull(b.stock_qty,0) - isnull(b.wcx_qty,0) as real_qty, ");
                        sb.Append(" b.stock_qty* case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(b.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(b.branch_no,2)),a.item_sale_price) else a.item_sale_price end as stock_sale_amt, ");
                        sb.Append(" b.stock_qty*(case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(b.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(b.branch_no,2)),a.item_sale_price) else a.item_sale_price end - b.cost_price) as minus_amt ");
                        sb.Append(" from  view_item_info a, ic_v_sup_stock b  ");
                        sb.Append(" left join ic_t_branch_stock_target d on b.item_no=d.item_no and b.branch_no=d.branch_no ");
                        sb.Append(" left join bi_t_item_space s on b.item_no = s.item_no and left(b.branch_no,2) = s.branch_no , ");
                        sb.Append(" view_sup_info c  ");
                        // The totals query repeats the comma joins, so it depends on the join
                        // conditions that sbw holds.
                        sb.Append(sbw);
                        sb.AppendFormat("  )aa");
                        DataTable dt1 = DbHelperSQL.QueryTable(sb.ToString());
                        if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                        {
                            //查询企业库存销售等信息
                            List<selSupStockNumResult> ClistSum = JsonHelp.DataTableChangeList<selSupStockNumResult>(dt1);
                            // The first aggregate row becomes the totals record, and its
                            // page_count is the full row count.
                            model1.qianTaiSel = ClistSum[0];
                        }
                    }
                    result.oResult = JsonHelp.ToString(model1);
                    result.errMsg = "成功";
                }
                // bResult is true whenever the guard passed, whether or not rows were found.
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        #endregion
    }
}
