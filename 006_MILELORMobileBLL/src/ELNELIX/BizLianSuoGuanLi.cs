/*
 * Answers sheet queries for several sheet families, each picked by a trans_no code ('N' and 'BT'
 * in co_t_order_main; 'MO', 'MI', 'ZP' and 'TQ' in ic_t_dist_inout_master). For each family, one
 * method lists master rows filtered by optional PosOrderParam fields, and another lists one
 * sheet's detail lines. Every query method rejects a null param or any softid other than -5. It
 * then builds SQL text with SqlEscape applied to each client value, runs it through
 * DbHelperSQL.QueryTable, and hands the DataTable to a row mapper whose list JsonHelp serializes
 * into Result.oResult. The three MasterAndDetail methods instead reprice client-sent sheets line
 * by line through Pr_GetTransPrice and recompute the sheet totals in place, and GetInfoMaxPrice
 * returns a single decimal price.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// Has no fields, and every method creates its own Result, DataTable and StringBuilder, so
    /// nothing carries over between calls and methods can be called in any order. The master
    /// queries share one filter scheme: exact match on sheetNo and oper_id, prefix LIKE on both
    /// branch codes, and an optional inclusive oper_date range. The detail queries select a single
    /// sheet by sheet_no and use no other PosOrderParam field.
    /// </summary>
    public class BizLianSuoGuanLi : ILianSuoGuanLi
    {
        #region 要货申请
        /// <summary>
        /// 要货申请 查询主单
        /// </summary>
        public override Result SelectBnMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            // bResult starts false so the validation return just below reports failure; it is set
            // true only after the query has run, whether or not rows came back.
            result.bResult = false;
            // A null param or any softid other than -5 stops here before any SQL is built; only
            // errMsg is filled and oResult is left unset.
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            string_sql.Append(" SELECT T1.sheet_no,T1.oper_id,T1.order_man,T1.valid_date,T1.oper_date,T1.approve_date,T1.total_amount,");
            string_sql.Append("T1.approve_flag,T1.branch_no,T1.order_status,T1.del_flag,T1.sup_no as d_branch_no,T1.send_date ");
            string_sql.Append(" FROM co_t_order_main T1  ");
            // trans_no 'N' restricts the list to this sheet family; each filter below is appended
            // with AND only when its parameter has non-whitespace text, so a param carrying only
            // softid returns every such sheet.
            string_sql.Append(" WHERE T1.trans_no = 'N'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL maps a NULL approve_flag to '0', so a client asking for approve_flag '0'
                // also gets sheets whose flag was never set.
                string_sql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlEscape(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.order_status))
            {
                string_sql.AppendFormat(" AND  T1.order_status = '{0}' ", SqlEscape(param.order_status));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch_no = param.branchNo;
                // Prefix match: branchNo '01' matches branch_no '01', '0101' and '0199', so a
                // short code widens the list to every branch that starts with it.
                string_sql.AppendFormat(" and T1.branch_no like '{0}%'", SqlEscape(branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branch_no = param.d_branchNo;
                // The destination filter runs against sup_no, the same column the SELECT returns
                // aliased as d_branch_no, and is again a prefix match.
                string_sql.AppendFormat(" AND T1.sup_no like '{0}%' ", SqlEscape(d_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                string_sql.AppendFormat(" and T1.sheet_no='{0}'", SqlEscape(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                string_sql.AppendFormat(" and T1.oper_id='{0}'", SqlEscape(param.oper_id));
            }
            // The end bound is nested inside the begin bound, so an endDate sent without beginDate
            // adds no date filter at all. These checks use IsNullOrEmpty, so a whitespace-only
            // beginDate still appends a clause. Both bounds are inclusive and are passed as quoted
            // literals, leaving date conversion to SQL Server.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                string_sql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlEscape(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    string_sql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlEscape(param.endDate));
                }
            }
            // The complete SQL text, with the client values already embedded, goes to the debug
            // log before it is executed.
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询主单 参数sql： " + UtilityHandler.ToStringEx(string_sql));
            dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(string_sql));

            // An empty or missing table still yields bResult true; only sErrCode is set to
            // RECORD_QUERY_FAILTURE and oResult stays unset, so callers must read sErrCode to tell
            // an empty result from data.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // oResult holds JSON text of the mapped list, not the list object.
                result.oResult = JsonHelp.ToString(ToBnMasterModel(dt));
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;


        }
        /// <summary>
        /// 要货申请主表转换
        /// </summary>
        public List<bn_masterResult> ToBnMasterModel(DataTable dts)
        {
            // Maps each SelectBnMaster row to a bn_masterResult in row order. The column names
            // used here must match the aliases in that SELECT; a missing column makes the DataRow
            // indexer throw ArgumentException.
            List<bn_masterResult> list = new List<bn_masterResult>();
            bn_masterResult bnModel = null;
            foreach (DataRow dr in dts.Rows)
            {

                bnModel = new bn_masterResult();
                // softid is fixed to -5 rather than read from the row, the same value the query
                // methods require on input.
                bnModel.softid = -5;
                bnModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                bnModel.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                bnModel.d_branch_no = UtilityHandler.ToStringEx(dr["d_branch_no"]);
                // total_amount is exposed as sheet_amt, and order_man is exposed as deal_man on
                // the next lines; order_status later becomes order_flag.
                bnModel.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                bnModel.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                bnModel.deal_man = UtilityHandler.ToStringEx(dr["order_man"]);

                // A date is parsed from the column's string form only when that string is
                // non-empty, so a NULL date column leaves the model's default value in place.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    bnModel.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                    bnModel.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                if (dr["send_date"] != null && UtilityHandler.ToStringEx(dr["send_date"]) != "")
                    bnModel.send_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["send_date"]));
                bnModel.order_flag = UtilityHandler.ToStringEx(dr["order_status"]);
                bnModel.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                bnModel.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);
                list.Add(bnModel);
            }

            return list;
        }

        /// <summary>
        /// 要货申请 查询明细
        /// </summary>
        public override Result SelectBnDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            // Same softid gate as the master query; nothing below runs for a rejected param.
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            // The outer SELECT reads derived table aa and adds item_subno from bi_t_item_info plus
            // storage names for both branches. Its org_amt is in_price times the already converted
            // order_qnty, cast to numeric(18,4).
            string_sql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,memo,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,");
            string_sql.Append(" approve_date,discount,c.item_subno,cast(([in_price]*[order_qnty]) as numeric(18,4)) as org_amt,out_qty,cm_no,color_no  ");
            string_sql.Append("  , aa.storage_no,bb.storage_name as storage_name,stock_qty,aa.storage_no_d,dd.storage_name as storage_name_d,stock_qty_d  ");
            string_sql.Append(" from( ");
            // memo resolves the item code for the line's unit. When the matched unit row's memo is
            // the literal '基本单位', that row's own item_no is used; otherwise its memo is used as
            // the code. With no matching unit row, memo is NULL and the mapper falls back to
            // item_no.
            string_sql.Append(" select a.sheet_no,a.sheet_sort,a.[item_no], case b.memo when '基本单位' then b.item_no else b.memo end as memo,barcode,unit_no,a.unit_factor,a.discount,out_qty,");
            // On an approved sheet (approve_flag '1') the stored quantity is divided by
            // unit_factor and cast to four decimals; otherwise it is returned as stored. Example:
            // order_qnty 24 with unit_factor 12 gives 2.0000 when approved and stays 24 when not.
            // SQL Server raises a divide-by-zero error for an approved line whose unit_factor is
            // 0.
            string_sql.Append("  case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as  order_qnty,in_price,a.sub_amount,dh_qty,a.valid_date,a.other1,a.approve_date,a.cm_no,a.color_no ");
            // d_branch_no is derived as the first four characters of sup_no followed by '01'.
            // sup_no '02' gives '0201', while a four-character sup_no such as '0305' stays '0305'.
            // This derived code drives the destination stock and storage joins.
            string_sql.Append("  ,d.storage_no,d.storage_name,e.stock_qty,f.storage_no as storage_no_d,f.storage_name as  storage_name_d,g.stock_qty as stock_qty_d,t.branch_no,left(t.sup_no+'01',4) as d_branch_no  ");
            // The inner join to the master keeps only lines of a trans_no 'N' sheet. The unit
            // table matches when either its item_no or its memo equals the line's item_no at the
            // same unit_factor.
            string_sql.Append(" FROM co_t_order_child  a  inner join co_t_order_main t on t.trans_no = 'N' and a.sheet_no=t.sheet_no left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");
            // d and e supply stock target and stock quantity at the requesting branch, and f and g
            // supply the same at the derived destination branch. All are left joins, so a missing
            // stock row yields NULL columns rather than dropping the line.
            string_sql.Append("  left join ic_t_branch_stock_target d on t.branch_no=d.branch_no and a.item_no=d.item_no  ");
            string_sql.Append("  left join ic_t_branch_stock e on t.branch_no=e.branch_no and a.item_no=e.item_no  ");
            string_sql.Append("  left join ic_t_branch_stock_target f on left(t.sup_no+'01',4)=f.branch_no and a.item_no=f.item_no  ");
            string_sql.Append("  left join ic_t_branch_stock g on left(t.sup_no+'01',4)=g.branch_no and a.item_no=g.item_no  ");
            // Lines are selected by sheet_no alone; this filter sits inside the derived table, so
            // the outer joins only see that sheet's lines.
            string_sql.AppendFormat(" WHERE a.sheet_no='{0}'", SqlEscape(param.sheetNo));
            // item_subno is looked up by the resolved memo code, not by the line's raw item_no.
            string_sql.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo ");
            // A storage name needs both storage_no and branch_no to match. The destination name
            // therefore uses the derived d_branch_no from the subquery.
            string_sql.Append(" left join bi_t_storage_info bb on aa.storage_no=bb.storage_no And aa.branch_no=bb.branch_no");
            string_sql.Append(" left join bi_t_storage_info dd on aa.storage_no_d=dd.storage_no And aa.d_branch_no=dd.branch_no");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询明细 参数sql： " + UtilityHandler.ToStringEx(string_sql));
            dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(string_sql));

            // Same result rule as the master query: a sheet with no lines returns bResult true
            // with sErrCode set.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToBnDetalModel(dt));
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;


        }

        /// <summary>
        /// 要货申请明细转换
        /// </summary>
        public List<bn_detailResult> ToBnDetalModel(DataTable dts)
        {
            // Builds one bn_detailResult per row of the SelectBnDetail query, in row order.
            List<bn_detailResult> list = new List<bn_detailResult>();

            bn_detailResult bnModel = null;
            foreach (DataRow dr in dts.Rows)
            {

                bnModel = new bn_detailResult();
                bnModel.softid = -5;
                bnModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                bnModel.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // item_id prefers the resolved memo code. When that is empty or whitespace, it
                // falls back to the line's own item_no without any prefix, unlike the MO and ZP
                // mappers, which prepend 'S'.
                bnModel.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(bnModel.item_id))
                {
                    bnModel.item_id = UtilityHandler.ToStringEx(dr["item_no"]);
                }
                // input_bar is filled from item_subno, which the query finds through the resolved
                // memo code.
                bnModel.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                bnModel.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                bnModel.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                // base_qty and sub_qty both receive the converted order_qnty, and max_pack and
                // curr_pack further down both receive unit_factor.
                bnModel.base_qty = UtilityHandler.ToDecimalEx(dr["order_qnty"]);
                bnModel.sub_qty = UtilityHandler.ToDecimalEx(dr["order_qnty"]);

                // out_qty is exposed as mo_qty and dh_qty as mo_give_qty.
                bnModel.mo_qty = UtilityHandler.ToDecimalEx(dr["out_qty"]);
                bnModel.mo_give_qty = UtilityHandler.ToDecimalEx(dr["dh_qty"]);

                bnModel.real_prc = UtilityHandler.ToDecimalEx(dr["in_price"]);
                bnModel.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                bnModel.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                    bnModel.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                // other1 becomes m_memo.
                bnModel.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                bnModel.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);

                bnModel.cm_no = UtilityHandler.ToStringEx(dr["cm_no"]);
                bnModel.color_no = UtilityHandler.ToStringEx(dr["color_no"]);

                // The first storage group describes the requesting branch, and the _d group
                // describes the destination branch derived from sup_no.
                bnModel.storage_no = UtilityHandler.ToStringEx(dr["storage_no"]);
                bnModel.storage_name = UtilityHandler.ToStringEx(dr["storage_name"]);
                bnModel.stock_qty = UtilityHandler.ToDecimalEx(dr["stock_qty"]);

                bnModel.storage_no_d = UtilityHandler.ToStringEx(dr["storage_no_d"]);
                bnModel.storage_name_d = UtilityHandler.ToStringEx(dr["storage_name_d"]);
                bnModel.stock_qty_d = UtilityHandler.ToDecimalEx(dr["stock_qty_d"]);
                list.Add(bnModel);
            }

            return list;
        }
        #endregion

        #region 配送出库单
        /// <summary>
        /// 配送出库单 查询主单
        /// </summary>
        public override Result SelectMoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            // Rejected params return here with bResult false.
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            string_sql.Append(" SELECT T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.deal_man,T1.sheet_no,T1.oper_id,t1.voucher_no,t1.other1, ");
            string_sql.Append(" (T1.d_branch_no) as d_branch_no,T1.total_amount,T1.order_status,(T1.branch_no) as  branch_no,startpick_flag,picksheet_no,T1.del_flag ");
            string_sql.Append(" FROM ic_t_dist_inout_master T1  ");
            // trans_no 'MO' selects this sheet family from ic_t_dist_inout_master.
            string_sql.Append(" WHERE T1.trans_no = 'MO'   ");
            // startpick_flag '1' takes precedence over approve_flag. It forces sheets that are
            // unapproved (approve_flag NULL or '0') and have startpick_flag '1', and any
            // approve_flag sent alongside is ignored. Any other startpick_flag value falls through
            // to the ordinary approve_flag filter.
            if (!string.IsNullOrWhiteSpace(param.startpick_flag) && param.startpick_flag == "1")
            {
                string_sql.Append(" AND  ISNULL(T1.approve_flag,'0')='0'  and  ISNULL(T1.startpick_flag,'0')='1'  ");
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    string_sql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlEscape(param.approve_flag));
                }
            }
            // Always applied: an MO sheet is dropped as soon as any 'MI' row carries its sheet_no
            // as voucher_no. The list therefore shows only MO sheets no MI sheet references yet.
            string_sql.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_dist_inout_master T5 WHERE T5.trans_no = 'MI' and T1.sheet_no=T5.voucher_no ) ");
            if (!string.IsNullOrWhiteSpace(param.del_flag))
            {
                // del_flag is compared exactly and without ISNULL, so rows whose del_flag is NULL
                // never match once this filter is given.
                string_sql.AppendFormat("   and T1.del_flag='{0}' ", SqlEscape(param.del_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch_no = param.branchNo;
                // Prefix match on the source branch, as in the other master queries.
                string_sql.AppendFormat(" and T1.branch_no like '{0}%'", SqlEscape(branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branch_no = param.d_branchNo;
                // Here the destination filter runs on the table's own d_branch_no column, not on
                // sup_no.
                string_sql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlEscape(d_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                string_sql.AppendFormat(" and T1.sheet_no='{0}'", SqlEscape(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                string_sql.AppendFormat(" and T1.oper_id='{0}'", SqlEscape(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                string_sql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlEscape(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    string_sql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlEscape(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询主单 参数sql： " + UtilityHandler.ToStringEx(string_sql));
            dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(string_sql));

            // A table with no rows is reported through sErrCode while bResult is still set true.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToModel(dt));
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;


        }

        public List<mo_masterResult> DataRowToModel(DataTable dts)
        {
            // Maps SelectMoMaster rows to mo_masterResult in row order; the column names used must
            // exist in that SELECT.
            List<mo_masterResult> list = new List<mo_masterResult>();
            mo_masterResult moModel = null;
            foreach (DataRow dr in dts.Rows)
            {
                moModel = new mo_masterResult();
                moModel.softid = -5;
                moModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                moModel.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                moModel.d_branch_no = UtilityHandler.ToStringEx(dr["d_branch_no"]);
                // voucher_no is exposed as bn_sheet.
                moModel.bn_sheet = UtilityHandler.ToStringEx(dr["voucher_no"]);
                // mi_flag is order_status with a leading '0', so order_status '1' becomes '01'.
                moModel.mi_flag = "0" + UtilityHandler.ToStringEx(dr["order_status"]);
                moModel.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                moModel.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                moModel.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                moModel.startpick_flag = UtilityHandler.ToStringEx(dr["startpick_flag"]);


                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    moModel.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                    moModel.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                // The row's valid_date is stored in pay_date, not in a valid_date property.
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                    moModel.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                // deal_man is assigned a second time from the column's ToString(), which yields an
                // empty string for DBNull; this later value is the one kept.
                moModel.deal_man = dr["deal_man"].ToString();
                moModel.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                moModel.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                moModel.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);

                moModel.picksheet_no = UtilityHandler.ToStringEx(dr["picksheet_no"]);//拣货单号
                list.Add(moModel);
            }

            return list;
        }

        /// <summary>
        /// 配送出库单 查询明细
        /// </summary>
        public override Result SelectMoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            // 'S' is prefixed to the resolved memo code in SQL. Under SQL Server's default rule
            // 'S'+NULL is NULL, so lines without a unit match come back with NULL memo, and the
            // mapper then builds 'S'+item_no.
            string_sql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            string_sql.Append(" ISNULL(e.price,d.item_price) item_price,ISNULL(e.sale_price,d.item_sale_price) item_sale_price,d.item_subno,  ");
            // The outer org_amt multiplies in_price by aa's converted inout_qty. Example: a
            // converted quantity of 2.0000 at in_price 5 gives 10.0000.
            string_sql.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount, cast((in_price*inout_qty) as numeric(18,4)) as org_amt,cm_no,color_no ");
            string_sql.Append(" from( ");
            string_sql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no, (case memo  when '基本单位' then b.item_no else memo end)  as  memo,barcode,unit_no,a.unit_factor,a.discount,c.approve_date,a.other1,");
            // Quantities are converted to packs only on approved sheets (approve_flag '1') and
            // only for lines with no voucher_no. Example: inout_qty 24, unit_factor 12,
            // approve_flag '1' and voucher_no NULL gives 2.0000; the same line with a voucher_no
            // stays 24.
            string_sql.Append(" case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
            string_sql.Append(" cast(([in_price]*case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end) as numeric(18,4)) as org_amt,  ");
            string_sql.Append("in_price,out_price,sub_amount,a.valid_date,order_freeqty,a.voucher_no,voucher_sheet_sort,a.cm_no,a.color_no,c.branch_no  ");
            string_sql.Append(" FROM ic_t_dist_inout_detail a left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // The master is left joined by sheet_no only, with no trans_no condition, so the query
            // returns the lines of whatever sheet the number identifies.
            string_sql.Append("  left join ic_t_dist_inout_master c on a.sheet_no = c.sheet_no    ");
            string_sql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlEscape(param.sheetNo));
            // Prices come from view_item_price for the first two characters of the line's branch
            // (branch '0101' looks up '01'), falling back to view_item_info when no price row
            // exists. view_item_info is joined by comma and WHERE, which acts as an inner join, so
            // lines whose item_no is missing from it are dropped.
            string_sql.Append(" ) aa  left join view_item_price e on e.item_no=aa.memo  AND e.branch_no = left(aa.branch_no,2),  view_item_info d   WHERE  aa.item_no=d.item_no ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询明细 参数sql： " + UtilityHandler.ToStringEx(string_sql));
            dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(string_sql));

            // No detail rows means bResult true with sErrCode set and no oResult.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToDetalModel(dt));
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;


        }

        public List<mo_detailResult> ToDetalModel(DataTable dts)
        {
            // Maps SelectMoDetail rows to mo_detailResult in row order.
            List<mo_detailResult> list = new List<mo_detailResult>();

            mo_detailResult moModel = null;
            foreach (DataRow dr in dts.Rows)
            {
                moModel = new mo_detailResult();
                moModel.softid = -5;
                moModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                moModel.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                moModel.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(moModel.item_id))
                {
                    // This fallback runs when the memo column is empty or whitespace. The char 'S'
                    // is concatenated with item_no, so item_no '1001' becomes 'S1001', the same
                    // form the SQL gives memo codes.
                    moModel.item_id = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                moModel.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                moModel.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                moModel.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                moModel.base_qty = UtilityHandler.ToDecimalEx(dr["inout_qty"]);
                moModel.sub_qty = UtilityHandler.ToDecimalEx(dr["inout_qty"]);

                // in_price is exposed as org_prc and out_price as real_prc; org_amt is the SQL
                // product of in_price and the converted quantity.
                moModel.org_prc = UtilityHandler.ToDecimalEx(dr["in_price"]);
                moModel.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);
                moModel.real_prc = UtilityHandler.ToDecimalEx(dr["out_price"]);
                moModel.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                moModel.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                    moModel.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                moModel.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                // order_freeqty is exposed as mi_qty, and voucher_sheet_sort below is exposed as
                // voucher_sort.
                moModel.mi_qty = UtilityHandler.ToDecimalEx(dr["order_freeqty"]);
                moModel.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);

                moModel.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
                moModel.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                moModel.item_sale_price = UtilityHandler.ToDecimalEx(dr["item_sale_price"]);
                moModel.cm_no = UtilityHandler.ToStringEx(dr["cm_no"]);
                moModel.color_no = UtilityHandler.ToStringEx(dr["color_no"]);
                list.Add(moModel);
            }

            return list;
        }
        #endregion

        #region 配送入库单

        /// <summary>
        /// 配送入库单 查询主单
        /// </summary>
        public override Result SelectMiMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            string_sql.Append(" SELECT -5 as softid,T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no, ");
            string_sql.Append(" t1.deal_man,T1.d_branch_no,T1.total_amount,T1.branch_no,startpick_flag,picksheet_no,T1.approve_man,T1.other1,T1.del_flag ");
            // trans_no 'MI'. Unlike SelectMoMaster, this query has no startpick_flag or del_flag
            // filter and does not exclude referenced sheets.
            string_sql.Append(" FROM ic_t_dist_inout_master T1   WHERE  T1.trans_no = 'MI' ");
            // ISNULL treats a NULL approve_flag as '0' for the comparison.
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                string_sql.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlEscape(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch_no = param.branchNo;
                // Prefix match on the source branch.
                string_sql.AppendFormat(" and T1.branch_no like '{0}%'", SqlEscape(branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branch_no = param.d_branchNo;
                string_sql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlEscape(d_branch_no));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                string_sql.AppendFormat(" and T1.sheet_no='{0}'", SqlEscape(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                string_sql.AppendFormat(" and T1.oper_id='{0}'", SqlEscape(param.oper_id));
            }
            // endDate takes effect only together with beginDate.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                string_sql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlEscape(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    string_sql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlEscape(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询主单 参数sql： " + string_sql.ToString());
            dt = DbHelperSQL.QueryTable(string_sql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The in-sheet results are mapped by column name through DataTableChangeList
                // instead of a hand-written mapper, so the query's '-5 as softid' is what clients
                // receive, matching the -5 set elsewhere.
                List<ic_t_dist_inout_masterResult> list = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dt);
                result.oResult = JsonHelp.ToString(list);
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 配送入库单 查询明细
        /// </summary>
        public override Result SelectMiDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            // Uses the same SQL text as SelectMoDetail, so the same 'S' prefix, pack conversion
            // rule and price fallback apply; only the mapping step differs.
            string_sql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            string_sql.Append(" ISNULL(e.price,d.item_price) item_price,ISNULL(e.sale_price,d.item_sale_price) item_sale_price,d.item_subno,  ");
            string_sql.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount, cast((in_price*inout_qty) as numeric(18,4)) as org_amt,cm_no,color_no ");
            string_sql.Append(" from( ");
            string_sql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no, (case memo  when '基本单位' then b.item_no else memo end)  as  memo,barcode,unit_no,a.unit_factor,a.discount,c.approve_date,a.other1,");
            string_sql.Append(" case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
            string_sql.Append(" cast(([in_price]*case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end) as numeric(18,4)) as org_amt,  ");
            string_sql.Append("in_price,out_price,sub_amount,a.valid_date,order_freeqty,a.voucher_no,voucher_sheet_sort,a.cm_no,a.color_no,c.branch_no  ");
            string_sql.Append(" FROM ic_t_dist_inout_detail a left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            string_sql.Append("  left join ic_t_dist_inout_master c on a.sheet_no = c.sheet_no    ");
            // Selected by sheet_no alone; the master join carries no trans_no condition.
            string_sql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlEscape(param.sheetNo));
            string_sql.Append(" ) aa  left join view_item_price e on e.item_no=aa.memo  AND e.branch_no = left(aa.branch_no,2),  view_item_info d   WHERE  aa.item_no=d.item_no ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询明细 参数sql： " + string_sql.ToString());
            dt = DbHelperSQL.QueryTable(string_sql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The rows are copied by column name, so the SELECT aliases decide which
                // properties get filled. The 'S'+item_no fallback that ToDetalModel applies for an
                // empty memo does not happen on this path.
                List<ic_t_dist_inout_detailResult> list = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dt);
                result.oResult = JsonHelp.ToString(list);
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;
        }
        #endregion

        #region 直配单
        /// <summary>
        /// 直配单 查询主单
        /// </summary>
        public override Result SelectIcMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            // Rejected params return before any SQL is built.
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            string_sql.Append(" SELECT sheet_no,trans_no,branch_no,d_branch_no,voucher_no,deal_man,oper_id,oper_date, ");
            string_sql.Append(" approve_flag,approve_man,approve_date,other1,order_status,total_amount,valid_date,del_flag,startpick_flag,picksheet_no  ");
            string_sql.Append(" FROM ic_t_dist_inout_master  T1 ");
            // trans_no 'ZP' selects this sheet family.
            string_sql.Append(" WHERE T1.trans_no = 'ZP'  ");
            // Same startpick_flag precedence as SelectMoMaster: flag '1' forces unapproved sheets
            // that have startpick_flag '1' and ignores approve_flag. This query has no del_flag
            // filter and no voucher exclusion.
            if (!string.IsNullOrWhiteSpace(param.startpick_flag) && param.startpick_flag == "1")
            {
                string_sql.Append(" AND  ISNULL(T1.approve_flag,'0')='0'  and  ISNULL(T1.startpick_flag,'0')='1'  ");
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    string_sql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlEscape(param.approve_flag));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch_no = param.branchNo;
                // Prefix match on the source branch code.
                string_sql.AppendFormat(" and T1.branch_no like '{0}%'", SqlEscape(branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branch_no = param.d_branchNo;
                // Prefix match on the table's own d_branch_no column.
                string_sql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlEscape(d_branch_no));

            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                string_sql.AppendFormat(" and T1.sheet_no='{0}'", SqlEscape(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                string_sql.AppendFormat(" and T1.oper_id='{0}'", SqlEscape(param.oper_id));
            }
            // The end bound only applies together with a begin bound.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                string_sql.AppendFormat(" and T1.oper_date >= '{0}'", SqlEscape(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    string_sql.AppendFormat(" and T1.oper_date <= '{0}'", SqlEscape(param.endDate));
                }
            }


            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单主表 参数sql： " + string_sql.ToString());
            dt = DbHelperSQL.QueryTable(string_sql.ToString());

            // An empty result leaves oResult unset and sets sErrCode while bResult is still set
            // true.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToIcLhModel(dt));
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;


        }
        public List<ic_t_dist_inout_masterResult> DataRowToIcLhModel(DataTable dts)
        {
            // Maps ZP master rows one to one into ic_t_dist_inout_masterResult, keeping the
            // table's column names, with softid set to the constant -5.
            List<ic_t_dist_inout_masterResult> list = new List<ic_t_dist_inout_masterResult>();
            ic_t_dist_inout_masterResult icModel = null;
            foreach (DataRow dr in dts.Rows)
            {
                icModel = new ic_t_dist_inout_masterResult();
                icModel.softid = -5;
                icModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                icModel.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                icModel.d_branch_no = UtilityHandler.ToStringEx(dr["d_branch_no"]);
                icModel.trans_no = UtilityHandler.ToStringEx(dr["trans_no"]);
                icModel.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                icModel.total_amount = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                icModel.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                icModel.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                icModel.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                icModel.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);


                // The emptiness test here uses the value's ToString(), which for DBNull is empty,
                // so NULL dates are skipped just as in the other mappers.
                if (dr["oper_date"] != null && dr["oper_date"].ToString() != "")
                    icModel.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                if (dr["approve_date"] != null && dr["approve_date"].ToString() != "")
                    icModel.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                    icModel.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));

                icModel.order_status = UtilityHandler.ToStringEx(dr["order_status"]);
                icModel.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                icModel.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);

                icModel.startpick_flag = UtilityHandler.ToStringEx(dr["startpick_flag"]);
                // startpick_flag and picksheet_no are passed through so clients can see sheets
                // already sent for picking.
                icModel.picksheet_no = UtilityHandler.ToStringEx(dr["picksheet_no"]);//拣货单编号
                list.Add(icModel);
            }

            return list;
        }

        /// <summary>
        /// 直配单 查询明细
        /// </summary>
        public override Result SelectIcDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            // The outer SELECT prefixes 'S' to memo and adds item_subno by matching bi_t_item_info
            // on the resolved memo code.
            string_sql.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,valid_date,aa.item_no,aa.barcode,('S'+memo) as memo,");
            string_sql.Append("aa.unit_no,aa.unit_factor,inout_qty,order_freeqty,c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price,color_no,cm_no,aa.discount,aa.other1 ");
            string_sql.Append(" from( ");
            string_sql.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.valid_date,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
            string_sql.Append(" case b.memo when '基本单位' then b.item_no else b.memo end as memo,unit_no,a.unit_factor,chest_no,");
            // For ZP lines the conversion ignores voucher_no: every line of an approved sheet is
            // divided by unit_factor, so 24 at factor 6 becomes 4.0000. order_freeqty is returned
            // as stored.
            string_sql.Append(" order_freeqty,case approve_flag when '1' then  cast((inout_qty/a.[unit_factor]) as numeric(18,4) ) else inout_qty end as inout_qty,color_no,cm_no,a.discount,a.other1  ");
            // The inner join on trans_no 'ZP' returns no lines when sheetNo belongs to another
            // sheet type.
            string_sql.Append(" FROM ic_t_dist_inout_detail  a  inner join ic_t_dist_inout_master t on t.trans_no = 'ZP'  and a.sheet_no=t.sheet_no  left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor ");
            string_sql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlEscape(param.sheetNo));
            string_sql.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "直配单 明细 参数sql： " + string_sql.ToString());
            dt = DbHelperSQL.QueryTable(string_sql.ToString());

            // A ZP sheet with no lines gives bResult true and sErrCode set.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToIcLhDetalModel(dt));
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;


        }
        public List<ic_t_dist_inout_detailResult> ToIcLhDetalModel(DataTable dts)
        {
            // Maps ZP detail rows into ic_t_dist_inout_detailResult. Here item_no holds the
            // 'S'-prefixed resolved code rather than the raw line item, and this mapper assigns no
            // softid.
            List<ic_t_dist_inout_detailResult> list = new List<ic_t_dist_inout_detailResult>();

            ic_t_dist_inout_detailResult icModel = null;
            foreach (DataRow dr in dts.Rows)
            {
                icModel = new ic_t_dist_inout_detailResult();
                icModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                icModel.item_no = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(icModel.item_no))
                {
                    // Fallback for an empty memo: 'S' plus the raw item_no, for example 'S1001'.
                    icModel.item_no = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                icModel.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                icModel.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                icModel.inout_qty = UtilityHandler.ToDecimalEx(dr["inout_qty"]);
                icModel.in_price = UtilityHandler.ToDecimalEx(dr["in_price"]);
                icModel.out_price = UtilityHandler.ToDecimalEx(dr["out_price"]);
                icModel.sub_amount = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                icModel.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                icModel.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                icModel.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                icModel.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                icModel.order_freeqty = UtilityHandler.ToDecimalEx(dr["order_freeqty"]);
                icModel.chest_no = UtilityHandler.ToStringEx(dr["chest_no"]);
                // discount is copied as stored; the query does not convert it.
                icModel.discount = UtilityHandler.ToDecimalEx(dr["discount"]);

                icModel.voucher_sheet_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
                icModel.color_no = UtilityHandler.ToStringEx(dr["color_no"]);
                icModel.cm_no = UtilityHandler.ToStringEx(dr["cm_no"]);
                list.Add(icModel);
            }

            return list;
        }

        #endregion

        #region 退货单

        /// <summary>
        /// 退货单 查询主单
        /// </summary>
        public override Result SelectBTMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            // Rejected params return with bResult false.
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            string_sql.Append(" SELECT a.sheet_no,a.order_man,a.oper_id,a.valid_date, a.oper_date, a.total_amount,a.order_status,a.sale_way,a.memo,a.order_man, ");
            string_sql.Append(" c.branch_name,a.approve_flag,a.cm_branch, a.other2,a.other1,a.approve_man,a.approve_date,a.num1,a.num2,a.num3,a.p_sheet_no,a.sup_no,  ");
            // sheet_status comes from dbo.fn_get_sheet_status for each row, and a NULL dh_status
            // is returned as '0'.
            string_sql.Append(" a.coin_code,a.branch_no,a.trans_no,dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag) as sheet_status,isnull(a.dh_status,'0') as dh_status,a.del_flag ");
            // The inner join to bi_t_branch_info drops BT sheets whose branch_no has no branch
            // row. BT sheets live in co_t_order_main, like the 'N' sheets.
            string_sql.Append(" FROM co_t_order_main a  join bi_t_branch_info c on a.branch_no = c.branch_no WHERE a.trans_no = 'BT' ");

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // NULL approve_flag counts as '0' for this comparison.
                string_sql.AppendFormat(" AND ISNULL(a.approve_flag,'0')='{0}' ", SqlEscape(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch_no = param.branchNo;
                string_sql.AppendFormat(" and a.branch_no like '{0}%'", SqlEscape(branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branch_no = param.d_branchNo;
                // As in SelectBnMaster, the destination filter is a prefix match on sup_no.
                string_sql.AppendFormat(" AND a.sup_no like '{0}%' ", SqlEscape(d_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                string_sql.AppendFormat(" and a.sheet_no='{0}'", SqlEscape(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                string_sql.AppendFormat(" and a.oper_id='{0}'", SqlEscape(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                string_sql.AppendFormat(" and a.oper_date >= '{0}'", SqlEscape(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    string_sql.AppendFormat(" and a.oper_date <= '{0}'", SqlEscape(param.endDate));
                }
            }
            // Newest sheet number comes first. The ORDER BY must stay after every appended filter,
            // or the WHERE text would follow it and the SQL would fail.
            string_sql.Append("  ORDER BY a.sheet_no DESC ");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 退仓单查询主表 参数sql： " + string_sql.ToString());
            dt = DbHelperSQL.QueryTable(string_sql.ToString());

            // No rows still means bResult true, with sErrCode marking the empty result.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToBTModel(dt));
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;


        }
        public List<bt_masterResult> DataRowToBTModel(DataTable dts)
        {
            // Maps BT master rows into bt_masterResult in row order.
            List<bt_masterResult> list = new List<bt_masterResult>();
            bt_masterResult btModel = null;
            foreach (DataRow dr in dts.Rows)
            {

                btModel = new bt_masterResult();
                btModel.softid = -5;
                btModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                btModel.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                // sup_no is exposed as d_branch_no, p_sheet_no as voucher_no, and order_man as
                // deal_man.
                btModel.d_branch_no = UtilityHandler.ToStringEx(dr["sup_no"]);
                btModel.trans_no = UtilityHandler.ToStringEx(dr["trans_no"]);
                btModel.voucher_no = UtilityHandler.ToStringEx(dr["p_sheet_no"]);
                btModel.total_amount = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                // discount is read only if the table has that column. The SelectBTMaster query
                // selects no discount, so for that caller the model keeps its default.
                if (dts.Columns.Contains("discount"))
                    btModel.discount = UtilityHandler.ToDecimalEx(dr["discount"]);
                btModel.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                btModel.deal_man = UtilityHandler.ToStringEx(dr["order_man"]);
                btModel.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);

                btModel.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                btModel.cm_branch = UtilityHandler.ToStringEx(dr["cm_branch"]);

                if (dr["oper_date"] != null && dr["oper_date"].ToString() != "")

                    btModel.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                if (dr["approve_date"] != null && dr["approve_date"].ToString() != "")
                    btModel.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                    btModel.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));


                btModel.order_status = UtilityHandler.ToStringEx(dr["order_status"]);
                btModel.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                btModel.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);
                // sheet_status and dh_status carry the function result and the ISNULL-defaulted
                // flag from the query.
                btModel.sheet_status = UtilityHandler.ToStringEx(dr["sheet_status"]);
                btModel.dh_status = UtilityHandler.ToStringEx(dr["dh_status"]);
                list.Add(btModel);
            }

            return list;
        }

        /// <summary>
        /// 退货单 查询明细
        /// </summary>
        public override Result SelectBTDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            // Rejected params return before the query is built.
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            string_sql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,memo,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,approve_date,  ");
            string_sql.Append(" discount,c.item_subno,out_qty,aa.storage_no,bb.storage_name as storage_name,stock_qty,aa.storage_no_d,dd.storage_name as storage_name_d,stock_qty_d,color_no,cm_no  ");
            string_sql.Append(" from( ");
            // Unit resolution follows the same '基本单位' rule as the 'N' detail query, so memo holds
            // the item code for the line's unit.
            string_sql.Append(" select a.sheet_no,a.sheet_sort,a.item_no, case b.memo when '基本单位' then b.item_no else b.memo end as memo,barcode,a.unit_no,a.unit_factor,a.discount,  ");
            // On approved sheets both out_qty and order_qnty are divided by unit_factor; for
            // example, order_qnty 36 at factor 12 gives 3.0000. dh_qty is returned as stored.
            string_sql.Append(" case approve_flag when '1' then   cast((a.out_qty/a.unit_factor) as numeric(18,4))  else out_qty  end as out_qty,  ");
            string_sql.Append(" case approve_flag when '1' then   cast((a.order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty, ");
            // d_branch_no is again the first four characters of sup_no plus '01', and it drives
            // the destination storage and stock joins below.
            string_sql.Append("  a.in_price,a.sub_amount,dh_qty,a.valid_date,a.other1,a.approve_date,t.branch_no,left(t.sup_no+'01',4) as d_branch_no  ");
            string_sql.Append("  ,d.storage_no,d.storage_name,e.stock_qty,f.storage_no as storage_no_d,f.storage_name as  storage_name_d,g.stock_qty as stock_qty_d,a.color_no,a.cm_no  ");
            // The inner join keeps only lines whose master has trans_no 'BT'.
            string_sql.Append(" FROM co_t_order_child  a inner join co_t_order_main t on t.trans_no = 'BT' and a.sheet_no=t.sheet_no ");
            string_sql.Append(" left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // Stock target and stock for the requesting branch (d, e), then for the derived
            // destination branch (f, g); missing rows give NULLs.
            string_sql.Append("  left join ic_t_branch_stock_target d on t.branch_no=d.branch_no and a.item_no=d.item_no  ");
            string_sql.Append("  left join ic_t_branch_stock e on t.branch_no=e.branch_no and a.item_no=e.item_no  ");
            string_sql.Append("  left join ic_t_branch_stock_target f on left(t.sup_no+'01',4)=f.branch_no and a.item_no=f.item_no  ");
            string_sql.Append("  left join ic_t_branch_stock g on left(t.sup_no+'01',4)=g.branch_no and a.item_no=g.item_no  ");
            string_sql.AppendFormat(" WHERE a.sheet_no='{0}'", SqlEscape(param.sheetNo));
            string_sql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            // Storage names need both storage_no and branch_no to match; the destination side uses
            // the derived d_branch_no.
            string_sql.Append(" left join bi_t_storage_info bb on aa.storage_no=bb.storage_no And aa.branch_no=bb.branch_no");
            string_sql.Append(" left join bi_t_storage_info dd on aa.storage_no_d=dd.storage_no And aa.d_branch_no=dd.branch_no");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "退仓申请单 明细 参数sql： " + string_sql.ToString());
            dt = DbHelperSQL.QueryTable(string_sql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToBTDetalModel(dt));
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;


        }

        public List<bt_detailResult> ToBTDetalModel(DataTable dts)
        {
            // Maps BT detail rows into bt_detailResult in row order.
            List<bt_detailResult> list = new List<bt_detailResult>();

            bt_detailResult btModel = null;
            foreach (DataRow dr in dts.Rows)
            {
                btModel = new bt_detailResult();
                btModel.softid = -5;
                btModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                btModel.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // item_no takes the resolved memo code and falls back to the raw item_no without
                // any prefix when that code is empty.
                btModel.item_no = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(btModel.item_no))
                {
                    btModel.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                }
                btModel.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                btModel.barcode = UtilityHandler.ToStringEx(dr["barcode"]);

                btModel.order_qnty = UtilityHandler.ToDecimalEx(dr["order_qnty"]);
                btModel.in_price = UtilityHandler.ToDecimalEx(dr["in_price"]);
                btModel.out_qty = UtilityHandler.ToDecimalEx(dr["out_qty"]);
                btModel.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                btModel.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                btModel.sub_amount = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                // dh_qty is exposed as mo_give_qty, and other1 below becomes m_memo.
                btModel.mo_give_qty = UtilityHandler.ToDecimalEx(dr["dh_qty"]);
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                    btModel.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                btModel.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                btModel.discount = UtilityHandler.ToDecimalEx(dr["discount"]);




                btModel.storage_no = UtilityHandler.ToStringEx(dr["storage_no"]);
                btModel.storage_name = UtilityHandler.ToStringEx(dr["storage_name"]);
                btModel.stock_qty = UtilityHandler.ToDecimalEx(dr["stock_qty"]);

                btModel.storage_no_d = UtilityHandler.ToStringEx(dr["storage_no_d"]);
                btModel.storage_name_d = UtilityHandler.ToStringEx(dr["storage_name_d"]);
                btModel.stock_qty_d = UtilityHandler.ToDecimalEx(dr["stock_qty_d"]);


                btModel.color_no = UtilityHandler.ToStringEx(dr["color_no"]);
                btModel.cm_no = UtilityHandler.ToStringEx(dr["cm_no"]);
                list.Add(btModel);
            }

            return list;
        }


        #endregion

        #region 退仓申请单

        /// <summary>
        /// 退仓申请单 查询主单
        /// </summary>
        public override Result SelectTQMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();
            // Every non-key column is wrapped in max() because the query groups by oper_date and
            // sheet_no. Duplicate master rows for one sheet and date collapse into one, taking the
            // largest value of each column independently, so one result row can mix values from
            // different source rows.
            string_sql.Append(" SELECT a.sheet_no ,max(a.branch_no)  as branch_no,max(a.d_branch_no)  as d_branch_no,max(a.trans_no)  as trans_no,max(a.voucher_no) as voucher_no, ");

            string_sql.Append(" max(a.total_amount) as total_amount,max(a.tax_amount) as tax_amount,a.oper_date ,max(a.oper_id)  as oper_id,max(a.deal_man) as deal_man,  ");
            string_sql.Append(" max(a.approve_man) as approve_man,max(a.approve_date) as approve_date,max(a.approve_flag) as approve_flag,max(a.cm_branch) as cm_branch,   ");
            string_sql.Append(" max(a.valid_date) as valid_date,max(a.defa_branch) as defa_branch,max(a.order_status) as order_status,  ");
            string_sql.Append(" max(a.other1) as other1,max(a.other2) as other2,max(a.other3)  as other3,max(a.num1) as num1,max(a.num2)  as num2,  ");
            string_sql.Append(" max(a.num3 ) as num3,max(a.cm_flag ) as cm_flag,max(dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag)) as sheet_status, ");
            string_sql.Append(" max(a.del_flag) as del_flag,max(a.del_operid) as del_operid,max(a.del_date) as del_date, ");
            // print_flag is '已打印' when any sys_t_sheet_change row for the sheet has prn_times
            // above 0, read WITH (NOLOCK); otherwise it is blank.
            string_sql.Append(" case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag ");
            string_sql.Append(" FROM  ic_t_dist_inout_master a  ");
            // trans_no 'TQ' selects this sheet family from ic_t_dist_inout_master.
            string_sql.Append(" WHERE a.trans_no = 'TQ'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                string_sql.AppendFormat(" AND ISNULL(a.approve_flag,'0')='{0}' ", SqlEscape(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch_no = param.branchNo;
                string_sql.AppendFormat(" and a.branch_no like '{0}%'", SqlEscape(branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branch_no = param.d_branchNo;
                string_sql.AppendFormat(" AND a.d_branch_no like '{0}%' ", SqlEscape(d_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                string_sql.AppendFormat(" and a.sheet_no='{0}'", SqlEscape(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                string_sql.AppendFormat(" and a.oper_id='{0}'", SqlEscape(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                // The date bounds sit in the WHERE clause, so they filter rows before grouping.
                string_sql.AppendFormat(" and a.oper_date >= '{0}'", SqlEscape(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    string_sql.AppendFormat(" and a.oper_date <= '{0}'", SqlEscape(param.endDate));
                }
            }
            // GROUP BY and ORDER BY (newest oper_date first, then sheet_no descending) are
            // appended after all filters. Any new WHERE condition must be added before this line.
            string_sql.Append(" group by a.oper_date, a.sheet_no	order by a.oper_date desc, a.sheet_no desc ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单查询主表 参数sql： " + string_sql.ToString());
            dt = DbHelperSQL.QueryTable(string_sql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToTQModel(dt));
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;
        }

        public List<ic_t_dist_inout_masterResult> DataRowToTQModel(DataTable dts)
        {
            // Maps TQ master rows into ic_t_dist_inout_masterResult. It also fills tax_amount and
            // cm_branch, which DataRowToIcLhModel leaves unset.
            List<ic_t_dist_inout_masterResult> list = new List<ic_t_dist_inout_masterResult>();
            ic_t_dist_inout_masterResult icModel = null;
            foreach (DataRow dr in dts.Rows)
            {
                icModel = new ic_t_dist_inout_masterResult();
                icModel.softid = -5;
                icModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                icModel.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                icModel.d_branch_no = UtilityHandler.ToStringEx(dr["d_branch_no"]);
                icModel.trans_no = UtilityHandler.ToStringEx(dr["trans_no"]);
                icModel.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                icModel.total_amount = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                icModel.tax_amount = UtilityHandler.ToDecimalEx(dr["tax_amount"]);
                icModel.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                icModel.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                icModel.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                icModel.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);


                if (dr["oper_date"] != null && dr["oper_date"].ToString() != "")
                    icModel.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                if (dr["approve_date"] != null && dr["approve_date"].ToString() != "")
                    icModel.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                    icModel.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));

                icModel.order_status = UtilityHandler.ToStringEx(dr["order_status"]);
                icModel.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                icModel.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);
                icModel.cm_branch = UtilityHandler.ToStringEx(dr["cm_branch"]);
                list.Add(icModel);
            }

            return list;
        }

        /// <summary>
        /// 退仓申请单 查询明细
        /// </summary>
        public override Result SelectTQDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            // Rejected params return with bResult false.
            if (param == null || param.softid != -5) { result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result; }
            StringBuilder string_sql = new StringBuilder();

            string_sql.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,aa.item_no,aa.barcode,('S'+memo) as memo,aa.unit_no,aa.unit_factor,inout_qty,real_qty,");
            string_sql.Append("c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price,aa.discount,aa.other1,aa.tax,aa.valid_date, aa.cost_price, aa.tax_amt, aa.sub_namt, aa.real_nprice   ");
            string_sql.Append(" from( ");
            string_sql.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
            string_sql.Append(" case b.memo  when '基本单位' then b.[item_no] else b.memo end as memo,unit_no,a.unit_factor,chest_no,");
            // real_qty and inout_qty are converted to packs only on approved sheets and only for
            // lines without voucher_no, the same rule as the MO detail quantity. Example: real_qty
            // 12 at factor 12 gives 1.0000.
            string_sql.Append(" case approve_flag when '1' then  (case isnull( a.voucher_no,'') when ''  then cast((real_qty/a.unit_factor) as numeric(18,4)) else real_qty end)  else real_qty  end real_qty, ");
            string_sql.Append(" case approve_flag when '1' then  (case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
            // The tax and net fields (tax, cost_price, tax_amt, sub_namt, real_nprice) pass
            // through without conversion.
            string_sql.Append(" a.discount,a.other1,a.tax,a.valid_date, a.cost_price, a.tax_amt, a.sub_namt, a.real_nprice  ");
            // Only lines of a TQ master are returned.
            string_sql.Append(" FROM ic_t_dist_inout_detail  a  inner join ic_t_dist_inout_master t on t.trans_no = 'TQ'  and a.sheet_no=t.sheet_no   ");
            string_sql.Append("  left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");

            string_sql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlEscape(param.sheetNo));
            // Lines come back in sheet_sort order, so the client sees them in sheet sequence.
            string_sql.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo Order By sheet_sort");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "拣货单(配送) 明细 参数sql： " + string_sql.ToString());
            dt = DbHelperSQL.QueryTable(string_sql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToTQDetalModel(dt));
            }
            else
            {
                result.sErrCode = ((int)ErrorCode.RECORD_QUERY_FAILTURE).ToString();
            }
            result.bResult = true;
            return result;


        }

        public List<ic_t_dist_inout_detailResult> ToTQDetalModel(DataTable dts)
        {
            // Maps TQ detail rows into ic_t_dist_inout_detailResult. item_no uses the 'S'-prefixed
            // memo with the same 'S'+item_no fallback as the ZP mapper, and no softid is set.
            List<ic_t_dist_inout_detailResult> list = new List<ic_t_dist_inout_detailResult>();

            ic_t_dist_inout_detailResult bnModel = null;
            foreach (DataRow dr in dts.Rows)
            {

                bnModel = new ic_t_dist_inout_detailResult();
                bnModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                bnModel.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);

                bnModel.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                bnModel.voucher_sheet_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);

                bnModel.item_no = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(bnModel.item_no))
                {
                    bnModel.item_no = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                bnModel.barcode = UtilityHandler.ToStringEx(dr["barcode"]);

                bnModel.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                bnModel.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                bnModel.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                bnModel.chest_no = UtilityHandler.ToStringEx(dr["chest_no"]);

                bnModel.inout_qty = UtilityHandler.ToDecimalEx(dr["inout_qty"]);
                bnModel.real_qty = UtilityHandler.ToDecimalEx(dr["real_qty"]);
                bnModel.in_price = UtilityHandler.ToDecimalEx(dr["in_price"]);
                bnModel.out_price = UtilityHandler.ToDecimalEx(dr["out_price"]);

                bnModel.sub_amount = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                    bnModel.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));

                bnModel.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                bnModel.discount = UtilityHandler.ToDecimalEx(dr["discount"]);
                bnModel.cost_price = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                bnModel.tax = UtilityHandler.ToDecimalEx(dr["tax"]);
                bnModel.tax_amt = UtilityHandler.ToDecimalEx(dr["tax_amt"]);
                bnModel.sub_namt = UtilityHandler.ToDecimalEx(dr["sub_namt"]);
                bnModel.real_nprice = UtilityHandler.ToDecimalEx(dr["real_nprice"]);
                list.Add(bnModel);
            }

            return list;
        }

        #endregion

        #region 商品批次最高价

        public override Result GetInfoMaxPrice(itemPriceParam itemNo)
        {
            Result result = new Result();
            result.bResult = false;
            // errMsg starts as failure text and is replaced only on the success path at the end.
            result.errMsg = "失败";
            decimal price = 0;
            // A null request or any softid other than -5 returns before the item lookup.
            if (null == itemNo || itemNo.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The item must exist through BizGoods.GetInfo. A null result or a null item_no
            // returns an error naming the requested code. The SQL then uses the looked-up
            // info.item_no, not the client's value.
            bi_t_item_infoResult info = new BizGoods().GetInfo(itemNo.item_no);
            if (info == null || info.item_no == null)
            {
                result.errMsg = "商品ID:" + itemNo.item_no + " 不存在!";
                return result;
            }

            // The left join keeps the item row even when jxc_v_indata has no 'PI_IN' rows for it;
            // max(in_prc) is then NULL and ISNULL falls back to item_price. Example: in_prc rows
            // 3.20 and 3.50 give 3.50, and no rows give the item's item_price. Grouping by
            // item_price yields one row for the item.
            string strsql = string.Format("select isnull(max(a.in_prc),b.item_price) as max_price  from view_item_info b left join jxc_v_indata a on b.item_no=a.item_no  and a.trans_type='PI_IN'  where  b.item_no='{0}' group by b.item_price ", SqlEscape(info.item_no));
            Log.WriteDebug(typeof(BizGoods), "直配单批次最高价：" + strsql);
            // GetSingle supplies the first column of the first row, converted with ToDecimalEx.
            // oResult carries the decimal itself, not a JSON string.
            price = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strsql));
            result.oResult = price;
            result.bResult = true;
            result.errMsg = "成功";
            return result;
        }
        #endregion

        #region 获取单据主表和明细
        /// <summary>
        /// 查询配送出库主表和明细
        /// </summary>
        public override Result SelectMoMasterAndDetail(List<moUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal total_amount;
            string branch_no = string.Empty;
            bi_t_item_infoResult info = new bi_t_item_infoResult();
            DataSet ds = new DataSet();
            DataTable dt1 = new DataTable();
            // Sheets are processed in list order. A master with an invalid softid ends the call at
            // once: earlier sheets in the list have already been repriced in place, and models is
            // not serialized into oResult. An empty list returns success without calling the
            // procedure.
            foreach (moUpdata modelsMaster in models)
            {
                if (null == modelsMaster.master || modelsMaster.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + modelsMaster.master.softid + ",单号：" + modelsMaster.master.sheet_no);
                // total_amount is reset for each sheet, and the sheet's branch_no is the source
                // branch for every one of its line price lookups.
                total_amount = 0; branch_no = modelsMaster.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.sheet_amt =" + modelsMaster.master.sheet_amt);
                foreach (mo_detail modelsDetail in modelsMaster.detail)
                {
                    // Each line's item_id must resolve through GetInfo with a non-null item_subno.
                    // The first unknown item ends the whole call with an error naming that id.
                    info = new BizGoods().GetInfo(modelsDetail.item_id);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + modelsDetail.item_id + " 不存在!";
                        return result;
                    }
                    // Pr_GetTransPrice arguments, in order: sheet type code, source branch,
                    // destination branch from the master, resolved item_no, the line's max_pack as
                    // unit factor, its zk_rate as discount, and the fixed '/1' argument. A new
                    // array is built for each line, so values never carry over between lines.
                    parameters = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                        new SqlParameter("@ac_supcustbranch",  SqlDbType.VarChar, 10),
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                        new SqlParameter("@an_unit_factor",  SqlDbType.Decimal,8),	
                         new SqlParameter("@an_discount",  SqlDbType.Decimal,18),		
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)};
                    parameters[0].Value = "mo";//单据类型
                    parameters[1].Value = branch_no;
                    parameters[2].Value = modelsMaster.master.d_branch_no;
                    parameters[3].Value = info.item_no;
                    parameters[4].Value = modelsDetail.max_pack;
                    parameters[5].Value = modelsDetail.zk_rate;
                    parameters[6].Value = "/1";

                    // The procedure's result is wrapped in a DataSet under the table name
                    // 'table1'.
                    ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_id " + modelsDetail.item_id + " ； detail.org_prc =" + modelsDetail.org_prc + "; detail.real_prc =" + modelsDetail.real_prc);
                    // When the procedure returns at least one table, the first column of its first
                    // row replaces real_prc, and sub_amt is recomputed as real_prc × sub_qty (2.50
                    // × 4 = 10.00). Without a table the client's prices stay, and the line adds
                    // nothing to the total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        dt1 = ds.Tables[0];
                        modelsDetail.real_prc = UtilityHandler.ToDecimalEx(dt1.Rows[0][0]);//价格
                        modelsDetail.sub_amt = UtilityHandler.ToDecimalEx(modelsDetail.real_prc) * UtilityHandler.ToDecimalEx(modelsDetail.sub_qty);
                        total_amount += UtilityHandler.ToDecimalEx(modelsDetail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_id " + modelsDetail.item_id + " ； detail.org_prc =" + modelsDetail.org_prc + "; detail.real_prc =" + modelsDetail.real_prc);

                }
                // sheet_amt becomes the sum of the repriced lines only, whatever the client sent:
                // lines of 10.00 and 6.00 give 16.00.
                modelsMaster.master.sheet_amt = total_amount;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + modelsMaster.master.sheet_amt);
            }
            // oResult returns the whole request list as JSON with the recomputed prices, line
            // amounts and sheet totals.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 查询要货申请主表和明细
        /// </summary>
        public override Result SelectBnMasterAndDetail(List<bnUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal total_amount;
            string branch_no = string.Empty;
            bi_t_item_infoResult info = new bi_t_item_infoResult();
            DataSet ds = new DataSet();
            DataTable dt1 = new DataTable();
            // Same flow as SelectMoMasterAndDetail: validate each master, resolve each line's
            // item, reprice through Pr_GetTransPrice with type 'bn', then replace sheet_amt with
            // the new total. An early return leaves earlier sheets already updated.
            foreach (bnUpdata modelsMaster in models)
            {
                if (null == modelsMaster.master || modelsMaster.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [bn_master表] 企业ID：" + modelsMaster.master.softid + ",单号：" + modelsMaster.master.sheet_no);
                total_amount = 0; branch_no = modelsMaster.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.sheet_amt =" + modelsMaster.master.sheet_amt);
                foreach (bn_detail modelsDetail in modelsMaster.detail)
                {
                    // Every bn_detail item_id must resolve to an item with a non-null item_subno,
                    // or the call stops with an error.
                    info = new BizGoods().GetInfo(modelsDetail.item_id);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "要货申请单 与其关联的商品ID:" + modelsDetail.item_id + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                        new SqlParameter("@ac_supcustbranch",  SqlDbType.VarChar, 10),
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                        new SqlParameter("@an_unit_factor",  SqlDbType.Decimal,8),	
                         new SqlParameter("@an_discount",  SqlDbType.Decimal,18),		
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)};
                    parameters[0].Value = "bn";//单据类型
                    parameters[1].Value = branch_no;
                    parameters[2].Value = modelsMaster.master.d_branch_no;
                    parameters[3].Value = info.item_no;
                    parameters[4].Value = modelsDetail.max_pack;
                    parameters[5].Value = modelsDetail.zk_rate;
                    parameters[6].Value = "/1";

                    ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_id " + modelsDetail.item_id + "; detail.real_prc =" + modelsDetail.real_prc);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        dt1 = ds.Tables[0];
                        // The bn price comes from the second column (index 1) of the procedure's
                        // first row, while the mo and zp paths read index 0.
                        modelsDetail.real_prc = UtilityHandler.ToDecimalEx(dt1.Rows[0][1]);//价格
                        // sub_amt = real_prc × sub_qty, for example 1.20 × 10 = 12.00, and it is
                        // added to the sheet's running total.
                        modelsDetail.sub_amt = UtilityHandler.ToDecimalEx(modelsDetail.real_prc) * UtilityHandler.ToDecimalEx(modelsDetail.sub_qty);
                        total_amount += UtilityHandler.ToDecimalEx(modelsDetail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_id " + modelsDetail.item_id + "; detail.real_prc =" + modelsDetail.real_prc);
                }
                // sheet_amt is overwritten with the sum of the lines that got a procedure result.
                modelsMaster.master.sheet_amt = total_amount;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + modelsMaster.master.sheet_amt);
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 查询直配单主表和明细
        /// </summary>
        public override Result SelectZpMasterAndDetail(List<icUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal total_amount;
            string branch_no = string.Empty;
            bi_t_item_infoResult info = new bi_t_item_infoResult();
            DataSet ds = new DataSet();
            DataTable dt1 = new DataTable();
            // Works on ic_t_dist_inout_detail lines. item_no identifies the item, unit_factor and
            // discount feed the procedure, and the result updates out_price, sub_amount and the
            // master's total_amount in place of real_prc, sub_amt and sheet_amt.
            foreach (icUpdata modelsMaster in models)
            {
                if (null == modelsMaster.master || modelsMaster.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + modelsMaster.master.softid + ",单号：" + modelsMaster.master.sheet_no);
                total_amount = 0; branch_no = modelsMaster.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.total_amount =" + modelsMaster.master.total_amount);
                foreach (ic_t_dist_inout_detail modelsDetail in modelsMaster.detail)
                {
                    // Each line's item_no must resolve with a non-null item_subno, or the whole
                    // call returns that error.
                    info = new BizGoods().GetInfo(modelsDetail.item_no);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + modelsDetail.item_no + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                        new SqlParameter("@ac_supcustbranch",  SqlDbType.VarChar, 10),
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                        new SqlParameter("@an_unit_factor",  SqlDbType.Decimal,8),	
                         new SqlParameter("@an_discount",  SqlDbType.Decimal,18),		
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)};
                    // Type code 'zp' is sent with the same source and destination branches and the
                    // fixed '/1' argument as the other repricing paths.
                    parameters[0].Value = "zp";//单据类型
                    parameters[1].Value = branch_no;
                    parameters[2].Value = modelsMaster.master.d_branch_no;
                    parameters[3].Value = info.item_no;
                    parameters[4].Value = modelsDetail.unit_factor;
                    parameters[5].Value = modelsDetail.discount;
                    parameters[6].Value = "/1";

                    ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_no " + modelsDetail.item_no + "; detail.out_price =" + modelsDetail.out_price);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        dt1 = ds.Tables[0];
                        // out_price comes from index 0 of the first row, and sub_amount =
                        // out_price × inout_qty, for example 3.00 × 5 = 15.00.
                        modelsDetail.out_price = UtilityHandler.ToDecimalEx(dt1.Rows[0][0]);//价格
                        modelsDetail.sub_amount = UtilityHandler.ToDecimalEx(modelsDetail.out_price) * UtilityHandler.ToDecimalEx(modelsDetail.inout_qty);
                        total_amount += UtilityHandler.ToDecimalEx(modelsDetail.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_no " + modelsDetail.item_no + "; detail.out_price =" + modelsDetail.out_price);

                }
                // total_amount is replaced by the sum of the repriced lines for this sheet.
                modelsMaster.master.total_amount = total_amount;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.total_amount =" + modelsMaster.master.total_amount);
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so a value stays inside its surrounding quoted literal;
            // for example, a'b becomes a''b. null passes through as null, which AppendFormat
            // renders as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
