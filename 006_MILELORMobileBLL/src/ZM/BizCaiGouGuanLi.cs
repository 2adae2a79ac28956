using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 处理采购业务 过程行为
    /// </summary>
    public class BizCaiGouGuanLi : ICaiGouGuanLi
    {
        /// <summary>
        /// Scratch holder for the error code of the current call; every method assigns it
        /// immediately before converting it to text for Result.sErrCode, so its earlier value is
        /// never read.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlStr(string value)
        {
            // Doubles each single quote so a value placed between '...' in the SQL stays one
            // string literal; for example O'Neil becomes O''Neil. A null input stays null, and
            // AppendFormat renders a null argument as an empty string, so the SQL then compares
            // against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        #region  采购计划单关联查询
        /// <summary>
        /// 反回采购计划单 主信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="approve_flag">审核标记</param>
        /// <param name="branchNo">管理门市</param>
        /// <param name="sheetNo">采购计划单号</param>
        /// <param name="beginDate">单据起始日期</param>
        /// <param name="endDate">单据结束日期</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectJhMaster(PosOrderParam param)
        {
            // bResult starts false and stays false only on the softid rejection below; both the
            // found and not-found paths later set it to true.
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            // Rejects a null param, a softid with no value, and any softid other than -4. The
            // early return leaves sErrCode unset and oResult empty, so callers can tell this case
            // apart from an empty query result.
            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // The selected columns are the only data that reaches the cg_t_plan_master objects
            // built by JsonHelp below; a column dropped here cannot be filled in later.
            _Sql.Append(" SELECT a.sheet_no,a.branch_no,a.deal_man,a.trans_no,a.oper_id,a.oper_Date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.cm_branch  ");
            _Sql.Append(" FROM cg_t_plan_master a ");
            // Every optional filter below starts with AND, so this base WHERE clause must stay in
            // front of them.
            _Sql.Append(" WHERE a.trans_no = 'JT'  "); //明确查询 采购计划单

            #region 根据标记来查询 审核状态
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL maps a NULL approve_flag to '0', so a filter of '0' returns both rows
                // stored as '0' and rows with no flag, while a filter of '1' never matches NULL
                // rows.
                _Sql.AppendFormat("   AND ISNULL(a.approve_flag,'0')='{0}' ", SqlStr(param.approve_flag));
            }
            #endregion

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // Compares only the first two characters of branch_no with the whole branchNo, or
                // with '*'. With branchNo "01", branches "0101" and "0123" match, and so does a
                // row whose branch_no is exactly '*'. A branchNo longer than two characters, such
                // as "0101", can never equal a two-character prefix, so only the '*' rows come
                // back.
                _Sql.AppendFormat(" And left(a.branch_no,2) in ('{0}','*')", SqlStr(param.branchNo));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // A substring match: sheetNo "123" also returns "JT0001234" and any other plan
                // number that contains those characters.
                _Sql.AppendFormat(" and a.sheet_no like '%{0}%'", SqlStr(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                _Sql.AppendFormat(" and a.oper_id='{0}'", SqlStr(param.oper_id));
            }
            // The end bound is applied only inside the begin-date branch, so an endDate sent
            // without a beginDate is ignored. Both bounds are inclusive, and the date strings are
            // handed to SQL Server as text for it to convert.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                _Sql.AppendFormat(" and a.[oper_date] >= '{0}'", SqlStr(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    _Sql.AppendFormat(" and a.[oper_date] <= '{0}'", SqlStr(param.endDate));
                }
            }

            // Writes the complete SQL text to the debug log before execution, so the exact
            // statement for a failing call can be recovered from the log.
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购计划单查询主表 参数sql： " + _Sql.ToString());
            dtLt = DbHelperSQL.QueryTable(_Sql.ToString());

            // A null table, a null Rows collection or zero rows all lead to the not-found branch.
            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
                List<cg_t_plan_master> planList = JsonHelp.DataTableChangeList<cg_t_plan_master>(dtLt);
                resLt.oResult = JsonHelp.ToString<List<cg_t_plan_master>>(planList);
            }
            else
            {
                // Not-found is reported as mssql_Nulldata with oResult left unset, while bResult
                // below still becomes true; callers must check sErrCode to tell an empty answer
                // from a filled one.
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        /// 反回采购计划单 明细信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sheetNo">采购计划单号</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectJhDetail(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            // Same softid gate as the master query. sheetNo itself is not checked: a null or blank
            // value turns into sheet_no = '' in the SQL and normally ends in the not-found branch.
            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // Quantity is converted only when approve_flag is '1': it is divided by unit_factor
            // and rounded to four decimals. For example, an approved line with plan_qty 24 and
            // unit_factor 12 returns 2.0000, while an unapproved line returns 24 unchanged.
            _Sql.Append("SELECT a.flow_id,a.sheet_no,a.item_no, case approve_flag when '1' then cast((a.plan_qty/a.unit_factor) as numeric(18,4))  else a.plan_qty  end as plan_qty,a.other1,a.num1,a.num2,a.num3,a.unit_no,a.unit_factor,a.barcode,a.sup_no,a.price,");
            _Sql.Append("b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname, b.item_size, b.item_barcode ");
            // The inner join to cg_t_plan_master with trans_no 'JT' keeps only lines whose header
            // is a plan sheet. The comma join to view_item_info, tied together in the WHERE
            // clause, drops lines whose item_no is missing from that view.
            _Sql.Append(" FROM cg_t_plan_detail a inner join cg_t_plan_master t on t.trans_no = 'JT' and t.sheet_no=a.sheet_no, view_item_info b ");
            _Sql.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no = '{0}' ", SqlStr(param.sheetNo));

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购计划单查询明细表 参数sql： " + _Sql.ToString());
            dtLt = DbHelperSQL.QueryTable(_Sql.ToString());

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
                // Rows are mapped by JsonHelp rather than by hand, so the shape of the output
                // follows the selected columns and the cg_t_plan_detail type.
                List<cg_t_plan_detail> planList = JsonHelp.DataTableChangeList<cg_t_plan_detail>(dtLt);
                resLt.oResult = JsonHelp.ToString<List<cg_t_plan_detail>>(planList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }
        #endregion

        #region  采购订货关联查询
        /// <summary>
        /// 反回采购订货单 主信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sup_no">供应商</param>
        /// <param name="approve_flag">审核标记</param>
        /// <param name="branchNo">业务门市</param>
        /// <param name="sheetNo">采购计划单号</param>
        /// <param name="beginDate">单据起始日期</param>
        /// <param name="endDate">单据结束日期</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPoMaster(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // memo, order_status and del_flag are qualified with T1; the other column names are
            // written without a table prefix.
            _Sql.Append(" SELECT sheet_no,branch_no,sup_no,order_man,total_amount,approve_flag,oper_id,oper_date,valid_date,T1.memo,approve_date,T1.order_status,T1.del_flag ");
            _Sql.Append(" FROM co_t_order_main T1 ");
            _Sql.Append(" WHERE T1.trans_no = 'P' ");  //明确查采购订货单

            #region 增加入库验收单生成后，此订货单将不再出现
            // An order is hidden only when its order_status is '2' and some inout master row
            // carries its sheet_no as voucher_no. An order with any other status stays in the list
            // even if a receiving sheet already references it.
            _Sql.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T1.sheet_no=T5.voucher_no and T1.order_status='2' ) ");
            #endregion


            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // Supplier filtering is an exact match on T1.sup_no.
                _Sql.AppendFormat(" and T1.sup_no='{0}'", SqlStr(param.sup_no));
            }

            #region 根据标记来查询 审核状态 是否作废状态
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                _Sql.AppendFormat("   AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlStr(param.approve_flag));
            }
            #endregion

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // A prefix match, unlike the two-character rule of the plan query. branchNo "01"
                // matches "01", "0101" and "01A", but not a '*' branch.
                _Sql.AppendFormat(" and T1.branch_no like '{0}%'", SqlStr(param.branchNo));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // An exact sheet number, unlike the substring search used for plan sheets.
                _Sql.AppendFormat(" and T1.sheet_no='{0}'", SqlStr(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                _Sql.AppendFormat(" and T1.oper_id='{0}'", SqlStr(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                _Sql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlStr(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    _Sql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlStr(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购订货查询主表 参数sql： " + _Sql.ToString());
            dtLt = DbHelperSQL.QueryTable(_Sql.ToString());

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
                // Uses a hand-written mapping because several columns land in differently named
                // model properties, such as total_amount to sheet_amt and order_man to deal_man.
                List<po_masterResult> poList = DataRowToPoModel(dtLt);

                resLt.oResult = JsonHelp.ToString<List<po_masterResult>>(poList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }
        /// <summary>
        ///  把数据行转换为
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.po_masterResult> DataRowToPoModel(DataTable dts)
        {
            // Builds one po_masterResult per row in table order; an empty table yields an empty
            // list, though SelectPoMaster only calls this with at least one row.
            List<po_masterResult> Modelist = new List<po_masterResult>();

            po_masterResult Model = null;
            foreach (DataRow dr in dts.Rows)
            {
                Model = new MILELOR.Mobile.Model.po_masterResult();
                // Stamps the same fixed softid that the query methods require, so every returned
                // object carries the value that passed the gate.
                Model.softid = -4; //企业标识
                Model.sheet_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["sheet_no"]);//采购订货单号
                Model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                Model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                Model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                Model.deal_man = UtilityHandler.ToStringEx(dr["order_man"]);
                Model.sup_no = UtilityHandler.ToStringEx(dr["sup_no"]);
                // An absent database value arrives as DBNull.Value rather than null, so the
                // emptiness test on the string form is what decides whether DateTime.Parse runs.
                // Parsing follows the current culture, and text it cannot read throws and ends the
                // whole call.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    Model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                    Model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                Model.approve_flag = MILELOR.Utility.UtilityHandler.ToStringEx(dr["approve_flag"]);
                // The order_status column is exposed as order_flag, and memo below as m_memo.
                Model.order_flag = UtilityHandler.ToStringEx(dr["order_status"]);
                Model.m_memo = UtilityHandler.ToStringEx(dr["memo"]);
                Model.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);
                Modelist.Add(Model);
            }
            return Modelist;
        }

        

        /// <summary>
        /// 反回采购订货单 明细信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sheetNo">采购计划单号</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPoDetail(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            // Same softid gate; sheetNo is used without a blank check, so a missing number queries
            // sheet_no = '' and normally returns the not-found result.
            if (param == null ||  !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // The outer query prefixes the resolved item code with 'S'. If the inner memo is NULL,
            // the concatenation is NULL too, under SQL Server's default null-concatenation
            // setting, and the mapper then reads it as an empty string.
            _Sql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
            _Sql.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price ,aa.real_nprice,aa.sub_namt,aa.tax_rate,aa.tax_amt ");
            _Sql.Append(" from ( ");
            // When the matched unit row's memo is '基本单位' the unit row's own item_no is used;
            // otherwise its memo is used. With no matching unit row, the left join leaves memo
            // NULL.
            _Sql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");

            // Received quantity is divided by unit_factor only when approve_flag is '1'; real_qty
            // 36 with unit_factor 12 on an approved order returns 3.0000.
            _Sql.Append(" unit_no,a.unit_factor,a.discount,in_price,case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,sub_amount,c.valid_date,a.other1,a.barcode,");


            // Ordered quantity follows the same approval rule as real_qty, so both quantities
            // share one unit within a single row.
            _Sql.Append(" case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as   order_qnty,a.source_price ,a.real_nprice,a.sub_namt,a.tax_rate,a.tax_amt ");
            // A unit row matches when its item_no or its memo equals the order line's item_no and
            // the unit_factor is the same. If several unit rows match, the order line appears once
            // for each match.
            _Sql.Append(" FROM co_t_order_child a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");
            // The header join supplies approve_flag and valid_date. Only the sheet number limits
            // the lines; unlike the plan detail query, no transaction-type condition is applied.
            _Sql.AppendFormat(" left join co_t_order_main c on a.sheet_no=c.sheet_no WHERE a.sheet_no='{0}' ", SqlStr(param.sheetNo));
            // aa.memo here is the un-prefixed code from the subquery, so item_subno is looked up
            // with the raw code, while the returned memo column carries the 'S' prefix.
            _Sql.Append(" )aa left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购订货查询明细表 参数sql： " + _Sql.ToString());
            dtLt = DbHelperSQL.QueryTable(_Sql.ToString());

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
                List<po_detailResult> poList = ToPoDetalModel(dtLt);
                resLt.oResult = JsonHelp.ToString<List<po_detailResult>>(poList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        /// Maps order lines column by column into po_detailResult, one object per row in table
        /// order.
        /// </summary>
        public List<MILELOR.Mobile.Model.po_detailResult> ToPoDetalModel(DataTable dts)
        {
            List<po_detailResult> poDetal = new List<po_detailResult>();

            po_detailResult detalMode = null;
            foreach (DataRow dr in dts.Rows)
            {
                detalMode = new MILELOR.Mobile.Model.po_detailResult();
                detalMode.softid = -4; //企业标识
                detalMode.sheet_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["sheet_no"]); //采购订货单号
                detalMode.sheet_sort = MILELOR.Utility.UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // DataRow's indexer yields DBNull.Value for missing data and DBNull.ToString()
                // returns an empty string, so a line without a resolved code gets an empty
                // item_id, not null. Otherwise item_id is the 'S'-prefixed code from the query.
                detalMode.item_id = dr["memo"].ToString();
                detalMode.barcode = dr["barcode"].ToString();
                //取商品小编码
                detalMode.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                // unit_factor fills both max_pack here and curr_pack further down; the two values
                // are always equal in this mapping.
                detalMode.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                detalMode.unit_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["unit_no"]);
                // order_qnty becomes sub_qty and, below, real_qty becomes so_qty; both are already
                // divided by unit_factor for approved orders.
                detalMode.sub_qty = UtilityHandler.ToDecimalEx(dr["order_qnty"]);
                detalMode.real_prc = UtilityHandler.ToDecimalEx(dr["in_price"]);
                detalMode.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                detalMode.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                    detalMode.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                detalMode.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                detalMode.so_qty = UtilityHandler.ToDecimalEx(dr["real_qty"]);
                //主单位要读取此件数
                detalMode.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);

                // source_price goes to org_prc; the remaining tax-related columns copy straight
                // across under their own names.
                detalMode.org_prc = MILELOR.Utility.UtilityHandler.ToDecimalEx(dr["source_price"]);
                detalMode.real_nprice = MILELOR.Utility.UtilityHandler.ToDecimalEx(dr["real_nprice"]);
                detalMode.sub_namt = MILELOR.Utility.UtilityHandler.ToDecimalEx(dr["sub_namt"]);
                detalMode.tax_rate = MILELOR.Utility.UtilityHandler.ToDecimalEx(dr["tax_rate"]);
                detalMode.tax_amt = MILELOR.Utility.UtilityHandler.ToDecimalEx(dr["tax_amt"]);
                poDetal.Add(detalMode);
            }
            return poDetal;
        }
        #endregion

        #region  采购验收关联查询
        /// <summary>
        /// 反回采购验 主信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sup_no">供应商</param>
        /// <param name="approve_flag">审核标记</param>
        /// <param name="branchNo">业务门市</param>
        /// <param name="sheetNo">采购验收单号</param>
        /// <param name="beginDate">单据起始日期</param>
        /// <param name="endDate">单据结束日期</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPiMaster(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            _Sql.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag ");
            _Sql.Append(" FROM ic_t_inout_store_master T1 ");
            // trans_no 'A' selects receiving sheets, and del_flag '0' keeps only rows with that
            // exact flag; a NULL del_flag is excluded.
            _Sql.Append(" WHERE T1.trans_no = 'A'   and del_flag='0' ");       //明确查采购入库单
            // Hides a receiving sheet whenever any inout master row, of any transaction type,
            // names it as its voucher_no. Unlike the order query, no status condition is attached.
            _Sql.Append(" AND NOT EXISTS(SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T1.sheet_no=T5.voucher_no) ");


            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The caller's sup_no is compared with supcust_no, the column this table uses for
                // the business partner.
                _Sql.AppendFormat(" and T1.supcust_no='{0}'", SqlStr(param.sup_no));
            }

            #region 根据标记来查询 审核状态 是否作废状态
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                _Sql.AppendFormat("   AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlStr(param.approve_flag));
            }
            #endregion

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // A prefix match on branch_no, the same rule as the order query.
                _Sql.AppendFormat(" and T1.branch_no like '{0}%'", SqlStr(param.branchNo));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                _Sql.AppendFormat(" and T1.sheet_no='{0}'", SqlStr(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                _Sql.AppendFormat(" and T1.oper_id='{0}'", SqlStr(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                _Sql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlStr(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    _Sql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlStr(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购入库查询主单 参数sql： " + _Sql.ToString());
            dtLt = DbHelperSQL.QueryTable(_Sql.ToString());

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
               

                // Hand-written mapping because supcust_no, other2 and total_amount are exposed
                // under different property names.
                List<pi_masterResult> piList = DataRowToPiModel(dtLt);

                resLt.oResult = JsonHelp.ToString<List<pi_masterResult>>(piList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        ///  把数据行转换为对象
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.pi_masterResult> DataRowToPiModel(DataTable dts)
        {
            List<pi_masterResult> Modelist = new List<pi_masterResult>();

            pi_masterResult Model = null;
            foreach (DataRow dr in dts.Rows)
            {
                Model = new MILELOR.Mobile.Model.pi_masterResult();
                Model.softid = -4; //企业标识
                Model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);//采购入库单号
                Model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                Model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                Model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                // supcust_no is exposed as sup_no for receiving sheets; the customer-return mapper
                // exposes the same column as cust_no.
                Model.sup_no = UtilityHandler.ToStringEx(dr["supcust_no"]);
                Model.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    Model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));

                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                    Model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));

                // pay_date follows the same empty-check-then-parse rule as the other dates and is
                // left unset when absent.
                if (dr["pay_date"] != null && UtilityHandler.ToStringEx(dr["pay_date"]) != "")
                    Model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["pay_date"]));

                Model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                Model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                // other2 becomes the sheet memo; for order sheets the memo comes from a memo
                // column instead.
                Model.m_memo = UtilityHandler.ToStringEx(dr["other2"]);
                Model.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);
                Modelist.Add(Model);
            }
            return Modelist;
        }

        /// <summary>
        /// 反回采购验收单 明细信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sheetNo">采购单号</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPiDetail(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            // Same softid gate. The detail query joins to a master with trans_no 'A', so a sheet
            // number from another document type returns no rows.
            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();
            // memo gets the same 'S' prefix as on order lines; the join to bi_t_item_info further
            // down uses the un-prefixed code.
            _Sql.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            _Sql.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            // Both amounts use the converted quantity. For an approved line with in_qty 24,
            // unit_factor 12, cost_price 30 and source_price 35, sale_qnty is 2, cost_amt 60.0000
            // and org_amt 70.0000. For an unapproved line the stored in_qty is used as is.
            _Sql.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.real_nprice,aa.sub_namt,aa.tax,aa.tax_amt  ");
            _Sql.Append("from ( ");
            // Same code resolution as on order lines: the unit row's item_no when its memo is
            // '基本单位', otherwise that memo, or NULL when no unit row matches.
            _Sql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            _Sql.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price,");
            // Only in_qty is divided by unit_factor here; ret_qnty is passed through as stored
            // even on approved sheets, whereas the customer-return query divides both.
            _Sql.Append(" case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price,ret_qnty,sub_amount,a.real_nprice,a.sub_namt,a.tax,a.tax_amt  ");
            // The inner join with trans_no 'A' keeps receiving lines only. The unit join can
            // repeat a line when more than one unit row matches item_no or memo with the same
            // unit_factor.
            _Sql.Append(" FROM ic_t_inout_store_detail a  inner join ic_t_inout_store_master t on t.trans_no = 'A' and t.sheet_no=a.sheet_no left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor ");
            _Sql.AppendFormat(" WHERE a.sheet_no='{0}'", SqlStr(param.sheetNo));
            _Sql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购入库查询明细 参数sql： " + _Sql.ToString());
            dtLt = DbHelperSQL.QueryTable(_Sql.ToString());

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
               
                // The row-to-object mapping below renames several columns, so this step cannot be
                // swapped for the generic JsonHelp mapping without changing the output property
                // names.
                List<pi_detailResult> piList = ToPiDetalModel(dtLt);
                resLt.oResult = JsonHelp.ToString<List<pi_detailResult>>(piList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        /// Maps receiving lines into pi_detailResult, one object per row in table order.
        /// </summary>
        public List<MILELOR.Mobile.Model.pi_detailResult> ToPiDetalModel(DataTable dts)
        {
            List<pi_detailResult> piDetal = new List<pi_detailResult>();

            pi_detailResult detalMode = null;

            foreach (DataRow dr in dts.Rows)
            {
                detalMode = new MILELOR.Mobile.Model.pi_detailResult();
                detalMode.softid = -4; //企业标识
                detalMode.sheet_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["sheet_no"]);
                detalMode.sheet_sort = MILELOR.Utility.UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // Unlike the order-line mapper, memo is read through ToStringEx here; the value is
                // the 'S'-prefixed code.
                detalMode.item_id = MILELOR.Utility.UtilityHandler.ToStringEx(dr["memo"]);
                detalMode.barcode = dr["barcode"].ToString();
                //取商品小编码
                detalMode.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                detalMode.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                detalMode.unit_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["unit_no"]);
                // The converted sale_qnty becomes sub_qty and valid_price becomes real_prc.
                detalMode.sub_qty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                detalMode.real_prc = UtilityHandler.ToDecimalEx(dr["valid_price"]);
                detalMode.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                detalMode.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                // This date check uses ToString directly. DBNull gives an empty string, so a
                // missing value is skipped just as in the other mappers.
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                    detalMode.valid_date = DateTime.Parse(dr["valid_date"].ToString());
                detalMode.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                // ret_qnty is stored in the property named in_qty; the names cross over, so a
                // change here must follow the column, not the property name.
                detalMode.in_qty = UtilityHandler.ToDecimalEx(dr["ret_qnty"]);
                detalMode.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                detalMode.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                // voucher_sheet_sort is converted to an int and links the line to a row of its
                // source document.
                detalMode.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);

                detalMode.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]); //未税取价
                // org_amt and cost_amt are the four-decimal products computed in SQL, not
                // recalculated from the mapped prices.
                detalMode.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);
                detalMode.cost_prc = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                detalMode.cost_amt = UtilityHandler.ToDecimalEx(dr["cost_amt"]);
                detalMode.real_nprice = UtilityHandler.ToDecimalEx(dr["real_nprice"]);
                detalMode.sub_namt = UtilityHandler.ToDecimalEx(dr["sub_namt"]);
                detalMode.tax = UtilityHandler.ToDecimalEx(dr["tax"]);
                detalMode.tax_amt = UtilityHandler.ToDecimalEx(dr["tax_amt"]);
                piDetal.Add(detalMode);
            }
            return piDetal;
        }

        #endregion

        #region  客户退货关联查询
        /// <summary>
        /// 反回 客户退货 主信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sup_no">供应商</param>
        /// <param name="approve_flag">审核标记</param>
        /// <param name="branchNo">业务门市</param>
        /// <param name="sheetNo">单号</param>
        /// <param name="beginDate">单据起始日期</param>
        /// <param name="endDate">单据结束日期</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectRoMaster(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null ||  !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            _Sql.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag ");
            _Sql.Append(" FROM ic_t_inout_store_master T1 ");
            // trans_no 'F' selects customer returns, with the same exact del_flag '0' rule as
            // receiving sheets. There is no voucher-based exclusion here, so a return stays listed
            // even if another sheet references it.
            _Sql.Append(" WHERE T1.trans_no='F'  and del_flag='0' "); //明确查客户退货


            if (!string.IsNullOrWhiteSpace(param.sup_no))//此处为客户代码
            {
                // The parameter is named sup_no but is compared with supcust_no, which on these
                // sheets holds the customer.
                _Sql.AppendFormat(" and T1.supcust_no='{0}'", SqlStr(param.sup_no));
            }

            #region 根据标记来查询 审核状态 是否作废状态
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                _Sql.AppendFormat("   AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlStr(param.approve_flag));
            }
            #endregion

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // A prefix match on branch_no, as in the order and receiving queries.
                _Sql.AppendFormat(" and T1.branch_no like '{0}%'", SqlStr(param.branchNo));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                _Sql.AppendFormat(" and T1.sheet_no='{0}'", SqlStr(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                _Sql.AppendFormat(" and T1.oper_id='{0}'", SqlStr(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                _Sql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlStr(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    _Sql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlStr(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 客户退货查询主单 参数sql： " + _Sql.ToString());
            dtLt = DbHelperSQL.QueryTable(_Sql.ToString());

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
                

                // Hand-written mapping so that supcust_no can be exposed as cust_no.
                List<ro_masterResult> roList = DataRowToRoModel(dtLt);

                resLt.oResult = JsonHelp.ToString<List<ro_masterResult>>(roList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        ///  把数据行转换为对象
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.ro_masterResult> DataRowToRoModel(DataTable dts)
        {
            List<ro_masterResult> Modelist = new List<ro_masterResult>();

            ro_masterResult Model = null;
            foreach (DataRow dr in dts.Rows)
            {
                Model = new MILELOR.Mobile.Model.ro_masterResult();
                Model.softid = -4; //企业标识
                Model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                Model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                Model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                Model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                // The business-partner column is exposed as cust_no here, whereas the receiving
                // mapper exposes it as sup_no.
                Model.cust_no = UtilityHandler.ToStringEx(dr["supcust_no"]);
                Model.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    Model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));

                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                    Model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));

                if (dr["pay_date"] != null && UtilityHandler.ToStringEx(dr["pay_date"]) != "")
                    Model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["pay_date"]));

                Model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                Model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                Model.m_memo = UtilityHandler.ToStringEx(dr["other2"]);
                Model.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);
                Modelist.Add(Model);
            }
            return Modelist;
        }

        /// <summary>
        /// 反回客户退货单 明细信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sheetNo">采购单号</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectRoDetail(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            // Same softid gate; the detail query joins to a header with trans_no 'F', so sheet
            // numbers of other types return nothing.
            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();
            // Same outer shape as the receiving detail query: 'S'-prefixed memo, and cost_amt and
            // org_amt computed from the converted sale_qnty.
            _Sql.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            _Sql.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            _Sql.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.real_nprice,aa.sub_namt,aa.tax,aa.tax_amt  ");
            _Sql.Append("from ( ");
            _Sql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            _Sql.Append("barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price,");
            // On approved sheets in_qty is divided by unit_factor, for example 24 / 12 = 2.0000,
            // and the result is then used for cost_amt and org_amt.
            _Sql.Append(" case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price, ");
            // Unlike the receiving query, ret_qnty is also divided on approved sheets, so both
            // returned quantities use the same unit.
            _Sql.Append(" case approve_flag when '1' then cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty,sub_amount,a.real_nprice,a.sub_namt,a.tax,a.tax_amt  ");
            // The header join with trans_no 'F' and the unit lookup match on item_no or memo plus
            // unit_factor, which can repeat a line when several unit rows fit.
            _Sql.Append(" FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'F' and t.sheet_no=a.sheet_no left join  bi_t_item_unit b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
            _Sql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlStr(param.sheetNo));
            _Sql.Append(") aa  left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "客户退货查询明细 参数sql： " + _Sql.ToString());
            dtLt = DbHelperSQL.QueryTable(_Sql.ToString());

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
                List<ro_detailResult> roList = ToRoDetalModel(dtLt);
                resLt.oResult = JsonHelp.ToString<List<ro_detailResult>>(roList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        /// Same column-to-property mapping as ToPiDetalModel, filling ro_detailResult, including
        /// ret_qnty into in_qty.
        /// </summary>
        public List<MILELOR.Mobile.Model.ro_detailResult> ToRoDetalModel(DataTable dts)
        {
            List<ro_detailResult> roDetal = new List<ro_detailResult>();

            ro_detailResult detalMode = null;

            foreach (DataRow dr in dts.Rows)
            {
                detalMode = new MILELOR.Mobile.Model.ro_detailResult();
                detalMode.softid = -4; //企业标识
                detalMode.sheet_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["sheet_no"]);
                detalMode.sheet_sort = MILELOR.Utility.UtilityHandler.ToIntEx(dr["sheet_sort"]);
                detalMode.item_id = MILELOR.Utility.UtilityHandler.ToStringEx(dr["memo"]);
                detalMode.barcode = dr["barcode"].ToString();

                //取商品小编码
                detalMode.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);

                detalMode.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                detalMode.unit_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["unit_no"]);
                detalMode.sub_qty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                detalMode.real_prc = UtilityHandler.ToDecimalEx(dr["valid_price"]);
                detalMode.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                detalMode.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                    detalMode.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                detalMode.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                // ret_qnty, already divided for approved sheets, lands in in_qty.
                detalMode.in_qty = UtilityHandler.ToDecimalEx(dr["ret_qnty"]);
                detalMode.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                detalMode.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);

                detalMode.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
                detalMode.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]); //未税取价
                detalMode.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);
                detalMode.cost_prc = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                detalMode.cost_amt = UtilityHandler.ToDecimalEx(dr["cost_amt"]);
                detalMode.real_nprice = UtilityHandler.ToDecimalEx(dr["real_nprice"]);
                detalMode.sub_namt = UtilityHandler.ToDecimalEx(dr["sub_namt"]);
                detalMode.tax = UtilityHandler.ToDecimalEx(dr["tax"]);
                detalMode.tax_amt = UtilityHandler.ToDecimalEx(dr["tax_amt"]);
                roDetal.Add(detalMode);
            }
            return roDetal;
        }
        #endregion

        #region
        /// <summary>
        /// 采购订货-逻辑接口
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPoMasterAndDetail(List<poUpdata> models)
        {
            // Reprices a batch of uploaded order sheets. For each line it looks up the item,
            // settles the pack size, asks Pr_GetTransPrice for the unit price and recomputes line
            // and sheet amounts. The objects inside models are edited in place and then serialized
            // back. This method itself runs no insert or update; it only reads through lookups and
            // the procedure call.
            MILELOR.Mobile.Model.Result resLt = new MILELOR.Mobile.Model.Result();

            // One variable is reused across lines, but a new SqlParameter array is assigned to it
            // for every line.
            SqlParameter[] parameters = null;
            // A null models list throws from the foreach. An empty list skips the loop and still
            // reports success with an empty JSON array.
            foreach (var poUpd in models)
            {
                // The first sheet that fails the softid check ends the whole call. Sheets before
                // it have already been repriced in place, but nothing is serialized, so the caller
                // gets only the error message.
                if (poUpd.master == null || poUpd.master.softid != -4)
                {
                    resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return resLt;
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [co_t_order_main表] 企业ID：" + poUpd.master.softid + ",单号：" + poUpd.master.sheet_no);
                // Starts at zero for each sheet and collects only amounts of lines that the
                // procedure priced; the uploaded sheet_amt is logged next and then replaced.
                decimal sheet_amt = 0;
                string branchNo = poUpd.master.branch_no;
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + poUpd.master.sheet_amt);
                // A null detail list on any sheet throws here.
                foreach (var de in poUpd.detail)
                {
                    //根据PK号查询
                    bi_t_item_infoResult item = new BizGoods().GetInfo(de.item_id);
                    // An unknown item, or one without item_subno, ends the whole batch with a
                    // message naming the item_id. Lines and sheets already processed keep their
                    // new prices in memory but are not returned.
                    if (item == null || item.item_subno == null)
                    {
                        resLt.errMsg = "采购订货单 与其关联的商品ID:" + de.item_id + " 不存在!";
                        return resLt;
                    }

                    // The pack size is replaced only when the upload says 1 and the item_id starts
                    // with uppercase "PK". For example, "PK1001" with max_pack 1 takes the value
                    // from GetItemUnit. "pk1001", or any id with max_pack 6, keeps the uploaded
                    // value. The length test keeps Substring from throwing on ids shorter than two
                    // characters.
                    if (de.max_pack == 1)
                    {
                        if (de.item_id.Length >= 2 && de.item_id.Substring(0, 2) == "PK")
                        {
                            de.max_pack = new BizGoods().GetItemUnit(de.item_id);
                        }

                    }

                    //调用存储过程查其价底，改出单价
                    parameters = new SqlParameter[]{
                        
                        new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
                        new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
                        new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
                        new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
                        new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount",SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)
                    };

                    // Tells the procedure which transaction kind to price. Declared sizes also
                    // limit what is sent: strings longer than 4, 10 or 13 characters for branch,
                    // supplier and item are cut to those lengths by SqlClient.
                    parameters[0].Value = "po";
                    parameters[1].Value = branchNo;
                    parameters[2].Value = poUpd.master.sup_no;
                    // Sends the item_no from the looked-up record, not the uploaded item_id,
                    // together with the settled pack size.
                    parameters[3].Value = item.item_no;
                    parameters[4].Value = de.max_pack;
                    // Discount and the extra argument are always the fixed values 1 and "/1";
                    // nothing from the upload changes them.
                    parameters[5].Value = 1;
                    parameters[6].Value = "/1";


                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + de.item_id + "; detail.real_prc =" + de.real_prc + ",unit_factor=" + de.max_pack);
                    // Runs the procedure and returns its result set in a DataSet whose table is
                    // named "table1".
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    // When the procedure returns no row, the line keeps its uploaded real_prc and
                    // sub_amt and adds nothing to sheet_amt.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {

                        DataTable dt = ds.Tables[0];

                        // Uses the second column of the first row as the unit price. decimal.Parse
                        // throws on text that is not a number, which aborts the whole batch.
                        de.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));

                        // The line amount is recomputed from the new price, for example 12.5 × 4 =
                        // 50.
                        de.sub_amt = UtilityHandler.ToDecimalEx(de.real_prc) * UtilityHandler.ToDecimalEx(de.sub_qty);

                        sheet_amt += UtilityHandler.ToDecimalEx(de.sub_amt);
                    }
                }
                // Overwrites the uploaded total with the sum of the repriced lines. With lines of
                // 50 and 30 and a third line the procedure did not price, sheet_amt becomes 80.
                poUpd.master.sheet_amt = sheet_amt;
            }

            // Serializes the whole edited list, so the caller receives every sheet with its new
            // prices and totals, along with the success message and mssql_OK.
            resLt.oResult = JsonHelp.ToString<List<poUpdata>>(models);
            resLt.errMsg = "上传成功！";
            errorEr = ErrorCode.mssql_OK;
            resLt.sErrCode = ((int)errorEr).ToString();
            resLt.bResult = true;

            return resLt;

        }

        /// <summary>
        /// 采购验收-逻辑接口
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPiMasterAndDetail(List<piUpdata> models)
        {
            // Same repricing flow as SelectPoMasterAndDetail, applied to receiving sheets and sent
            // to Pr_GetTransPrice under the "pi" transaction code.
            MILELOR.Mobile.Model.Result resLt = new MILELOR.Mobile.Model.Result();

            SqlParameter[] parameters = null;
            foreach (var piUpd in models)
            {
                // The first invalid softid stops the whole batch; sheets already processed are
                // modified in memory but not returned.
                if (piUpd.master == null || piUpd.master.softid != -4)
                {
                    resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return resLt;
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + piUpd.master.softid + ",单号：" + piUpd.master.sheet_no);
                decimal sheet_amt = 0;
                string branchNo = piUpd.master.branch_no;
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + piUpd.master.sheet_amt);
                // Each line is looked up, its pack size settled and its price replaced; a null
                // detail list throws.
                foreach (var de in piUpd.detail)
                {
                    //根据PK号查询
                    bi_t_item_infoResult item = new BizGoods().GetInfo(de.item_id);
                    // An unknown item ends the whole batch with a message that names the receiving
                    // sheet type and the item_id.
                    if (item == null || item.item_subno == null)
                    {
                        resLt.errMsg = "采购入库验收单 与其关联的商品ID:" + de.item_id + " 不存在!";
                        return resLt;
                    }

                    // The pack size is replaced only for ids starting with uppercase "PK" whose
                    // uploaded max_pack is exactly 1.
                    if (de.max_pack == 1)
                    {
                        if (de.item_id.Length >= 2 && de.item_id.Substring(0, 2) == "PK")
                        {
                            de.max_pack = new BizGoods().GetItemUnit(de.item_id);
                        }

                    }

                    //调用存储过程查其价底，改出单价
                    parameters = new SqlParameter[]{
                        
                        new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
                        new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
                        new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
                        new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
                        new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount",SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)
                    };

                    //pi代表采购验收
                    parameters[0].Value = "pi";
                    // Branch, supplier and item are sent with the same size limits as in the order
                    // version, so longer strings are cut to 4, 10 and 13 characters.
                    parameters[1].Value = branchNo;
                    parameters[2].Value = piUpd.master.sup_no;
                    parameters[3].Value = item.item_no;
                    parameters[4].Value = de.max_pack;
                    parameters[5].Value = 1;
                    parameters[6].Value = "/1";


                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + de.item_id + "; detail.real_prc =" + de.real_prc + ",unit_factor=" + de.max_pack);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    // A line the procedure does not price keeps its uploaded amounts and is left
                    // out of the new sheet total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {

                        DataTable dt = ds.Tables[0];

                        // The price is read from the second column of the first returned row; text
                        // that is not a number throws and aborts the batch.
                        de.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));

                        de.sub_amt = UtilityHandler.ToDecimalEx(de.real_prc) * UtilityHandler.ToDecimalEx(de.sub_qty);

                        sheet_amt += UtilityHandler.ToDecimalEx(de.sub_amt);
                    }

                }
                // Replaces the uploaded sheet total with the sum of the priced lines only.
                piUpd.master.sheet_amt = sheet_amt;
            }

            // Returns every edited sheet as JSON with the success message and mssql_OK.
            resLt.oResult = JsonHelp.ToString<List<piUpdata>>(models);
            resLt.errMsg = "上传成功！";
            errorEr = ErrorCode.mssql_OK;
            resLt.sErrCode = ((int)errorEr).ToString();
            resLt.bResult = true;

            return resLt;

        }

        /// <summary>
        /// 采购退货-逻辑接口
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectRoMasterAndDetail(List<roUpdata> models)
        {
            // Same repricing flow again, for return sheets, under the "ro" code. The loop variable
            // is named piUpd but holds roUpdata items.
            MILELOR.Mobile.Model.Result resLt = new MILELOR.Mobile.Model.Result();

            SqlParameter[] parameters = null;
            foreach (var piUpd in models)
            {
                // An invalid softid on any sheet ends the batch before later sheets are touched.
                if (piUpd.master == null || piUpd.master.softid != -4)
                {
                    resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return resLt;
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + piUpd.master.softid + ",单号：" + piUpd.master.sheet_no);
                decimal sheet_amt = 0;
                string branchNo = piUpd.master.branch_no;
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + piUpd.master.sheet_amt);
                foreach (var de in piUpd.detail)
                {
                    //根据PK号查询
                    bi_t_item_infoResult item = new BizGoods().GetInfo(de.item_id);
                    // A missing item stops the batch with a message that names the return sheet
                    // type.
                    if (item == null || item.item_subno == null)
                    {
                        resLt.errMsg = "采购退货单 与其关联的商品ID:" + de.item_id + " 不存在!";
                        return resLt;
                    }

                    if (de.max_pack == 1)
                    {
                        // Uppercase "PK" ids uploaded with max_pack 1 take their pack size from
                        // GetItemUnit; all others keep the uploaded value.
                        if (de.item_id.Length >= 2 && de.item_id.Substring(0, 2) == "PK")
                        {
                            de.max_pack = new BizGoods().GetItemUnit(de.item_id);
                        }

                    }

                    //调用存储过程查其价底，改出单价
                    parameters = new SqlParameter[]{
                        
                        new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
                        new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
                        new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
                        new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
                        new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount",SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)
                    };

                    // The procedure receives "ro" as the transaction code, with the sheet's branch
                    // and sup_no and the looked-up item_no.
                    parameters[0].Value = "ro";
                    parameters[1].Value = branchNo;
                    parameters[2].Value = piUpd.master.sup_no;
                    parameters[3].Value = item.item_no;
                    parameters[4].Value = de.max_pack;
                    parameters[5].Value = 1;
                    parameters[6].Value = "/1";


                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + de.item_id + "; detail.real_prc =" + de.real_prc + ",unit_factor=" + de.max_pack);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    // Lines without a procedure result keep their uploaded price and amount and do
                    // not count toward sheet_amt.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {

                        DataTable dt = ds.Tables[0];

                        de.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));

                        // Line amount is the procedure price times sub_qty, for example 8 × 3 =
                        // 24.
                        de.sub_amt = UtilityHandler.ToDecimalEx(de.real_prc) * UtilityHandler.ToDecimalEx(de.sub_qty);

                        sheet_amt += UtilityHandler.ToDecimalEx(de.sub_amt);
                    }

                }
                // The return sheet's total becomes the sum of its priced lines.
                piUpd.master.sheet_amt = sheet_amt;
            }

            // Serializes all edited return sheets back to the caller with the success message.
            resLt.oResult = JsonHelp.ToString<List<roUpdata>>(models);
            resLt.errMsg = "上传成功！";
            errorEr = ErrorCode.mssql_OK;
            resLt.sErrCode = ((int)errorEr).ToString();
            resLt.bResult = true;

            return resLt;

        }
        #endregion

        #region 客户退货计划关联查询
        /// <summary>
        /// 反回 客户退货计划 主信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sup_no">供应商</param>
        /// <param name="approve_flag">审核标记</param>
        /// <param name="branchNo">业务门市</param>
        /// <param name="sheetNo">单号</param>
        /// <param name="beginDate">单据起始日期</param>
        /// <param name="endDate">单据结束日期</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPlanMaster(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // num1 to num3 and create_branch are selected here, but the plan mapper does not copy
            // them to the result.
            _Sql.Append(" SELECT sheet_no,branch_no,deal_man,oper_id,oper_Date,valid_day,approve_flag,approve_man,approve_date,other1,other2,other3,num1,num2,num3,create_branch ");
            _Sql.Append(" FROM th_t_plan_master  ");
            // The always-true condition lets every optional filter below start with "and".
            _Sql.Append(" WHERE 1=1  ");


            if (!string.IsNullOrWhiteSpace(param.sup_no))//此处为客户代码
            {
                // Filters on supcust_no even though that column is not in the select list, so it
                // narrows the rows without appearing in the output.
                _Sql.AppendFormat(" and supcust_no='{0}'", SqlStr(param.sup_no));
            }

            #region 根据标记来查询 审核状态 是否作废状态
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // As in the other queries, a '0' filter also matches rows whose approve_flag is
                // NULL.
                _Sql.AppendFormat("   AND ISNULL(approve_flag,'0')='{0}' ", SqlStr(param.approve_flag));
            }
            #endregion

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // A prefix match on branch_no.
                _Sql.AppendFormat(" and branch_no like '{0}%'", SqlStr(param.branchNo));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                _Sql.AppendFormat(" and sheet_no='{0}'", SqlStr(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                _Sql.AppendFormat(" and oper_id='{0}'", SqlStr(param.oper_id));
            }
            // The end date applies only together with a begin date; both bounds are inclusive.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                _Sql.AppendFormat(" and [oper_date] >= '{0}'", SqlStr(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    _Sql.AppendFormat(" and [oper_date] <= '{0}'", SqlStr(param.endDate));
                }
            }

            // The SQL text is taken through UtilityHandler.ToStringEx here rather than
            // StringBuilder.ToString.
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 客户退货计划查询主单 参数sql： " + UtilityHandler.ToStringEx(_Sql));
            dtLt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(_Sql));

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
               

                // Hand-written mapping into plan_masterResult.
                List<plan_masterResult> roList = DataRowToPlanModel(dtLt);

                resLt.oResult = JsonHelp.ToString<List<plan_masterResult>>(roList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        ///  把数据行转换为对象
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.plan_masterResult> DataRowToPlanModel(DataTable dts)
        {
            List<plan_masterResult> Modelist = new List<plan_masterResult>();

            plan_masterResult Model = null;
            foreach (DataRow dr in dts.Rows)
            {
                Model = new MILELOR.Mobile.Model.plan_masterResult();
                Model.softid = -4; //企业标识
                Model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                Model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                Model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                Model.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                // The column is read as "oper_Date", matching the spelling in the select list.
                // DataTable column lookup by name ignores case when no other column differs only
                // by case.
                if (dr["oper_Date"] != null && UtilityHandler.ToStringEx(dr["oper_Date"]) != "")
                    Model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_Date"]));

                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                    Model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                // valid_day is read as a decimal, and approve_man and the three text extras copy
                // across unchanged.
                Model.valid_day = UtilityHandler.ToDecimalEx(dr["valid_day"]);
                Model.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                Model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                Model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                Model.other2 = UtilityHandler.ToStringEx(dr["other2"]);
                Model.other3 = UtilityHandler.ToStringEx(dr["other3"]);
                Modelist.Add(Model);
            }
            return Modelist;
        }

        /// <summary>
        /// 反回客户退货计划单 明细信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sheetNo">采购单号</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPlanDetail(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // Quantities, prices and amounts are returned as stored, with no unit_factor
            // conversion and no approval rule, unlike the order and receiving detail queries.
            _Sql.Append(" select a.sheet_no,a.sheet_sort,a.item_no,a.th_qty,a.th_prc,a.th_amt,a.sup_no,a.color_no,a.cm_no,a.batch_no,c.sup_name,c.sup_addr,c.sup_tel,a.unit_no,a.unit_factor,a.barcode, ");
            _Sql.Append(" a.source_price,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            _Sql.Append(" b.item_product_area,b.item_price,b.item_base_price,b.item_sale_price,b.item_vip_price,b.item_sup_no,b.item_counter_code,b.item_barcode,b.item_abc,b.item_sn_flag,b.item_valid_day  ");
            // Supplier name, address and phone come from a left join limited to supcust_flag 'S',
            // so a line whose supplier has no such record keeps a null sup_name instead of being
            // dropped. The comma join to view_item_info, tied in the WHERE clause, does drop lines
            // whose item is missing from that view.
            _Sql.Append(" FROM  th_t_plan_detail a left join bi_t_supcust_info c on c.supcust_no = a.sup_no and c.supcust_flag = 'S' and c.supcust_flag <> '0', view_item_info b  ");
            // A blank sheetNo becomes sheet_no = '' and normally returns the not-found result.
            _Sql.AppendFormat(" WHERE ( a.item_no = b.item_no ) and a.sheet_no='{0}' ", SqlStr(param.sheetNo));

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "客户退货计划查询明细 参数sql： " + UtilityHandler.ToStringEx(_Sql));
            dtLt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(_Sql));

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
                
                List<plan_detailResult> roList = ToPlanDetalModel(dtLt);
                resLt.oResult = JsonHelp.ToString<List<plan_detailResult>>(roList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        /// Maps return-plan lines into plan_detailResult. Only part of the selected item and
        /// supplier columns are copied; fields such as item_size and sup_addr are not carried over.
        /// </summary>
        public List<MILELOR.Mobile.Model.plan_detailResult> ToPlanDetalModel(DataTable dts)
        {
            List<plan_detailResult> roDetal = new List<plan_detailResult>();

            plan_detailResult detalMode = null;

            foreach (DataRow dr in dts.Rows)
            {
                detalMode = new MILELOR.Mobile.Model.plan_detailResult();
                detalMode.softid = -4; //企业标识
                detalMode.sheet_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["sheet_no"]);
                detalMode.sheet_sort = MILELOR.Utility.UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // item_no is passed through raw, with no 'S' prefix, unlike the order, receiving
                // and return line mappers.
                detalMode.item_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["item_no"]);
                detalMode.barcode = dr["barcode"].ToString();
                detalMode.item_subno = MILELOR.Utility.UtilityHandler.ToStringEx(dr["item_subno"]);
                detalMode.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                detalMode.unit_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["unit_no"]);
                // th_qty, th_prc and th_amt are copied without conversion, matching the
                // unconverted query.
                detalMode.th_qty = UtilityHandler.ToDecimalEx(dr["th_qty"]);

                detalMode.th_prc = UtilityHandler.ToDecimalEx(dr["th_prc"]);
                detalMode.source_price = UtilityHandler.ToDecimalEx(dr["source_price"]);
                detalMode.th_amt = UtilityHandler.ToDecimalEx(dr["th_amt"]);
                detalMode.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                detalMode.other2 = UtilityHandler.ToStringEx(dr["other2"]);
                detalMode.other3 = UtilityHandler.ToStringEx(dr["other3"]);
                detalMode.sup_no = UtilityHandler.ToStringEx(dr["sup_no"]);
                detalMode.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                detalMode.sup_name = UtilityHandler.ToStringEx(dr["sup_name"]);
                detalMode.item_clsno = UtilityHandler.ToStringEx(dr["item_clsno"]);
                detalMode.item_subname = UtilityHandler.ToStringEx(dr["item_subname"]);
                detalMode.item_brand = UtilityHandler.ToStringEx(dr["item_brand"]);
                detalMode.item_brandname = UtilityHandler.ToStringEx(dr["item_brandname"]);
                detalMode.cm_no = UtilityHandler.ToStringEx(dr["cm_no"]);
                detalMode.color_no = UtilityHandler.ToStringEx(dr["color_no"]);

                roDetal.Add(detalMode);
            }
            return roDetal;
        }
        #endregion

        #region  对账信息（采购单） 关联查询

        /// <summary>
        /// 查询 采购查询对账信息
        /// </summary>
        /// <param name="softid">与mms建立关系的id</param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectDMperiods(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");

        }

        /// <summary>
        /// 反回 采购查询对账信息 主信息
        /// </summary>
        /// <param name="softid">与mms建立关系的id</param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectDMQZZMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");

        }

        /// <summary>
        /// 反回 采购查询对账信息 明细信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectDMQZZDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");

        }


        #endregion

        #region 采购查询商户是否存在购销特价补差单
        /// <summary>
        /// 采购查询商户是否存在购销特价补差单
        /// </summary>
        /// <param name="softid">与mms建立关系的id</param>
        /// <param name="sup_no">供应商编码</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectTJBCBySup(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            // The double negation reads as "sup_no is null, empty or whitespace"; in that case the
            // call stops with bResult false and no sErrCode.
            if (!string.IsNullOrWhiteSpace(param.sup_no)==false)
            {
                resLt.errMsg = "货商为空，请选择对应货商!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            //查询是否存在特价补差单
            _Sql.Append(" Select MAX(sheet_no) From ic_t_supspec_master ");
            // sheet_no <> '' leaves out rows whose sheet number is empty, so they can never be
            // reported as the existing sheet.
            _Sql.AppendFormat(" Where sup_no ='{0}' And sheet_no <> '' ", SqlStr(param.sup_no));
            // Flags a sheet when the requested begin or end instant lies inside its start_date to
            // end_date window. For example, a sheet covering the 10th to the 12th is not found for
            // a request from the 1st to the 31st, because neither endpoint falls inside it.
            // Convert.ToDateTime turns a null string into DateTime.MinValue and throws on text it
            // cannot parse. The format writes a fixed ".000" fraction.
            _Sql.AppendFormat(" And (( '{0}' Between start_date And end_date) ",Convert.ToDateTime(param.beginDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            _Sql.AppendFormat(" Or ('{0}' Between start_date And end_date )) ", Convert.ToDateTime(param.endDate).ToString("yyyy-MM-dd HH:mm:ss.000"));

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购查询商户是否存在购销特价补差单 参数sql： " + UtilityHandler.ToStringEx(_Sql));

            // GetSingle returns the scalar, which is turned into text; a NULL result becomes an
            // empty or blank string here.
            string sheetNo = UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(_Sql)));

            // The meaning is reversed compared with the query methods: no existing sheet is the
            // success case, with bResult true and mssql_OK.
            if (!(!string.IsNullOrWhiteSpace(sheetNo)))
            {
                resLt.bResult = true;
                errorEr = ErrorCode.mssql_OK;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "查无此数据";
            }
            else
            {
                // When a sheet is found, bResult stays false and the code is mssql_RecordExiste,
                // with a message that includes the sheet number so the user can check for
                // duplicate compensation.
                resLt.errMsg = "温馨提示：当前特价补差时间段内，当前货商已经存在特价补差单[" + sheetNo + "]请确认，避免重复出现补差数据！";
                errorEr = ErrorCode.mssql_RecordExiste;
                resLt.sErrCode = ((int)errorEr).ToString();
            }
            return resLt;
        }
        #endregion

        #region 购销特价补差关联查询
        /// <summary>
        /// 购销特价补差 主信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sup_no"></param>
        /// <param name="approve_flag">审核状态 0，新开 1已审核3冲销</param>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="account_flag">记账状态</param>
        /// <param name="settle_flag">结算状态</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectTJBCMaster(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // fn_get_spec_branch supplies a branch string for each sheet, which the mapper stores
            // as branch_no; fn_get_sheet_status below supplies a status text.
            _Sql.Append(" SELECT a.sheet_no,dbo.fn_get_spec_branch(a.sheet_no) as  branch_str,a.sup_no,a.start_date,a.end_date,a.start_time,a.end_time, ");
            _Sql.Append(" a.spec_type,a.sour_type,a.oper_id,a.oper_date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,b.region_no, ");
            _Sql.Append(" b.sup_type,b.sup_name,b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel,b.sup_fax,b.sup_acct_back,b.sup_acct_no,b.sup_tax_no, ");
            _Sql.Append(" b.display_flag,b.check_out_flag,b.check_out_date,b.check_out_day,b.credit_amt,b.sale_man ,a.cm_flag, ");
            _Sql.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status ,a.approve_date, ");
            // print_flag is '已打印' when any sys_t_sheet_change row for the sheet has a print count
            // above zero. With no such rows, MAX yields NULL, the comparison is not true and the
            // flag is empty. The NOLOCK hint reads those rows without waiting for locks.
            _Sql.Append(" case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag, ");
            _Sql.Append(" a.account_flag,a.settle_flag ");
            _Sql.Append(" FROM ic_t_supspec_master a,view_sup_info b    ");
            // sale_no 'A' separates these sheets from the ones read by SelectLYTJBCMaster, which
            // uses the same tables with sale_no 'C'.
            _Sql.Append(" WHERE a.sup_no = b.supcust_no AND	b.supcust_flag = 'S'  and a.sale_no='A'   ");

            #region 根据供应商单号来查询
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // IN with one quoted value acts as an equality test on the supplier code.
                _Sql.AppendFormat(" and b.supcust_no in('{0}')", SqlStr(param.sup_no));
            }
            #endregion

            #region 根据标记来查询 审核状态 是否作废状态
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                _Sql.AppendFormat("   AND ISNULL(a.approve_flag,'0')='{0}' ", SqlStr(param.approve_flag));
            }
            #endregion

            #region 根据标记来查询 记账状态 
            if (!string.IsNullOrWhiteSpace(param.account_flag))
            {
                // Because SqlStr doubles any quote, a caller cannot pass several flags. Input
                // "0,1" is compared as the single string '0,1' and matches only a stored value
                // with exactly that text.
                _Sql.AppendFormat(" and a.account_flag in ('{0}')", SqlStr(param.account_flag));
            }

            #endregion

            #region 根据标记来查询 结算状态  
            if (!string.IsNullOrWhiteSpace(param.settle_flag))
            {
                // Same single-value behaviour for settle_flag. Unlike account_flag, the
                // settle_flag column is selected but not copied by the mapper.
                _Sql.AppendFormat(" and a.settle_flag in ('{0}')", SqlStr(param.settle_flag));
            }
            #endregion

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                _Sql.AppendFormat(" and a.sheet_no='{0}'", SqlStr(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                _Sql.AppendFormat(" and a.[oper_date] >= '{0}'", SqlStr(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    _Sql.AppendFormat(" and a.[oper_date] <= '{0}'", SqlStr(param.endDate));
                }
            }

            // Results are ordered by oper_date; this method and SelectLYTJBCMaster are the only
            // queries here that return rows in a fixed order.
            _Sql.Append(" order by a.[oper_date] ");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购购销特价补差单查询主表 参数sql： " + UtilityHandler.ToStringEx(_Sql));
            dtLt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(_Sql));

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {

                // Hand-written mapping into ic_t_supspec_masterResultcs.
                List<ic_t_supspec_masterResultcs> roList = DataRowToTJBCModel(dtLt);

                resLt.oResult = JsonHelp.ToString<List<ic_t_supspec_masterResultcs>>(roList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

         /// <summary>
        ///  把数据行转换为对象
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.ic_t_supspec_masterResultcs> DataRowToTJBCModel(DataTable dts)
        {
            List<ic_t_supspec_masterResultcs> Modelist = new List<ic_t_supspec_masterResultcs>();

            ic_t_supspec_masterResultcs Model = null;
            foreach (DataRow dr in dts.Rows)
            {
                Model = new MILELOR.Mobile.Model.ic_t_supspec_masterResultcs();
                Model.softid = -4; //企业标识
                Model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                // The computed branch_str, not a raw branch column, becomes branch_no on the
                // result.
                Model.branch_no = UtilityHandler.ToStringEx(dr["branch_str"]);
                Model.sup_no = UtilityHandler.ToStringEx(dr["sup_no"]);
                Model.sup_name= UtilityHandler.ToStringEx(dr["sup_name"]);
                // start_date and end_date are parsed as dates, while start_time and end_time are
                // copied as text.
                if (dr["start_date"] != null && UtilityHandler.ToStringEx(dr["start_date"]) != "")
                    Model.start_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["start_date"]));

                if (dr["end_date"] != null && UtilityHandler.ToStringEx(dr["end_date"]) != "")
                    Model.end_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["end_date"]));
                Model.start_time = UtilityHandler.ToStringEx(dr["start_time"]);
                Model.end_time = UtilityHandler.ToStringEx(dr["end_time"]);
                Model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    Model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                    Model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                Model.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                Model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                Model.spec_type = UtilityHandler.ToStringEx(dr["spec_type"]);
                Model.sour_type = UtilityHandler.ToStringEx(dr["sour_type"]);
                Model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                Model.other2 = UtilityHandler.ToStringEx(dr["other2"]);
                Model.other3 = UtilityHandler.ToStringEx(dr["other3"]);
                Model.cm_flag = UtilityHandler.ToStringEx(dr["cm_flag"]);
                Model.sheet_status = UtilityHandler.ToStringEx(dr["sheet_status"]);
                Model.print_flag = UtilityHandler.ToStringEx(dr["print_flag"]);
                Model.account_flag = UtilityHandler.ToStringEx(dr["account_flag"]);
                Modelist.Add(Model);
            }
            return Modelist;
        }

        /// <summary>
        /// 购销特价补差单 明细信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sheetNo">采购单号</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectTJBCDetail(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // Scales per-unit values to the package level with no approval condition: a price is
            // multiplied by unit_factor and a quantity divided by it. With spec_prc 2, spec_qty 30
            // and unit_factor 6, max_spec_prc is 12 and max_spec_qty is 5. The unscaled columns
            // are selected as well.
            _Sql.Append(" select a.flow_id,a.sheet_no,a.item_no,  a.barcode, a.in_sheet,a.unit_factor,a.spec_prc * a.unit_factor as max_spec_prc,a.spec_qty / a.unit_factor as max_spec_qty, ");
            _Sql.Append(" a.salespec_price * a.unit_factor as max_salespec_price,a.sour_prc * a.unit_factor as max_sour_prc,a.spec_prc,a.spec_qty,a.salespec_price,a.sour_prc,a.other1,a.other2,a.other3, ");
            // unit_no comes from the item view's item_unit_no, not from the detail line.
            _Sql.Append(" a.num1,a.num2,a.num3,a.spec_price,a.price,b.item_barcode,b.item_subno,b.item_name,b.item_subname, b.item_size,  b.item_unit_no as  unit_no  ");
            // The comma join to view_item_info, tied in the WHERE clause, drops lines whose item
            // is missing from that view.
            _Sql.Append(" FROM ic_t_supspec_detail a,view_item_info b    ");
            _Sql.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no='{0}' ", SqlStr(param.sheetNo));

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购购销特价补差单查询明细表 参数sql： " + UtilityHandler.ToStringEx(_Sql));
            dtLt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(_Sql));

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
                List<ic_t_supspec_detailResult> poList = ToTJBCDetalModel(dtLt);
                resLt.oResult = JsonHelp.ToString<List<ic_t_supspec_detailResult>>(poList);

            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        /// Maps compensation lines into ic_t_supspec_detailResult, one per row.
        /// </summary>
        public List<MILELOR.Mobile.Model.ic_t_supspec_detailResult> ToTJBCDetalModel(DataTable dts)
        {
            List<ic_t_supspec_detailResult> poDetal = new List<ic_t_supspec_detailResult>();

            ic_t_supspec_detailResult detalMode = null;
            foreach (DataRow dr in dts.Rows)
            {
                detalMode = new MILELOR.Mobile.Model.ic_t_supspec_detailResult();
                detalMode.softid = -4; //企业标识
                detalMode.sheet_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["sheet_no"]);
                detalMode.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                detalMode.barcode = dr["barcode"].ToString();
                //取商品小编码
                detalMode.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                detalMode.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                detalMode.unit_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["unit_no"]);
                // The package-level values from the query are stored in the plain spec_qty,
                // spec_prc, salespec_price and sour_prc properties, while spec_price and price
                // stay unscaled.
                detalMode.spec_qty = UtilityHandler.ToDecimalEx(dr["max_spec_qty"]);
                detalMode.spec_prc = UtilityHandler.ToDecimalEx(dr["max_spec_prc"]);
                detalMode.salespec_price = UtilityHandler.ToDecimalEx(dr["max_salespec_price"]);
                detalMode.sour_prc = UtilityHandler.ToDecimalEx(dr["max_sour_prc"]);
                detalMode.spec_price = UtilityHandler.ToDecimalEx(dr["spec_price"]);
                detalMode.price = UtilityHandler.ToDecimalEx(dr["price"]);
                detalMode.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                detalMode.other2 = UtilityHandler.ToStringEx(dr["other2"]);
                detalMode.other3 = UtilityHandler.ToStringEx(dr["other3"]);
                detalMode.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                detalMode.in_sheet = UtilityHandler.ToStringEx(dr["in_sheet"]);

                poDetal.Add(detalMode);
            }
            return poDetal;
        }

        #endregion


        #region 采购-购销特价补差入库查询主单
        /// <summary>
        /// 采购-购销特价补差-入库查询主单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_no">商品编码</param>
        /// <param name="sup_no">供应商编码</param>
        /// <param name="branchNo">门市编码</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectCGRKDetail(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // Groups inbound ledger rows by sheet and date and returns a weighted average price,
            // total cost divided by total quantity. Rows with qty 10 and cost 100 plus qty 5 and
            // cost 65 give in_qty 15 and in_price 11. choose_flag is always the constant '0'.
            _Sql.Append(" Select '0' as choose_flag,a.sheet_no as voucher_no,a.jxc_date as oper_date,sum(qty) as in_qty,sum(cost_amt) / sum(qty) as in_price ");
            _Sql.Append(" From jxc_indata_no a, jxc_t_trans c ");
            _Sql.Append(" Where a.trans_key = c.trans_key ");
            // Exact item match; a missing item_no becomes '' and normally returns no rows.
            _Sql.AppendFormat(" And a.item_no = '{0}' ", SqlStr(param.item_no));
            // sup_no is compared with LIKE, so a '%' or '_' in the input works as a wildcard.
            // SqlStr only doubles quotes and leaves those characters alone.
            _Sql.AppendFormat(" And a.sup_no Like '{0}' ", SqlStr(param.sup_no));
            // Keeps a row when its two-character branch prefix occurs anywhere in the passed
            // string, or when the string is '*'. Passing "0102" matches prefixes "01" and "02",
            // and also "10", which occurs across the join of the two codes. A missing branchNo
            // becomes '' and matches nothing.
            _Sql.AppendFormat(" And (charindex(left(a.branch_no,2),'{0}') > 0 Or '{0}' = '*') ", SqlStr(param.branchNo));
            // Only ledger rows whose transaction type, linked through trans_key, is 'A' are
            // counted.
            _Sql.Append(" And c.trans_no = 'A' ");
            _Sql.Append(" Group By sheet_no,jxc_date;  ");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购购销特价补差单查询明细表 参数sql： " + UtilityHandler.ToStringEx(_Sql));
            dtLt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(_Sql));

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
                List<GetPiMasterResult> poList = ToCGRKDetalModel(dtLt);
                resLt.oResult = JsonHelp.ToString<List<GetPiMasterResult>>(poList);

            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        /// Copies each grouped inbound row into GetPiMasterResult; the weighted price and summed
        /// quantity arrive already computed.
        /// </summary>
        public List<MILELOR.Mobile.Model.GetPiMasterResult> ToCGRKDetalModel(DataTable dts)
        {
            List<GetPiMasterResult> poDetal = new List<GetPiMasterResult>();

            GetPiMasterResult detalMode = null;
            foreach (DataRow dr in dts.Rows)
            {
                detalMode = new MILELOR.Mobile.Model.GetPiMasterResult();
                detalMode.softid = -4; //企业标识
                detalMode.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                detalMode.choose_flag = UtilityHandler.ToStringEx(dr["choose_flag"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    detalMode.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                detalMode.in_qty = UtilityHandler.ToDecimalEx(dr["in_qty"]);
                detalMode.in_price = UtilityHandler.ToDecimalEx(dr["in_price"]);
                poDetal.Add(detalMode);
            }
            return poDetal;
        }


        #endregion

        #region 合同存在校验

        /// <summary>
        /// 根据供应商和商品号查找是否有联营合同 校验
        /// </summary>
        /// <param name="sup_no">供应商编码</param>
        /// <param name="item_no">商品编码</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectPactItem(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // MAX(sale_no) returns one value when at least one contract item matches and NULL
            // otherwise; only whether the value is blank is used below.
            _Sql.Append(" Select   max(sale_no) From rp_pact a , rp_pactitem b  ");
            // The branch must equal branch_jg exactly, and only contracts with pact_status '0' or
            // '1' count.
            _Sql.AppendFormat(" Where a.pact_no =b.pact_no  And a.branch_jg ='{0}' And a.pact_status In ( '0' , '1' )  ", SqlStr(param.branchNo));
            // The item's window must start on or before the requested begin and end strictly after
            // the requested end. An item window that ends exactly at the requested end does not
            // count. The contract header must also have started by the begin date.
            _Sql.AppendFormat(" And  b.start_date <= '{0}'   ", Convert.ToDateTime(param.beginDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            _Sql.AppendFormat(" And b.end_date >'{0}'   ", Convert.ToDateTime(param.endDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            _Sql.AppendFormat(" And a.start_date <= '{0}'   ", Convert.ToDateTime(param.beginDate).ToString("yyyy-MM-dd HH:mm:ss.000"));

            // Item and supplier are single values; IN with one quoted literal acts as equality.
            _Sql.AppendFormat(" And b.item_no in('{0}')   ", SqlStr(param.item_no));
            _Sql.AppendFormat(" And a.sup_no in('{0}')   ", SqlStr(param.sup_no));

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购判断是否是签的合同商品 参数sql： " + UtilityHandler.ToStringEx(_Sql));
            string pact_sheet = UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(_Sql)));

            // A contract was found: the check passes with bResult true and mssql_OK.
            if (!string.IsNullOrWhiteSpace(pact_sheet))
            {
                resLt.bResult = true;
                errorEr = ErrorCode.mssql_OK;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "查无此数据";
            }
            else
            {
                // With no contract, the item is loaded only to name it in the message. An unknown
                // item gets its own message, and both outcomes return mssql_RecordExiste with
                // bResult false.
                bi_t_item_infoResult item = new BizGoods().GetInfo(param.item_no);
                if (item == null || item.item_subno == null)
                {
                    resLt.errMsg = "商品ID:" + param.item_no + " 不存在!";
                    errorEr = ErrorCode.mssql_RecordExiste;
                    resLt.sErrCode = ((int)errorEr).ToString();
                    return resLt;
                }

                // The message names the item by item_name and item_subno so the user can see which
                // product lacks a joint-operation contract with this supplier.
                resLt.errMsg = "商品: " + item.item_name + "(" + item.item_subno + ")与当前货商未签订联营合同，不允许与此供应商有业务往来!";
                errorEr = ErrorCode.mssql_RecordExiste;
                resLt.sErrCode = ((int)errorEr).ToString();
            }
            return resLt;
        }


        #endregion

        #region 采购联营特价补差关联查询
        /// <summary>
        /// 联营特价补差 主信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sup_no"></param>
        /// <param name="approve_flag">审核状态 0，新开 1已审核3冲销</param>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="account_flag">记账状态</param>
        /// <param name="settle_flag">结算状态</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectLYTJBCMaster(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // Same columns as the purchase-sale compensation query except spec_type and sour_type;
            // the mapper still reads those two and would fail when it finds them missing.
            _Sql.Append(" SELECT a.sheet_no,dbo.fn_get_spec_branch(a.sheet_no) as  branch_str,a.sup_no,a.start_date,a.end_date,a.start_time,a.end_time, ");
            _Sql.Append(" a.oper_id,a.oper_date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,b.region_no, ");
            _Sql.Append(" b.sup_type,b.sup_name,b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel,b.sup_fax,b.sup_acct_back,b.sup_acct_no,b.sup_tax_no, ");
            _Sql.Append(" b.display_flag,b.check_out_flag,b.check_out_date,b.check_out_day,b.credit_amt,b.sale_man ,a.cm_flag, ");
            _Sql.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status ,a.approve_date, ");
            _Sql.Append(" case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag, ");
            _Sql.Append(" a.account_flag,a.settle_flag ");
            _Sql.Append(" FROM ic_t_supspec_master a,view_sup_info b    ");
            // sale_no 'C' selects the joint-operation sheets from the table shared with
            // SelectTJBCMaster.
            _Sql.Append(" WHERE a.sup_no = b.supcust_no AND	b.supcust_flag = 'S' and a.sale_no='C'   ");

            #region 根据供应商单号来查询
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // Single-value supplier filter. Unlike SelectTJBCMaster, this query applies no
                // branch, operator, account or settle filter even when those parameters are
                // filled.
                _Sql.AppendFormat(" and b.supcust_no in('{0}')", SqlStr(param.sup_no));
            }
            #endregion

            #region 根据标记来查询 审核状态 是否作废状态
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                _Sql.AppendFormat("   AND ISNULL(a.approve_flag,'0')='{0}' ", SqlStr(param.approve_flag));
            }
            #endregion


            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Exact sheet number filter.
                _Sql.AppendFormat(" and a.sheet_no='{0}'", SqlStr(param.sheetNo));
            }
            // The end date is used only together with a begin date; both bounds are inclusive.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                _Sql.AppendFormat(" and a.[oper_date] >= '{0}'", SqlStr(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    _Sql.AppendFormat(" and a.[oper_date] <= '{0}'", SqlStr(param.endDate));
                }
            }

            // Rows come back ordered by oper_date.
            _Sql.Append(" order by a.[oper_date] ");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购-联营特价补差单查询主表 参数sql： " + UtilityHandler.ToStringEx(_Sql));
            dtLt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(_Sql));

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {

                // Hand-written mapping into the same ic_t_supspec_masterResultcs type used for
                // purchase-sale compensation sheets.
                List<ic_t_supspec_masterResultcs> roList = DataRowToLYTJBCModel(dtLt);

                resLt.oResult = JsonHelp.ToString<List<ic_t_supspec_masterResultcs>>(roList);
            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        ///  把数据行转换为对象
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.ic_t_supspec_masterResultcs> DataRowToLYTJBCModel(DataTable dts)
        {
            List<ic_t_supspec_masterResultcs> Modelist = new List<ic_t_supspec_masterResultcs>();

            ic_t_supspec_masterResultcs Model = null;
            foreach (DataRow dr in dts.Rows)
            {
                Model = new MILELOR.Mobile.Model.ic_t_supspec_masterResultcs();
                Model.softid = -4; //企业标识
                Model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                // The computed branch_str becomes branch_no, as in the purchase-sale mapper.
                Model.branch_no = UtilityHandler.ToStringEx(dr["branch_str"]);
                Model.sup_no = UtilityHandler.ToStringEx(dr["sup_no"]);
                Model.sup_name = UtilityHandler.ToStringEx(dr["sup_name"]);
                if (dr["start_date"] != null && UtilityHandler.ToStringEx(dr["start_date"]) != "")
                    Model.start_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["start_date"]));

                if (dr["end_date"] != null && UtilityHandler.ToStringEx(dr["end_date"]) != "")
                    Model.end_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["end_date"]));
                Model.start_time = UtilityHandler.ToStringEx(dr["start_time"]);
                Model.end_time = UtilityHandler.ToStringEx(dr["end_time"]);
                Model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    Model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                    Model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                Model.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                Model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                Model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                Model.other2 = UtilityHandler.ToStringEx(dr["other2"]);
                Model.other3 = UtilityHandler.ToStringEx(dr["other3"]);
                Model.cm_flag = UtilityHandler.ToStringEx(dr["cm_flag"]);
                Model.sheet_status = UtilityHandler.ToStringEx(dr["sheet_status"]);
                Model.print_flag = UtilityHandler.ToStringEx(dr["print_flag"]);
                Model.account_flag = UtilityHandler.ToStringEx(dr["account_flag"]);
                Modelist.Add(Model);
            }
            return Modelist;
        }

        /// <summary>
        /// 购销特价补差单 明细信息
        /// </summary>
        /// <param name="softid">企业标识</param>
        /// <param name="sheetNo">采购单号</param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectLYTJBCDetail(PosOrderParam param)
        {
            Result resLt = new Result();
            DataTable dtLt = new DataTable();
            resLt.bResult = false;

            if (param == null || !(param.softid.HasValue && param.softid == -4))
            {
                resLt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resLt;
            }

            StringBuilder _Sql = new StringBuilder();

            // Returns values as stored, with no unit_factor scaling, unlike the purchase-sale
            // detail query. num1 is selected here and mapped below.
            _Sql.Append(" select a.in_sheet,a.flow_id,a.sheet_no,a.item_no,a.barcode, a.unit_factor,a.spec_prc,a.spec_qty,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3, ");
            _Sql.Append(" a.salespec_price,a.sour_prc,b.item_subno,b.item_name,b.item_subname,b.item_unit_no as unit_no, ");
            // Item price, supplier, sale mode and item_ly_kl come from the item view, but the
            // mapper does not copy them.
            _Sql.Append(" b.item_size,b.item_price,b.item_sup_no, b.item_sale_no,b.item_ly_kl,a.spec_price  ");
            _Sql.Append(" FROM ic_t_supspec_detail a,view_item_info b   ");
            // A comma join to view_item_info tied in the WHERE clause, so lines whose item is not
            // in that view are dropped.
            _Sql.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no='{0}' ", SqlStr(param.sheetNo));

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "联营特价补差单查询明细表 参数sql： " + UtilityHandler.ToStringEx(_Sql));
            dtLt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(_Sql));

            if (dtLt != null && dtLt.Rows != null && dtLt.Rows.Count > 0)
            {
                List<ic_t_supspec_detailResult> poList = ToLYTJBCDetalModel(dtLt);
                resLt.oResult = JsonHelp.ToString<List<ic_t_supspec_detailResult>>(poList);

            }
            else
            {
                errorEr = ErrorCode.mssql_Nulldata;
                resLt.sErrCode = ((int)errorEr).ToString();
                resLt.errMsg = "数据正常返回，但查无此数据";
            }
            resLt.bResult = true;
            return resLt;
        }

        /// <summary>
        /// Maps joint-operation compensation lines into ic_t_supspec_detailResult; sour_prc and
        /// price are not set, unlike the purchase-sale detail mapper.
        /// </summary>
        public List<MILELOR.Mobile.Model.ic_t_supspec_detailResult> ToLYTJBCDetalModel(DataTable dts)
        {
            List<ic_t_supspec_detailResult> poDetal = new List<ic_t_supspec_detailResult>();

            ic_t_supspec_detailResult detalMode = null;
            foreach (DataRow dr in dts.Rows)
            {
                detalMode = new MILELOR.Mobile.Model.ic_t_supspec_detailResult();
                detalMode.softid = -4; //企业标识
                detalMode.sheet_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["sheet_no"]);
                detalMode.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                detalMode.barcode = dr["barcode"].ToString();
                //取商品小编码
                detalMode.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                detalMode.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                detalMode.unit_no = MILELOR.Utility.UtilityHandler.ToStringEx(dr["unit_no"]);
                detalMode.spec_qty = UtilityHandler.ToDecimalEx(dr["spec_qty"]);
                detalMode.spec_prc = UtilityHandler.ToDecimalEx(dr["spec_prc"]);
                // num1 is copied only in this mapper; the purchase-sale detail mapper leaves it
                // unset.
                detalMode.num1 = UtilityHandler.ToDecimalEx(dr["num1"]);
                detalMode.salespec_price = UtilityHandler.ToDecimalEx(dr["salespec_price"]);
                detalMode.spec_price = UtilityHandler.ToDecimalEx(dr["spec_price"]);
                detalMode.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                detalMode.other2 = UtilityHandler.ToStringEx(dr["other2"]);
                detalMode.other3 = UtilityHandler.ToStringEx(dr["other3"]);
                detalMode.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                detalMode.in_sheet = UtilityHandler.ToStringEx(dr["in_sheet"]);

                poDetal.Add(detalMode);
            }
            return poDetal;
        }

        #endregion


    }
}
