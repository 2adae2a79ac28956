/*
 * Answers stock, batch and document queries for a mobile client. It builds SQL Server statements
 * as text, runs them through DbHelperSQL, maps the returned DataTable rows to model objects and
 * hands them back in a Result, mostly as JSON produced by JsonHelp. Before querying, each
 * implemented query method checks the request's company id (softid, or the string argument in
 * SelectQtcrkTrans) and returns an unsuccessful Result with a message when the check fails.
 * Request values pass through SafeSql before they are placed inside quoted SQL literals. The paged
 * reports get their query prefix and closing ORDER BY from AddSQL. Only on page 1 do they run a
 * second totals query, whose row count the client sends back as page_count for later pages.
 */
using System;
using MILELOR.Mobile.Model;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using System.Data;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.ServiceModel;
using System.Data.SqlTypes;
namespace MILELOR.Mobile.BLL.V6YY
{
    /// <summary>
    /// Derives from IStock and overrides its query methods. The methods share no data except the
    /// errorEr field and the private row-mapping helpers, so each one can be changed on its own as
    /// long as the column aliases its helper reads stay unchanged.
    /// </summary>
    public class BizStock : IStock
    {
        /// <summary>
        /// Holds an ErrorCode just before it is turned into the numeric string stored in
        /// Result.sErrCode. Every method writes it and then reads it back at once, so no value is
        /// carried from one call to the next.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Doubles every single quote so that a value placed between the quotes of a SQL literal
        /// stays one literal. For example, ab'c becomes ab''c. Null is returned as null, and
        /// AppendFormat writes a null argument as an empty string, so an absent value ends up as
        /// ''.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns up to 20 item-per-branch stock rows with a weighted average cost, filtered by
        /// the optional request fields. The rows are serialised as a JSON list of jxc_stockResult.
        /// </summary>
        public override Result Select(jxc_stockParam param)
        {
            Result model = new Result();
            // bResult starts false so that every early return reports failure; it is set to true
            // only after the query has run.
            model.bResult = false;
            // A null request, or any softid other than -32, is rejected before any SQL is built.
            if (param == null || param.softid != -32)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }
            StringBuilder strSql = new StringBuilder();
            // DISTINCT together with TOP 20 caps the result at twenty rows, taken in the order
            // given by the ORDER BY appended at the end of the method.
            strSql.Append(" select  distinct  top 20 a.item_no as item_id,a.item_subno,a.item_barcode,a.item_valid_day,a.item_name,a.item_unit_no as unit_no,a.item_product_area, ");
            strSql.Append("  isnull(g.unit,'') as big_unit,case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end as item_display_flag, ");
            strSql.Append("  d.branch_no,d.branch_name,b.stock_qty,b.cost_price,b.stock_qty * b.cost_price as stock_amt,a.item_vip_price,a.standard_code,a.item_chem_name ");
            // The cross join pairs every item with every branch, so a branch holding none of an
            // item still yields a row with null stock. The where clause then keeps only branch
            // numbers four characters long.
            strSql.Append(" from view_item_info a cross join bi_t_branch_info d ");
            // Sums the batch quantities per branch and item, and weights the cost by quantity.
            // Example: 10 units at 5 and 30 units at 7 give (50 + 210) / 40 = 6.5. A zero total
            // returns cost 0 instead of dividing by zero.
            strSql.Append(" left join (select branch_no, item_no, sum(stock_qty) as stock_qty, case sum(stock_qty) when 0 then 0 else sum(stock_qty * cost_price) / sum(stock_qty) end as cost_price   ");
            // AND binds tighter than OR, so this where clause reduces to '0' = '0' and 1 = 1. It
            // is therefore true for every row, and batches whose number starts with @ are not
            // excluded.
            strSql.Append(" from ic_v_branch_stock_batch where '0' = '1' and batch_no not like '@%' or '0' = '0' and 1=1  group by branch_no, item_no) b  on a.item_no=b.item_no and b.branch_no=d.branch_no   ");
            // Display flags can be overridden per two-character branch prefix. When no
            // bi_t_item_space row matches, isnull yields '9' and the CASE in the select list falls
            // back to the item's own display flag.
            strSql.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(d.branch_no,2) = s.branch_no  ");
            // Supplies big_unit from a unit row whose memo starts with PK. When there is none,
            // isnull returns an empty string instead of null.
            strSql.Append(" left outer join bi_t_item_unit g on g.item_no = a.item_no and left(g.memo,2) ='PK' ");
            // Only items marked as stock-holding and with one of the listed combine statuses are
            // considered, whatever optional filters follow.
            strSql.Append("  where ( len(d.branch_no) = 4 ) and  a.item_have_stock = '1'   and  (a.item_combine_sta in ('0','5','6','7','8'))    ");

            // item_display_flag "1" appends or '1'='1', which makes the clause true and so shows
            // hidden items as well. Any other value appends or '0'='1', leaving only rows whose
            // effective display flag is not '0'.
            if ( ! string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag =="1" )
            {
                strSql.Append(" and (case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0'  or '1'='1')  ");
            }
            else
            {
                strSql.Append(" and (case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0'  or '0'='1')  ");
            }

            // item_stock "1" turns the stock filter off in the same way. Otherwise a missing stock
            // row counts as 0 through isnull and is filtered out along with zero quantities.
            if (! string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                strSql.Append(" and (isnull(b.stock_qty,0) <> 0  or '1'='1' )  ");
            }
            else
            {
                strSql.Append(" and (isnull(b.stock_qty,0) <> 0  or '0'='1' )  ");
            }

            // With "1" the clause reduces to a.item_ephedrine_flag = '1', so only flagged items
            // are returned. With anything else it reduces to '0' = '0' and no item is removed.
            if ( ! string.IsNullOrWhiteSpace(param.item_ephedrine_flag) && param.item_ephedrine_flag == "1" )
            {
                strSql.Append(" and ( ('1'='1' and a.item_ephedrine_flag='1') or '1'='0' ) ");
            }
            else
            {
                strSql.Append(" and ( ('0'='1' and a.item_ephedrine_flag='1') or '0'='0' )  ");
            }

            if (! string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Matches the given branch exactly, or a branch row whose number is the literal
                // '*'.
                strSql.AppendFormat(" and d.branch_no in ('{0}','*') ", SafeSql(param.branch_no));
            }

            if (! string.IsNullOrWhiteSpace(param.itemClsno))
            {
                // Keeps items whose class code starts with the given prefix, counting only class
                // rows with item_flag '0'. Example: prefix 01 matches classes 01, 0102 and 010203.
                strSql.AppendFormat(" and (a.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0'))  ", SafeSql(param.itemClsno));
            }

            if (! string.IsNullOrWhiteSpace(param.itemBrand))
            {
                // Exact brand match; the single value is wrapped in an IN list of one element.
                strSql.AppendFormat(" and a.item_brand in('{0}') ", SafeSql(param.itemBrand));
            }

