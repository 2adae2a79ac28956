/*
 * Answers stock and stock-document queries for a mobile back end by building SQL Server text,
 * running it through DbHelperSQL and returning the rows, mostly as JSON text in the oResult of a
 * Result. Each implemented query method compares softid with -5 before it touches the database. It
 * then appends a filter for each parameter that is filled in, logs the SQL and maps the DataTable
 * rows to models through the mapper written beside it. Paged lists number their rows with
 * ROW_NUMBER and keep a fixed window of 20. Transfer-sheet detail queries also run a transactional
 * batch that fills a temporary table and calls a stored procedure, and they fall back to the plain
 * rows when that batch gives nothing. The only state kept between calls is the errorEr field, and
 * several interface members simply throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 库存业务的数据操作类：BizStock
    /// </summary>
    public class BizStock:IStock
    {
        //错误码
        private ErrorCode errorEr;

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubles every single quote so the value stays inside the surrounding '...' literal;
            // for example ab'c becomes ab''c. Null passes through unchanged, and AppendFormat then
            // renders it as empty text. The wildcard characters % and _ are not touched, so inside
            // LIKE filters they still act as patterns.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 商品库存(商品来源于跨品牌调拨)
        /// <summary>
        /// 商品库存查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Result Select(jxc_stockParam param)
        {

            // Select lists stock per item, color, cm and branch, one page of 20 rows at a time.
            // Branch, class, brand, search key and barcode filters are optional. The rows come
            // back as a JSON list of jxc_stockResult in oResult.
            Result result = new Result();
            // Starts as failure so the early return for a wrong softid reports bResult false. It
            // turns true only after the query has run, even when that query found nothing.
            result.bResult = false;

            // param is dereferenced without a null test here, so a null param raises
            // NullReferenceException instead of producing the softid message that the other
            // methods return.
            if (-5 != param.softid)
            {
                result.errMsg = "企业ID不正确";
                return result;
            }
            StringBuilder strSql = new StringBuilder();

            // The inner select numbers every matching row. This outer select, closed by the rowNum
            // window appended at the end, keeps only the requested page.
            strSql.Append(" select * from ( ");
            // Rows are numbered by branch_no then item_no. Rows that share both keys but differ in
            // color or cm have no defined order among themselves, so their place across page
            // boundaries can vary between calls.
            strSql.Append(
                " select ROW_NUMBER() Over(order by d.branch_no,a.item_no) as rowNum,a.item_no as item_id,d.branch_no,d.branch_name,a.item_subno,a.item_name,");
            strSql.Append(
                " a.item_unit_no as unit_no,b.stock_qty,f.color_no,e.cm_no,h.barcode as colorcm_barcode,a.item_product_area,a.item_valid_day,b.cost_price   ");
            // The inner joins to bi_t_cm_grp and bi_t_item_color expand each item into one row per
            // cm in its group and per color it has. An item missing either set produces no rows at
            // all.
            strSql.Append(
                " from view_item_info a  join bi_t_cm_grp e on (a.item_cmgrp_no = e.grp_no) join bi_t_item_color f on (a.item_no = f.item_no)  ");
            // The cross join pairs every such row with every branch. The stock, target, min/max
            // and barcode left joins below are then matched on the item, the branch and, where the
            // join uses them, the color and cm of that combination.
            strSql.Append(" cross join bi_t_branch_info d  ");
            strSql.Append(
                " left join ic_v_branch_stock b on a.item_no=b.item_no and b.branch_no=d.branch_no and b.color_no = f.color_no and b.cm_no = e.cm_no  ");
            strSql.Append(
                " left join ic_t_branch_stock_target c on c.item_no=a.item_no and c.branch_no=d.branch_no ");
            strSql.Append(
                " left join ic_t_maxmin_store g on g.item_no = a.item_no and g.branch_no = d.branch_no and g.color_no = f.color_no and g.cm_no = e.cm_no  ");
            strSql.Append(
                " left join bi_t_item_smbarcode h on (a.item_no = h.item_no and f.color_no = h.color_no and e.cm_no = h.cm_no)  ");
            // len(d.branch_no) = 4 keeps only branches with four-character numbers. '0'='1' is
            // always false, so both bracketed tests are in force: the display flag must not be
            // '0', and the stock quantity must be nonzero. isnull counts a combination with no
            // stock row as 0, so such combinations are dropped.
            strSql.Append(
                " where len(d.branch_no) = 4 and a.item_have_stock = '1' and (a.item_display_flag <> '0' or '0'='1') and (isnull(b.stock_qty,0) <> 0 or '0'='1') ");
            // '0'='0' is always true, so the item_sale_no comparison never removes a row. Only the
            // item_combine_Sta list filters on this line.
            strSql.Append(
                " and (a.item_sale_no <> 'C' or '0'='0') and  a.item_combine_Sta in ('0','5','6','7','8','9')  ");
            // The branch filter is a prefix match. A two-character value takes in every branch
            // whose number starts with it, while a full four-character number keeps just that
            // branch.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                strSql.AppendFormat(" and  d.branch_no  like'{0}%'", SafeSql(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.itemClsno))
            {
                // Class numbers are matched as a prefix, so a short class code also takes in every
                // class whose number begins with it.
                strSql.AppendFormat(" and a.item_clsno LIKE '{0}%'", SafeSql(param.itemClsno));
            }
            if (!string.IsNullOrWhiteSpace(param.itemBrand))
            {
                // The brand must match exactly; there is no prefix or substring form for it.
                strSql.AppendFormat(" and a.item_brand = '{0}'", SafeSql(param.itemBrand));
            }
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                // The search key is looked for as a substring in the barcode, item barcode,
                // sub-number and name columns of view_item_subno. An item is kept if any of its
                // rows there matches on any one of these columns.
                strSql.AppendFormat(" and ( a.item_no  in (select item_no from view_item_subno WHERE barcode LIKE '%{0}%'  or item_barcode LIKE '%{0}%' or item_subno  LIKE '%{0}%' or  item_name  LIKE '%{0}%' or barcode like '%{0}%'  ))", SafeSql(param.sechKey));
            }
            if (!string.IsNullOrWhiteSpace(param.colorcm_barcode))
            {
                // Exact match on the color/cm barcode joined from bi_t_item_smbarcode. Whenever
                // this filter is given, combinations with no such barcode row drop out, because
                // the comparison with null is not true.
                strSql.AppendFormat(" and  h.barcode ='{0}'", SafeSql(param.colorcm_barcode));
            }
            // Page size is fixed at 20. pageIndex 3 gives rows (3-1)*20+1 = 41 through 3*20 = 60,
            // and pageIndex 1 gives rows 1 through 20. A pageIndex of 0 or below gives a window
            // that holds no rows.
            strSql.AppendFormat(
                "  )aa where rowNum between {0} and {1} ",
                ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            // The complete SQL text is written to the debug log before it runs, which shows
            // exactly which optional filters were applied.
            Log.WriteDebug(typeof(BizStock), "商品SQL:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // Only a table with rows is mapped. With no rows, oResult and errMsg keep whatever
            // they held, and the call still ends as a success.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<jxc_stockResult> list = GetList(dt);
                // The list is serialized to JSON text here, so callers receive a string in oResult
                // rather than the list object.
                result.oResult = JsonHelp.ToString(list);
                result.errMsg = "成功";
            }
            // Reaching this point means the query ran; an empty page is reported as success with
            // no oResult.
            result.bResult = true;
            return result;

        }
        /// <summary>
        /// Maps each row of the Select query to jxc_stockResult by column name. It relies on the
        /// aliases item_id and unit_no given in that SQL. A renamed or missing column makes the
        /// DataRow indexer throw ArgumentException.
        /// </summary>
        private List<jxc_stockResult> GetList(DataTable dt)
        {
            List<jxc_stockResult> list = new List<jxc_stockResult>();
            DataRow row;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                row = dt.Rows[i];
                jxc_stockResult item = new jxc_stockResult();
                item.item_id = UtilityHandler.ToStringEx(row["item_id"]);
                item.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                item.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                // Numeric columns go through ToDecimalEx and text columns through ToStringEx, so
                // null columns are handled however those helpers convert them.
                item.stock_qty = UtilityHandler.ToDecimalEx(row["stock_qty"]);
                item.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                item.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                item.branch_name = UtilityHandler.ToStringEx(row["branch_name"]);
                item.item_valid_day = UtilityHandler.ToDecimalEx(row["item_valid_day"]);
                item.item_product_area = UtilityHandler.ToStringEx(row["item_product_area"]);
                item.cost_price = UtilityHandler.ToDecimalEx(row["cost_price"]);
                item.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                item.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                item.colorcm_barcode = UtilityHandler.ToStringEx(row["colorcm_barcode"]);
                list.Add(item);
            }
            return list;
        }
        #endregion

        #region 实时库存
        /// <summary>
        /// 实时库存查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Result SelectShiShiStock(jxc_stockParam param)
        {

            // SelectShiShiStock lists one page of available stock per item, branch, color and cm
            // taken from ic_v_stock_dynamic. Its switches can keep zero-stock or non-displayed
            // items. It returns jxc_stockResult rows that also carry the derived r_stock_qty.
            Result result = new Result();
            result.bResult = false;
            // A missing param and a softid other than -5 both end here with bResult false, before
            // any SQL is built.
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            //查询商品ID
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                // The search key becomes a common table expression, which has to stand at the very
                // front of the statement. It is written only when sechKey is set, and the WHERE
                // clause refers to item_data under the same test, so the two never get out of
                // step.
                strSql.AppendFormat(
                    "   with item_data as (select item_no from view_item_subno WHERE  item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )",
                    SafeSql(param.sechKey));
            }
            strSql.Append(" select * from ( ");
            // Numbered by g.branch_no then a.item_no, ready for the 20-row window added at the
            // end.
            strSql.Append(
                " select  ROW_NUMBER() Over(order by g.branch_no,a.item_no) as rowNum,a.item_no as item_id,a.item_subno,a.item_name, ");
            strSql.Append(
                " a.item_unit_no as unit_no,a.item_product_area, g.branch_no,g.branch_name,c.stock_qty,a.item_valid_day, ");
            // r_stock_qty is stock_qty minus ten pending outbound quantities, plus pi_in_qty. For
            // example, stock_qty 100, pf_order_qty 5, pos_out_qty 3, the other outbound columns 0
            // and pi_in_qty 2 give 100 - 8 + 2 = 94.
            strSql.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
            strSql.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty,c.color_no,c.cm_no,h.barcode as colorcm_barcode,d.cost_price   ");
            // Every item is paired with every branch. The dynamic-stock left join then adds one
            // row for each color/cm record held for that item at that branch, or a single row of
            // nulls when there is none.
            strSql.Append(" from view_item_info a cross join bi_t_branch_info g  ");
            strSql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no   ");
            // The barcode is matched through c's color and cm, so it is null whenever the item has
            // no dynamic-stock row.
            strSql.Append(" left join bi_t_item_smbarcode h on (c.item_no = h.item_no and c.color_no = h.color_no and c.cm_no = h.cm_no)");
            // ic_t_branch_stock is joined on branch and item only, so every color/cm row of an
            // item at a branch shows the same cost_price.
            strSql.Append(" left join ic_t_branch_stock d on d.branch_no=c.branch_no and d.item_no=c.item_no   ");

            // The WHERE text is assembled separately and appended to the statement once every
            // filter is known.
            StringBuilder strWhere = new StringBuilder();

            // Only four-character branch numbers are kept. The combine-status list here also
            // admits 'A', which Select does not.
            strWhere.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            // With item_display_flag "1", the tail '1'='1' makes the display test always true, so
            // hidden items appear. Any other value, including empty, keeps only items whose
            // display flag is not '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
            }
            else
            {
                strWhere.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            }
            // With item_stock "1", rows with zero available stock are kept. Otherwise only a
            // nonzero r_stock_qty passes. Rows without a dynamic-stock record also fail, because
            // the expression is null for them.
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {

                strWhere.Append(" and ( '1'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");

            }
            else
            {
                strWhere.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Prefix match on the branch number, as in Select.
                strWhere.AppendFormat(" and  g.branch_no like'{0}%'", SafeSql(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                // Relies on the item_data expression written at the top of the statement under the
                // same sechKey condition.
                strWhere.Append(
                    " and a.item_no in( select item_no from item_data )");
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                // item_name is matched as a substring of either the name or the sub-name.
                strWhere.AppendFormat(
                    " and (a.item_name LIKE '%{0}%' or a.item_subname LIKE '%{0}%')",
                    SafeSql(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.itemClsno))
            {
                strWhere.AppendFormat(" and a.item_clsno LIKE '{0}%'", SafeSql(param.itemClsno));
            }
            if (!string.IsNullOrWhiteSpace(param.itemBrand))
            {
                strWhere.AppendFormat(" and a.item_brand = '{0}'", SafeSql(param.itemBrand));
            }
            if (!string.IsNullOrWhiteSpace(param.colorcm_barcode))
            {
                strWhere.AppendFormat(" and  h.barcode ='{0}'", SafeSql(param.colorcm_barcode));
            }
            strSql.Append(
                strWhere);

            // Same 20-row window as Select: pageIndex 2 keeps rows 21 through 40.
            strSql.AppendFormat(
                "  )aa where rowNum between {0} and {1} ",
                ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            Log.WriteDebug(typeof(BizStock), "实时库存查询：" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // GetList1 is used because this query also returns r_stock_qty, which GetList does
                // not read.
                List<jxc_stockResult> list = GetList1(dt);
                result.oResult = JsonHelp.ToString(list);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;

        }
        /// <summary>
        /// Same mapping as GetList, plus r_stock_qty. It needs the column set produced by
        /// SelectShiShiStock, since both stock_qty and r_stock_qty are read by those names.
        /// </summary>
        private List<jxc_stockResult> GetList1(DataTable dt)
        {
            List<jxc_stockResult> list = new List<jxc_stockResult>();
            DataRow row;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                row = dt.Rows[i];
                jxc_stockResult item = new jxc_stockResult();
                item.item_id = UtilityHandler.ToStringEx(row["item_id"]);
                item.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                item.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                item.stock_qty = UtilityHandler.ToDecimalEx(row["stock_qty"]);
                item.r_stock_qty = UtilityHandler.ToDecimalEx(row["r_stock_qty"]);
                item.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                item.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                item.branch_name = UtilityHandler.ToStringEx(row["branch_name"]);
                item.item_valid_day = UtilityHandler.ToDecimalEx(row["item_valid_day"]);
                item.item_product_area = UtilityHandler.ToStringEx(row["item_product_area"]);
                item.cost_price = UtilityHandler.ToDecimalEx(row["cost_price"]);
                item.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                item.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                item.colorcm_barcode = UtilityHandler.ToStringEx(row["colorcm_barcode"]);
                list.Add(item);
            }
            return list;
        }
        #endregion

        /// <summary>
        /// 前台销售汇总-按商品查询库存(分店与仓库)
        /// </summary>
        public override Result SelQianTaiSaleStockSumReport(QianTaiSelReportParam param)
        {
            // SelQianTaiSaleStockSumReport sums front-desk sales per four-character branch, item,
            // color and cm over a date range and pairs each sum with branch stock. It returns one
            // page of 20 rows, ordered by sales, by stock, or by branch and item.
            Result result = new Result();
            result.bResult = false;
            // Rejects a null param or any softid other than -5 before anything, including param
            // itself, is changed.
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            //独占,零售日报参数对象生成 
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Missing dates default to today: beginDate becomes the current date at
                // 00:00:00.000, and endDate the same date at 23:59:59.900. They are written back
                // into param, so the caller's object carries the defaults afterwards.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            // strList collects statements that must run before the main query on the same
            // connection. It stays empty unless a search key is given, and whether it is empty
            // later decides how the query is executed.
            List<string> strList = new List<string>();
            StringBuilder strBuilder = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strBuilder = new StringBuilder();
                // Drops any #tmp_search_item already present in the session, so the CREATE that
                // follows cannot fail because the table exists.
                strBuilder.Append(
                    " if exists(select * from tempdb.dbo.sysobjects where id = object_id('tempdb.dbo.#tmp_search_item')) drop table #tmp_search_item ");
                strList.Add(UtilityHandler.ToStringEx(strBuilder));

                strBuilder = new StringBuilder();
                // item_no is the clustered primary key, so each item number can appear in the
                // search table at most once.
                strBuilder.Append(
                    " Create Table #tmp_search_item (item_no Varchar(13) Not Null Primary Key Clustered(item_no)) ");
                strList.Add(UtilityHandler.ToStringEx(strBuilder));

                strBuilder = new StringBuilder();
                // The search key is passed to pr_create_search_item_tmpdata. The main query reads
                // item numbers only from #tmp_search_item, so whatever that procedure inserts
                // decides which items are searched.
                strBuilder.AppendFormat(
                    " exec pr_create_search_item_tmpdata '{0}' ",
                    SafeSql(param.sech_key));
                strList.Add(UtilityHandler.ToStringEx(strBuilder));


            }

            strBuilder = new StringBuilder();
            // The outer select, aliased bb at the end, applies the page window to the numbered
            // rows.
            strBuilder.Append(" select * from ( select ");
            StringBuilder order = new StringBuilder();
            // order_qty takes precedence over order_stock. "1" sorts ascending and "2" descending,
            // so order_qty "2" with order_stock "1" numbers rows by sale_qty descending and
            // ignores order_stock. With neither set to "1" or "2", rows follow branch then item.
            if (param.order_qty == "1" || param.order_qty == "2")
            {
                order.AppendFormat(
                    " ROW_NUMBER() Over(order by   aa.sale_qty  {0}  ) as rowNum, ",
                    param.order_qty == "1" ? "" : "desc");
            }
            else if (param.order_stock == "1" || param.order_stock == "2")
            {
                // The stock sort numbers rows by d.stock_qty, the ic_t_branch_stock quantity
                // joined further down, not by the dynamic stock.
                order = new StringBuilder();
                order.AppendFormat(
                    " ROW_NUMBER() Over(order by   d.stock_qty  {0}  ) as rowNum, ",
                    param.order_stock == "1" ? "" : "desc");
            }
            else
            {
                order.Append(
                    "   ROW_NUMBER() Over(order by g.branch_no,aa.item_no) as rowNum,  ");
            }
            strBuilder.Append(UtilityHandler.ToStringEx(order));

            strBuilder.Append(
                "  aa.item_no,aa.item_subno,aa.item_name,aa.unit_no,aa.item_product_area,aa.color_no, aa.cm_no,g.branch_no,g.branch_name,h.barcode as colorcm_barcode, ");
            strBuilder.Append(
                "  d.stock_qty,aa.item_valid_day,d.cost_price , aa.sale_qty,aa.sale_rqty,aa.sale_amt ");
            // aa is the inner aggregate: one row per folded branch, item, color and cm, holding
            // the summed sales.
            strBuilder.Append(" from (  select ");

            // left(a.branch_no,4) folds longer branch numbers to their first four characters.
            // Sales recorded under 010101 and 010102 are therefore summed under 0101 and later
            // matched to branch 0101 in bi_t_branch_info.
            strBuilder.Append(
                "left(a.branch_no,4) as branch_no, b.item_subno, b.item_barcode,b.item_name, ");
            strBuilder.Append(
                " b.item_subname,b.item_unit_no  as unit_no,b.item_no,b.item_product_area,b.item_valid_day,a.color_no, a.cm_no, ");
            strBuilder.Append(
                " sum(a.sale_qty) as sale_qty,sum(a.sale_amt)  as sale_amt,sum(a.give_qty) as give_qty,");
            // sale_rqty adds sales, returns and gifts per row before summing. A row with sale_qty
            // 10, ret_qty 2 and give_qty 1 contributes 10 + 2 + 1 = 13.
            strBuilder.Append(
                " sum(a.ret_qty) as ret_qty, sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty  ");
            // The comma join is bounded by a.item_no = b.item_no in the WHERE text, so daily sums
            // whose item is absent from view_item_info are left out.
            strBuilder.Append(
                " from pos_t_daysum_item a  ,  view_item_info b  ");
            var strWhere = new StringBuilder();
            strWhere.Append(
                " where  a.item_no = b.item_no  ");
            // The branch filter has three forms. More than two characters keeps that exact branch
            // plus rows stored under '*'. Two characters or fewer with branch_type "1" compares
            // the first two characters with the value or '*'. Any other short value keeps the
            // branches returned by fn_branch_area. The test is applied to the unfolded
            // a.branch_no.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(
                        " and  a.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(
                            " and left(a.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                    }
                    else
                    {
                        strWhere.AppendFormat(
                            " and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            // Both date bounds are always applied and are inclusive. After the defaults above,
            // neither can be empty.
            strWhere.AppendFormat(
                "And ( a.sale_date >= '{0}') ", SafeSql(param.beginDate));
            strWhere.AppendFormat(
                "And ( a.sale_date <= '{0}') ", SafeSql(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // Refers to the temporary table, which exists only when sech_key is set. It is
                // added under the same condition that queued the statements creating the table.
                strWhere.Append(
                    " and a.item_no in(select item_no from #tmp_search_item)");
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strWhere.AppendFormat(
                    " and (b.item_name LIKE '%{0}%' or b.item_subname LIKE '%{0}%')",
                    SafeSql(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // clsno_type "1" matches the class number exactly. Any other value takes every
                // class in bi_t_item_cls whose number starts with the value and whose item_flag is
                // '0'.
                if (param.clsno_type == "1")
                {
                    strWhere.AppendFormat(
                        " And b.item_clsno in ('{0}') ",
                        SafeSql(param.item_clsno));
                }
                else
                {
                    strWhere.AppendFormat(
                        " And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ",
                        SafeSql(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // The brand number and the brand name are each matched exactly when given.
                strWhere.AppendFormat(" and b.item_brand in('{0}')", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strWhere.AppendFormat(" and b.item_brandname  in('{0}')", SafeSql(param.item_brandname));
            }
            strBuilder.Append(UtilityHandler.ToStringEx(strWhere));
            // The GROUP BY lists every non-aggregated inner column plus some extra item columns. A
            // column added to the inner select above must also be added here, or SQL Server
            // rejects the statement.
            strBuilder.Append(
                " Group by left(a.branch_no,4),b.item_no,b.item_subno,b.item_barcode, b.item_name,b.item_subname,b.item_clsno,");
            strBuilder.Append(
                " b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_valid_day,b.item_counter_code,a.color_no, a.cm_no ");
            // bi_t_branch_info is left-joined on the folded four-character branch. A folded number
            // with no branch record still appears, with a null branch name.
            strBuilder.Append(
                " )  aa    left join bi_t_branch_info g  on aa.branch_no=g.branch_no   ");
            // ic_v_stock_dynamic is joined on item and branch only and serves as the path to the
            // color/cm barcode. An item with several dynamic-stock rows at a branch repeats the
            // aggregated row once for each of them.
            strBuilder.Append(
                " left join ic_v_stock_dynamic c on aa.item_no = c.item_no and c.branch_no=g.branch_no   ");
            // The barcode is matched on c's color and cm, not on the color and cm of the sales
            // row.
            strBuilder.Append(
                " left join bi_t_item_smbarcode h on (c.item_no = h.item_no and c.color_no = h.color_no and c.cm_no = h.cm_no)");
            // Stock and cost_price come from ic_t_branch_stock by branch and item, without color
            // or cm.
            strBuilder.Append(
                " left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=aa.item_no   ");
            // With item_stock "1", zero branch stock is allowed. Otherwise d.stock_qty must be
            // nonzero, and rows with no stock record fail because the comparison with null is not
            // true.
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {

                strBuilder.Append(" where ( '1'='1' or d.stock_qty <> 0 )  ");

            }
            else
            {
                strBuilder.Append(" where ( '0'='1' or d.stock_qty <> 0 )  ");
            }
            // With item_qty "1", rows with zero summed sales are kept. Otherwise aa.sale_qty must
            // be nonzero.
            if (!string.IsNullOrWhiteSpace(param.item_qty) && param.item_qty == "1")
            {

                strBuilder.Append(" and ( '1'='1' or aa.sale_qty   <> 0 )  ");

            }
            else
            {
                strBuilder.Append(" and ( '0'='1' or  aa.sale_qty  <> 0 )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.colorcm_barcode))
            {
                // Exact match on the joined barcode. When this filter is given, rows without a
                // barcode drop out.
                strBuilder.AppendFormat(" and  h.barcode ='{0}'", SafeSql(param.colorcm_barcode));
            }
            // Page window over bb: pageIndex 4 keeps rows 61 through 80.
            strBuilder.AppendFormat(
                " ) bb where rowNum between {0} and {1} ",
                ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            // The statement is logged before either execution path runs it.
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售汇总-按商品库存汇总1:" + strBuilder.ToString());

            DataTable dt = null;
            // With search statements queued, they and the main query go through
            // ExecuteSqlTranByQuery as one transaction, so the local temporary table lives on the
            // connection that reads it. A non-empty error string ends the call, returning that
            // text with bResult false.
            if (strList.Count > 0)
            {
                string error = string.Empty;
                DbHelperSQL.ExecuteSqlTranByQuery(strList, strBuilder.ToString(), ref error, out dt);
                if (!string.IsNullOrEmpty(error))
                {
                    result.errMsg = error;
                    return result;
                }
            }
            else
            {
                // Without a search key there is nothing to prepare, and the query runs on its own.
                dt = DbHelperSQL.QueryTable(strBuilder.ToString());
            }
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // GetStockQtyList matches this query's column names, such as item_no where the
                // other stock lists use the item_id alias.
                List<jxc_stockResult> list = GetStockQtyList(dt);
                result.oResult = JsonHelp.ToString(list);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Reads the aggregate query's columns: item_no goes into item_id and sale_qty is copied,
        /// along with the usual stock, branch and barcode fields.
        /// </summary>
        private List<jxc_stockResult> GetStockQtyList(DataTable dt)
        {
            List<jxc_stockResult> list = new List<jxc_stockResult>();
            DataRow row;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                row = dt.Rows[i];
                var item = new jxc_stockResult();
                item.item_id = UtilityHandler.ToStringEx(row["item_no"]);
                item.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                item.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                item.stock_qty = UtilityHandler.ToDecimalEx(row["stock_qty"]);
                item.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                item.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                item.branch_name = UtilityHandler.ToStringEx(row["branch_name"]);
                item.item_valid_day = UtilityHandler.ToDecimalEx(row["item_valid_day"]);
                item.item_product_area = UtilityHandler.ToStringEx(row["item_product_area"]);
                item.sale_qty = UtilityHandler.ToDecimalEx(row["sale_qty"]);
                item.cost_price = UtilityHandler.ToDecimalEx(row["cost_price"]);
                item.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                item.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                item.colorcm_barcode = UtilityHandler.ToStringEx(row["colorcm_barcode"]);
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 获取商品的库存数量
        /// </summary>
        public override Result GetStockQty(jxc_stockParam param)
        {
            // GetStockQty returns a single stock quantity for an item, optionally narrowed by
            // branch and color/cm barcode. The result is a decimal in oResult rather than JSON
            // text.
            Result result = new Result();
            result.bResult = false;
            // The failure message is set first, so the return after an unknown item still carries
            // it.
            result.errMsg = "数据查询失败";
            if (-5 != param.softid)
            {
                result.errMsg = "企业ID不正确";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // Uses the same joins and fixed conditions as Select but selects only stock_qty, so
            // the same nonzero-stock and display rules apply.
            strSql.Append(" select b.stock_qty   from view_item_info a  ");
            strSql.Append(" join bi_t_cm_grp e on (a.item_cmgrp_no = e.grp_no)  join bi_t_item_color f on (a.item_no = f.item_no)  ");
            strSql.Append("  cross join bi_t_branch_info d  ");
            strSql.Append("  left join ic_v_branch_stock b on a.item_no=b.item_no and b.branch_no=d.branch_no and b.color_no = f.color_no and b.cm_no = e.cm_no  ");
            strSql.Append("  left join ic_t_branch_stock_target c on c.item_no=a.item_no and c.branch_no=d.branch_no  ");
            strSql.Append("  left join ic_t_maxmin_store g on g.item_no = a.item_no and g.branch_no = d.branch_no and g.color_no = f.color_no and g.cm_no = e.cm_no  ");
            strSql.Append("  left join bi_t_item_smbarcode h on (a.item_no = h.item_no and f.color_no = h.color_no and e.cm_no = h.cm_no)  ");
            strSql.Append("   where len(d.branch_no) = 4 and a.item_have_stock = '1' and ( a.item_display_flag <> '0' or '0'='1' )  and  ( isnull(b.stock_qty,0) <> 0 or '0'='1' ) ");
            strSql.Append(" and ( a.item_sale_no <> 'C' or '0'='0' )  and  a.item_combine_Sta in ('0','5','6','7','8','9')  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Unlike Select, the branch must match exactly here.
                strSql.AppendFormat(" and  d.branch_no ='{0}'", SafeSql(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                // The search key is resolved through BizGoods.GetInfo to a single item. A null
                // result or a null item_subno ends the call with bResult false. Otherwise the
                // query is limited to the resolved item_no.
                var goodsInfo = new BizGoods().GetInfo(param.sechKey);
                if (goodsInfo == null || goodsInfo.item_subno == null)
                {
                    return result;
                }

                strSql.AppendFormat(" and  a.item_no='{0}'", SafeSql(goodsInfo.item_no));
            }
            if (!string.IsNullOrWhiteSpace(param.colorcm_barcode))
            {
                strSql.AppendFormat(" and  h.barcode ='{0}'", SafeSql(param.colorcm_barcode));
            }
            Log.WriteDebug(typeof(BizStock), "获取库存数量:" + UtilityHandler.ToStringEx(strSql));
            DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
            // Only the first row's stock_qty is returned. Several rows can match: one per
            // color/cm, and one per branch when no branch is given. The SQL has no ORDER BY, so
            // which row comes first is up to the server.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = UtilityHandler.ToDecimalEx(dt.Rows[0]["stock_qty"]);
            }
            else
            {
                // No matching row is reported as a successful zero, because the query itself
                // filters out zero-stock combinations.
                result.oResult=0;
            }
            
            result.bResult = true;
            // The preset failure text is cleared on success.
            result.errMsg = "";
            return result;
        }
        #region 库存调拨单(异价调拨单)
        #region 查询库存调拨单(异价调拨单)主表
        public override Result SelectKcdbMaster(PosOrderParam param)
        {
            // SelectKcdbMaster lists header rows of ic_t_inout_store_master whose trans_no is 'G'.
            // It filters by approval, branches, people, sheet number and operation date, and
            // returns JSON ic_t_inout_store_master models without paging.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.trans_no,a.sheet_no,a.db_no,a.branch_no,a.d_branch_no,a.voucher_no,a.total_amount,a.inout_amount,");
            strSql.Append(" a.coin_no,a.pay_way, a.tax_amount, a.discount,a.pay_date,a.approve_flag,a.oper_date,a.oper_id,a.display_flag,");
            // c_in_qty is a correlated sum of in_qty over the sheet's detail lines, computed for
            // each header row.
            strSql.Append(" (select sum(in_qty) from ic_t_inout_store_detail where sheet_no = a.sheet_no ) as c_in_qty, ");
            strSql.Append(" a.other1, a.other2, a.other3,a.deal_man,a.old_no, a.cm_branch,a.approve_man,a.approve_date,a.sale_no,a.supcust_no, ");
            strSql.Append(" a.num1, a.num2, a.num3, a.approveed_id,a.del_flag,a.del_operid,a.del_date, ");
            // sheet_status comes from the database function fn_get_sheet_status, given the sheet
            // number and its approval and delete flags.
            strSql.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag) as sheet_status  ");
            strSql.Append(" FROM ic_t_inout_store_master  a ");
            strSql.Append(" WHERE  a.trans_no ='G' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // approve_flag "-1" keeps every sheet whose flag is not '0'. Rows with a null flag
                // are excluded too, since != against null is not true. Any other value is matched
                // exactly.
                if (param.approve_flag == "-1")
                {
                    strSql.Append(" and a.approve_flag!='0'");
                }
                else
                {
                    strSql.AppendFormat(" and a.approve_flag='{0}'", SafeSql(param.approve_flag));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                var _str = param.branchNo;
                // Source and destination branches are prefix matches, so a two-character value
                // covers every branch starting with it.
                strSql.AppendFormat(" and a.branch_no like '{0}%'", SafeSql(_str));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                strSql.AppendFormat(" and a.d_branch_no like '{0}%'", SafeSql(param.d_branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and a.deal_man='{0}'", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and a.oper_id='{0}'", SafeSql(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // The sheet number is a substring match here, so a partial number can return
                // several sheets.
                strSql.AppendFormat(" and a.sheet_no like '%{0}%'", SafeSql(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                // The end date is applied only together with a begin date; an endDate sent alone
                // is ignored.
                strSql.AppendFormat(" and a.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and a.[oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizStock), " 库存调拨单(异价调拨单)查询主表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToKcdbModel(dt));
            }
            else
            {
                // An empty result still returns bResult true, with sErrCode set to the noFindData
                // code and oResult left unset.
                errorEr = ErrorCode.noFindData;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;

        }
        /// <summary>
        /// Maps header rows to ic_t_inout_store_master with softid fixed at -5. Date columns are
        /// parsed from their text form only when that text is non-empty, so a null date leaves the
        /// model's default in place.
        /// </summary>
        public List<ic_t_inout_store_master> DataRowToKcdbModel(DataTable dts)
        {
            List<ic_t_inout_store_master> listResult = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_master();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["pay_date"] != null && UtilityHandler.ToStringEx(row["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(row["pay_date"]));
                }

                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                model.trans_no = UtilityHandler.ToStringEx(row["trans_no"]);
                model.db_no = UtilityHandler.ToStringEx(row["db_no"]);

                model.d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                model.total_amount = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.inout_amount = UtilityHandler.ToDecimalEx(row["inout_amount"]);
                model.coin_no = UtilityHandler.ToStringEx(row["coin_no"]);
                model.display_flag = UtilityHandler.ToStringEx(row["display_flag"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]); 
                model.cm_branch = UtilityHandler.ToStringEx(row["cm_branch"]);
                model.deal_man = UtilityHandler.ToStringEx(row["deal_man"]);
                model.approve_man = UtilityHandler.ToStringEx(row["approve_man"]);
                model.sale_no = UtilityHandler.ToStringEx(row["sale_no"]);
                model.approveed_id = UtilityHandler.ToStringEx(row["approveed_id"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);
                model.supcust_no = UtilityHandler.ToStringEx(row["supcust_no"]);
                listResult.Add(model);
            }
            return listResult;
        }
        #endregion
        #region 查询库存调拨单(异价调拨单)明细表
        public override Result SelectKcdbDetail(PosOrderParam param)
        {
            // SelectKcdbDetail returns the detail lines of one sheet, ordered by sheet_sort, with
            // item data and summed stock for the source and destination side. When lines exist, it
            // also runs a batch that loads them into #tmp_item_stock and calls
            // pr_get_item_stock_info, then reads the lines again.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // The first query gives the lines as stored. Its bw_stock_qty and bw_stock_qty_d sum
            // ic_v_branch_stock over every branch whose number starts with the branch value in the
            // row, for the row's item, color and cm.
            strSql.Append(" select b.flow_id,b.sheet_sort, b.sheet_no, b.item_no, b.unit_no, b.unit_factor, b.in_qty, b.orgi_price, b.valid_price, b.sub_amount,a.color_no,a.cm_no, ");
            strSql.Append(" b.valid_date,b.other1,b.other2,b.other3, b.num1, b.num2, b.num3, b.barcode, b.sheet_sort, b.appoint_type,b.appoint_pact,b.appoint_no, ");
            strSql.Append(" b.appoint_sort,b.appoint_dsort,b.appoint_qty,b.appoint_tkey,b.tax,b.is_tax,b.tax_amt,b.real_nprice,b.sub_namt,b.birth_date, ");
            strSql.Append(" c.item_subno,c.item_name,c.item_subname, c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_product_area,  ");
            strSql.Append(" c.item_price,c.item_base_price,c.item_sale_price,c.item_vip_price,c.item_sup_no,c.item_counter_code,c.item_barcode,c.item_valid_day, ");
            strSql.Append(" '' as bw_storage,'' as bw_storage_d,0.0000 as bw_stock_qty,0.0000 as bw_stock_qty_d,b.approve_date,a.branch_no,a.d_branch_no,  ");
            strSql.Append(" bw_stock_qty =(SELECT sum(stock_qty) FROM ic_v_branch_stock WHERE branch_no LIKE b.branch_no+'%' AND item_no =a.item_no AND cm_no = a.cm_no AND color_no = a.color_no), ");
            strSql.Append(" bw_stock_qty_d=(SELECT sum(stock_qty) FROM ic_v_branch_stock WHERE branch_no LIKE b.d_branch_no+'%' AND item_no =a.item_no AND cm_no = a.cm_no AND color_no = a.color_no)  ");
            // The item_no condition on the comma join drops lines whose item is missing from
            // view_item_info. The master join is a left join, so its columns may be null.
            strSql.Append(" FROM ic_t_inout_store_detail b left join ic_t_inout_store_master a on (a.sheet_no = b.sheet_no), view_item_info c ");
            strSql.AppendFormat(" WHERE  b.item_no = c.item_no  and b.sheet_no='{0}' ", SafeSql(param.sheetNo));
            strSql.Append("  ORDER BY b.sheet_sort ");

            Log.WriteDebug(typeof(BizStock), "库存调拨单(异价调拨单)查询明细表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            // The batch runs only when the sheet has at least one line; otherwise noFindData is
            // reported.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                //保证库存是正确的
                List<string> items = new List<string>();
                StringBuilder sqlBuilder = new StringBuilder();
                //获取数据批次格式(开始)
                sqlBuilder.Append(" if exists(select * from tempdb.dbo.sysobjects where id = object_id('tempdb.dbo.#tmp_item_stock')) drop table #tmp_item_stock  ");
                items.Add(UtilityHandler.ToStringEx(sqlBuilder));
                sqlBuilder = new StringBuilder();
                // WHERE 1 = 2 matches no row, so this copies only the column layout of
                // tmp_item_stock into an empty temporary table.
                sqlBuilder.Append("  select * into #tmp_item_stock from tmp_item_stock where 1 = 2  ");
                items.Add(UtilityHandler.ToStringEx(sqlBuilder));

                //插入数据
                int i = 1;
                string branch_no = string.Empty;
                string d_branch_no = string.Empty;
                foreach (DataRow row in dt.Rows)
                {
                    // branch_no and d_branch_no are overwritten on every pass, so the procedure
                    // call after the loop uses the values from the last line.
                    branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                    d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                    sqlBuilder = new StringBuilder();
                    // One INSERT per line. row_id takes the line's sheet_sort, so the final query
                    // can match each line back by item, sheet_sort, color and cm.
                    sqlBuilder.Append("INSERT INTO #tmp_item_stock ( row_id, item_no, unit_factor, color_no, cm_no )  ");
                    sqlBuilder.AppendFormat(" VALUES ( {0}, '{1}',{2},",
                        UtilityHandler.ToIntEx(row["sheet_sort"]),
                        SafeSql(UtilityHandler.ToStringEx(row["item_no"])),
                        UtilityHandler.ToDecimalEx(row["unit_factor"]));
                    sqlBuilder.AppendFormat(" '{0}', '{1}'); ",
                        SafeSql(UtilityHandler.ToStringEx(row["color_no"])),
                        SafeSql(UtilityHandler.ToStringEx(row["cm_no"])));
                    // Each INSERT is its own entry in the list and runs in order, after the
                    // statements that create the temporary table.
                    items.Add(UtilityHandler.ToStringEx(sqlBuilder));
                    i = i + 1;
                }
                //执行存储过程
                sqlBuilder = new StringBuilder();
                // Called with the source branch, the destination branch, the source branch again,
                // and fixed arguments. What it writes is decided inside pr_get_item_stock_info.
                sqlBuilder.AppendFormat(
                    " exec pr_get_item_stock_info '{0}','{1}','{2}','0','0','IG','1'  ",SafeSql(branch_no), SafeSql(d_branch_no), SafeSql(branch_no));
                items.Add(UtilityHandler.ToStringEx(sqlBuilder));

                //查询数据 
                strSql = new StringBuilder();
                // The second query repeats the first one's columns and adds the temporary table as
                // a further join.
                strSql.Append(" select b.flow_id,b.sheet_sort, b.sheet_no, b.item_no, b.unit_no, b.unit_factor, b.in_qty, b.orgi_price, b.valid_price, b.sub_amount,a.color_no,a.cm_no,  ");
                strSql.Append(" b.valid_date,b.other1,b.other2,b.other3, b.num1, b.num2, b.num3, b.barcode, b.sheet_sort, b.appoint_type,b.appoint_pact,b.appoint_no, ");
                strSql.Append(" b.appoint_sort,b.appoint_dsort,b.appoint_qty,b.appoint_tkey,b.tax,b.is_tax,b.tax_amt,b.real_nprice,b.sub_namt,b.birth_date, ");
                strSql.Append(" c.item_subno,c.item_name,c.item_subname, c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_product_area,  ");
                strSql.Append(" c.item_price,c.item_base_price,c.item_sale_price,c.item_vip_price,c.item_sup_no,c.item_counter_code,c.item_barcode,c.item_valid_day, ");
                strSql.Append(" '' as bw_storage,'' as bw_storage_d,0.0000 as bw_stock_qty,0.0000 as bw_stock_qty_d,b.approve_date,a.branch_no,a.d_branch_no,  ");
                strSql.Append(" bw_stock_qty =(SELECT sum(stock_qty) FROM ic_v_branch_stock WHERE branch_no LIKE b.branch_no+'%' AND item_no =a.item_no AND cm_no = a.cm_no AND color_no = a.color_no), ");
                strSql.Append(" bw_stock_qty_d=(SELECT sum(stock_qty) FROM ic_v_branch_stock WHERE branch_no LIKE b.d_branch_no+'%' AND item_no =a.item_no AND cm_no = a.cm_no AND color_no = a.color_no)  ");
                strSql.Append(" FROM ic_t_inout_store_detail b  ");
                // A left join on item, line number (row_id), color and cm, so every line is kept
                // whether or not the temporary table has a matching row.
                strSql.Append(" left join #tmp_item_stock d on b.item_no=d.item_no and b.sheet_sort =d.row_id and b.color_no=d.color_no and b.cm_no=d.cm_no ");
                strSql.Append(" left join ic_t_inout_store_master a on (a.sheet_no = b.sheet_no), ");
                strSql.Append("  view_item_info c ");
                strSql.AppendFormat(" WHERE  b.item_no = c.item_no  and b.sheet_no='{0}' ", SafeSql(param.sheetNo));
                strSql.Append("  ORDER BY b.sheet_sort ");
                DataTable dt1 = null;
                string error = string.Empty;
                // The temporary-table statements, the procedure call and this query run as one
                // transaction through ExecuteSqlTranByQuery, which keeps the local temporary table
                // on the connection that reads it. Any failure text comes back in error.
                DbHelperSQL.ExecuteSqlTranByQuery(items, UtilityHandler.ToStringEx(strSql),ref error, out dt1);
                //返回数据
                if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                {
                    // The second result is used when it has rows. Otherwise the lines from the
                    // first query are mapped, so a failed or empty batch still returns the sheet's
                    // lines.
                    List<ic_t_inout_store_detail> listResult = ToKcdbDetalModel(dt1);
                    result.oResult = JsonHelp.ToString(listResult);
                }
                else
                {
                    List<ic_t_inout_store_detail> listResult = ToKcdbDetalModel(dt);
                    result.oResult = JsonHelp.ToString(listResult);
                }
            }
            else
            {
                // The sheet has no lines: the call succeeds with the noFindData code and no
                // oResult.
                errorEr = ErrorCode.noFindData;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;

        }
        /// <summary>
        /// Maps detail rows to ic_t_inout_store_detail with softid -5, moving birth_date into
        /// begin_date. Item numbers are prefixed as described below.
        /// </summary>
        public List<ic_t_inout_store_detail> ToKcdbDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> listResult = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_detail();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                model.item_no = UtilityHandler.ToStringEx(row["item_no"]);
                model.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                model.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                // Any non-blank item_no that does not contain "PK" gets 'S' in front, so 1001
                // becomes S1001. An item number that contains PK is left as read.
                if (!string.IsNullOrWhiteSpace(model.item_no) && !model.item_no.Contains("PK"))
                {
                    model.item_no = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                model.unit_factor = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.in_qty = UtilityHandler.ToDecimalEx(row["in_qty"]);
                model.orgi_price = UtilityHandler.ToDecimalEx(row["orgi_price"]);
                model.valid_price = UtilityHandler.ToDecimalEx(row["valid_price"]);
                model.sub_amount = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                model.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                if (row["birth_date"] != null && UtilityHandler.ToStringEx(row["birth_date"]) != "")
                {
                    model.begin_date = DateTime.Parse(UtilityHandler.ToStringEx(row["birth_date"]));
                }
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.bw_storage = UtilityHandler.ToStringEx(row["bw_storage"]);
                model.bw_stock_qty = UtilityHandler.ToDecimalEx(row["bw_stock_qty"]);
                model.bw_storage_d = UtilityHandler.ToStringEx(row["bw_storage_d"]);
                model.bw_stock_qty_d = UtilityHandler.ToDecimalEx(row["bw_stock_qty_d"]);
                model.tax = UtilityHandler.ToDecimalEx(row["tax"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(row["tax_amt"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(row["real_nprice"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(row["sub_namt"]);

                listResult.Add(model);
            }
            return listResult;
        }
        #endregion
        #endregion
        #region 平价调拨单
        #region 查询平价调拨单主表
        public override Result SelectPjdbMaster(PosOrderParam param)
        {
            // SelectPjdbMaster is the same header query as SelectKcdbMaster but for trans_no 'G2'.
            // It has no oper_id filter and sorts by sheet_no descending.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT trans_no,sheet_no,db_no,branch_no,d_branch_no,voucher_no,total_amount,inout_amount,tax_amount,");
            strSql.Append(" (select sum(in_qty) from ic_t_inout_store_detail where sheet_no = T1.sheet_no ) as c_in_qty, ");
            strSql.Append(" coin_no,pay_way,pay_date,discount,approve_flag,oper_date,oper_id,display_flag,other1,other2,other3,");
            strSql.Append("deal_man,old_no,cm_branch,approve_man,approve_date,num1, num2, num3,approveed_id,del_flag, ");
            strSql.Append("del_operid, del_date, dbo.fn_get_sheet_status(T1.sheet_no,T1.approve_flag,T1.del_flag) as sheet_status ");
            strSql.Append(" FROM ic_t_inout_store_master  T1 ");
            strSql.Append(" WHERE trans_no ='G2' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                if (param.approve_flag == "-1")
                {
                    // "-1" again means any flag other than '0' and leaves out null flags; other
                    // values match exactly.
                    strSql.Append(" and T1.approve_flag!='0'");
                }
                else
                {
                    strSql.AppendFormat(" and T1.approve_flag='{0}'", SafeSql(param.approve_flag));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                var _str = param.branchNo;
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SafeSql(_str));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                strSql.AppendFormat(" and T1.d_branch_no like '{0}%'", SafeSql(param.d_branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T1.deal_man='{0}'", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.sheet_no like '%{0}%'", SafeSql(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }
            // Newest sheet numbers come first, as far as the sheet number orders them as text.
            strSql.Append(" order by sheet_no desc ");
            Log.WriteDebug(typeof(BizStock), " 平价调拨单查询主表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPjdbModel(dt));
            }
            else
            {
                errorEr = ErrorCode.noFindData;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;

        }
        /// <summary>
        /// Maps 'G2' headers with softid -5, copying sheet_status, tax and discount amounts,
        /// c_in_qty, pay_way and other1 to other3 along with the fields the other header mappers
        /// take.
        /// </summary>
        public List<ic_t_inout_store_master> DataRowToPjdbModel(DataTable dts)
        {
            List<ic_t_inout_store_master> listResult = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_master();
                model.softid = -5;
                model.trans_no = UtilityHandler.ToStringEx(row["trans_no"]);
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.db_no = UtilityHandler.ToStringEx(row["db_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);

                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["pay_date"] != null && UtilityHandler.ToStringEx(row["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(row["pay_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);

                model.total_amount = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.inout_amount = UtilityHandler.ToDecimalEx(row["inout_amount"]);
                model.tax_amount = UtilityHandler.ToDecimalEx(row["tax_amount"]);
                model.discount = UtilityHandler.ToDecimalEx(row["discount"]);
                model.c_in_qty = UtilityHandler.ToDecimalEx(row["c_in_qty"]);

                model.coin_no = UtilityHandler.ToStringEx(row["coin_no"]);
                model.pay_way = UtilityHandler.ToStringEx(row["pay_way"]);
                model.display_flag = UtilityHandler.ToStringEx(row["display_flag"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.other2 = UtilityHandler.ToStringEx(row["other2"]);
                model.other3 = UtilityHandler.ToStringEx(row["other3"]);
                model.cm_branch = UtilityHandler.ToStringEx(row["cm_branch"]);

                model.deal_man = UtilityHandler.ToStringEx(row["deal_man"]);
                model.approve_man = UtilityHandler.ToStringEx(row["approve_man"]);
                model.sheet_status = UtilityHandler.ToStringEx(row["sheet_status"]);
                model.approveed_id = UtilityHandler.ToStringEx(row["approveed_id"]);
                listResult.Add(model);
            }
            return listResult;
        }
        #endregion
        #region 查询平价调拨单明细表
        public override Result SelectPjdbDetail(PosOrderParam param)
        {
            // SelectPjdbDetail returns the detail lines of one 'G2' sheet, using the same two-step
            // batch as SelectKcdbDetail. Here price and amount columns stay hidden until the sheet
            // is approved.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_id,a.sheet_no,a.item_no,a.unit_no,a.unit_factor,a.in_qty,a.orgi_price,a.color_no,a.cm_no, ");
            // When the master's approve_flag is not '1' (a missing master counts as '0'),
            // valid_price, sub_amount, is_tax, tax_amt, real_nprice and sub_namt come back null.
            // Only approved sheets expose them.
            strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.valid_price else null end as valid_price, ");
            strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.sub_amount else null end as sub_amount, ");
            strSql.Append(" a.birth_date as begin_date,a.valid_date,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.barcode, ");
            strSql.Append(" a.sheet_sort,a.appoint_type,a.appoint_pact,a.appoint_no,a.appoint_sort,a.appoint_dsort,a.appoint_qty,a.appoint_tkey,a.tax, ");
            strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.is_tax else null end as is_tax, ");
            strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.tax_amt else null end as tax_amt, ");
            strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.real_nprice else null end as real_nprice, ");
            strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.sub_namt else null end as sub_namt, ");
            strSql.Append(" c.item_subno,c.item_name,c.item_subname,c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size, ");
            strSql.Append(" c.item_product_area,c.item_price,c.item_base_price,c.item_sale_price,c.item_vip_price,c.item_sup_no,c.item_counter_code, ");
            strSql.Append(" c.item_barcode,c.item_valid_day,c.item_barcode,  '' as bw_storage,'' as bw_storage_d,a.approve_date,b.branch_no,b.d_branch_no, ");
            // Here b is the master, so stock is summed over branches whose numbers start with the
            // sheet's source and destination branches, for the line's item, color and cm.
            strSql.Append(" bw_stock_qty =(SELECT sum(stock_qty) FROM ic_v_branch_stock WHERE branch_no LIKE b.branch_no+'%' AND item_no =a.item_no AND cm_no = a.cm_no AND color_no = a.color_no),  ");
            strSql.Append(" bw_stock_qty_d=(SELECT sum(stock_qty) FROM ic_v_branch_stock WHERE branch_no LIKE b.d_branch_no+'%' AND item_no =a.item_no AND cm_no = a.cm_no AND color_no = a.color_no)  ");
            strSql.Append("  FROM ic_t_inout_store_detail a left join ic_t_inout_store_master b on (a.sheet_no = b.sheet_no), ");
            strSql.Append("  view_item_info c ");
            strSql.Append("  WHERE a.item_no = c.item_no and ");
            strSql.AppendFormat(" a.sheet_no ='{0}' ", SafeSql(param.sheetNo));
            strSql.Append("  ORDER BY a.sheet_sort ");

            Log.WriteDebug(typeof(BizStock), "平价调拨单查询细表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                //保证库存是正确的
                List<string> items = new List<string>();
                StringBuilder sqlBuilder = new StringBuilder();
                //获取数据批次格式(开始)
                sqlBuilder.Append(" if exists(select * from tempdb.dbo.sysobjects where id = object_id('tempdb.dbo.#tmp_item_stock')) drop table #tmp_item_stock  ");
                items.Add(UtilityHandler.ToStringEx(sqlBuilder));
                sqlBuilder = new StringBuilder();
                sqlBuilder.Append("  select * into #tmp_item_stock from tmp_item_stock where 1 = 2  ");
                items.Add(UtilityHandler.ToStringEx(sqlBuilder));

                //插入数据
                int i = 1;
                string branch_no = string.Empty;
                string d_branch_no = string.Empty;
                foreach (DataRow row in dt.Rows)
                {
                    // As in SelectKcdbDetail, the procedure receives the branch values of the last
                    // line read.
                    branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                    d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                    sqlBuilder = new StringBuilder();
                    sqlBuilder.Append("INSERT INTO #tmp_item_stock ( row_id, item_no, unit_factor, color_no, cm_no )  ");
                    sqlBuilder.AppendFormat(" VALUES ( {0}, '{1}',{2},",
                        UtilityHandler.ToIntEx(row["sheet_sort"]),
                        SafeSql(UtilityHandler.ToStringEx(row["item_no"])),
                        UtilityHandler.ToDecimalEx(row["unit_factor"]));
                    sqlBuilder.AppendFormat(" '{0}', '{1}'); ",
                        SafeSql(UtilityHandler.ToStringEx(row["color_no"])),
                        SafeSql(UtilityHandler.ToStringEx(row["cm_no"])));
                    items.Add(UtilityHandler.ToStringEx(sqlBuilder));
                    i = i + 1;
                }
                //执行存储过程
                sqlBuilder = new StringBuilder();
                sqlBuilder.AppendFormat(
                    " exec pr_get_item_stock_info '{0}','{1}','{2}','0','0','IG','1' ",SafeSql(branch_no), SafeSql(d_branch_no), SafeSql(branch_no));
                items.Add(UtilityHandler.ToStringEx(sqlBuilder));

                //查询数据 
                strSql = new StringBuilder();
                strSql.Append(" SELECT a.flow_id,a.sheet_no,a.item_no,a.unit_no,a.unit_factor,a.in_qty,a.orgi_price,a.color_no,a.cm_no, ");
                strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.valid_price else null end as valid_price, ");
                strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.sub_amount else null end as sub_amount, ");
                strSql.Append(" a.birth_date as begin_date, a.valid_date, a.other1, a.other2, a.other3, a.num1, a.num2, a.num3, a.barcode, ");
                strSql.Append(" a.sheet_sort,a.appoint_type,a.appoint_pact,a.appoint_no,a.appoint_sort,a.appoint_dsort,a.appoint_qty,a.appoint_tkey,a.tax, ");
                strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.is_tax else null end as is_tax, ");
                strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.tax_amt else null end as tax_amt, ");
                strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.real_nprice else null end as real_nprice, ");
                strSql.Append(" case when isnull(b.approve_flag,'0') = '1' then a.sub_namt else null end as sub_namt, ");
                strSql.Append(" c.item_subno,c.item_name,c.item_subname,c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size, ");
                strSql.Append(" c.item_product_area,c.item_price,c.item_base_price,c.item_sale_price,c.item_vip_price,c.item_sup_no, ");
                // This version reads bw_storage and bw_storage_d from #tmp_item_stock. They hold
                // whatever pr_get_item_stock_info left for the matching line, and are null when no
                // temporary row matches.
                strSql.Append(" c.item_counter_code,c.item_barcode,c.item_valid_day,c.item_barcode, d.bw_storage,d.bw_storage_d,a.approve_date, ");
                strSql.Append(" bw_stock_qty =(SELECT sum ( stock_qty ) FROM ic_v_branch_stock WHERE branch_no LIKE b.branch_no+'%' AND item_no =a.item_no AND cm_no = a.cm_no AND color_no = a.color_no),  ");
                strSql.Append(" bw_stock_qty_d=(SELECT sum ( stock_qty ) FROM ic_v_branch_stock WHERE branch_no LIKE b.d_branch_no+'%' AND item_no =a.item_no AND cm_no = a.cm_no AND color_no = a.color_no)  ");
                strSql.Append("  FROM ic_t_inout_store_detail a ");
                strSql.Append(" left join #tmp_item_stock d on a.item_no=d.item_no and a.sheet_sort =d.row_id and a.color_no=d.color_no and a.cm_no=d.cm_no ");
                strSql.Append(" left join ic_t_inout_store_master b on (a.sheet_no = b.sheet_no), ");
                strSql.Append("  view_item_info c ");
                strSql.Append("  WHERE a.item_no = c.item_no and ");
                strSql.AppendFormat(" a.sheet_no ='{0}' ", SafeSql(param.sheetNo));
                strSql.Append("  ORDER BY a.sheet_sort ");
                DataTable dt1 = null;
                string error = string.Empty;
                DbHelperSQL.ExecuteSqlTranByQuery(items, UtilityHandler.ToStringEx(strSql),ref error, out dt1);
                //返回数据
                if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                {
                    // Falls back to the first query's rows when the batch returns none, so the
                    // caller still gets the sheet's lines.
                    List<ic_t_inout_store_detail> listResult = ToPjdbDetalModel(dt1);
                    result.oResult = JsonHelp.ToString(listResult);
                }
                else
                {
                    List<ic_t_inout_store_detail> listResult = ToPjdbDetalModel(dt);
                    result.oResult = JsonHelp.ToString(listResult);
                }
            }
            else
            {
                errorEr = ErrorCode.noFindData;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;

        }
        /// <summary>
        /// Same mapping as ToKcdbDetalModel, except that the date is read from the begin_date alias
        /// this query produces.
        /// </summary>
        public List<ic_t_inout_store_detail> ToPjdbDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> listResult = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_detail();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                model.item_no = UtilityHandler.ToStringEx(row["item_no"]);
                model.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                model.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                // Same 'S' prefix rule as the other transfer mapper: non-blank numbers without
                // "PK" are prefixed.
                if (!string.IsNullOrWhiteSpace(model.item_no) && !model.item_no.Contains("PK"))
                {
                    model.item_no = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                model.unit_factor = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.in_qty = UtilityHandler.ToDecimalEx(row["in_qty"]);
                model.orgi_price = UtilityHandler.ToDecimalEx(row["orgi_price"]);
                model.valid_price = UtilityHandler.ToDecimalEx(row["valid_price"]);
                model.sub_amount = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                model.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                if (row["begin_date"] != null && UtilityHandler.ToStringEx(row["begin_date"]) != "")
                {
                    model.begin_date = DateTime.Parse(UtilityHandler.ToStringEx(row["begin_date"]));
                }
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.bw_storage = UtilityHandler.ToStringEx(row["bw_storage"]);
                model.bw_stock_qty = UtilityHandler.ToDecimalEx(row["bw_stock_qty"]);
                model.bw_storage_d = UtilityHandler.ToStringEx(row["bw_storage_d"]);
                model.bw_stock_qty_d = UtilityHandler.ToDecimalEx(row["bw_stock_qty_d"]);
                model.tax = UtilityHandler.ToDecimalEx(row["tax"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(row["tax_amt"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(row["real_nprice"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(row["sub_namt"]);
                listResult.Add(model);
            }
            return listResult;
        }
        #endregion
        #endregion

        #region 其他出入库单
        #region 查询平其他出入库单类型
        public override Result SelectQtcrkTrans(string param)
        {
            // SelectQtcrkTrans lists the transaction codes in sys_t_trans_code whose trans_flag is
            // not '0', ordered by trans_flag descending then trans_no. They are returned as JSON
            // QtcrkTransResult items.
            Result result = new Result();
            result.bResult = false;
            // Default failure text, kept if an exception escapes before success.
            result.errMsg = "获取其他出入库单类型失败！";
            // The softid arrives as a string and must equal "-5" after trimming. A null string
            // throws inside this try, so the catch returns the exception message with bResult
            // false.
            try
            {
                //验证策略
                if (!param.Trim().Equals("-5"))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                StringBuilder sqlBuilder = new StringBuilder();
                // AppendFormat is given no arguments here, so the text must not contain braces, or
                // formatting throws.
                sqlBuilder.AppendFormat("SELECT trans_name,trans_no,trans_flag  FROM sys_t_trans_code WHERE trans_flag <> '0' ORDER BY trans_flag desc,trans_no  ");


                string strSql = sqlBuilder.ToString();
                DataTable dt = DbHelperSQL.QueryTable(strSql);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    QtcrkTransResult item = null;
                    List<QtcrkTransResult> list = new List<QtcrkTransResult>();
                    foreach (DataRow row in dt.Rows)
                    {
                        item = new QtcrkTransResult();
                        item.trans_no = UtilityHandler.ToStringEx(row["trans_no"]);
                        item.trans_name = UtilityHandler.ToStringEx(row["trans_name"]);
                        item.trans_flag = UtilityHandler.ToStringEx(row["trans_flag"]);
                        list.Add(item);

                    }

                    result.oResult = JsonHelp.ToString(list);
                }
                else
                {
                    // No codes found: the call succeeds with the noFindData code and an
                    // explanatory message.
                    errorEr = ErrorCode.noFindData;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    result.errMsg = "数据正常返回，但查无此数据";
                }
                result.bResult = true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and its message returned, leaving bResult false.
                Log.WriteLog(typeof(BizStock), ex);
                result.errMsg = ex.Message;
            }
            return result;
        }
        #endregion
        #region 查询其他出入库单主表
        public override Result SelectQtcrkMaster(PosOrderParam param)
        {
            // SelectQtcrkMaster returns headers of every sheet whose trans_no is one of the codes
            // with trans_flag not '0', the same set that SelectQtcrkTrans lists.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT trans_no,sheet_no,db_no,branch_no,total_amount,inout_amount,coin_no,pay_date,supcust_no,old_no,");
            strSql.Append("approve_flag,oper_date,oper_id,display_flag,other1,cm_branch,deal_man,approve_man,sale_no,approveed_id,approve_date ");
            strSql.Append(" FROM ic_t_inout_store_master  T1 ");
            strSql.Append(" WHERE  1=1 ");
            strSql.Append("   and trans_no in( SELECT trans_no  FROM sys_t_trans_code WHERE trans_flag <> '0' ) ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL turns a missing flag into '0', so asking for '0' also returns sheets with
                // no flag. This method has no "-1" shortcut.
                strSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SafeSql(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                var _str = param.branchNo;
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SafeSql(_str));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SafeSql(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T1.deal_man='{0}'", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // The sheet number must match exactly here, unlike the substring match in the
                // transfer-sheet queries.
                strSql.AppendFormat(" and T1.sheet_no='{0}'", SafeSql(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizStock), " 其他出入库单查询主表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToQtcrkModel(dt));
            }
            else
            {
                errorEr = ErrorCode.noFindData;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;

        }
        /// <summary>
        /// Maps these headers with softid -5, including old_no and supcust_no.
        /// </summary>
        public List<ic_t_inout_store_master> DataRowToQtcrkModel(DataTable dts)
        {
            List<ic_t_inout_store_master> listResult = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_master();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["pay_date"] != null && UtilityHandler.ToStringEx(row["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(row["pay_date"]));
                }

                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                model.trans_no = UtilityHandler.ToStringEx(row["trans_no"]);
                model.db_no = UtilityHandler.ToStringEx(row["db_no"]);

                model.total_amount = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.inout_amount = UtilityHandler.ToDecimalEx(row["inout_amount"]);
                model.coin_no = UtilityHandler.ToStringEx(row["coin_no"]);
                model.display_flag = UtilityHandler.ToStringEx(row["display_flag"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);

                model.cm_branch = UtilityHandler.ToStringEx(row["cm_branch"]);
                model.deal_man = UtilityHandler.ToStringEx(row["deal_man"]);
                model.approve_man = UtilityHandler.ToStringEx(row["approve_man"]);
                model.sale_no = UtilityHandler.ToStringEx(row["sale_no"]);
                model.approveed_id = UtilityHandler.ToStringEx(row["approveed_id"]);
                model.old_no = UtilityHandler.ToStringEx(row["old_no"]);
                model.supcust_no = UtilityHandler.ToStringEx(row["supcust_no"]);
                listResult.Add(model);
            }
            return listResult;
        }
        #endregion
        #region 查询其他出入库单明细表
        public override SelReturnResult<List<ic_t_inout_store_detail>> SelectQtcrkDetail(PosOrderParam param)
        {
            // SelectQtcrkDetail returns the lines of one sheet as a typed list in the tResult of a
            // SelReturnResult, instead of JSON text.
            SelReturnResult<List<ic_t_inout_store_detail>> result = new SelReturnResult<List<ic_t_inout_store_detail>>();
            DataTable dt = new DataTable();
            result.boolReturn = false;
            if (param == null || param.softid != -5)
            {
                result.errmessage = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // The outer select puts 'S' in front of memo. In the inner select, memo already holds
            // the unit's item number, as described below.
            strSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.cm_no,aa.color_no,");
            strSql.Append(" aa.unit_factor,in_qty,valid_date,other1,c.item_subno,orgi_price,valid_price,sub_amount,source_price,order_freeqty ");
            strSql.Append(" from (");
            // When the joined unit row's memo is the base-unit label, the unit's item_no is used.
            // Otherwise memo itself is used, and it is null when no unit row matched.
            strSql.Append(" SELECT sheet_no,sheet_sort,case memo  when '基本单位' then b.item_no else memo end as memo,a.cm_no,a.color_no,");
            strSql.Append(" a.item_no,barcode,unit_no,a.unit_factor,in_qty,valid_date,orgi_price,other1,valid_price,sub_amount,source_price,order_freeqty  ");
            // A unit row matches when its item_no or its memo equals the line's item_no and its
            // unit_factor equals the line's. Several matching unit rows would repeat the line.
            strSql.Append(" FROM ic_t_inout_store_detail a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor  ");
            strSql.AppendFormat(" WHERE sheet_no='{0}' ", SafeSql(param.sheetNo));
            // bi_t_item_info is joined on the unprefixed memo, so item_subno is null when memo
            // names no item.
            strSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizStock), "其他出入库单查询明细表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.tResult = ToQtcrkDetalModel(dt);
            }
            // Success is reported even when there are no lines; tResult is then left as the new
            // SelReturnResult had it.
            result.boolReturn = true;
            return result;

        }

        /// <summary>
        /// Maps the lines with softid -5, taking item_no from the prefixed memo column.
        /// </summary>
        public List<ic_t_inout_store_detail> ToQtcrkDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> listResult = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_detail();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                model.item_no = UtilityHandler.ToStringEx(row["memo"]);
                // When the prefixed memo is blank, 'S' plus the line's own item_no is used
                // instead, so a line with item_no 1001 and no unit match yields S1001.
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    model.item_no = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                model.unit_factor = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.in_qty = UtilityHandler.ToDecimalEx(row["in_qty"]);
                model.orgi_price = UtilityHandler.ToDecimalEx(row["orgi_price"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                model.valid_price = UtilityHandler.ToDecimalEx(row["valid_price"]);
                model.sub_amount = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                model.source_price = UtilityHandler.ToDecimalEx(row["source_price"]);
                model.order_freeqty = UtilityHandler.ToDecimalEx(row["order_freeqty"]);
                model.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                model.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                listResult.Add(model);
            }
            return listResult;
        }
        #endregion
        #endregion
        #region 综合调价单
        #region 查询综合调价单主表
        public override Result SelectPmMaster(PosOrderParam param)
        {
            // SelectPmMaster returns approved headers from pm_t_flow_main, each given the list of
            // its branches from pm_t_sheet_branch.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT sheet_no,branch_no,price_type,oper_date,oper_id,approve_flag, ");
            strSql.Append(" memo,deal_man,approve_man,approve_date,valid_flag,valid_date ");
            strSql.Append("  FROM pm_t_flow_main  T1 ");
            // A null approve_flag counts as '0', so only sheets explicitly flagged '1' are listed.
            strSql.Append(" WHERE  ISNULL(T1.approve_flag,'0')='1'  ");
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T1.deal_man='{0}'", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SafeSql(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.sheet_no='{0}'", SafeSql(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizStock), " 综合调价单查询主表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var models = DataRowToPmModel(dt);
                // One extra query per header reads pm_t_sheet_branch for that sheet_no. A sheet
                // with no rows there gets an empty branch_nos list.
                foreach (var model in models)
                {
                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.AppendFormat(" select * from pm_t_sheet_branch where sheet_no='{0}'", SafeSql(model.sheet_no));
                    DataTable dt1 = DbHelperSQL.QueryTable(strSql1.ToString());
                    List<string> branch_no = new List<string>();
                    foreach (DataRow dt2 in dt1.Rows)
                    {
                        string _brach_no = UtilityHandler.ToStringEx(dt2["branch_no"]);
                        branch_no.Add(_brach_no);
                    }
                    model.branch_nos = branch_no;
                }
                result.oResult = JsonHelp.ToString(models);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.noFindData;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps pm_t_flow_main rows to pm_t_flow_mainResult with softid -5, parsing oper_date,
        /// approve_date and valid_date only when their text is non-empty. branch_nos is filled
        /// afterwards by SelectPmMaster.
        /// </summary>
        public List<pm_t_flow_mainResult> DataRowToPmModel(DataTable dts)
        {
            List<pm_t_flow_mainResult> listResult = new List<pm_t_flow_mainResult>();
            pm_t_flow_mainResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new pm_t_flow_mainResult();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(row["deal_man"]);
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);

                model.price_type = UtilityHandler.ToStringEx(row["price_type"]);
                model.memo = UtilityHandler.ToStringEx(row["memo"]);
                model.approve_man = UtilityHandler.ToStringEx(row["approve_man"]);
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.valid_flag = UtilityHandler.ToStringEx(row["valid_flag"]);
                listResult.Add(model);
            }
            return listResult;
        }
        #endregion

        #region 调新价格
        /// <summary>
        /// 调新价格
        /// </summary>
        /// <param name="models">调价单集合</param>
        /// <returns></returns>
        public override Result SelectKcdbMasterAndDetail(List<kcUpdata> models)
        {

            // SelectKcdbMasterAndDetail prices every detail line of each sheet sent in through
            // Pr_GetTransPrice and totals the line amounts into the master's inout_amount. It then
            // returns all sheets as JSON. Nothing is written to the database here.
            Result result = new Result();
            SqlParameter[] parameters = null;
            foreach (kcUpdata model in models)
            {
                // The first sheet with no master, or with a softid other than -5, ends the whole
                // call. Sheets before it have been priced but are not returned.
                if (model.master == null || model.master.softid != -5) //softid为企业ID
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                decimal inout_amount = 0;
                string branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizStock), "3 参数  model.master.sheet_amt =" + model.master.sheet_no);
                foreach (var detail in model.detail)
                {
                    // Each line's item_no is checked through BizGoods.GetInfo, creating a new
                    // BizGoods each time. An unknown item stops the call with an error that names
                    // that item number.
                    bi_t_item_infoResult goodsInfo = new BizGoods().GetInfo(detail.item_no);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        result.errMsg = "客户退货单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    // The procedure arguments are the trans type, the sheet's branch, an empty
                    // supplier branch, the resolved item number, the line's unit factor and
                    // discount, and an option string.
                    parameters = new SqlParameter[]{
          new SqlParameter("@ac_trans_no",      SqlDbType.VarChar,  30),   //--交易类型
          new SqlParameter("@ac_branch_no",     SqlDbType.VarChar,   4),   //--部门号
          new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,  10),   //--供应商部门
          new SqlParameter("@ac_item_no",        SqlDbType.VarChar,  13),   //--条码
          new SqlParameter("@an_unit_factor",   SqlDbType.Decimal,    8),   //--单位折率
          new SqlParameter("@an_discount",      SqlDbType.Decimal,   18),   //--折扣  1
          new SqlParameter("@ac_otherarg",      SqlDbType.VarChar,  100)};  //--其他参数 /2 1/0
                    // The trans type and option string are the same for every line; only the
                    // branch, item, unit factor and discount vary.
                    parameters[0].Value = "IO";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = "";
                    parameters[3].Value = goodsInfo.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";

                    // RunProcedure returns the procedure's result as a DataSet whose table is
                    // named table1.
                    DataSet dataSet = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    // If no table comes back, the line keeps the valid_price and sub_amount it
                    // arrived with and adds nothing to the total.
                    if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0)
                    {
                        DataTable item_dt = dataSet.Tables[0];
                        // The price is read from the second column of the first row. sub_amount is
                        // that price times in_qty and is added to the sheet total; for example, a
                        // price of 12.50 and in_qty 4 give 50.00.
                        detail.valid_price = UtilityHandler.ToDecimalEx(item_dt.Rows[0][1]);
                        detail.sub_amount = UtilityHandler.ToDecimalEx(detail.valid_price) * UtilityHandler.ToDecimalEx(detail.in_qty);
                        inout_amount += UtilityHandler.ToDecimalEx(detail.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizStock), "5 参数 item_id " + detail.item_no + " ； detail.orgi_price =" + detail.orgi_price + "; detail.valid_price =" + detail.valid_price);
                }
                // The total replaces whatever inout_amount the master arrived with. A sheet whose
                // lines were all left unpriced gets 0.
                model.master.inout_amount = inout_amount;
                Log.WriteDebug(typeof(BizStock), "6 参数  model.master.sheet_amt =" + model.master.inout_amount);
            }


            result.oResult = JsonHelp.ToString(models);

            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;

        }
        #endregion

        #region 查询价格调整单(综合价格变动单)明细
        public override Result SelectPmDetail(PosOrderParam param)
        {
            // SelectPmDetail returns all price lines of one sheet from pm_t_price_flow_detial,
            // with item names, as JSON.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select a.flow_id,a.sheet_no,a.item_no,a.price_type,a.old_price,a.new_price,a.old_price2,a.new_price2,a.old_price3,a.new_price3,");
            strSql.Append(" a.old_price4,a.new_price4,a.old_price5,a.new_price5,a.old_price6,a.new_price6,a.old_price7,a.new_price7,a.old_price8,");
            strSql.Append(" a.new_price8,a.old_price9,a.new_price9,a.old_priceA,a.new_priceA,a.other1,a.stock_qty,a.branch_no,b.item_subno,b.item_name,");
            strSql.Append(" b.item_subname,b.item_unit_no,b.item_size,b.item_barcode ");
            // The comma join with a.item_no = b.item_no keeps only lines whose item exists in
            // view_item_info.
            strSql.Append(" FROM pm_t_price_flow_detial a,view_item_info b ");
            strSql.AppendFormat(" WHERE a.item_no=b.item_no and a.sheet_no='{0}' ", SafeSql(param.sheetNo));
            Log.WriteDebug(typeof(BizStock), "综合调价单查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToPmDetalModel(dt));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.noFindData;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;

        }
        /// <summary>
        /// Copies each row's old and new price pairs (the plain one, 2 to 9, and A) together with
        /// stock and item text into pm_t_price_flow_detialResult, with softid -5.
        /// </summary>
        public List<pm_t_price_flow_detialResult> ToPmDetalModel(DataTable dts)
        {
            List<pm_t_price_flow_detialResult> listResult = new List<pm_t_price_flow_detialResult>();
            pm_t_price_flow_detialResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new pm_t_price_flow_detialResult();
                model.softid = -5;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.item_unit_no = UtilityHandler.ToStringEx(row["item_unit_no"]);
                model.flow_id = UtilityHandler.ToDecimalEx(row["flow_id"]);
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.item_no = UtilityHandler.ToStringEx(row["item_no"]);

                model.price_type = UtilityHandler.ToStringEx(row["price_type"]);
                model.old_price = UtilityHandler.ToDecimalEx(row["old_price"]);
                model.new_price = UtilityHandler.ToDecimalEx(row["new_price"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.stock_qty = UtilityHandler.ToDecimalEx(row["stock_qty"]);

                model.old_price2 = UtilityHandler.ToDecimalEx(row["old_price2"]);
                model.old_price3 = UtilityHandler.ToDecimalEx(row["old_price3"]);
                model.old_price4 = UtilityHandler.ToDecimalEx(row["old_price4"]);
                model.old_price5 = UtilityHandler.ToDecimalEx(row["old_price5"]);
                model.new_price2 = UtilityHandler.ToDecimalEx(row["new_price2"]);
                model.new_price3 = UtilityHandler.ToDecimalEx(row["new_price3"]);
                model.new_price4 = UtilityHandler.ToDecimalEx(row["new_price4"]);
                model.new_price5 = UtilityHandler.ToDecimalEx(row["new_price5"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.old_price6 = UtilityHandler.ToDecimalEx(row["old_price6"]);
                model.old_price7 = UtilityHandler.ToDecimalEx(row["old_price7"]);
                model.old_price8 = UtilityHandler.ToDecimalEx(row["old_price8"]);
                model.old_price9 = UtilityHandler.ToDecimalEx(row["old_price9"]);
                model.old_priceA = UtilityHandler.ToDecimalEx(row["old_priceA"]);
                model.new_price6 = UtilityHandler.ToDecimalEx(row["new_price6"]);
                model.new_price7 = UtilityHandler.ToDecimalEx(row["new_price7"]);
                model.new_price8 = UtilityHandler.ToDecimalEx(row["new_price8"]);
                model.new_price9 = UtilityHandler.ToDecimalEx(row["new_price9"]);
                model.new_priceA = UtilityHandler.ToDecimalEx(row["new_priceA"]);

                model.item_subname = UtilityHandler.ToStringEx(row["item_subname"]);
                model.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                model.item_size = UtilityHandler.ToStringEx(row["item_size"]);
                model.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                model.item_barcode = UtilityHandler.ToStringEx(row["item_barcode"]);

                listResult.Add(model);
            }
            return listResult;
        }
        #endregion
        #endregion
        /// <summary>
        /// 获取商品实时库存(通过PK接口)
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result SelectStock(selStockParam param)
        {
            // Always throws NotSupportedException, so callers get an exception instead of a
            // Result.
            throw new NotSupportedException("不存在此接口");

        }
        /// <summary>
        /// 获取商品实时库存(通过PK接口)
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result SelectStockSum(selStockParam param)
        {
            // Always throws NotSupportedException, as SelectStock does.
            throw new NotSupportedException("不存在此接口");

        }
        /// <summary>
        /// 获取商品实时库存数量
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result SelShiShiStockList(ssStockParam param)
        {
            // SelShiShiStockList resolves each requested item to its related item numbers through
            // BizGoods.GetInfoPKIDList. It sums available and POS stock per color and cm for each
            // number, adding one itemStock per result row, or a zero entry when a number has no
            // stock rows.
            Result result = new Result();

            result.bResult = false;

            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select item_no,color_no,cm_no,sum(r_pos_stock_qty) as r_pos_stock_qty,sum(r_stock_qty) as r_stock_qty  from (select  a.item_no,c.color_no,c.cm_no,  ");
            // r_pos_stock_qty depends on the system setting pos_orderstock. When it is '1', the
            // value is stock_qty - pos_out_qty - pos_order_qty; otherwise it is stock_qty -
            // pos_out_qty. With stock_qty 50, pos_out_qty 4 and pos_order_qty 6, that gives 40 or
            // 46.
            strSql.Append(" case  (select isnull(sys_var_value,'0') from sys_t_system where sys_var_id = 'pos_orderstock') when '1' then c.stock_qty - c.pos_out_qty - c.pos_order_qty else c.stock_qty - c.pos_out_qty end as r_pos_stock_qty, ");
            // r_stock_qty uses the same formula as SelectShiShiStock: stock minus ten outbound
            // quantities, plus pi_in_qty.
            strSql.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
            strSql.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
            strSql.Append(" from view_item_info a   ");
            // No branch table is involved. The left join gives one row per dynamic-stock record of
            // the item across all branches, and the outer GROUP BY sums them per item, color and
            // cm.
            strSql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no   ");
            strSql.Append(" left join bi_t_item_smbarcode h on (c.item_no = h.item_no and c.color_no = h.color_no and c.cm_no = h.cm_no)");

            StringBuilder strWhere = new StringBuilder();

            // len(c.branch_no)=4 also removes items with no dynamic-stock record, since branch_no
            // is null for them.
            strWhere.Append(" where len(c.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            // '0'='1' is false, so only items whose display flag is not '0' are counted.
            strWhere.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Prefix match, so a short branch value sums stock over every branch starting with
                // it.
                strWhere.AppendFormat(" and  c.branch_no like'{0}%'", SafeSql(param.branch_no));
            }
            var itemDatas = new List<itemStock>();
            // When itemFZList is non-empty it takes precedence over itemList, and each of its
            // entries can narrow the item by color and cm.
            if (param.itemFZList != null && param.itemFZList.Count > 0)
            {
                //遍历ID
                foreach (var item in param.itemFZList)
                {
                    // An item that resolves to no entries ends the whole call with bResult false,
                    // discarding what was collected for earlier items.
                    var itemPkList = new BizGoods().GetInfoPKIDList(item.item_no);
                    //赋值商品ID
                    if (!(itemPkList != null && itemPkList.Count > 0))
                    {
                        result.errMsg = "未获取到商品ID[" + item.item_no + "]的信息!";
                        return result;
                    }
                    StringBuilder strSql0 = null;
                    foreach (var itempk in itemPkList)
                    {
                        strSql0 = new StringBuilder();

                        // strSql and strWhere are reused unchanged for every query. Each pass
                        // copies them into a new builder and appends its own item filter and
                        // closing GROUP BY.
                        strSql0.Append(strSql);
                        strSql0.Append(strWhere);
                        strSql0.AppendFormat(" and a.item_no in( '{0}') ", SafeSql(itempk.item_no));
                        // Color and cm are narrowed only when the request gives them; empty values
                        // keep every color or cm of the item.
                        if (!string.IsNullOrWhiteSpace(item.color_no))
                        {
                            strSql0.AppendFormat(" and c.color_no = '{0}' ", SafeSql(item.color_no));
                        }
                        if (!string.IsNullOrWhiteSpace(item.cm_no))
                        {
                            strSql0.AppendFormat("  and c.cm_no ='{0}'", SafeSql(item.cm_no));
                        }
                        // Closes the derived table aa that strSql opened. The grouping merges rows
                        // from every branch that passed the branch filter.
                        strSql0.Append(") as aa group by item_no,color_no,cm_no ");

                        Log.WriteDebug(typeof(BizStock), "实时库存查询1：" + strSql0.ToString());
                        DataTable _dt = DbHelperSQL.QueryTable(strSql0.ToString());
                        var stocks = new List<itemStock>();
                        if (_dt != null && _dt.Rows != null && _dt.Rows.Count > 0)
                        {
                            stocks = GetItemStockList(_dt);
                            foreach (var stock in stocks)
                            {
                                // Results are keyed by item_pk_no when the entry has one, and by
                                // its item_no otherwise, so several underlying items can report
                                // under the same key.
                                if (string.IsNullOrWhiteSpace(itempk.item_pk_no))
                                {
                                    itemDatas.Add(new itemStock()
                                    {
                                        item_no = itempk.item_no,
                                        stock_qty = stock.stock_qty,
                                        pos_stock_qty = stock.pos_stock_qty,
                                        cm_no = stock.cm_no,
                                        color_no = stock.color_no
                                    });
                                }
                                else
                                {
                                    itemDatas.Add(new itemStock()
                                    {
                                        item_no = itempk.item_pk_no,
                                        stock_qty = stock.stock_qty,
                                        pos_stock_qty = stock.pos_stock_qty,
                                        cm_no = stock.cm_no,
                                        color_no = stock.color_no
                                    });
                                }
                            }
                        }
                        else
                        {
                            // A number with no stock rows still yields one entry with zero
                            // quantities and no color or cm.
                            if (string.IsNullOrWhiteSpace(itempk.item_pk_no))
                            {
                                itemDatas.Add(new itemStock()
                                {
                                    item_no = itempk.item_no,
                                    stock_qty = 0,
                                    pos_stock_qty = 0
                                });
                            }
                            else
                            {
                                itemDatas.Add(new itemStock()
                                {
                                    item_no = itempk.item_pk_no,
                                    stock_qty = 0,
                                    pos_stock_qty = 0
                                });
                            }
                        }
                    }
                }

            }
            else
            {

                // Without itemFZList, an empty or missing itemList is rejected with bResult false
                // before any query runs.
                if (param.itemList == null || param.itemList.Count == 0)
                {
                    result.errMsg = "请上传商品ID";
                    return result;
                }
                foreach (var item in param.itemList)
                {

                    // Same per-item flow as the itemFZList branch, but without color or cm
                    // narrowing.
                    var itemPkList = new BizGoods().GetInfoPKIDList(item);
                    //赋值商品ID
                    if (!(itemPkList != null && itemPkList.Count > 0))
                    {
                        result.errMsg = "未获取到商品ID[" + item + "]的信息!";
                        return result;
                    }
                    StringBuilder strSql0 = null;
                    foreach (var itempk in itemPkList)
                    {
                        strSql0 = new StringBuilder();

                        strSql0.Append(strSql);
                        strSql0.Append(strWhere);
                        strSql0.AppendFormat(" and a.item_no in( '{0}')", SafeSql(itempk.item_no));
                        strSql0.Append(") as aa group by item_no,color_no,cm_no ");
                        Log.WriteDebug(typeof(BizStock), "实时库存查询2：" + strSql0.ToString());
                        DataTable _dt = DbHelperSQL.QueryTable(strSql0.ToString());
                        var stocks = new List<itemStock>();
                        if (_dt != null && _dt.Rows != null && _dt.Rows.Count > 0)
                        {
                            stocks = GetItemStockList(_dt);
                            foreach (var stock in stocks)
                            {
                                if (string.IsNullOrWhiteSpace(itempk.item_pk_no))
                                {
                                    itemDatas.Add(new itemStock()
                                    {
                                        item_no = itempk.item_no,
                                        stock_qty = stock.stock_qty,
                                        pos_stock_qty = stock.pos_stock_qty,
                                        cm_no = stock.cm_no,
                                        color_no = stock.color_no
                                    });
                                }
                                else
                                {
                                    itemDatas.Add(new itemStock()
                                    {
                                        item_no = itempk.item_pk_no,
                                        stock_qty = stock.stock_qty,
                                        pos_stock_qty = stock.pos_stock_qty,
                                        cm_no = stock.cm_no,
                                        color_no = stock.color_no
                                    });
                                }
                            }
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(itempk.item_pk_no))
                            {
                                itemDatas.Add(new itemStock()
                                {
                                    item_no = itempk.item_no,
                                    stock_qty = 0,
                                    pos_stock_qty = 0
                                });
                            }
                            else
                            {
                                itemDatas.Add(new itemStock()
                                {
                                    item_no = itempk.item_pk_no,
                                    stock_qty = 0,
                                    pos_stock_qty = 0
                                });
                            }
                        }
                    }
                }

            }


            // All collected entries are returned as one JSON array, in the order the items and
            // their related numbers were processed.
            result.oResult = JsonHelp.ToString(itemDatas);
            result.errMsg = "成功";
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps the grouped rows: r_stock_qty becomes stock_qty and r_pos_stock_qty becomes
        /// pos_stock_qty, so the itemStock names do not match the SQL aliases one to one.
        /// </summary>
        private List<itemStock> GetItemStockList(DataTable dt)
        {
            List<itemStock> list = new List<itemStock>();
            DataRow row;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                row = dt.Rows[i];
                var item = new itemStock();
                item.item_no = UtilityHandler.ToStringEx(row["item_no"]);
                item.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                item.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                item.stock_qty = UtilityHandler.ToDecimalEx(row["r_stock_qty"]);
                item.pos_stock_qty = UtilityHandler.ToDecimalEx(row["r_pos_stock_qty"]);

                list.Add(item);
            }
            return list;
        }
        #region 获取商品实时库存(通过PK接口)
        /// <summary>
        /// 获取商品实时库存(通过PK接口)
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result SelStockList(ssStockParam param)
        {
            // SelStockList handles requests the same way as SelShiShiStockList and returns the
            // same result shape. Its query has no GROUP BY, so each dynamic-stock row, one per
            // branch and color/cm, becomes its own entry.
            Result result = new Result();

            result.bResult = false;

            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // Here r_pos_stock_qty is the raw stock_qty with no POS deductions, while r_stock_qty
            // uses the usual available-stock formula.
            strSql.Append(" select  a.item_no,c.color_no,c.cm_no, c.stock_qty  as r_pos_stock_qty, ");
            strSql.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
            strSql.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
            strSql.Append(" from view_item_info a   ");
            strSql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no   ");
            strSql.Append(" left join bi_t_item_smbarcode h on (c.item_no = h.item_no and c.color_no = h.color_no and c.cm_no = h.cm_no)");

            StringBuilder strWhere = new StringBuilder();

            strWhere.Append(" where len(c.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            strWhere.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                strWhere.AppendFormat(" and  c.branch_no like'{0}%'", SafeSql(param.branch_no));
            }
            var itemDatas = new List<itemStock>();
            if (param.itemFZList != null && param.itemFZList.Count > 0)
            {
                //遍历ID
                foreach (var item in param.itemFZList)
                {
                    var itemPkList = new BizGoods().GetInfoPKIDList(item.item_no);
                    //赋值商品ID
                    if (!(itemPkList != null && itemPkList.Count > 0))
                    {
                        result.errMsg = "未获取到商品ID[" + item.item_no + "]的信息!";
                        return result;
                    }
                    StringBuilder strSql0 = null;
                    foreach (var itempk in itemPkList)
                    {
                        strSql0 = new StringBuilder();

                        strSql0.Append(strSql);
                        strSql0.Append(strWhere);
                        // No GROUP BY follows, so an item held at three branches in one color/cm
                        // returns three entries with the same key.
                        strSql0.AppendFormat(" and a.item_no in( '{0}') ", SafeSql(itempk.item_no));
                        if (!string.IsNullOrWhiteSpace(item.color_no))
                        {
                            strSql0.AppendFormat(" and c.color_no = '{0}' ", SafeSql(item.color_no));
                        }
                        if (!string.IsNullOrWhiteSpace(item.cm_no))
                        {
                            strSql0.AppendFormat("  and c.cm_no ='{0}'", SafeSql(item.cm_no));
                        }
                        Log.WriteDebug(typeof(BizStock), "查询商品库存集合1：" + strSql0.ToString());
                        DataTable _dt = DbHelperSQL.QueryTable(strSql0.ToString());
                        var stocks = new List<itemStock>();
                        if (_dt != null && _dt.Rows != null && _dt.Rows.Count > 0)
                        {
                            stocks = GetItemStockList(_dt);
                            foreach (var stock in stocks)
                            {
                                if (string.IsNullOrWhiteSpace(itempk.item_pk_no))
                                {
                                    itemDatas.Add(new itemStock()
                                    {
                                        item_no = itempk.item_no,
                                        stock_qty = stock.stock_qty,
                                        pos_stock_qty = stock.pos_stock_qty,
                                        cm_no = stock.cm_no,
                                        color_no = stock.color_no
                                    });
                                }
                                else
                                {
                                    itemDatas.Add(new itemStock()
                                    {
                                        item_no = itempk.item_pk_no,
                                        stock_qty = stock.stock_qty,
                                        pos_stock_qty = stock.pos_stock_qty,
                                        cm_no = stock.cm_no,
                                        color_no = stock.color_no
                                    });
                                }
                            }
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(itempk.item_pk_no))
                            {
                                itemDatas.Add(new itemStock()
                                {
                                    item_no = itempk.item_no,
                                    stock_qty = 0,
                                    pos_stock_qty = 0
                                });
                            }
                            else
                            {
                                itemDatas.Add(new itemStock()
                                {
                                    item_no = itempk.item_pk_no,
                                    stock_qty = 0,
                                    pos_stock_qty = 0
                                });
                            }
                        }
                    }
                }

            }
            else
            {

                if (param.itemList == null || param.itemList.Count == 0)
                {
                    result.errMsg = "请上传商品ID";
                    return result;
                }
                foreach (var item in param.itemList)
                {

                    // Same per-item flow as the itemFZList branch above, but without color or cm
                    // narrowing and without grouping.
                    var itemPkList = new BizGoods().GetInfoPKIDList(item);
                    //赋值商品ID
                    if (!(itemPkList != null && itemPkList.Count > 0))
                    {
                        result.errMsg = "未获取到商品ID[" + item + "]的信息!";
                        return result;
                    }
                    StringBuilder strSql0 = null;
                    foreach (var itempk in itemPkList)
                    {
                        strSql0 = new StringBuilder();

                        strSql0.Append(strSql);
                        strSql0.Append(strWhere);
                        strSql0.AppendFormat(" and a.item_no in( '{0}')", SafeSql(itempk.item_no));
                        Log.WriteDebug(typeof(BizStock), "查询商品库存集合2：" + strSql0.ToString());
                        DataTable _dt = DbHelperSQL.QueryTable(strSql0.ToString());
                        var stocks = new List<itemStock>();
                        if (_dt != null && _dt.Rows != null && _dt.Rows.Count > 0)
                        {
                            stocks = GetItemStockList(_dt);
                            foreach (var stock in stocks)
                            {
                                if (string.IsNullOrWhiteSpace(itempk.item_pk_no))
                                {
                                    itemDatas.Add(new itemStock()
                                    {
                                        item_no = itempk.item_no,
                                        stock_qty = stock.stock_qty,
                                        pos_stock_qty = stock.pos_stock_qty,
                                        cm_no = stock.cm_no,
                                        color_no = stock.color_no
                                    });
                                }
                                else
                                {
                                    itemDatas.Add(new itemStock()
                                    {
                                        item_no = itempk.item_pk_no,
                                        stock_qty = stock.stock_qty,
                                        pos_stock_qty = stock.pos_stock_qty,
                                        cm_no = stock.cm_no,
                                        color_no = stock.color_no
                                    });
                                }
                            }
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(itempk.item_pk_no))
                            {
                                itemDatas.Add(new itemStock()
                                {
                                    item_no = itempk.item_no,
                                    stock_qty = 0,
                                    pos_stock_qty = 0
                                });
                            }
                            else
                            {
                                itemDatas.Add(new itemStock()
                                {
                                    item_no = itempk.item_pk_no,
                                    stock_qty = 0,
                                    pos_stock_qty = 0
                                });
                            }
                        }
                    }
                }

            }
            result.oResult = JsonHelp.ToString(itemDatas);
            result.errMsg = "成功";
            result.bResult = true;
            return result;
        }

        #region 供应商商品库存表(厂商)
        /// <summary>
        /// 供应商商品库存表(厂商)
        /// </summary>
        public override Result SelectSupStockSum(selStockParam param)
        {
            // SelectSupStockSum returns one page of supplier stock rows from
            // ic_v_sup_branch_stock, with prices, amounts and supplier data, mapped through
            // JsonHelp.DataTableChangeList. The first page also carries totals over all matching
            // rows.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( select distinct ");
            // order_qty "1" or "2" numbers rows by b.stock_qty, ascending or descending. Any other
            // value orders by branch, supplier and item sub-number.
            if (param.order_qty == "1" || param.order_qty == "2")
            {
                strSql.Append(
                    " ROW_NUMBER() Over(  order by  ");
                strSql.AppendFormat(
                    " b.stock_qty {0}  ) as rowNum, ",
                    param.order_qty == "1" ? "" : "desc");
            }
            else
            {
                strSql.Append(
                   " ROW_NUMBER() Over(order by b.branch_no, c.supcust_no, a.item_subno) as rowNum,  ");
            }
            strSql.Append(" a.item_subno,a.item_barcode,a.item_name,a.item_subname,a.item_clsno,a.item_brand,   ");
            strSql.Append(" a.item_brandname,left(a.item_clsno,2) as item_cls1,left(a.item_clsno,4) as item_cls2,left(a.item_clsno,6) as item_cls3,a.item_unit_no,a.item_size,a.item_product_area,");
            // Each price uses the branch price from view_item_price, matched on the first two
            // characters of the branch, when there is one, and the item's own price otherwise.
            strSql.Append(" isnull(e.price,a.item_price) as item_price,isnull(e.base_price,a.item_base_price) as item_base_price,isnull(e.sale_price,a.item_sale_price) as item_sale_price,  ");
            strSql.Append(" isnull(e.vip_price,a.item_vip_price) as item_vip_price,a.item_counter_code,c.sale_no, a.item_in_tax,a.item_out_tax,a.item_no,a.create_date,b.branch_no,b.color_no,b.cm_no,");
            // stock_sale_amt is stock times sale price, and minus_amt is stock times (sale price -
            // cost_price). For example, 10 units at sale price 8 and cost 5 give 80 and 30.
            strSql.Append(" b.stock_qty as stock_qty,b.cost_price,b.cost_amt  as stock_amt,(b.cost_namt) as notax_money,b.stock_qty * isnull(e.sale_price,a.item_sale_price) as stock_sale_amt, ");
            strSql.Append(" b.stock_qty * (isnull(e.sale_price,a.item_sale_price) - b.cost_price) as minus_amt,c.supcust_no,c.sup_name,c.region_no,c.sup_man, ");
            strSql.Append(" c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax,c.fp,d.storage_no,d.storage_name,h.barcode as colorcm_barcode,a.item_year,a.item_season  ");
            // The item view, the stock view and view_sup_info are comma-joined. The WHERE below
            // ties them by item and supplier, so stock rows without a matching item or supplier
            // are left out.
            strSql.Append(" from view_item_info a, ic_v_sup_branch_stock b  ");
            strSql.Append(" left join ic_t_branch_stock_target d on b.item_no=d.item_no and b.branch_no=d.branch_no ");
            strSql.Append(" left join bi_t_item_smbarcode h on (b.item_no = h.item_no and b.color_no = h.color_no and b.cm_no = h.cm_no)  ");
            strSql.Append(" left join view_item_price e on (e.branch_no = left(b.branch_no,2) and e.item_no = b.item_no )  , view_sup_info c   ");
            var strWhere = new StringBuilder();
            strWhere.Append(" where a.item_no = b.item_no   and  b.sup_no = c.supcust_no  and ( a.item_have_stock = '1' )");
            // item_display_flag "1" and item_stock "1" each switch their test off through '1'='1'.
            // Otherwise hidden items and zero stock are excluded, with a null stock counted as 0.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                strWhere.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
            }
            else
            {
                strWhere.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            }
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                strWhere.Append(" and (isnull(b.stock_qty,0) <> 0 or '1'='1' )  ");
            }
            else
            {
                strWhere.Append(" and (isnull(b.stock_qty,0) <> 0 or '0'='1' )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // More than two characters keeps that branch or '*'. Otherwise branch_type "1"
                // does a prefix test on the first two characters, and any other type uses
                // fn_branch_area.
                if (param.branch_no.Length > 2)
                {
                    strWhere.AppendFormat(" and  b.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strWhere.AppendFormat(" and  left(b.branch_no,2) like'{0}%'", SafeSql(param.branch_no));
                    }
                    else
                    {

                        strWhere.AppendFormat(" and  left(b.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // Substring search over item number, barcodes, sub-number and name in
                // view_item_subno.
                strWhere.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // The class matches by prefix, through bi_t_item_cls rows whose item_flag is '0'.
                strWhere.AppendFormat(" and a.item_clsno  in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strWhere.AppendFormat(" and a.item_brand in ('{0}')", SafeSql(param.item_brand));
            }

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strWhere.AppendFormat(" and b.sup_no in ('{0}')", SafeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strWhere.AppendFormat(" and c.sale_no in ('{0}')", SafeSql(param.sale_no));
            }
            strSql.Append(
                strWhere);

            // Same 20-row window as the other paged queries.
            strSql.AppendFormat(
                "  )aa where rowNum between {0} and {1} ",
                ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Columns reach selSupStockNumResult through JsonHelp.DataTableChangeList, so the
                // aliases in the SELECT, such as stock_amt and notax_money, are the names it
                // receives.
                List<selSupStockNumResult> itemresults = JsonHelp.DataTableChangeList<selSupStockNumResult>(dt);
                var qianTaiSumResult = new QianTaiSumResult<selSupStockNumResult>();


                qianTaiSumResult.qianTaiSelList = itemresults;


                // Totals are computed only for page 1, so later pages carry no qianTaiSel.
                if (param.pageIndex == 1)
                {

                    StringBuilder strSql2 = new StringBuilder();
                    // page_count is the number of matching rows, not pages, and the sums cover
                    // every matching row. The same strWhere is appended, so the totals use exactly
                    // the page query's filters.
                    strSql2.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                    strSql2.Append(" ISNULL(sum(stock_sale_amt),0) as stock_sale_amt,ISNULL(sum(minus_amt),0) as minus_amt,ISNULL(sum(f_stock_amt),0) as f_stock_amt from ( ");
                    strSql2.Append(" select distinct ROW_NUMBER() Over(order by b.branch_no, c.supcust_no, a.item_subno) as rowNum,");
                    strSql2.Append(" b.stock_qty as stock_qty,b.cost_amt as stock_amt,");
                    strSql2.Append(" b.stock_qty * isnull(e.sale_price,a.item_sale_price) as stock_sale_amt,");
                    strSql2.Append(" b.stock_qty * (isnull(e.sale_price,a.item_sale_price) - b.cost_price) as minus_amt, ");
                    // f_stock_amt adds cost_amt only where stock_qty is negative. A row with
                    // stock_qty -3 and cost_amt -15 contributes -15, while rows with stock of zero
                    // or more add 0.
                    strSql2.Append("  (case when b.stock_qty <0 then b.cost_amt else 0 end) as f_stock_amt  ");
                    strSql2.Append(" from view_item_info a, ic_v_sup_branch_stock b  ");
                    strSql2.Append(" left join ic_t_branch_stock_target d on b.item_no=d.item_no and b.branch_no=d.branch_no ");
                    strSql2.Append(" left join bi_t_item_smbarcode h on (b.item_no = h.item_no and b.color_no = h.color_no and b.cm_no = h.cm_no)  ");
                    strSql2.Append(" left join view_item_price e on (e.branch_no = left(b.branch_no,2) and e.item_no = b.item_no )  , view_sup_info c   ");

                    strSql2.Append(strWhere);
                    strSql2.AppendFormat(
                        "  )aa");


                    DataTable dt2 = DbHelperSQL.QueryTable(strSql2.ToString());
                    if (dt2 != null && dt2.Rows != null && dt2.Rows.Count > 0)
                    {
                        List<selSupStockNumResult> itemresult = JsonHelp.DataTableChangeList<selSupStockNumResult>(dt2);
                        // Only the first row of the totals is taken; an aggregate query with no
                        // GROUP BY returns a single row.
                        qianTaiSumResult.qianTaiSel = itemresult[0];
                    }
                }
                result.oResult = JsonHelp.ToString(qianTaiSumResult);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
        #endregion
        #endregion
        #region 获取商品批次(通过PK接口)
        /// <summary>
        /// 获取商品批次(通过PK接口)
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result GetBatch(batchParam param)
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException("不存在此接口");

        }
        #endregion
        #region 成本变更单
        #region 查询成本变更单
        public override Result SelectCostChangesMaster(PosOrderParam param)
        {
            // SelectCostChangesMaster returns headers from pm_t_flow_main with price_type 'B',
            // newest operation date first, mapped through JsonHelp.DataTableChangeList.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT sheet_no, price_type, oper_date, memo, oper_id, branch_no, other1,  ");
            strSql.Append(" deal_man, approve_man, approve_date,  approve_flag, approveed_id, ");
            // branch_no_jg and sheet_status come from database functions. sheet_status is called
            // with an empty delete flag.
            strSql.Append(" dbo.fn_get_spec_branch( sheet_no) as branch_no_jg,dbo.fn_get_sheet_status( sheet_no, approve_flag,'') as sheet_status, ");
            // print_flag is the fixed text 已打印 when any sys_t_sheet_change row for the sheet has
            // prn_times above 0 (nulls count as 0), and empty otherwise. The lookup reads with
            // NOLOCK.
            strSql.Append(" case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sys_t_sheet_change.sheet_no = pm_t_flow_main.sheet_no ) > 0 then '已打印' else '' end as print_flag  ");
            strSql.Append(" FROM pm_t_flow_main  ");
            strSql.Append(" WHERE  price_type ='B' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strSql.AppendFormat(" and ISNULL(approve_flag,'0')='{0}' ", SafeSql(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // A two-character branch matches the first two characters of branch_no; any other
                // length matches exactly. Both forms also accept rows stored under '*'.
                if (param.branchNo.Length == 2)
                {
                    strSql.AppendFormat("And  left(pm_t_flow_main.branch_no,2) in('{0}','*')", SafeSql(param.branchNo));
                }
                else
                {
                    strSql.AppendFormat(" and branch_no in('{0}','*')", SafeSql(param.branchNo));
                }
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and sheet_no='{0}'", SafeSql(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and [oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and [oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }
            // Within the same operation date, rows are ordered by price_type, which the WHERE
            // clause has already fixed.
            strSql.Append(" ORDER BY oper_date DESC,price_type ASC  ");
            Log.WriteDebug(typeof(BizStock), " 成本变更单查询主表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The selected column names must line up with what pm_t_flow_mainResult receives
                // through DataTableChangeList.
                List<pm_t_flow_mainResult> list = JsonHelp.DataTableChangeList<pm_t_flow_mainResult>(dt);
                result.oResult = JsonHelp.ToString(list);
            }
            else
            {
                errorEr = ErrorCode.noFindData;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;

        }
        public override Result SelectCostChangesDetail(PosOrderParam param)
        {
            // SelectCostChangesDetail returns the price lines of one sheet ordered by flow_id. An
            // empty result returns success with no oResult and no error code.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select a.flow_id,a.sheet_no,a.item_no,a.price_type,a.old_price,a.new_price,a.other1, a.buy_qnty,a.stock_qty,a.voucher_no,a.appoint_qty,a.appoint_pact,a.appoint_no, ");
            strSql.Append(" a.appoint_sort, a.appoint_dsort,a.appoint_tkey,a.appoint_type,a.branch_no,b.item_subno, b.item_name, b.item_subname,  b.item_unit_no,b.item_barcode   ");
            strSql.Append(" FROM pm_t_price_flow_detial a, view_item_info  b  ");
            strSql.AppendFormat(" WHERE a.sheet_no='{0}' and  a.item_no =b.item_no ORDER BY  a.flow_id ", SafeSql(param.sheetNo));
            Log.WriteDebug(typeof(BizStock), "成本变更单查询明细表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Mapped through DataTableChangeList, so the SELECT aliases decide which
                // pm_t_price_flow_detialResult members are filled.
                List<pm_t_price_flow_detialResult> list = JsonHelp.DataTableChangeList<pm_t_price_flow_detialResult>(dt);
                result.oResult = JsonHelp.ToString(list);
            }
            result.bResult = true;
            return result;

        }
        #endregion
        #endregion
        #region 入库批次
        public override Result SelectRuKu(PosOrderParam param)
        {
            // SelectRuKu returns the newest 100 inbound batch rows of one item from jxc_t_indata
            // that have is_ch '0', a positive in_qty and one of the listed trans types.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strOrder = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select top 100 a.branch_no,a.item_no,a.sup_no,a.pact_no ,a.trans_key,d.trans_no,d.trans_name,a.sheet_no,a.sheet_sort,a.in_qty, ");
            // out_qty is the matched jxc_t_indata_no in_qty for trans_type 'PI_IN' and 0 for other
            // types. stock_qty is that same quantity for every type, and 0 when no row matched.
            strSql.Append(" a.detail_sort,a.factory_date,a.valid_date,'0' as choose_flag,case when d.trans_type = 'PI_IN' then isnull(b.in_qty,0) else 0 end as 'out_qty',  ");
            strSql.Append(" isnull(b.in_qty,0) as stock_qty,c.color_no,c.cm_no,a.cost_prc,a.in_qty as qty,a.oper_date   ");
            strSql.Append(" from jxc_t_indata a left outer join jxc_t_indata_no b on b.inflow_id = a.flow_id,jxc_t_itemkey c,jxc_t_trans d ");
            strSql.Append(" WHERE  a.item_key = c.item_key and a.trans_key = d.trans_key   and a.is_ch = '0' ");
            strSql.Append(" and d.trans_type in ('INIT_IN','PI_IN','IO_IN','ZP_IN','MI_IN','OO_IN','PD_IN') and a.in_qty > 0 ");
            // The item filter is always added. An empty item_no becomes a.item_no='' because a
            // null argument formats as empty text.
            strSql.AppendFormat(" and a.item_no='{0}'", SafeSql(param.item_no));
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and a.branch_no in('{0}')", SafeSql(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and a.sheet_no='{0}'", SafeSql(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and a.oper_date  >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and a.oper_date  <= '{0}'", SafeSql(param.endDate));
                }
            }
            // TOP 100 applies after ordering by oper_date descending, so the latest batches are
            // the ones kept.
            strSql.Append("  ORDER BY  a.oper_date desc ");
            Log.WriteDebug(typeof(BizStock), "成本变更单查询明细表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToRuKuModel(dt));
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps batch rows to RuKuPiCiResult with softid -5: out_qty goes to noqty and oper_date to
        /// appr_date, parsed only when its text is non-empty.
        /// </summary>
        public List<RuKuPiCiResult> ToRuKuModel(DataTable dts)
        {
            List<RuKuPiCiResult> listResult = new List<RuKuPiCiResult>();
            RuKuPiCiResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new RuKuPiCiResult();
                model.softid = -5;
                model.pact_no = UtilityHandler.ToStringEx(row["pact_no"]);
                model.sup_no = UtilityHandler.ToStringEx(row["sup_no"]);
                model.item_no = UtilityHandler.ToStringEx(row["item_no"]);
                model.trans_key = UtilityHandler.ToStringEx(row["trans_key"]);
                model.trans_no = UtilityHandler.ToStringEx(row["trans_no"]);
                model.trans_name = UtilityHandler.ToStringEx(row["trans_name"]);
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                model.qty = UtilityHandler.ToDecimalEx(row["qty"]);
                model.cost_prc = UtilityHandler.ToDecimalEx(row["cost_prc"]);
                model.detail_sort = UtilityHandler.ToIntEx(row["detail_sort"]);
                model.choose_flag = UtilityHandler.ToStringEx(row["choose_flag"]);
                model.noqty = UtilityHandler.ToDecimalEx(row["out_qty"]);
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.appr_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                listResult.Add(model);
            }
            return listResult;
        }
        #endregion

        #region 盘点单
        /// <summary>
        /// 查询盘点单主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPCMaster(PosOrderParam param)
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException("不存在此接口");
        }

        /// <summary>
        /// 查询盘点单明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPCDetail(PosOrderParam param)
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException("不存在此接口");
        }
        #endregion
    }
}
