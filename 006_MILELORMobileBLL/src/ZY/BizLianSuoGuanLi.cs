/*
 * Answers query and repricing requests for stock-movement sheets. It builds SQL Server text, runs
 * it through DbHelperSQL, turns the rows into model lists, and stores the text JsonHelp.ToString
 * makes from them in Result.oResult. Each Select…Master/Select…Detail pair reads one family of
 * sheets, chosen by a fixed trans_no value ('N', 'ZP', 'MO', 'MI', 'BT', 'TQ'), and most pass
 * their DataTable to a mapper in this class. Every request value placed into the SQL text goes
 * through SqlText first. The three …MasterAndDetail methods look up each uploaded line with
 * BizGoods, price it through the Pr_GetTransPrice procedure, and rewrite line and sheet amounts in
 * the objects passed in before returning them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Utility;
using System.Timers;
using System.Data;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Business Logic Layer 业务逻辑层  
    /// </summary>
    public class BizLianSuoGuanLi : ILianSuoGuanLi
    {
        /// <summary>
        /// Holds the ErrorCode picked by a query method. Each empty-result branch assigns the
        /// no-data code here and then reads it straight back as its int text for Result.sErrCode,
        /// so the value carries no meaning from one call to the next.
        /// </summary>
        MILELOR.Mobile.Model.ErrorCode errorEr;

        /// <summary>
        /// SQL 字符串常量转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a '…' literal in the built
            // SQL. For example, ab'c becomes ab''c, which SQL Server reads back as ab'c. Null
            // stays null, and AppendFormat prints a null argument as nothing, so a missing value
            // ends up as the empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 要货申请-主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectBnMaster(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Every query method has this shape. A null param, or a softid other than -7, returns
            // at once with bResult false and the fixed errMsg text. Otherwise bResult ends true
            // whether or not rows came back. An empty or null table leaves oResult unassigned and
            // puts the no-data code into sErrCode. So a caller must check sErrCode, not bResult,
            // to tell "nothing matched" from "sheets found".
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            // Reads sup_no under the alias d_branch_no, which is the name ToBnMasterModel looks
            // up, so renaming either side breaks the mapping.
            SqlCommStr.Append(" SELECT T1.sheet_no,T1.oper_id,T1.order_man,T1.valid_date,T1.oper_date,T1.approve_date,T1.total_amount,");
            SqlCommStr.Append("T1.approve_flag,T1.branch_no,T1.order_status,T1.sup_no as d_branch_no,T1.del_flag,T1.send_date ");
            SqlCommStr.Append(" FROM co_t_order_main T1  ");
            // The fixed trans_no 'N' condition opens the WHERE clause. Each optional filter below
            // is appended with AND, so the clause stays valid for any mix of filters the caller
            // sends.
            SqlCommStr.Append(" WHERE T1.trans_no = 'N'    ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL turns a NULL approve_flag into '0', so a request for '0' also returns
                // sheets whose flag was never set. Any other value must match the stored flag
                // exactly.
                SqlCommStr.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.order_status))
            {
                SqlCommStr.AppendFormat(" AND  T1.order_status = '{0}' ", SqlText(param.order_status));
            }
            // Branch filters are prefix matches through LIKE 'x%'. A branchNo of "01" matches
            // branch_no values such as "01", "0101" and "0199", so a short prefix can return
            // sheets from many branches.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string strTemp = SqlText(param.branchNo);
                SqlCommStr.AppendFormat(" and T1.branch_no like '{0}%'", strTemp);
            }
            // d_branchNo is matched against sup_no here, because that is the column this table
            // holds for the other party of the sheet.
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string strTemp = SqlText(param.d_branchNo);
                SqlCommStr.AppendFormat(" AND T1.sup_no like '{0}%' ", strTemp);
            }
            // sheetNo and oper_id are compared exactly, unlike the branch prefixes above.
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                SqlCommStr.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                SqlCommStr.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
            }
            // endDate is read only inside this branch, so an end date without a begin date adds no
            // filter. With both set, the range includes both ends, and SQL Server converts the
            // caller's text when comparing it to oper_date.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                SqlCommStr.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    SqlCommStr.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }
            // The complete SQL, with the caller's values already placed in it, goes to the debug
            // log before it runs.
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询主单 参数sql： " + SqlCommStr.ToStringEx());
            // The table returned here replaces the empty one made above; a null return falls into
            // the no-data branch below.
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by ToBnMasterModel, and oResult receives one string from
                // JsonHelp.ToString rather than the list object.
                R.oResult = JsonHelp.ToString(ToBnMasterModel(dt));
            }
            else
            {
                // The code is stored in the shared field and then written to sErrCode as the
                // decimal text of its enum value.
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            // Set on both branches, so true here means the query ran, not that it found anything.
            R.bResult = true;
            return R;
        }
        /// <summary>
        /// 要货申请-主表转换
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.bn_masterResult> ToBnMasterModel(DataTable dts)
        {
            // Builds one bn_masterResult per row, in table order, so an empty table yields an
            // empty list. Columns are copied under the model's own names: total_amount to
            // sheet_amt, order_man to deal_man, order_status to order_flag. If a named column is
            // missing from the table, the DataRow indexer throws ArgumentException.
            List<MILELOR.Mobile.Model.bn_masterResult> models = new List<MILELOR.Mobile.Model.bn_masterResult>();
            MILELOR.Mobile.Model.bn_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new MILELOR.Mobile.Model.bn_masterResult();
                // softid is not a selected column; each model gets the -7 the request was checked
                // against.
                model.softid = -7;
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                model.d_branch_no = dr["d_branch_no"].ToStringEx();
                model.sheet_amt = dr["total_amount"].ToDecimalEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                model.deal_man = dr["order_man"].ToStringEx();
                // A DataRow indexer returns DBNull.Value, not null, for an empty cell, so the null
                // test passes for every existing column and the text test decides whether the date
                // is set. A skipped date keeps the property's default. DateTime.Parse reads the
                // text with the current culture and throws FormatException on text it cannot read;
                // nothing in this method catches that.
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["send_date"] != null && dr["send_date"].ToStringEx() != "")
                {
                    model.send_date = DateTime.Parse(dr["send_date"].ToStringEx());
                }
                model.order_flag = dr["order_status"].ToStringEx();
                model.approve_flag = dr["approve_flag"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 要货申请-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectBnDetail(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same validation and result shape as SelectBnMaster, but returns the lines of one
            // sheet. sheetNo is always put into the query without a blank check, so a null sheetNo
            // becomes sheet_no='' and returns only lines stored with an empty sheet number.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            // The outer select reads subquery aa. Unqualified order_qnty and out_qty here are aa's
            // converted values. org_amt is in_price times that converted order_qnty, cast to
            // numeric(18,4): in_price 1.5 and order_qnty 2.0000 give 3.0000.
            SqlCommStr.Append(" select aa.sheet_no,sheet_sort,aa.item_no,memo,aa.barcode,aa.unit_no,aa.unit_factor,  order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,  ");
            SqlCommStr.Append(" approve_date,discount,c.item_subno, cast(([in_price]*[order_qnty]) as numeric(18,4))  as org_amt,  out_qty  ");
            SqlCommStr.Append("  , aa.storage_no,bb.storage_name as storage_name,stock_qty,aa.storage_no_d,dd.storage_name as storage_name_d,stock_qty_d  ");
            SqlCommStr.Append(" from( ");
            // memo picks the item number to show. If the matched bi_t_item_unit row's memo is the
            // literal '基本单位', it takes that row's item_no, otherwise the row's memo. With no
            // matching unit row, memo is NULL and ToBnDetalModel falls back to the line's item_no.
            SqlCommStr.Append(" select a.sheet_no,a.sheet_sort,a.item_no, case b.memo when '基本单位' then b.item_no else b.memo end as memo,barcode,unit_no,a.unit_factor,a.discount,  ");
            // When the unqualified approve_flag column is '1', the quantity is divided by the
            // line's unit_factor and cast to four decimals. out_qty 24 with unit_factor 12 gives
            // 2.0000. For any other flag value the stored quantity passes through unchanged.
            SqlCommStr.Append(" case approve_flag when '1' then   cast((out_qty/a.unit_factor) as numeric(18,4))  else out_qty  end as out_qty,  ");
            SqlCommStr.Append(" case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty, ");
            // left(t.sup_no+'01',4) derives the other branch number. '12' becomes '1201', '1203'
            // stays '1203', and '123456' becomes '1234'. Under SQL Server's default null
            // concatenation, a NULL sup_no gives NULL, so the f and g joins then find nothing.
            SqlCommStr.Append("  in_price,sub_amount,dh_qty,a.valid_date,a.other1,a.approve_date,t.branch_no,left(t.sup_no+'01',4) as d_branch_no  ");
            SqlCommStr.Append("  ,d.storage_no,d.storage_name,e.stock_qty,f.storage_no as storage_no_d,f.storage_name as  storage_name_d,g.stock_qty as stock_qty_d  ");
            // The inner join keeps only lines whose main sheet has trans_no 'N'. A sheet number
            // that belongs to another family of sheets returns no rows.
            SqlCommStr.Append(" FROM co_t_order_child  a inner join co_t_order_main t on t.trans_no = 'N' and a.sheet_no=t.sheet_no ");
            // A unit row matches when its item_no or its memo equals the line's item_no and its
            // unit_factor is the same. If several unit rows match, the line comes back once per
            // match.
            SqlCommStr.Append(" left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // d and e read the stock target and stock of the sheet's own branch. f and g read the
            // same for the branch derived from sup_no. Missing rows leave NULL storage and stock
            // columns.
            SqlCommStr.Append("  left join ic_t_branch_stock_target d on t.branch_no=d.branch_no and a.item_no=d.item_no  ");
            SqlCommStr.Append("  left join ic_t_branch_stock e on t.branch_no=e.branch_no and a.item_no=e.item_no  ");
            SqlCommStr.Append("  left join ic_t_branch_stock_target f on left(t.sup_no+'01',4)=f.branch_no and a.item_no=f.item_no  ");
            SqlCommStr.Append("  left join ic_t_branch_stock g on left(t.sup_no+'01',4)=g.branch_no and a.item_no=g.item_no  ");
            // The sheet number filter sits inside the subquery, so every join below works only on
            // that sheet's lines.
            SqlCommStr.AppendFormat(" WHERE a.sheet_no='{0}'", SqlText(param.sheetNo));
            // bi_t_item_info is joined on the resolved memo, not the line's item_no, to supply
            // item_subno.
            SqlCommStr.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            // Storage names come from bi_t_storage_info keyed by storage number and branch. bb
            // uses the sheet's branch and dd uses the derived branch, so the same storage number
            // can resolve to different names on each side.
            SqlCommStr.Append(" left join bi_t_storage_info bb on aa.storage_no=bb.storage_no And aa.branch_no=bb.branch_no");
            SqlCommStr.Append(" left join bi_t_storage_info dd on aa.storage_no_d=dd.storage_no And aa.d_branch_no=dd.branch_no");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询明细 参数sql： " + SqlCommStr.ToStringEx());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<MILELOR.Mobile.Model.bn_detailResult> models = ToBnDetalModel(dt);
                R.oResult = JsonHelp.ToString(models);
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }

        /// <summary>
        /// 要货申请-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.bn_detailResult> ToBnDetalModel(DataTable dts)
        {
            // Maps each detail row to a bn_detailResult with softid -7. base_qty and sub_qty both
            // receive the same order_qnty, and max_pack and curr_pack both receive unit_factor.
            // input_bar takes item_subno, mo_qty out_qty, mo_give_qty dh_qty, real_prc in_price
            // and zk_rate discount.
            List<MILELOR.Mobile.Model.bn_detailResult> models = new List<MILELOR.Mobile.Model.bn_detailResult>();
            MILELOR.Mobile.Model.bn_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new MILELOR.Mobile.Model.bn_detailResult();
                model.softid = -7;
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();
                model.item_id = dr["memo"].ToStringEx();
                // A blank memo, as happens when no unit row matched, leaves item_id as the line's
                // stored item_no.
                if (string.IsNullOrWhiteSpace(model.item_id)) { model.item_id = dr["item_no"].ToStringEx(); }
                model.input_bar = dr["item_subno"].ToStringEx();
                model.max_pack = dr["unit_factor"].ToDecimalEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                model.base_qty = dr["order_qnty"].ToDecimalEx();
                model.sub_qty = dr["order_qnty"].ToDecimalEx();
                model.mo_qty = dr["out_qty"].ToDecimalEx();
                model.mo_give_qty = dr["dh_qty"].ToDecimalEx();
                model.real_prc = dr["in_price"].ToDecimalEx();
                model.zk_rate = dr["discount"].ToDecimalEx();
                model.sub_amt = dr["sub_amount"].ToDecimalEx();
                // valid_date is set only when the cell has text, under the same DateTime.Parse
                // rule as the master mapper.
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.m_memo = dr["other1"].ToStringEx();
                model.curr_pack = dr["unit_factor"].ToDecimalEx();
                model.storage_no = dr["storage_no"].ToStringEx();
                model.storage_name = dr["storage_name"].ToStringEx();
                model.stock_qty = dr["stock_qty"].ToDecimalEx();
                model.storage_no_d = dr["storage_no_d"].ToStringEx();
                model.storage_name_d = dr["storage_name_d"].ToStringEx();
                model.stock_qty_d = dr["stock_qty_d"].ToDecimalEx();
                models.Add(model);
            }
            return models;
        }
        /// <summary>
        /// 拣货单（配送）-主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectIcMaster(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same validation and result shape as SelectBnMaster. It reads ic_t_dist_inout_master
            // rows with trans_no 'ZP', and d_branch_no is a real column here rather than an alias.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            SqlCommStr.Append(" SELECT sheet_no,trans_no,branch_no,d_branch_no,voucher_no,deal_man,oper_id,oper_date ");
            SqlCommStr.Append(" ,approve_flag,approve_man,approve_date,other1,order_status,total_amount,valid_date,del_flag,startpick_flag,picksheet_no ");
            SqlCommStr.Append(" FROM ic_t_dist_inout_master T1 ");
            SqlCommStr.Append(" WHERE T1.trans_no = 'ZP'  ");
            // startpick_flag "1" replaces the approve_flag filter: only sheets with approve_flag
            // NULL or '0' and startpick_flag '1' are returned, and param.approve_flag is ignored.
            // Any other startpick_flag, including "0", falls through to the plain approve_flag
            // filter.
            if (!string.IsNullOrWhiteSpace(param.startpick_flag) && param.startpick_flag == "1")
            {
                SqlCommStr.Append(" AND  ISNULL(T1.approve_flag,'0')='0'  and  ISNULL(T1.startpick_flag,'0')='1'  ");
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    SqlCommStr.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
                }
            }
            // Prefix LIKE matching on both branch columns, as in SelectBnMaster.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string strTemp = SqlText(param.branchNo);
                SqlCommStr.AppendFormat(" and T1.branch_no like '{0}%'", strTemp);
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string strTemp = SqlText(param.d_branchNo);
                SqlCommStr.AppendFormat(" AND T1.d_branch_no like '{0}%' ", strTemp);
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                SqlCommStr.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                SqlCommStr.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
            }
            // As elsewhere, endDate is applied only when beginDate is present.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                SqlCommStr.AppendFormat(" and T1.oper_date >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    SqlCommStr.AppendFormat(" and T1.oper_date <= '{0}'", SqlText(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单查询主表 参数sql： " + SqlCommStr.ToString());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by DataRowToIcLhModel before being turned into text.
                R.oResult = JsonHelp.ToString(DataRowToIcLhModel(dt));
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }
        /// <summary>
        /// 拣货单（配送）-主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.ic_t_dist_inout_masterResult> DataRowToIcLhModel(DataTable dts)
        {
            // Copies each ZP master row into an ic_t_dist_inout_masterResult with softid -7,
            // keeping the column names, including startpick_flag and picksheet_no, which
            // SelectIcMaster selects.
            List<MILELOR.Mobile.Model.ic_t_dist_inout_masterResult> models = new List<MILELOR.Mobile.Model.ic_t_dist_inout_masterResult>();
            MILELOR.Mobile.Model.ic_t_dist_inout_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new MILELOR.Mobile.Model.ic_t_dist_inout_masterResult();
                model.softid = -7;
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                model.d_branch_no = dr["d_branch_no"].ToStringEx();
                model.trans_no = dr["trans_no"].ToStringEx();
                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.total_amount = dr["total_amount"].ToDecimalEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                model.deal_man = dr["deal_man"].ToStringEx();
                model.approve_man = dr["approve_man"].ToStringEx();
                model.approve_flag = dr["approve_flag"].ToStringEx();
                // This mapper tests plain ToString, and DBNull.Value.ToString() returns an empty
                // string, so NULL dates are skipped rather than parsed.
                if (dr["oper_date"] != null && dr["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToString() != "")
                {
                    model.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.order_status = dr["order_status"].ToStringEx();
                model.other1 = dr["other1"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();
                model.startpick_flag = dr["startpick_flag"].ToStringEx();
                model.picksheet_no = dr["picksheet_no"].ToStringEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 拣货单（配送）-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectIcDetail(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same validation and result shape as SelectBnMaster, for the lines of one ZP sheet.
            // As in SelectBnDetail, sheetNo is inserted without a blank check.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            // The outer memo is 'S' plus the inner memo, so a NULL inner memo stays NULL. The
            // final join to bi_t_item_info uses aa.memo, the value without the prefix.
            SqlCommStr.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,aa.item_no,aa.barcode,('S'+memo) as memo,");
            SqlCommStr.Append("aa.unit_no,aa.unit_factor,inout_qty,order_freeqty,c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price,aa.discount,aa.other1  ");
            SqlCommStr.Append(" from( ");
            SqlCommStr.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
            SqlCommStr.Append(" case b.memo  when '基本单位' then b.[item_no] else b.memo end as memo,unit_no,a.unit_factor,chest_no,");
            // inout_qty is divided by unit_factor and cast to four decimals only when approve_flag
            // is '1', for example 36 / 12 = 3.0000. order_freeqty is returned as stored.
            SqlCommStr.Append(" order_freeqty,case approve_flag when '1' then  cast((inout_qty/a.[unit_factor]) as numeric(18,4) ) else inout_qty end as inout_qty,a.discount,a.other1  ");
            // The inner join limits the lines to sheets whose master has trans_no 'ZP'.
            SqlCommStr.Append(" FROM ic_t_dist_inout_detail  a  inner join ic_t_dist_inout_master t on t.trans_no = 'ZP'  and a.sheet_no=t.sheet_no   ");
            SqlCommStr.Append("  left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");
            SqlCommStr.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
            SqlCommStr.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "拣货单(配送) 明细 参数sql： " + SqlCommStr.ToString());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                R.oResult = JsonHelp.ToString(ToIcLhDetalModel(dt));
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }

        /// <summary>
        ///  拣货单（配送）-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.ic_t_dist_inout_detailResult> ToIcLhDetalModel(DataTable dts)
        {
            // Maps each line into an ic_t_dist_inout_detailResult without setting softid. It
            // copies quantities, prices, voucher fields and chest_no under their column names.
            List<MILELOR.Mobile.Model.ic_t_dist_inout_detailResult> models = new List<MILELOR.Mobile.Model.ic_t_dist_inout_detailResult>();
            MILELOR.Mobile.Model.ic_t_dist_inout_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new MILELOR.Mobile.Model.ic_t_dist_inout_detailResult();
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.item_no = dr["memo"].ToStringEx();
                // A char plus a string concatenates in C#, so 'S' + "100234" gives "S100234". The
                // fallback therefore prefixes the item number the same way the SQL prefixes memo.
                if (string.IsNullOrWhiteSpace(model.item_no)) { model.item_no = 'S' + dr["item_no"].ToStringEx(); }
                model.unit_no = dr["unit_no"].ToStringEx();
                model.unit_factor = dr["unit_factor"].ToDecimalEx();
                model.inout_qty = dr["inout_qty"].ToDecimalEx();
                model.in_price = dr["in_price"].ToDecimalEx();
                model.out_price = dr["out_price"].ToDecimalEx();
                model.sub_amount = dr["sub_amount"].ToDecimalEx();
                model.barcode = dr["barcode"].ToStringEx();
                model.other1 = dr["other1"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();

                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.order_freeqty = dr["order_freeqty"].ToDecimalEx();
                model.chest_no = dr["chest_no"].ToStringEx();
                model.discount = dr["discount"].ToDecimalEx();
                model.voucher_sheet_sort = dr["voucher_sheet_sort"].ToIntEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 配送出库-主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectMoMaster(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same validation and result shape as SelectBnMaster, for ic_t_dist_inout_master rows
            // with trans_no 'MO'.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            SqlCommStr.Append(" SELECT T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,T1.voucher_no,T1.deal_man, ");
            SqlCommStr.Append(" (T1.d_branch_no) as d_branch_no,T1.total_amount,(T1.branch_no) as  branch_no,startpick_flag,picksheet_no,T1.del_flag ");
            SqlCommStr.Append(" FROM ic_t_dist_inout_master T1  WHERE  T1.trans_no = 'MO' ");
            // Same startpick_flag rule as SelectIcMaster: "1" forces unapproved sheets that have
            // started picking and ignores approve_flag.
            if (!string.IsNullOrWhiteSpace(param.startpick_flag) && param.startpick_flag == "1")
            {
                SqlCommStr.Append(" AND  ISNULL(T1.approve_flag,'0')='0'  and  ISNULL(T1.startpick_flag,'0')='1'  ");
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    SqlCommStr.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
                }
            }
            // Drops every MO sheet whose sheet_no appears as voucher_no on any MI sheet. If an MI
            // sheet carries voucher_no X, MO sheet X is no longer returned, whatever the other
            // filters say.
            SqlCommStr.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_dist_inout_master T5 WHERE T5.trans_no = 'MI' and T1.sheet_no=T5.voucher_no ) ");
            // del_flag is matched exactly, and only when the caller sends a non-blank value.
            if (!string.IsNullOrWhiteSpace(param.del_flag))
            {
                SqlCommStr.AppendFormat("   and T1.del_flag='{0}' ", SqlText(param.del_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string strTemp = SqlText(param.branchNo);
                SqlCommStr.AppendFormat(" and T1.branch_no like '{0}%'", strTemp);
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string strTemp = SqlText(param.d_branchNo);
                SqlCommStr.AppendFormat(" AND T1.d_branch_no like '{0}%' ", strTemp);
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                SqlCommStr.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                SqlCommStr.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                SqlCommStr.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    SqlCommStr.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询主单 参数sql： " + SqlCommStr.ToString());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by DataRowToModel.
                R.oResult = JsonHelp.ToString(DataRowToModel(dt));
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }
        /// <summary>
        /// 配送出库-主表 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.mo_masterResult> DataRowToModel(DataTable dts)
        {
            // Builds mo_masterResult models with softid -7. voucher_no goes into bn_sheet,
            // total_amount into sheet_amt, and valid_date into pay_date. mi_flag is the constant
            // "00" for every row rather than a value read from the table.
            List<MILELOR.Mobile.Model.mo_masterResult> models = new List<MILELOR.Mobile.Model.mo_masterResult>();
            MILELOR.Mobile.Model.mo_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new MILELOR.Mobile.Model.mo_masterResult();
                model.softid = -7;
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                model.d_branch_no = dr["d_branch_no"].ToStringEx();
                model.bn_sheet = dr["voucher_no"].ToStringEx();
                model.mi_flag = "00";
                model.sheet_amt = dr["total_amount"].ToDecimalEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                model.startpick_flag = dr["startpick_flag"].ToStringEx();
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.pay_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.deal_man = dr["deal_man"].ToStringEx();
                model.approve_flag = dr["approve_flag"].ToStringEx();
                model.picksheet_no = dr["picksheet_no"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();
                models.Add(model);
            }



            return models;
        }


        /// <summary>
        /// 配送出库-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectMoDetail(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same validation and result shape as SelectBnMaster, for the lines of one sheet
            // number. Unlike the other detail queries, no trans_no condition is applied, and the
            // master is joined only with a left join.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            SqlCommStr.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            // The outer select prefixes memo with 'S'. The purchase and sale prices take the
            // branch-level price from view_item_price when there is one, and view_item_info's
            // price otherwise.
            SqlCommStr.Append(" ISNULL(e.price,d.item_price) item_price,ISNULL(e.sale_price,d.item_sale_price) item_sale_price,d.item_subno,  ");
            SqlCommStr.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount,cast(([in_price]*[inout_qty]) as numeric(18,4)) as org_amt ");
            SqlCommStr.Append(" from( ");
            SqlCommStr.Append(" SELECT a.sheet_no,a.sheet_sort,a.item_no,(case memo when '基本单位' then b.item_no else memo end) as memo,barcode,unit_no,a.unit_factor,a.discount,");
            // The quantity is divided only when approve_flag is '1' and the line has no
            // voucher_no. An approved line with an empty voucher_no, inout_qty 36 and unit_factor
            // 12 gives 3.0000. The same line with a voucher_no keeps 36.
            SqlCommStr.Append("  case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
            // aa's own org_amt repeats that quantity rule. The outer query computes its org_amt
            // again from aa's converted inout_qty, so the two give the same value.
            SqlCommStr.Append("  cast(([in_price]*case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end) as numeric(18,4)) as org_amt,  ");
            SqlCommStr.Append(" in_price,out_price,a.sub_amount,a.valid_date,a.other1,order_freeqty,a.voucher_no,voucher_sheet_sort,c.approve_date,c.branch_no  ");
            SqlCommStr.Append(" FROM ic_t_dist_inout_detail a left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // The left join to the master supplies approve_date and the branch_no that the price
            // lookup below uses.
            SqlCommStr.Append("  left join ic_t_dist_inout_master c on a.sheet_no = c.sheet_no   ");
            SqlCommStr.AppendFormat(" WHERE a.sheet_no='{0}'   ", SqlText(param.sheetNo));
            // view_item_price is matched on the resolved memo and on the first two characters of
            // the sheet's branch_no, so '0105' looks up '01'. The comma join to view_item_info
            // with WHERE aa.memo=d.item_no acts as an inner join, so lines whose memo is NULL or
            // absent from view_item_info are dropped.
            SqlCommStr.Append(" ) aa  left join view_item_price e on e.item_no=aa.memo AND e.branch_no = left(aa.branch_no,2),  view_item_info d  WHERE aa.memo=d.item_no  ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询明细 参数sql： " + SqlCommStr.ToString());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                R.oResult = JsonHelp.ToString(ToDetalModel(dt));
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }
        /// <summary>
        /// 配送出库-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.mo_detailResult> ToDetalModel(DataTable dts)
        {
            // Maps each line to mo_detailResult with softid -7. in_price becomes org_prc,
            // out_price real_prc, discount zk_rate, order_freeqty mi_qty and voucher_sheet_sort
            // voucher_sort. inout_qty fills both base_qty and sub_qty.
            List<MILELOR.Mobile.Model.mo_detailResult> models = new List<MILELOR.Mobile.Model.mo_detailResult>();
            MILELOR.Mobile.Model.mo_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new MILELOR.Mobile.Model.mo_detailResult();
                model.softid = -7;
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();
                model.item_id = dr["memo"].ToStringEx();
                // Same 'S' fallback as ToIcLhDetalModel. Because the SQL already drops rows with a
                // NULL memo, it only applies to a memo that is present but blank.
                if (string.IsNullOrWhiteSpace(model.item_id)) { model.item_id = 'S' + dr["item_no"].ToStringEx(); }
                model.input_bar = dr["item_subno"].ToStringEx();
                model.max_pack = dr["unit_factor"].ToDecimalEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                model.base_qty = dr["inout_qty"].ToDecimalEx();
                model.sub_qty = dr["inout_qty"].ToDecimalEx();
                model.org_prc = dr["in_price"].ToDecimalEx();
                model.org_amt = dr["org_amt"].ToDecimalEx();
                model.real_prc = dr["out_price"].ToDecimalEx();
                model.zk_rate = dr["discount"].ToDecimalEx();
                model.sub_amt = dr["sub_amount"].ToDecimalEx();

                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.m_memo = dr["other1"].ToStringEx();
                model.mi_qty = dr["order_freeqty"].ToDecimalEx();
                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.voucher_sort = dr["voucher_sheet_sort"].ToIntEx();
                model.curr_pack = dr["unit_factor"].ToDecimalEx();
                model.item_sale_price = dr["item_sale_price"].ToDecimalEx();
                models.Add(model);
            }
            return models;
        }


        /// <summary>
        /// 配送入库-主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectMiMaster(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same validation and result shape as SelectBnMaster, for trans_no 'MI'. There is no
            // startpick_flag branch here, so only approve_flag filters approval.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            // -7 is selected as a softid column, so the rows carry it without a mapper setting it.
            SqlCommStr.Append(" SELECT -7 as softid,T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no, ");
            SqlCommStr.Append(" t1.deal_man,T1.d_branch_no,T1.total_amount,T1.branch_no,startpick_flag,picksheet_no,T1.approve_man,T1.other1,T1.del_flag ");
            SqlCommStr.Append(" FROM ic_t_dist_inout_master T1   WHERE  T1.trans_no = 'MI' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                SqlCommStr.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string strTemp = SqlText(param.branchNo);
                SqlCommStr.AppendFormat(" and T1.branch_no like '{0}%'", strTemp);
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string strTemp = SqlText(param.d_branchNo);
                SqlCommStr.AppendFormat(" AND T1.d_branch_no like '{0}%' ", strTemp);
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                SqlCommStr.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                SqlCommStr.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                SqlCommStr.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    SqlCommStr.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询主单 参数sql： " + SqlCommStr.ToString());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // No mapper in this class is used. The DataTable goes as it is to
                // JsonHelp.DataTableChangeList, so the selected column names are what that helper
                // receives.
                List<MILELOR.Mobile.Model.ic_t_dist_inout_masterResult> models = JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.ic_t_dist_inout_masterResult>(dt);
                R.oResult = JsonHelp.ToString(models);
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }

        /// <summary>
        /// 配送入库-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectMiDetail(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same validation and result shape as SelectBnMaster, for the lines of one sheet
            // number, with no trans_no condition and no join to the master.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            // The resolved memo is returned under the name item_no, without the 'S' prefix the MO
            // and ZP detail queries add, and -7 is again selected as softid.
            SqlCommStr.Append(" select -7 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            SqlCommStr.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,cast(([in_price]*[inout_qty]) as numeric(18,4)) as org_amt ");
            SqlCommStr.Append(" from( ");
            SqlCommStr.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor,discount,");
            // Here the quantity is always divided by unit_factor, whatever the approval or voucher
            // state. inout_qty 36 with unit_factor 12 gives 3.0000, and the outer org_amt then
            // multiplies that by in_price, so in_price 5 gives 15.0000.
            SqlCommStr.Append(" cast(([inout_qty]/a.[unit_factor]) as numeric(18,4)) as inout_qty,in_price,out_price,sub_amount,valid_date,other1,order_freeqty,voucher_no,voucher_sheet_sort,approve_date  ");
            SqlCommStr.Append(" FROM ic_t_dist_inout_detail a left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            SqlCommStr.AppendFormat(" WHERE sheet_no='{0}'", SqlText(param.sheetNo));
            SqlCommStr.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询明细 参数sql： " + SqlCommStr.ToString());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Converted by JsonHelp.DataTableChangeList, like SelectMiMaster, rather than by a
                // mapper here.
                List<MILELOR.Mobile.Model.ic_t_dist_inout_detailResult> models = JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.ic_t_dist_inout_detailResult>(dt);
                R.oResult = JsonHelp.ToString(models);
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }

        /// <summary>
        /// 退仓申请单-主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectBTMaster(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same validation and result shape as SelectBnMaster, for co_t_order_main rows with
            // trans_no 'BT'. The result comes back in descending sheet_no order.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            SqlCommStr.Append(" SELECT a.sheet_no,a.order_man,a.oper_id,a.valid_date, a.oper_date, a.total_amount,a.order_status,a.sale_way,a.memo,a.order_man, ");
            SqlCommStr.Append(" c.branch_name,a.approve_flag,a.cm_branch, a.other2,a.other1,a.approve_man,a.approve_date,a.num1,a.num2,a.num3,a.p_sheet_no,a.sup_no,  ");
            // sheet_status is computed in the database by dbo.fn_get_sheet_status from sheet_no,
            // approve_flag and del_flag. dh_status reads as '0' when NULL.
            SqlCommStr.Append(" a.coin_code,a.branch_no,a.trans_no,dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag) as sheet_status,isnull(a.dh_status,'0') as dh_status,a.del_flag ");
            // The inner join to bi_t_branch_info keeps only sheets whose branch_no has a row
            // there, which also supplies branch_name.
            SqlCommStr.Append(" FROM co_t_order_main a join bi_t_branch_info c on a.branch_no = c.branch_no WHERE a.trans_no = 'BT' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                SqlCommStr.AppendFormat(" AND ISNULL(a.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string strTemp = SqlText(param.branchNo);
                SqlCommStr.AppendFormat(" and a.branch_no like '{0}%'", strTemp);
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string strTemp = SqlText(param.d_branchNo);
                // As in SelectBnMaster, d_branchNo is matched as a prefix of sup_no.
                SqlCommStr.AppendFormat(" AND a.sup_no like '{0}%' ", strTemp);
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                SqlCommStr.AppendFormat(" and a.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                SqlCommStr.AppendFormat(" and a.oper_id='{0}'", SqlText(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                SqlCommStr.AppendFormat(" and a.oper_date >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    SqlCommStr.AppendFormat(" and a.oper_date <= '{0}'", SqlText(param.endDate));
                }
            }
            // ORDER BY has to come after every appended filter, so any new condition must be added
            // above this line. The ordering is on the sheet_no text.
            SqlCommStr.Append("  ORDER BY a.sheet_no DESC ");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 退仓单查询主表 参数sql： " + SqlCommStr.ToString());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                R.oResult = JsonHelp.ToString(DataRowToBTModel(dt));
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }
        /// <summary>
        ///退仓申请单-主表  
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.bt_masterResult> DataRowToBTModel(DataTable dts)
        {
            // Maps each BT row to bt_masterResult with softid -7. sup_no goes into d_branch_no,
            // p_sheet_no into voucher_no and order_man into deal_man. sheet_status and dh_status
            // are copied from the computed columns.
            List<MILELOR.Mobile.Model.bt_masterResult> models = new List<MILELOR.Mobile.Model.bt_masterResult>();
            MILELOR.Mobile.Model.bt_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new MILELOR.Mobile.Model.bt_masterResult();
                model.softid = -7;
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                model.d_branch_no = dr["sup_no"].ToStringEx();
                model.trans_no = dr["trans_no"].ToStringEx();
                model.voucher_no = dr["p_sheet_no"].ToStringEx();
                model.total_amount = dr["total_amount"].ToDecimalEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                model.deal_man = dr["order_man"].ToStringEx();
                model.approve_man = dr["approve_man"].ToStringEx();
                model.approve_flag = dr["approve_flag"].ToStringEx();
                model.cm_branch = dr["cm_branch"].ToStringEx();
                // The date tests use plain ToString, which is empty for DBNull, so NULL dates are
                // left unset.
                if (dr["oper_date"] != null && dr["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToString() != "")
                {
                    model.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.order_status = dr["order_status"].ToStringEx();
                model.other1 = dr["other1"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();
                model.sheet_status = dr["sheet_status"].ToStringEx();
                model.dh_status = dr["dh_status"].ToStringEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 退仓申请单-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectBTDetail(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same as SelectBnDetail except that the lines must belong to a master with trans_no
            // 'BT'. The division rule, the derived branch and the stock joins work the same way.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            SqlCommStr.Append(" select aa.sheet_no,sheet_sort,aa.item_no,memo,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,approve_date,  ");
            SqlCommStr.Append(" discount,c.item_subno,out_qty,aa.storage_no,bb.storage_name as storage_name,stock_qty,aa.storage_no_d,dd.storage_name as storage_name_d,stock_qty_d  ");
            SqlCommStr.Append(" from( ");
            SqlCommStr.Append(" select a.sheet_no,a.sheet_sort,a.item_no, case b.memo when '基本单位' then b.item_no else b.memo end as memo,barcode,a.unit_no,a.unit_factor,a.discount,  ");
            // Converted quantities: with approve_flag '1', out_qty and order_qnty are divided by
            // unit_factor, for example 24 / 12 = 2.0000.
            SqlCommStr.Append(" case approve_flag when '1' then   cast((a.out_qty/a.unit_factor) as numeric(18,4))  else out_qty  end as out_qty,  ");
            SqlCommStr.Append(" case approve_flag when '1' then   cast((a.order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty, ");
            SqlCommStr.Append("  a.in_price,a.sub_amount,dh_qty,a.valid_date,a.other1,a.approve_date,t.branch_no,left(t.sup_no+'01',4) as d_branch_no  ");
            SqlCommStr.Append("  ,d.storage_no,d.storage_name,e.stock_qty,f.storage_no as storage_no_d,f.storage_name as  storage_name_d,g.stock_qty as stock_qty_d  ");
            SqlCommStr.Append(" FROM co_t_order_child  a inner join co_t_order_main t on t.trans_no = 'BT' and a.sheet_no=t.sheet_no ");
            SqlCommStr.Append(" left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            SqlCommStr.Append("  left join ic_t_branch_stock_target d on t.branch_no=d.branch_no and a.item_no=d.item_no  ");
            SqlCommStr.Append("  left join ic_t_branch_stock e on t.branch_no=e.branch_no and a.item_no=e.item_no  ");
            // The other side's stock target and stock use the same left(sup_no+'01',4) branch as
            // in SelectBnDetail.
            SqlCommStr.Append("  left join ic_t_branch_stock_target f on left(t.sup_no+'01',4)=f.branch_no and a.item_no=f.item_no  ");
            SqlCommStr.Append("  left join ic_t_branch_stock g on left(t.sup_no+'01',4)=g.branch_no and a.item_no=g.item_no  ");
            SqlCommStr.AppendFormat(" WHERE a.sheet_no='{0}'", SqlText(param.sheetNo));
            SqlCommStr.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            SqlCommStr.Append(" left join bi_t_storage_info bb on aa.storage_no=bb.storage_no And aa.branch_no=bb.branch_no");
            SqlCommStr.Append(" left join bi_t_storage_info dd on aa.storage_no_d=dd.storage_no And aa.d_branch_no=dd.branch_no");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "退仓申请单 明细 参数sql： " + SqlCommStr.ToString());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                R.oResult = JsonHelp.ToString(ToBTDetalModel(dt));
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }

        /// <summary>
        /// 退仓申请单-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.bt_detailResult> ToBTDetalModel(DataTable dts)
        {
            // Maps each BT line to bt_detailResult with softid -7. item_no falls back from a blank
            // memo to the stored item_no. dh_qty goes into mo_give_qty and other1 into m_memo, and
            // the storage and stock columns are copied for both branches.
            List<MILELOR.Mobile.Model.bt_detailResult> models = new List<MILELOR.Mobile.Model.bt_detailResult>();
            MILELOR.Mobile.Model.bt_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new MILELOR.Mobile.Model.bt_detailResult();
                model.softid = -7;
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();
                model.item_no = dr["memo"].ToStringEx();
                if (string.IsNullOrWhiteSpace(model.item_no)) { model.item_no = dr["item_no"].ToStringEx(); }
                model.item_subno = dr["item_subno"].ToStringEx();
                model.barcode = dr["barcode"].ToStringEx();
                model.order_qnty = dr["order_qnty"].ToDecimalEx();
                model.in_price = dr["in_price"].ToDecimalEx();
                model.out_qty = dr["out_qty"].ToDecimalEx();
                model.unit_factor = dr["unit_factor"].ToDecimalEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                model.sub_amount = dr["sub_amount"].ToDecimalEx();
                model.mo_give_qty = dr["dh_qty"].ToDecimalEx();
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.m_memo = dr["other1"].ToStringEx();
                model.discount = dr["discount"].ToDecimalEx();
                model.storage_no = dr["storage_no"].ToStringEx();
                model.storage_name = dr["storage_name"].ToStringEx();
                model.stock_qty = dr["stock_qty"].ToDecimalEx();
                model.storage_no_d = dr["storage_no_d"].ToStringEx();
                model.storage_name_d = dr["storage_name_d"].ToStringEx();
                model.stock_qty_d = dr["stock_qty_d"].ToDecimalEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 划价-主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectTQMaster(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same validation and result shape as SelectBnMaster, for ic_t_dist_inout_master rows
            // with trans_no 'TQ'. The rows are grouped, so one row comes back per sheet number and
            // date.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            // The query groups by oper_date and sheet_no and takes max() of every other column. If
            // several stored rows share both values they collapse into one, and each column shows
            // its own largest value, so a returned row can combine values from different stored
            // rows.
            SqlCommStr.Append(" SELECT a.sheet_no ,max(a.branch_no)  as branch_no,max(a.d_branch_no)  as d_branch_no,max(a.trans_no)  as trans_no,max(a.voucher_no) as voucher_no, ");
            SqlCommStr.Append(" max(a.total_amount) as total_amount,max(a.tax_amount) as tax_amount,a.oper_date ,max(a.oper_id)  as oper_id,max(a.deal_man) as deal_man,  ");
            SqlCommStr.Append(" max(a.approve_man) as approve_man,max(a.approve_date) as approve_date,max(a.approve_flag) as approve_flag,max(a.cm_branch) as cm_branch,   ");
            SqlCommStr.Append(" max(a.valid_date) as valid_date,max(a.defa_branch) as defa_branch,max(a.order_status) as order_status,  ");
            SqlCommStr.Append(" max(a.other1) as other1,max(a.other2) as other2,max(a.other3)  as other3,max(a.num1) as num1,max(a.num2)  as num2,  ");
            SqlCommStr.Append(" max(a.num3 ) as num3,max(a.cm_flag ) as cm_flag,max(dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,a.del_flag)) as sheet_status, ");
            SqlCommStr.Append(" max(a.del_flag) as del_flag,max(a.del_operid) as del_operid,max(a.del_date) as del_date, ");
            // print_flag reads the highest prn_times for this sheet in sys_t_sheet_change,
            // counting NULL as 0. Any value above 0 gives the fixed label, and anything else gives
            // ''. A sheet with no change rows gets a NULL maximum, so the comparison fails and it
            // also gets ''.
            SqlCommStr.Append(" case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag ");
            SqlCommStr.Append(" FROM  ic_t_dist_inout_master a  ");
            SqlCommStr.Append(" WHERE a.trans_no = 'TQ'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                SqlCommStr.AppendFormat(" AND ISNULL(a.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string strTemp = SqlText(param.branchNo);
                SqlCommStr.AppendFormat(" and a.branch_no like '{0}%'", strTemp);
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string strTemp = SqlText(param.d_branchNo);
                SqlCommStr.AppendFormat(" AND a.d_branch_no like '{0}%' ", strTemp);
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                SqlCommStr.AppendFormat(" and a.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                SqlCommStr.AppendFormat(" and a.oper_id='{0}'", SqlText(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                SqlCommStr.AppendFormat(" and a.oper_date >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    SqlCommStr.AppendFormat(" and a.oper_date <= '{0}'", SqlText(param.endDate));
                }
            }
            // GROUP BY and ORDER BY must follow all appended filters. A tab separates the two
            // clauses in the text, and the order is newest oper_date first, then sheet_no
            // descending.
            SqlCommStr.Append(" group by a.oper_date, a.sheet_no" +
                            "\t" + "order by a.oper_date desc, a.sheet_no desc ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单查询主表 参数sql： " + SqlCommStr.ToString());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                R.oResult = JsonHelp.ToString(DataRowToTQModel(dt));
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }
        /// <summary>
        /// 划价-主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.ic_t_dist_inout_masterResult> DataRowToTQModel(DataTable dts)
        {
            // Maps each grouped TQ row to ic_t_dist_inout_masterResult with softid -7, adding
            // tax_amount and cm_branch to the fields DataRowToIcLhModel copies.
            List<MILELOR.Mobile.Model.ic_t_dist_inout_masterResult> models = new List<MILELOR.Mobile.Model.ic_t_dist_inout_masterResult>();
            MILELOR.Mobile.Model.ic_t_dist_inout_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new MILELOR.Mobile.Model.ic_t_dist_inout_masterResult();
                model.softid = -7;
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                model.d_branch_no = dr["d_branch_no"].ToStringEx();
                model.trans_no = dr["trans_no"].ToStringEx();
                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.total_amount = dr["total_amount"].ToDecimalEx();
                model.tax_amount = dr["tax_amount"].ToDecimalEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                model.deal_man = dr["deal_man"].ToStringEx();
                model.approve_man = dr["approve_man"].ToStringEx();
                model.approve_flag = dr["approve_flag"].ToStringEx();
                if (dr["oper_date"] != null && dr["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToString() != "")
                {
                    model.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.order_status = dr["order_status"].ToStringEx();
                model.other1 = dr["other1"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();
                model.cm_branch = dr["cm_branch"].ToStringEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 划价-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectTQDetail(MILELOR.Mobile.Model.PosOrderParam param)
        {
            // Same validation and result shape as SelectBnMaster, for the lines of one TQ sheet,
            // returned in sheet_sort order.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            R.bResult = false;
            if (param == null || param.softid != -7)
            {
                R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return R;
            }
            string errorMsg = string.Empty;  //错误
            StringBuilder SqlCommStr = new StringBuilder();
            SqlCommStr.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,aa.item_no,aa.barcode,('S'+memo) as memo,aa.unit_no,aa.unit_factor,inout_qty,real_qty,");
            SqlCommStr.Append("c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price,aa.discount,aa.other1,aa.tax,aa.valid_date, aa.cost_price, aa.tax_amt, aa.sub_namt, aa.real_nprice   ");
            SqlCommStr.Append(" from( ");
            SqlCommStr.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
            SqlCommStr.Append(" case b.memo  when '基本单位' then b.[item_no] else b.memo end as memo,unit_no,a.unit_factor,chest_no,");
            // real_qty and inout_qty both follow the SelectMoDetail rule: divided by unit_factor
            // only when approve_flag is '1' and voucher_no is empty. real_qty 24 with unit_factor
            // 6 gives 4.0000.
            SqlCommStr.Append(" case approve_flag when '1' then  (case isnull( a.voucher_no,'') when ''  then cast((real_qty/a.unit_factor) as numeric(18,4)) else real_qty end)  else real_qty  end real_qty, ");
            SqlCommStr.Append(" case approve_flag when '1' then  (case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
            SqlCommStr.Append(" a.discount,a.other1,a.tax,a.valid_date, a.cost_price, a.tax_amt, a.sub_namt, a.real_nprice  ");
            SqlCommStr.Append(" FROM ic_t_dist_inout_detail  a  inner join ic_t_dist_inout_master t on t.trans_no = 'TQ'  and a.sheet_no=t.sheet_no   ");
            SqlCommStr.Append("  left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");
            SqlCommStr.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
            // The lines come back ordered by sheet_sort, so their order in the list follows line
            // numbers rather than join order.
            SqlCommStr.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo Order By sheet_sort");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "拣货单(配送) 明细 参数sql： " + SqlCommStr.ToString());
            dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(SqlCommStr.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                R.oResult = JsonHelp.ToString(ToTQDetalModel(dt));
            }
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.查询无数据;
                R.sErrCode = ((int)errorEr).ToString();
            }
            R.bResult = true;
            return R;
        }

        /// <summary>
        ///  划价-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<MILELOR.Mobile.Model.ic_t_dist_inout_detailResult> ToTQDetalModel(DataTable dts)
        {
            // Maps each TQ line to ic_t_dist_inout_detailResult without softid, including
            // item_subno, chest_no, cost_price, tax, tax_amt, sub_namt and real_nprice. item_no
            // uses the same 'S' fallback as ToIcLhDetalModel.
            List<MILELOR.Mobile.Model.ic_t_dist_inout_detailResult> models = new List<MILELOR.Mobile.Model.ic_t_dist_inout_detailResult>();
            MILELOR.Mobile.Model.ic_t_dist_inout_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new MILELOR.Mobile.Model.ic_t_dist_inout_detailResult();
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();
                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.voucher_sheet_sort = dr["voucher_sheet_sort"].ToIntEx();
                model.item_no = dr["memo"].ToStringEx();
                if (string.IsNullOrWhiteSpace(model.item_no)) { model.item_no = 'S' + dr["item_no"].ToStringEx(); }
                model.barcode = dr["barcode"].ToStringEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                model.unit_factor = dr["unit_factor"].ToDecimalEx();
                model.item_subno = dr["item_subno"].ToStringEx();
                model.chest_no = dr["chest_no"].ToStringEx();
                model.inout_qty = dr["inout_qty"].ToDecimalEx();
                model.real_qty = dr["real_qty"].ToDecimalEx();
                model.in_price = dr["in_price"].ToDecimalEx();
                model.out_price = dr["out_price"].ToDecimalEx();
                model.sub_amount = dr["sub_amount"].ToDecimalEx();

                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.other1 = dr["other1"].ToStringEx();
                model.discount = dr["discount"].ToDecimalEx();
                model.cost_price = dr["cost_price"].ToDecimalEx();
                model.tax = dr["tax"].ToDecimalEx();
                model.tax_amt = dr["tax_amt"].ToDecimalEx();
                model.sub_namt = dr["sub_namt"].ToDecimalEx();
                model.real_nprice = dr["real_nprice"].ToDecimalEx();
                models.Add(model);
            }
            return models;
        }


        /// <summary>
        /// 根据商品ID取批次价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result GetInfoMaxPrice(MILELOR.Mobile.Model.itemPriceParam itemNo)
        {
            // Starts in the failure state and only reaches bResult true with a price after the ID
            // check, the item lookup and the query all succeed. Any exception inside the try is
            // logged, and the result then comes back with the default failure text.
            MILELOR.Mobile.Model.Result re = new MILELOR.Mobile.Model.Result();
            re.bResult = false;
            re.errMsg = "失败";
            decimal num = 0;
            try
            {
                // This early return happens inside the try, so it skips the catch and returns the
                // fixed errMsg text with bResult false.
                if (itemNo == null || itemNo.softid != -7)
                {
                    re.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return re;
                }

                // A BizGoods lookup must find the item before any price is read. The explicit cast
                // throws InvalidCastException if GetInfo returns another type; the catch below
                // handles it.
                BizGoods goods = new BizGoods();
                bi_t_item_infoResult model = (bi_t_item_infoResult)goods.GetInfo(itemNo.item_no);
                if (model == null || model.item_subno == null)
                {
                    re.errMsg = "商品ID:" + itemNo.item_no + " 不存在!";
                    return re;
                }

                // For the looked-up item_no, takes the highest in_prc among jxc_v_indata rows with
                // trans_type 'PI_IN'. With no such row, it uses view_item_info's item_price.
                // Receipts at 3.2 and 3.5 give 3.5; no receipts and item_price 4 gives 4. Grouping
                // by item_price yields one row per distinct price for that item.
                string str = string.Format("select isnull(max(a.in_prc),b.item_price) as max_price  from view_item_info b left join jxc_v_indata a on b.item_no=a.item_no  and a.trans_type='PI_IN'  where  b.item_no='{0}' group by b.item_price ", SqlText(model.item_no));
                Log.WriteDebug(typeof(BizGoods), "直配单批次最高价：" + str);
                // oResult receives the decimal itself, not JSON text as the query methods give.
                num = DbHelperSQL.GetSingle(str).ToDecimalEx();
                re.oResult = num;
                re.bResult = true;
                re.errMsg = "成功";
            }
            catch (Exception ex)
            {
                // After logging, re still has bResult false and the default failure errMsg set at
                // the start.
                Log.WriteLog(typeof(BizLianSuoGuanLi), ex);

            }
            return re;
        }

        /// <summary>
        /// 修改 要货配送单之上传
        /// </summary>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectMoMasterAndDetail(List<MILELOR.Mobile.Model.moUpdata> models)
        {
            // Reprices uploaded MO sheets in place. For each line it asks Pr_GetTransPrice for a
            // price, recomputes the line amount, and replaces the master's sheet_amt with the sum.
            // Nothing here writes a table itself; the changed list is returned as text. A null
            // list or a null detail list throws NullReferenceException at its foreach.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            SqlParameter[] storedParams = null;
            foreach (moUpdata model in models)
            {
                // The check runs per sheet inside the loop. An invalid sheet returns at once
                // without oResult, and sheets handled before it keep the changes already made to
                // them.
                if (model.master == null || model.master.softid != -7)
                {
                    R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return R;
                }
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // branch_amout restarts at zero for each sheet, so each master total sums only its
                // own lines.
                decimal branch_amout = 0;
                string branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (var detail in model.detail)
                {
                    // Each line must resolve to an existing item, or the method returns the
                    // not-found text at that point. The item number sent to the procedure is the
                    // one returned by the lookup, not detail.item_id.
                    MILELOR.Mobile.Model.bi_t_item_infoResult bg = (bi_t_item_infoResult)new BizGoods().GetInfo(detail.item_id);
                    if (bg == null || bg.item_subno == null)
                    {
                        R.errMsg = "配送出库 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return R;
                    }
                    // A fresh parameter array is built for every line, so no SqlParameter object
                    // is used in two procedure calls. For VarChar parameters, SqlClient sends at
                    // most Size characters, so a branch number longer than 4 or an item number
                    // longer than 13 is cut.
                    storedParams = new SqlParameter[] {
								    new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
								    new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
								    new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
								    new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
								    new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                                    new SqlParameter("@an_discount",SqlDbType.Decimal,18),
                                    new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100),
                            };
                    // "mo" tells the procedure which kind of sheet it is pricing. The line's
                    // max_pack is passed as the unit factor and zk_rate as the discount; the other
                    // argument is always "/1".
                    storedParams[0].Value = "mo";
                    storedParams[1].Value = branch_no;
                    storedParams[2].Value = model.master.d_branch_no;
                    storedParams[3].Value = bg.item_no;
                    storedParams[4].Value = detail.max_pack;
                    storedParams[5].Value = detail.zk_rate;
                    storedParams[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", storedParams, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    // The price is read only when the procedure returns a table. If that table has
                    // no rows, Rows[0] throws IndexOutOfRangeException, which nothing here
                    // catches.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // The mo and zp paths read the price from the first column of the first
                        // row.
                        detail.real_prc = dt.Rows[0][0].ToDecimalEx();
                        // The new amount is price times sub_qty, for example 2.5 × 4 = 10, and it
                        // is added to the sheet's running total.
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();
                        branch_amout += detail.sub_amt.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                }
                // The client's sheet_amt is replaced by the sum of the repriced lines. Lines that
                // got no table keep their uploaded price and amount but are left out, so with
                // lines of 10 and 12 priced and a third unpriced, sheet_amt becomes 22.
                model.master.sheet_amt = branch_amout;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            // The whole list is returned, including every line price and total changed above.
            R.oResult = JsonHelp.ToString(models);
            R.errMsg = "上传成功！";
            R.bResult = true;
            return R;
        }

        /// <summary>
        /// 要货申请
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectBnMasterAndDetail(List<MILELOR.Mobile.Model.bnUpdata> models)
        {
            // Same repricing loop as SelectMoMasterAndDetail, for uploaded BN sheets. The
            // procedure is called with "bn", and the price comes from the second column of the
            // first row. The success text differs from the other two upload methods.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            SqlParameter[] storedParams = null;
            foreach (var model in models)
            {
                if (model.master == null || model.master.softid != -7)
                {
                    R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return R;
                }
                decimal branch_amout = 0;
                string branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (var detail in model.detail)
                {
                    // Lines whose item lookup fails stop the whole call with the not-found text
                    // for that item.
                    MILELOR.Mobile.Model.bi_t_item_infoResult bg = (bi_t_item_infoResult)new BizGoods().GetInfo(detail.item_id);
                    if (bg == null || bg.item_subno == null)
                    {
                        R.errMsg = "要货申请单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return R;
                    }
                    storedParams = new SqlParameter[] {
								    new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
								    new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
								    new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
								    new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
								    new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                                    new SqlParameter("@an_discount",SqlDbType.Decimal,18),
                                    new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100),
                            };
                    // Only the first argument differs from the mo call; branch, other party, unit
                    // factor, discount and "/1" are filled the same way.
                    storedParams[0].Value = "bn";
                    storedParams[1].Value = branch_no;
                    storedParams[2].Value = model.master.d_branch_no;
                    storedParams[3].Value = bg.item_no;
                    storedParams[4].Value = detail.max_pack;
                    storedParams[5].Value = detail.zk_rate;
                    storedParams[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", storedParams, "table1");
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // Reads column index 1, so the procedure's table needs at least two
                        // columns or IndexOutOfRangeException is thrown. decimal.Parse uses the
                        // current culture and throws FormatException on empty or non-numeric text,
                        // while the mo and zp paths use ToDecimalEx.
                        detail.real_prc = decimal.Parse(dt.Rows[0][1].ToStringEx());
                        // sub_amt is the new price times sub_qty, for example 1.2 × 10 = 12, and
                        // it is added to the sheet total.
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();
                        branch_amout += detail.sub_amt.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                }
                // As with MO sheets, only lines that got a table count toward the replaced
                // sheet_amt.
                model.master.sheet_amt = branch_amout;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            R.oResult = JsonHelp.ToString(models);
            R.errMsg = "查询成功！";
            R.bResult = true;
            return R;
        }

        /// <summary>
        /// 修改 直配单之上传 
        /// </summary>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelectZpMasterAndDetail(List<MILELOR.Mobile.Model.icUpdata> models)
        {
            // Same repricing loop for uploaded ZP sheets, using the ic_t_dist_inout_detail fields.
            // The procedure gets "zp", the line's unit_factor and discount, and its price becomes
            // out_price. sub_amount is out_price times inout_qty, and the sum replaces the
            // master's total_amount.
            MILELOR.Mobile.Model.Result R = new MILELOR.Mobile.Model.Result();
            SqlParameter[] storedParams = null;
            foreach (icUpdata model in models)
            {
                if (model.master == null || model.master.softid != -7)
                {
                    R.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return R;
                }
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                decimal branch_amout = 0;
                string branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.total_amount =" + model.master.total_amount);
                foreach (ic_t_dist_inout_detail detail in model.detail)
                {
                    // The lookup uses detail.item_no, and the procedure later receives the item_no
                    // from the lookup result.
                    MILELOR.Mobile.Model.bi_t_item_infoResult bg = (bi_t_item_infoResult)new BizGoods().GetInfo(detail.item_no);
                    if (bg == null || bg.item_subno == null)
                    {
                        R.errMsg = "配送出库 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return R;
                    }
                    storedParams = new SqlParameter[] {
								    new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
								    new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
								    new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
								    new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
								    new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                                    new SqlParameter("@an_discount",SqlDbType.Decimal,18),
                                    new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100),
                            };
                    storedParams[0].Value = "zp";
                    storedParams[1].Value = branch_no;
                    storedParams[2].Value = model.master.d_branch_no;
                    storedParams[3].Value = bg.item_no;
                    // unit_factor and discount come straight from the uploaded line, where the MO
                    // and BN paths use max_pack and zk_rate.
                    storedParams[4].Value = detail.unit_factor;
                    storedParams[5].Value = detail.discount;
                    storedParams[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", storedParams, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_no " + detail.item_no + "; detail.out_price =" + detail.out_price);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // The price is read from the first column of the first row, as in the mo
                        // path, and an empty table throws at Rows[0].
                        detail.out_price = dt.Rows[0][0].ToDecimalEx();
                        // With out_price 3 and inout_qty 5, sub_amount becomes 15, which is added
                        // to the sheet total.
                        detail.sub_amount = detail.out_price.ToDecimalEx() * detail.inout_qty.ToDecimalEx();
                        branch_amout += detail.sub_amount.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_no " + detail.item_no + "; detail.out_price =" + detail.out_price);
                }
                // total_amount is overwritten with the sum of the repriced lines; lines without a
                // returned table keep their own values and do not count.
                model.master.total_amount = branch_amout;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.total_amount =" + model.master.total_amount);
            }
            // The changed list is returned in oResult with bResult true, once every sheet has
            // passed its checks.
            R.oResult = JsonHelp.ToString(models);
            R.errMsg = "上传成功！";
            R.bResult = true;
            return R;
        }

    }
}