            if (! string.IsNullOrWhiteSpace(param.sechKey))
            {
                #region 模糊条件
                // The key is matched as a substring against five code and name columns of
                // view_item_subno. Any % or _ it contains acts as a LIKE wildcard.
                strSql.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sechKey));
                #endregion
            }
            // Sorts by branch and then item, which also decides which twenty rows TOP keeps.
            strSql.Append("  order by d.branch_no,a.item_no  ");
            // Logs the full statement text at debug level before it is executed.
            Log.WriteDebug(this.GetType(),"查询商品库存"+ strSql.ToString());
            DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            // When no rows come back the method still reports success, but oResult and errMsg are
            // left unset.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var results = GetList(dt);
                model.oResult = JsonHelp.ToString<List<jxc_stockResult>>(results);

                model.errMsg = "成功";
            }
            
            model.bResult = true;
            return model;
        }

        /// <summary>
        /// Turns each row, in order, into one jxc_stockResult, reading columns by the aliases that
        /// Select gives them. Renaming an alias in that query means renaming it here too.
        /// </summary>
        private List<jxc_stockResult> GetList(DataTable dt)
        {
            List<jxc_stockResult> list = new List<jxc_stockResult>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];

                jxc_stockResult m = new jxc_stockResult();
                m.item_id = row["item_id"].ToStringEx();
                m.item_name = row["item_name"].ToStringEx();
                m.item_subno = row["item_subno"].ToStringEx();
                m.stock_qty = row["stock_qty"].ToDecimalEx();
                m.unit_no = row["unit_no"].ToStringEx();
                m.branch_no = row["branch_no"].ToStringEx();
                m.branch_name = row["branch_name"].ToStringEx();
                m.item_valid_day = row["item_valid_day"].ToDecimalEx();
                m.item_product_area = row["item_product_area"].ToStringEx();
                m.cost_price = row["cost_price"].ToDecimalEx();
                m.standard_code = row["standard_code"].ToStringEx();
                m.item_chem_name = row["item_chem_name"].ToStringEx();
                list.Add(m);
            }

            return list;
        }

        /// <summary>
        /// Returns up to 20 per-batch stock rows from the dynamic stock view. Each row carries both
        /// the raw quantity and an available quantity derived from pending and outgoing movements.
        /// </summary>
        public override Result SelectShiShiStock(jxc_stockParam param)
        {
            Result model = new Result();
            model.bResult = false;
            if (param==null || param.softid != -32)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }
            StringBuilder strSql = new StringBuilder();
            // No DISTINCT here, so one item and branch can appear once per batch within the
            // twenty-row cap.
            strSql.Append(" select top 20 a.item_no as item_id,a.item_subno,a.item_name,a.item_chem_name,a.item_barcode,a.item_valid_day,a.item_unit_no as unit_no,a.item_product_area, ");
            strSql.Append(" isnull(h.unit,'') as big_unit,case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end as item_display_flag, ");
            // r_pos_stock_qty is the stock left after till sales only. Example: stock 100 with
            // pos_out_qty 5 gives 95.
            strSql.Append(" g.branch_no,c.stock_qty,d.cost_price,c.stock_qty*d.cost_price as stock_amt,c.batch_no,c.stock_qty - c.pos_out_qty as r_pos_stock_qty, ");
            // Available stock subtracts every pending or outgoing quantity, then adds pi_in_qty
            // and pause_qty. Example: stock 100, pf_order_qty 10, pos_out_qty 5, pi_in_qty 20 and
            // the rest 0 give 100 - 15 + 20 = 105.
            strSql.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty + c.zp_out_qty + c.mo_out_qty) + c.pi_in_qty + c.pause_qty  as r_stock_qty, ");
            strSql.Append(" c.pause_qty,d.birth_date,d.valid_date,a.standard_code,g.branch_name   ");
            strSql.Append(" from view_item_info a cross join bi_t_branch_info g ");
            // Joining the dynamic view by item and branch yields one row per batch; a left join
            // keeps branches that have no dynamic row.
            strSql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no  ");
            // Cost is read from the branch stock row of the same batch, so cost_price and
            // stock_amt are per batch.
            strSql.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no and d.batch_no = c.batch_no  ");
            strSql.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(g.branch_no,2) = s.branch_no  ");
            strSql.Append(" left outer join bi_t_item_unit h on h.item_no = a.item_no and left(h.memo,2) ='PK'  ");

            // The where clause is collected in its own builder and appended to the select text
            // just before the ORDER BY.
            var condition = new StringBuilder();
            condition.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_sta in ('0','5','6','7','8')  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                condition.Append(" and (case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '1'='1')  ");
            }
            else
            {
                condition.Append(" and (case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '0'='1')  ");
            }
            // As in Select, "1" disables the filter. Otherwise rows whose available quantity,
            // computed as above, is zero are dropped.
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                condition.Append(" and ( '1'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.zp_out_qty + c.mo_out_qty) +c.pi_in_qty  + c.pause_qty  <> 0 )  ");
            }
            else
            {
                condition.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.zp_out_qty + c.mo_out_qty) +c.pi_in_qty  + c.pause_qty <> 0 )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Matches the given branch exactly, or a branch row numbered '*'.
                condition.AppendFormat(" and  g.branch_no in ('{0}','*') ", SafeSql(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                #region 模糊条件
                // Substring search over the item code and name columns of view_item_subno, with
                // the same wildcard behaviour as Select.
                condition.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sechKey));
                #endregion
            }
            if (!string.IsNullOrWhiteSpace(param.itemClsno))
            {
                // Class-prefix filter restricted to class rows with item_flag '0'.
                condition.AppendFormat(" and  a.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.itemClsno));
            }
            if (!string.IsNullOrWhiteSpace(param.itemBrand))
            {
                condition.AppendFormat(" and a.item_brand in ('{0}') ", SafeSql(param.itemBrand));
            }
            if (!string.IsNullOrWhiteSpace(param.itemBrand))
            {
                condition.AppendFormat(" and c.batch_no like '%{0}%' ", SafeSql(param.itemBrand));
            }
            strSql.Append(condition);
            // Orders by branch, item sub-number and batch, so the batches of one item stay
            // together within the first twenty rows.
            strSql.Append(" order by g.branch_no,a.item_subno,c.batch_no");
            Log.WriteDebug(this.GetType(), "实时库存查询：" + strSql.ToString());
            DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var results = GetList1(dt);


                model.oResult = JsonHelp.ToString<List<jxc_stockResult>>(results);
                model.errMsg = "成功";
            }
            model.bResult = true;
            return model;
        }

        /// <summary>
        /// Maps the per-batch rows of SelectShiShiStock. Compared with GetList it adds batch_no and
        /// the available quantity r_stock_qty, read by their query aliases.
        /// </summary>
        private List<jxc_stockResult> GetList1(DataTable dt)
        {
            List<jxc_stockResult> list = new List<jxc_stockResult>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];

                jxc_stockResult m = new jxc_stockResult();

                m.item_id = row["item_id"].ToStringEx();
                m.item_name = row["item_name"].ToStringEx();
                m.item_subno = row["item_subno"].ToStringEx();
                m.stock_qty = row["stock_qty"].ToDecimalEx();
                m.r_stock_qty = row["r_stock_qty"].ToDecimalEx();
                m.unit_no = row["unit_no"].ToStringEx();
                m.branch_no = row["branch_no"].ToStringEx();
                m.branch_name = row["branch_name"].ToStringEx();
                m.item_valid_day = row["item_valid_day"].ToDecimalEx();
                m.item_product_area = row["item_product_area"].ToStringEx();
                m.cost_price = row["cost_price"].ToDecimalEx();
                m.standard_code = row["standard_code"].ToStringEx();
                m.item_chem_name = row["item_chem_name"].ToStringEx();
                m.batch_no = row["batch_no"].ToStringEx();
                list.Add(m);
            }

            return list;
        }

        /// <summary>
        /// Lists the batches of one item in one branch with their stock, locked and real
        /// quantities. The result comes from a three-part UNION ALL whose parts are told apart by
        /// tmp_sort.
        /// </summary>
        public override Result GetBatch(batchParam param)
        {
            Result model = new Result();
            model.bResult = false;
            // Preset so that the validation failures below report bResult false, and the message
            // is kept unless replaced.
            model.errMsg = "数据查询失败";
            if (param == null || param.softid != -32)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }
            // Branch and item are both required; either one missing or blank returns before any
            // SQL is built.
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                model.errMsg = "仓库不能为空!";
                return model;
            }

            if (string.IsNullOrWhiteSpace(param.item_no))
            {
                model.errMsg = "商品不能为空!";
                return model;
            }

            StringBuilder strSql = new StringBuilder();
            // Part one covers batches in ic_t_branch_stock with positive stock. stock_qty is
            // reduced by the locked quantity, e.g. 100 on hand and 30 locked gives 70, and
            // locked_qty reports the 30.
            strSql.Append("SELECT s.batch_no,s.stock_qty -isnull((select sum(stock_qty) from ic_t_branch_stock_locked e where  e.branch_no = s.branch_no and e.item_no = s.item_no and e.batch_no = s.batch_no),0) as stock_qty,   ");
            // '1' = '1' always holds, so real_qty is always the dynamic-view stock minus its
            // pending and outgoing quantities for the same batch. It is null when the batch has no
            // dynamic row.
            strSql.Append(" real_qty = case when '1' = '1' then (select sum(b.stock_qty - (b.pf_order_qty+b.pf_out_qty+b.cg_out_qty+b.oo_out_qty+b.db_out_qty+b.split_out_qty+b.pos_out_qty +b.zp_out_qty + b.mo_out_qty ) ) from ic_v_stock_dynamic b    ");
            strSql.Append(" where b.branch_no = s.branch_no and b.item_no = s.item_no and b.batch_no = s.batch_no) else 0.00 end ,   ");
            strSql.Append(" s.birth_date,s.valid_date,'1' AS tmp_sort,0.00 as real_totalqty,cost_price,last_price,   ");           
            strSql.Append(" isnull((select sum(stock_qty) from ic_t_branch_stock_locked e where  e.branch_no = s.branch_no and e.item_no = s.item_no and e.batch_no = s.batch_no),0) as locked_qty	   ");
            strSql.Append("  FROM ic_t_branch_stock s   ");
            strSql.Append(" WHERE s.stock_qty > 0    ");
            strSql.AppendFormat("  AND s.item_no = '{0}'    ", SafeSql(param.item_no));
            strSql.AppendFormat("  AND  s.branch_no = '{0}'   ", SafeSql(param.branch_no));
            strSql.Append(" union all    ");
            // Part two adds batches that exist only in the dynamic view. They are grouped by
            // batch, with real_qty including pi_in_qty, null dates and zero prices.
            strSql.Append(" select a.batch_no,stock_qty = sum(a.stock_qty)-isnull((select sum(stock_qty) from ic_t_branch_stock_locked e   ");
            strSql.AppendFormat(" where  e.branch_no = '{0}' and e.item_no = '{1}' and e.batch_no = a.batch_no),0),   ",SafeSql(param.branch_no),SafeSql(param.item_no));
            strSql.Append(" real_qty = isnull( sum(a.stock_qty - (a.pf_order_qty+a.pf_out_qty+a.cg_out_qty+a.oo_out_qty+a.db_out_qty+a.split_out_qty+a.pos_out_qty + a.zp_out_qty + a.mo_out_qty) + a.pi_in_qty),0),   ");
            strSql.Append(" birth_date = null,valid_date = null,'1' as tmp_sort,0.00 as real_totalqty,0.00 as cost_price,0.00 as last_price, isnull((select sum(stock_qty) from ic_t_branch_stock_locked e  ");
            strSql.AppendFormat("  where  e.branch_no = '{0}' and e.item_no = '{1}' and e.batch_no = a.batch_no),0) as locked_qty  ",SafeSql(param.branch_no),SafeSql(param.item_no));
            strSql.Append(" from ic_v_stock_dynamic a   ");
            strSql.AppendFormat(" WHERE a.branch_no = '{0}' ", SafeSql(param.branch_no));
            // The NOT IN subquery keeps part two from repeating any batch already listed in part
            // one, or in part three.
            strSql.AppendFormat("   AND a.item_no = '{0}' and a.batch_no not in (select batch_no from ic_t_branch_stock where branch_no = '{1}' and item_no = '{0}')   ", SafeSql(param.item_no), SafeSql(param.branch_no));
            strSql.Append(" group by  a.batch_no   ");
            strSql.Append(" UNION all   ");
            // Part three lists batches whose stock is zero or negative, with tmp_sort '2' so that
            // they sort after the batches with stock.
            strSql.Append(" SELECT A.* FROM   ");
            strSql.Append(" ( SELECT Top 24 s.batch_no, s.stock_qty-isnull((select sum(stock_qty) from ic_t_branch_stock_locked e where  e.branch_no = s.branch_no and e.item_no = s.item_no and e.batch_no = s.batch_no),0) as stock_qty	,   ");
            strSql.Append("   real_qty = case when '1' = '1' then (select sum(b.stock_qty - (b.pf_order_qty+b.pf_out_qty+b.cg_out_qty+b.oo_out_qty+b.db_out_qty+b.split_out_qty+b.pos_out_qty +b.zp_out_qty  + b.mo_out_qty) ) from ic_v_stock_dynamic b    ");
            strSql.Append("  where b.branch_no = s.branch_no and b.item_no = s.item_no and b.batch_no = s.batch_no) else 0.00 end ,s.birth_date,s.valid_date,'2' AS tmp_sort,0.00 as real_totalqty,cost_price,last_price,   ");
            strSql.Append("    isnull((select sum(stock_qty) from ic_t_branch_stock_locked e where  e.branch_no = s.branch_no and e.item_no = s.item_no and e.batch_no = s.batch_no),0) as locked_qty	   ");
            strSql.Append("	  FROM ic_t_branch_stock s    ");
            strSql.AppendFormat(" WHERE s.branch_no = '{0}' ", SafeSql(param.branch_no));
            strSql.AppendFormat("  AND s.item_no = '{0}'  ", SafeSql(param.item_no));
            strSql.Append("	 AND s.stock_qty <= 0  ");
            // Up to 24 such batches are kept, choosing the most recent birth_date first. The
            // derived table is required because TOP with ORDER BY cannot stand directly inside a
            // UNION branch.
            strSql.Append("	 ORDER BY s.birth_date DESC ) AS A  ");
            // The final order puts tmp_sort '1' rows before '2' rows and sorts by batch number
            // within each group.
            strSql.Append(" ORDER BY tmp_sort,batch_no   ");
            Log.WriteDebug(this.GetType(), "获取批次号:" + strSql.ToStringEx());
            DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                batchResult m = null;
                List<batchResult> list = new List<batchResult>();
                // Each row becomes a batchResult. Dates are set only when the column is non-empty,
                // so a part-two row leaves birth_date and valid_date at their defaults.
                foreach (DataRow row in dt.Rows)
                {
                    m = new batchResult();
                    m.batch_no = row["batch_no"].ToStringEx();
                    if (row["birth_date"] != null && row["birth_date"].ToStringEx() != "")
                    {
                        // DateTime.Parse uses the current culture and throws FormatException when
                        // the text does not parse as a date.
                        m.birth_date = DateTime.Parse(row["birth_date"].ToStringEx());
                    }
                    if (row["valid_date"] != null && row["valid_date"].ToStringEx() != "")
                    {
                        m.valid_date = DateTime.Parse(row["valid_date"].ToStringEx());
                    }
                    m.cost_price = row["cost_price"].ToDecimalEx();
                    m.last_price = row["last_price"].ToDecimalEx();
                    m.real_qty = row["real_qty"].ToDecimalEx();
                    m.real_totalqty = row["real_totalqty"].ToDecimalEx();
                    m.stock_qty = row["stock_qty"].ToDecimalEx();
                    m.tmp_sort = row["tmp_sort"].ToStringEx();
                    list.Add(m);
                }
                model.oResult = JsonHelp.ToString<List<batchResult>>(list);
                // A found result gets the SUCCESS code, and an empty result the SUCCESSBUTEMPTY
                // code below. Both report bResult true.
                errorEr = ErrorCode.SUCCESS;
                model.sErrCode = ((int)errorEr).ToString();
                model.errMsg = "数据正常";
            }
            else
            {
                errorEr = ErrorCode.SUCCESSBUTEMPTY;
                model.sErrCode = ((int)errorEr).ToString();
                model.errMsg = "数据正常返回，但查无此数据";
            }

            model.bResult = true;
            return model;
        }

        /// <summary>
        /// Returns one stock quantity as a decimal in oResult, for an optional branch and an
        /// optional product key that is resolved through BizGoods.
        /// </summary>
        public override Result GetStockQty(jxc_stockParam param)
        {
            Result model = new Result();
            model.bResult = false;
            model.errMsg = "数据查询失败";
            if (param == null || param.softid != -32)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select c.stock_qty   from   view_item_info a   left  join ic_t_branch_stock c on a.item_no = c.item_no  ");
            // The condition on c.branch_no in the where clause means only items that have a stock
            // row in a four-character branch are counted. The or '0'='1' and or '0'='0' parts make
            // the display and sale-number tests fixed.
            strSql.Append("    where len(c.branch_no)=4 and  a.item_have_stock = '1' and  (a.item_display_flag <> '0'  or '0'='1' )  and  (a.item_sale_no <> 'C' or '0'='0')  and a.item_combine_Sta in ('0','5','6','7','8','9')   and ( '0'='1' or c.stock_qty<>0  )    ");
            if (! string.IsNullOrWhiteSpace(param.branch_no))
            {
                strSql.AppendFormat(" and  c.branch_no ='{0}'", SafeSql(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sechKey))
            {
                // The search key is first resolved to one product by BizGoods.GetInfo, and the
                // query then filters on that product's exact item_no instead of a substring.
                BizGoods b = new BizGoods();
               
                var pdg = b.GetInfo(param.sechKey);
                // An unknown product returns bResult false with the preset message "数据查询失败".
                if(pdg ==null || pdg.item_subno ==null)
                {
                    return model;
                }
                #region 模糊条件
                strSql.AppendFormat(" and  a.item_no='{0}'", SafeSql(pdg.item_no));
                #endregion
            }
            Log.WriteDebug(this.GetType(), "获取库存数量:" + strSql.ToStringEx());
            DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSql.ToStringEx());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                  // Only the first row's quantity is returned. With several branch or batch rows
                  // and no branch given, the result is whichever row the database returns first.
                  model.oResult =dt.Rows[0]["stock_qty"].ToDecimalEx();

            }
            else
            {
                // No matching row is reported as quantity 0 with bResult true.
                model.oResult = 0;
            }
            model.bResult = true;
            model.errMsg = "";
            return model;
        }

        /// <summary>
        /// Lists stock transfer sheet headers, identified by trans_no 'G', filtered by the optional
        /// request fields. They are returned as JSON from DataRowToKcdbModel.
        /// </summary>
        public override Result SelectKcdbMaster(PosOrderParam param)
        {
            Result reModel = new Result();
            DataTable ds = new DataTable();
            reModel.bResult = false;
            if (param == null || param.softid !=-32)
            {
                reModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return reModel;
            }
            string strSqlall = string.Empty;
            StringBuilder strSql = new StringBuilder();
            /* 库存调拨单查询主表 */
            strSql.Append(" SELECT a.trans_no, a.sheet_no, a.db_no, a.total_amount, a.inout_amount, a.approve_flag, a.oper_date,   ");
            strSql.Append("  a.oper_id, a.branch_no, a.d_branch_no, a.other1, a.other2, a.other3,a.display_flag, a.coin_no,    ");
            strSql.Append("  a.deal_man, a.approve_man, a.approve_date, a.num1, a.num2, a.num3, a.tax_amount, a.discount,   ");
            strSql.Append("  a.pay_way, a.pay_date, a.old_no, a.voucher_no, a.presheet_no, a.ystype_no, a.approveed_id, a.app_flag, a.cm_branch, a.invoice_flag   ");
            strSql.Append(" FROM ic_t_inout_store_master  a ");
            strSql.Append(" WHERE trans_no ='G' ");
            {
                // The extra braces only open a scope. Everything from here to the return runs for
                // every valid request.
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                     
                    // approve_flag "-1" selects every sheet whose flag is not '0'. Any other
                    // non-blank value is matched exactly.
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
                    var org_no = SafeSql(param.branchNo);
                    // Branch numbers are matched by prefix, so a two-character code selects all of
                    // its four-character branches.
                    strSql.AppendFormat(" and a.branch_no like '{0}%'", org_no);
                }
                if (!string.IsNullOrWhiteSpace(param.d_branchNo))
                {
                    // The destination branch is also matched by prefix.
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
                    // The sheet number is matched as a substring, unlike the exact match used in
                    // SelectQtcrkMaster and SelectPmMaster.
                    strSql.AppendFormat(" and a.sheet_no like '%{0}%'", SafeSql(param.sheetNo));
                }
                // The end date is applied only inside this branch, so an end date sent without a
                // begin date is ignored. Both are compared as text that SQL Server converts.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strSql.AppendFormat(" and a.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strSql.AppendFormat(" and a.[oper_date] <= '{0}'", SafeSql(param.endDate));
                    }
                }
                Log.WriteDebug(this.GetType(), " 库存调拨单查询主表 参数sql： " + strSql.ToString() );
                ds = DbHelperSQL.QueryTable(strSql.ToString()); 
                if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
                {
                    reModel.oResult =   JsonHelp.ToString(DataRowToKcdbModel(ds));
                }
                else
                {
                    // An empty result sets SUCCESSBUTEMPTY but leaves errMsg unset, while bResult
                    // is still set to true below.
                    errorEr = ErrorCode.SUCCESSBUTEMPTY;
                    reModel.sErrCode = ((int)errorEr).ToString();

                }
                reModel.bResult = true;
            }
            return reModel;
        }

        /// <summary>
        /// Maps each transfer header row to ic_t_inout_store_master, with softid -3 on every
        /// record. Date columns are parsed only when they are non-empty.
        /// </summary>
        public List<ic_t_inout_store_master> DataRowToKcdbModel(DataTable dts)
        {
            List<ic_t_inout_store_master> list = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master mg = null;

            foreach (DataRow dr in dts.Rows)
            {
                mg = new ic_t_inout_store_master();
                mg.softid = -3;
                mg.trans_no = dr["trans_no"].ToStringEx();
                mg.sheet_no = dr["sheet_no"].ToStringEx();
                mg.db_no = dr["db_no"].ToStringEx();
                mg.total_amount = dr["total_amount"].ToDecimalEx();
                mg.inout_amount = dr["inout_amount"].ToDecimalEx();
                mg.approve_flag = dr["approve_flag"].ToStringEx();
                mg.branch_no = dr["branch_no"].ToStringEx();
                mg.d_branch_no = dr["d_branch_no"].ToStringEx();
                mg.oper_id = dr["oper_id"].ToStringEx();
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() !="" )
                {
                    // DateTime.Parse throws on text it cannot read as a date, which would abort
                    // the whole mapping.
                    mg.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                mg.coin_no = dr["coin_no"].ToStringEx();
                mg.display_flag = dr["display_flag"].ToStringEx();
                mg.other1 = dr["other1"].ToStringEx();
                mg.other2 = dr["other2"].ToStringEx();
                mg.other3 = dr["other3"].ToStringEx();
                mg.coin_no  = dr["coin_no"].ToStringEx();
                mg.deal_man = dr["deal_man"].ToStringEx();
                mg.approve_man = dr["approve_man"].ToStringEx();
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    mg.approve_date  = DateTime.Parse(dr["approve_date"].ToStringEx());
                }

                if (dr["pay_date"] != null && dr["pay_date"].ToStringEx() != "")
                {
                    mg.pay_date = DateTime.Parse(dr["pay_date"].ToStringEx());
                }
              
                mg.cm_branch = dr["cm_branch"].ToStringEx();
                mg.ystype_no = dr["ystype_no"].ToStringEx();
                mg.approveed_id = dr["approveed_id"].ToStringEx();
                mg.invoice_flag = dr["invoice_flag"].ToStringEx();
                mg.voucher_no = dr["voucher_no"].ToStringEx();
                list.Add(mg);
            }
            return list;
        }

        /// <summary>
        /// Returns the lines of one transfer sheet with product details, the storage location at
        /// both branches and the stock totals at both branches. The lines are ordered by
        /// sheet_sort.
        /// </summary>
        public override Result SelectKcdbDetail(PosOrderParam param)
        {
            var reModel = new Result();
            DataTable ds =new DataTable();
            reModel.bResult = false;
            if (param == null || param.softid !=-32)
            {
                reModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return reModel;
            }
            string strSqlall = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select a.flow_id, a.sheet_no, a.item_no, a.unit_no, a.unit_factor, a.in_qty, a.orgi_price, a.valid_price, a.sub_amount, a.valid_date,");
            strSql.Append("  a.other1, a.other2, a.other3, a.num1, a.num2, a.num3, a.barcode, a.sheet_sort, b.item_subno, b.item_name,b.item_subname,");
            strSql.Append("  b.item_clsno, b.item_brand, b.item_brandname, b.item_unit_no, b.item_size, b.item_product_area, b.item_price,b.item_base_price,");
            strSql.Append("  b.item_sale_price, b.item_vip_price, b.item_other1, b.item_other2, b.item_other3, b.item_sup_no, b.item_counter_code,");
            strSql.Append(" b.item_num1, b.item_num2, b.item_num3, b.item_barcode, b.item_abc, b.item_sn_flag, b.item_valid_day, ");
            strSql.Append(" b.item_barcode, b.item_abc, b.item_sn_flag, b.item_valid_day, ");
            strSql.Append(" c.storage_no as bw_storage,c.storage_name as bw_storage_name, d.storage_no as bw_storage_d,d.storage_name as bw_storage_d_name, ");
            // With a positive shelf life, begin_date is valid_date minus that many days; for
            // example, a shelf life of 365 gives a date 365 days before valid_date. Otherwise it
            // is the server's current time.
            strSql.Append(" Case when b.item_valid_day > 0 then dateadd(day, - b.item_valid_day, a.valid_date) else getdate() end as begin_date, ");
            // Sums the item's stock across every branch whose number starts with the sheet's
            // source branch, and the next line does the same for the destination branch.
            strSql.Append(" bw_stock_qty =(SELECT sum(stock_qty) FROM ic_t_branch_stock WHERE branch_no LIKE e.branch_no+'%' AND item_no =a.item_no ), ");
            strSql.Append(" bw_stock_qty_d=(SELECT sum(stock_qty) FROM ic_t_branch_stock WHERE branch_no LIKE e.d_branch_no+'%' AND item_no =a.item_no ), ");
            strSql.Append(" e.branch_no,e.d_branch_no,a.inoutap_qty ");
            // The header is joined by sheet number to learn both branches; each storage target row
            // is then looked up for its own branch.
            strSql.Append(" FROM ic_t_inout_store_detail a  left join ic_t_inout_store_master e on (a.sheet_no = e.sheet_no) ");
            strSql.Append(" left join ic_t_branch_stock_target c on c.branch_no =e.branch_no and c.item_no =a.item_no ");
            strSql.Append(" left join ic_t_branch_stock_target d on d.branch_no =e.d_branch_no and d.item_no =a.item_no ");
            // view_item_info joins through the where clause, so a line whose item has no row there
            // is dropped.
            strSql.Append(" ,view_item_info b ");
            // A blank sheet number becomes sheet_no = '' and returns no lines.
            strSql.AppendFormat(" WHERE a.item_no = b.item_no and a.sheet_no='{0}' ", SafeSql(param.sheetNo));
            strSql.Append(" ORDER BY a.sheet_sort ");
            Log.WriteDebug(this.GetType(), "库存调拨单查询明细表 参数sql： " + strSql.ToString());
            ds = DbHelperSQL.QueryTable(strSql.ToString());
            if (ds != null && ds.Rows != null &&  ds.Rows.Count > 0 )
            {
                // Unlike the header query, the line list is placed in oResult as objects rather
                // than as a JSON string.
                reModel.oResult =  ToKcdbDetalModel(ds);
            }
            reModel.bResult = true;
            return reModel;
        }

        /// <summary>
        /// Maps transfer lines to ic_t_inout_store_detail, with softid -3 on every record. Item
        /// numbers are rewritten as the next condition shows.
        /// </summary>
        public List<ic_t_inout_store_detail> ToKcdbDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> list = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail mg = null;

            foreach (DataRow dr in dts.Rows)
            {
                mg = new ic_t_inout_store_detail();
                mg.softid = -3;
                mg.sheet_no = dr["sheet_no"].ToStringEx();
                mg.sheet_sort = dr["sheet_sort"].ToIntEx();
                mg.item_no = dr["item_no"].ToStringEx();
                mg.item_subno = dr["item_subno"].ToStringEx();
                mg.barcode = dr["barcode"].ToStringEx();
                mg.item_name = dr["item_name"].ToStringEx();
                // Any non-blank item number without PK gets an S prefix, e.g. 1001 becomes S1001,
                // while PK1001 stays as it is. The char plus string concatenates to a string.
                if (!string.IsNullOrWhiteSpace(mg.item_no) && !mg.item_no.Contains("PK"))
                {
                    mg.item_no = 'S' + dr["item_no"].ToStringEx();
                }
                mg.unit_no = dr["unit_no"].ToStringEx();
                mg.unit_factor = dr["unit_factor"].ToDecimalEx();
                mg.in_qty = dr["in_qty"].ToDecimalEx();
                mg.orgi_price = dr["orgi_price"].ToDecimalEx();
                mg.valid_price = dr["valid_price"].ToDecimalEx();
                mg.sub_amount = dr["sub_amount"].ToDecimalEx();
                mg.other1 = dr["other1"].ToStringEx();

                if (dr["begin_date"] != null && dr["begin_date"].ToStringEx() != "")
                {
                    mg.begin_date = DateTime.Parse(dr["begin_date"].ToStringEx());
                }
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    mg.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                mg.bw_storage = dr["bw_storage"].ToStringEx();
                mg.bw_stock_qty = dr["bw_stock_qty"].ToDecimalEx();
                mg.bw_storage_d = dr["bw_storage_d"].ToStringEx();
                mg.bw_stock_qty_d = dr["bw_stock_qty_d"].ToDecimalEx();
                list.Add(mg);
            }
            return list;
        }

         #region 其他出入库单

        /// <summary>
        /// 4.3.3	查询其他出入库单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
         public override Result SelectQtcrkTrans(string param)
        {
            // errMsg keeps this message if an exception is caught below; it is overwritten by the
            // exception text.
            var model = new Result();

            model.bResult = false;
            model.errMsg = "获取其他出入库单类型失败！";
            try
            {
                // This method takes the id as a string and accepts only "-3". A null argument
                // makes Trim throw, and the catch block below turns that into an unsuccessful
                // Result.
                if (! param.Trim().Equals("-3"))
                {
                    model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return model;
                }

                string tableName = "sys_t_trans_code"; //交易类型表

                StringBuilder strSql = new StringBuilder();
                // Lists every transaction type whose trans_flag is not '0', highest flag first and
                // then by number, from the table named on the previous line.
                strSql.AppendFormat("SELECT trans_name,trans_no,trans_flag  FROM {0} WHERE trans_flag <> '0' ORDER BY trans_flag desc,trans_no  ", tableName);
                string strSql1 = strSql.ToString();
                DataTable dt = DbHelperSQL.QueryTable(strSql1);

                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    QtcrkTransResult m = null;
                    var mCore = new List<QtcrkTransResult>();
                    foreach (DataRow row in dt.Rows)
                    {
                        m = new QtcrkTransResult();
                        m.trans_no = row["trans_no"].ToStringEx();
                        m.trans_name = row["trans_name"].ToStringEx();
                        m.trans_flag = row["trans_flag"].ToStringEx();
                        mCore.Add(m);
                    }
                    model.oResult = JsonHelp.ToString<List<QtcrkTransResult>>(mCore);
                }
                else
                {
                    errorEr = ErrorCode.SUCCESSBUTEMPTY;
                    model.sErrCode = ((int)errorEr).ToString();
                    model.errMsg = "数据正常返回，但查无此数据";
                }
                model.bResult = true;
            }
            catch (Exception er)
            {
                Log.WriteLog(this.GetType(), er);
                model.errMsg = er.Message;
            }
            return model;
        }

         /// <summary>
         /// SelectQtcrkMaster
         /// </summary>
         /// <param name="param"></param>
         /// <returns></returns>
         public override Result SelectQtcrkMaster(PosOrderParam param)
         {
             var reModel = new Result();
             DataTable ds = new DataTable();
             reModel.bResult = false;
             if (param == null || param.softid != -32)
             {
                 reModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                 return reModel;
             }
             string strSqlall = string.Empty;
             StringBuilder strSql = new StringBuilder();
             // The sign in db_no is turned into a code: '-' becomes '1' and '+' becomes '2'. Any
             // other value yields null, which the mapper reads as an empty string.
             strSql.Append(" SELECT trans_no,sheet_no,case db_no when '-' then '1' when '+' then '2' end db_no,branch_no,total_amount,inout_amount,coin_no,pay_date,supcust_no,old_no,");
             strSql.Append("approve_flag,oper_date,oper_id,display_flag,other1,cm_branch,deal_man,approve_man,sale_no,approveed_id,invoice_flag,approve_date ");
             strSql.Append(" FROM ic_t_inout_store_master  T1 ");
             // A null approve_flag is treated as '0', so only sheets flagged exactly '1' are
             // listed.
             strSql.Append(" WHERE ISNULL(T1.approve_flag,\'0\')=\'1\'    ");
             strSql.Append("   and trans_no in( SELECT trans_no  FROM sys_t_trans_code WHERE trans_flag <> '0' ) ");

             if (!string.IsNullOrWhiteSpace(param.branchNo))
             {
                 var org_no = SafeSql(param.branchNo);
                 // Branch prefix match, so a two-character code covers all of its four-character
                 // branches.
                 strSql.AppendFormat(" and T1.branch_no like '{0}%'", org_no);
             }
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
                 // Here the sheet number must match exactly.
                 strSql.AppendFormat(" and T1.sheet_no='{0}'", SafeSql(param.sheetNo));
             }
             if (!string.IsNullOrEmpty(param.beginDate))
             {
                 // As in SelectKcdbMaster, the end date is used only together with a begin date.
                 strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                 if (!string.IsNullOrEmpty(param.endDate))
                 {
                     strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
                 }
             }
             Log.WriteDebug(this.GetType(), " 库存调拨单查询主表 参数sql： " + strSql.ToString());
             ds = DbHelperSQL.QueryTable(strSql.ToString());
             if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
             {
                 reModel.oResult = JsonHelp.ToString(DataRowToQtcrkModel(ds));
             }
             else
             {
                 errorEr = ErrorCode.SUCCESSBUTEMPTY;
                 reModel.sErrCode = ((int)errorEr).ToString();

             }
             reModel.bResult = true;
             return reModel;
         }

         /// <summary>
         /// Maps other-in/out headers to ic_t_inout_store_master with softid -3. Compared with the
         /// transfer mapper it also carries sale_no, old_no and supcust_no.
         /// </summary>
         public List<ic_t_inout_store_master> DataRowToQtcrkModel(DataTable dts)
         {
             List<ic_t_inout_store_master> list = new List<ic_t_inout_store_master>();
             ic_t_inout_store_master mg = null;

             foreach (DataRow dr in dts.Rows)
             {
                 mg = new ic_t_inout_store_master();
                 mg.softid = -3;
                 mg.sheet_no = dr["sheet_no"].ToStringEx();
                 mg.branch_no = dr["branch_no"].ToStringEx();
                 mg.oper_id = dr["oper_id"].ToStringEx();
                 if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                 {
                     mg.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                 }
                 if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                 {
                     mg.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                 }
                 if (dr["pay_date"] != null && dr["pay_date"].ToStringEx() != "")
                 {
                     mg.pay_date = DateTime.Parse(dr["pay_date"].ToStringEx());
                 }
                 mg.approve_flag = dr["approve_flag"].ToStringEx();
                 mg.trans_no=dr["trans_no"].ToStringEx();
                 mg.db_no = dr["db_no"].ToStringEx();
                 mg.total_amount = dr["total_amount"].ToDecimalEx();
                 mg.inout_amount = dr["inout_amount"].ToDecimalEx();
                 mg.coin_no = dr["coin_no"].ToStringEx();
                 mg.display_flag = dr["display_flag"].ToStringEx();
                 mg.other1 = dr["other1"].ToStringEx();
                 mg.deal_man = dr["deal_man"].ToStringEx();
                 mg.approve_man = dr["approve_man"].ToStringEx();
                 mg.sale_no = dr["sale_no"].ToStringEx();
                 mg.approveed_id = dr["approveed_id"].ToStringEx();
                 mg.invoice_flag = dr["invoice_flag"].ToStringEx();
                 mg.old_no = dr["old_no"].ToStringEx();
                 mg.supcust_no = dr["supcust_no"].ToStringEx();
                 list.Add(mg);
             }
             return list;
         }
			 


         /// <summary>
         /// SelectQtcrkDetail
         /// </summary>
         /// <param name="param"></param>
         /// <returns></returns>
        public override SelReturnResult<List<ic_t_inout_store_detail>> SelectQtcrkDetail(PosOrderParam param)
        {
            SelReturnResult<List<ic_t_inout_store_detail>> reModel = new SelReturnResult<List<ic_t_inout_store_detail>>();
            var ds = new DataTable();
            reModel.boolReturn = false;
            if (param == null || param.softid != -32)
            {
                reModel.errmessage = "企业ID为空或不合法，请上传企业ID!";
                return reModel;
            }
            string strSqlall = string.Empty;
            StringBuilder strSql = new StringBuilder();

           
            // The outer query prefixes the resolved memo with S and joins bi_t_item_info on the
            // unprefixed memo to get item_subno.
            strSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,");
            strSql.Append(" aa.unit_factor,in_qty,valid_date,other1,c.item_subno,orgi_price,valid_price,sub_amount,source_price,order_freeqty ");
            strSql.Append(" from (");
            // A unit row labelled 基本单位 resolves to its own item number, and any other unit
            // resolves to its memo text. With no unit match, memo has no value.
            strSql.Append(" SELECT sheet_no,sheet_sort,case memo  when '基本单位' then b.item_no else memo end as memo,");
            strSql.Append(" a.item_no,barcode,unit_no,a.unit_factor,in_qty,valid_date,orgi_price,other1,valid_price,sub_amount,source_price,order_freeqty  ");
            // A unit row matches when the line's item is either the unit's item or its memo, and
            // the unit factor is the same.
            strSql.Append(" FROM ic_t_inout_store_detail a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor  ");
            strSql.AppendFormat(" WHERE sheet_no='{0}' ", SafeSql(param.sheetNo));
            strSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
           
            Log.WriteDebug(this.GetType(), "库存调拨单查询明细表 参数sql： " + strSql.ToString());
            ds = DbHelperSQL.QueryTable(strSql.ToString());
            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {
                // Rows go into tResult as a typed list. An empty sheet leaves tResult unset while
                // boolReturn is still true.
                reModel.tResult =  ToQtcrkDetalModel(ds);
            }
            reModel.boolReturn = true;
            return reModel;
        }

        /// <summary>
        /// Maps other-in/out lines with softid -3. item_no comes from the resolved memo column, and
        /// when that is empty it falls back to the detail row's own item number with an S prefix.
        /// </summary>
        public List<ic_t_inout_store_detail> ToQtcrkDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> list = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail mg = null;

            foreach (DataRow dr in dts.Rows)
            {
                mg = new ic_t_inout_store_detail();
                mg.softid = -3;
                mg.sheet_no = dr["sheet_no"].ToStringEx();
                mg.sheet_sort = dr["sheet_sort"].ToIntEx(); 
                // The memo column already carries the S prefix added in SQL, so no further prefix
                // is added here.
                mg.item_no = dr["memo"].ToStringEx();
                if (string.IsNullOrWhiteSpace(mg.item_no))
                {
                    mg.item_no = 'S' + dr["item_no"].ToStringEx();
                }
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    mg.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                mg.item_subno = dr["item_subno"].ToStringEx();
                mg.unit_no = dr["unit_no"].ToStringEx();
                mg.unit_factor = dr["unit_factor"].ToDecimalEx();
                mg.in_qty = dr["in_qty"].ToDecimalEx();
                mg.orgi_price = dr["orgi_price"].ToDecimalEx();
                mg.other1 = dr["other1"].ToStringEx(); 
                mg.barcode = dr["barcode"].ToStringEx();
                mg.valid_price = dr["valid_price"].ToDecimalEx();
                mg.sub_amount = dr["sub_amount"].ToDecimalEx();
                mg.source_price =  dr["source_price"].ToDecimalEx();
                mg.order_freeqty = dr["order_freeqty"].ToDecimalEx();
               
                list.Add(mg);
            }
            return list;
        }
        #endregion

        /*********************************** 和综合调价单有关 ***********************************/

        public override Result SelectPmMaster(PosOrderParam param)
        {
            var reModel = new Result();
            var ds = new DataTable();
            reModel.bResult = false;
            if (param == null || param.softid !=-32)
            {
                reModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return reModel;
            }
            var strSqlall = string.Empty;
            var strSql = new StringBuilder();

            strSql.Append(" SELECT sheet_no,branch_no,price_type,oper_date,oper_id,approve_flag, ");
            strSql.Append(" memo,deal_man,approve_man,approve_date ");
            strSql.Append("  FROM pm_t_flow_main  T1 ");
            // Only sheets whose approve_flag is exactly '1' are listed; null counts as '0'.
            strSql.Append(" WHERE  ISNULL(T1.approve_flag,\'0\')=\'1\'  ");
            
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                var org_no = SafeSql(param.branchNo);
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", org_no);
            }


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
            // The end date again applies only when a begin date is also given.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }
            Log.WriteDebug(this.GetType(), " 综合调价单查询主表 参数sql： " + strSql.ToString());
            ds = DbHelperSQL.QueryTable(strSql.ToString()); 
            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {
                reModel.oResult =  JsonHelp.ToString(DataRowToPmModel(ds));
                reModel.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.SUCCESSBUTEMPTY;
                reModel.sErrCode = (((int)errorEr)).ToStringEx();
            }
            reModel.bResult = true;
            return reModel;
        }
   

        /// <summary>
        /// Maps each price adjustment header to pm_t_flow_mainResult with softid -3, parsing the
        /// two date columns only when they are non-empty.
        /// </summary>
        public List<pm_t_flow_mainResult> DataRowToPmModel(DataTable dts)
        {
            List<pm_t_flow_mainResult> list = new List<pm_t_flow_mainResult>();
            pm_t_flow_mainResult mg = null;

            foreach (DataRow dr in dts.Rows)
            {
                mg = new pm_t_flow_mainResult();
                mg.softid = -3;
                mg.sheet_no = dr["sheet_no"].ToStringEx();
                mg.branch_no = dr["branch_no"].ToStringEx();
                mg.oper_id = dr["oper_id"].ToStringEx();
                mg.deal_man = dr["deal_man"].ToStringEx();
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    mg.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    mg.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                mg.approve_flag = dr["approve_flag"].ToStringEx();
                mg.price_type = dr["price_type"].ToStringEx();
                mg.memo = dr["memo"].ToStringEx();
                mg.approve_man = dr["approve_man"].ToStringEx();
                list.Add(mg);
            }
            return list;
        }

        

        /// <summary>
        /// Returns the lines of one price adjustment sheet, with old and new values for the
        /// numbered price slots, joined to product names and sizes.
        /// </summary>
        public override Result SelectPmDetail(PosOrderParam param)
        {
            var reModel = new Result();
            DataTable ds = new DataTable();
            reModel.bResult = false;
            if (param == null || param.softid !=-32)
            {
                reModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return reModel;
            }
            string strSqlall = string.Empty;
            StringBuilder strSql = new StringBuilder();
           
            strSql.Append(" select a.flow_id,a.sheet_no,a.item_no,a.price_type,a.old_price,a.new_price,a.old_price2,a.new_price2,a.old_price3,a.new_price3,");
            strSql.Append(" a.old_price4,a.new_price4,a.old_price5,a.new_price5,a.old_price6,a.new_price6,a.old_price7,a.new_price7,a.old_price8,");
            strSql.Append(" a.new_price8,a.old_price9,a.new_price9,a.old_priceA,a.new_priceA,a.other1,a.stock_qty,a.branch_no,b.item_subno,b.item_name,");
            strSql.Append(" b.item_subname,b.item_unit_no,b.item_size,b.item_barcode ");
            // The comma join with the where clause acts as an inner join, so lines without a
            // product row are omitted.
            strSql.Append(" FROM pm_t_price_flow_detial a,view_item_info b ");
            strSql.AppendFormat(" WHERE a.item_no=b.item_no and a.sheet_no='{0}' ", SafeSql(param.sheetNo));

            Log.WriteDebug(this.GetType(), "综合调价单查询明细 参数sql： " + strSql.ToString());
            ds = DbHelperSQL.QueryTable(strSql.ToString());
            if (ds != null && ds.Rows != null && ds.Rows.Count > 0 )
            {
                reModel.oResult =  JsonHelp.ToString<List<pm_t_price_flow_detialResult>>(ToPmDetalModel(ds));
                reModel.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.SUCCESSBUTEMPTY;
                reModel.sErrCode = (((int)errorEr)).ToStringEx();
            }
            reModel.bResult = true;
            return reModel;
        }

        /// <summary>
        /// Copies each price line column by column into pm_t_price_flow_detialResult with softid
        /// -3. The slot names follow the query aliases, from 2 to 9 and then A.
        /// </summary>
        public List<pm_t_price_flow_detialResult> ToPmDetalModel(DataTable dts)
        {
            List<pm_t_price_flow_detialResult> list = new List<pm_t_price_flow_detialResult>();
            pm_t_price_flow_detialResult mg = null;

            foreach (DataRow dr in dts.Rows)
            {
                mg = new pm_t_price_flow_detialResult();
                mg.softid = -3;
                mg.sheet_no = dr["sheet_no"].ToStringEx();
                mg.item_unit_no = dr["item_unit_no"].ToStringEx();
                mg.flow_id = dr["flow_id"].ToDecimalEx();
                mg.sheet_no = dr["sheet_no"].ToStringEx();
                mg.item_no = dr["item_no"].ToStringEx();
                mg.price_type = dr["price_type"].ToStringEx();
                mg.old_price = dr["old_price"].ToDecimalEx();
                mg.new_price = dr["new_price"].ToDecimalEx();

                mg.other1 = dr["other1"].ToStringEx();
                mg.stock_qty = dr["stock_qty"].ToDecimalEx();
                mg.old_price2 = dr["old_price2"].ToDecimalEx();
                mg.old_price3 = dr["old_price3"].ToDecimalEx();
                mg.old_price4 = dr["old_price4"].ToDecimalEx();
                mg.old_price5 = dr["old_price5"].ToDecimalEx();
                mg.new_price2 = dr["new_price2"].ToDecimalEx();
                mg.new_price3 = dr["new_price3"].ToDecimalEx();
                mg.new_price4 = dr["new_price4"].ToDecimalEx();
                mg.new_price5 = dr["new_price5"].ToDecimalEx();
                mg.branch_no = dr["branch_no"].ToStringEx();
                mg.old_price6 = dr["old_price6"].ToDecimalEx();
                mg.old_price7 = dr["old_price7"].ToDecimalEx();
                mg.old_price8 = dr["old_price8"].ToDecimalEx();
                mg.old_price9 = dr["old_price9"].ToDecimalEx();
                mg.old_priceA = dr["old_priceA"].ToDecimalEx();
                mg.new_price6 = dr["new_price6"].ToDecimalEx();
                mg.new_price7 = dr["new_price7"].ToDecimalEx();
                mg.new_price8 = dr["new_price8"].ToDecimalEx();
                mg.new_price9 = dr["new_price9"].ToDecimalEx();
                mg.new_priceA = dr["new_priceA"].ToDecimalEx();
                mg.item_subname = dr["item_subname"].ToStringEx();
                mg.item_name = dr["item_name"].ToStringEx();
                mg.item_size = dr["item_size"].ToStringEx();
                mg.item_subno = dr["item_subno"].ToStringEx();
                mg.item_barcode = dr["item_barcode"].ToStringEx();
                list.Add(mg);
            }
            return list;
        }
        /******************************* 调拨接口 *******************************/
        /// <summary>
        /// 查询调拨单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectKcdbMasterAndDetail(List<kcUpdata> models)
        {
            Result reModel = new Result();
            SqlParameter[] parameters = null;
            decimal sheet_amt;
            string branch_no;
            foreach (var model in models)
            {
                // The check runs per model. A bad one returns at once with errMsg set, after the
                // models before it have already been priced in place.
                if (model.master == null || model.master.softid != -32)
                {
                    reModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return reModel;
                }
                // The running total and branch are reset for each sheet, so amounts never carry
                // from one sheet to the next.
                sheet_amt = 0;
                branch_no = model.master.branch_no;
                Log.WriteDebug(this.GetType(), "3 参数  model.master.sheet_amt =" + model.master.sheet_no);

                    foreach (var detail in model.detail)
                    {
                        
                        // Each line's product must resolve through BizGoods.GetInfo. An unknown
                        // item stops the whole call, and bResult is left as first constructed.
                        MILELOR.Mobile.Model.bi_t_item_infoResult mitem = new BizGoods().GetInfo(detail.item_no);
                        if (mitem == null || mitem.item_subno == null)
                        {
                            reModel.errMsg = "客户退货单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                            return reModel;
                        }
                        #region 获取交易价格

                       
                        // Parameter order and names must match the stored procedure's signature,
                        // since values are assigned by array index below.
                        parameters = new SqlParameter[] {
							new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),							
							new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
							new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
							new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
							new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
							new SqlParameter("@an_discount", SqlDbType.Decimal,18),
							new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)};
                        // The transaction code IO, the sheet's branch, an empty customer branch,
                        // the resolved item number, the line's unit factor and discount, and the
                        // fixed argument /1 are passed in.
                        parameters[0].Value = "IO";
                        parameters[1].Value = branch_no;
                        parameters[2].Value = "";
                        parameters[3].Value = mitem.item_no;
                        parameters[4].Value = detail.unit_factor;
                        parameters[5].Value = detail.discount;
                        parameters[6].Value = "/1";

                        DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            DataTable dtp = ds.Tables[0];
                            // The price is read from column index 1 of the first returned row, so
                            // the procedure's column order matters.
                            detail.valid_price = MILELOR.Utility.UtilityHandler.ToDecimalEx( dtp.Rows[0][1]);
                            // Line amount is price times quantity, e.g. 12.5 × 4 = 50, and it is
                            // added to the sheet total. A call that returns no tables leaves the
                            // line unchanged and adds nothing.
                            detail.sub_amount = detail.valid_price.ToDecimalEx() * detail.in_qty.ToDecimalEx();
                            sheet_amt += detail.sub_amount.ToDecimalEx();
                        }                      
                        #endregion
                        Log.WriteDebug(this.GetType(), "5 参数 item_id " + detail.item_no + " ； detail.orgi_price =" + detail.orgi_price + "; detail.valid_price =" + detail.valid_price);
                    }
                    
                   
                    // The header's inout_amount is overwritten with the sum, e.g. lines of 50 and
                    // 30 give 80.
                    model.master.inout_amount = sheet_amt;
                    Log.WriteDebug(this.GetType(), "6 参数  model.master.sheet_amt =" + model.master.inout_amount);
            }
            

            // The models are serialised after being changed in place, so the response echoes the
            // input with the computed prices.
            reModel.oResult = JsonHelp.ToString<List<kcUpdata>>(models);
            reModel.errMsg = "查询成功！";
            reModel.bResult = true;

  

            return reModel;
        }


        /// <summary>
        /// 拼接生成SQL
        /// </summary>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="page_count">查询总数</param>
        /// <param name="ascSql">
        /// 升序查询历史数据分页查询语句
        /// </param>
        /// <param name="descSql">
        /// 降序查询最新数据分页查询语句
        /// </param>
        /// <param name="butSQL">返回组合查询语句</param>
        /// <param name="isSQL">是否执行分页查询</param>
        /// <returns></returns>
        public string AddSQL(int pageIndex, int page_count, String ascSql, string ascSql1, string descSql, string descSql1, out string butSQL, out bool isSQL)
        {
            isSQL = false;
            butSQL = string.Empty;
            var strSql = new StringBuilder();
            // The first page needs no total: it simply takes the top 100 rows in ascending order.
            if (pageIndex == 1)
            {
                strSql.AppendFormat("  select top {0} ", 100);
                butSQL = " ORDER BY  " + ascSql;
            }
            else
            {
                var pagNum = 100;

                // num is the page count, rounded up. Example: page_count 950 gives num 10.
                int num = page_count / 100;
                if (page_count % 100 != 0)
                {
                    num = num + 1;
                }
                // Pages in the first half use ascending order. Page 3 takes the first 300 rows
                // ascending, keeps the last 100 of those by reversing, and re-sorts them
                // ascending, which gives rows 201–300.
                if ((num / 2) >= pageIndex)   /**向升序方案查询数据*/
                {
                    // The two opening brackets in the prefix are closed by the two in butSQL. The
                    // outer ORDER BY clauses use the unprefixed column lists because they apply to
                    // the derived tables aa and bb.
                    strSql.AppendFormat("select * from ( select top {0} * from ( select top {1} ", pagNum, pageIndex * 100);
                    butSQL = " ORDER BY  " + ascSql + " )aa order by " + descSql1 + " ) bb  order by " + ascSql1;
                }
                else     /**降序方案*/
                {
                    // A page number above num means there is no data, which the caller reports as
                    // success with no rows.
                    if ((num - pageIndex) < 0)
                    {
                        isSQL = true;
                        return null;
                    }
                    // Later pages read from the end. For 950 rows, page 8 gives 2 × 100 + 50 = 250
                    // rows descending, which are rows 701–950. Its top 100 in ascending order are
                    // rows 701–800, and page 10 gets the final 50.
                    pagNum = page_count % 100 == 0 ? 100 : (page_count % 100);
                    strSql.AppendFormat("select top {0} * from ( select top {1} ", 100, ((num - pageIndex) * 100 + pagNum));
                    butSQL = " ORDER BY " + descSql + " )aa order by  " + ascSql1;
                }
            }
            return (strSql).ToStringEx();
        }

        /// <summary>
        /// 查询商品库存  
        /// 5.3.1	查询- 反馈- GROUP BY 商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectStock(selStockParam param)
        {
            Result model = new Result();
            model.bResult = false;
             
            if (param == null || param.softid != -32)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            // The prefixed lists order the inner query, and the unprefixed ones order the derived
            // tables that AddSQL wraps around it.
            string ascSql = " g.branch_no,a.item_subno ";
            string ascSql1 = " branch_no,item_subno  ";
            string descSql =  " g.branch_no desc,a.item_subno desc ";
            string descSql1 =  " branch_no desc,item_subno desc ";
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            // A page beyond the last one returns success with the message "成功，无数据" and no oResult.
            if (isSQL)
            {
                model.bResult = true;
                model.errMsg = "成功，无数据";
                return model;
            }
            // These columns continue the "select top N" prefix returned by AddSQL, so this text
            // must begin with a column and not with SELECT.
            strSql.Append(" a.item_no,a.item_subno,a.item_name,a.item_subname,a.item_barcode,a.item_clsno,a.item_brand,a.item_brandname,a.item_unit_no,a.item_size,a.item_product_area,a.item_price, a.item_base_price,a.item_vip_price, ");
            //swhpr-8095 应该先取市场,再取零售价
            strSql.Append(" item_sale_price = case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(g.branch_no,2) <> '00'  then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(g.branch_no,2)),a.item_sale_price)  else  a.item_sale_price end ,");
            strSql.Append(" a.item_sup_no,a.item_counter_code,a.item_combine_sta,a.item_in_tax,a.item_out_tax,g.branch_no,c.stock_qty,d.cost_price, d.stock_qty*d.cost_price as stock_amt,c.pf_order_qty,c.pf_out_qty,c.cg_out_qty,c.oo_out_qty,c.db_out_qty,");
            strSql.Append(" c.split_out_qty,c.pos_out_qty,c.stock_qty - c.pos_out_qty as r_pos_stock_qty,c.ps_online_qty,c.zp_out_qty,c.mo_out_qty,c.pi_in_qty,c.cs_out_qty,f.storage_no,f.storage_name,");
            // Available stock as in SelectShiShiStock, but this version also subtracts cs_out_qty
            // and does not add pause_qty.
            strSql.Append("  c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty ");
            strSql.Append(" from view_item_info a cross join bi_t_branch_info g ");
            strSql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no ");
            strSql.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no ");
            strSql.Append(" left join ic_t_branch_stock_target f on f.item_no=a.item_no and f.branch_no=g.branch_no ");
            strSql.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(g.branch_no,2) = s.branch_no ");

            StringBuilder conditon = new StringBuilder();
            // The condition is kept in its own builder because the totals query on page 1 reuses
            // it, so the totals cover exactly the filtered rows.
            conditon.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8')  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                conditon.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '1'='1' )  ");
            }
            else
            {
                conditon.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '0'='1' )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                conditon.Append(" and ( '1'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
            }
            else
            {
                conditon.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A code longer than two characters matches one branch exactly. A two-character
                // code with branch_type "1" matches every branch with that prefix. Otherwise the
                // prefixes returned by the database function fn_branch_area for that code are
                // used.
                if (param.branch_no.Length > 2)
                {
                    conditon.AppendFormat(" and  g.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }             
                else if (param.branch_type== "1")
                {
                    conditon.AppendFormat(" and  left(g.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {

                    conditon.AppendFormat(" and  left(g.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }
               
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                #region 模糊条件
                conditon.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
                #endregion
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // In this report the class filter is a plain prefix on the item's class code, with
                // no lookup of the class table.
                conditon.AppendFormat(" and a.item_clsno LIKE '{0}%'", SafeSql(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                conditon.AppendFormat(" and a.item_brand in ('{0}') ", SafeSql(param.item_brand));
            }
            // butSQL comes last, after the where clause, because it holds the ORDER BY and the
            // closing brackets of the paging wrapper.
            strSql.Append((conditon).ToStringEx());
            strSql.Append( butSQL );
            Log.WriteDebug(this.GetType(), "查询商品库存-实时库存查询：" +( strSql).ToStringEx());
            DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // JsonHelp maps the columns onto selStockResult by name, so every alias in the
                // query must match a property for it to be filled.
                List<MILELOR.Mobile.Model.selStockResult> dtCore = JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.selStockResult>(dt);
                var qianTai = new QianTaiSumResult<MILELOR.Mobile.Model.selStockResult>();
                qianTai.qianTaiSelList = dtCore;
                // Totals are computed only for the first page. Later pages leave qianTaiSel unset,
                // and the client keeps the earlier figures.
                if (param.pageIndex == 1)
                {
                    StringBuilder strSelNum = new StringBuilder();
                    strSelNum.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                    strSelNum.Append(" ISNULL(sum(pf_order_qty),0) as pf_order_qty,ISNULL(sum(pf_out_qty),0) as pf_out_qty,ISNULL(sum(cg_out_qty),0) as cg_out_qty,ISNULL(sum(oo_out_qty),0) as oo_out_qty, ");
                    strSelNum.Append(" ISNULL(sum(db_out_qty),0) as db_out_qty,ISNULL(sum(split_out_qty),0) as split_out_qty,ISNULL(sum(pos_out_qty),0) as pos_out_qty,ISNULL(sum(r_pos_stock_qty),0) as r_pos_stock_qty, ");
                    strSelNum.Append(" ISNULL(sum(ps_online_qty),0) as ps_online_qty,ISNULL(sum(zp_out_qty),0) as zp_out_qty,ISNULL(sum(mo_out_qty),0) as mo_out_qty,ISNULL(sum(pi_in_qty),0) as pi_in_qty, ");
                    strSelNum.Append(" ISNULL(sum(cs_out_qty),0) as cs_out_qty,ISNULL(sum(r_stock_qty),0) as r_stock_qty  from ( ");
                    // Each row contributes 1 to rowNum, so count(rowNum) becomes page_count. The
                    // ISNULL around each sum turns an empty result into zeros.
                    strSelNum.Append(" select  1  as rowNum,c.stock_qty,d.stock_qty*d.cost_price as stock_amt,c.pf_order_qty,c.pf_out_qty,c.cg_out_qty,c.oo_out_qty,c.db_out_qty, ");
                    strSelNum.Append(" c.split_out_qty,c.pos_out_qty,c.stock_qty - c.pos_out_qty as r_pos_stock_qty,c.ps_online_qty,c.zp_out_qty,c.mo_out_qty, c.pi_in_qty,c.cs_out_qty, ");
                    strSelNum.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty ");
                    strSelNum.Append(" from view_item_info a cross join bi_t_branch_info g ");
                    strSelNum.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no ");
                    strSelNum.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no ");
                    strSelNum.Append(" left join ic_t_branch_stock_target f on f.item_no=a.item_no and f.branch_no=g.branch_no ");
                    strSelNum.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(g.branch_no,2) = s.branch_no ");
                    strSelNum.Append( (conditon).ToStringEx());
                    strSelNum.AppendFormat("  )aa");

                    DataTable dtSum = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSelNum.ToString());
                    if (dtSum != null && dtSum.Rows != null && dtSum.Rows.Count > 0)
                    {
                        List<MILELOR.Mobile.Model.selStockResult> dtSumCore = JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.selStockResult>(dtSum);
                        // The single totals row is mapped with the same type as the list rows, so
                        // the total columns must use the list's property names.
                        qianTai.qianTaiSel = dtSumCore[0];

                    }                    
                }
                model.oResult = JsonHelp.ToString<QianTaiSumResult<MILELOR.Mobile.Model.selStockResult>>(qianTai);

                model.errMsg = "成功";
            }
            model.bResult = true;
            return model;
        }

        /// <summary>
        /// 查询商品库存  
        /// 5.3.2	汇总(GROUP BY ALL)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectStockSum(selStockParam param)
        {
            Result model = new Result();
            model.bResult = false;
            if (param == null || param.softid != -32)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            string ascSql = " d.branch_no,a.item_subno ";
            string ascSql1 = " branch_no,item_subno  ";
            string descSql = " d.branch_no desc,a.item_subno desc ";
            string descSql1 = " branch_no desc,item_subno desc ";
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            if (isSQL)
            {
                model.bResult = true;
                model.errMsg = "成功，无数据";
                return model;
            }
            // DISTINCT applies to the whole column list that follows the AddSQL prefix, which
            // removes duplicates that the joins might produce.
            strSql.Append("  distinct a.item_no,a.item_subno,a.item_barcode,a.item_name,a.item_subname,a.item_clsno,a.item_brand,a.item_brandname,a.item_unit_no, ");
            strSql.Append(" a.item_size,a.item_product_area,a.item_price,a.item_base_price,a.item_vip_price, ");
            //swhpr-8095 应该先取市场,再取零售价
            strSql.Append("  item_sale_price = case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(d.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(d.branch_no,2)),a.item_sale_price) else  a.item_sale_price end ,  ");
            strSql.Append(" a.item_sup_no,a.item_counter_code,a.item_in_tax,a.item_out_tax,d.branch_no,b.stock_qty,b.cost_price,b.stock_qty * b.cost_price as stock_amt , ");
            // Sale value is quantity times the effective sale price, and minus_amt is quantity
            // times the margin. Example: 10 units at sale price 12 and cost 8 give 120 and 40.
            strSql.Append(" b.stock_qty * case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(d.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(d.branch_no,2)),a.item_sale_price) else  a.item_sale_price end as item_sale_amt,");
            strSql.Append(" b.stock_qty * (case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(d.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(d.branch_no,2)),a.item_sale_price) else  a.item_sale_price end - b.cost_price) as minus_amt,");
            // notax_money divides the cost value by one plus the input tax rate. Example: 80 at a
            // rate of 0.13 gives about 70.80; a null rate counts as 0.
            strSql.Append(" (b.stock_qty * b.cost_price)/(1+isnull(a.item_in_tax,0)) as notax_money,c.storage_no,c.storage_name,c.max_qty,c.min_qty ");
            strSql.Append(" from view_item_info a cross join bi_t_branch_info d  ");
            strSql.Append(" left join ic_t_branch_stock b on a.item_no=b.item_no and b.branch_no=d.branch_no  ");
            strSql.Append(" left join ic_t_branch_stock_target c on c.item_no=a.item_no and c.branch_no=d.branch_no  ");
            strSql.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(d.branch_no,2) = s.branch_no  ");
            StringBuilder conditon = new StringBuilder();
            conditon.Append(" where len(d.branch_no)=4  and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8')  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                conditon.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '1'='1' )  ");
            }
            else
            {
                conditon.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '0'='1' )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                // As in Select, "1" disables the stock filter; otherwise missing or zero branch
                // stock is dropped.
                conditon.Append(" and (isnull(b.stock_qty,0) <> 0 or '1'='1' )  ");
            }
            else
            {
                conditon.Append(" and (isnull(b.stock_qty,0) <> 0 or '0'='1' )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Same three-way branch selection as SelectStock, applied to the branch alias d.
                if (param.branch_no.Length > 2)
                {
                    conditon.AppendFormat(" and  d.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else if (param.branch_type == "1")
                {
                    conditon.AppendFormat(" and  left(d.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {

                    conditon.AppendFormat(" and  left(d.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }

                 
 
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                #region 模糊条件
                conditon.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
                #endregion
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // Class filter through the class table, counting only class rows with item_flag
                // '0'.
                conditon.AppendFormat(" and a.item_clsno  in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // Brand is matched as a prefix here, while the other reports match it exactly.
                conditon.AppendFormat(" and a.item_brand LIKE '{0}%'", SafeSql(param.item_brand));
            }
            strSql.Append((conditon).ToStringEx() );
            strSql.Append(butSQL );
            Log.WriteDebug(this.GetType(), "查询商品库存-商品库存汇总：" + (strSql).ToStringEx());
            DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<MILELOR.Mobile.Model.selStockNumResult> dtCore = JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.selStockNumResult>(dt);
                var qianTai = new QianTaiSumResult<MILELOR.Mobile.Model.selStockNumResult>();
                qianTai.qianTaiSelList = dtCore;
                if (param.pageIndex == 1)
                {
                    StringBuilder strSelNum = new StringBuilder();
                    strSelNum.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                    strSelNum.Append(" ISNULL(sum(item_sale_amt),0) as item_sale_amt,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                    // DISTINCT in the totals subquery mirrors the DISTINCT of the page query, so
                    // the count matches the number of rows paging will return.
                    strSelNum.Append(" select distinct 1 as rowNum,a.item_no,d.branch_no,");
                    strSelNum.Append(" b.stock_qty,b.stock_qty * b.cost_price as stock_amt,");
                    strSelNum.Append("  b.stock_qty * case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(d.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(d.branch_no,2)),a.item_sale_price) else  a.item_sale_price end as item_sale_amt,");
                    strSelNum.Append(" b.stock_qty * (case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(d.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(d.branch_no,2)),a.item_sale_price) else  a.item_sale_price end - b.cost_price) as minus_amt ");
                    strSelNum.Append(" from view_item_info a cross join bi_t_branch_info d  ");
                    strSelNum.Append(" left join ic_t_branch_stock b on a.item_no=b.item_no and b.branch_no=d.branch_no ");
                    strSelNum.Append(" left join ic_t_branch_stock_target c on c.item_no=a.item_no and c.branch_no=d.branch_no ");
                    strSelNum.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(d.branch_no,2) = s.branch_no   ");
                    strSelNum.Append((conditon).ToStringEx());
                    strSelNum.AppendFormat("  )aa");

                    DataTable dtSum = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSelNum.ToString());
                    if (dtSum != null && dtSum.Rows != null && dtSum.Rows.Count > 0)
                    {
                        List<MILELOR.Mobile.Model.selStockNumResult> dtSumCore = JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.selStockNumResult>(dtSum);
                        qianTai.qianTaiSel = dtSumCore[0];

                    }
                }
                model.oResult = JsonHelp.ToString<QianTaiSumResult<MILELOR.Mobile.Model.selStockNumResult>>(qianTai);

                model.errMsg = "成功";
            }
            model.bResult = true;
            return model;
        }


        /// <summary>
        /// 查询商品库存  
        /// 5.3.1	实时库存查询InputValid
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelShiShiStockList(ssStockParam param)
        {
            Result model = new Result();
            model.bResult = false;
            if (param == null || param.softid != -32)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }

            StringBuilder strSql = new StringBuilder();
            // The inner query yields per-branch batch rows, and the outer GROUP BY adds them up
            // per item and batch across all matching branches.
            strSql.Append(" select item_no,batch_no,sum(r_pos_stock_qty) as r_pos_stock_qty,sum(r_stock_qty) as r_stock_qty  from (select a.item_no, ");
            strSql.Append("c.stock_qty,c.batch_no, c.stock_qty - c.pos_out_qty as r_pos_stock_qty,");
            strSql.Append("c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty + c.zp_out_qty + c.mo_out_qty) + c.pi_in_qty + c.pause_qty  as r_stock_qty ");
            strSql.Append(" from view_item_info a cross join bi_t_branch_info g ");
            strSql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no ");
            strSql.Append(" left join bi_t_item_space s on a.item_no = s.item_no and left(g.branch_no,2) = s.branch_no  ");
            strSql.Append(" left outer join bi_t_item_unit h on h.item_no = a.item_no and left(h.memo,2) ='PK'  ");
            var condition = new StringBuilder();
            // This list of combine statuses also admits '9' and 'A', which the report queries
            // exclude.
            condition.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            // The display and stock clauses are fixed here: hidden items and zero available stock
            // are always excluded.
            condition.Append(" and (case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '0'='1' )  ");
            condition.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.zp_out_qty + c.mo_out_qty) +c.pi_in_qty  + c.pause_qty <> 0  )  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Branch is matched by prefix, so a two-character code sums across all of its
                // four-character branches.
                condition.AppendFormat(" and  g.branch_no like'{0}%'", SafeSql(param.branch_no));
            }
            var itemPkList = new List<itemStock>();
            // The item list is not checked for null, and each entry is handled in request order,
            // so the output order follows the input.
            foreach (var item in param.itemList)
            {
                // GetInfoPKIDList can return several records for one requested product, and each
                // one is queried separately below.
                var itemStockResultList = new BizGoods().GetInfoPKIDList(item);
                if (itemStockResultList == null || itemStockResultList.Count <= 0)
                {
                    // An unresolved product ends the call with bResult false, and the entries
                    // already gathered for earlier products are discarded.
                    model.errMsg = ("未获取到商品ID[" + item + "]的信息!");
                    return model;
                }
                StringBuilder strSqlPK = null;
                foreach (var itemStockResult in itemStockResultList)
                {
                    strSqlPK = new StringBuilder();
                    // Each item gets a fresh copy of the shared select and condition text, so the
                    // per-item filter never piles up across iterations.
                    strSqlPK.Append(strSql);
                    strSqlPK.Append(condition);
                    strSqlPK.AppendFormat(" and a.item_no in( '{0}')", SafeSql(itemStockResult.item_no));
                    // Closes the inner derived table opened in the select text, and groups the
                    // result by item and batch.
                    strSqlPK.Append(") as aa group by aa.item_no,aa.batch_no");
                    Log.WriteDebug(this.GetType(), "实时库存查询：" + strSqlPK.ToString());
                    DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSqlPK.ToString());
                    List<itemStock> itemList = new List<itemStock>();
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        itemList = GetItemStockList(dt);
                        foreach (var it in itemList)
                        {
                            // The stock found for the resolved item is reported under item_pk_no
                            // when that is set, and otherwise under the item's own number.
                            if (string.IsNullOrWhiteSpace(itemStockResult.item_pk_no))
                            {
                                itemPkList.Add(new itemStock { item_no = itemStockResult.item_no, stock_qty = it.stock_qty, batch_no = it.batch_no });
                            }
                            else
                            {
                                itemPkList.Add(new itemStock { item_no = itemStockResult.item_pk_no, stock_qty = it.stock_qty, batch_no = it.batch_no });
                            }

                        }
                    }
                    else
                    {
                        // A resolved item with no available stock still yields an entry with
                        // quantity 0 and the batch number from the lookup record.
                        if (string.IsNullOrWhiteSpace(itemStockResult.item_pk_no))
                        {
                            itemPkList.Add(new itemStock { item_no = itemStockResult.item_no, stock_qty = 0, batch_no = itemStockResult.batch_no });
                        }
                        else
                        {
                            itemPkList.Add(new itemStock { item_no = itemStockResult.item_pk_no, stock_qty = 0, batch_no = itemStockResult.batch_no });
                        }

                    }
                }
            }

            model.oResult = JsonHelp.ToString<List<itemStock>>(itemPkList);

            model.errMsg = "成功";
            model.bResult = true;
          return model;
        }

        /// <summary>
        /// Reads the grouped rows. stock_qty takes the available quantity r_stock_qty, and
        /// pos_stock_qty takes r_pos_stock_qty, so the raw quantity is not returned.
        /// </summary>
        private List<itemStock> GetItemStockList(DataTable dt)
        {

            List<itemStock> list = new List<itemStock>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                itemStock m = new itemStock();
                m.item_no = row["item_no"].ToStringEx();
                m.batch_no = row["batch_no"].ToStringEx();
                m.stock_qty = row["r_stock_qty"].ToDecimalEx();

                m.pos_stock_qty = row["r_pos_stock_qty"].ToDecimalEx();
                list.Add(m);
            }

            return list;
        }
        /// <summary>
        /// 查询商品库存  
        /// 5.3.1	InputValid
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelStockList(ssStockParam param)
        {
            Result model = new Result();
            model.bResult = false;
            if (param == null || param.softid != -32)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }

            StringBuilder strSql = new StringBuilder();
            // In this query r_pos_stock_qty is the raw stock, with no till sales subtracted.
            strSql.Append(" select a.item_no, c.batch_no, c.stock_qty as r_pos_stock_qty, ");
            strSql.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
            strSql.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty  ");
            strSql.Append(" from view_item_info a   ");
            strSql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no   ");
            var condition = new StringBuilder();
            // Because the test on c.branch_no sits in the where clause, items with no dynamic
            // stock row in a four-character branch return no rows and fall to the zero entry
            // below.
            condition.Append(" where len(c.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
            condition.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
            condition.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Branch prefix match, as in SelShiShiStockList.
                condition.AppendFormat(" and  c.branch_no like'{0}%'", SafeSql(param.branch_no));
            }

            var itemPkList = new List<itemStock>();
            foreach (var item in param.itemList)
            {
                var itemStockResultList = new BizGoods().GetInfoPKIDList(item);
                if (itemStockResultList == null || itemStockResultList.Count <= 0)
                {
                    model.errMsg = ("未获取到商品ID[" + item + "]的信息!");
                    return model;
                }
                StringBuilder strSqlPK = null;
                foreach (var itemStockResult in itemStockResultList)
                {
                    strSqlPK = new StringBuilder();
                    strSqlPK.Append(strSql);
                    strSqlPK.Append(condition);
                    strSqlPK.AppendFormat(" and a.item_no in( '{0}')", SafeSql(itemStockResult.item_no));
                    Log.WriteDebug(this.GetType(), "查询商品库存集合-非实时库存：" + strSqlPK.ToString());
                    DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSqlPK.ToString());
                    List<itemStock> itemList = new List<itemStock>();
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        itemList = GetItemStockList(dt);
                        foreach (var it in itemList)
                        {
                            if (string.IsNullOrWhiteSpace(itemStockResult.item_pk_no))
                            {
                                // Only the item number and available quantity are copied, so
                                // entries for different batches of one item appear as separate,
                                // unlabelled quantities.
                                itemPkList.Add(new itemStock { item_no = itemStockResult.item_no, stock_qty = it.stock_qty});
                            }
                            else
                            {
                                itemPkList.Add(new itemStock { item_no = itemStockResult.item_pk_no, stock_qty = it.stock_qty});
                            }

                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(itemStockResult.item_pk_no))
                        {
                            itemPkList.Add(new itemStock { item_no = itemStockResult.item_no, stock_qty = 0 });
                        }
                        else
                        {
                            itemPkList.Add(new itemStock { item_no = itemStockResult.item_pk_no, stock_qty = 0 });
                        }

                    }
                }
            }

            model.oResult = JsonHelp.ToString<List<itemStock>>(itemPkList);

            model.errMsg = "成功";
            model.bResult = true;
            return model;
        }

        /// <summary>
        /// 查询供应商库存汇总        
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSupStockSum(selStockParam param)
        {
            Result model = new Result();
            model.bResult = false;
            if (param == null || param.softid != -32)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }
            string butSQL = "";
            bool isSQL = false;

            StringBuilder strSql = new StringBuilder();
            // Paging orders by branch, supplier and then item, so one supplier's items stay
            // together within a branch.
            string ascSql = " b.branch_no,c.supcust_no,a.item_subno ";
            string ascSql1 = " branch_no,supcust_no,item_subno  ";
            string descSql = " b.branch_no desc,c.supcust_no desc,a.item_subno desc ";
            string descSql1 =  " branch_no desc,supcust_no desc,item_subno desc ";
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            if (isSQL)
            {
                model.bResult = true;
                model.errMsg = "成功，无数据";
                return model;
            }
            // The item class is also exposed at three levels by its first 2, 4 and 6 characters,
            // e.g. 010203 gives 01, 0102 and 010203.
            strSql.Append("a.item_subno, a.item_barcode, a.item_name, a.item_subname, left(a.item_clsno,2) as item_cls1,left(a.item_clsno,4) as item_cls2,left(a.item_clsno,6) as item_cls3, a.item_brand,   a.item_brandname, a.item_unit_no, a.item_size, a.item_product_area, a.item_price, a.item_base_price,   ");
            //swhpr-8095 应该先取市场,再取零售价
            strSql.Append(" item_sale_price = case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(b.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(b.branch_no,2)),a.item_sale_price) else a.item_sale_price end , ");
            strSql.Append(" a.item_vip_price,a.create_date, a.item_counter_code, c.sale_no, a.item_in_tax, a.item_out_tax,  a.item_no, b.branch_no, b.stock_qty as stock_qty, b.cost_price, b.stock_qty * b.cost_price as stock_amt,  (b.stock_qty * b.cost_price)/(1+isnull(a.item_in_tax,0)) as notax_money, ");
            strSql.Append(" b.stock_qty* case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(b.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(b.branch_no,2)),a.item_sale_price) else a.item_sale_price end as stock_sale_amt, ");
            strSql.Append(" b.stock_qty*(case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(b.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(b.branch_no,2)),a.item_sale_price) else a.item_sale_price end - b.cost_price) as minus_amt, ");
            //针对陈列数为空，导致加减液为空
            strSql.Append(" b.wcx_qty, isnull(b.stock_qty,0) - isnull(b.wcx_qty,0) as real_qty, ");
            strSql.Append("  c.supcust_no, c.sup_name, c.region_no, c.sup_man, c.sup_addr, c.zip, c.sup_email, c.sup_tel, c.sup_fax,    c.fp, d.storage_no, d.storage_name ");
            // The comma joins bind after the left joins, so the target and item_space rows attach
            // to b, and a and c are then joined through the where clause.
            strSql.Append(" from  view_item_info a, ic_v_sup_stock b  ");
            strSql.Append(" left join ic_t_branch_stock_target d on b.item_no=d.item_no and b.branch_no=d.branch_no ");
            strSql.Append(" left join bi_t_item_space s on b.item_no = s.item_no and left(b.branch_no,2) = s.branch_no , ");
            strSql.Append(" view_sup_info c  ");
            StringBuilder conditon = new StringBuilder();
            // The where clause begins with the join conditions for items and suppliers, so the
            // filters appended later only narrow an inner join.
            conditon.Append(" where  ( a.item_no = b.item_no ) and ( b.sup_no = c.supcust_no )  ");
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                conditon.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '1'='1' )  ");
            }
            else
            {
                conditon.Append(" and ( case isnull(s.display_flag,'9') when '9' then a.item_display_flag else s.display_flag end <> '0' or '0'='1' )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                conditon.Append(" and ( isnull(b.stock_qty,0) <> 0 or '1'='1'  )  ");
            }
            else
            {
                conditon.Append(" and ( isnull(b.stock_qty,0) <> 0 or '0'='1'  )  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Same three-way branch selection as the other reports, applied to the supplier
                // stock branch b.
                if (param.branch_no.Length > 2)
                {
                    conditon.AppendFormat(" and  b.branch_no in('{0}','*')", SafeSql(param.branch_no));
                }
                else if (param.branch_type == "1")
                {
                    conditon.AppendFormat(" and  left(b.branch_no,2) in('{0}','*')", SafeSql(param.branch_no));
                }
                else
                {

                    conditon.AppendFormat(" and  left(b.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SafeSql(param.branch_no));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                #region 模糊条件
                conditon.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SafeSql(param.sech_key));
                #endregion
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                conditon.AppendFormat(" and a.item_clsno  in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SafeSql(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                conditon.AppendFormat(" and a.item_brand in ('{0}')", SafeSql(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // Supplier filter is an exact match on the supplier number.
                conditon.AppendFormat(" and  c.supcust_no in ('{0}')", SafeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                // Sale-type filter is an exact match on the item's sale number.
                conditon.AppendFormat(" and a.item_sale_no in ('{0}')", SafeSql(param.sale_no));
            }
            strSql.Append((conditon).ToStringEx());
            // butSQL closes the paging wrapper from AddSQL and must come after the complete where
            // clause.
            strSql.Append(butSQL);
            Log.WriteDebug(this.GetType(), "查询商品库存-库存查询：" + (strSql).ToStringEx());
            DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<MILELOR.Mobile.Model.selSupStockNumResult> dtCore = JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.selSupStockNumResult>(dt);
                var qianTai = new QianTaiSumResult<MILELOR.Mobile.Model.selSupStockNumResult>();
                qianTai.qianTaiSelList = dtCore;
                if (param.pageIndex == 1)
                {
                    StringBuilder strSelNum = new StringBuilder();
                    strSelNum.Append(" select count(rowNum) as page_count,ISNULL(sum(stock_qty),0) as stock_qty,ISNULL(sum(stock_amt),0) as stock_amt, ");
                    strSelNum.Append(" ISNULL(sum(wcx_qty),0) as wcx_qty,ISNULL(sum(real_qty),0) as real_qty, ");
                    strSelNum.Append(" ISNULL(sum(stock_sale_amt),0) as stock_sale_amt,ISNULL(sum(minus_amt),0) as minus_amt   from ( ");
                    strSelNum.Append(" select  1  as rowNum, b.stock_qty as stock_qty, b.stock_qty * b.cost_price as stock_amt,");
                    strSelNum.Append(" b.wcx_qty, isnull(b.stock_qty,0) - isnull(b.wcx_qty,0) as real_qty, ");
                    strSelNum.Append(" b.stock_qty* case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(b.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(b.branch_no,2)),a.item_sale_price) else a.item_sale_price end as stock_sale_amt, ");
                    strSelNum.Append(" b.stock_qty*(case when (select sys_var_value from sys_t_system where sys_var_id = 'g_branch_no') = '00' and left(b.branch_no,2) <> '00' then isnull((select item_price from bi_t_item_price where price_type = 'S1' and item_no = a.item_no and branch_no = left(b.branch_no,2)),a.item_sale_price) else a.item_sale_price end - b.cost_price) as minus_amt ");
                    // The totals subquery repeats the same FROM and join structure as the page
                    // query and reuses conditon, so the totals describe the same filtered set.
                    strSelNum.Append(" from  view_item_info a, ic_v_sup_stock b  ");
                    strSelNum.Append(" left join ic_t_branch_stock_target d on b.item_no=d.item_no and b.branch_no=d.branch_no ");
                    strSelNum.Append(" left join bi_t_item_space s on b.item_no = s.item_no and left(b.branch_no,2) = s.branch_no , ");
                    strSelNum.Append(" view_sup_info c  ");
                    strSelNum.Append((conditon).ToStringEx());
                    strSelNum.AppendFormat("  )aa");
                    DataTable dtSum = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSelNum.ToString());
                    if (dtSum != null && dtSum.Rows != null && dtSum.Rows.Count > 0)
                    {
                        List<MILELOR.Mobile.Model.selSupStockNumResult> dtSumCore = JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.selSupStockNumResult>(dtSum);
                        qianTai.qianTaiSel = dtSumCore[0];

                    }
                }
                model.oResult = JsonHelp.ToString<QianTaiSumResult<MILELOR.Mobile.Model.selSupStockNumResult>>(qianTai);

                model.errMsg = "成功";
            }
            model.bResult = true;
            return model;
        }


        public override Result SelectCostChangesMaster(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        public override Result SelectCostChangesDetail(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        public override Result SelectRuKu(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        public override Result SelectPCMaster(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        public override Result SelectPCDetail(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        public override Result SelQianTaiSaleStockSumReport(QianTaiSelReportParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        #region 盘点单
        public override Result SelectPjdbMaster(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        public override Result SelectPjdbDetail(PosOrderParam param)
        {
            throw new NotImplementedException("不存在此接口");
        }        
        #endregion
    }
}
