/*
 * Answers stock and stock-document queries for a mobile client: each method builds T-SQL text,
 * runs it through DbHelperSQL, maps the rows to model objects and returns them, mostly as JsonHelp
 * text inside a Result. Caller strings placed into the SQL first go through SqlText. Where a query
 * reads a #temp table, the statements that build that table travel with the query in one
 * ExecuteSqlTranByQuery call. List reports page through ROW_NUMBER in pages of 20, and several add
 * page-1 totals from a second query that shares the same where clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 库存管理类
    /// </summary>
    public class BizStock : IStock
    {
        /// <summary>
        /// Staging value for ErrorCode.查无此数据. Every read of this field comes right after an
        /// assignment in the same method, so a value left by an earlier call never reaches a
        /// Result.
        /// </summary>
        private ErrorCode errorEr;// 定义错误码码

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in a T-SQL literal without
        /// ending it, e.g. a'b becomes a''b. A null input returns null, and string.Format,
        /// AppendFormat and string concatenation all render null as empty text, so a missing value
        /// becomes '' inside the SQL.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 查询商品【OK】

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="param">jxc_stockParam</param>
        /// <returns></returns>
        public override Result Select(jxc_stockParam param)
        {
            // Builds one 20-row page of per-branch stock for stock-tracked items. Items are
            // cross-joined with every branch and left-joined to ic_t_branch_stock, so an item with
            // no stock row in a branch still appears, with a null stock_qty. bResult starts false
            // so that every early return reports failure; it becomes true only after the query has
            // run without an error message.
            Result result = new Result();
            result.bResult = false;

            // Only requests whose softid is -4 get past this point. A null param also stops here,
            // before any member of it is read, because the || short-circuits.
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // Setup statements that must run ahead of the main query in the same batch. The list
            // stays empty when there is no search key, and ExecuteSqlTranByQuery is then called
            // with the empty list.
            List<string> sqlList = new List<string>();
            StringBuilder sb = new StringBuilder();
            #region 查询视图中的存在的输入的串。
            // A search key is turned into a session temp table rather than a LIKE in the where
            // clause. The block drops any leftover #tmp_search_item, creates it again keyed by
            // item_no, and calls pr_create_search_item_tmpdata with the escaped key; the main
            // query then takes its item numbers from that table. The order matters: the create
            // fails if the table still exists, and the procedure call needs the table to be
            // present.
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                sb = new StringBuilder();
                // object_id on the tempdb name finds this session's own #temp table, so a table
                // left over from earlier work on the same connection is dropped instead of making
                // the create fail.
                sb.Append(" if exists(select * from tempdb.dbo.sysobjects where id = object_id('tempdb.dbo.#tmp_search_item')) drop table #tmp_search_item ");
                sqlList.Add(sb.ToStringEx());

                sb = new StringBuilder();
                // The clustered primary key allows each item number only once, and the column
                // holds at most 13 characters.
                sb.Append(" Create Table #tmp_search_item (item_no Varchar(13) Not Null Primary Key Clustered(item_no)) ");
                sqlList.Add(sb.ToStringEx());

                sb = new StringBuilder();
                sb.AppendFormat(" exec pr_create_search_item_tmpdata '{0}' ", SqlText(param.sechKey));
                sqlList.Add(sb.ToStringEx());
            }
            #endregion

            // The inner select numbers the rows by branch and then by item; the outer select keeps
            // only the rows of the requested page.
            sb = new StringBuilder();
            sb.Append(" select * from ( ");
            sb.Append(" select  ROW_NUMBER() Over(order by g.branch_no,a.item_no) as rowNum,a.item_no as item_id,g.branch_no,g.branch_name,");
            sb.Append(" a.item_subno,a.item_name,");
            sb.Append(" a.item_unit_no as unit_no, ");
            sb.Append(" c.stock_qty, ");
            sb.Append(" a.item_product_area,a.item_valid_day ,c.cost_price  ");
            sb.Append(" from view_item_info a  cross join bi_t_branch_info g   ");
            sb.Append(" left  join ic_t_branch_stock c on a.item_no = c.item_no and c.branch_no=g.branch_no   ");
            // Fixed filters: four-character branch numbers only, items with item_have_stock '1',
            // and combine states 0 and 5 to 9. The sale-number test is ORed with '0'='0', which is
            // always true, so it keeps every row whatever item_sale_no holds.
            sb.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1' and  (a.item_sale_no <> 'C' or '0'='0')  and a.item_combine_Sta in ('0','5','6','7','8','9')   ");
            // Switch pattern. When the flag is "1", the appended OR term is '1'='1', which makes
            // the clause true and turns the display filter off. Any other non-blank value appends
            // '0'='1', so only the column test counts. A blank flag appends nothing. Result: "1"
            // and blank both include items whose display flag is '0', while "0" hides them.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag))
            {
                if (param.item_display_flag == "1")
                {
                    sb.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
                }
                else
                {
                    sb.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
                }
            }
            // The same switch applied to on-hand stock. "1" keeps zero and missing stock. Any
            // other non-blank value keeps only rows whose stock (null read as 0) is non-zero, so a
            // branch with no ic_t_branch_stock row for the item drops out.
            if (!string.IsNullOrWhiteSpace(param.item_stock))
            {
                if (param.item_stock == "1")
                {
                    sb.Append(" and (isnull(c.stock_qty,0) <> 0 or '1'='1' )  ");
                }
                else
                {
                    sb.Append(" and (isnull(c.stock_qty,0) <> 0 or '0'='1' )  ");
                }
            }
            // Branch numbers match by prefix, so "01" selects every branch whose number starts
            // with 01.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                sb.AppendFormat(" and  g.branch_no like'{0}%'", SqlText(param.branch_no));
            }
            // Reads the temp table built in the setup block. Both places test the same sechKey, so
            // the filter is added only when the table will exist.
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                sb.Append(" and a.item_no in(select item_no from #tmp_search_item)");
            }
            // Matches any class code that begins with the value, e.g. "01" matches 0101 and 0102.
            if (!string.IsNullOrWhiteSpace(param.itemClsno))
            {
                sb.AppendFormat(" and a.item_clsno LIKE '{0}%'", SqlText(param.itemClsno));
            }
            if (!string.IsNullOrWhiteSpace(param.itemBrand))
            {
                sb.AppendFormat(" and a.item_brand = '{0}'", SqlText(param.itemBrand));
            }
            // Pages are fixed at 20 rows. pageIndex 3 keeps rowNum 41 to 60 and pageIndex 1 keeps
            // 1 to 20. Zero or a negative index gives a range with no row numbers, so the page
            // comes back empty.
            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            // The logged text is the complete SQL with the caller's values already placed in it.
            Log.WriteDebug(typeof(BizStock), "商品SQL:" + sb.ToString());

            DataTable dt = null;
            string errorInfo = string.Empty;
            // The setup list and the page query go into one call because a #temp table is visible
            // only to the session that created it. errorInfo carries the helper's message when the
            // batch fails.
            DbHelperSQL.ExecuteSqlTranByQuery(sqlList, sb.ToStringEx(), ref errorInfo, out dt);
            // On failure the helper's message is returned, and bResult is still false.
            if (!string.IsNullOrEmpty(errorInfo))
            {
                result.errMsg = errorInfo;
                return result;
            }
            // With no rows, oResult and errMsg stay unset but bResult still becomes true, so an
            // empty page counts as a success.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<jxc_stockResult> dts = GetList(dt);
                // The list is returned as JSON text in oResult, not as objects.
                result.oResult = JsonHelp.ToString(dts);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps each row of Select's page to a jxc_stockResult. It reads Select's aliases (item_no
        /// as item_id, item_unit_no as unit_no), so renaming a column in that select list breaks
        /// this mapping.
        /// </summary>
        private List<jxc_stockResult> GetList(DataTable dt)
        {
            List<jxc_stockResult> listR = new List<jxc_stockResult>();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                DataRow row = dt.Rows[j];
                jxc_stockResult temp = new jxc_stockResult();
                temp.item_id = row["item_id"].ToStringEx();
                temp.item_name = row["item_name"].ToStringEx();
                temp.item_subno = row["item_subno"].ToStringEx();
                temp.stock_qty = row["stock_qty"].ToDecimalEx();
                temp.unit_no = row["unit_no"].ToStringEx();
                temp.branch_no = row["branch_no"].ToStringEx();
                temp.branch_name = row["branch_name"].ToStringEx();
                temp.item_valid_day = row["item_valid_day"].ToDecimalEx();
                temp.item_product_area = row["item_product_area"].ToStringEx();
                temp.cost_price = row["cost_price"].ToDecimalEx();
                listR.Add(temp);
            }
            return listR;
        }

        #endregion

        #region 实时库存查询【OK】

        /// <summary>
        /// 实时库存查询
        /// </summary>
        /// <param name="param">jxc_stockParam</param>
        /// <returns>Result</returns>
        public override Result SelectShiShiStock(jxc_stockParam param)
        {
            // Works like Select but adds available stock r_stock_qty, taken from the
            // ic_v_stock_dynamic view, next to on-hand stock_qty from ic_t_branch_stock. The page
            // can optionally be sorted by available stock. For the items returned, available stock
            // is then read a second time in a separate query.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            List<string> sqlList = new List<string>();
            StringBuilder sb = new StringBuilder();
            #region 查询视图中的存在的输入的串。
            // Same search-key setup as in Select: drop, create, then fill #tmp_search_item through
            // the procedure, all ahead of the main query.
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                sb = new StringBuilder();
                sb.Append(" if exists(select * from tempdb.dbo.sysobjects where id = object_id('tempdb.dbo.#tmp_search_item')) drop table #tmp_search_item ");
                sqlList.Add(sb.ToStringEx());

                sb = new StringBuilder();
                sb.Append(" Create Table #tmp_search_item (item_no Varchar(13) Not Null Primary Key Clustered(item_no)) ");
                sqlList.Add(sb.ToStringEx());

                sb = new StringBuilder();
                sb.AppendFormat(" exec pr_create_search_item_tmpdata '{0}' ", SqlText(param.sechKey));
                sqlList.Add(sb.ToStringEx());
            }
            #endregion

            sb = new StringBuilder();
            sb.Append(" select * from ( select ");
            // order_qty "1" sorts the numbering by available stock ascending and "2" sorts it
            // descending; any other value falls back to branch, then item. Because rowNum drives
            // paging, this choice decides which rows land on each page, not only their order
            // within a page.
            if (param.order_qty == "1" || param.order_qty == "2")
            {
                sb.Append("   ROW_NUMBER() Over(  order by  ");
                // Available stock is stock_qty minus the ten order and out quantities plus
                // pi_in_qty. Example: stock 100, pf_order_qty 10, pos_out_qty 5, the other outs 0
                // and pi_in_qty 20 give 105. If the view row is missing, or any part is null, the
                // whole sum is null, and ISNULL turns it into 0 for sorting.
                sb.Append("   ISNULL((c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
                sb.Append(string.Format(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty),0) {0}  ) as rowNum, ", param.order_qty == "1" ? "" : "desc"));
            }
            else
            {
                sb.Append("   ROW_NUMBER() Over(order by g.branch_no,a.item_no) as rowNum,  ");
            }
            sb.Append("   a.item_no as item_id,a.item_subno,a.item_name, ");
            sb.Append(" a.item_unit_no as unit_no,a.item_product_area, g.branch_no,g.branch_name,d.stock_qty,a.item_valid_day, ");
            sb.Append(" d.cost_price ,  ");
            // The same formula is written again for the output column, and again in the filters
            // below. All copies must change together.
            sb.Append("   ISNULL(c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
            sb.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty,0) as r_stock_qty  ");
            sb.Append(" from view_item_info a cross join bi_t_branch_info g  ");
            sb.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no   ");
            sb.Append(" left join ic_v_stock_dynamic c on c.branch_no=g.branch_no and c.item_no=a.item_no   ");
            // The where clause is collected in its own builder. Unlike Select, it also admits
            // combine state 'A' and has no sale-number term.
            var whereB = new StringBuilder();
            whereB.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag))
            {
                if (param.item_display_flag == "1")
                {
                    whereB.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
                }
                else
                {
                    whereB.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
                }
            }
            // The switch from Select, applied to the available-stock formula. "1" keeps every row;
            // other non-blank values keep rows whose available stock is non-zero. A missing view
            // row makes the formula null, and null is not <> 0, so such rows are dropped.
            if (!string.IsNullOrWhiteSpace(param.item_stock))
            {
                if (param.item_stock == "1")
                {
                    whereB.Append(" and ( '1'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                }
                else
                {
                    whereB.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                }
            }
            // Prefix match on the branch number, as in Select.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                whereB.AppendFormat(" and  g.branch_no like'{0}%'", SqlText(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                whereB.Append(" and a.item_no in(select item_no from #tmp_search_item)");
            }
            // Name search is a substring match on both the name and the sub-name.
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {

                whereB.AppendFormat(" and (a.item_name LIKE '%{0}%' or a.item_subname LIKE '%{0}%')", SqlText(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.itemClsno))
            {
                whereB.AppendFormat(" and a.item_clsno LIKE '{0}%'", SqlText(param.itemClsno));
            }
            if (!string.IsNullOrWhiteSpace(param.itemBrand))
            {
                whereB.AppendFormat(" and a.item_brand = '{0}'", SqlText(param.itemBrand));
            }
            sb.Append(whereB);

            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizStock), "实时库存查询：" + sb.ToString());
            DataTable dt = null;
            string errorInfo = string.Empty;
            // The setup list and query run together so the search temp table exists when the query
            // reads it.
            DbHelperSQL.ExecuteSqlTranByQuery(sqlList, sb.ToStringEx(), ref errorInfo, out dt);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                result.errMsg = errorInfo;
                return result;
            }
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Second pass: for the items on this page only, available stock is read again
                // straight from ic_v_stock_dynamic and copied onto the matching results,
                // overwriting the value from the page query.
                List<jxc_stockResult> dts = GetList1(dt);
                if (dts != null && dts.Count > 0)
                {
                    sb = new StringBuilder();
                    sb.Append(" select c.item_no, c.branch_no, ");
                    sb.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
                    sb.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
                    sb.Append(" from ic_v_stock_dynamic c  ");
                    var itemNoList = new List<string>();
                    // Each item id is escaped on its own before joining, so a quote inside one id
                    // cannot close the list.
                    foreach (var item in dts)
                    {
                        itemNoList.Add(SqlText(item.item_id));
                    }
                    // For ids 001 and 002 the joined text is 001','002, which the quotes below
                    // wrap into in( '001','002').
                    var itemStr = string.Join("','", itemNoList);
                    sb.AppendFormat(" where c.item_no in( '{0}') ", itemStr);
                    // The stock switch and the branch prefix are applied again so the refreshed
                    // rows come from the same branches and stock condition as the page.
                    if (!string.IsNullOrWhiteSpace(param.item_stock))
                    {
                        if (param.item_stock == "1")
                        {
                            sb.Append(" and ( '1'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                        }
                        else
                        {
                            sb.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(param.branch_no))
                    {
                        sb.AppendFormat(" and  c.branch_no like'{0}%'", SqlText(param.branch_no));
                    }
                    Log.WriteDebug(typeof(BizStock), "实时库存查询1.1：" + sb.ToString());
                    // Runs through QueryTable without the setup list, because this query reads no
                    // temp table.
                    var dt1 = DbHelperSQL.QueryTable(sb.ToString());
                    if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                    {
                        List<jxc_stockResult> dts1 = new List<jxc_stockResult>();
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            DataRow row = dt1.Rows[i];
                            // Matches on both item and branch, because the same item can appear
                            // once per branch on the page. Rows of the second query with no
                            // partner on the page are ignored, and page rows with no partner keep
                            // the value from the page query.
                            foreach (var item in dts)
                            {
                                if (item.item_id == row["item_no"].ToStringEx() && item.branch_no == row["branch_no"].ToStringEx())
                                {
                                    item.r_stock_qty = row["r_stock_qty"].ToDecimalEx();
                                }
                            }
                        }
                    }
                }
                result.oResult = JsonHelp.ToString(dts);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Same mapping as GetList plus r_stock_qty, so it needs the select list of
        /// SelectShiShiStock's page query.
        /// </summary>
        private List<jxc_stockResult> GetList1(DataTable dt)
        {
            List<jxc_stockResult> listR = new List<jxc_stockResult>();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                DataRow row = dt.Rows[j];
                jxc_stockResult temp = new jxc_stockResult();
                temp.item_id = row["item_id"].ToStringEx();
                temp.item_name = row["item_name"].ToStringEx();
                temp.item_subno = row["item_subno"].ToStringEx();
                temp.stock_qty = row["stock_qty"].ToDecimalEx();
                temp.r_stock_qty = row["r_stock_qty"].ToDecimalEx();
                temp.unit_no = row["unit_no"].ToStringEx();
                temp.branch_no = row["branch_no"].ToStringEx();
                temp.branch_name = row["branch_name"].ToStringEx();
                temp.item_valid_day = row["item_valid_day"].ToDecimalEx();
                temp.item_product_area = row["item_product_area"].ToStringEx();
                temp.cost_price = row["cost_price"].ToDecimalEx();
                listR.Add(temp);
            }
            return listR;
        }
        #endregion

        #region 获取库存数量【OK】

        /// <summary>
        /// 获取库存数量
        /// </summary>
        /// <param name="param">jxc_stockParam</param>
        /// <returns></returns>
        public override Result GetStockQty(jxc_stockParam param)
        {
            // Returns one number: the stock_qty of the first matching item-branch row, or 0 when
            // nothing matches. errMsg is preset to a failure text so that the early return after a
            // failed goods lookup carries a message.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "数据查询失败";
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" select c.stock_qty from view_item_info a  left join ic_t_branch_stock c on a.item_no = c.item_no  ");
            // Fixed filters: four-character branches, stock-tracked items, display flag not '0'
            // (the '0'='1' term adds nothing), every sale number (the '0'='0' term is always
            // true), combine states 0 and 5 to 9, and non-zero stock. len(c.branch_no) reads the
            // joined stock row, so items without one do not appear.
            sb.Append("  where len(c.branch_no)=4 and  a.item_have_stock = '1' and  (a.item_display_flag <> '0'  or '0'='1' )  and  (a.item_sale_no <> 'C' or '0'='0')  and a.item_combine_Sta in ('0','5','6','7','8','9')   and ( '0'='1' or c.stock_qty<>0  )    ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // The branch must match exactly here, not by the prefix used in the list queries.
                sb.AppendFormat(" and  c.branch_no ='{0}'", SqlText(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                // The search key is resolved to a single item through BizGoods.GetInfo. A null
                // result or a null item_subno ends the call with bResult false and the preset
                // message.
                var info = new BizGoods().GetInfo(param.sechKey);
                if (info == null || info.item_subno == null)
                {
                    return result;
                }
                sb.AppendFormat(" and  a.item_no='{0}'", SqlText(info.item_no));
            }

            Log.WriteDebug(typeof(BizStock), "获取库存数量:" + sb.ToStringEx());
            DataTable dt = DbHelperSQL.QueryTable(sb.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Only the first row is read. Without a branch filter, several branches can match,
                // the others are ignored, and since there is no ORDER BY, the database decides
                // which row comes first.
                result.oResult = dt.Rows[0]["stock_qty"].ToDecimalEx();
            }
            else
            {
                // No matching row reports a stock of 0 rather than an error.
                result.oResult = 0;
            }
            result.bResult = true;
            result.errMsg = "";
            return result;
        }

        #endregion

        #region 按商品库存汇总表查看【OK】

        /// <summary>
        /// 按商品库存汇总表查看
        /// </summary>
        /// <param name="param">QianTaiSelReportParam</param>
        /// <returns>result</returns>
        public override Result SelQianTaiSaleStockSumReport(QianTaiSelReportParam param)
        {
            // Sales-with-stock report. Sales from pos_t_daysum_item in the date range are summed
            // per four-character branch and item, then joined to branch info and current branch
            // stock, and paged 20 rows at a time.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Missing dates default to the current day, from 00:00:00.000 to 23:59:59.900. Leaving
            // both blank therefore reports today only.
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }

            #region 查询视图中的存在的输入的串。
            List<string> sqlList = new List<string>();
            StringBuilder sb = new StringBuilder();
            // Search-key setup as in Select, driven here by sech_key.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sb = new StringBuilder();
                sb.Append(" if exists(select * from tempdb.dbo.sysobjects where id = object_id('tempdb.dbo.#tmp_search_item')) drop table #tmp_search_item ");
                sqlList.Add(sb.ToStringEx());

                sb = new StringBuilder();
                sb.Append(" Create Table #tmp_search_item (item_no Varchar(13) Not Null Primary Key Clustered(item_no)) ");
                sqlList.Add(sb.ToStringEx());

                sb = new StringBuilder();
                sb.AppendFormat(" exec pr_create_search_item_tmpdata '{0}' ", SqlText(param.sech_key));
                sqlList.Add(sb.ToStringEx());
            }
            #endregion

            #region 主程序
            sb = new StringBuilder();
            sb.Append(" select * from ( select ");

            StringBuilder obj2 = new StringBuilder();
            // order_qty "1" or "2" sorts by summed sales ascending or descending, and it takes
            // precedence. Only when order_qty is neither does order_stock "1" or "2" sort by
            // branch stock. Otherwise rows go by branch, then item.
            if ((param.order_qty == "1") || (param.order_qty == "2"))
            {
                obj2.Append(" ROW_NUMBER() Over( order by  aa.sale_qty  ");
                obj2.AppendFormat((param.order_qty == "1") ? "" : "desc");
                obj2.Append("  ) as rowNum, ");

            }
            else if ((param.order_stock == "1") || (param.order_stock == "2"))
            {
                obj2 = new StringBuilder();
                obj2.Append("  ROW_NUMBER() Over(order by   d.stock_qty  ");
                obj2.AppendFormat((param.order_stock == "1") ? "" : "desc");
                obj2.Append("  ) as rowNum, ");
            }
            else
            {
                obj2.Append("   ROW_NUMBER() Over(order by g.branch_no,aa.item_no) as rowNum,  ");
            } 
            sb.Append(obj2);
            sb.Append("  aa.item_no,aa.item_subno,aa.item_name,aa.unit_no,aa.item_product_area,g.branch_no,g.branch_name, ");
            sb.Append("  d.stock_qty,aa.item_valid_day,d.cost_price , aa.sale_qty,aa.sale_rqty,aa.sale_amt ");
            // Inner aggregate aa. left(a.branch_no,4) folds any longer branch number into its
            // first four characters before grouping. sale_rqty adds the sale, return and give
            // quantities, so 10, 2 and 1 give 13.
            sb.Append(" from (  select ");
            sb.Append("left(a.branch_no,4) as branch_no,  ");
            sb.Append(" b.item_subno, b.item_barcode,b.item_name,b.item_subname,b.item_unit_no  as unit_no,b.item_no,b.item_product_area,b.item_valid_day, ");
            sb.Append(" sum(a.sale_qty) as sale_qty,sum(a.sale_amt)  as sale_amt,sum(a.give_qty) as give_qty,");
            sb.Append(" sum(a.ret_qty) as ret_qty, sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty  ");
            sb.Append(" from pos_t_daysum_item a  ,  view_item_info b  ");
            StringBuilder obj3 = new StringBuilder();
            obj3.Append(" where  a.item_no = b.item_no  ");
            // Branch filter on the sales rows. A value longer than two characters must match
            // exactly, and rows stored under '*' also pass. A two-character value with branch_type
            // "1" matches the first two characters. Otherwise the value goes to fn_branch_area,
            // and the first two characters must be among the branch numbers it returns.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    obj3.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else if (param.branch_type == "1")
                {
                    obj3.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    obj3.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }
            // Dates are compared as text literals, so callers must send a format SQL Server can
            // convert, like the defaults above.
            obj3.AppendFormat("And ( a.sale_date >= '{0}') ", SqlText(param.beginDate));
            obj3.AppendFormat("And ( a.sale_date <= '{0}') ", SqlText(param.endDate));

            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                obj3.Append(" and a.item_no in(select item_no from #tmp_search_item)");
            }
            // clsno_type "1" matches exactly one class. Any other type takes every class in
            // bi_t_item_cls whose code starts with the value and whose item_flag is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    obj3.AppendFormat(" And b.item_clsno in ('{0}') ", SqlText(param.item_clsno));
                }
                else
                {
                    obj3.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ",
                        SqlText(param.item_clsno));
                }
            }
            // Brand and brand name match one exact value each, written as a single-entry in list.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                obj3.AppendFormat(" and b.item_brand in('{0}')", SqlText(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                obj3.AppendFormat(" and b.item_brandname  in('{0}')", SqlText(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                obj3.AppendFormat(" and (b.item_name LIKE '%{0}%' or b.item_subname LIKE '%{0}%')", SqlText(param.item_name));
            }
            // The group by lists every non-aggregated column of the inner select, plus a few it
            // does not select. A column added to that select must also be added here.
            sb.Append(obj3);
            sb.Append(" Group by left(a.branch_no,4),b.item_no,b.item_subno,b.item_barcode, b.item_name,b.item_subname,b.item_clsno,");
            sb.Append(" b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_valid_day,b.item_counter_code ");

            // Branch info and stock are left-joined after aggregation, so a sold item with no
            // stock row still appears, with null stock_qty and cost_price.
            sb.Append(" )  aa    left join bi_t_branch_info g  on aa.branch_no=g.branch_no  ");
            sb.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=aa.item_no   ");

            // Stock and sales switches. item_stock "1" keeps every row; anything else, blank
            // included, keeps only rows whose stock is non-zero, and null stock fails that test.
            // item_qty works the same way on summed sales. Unlike Select and SelectShiShiStock, a
            // blank flag here applies the filter.
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                sb.Append(" where ( '1'='1' or d.stock_qty <> 0 )  ");
            }
            else
            {
                sb.Append(" where ( '0'='1' or d.stock_qty <> 0 )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.item_qty) && param.item_qty == "1")
            {
                sb.Append(" and ( '1'='1' or aa.sale_qty   <> 0 )  ");
            }
            else
            {
                sb.Append(" and ( '0'='1' or  aa.sale_qty  <> 0 )  ");
            }
            // The page window is the same as in Select, applied to the outer alias bb.
            sb.AppendFormat(" ) bb where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售汇总-按商品库存汇总1:" + sb.ToString());
            DataTable dt = null;
            // Without a search key there are no setup statements and the query runs alone through
            // QueryTable. With one, the batch form is needed so the temp table exists.
            if (sqlList.Count > 0)
            {
                string errorInfo = string.Empty;
                DbHelperSQL.ExecuteSqlTranByQuery(sqlList, sb.ToStringEx(), ref errorInfo, out dt);
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    result.errMsg = errorInfo;
                    return result;
                }
            }
            else
            {
                dt = DbHelperSQL.QueryTable(sb.ToString());
            }
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<jxc_stockResult> dts = GetStockQtyList(dt);
                result.oResult = JsonHelp.ToString(dts);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
            #endregion
        }

        /// <summary>
        /// Maps report rows, taking the item number from item_no (this query has no item_id alias)
        /// and carrying sale_qty over. sale_rqty and sale_amt are not copied.
        /// </summary>
        private List<jxc_stockResult> GetStockQtyList(DataTable dt)
        {
            List<jxc_stockResult> listR = new List<jxc_stockResult>();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                DataRow row = dt.Rows[j];
                jxc_stockResult temp = new jxc_stockResult();
                temp.item_id = row["item_no"].ToStringEx();
                temp.item_name = row["item_name"].ToStringEx();
                temp.item_subno = row["item_subno"].ToStringEx();
                temp.stock_qty = row["stock_qty"].ToDecimalEx();
                temp.unit_no = row["unit_no"].ToStringEx();
                temp.branch_no = row["branch_no"].ToStringEx();
                temp.branch_name = row["branch_name"].ToStringEx();
                temp.item_valid_day = row["item_valid_day"].ToDecimalEx();
                temp.item_product_area = row["item_product_area"].ToStringEx();
                temp.sale_qty = row["sale_qty"].ToDecimalEx();
                temp.cost_price = row["cost_price"].ToDecimalEx();
                listR.Add(temp);
            }
            return listR;
        }
        #endregion

        #region 库存调拨单(异价调拨单)查询主表【OK】

        /// <summary>
        /// 库存调拨单(异价调拨单)查询主表
        /// </summary>
        /// <returns></returns>
        public override Result SelectKcdbMaster(PosOrderParam param)
        {
            // Lists transfer-sheet headers whose trans_no is 'G'. Each header carries the total
            // in_qty of its detail lines from a correlated subquery and a status from
            // fn_get_sheet_status. All the filters below are optional and combine with AND.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string sqlWhere = string.Empty;
            StringBuilder Sqlsb = new StringBuilder();

            Sqlsb.Append(" SELECT a.trans_no,a.sheet_no,a.db_no,a.branch_no,a.d_branch_no,a.voucher_no,a.total_amount,a.inout_amount,");
            Sqlsb.Append(" a.coin_no,a.pay_way, a.tax_amount, a.discount,a.pay_date,a.approve_flag,a.oper_date,a.oper_id,a.display_flag,");
            Sqlsb.Append(" (select sum(in_qty) from ic_t_inout_store_detail where sheet_no = a.sheet_no ) as c_in_qty, ");
            Sqlsb.Append(" a.other1, a.other2, a.other3,a.deal_man,a.old_no, a.cm_branch,a.approve_man,a.approve_date,a.sale_no,a.supcust_no, ");
            Sqlsb.Append(" a.num1, a.num2, a.num3, a.approveed_id,a.del_flag,a.del_operid,a.del_date, ");
            Sqlsb.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag) as sheet_status  ");
            Sqlsb.Append(" FROM ic_t_inout_store_master  a ");
            Sqlsb.Append(" WHERE  a.trans_no ='" + "G" + "' ");


            if (string.IsNullOrWhiteSpace(param.approve_flag) == false)
            {
                // "-1" lists every sheet whose approve flag is anything other than '0'; any other
                // value must match exactly. A null flag fails both tests, since comparisons with
                // null are unknown.
                if (param.approve_flag == "-1")//内勤前台
                {
                    Sqlsb.Append(" and a.approve_flag!='0'");
                }
                else
                {
                    Sqlsb.Append(" and a.approve_flag='" + SqlText(param.approve_flag) + "'");
                }
            }

            // Source and destination branches both match by prefix.
            if (string.IsNullOrWhiteSpace(param.branchNo) == false)
            {
                string branchNo = param.branchNo;
                Sqlsb.Append(" and a.branch_no like '" + SqlText(branchNo) + "%'");
            }

            if (string.IsNullOrWhiteSpace(param.d_branchNo) == false)
            {
                Sqlsb.Append(" and a.d_branch_no like '" + SqlText(param.d_branchNo) + "%'");
            }

            if (string.IsNullOrWhiteSpace(param.deal_man) == false)
            {
                Sqlsb.Append(" and a.deal_man='" + SqlText(param.deal_man) + "'");
            }

            if (string.IsNullOrWhiteSpace(param.oper_id) == false)
            {
                Sqlsb.Append(" and a.oper_id='" + SqlText(param.oper_id) + "'");
            }

            // The sheet number matches anywhere in the text, so a fragment finds every sheet that
            // contains it.
            if (string.IsNullOrWhiteSpace(param.sheetNo) == false)
            {
                Sqlsb.Append(" and a.sheet_no like '%" + SqlText(param.sheetNo) + "%'");
            }

            // The end date is applied only together with a begin date; an end date sent alone is
            // ignored.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                Sqlsb.Append(" and a.[oper_date] >= '" + SqlText(param.beginDate) + "'");
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    Sqlsb.Append(" and a.[oper_date] <= '" + SqlText(param.endDate) + "'");
                }
            }

            Log.WriteDebug(typeof(BizStock), " 库存调拨单(异价调拨单)查询主表 参数sql： " + Sqlsb.ToString());
            // There is no ORDER BY, so the database decides the row order.
            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToKcdbModel(dt));
            }
            else
            {
                // An empty result still ends with bResult true. The no-data case shows up only in
                // sErrCode, as the number of ErrorCode.查无此数据.
                errorEr = ErrorCode.查无此数据;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps header rows to ic_t_inout_store_master with softid fixed at -4, copying only part
        /// of the selected columns. A date is parsed only when its column text is non-empty, so
        /// null dates leave the model's default. Non-empty text is parsed by DateTime.Parse using
        /// the current culture.
        /// </summary>
        public List<ic_t_inout_store_master> DataRowToKcdbModel(DataTable dts)
        {
            List<ic_t_inout_store_master> li = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_master();
                model.softid = -4;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();
                model.oper_id = row["oper_id"].ToStringEx();
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(row["oper_date"].ToStringEx());
                }

                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(row["approve_date"].ToStringEx());
                }

                if (row["pay_date"] != null && row["pay_date"].ToStringEx() != "")
                {
                    model.pay_date = DateTime.Parse(row["pay_date"].ToStringEx());
                }
                model.approve_flag = row["approve_flag"].ToStringEx();
                model.trans_no = row["trans_no"].ToStringEx();
                model.db_no = row["db_no"].ToStringEx();
                model.d_branch_no = row["d_branch_no"].ToStringEx();
                model.total_amount = row["total_amount"].ToDecimalEx();
                model.inout_amount = row["inout_amount"].ToDecimalEx();
                model.coin_no = row["coin_no"].ToStringEx();
                model.display_flag = row["display_flag"].ToStringEx();
                model.other1 = row["other1"].ToStringEx();
                model.cm_branch = row["cm_branch"].ToStringEx();
                model.deal_man = row["deal_man"].ToStringEx();
                model.approve_man = row["approve_man"].ToStringEx();
                model.sale_no = row["sale_no"].ToStringEx();
                model.approveed_id = row["approveed_id"].ToStringEx();
                model.voucher_no = row["voucher_no"].ToStringEx();
                model.supcust_no = row["supcust_no"].ToStringEx();
                li.Add(model);
            }
            return li;
        }

        #endregion

        #region 库存调拨单(异价调拨单)查询明细表【OK】

        /// <summary>
        /// 库存调拨单(异价调拨单)查询明细表
        /// </summary>
        /// <returns></returns>
        public override Result SelectKcdbDetail(PosOrderParam param)
        {
            // Returns the lines of one 'G' sheet with item details and, when available, stock for
            // the source and destination branches. It queries the lines first. If there are any,
            // it builds a temp table of those lines, runs pr_get_item_stock_info on it, and
            // queries the lines again joined to the temp table.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sqlWhere = string.Empty;
            StringBuilder Sqlsb = new StringBuilder();

            // First query. The placeholder stock columns ('' and 0.0000) give the same column set
            // that ToKcdbDetalModel reads, so this result can be mapped directly if the stock step
            // yields nothing. The master join supplies branch_no and d_branch_no for the procedure
            // call.
            Sqlsb.Append(" select b.flow_id,b.sheet_sort, b.sheet_no, b.item_no, b.unit_no, b.unit_factor, b.in_qty, b.orgi_price, b.valid_price, b.sub_amount,  ");
            Sqlsb.Append(" b.valid_date,b.other1,b.other2,b.other3, b.num1, b.num2, b.num3, b.barcode, b.sheet_sort, b.appoint_type,b.appoint_pact,b.appoint_no, ");
            Sqlsb.Append(" b.appoint_sort,b.appoint_dsort,b.appoint_qty,b.appoint_tkey,b.tax,b.is_tax,b.tax_amt,b.real_nprice,b.sub_namt,b.birth_date, ");
            Sqlsb.Append(" c.item_subno,c.item_name,c.item_subname, c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_product_area,  ");
            Sqlsb.Append(" c.item_price,c.item_base_price,c.item_sale_price,c.item_vip_price,c.item_sup_no,c.item_counter_code,c.item_barcode,c.item_valid_day, ");
            Sqlsb.Append(" '' as bw_storage,'' as bw_storage_d,0.0000 as bw_stock_qty,0.0000 as bw_stock_qty_d,b.approve_date,a.branch_no,a.d_branch_no  ");
            Sqlsb.Append(" FROM ic_t_inout_store_detail b left join ic_t_inout_store_master a on (a.sheet_no = b.sheet_no), view_item_info c ");
            // A null sheetNo becomes '' in the text, which matches only a sheet whose number is
            // empty.
            Sqlsb.Append(" WHERE  b.item_no = c.item_no " + "  and b.sheet_no='" + SqlText(param.sheetNo) + "' ");

            Sqlsb.Append("  ORDER BY b.sheet_sort ");
            Log.WriteDebug(typeof(BizStock), "库存调拨单(异价调拨单)查询明细表 参数sql： " + Sqlsb.ToString());
            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {

                #region

                #region 查询调拨单库存
                var sqlAarry = new List<string>();
                StringBuilder strb = new StringBuilder();
                strb.Append(" if exists(select * from tempdb.dbo.sysobjects where id = object_id('tempdb.dbo.#tmp_item_stock')) drop table #tmp_item_stock  ");
                sqlAarry.Add(strb.ToStringEx());
                strb = new StringBuilder();
                // SELECT INTO with the false condition 1 = 2 copies the column layout of
                // tmp_item_stock into a new #temp table without copying any rows.
                strb.Append("  select * into #tmp_item_stock from tmp_item_stock where 1 = 2  ");
                sqlAarry.Add(strb.ToStringEx());
                int index = 1;

                string sBranchNo = string.Empty;
                string dBranchNo = string.Empty;
                // One temp row per line: sheet_sort becomes row_id so the stock can be joined back
                // line by line, and '%' is passed for colour and size. sBranchNo and dBranchNo end
                // up with the last line's values. All lines belong to one sheet, so they share
                // that sheet's branches.
                foreach (DataRow row1 in dt.Rows)
                {
                    sBranchNo = row1["branch_no"].ToStringEx();
                    dBranchNo = row1["d_branch_no"].ToStringEx();
                    strb = new StringBuilder();
                    strb.Append("INSERT INTO #tmp_item_stock ( row_id, item_no, unit_factor, color_no, cm_no )  ");
                    strb.AppendFormat(" VALUES ( {0}, '{1}',{2}, '{3}', '{4}' ); ", row1["sheet_sort"].ToIntEx(), SqlText(row1["item_no"].ToStringEx()), row1["unit_factor"].ToDecimalEx(), "%", "%");
                    sqlAarry.Add(strb.ToStringEx());
                    index++;
                }
                strb = new StringBuilder();
                // Added after every insert, so the procedure runs on the complete line list. The
                // source branch fills both the first and the third argument.
                strb.AppendFormat(" exec pr_get_item_stock_info '{0}','{1}','{2}','0','0','IG','1'  ", SqlText(sBranchNo), SqlText(dBranchNo), SqlText(sBranchNo));
                sqlAarry.Add(strb.ToStringEx());
                #endregion

                Sqlsb = new StringBuilder();
                Sqlsb.Append(" select b.flow_id,b.sheet_sort, b.sheet_no, b.item_no, b.unit_no, b.unit_factor, b.in_qty, b.orgi_price, b.valid_price, b.sub_amount,  ");
                Sqlsb.Append(" b.valid_date,b.other1,b.other2,b.other3, b.num1, b.num2, b.num3, b.barcode, b.sheet_sort, b.appoint_type,b.appoint_pact,b.appoint_no, ");
                Sqlsb.Append(" b.appoint_sort,b.appoint_dsort,b.appoint_qty,b.appoint_tkey,b.tax,b.is_tax,b.tax_amt,b.real_nprice,b.sub_namt,b.birth_date, ");
                Sqlsb.Append(" c.item_subno,c.item_name,c.item_subname, c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_product_area,  ");
                Sqlsb.Append(" c.item_price,c.item_base_price,c.item_sale_price,c.item_vip_price,c.item_sup_no,c.item_counter_code,c.item_barcode,c.item_valid_day, ");
                Sqlsb.Append(" d.bw_storage, d.bw_storage_d, d.bw_stock_qty, d.bw_stock_qty_d,b.approve_date  ");
                // Second query: joins the temp rows back by item and by row_id = sheet_sort, so
                // two lines of the same item each get their own stock row. It does not select
                // branch_no or d_branch_no, which ToKcdbDetalModel does not read.
                Sqlsb.Append(" FROM ic_t_inout_store_detail b  left join #tmp_item_stock d on b.item_no=d.item_no and b.sheet_sort =d.row_id ");
                Sqlsb.Append("  , view_item_info c ");
                Sqlsb.Append(" WHERE  b.item_no = c.item_no " + "  and b.sheet_no='" + SqlText(param.sheetNo) + "' ");

                Sqlsb.Append("  ORDER BY b.sheet_sort ");


                #endregion


                DataTable stockDt = null;
                string errorInfo = string.Empty;

                // The setup and the query go in one batch so #tmp_item_stock exists when the query
                // runs.
                DbHelperSQL.ExecuteSqlTranByQuery(sqlAarry, Sqlsb.ToStringEx(), ref errorInfo, out stockDt);
                // If the stock pass returns no rows, the first result is mapped instead, with
                // empty storage names and zero stock, so the caller still receives the sheet's
                // lines.
                if (stockDt != null && stockDt.Rows != null && stockDt.Rows.Count > 0)
                {
                    List<ic_t_inout_store_detail> li = ToKcdbDetalModel(stockDt);
                    result.oResult = JsonHelp.ToString(li);
                }
                else
                {
                    List<ic_t_inout_store_detail> li = ToKcdbDetalModel(dt);
                    result.oResult = JsonHelp.ToString(li);
                }
            }
            else
            {
                // An empty sheet is reported through sErrCode, while bResult still ends true.
                errorEr = ErrorCode.查无此数据;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps detail rows. Every column it reads, including the bw_* stock columns, exists in
        /// both queries of SelectKcdbDetail, so it can map either result.
        /// </summary>
        public List<ic_t_inout_store_detail> ToKcdbDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> li = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_detail();
                model.softid = -4;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.sheet_sort = row["sheet_sort"].ToIntEx();
                model.item_no = row["item_no"].ToStringEx();
                model.item_subno = row["item_subno"].ToStringEx();
                model.barcode = row["barcode"].ToStringEx();
                model.item_name = row["item_name"].ToStringEx();

                // Item numbers get an 'S' prefix unless they are blank or already contain PK. For
                // example, 000123 becomes S000123, while PK0001 stays as read.
                if (!string.IsNullOrWhiteSpace(model.item_no) && !model.item_no.Contains("PK"))
                {
                    model.item_no = 'S' + row["item_no"].ToStringEx();
                }

                model.unit_no = row["unit_no"].ToStringEx();
                model.unit_factor = row["unit_factor"].ToDecimalEx();
                model.in_qty = row["in_qty"].ToDecimalEx();
                model.orgi_price = row["orgi_price"].ToDecimalEx();
                model.valid_price = row["valid_price"].ToDecimalEx();
                model.sub_amount = row["sub_amount"].ToDecimalEx();
                model.other1 = row["other1"].ToStringEx();
                // Both queries of SelectKcdbDetail select the line's birth_date as its begin date.
                if (row["birth_date"] != null && row["birth_date"].ToStringEx() != "")
                {
                    model.begin_date = DateTime.Parse(row["birth_date"].ToStringEx());
                }
                if (row["valid_date"] != null && row["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(row["valid_date"].ToStringEx());
                }
                model.bw_storage = row["bw_storage"].ToStringEx();
                model.bw_stock_qty = row["bw_stock_qty"].ToDecimalEx();
                model.bw_storage_d = row["bw_storage_d"].ToStringEx();
                model.bw_stock_qty_d = row["bw_stock_qty_d"].ToDecimalEx();
                model.tax = row["tax"].ToDecimalEx();
                model.tax_amt = row["tax_amt"].ToDecimalEx();
                model.real_nprice = row["real_nprice"].ToDecimalEx();
                model.sub_namt = row["sub_namt"].ToDecimalEx();
                li.Add(model);
            }
            return li;
        }
        #endregion

        #region 平价调拨单查询主表【OK】

        /// <summary>
        /// 平价调拨单查询主表
        /// </summary>
        /// <returns></returns>
        public override Result SelectPjdbMaster(PosOrderParam param)
        {
            // Header query for trans_no 'G2' sheets. The filters match SelectKcdbMaster's except
            // that there is no operator filter, and the highest sheet numbers come first.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string sqlWhere = string.Empty;
            StringBuilder Sqlsb = new StringBuilder();

            Sqlsb.Append(" SELECT trans_no,sheet_no,db_no,branch_no,d_branch_no,voucher_no,total_amount,inout_amount,tax_amount,");
            Sqlsb.Append(" (select sum(in_qty) from ic_t_inout_store_detail where sheet_no = T1.sheet_no ) as c_in_qty, ");
            Sqlsb.Append(" coin_no,pay_way,pay_date,discount,approve_flag,oper_date,oper_id,display_flag,other1,other2,other3,");
            Sqlsb.Append("deal_man,old_no,cm_branch,approve_man,approve_date,num1, num2, num3,approveed_id,del_flag, ");
            Sqlsb.Append("del_operid, del_date, dbo.fn_get_sheet_status(T1.sheet_no,T1.approve_flag,T1.del_flag) as sheet_status ");
            Sqlsb.Append(" FROM ic_t_inout_store_master  T1 ");
            Sqlsb.Append(" WHERE trans_no ='" + "G2" + "' ");

            if (string.IsNullOrWhiteSpace(param.approve_flag) == false)
            {
                // As in SelectKcdbMaster, "-1" selects every flag other than '0' and any other
                // value must match exactly.
                if (param.approve_flag == "-1")//内勤前台
                {
                    Sqlsb.Append(" and T1.approve_flag!='0'");
                }
                else
                {
                    Sqlsb.Append(" and T1.approve_flag='" + SqlText(param.approve_flag) + "'");
                }
            }

            if (string.IsNullOrWhiteSpace(param.branchNo) == false)
            {
                string branchNo = param.branchNo;
                Sqlsb.Append(" and T1.branch_no like '" + SqlText(branchNo) + "%'");
            }

            if (string.IsNullOrWhiteSpace(param.d_branchNo) == false)
            {
                Sqlsb.Append(" and T1.d_branch_no like '" + SqlText(param.d_branchNo) + "%'");
            }

            if (string.IsNullOrWhiteSpace(param.deal_man) == false)
            {
                Sqlsb.Append(" and T1.deal_man='" + SqlText(param.deal_man) + "'");
            }

            if (string.IsNullOrWhiteSpace(param.sheetNo) == false)
            {
                Sqlsb.Append(" and T1.sheet_no like '%" + SqlText(param.sheetNo) + "%'");
            }

            // The end date counts only when a begin date is present.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                Sqlsb.Append(" and T1.[oper_date] >= '" + SqlText(param.beginDate) + "'");
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    Sqlsb.Append(" and T1.[oper_date] <= '" + SqlText(param.endDate) + "'");
                }
            }
            Sqlsb.Append(" order by sheet_no desc ");
            Log.WriteDebug(typeof(BizStock), " 平价调拨单查询主表 参数sql： " + Sqlsb.ToString());
            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by DataRowToPjdbModel, which copies more columns than the 'G'
                // mapper.
                result.oResult = JsonHelp.ToString(DataRowToPjdbModel(dt));
            }
            else
            {
                errorEr = ErrorCode.查无此数据;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// A fuller header mapping than DataRowToKcdbModel. It also copies tax, discount, total
        /// in_qty, payment way, other2 and other3, and the computed sheet_status, so those columns
        /// must stay in SelectPjdbMaster's select list.
        /// </summary>
        public List<ic_t_inout_store_master> DataRowToPjdbModel(DataTable dts)
        {
            List<ic_t_inout_store_master> li = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_master();
                model.softid = -4;
                model.trans_no = row["trans_no"].ToStringEx();
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.db_no = row["db_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();
                model.d_branch_no = row["d_branch_no"].ToStringEx();
                model.voucher_no = row["voucher_no"].ToStringEx();
                model.oper_id = row["oper_id"].ToStringEx();
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(row["oper_date"].ToStringEx());
                }

                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(row["approve_date"].ToStringEx());
                }

                if (row["pay_date"] != null && row["pay_date"].ToStringEx() != "")
                {
                    model.pay_date = DateTime.Parse(row["pay_date"].ToStringEx());
                }
                model.approve_flag = row["approve_flag"].ToStringEx();
                model.total_amount = row["total_amount"].ToDecimalEx();
                model.inout_amount = row["inout_amount"].ToDecimalEx();
                model.tax_amount = row["tax_amount"].ToDecimalEx();
                model.discount = row["discount"].ToDecimalEx();
                model.c_in_qty = row["c_in_qty"].ToDecimalEx();
                model.coin_no = row["coin_no"].ToStringEx();
                model.pay_way = row["pay_way"].ToStringEx();
                model.display_flag = row["display_flag"].ToStringEx();
                model.other1 = row["other1"].ToStringEx();
                model.other2 = row["other2"].ToStringEx();
                model.other3 = row["other3"].ToStringEx();
                model.cm_branch = row["cm_branch"].ToStringEx();
                model.deal_man = row["deal_man"].ToStringEx();
                model.approve_man = row["approve_man"].ToStringEx();
                model.sheet_status = row["sheet_status"].ToStringEx();
                model.approveed_id = row["approveed_id"].ToStringEx();
                li.Add(model);
            }
            return li;
        }

        #endregion

        #region 平价调拨单查询明细表【OK】

        /// <summary>
        /// 平价调拨单查询明细表
        /// </summary>
        /// <returns></returns>
        public override Result SelectPjdbDetail(PosOrderParam param)
        {
            // Lines of one 'G2' sheet, built in the same two steps as SelectKcdbDetail: a plain
            // line query, then a stock pass through #tmp_item_stock and pr_get_item_stock_info,
            // with the plain result as the fallback.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sqlWhere = string.Empty;
            StringBuilder Sqlsb = new StringBuilder();

            Sqlsb.Append(" SELECT a.flow_id, a.sheet_no, a.item_no, a.unit_no, a.unit_factor, a.in_qty, a.orgi_price, ");
            // Price, amount and tax columns are returned only when the master's approve flag is
            // '1'; otherwise they come back null. A line with no master row counts as not
            // approved, because ISNULL turns its flag into '0'.
            Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.valid_price else null end as valid_price, ");
            Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.sub_amount else null end as sub_amount, ");
            // birth_date is returned under the name begin_date, which is the name ToPjdbDetalModel
            // reads.
            Sqlsb.Append(" a.birth_date as begin_date, a.valid_date, a.other1, a.other2, a.other3, a.num1, a.num2, a.num3, a.barcode, ");
            Sqlsb.Append(" a.sheet_sort,  a.appoint_type, a.appoint_pact, a.appoint_no, a.appoint_sort, a.appoint_dsort, a.appoint_qty, a.appoint_tkey, a.tax, ");
            Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.is_tax else null end as is_tax, ");
            Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.tax_amt else null end as tax_amt, ");
            Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.real_nprice else null end as real_nprice, ");
            Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.sub_namt else null end as sub_namt, ");
            Sqlsb.Append(" c.item_subno, c.item_name, c.item_subname, c.item_clsno, c.item_brand, c.item_brandname, c.item_unit_no, c.item_size, ");
            Sqlsb.Append(" c.item_product_area, c.item_price, c.item_base_price, c.item_sale_price, c.item_vip_price, ");
            Sqlsb.Append(" c.item_sup_no, c.item_counter_code, c.item_barcode,  c.item_valid_day, c.item_barcode, ");
            // Placeholder storage and stock columns keep this result mappable when the stock pass
            // returns nothing.
            Sqlsb.Append(" '' as bw_storage, '' as bw_storage_d, 0.0000 as bw_stock_qty, 0.0000 as bw_stock_qty_d, a.approve_date,b.branch_no,b.d_branch_no ");
            Sqlsb.Append("  FROM ic_t_inout_store_detail a left join ic_t_inout_store_master b on (a.sheet_no = b.sheet_no), ");
            Sqlsb.Append("  view_item_info c ");
            Sqlsb.Append("  WHERE a.item_no = c.item_no and ");
            Sqlsb.AppendFormat(" a.sheet_no ='{0}' ", SqlText(param.sheetNo));

            Sqlsb.Append("  ORDER BY a.sheet_sort ");
            Log.WriteDebug(typeof(BizStock), "平价调拨单查询细表 参数sql： " + Sqlsb.ToString());
            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {

                #region
                #region 查询调拨单库存
                var sqlAarry = new List<string>();
                StringBuilder strb = new StringBuilder();
                strb.Append(" if exists(select * from tempdb.dbo.sysobjects where id = object_id('tempdb.dbo.#tmp_item_stock')) drop table #tmp_item_stock  ");
                sqlAarry.Add(strb.ToStringEx());
                strb = new StringBuilder();
                // Copies only the column layout of tmp_item_stock; the false condition leaves the
                // new table empty.
                strb.Append("  select * into #tmp_item_stock from tmp_item_stock where 1 = 2  ");
                sqlAarry.Add(strb.ToStringEx());
                int index = 1;

                string sBranchNo = string.Empty;
                string dBranchNo = string.Empty;
                foreach (DataRow row1 in dt.Rows)
                {
                    //  branch_no,d_branch_no  返回在主表了
                    sBranchNo = row1["branch_no"].ToStringEx();
                    dBranchNo = row1["d_branch_no"].ToStringEx();
                    strb = new StringBuilder();
                    strb.Append("INSERT INTO #tmp_item_stock ( row_id, item_no, unit_factor, color_no, cm_no )  ");
                    // sheet_sort becomes row_id so each line can be matched back to its own stock
                    // row; '%' is passed for colour and size.
                    strb.AppendFormat(" VALUES ( {0}, '{1}',{2}, '{3}', '{4}' ); ", row1["sheet_sort"].ToIntEx(), SqlText(row1["item_no"].ToStringEx()), row1["unit_factor"].ToDecimalEx(), "%", "%");
                    sqlAarry.Add(strb.ToStringEx());
                    index++;
                }
                strb = new StringBuilder();
                // Placed after all inserts so the procedure sees every line. The source branch
                // fills both the first and the third argument.
                strb.AppendFormat(" exec pr_get_item_stock_info '{0}','{1}','{2}','0','0','IG','1'  ", SqlText(sBranchNo), SqlText(dBranchNo), SqlText(sBranchNo));
                sqlAarry.Add(strb.ToStringEx());
                #endregion

                Sqlsb = new StringBuilder();
                Sqlsb.Append(" SELECT a.flow_id, a.sheet_no, a.item_no, a.unit_no, a.unit_factor, a.in_qty, a.orgi_price, ");
                Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.valid_price else null end as valid_price, ");
                Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.sub_amount else null end as sub_amount, ");
                Sqlsb.Append(" a.birth_date as begin_date, a.valid_date, a.other1, a.other2, a.other3, a.num1, a.num2, a.num3, a.barcode, ");
                Sqlsb.Append(" a.sheet_sort,  a.appoint_type, a.appoint_pact, a.appoint_no, a.appoint_sort, a.appoint_dsort, a.appoint_qty, a.appoint_tkey, a.tax, ");
                Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.is_tax else null end as is_tax, ");
                Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.tax_amt else null end as tax_amt, ");
                Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.real_nprice else null end as real_nprice, ");
                Sqlsb.Append(" case when isnull(b.approve_flag,'0') = '1' then a.sub_namt else null end as sub_namt, ");
                Sqlsb.Append(" c.item_subno, c.item_name, c.item_subname, c.item_clsno, c.item_brand, c.item_brandname, c.item_unit_no, c.item_size, ");
                Sqlsb.Append(" c.item_product_area, c.item_price, c.item_base_price, c.item_sale_price, c.item_vip_price, ");
                Sqlsb.Append(" c.item_sup_no, c.item_counter_code, c.item_barcode,  c.item_valid_day, c.item_barcode, ");
                Sqlsb.Append(" d.bw_storage, d.bw_storage_d, d.bw_stock_qty, d.bw_stock_qty_d, a.approve_date ");
                // Joins the stock rows back to the lines by item number and by sheet_sort =
                // row_id, as in SelectKcdbDetail.
                Sqlsb.Append("  FROM ic_t_inout_store_detail a left join #tmp_item_stock d on a.item_no=d.item_no and a.sheet_sort =d.row_id ");
                Sqlsb.Append("  ,view_item_info c ");
                Sqlsb.Append("  WHERE a.item_no = c.item_no and ");
                Sqlsb.AppendFormat(" a.sheet_no ='{0}' ", SqlText(param.sheetNo));

                Sqlsb.Append("  ORDER BY a.sheet_sort ");
                #endregion

                DataTable stockDt = null;
                string errorInfo = string.Empty;

                // One batch, so the temp table built by the setup statements is visible to the
                // query.
                DbHelperSQL.ExecuteSqlTranByQuery(sqlAarry, Sqlsb.ToStringEx(), ref errorInfo, out stockDt);
                // When the stock pass gives no rows, the first result, with its placeholder stock
                // columns, is mapped so the lines are still returned.
                if (stockDt != null && stockDt.Rows != null && stockDt.Rows.Count > 0)
                {
                    List<ic_t_inout_store_detail> li = ToPjdbDetalModel(stockDt);
                    result.oResult = JsonHelp.ToString(li);
                }
                else
                {
                    List<ic_t_inout_store_detail> li = ToPjdbDetalModel(dt);
                    result.oResult = JsonHelp.ToString(li);
                }
            }
            else
            {
                errorEr = ErrorCode.查无此数据;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Same mapping as ToKcdbDetalModel, except that the begin date is read from the begin_date
        /// alias that SelectPjdbDetail's queries produce.
        /// </summary>
        public List<ic_t_inout_store_detail> ToPjdbDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> li = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_detail();
                model.softid = -4;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.sheet_sort = row["sheet_sort"].ToIntEx();
                model.item_no = row["item_no"].ToStringEx();
                model.item_subno = row["item_subno"].ToStringEx();
                model.barcode = row["barcode"].ToStringEx();
                model.item_name = row["item_name"].ToStringEx();

                // Blank item numbers, and those containing PK, are kept as read; all others gain a
                // leading 'S'.
                if (!string.IsNullOrWhiteSpace(model.item_no) && !model.item_no.Contains("PK"))
                {
                    model.item_no = 'S' + row["item_no"].ToStringEx();
                }
                model.unit_no = row["unit_no"].ToStringEx();
                model.unit_factor = row["unit_factor"].ToDecimalEx();
                model.in_qty = row["in_qty"].ToDecimalEx();
                model.orgi_price = row["orgi_price"].ToDecimalEx();
                model.valid_price = row["valid_price"].ToDecimalEx();
                model.sub_amount = row["sub_amount"].ToDecimalEx();
                model.other1 = row["other1"].ToStringEx();
                if (row["begin_date"] != null && row["begin_date"].ToStringEx() != "")
                {
                    model.begin_date = DateTime.Parse(row["begin_date"].ToStringEx());
                }
                if (row["valid_date"] != null && row["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(row["valid_date"].ToStringEx());
                }
                model.bw_storage = row["bw_storage"].ToStringEx();
                model.bw_stock_qty = row["bw_stock_qty"].ToDecimalEx();
                model.bw_storage_d = row["bw_storage_d"].ToStringEx();
                model.bw_stock_qty_d = row["bw_stock_qty_d"].ToDecimalEx();
                model.tax = row["tax"].ToDecimalEx();
                model.tax_amt = row["tax_amt"].ToDecimalEx();
                model.real_nprice = row["real_nprice"].ToDecimalEx();
                model.sub_namt = row["sub_namt"].ToDecimalEx();
                li.Add(model);
            }
            return li;
        }
        #endregion

        #region 查询其他出入库单类型

        /// <summary>
        /// Lists the transaction codes whose trans_flag is not '0', sorted by flag descending and
        /// then by code. The same set of codes bounds the sheets that SelectQtcrkMaster returns.
        /// The whole body runs inside try, so a null param (Trim throws) or a database exception
        /// lands in the catch, which logs it and returns its message with bResult false.
        /// </summary>
        public override Result SelectQtcrkTrans(string param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取其他出入库单类型失败！";
            try
            {
                // The id arrives as text here, and surrounding spaces are ignored, so " -4 "
                // passes.
                if (!param.Trim().Equals("-4"))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
               
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(@"SELECT trans_name,trans_no,trans_flag 
 FROM sys_t_trans_code WHERE trans_flag <> '0' ORDER BY trans_flag desc,trans_no  ");
                string strSql = sb.ToString();
                DataTable dt = DbHelperSQL.QueryTable(strSql);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    QtcrkTransResult tr = null;
                    List<QtcrkTransResult> trList = new List<QtcrkTransResult>();
                    foreach (DataRow row in dt.Rows)
                    {
                        tr = new QtcrkTransResult();
                        tr.trans_no = row["trans_no"].ToStringEx();
                        tr.trans_name = row["trans_name"].ToStringEx();
                        tr.trans_flag = row["trans_flag"].ToStringEx();
                        trList.Add(tr);
                    }
                    result.oResult = JsonHelp.ToString(trList);
                }
                else
                {
                    // Unlike the other no-data branches, this one also sets a message saying the
                    // call worked but found nothing.
                    errorEr = ErrorCode.查无此数据;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }
                result.bResult = true;
                return result;
            }
            catch (Exception ex)
            {
                // The full exception goes to the log; the caller gets only its message.
                Log.WriteLog(typeof(BizStock), ex);
                result.errMsg = ex.Message;
                return result;
            }
        }


        #endregion


        #region 万能AND生肖调拨单【OK】

        /// <summary>
        /// 万能AND生肖调拨单
        /// </summary>
        /// <returns></returns>
        public override Result SelectQtcrkMaster(PosOrderParam param)
        {
            // Headers of every sheet whose trans_no belongs to the codes that SelectQtcrkTrans
            // lists. Here the sheet number must match exactly, unlike the substring match in the
            // transfer-sheet queries.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string sqlWhere = string.Empty;
            StringBuilder Sqlsb = new StringBuilder();

            Sqlsb.Append(" SELECT trans_no,sheet_no,db_no,branch_no,total_amount,inout_amount,coin_no,pay_date,supcust_no,old_no,");
            Sqlsb.Append("approve_flag,oper_date,oper_id,display_flag,other1,cm_branch,deal_man,approve_man,sale_no,approveed_id,approve_date ");
            Sqlsb.Append(" FROM ic_t_inout_store_master  T1 ");
            Sqlsb.Append(" WHERE  1=1 ");
            // The subquery reads sys_t_trans_code at query time, so changing a code's trans_flag
            // there changes which sheets appear.
            Sqlsb.Append("   and trans_no in( SELECT trans_no  FROM sys_t_trans_code WHERE trans_flag <> '0' ) ");

            if (string.IsNullOrWhiteSpace(param.approve_flag) == false)
            {
                // A sheet whose approve flag is null is treated as '0', so asking for "0" also
                // returns sheets that were never flagged.
                Sqlsb.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }

            if (string.IsNullOrWhiteSpace(param.branchNo) == false)
            {
                string branchNo = param.branchNo;
                Sqlsb.Append(" and T1.branch_no like '" + SqlText(branchNo) + "%'");
            }

            if (string.IsNullOrWhiteSpace(param.deal_man) == false)
            {
                Sqlsb.Append(" and T1.deal_man='" + SqlText(param.deal_man) + "'");
            }

            if (string.IsNullOrWhiteSpace(param.oper_id) == false)
            {
                Sqlsb.Append(" and T1.oper_id='" + SqlText(param.oper_id) + "'");
            }

            if (string.IsNullOrWhiteSpace(param.sheetNo) == false)
            {
                Sqlsb.Append(" and T1.sheet_no='" + SqlText(param.sheetNo) + "'");
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                Sqlsb.Append(" and T1.[oper_date] >= '" + SqlText(param.beginDate) + "'");
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    Sqlsb.Append(" and T1.[oper_date] <= '" + SqlText(param.endDate) + "'");
                }
            }
            Log.WriteDebug(typeof(BizStock), " 库存调拨单查询主表 参数sql： " + Sqlsb.ToString());
            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToQtcrkModel(dt));
            }
            else
            {
                errorEr = ErrorCode.查无此数据;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps the columns that SelectQtcrkMaster selects, including old_no and supcust_no, with
        /// softid fixed at -4.
        /// </summary>
        public List<ic_t_inout_store_master> DataRowToQtcrkModel(DataTable dts)
        {
            List<ic_t_inout_store_master> li = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_master();
                model.softid = -4;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();
                model.oper_id = row["oper_id"].ToStringEx();
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(row["oper_date"].ToStringEx());
                }

                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(row["approve_date"].ToStringEx());
                }

                if (row["pay_date"] != null && row["pay_date"].ToStringEx() != "")
                {
                    model.pay_date = DateTime.Parse(row["pay_date"].ToStringEx());
                }
                model.approve_flag = row["approve_flag"].ToStringEx();
                model.trans_no = row["trans_no"].ToStringEx();
                model.db_no = row["db_no"].ToStringEx();
                model.total_amount = row["total_amount"].ToDecimalEx();
                model.inout_amount = row["inout_amount"].ToDecimalEx();
                model.coin_no = row["coin_no"].ToStringEx();
                model.display_flag = row["display_flag"].ToStringEx();
                model.other1 = row["other1"].ToStringEx();
                model.cm_branch = row["cm_branch"].ToStringEx();
                model.deal_man = row["deal_man"].ToStringEx();
                model.approve_man = row["approve_man"].ToStringEx();
                model.sale_no = row["sale_no"].ToStringEx();
                model.approveed_id = row["approveed_id"].ToStringEx();
                model.old_no = row["old_no"].ToStringEx();
                model.supcust_no = row["supcust_no"].ToStringEx();
                li.Add(model);
            }
            return li;
        }

        #endregion


        #region 万能AND生肖调拨单明细【OK】

        /// <summary>
        /// 库存调拨单
        /// </summary>
        /// <returns></returns>
        public override SelReturnResult<List<ic_t_inout_store_detail>> SelectQtcrkDetail(PosOrderParam param)
        {
            // Returns the lines of one sheet as a typed list in SelReturnResult rather than as
            // JSON text. An empty sheet leaves tResult unset but still sets boolReturn true.
            SelReturnResult<List<ic_t_inout_store_detail>> result = new SelReturnResult<List<ic_t_inout_store_detail>>();
            DataTable dt = new DataTable();
            result.boolReturn = false;

            if (param == null || param.softid != -4)
            {
                result.errmessage = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string sqlWhere = string.Empty;
            StringBuilder Sqlsb = new StringBuilder();

            // Outer query: memo becomes 'S' followed by the resolved item number. With SQL
            // Server's default null handling, 'S' plus null is null, which lets ToQtcrkDetalModel
            // recognise lines that were not resolved.
            Sqlsb.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,");
            Sqlsb.Append(" aa.unit_factor,in_qty,valid_date,other1,c.item_subno,orgi_price,valid_price,sub_amount,source_price,order_freeqty ");
            Sqlsb.Append(" from (");
            // The inner query resolves each line through bi_t_item_unit. A unit row matches when
            // either its item_no or its memo equals the line's item_no and the unit factors agree.
            // A unit whose memo is '基本单位' resolves to the unit row's own item_no; any other unit
            // resolves to its memo. With no matching unit row, memo is null.
            Sqlsb.Append(" SELECT sheet_no,sheet_sort,case memo  when '基本单位' then b.item_no else memo end as memo,");
            Sqlsb.Append(" a.item_no,barcode,unit_no,a.unit_factor,in_qty,valid_date,orgi_price,other1,valid_price,sub_amount,source_price,order_freeqty  ");
            Sqlsb.Append(" FROM ic_t_inout_store_detail a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor  ");
            Sqlsb.AppendFormat(" WHERE sheet_no='{0}' ", SqlText(param.sheetNo));
            // Item info is joined on the resolved number without the 'S', so item_subno belongs to
            // that resolved item.
            Sqlsb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizStock), "库存调拨单查询明细表 参数sql： " + Sqlsb.ToString());
            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.tResult = ToQtcrkDetalModel(dt);

            }

            result.boolReturn = true;
            return result;
        }

        /// <summary>
        /// The returned item_no is the prefixed memo. When that is blank, the raw line item_no with
        /// 'S' in front is used instead; e.g. a line for 000123 with no unit match returns S000123.
        /// </summary>
        public List<ic_t_inout_store_detail> ToQtcrkDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> li = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_inout_store_detail();
                model.softid = -4;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.sheet_sort = row["sheet_sort"].ToIntEx();
                model.item_no = row["memo"].ToStringEx();
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    model.item_no = 'S' + row["item_no"].ToStringEx();
                }
                if (row["valid_date"] != null && row["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(row["valid_date"].ToStringEx());
                }
                model.item_subno = row["item_subno"].ToStringEx();
                model.unit_no = row["unit_no"].ToStringEx();
                model.unit_factor = row["unit_factor"].ToDecimalEx();
                model.in_qty = row["in_qty"].ToDecimalEx();
                model.orgi_price = row["orgi_price"].ToDecimalEx();
                model.other1 = row["other1"].ToStringEx();
                model.barcode = row["barcode"].ToStringEx();
                model.valid_price = row["valid_price"].ToDecimalEx();
                model.sub_amount = row["sub_amount"].ToDecimalEx();
                model.source_price = row["source_price"].ToDecimalEx();
                model.order_freeqty = row["order_freeqty"].ToDecimalEx();
                li.Add(model);
            }
            return li;
        }
        #endregion

        #region 综合调价单查询主表

        /// <summary>
        /// 综合调价单查询主表
        /// </summary>
        /// <returns></returns>
        public override Result SelectPmMaster(PosOrderParam param)
        {
            // Lists approved price-adjustment sheets from pm_t_flow_main (approve_flag '1', with
            // null treated as '0'). Each sheet then gets the branch numbers stored for it in
            // pm_t_sheet_branch.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder Sqlsb = new StringBuilder();
            Sqlsb.Append(" SELECT sheet_no,branch_no,price_type,oper_date,oper_id,approve_flag, ");
            Sqlsb.Append(" memo,deal_man,approve_man,approve_date,valid_flag,valid_date ");
            Sqlsb.Append("  FROM pm_t_flow_main  T1 ");
            Sqlsb.Append(" WHERE  ISNULL(T1.approve_flag,'0')='1'  ");

            if (string.IsNullOrWhiteSpace(param.deal_man) == false)
            {
                Sqlsb.Append(" and T1.deal_man='" + SqlText(param.deal_man) + "'");
            }

            if (string.IsNullOrWhiteSpace(param.oper_id) == false)
            {
                Sqlsb.Append(" and T1.oper_id='" + SqlText(param.oper_id) + "'");
            }

            if (string.IsNullOrWhiteSpace(param.sheetNo) == false)
            {
                Sqlsb.Append(" and T1.sheet_no='" + SqlText(param.sheetNo) + "'");
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                Sqlsb.Append(" and T1.[oper_date] >= '" + SqlText(param.beginDate) + "'");
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    Sqlsb.Append(" and T1.[oper_date] <= '" + SqlText(param.endDate) + "'");
                }
            }

            Log.WriteDebug(typeof(BizStock), "综合调价单查询主表 参数sql： " + Sqlsb.ToString());

            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<pm_t_flow_mainResult> models = DataRowToPmModel(dt);
                // One extra query per sheet: n sheets make n + 1 round trips. Each model's
                // branch_nos is filled in place before serialization, and a sheet with no branch
                // rows gets an empty list.
                foreach (var item in models)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(" select * from pm_t_sheet_branch where sheet_no='{0}'", SqlText(item.sheet_no));
                    DataTable tempDT = DbHelperSQL.QueryTable(sb.ToString());
                    List<string> temp = new List<string>();
                    foreach (DataRow row in tempDT.Rows)
                    {
                        string str = row["branch_no"].ToStringEx();
                        temp.Add(str);
                    }
                    item.branch_nos = temp;
                }
                result.oResult = JsonHelp.ToString(models);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.查无此数据;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps header rows, parsing oper, approve and valid dates only when their text is
        /// non-empty; softid is fixed at -4.
        /// </summary>
        public List<pm_t_flow_mainResult> DataRowToPmModel(DataTable dts)
        {
            List<pm_t_flow_mainResult> li = new List<pm_t_flow_mainResult>();
            pm_t_flow_mainResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new pm_t_flow_mainResult();
                model.softid = -4;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();
                model.oper_id = row["oper_id"].ToStringEx();
                model.deal_man = row["deal_man"].ToStringEx();
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(row["oper_date"].ToStringEx());
                }
                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(row["approve_date"].ToStringEx());
                }
                model.approve_flag = row["approve_flag"].ToStringEx();
                model.price_type = row["price_type"].ToStringEx();
                model.memo = row["memo"].ToStringEx();
                model.approve_man = row["approve_man"].ToStringEx();
                if (row["valid_date"] != null && row["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(row["valid_date"].ToStringEx());
                }
                model.valid_flag = row["valid_flag"].ToStringEx();
                li.Add(model);
            }
            return li;
        }

        #endregion

        #region 综合调价单查询明细表
        /// <summary>
        /// 综合调价单查询明细表
        /// </summary>
        /// <returns></returns>
        public override Result SelectPmDetail(PosOrderParam param)
        {
            // Lines of one price-adjustment sheet joined to item info. The join is written in the
            // where clause and acts as an inner join, so only lines whose item exists in
            // view_item_info come back.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder Sqlsb = new StringBuilder();
            Sqlsb.Append(" select a.flow_id,a.sheet_no,a.item_no,a.price_type,a.old_price,a.new_price,a.old_price2,a.new_price2,a.old_price3,a.new_price3,");
            Sqlsb.Append(" a.old_price4,a.new_price4,a.old_price5,a.new_price5,a.old_price6,a.new_price6,a.old_price7,a.new_price7,a.old_price8,");
            Sqlsb.Append(" a.new_price8,a.old_price9,a.new_price9,a.old_priceA,a.new_priceA,a.other1,a.stock_qty,a.branch_no,b.item_subno,b.item_name,");
            Sqlsb.Append(" b.item_subname,b.item_unit_no,b.item_size,b.item_barcode ");
            Sqlsb.Append(" FROM pm_t_price_flow_detial a,view_item_info b ");
            // A null sheetNo becomes '' and matches only a sheet whose number is empty.
            Sqlsb.AppendFormat(" WHERE a.item_no=b.item_no and a.sheet_no='{0}' ", SqlText(param.sheetNo));

            Log.WriteDebug(typeof(BizStock), "综合调价单查询明细表 参数sql： " + Sqlsb.ToString());
            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToPmDetalModel(dt));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.查无此数据;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }

            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Copies the old and new price for each of the ten price slots (1 to 9 and A) together
        /// with item text; flow_id is kept as a decimal.
        /// </summary>
        public List<pm_t_price_flow_detialResult> ToPmDetalModel(DataTable dts)
        {
            List<pm_t_price_flow_detialResult> li = new List<pm_t_price_flow_detialResult>();
            pm_t_price_flow_detialResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new pm_t_price_flow_detialResult();
                model.softid = -4;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.item_unit_no = row["item_unit_no"].ToStringEx();
                model.flow_id = row["flow_id"].ToDecimalEx();
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.item_no = row["item_no"].ToStringEx();
                model.price_type = row["price_type"].ToStringEx();
                model.old_price = row["old_price"].ToDecimalEx();
                model.new_price = row["new_price"].ToDecimalEx();
                model.other1 = row["other1"].ToStringEx();
                model.stock_qty = row["stock_qty"].ToDecimalEx();
                model.old_price2 = row["old_price2"].ToDecimalEx();
                model.old_price3 = row["old_price3"].ToDecimalEx();
                model.old_price4 = row["old_price4"].ToDecimalEx();
                model.old_price5 = row["old_price5"].ToDecimalEx();
                model.new_price2 = row["new_price2"].ToDecimalEx();
                model.new_price3 = row["new_price3"].ToDecimalEx();
                model.new_price4 = row["new_price4"].ToDecimalEx();
                model.new_price5 = row["new_price5"].ToDecimalEx();
                model.branch_no = row["branch_no"].ToStringEx();

                model.old_price6 = row["old_price6"].ToDecimalEx();
                model.old_price7 = row["old_price7"].ToDecimalEx();
                model.old_price8 = row["old_price8"].ToDecimalEx();
                model.old_price9 = row["old_price9"].ToDecimalEx();
                model.old_priceA = row["old_priceA"].ToDecimalEx();
                model.new_price6 = row["new_price6"].ToDecimalEx();
                model.new_price7 = row["new_price7"].ToDecimalEx();
                model.new_price8 = row["new_price8"].ToDecimalEx();
                model.new_price9 = row["new_price9"].ToDecimalEx();
                model.new_priceA = row["new_priceA"].ToDecimalEx();
                model.item_subname = row["item_subname"].ToStringEx();
                model.item_name = row["item_name"].ToStringEx();
                model.item_size = row["item_size"].ToStringEx();
                model.item_subno = row["item_subno"].ToStringEx();
                model.item_barcode = row["item_barcode"].ToStringEx();
                li.Add(model);
            }
            return li;
        }

        #endregion

        #region 辅助单据
        #region 库存调拨单(异价调拨单)查Master,Detal并带前台计算使用
        /// <summary>
        /// 库存调拨单(异价调拨单)Master,Detal
        /// </summary>
        /// <returns></returns>
        public override Result SelectKcdbMasterAndDetail(List<kcUpdata> models)
        {
            // Prices transfer sheets sent by the client instead of reading stored ones. For each
            // line the goods record is looked up and Pr_GetTransPrice supplies a price; the line
            // amount is price times quantity, and the master's inout_amount becomes the sum of its
            // lines. The models are changed in place and sent back serialized.
            Result result = new Result();
            System.Data.SqlClient.SqlParameter[] parameters = null;
            decimal masterAmt;
            foreach (var model in models)
            {
                // Each sheet is checked only when the loop reaches it. An invalid sheet after
                // valid ones returns an error after the earlier sheets were already priced, and
                // those changes do not reach the Result.
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                string branch_no = model.master.branch_no;
                // The total restarts at zero for each sheet, so amounts never carry over from one
                // master to the next.
                masterAmt = 0.ToDecimalEx();
                Log.WriteDebug(typeof(BizStock), "3 参数  model.master.sheet_amt =" + model.master.sheet_no);
                foreach (var detail in model.detail)
                {
                    // An unknown item stops the whole call with a message naming the id the client
                    // sent.
                    var temInfo = new BizGoods().GetInfo(detail.item_no);
                    if (temInfo == null || temInfo.item_subno == null)
                    {
                        result.errMsg = "客户退货单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    parameters = new System.Data.SqlClient.SqlParameter[]{
                        new System.Data.SqlClient.SqlParameter("@ac_trans_no", System.Data.SqlDbType.VarChar, 30),
                        new System.Data.SqlClient.SqlParameter("@ac_branch_no", System.Data.SqlDbType.VarChar, 4),
                        new System.Data.SqlClient.SqlParameter("@ac_supcustbranch", System.Data.SqlDbType.VarChar, 10),
                        new System.Data.SqlClient.SqlParameter("@ac_item_no", System.Data.SqlDbType.VarChar, 13),
                        new System.Data.SqlClient.SqlParameter("@an_unit_factor", System.Data.SqlDbType.Decimal, 8),
                        new System.Data.SqlClient.SqlParameter("@an_discount", System.Data.SqlDbType.Decimal, 18),
                        new System.Data.SqlClient.SqlParameter("@ac_otherarg", System.Data.SqlDbType.VarChar, 100)
                    };
                    parameters[0].Value = "IO";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = "";
                    // The procedure receives the item number from the goods record, not the id the
                    // client sent.
                    parameters[3].Value = temInfo.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    // When the procedure returns a table, the price is the second column of its
                    // first row. Example: price 2.50 and in_qty 4 give sub_amount 10.00, and a
                    // second line of 6.00 brings inout_amount to 16.00. Without a table, the line
                    // keeps its values and adds nothing to the total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        detail.valid_price = dt.Rows[0][1].ToDecimalEx();
                        detail.sub_amount = detail.valid_price.ToDecimalEx() * detail.in_qty.ToDecimalEx();
                        masterAmt += detail.sub_amount.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizStock), "5 参数 item_id " + detail.item_no + " ； detail.orgi_price =" + detail.orgi_price + "; detail.valid_price =" + detail.valid_price);
                }
                // Assigned after the line loop, so the master total covers exactly the lines
                // priced in this pass.
                model.master.inout_amount = masterAmt;
                Log.WriteDebug(typeof(BizStock), "6 参数  model.master.sheet_amt =" + model.master.inout_amount);
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }
        #endregion
        #endregion

        #region 卖场库存分析表查询【OK】

        public override Result SelectStock(selStockParam param)
        {
            // Store stock analysis: one page of item-by-branch rows with branch prices, stock from
            // ic_t_branch_stock and ic_v_stock_dynamic, storage target, and the quantity held on
            // paused POS sales. On page 1, a second query adds totals over all matching rows.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" select * from ( ");

            sb.Append(" select  ROW_NUMBER() Over(order by g.branch_no,a.item_no) as rowNum,a.item_no,a.item_subno,a.item_name,a.item_subname,a.item_barcode,a.item_clsno,a.item_brand,a.item_brandname,a.item_unit_no,a.item_size,a.item_product_area, ");
            // Branch prices come from view_item_price for the first two characters of the branch
            // number and fall back to the item's own price when there is none. For example, branch
            // 0103 looks up prices stored under 01.
            sb.Append(" isnull(e.price,a.item_price) as item_price,isnull(e.base_price,a.item_base_price) as item_base_price,   ");
            sb.Append(" isnull(e.sale_price,a.item_sale_price) as item_sale_price,isnull(e.vip_price,a.item_vip_price) as item_vip_price,a.item_sup_no,a.item_counter_code,a.item_combine_sta,a.item_in_tax,a.item_out_tax,    ");
            sb.Append(" g.branch_no,c.stock_qty,d.cost_price,d.cost_amt as stock_amt,d.cost_namt,c.pf_order_qty,c.pf_out_qty,c.cg_out_qty,c.oo_out_qty,c.db_out_qty,c.split_out_qty,c.pos_out_qty,  ");
            // POS-available stock depends on the system setting pos_orderstock; when it is '1',
            // POS orders are subtracted as well. Stock 50, pos_out_qty 5 and pos_order_qty 3 give
            // 42 with the setting on and 45 otherwise. A missing setting row yields null and
            // counts as off.
            sb.Append(" case (select isnull(sys_var_value,'0') from sys_t_system where sys_var_id = 'pos_orderstock') when '1' then c.stock_qty - c.pos_out_qty - c.pos_order_qty else c.stock_qty - c.pos_out_qty end as r_pos_stock_qty,  ");
            sb.Append(" c.ps_online_qty,c.zp_out_qty,c.mo_out_qty,f.storage_no,f.storage_name, c.pi_in_qty, c.cs_out_qty,   ");
            sb.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty,   ");
            // oper_qty nets the paused-sale lines of this item and branch: type 'S' adds the
            // quantity and every other type subtracts it. For example, S 3 and another type 1 give
            // 2; no lines give 0.
            sb.Append(" c.pos_order_qty,isnull((select sum( oper_qty* (case oper_type when 'S' then 1 else -1 end )) from pos_t_pauseitem_detail where  item_no=a.item_no and  branch_no=g.branch_no ),0) as oper_qty   ");
            sb.Append(" from view_item_info a cross join bi_t_branch_info g  ");
            sb.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no   ");
            sb.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no   ");
            sb.Append(" left join ic_t_branch_stock_target f on f.item_no=a.item_no and f.branch_no=g.branch_no   ");
            sb.Append(" left join view_item_price e on (e.branch_no = left(g.branch_no,2) and e.item_no = a.item_no )   ");

            var whereB = new StringBuilder();
            whereB.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            // A display flag of "1" lifts the display filter but applies the sale-number filter,
            // dropping items whose item_sale_no is 'C'. Any other value, blank included, keeps
            // only displayed items and does not filter on sale number, because '0'='0' is always
            // true.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                whereB.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
            }
            else
            {
                whereB.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            }

            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                whereB.Append(" and ( a.item_sale_no <> 'C' or '1'='0' )  ");
            }
            else
            {
                whereB.Append(" and ( a.item_sale_no <> 'C' or '0'='0' ) ");
            }
            // item_stock "1" keeps every row. Anything else, blank included, keeps only rows with
            // non-zero available stock, and a missing view row makes the formula null and drops
            // the row.
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                whereB.Append(" and ( '1'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
            }
            else
            {
                whereB.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
            }
            // Branch filter. A value longer than two characters must match exactly (or the row's
            // branch is '*'). A two-character value with branch_type "1" matches branch numbers
            // starting with it. Otherwise fn_branch_area decides which two-character prefixes
            // pass.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    whereB.AppendFormat(" and  g.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else if (param.branch_type == "1")
                {
                    whereB.AppendFormat(" and  left(g.branch_no,2) like'{0}%'", SqlText(param.branch_no));
                }
                else
                {
                    whereB.AppendFormat(" and  left(g.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }
            // Search here is a substring match over item number, barcodes, sub-number and name in
            // view_item_subno. No temp table is involved, so the query runs alone through
            // QueryTable.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                whereB.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                whereB.AppendFormat(" and a.item_clsno LIKE '{0}%'", SqlText(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // Brand is a prefix match here, while SelQianTaiSaleStockSumReport and
                // SelectSupStockSum match brands exactly.
                whereB.AppendFormat(" and a.item_brand LIKE '{0}%'", SqlText(param.item_brand));
            }
            sb.Append(whereB);
            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are turned into selStockResult objects by JsonHelp.DataTableChangeList
                // rather than by a hand-written mapper.
                var dts = JsonHelp.DataTableChangeList<selStockResult>(dt);
                QianTaiSumResult<selStockResult> model = new QianTaiSumResult<selStockResult>();
                model.qianTaiSelList = dts;
                #region 分页
                // Totals are computed only for page 1, so later pages leave qianTaiSel unset; a
                // client has to keep the totals from page 1.
                if (param.pageIndex == 1)
                {
                    StringBuilder sb2 = new StringBuilder();
                    // count(rowNum) is the number of matching rows, returned under the alias
                    // page_count; for example, 45 rows give 45, which is three pages of 20. Each
                    // sum is wrapped in ISNULL, so an empty set yields zeros instead of nulls.
                    sb2.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt,ISNULL(sum(cost_namt),0) as cost_namt, ");
                    sb2.Append(" ISNULL(sum(pf_order_qty),0) as pf_order_qty,ISNULL(sum(pf_out_qty),0) as pf_out_qty,ISNULL(sum(cg_out_qty),0) as cg_out_qty,ISNULL(sum(oo_out_qty),0) as oo_out_qty, ");
                    sb2.Append(" ISNULL(sum(db_out_qty),0) as db_out_qty,ISNULL(sum(split_out_qty),0) as split_out_qty,ISNULL(sum(pos_out_qty),0) as pos_out_qty,ISNULL(sum(r_pos_stock_qty),0) as r_pos_stock_qty, ");
                    sb2.Append(" ISNULL(sum(ps_online_qty),0) as ps_online_qty,ISNULL(sum(zp_out_qty),0) as zp_out_qty,ISNULL(sum(mo_out_qty),0) as mo_out_qty,ISNULL(sum(pi_in_qty),0) as pi_in_qty, ");
                    sb2.Append(" ISNULL(sum(cs_out_qty),0) as cs_out_qty,ISNULL(sum(r_stock_qty),0) as r_stock_qty,ISNULL(sum(pos_order_qty),0) as pos_order_qty,ISNULL(sum(oper_qty),0) as oper_qty  from ( ");
                    sb2.Append(" select  ROW_NUMBER() Over(order by g.branch_no,a.item_no) as rowNum, ");
                    sb2.Append(" c.stock_qty,d.cost_amt as stock_amt,d.cost_namt,c.pf_order_qty,c.pf_out_qty,c.cg_out_qty,c.oo_out_qty,c.db_out_qty,c.split_out_qty,c.pos_out_qty,  ");
                    sb2.Append(" case (select isnull(sys_var_value,'0') from sys_t_system where sys_var_id = 'pos_orderstock') when '1' then c.stock_qty - c.pos_out_qty - c.pos_order_qty else c.stock_qty - c.pos_out_qty end as r_pos_stock_qty, ");
                    sb2.Append(" c.ps_online_qty,c.zp_out_qty,c.mo_out_qty, c.pi_in_qty, c.cs_out_qty,   ");
                    sb2.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty, ");
                    sb2.Append(" c.pos_order_qty,isnull((select sum(oper_qty* (case oper_type when 'S' then 1 else -1 end )) from pos_t_pauseitem_detail where  item_no=a.item_no and  branch_no=g.branch_no),0) as oper_qty   ");
                    sb2.Append(" from view_item_info a cross join bi_t_branch_info g  ");
                    sb2.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no   ");
                    sb2.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no   ");
                    sb2.Append(" left join ic_t_branch_stock_target f on f.item_no=a.item_no and f.branch_no=g.branch_no   ");
                    sb2.Append(" left join view_item_price e on (e.branch_no = left(g.branch_no,2) and e.item_no = a.item_no )   ");

                    // The same where builder is appended, and the joins match the page query, so
                    // the totals cover exactly the rows that the pages walk through.
                    sb2.Append(whereB);
                    sb2.AppendFormat("  )aa");
                    DataTable dt2 = DbHelperSQL.QueryTable(sb2.ToString());
                    if (dt2 != null && dt2.Rows != null && dt2.Rows.Count > 0)
                    {
                        var dts2 = JsonHelp.DataTableChangeList<selStockResult>(dt2);
                        // The totals query has one row without a group by, and it is stored as the
                        // summary next to the page list.
                        model.qianTaiSel = dts2[0];
                    }
                }


                #endregion
                result.oResult = JsonHelp.ToString(model);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        public override Result SelectStockSum(selStockParam param)
        {
            // Stock value summary per item and branch, taken from ic_t_branch_stock only. Each row
            // gets its sales-price value and margin. On page 1 a second query adds totals of
            // quantity, cost, sales value and margin.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" select * from ( ");

            sb.Append(" select distinct  ROW_NUMBER() Over(order by d.branch_no,a.item_no) as rowNum,a.item_no,a.item_subno,a.item_barcode,a.item_name,a.item_subname,a.item_clsno,a.item_brand,a.item_brandname,a.item_unit_no, ");
            sb.Append(" a.item_size,a.item_product_area,isnull(e.price,a.item_price) as item_price,isnull(e.base_price,a.item_base_price) as item_base_price,   ");
            sb.Append(" isnull(e.sale_price,a.item_sale_price) as item_sale_price,isnull(e.vip_price,a.item_vip_price) as item_vip_price,  ");
            sb.Append(" a.item_sup_no,a.item_counter_code,a.item_in_tax,a.item_out_tax,d.branch_no,b.stock_qty,b.cost_price,b.cost_amt as stock_amt, ");
            // item_sale_amt is stock times the effective sale price, and minus_amt is stock times
            // the sale price minus the cost price. Stock 10, sale price 5 and cost 3.2 give 50 and
            // 18.
            sb.Append(" b.stock_qty * isnull(e.sale_price,a.item_sale_price) as item_sale_amt,b.stock_qty * (isnull(e.sale_price,a.item_sale_price) - b.cost_price) as minus_amt, ");
            sb.Append(" b.cost_namt as notax_money,c.storage_no,c.storage_name,c.max_qty,c.min_qty, ");
            // spec_flag counts special prices for this item and branch that have display_flag '1'
            // and whose start and end dates enclose the current time; 0 means there are none.
            sb.Append(" isnull((select count(*) from ic_t_supspec_prc where item_no =a.item_no and branch_no = d.branch_no and display_flag = '1' and start_date <= getdate() and end_date >= getdate()  ),0) as spec_flag ");
            sb.Append(" from view_item_info a cross join bi_t_branch_info d ");
            sb.Append(" left join ic_t_branch_stock b on a.item_no=b.item_no and b.branch_no=d.branch_no ");
            sb.Append(" left join ic_t_branch_stock_target c on c.item_no=a.item_no and c.branch_no=d.branch_no   ");
            sb.Append("left join view_item_price e on (e.branch_no = left(d.branch_no,2) and e.item_no = a.item_no )   ");

            var whereB = new StringBuilder();
            whereB.Append(" where len(d.branch_no)=4  and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                whereB.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
            }
            else
            {
                whereB.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            }
            // Here item_stock applies to on-hand stock, with null read as 0: "1" keeps every row,
            // anything else keeps only non-zero stock.
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                whereB.Append(" and (isnull(b.stock_qty,0) <> 0 or '1'='1' )  ");
            }
            else
            {
                whereB.Append(" and (isnull(b.stock_qty,0) <> 0 or '0'='1' )  ");
            }
            // There is no length check here. branch_type "1" is a prefix match on the full branch
            // number, and any other type sends the value to fn_branch_area and tests the first two
            // characters.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    whereB.AppendFormat(" and  d.branch_no like'{0}%'", SqlText(param.branch_no));
                }
                else
                {
                    whereB.AppendFormat(" and  left(d.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                whereB.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // Takes every active class whose code starts with the value, so a parent code
                // brings in the classes below it, e.g. 01 brings 0101.
                whereB.AppendFormat(" and a.item_clsno  in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                whereB.AppendFormat(" and a.item_brand LIKE '{0}%'", SqlText(param.item_brand));
            }
            sb.Append(whereB);
            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var dts = JsonHelp.DataTableChangeList<selStockNumResult>(dt);
                QianTaiSumResult<selStockNumResult> model = new QianTaiSumResult<selStockNumResult>();
                model.qianTaiSelList = dts;
                #region 分页
                // As in SelectStock, totals come only with page 1 and reuse the same where
                // builder.
                if (param.pageIndex == 1)
                {
                    StringBuilder sb2 = new StringBuilder();
                    sb2.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                    sb2.Append(" ISNULL(sum(item_sale_amt),0) as item_sale_amt,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                    sb2.Append(" select distinct  ROW_NUMBER() Over(order by d.branch_no,a.item_subno) as rowNum,");
                    sb2.Append(" b.stock_qty,b.cost_amt as stock_amt,");
                    sb2.Append(" b.stock_qty * isnull(e.sale_price,a.item_sale_price) as item_sale_amt,");
                    sb2.Append(" b.stock_qty * (isnull(e.sale_price,a.item_sale_price) - b.cost_price) as minus_amt ");
                    sb2.Append(" from view_item_info a cross join bi_t_branch_info d  ");
                    sb2.Append(" left join ic_t_branch_stock b on a.item_no=b.item_no and b.branch_no=d.branch_no ");
                    sb2.Append(" left join ic_t_branch_stock_target c on c.item_no=a.item_no and c.branch_no=d.branch_no   ");
                    sb2.Append(" left join view_item_price e on (e.branch_no = left(d.branch_no,2) and e.item_no = a.item_no )   ");

                    sb2.Append(whereB);
                    sb2.AppendFormat("  )aa");
                    DataTable dt2 = DbHelperSQL.QueryTable(sb2.ToString());
                    if (dt2 != null && dt2.Rows != null && dt2.Rows.Count > 0)
                    {
                        var dts2 = JsonHelp.DataTableChangeList<selStockNumResult>(dt2);
                        model.qianTaiSel = dts2[0];
                    }
                }

                #endregion
                result.oResult = JsonHelp.ToString(model);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        public override Result SelShiShiStockList(ssStockParam param)
        {
            // For each requested item id, BizGoods.GetInfoPKIDList resolves one or more entries.
            // For each entry, the POS-available and total available stock are summed over the
            // matching four-character branches, with one query per entry. Results are listed under
            // the entry's item_pk_no when it has one, otherwise under its item_no.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            // The inner select computes both stock figures per branch row. The outer query, closed
            // further down, sums them per item, so all branches inside the filter fold into one
            // figure.
            sb.Append("  select item_no,sum(r_pos_stock_qty) as r_pos_stock_qty,sum(r_stock_qty) as r_stock_qty  from (select a.item_no, ");
            sb.Append(" case  (select isnull(sys_var_value,'0') from sys_t_system where sys_var_id = 'pos_orderstock') when '1' then c.stock_qty - c.pos_out_qty - c.pos_order_qty else c.stock_qty - c.pos_out_qty end as r_pos_stock_qty, ");
            sb.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
            sb.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
            sb.Append(" from view_item_info a  ");

            sb.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no   ");

            StringBuilder whereBSqlStr = new StringBuilder();
            // The where clause reads c.branch_no, so items with no row in ic_v_stock_dynamic are
            // filtered out here and later reported with zeros.
            whereBSqlStr.Append(" where len(c.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            whereBSqlStr.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                whereBSqlStr.AppendFormat(" and  c.branch_no like'{0}%'", SqlText(param.branch_no));
            }
            List<itemStock> models = new List<itemStock>();
            // One id that cannot be resolved ends the call with bResult false and a message naming
            // it, and the results gathered for earlier ids are discarded.
            foreach (string item in param.itemList)
            {
                List<itemStock> modelLs = new BizGoods().GetInfoPKIDList(item);
                if (modelLs == null || modelLs.Count <= 0)
                {
                    result.errMsg = "未获取到商品ID[" + item + "]的信息!";
                    return result;

                }
                StringBuilder sbPIKIN = null;
                foreach (var model in modelLs)
                {
                    // The select and where builders are copied into a new builder for every entry,
                    // so the item condition of one entry never carries into the next.
                    sbPIKIN = new StringBuilder();
                    sbPIKIN.Append(sb);
                    sbPIKIN.Append(whereBSqlStr);
                    sbPIKIN.AppendFormat(" and a.item_no in( '{0}')", SqlText(model.item_no));
                    // Closes the derived table opened in the select and groups its rows by item.
                    sbPIKIN.Append(") as aa group by item_no ");

                    Log.WriteDebug(typeof(BizStock), "实时库存查询1：" + sbPIKIN.ToString());
                    DataTable dt = DbHelperSQL.QueryTable(sbPIKIN.ToString());
                    List<itemStock> modeLs = new List<itemStock>();
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        modeLs = GetItemStockList(dt);
                        foreach (var pkItem in modeLs)
                        {
                            // When item_pk_no is set, the entry is reported under it, with the
                            // stock queried for its item_no; otherwise it is reported under
                            // item_no itself.
                            if (string.IsNullOrWhiteSpace(model.item_pk_no))
                            {
                                models.Add(new itemStock
                                {
                                    item_no = model.item_no,
                                    stock_qty = pkItem.stock_qty,
                                    pos_stock_qty = pkItem.pos_stock_qty
                                });
                            }
                            else
                            {
                                models.Add(new itemStock
                                {
                                    item_no = model.item_pk_no,
                                    stock_qty = pkItem.stock_qty,
                                    pos_stock_qty = pkItem.pos_stock_qty
                                });
                            }
                        }
                    }
                    else
                    {
                        // An entry with no stock rows still gets a line with zeros, so every
                        // resolved entry appears in the output.
                        if (string.IsNullOrWhiteSpace(model.item_pk_no))
                        {
                            models.Add(new itemStock
                            {
                                item_no = model.item_no,
                                stock_qty = 0,
                                pos_stock_qty = 0
                            });
                        }
                        else
                        {
                            models.Add(new itemStock
                            {
                                item_no = model.item_pk_no,
                                stock_qty = 0,
                                pos_stock_qty = 0
                            });
                        }
                    }
                }

            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "成功";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps r_stock_qty to stock_qty and r_pos_stock_qty to pos_stock_qty; both
        /// SelShiShiStockList and SelStockList select those aliases.
        /// </summary>
        private List<itemStock> GetItemStockList(DataTable dt)
        {
            List<itemStock> listR = new List<itemStock>();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                DataRow row = dt.Rows[j];
                itemStock temp = new itemStock();
                temp.item_no = row["item_no"].ToStringEx();
                temp.stock_qty = row["r_stock_qty"].ToDecimalEx();
                temp.pos_stock_qty = row["r_pos_stock_qty"].ToDecimalEx();
                listR.Add(temp);
            }
            return listR;
        }

        public override Result SelStockList(ssStockParam param)
        {
            // Same per-item loop as SelShiShiStockList but without grouping. Each matching branch
            // row becomes its own entry, so an item stocked in three matching branches appears
            // three times under the same id.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            // Here r_pos_stock_qty is the raw stock_qty from ic_v_stock_dynamic, not the
            // POS-available figure that SelShiShiStockList computes.
            sb.Append(" select a.item_no, c.stock_qty as r_pos_stock_qty, ");
            sb.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
            sb.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
            sb.Append(" from view_item_info a  ");

            sb.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no   ");

            StringBuilder whereBSqlStr = new StringBuilder();
            whereBSqlStr.Append(" where len(c.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            whereBSqlStr.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                whereBSqlStr.AppendFormat(" and  c.branch_no like'{0}%'", SqlText(param.branch_no));
            }
            List<itemStock> models = new List<itemStock>();
            foreach (string item in param.itemList)
            {
                List<itemStock> modelLs = new BizGoods().GetInfoPKIDList(item);
                if (modelLs == null || modelLs.Count <= 0)
                {
                    result.errMsg = "未获取到商品ID[" + item + "]的信息!";
                    return result;

                }
                StringBuilder sbPIKIN = null;
                foreach (var model in modelLs)
                {
                    sbPIKIN = new StringBuilder();
                    sbPIKIN.Append(sb);
                    sbPIKIN.Append(whereBSqlStr);
                    // There is no group by, so the rows come back one per branch of the item.
                    sbPIKIN.AppendFormat(" and a.item_no in( '{0}')", SqlText(model.item_no));

                    Log.WriteDebug(typeof(BizStock), "查询商品库存集合：" + sbPIKIN.ToString());
                    DataTable dt = DbHelperSQL.QueryTable(sbPIKIN.ToString());
                    List<itemStock> modeLs = new List<itemStock>();
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        modeLs = GetItemStockList(dt);
                        foreach (var pkItem in modeLs)
                        {
                            if (string.IsNullOrWhiteSpace(model.item_pk_no))
                            {
                                models.Add(new itemStock
                                {
                                    item_no = model.item_no,
                                    stock_qty = pkItem.stock_qty,
                                    pos_stock_qty = pkItem.pos_stock_qty
                                });
                            }
                            else
                            {
                                models.Add(new itemStock
                                {
                                    item_no = model.item_pk_no,
                                    stock_qty = pkItem.stock_qty,
                                    pos_stock_qty = pkItem.pos_stock_qty
                                });
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(model.item_pk_no))
                        {
                            models.Add(new itemStock
                            {
                                item_no = model.item_no,
                                stock_qty = 0,
                                pos_stock_qty = 0
                            });
                        }
                        else
                        {
                            models.Add(new itemStock
                            {
                                item_no = model.item_pk_no,
                                stock_qty = 0,
                                pos_stock_qty = 0
                            });
                        }
                    }
                }

            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "成功";
            result.bResult = true;
            return result;
        }
        public override Result SelectSupStockSum(selStockParam param)
        {
            // Stock by supplier. Item info, the supplier-branch stock view and supplier info are
            // joined through the where clause, with storage targets and branch prices left-joined.
            // Each row gets its sales value and margin, and page 1 adds totals, including the cost
            // tied to negative stock.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" select * from ( select distinct ");
            // order_qty "1" or "2" pages by stock quantity ascending or descending; otherwise rows
            // go by branch, supplier and item sub-number.
            if (param.order_qty == "1" || param.order_qty == "2")
            {
                sb.Append(" ROW_NUMBER() Over(  order by  ");
                sb.AppendFormat(" b.stock_qty {0}  ) as rowNum, ", param.order_qty == "1" ? "" : "desc");
            }
            else
            {
                sb.Append(" ROW_NUMBER() Over(order by b.branch_no, c.supcust_no, a.item_subno) as rowNum,  ");
            }

            sb.Append(" a.item_subno,a.item_barcode,a.item_name,a.item_subname,a.item_clsno,a.item_brand,   ");
            // Class levels come from prefixes of the class code: 010203 yields 01, 0102 and
            // 010203.
            sb.Append(" a.item_brandname,left(a.item_clsno,2) as item_cls1,left(a.item_clsno,4) as item_cls2,left(a.item_clsno,6) as item_cls3,a.item_unit_no,a.item_size,a.item_product_area,");
            sb.Append("isnull(e.price,a.item_price) as item_price,isnull(e.base_price,a.item_base_price) as item_base_price,isnull(e.sale_price,a.item_sale_price) as item_sale_price,  ");
            sb.Append(" isnull(e.vip_price,a.item_vip_price) as item_vip_price,a.item_counter_code,c.sale_no, a.item_in_tax,a.item_out_tax,a.item_no,a.create_date,b.branch_no,b.stock_qty as stock_qty,");
            sb.Append("b.cost_price,b.cost_amt  as stock_amt,(b.cost_namt) as notax_money,b.stock_qty * isnull(e.sale_price,a.item_sale_price) as stock_sale_amt, ");
            sb.Append(" b.stock_qty * (isnull(e.sale_price,a.item_sale_price) - b.cost_price) as minus_amt,c.supcust_no,  ");
            sb.Append("   c.sup_name,c.region_no,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax,c.fp,d.storage_no,d.storage_name  ");
            // The comma joins rely on the where conditions a.item_no = b.item_no and b.sup_no =
            // c.supcust_no, so rows without a matching item or supplier are not returned.
            sb.Append(" from view_item_info a, ic_v_sup_branch_stock b  ");
            sb.Append(" left join ic_t_branch_stock_target d on b.item_no=d.item_no and b.branch_no=d.branch_no ");
            sb.Append(" left join view_item_price e on (e.branch_no = left(b.branch_no,2) and e.item_no = b.item_no )  , view_sup_info c   ");
            var whereB = new StringBuilder();
            whereB.Append(" where a.item_no = b.item_no   and  b.sup_no = c.supcust_no  and ( a.item_have_stock = '1' )");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                whereB.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
            }
            else
            {
                whereB.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            }
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                whereB.Append(" and (isnull(b.stock_qty,0) <> 0 or '1'='1' )  ");
            }
            else
            {
                whereB.Append(" and (isnull(b.stock_qty,0) <> 0 or '0'='1' )  ");
            }
            // Same three-way branch filter as SelectStock, applied to the stock view's branch.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    whereB.AppendFormat(" and  b.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else if (param.branch_type == "1")
                {
                    whereB.AppendFormat(" and  left(b.branch_no,2) like'{0}%'", SqlText(param.branch_no));

                }
                else
                {
                    whereB.AppendFormat(" and  left(b.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                whereB.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                whereB.AppendFormat(" and a.item_clsno  in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // Brand, supplier number and sale_no each match one exact value.
                whereB.AppendFormat(" and a.item_brand in ('{0}')", SqlText(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                whereB.AppendFormat(" and b.sup_no in ('{0}')", SqlText(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                whereB.AppendFormat(" and c.sale_no in ('{0}')", SqlText(param.sale_no));
            }
            sb.Append(whereB);
            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var dts = JsonHelp.DataTableChangeList<selSupStockNumResult>(dt);
                QianTaiSumResult<selSupStockNumResult> model = new QianTaiSumResult<selSupStockNumResult>();
                model.qianTaiSelList = dts;
                #region 分页
                if (param.pageIndex == 1)
                {
                    StringBuilder sb2 = new StringBuilder();
                    sb2.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                    sb2.Append(" ISNULL(sum(stock_sale_amt),0) as stock_sale_amt,ISNULL(sum(minus_amt),0) as minus_amt,ISNULL(sum(f_stock_amt),0) as f_stock_amt from ( ");
                    sb2.Append(" select distinct ROW_NUMBER() Over(order by b.branch_no, c.supcust_no, a.item_subno) as rowNum,");
                    sb2.Append(" b.stock_qty as stock_qty,b.cost_amt as stock_amt,");
                    sb2.Append(" b.stock_qty * isnull(e.sale_price,a.item_sale_price) as stock_sale_amt,");
                    sb2.Append(" b.stock_qty * (isnull(e.sale_price,a.item_sale_price) - b.cost_price) as minus_amt, ");
                    // f_stock_amt sums cost_amt only over rows whose stock_qty is below zero; all
                    // other rows add 0. For example, cost 100 on stock 5 and cost -20 on stock -2
                    // total -20.
                    sb2.Append("  (case when b.stock_qty <0 then b.cost_amt else 0 end) as f_stock_amt  ");
                    sb2.Append(" from view_item_info a, ic_v_sup_branch_stock b  ");
                    sb2.Append(" left join ic_t_branch_stock_target d on b.item_no=d.item_no and b.branch_no=d.branch_no ");
                    sb2.Append(" left join view_item_price e on (e.branch_no = left(b.branch_no,2) and e.item_no = b.item_no )  , view_sup_info c   ");

                    sb2.Append(whereB);
                    sb2.AppendFormat("  )aa");
                    DataTable dt2 = DbHelperSQL.QueryTable(sb2.ToString());
                    if (dt2 != null && dt2.Rows != null && dt2.Rows.Count > 0)
                    {
                        var dts2 = JsonHelp.DataTableChangeList<selSupStockNumResult>(dt2);
                        model.qianTaiSel = dts2[0];
                    }
                }
                #endregion
                result.oResult = JsonHelp.ToString(model);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        #endregion



        public override Result GetBatch(batchParam param)
        {
            // Every call throws NotSupportedException, so callers get an exception rather than a
            // Result.
            throw new NotSupportedException("不存在此接口");
        }

        /// <summary>
        /// 安卓查询成本变更单主表
        /// </summary>
        /// <returns></returns>
        public override Result SelectCostChangesMaster(PosOrderParam param)
        {
            // Lists cost-change sheets, which are the price_type 'B' rows of pm_t_flow_main,
            // newest operation date first. Each row carries a status, a branch text from
            // fn_get_spec_branch and a print mark.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string sqlWhere = string.Empty;
            StringBuilder Sqlsb = new StringBuilder();
            Sqlsb.Append(" SELECT sheet_no, price_type, oper_date, memo, oper_id, branch_no, other1,   deal_man, approve_man, approve_date,  approve_flag, approveed_id, ");
            Sqlsb.Append(" dbo.fn_get_spec_branch( sheet_no) as branch_no_jg,dbo.fn_get_sheet_status( sheet_no, approve_flag,'') as sheet_status, ");
            // print_flag is '已打印' when any change record for the sheet has prn_times above 0 (null
            // counted as 0), and empty otherwise. The nolock hint reads those records without
            // taking shared locks.
            Sqlsb.Append(" case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sys_t_sheet_change.sheet_no = pm_t_flow_main.sheet_no ) > 0 then '已打印' else '' end as print_flag  ");
            Sqlsb.Append(" FROM pm_t_flow_main  ");
            Sqlsb.Append(" WHERE  price_type ='B' ");

            if (string.IsNullOrWhiteSpace(param.approve_flag) == false)
            {
                Sqlsb.AppendFormat(" and ISNULL(approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }

            if (string.IsNullOrWhiteSpace(param.branchNo) == false)
            {
                // A two-character value matches the first two characters of the sheet's branch;
                // any other length must match exactly. Sheets stored with branch '*' pass in both
                // cases.
                if (param.branchNo.Length == 2)
                {
                    Sqlsb.AppendFormat("And  left(pm_t_flow_main.branch_no,2) in('{0}','*')", SqlText(param.branchNo));
                }
                else
                {
                    Sqlsb.AppendFormat(" and branch_no in('{0}','*')", SqlText(param.branchNo));
                }
            }

            if (string.IsNullOrWhiteSpace(param.sheetNo) == false)
            {
                Sqlsb.AppendFormat(" and sheet_no='{0}'", SqlText(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                Sqlsb.AppendFormat(" and [oper_date] >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    Sqlsb.AppendFormat(" and [oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }

            Sqlsb.Append(" ORDER BY oper_date DESC,price_type ASC  ");
            Log.WriteDebug(typeof(BizStock), " 成本变更单查询主表 参数sql： " + Sqlsb.ToString());

            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are converted by JsonHelp.DataTableChangeList instead of a hand-written
                // mapper.
                List<pm_t_flow_mainResult> dts = JsonHelp.DataTableChangeList<pm_t_flow_mainResult>(dt);
                result.oResult = JsonHelp.ToString(dts);
            }
            else
            {
                errorEr = ErrorCode.查无此数据;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 安卓查询成本变更单明细表
        /// </summary>
        /// <returns></returns>
        public override Result SelectCostChangesDetail(PosOrderParam param)
        {
            // Lines of one cost-change sheet in flow_id order. An empty result gives bResult true
            // without an sErrCode, unlike the master query.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string sqlWhere = string.Empty;
            StringBuilder Sqlsb = new StringBuilder();
            Sqlsb.Append(" select a.flow_id,a.sheet_no,a.item_no,a.price_type,a.old_price,a.new_price,a.other1, a.buy_qnty,a.stock_qty,a.voucher_no,a.appoint_qty,a.appoint_pact,a.appoint_no, ");
            Sqlsb.Append(" a.appoint_sort, a.appoint_dsort,a.appoint_tkey,a.appoint_type,a.branch_no,b.item_subno, b.item_name, b.item_subname,  b.item_unit_no,b.item_barcode   ");
            Sqlsb.Append(" FROM pm_t_price_flow_detial a, view_item_info  b  ");
            Sqlsb.AppendFormat(" WHERE a.sheet_no='{0}' and  a.item_no =b.item_no ORDER BY  a.flow_id ", SqlText(param.sheetNo));

            Log.WriteDebug(typeof(BizStock), "成本变更单查询明细表 参数sql： " + Sqlsb.ToString());

            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<pm_t_price_flow_detialResult> dts = JsonHelp.DataTableChangeList<pm_t_price_flow_detialResult>(dt);
                result.oResult = JsonHelp.ToString(dts);
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 收货批次查看
        /// </summary>
        /// <returns></returns>
        public override Result SelectRuKu(PosOrderParam param)
        {
            // Receipt batches of one item: the 100 most recent receipt lines from jxc_t_indata
            // whose transaction type is one of the listed inbound types, whose is_ch is '0' and
            // whose quantity is positive. Branch, sheet and date can narrow the list further.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sqlWhere = string.Empty;
            StringBuilder Sqlsb = new StringBuilder();
            Sqlsb.Append(" select top 100 a.branch_no,a.item_no,a.sup_no,a.pact_no ,a.trans_key,d.trans_no,d.trans_name,a.sheet_no,a.sheet_sort,a.in_qty, ");
            // out_qty reports the linked jxc_t_indata_no quantity only for PI_IN receipts and 0
            // for other types, while stock_qty reports it for every type. With no linked row both
            // are 0. choose_flag is always '0'.
            Sqlsb.Append(" a.detail_sort,a.factory_date,a.valid_date,'0' as choose_flag,case when d.trans_type = 'PI_IN' then isnull(b.in_qty,0) else 0 end as 'out_qty',  ");
            Sqlsb.Append(" isnull(b.in_qty,0) as stock_qty,c.color_no,c.cm_no,a.cost_prc,a.in_qty as qty,a.oper_date   ");
            Sqlsb.Append(" from jxc_t_indata a left outer join jxc_t_indata_no b on b.inflow_id = a.flow_id,jxc_t_itemkey c,jxc_t_trans d ");
            Sqlsb.Append(" WHERE  a.item_key = c.item_key and a.trans_key = d.trans_key   and a.is_ch = '0' ");
            Sqlsb.Append(" and d.trans_type in ('INIT_IN','PI_IN','IO_IN','ZP_IN','MI_IN','OO_IN','PD_IN') and a.in_qty > 0 ");

            // The item filter is always added, so a blank item matches item_no = '' rather than
            // every item.
            Sqlsb.AppendFormat(" and a.item_no='{0}'", SqlText(param.item_no));
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                Sqlsb.AppendFormat(" and a.branch_no in('{0}')", SqlText(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                Sqlsb.AppendFormat(" and a.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                Sqlsb.AppendFormat(" and a.oper_date  >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    Sqlsb.AppendFormat(" and a.oper_date  <= '{0}'", SqlText(param.endDate));
                }
            }
            // Together with top 100, the descending date order keeps the latest 100 lines.
            Sqlsb.Append("  ORDER BY  a.oper_date desc ");
            Log.WriteDebug(typeof(BizStock), "成本变更单查询明细表 参数sql： " + Sqlsb.ToString());
            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToRuKuModel(dt));
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps part of each receipt row: qty comes from in_qty, noqty from out_qty and appr_date
        /// from oper_date, with softid fixed at -4.
        /// </summary>
        public List<RuKuPiCiResult> ToRuKuModel(DataTable dts)
        {
            List<RuKuPiCiResult> li = new List<RuKuPiCiResult>();
            RuKuPiCiResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new RuKuPiCiResult();
                model.softid = -4;
                model.pact_no = row["pact_no"].ToStringEx();
                model.sup_no = row["sup_no"].ToStringEx();
                model.item_no = row["item_no"].ToStringEx();
                model.trans_key = row["trans_key"].ToStringEx();
                model.trans_no = row["trans_no"].ToStringEx();
                model.trans_name = row["trans_name"].ToStringEx();
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.sheet_sort = row["sheet_sort"].ToIntEx();
                model.qty = row["qty"].ToDecimalEx();
                model.cost_prc = row["cost_prc"].ToDecimalEx();
                model.detail_sort = row["detail_sort"].ToIntEx();
                model.choose_flag = row["choose_flag"].ToStringEx();
                model.noqty = row["out_qty"].ToDecimalEx();
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
                {
                    model.appr_date = DateTime.Parse(row["oper_date"].ToStringEx());
                }
                li.Add(model);
            }
            return li;
        }

        /// <summary>
        /// 安卓查询F12快速盘点单主表
        /// </summary>
        /// <returns></returns>
        public override Result SelectPCMaster(PosOrderParam param)
        {
            // Stock-count sheets from ic_t_check_init whose pd_flag is '1', with a status from
            // fn_get_sheet_status that uses cancel_flag. Approval, branch, sheet and begin-date
            // filters are optional.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder Sqlsb = new StringBuilder();
            Sqlsb.Append(" Select a.sheet_no,a.branch_no,a.oper_id,a.approve_flag,a.check_status,a.begin_date,a.end_date,a.memo,a.approve_man,a.approve_date, ");
            Sqlsb.Append("  a.is_disconn,a.pdup_flag,a.cancel_flag,a.cancel_oper,a.cancel_date,a.is_moresup,a.create_branch,a.pd_type,a.pd_flag, ");
            Sqlsb.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.cancel_flag) as sheet_status  ");
            Sqlsb.Append(" From ic_t_check_init  a ");
            Sqlsb.Append(" WHERE    a.pd_flag = '1'   ");

            if (string.IsNullOrWhiteSpace(param.approve_flag) == false)
            {
                Sqlsb.AppendFormat(" and ISNULL(a.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }

            if (string.IsNullOrWhiteSpace(param.branchNo) == false)
            {
                string branchNo = param.branchNo;
                // Compares the first two characters of the sheet's branch with the whole value, so
                // a two-character code such as 01 selects the branches starting with it; sheets
                // stored under '*' always pass.
                Sqlsb.AppendFormat(" and left(a.branch_no,2) in ('{0}','*') ", SqlText(branchNo));
            }

            if (string.IsNullOrWhiteSpace(param.sheetNo) == false)
            {
                Sqlsb.AppendFormat(" and a.sheet_no like '%{0}%'", SqlText(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                // The date range applies to begin_date, and the end bound is used only when a
                // begin date is given.
                Sqlsb.AppendFormat(" and a.[begin_date] >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    Sqlsb.AppendFormat(" and a.[begin_date] <= '{0}'", SqlText(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizStock), "前台快速盘点查询主表 参数sql： " + Sqlsb.ToString());
            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<ic_t_check_initResult> models = DataRowToPCModel(dt);
                result.oResult = JsonHelp.ToString(models);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.查无此数据;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }

            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps count-sheet headers, parsing begin, end, approve and cancel dates only when their
        /// text is non-empty.
        /// </summary>
        public List<ic_t_check_initResult> DataRowToPCModel(DataTable dts)
        {
            List<ic_t_check_initResult> li = new List<ic_t_check_initResult>();
            ic_t_check_initResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_check_initResult();
                model.softid = -4;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();
                model.oper_id = row["oper_id"].ToStringEx();

                model.approve_flag = row["approve_flag"].ToStringEx();
                model.check_status = row["check_status"].ToStringEx();
                if (row["begin_date"] != null && row["begin_date"].ToStringEx() != "")
                {
                    model.begin_date = DateTime.Parse(row["begin_date"].ToStringEx());
                }
                if (row["end_date"] != null && row["end_date"].ToStringEx() != "")
                {
                    model.end_date = DateTime.Parse(row["end_date"].ToStringEx());
                }
                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(row["approve_date"].ToStringEx());
                }
                model.memo = row["memo"].ToStringEx();
                model.approve_man = row["approve_man"].ToStringEx();
                model.is_disconn = row["is_disconn"].ToStringEx();
                model.cancel_flag = row["cancel_flag"].ToStringEx();
                model.cancel_oper = row["cancel_oper"].ToStringEx();
                if (row["cancel_date"] != null && row["cancel_date"].ToStringEx() != "")
                {
                    model.cancel_date = DateTime.Parse(row["cancel_date"].ToStringEx());
                }
                model.is_moresup = row["is_moresup"].ToStringEx();
                model.create_branch = row["create_branch"].ToStringEx();
                model.pd_type = row["pd_type"].ToStringEx();
                model.pd_flag = row["pd_flag"].ToStringEx();
                model.sheet_status = row["sheet_status"].ToStringEx();
                model.pdup_flag = row["pdup_flag"].ToStringEx();
                li.Add(model);
            }
            return li;
        }


        /// <summary>
        /// 安卓查询F12快速盘点单细表
        /// </summary>
        /// <returns></returns>
        public override Result SelectPCDetail(PosOrderParam param)
        {
            // Lines of one stock-count sheet from ic_t_check_finish with item details. There is no
            // ORDER BY, so the line order is left to the database even though sheet_sort is
            // returned.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder Sqlsb = new StringBuilder();
            Sqlsb.Append(" select a.sheet_no,a.item_no,a.branch_no,a.change_flag,a.stock_qty,a.real_qty,a.in_price,a.sale_price,a.memo,b.item_subno,b.item_name, ");
            Sqlsb.Append(" b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_price,b.item_base_price, ");
            Sqlsb.Append(" b.item_sale_price,b.item_vip_price,b.item_other1,b.item_sup_no,b.item_counter_code,b.item_barcode,b.item_abc,b.item_sn_flag,b.item_valid_day,a.sheet_sort ");
            Sqlsb.Append(" FROM ic_t_check_finish a, view_item_info b ");
            Sqlsb.AppendFormat(" WHERE a.item_no = b.item_no and a.sheet_no='{0}' ", SqlText(param.sheetNo));


            Log.WriteDebug(typeof(BizStock), "前台快速盘点单查询明细表 参数sql： " + Sqlsb.ToString());
            dt = DbHelperSQL.QueryTable(Sqlsb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToPCDetalModel(dt));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.查无此数据;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }

            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps count lines, taking barcode from item_barcode and unit_no from the item view's
        /// item_unit_no.
        /// </summary>
        public List<ic_t_check_finishResult> ToPCDetalModel(DataTable dts)
        {
            List<ic_t_check_finishResult> li = new List<ic_t_check_finishResult>();
            ic_t_check_finishResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_check_finishResult();
                model.softid = -4;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.item_no = row["item_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();
                model.change_flag = row["change_flag"].ToStringEx();
                model.stock_qty = row["stock_qty"].ToDecimalEx();
                model.real_qty = row["real_qty"].ToDecimalEx();
                model.in_price = row["in_price"].ToDecimalEx();
                model.sale_price = row["sale_price"].ToDecimalEx();
                model.memo = row["memo"].ToStringEx();
                model.item_subno = row["item_subno"].ToStringEx();
                model.item_name = row["item_name"].ToStringEx();
                model.item_subname = row["item_subname"].ToStringEx();
                model.item_size = row["item_size"].ToStringEx();
                model.barcode = row["item_barcode"].ToStringEx();
                model.unit_no = row["item_unit_no"].ToStringEx();
                model.sheet_sort = row["sheet_sort"].ToIntEx();
                li.Add(model);
            }
            return li;
        }
    }
}
