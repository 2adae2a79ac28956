/*
 * Answers the stock, transfer-sheet, in/out-sheet and price-sheet queries of the mobile client by
 * building SQL Server text from the request, running it through DbHelperSQL and returning the
 * rows, mostly as JSON inside a Result. Each public query first rejects a null parameter or a
 * softid other than -8, then appends optional filters whose user text goes through SafeSql before
 * it is placed inside quoted literals. List queries page with ROW_NUMBER in blocks of 20. Several
 * also run a second aggregate query over the same WHERE text on page 1, so the totals cover every
 * matching row. Row-to-model helpers map DataTable columns by name, and some queries resolve item
 * keys through BizGoods before filtering or pricing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Mobile.Model;

using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZD
{

    /// <summary>
    /// Implements the IStock operations as overrides. Each call builds its own StringBuilder and
    /// DataTable, so the only value kept on the instance between calls is errorEr.
    /// </summary>
    public class BizStock : IStock
    {
        /// <summary>
        /// Holds the error code picked by the most recent query that found no rows. It is set just
        /// before it is turned into its integer text for Result.sErrCode, so its value between
        /// calls carries no meaning of its own.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SafeSql(string value)
        {
            // Doubles every single quote so the value can sit between quotes in the SQL text. For
            // example, O'Brien becomes O''Brien, and a null value stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <returns></returns>
        public override Result Select(jxc_stockParam param)
        {
            // bResult starts false, so every early return reports failure. It becomes true only
            // after the query has run, whether or not any rows came back.
            Result result = new Result();
            result.bResult = false;
            // -8 is the only softid accepted. Any other value, or a null param, returns before any
            // SQL is built.
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            // The inner query numbers the rows by branch and then item so the outer select can cut
            // out one page. The ordering has to stay fixed between calls, or pages would overlap
            // or skip rows.
            sb.Append(" select * from (  ");
            sb.Append(" select ROW_NUMBER() Over(order by g.branch_no,a.item_no) as rowNum,a.item_no as item_id,g.branch_no,g.branch_name,a.item_subno,a.item_name,a.item_unit_no as unit_no, ");
            sb.Append("c.stock_qty,a.item_product_area,a.item_valid_day,b.cost_price ");
            // The cross join pairs every item with every branch, so a row exists even where no
            // stock record does. The two left joins to ic_t_branch_stock, b for cost_price and c
            // for stock_qty, use the same conditions and leave those columns NULL when no record
            // exists.
            sb.Append(" from view_item_info a  cross join bi_t_branch_info g   ");
            sb.Append(" left join ic_t_branch_stock b on a.item_no=b.item_no and b.branch_no=g.branch_no ");
            sb.Append(" left  join ic_t_branch_stock c on a.item_no = c.item_no and c.branch_no=g.branch_no  ");

            // Keeps only branches whose number is exactly four characters long, items flagged as
            // stocked, and the listed combine states. The sale_no test is ORed with '0'='0', which
            // is always true, so that clause lets every row through.
            sb.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and  (a.item_sale_no <> 'C' or '0'='0')  and a.item_combine_Sta in ('0','5','6','7','8','9') ");

            // The constant comparison works as a switch. With item_display_flag "1" the OR is
            // always true, so hidden items are included. With any other value, including null or
            // blank, rows whose display flag is '0' are dropped.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sb.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
            }
            else
            {
                sb.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            }
            // The same switch controls zero stock. "1" keeps every row, and anything else requires
            // isnull(c.stock_qty,0) <> 0, so a branch with no stock record for the item is dropped
            // as well.
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                sb.Append(" and (isnull(c.stock_qty,0) <> 0 or '1'='1' )  ");
            }
            else
            {
                sb.Append(" and (isnull(c.stock_qty,0) <> 0 or '0'='1' )  ");
            }
            // Branch number is a prefix match: "01" keeps 0101, 0102 and so on, and a full
            // four-character number keeps only that branch.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                sb.AppendFormat(" and  g.branch_no like'{0}%'", SafeSql(param.branch_no));
            }
            // The search key is matched as a substring against item number, item barcode, subno,
            // name and barcode in view_item_subno. The page is then limited to the item numbers
            // found there.
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                sb.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sechKey));
            }
            // Class codes are matched as a prefix, so a parent class code also returns the items
            // of its child classes.
            if (!string.IsNullOrWhiteSpace(param.itemClsno))
            {
                sb.AppendFormat(" and a.item_clsno LIKE '{0}%'", SafeSql(param.itemClsno));
            }
            // Brand has to match exactly in this query.
            if (!string.IsNullOrWhiteSpace(param.itemBrand))
            {
                sb.AppendFormat(" and a.item_brand = '{0}'", SafeSql(param.itemBrand));
            }
            // Page size is fixed at 20. pageIndex 1 gives rows 1 to 20 and pageIndex 3 gives rows
            // 41 to 60. A pageIndex of 0 or less gives a range that no rowNum falls in, so the
            // page is empty.
            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // The full SQL text, including the user's filter values, is written to the debug log.
            Log.WriteDebug(typeof(BizStock), " 查询商品库存 检索关键字（商品货号、商品名称、条码、辅助条码）:" + sb.ToStringEx());
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            // With no rows, oResult and errMsg stay unset while bResult still becomes true.
            // Callers have to read a true result with no payload as an empty page.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {

                // GetList reads the aliases item_id and unit_no given in the select above, so
                // renaming those aliases means changing the mapping too.
                List<jxc_stockResult> list = GetList(dt);
                result.oResult = JsonHelp.ToString(list);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 将table中数据转换成list
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<jxc_stockResult> GetList(DataTable dt)
        {
            // Copies each row into a jxc_stockResult by column name: text through ToStringEx,
            // quantities and prices through ToDecimalEx. A column missing from the table makes the
            // DataRow indexer throw, so the select and this mapping must name the same columns.
            List<jxc_stockResult> list = new List<jxc_stockResult>();
            DataRow drow;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                drow = dt.Rows[i];
                jxc_stockResult model = new jxc_stockResult();
                model.item_id = drow["item_id"].ToStringEx();
                model.item_name = drow["item_name"].ToStringEx();
                model.item_subno = drow["item_subno"].ToStringEx();
                model.stock_qty = drow["stock_qty"].ToDecimalEx();
                model.unit_no = drow["unit_no"].ToStringEx();
                model.branch_no = drow["branch_no"].ToStringEx();
                model.branch_name = drow["branch_name"].ToStringEx();
                model.item_valid_day = drow["item_valid_day"].ToDecimalEx();
                model.item_product_area = drow["item_product_area"].ToStringEx();
                model.cost_price = drow["cost_price"].ToDecimalEx();
                list.Add(model);
            }

            return list;
        }

        /// <summary>
        /// 实时库存查询
        /// </summary>
        /// <returns></returns>
        public override Result SelectShiShiStock(jxc_stockParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }


            StringBuilder sb = new StringBuilder();
            // The WITH clause has to come before the select, so it is added first. The item filter
            // further down refers to item_data under the same sechKey test, which keeps the CTE
            // and its use in step: both are present or both are absent.
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                sb.AppendFormat("   with item_data as (select item_no from view_item_subno WHERE  item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sechKey));
            }
            sb.Append(" select * from (  ");
            // Uses the same branch-then-item numbering as Select, so page boundaries line up with
            // the other stock list.
            sb.Append(" select ROW_NUMBER() Over(order by g.branch_no,a.item_no) as rowNum,a.item_no as item_id,a.item_subno,a.item_name, ");
            sb.Append(" a.item_unit_no as unit_no,a.item_product_area, g.branch_no,g.branch_name,d.stock_qty,a.item_valid_day, ");
            // r_stock_qty is selected as the constant 0. The second query below fills it from
            // ic_v_stock_dynamic, but only for the rows on this page.
            sb.Append(" 0 as r_stock_qty,d.cost_price ");
            sb.Append(" from view_item_info a cross join bi_t_branch_info g  ");
            // A single left join d supplies both the stored stock_qty and the cost_price.
            sb.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no  ");

            StringBuilder sbWhere = new StringBuilder();
            // Unlike Select, this query accepts combine state 'A' and has no sale_no clause.
            sbWhere.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbWhere.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
            }
            else
            {
                sbWhere.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            }
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                // The constant comes first in the OR, but the switch works the same way. The test
                // is on d.stock_qty without isnull, so with the switch off a branch with no stock
                // record gives NULL <> 0, which is not true, and the row is dropped.
                sbWhere.Append(" and ( '1'='1' or d.stock_qty <> 0 )  ");
            }
            else
            {
                sbWhere.Append(" and ( '0'='1' or d.stock_qty <> 0 )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                sbWhere.AppendFormat(" and  g.branch_no like'{0}%'", SafeSql(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                sbWhere.AppendFormat(" and a.item_no in(select item_no from item_data)", param.sechKey);
            }
            if (!string.IsNullOrWhiteSpace(param.itemClsno))
            {
                sbWhere.AppendFormat(" and a.item_clsno LIKE '{0}%'", SafeSql(param.itemClsno));
            }
            if (!string.IsNullOrWhiteSpace(param.itemBrand))
            {
                sbWhere.AppendFormat(" and a.item_brand = '{0}'", SafeSql(param.itemBrand));
            }
            sb.Append(sbWhere);
            // Paging is applied after all the filters, so each page holds up to 20 branch-item
            // rows.
            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Log.WriteDebug(typeof(BizStock), "实时库存查询：" + sb.ToString());
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // GetList1 also reads the r_stock_qty placeholder, so every page row starts at 0
                // before the dynamic values are merged in.
                List<jxc_stockResult> list1 = GetList1(dt);
                //获取动态库存数量
                if (list1 != null && list1.Count > 0)
                {
                    sb = new StringBuilder();
                    sb.Append(" select c.item_no,c.branch_no, ");
                    // Dynamic stock is the stored stock minus ten ordered or outgoing quantities,
                    // plus pi_in_qty. For example, stock 100, pf_order_qty 10, pos_out_qty 5 and
                    // pi_in_qty 3 with the rest 0 gives 100 - 15 + 3 = 88. In SQL, a NULL in any
                    // term makes the whole expression NULL.
                    sb.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
                    sb.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
                    sb.Append(" from ic_v_stock_dynamic c  ");

                    // The item list is built from the page rows only, so the second query reads
                    // just the items on this page. An item shown for several branches is listed
                    // more than once, which an IN list accepts.
                    List<string> ids = new List<string>();
                    foreach (jxc_stockResult r in list1)
                    {
                        ids.Add(SafeSql(r.item_id));
                    }
                    // Joining with "','" and wrapping the result in quotes forms the IN list. For
                    // example, items A1 and B2 give in( 'A1','B2').
                    string join_ids = string.Join("','", ids);

                    sb.AppendFormat(" where c.item_no in( '{0}') ", join_ids);

                    // Applies the same switch as the page query, but to the dynamic quantity. With
                    // the switch off, dynamic rows that come to 0 are left out, and their page
                    // rows keep the 0 placeholder.
                    if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
                    {
                        sb.Append(" and ( '1'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                    }
                    else
                    {
                        sb.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                    }
                    // Using the same branch prefix as the page query keeps the dynamic rows to
                    // branches that can appear on the page.
                    if (!string.IsNullOrWhiteSpace(param.branch_no))
                    {
                        sb.AppendFormat(" and  c.branch_no like'{0}%'", SafeSql(param.branch_no));
                    }
                    Log.WriteDebug(typeof(BizStock), "实时库存查询1.1：" + sb.ToString());
                    DataTable dt1 = DbHelperSQL.QueryTable(sb.ToString());
                    if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                    {
                        List<jxc_stockResult> list = new List<jxc_stockResult>();
                        DataRow drow;
                        // Each dynamic row is compared with every page row, so the work is at most
                        // the number of dynamic rows times 20.
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            drow = dt1.Rows[i];
                            // Rows are matched on item number and branch. Each page row takes the
                            // value of the dynamic row for its own branch.
                            foreach (jxc_stockResult r in list1)
                            {
                                if (r.item_id == drow["item_no"].ToStringEx() && r.branch_no == drow["branch_no"].ToStringEx())
                                {
                                    r.r_stock_qty = drow["r_stock_qty"].ToDecimalEx();
                                }
                            }
                        }
                    }
                }

                // list1 is serialised whether or not the second query returned rows. Page rows
                // with no matching dynamic row keep r_stock_qty 0.
                result.oResult = JsonHelp.ToString(list1);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 将table中数据转换成list
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<jxc_stockResult> GetList1(DataTable dt)
        {
            // Same mapping as GetList, plus r_stock_qty. The table must carry that column, which
            // SelectShiShiStock supplies as the constant 0.
            List<jxc_stockResult> list = new List<jxc_stockResult>();
            DataRow drow;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                drow = dt.Rows[i];
                jxc_stockResult model = new jxc_stockResult();
                model.item_id = drow["item_id"].ToStringEx();
                model.item_name = drow["item_name"].ToStringEx();
                model.item_subno = drow["item_subno"].ToStringEx();
                model.stock_qty = drow["stock_qty"].ToDecimalEx();
                model.r_stock_qty = drow["r_stock_qty"].ToDecimalEx();
                model.unit_no = drow["unit_no"].ToStringEx();
                model.branch_no = drow["branch_no"].ToStringEx();
                model.branch_name = drow["branch_name"].ToStringEx();
                model.item_valid_day = drow["item_valid_day"].ToDecimalEx();
                model.item_product_area = drow["item_product_area"].ToStringEx();
                model.cost_price = drow["cost_price"].ToDecimalEx();
                list.Add(model);
            }

            return list;
        }

        /// <summary>
        /// 获取商品库存数量
        /// </summary>
        /// <param name="param">货号或商品货号</param>
        /// <returns></returns>
        public override Result GetStockQty(jxc_stockParam param)
        {
            // errMsg is preset to the query-failed text so that the early return after an unknown
            // sechKey reports it. The success path clears it again.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "数据查询失败";
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();

            // Items are joined to their branch stock directly, without a cross join on branches,
            // so only existing stock records can appear.
            sb.Append(" select c.stock_qty from view_item_info a left join ic_t_branch_stock c on a.item_no = c.item_no  ");
            // The display filter is always on here, because '0'='1' is false. Zero-stock rows are
            // always excluded by ('0'='1' or c.stock_qty<>0), and the sale_no clause always
            // passes.
            sb.Append("  where len(c.branch_no)=4 and  a.item_have_stock = '1' and  (a.item_display_flag <> '0'  or '0'='1' )  and  (a.item_sale_no <> 'C' or '0'='0')  and a.item_combine_Sta in ('0','5','6','7','8','9')   and ( '0'='1' or c.stock_qty<>0  )    ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Branch is an exact match here, unlike the prefix match used in the list queries.
                sb.AppendFormat(" and c.branch_no ='{0}'", SafeSql(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                // The search key is resolved to one item through BizGoods.GetInfo, and the query
                // then filters on that item's item_no. If no item comes back, or its item_subno is
                // null, the method returns with bResult false.
                bi_t_item_infoResult goodsModel = new BizGoods().GetInfo(param.sechKey);
                if (goodsModel == null || goodsModel.item_subno == null)
                {
                    return result;
                }
                sb.AppendFormat(" and  a.item_no='{0}'", SafeSql(goodsModel.item_no));
            }

            Log.WriteDebug(typeof(BizStock), "获取库存数量:" + sb.ToStringEx());
            DataTable dt = DbHelperSQL.QueryTable(sb.ToStringEx());
            // Only the first returned row's stock_qty is read. When there are no rows the quantity
            // is 0, and bResult is true in both cases.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = dt.Rows[0]["stock_qty"].ToDecimalEx();
            }
            else
            {
                result.oResult = 0;
            }

            result.bResult = true;
            result.errMsg = "";
            return result;
        }

        #region 供应商库存汇总查询

        /// <summary>
        /// 供应商库存汇总查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSupStockSum(selStockParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // respNet stays null unless the page query returns rows, and it is serialised only in
            // that case.
            QianTaiSumResult<selSupStockNumResult> respNet = null;
            StringBuilder sbqs = null;
            StringBuilder sb = new StringBuilder();
            sb.Append(" select * from ( ");
            // Rows are numbered by branch, then supplier, then item subno, so one branch's
            // suppliers sit together across pages.
            sb.Append(" select distinct  ROW_NUMBER() Over(order by  b.branch_no, c.supcust_no, a.item_subno) as rowNum,a.item_subno,a.item_barcode,a.item_name,a.item_subname,a.item_clsno,a.item_brand,   ");
            // The class code is cut into its first 2, 4 and 6 characters to give three class
            // levels. For example, 010203 gives 01, 0102 and 010203.
            sb.Append(" a.item_brandname,left(a.item_clsno,2) as item_cls1,left(a.item_clsno,4) as item_cls2,left(a.item_clsno,6) as item_cls3,a.item_unit_no,a.item_size,a.item_product_area,");
            // Prices from view_item_price override the item's own prices when a row exists. isnull
            // falls back to the item values otherwise.
            sb.Append(" isnull(e.price,a.item_price) as item_price,isnull(e.base_price,a.item_base_price) as item_base_price,isnull(e.sale_price,a.item_sale_price) as item_sale_price,  ");
            sb.Append(" isnull(e.vip_price,a.item_vip_price) as item_vip_price,a.item_counter_code,c.sale_no, a.item_in_tax,a.item_out_tax,a.item_no,a.create_date,b.branch_no,b.stock_qty as stock_qty,");
            // stock_sale_amt values the stock at the sale price, and minus_amt is the margin over
            // cost. For example, qty 10, sale price 5 and cost price 3 give 50 and 20.
            sb.Append(" b.cost_price,b.cost_amt  as stock_amt,(b.cost_namt) as notax_money,b.stock_qty * isnull(e.sale_price,a.item_sale_price) as stock_sale_amt, ");
            sb.Append(" b.stock_qty * (isnull(e.sale_price,a.item_sale_price) - b.cost_price) as minus_amt,c.supcust_no,  ");
            sb.Append(" c.sup_name,c.region_no,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax,c.fp,d.storage_no,d.storage_name  ");
            // Comma joins and explicit joins are mixed here. Items, supplier stock and
            // view_sup_info are tied together by the WHERE text, while target storage and area
            // price are left-joined on b.
            sb.Append(" from view_item_info a, ic_v_sup_branch_stock b  ");
            sb.Append(" left join ic_t_branch_stock_target d on b.item_no=d.item_no and b.branch_no=d.branch_no ");
            // The price join matches on the first two characters of the branch number, so all
            // branches sharing that prefix read the same price row.
            sb.Append(" left join view_item_price e on (e.branch_no = left(b.branch_no,2) and e.item_no = b.item_no )  , view_sup_info c   ");

            StringBuilder sbWhere = new StringBuilder();
            // These equality conditions turn the comma joins into inner joins. Without them the
            // three sources would multiply into a cross product.
            sbWhere.Append(" where a.item_no = b.item_no   and  b.sup_no = c.supcust_no  and ( a.item_have_stock = '1' )");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbWhere.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
            }
            else
            {
                sbWhere.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            }
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                sbWhere.Append(" and (isnull(b.stock_qty,0) <> 0 or '1'='1' )  ");
            }
            else
            {
                sbWhere.Append(" and (isnull(b.stock_qty,0) <> 0 or '0'='1' )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A branch number longer than two characters is matched exactly or against '*'
                // rows. Two characters or fewer are treated as a code for the first two characters
                // of the branch number.
                if (param.branch_no.Length > 2)
                {
                    sbWhere.AppendFormat(" and  b.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        // This filter uses b.branch_no, which comes from the stock view.
                        sbWhere.AppendFormat(" and  left(b.branch_no,2) like'{0}%'", SafeSql(param.branch_no));
                    }
                    else
                    {
                        // Any other branch_type passes the code to fn_branch_area. The first two
                        // characters of the stock branch must then be among the branch_no values
                        // that the function returns.
                        sbWhere.AppendFormat(" and  left(b.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbWhere.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // The class filter goes through bi_t_item_cls. Only classes whose code starts with
                // the value and whose item_flag is '0' count, so a class with another flag hides
                // its items.
                sbWhere.AppendFormat(" and a.item_clsno  in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // Brand, supplier and sale_no filters each use an IN list holding a single quoted
                // value, which acts as an exact match.
                sbWhere.AppendFormat(" and a.item_brand in ('{0}')", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                sbWhere.AppendFormat(" and b.sup_no in ('{0}')", SafeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                sbWhere.AppendFormat(" and c.sale_no in ('{0}')", SafeSql(param.sale_no));
            }
            sb.Append(sbWhere);
            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<selSupStockNumResult> list = JsonHelp.DataTableChangeList<selSupStockNumResult>(dt);
                respNet = new QianTaiSumResult<selSupStockNumResult>();
                respNet.qianTaiSelList = list;
                // Totals are computed only for the first page, so later pages skip the extra query
                // and return with qianTaiSel unset.
                if (param.pageIndex == 1)
                {
                    sbqs = new StringBuilder();
                    // count(rowNum) gives the total number of matching rows, which the client can
                    // use for paging. The sums use ISNULL, so an empty or all-NULL set gives 0
                    // rather than NULL.
                    sbqs.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                    sbqs.Append(" ISNULL(sum(stock_sale_amt),0) as stock_sale_amt,ISNULL(sum(minus_amt),0) as minus_amt,ISNULL(sum(f_stock_amt),0) as f_stock_amt from ( ");
                    sbqs.Append(" select distinct ROW_NUMBER() Over(order by b.branch_no, c.supcust_no, a.item_subno) as rowNum,");
                    sbqs.Append(" b.stock_qty as stock_qty,b.cost_amt as stock_amt,");
                    sbqs.Append(" b.stock_qty * isnull(e.sale_price,a.item_sale_price) as stock_sale_amt,");
                    sbqs.Append(" b.stock_qty * (isnull(e.sale_price,a.item_sale_price) - b.cost_price) as minus_amt, ");
                    // f_stock_amt totals the cost amount of negative stock only. For example, a
                    // row with qty -2 and cost_amt -6 adds -6, while a row with qty 5 adds 0.
                    sbqs.Append("  (case when b.stock_qty <0 then b.cost_amt else 0 end) as f_stock_amt  ");
                    sbqs.Append(" from view_item_info a, ic_v_sup_branch_stock b  ");
                    sbqs.Append(" left join ic_t_branch_stock_target d on b.item_no=d.item_no and b.branch_no=d.branch_no ");
                    sbqs.Append(" left join view_item_price e on (e.branch_no = left(b.branch_no,2) and e.item_no = b.item_no )  , view_sup_info c   ");
                    // Reusing sbWhere keeps the totals on exactly the same filters and joins as
                    // the page, but without the rowNum range, so they cover every page.
                    sbqs.Append(sbWhere.ToStringEx());
                    sbqs.AppendFormat("  )aa");
                    DataTable dtqs = DbHelperSQL.QueryTable(sbqs.ToString());
                    if (dtqs != null && dtqs.Rows != null && dtqs.Rows.Count > 0)
                    {
                        List<selSupStockNumResult> listqs = JsonHelp.DataTableChangeList<selSupStockNumResult>(dtqs);
                        // Only the first row of the aggregate is used. An aggregate without GROUP
                        // BY returns exactly one row, even over an empty set.
                        respNet.qianTaiSel = listqs[0];
                    }
                }
                result.oResult = JsonHelp.ToString(respNet);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        #endregion

        #region 库存调拨单（异价调拨单）

        /// <summary>
        /// 库存调拨单（异价调拨单）查询主表
        /// </summary>
        /// <param name="param">交易编码</param>
        /// <returns></returns>
        public override Result SelectKcdbMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT a.trans_no,a.sheet_no,a.db_no,a.branch_no,a.d_branch_no,a.voucher_no,a.total_amount,a.inout_amount,");
            sb.Append(" a.coin_no,a.pay_way, a.tax_amount, a.discount,a.pay_date,a.approve_flag,a.oper_date,a.oper_id,a.display_flag,");
            // c_in_qty is a correlated sum of in_qty over the sheet's detail lines, and it is NULL
            // when the sheet has no lines.
            sb.Append(" (select sum(in_qty) from ic_t_inout_store_detail where sheet_no = a.sheet_no ) as c_in_qty, ");
            sb.Append(" a.other1, a.other2, a.other3,a.deal_man,a.old_no, a.cm_branch,a.approve_man,a.approve_date,a.sale_no,a.supcust_no, ");
            sb.Append(" a.num1, a.num2, a.num3, a.approveed_id,a.del_flag,a.del_operid,a.del_date, ");
            // sheet_status comes from dbo.fn_get_sheet_status, given the sheet number, approve
            // flag and delete flag.
            sb.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag) as sheet_status  ");
            sb.Append(" FROM ic_t_inout_store_master  a ");
            // Only sheets whose trans_no is 'G' are read. SelectKcdbDetail does not check this,
            // and takes any sheet number.
            sb.Append(" WHERE  a.trans_no ='G' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // approve_flag "-1" selects every sheet whose flag is not '0'. Any other value
                // must match exactly, and a blank value applies no approval filter.
                if (param.approve_flag == "-1")
                {
                    sb.Append(" and a.approve_flag!='0'");
                }
                else
                {
                    sb.AppendFormat(" and a.approve_flag='{0}'", SafeSql(param.approve_flag));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                sb.AppendFormat(" and a.branch_no like '{0}%'", SafeSql(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                // Both the source and the destination branch are prefix matches, so an area prefix
                // returns every sheet within it.
                sb.AppendFormat(" and a.d_branch_no like '{0}%'", SafeSql(param.d_branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                sb.AppendFormat(" and a.deal_man='{0}'", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and a.oper_id='{0}'", SafeSql(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Sheet number is a substring match, so a partial number returns every sheet that
                // contains it.
                sb.AppendFormat(" and a.sheet_no like '%{0}%'", SafeSql(param.sheetNo));
            }
            // The end date only takes effect together with a begin date, so an end date on its own
            // is ignored. Both are compared as quoted text, which SQL Server converts to the
            // column's type.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and a.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and a.[oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizStock), " 库存调拨单(异价调拨单)查询主表 参数sql： " + sb.ToString());
            dt = DbHelperSQL.QueryTable(sb.ToString());
            // When no rows come back, sErrCode is set to the LogicalExceptions code while bResult
            // is still true. That code is how callers can tell an empty result apart.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToKcdbModel(dt));
            }
            else
            {
                errorEr = ErrorCode.LogicalExceptions;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 库存调拨单(异价调拨单)查询主表
        /// </summary>
        /// <param name="dts">datatable</param>
        /// <returns></returns>
        public List<ic_t_inout_store_master> DataRowToKcdbModel(DataTable dts)
        {
            // Builds one ic_t_inout_store_master per row with softid fixed at -8. A date is parsed
            // only when its text is not empty, otherwise the field is left unset. DateTime.Parse
            // follows the current culture, so the text that ToStringEx produces must parse under
            // it.
            List<ic_t_inout_store_master> list = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master _retModel = null;
            foreach (DataRow row in dts.Rows)
            {
                _retModel = new ic_t_inout_store_master();
                _retModel.softid = -8;
                _retModel.sheet_no = row["sheet_no"].ToStringEx();
                _retModel.branch_no = row["branch_no"].ToStringEx();
                _retModel.oper_id = row["oper_id"].ToStringEx();
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != string.Empty)
                {
                    _retModel.oper_date = DateTime.Parse(row["oper_date"].ToStringEx());
                }
                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != string.Empty)
                {
                    _retModel.approve_date = DateTime.Parse(row["approve_date"].ToStringEx());
                }
                if (row["pay_date"] != null && row["pay_date"].ToStringEx() != string.Empty)
                {
                    _retModel.pay_date = DateTime.Parse(row["pay_date"].ToStringEx());
                }
                _retModel.approve_flag = row["approve_flag"].ToStringEx();
                _retModel.trans_no = row["trans_no"].ToStringEx();
                _retModel.db_no = row["db_no"].ToStringEx();
                _retModel.d_branch_no = row["d_branch_no"].ToStringEx();
                _retModel.total_amount = row["total_amount"].ToDecimalEx();
                _retModel.inout_amount = row["inout_amount"].ToDecimalEx();
                _retModel.coin_no = row["coin_no"].ToStringEx();
                _retModel.display_flag = row["display_flag"].ToStringEx();
                _retModel.other1 = row["other1"].ToStringEx();
                _retModel.cm_branch = row["cm_branch"].ToStringEx();
                _retModel.deal_man = row["deal_man"].ToStringEx();
                _retModel.approve_man = row["approve_man"].ToStringEx();
                // The sale_no and supcust_no columns are read here and selected by
                // SelectKcdbMaster.
                _retModel.sale_no = row["sale_no"].ToStringEx();
                _retModel.approveed_id = row["approveed_id"].ToStringEx();
                _retModel.voucher_no = row["voucher_no"].ToStringEx();
                _retModel.supcust_no = row["supcust_no"].ToStringEx();
                list.Add(_retModel);
            }
            return list;
        }

        /// <summary>
        /// 库存调拨单(异价调拨单)查询明细表
        /// </summary>
        /// <param name="param">交易编码</param>
        /// <returns></returns>
        public override Result SelectKcdbDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();

            //基本信息
            sb.Append(" select b.flow_id,b.sheet_sort, b.sheet_no, b.item_no, b.unit_no, b.unit_factor, b.in_qty, b.orgi_price, b.valid_price, b.sub_amount,  ");
            sb.Append(" b.valid_date,b.other1,b.other2,b.other3, b.num1, b.num2, b.num3, b.barcode, b.sheet_sort, b.appoint_type,b.appoint_pact,b.appoint_no, ");
            sb.Append(" b.appoint_sort,b.appoint_dsort,b.appoint_qty,b.appoint_tkey,b.tax,b.is_tax,b.tax_amt,b.real_nprice,b.sub_namt,b.birth_date, ");
            sb.Append(" c.item_subno,c.item_name,c.item_subname, c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_product_area,  ");
            sb.Append(" c.item_price,c.item_base_price,c.item_sale_price,c.item_vip_price,c.item_sup_no,c.item_counter_code,c.item_barcode,c.item_valid_day, ");
            // The bw_ columns are constant blanks and zeros, so every row still carries the
            // columns that ToKcdbDetalModel reads.
            sb.Append(" '' as bw_storage,'' as bw_storage_d,0.0000 as bw_stock_qty,0.0000 as bw_stock_qty_d,b.approve_date,a.branch_no,a.d_branch_no   ");
            // Detail lines are left-joined to their master for branch_no and d_branch_no. The
            // comma join to view_item_info plus b.item_no = c.item_no drops lines whose item is
            // missing from the view.
            sb.Append(" FROM ic_t_inout_store_detail b left join ic_t_inout_store_master a on (a.sheet_no = b.sheet_no), view_item_info c ");
            // The sheet number is an exact match here, unlike the substring match in
            // SelectKcdbMaster.
            sb.AppendFormat(" WHERE  b.item_no = c.item_no  and b.sheet_no='{0}' ", SafeSql(param.sheetNo));

            sb.Append("  ORDER BY b.sheet_sort ");
            Log.WriteDebug(typeof(BizStock), "库存调拨单(异价调拨单)查询明细表 参数sql： " + sb.ToString());
            dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<ic_t_inout_store_detail> list = ToKcdbDetalModel(dt);
                result.oResult = JsonHelp.ToString(list);
            }
            else
            {
                errorEr = ErrorCode.LogicalExceptions;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 库存调拨单(异价调拨单)查询明细表
        /// </summary>
        /// <param name="dts">datatable</param>
        /// <returns></returns>
        public List<ic_t_inout_store_detail> ToKcdbDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> list = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail _retModel = null;
            foreach (DataRow row in dts.Rows)
            {
                // Each row becomes a detail model with softid fixed at -8. The raw item_no is
                // stored first so the PK check below can test it before the prefixed value
                // replaces it.
                _retModel = new ic_t_inout_store_detail();
                _retModel.softid = -8;
                _retModel.sheet_no = row["sheet_no"].ToStringEx();
                _retModel.sheet_sort = row["sheet_sort"].ToIntEx(); ;
                _retModel.item_no = row["item_no"].ToStringEx();

                _retModel.item_subno = row["item_subno"].ToStringEx();


                _retModel.barcode = row["barcode"].ToStringEx();
                _retModel.item_name = row["item_name"].ToStringEx();
                // Item numbers get an 'S' prefix unless they contain "PK", and a char plus a
                // string concatenates into a string. For example, "123" becomes "S123", "PK12" is
                // kept as is, and a blank item number is left unprefixed.
                if (!string.IsNullOrWhiteSpace(_retModel.item_no) && !_retModel.item_no.Contains("PK"))
                {
                    _retModel.item_no = 'S' + row["item_no"].ToStringEx();
                }

                _retModel.unit_no = row["unit_no"].ToStringEx();
                _retModel.unit_factor = row["unit_factor"].ToDecimalEx();
                _retModel.in_qty = row["in_qty"].ToDecimalEx();
                _retModel.orgi_price = row["orgi_price"].ToDecimalEx();
                _retModel.valid_price = row["valid_price"].ToDecimalEx();
                _retModel.sub_amount = row["sub_amount"].ToDecimalEx();
                _retModel.other1 = row["other1"].ToStringEx();
                // SelectKcdbDetail selects the line's birth_date, which gives begin_date.
                if (row["birth_date"] != null && row["birth_date"].ToStringEx() != string.Empty)
                {
                    _retModel.begin_date = DateTime.Parse(row["birth_date"].ToStringEx());
                }
                if (row["valid_date"] != null && row["valid_date"].ToStringEx() != string.Empty)
                {
                    _retModel.valid_date = DateTime.Parse(row["valid_date"].ToStringEx());
                }
                // The bw_ values read here are the constants that SelectKcdbDetail selects.
                _retModel.bw_storage = row["bw_storage"].ToStringEx();
                _retModel.bw_stock_qty = row["bw_stock_qty"].ToDecimalEx();
                _retModel.bw_storage_d = row["bw_storage_d"].ToStringEx();
                _retModel.bw_stock_qty_d = row["bw_stock_qty_d"].ToDecimalEx();
                _retModel.tax = row["tax"].ToDecimalEx();
                _retModel.tax_amt = row["tax_amt"].ToDecimalEx();
                _retModel.real_nprice = row["real_nprice"].ToDecimalEx();
                _retModel.sub_namt = row["sub_namt"].ToDecimalEx();
                list.Add(_retModel);
            }
            return list;
        }

        /// <summary>
        /// 库存调拨单(异价调拨单)查询汇总表(主表和明细表)
        /// </summary>
        /// <param name="models">List<ic_t_inout_store_master> </param>
        /// <returns></returns>
        public override Result SelectKcdbMasterAndDetail(List<kcUpdata> models)
        {
            // Prices every detail line of every sheet and returns the same model list, changed in
            // place, as JSON. Nothing is written to the database here.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal SumMoney = 0;

            string branch_no = string.Empty;
            bi_t_item_infoResult itemModel;
            foreach (kcUpdata model in models)
            {
                // Any sheet with a null master or a softid other than -8 stops the whole call.
                // Sheets that were already priced are then not returned.
                if (model.master == null || model.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // SumMoney restarts for each sheet, so inout_amount holds only that sheet's total.
                SumMoney = 0;
                // The master's branch is used to price all of the sheet's lines.
                branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizStock), "3 参数  model.master.sheet_amt =" + model.master.sheet_no);
                foreach (ic_t_inout_store_detail detail in model.detail)
                {
                    // Each line's item_no is resolved through BizGoods.GetInfo. The resolved
                    // item_no, not the value the client sent, goes to the procedure, and an
                    // unknown item ends the call.
                    itemModel = new BizGoods().GetInfo(detail.item_no);
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "客户退货单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }

                    // The parameters match Pr_GetTransPrice by name, type and size. Their values
                    // are set by index just below, so the array order and those assignments must
                    // stay aligned.
                    parameters = new SqlParameter[] {  new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                         new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                         new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                         new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                         new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                         new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                         new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)};
                    // The transaction code "IO", the empty supcust branch and the "/1" extra
                    // argument are the same for every line. Only branch, item, unit factor and
                    // discount vary.
                    parameters[0].Value = "IO";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = "";
                    parameters[3].Value =itemModel.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";
                    DataSet ds = null;
                    DataTable tempTable;
                    // RunProcedure returns the procedure's result in a DataSet under the name
                    // table1. The price is read from column 1 of its first row.
                    ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    // If the procedure returns no table, the line keeps the values the client sent
                    // and adds nothing to the sheet total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        tempTable = ds.Tables[0];
                        detail.valid_price = tempTable.Rows[0][1].ToDecimalEx();
                        // The line amount is price times quantity, for example 2.5 x 4 = 10. A
                        // sheet with lines of 10 and 6 ends up with inout_amount 16.
                        detail.sub_amount = detail.valid_price.ToDecimalEx() * detail.in_qty.ToDecimalEx();
                        SumMoney = SumMoney + detail.sub_amount.ToDecimalEx();
                    }
                    
                    Log.WriteDebug(typeof(BizStock), " 5 参数 item_id " + detail.item_no + " ； detail.orgi_price =" + detail.orgi_price + "; detail.valid_price =" + detail.valid_price);
                }
                model.master.inout_amount = SumMoney;
                Log.WriteDebug(typeof(BizStock), "6 参数  model.master.sheet_amt =" + model.master.inout_amount);
            }

            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;

            return result;
        }


        #endregion

        #region 其他出入库单
        /// <summary>
        /// 其他出入库单类型
        /// </summary>
        /// <param name="param">前端参数</param>
        /// <returns></returns>
        public override Result SelectQtcrkTrans(string param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取其他出入库单类型失败！";
            try
            {
                // param is the enterprise id as text and must equal "-8" after trimming. A null
                // param throws inside the try block, so it ends in the catch with bResult false
                // and the exception text as errMsg.
                if (!param.Trim().Equals("-8"))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                StringBuilder sb = new StringBuilder();
                // Lists transaction codes whose trans_flag is not '0', highest flag first and then
                // by code. SelectQtcrkMaster uses the same condition to choose its sheets.
                sb.AppendFormat("SELECT trans_name,trans_no,trans_flag  FROM sys_t_trans_code WHERE trans_flag <> '0' ORDER BY trans_flag desc,trans_no  ");
                string sql = sb.ToString();
                DataTable retDT = DbHelperSQL.QueryTable(sql);

                // An empty list still counts as success: bResult is true, with the
                // LogicalExceptions code and a no-data message.
                if (retDT != null && retDT.Rows.Count > 0)
                {
                    QtcrkTransResult model = null;
                    List<QtcrkTransResult> _list = new List<QtcrkTransResult>();
                    foreach (DataRow row in retDT.Rows)
                    {
                        model = new QtcrkTransResult();
                        model.trans_no = row["trans_no"].ToStringEx();
                        model.trans_name = row["trans_name"].ToStringEx();
                        model.trans_flag = row["trans_flag"].ToStringEx();
                        _list.Add(model);
                    }
                    result.oResult = JsonHelp.ToString(_list);
                }
                else
                {
                    errorEr = ErrorCode.LogicalExceptions;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }
                result.bResult = true;

                return result;
            }
            catch (Exception ex)
            {
                // Any failure in the query or the mapping is logged and returned as the exception
                // text, leaving bResult false.
                Log.WriteLog(typeof(BizStock), ex);
                result.errMsg = ex.ToStringEx();
                return result;
            }
        }

        /// <summary>
        /// 查询主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectQtcrkMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT trans_no,sheet_no,db_no,branch_no,total_amount,inout_amount,coin_no,pay_date,supcust_no,old_no,");
            sb.Append("approve_flag,oper_date,oper_id,display_flag,other1,cm_branch,deal_man,approve_man,sale_no,approveed_id,approve_date ");
            sb.Append(" FROM ic_t_inout_store_master  T1 ");
            sb.Append(" WHERE 1=1 ");
            // Limits sheets to the transaction codes that SelectQtcrkTrans lists, so both methods
            // move together if trans_flag values change.
            sb.Append("   and trans_no in( SELECT trans_no  FROM sys_t_trans_code WHERE trans_flag <> '0' ) ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL treats a NULL approve flag as '0', so a request for "0" also returns
                // sheets that have no flag.
                sb.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SafeSql(param.approve_flag));
            }

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SafeSql(branchNo));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                sb.AppendFormat(" and T1.deal_man='{0}'", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SafeSql(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Sheet number is an exact match here, unlike the substring match for transfer
                // sheets.
                sb.AppendFormat(" and T1.sheet_no='{0}'", SafeSql(param.sheetNo));
            }
            // As in SelectKcdbMaster, endDate takes effect only together with beginDate.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizStock), " 其他出入库单查询主表 参数sql： " + sb.ToString());
            dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToQtcrkModel(dt));
            }
            else
            {
                errorEr = ErrorCode.LogicalExceptions;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// DataRow转换成其他出入库单Model
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ic_t_inout_store_master> DataRowToQtcrkModel(DataTable dts)
        {
            // Same mapping as DataRowToKcdbModel, but without d_branch_no and voucher_no and with
            // old_no added. The select in SelectQtcrkMaster must keep supplying every column read
            // here.
            List<ic_t_inout_store_master> list = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master _retModel = null;
            foreach (DataRow row in dts.Rows)
            {
                _retModel = new ic_t_inout_store_master();
                _retModel.softid = -8;
                _retModel.sheet_no = row["sheet_no"].ToStringEx();
                _retModel.branch_no = row["branch_no"].ToStringEx();
                _retModel.oper_id = row["oper_id"].ToStringEx();
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != string.Empty)
                {
                    _retModel.oper_date = DateTime.Parse(row["oper_date"].ToStringEx());
                }
                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != string.Empty)
                {
                    _retModel.approve_date = DateTime.Parse(row["approve_date"].ToStringEx());
                }
                if (row["pay_date"] != null && row["pay_date"].ToStringEx() != string.Empty)
                {
                    _retModel.pay_date = DateTime.Parse(row["pay_date"].ToStringEx());
                }
                _retModel.approve_flag = row["approve_flag"].ToStringEx();
                _retModel.trans_no = row["trans_no"].ToStringEx();
                _retModel.db_no = row["db_no"].ToStringEx();
                _retModel.total_amount = row["total_amount"].ToDecimalEx();
                _retModel.inout_amount = row["inout_amount"].ToDecimalEx();
                _retModel.coin_no = row["coin_no"].ToStringEx();
                _retModel.display_flag = row["display_flag"].ToStringEx();
                _retModel.other1 = row["other1"].ToStringEx();
                _retModel.cm_branch = row["cm_branch"].ToStringEx();
                _retModel.deal_man = row["deal_man"].ToStringEx();
                _retModel.approve_man = row["approve_man"].ToStringEx();
                _retModel.sale_no = row["sale_no"].ToStringEx();
                _retModel.approveed_id = row["approveed_id"].ToStringEx();
                _retModel.old_no = row["old_no"].ToStringEx();
                _retModel.supcust_no = row["supcust_no"].ToStringEx();
                list.Add(_retModel);
            }
            return list;
        }

        /// <summary>
        /// 其他出入库单查询明细表
        /// </summary>
        /// <param name="param">交易编码</param>
        /// <returns></returns>
        public override SelReturnResult<List<ic_t_inout_store_detail>> SelectQtcrkDetail(PosOrderParam param)
        {
            // Returns a typed SelReturnResult rather than JSON text. boolReturn becomes true even
            // when no rows are found, and tResult is then left unset.
            SelReturnResult<List<ic_t_inout_store_detail>> retmodel = new SelReturnResult<List<ic_t_inout_store_detail>>();
            DataTable dt = new DataTable();
            retmodel.boolReturn = false;
            if (param == null || param.softid != -8)
            {
                retmodel.errmessage = "企业ID为空或不合法，请上传企业ID!";
                return retmodel;
            }

            StringBuilder sb = new StringBuilder();

            // The outer select prefixes memo with 'S'. Under SQL Server's default null handling,
            // 'S' plus a NULL memo stays NULL, and ToQtcrkDetalModel then falls back to the raw
            // item number.
            sb.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,");
            sb.Append(" aa.unit_factor,in_qty,valid_date,other1,c.item_subno,orgi_price,valid_price,sub_amount,source_price,order_freeqty ");
            sb.Append(" from (");
            // For each line, the unit row is found by item number or memo together with the same
            // unit factor. A memo of '基本单位' is replaced by that unit row's item_no and any other
            // memo is kept, which gives the number used by the outer join.
            sb.Append(" SELECT sheet_no,sheet_sort,case memo  when '基本单位' then b.item_no else memo end as memo,");
            sb.Append(" a.item_no,barcode,unit_no,a.unit_factor,in_qty,valid_date,orgi_price,other1,valid_price,sub_amount,source_price,order_freeqty  ");
            // A line with no matching unit row still appears, because of the left join, but with a
            // NULL memo.
            sb.Append(" FROM ic_t_inout_store_detail a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor  ");
            sb.AppendFormat(" WHERE sheet_no='{0}' ", SafeSql(param.sheetNo));
            // item_subno is looked up in bi_t_item_info by the resolved number, so it is NULL when
            // the memo matches no item.
            sb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizStock), "其他出入库单查询 参数sql： " + sb.ToString());
            dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                retmodel.tResult = ToQtcrkDetalModel(dt);
            }
            retmodel.boolReturn = true;
            return retmodel;

        }

        /// <summary>
        /// 其他出入库单查询明细表
        /// </summary>
        /// <param name="dts">datatable</param>
        /// <returns></returns>
        public List<ic_t_inout_store_detail> ToQtcrkDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> list = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail _retModel = null;
            foreach (DataRow row in dts.Rows)
            {
                _retModel = new ic_t_inout_store_detail();
                _retModel.softid = -8;
                _retModel.sheet_no = row["sheet_no"].ToStringEx();
                _retModel.sheet_sort = row["sheet_sort"].ToIntEx();
                // item_no comes from the prefixed memo. When that is blank, the raw line item_no
                // gets the 'S' prefix instead, for example 1001 becomes S1001.
                _retModel.item_no = row["memo"].ToStringEx();
                if (string.IsNullOrWhiteSpace(_retModel.item_no))
                {
                    _retModel.item_no = 'S' + row["item_no"].ToStringEx();
                }
                if (row["valid_date"] != null && row["valid_date"].ToStringEx() != string.Empty)
                {
                    _retModel.valid_date = DateTime.Parse(row["valid_date"].ToStringEx());
                }
                _retModel.item_subno = row["item_subno"].ToStringEx();

                _retModel.unit_no = row["unit_no"].ToStringEx();
                _retModel.unit_factor = row["unit_factor"].ToDecimalEx();
                _retModel.in_qty = row["in_qty"].ToDecimalEx();
                _retModel.orgi_price = row["orgi_price"].ToDecimalEx();
                _retModel.other1 = row["other1"].ToStringEx();
                _retModel.barcode = row["barcode"].ToStringEx();
                _retModel.valid_price = row["valid_price"].ToDecimalEx();
                _retModel.sub_amount = row["sub_amount"].ToDecimalEx();
                _retModel.source_price = row["source_price"].ToDecimalEx();
                _retModel.order_freeqty = row["order_freeqty"].ToDecimalEx();
                list.Add(_retModel);
            }
            return list;
        }
        #endregion

        #region 综合调价单
        /// <summary>
        /// 综合调价单主表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPmMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT sheet_no,branch_no,price_type,oper_date,oper_id,approve_flag, ");
            sb.Append(" memo,deal_man,approve_man,approve_date,valid_flag,valid_date ");

            sb.Append("  FROM pm_t_flow_main  T1 ");

            // Only approved price sheets are listed. ISNULL turns NULL flags into '0', which fails
            // this test.
            sb.Append(" WHERE  ISNULL(T1.approve_flag,'0')='1'  ");
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                sb.AppendFormat(" and T1.deal_man='{0}'", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SafeSql(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", SafeSql(param.sheetNo));
            }
            // As in the other master queries, endDate is applied only when beginDate is present.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizStock), "综合调价单查询主表 参数sql： " + sb.ToString());
            dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<pm_t_flow_mainResult> models = DataRowToPmModel(dt);
                // A separate query per sheet reads its branch rows from pm_t_sheet_branch, so n
                // sheets cost n extra queries. Each branch_nos list keeps the row order SQL Server
                // returns.
                foreach (pm_t_flow_mainResult model in models)
                {
                    sb = new StringBuilder();
                    sb.AppendFormat(" select * from pm_t_sheet_branch where sheet_no='{0}'", SafeSql(model.sheet_no));
                    DataTable branch = DbHelperSQL.QueryTable(sb.ToString());
                    List<string> list = new List<string>();
                    // When the branch query returns an empty table, the sheet gets an empty list
                    // rather than null.
                    foreach (DataRow row in branch.Rows)
                    {
                        string branch_no = row["branch_no"].ToStringEx();
                        list.Add(branch_no);
                    }
                    model.branch_nos = list;
                }

                result.oResult = JsonHelp.ToString(models);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.LogicalExceptions;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 综合调价单主表
        /// </summary>
        /// <param name="dts">datatable</param>
        /// <returns></returns>
        public List<pm_t_flow_mainResult> DataRowToPmModel(DataTable dts)
        {
            // Maps the sheet header rows with softid fixed at -8. The oper, approve and valid
            // dates are parsed only from non-empty text.
            List<pm_t_flow_mainResult> list = new List<pm_t_flow_mainResult>();
            pm_t_flow_mainResult _retModel = null;
            foreach (DataRow row in dts.Rows)
            {
                _retModel = new pm_t_flow_mainResult();
                _retModel.softid = -8;
                _retModel.sheet_no = row["sheet_no"].ToStringEx();
                _retModel.branch_no = row["branch_no"].ToStringEx();
                _retModel.oper_id = row["oper_id"].ToStringEx();
                _retModel.deal_man = row["deal_man"].ToStringEx();
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != string.Empty)
                {
                    _retModel.oper_date = DateTime.Parse(row["oper_date"].ToStringEx());
                }
                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != string.Empty)
                {
                    _retModel.approve_date = DateTime.Parse(row["approve_date"].ToStringEx());
                }
                _retModel.approve_flag = row["approve_flag"].ToStringEx();

                _retModel.price_type = row["price_type"].ToStringEx();
                _retModel.memo = row["memo"].ToStringEx();

                _retModel.approve_man = row["approve_man"].ToStringEx();
                if (row["valid_date"] != null && row["valid_date"].ToStringEx() != string.Empty)
                {
                    _retModel.valid_date = DateTime.Parse(row["valid_date"].ToStringEx());
                }
                _retModel.valid_flag = row["valid_flag"].ToStringEx();
                list.Add(_retModel);
            }
            return list;
        }

        /// <summary>
        /// 综合调价单明细表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPmDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // Selects all ten old/new price pairs, numbered 1 to 9 and A, together with the item's
            // descriptive columns from view_item_info.
            sb.Append(" select a.flow_id,a.sheet_no,a.item_no,a.price_type,a.old_price,a.new_price,a.old_price2,a.new_price2,a.old_price3,a.new_price3,");
            sb.Append(" a.old_price4,a.new_price4,a.old_price5,a.new_price5,a.old_price6,a.new_price6,a.old_price7,a.new_price7,a.old_price8,");
            sb.Append(" a.new_price8,a.old_price9,a.new_price9,a.old_priceA,a.new_priceA,a.other1,a.stock_qty,a.branch_no,b.item_subno,b.item_name,");
            sb.Append(" b.item_subname,b.item_unit_no,b.item_size,b.item_barcode ");
            sb.Append(" FROM pm_t_price_flow_detial a,view_item_info b ");
            // The comma join with a.item_no=b.item_no drops detail lines whose item is not in
            // view_item_info.
            sb.AppendFormat(" WHERE a.item_no=b.item_no and a.sheet_no='{0}' ", SafeSql(param.sheetNo));

            Log.WriteDebug(typeof(BizStock), "综合调价单查询明细表 参数sql： " + sb.ToString());
            dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToPmDetalModel(dt));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.LogicalExceptions;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 综合调价单明细表
        /// </summary>
        /// <param name="dts">datatable</param>
        /// <returns></returns>
        public List<pm_t_price_flow_detialResult> ToPmDetalModel(DataTable dts)
        {
            // Maps each detail row field by field, including every numbered old/new price pair.
            // item_unit_no and the item text fields come from the view_item_info part of the
            // select.
            List<pm_t_price_flow_detialResult> list = new List<pm_t_price_flow_detialResult>();
            pm_t_price_flow_detialResult _retModel = null;
            foreach (DataRow row in dts.Rows)
            {
                _retModel = new pm_t_price_flow_detialResult();
                _retModel.softid = -8;

                _retModel.sheet_no = row["sheet_no"].ToStringEx();
                _retModel.item_unit_no = row["item_unit_no"].ToStringEx();

                _retModel.flow_id = row["flow_id"].ToDecimalEx();
                _retModel.sheet_no = row["sheet_no"].ToStringEx();
                _retModel.item_no = row["item_no"].ToStringEx();
                _retModel.price_type = row["price_type"].ToStringEx();
                _retModel.old_price = row["old_price"].ToDecimalEx();
                _retModel.new_price = row["new_price"].ToDecimalEx();
                _retModel.other1 = row["other1"].ToStringEx();
                _retModel.stock_qty = row["stock_qty"].ToDecimalEx();
                _retModel.old_price2 = row["old_price2"].ToDecimalEx();
                _retModel.old_price3 = row["old_price3"].ToDecimalEx();
                _retModel.old_price4 = row["old_price4"].ToDecimalEx();
                _retModel.old_price5 = row["old_price5"].ToDecimalEx();
                _retModel.new_price2 = row["new_price2"].ToDecimalEx();
                _retModel.new_price3 = row["new_price3"].ToDecimalEx();
                _retModel.new_price4 = row["new_price4"].ToDecimalEx();
                _retModel.new_price5 = row["new_price5"].ToDecimalEx();
                _retModel.branch_no = row["branch_no"].ToStringEx();
                _retModel.old_price6 = row["old_price6"].ToDecimalEx();
                _retModel.old_price7 = row["old_price7"].ToDecimalEx();
                _retModel.old_price8 = row["old_price8"].ToDecimalEx();
                _retModel.old_price9 = row["old_price9"].ToDecimalEx();
                _retModel.old_priceA = row["old_priceA"].ToDecimalEx();
                _retModel.new_price6 = row["new_price6"].ToDecimalEx();
                _retModel.new_price7 = row["new_price7"].ToDecimalEx();
                _retModel.new_price8 = row["new_price8"].ToDecimalEx();
                _retModel.new_price9 = row["new_price9"].ToDecimalEx();
                _retModel.new_priceA = row["new_priceA"].ToDecimalEx();

                _retModel.item_subname = row["item_subname"].ToStringEx();
                _retModel.item_name = row["item_name"].ToStringEx();
                _retModel.item_size = row["item_size"].ToStringEx();
                _retModel.item_subno = row["item_subno"].ToStringEx();
                _retModel.item_barcode = row["item_barcode"].ToStringEx();
                list.Add(_retModel);
            }
            return list;
        }
        #endregion

        #region 库存查询

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <returns></returns>
        public override Result SelectStock(selStockParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" select * from (  ");
            // Uses the same branch-then-item numbering and the same cross join of items and
            // branches as the other stock lists.
            sb.Append(" select ROW_NUMBER() Over(order by g.branch_no,a.item_no) as rowNum,a.item_no,a.item_subno,a.item_name,a.item_subname,a.item_barcode,a.item_clsno,a.item_brand,a.item_brandname,a.item_unit_no,a.item_size,a.item_product_area, ");
            sb.Append(" isnull(e.price,a.item_price) as item_price,isnull(e.base_price,a.item_base_price) as item_base_price,   ");
            sb.Append(" isnull(e.sale_price,a.item_sale_price) as item_sale_price,isnull(e.vip_price,a.item_vip_price) as item_vip_price,a.item_sup_no,a.item_counter_code,a.item_combine_sta,a.item_in_tax,a.item_out_tax,    ");
            sb.Append(" g.branch_no,c.stock_qty,d.cost_price,d.cost_amt as stock_amt,d.cost_namt,c.pf_order_qty,c.pf_out_qty,c.cg_out_qty,c.oo_out_qty,c.db_out_qty,c.split_out_qty,c.pos_out_qty,  ");
            // r_pos_stock_qty depends on the system setting pos_orderstock. With '1' it is stock
            // minus POS out minus POS order quantity, otherwise stock minus POS out only. For
            // example, stock 50, pos_out 5 and pos_order 3 give 42 or 45. A missing setting row
            // makes the subquery NULL, which takes the else branch.
            sb.Append(" case (select isnull(sys_var_value,'0') from sys_t_system where sys_var_id = 'pos_orderstock') when '1' then c.stock_qty - c.pos_out_qty - c.pos_order_qty else c.stock_qty - c.pos_out_qty end as r_pos_stock_qty,  ");
            sb.Append(" c.ps_online_qty,c.zp_out_qty,c.mo_out_qty,f.storage_no,f.storage_name, c.pi_in_qty, c.cs_out_qty,   ");
            // r_stock_qty uses the same dynamic formula as SelectShiShiStock: stock minus ten
            // ordered or outgoing quantities, plus pi_in_qty.
            sb.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty,   ");
            // oper_qty nets the paused POS items for this item and branch. oper_type 'S' counts
            // positive and any other type negative, so S 3 and another type 1 give 2. With no rows
            // the value is 0.
            sb.Append(" c.pos_order_qty,isnull((select sum( oper_qty* (case oper_type when 'S' then 1 else -1 end )) from pos_t_pauseitem_detail where  item_no=a.item_no and  branch_no=g.branch_no ),0) as oper_qty   ");
            sb.Append(" from view_item_info a cross join bi_t_branch_info g  ");
            // Dynamic quantities come from ic_v_stock_dynamic (c), stored cost from
            // ic_t_branch_stock (d), storage from the target table (f), and prices from the area
            // price view (e).
            sb.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no   ");
            sb.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no   ");
            sb.Append(" left join ic_t_branch_stock_target f on f.item_no=a.item_no and f.branch_no=g.branch_no   ");
            sb.Append(" left join view_item_price e on (e.branch_no = left(g.branch_no,2) and e.item_no = a.item_no )   ");
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbWhere.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
            }
            else
            {
                sbWhere.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            }
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                // With the switch off, rows need a nonzero dynamic quantity. A NULL quantity, as
                // for a branch without a dynamic row, fails the test and the row is dropped.
                sbWhere.Append(" and ( '1'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
            }
            else
            {
                sbWhere.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
            }

            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    // Same branch rules as SelectSupStockSum, applied to g. Numbers longer than
                    // two characters match exactly or '*', and shorter codes go through the
                    // branch_type choice.
                    sbWhere.AppendFormat(" and  g.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sbWhere.AppendFormat(" and  left(g.branch_no,2) like'{0}%'", SafeSql(param.branch_no));
                    }
                    else
                    {
                        sbWhere.AppendFormat(" and  left(g.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbWhere.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                sbWhere.AppendFormat(" and a.item_clsno LIKE '{0}%'", SafeSql(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // Brand is a prefix match here, unlike the exact match in Select.
                sbWhere.AppendFormat(" and a.item_brand LIKE '{0}%'", SafeSql(param.item_brand));
            }
            sb.Append(sbWhere);
            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<selStockResult> list = JsonHelp.DataTableChangeList<selStockResult>(dt);
                QianTaiSumResult<selStockResult> respNet = new QianTaiSumResult<selStockResult>();
                respNet.qianTaiSelList = list;
                // Totals are built only on page 1, so later pages return qianTaiSel unset.
                if (param.pageIndex == 1)
                {
                    sb = new StringBuilder();
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt,ISNULL(sum(cost_namt),0) as cost_namt, ");
                    sb.Append(" ISNULL(sum(pf_order_qty),0) as pf_order_qty,ISNULL(sum(pf_out_qty),0) as pf_out_qty,ISNULL(sum(cg_out_qty),0) as cg_out_qty,ISNULL(sum(oo_out_qty),0) as oo_out_qty, ");
                    sb.Append(" ISNULL(sum(db_out_qty),0) as db_out_qty,ISNULL(sum(split_out_qty),0) as split_out_qty,ISNULL(sum(pos_out_qty),0) as pos_out_qty,ISNULL(sum(r_pos_stock_qty),0) as r_pos_stock_qty, ");
                    sb.Append(" ISNULL(sum(ps_online_qty),0) as ps_online_qty,ISNULL(sum(zp_out_qty),0) as zp_out_qty,ISNULL(sum(mo_out_qty),0) as mo_out_qty,ISNULL(sum(pi_in_qty),0) as pi_in_qty, ");
                    sb.Append(" ISNULL(sum(cs_out_qty),0) as cs_out_qty,ISNULL(sum(r_stock_qty),0) as r_stock_qty,ISNULL(sum(pos_order_qty),0) as pos_order_qty,ISNULL(sum(oper_qty),0) as oper_qty  from ( ");
                    // The totals subquery repeats the page query's joins and expressions, so the
                    // aliases in sbWhere still resolve and the row set matches the page query row
                    // for row.
                    sb.Append(" select  ROW_NUMBER() Over(order by g.branch_no,a.item_no) as rowNum, ");
                    sb.Append(" c.stock_qty,d.cost_amt as stock_amt,d.cost_namt,c.pf_order_qty,c.pf_out_qty,c.cg_out_qty,c.oo_out_qty,c.db_out_qty,c.split_out_qty,c.pos_out_qty,  ");
                    sb.Append(" case (select isnull(sys_var_value,'0') from sys_t_system where sys_var_id = 'pos_orderstock') when '1' then c.stock_qty - c.pos_out_qty - c.pos_order_qty else c.stock_qty - c.pos_out_qty end as r_pos_stock_qty,  ");
                    sb.Append(" c.ps_online_qty,c.zp_out_qty,c.mo_out_qty, c.pi_in_qty, c.cs_out_qty,   ");
                    sb.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty,   ");
                    sb.Append(" c.pos_order_qty,isnull((select sum( oper_qty* (case oper_type when 'S' then 1 else -1 end )) from pos_t_pauseitem_detail where  item_no=a.item_no and  branch_no=g.branch_no ),0) as oper_qty   ");
                    sb.Append(" from view_item_info a cross join bi_t_branch_info g  ");
                    sb.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no   ");
                    sb.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no   ");
                    sb.Append(" left join ic_t_branch_stock_target f on f.item_no=a.item_no and f.branch_no=g.branch_no   ");
                    sb.Append(" left join view_item_price e on (e.branch_no = left(g.branch_no,2) and e.item_no = a.item_no )   ");
                    sb.Append(sbWhere.ToStringEx());
                    sb.AppendFormat("  )aa");
                    DataTable sqlDT = DbHelperSQL.QueryTable(sb.ToString());
                    if (sqlDT != null && sqlDT.Rows != null && sqlDT.Rows.Count > 0)
                    {
                        List<selStockResult> sqlList = JsonHelp.DataTableChangeList<selStockResult>(sqlDT);
                        // Only the single aggregate row is used. Its column names match
                        // selStockResult's properties, which lets the same mapping read it.
                        respNet.qianTaiSel = sqlList[0];
                    }
                }
                result.oResult = JsonHelp.ToString(respNet);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 将table中数据转换成list
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<selStockResult> GetKcList(DataTable dt)
        {
            // Copies each row into a selStockResult by column name. The table must carry every
            // column read here, including softid and branch_name, or the DataRow indexer throws.
            List<selStockResult> list = new List<selStockResult>();
            DataRow drow;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                drow = dt.Rows[i];

                selStockResult model = new selStockResult();

                model.item_no = drow["item_no"].ToStringEx();
                model.item_name = drow["item_name"].ToStringEx();
                model.item_subno = drow["item_subno"].ToStringEx();
                model.item_unit_no = drow["item_unit_no"].ToStringEx();
                model.branch_no = drow["branch_no"].ToStringEx();
                model.branch_name = drow["branch_name"].ToStringEx();
                model.softid = drow["softid"].ToIntEx();
                model.item_subname = drow["item_subname"].ToStringEx();
                model.item_barcode = drow["item_barcode"].ToStringEx();
                model.item_clsno = drow["item_clsno"].ToStringEx();
                model.item_brand = drow["item_brand"].ToStringEx();
                model.item_brandname = drow["item_brandname"].ToStringEx();
                model.item_unit_no = drow["item_unit_no"].ToStringEx();
                model.item_size = drow["item_size"].ToStringEx();
                model.item_product_area = drow["item_product_area"].ToStringEx();
                model.item_price = drow["item_price"].ToDecimalEx();
                model.item_base_price = drow["item_base_price"].ToDecimalEx();
                model.item_sale_price = drow["item_sale_price"].ToDecimalEx();
                model.item_vip_price = drow["item_vip_price"].ToDecimalEx();
                model.item_sup_no = drow["item_sup_no"].ToStringEx();
                model.item_counter_code = drow["item_counter_code"].ToStringEx();
                model.item_combine_sta = drow["item_combine_sta"].ToStringEx();
                model.item_in_tax = drow["item_in_tax"].ToDecimalEx();
                model.item_out_tax = drow["item_out_tax"].ToDecimalEx();
                model.stock_qty = drow["stock_qty"].ToDecimalEx();
                model.cost_price = drow["cost_price"].ToDecimalEx();
                model.stock_amt = drow["stock_amt"].ToDecimalEx();
                model.cost_namt = drow["cost_namt"].ToDecimalEx();
                model.pf_order_qty = drow["pf_order_qty"].ToDecimalEx();
                model.pf_out_qty = drow["pf_out_qty"].ToDecimalEx();
                model.cg_out_qty = drow["cg_out_qty"].ToDecimalEx();
                model.oo_out_qty = drow["oo_out_qty"].ToDecimalEx();
                model.db_out_qty = drow["db_out_qty"].ToDecimalEx();
                model.split_out_qty = drow["split_out_qty"].ToDecimalEx();
                model.pos_out_qty = drow["pos_out_qty"].ToDecimalEx();
                model.r_pos_stock_qty = drow["r_pos_stock_qty"].ToDecimalEx();
                model.ps_online_qty = drow["ps_online_qty"].ToDecimalEx();
                model.zp_out_qty = drow["zp_out_qty"].ToDecimalEx();
                model.mo_out_qty = drow["mo_out_qty"].ToDecimalEx();
                model.r_stock_qty = drow["r_stock_qty"].ToDecimalEx();
                model.storage_no = drow["storage_no"].ToStringEx();
                model.storage_name = drow["storage_name"].ToStringEx();
                model.pi_in_qty = drow["pi_in_qty"].ToDecimalEx();
                model.cs_out_qty = drow["cs_out_qty"].ToDecimalEx();
                model.pos_order_qty = drow["pos_order_qty"].ToDecimalEx();
                model.oper_qty = drow["oper_qty"].ToDecimalEx();


                list.Add(model);
            }

            return list;
        }

        /// <summary>
        /// 库存汇总查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectStockSum(selStockParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" select * from ( ");
            // Rows are numbered by branch, then item number. The totals query numbers by branch
            // and subno instead, but it only counts and sums, so that order does not change its
            // result.
            sb.Append(" select distinct  ROW_NUMBER() Over(order by d.branch_no,a.item_no) as rowNum,a.item_no,a.item_subno,a.item_barcode,a.item_name,a.item_subname,a.item_clsno,a.item_brand,a.item_brandname,a.item_unit_no,a.item_size,a.item_product_area, ");
            sb.Append(" isnull(e.price,a.item_price) as item_price,isnull(e.base_price,a.item_base_price) as item_base_price,   ");
            sb.Append(" isnull(e.sale_price,a.item_sale_price) as item_sale_price,isnull(e.vip_price,a.item_vip_price) as item_vip_price,  ");
            sb.Append(" a.item_sup_no,a.item_counter_code,a.item_in_tax,a.item_out_tax,d.branch_no,b.stock_qty,b.cost_price,b.cost_amt as stock_amt, ");
            sb.Append(" b.stock_qty * isnull(e.sale_price,a.item_sale_price) as item_sale_amt,b.stock_qty * (isnull(e.sale_price,a.item_sale_price) - b.cost_price) as minus_amt, ");
            sb.Append("  b.cost_namt as notax_money,c.storage_no,c.storage_name,c.max_qty,c.min_qty, ");
            // spec_flag counts the displayed supplier special prices for the item and branch whose
            // date range includes the current time. 0 means none is active.
            sb.Append(" isnull((select count(*) from ic_t_supspec_prc where item_no =a.item_no and branch_no = d.branch_no and display_flag = '1' and start_date <= getdate() and end_date >= getdate()  ),0) as spec_flag ");
            sb.Append(" from view_item_info a cross join bi_t_branch_info d  ");
            sb.Append(" left join ic_t_branch_stock b on a.item_no=b.item_no and b.branch_no=d.branch_no ");
            sb.Append(" left join ic_t_branch_stock_target c on c.item_no=a.item_no and c.branch_no=d.branch_no   ");
            sb.Append(" left join view_item_price e on (e.branch_no = left(d.branch_no,2) and e.item_no = a.item_no )   ");

            StringBuilder sbWhere = new StringBuilder();
            // Accepts combine state 'A' like SelectStock, and filters on stored stock in b rather
            // than dynamic stock.
            sbWhere.Append(" where len(d.branch_no)=4  and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sbWhere.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
            }
            else
            {
                sbWhere.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            }
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                sbWhere.Append(" and (isnull(b.stock_qty,0) <> 0 or '1'='1' )  ");
            }
            else
            {
                sbWhere.Append(" and (isnull(b.stock_qty,0) <> 0 or '0'='1' )  ");
            }

            // This branch filter has no exact-match case. branch_type "1" gives a prefix match on
            // the full branch number, and any other type expands the value through fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    sbWhere.AppendFormat(" and  d.branch_no like'{0}%'", SafeSql(param.branch_no));
                }
                else
                {
                    sbWhere.AppendFormat(" and  left(d.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbWhere.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // As in SelectSupStockSum, only classes that start with the value and have
                // item_flag '0' count.
                sbWhere.AppendFormat(" and a.item_clsno  in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sbWhere.AppendFormat(" and a.item_brand LIKE '{0}%'", SafeSql(param.item_brand));
            }
            sb.Append(sbWhere);
            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<selStockNumResult> list = JsonHelp.DataTableChangeList<selStockNumResult>(dt);
                QianTaiSumResult<selStockNumResult> respNet = new QianTaiSumResult<selStockNumResult>();
                respNet.qianTaiSelList = list;
                // The totals for every page are built only when the first page is requested.
                if (param.pageIndex == 1)
                {
                    sb = new StringBuilder();
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                    sb.Append(" ISNULL(sum(item_sale_amt),0) as item_sale_amt,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                    // The totals repeat the page query's cross join and left joins under sbWhere,
                    // so count and sums cover exactly the rows that paging draws from.
                    sb.Append(" select distinct ROW_NUMBER() Over(order by d.branch_no,a.item_subno) as rowNum,");
                    sb.Append(" b.stock_qty,b.cost_amt as stock_amt,");
                    sb.Append(" b.stock_qty * isnull(e.sale_price,a.item_sale_price) as item_sale_amt,");
                    sb.Append(" b.stock_qty * (isnull(e.sale_price,a.item_sale_price) - b.cost_price) as minus_amt ");
                    sb.Append(" from view_item_info a cross join bi_t_branch_info d  ");
                    sb.Append(" left join ic_t_branch_stock b on a.item_no=b.item_no and b.branch_no=d.branch_no ");
                    sb.Append(" left join ic_t_branch_stock_target c on c.item_no=a.item_no and c.branch_no=d.branch_no   ");
                    sb.Append(" left join view_item_price e on (e.branch_no = left(d.branch_no,2) and e.item_no = a.item_no )   ");
                    sb.Append(sbWhere.ToStringEx());
                    sb.AppendFormat("  )aa");
                    DataTable sqlDT = DbHelperSQL.QueryTable(sb.ToString());
                    if (sqlDT != null && sqlDT.Rows != null && sqlDT.Rows.Count > 0)
                    {
                        List<selStockNumResult> sqlList = JsonHelp.DataTableChangeList<selStockNumResult>(sqlDT);
                        respNet.qianTaiSel = sqlList[0];
                    }
                }
                result.oResult = JsonHelp.ToString(respNet);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 将table中数据转换成list
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<selStockNumResult> GetKcNumList(DataTable dt)
        {
            // Copies each row into a selStockNumResult by column name. Columns such as softid,
            // branch_name and item_combine_sta must be present in the table, or the indexer
            // throws.
            List<selStockNumResult> list = new List<selStockNumResult>();
            DataRow drow;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                drow = dt.Rows[i];
                selStockNumResult model = new selStockNumResult();
                model.softid = drow["softid"].ToIntEx();
                model.item_no = drow["item_no"].ToStringEx();
                model.item_name = drow["item_name"].ToStringEx();
                model.item_subno = drow["item_subno"].ToStringEx();
                model.branch_no = drow["branch_no"].ToStringEx();
                model.branch_name = drow["branch_name"].ToStringEx();
                model.item_subname = drow["item_subname"].ToStringEx();
                model.item_barcode = drow["item_barcode"].ToStringEx();
                model.item_clsno = drow["item_clsno"].ToStringEx();
                model.item_brand = drow["item_brand"].ToStringEx();
                model.item_brandname = drow["item_brandname"].ToStringEx();
                model.item_unit_no = drow["item_unit_no"].ToStringEx();
                model.item_size = drow["item_size"].ToStringEx();
                model.item_product_area = drow["item_product_area"].ToStringEx();
                model.item_sup_no = drow["item_sup_no"].ToStringEx();
                model.item_counter_code = drow["item_counter_code"].ToStringEx();
                model.item_combine_sta = drow["item_combine_sta"].ToStringEx();
                model.item_price = drow["item_price"].ToDecimalEx();
                model.item_base_price = drow["item_base_price"].ToDecimalEx();
                model.item_sale_price = drow["item_sale_price"].ToDecimalEx();
                model.item_vip_price = drow["item_vip_price"].ToDecimalEx();
                model.item_in_tax = drow["item_in_tax"].ToDecimalEx();
                model.item_out_tax = drow["item_out_tax"].ToDecimalEx();
                model.stock_qty = drow["stock_qty"].ToDecimalEx();
                model.cost_price = drow["cost_price"].ToDecimalEx();
                model.stock_amt = drow["stock_amt"].ToDecimalEx();
                model.item_sale_amt = drow["item_sale_amt"].ToDecimalEx();
                model.minus_amt = drow["minus_amt"].ToDecimalEx();
                model.notax_money = drow["notax_money"].ToDecimalEx();
                model.max_qty = drow["max_qty"].ToDecimalEx();
                model.min_qty = drow["min_qty"].ToDecimalEx();
                model.spec_flag = drow["spec_flag"].ToIntEx();
                model.storage_no = drow["storage_no"].ToStringEx();
                model.storage_name = drow["storage_name"].ToStringEx();

                list.Add(model);
            }

            return list;
        }

        #endregion

        /// <summary>
        /// 实时库存查询
        /// </summary>
        /// <returns></returns>
        public override Result SelShiShiStockList(ssStockParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // The inner query computes the POS and dynamic quantities per item and branch. The
            // outer select sums them per item across every branch that passes the filters.
            sb.Append(" select item_no,sum(r_pos_stock_qty) as r_pos_stock_qty,sum(r_stock_qty) as r_stock_qty  from (select a.item_no, ");
            sb.Append(" case  (select isnull(sys_var_value,'0') from sys_t_system where sys_var_id = 'pos_orderstock') when '1' then c.stock_qty - c.pos_out_qty - c.pos_order_qty else c.stock_qty - c.pos_out_qty end as r_pos_stock_qty, ");
            sb.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
            sb.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
            sb.Append(" from view_item_info a   ");
            // There is no branch table in this join, so only branches with a dynamic stock row
            // count. The len(c.branch_no)=4 test also drops items that have no dynamic row at all.
            sb.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no    ");

            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where len(c.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            // The display filter is always on here, and there is no zero-stock filter.
            sbWhere.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");


            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                sbWhere.AppendFormat(" and  c.branch_no like'{0}%'", SafeSql(param.branch_no));
            }
            List<itemStock> list = new List<itemStock>();
            // Each requested key is expanded by BizGoods.GetInfoPKIDList into one or more item
            // entries. A key with no entries ends the whole call with bResult false, and results
            // already collected are not returned.
            foreach (string itemkey in param.itemList)
            {
                List<itemStock> goodList = new BizGoods().GetInfoPKIDList(itemkey);
                if (goodList == null || goodList.Count <= 0)
                {
                    result.errMsg = "未获取到商品ID[" + itemkey + "]的信息!";
                    return result;
                }
                foreach (itemStock itemPK in goodList)
                {

                    // A fresh builder for each entry copies the shared select and WHERE text. That
                    // way the per-item filter and the closing GROUP BY never pile up in sb or
                    // sbWhere across iterations.
                    StringBuilder sbItem = new StringBuilder();
                    sbItem.Append(sb);
                    sbItem.Append(sbWhere);
                    sbItem.AppendFormat(" and a.item_no in( '{0}')", SafeSql(itemPK.item_no));
                    // Closes the derived table opened in the select, and groups it to one row per
                    // item.
                    sbItem.Append(") as aa group by item_no");

                    Log.WriteDebug(typeof(BizStock), "实时库存查询：" + sbItem.ToString());
                    DataTable dt = DbHelperSQL.QueryTable(sbItem.ToString());
                    List<itemStock> stockList = new List<itemStock>();
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        stockList = GetItemStockList(dt);
                        foreach (itemStock stockModel in stockList)
                        {
                            // The reported item_no is item_pk_no when that is set, otherwise the
                            // entry's own item_no.
                            if (string.IsNullOrWhiteSpace(itemPK.item_pk_no))
                            {
                                list.Add(new itemStock { item_no = itemPK.item_no, stock_qty = stockModel.stock_qty, pos_stock_qty = stockModel.pos_stock_qty });
                            }
                            else
                            {
                                list.Add(new itemStock { item_no = itemPK.item_pk_no, stock_qty = stockModel.stock_qty, pos_stock_qty = stockModel.pos_stock_qty });
                            }

                        }
                    }
                    else
                    {
                        // An entry with no stock rows is still reported with both quantities 0, so
                        // every entry yields at least one result.
                        if (string.IsNullOrWhiteSpace(itemPK.item_pk_no))
                        {
                            list.Add(new itemStock { item_no = itemPK.item_no, stock_qty = 0, pos_stock_qty = 0 });
                        }
                        else
                        {
                            list.Add(new itemStock { item_no = itemPK.item_pk_no, stock_qty = 0, pos_stock_qty = 0 });

                        }
                    }
                }


            }
            // Output follows the order of the request keys and, within a key, the order that
            // GetInfoPKIDList returned.
            result.oResult = JsonHelp.ToString(list);
            result.errMsg = "成功";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 将table中数据转换成SelItemStock
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<itemStock> GetItemStockList(DataTable dt)
        {
            // Maps r_stock_qty to stock_qty and r_pos_stock_qty to pos_stock_qty. Both callers
            // alias their columns to these names, and item_no is read but replaced by the caller.
            List<itemStock> list = new List<itemStock>();
            DataRow drow;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                drow = dt.Rows[i];
                itemStock model = new itemStock();
                model.item_no = drow["item_no"].ToStringEx();
                model.stock_qty = drow["r_stock_qty"].ToDecimalEx();
                model.pos_stock_qty = drow["r_pos_stock_qty"].ToDecimalEx();
                list.Add(model);
            }
            return list;
        }







        /// <summary>
        /// 获取库存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelStockList(ssStockParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // Here r_pos_stock_qty is simply the stored stock_qty, not the POS-adjusted value that
            // SelShiShiStockList computes.
            sb.Append(" select a.item_no, c.stock_qty  as r_pos_stock_qty, ");
            sb.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
            sb.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
            sb.Append(" from view_item_info a   ");
            // Same join as SelShiShiStockList, so only items with a dynamic row in a
            // four-character branch can appear.
            sb.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no    ");

            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where len(c.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            sbWhere.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");


            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                sbWhere.AppendFormat(" and  c.branch_no like'{0}%'", SafeSql(param.branch_no));
            }
            List<itemStock> list = new List<itemStock>();
            foreach (string itemkey in param.itemList)
            {
                List<itemStock> goodList = new BizGoods().GetInfoPKIDList(itemkey);
                if (goodList == null || goodList.Count <= 0)
                {
                    result.errMsg = "未获取到商品ID[" + itemkey + "]的信息!";
                    return result;
                }
                foreach (itemStock itemPK in goodList)
                {
                    StringBuilder sbItem = new StringBuilder();
                    sbItem.Append(sb);
                    sbItem.Append(sbWhere);
                    // There is no GROUP BY, so one row comes back per matching branch and each
                    // becomes its own result. For example, an item stocked in branches 0101 and
                    // 0102 yields two entries with the same item_no.
                    sbItem.AppendFormat(" and a.item_no in( '{0}')", SafeSql(itemPK.item_no));

                    Log.WriteDebug(typeof(BizStock), "查询商品库存集合：" + sbItem.ToString());
                    DataTable dt = DbHelperSQL.QueryTable(sbItem.ToString());
                    List<itemStock> stockList = new List<itemStock>();
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        stockList = GetItemStockList(dt);
                        foreach (itemStock stockModel in stockList)
                        {
                            if (string.IsNullOrWhiteSpace(itemPK.item_pk_no))
                            {
                                list.Add(new itemStock { item_no = itemPK.item_no, stock_qty = stockModel.stock_qty, pos_stock_qty = stockModel.pos_stock_qty });
                            }
                            else
                            {
                                list.Add(new itemStock { item_no = itemPK.item_pk_no, stock_qty = stockModel.stock_qty, pos_stock_qty = stockModel.pos_stock_qty });
                            }

                        }
                    }
                    else
                    {
                        // An entry with no rows is still reported with zero quantities, keyed by
                        // item_pk_no when that is set.
                        if (string.IsNullOrWhiteSpace(itemPK.item_pk_no))
                        {
                            list.Add(new itemStock { item_no = itemPK.item_no, stock_qty = 0, pos_stock_qty = 0 });
                        }
                        else
                        {
                            list.Add(new itemStock { item_no = itemPK.item_pk_no, stock_qty = 0, pos_stock_qty = 0 });

                        }
                    }
                }


            }
            // The list is serialised in the order of request keys, then entries, then branch rows.
            result.oResult = JsonHelp.ToString(list);
            result.errMsg = "成功";
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 获取商品批次信息
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result GetBatch(batchParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        #region [成本调价单]
        /// <summary>
        /// 查询主表
        /// </summary>
        /// <param name="param">交易编码</param>
        /// <returns></returns>
        public override Result SelectCostChangesMaster(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// 查询明细表
        /// </summary>
        /// <param name="param">交易编码</param>
        /// <returns></returns>
        public override Result SelectCostChangesDetail(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        #endregion

        #region [入库验收单]
        /// <summary>
        /// 查询主表,明细表
        /// </summary>
        /// <param name="param">交易编码</param>
        /// <returns></returns>
        public override Result SelectRuKu(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        #endregion

        #region [盘点单]
        /// <summary>
        /// 查询主表
        /// </summary>
        /// <param name="param">交易编码</param>
        /// <returns></returns>
        public override Result SelectPCMaster(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// 查询明细表
        /// </summary>
        /// <param name="param">交易编码</param>
        /// <returns></returns>
        public override Result SelectPCDetail(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        #endregion

        #region 库存查询报表汇总(请求类)

        /// <summary>
        /// 销售库存查询报表汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleStockSumReport(QianTaiSelReportParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        #endregion

        #region 配送单
        /// <summary>
        /// 商品配送单查询主表
        /// </summary>
        /// <param name="param">交易编码</param>
        /// <returns></returns>
        public override Result SelectPjdbMaster(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// 商品配送单查询明细表
        /// </summary>
        /// <param name="param">交易编码</param>
        /// <returns></returns>
        public override Result SelectPjdbDetail(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }


        #endregion
    }
}
