/*
 * Answers the mobile client's stock queries and works out transfer prices. Each override first
 * checks the company ID, which must be -3. It then builds SQL text with a StringBuilder, passing
 * every caller string through SqlText, and runs the text through DbHelperSQL. Returned rows are
 * mapped to model objects by a private or public helper and packed into a Result, in most cases as
 * a JSON string. The only shared state is errorEr, which holds the "no data" code just long enough
 * to turn it into sErrCode. AddSQL is a separate helper that builds a 100-row paging wrapper; its
 * caller supplies the select list and FROM clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    public partial class BizStock:IStock
    {
        /// <summary>
        /// Holds the error code most recently set by a query method; each method overwrites it and
        /// then copies its integer value into Result.sErrCode as a string.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null stays null, and AppendFormat then writes it as an empty
            // string. Only quotes change, so % and _ in a value still act as wildcards where it is
            // used inside a LIKE pattern.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 查询库存List
        /// <summary>
        /// 查询库存List
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result Select(jxc_stockParam param)
        {
            // Starts as a failed result, and bResult turns true once the query has run, even when
            // no rows come back; in that case oResult and errMsg stay unset.
            Result result = new Result();
            result.bResult = false;
            // Only company ID -3 is accepted; a null param or any other ID skips the query and
            // returns the company-ID message with bResult false.
            if (param != null && param.softid == -3)
            {
                StringBuilder strsql = new StringBuilder();
                // Cross joins every item with every branch and left joins the stock table, so an
                // item with no stock record at a branch still yields a row with NULL stock; top 20
                // caps the output at 20 rows after the ORDER BY.
                strsql.Append(" select  top 20  a.item_no as item_id,g.branch_no,g.branch_name,a.item_subno,a.item_name,a.item_unit_no as unit_no,  ");
                strsql.Append("c.stock_qty,a.item_product_area,a.item_valid_day,c.cost_price      ");
                strsql.Append(" from view_item_info a  cross join bi_t_branch_info g   ");
                strsql.Append(" left  join ic_t_branch_stock c on a.item_no = c.item_no and c.branch_no=g.branch_no   ");
                // Keeps four-character branch numbers and stock-tracked items with one of the
                // listed combine states; the item_sale_no clause ends in '0'='0' and so is always
                // true, which means no sale_no value is excluded.
                strsql.Append("  where len(g.branch_no)=4 and  a.item_have_stock = '1'   and  (a.item_sale_no <> 'C' or '0'='0')  and a.item_combine_Sta in ('0','5','6','7','8','9')    ");
                // Toggle pattern: with flag "1" the appended OR '1'='1' makes the clause true and
                // turns the display filter off; any other value appends OR '0'='1', which is
                // false, so items whose display flag is '0' are dropped.
                if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
                {
                    strsql.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
                }
                else
                {
                    strsql.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
                }
                 // Same toggle for stock: "1" keeps every row, otherwise rows whose stock is zero
                 // are dropped; isnull turns a missing stock record into 0, so such rows are
                 // dropped as well.
                 if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
                {
                     strsql.Append(" and (isnull(c.stock_qty,0) <> 0 or '1'='1' )  ");
                 }
                 else
                 {
                     strsql.Append(" and (isnull(c.stock_qty,0) <> 0 or '0'='1' )  ");
                 }

                 // Branch match is by prefix, so "01" selects branches such as "0101" and "0102";
                 // together with the length-4 rule only full branch codes come back.
                 if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    strsql.AppendFormat(" and  g.branch_no like'{0}%'", SqlText(param.branch_no));
                }
                if (!string.IsNullOrWhiteSpace(param.itemClsno))
                {
                    strsql.AppendFormat(" and a.item_clsno LIKE '{0}%'", SqlText(param.itemClsno));
                }
                if (!string.IsNullOrWhiteSpace(param.itemBrand))
                {
                    strsql.AppendFormat(" and a.item_brand = '{0}'", SqlText(param.itemBrand));
                }
                 // The search key is matched as a substring against item number, barcodes,
                 // sub-number and name through view_item_subno, so "12" finds any item whose
                 // fields contain "12" anywhere.
                 if (!string.IsNullOrWhiteSpace(param.sechKey))
                {
                    strsql.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sechKey));
                 }
                strsql.Append("  order by g.branch_no,a.item_no  ");

                // Runs the finished SQL text; the query filters and mapping below depend on the
                // column aliases item_id and unit_no set in the select list.
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                // Rows are serialised to JSON only when at least one row exists; otherwise oResult
                // stays null while bResult is still set to true.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<jxc_stockResult> list = GetList(dt);
                    result.oResult = JsonHelp.ToString(list);
                    result.errMsg = "成功";
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }


            return result;
        }
        /// <summary>
        /// 返回List
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<jxc_stockResult> GetList(DataTable dt)
        {
            // Maps each row of the Select query into a jxc_stockResult in table order, converting
            // the text and numeric columns through UtilityHandler; it reads every column by name,
            // so the query must keep these aliases.
            List<jxc_stockResult> list = new List<jxc_stockResult>();
            DataRow dr;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dr = dt.Rows[i];
                jxc_stockResult model = new jxc_stockResult();
                model.item_id = UtilityHandler.ToStringEx(dr["item_id"]);
                model.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                model.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.stock_qty = UtilityHandler.ToDecimalEx(dr["stock_qty"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.branch_name = UtilityHandler.ToStringEx(dr["branch_name"]);
                model.item_valid_day = UtilityHandler.ToDecimalEx(dr["item_valid_day"]);
                model.item_product_area = UtilityHandler.ToStringEx(dr["item_product_area"]);
                model.cost_price = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region  实时库存查询
        /// <summary>
        /// 实时库存查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectShiShiStock(jxc_stockParam param)
        {
            // Works like Select but reports an available quantity, r_stock_qty, read from the
            // dynamic stock view next to the stored cost price.
            Result result = new Result();
            result.bResult = false;
            if (param != null && param.softid == -3)
            {
                StringBuilder strsql = new StringBuilder();
                strsql.Append(" select top 20 a.item_no as item_id,a.item_subno,a.item_name, ");
                strsql.Append(" a.item_unit_no as unit_no,a.item_product_area, g.branch_no,g.branch_name,c.stock_qty,a.item_valid_day, ");
                // Available quantity is stock minus all pending or outgoing quantities plus
                // pi_in_qty; e.g. stock 100, pf_order_qty 10, pos_out_qty 5, others 0 and
                // pi_in_qty 20 give 100 - 15 + 20 = 105.
                strsql.Append(" c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty ");
                strsql.Append(" +c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty as r_stock_qty,d.cost_price   ");
                strsql.Append(" from view_item_info a cross join bi_t_branch_info g  ");
                strsql.Append(" left join ic_v_stock_dynamic c on a.item_no = c.item_no and c.branch_no=g.branch_no   ");
                // Cost price comes from ic_t_branch_stock through a second join, because the
                // dynamic view c supplies only the quantities.
                strsql.Append(" left join ic_t_branch_stock d on d.branch_no=g.branch_no and d.item_no=a.item_no   ");
                // The WHERE clause is built in its own builder and appended after the joins; this
                // version also accepts combine state 'A' and has no item_sale_no clause.
                StringBuilder sbw = new StringBuilder();
                sbw.Append(" where len(g.branch_no)=4 and  a.item_have_stock = '1'  and a.item_combine_Sta in ('0','5','6','7','8','9','A')  ");
                if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
                {
                    sbw.Append(" and (a.item_display_flag <> '0' or '1'='1')  ");
                }
                else
                {
                    sbw.Append(" and (a.item_display_flag <> '0' or '0'='1')  ");
                }
                // Stock toggle on the computed available quantity: "1" keeps every row, otherwise
                // only rows whose available quantity is non-zero remain; with no dynamic-stock row
                // the expression is NULL, the comparison is not true, and that row is dropped.
                if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
                {
                    sbw.Append(" and ( '1'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                }
                else
                {
                    sbw.Append(" and ( '0'='1' or c.stock_qty - (c.pf_order_qty+c.pf_out_qty+c.cg_out_qty+c.oo_out_qty+c.db_out_qty+c.split_out_qty+c.pos_out_qty+c.cs_out_qty + c.zp_out_qty + c.mo_out_qty ) + c.pi_in_qty <> 0 )  ");
                }

                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    sbw.AppendFormat(" and  g.branch_no like'{0}%'", SqlText(param.branch_no));
                }
                if (!string.IsNullOrWhiteSpace(param.sechKey))
                {
                    sbw.AppendFormat(" and a.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sechKey));
                }
                if (!string.IsNullOrWhiteSpace(param.itemClsno))
                {
                    sbw.AppendFormat(" and a.item_clsno LIKE '{0}%'", SqlText(param.itemClsno));
                }
                if (!string.IsNullOrWhiteSpace(param.itemBrand))
                {
                    sbw.AppendFormat(" and a.item_brand = '{0}'", SqlText(param.itemBrand));
                }

                // The filters must be appended before the ORDER BY, so the WHERE builder is joined
                // here and the ordering (branch, then item sub-number) comes last.
                strsql.Append(sbw);
                strsql.Append(" order by g.branch_no,a.item_subno");

                // The whole SQL text is written to the debug log before it runs.
                Log.WriteDebug(typeof(BizStock), "实时库存查询：" + strsql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // Uses GetList1, not GetList, because only this query returns the r_stock_qty
                    // column.
                    List<jxc_stockResult> list = GetList1(dt);
                    result.oResult = JsonHelp.ToString(list);
                    result.errMsg = "成功";
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// 返回List
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<jxc_stockResult> GetList1(DataTable dt)
        {
            // Same mapping as GetList plus r_stock_qty; both helpers read columns by name, so a
            // column added to one query must also be mapped here.
            List<jxc_stockResult> list = new List<jxc_stockResult>();
            DataRow dr;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dr = dt.Rows[i];
                jxc_stockResult model = new jxc_stockResult();
                model.item_id = UtilityHandler.ToStringEx(dr["item_id"]);
                model.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                model.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.stock_qty = UtilityHandler.ToDecimalEx(dr["stock_qty"]);
                model.r_stock_qty = UtilityHandler.ToDecimalEx(dr["r_stock_qty"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.branch_name = UtilityHandler.ToStringEx(dr["branch_name"]);
                model.item_valid_day = UtilityHandler.ToDecimalEx(dr["item_valid_day"]);
                model.item_product_area = UtilityHandler.ToStringEx(dr["item_product_area"]);
                model.cost_price = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region 获取库存Model
        /// <summary>
        /// 获取库存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetStockQty(jxc_stockParam param)
        {
            // Returns one stock quantity in oResult as a decimal, not as JSON; errMsg starts as a
            // failure message and is cleared only on the success path.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "数据查询失败";
            if (param != null && param.softid == -3)
            {
                StringBuilder strsql = new StringBuilder();
                // The WHERE clause tests c.branch_no, so items with no stock row, whose c columns
                // are NULL, fail len(...)=4 and drop out even though the join is a left join.
                strsql.Append(" select c.stock_qty   from   view_item_info a   left  join ic_t_branch_stock c on a.item_no = c.item_no  ");
                // Fixed filters: display flag not '0', allowed combine states, and stock_qty not
                // zero, because OR '0'='1' is false; the sale_no clause is always true.
                strsql.Append("    where len(c.branch_no)=4 and  a.item_have_stock = '1' and  (a.item_display_flag <> '0'  or '0'='1' )  and  (a.item_sale_no <> 'C' or '0'='0')  and a.item_combine_Sta in ('0','5','6','7','8','9')   and ( '0'='1' or c.stock_qty<>0  )    ");
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    // Unlike the list queries, the branch here is an exact match, not a prefix.
                    strsql.AppendFormat(" and  c.branch_no ='{0}'", SqlText(param.branch_no));
                }
                // The search key is first resolved to one item through BizGoods.GetInfo, and the
                // query then filters by that item's item_no.
                if (!string.IsNullOrWhiteSpace(param.sechKey))
                {
                    BizGoods goods = new BizGoods();
                    bi_t_item_infoResult result_goods = goods.GetInfo(param.sechKey);
                    // An unknown item, or one returned without a sub-number, ends the call early
                    // with bResult false and the preset failure message.
                    if (result_goods == null || result_goods.item_subno == null)
                    {
                        return result;
                    }
                    else
                    {
                        strsql.AppendFormat(" and  a.item_no='{0}'", SqlText(result_goods.item_no));
                    }
                }
                Log.WriteDebug(typeof(BizStock), "获取库存数量:" + strsql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // Only the first row's stock_qty is read; with branch and key both set this is
                    // that item's stock at that branch.
                    result.oResult = UtilityHandler.ToDecimalEx(dt.Rows[0]["stock_qty"]);
                }
                else
                {
                    // No matching row is reported as a quantity of 0 with bResult true, so a
                    // caller cannot tell "no record" from "zero stock".
                    result.oResult = 0;
                }
                result.bResult = true;
                result.errMsg = "";
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }

        #endregion

        #region  库存调拨单查询主表
        /// <summary>
        ///  库存调拨单查询主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectKcdbMaster(PosOrderParam param)
        {
            // Lists transfer sheet headers, trans_no 'G', matching the optional filters; oResult
            // is a JSON list, and an empty result sets sErrCode to the no-data code.
            Result result = new Result();
            DataTable d = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -3)
            {
                string objstr2 = string.Empty;
                StringBuilder strsql = new StringBuilder();
                strsql.Append(" SELECT a.trans_no, a.sheet_no, a.db_no, a.total_amount, a.inout_amount, a.approve_flag, a.oper_date, ");
                strsql.Append("  a.oper_id, a.branch_no, a.d_branch_no, a.other1, a.other2, a.other3,a.display_flag, a.coin_no,  ");
                strsql.Append("  a.deal_man, a.approve_man, a.approve_date, a.num1, a.num2, a.num3, a.tax_amount, a.discount, ");
                strsql.Append("  a.pay_way, a.pay_date, a.old_no, a.voucher_no, a.presheet_no, a.ystype_no, a.approveed_id, a.app_flag, a.cm_branch, a.invoice_flag  ");
                strsql.Append(" FROM ic_t_inout_store_master  a ");
                // Every header is limited to transaction type 'G'; the remaining filters are
                // appended as AND clauses after it.
                strsql.Append(" WHERE  trans_no ='G' ");

                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    // An approve_flag of "-1" means any flag except '0'; any other non-blank value
                    // must match exactly, and a blank value skips approval filtering.
                    if (param.approve_flag == "-1")
                    {
                        strsql.Append(" and a.approve_flag!='0'");
                    }
                    else
                    {
                        strsql.AppendFormat(" and a.approve_flag='{0}'", SqlText(param.approve_flag));
                    }
                }
                // Source and destination branches are both prefix matches, so a short code selects
                // all branches that start with it.
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    objstr2 = param.branchNo;
                    strsql.AppendFormat(" and a.branch_no like '{0}%'", SqlText(objstr2));
                }
                if (!string.IsNullOrWhiteSpace(param.d_branchNo))
                {
                    strsql.AppendFormat(" and a.d_branch_no like '{0}%'", SqlText(param.d_branchNo));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    strsql.AppendFormat(" and a.deal_man='{0}'", SqlText(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strsql.AppendFormat(" and a.oper_id='{0}'", SqlText(param.oper_id));
                }
                // Sheet number is a substring match, so a partial number can return many sheets.
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strsql.AppendFormat(" and a.sheet_no like '%{0}%'", SqlText(param.sheetNo));
                }
                // The end date is applied only when a begin date is also given; an end date on its
                // own is ignored, and both bounds are inclusive and compared as text literals
                // against oper_date.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strsql.AppendFormat(" and a.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strsql.AppendFormat(" and a.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }
                Log.WriteDebug(typeof(BizStock), " 库存调拨单查询主表 参数sql： " + strsql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // Headers go through DataRowToKcdbModel and are then serialised to JSON.
                    result.oResult = JsonHelp.ToString(DataRowToKcdbModel(dt));
                }
                else
                {
                    // Empty result: bResult still becomes true, but sErrCode carries QUERY_NO_DATA
                    // as a number string for the client to test.
                    errorEr = ErrorCode.QUERY_NO_DATA;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// Converts transfer-header rows to ic_t_inout_store_master objects stamped with company ID
        /// -3; it reads only the listed columns, so the query must return each of them.
        /// </summary>
        public List<ic_t_inout_store_master> DataRowToKcdbModel(DataTable dts)
        {
            List<ic_t_inout_store_master> list = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ic_t_inout_store_master();
                model.softid = -3;
                model.trans_no = UtilityHandler.ToStringEx(dr["trans_no"]);
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.db_no = UtilityHandler.ToStringEx(dr["db_no"]);
                model.total_amount = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                model.inout_amount = UtilityHandler.ToDecimalEx(dr["inout_amount"]);
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(dr["d_branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                // A date is parsed only when the column gives a non-empty string; otherwise the
                // model keeps its default date, and DateTime.Parse uses the current culture.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                model.coin_no = UtilityHandler.ToStringEx(dr["coin_no"]);
                model.display_flag = UtilityHandler.ToStringEx(dr["display_flag"]);
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.other2 = UtilityHandler.ToStringEx(dr["other2"]);
                model.other3 = UtilityHandler.ToStringEx(dr["other3"]);
                model.coin_no = UtilityHandler.ToStringEx(dr["coin_no"]);
                model.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                model.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                if (dr["pay_date"] != null && UtilityHandler.ToStringEx(dr["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["pay_date"]));
                }
                model.cm_branch = UtilityHandler.ToStringEx(dr["cm_branch"]);
                model.ystype_no = UtilityHandler.ToStringEx(dr["ystype_no"]);
                model.approveed_id = UtilityHandler.ToStringEx(dr["approveed_id"]);
                model.invoice_flag = UtilityHandler.ToStringEx(dr["invoice_flag"]);
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                list.Add(model);
            }
            return list;
        }

        #endregion

        #region  库存调拨单查询明细表
        /// <summary>
        ///  库存调拨单查询明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectKcdbDetail(PosOrderParam param)
        {
            // Loads the detail lines of a single transfer sheet with item data, storage locations
            // and stock at both ends; oResult holds the list object itself, not a JSON string.
            Result result = new Result();
            DataTable d = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -3)
            {
                string objstr2 = string.Empty;//备用

                StringBuilder strsql = new StringBuilder();
                strsql.Append(" select a.flow_id, a.sheet_no, a.item_no, a.unit_no, a.unit_factor, a.in_qty, a.orgi_price, a.valid_price, a.sub_amount, a.valid_date,");
                strsql.Append("  a.other1, a.other2, a.other3, a.num1, a.num2, a.num3, a.barcode, a.sheet_sort, b.item_subno, b.item_name,b.item_subname,");
                strsql.Append("  b.item_clsno, b.item_brand, b.item_brandname, b.item_unit_no, b.item_size, b.item_product_area, b.item_price,b.item_base_price,");
                strsql.Append("  b.item_sale_price, b.item_vip_price, b.item_other1, b.item_other2, b.item_other3, b.item_sup_no, b.item_counter_code,");
                strsql.Append(" b.item_num1, b.item_num2, b.item_num3, b.item_barcode, b.item_abc, b.item_sn_flag, b.item_valid_day, ");
                strsql.Append(" b.item_barcode, b.item_abc, b.item_sn_flag, b.item_valid_day, ");
                strsql.Append(" c.storage_no as bw_storage,c.storage_name as bw_storage_name, d.storage_no as bw_storage_d,d.storage_name as bw_storage_d_name, ");
                // Derived begin date: valid_date minus the item's shelf-life days when those are
                // positive, e.g. valid_date 2 March with 30 days gives 31 January; otherwise the
                // current server time.
                strsql.Append(" Case when b.item_valid_day > 0 then dateadd(day, - b.item_valid_day, a.valid_date) else getdate() end as begin_date, ");
                // Source stock is the sum over every branch whose number starts with the header's
                // branch_no, so a regional code totals all of its branches; the next column does
                // the same for the destination branch.
                strsql.Append(" bw_stock_qty =(SELECT sum(stock_qty) FROM ic_t_branch_stock WHERE branch_no LIKE e.branch_no+'%' AND item_no =a.item_no ), ");
                strsql.Append(" bw_stock_qty_d=(SELECT sum(stock_qty) FROM ic_t_branch_stock WHERE branch_no LIKE e.d_branch_no+'%' AND item_no =a.item_no ), ");
                strsql.Append(" e.branch_no,e.d_branch_no,a.inoutap_qty ");
                // The header is joined by sheet number so each line knows its source and
                // destination branches for the storage and stock lookups.
                strsql.Append(" FROM ic_t_inout_store_detail a  left join ic_t_inout_store_master e on (a.sheet_no = e.sheet_no) ");
                strsql.Append(" left join ic_t_branch_stock_target c on c.branch_no =e.branch_no and c.item_no =a.item_no ");
                strsql.Append(" left join ic_t_branch_stock_target d on d.branch_no =e.d_branch_no and d.item_no =a.item_no ");
                // view_item_info is joined by comma, and its equality test in WHERE makes it an
                // inner join, so lines whose item is missing from the view are left out.
                strsql.Append(" ,view_item_info b ");
                // The sheet number is an exact match and is not checked for blank; a null value
                // becomes an empty literal, which returns no lines.
                strsql.AppendFormat(" WHERE a.item_no = b.item_no and a.sheet_no='{0}' ", SqlText(param.sheetNo));
                strsql.Append(" ORDER BY a.sheet_sort ");
                Log.WriteDebug(typeof(BizStock), "库存调拨单查询明细表 参数sql： " + strsql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // On zero rows oResult stays null while bResult is still true.
                    result.oResult = ToKcdbDetalModel(dt);
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// Converts transfer detail rows to ic_t_inout_store_detail objects; it maps only the
        /// columns listed here, even though the query returns more.
        /// </summary>
        public List<ic_t_inout_store_detail> ToKcdbDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> list = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ic_t_inout_store_detail();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                model.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                model.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                // Item numbers that contain "PK" are kept as they are; every other non-blank
                // number gets an 'S' prefix, e.g. "1001" becomes "S1001" and "PK01" stays "PK01".
                if (!string.IsNullOrWhiteSpace(model.item_no) && !model.item_no.Contains("PK"))
                    model.item_no = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                model.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.in_qty = UtilityHandler.ToDecimalEx(dr["in_qty"]);
                model.orgi_price = UtilityHandler.ToDecimalEx(dr["orgi_price"]);
                model.valid_price = UtilityHandler.ToDecimalEx(dr["valid_price"]);
                model.sub_amount = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                // begin_date is the value computed in SQL above; both dates are parsed only when
                // non-empty.
                if (dr["begin_date"] != null && UtilityHandler.ToStringEx(dr["begin_date"]) != "")
                {
                    model.begin_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["begin_date"]));
                }
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.bw_storage = UtilityHandler.ToStringEx(dr["bw_storage"]);
                model.bw_stock_qty = UtilityHandler.ToDecimalEx(dr["bw_stock_qty"]);
                model.bw_storage_d = UtilityHandler.ToStringEx(dr["bw_storage_d"]);
                model.bw_stock_qty_d = UtilityHandler.ToDecimalEx(dr["bw_stock_qty_d"]);
                list.Add(model);
            }
            return list;
        }

        #endregion

        #region  其他仓库出入库单类型
        /// <summary>
        /// 其他仓库出入库单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectQtcrkTrans(string param)
        {
            // Returns the other in/out transaction types as JSON; here the company ID arrives as a
            // plain string instead of a param object.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取其他出入库单类型失败！";
            try
            {
                // The ID must equal "-3" after trimming; a null string throws inside the try, so
                // the catch logs it and returns the exception text with bResult false.
                if (!param.Trim().Equals("-3"))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                StringBuilder sbSql = new StringBuilder();
                // Types whose trans_flag is '0' are excluded, and the list is sorted by flag
                // descending and then by number; SelectQtcrkMaster uses the same set to filter its
                // sheets.
                sbSql.AppendFormat("SELECT trans_name,trans_no,trans_flag  FROM sys_t_trans_code WHERE trans_flag <> '0' ORDER BY trans_flag desc,trans_no  ");
                string sqldt = sbSql.ToString();
                DataTable dt = DbHelperSQL.QueryTable(sqldt);

                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    QtcrkTransResult model = null;
                    List<QtcrkTransResult> list = new List<QtcrkTransResult>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        model = new QtcrkTransResult();
                        model.trans_no = UtilityHandler.ToStringEx(dr["trans_no"]);
                        model.trans_name = UtilityHandler.ToStringEx(dr["trans_name"]);
                        model.trans_flag = UtilityHandler.ToStringEx(dr["trans_flag"]);
                        list.Add(model);
                    }
                    result.oResult = JsonHelp.ToString(list);
                }
                else
                {
                    // Unlike the other queries, the empty case here also sets a readable errMsg
                    // together with the no-data code.
                    errorEr = ErrorCode.QUERY_NO_DATA;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }
                result.bResult = true;
            }
            catch (Exception ex)
            {
                // Any failure in the query or the mapping is logged, and its message is returned
                // with bResult still false.
                Log.WriteLog(typeof(BizStock), ex);
                result.errMsg = ex.Message;
            }
            return result;
        }

        #endregion

        #region  其他入库单查询主表
        /// <summary>
        ///  其他入库单查询主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectQtcrkMaster(PosOrderParam param)
        {
            // Lists approved headers of other in/out sheets as JSON, using the same optional
            // filters as the transfer query except the destination branch and approval flag.
            Result result = new Result();
            DataTable d = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -3)
            {
                string objstr2 = string.Empty;
                StringBuilder strsql = new StringBuilder();
                // db_no is translated in SQL: '-' becomes '1', '+' becomes '2', and any other
                // value becomes NULL, which the mapping then reads as an empty string.
                strsql.Append(" SELECT trans_no,sheet_no,case db_no when '-' then '1' when '+' then '2' end db_no,branch_no,total_amount,inout_amount,coin_no,pay_date,supcust_no,old_no,");
                strsql.Append("approve_flag,oper_date,oper_id,display_flag,other1,cm_branch,deal_man,approve_man,sale_no,approveed_id,invoice_flag,approve_date ");
                strsql.Append(" FROM ic_t_inout_store_master  T1 ");
                // Only approved sheets are returned; a NULL approve_flag counts as '0' and is
                // excluded.
                strsql.Append(" WHERE ISNULL(T1.approve_flag,'0')='1'    ");
                // trans_no must be one of the types that SelectQtcrkTrans lists, i.e. those with
                // trans_flag not '0'.
                strsql.Append("   and trans_no in( SELECT trans_no  FROM sys_t_trans_code WHERE trans_flag <> '0' ) ");
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    objstr2 = param.branchNo;
                    strsql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(objstr2));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    strsql.AppendFormat(" and T1.deal_man='{0}'", SqlText(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strsql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    // Here the sheet number is an exact match, whereas the transfer header query
                    // matches any substring.
                    strsql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strsql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strsql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }
                Log.WriteDebug(typeof(BizStock), " 库存调拨单查询主表 参数sql： " + strsql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(DataRowToQtcrkModel(dt));
                }
                else
                {
                    errorEr = ErrorCode.QUERY_NO_DATA;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// Converts other-in/out header rows, already carrying the translated db_no, to
        /// ic_t_inout_store_master objects stamped with company ID -3.
        /// </summary>
        public List<ic_t_inout_store_master> DataRowToQtcrkModel(DataTable dts)
        {
            List<ic_t_inout_store_master> list = new List<ic_t_inout_store_master>();
            ic_t_inout_store_master model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ic_t_inout_store_master();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                if (dr["pay_date"] != null && UtilityHandler.ToStringEx(dr["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["pay_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                model.trans_no = UtilityHandler.ToStringEx(dr["trans_no"]);
                model.db_no = UtilityHandler.ToStringEx(dr["db_no"]);
                model.total_amount = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                model.inout_amount = UtilityHandler.ToDecimalEx(dr["inout_amount"]);
                model.coin_no = UtilityHandler.ToStringEx(dr["coin_no"]);
                model.display_flag = UtilityHandler.ToStringEx(dr["display_flag"]);
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                model.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                model.sale_no = UtilityHandler.ToStringEx(dr["sale_no"]);
                model.approveed_id = UtilityHandler.ToStringEx(dr["approveed_id"]);
                model.invoice_flag = UtilityHandler.ToStringEx(dr["invoice_flag"]);
                model.old_no = UtilityHandler.ToStringEx(dr["old_no"]);
                model.supcust_no = UtilityHandler.ToStringEx(dr["supcust_no"]);
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region  其他入库单查询明细表
        /// <summary>
        ///  其他入库单查询明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override SelReturnResult<List<ic_t_inout_store_detail>> SelectQtcrkDetail(PosOrderParam param)
        {
            // Returns a SelReturnResult whose tResult holds the detail list itself; boolReturn
            // turns true once the query runs, even with no rows.
            SelReturnResult<List<ic_t_inout_store_detail>> result = new SelReturnResult<List<ic_t_inout_store_detail>>();
            DataTable d = new DataTable();
            result.boolReturn = false;
            if (param != null && param.softid == -3)
            {
                string objstr2 = string.Empty;
                StringBuilder strsql = new StringBuilder();
                // The outer query prefixes the resolved memo with 'S'; when memo is NULL, 'S'+NULL
                // yields NULL under SQL Server's default setting, and the mapper then falls back
                // to the raw item_no.
                strsql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,");
                strsql.Append(" aa.unit_factor,in_qty,valid_date,other1,c.item_subno,orgi_price,valid_price,sub_amount,source_price,order_freeqty ");
                strsql.Append(" from (");
                // A unit row whose memo is the base-unit marker resolves to its own item_no; any
                // other memo value is passed through as the target item number.
                strsql.Append(" SELECT sheet_no,sheet_sort,case memo  when '基本单位' then b.item_no else memo end as memo,");
                strsql.Append(" a.item_no,barcode,unit_no,a.unit_factor,in_qty,valid_date,orgi_price,other1,valid_price,sub_amount,source_price,order_freeqty  ");
                // Unit rows are matched when either item_no or memo equals the line's item and the
                // unit factor agrees, so a line recorded under a packaging item can be traced to
                // its unit entry.
                strsql.Append(" FROM ic_t_inout_store_detail a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor  ");
                strsql.AppendFormat(" WHERE sheet_no='{0}' ", SqlText(param.sheetNo));
                // item_subno is looked up with the unprefixed memo, so it belongs to the resolved
                // item rather than the raw line item.
                strsql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
                Log.WriteDebug(typeof(BizStock), "库存调拨单查询明细表 参数sql： " + strsql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // tResult stays null when the sheet has no lines.
                    result.tResult = ToQtcrkDetalModel(dt);
                }
                result.boolReturn = true;
            }
            else
            {
                result.errmessage = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// Converts other-in/out detail rows; item_no comes from the prefixed memo column, not from
        /// the raw item_no.
        /// </summary>
        public List<ic_t_inout_store_detail> ToQtcrkDetalModel(DataTable dts)
        {
            List<ic_t_inout_store_detail> list = new List<ic_t_inout_store_detail>();
            ic_t_inout_store_detail model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ic_t_inout_store_detail();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                model.item_no = UtilityHandler.ToStringEx(dr["memo"]);
                // Fallback when memo is empty: 'S' plus the raw item number, e.g. raw "2005" with
                // no memo gives "S2005".
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    model.item_no = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                model.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.in_qty = UtilityHandler.ToDecimalEx(dr["in_qty"]);
                model.orgi_price = UtilityHandler.ToDecimalEx(dr["orgi_price"]);
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.valid_price = UtilityHandler.ToDecimalEx(dr["valid_price"]);
                model.sub_amount = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                model.source_price = UtilityHandler.ToDecimalEx(dr["source_price"]);
                model.order_freeqty = UtilityHandler.ToDecimalEx(dr["order_freeqty"]);
                list.Add(model);
            }
            return list;
        }

        #endregion

        #region 综合调价主表查询

        /// <summary>
        /// 综合调价主表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPmMaster(PosOrderParam param)
        {
            // Lists approved price-adjustment headers from pm_t_flow_main as JSON, with the same
            // branch, person, sheet and date filters as the other header queries.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -3)
            {
                string objstr2 = string.Empty;
                StringBuilder strsql = new StringBuilder();
                strsql.Append(" SELECT sheet_no,branch_no,price_type,oper_date,oper_id,approve_flag, ");
                strsql.Append(" memo,deal_man,approve_man,approve_date ");
                strsql.Append("  FROM pm_t_flow_main  T1 ");
                // Only approved headers are returned; a NULL flag counts as unapproved.
                strsql.Append(" WHERE  ISNULL(T1.approve_flag,'0')='1'  ");
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    objstr2 = param.branchNo;
                    strsql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(objstr2));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    strsql.AppendFormat(" and T1.deal_man='{0}'", SqlText(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strsql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strsql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strsql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strsql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }
                Log.WriteDebug(typeof(BizStock), " 综合调价单查询主表 参数sql： " + strsql.ToString());
                dt = DbHelperSQL.QueryTable(strsql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // Success sets errMsg as well; the empty branch sets only the no-data
                    // sErrCode.
                    result.oResult = JsonHelp.ToString(DataRowToPmModel(dt));
                    result.errMsg = "查询成功！";
                }
                else
                {
                    errorEr = ErrorCode.QUERY_NO_DATA;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// Converts price-adjustment header rows to pm_t_flow_mainResult objects stamped with
        /// company ID -3, parsing dates only when non-empty.
        /// </summary>
        public List<pm_t_flow_mainResult> DataRowToPmModel(DataTable dts)
        {
            List<pm_t_flow_mainResult> list = new List<pm_t_flow_mainResult>();
            pm_t_flow_mainResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pm_t_flow_mainResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                model.price_type = UtilityHandler.ToStringEx(dr["price_type"]);
                model.memo = UtilityHandler.ToStringEx(dr["memo"]);
                model.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region  综合调价明细表查询
        /// <summary>
        ///  综合调价明细表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPmDetail(PosOrderParam param)
        {
            // Lists the price lines of one adjustment sheet with item descriptions, as JSON.
            Result result = new Result();
            DataTable d = new DataTable();
            result.bResult = false;
            if (param != null && param.softid == -3)
            {
                string objstr2 = string.Empty;
                StringBuilder strsql = new StringBuilder();
                // Each line carries ten old/new price pairs, suffixes none and 2 to 9 then A, plus
                // stock and branch.
                strsql.Append(" select a.flow_id,a.sheet_no,a.item_no,a.price_type,a.old_price,a.new_price,a.old_price2,a.new_price2,a.old_price3,a.new_price3,");
                strsql.Append(" a.old_price4,a.new_price4,a.old_price5,a.new_price5,a.old_price6,a.new_price6,a.old_price7,a.new_price7,a.old_price8,");
                strsql.Append(" a.new_price8,a.old_price9,a.new_price9,a.old_priceA,a.new_priceA,a.other1,a.stock_qty,a.branch_no,b.item_subno,b.item_name,");
                strsql.Append(" b.item_subname,b.item_unit_no,b.item_size,b.item_barcode ");
                // Comma join with an equality test, so lines whose item is missing from
                // view_item_info are dropped.
                strsql.Append(" FROM pm_t_price_flow_detial a,view_item_info b ");
                // The sheet number is not checked for blank; null becomes an empty literal, which
                // matches no sheet.
                strsql.AppendFormat(" WHERE a.item_no=b.item_no and a.sheet_no='{0}' ", SqlText(param.sheetNo));
                Log.WriteDebug(typeof(BizStock), "综合调价单查询明细 参数sql： " + strsql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strsql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(ToPmDetalModel(dt));
                    result.errMsg = "查询成功！";
                }
                else
                {
                    errorEr = ErrorCode.QUERY_NO_DATA;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
                result.bResult = true;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// Copies every price pair and the item description columns into
        /// pm_t_price_flow_detialResult; a column renamed in the query has to be renamed here too.
        /// </summary>
        public List<pm_t_price_flow_detialResult> ToPmDetalModel(DataTable dts)
        {
            List<pm_t_price_flow_detialResult> list = new List<pm_t_price_flow_detialResult>();
            pm_t_price_flow_detialResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pm_t_price_flow_detialResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.item_unit_no = UtilityHandler.ToStringEx(dr["item_unit_no"]);
                model.flow_id = UtilityHandler.ToDecimalEx(dr["flow_id"]);
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                model.price_type = UtilityHandler.ToStringEx(dr["price_type"]);
                model.old_price = UtilityHandler.ToDecimalEx(dr["old_price"]);
                model.new_price = UtilityHandler.ToDecimalEx(dr["new_price"]);
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.stock_qty = UtilityHandler.ToDecimalEx(dr["stock_qty"]);
                model.old_price2 = UtilityHandler.ToDecimalEx(dr["old_price2"]);
                model.old_price3 = UtilityHandler.ToDecimalEx(dr["old_price3"]);
                model.old_price4 = UtilityHandler.ToDecimalEx(dr["old_price4"]);
                model.old_price5 = UtilityHandler.ToDecimalEx(dr["old_price5"]);
                model.new_price2 = UtilityHandler.ToDecimalEx(dr["new_price2"]);
                model.new_price3 = UtilityHandler.ToDecimalEx(dr["new_price3"]);
                model.new_price4 = UtilityHandler.ToDecimalEx(dr["new_price4"]);
                model.new_price5 = UtilityHandler.ToDecimalEx(dr["new_price5"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.old_price6 = UtilityHandler.ToDecimalEx(dr["old_price6"]);
                model.old_price7 = UtilityHandler.ToDecimalEx(dr["old_price7"]);
                model.old_price8 = UtilityHandler.ToDecimalEx(dr["old_price8"]);
                model.old_price9 = UtilityHandler.ToDecimalEx(dr["old_price9"]);
                model.old_priceA = UtilityHandler.ToDecimalEx(dr["old_priceA"]);
                model.new_price6 = UtilityHandler.ToDecimalEx(dr["new_price6"]);
                model.new_price7 = UtilityHandler.ToDecimalEx(dr["new_price7"]);
                model.new_price8 = UtilityHandler.ToDecimalEx(dr["new_price8"]);
                model.new_price9 = UtilityHandler.ToDecimalEx(dr["new_price9"]);
                model.new_priceA = UtilityHandler.ToDecimalEx(dr["new_priceA"]);
                model.item_subname = UtilityHandler.ToStringEx(dr["item_subname"]);
                model.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                model.item_size = UtilityHandler.ToStringEx(dr["item_size"]);
                model.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.item_barcode = UtilityHandler.ToStringEx(dr["item_barcode"]);
                list.Add(model);
            }
            return list;
        }
        #endregion
        #region 库存调拨单下推

        /// <summary>
        /// Prices the detail lines of each submitted transfer sheet through a stored procedure,
        /// fills in each line's price and subtotal and each header's total, then returns all sheets
        /// as JSON; the models are changed in place.
        /// </summary>
        public override Result SelectKcdbMasterAndDetail(List<MILELOR.Mobile.Model.kcUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal inout_amount;
            string branch_no;
            bi_t_item_infoResult infomodel;
            foreach (var model in models)
            {
                // Validation is per sheet: the first sheet with no header or a wrong company ID
                // stops the run and returns a failure, and sheets already priced stay changed in
                // the caller's list.
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                inout_amount = 0;
                // The header branch is used to price every line of this sheet; the procedure
                // parameter allows up to four characters, matching the four-character branch codes
                // used elsewhere.
                branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizStock), "3 参数  model.master.sheet_amt =" + model.master.sheet_no);
                foreach (var d_model in model.detail)
                {
                    // Each line's item is resolved through BizGoods; an unknown item, or one
                    // without a sub-number, ends the whole call with an error naming that item_no.
                    BizGoods bizgood = new BizGoods();
                    infomodel = bizgood.GetInfo(d_model.item_no);

                    if (infomodel == null || infomodel.item_subno == null)
                    {
                        result.errMsg = "客户退货单 与其关联的商品ID:" + d_model.item_no + " 不存在!";
                        return result;
                    }
                    // Parameter sizes and types must match the procedure's signature; the
                    // parameter array is rebuilt for every line, so no values carry over between
                    // calls.
                    parameters = new SqlParameter[]{
                new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
                new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)};


                    // Fixed arguments: transaction "IO", an empty supplier/customer branch and the
                    // extra argument "/1"; the item is passed as the resolved item_no, not the
                    // number the caller sent.
                    parameters[0].Value = "IO";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = "";
                    parameters[3].Value = infomodel.item_no;
                    parameters[4].Value = d_model.unit_factor;
                    parameters[5].Value = d_model.discount;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dtValid = ds.Tables[0];
                        // The price is taken from the second column of the first returned row; if
                        // the procedure returns no table, the line keeps its incoming prices and
                        // adds nothing to the total.
                        d_model.valid_price = UtilityHandler.ToDecimalEx(dtValid.Rows[0][1]);
                        // Subtotal equals price times quantity; e.g. price 2.50 and in_qty 4 give
                        // 10.00, which is then added to the sheet total.
                        d_model.sub_amount = UtilityHandler.ToDecimalEx(d_model.valid_price) * UtilityHandler.ToDecimalEx(d_model.in_qty);
                        inout_amount = inout_amount + UtilityHandler.ToDecimalEx(d_model.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizStock), "5 参数 item_id " + d_model.item_no + " ； detail.orgi_price =" + d_model.orgi_price + "; detail.valid_price =" + d_model.valid_price);
                }
                // The header total is the sum of the subtotals worked out above; it is reset to 0
                // for each sheet, so totals never mix across sheets.
                model.master.inout_amount = inout_amount;
                Log.WriteDebug(typeof(BizStock), "6 参数  model.master.sheet_amt =" + model.master.inout_amount);
            }
            // With an empty models list the loop never runs and the call still reports success.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 添加查询语句
        /// </summary>
        /// <param name="pageIndex">页数</param>
        /// <param name="page_count">总数</param>
        /// <param name="ascSql">信息正序字段</param>
        /// <param name="ascSql1">页次正序字段</param>
        /// <param name="descSql">信息倒序字段</param>
        /// <param name="descSql1">页次倒序字段</param>
        /// <param name="butSQL"></param>
        /// <param name="isSQL"></param>
        /// <returns></returns>
        public string AddSQL(int pageIndex, int page_count, string ascSql,string ascSql1, string descSql, string descSql1, out string butSQL, out bool isSQL)
        {
            // Out values default to "no overflow" and an empty tail; callers must place their own
            // select list, FROM and WHERE between the returned prefix and butSQL.
            isSQL = false;
            butSQL = string.Empty;
            //每页显示100条数据
            StringBuilder strSQL = new StringBuilder();
            // The first page needs no nesting: a plain top 100 with the ascending order.
            if (pageIndex == 1)
            {
                strSQL.AppendFormat("  select top {0} ", 100);
                butSQL = " ORDER BY  " + ascSql;
            }
            else
            {
                //每页数量
                int page_size = 100;
                //总页数
                int all = page_count / 100;
                // Total pages is page_count divided by 100, rounded up; e.g. 1050 rows give 11
                // pages.
                if (page_count % 100 != 0)
                {
                    all++;
                }
                // Pages in the front half are reached from the start: with 11 pages, page 3 passes
                // because 11/2 = 5 >= 3.
                if (all / 2 >= pageIndex)
                {
                    // Front-half wrapper: take the first pageIndex*100 rows ascending, keep the
                    // last 100 of them by ordering descending, then restore ascending order; for
                    // page 3 that is rows 201 to 300. descSql1 and ascSql1 must name columns
                    // visible in the derived tables.
                    strSQL.AppendFormat("select * from ( select top {0} * from ( select top {1} ", page_size, pageIndex * 100);
                    butSQL = " ORDER BY  " + ascSql + " )aa order by " + descSql1 + " ) bb  order by " + ascSql1;
                }
                else
                {
                    // A page beyond the last page sets isSQL to true and returns null instead of
                    // SQL text.
                    if (all - pageIndex < 0)
                    {
                        isSQL = true;
                        return null;
                    }

                    // The last page holds the remainder; 1050 rows give 50, and an exact multiple
                    // of 100 gives a full page of 100.
                    page_size = page_count % 100 == 0 ? 100 : page_count % 100;
                    // Back-half wrapper counts from the end: for page 8 of 11 it takes the last
                    // (11-8)*100+50 = 350 rows in descending order (rows 701 to 1050), then the
                    // outer top 100 in ascending order gives rows 701 to 800.
                    strSQL.AppendFormat("select top {0} * from ( select top {1} ", 100, (all - pageIndex) * 100 + page_size);
                    butSQL = " ORDER BY " + descSql + " )aa order by  " + ascSql1;
                }
            }
            // The builder holds only the opening select; the closing parentheses and ORDER BY
            // clauses are returned separately in butSQL.
            return UtilityHandler.ToStringEx(strSQL);
        } 
        #endregion

    }
}
