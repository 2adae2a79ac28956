/*
 * Serves chain-store document data to a mobile client. It reads replenishment requests,
 * distribution outbound and inbound sheets, and 'ZP' sheets from SQL Server, and returns them as
 * JSON inside a Result. It also reprices submitted sheets through the Pr_GetTransPrice procedure.
 * Each query method first checks that softid is -31, then appends a WHERE filter for each
 * non-blank parameter with quotes doubled by SqlText, logs the SQL, runs it through
 * DbHelperSQL.QueryTable and maps the rows with a converter or JsonHelp.DataTableChangeList. A
 * query that finds no rows still reports bResult true, with sErrCode set through the errorEr
 * field. The submission methods change the passed models in place, recomputing line amounts and
 * the sheet total, and return the same list serialised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// Derives from ILianSuoGuanLi and overrides its document methods. Each public query takes a
    /// PosOrderParam and returns a Result whose oResult is a JSON string. The public To...Model and
    /// DataRowTo...Model methods each turn the DataTable of one of those queries into a typed list.
    /// </summary>
    public class BizLianSuoGuanLi : ILianSuoGuanLi
    {
        #region 要货申请
        /// <summary>
        /// Instance field that each query method sets when its query returns no rows, just before
        /// copying its integer value into Result.sErrCode; nothing else in the class reads it.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal in the built
            // SQL; for example O'Neil becomes O''Neil. A null value stays null, and string.Format
            // writes a null argument as an empty string, so the affected filter then compares
            // against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// SelectBnMaster(要货申请主单)
        /// </summary>
        /// <param name="param">商品要货申请微信参数</param>
        /// <returns></returns>
        public override Result SelectBnMaster(PosOrderParam param)
        {
            // Returns approved replenishment-request headers (trans_no 'N') from co_t_order_main
            // as JSON built by ToBnMasterModel. The steps are: validate softid, build the filtered
            // SQL, log it, query, then convert.
            Result result = new Result();
            DataTable dt = new DataTable();
            // bResult starts false so the softid rejection below reports a failure; every path
            // that reaches the query sets it to true, even when no rows come back.
            result.bResult = false;
            // Only softid -31 is accepted; a null param or any other value returns at once with
            // errMsg set, and no SQL is run.
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else
            {
                string sql = string.Empty;
                // The SQL is assembled as text; every caller value enters it through SqlText
                // inside a quoted literal.
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT sheet_no,oper_id ,order_man,valid_date,[oper_date] ,approve_date,total_amount,");
                // sup_no is aliased to d_branch_no, which is the column name ToBnMasterModel
                // reads.
                strSql.Append("approve_flag,branch_no ,order_status,sup_no as d_branch_no ");
                strSql.Append("  FROM co_t_order_main T1  ");
                // ISNULL turns a NULL approve_flag into '0', so only rows whose flag is exactly
                // '1' are kept; unapproved and never-flagged requests are both left out.
                strSql.Append(" WHERE trans_no = 'N'  AND ISNULL(approve_flag,'0')='1'  ");

                // Each optional filter is appended only when its parameter holds a non-blank
                // value, so a param with no filters returns every approved 'N' request.
                if (!string.IsNullOrWhiteSpace(param.order_status))
                {
                    strSql.AppendFormat(" AND  T1.order_status = '{0}' ", SqlText(param.order_status));
                }
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    string branchNo = param.branchNo;
                    // LIKE with a trailing % is a prefix match: branchNo '01' also matches
                    // branch_no '0101' and '0102'.
                    strSql.AppendFormat(" and branch_no like '{0}%'", SqlText(branchNo));
                }
                if (!string.IsNullOrWhiteSpace(param.d_branchNo))
                {
                    string d_branchNo = param.d_branchNo;
                    // sup_no gets the same prefix match, taking its value from d_branchNo because
                    // the column is exposed as d_branch_no.
                    strSql.AppendFormat(" AND sup_no like '{0}%' ", SqlText(d_branchNo));
                }

                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    // sheet_no and oper_id use exact equality, unlike the two branch filters.
                    strSql.AppendFormat(" and sheet_no='{0}'", SqlText(param.sheetNo));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                // endDate is tested only inside this block, so an endDate sent without a beginDate
                // is ignored and no upper bound is applied.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    // The date text is quoted as a literal and left to SQL Server to convert for
                    // the comparison with oper_date, so its format must be one the server accepts.
                    strSql.AppendFormat(" and [oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strSql.AppendFormat(" and [oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }

                //业务处理
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询主单 参数sql： " + UtilityHandler.ToStringEx(strSql));
                // The same ToStringEx call produced the logged text, so the SQL executed is the
                // SQL just logged.
                dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                // An empty or null table is not treated as a failure. The method falls through to
                // set sErrCode and still returns bResult true with oResult unset, so callers must
                // test sErrCode to tell 'no data' from data.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    //返回Json串
                    result.oResult = JsonHelp.ToString(ToBnMasterModel(dt));
                }
                else
                {
                    errorEr = ErrorCode.没有查询到相关数据;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
        }

        /// <summary>
        /// SelectBnMaster Model 转换
        /// </summary>
        /// <param name="dts">DataTable</param>
        /// <returns></returns>
        public List<bn_masterResult> ToBnMasterModel(DataTable dts)
        {
            // Builds one bn_masterResult per row, in table order; an empty table gives an empty
            // list. Each column read below must be present in SelectBnMaster's SELECT, because the
            // DataRow indexer throws for an unknown column name.
            List<bn_masterResult> list = new List<bn_masterResult>();
            bn_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new bn_masterResult();
                // softid is not a column of the query; every model is stamped with -31, the only
                // value the query methods accept.
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                // Columns are renamed into the result's fields: total_amount becomes sheet_amt,
                // order_man becomes deal_man and, further down, order_status becomes order_flag.
                model.sheet_amt = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(row["order_man"]);
                // A DataRow returns DBNull.Value rather than null for a NULL cell, so the
                // empty-text test is what leaves oper_date unset. Any non-empty text must parse
                // with DateTime.Parse under the current culture, or the whole conversion throws.
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                model.order_flag = UtilityHandler.ToStringEx(row["order_status"]);
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// SelectBnDetail(要货申请明细)
        /// </summary>
        /// <param name="param">商品要货申请微信参数</param>
        /// <returns></returns>
        public override Result SelectBnDetail(PosOrderParam param)
        {
            // Returns the lines of one replenishment request, selected by sheetNo alone (the other
            // PosOrderParam filters are not read here), mapped by ToBnDetalModel.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else
            {
                string sql = string.Empty;
                StringBuilder strSql = new StringBuilder();
                // The outer select reads the derived table aa and recomputes org_amt from aa's
                // in_price and its already converted order_qnty; for example, in_price 3.5 and
                // order_qnty 2 give 7.0000.
                strSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,memo,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,other1,");
                strSql.Append("discount,c.item_subno,cast(([in_price]*[order_qnty]) as numeric(18,4)) as org_amt,out_qty,aa.cm_no,aa.color_no  ");
                strSql.Append(" from( ");
                // memo picks the item code from bi_t_item_unit. When the matched unit row's memo
                // is the literal '基本单位', its item_no is used; otherwise the memo itself is used.
                // With no matching unit row the value is NULL, and ToBnDetalModel then falls back
                // to the line's item_no.
                strSql.Append(" select a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,barcode,unit_no,a.unit_factor,a.discount,");
                // For approved sheets the stored quantities are divided by unit_factor and kept to
                // four decimals; for example, order_qnty 24 with unit_factor 12 is returned as
                // 2.0000. Unapproved sheets return the stored quantity as is. A zero unit_factor
                // on an approved line makes SQL Server raise a divide-by-zero error.
                strSql.Append(" case approve_flag when '1' then   cast((out_qty/a.unit_factor) as numeric(18,4))  else out_qty  end as out_qty, ");
                strSql.Append(" case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end  as [order_qnty],in_price,sub_amount,a.other1,a.cm_no,a.color_no ");
                // The inner join on co_t_order_main limits lines to sheets with trans_no 'N'. The
                // unit join matches the line's item_no against either the unit row's item_no or
                // its memo, at the same unit_factor.
                strSql.Append(" FROM co_t_order_child  a  inner join co_t_order_main t on t.trans_no = 'N' and a.sheet_no=t.sheet_no left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
                // When sheetNo is null the filter becomes sheet_no='' rather than being dropped,
                // so no lines are returned.
                strSql.AppendFormat(" WHERE a.sheet_no='{0}'", SqlText(param.sheetNo));
                // item_subno comes from bi_t_item_info keyed by the resolved memo code, so a line
                // whose memo is NULL gets no item_subno.
                strSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");

                //业务处理
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询明细 参数sql： " + UtilityHandler.ToStringEx(strSql));
                dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(ToBnDetalModel(dt));
                }
                else
                {
                    //没有符合条件的数据
                    errorEr = ErrorCode.没有查询到相关数据;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
        }

        /// <summary>
        /// SelectBnDetail Model 转换
        /// </summary>
        /// <param name="dts">DataTable</param>
        /// <returns></returns>
        public List<bn_detailResult> ToBnDetalModel(DataTable dts)
        {
            // Converts each detail row into a bn_detailResult, keeping the query's row order and
            // stamping softid -31.
            List<bn_detailResult> list = new List<bn_detailResult>();
            bn_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new bn_detailResult();
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                // int.Parse throws on empty or non-integer text, so a NULL sheet_sort stops the
                // conversion for the whole sheet; the other converters here read this column with
                // ToIntEx.
                model.sheet_sort = int.Parse(UtilityHandler.ToStringEx(row["sheet_sort"]));
                // item_id takes the resolved memo code first and the raw item_no only when memo is
                // blank, so the client gets the code chosen by the unit lookup.
                model.item_id = UtilityHandler.ToStringEx(row["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                // input_bar is filled from item_subno, which the query joined in from
                // bi_t_item_info.
                model.input_bar = UtilityHandler.ToStringEx(row["item_subno"]);
                // unit_factor feeds both max_pack and, further down, curr_pack.
                model.max_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                // base_qty and sub_qty both get order_qnty, which for approved sheets the SQL has
                // already divided by unit_factor.
                model.base_qty = UtilityHandler.ToDecimalEx(row["order_qnty"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(row["order_qnty"]);
                // mo_qty is out_qty, converted by the same approve_flag rule as order_qnty.
                model.mo_qty = UtilityHandler.ToDecimalEx(row["out_qty"]);
                model.real_prc = UtilityHandler.ToDecimalEx(row["in_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(row["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                model.m_memo = UtilityHandler.ToStringEx(row["other1"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                model.color_no = UtilityHandler.ToStringEx(row["color_no"]);

                list.Add(model);
            }
            return list;
        }
        #endregion
        #region 配送出库
        /// <summary>
        /// SelectMoMaster(配送出库主单)
        /// </summary>
        /// <param name="param">商品要货申请微信参数</param>
        /// <returns></returns>
        public override Result SelectMoMaster(PosOrderParam param)
        {
            // Returns distribution outbound headers (trans_no 'MO') from ic_t_dist_inout_master,
            // mapped by DataRowToModel.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else
            {
                string sql = string.Empty;
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id ,t1.voucher_no,t1.deal_man, ");
                strSql.Append(" (T1.d_branch_no) as d_branch_no,T1.total_amount,(T1.branch_no) as  branch_no ");
                strSql.Append("  FROM ic_t_dist_inout_master T1  ");
                strSql.Append(" WHERE T1.trans_no = 'MO'   ");
                // Unlike SelectBnMaster, the approval state is a filter the caller chooses. '1'
                // keeps approved sheets, '0' keeps both '0' and NULL flags, and a blank value
                // applies no approval filter.
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    strSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
                }
                // Always applied: drops any outbound sheet whose sheet_no appears as voucher_no on
                // an 'MI' sheet, so only outbound sheets with no inbound sheet pointing at them
                // are listed.
                strSql.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_dist_inout_master T5 WHERE T5.trans_no = 'MI' and T1.sheet_no=T5.voucher_no ) ");
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    // branchNo and d_branchNo are prefix matches on the sheet's own branch_no and
                    // d_branch_no columns.
                    strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(param.branchNo));
                }
                if (!string.IsNullOrWhiteSpace(param.d_branchNo))
                {
                    string d_branchNo = param.d_branchNo;
                    strSql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlText(d_branchNo));
                }

                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                // As in the other header queries, the end date applies only together with a begin
                // date.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }
                //业务处理
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询主单 参数sql： " + strSql.ToString());
                // The text passed to QueryTable is the same strSql.ToString() that was logged.
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    //返回Json串
                    result.oResult = JsonHelp.ToString(DataRowToModel(dt));
                }
                else
                {
                    //没有符合条件的数据
                    errorEr = ErrorCode.没有查询到相关数据;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
        }

        /// <summary>
        /// SelectMoMaster Model 转换
        /// </summary>
        /// <param name="dts">DataTable</param>
        /// <returns></returns>
        public List<mo_masterResult> DataRowToModel(DataTable dts)
        {
            // Maps each outbound header row into an mo_masterResult with softid -31.
            List<mo_masterResult> list = new List<mo_masterResult>();
            mo_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new mo_masterResult();
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                // voucher_no is exposed to the client as bn_sheet, and valid_date further down as
                // pay_date.
                model.bn_sheet = UtilityHandler.ToStringEx(row["voucher_no"]);
                // mi_flag is the fixed "00" for every row; it is not read from the table.
                model.mi_flag = "00";
                model.sheet_amt = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                // deal_man uses the cell's own ToString, which gives an empty string for DBNull.
                model.deal_man = row["deal_man"].ToString();
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                // valid_date becomes pay_date under the same empty-text rule as the other dates.
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);


                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// SelectMoDetail(配送出库明细)
        /// </summary>
        /// <param name="param">商品要货申请微信参数</param>
        /// <returns></returns>
        public override Result SelectMoDetail(PosOrderParam param)
        {
            // Returns the lines of one outbound sheet chosen by sheetNo, converted by
            // ToDetalModel; SelectMiDetail runs the same SQL text.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else
            {
                string sql = string.Empty;
                StringBuilder strSql = new StringBuilder();
                // memo gets its 'S' prefix here in the outer select. Under SQL Server's default
                // null concatenation, 'S' plus NULL is NULL, so ToDetalModel adds the 'S' itself
                // when it falls back to item_no.
                strSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
                // item_price and item_sale_price take the branch row from view_item_price when one
                // matched, and the view_item_info values otherwise.
                strSql.Append(" ISNULL(e.price,d.item_price) item_price,ISNULL(e.sale_price,d.item_sale_price) item_sale_price,d.item_subno, ");
                strSql.Append(" order_freeqty,voucher_no,approve_date,discount, cast(([in_price]*[inout_qty]) as numeric(18,4))  as org_amt,aa.cm_no,aa.color_no ");
                strSql.Append(" from( ");
                strSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no, (case memo when '基本单位' then b.item_no else memo end) as  memo,barcode,unit_no,a.unit_factor,a.discount,a.cm_no,a.color_no, ");
                // Quantity is divided by unit_factor only for approved sheets whose line has no
                // voucher_no; a line carrying a voucher_no keeps its stored quantity. Example: an
                // approved line with an empty voucher_no, inout_qty 36 and unit_factor 12 gives
                // 3.0000, while the same line with a voucher_no gives 36.
                strSql.Append(" case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
                // The inner org_amt applies the same quantity rule to in_price. The outer select
                // defines its own org_amt from aa's converted inout_qty, and that outer column is
                // the one returned.
                strSql.Append(" cast(([in_price]*case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end) as numeric(18,4)) as org_amt,  ");
                strSql.Append(" in_price,out_price,sub_amount,a.valid_date,a.other1,order_freeqty,a.voucher_no,c.approve_date,c.branch_no  ");
                // Lines are chosen by sheet_no alone, with no trans_no test. The left join to the
                // master supplies approve_date and branch_no for each line.
                strSql.Append(" FROM ic_t_dist_inout_detail  a left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
                strSql.Append("  left join ic_t_dist_inout_master c on a.sheet_no = c.sheet_no  ");
                strSql.AppendFormat("   WHERE a.sheet_no='{0}'   ", SqlText(param.sheetNo));
                // view_item_price is matched on the unprefixed memo and on the first two
                // characters of the sheet's branch_no; for example, branch_no '0103' uses price
                // rows for branch '01'. view_item_info is a comma join filtered in WHERE, so it
                // acts as an inner join, and a line whose item_no is absent there is left out.
                strSql.Append(" ) aa  left join view_item_price e on e.item_no=aa.memo  AND e.branch_no = left(aa.branch_no,2),  view_item_info d  WHERE aa.item_no=d.item_no");

                //业务处理
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询明细 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(ToDetalModel(dt));
                }
                else
                {
                    //没有符合条件的数据
                    errorEr = ErrorCode.没有查询到相关数据;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
        }

        /// <summary>
        /// SelectMoDetail Model 转换
        /// </summary>
        /// <param name="dts">DataTable</param>
        /// <returns></returns>
        public List<mo_detailResult> ToDetalModel(DataTable dts)
        {
            // Maps outbound detail rows into mo_detailResult with softid -31, in query order.
            List<mo_detailResult> list = new List<mo_detailResult>();
            mo_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new mo_detailResult();
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                // memo already carries the 'S' prefix from the SQL, and the fallback to item_no
                // adds it here, so either path yields an 'S'-prefixed id.
                model.item_id = UtilityHandler.ToStringEx(row["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.input_bar = UtilityHandler.ToStringEx(row["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                model.base_qty = UtilityHandler.ToDecimalEx(row["inout_qty"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(row["inout_qty"]);
                // in_price becomes org_prc and out_price becomes real_prc; org_amt is the SQL's
                // in_price times quantity, while sub_amt is the stored sub_amount.
                model.org_prc = UtilityHandler.ToDecimalEx(row["in_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(row["org_amt"]);
                model.real_prc = UtilityHandler.ToDecimalEx(row["out_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(row["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(row["other1"]);
                // order_freeqty is carried as mi_qty, with no unit conversion in the SQL.
                model.mi_qty = UtilityHandler.ToDecimalEx(row["order_freeqty"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.item_sale_price = UtilityHandler.ToDecimalEx(row["item_sale_price"]);
                model.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                model.color_no = UtilityHandler.ToStringEx(row["color_no"]);

                list.Add(model);
            }
            return list;
        }
        #endregion
        #region 配送入库
        /// <summary>
        /// MI入库主单查询
        /// </summary>
        /// <param name="param">配送入库主单参数</param>
        /// <returns></returns>
        public override Result SelectMiMaster(PosOrderParam param)
        {
            // Returns inbound headers (trans_no 'MI'), selecting approve_man and other1 in
            // addition to the outbound columns. The rows are turned into
            // ic_t_dist_inout_masterResult by JsonHelp.DataTableChangeList instead of a
            // hand-written converter.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else
            {
                string sql = string.Empty;
                StringBuilder strSql = new StringBuilder();
                // This query emits softid as -31, and that column is mapped straight into the
                // result list, matching the -31 set by the other conversions.
                strSql.Append(" SELECT -31 as softid,T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no, ");
                strSql.Append(" t1.deal_man,T1.d_branch_no,T1.total_amount,T1.branch_no,T1.approve_man,T1.other1 ");
                strSql.Append(" FROM ic_t_dist_inout_master T1   WHERE  T1.trans_no = 'MI' ");
                // The approval filter is the caller-chosen one from SelectMoMaster; inbound
                // headers have no NOT EXISTS clause.
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    strSql.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
                }
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    string branchNo = param.branchNo;
                    strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(branchNo));
                }
                if (!string.IsNullOrWhiteSpace(param.d_branchNo))
                {
                    string d_branchNo = param.d_branchNo;
                    strSql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlText(d_branchNo));
                }

                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                // As elsewhere, endDate is honoured only when beginDate is present.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }

                //业务处理
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询主单 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<ic_t_dist_inout_masterResult> list = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dt);
                    result.oResult = JsonHelp.ToString(list);
                }
                else
                {
                    //没有符合条件的数据
                    errorEr = ErrorCode.没有查询到相关数据;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
        }
        /// <summary>
        /// MI入库明细
        /// </summary>
        /// <param name="param">配送入库主单参数</param>
        /// <returns></returns>
        public override Result SelectMiDetail(PosOrderParam param)
        {
            // Runs the same SQL as SelectMoDetail but converts the rows with
            // JsonHelp.DataTableChangeList into ic_t_dist_inout_detailResult. Values therefore
            // come from the columns as the SELECT names them, and ToDetalModel's renames and its
            // 'S' fallback for a NULL memo do not apply.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else
            {
                string sql = string.Empty;
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
                strSql.Append(" ISNULL(e.price,d.item_price) item_price,ISNULL(e.sale_price,d.item_sale_price) item_sale_price,d.item_subno, ");
                strSql.Append(" order_freeqty,voucher_no,approve_date,discount, cast(([in_price]*[inout_qty]) as numeric(18,4))  as org_amt,aa.cm_no,aa.color_no ");
                strSql.Append(" from( ");
                strSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no, (case memo when '基本单位' then b.item_no else memo end) as  memo,barcode,unit_no,a.unit_factor,a.discount,a.cm_no,a.color_no, ");
                // The quantity rule is the one in SelectMoDetail: divide by unit_factor on
                // approved sheets only when the line has no voucher_no.
                strSql.Append(" case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
                strSql.Append(" cast(([in_price]*case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end) as numeric(18,4)) as org_amt,  ");
                strSql.Append(" in_price,out_price,sub_amount,a.valid_date,a.other1,order_freeqty,a.voucher_no,c.approve_date,c.branch_no  ");
                strSql.Append(" FROM ic_t_dist_inout_detail  a left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
                strSql.Append("  left join ic_t_dist_inout_master c on a.sheet_no = c.sheet_no  ");
                strSql.AppendFormat("   WHERE a.sheet_no='{0}'   ", SqlText(param.sheetNo));
                strSql.Append(" ) aa  left join view_item_price e on e.item_no=aa.memo  AND e.branch_no = left(aa.branch_no,2),  view_item_info d  WHERE aa.item_no=d.item_no");

                //业务处理
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询明细 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<ic_t_dist_inout_detailResult> list = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dt);
                    result.oResult = JsonHelp.ToString(list);
                }
                else
                {
                    //没有符合条件的数据
                    errorEr = ErrorCode.没有查询到相关数据;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
        }
        #endregion

        #region 拣货单(配送) restful 2015-08-05
        /// <summary>
        /// 查询配送出库SH主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectIcMaster(PosOrderParam param)
        {
            // Returns 'ZP' headers from ic_t_dist_inout_master through DataRowToIcLhModel. The
            // filters work as in SelectMoMaster, without the NOT EXISTS clause.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else
            {
                string sql = string.Empty;
                StringBuilder strSql = new StringBuilder();
                // DataRowToIcLhModel reads every one of the fifteen columns listed here, so
                // removing one makes the conversion throw.
                strSql.Append(" SELECT sheet_no,trans_no,branch_no,d_branch_no,voucher_no,deal_man,oper_id,oper_date ");
                strSql.Append(" ,approve_flag,approve_man,approve_date,other1,order_status,total_amount,valid_date ");
                strSql.Append("  FROM ic_t_dist_inout_master  T1 ");
                strSql.Append(" WHERE T1.trans_no = 'ZP'   ");
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    strSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
                }
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    string branchNo = param.branchNo;
                    strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(branchNo));
                }
                if (!string.IsNullOrWhiteSpace(param.d_branchNo))
                {
                    string d_branchNo = param.d_branchNo;
                    strSql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlText(d_branchNo));
                }

                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strSql.AppendFormat(" and T1.oper_date >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strSql.AppendFormat(" and T1.oper_date <= '{0}'", SqlText(param.endDate));
                    }
                }
                //业务处理
                Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(DataRowToIcLhModel(dt));
                }
                else
                {
                    //没有符合条件的数据
                    errorEr = ErrorCode.没有查询到相关数据;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
        }

        /// <summary>
        /// SelectIcMaster Model 转换
        /// </summary>
        /// <param name="dts">DataTable </param>
        /// <returns></returns>
        public List<ic_t_dist_inout_masterResult> DataRowToIcLhModel(DataTable dts)
        {
            // Copies each 'ZP' header row field by field into ic_t_dist_inout_masterResult,
            // keeping the table's column names and stamping softid -31.
            List<ic_t_dist_inout_masterResult> list = new List<ic_t_dist_inout_masterResult>();
            ic_t_dist_inout_masterResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_dist_inout_masterResult();
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(row["d_branch_no"]);
                model.trans_no = UtilityHandler.ToStringEx(row["trans_no"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);
                model.total_amount = UtilityHandler.ToDecimalEx(row["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(row["deal_man"]);
                model.approve_man = UtilityHandler.ToStringEx(row["approve_man"]);
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                // Here the emptiness test uses the cell's own ToString, which is empty for DBNull,
                // so a NULL date stays unset.
                if (row["oper_date"] != null && row["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && row["approve_date"].ToString() != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                if (row["valid_date"] != null && row["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.order_status = UtilityHandler.ToStringEx(row["order_status"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                list.Add(model);
            }
            return list;
        }


        /// <summary>
        /// 配送出库SH明细查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectIcDetail(PosOrderParam param)
        {
            // Returns the lines of one 'ZP' sheet chosen by sheetNo, converted by
            // ToIcLhDetalModel.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else
            {
                string sql = string.Empty;
                StringBuilder strSql = new StringBuilder();
                // The outer select adds the 'S' prefix to memo and takes item_subno from
                // bi_t_item_info by the unprefixed memo.
                strSql.Append(" select aa.sheet_no,sheet_sort,voucher_no,aa.item_no,aa.barcode,('S'+memo) as memo, ");
                strSql.Append("aa.unit_no,aa.unit_factor,inout_qty,order_freeqty,c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price,aa.color_no,aa.cm_no,aa.discount,aa.other1  ");
                strSql.Append(" from ( ");
                strSql.Append(" SELECT a.[sheet_no],sheet_sort,a.voucher_no,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
                strSql.Append(" case b.memo  when '基本单位' then b.item_no else b.memo end as  memo,unit_no,a.unit_factor,chest_no,a.color_no,a.cm_no, ");
                // For approved sheets inout_qty is divided by unit_factor to four decimals; for
                // example, 48 over 12 gives 4.0000. Unlike the MO/MI detail query there is no
                // voucher_no exception here, and order_freeqty is returned unconverted.
                strSql.Append(" order_freeqty,case approve_flag when '1' then  cast((inout_qty/a.[unit_factor]) as numeric(18,4) ) else inout_qty end  as inout_qty ,a.discount,a.other1  ");
                // The inner join to the master keeps only lines of 'ZP' sheets, so a sheetNo of
                // another type returns no rows.
                strSql.Append(" FROM ic_t_dist_inout_detail a inner join ic_t_dist_inout_master t on t.trans_no = 'ZP'  and a.sheet_no=t.sheet_no  left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");
                strSql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
                strSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");

                //业务处理
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "拣货单(配送) 明细 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(ToIcLhDetalModel(dt));
                }
                else
                {
                    //没有符合条件的数据
                    errorEr = ErrorCode.没有查询到相关数据;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
        }

        /// <summary>
        /// SelecticLh Model 转换
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ic_t_dist_inout_detailResult> ToIcLhDetalModel(DataTable dts)
        {
            // Maps 'ZP' detail rows into ic_t_dist_inout_detailResult; unlike the other
            // converters, this one does not set softid.
            List<ic_t_dist_inout_detailResult> list = new List<ic_t_dist_inout_detailResult>();
            ic_t_dist_inout_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ic_t_dist_inout_detailResult();
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                // item_no receives the 'S'-prefixed memo, or 'S' plus the raw item_no when memo
                // came back NULL, so the field holds the client item id rather than the stored
                // item_no.
                model.item_no = UtilityHandler.ToStringEx(row["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    model.item_no = 'S' + UtilityHandler.ToStringEx(row["item_no"]);
                }
                model.unit_no = UtilityHandler.ToStringEx(row["unit_no"]);
                model.unit_factor = UtilityHandler.ToDecimalEx(row["unit_factor"]);
                model.inout_qty = UtilityHandler.ToDecimalEx(row["inout_qty"]);
                model.in_price = UtilityHandler.ToDecimalEx(row["in_price"]);
                model.out_price = UtilityHandler.ToDecimalEx(row["out_price"]);
                model.sub_amount = UtilityHandler.ToDecimalEx(row["sub_amount"]);
                model.barcode = UtilityHandler.ToStringEx(row["barcode"]);
                // cost_price is read only when the table has that column; SelectIcDetail's query
                // selects none, so rows from there keep the model's default.
                if (dts.Columns.Contains("cost_price"))
                {
                    model.cost_price = UtilityHandler.ToDecimalEx(row["cost_price"]);
                }
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.sheet_sort = UtilityHandler.ToIntEx(row["sheet_sort"]);
                model.voucher_no = UtilityHandler.ToStringEx(row["voucher_no"]);
                model.order_freeqty = UtilityHandler.ToDecimalEx(row["order_freeqty"]);
                model.chest_no = UtilityHandler.ToStringEx(row["chest_no"]);
                model.discount = UtilityHandler.ToDecimalEx(row["discount"]);
                model.cm_no = UtilityHandler.ToStringEx(row["cm_no"]);
                model.color_no = UtilityHandler.ToStringEx(row["color_no"]);
                list.Add(model);
            }
            return list;
        }
        #endregion
        #region 提交单据
        #region 门店补货
        /// <summary>
        /// SelectBnMasterAndDetail(门店补货)
        /// </summary>
        /// <param name="models">补货主明细数据</param>
        /// <returns></returns>
        public override Result SelectBnMasterAndDetail(List<bnUpdata> models)
        {
            // Reprices submitted replenishment sheets in place. For each sheet and line it checks
            // that the item exists, asks Pr_GetTransPrice for a price, recomputes sub_amt and sums
            // the lines into sheet_amt, then returns the whole list as JSON. models and each
            // model's detail must be non-null, or the foreach throws.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal sumAmt;
            string branch_no;
            bi_t_item_infoResult itemModel;
            DataSet ds;
            DataTable dt;
            foreach (bnUpdata model in models)
            {
                // The check runs per sheet, so a bad softid on a later sheet returns an error
                // after earlier sheets in the list have already been repriced in place.
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [bn_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // sumAmt is reset per sheet so each total covers only that sheet's lines.
                sumAmt = 0;
                branch_no = model.master.branch_no;
                foreach (bn_detail detail in model.detail)
                {
                    // The item must resolve through BizGoods.GetInfo with a non-null item_subno;
                    // otherwise the whole call returns with an error naming the client's item_id.
                    itemModel = new BizGoods().GetInfo(detail.item_id);
                    //判断商品是否存在
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "要货申请单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[]{
					        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                            new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                            new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
                            new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
                            new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                            new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                            new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                            };
                    // @ac_trans_no is the sheet type 'bn'. The branch comes from the master,
                    // @ac_supcustbranch from its d_branch_no, the item code from the catalogue
                    // item_no rather than the client's item_id, and the unit factor and discount
                    // from max_pack and zk_rate.
                    parameters[0].Value = "bn";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.d_branch_no;
                    parameters[3].Value = itemModel.item_no;
                    parameters[4].Value = detail.max_pack;
                    parameters[5].Value = detail.zk_rate;
                    // @ac_otherarg is the constant "/1" in every procedure call in this class.
                    parameters[6].Value = "/1";
                    ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                    // When the procedure returns no table, the line keeps the client's real_prc
                    // and sub_amt and adds nothing to sumAmt.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];//0进价，1售价
                        // Replenishment lines take column 1 of the first row, while the 'mo' and
                        // 'zp' methods take column 0. decimal.Parse throws if that cell's text is
                        // empty, and a first table with no rows makes Rows[0] throw.
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // sub_amt is the price times sub_qty; for example, price 2.50 and sub_qty
                        // 4 give 10.00, and with a second line of 6.00 the sheet total becomes
                        // 16.00.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        sumAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                }
                // sheet_amt is overwritten with the recomputed sum, replacing whatever the client
                // sent.
                model.master.sheet_amt = sumAmt;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }
        #endregion
        #region 配送出库
        /// <summary>
        /// SelectMoMasterAndDetail(配送出库)
        /// </summary>
        /// <param name="models">出库主明细数据</param>
        /// <returns></returns>
        public override Result SelectMoMasterAndDetail(List<moUpdata> models)
        {
            // Runs the same repricing loop as SelectBnMasterAndDetail for outbound sheets, passing
            // sheet type 'mo' and the same line fields to Pr_GetTransPrice.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal sumAmt;//总金额
            string branch_no;
            bi_t_item_infoResult itemModel;
            DataSet ds;
            DataTable dt;
            foreach (moUpdata model in models)
            {
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                sumAmt = 0;
                branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (mo_detail detail in model.detail)
                {
                    itemModel = new BizGoods().GetInfo(detail.item_id);
                    //判断商品是否存在
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[]{
					        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                            new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                            new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
                            new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
                            new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                            new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                            new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                            };
                    parameters[0].Value = "mo";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.d_branch_no;
                    parameters[3].Value = itemModel.item_no;
                    parameters[4].Value = detail.max_pack;
                    parameters[5].Value = detail.zk_rate;
                    parameters[6].Value = "/1";
                    ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];//0进价，1售价
                        // real_prc takes column 0 of the first row through ToDecimalEx; for
                        // example, 1.20 for a sub_qty of 10 gives a sub_amt of 12.00.
                        detail.real_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        sumAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                }
                // The recomputed total replaces the client's sheet_amt, which the log line before
                // the loop still shows.
                model.master.sheet_amt = sumAmt;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }
        #endregion
        #region 配送入库
        /// <summary>
        /// SelectZpMasterAndDetail(配送入库)
        /// </summary>
        /// <param name="models">入库库主明细数据</param>
        /// <returns></returns>
        public override Result SelectZpMasterAndDetail(List<icUpdata> models)
        {
            // Reprices 'ZP' sheets. Lines are ic_t_dist_inout_detail, so unit_factor, discount and
            // inout_qty stand in for max_pack, zk_rate and sub_qty. The price is written to
            // out_price and the sum to master.total_amount.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal sumAmt;//总金额
            string branch_no;
            bi_t_item_infoResult itemModel;
            DataSet ds;
            DataTable dt;
            foreach (icUpdata model in models)
            {
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                sumAmt = 0;
                branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.total_amount =" + model.master.total_amount);
                foreach (ic_t_dist_inout_detail detail in model.detail)
                {
                    // detail.item_no is the client's id used for the lookup; the catalogue item_no
                    // that GetInfo returns is what goes to the procedure.
                    itemModel = new BizGoods().GetInfo(detail.item_no);
                    //判断商品是否存在
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[]{
					        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                            new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                            new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
                            new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
                            new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                            new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                            new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                            };
                    // Passed as @ac_trans_no; the remaining parameters follow the same order as in
                    // the 'bn' and 'mo' calls.
                    parameters[0].Value = "zp";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.d_branch_no;
                    parameters[3].Value = itemModel.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";
                    ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_no " + detail.item_no + "; detail.out_price =" + detail.out_price);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];
                        detail.out_price = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                        // sub_amount is out_price times inout_qty; for example, out_price 5 and
                        // inout_qty 3 give 15.
                        detail.sub_amount = UtilityHandler.ToDecimalEx(detail.out_price) * UtilityHandler.ToDecimalEx(detail.inout_qty);
                        sumAmt += UtilityHandler.ToDecimalEx(detail.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_no " + detail.item_no + "; detail.out_price =" + detail.out_price);
                }
                model.master.total_amount = sumAmt;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.total_amount =" + model.master.total_amount);
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }
        #endregion

        #region 获取直配进价
        /// <summary>
        /// 获取批发价,进价
        /// </summary>
        /// <param name="itemNo">商品编码,[企业ID]</param>
        /// <returns></returns>
        public override Result GetInfoMaxPrice(itemPriceParam itemNo)
        {
            // Starts as a failure with errMsg "失败", so each early return reports failure; only the
            // path that runs the price query sets bResult true.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            decimal price = 0;
            if (itemNo == null || itemNo.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else
            {
                //获取商品Model
                bi_t_item_infoResult model = (new BizGoods()).GetInfo(itemNo.item_no);
                //判断商品是否存在
                if (model == null || model.item_subno == null)
                {
                    result.errMsg = "商品ID:" + itemNo.item_no + " 不存在!";
                    return result;
                }
                // Gives the highest in_prc among the item's ic_t_fifo_in rows with In_TRANS 'A',
                // or its view_item_info item_price when there are none. The In_TRANS test sits in
                // the ON clause, so the item row survives the left join with a NULL max that
                // ISNULL replaces. For example, batches at 3.20 and 3.80 give 3.80, and no batches
                // give item_price.
                string strSql = string.Format("select isnull(max(a.in_prc),b.item_price) as max_price  from view_item_info b left join ic_t_fifo_in a on b.item_no=a.item_no  and a.In_TRANS='A'  where  b.item_no='{0}' group by b.item_price ", SqlText(model.item_no));
                Log.WriteDebug(typeof(BizGoods), "直配单批次最高价：" + strSql);
                // GetSingle reads the first value of the grouped result, one row per item_price of
                // the item; ToDecimalEx turns it into the decimal returned.
                price = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql));
                // oResult holds the decimal itself, not a JSON string as in the query methods.
                result.oResult = price;
                result.bResult = true;
                result.errMsg = "成功";
                return result;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Throws NotImplementedException on every call instead of returning a Result, with the
        /// same message as SelectBTDetail, SelectTQMaster and SelectTQDetail below.
        /// </summary>
        public override Result SelectBTMaster(PosOrderParam param)
        {
            throw new NotImplementedException("该版本无此功能");
        }

        public override Result SelectBTDetail(PosOrderParam param)
        {
            throw new NotImplementedException("该版本无此功能");
        }

        public override Result SelectTQMaster(PosOrderParam param)
        {
            throw new NotImplementedException("该版本无此功能");
        }

        public override Result SelectTQDetail(PosOrderParam param)
        {
            throw new NotImplementedException("该版本无此功能");
        }
    }
}
